/*
 * Cancelado flag plus an Error that starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaCancelarTurno
    {
        public bool Cancelado { get; set; }
        public Error Error = new Error();
    }
}
