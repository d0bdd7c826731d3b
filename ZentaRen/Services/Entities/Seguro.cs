/*
 * An insurance entry: a code and its description.
 */
namespace ZentaRen.Services.Entities
{
    public class Seguro
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
