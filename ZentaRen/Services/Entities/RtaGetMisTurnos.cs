/*
 * Reply with a MiTurno list and an Error, both initialized non-null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetMisTurnos
    {
        public List<MiTurno> MisTurnos = new List<MiTurno>();
        public Error Error = new Error();
    }
}
