/*
 * Describes one bookable time range from FechaHoraDesde to FechaHoraHasta, with free and taken
 * slot counts defaulting to zero, a title and two mode flags.
 */
using System;

namespace ZentaRen.Models
{
    public class HorarioDisponible
    {
        public DateTime FechaHoraDesde { get; set; }
        public DateTime FechaHoraHasta { get; set; }
        public int TurnosDisponibles { get; set; } = 0;
        public int TurnosOcupados { get; set; } = 0;
        public string Titulo { get; set; }
        public bool ModoAgenda { get; set; }
        public bool ModoFranja { get; set; }
    }
}
