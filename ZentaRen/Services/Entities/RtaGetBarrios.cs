/*
 * Reply with a Barrio list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetBarrios
    {
        public List<Barrio> Barrios = new List<Barrio>();
        public Error Error = new Error();
    }
}
