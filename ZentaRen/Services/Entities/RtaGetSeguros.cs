/*
 * Reply with a Seguro list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetSeguros
    {
        public List<Seguro> Seguros = new List<Seguro>();
        public Error Error = new Error();


    }
}
