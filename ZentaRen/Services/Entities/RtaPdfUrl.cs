/*
 * Pdf is a string here; Error starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaPdfUrl
    {
        public string Pdf { get; set; }
        public Error Error = new Error();
    }
}
