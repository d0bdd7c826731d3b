/*
 * Reply with a Provincia list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
  public  class RtaGetProvincias
    {
        public List<Provincia> Provincias = new List<Provincia>();
        public Error Error = new Error();
    }
}
