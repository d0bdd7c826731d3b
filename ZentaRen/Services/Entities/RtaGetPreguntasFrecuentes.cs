/*
 * Reply holding a PreguntaFrecuente list and an Error, both initialized so neither starts null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetPreguntasFrecuentes
    {
        public  List<PreguntaFrecuente> PreguntasFrecuentes = new List<PreguntaFrecuente>();
        public Error Error = new Error();
    }
}
