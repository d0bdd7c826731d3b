/*
 * Reply with a Ciudad list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetCiudades
    {
        public List<Ciudad> Ciudades = new List<Ciudad>();
        public Error Error = new Error();
    }
}
