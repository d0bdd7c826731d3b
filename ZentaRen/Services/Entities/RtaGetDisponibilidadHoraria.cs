/*
 * Reply holding a HorarioDisponible list and an Error, both initialized so neither starts null.
 */
using ZentaRen.Models;
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetDisponibilidadHoraria
    {
        public List<HorarioDisponible> Horarios = new List<HorarioDisponible>();
        public Error Error = new Error();
    }
}
