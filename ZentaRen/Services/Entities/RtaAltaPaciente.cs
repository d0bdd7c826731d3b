/*
 * AltaGenerada flag plus an Error that starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaAltaPaciente
    {
        public bool AltaGenerada { get; set; }
        public Error Error = new Error();
    }
}
