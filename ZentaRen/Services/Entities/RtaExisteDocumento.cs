/*
 * Existe is an int, not a flag; Error starts non-null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaExisteDocumento
    {
        public int Existe { get; set; }
        public Error Error = new Error();
    }
}
