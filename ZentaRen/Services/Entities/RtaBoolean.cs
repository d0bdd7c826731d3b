/*
 * Valor flag plus an Error that starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaBoolean
    {
        public bool Valor { get; set; }
        public Error Error = new Error();

    }
}
