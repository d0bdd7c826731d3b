/*
 * Numeric code and description; view models treat Codigo 0 as success.
 */
namespace ZentaRen.Services.Entities
{
    public class Error
    {
        public int Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
