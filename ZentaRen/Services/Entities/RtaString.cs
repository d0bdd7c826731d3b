/*
 * String Valor plus an Error that starts non-null with Codigo 0.
 */
namespace ZentaRen.Services.Entities
{
   public class RtaString
    {
        public string Valor { get; set; }
        public Error Error = new Error();
    }
}
