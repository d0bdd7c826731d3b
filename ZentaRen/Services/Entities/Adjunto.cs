/*
 * Raw bytes in Foto, with type, extension and MIME type strings.
 */
namespace ZentaRen.Services.Entities
{
   public class Adjunto
    {
        public byte[] Foto { get; set; }
        public string Tipo { get; set; }
        public string Extension { get; set; }
        public string MimeType { get; set; }
    }
}
