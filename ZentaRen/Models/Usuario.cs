/*
 * Holds a logged-in patient's profile (code, name, sex, birth date and contact details) plus an
 * Error carried alongside the data, which is the shape LoginAsync returns.
 */
using ZentaRen.Services.Entities;
using System;

namespace ZentaRen.Models
{
    public class Usuario
    {
        public int Cod_Pac { get; set; }
        public string NombrePaciente { get; set; }
        public string ApellidoPaciente { get; set; }
        public string SexoPaciente { get; set; }
        public DateTime FechaNacimientoPaciente { get; set; }
        public string Email { get; set; }

        public string Domicilio { get; set; }
        public string Telefono { get; set; }
        public string CodProvincia { get; set; }
        public string Celular { get; set; }

        public Error Error { get; set; }
    }
}
