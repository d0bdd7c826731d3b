/*
 * Flat patient record keyed by the integer CodPac, with name, document, contact, web login and
 * address strings, plus CodSeguro, CodPlan and NumeroCarnet. FechaNacimiento is a non-nullable
 * DateTime, so a record with no date set holds DateTime.MinValue. CodCiu, CodProvincia, CodSeguro
 * and CodPlan are strings, matching the string Codigo of the code-and-description entities.
 */
using System;

namespace ZentaRen.Services.Entities
{
   public class DatosPaciente
    {
        public int CodPac { get; set; }
        public string Documento { get; set; } //DNI
        public string Nombre { get; set; }
        public string SegundoApellido { get; set; }
        public string SegundoNombre { get; set; }
        public string Apellido { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string GrupoPoblacional { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public string Titulo { get; set; }
        public string TipoDocumento { get; set; }
        public string UsuarioWeb { get; set; }
        public string PasswordWeb { get; set; }
        public string CodCiu { get; set; }
        public string CodProvincia { get; set; }
        public string Direccion { get; set; }
        public string CodigoPostal { get; set; }
        public string CodSeguro { get; set; }
        public string CodPlan { get; set; }
        public string NumeroCarnet { get; set; }
    }
}
