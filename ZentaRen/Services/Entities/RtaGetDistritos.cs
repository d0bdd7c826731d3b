/*
 * Reply with a Distrito list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetDistritos
    {
        public List<Distrito> Distritos = new List<Distrito>();
        public Error Error = new Error();
    }
}
