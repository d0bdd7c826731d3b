/*
 * Reply with an Orden list and an Error, both initialized non-null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaListadoOrdenes
    {
        public List<Orden> Ordenes = new List<Orden>();
        public Error Error = new Error();
    }
}
