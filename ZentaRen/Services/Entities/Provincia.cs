/*
 * Code-and-description pair, as listed in RtaGetProvincias replies.
 */
namespace ZentaRen.Services.Entities
{
    public class Provincia
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
