/*
 * Reply with a Dia list and an Error, both initialized non-null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetDisponibilidadDias
    {
        public List<Dia> Dias = new List<Dia>();
        public Error Error = new Error();
    }
}
