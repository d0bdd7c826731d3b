/*
 * Display record for one laboratory location, as filled in by LaboratorioManager: contact details,
 * map coordinates, opening hours, two images and a type label.
 */
using Xamarin.Forms;

namespace ZentaRen.Models
{
    public class Laboratorio
    {
        public int Id { get; set; }
        public string Tipo { get; set; }
        public ImageSource Imagen { get; set; }
        public ImageSource ImagenGrande { get; set; }
        /// <summary>
        /// Held as a hex string such as "#fa7523", not as a Color value.
        /// </summary>
        public string Color { get; set; }
        public string Nombre { get; set; }

        public string Direccion { get; set; }
        public string Provincia { get; set; }
        public string Telefono { get; set; }

        public double Latitud { get; set; }
        public double Longitud { get; set; }

        public string HorarioSemana { get; set; }
        public string HorarioSabado { get; set; }

    }
}
