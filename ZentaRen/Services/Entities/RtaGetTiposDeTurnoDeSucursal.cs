/*
 * Reply with a TipoDeTurno list and an Error, both created non-null at construction.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetTiposDeTurnoDeSucursal
    {
        public List<TipoDeTurno> TiposDeTurnos = new List<TipoDeTurno>();
        public Error Error = new Error();
    }
}
