/*
 * Error is a property without initializer, so it starts null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaGetModoPideReceta
    {
        public string ModoPideReceta{ get; set; }
        public Error Error { get; set; }
    }
}
