/*
 * Error is a property without initializer, so it starts null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaGetModoTipoTurno
    {
        public string Modo { get; set; }
        public Error Error { get; set; }
    }
}
