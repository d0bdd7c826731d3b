/*
 * Describes one calendar day's appointment availability: free and taken slot counts (default
 * zero), a holiday flag and the day's name.
 */
using System;

namespace ZentaRen.Models
{
    public class Dia
    {
        public DateTime FechaDia { get; set; }
        public int TurnosDisponibles { get; set; } = 0;
        public int TurnosOcupados { get; set; } = 0;
        public bool EsFeriado { get; set; }
        public string NombreDia { get; set; }
    }
}
