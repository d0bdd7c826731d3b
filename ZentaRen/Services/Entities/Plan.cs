/*
 * Code-and-description pair, as listed in RtaGetPlanes replies.
 */
namespace ZentaRen.Services.Entities
{
   public class Plan
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
