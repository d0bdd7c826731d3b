/*
 * Code-and-description pair, as listed in RtaGetDistritos replies.
 */
namespace ZentaRen.Services.Entities
{
    public class Distrito
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
