/*
 * Code-and-description pair, as listed in RtaGetCiudades replies.
 */
namespace ZentaRen.Services.Entities
{
   public class Ciudad
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
