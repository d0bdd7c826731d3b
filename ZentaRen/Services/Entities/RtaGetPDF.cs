/*
 * PDF bytes plus an Error that starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaGetPDF
    {
        public byte[] Pdf { get; set; }
        public Error Error = new Error();
    }
}
