/*
 * Describes one of the patient's booked appointments: branch, order number, time range, type and
 * mode strings, display text and several mode flags.
 */
using System;

namespace ZentaRen.Models
{
    public class MiTurno
    {
        public Sucursal Sucursal { get; set; }
        public int NroOrden { get; set; }
        public DateTime FechaTurno { get; set; }
        public DateTime FechaTurnoHasta { get; set; }
        public string TipoTurno { get; set; }
        public string ModoTipoTurno { get; set; }
        public string NombreDia { get; set; }
        public string Titulo { get; set; }
        public bool ModoFranja { get; set; }
        public bool ModoLimite { get; set; }
        public bool ModoAgenda { get; set; }

        public bool EsTurnoNormal { get; set; }
        public bool EsDomicilio { get; set; }

        /// <summary>
        /// Starts with an empty Sucursal, so Sucursal is never null on a new instance.
        /// </summary>
        public MiTurno() 
        {
            Sucursal = new Sucursal();
        }        
    }
}
