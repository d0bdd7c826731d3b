/*
 * Error here is a property without initializer, so it starts null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaGenerarTurno
    {
        public bool TurnoGenerado { get; set; }
        public Error Error { get; set; }
    }
}
