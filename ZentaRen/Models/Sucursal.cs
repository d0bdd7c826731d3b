/*
 * Describes a branch location with code, contact details, coordinates, colour and opening hours.
 * Unlike Laboratorio, its two images are held as strings rather than ImageSource values.
 */
using Xamarin.Forms;

namespace ZentaRen.Models
{
    public class Sucursal
    {
        public string CodSuc { get; set; }
        public string Nombre { get; set; }
        public string Domicilio { get; set; }
        public string Provincia { get; set; }
        public string Localidad { get; set; }
        public string Telefono { get; set; }
        public double Latitud { get; set; }
        public double Longitud { get; set; }
        public string Color { get; set; }
        public string HorarioSemana { get; set; }
        public string HorarioSabado { get; set; }
        public string Imagen { get; set; }
        public string ImagenGrande { get; set; }

    }
}
