/*
 * Describes a lab order with dates, doctor and status code. An Estado of "s" or "S" gives
 * COMPLETADO and MostrarPdf true, any other value gives PENDIENTE, and null throws.
 */
using System;

namespace ZentaRen.Models
{
    public class Orden
    {
        public int NroOrden { get; set; }
        public DateTime FechaOrden { get; set; }
        public DateTime FechaEntrega { get; set; }
        public string Medico { get; set; }
        public string Estado { get; set; }
        public string EstadoDescripcion => this.Estado.ToUpper() == "S" ? "COMPLETADO" : "PENDIENTE";
        public bool MostrarPdf => this.Estado.ToUpper() == "S";
    }
}
