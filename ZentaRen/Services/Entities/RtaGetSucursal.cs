/*
 * Flat reply with CodSuc, name, address, location and phone strings, Latitud and Longitud as
 * doubles and a Color string; Error has no initializer, so it starts null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaGetSucursal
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
        public Error Error { get; set; }
    }
}
