/*
 * Reply with a Sucursal list and an Error, both initialized non-null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetSucursales
    {
        public List<Sucursal> Sucursales = new List<Sucursal>();
        public Error Error = new Error();
    }
}
