/*
 * Code-and-description pair, as listed in RtaGetBarrios replies.
 */
namespace ZentaRen.Services.Entities
{
   public class Barrio
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
