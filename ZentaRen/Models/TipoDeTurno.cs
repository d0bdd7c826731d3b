/*
 * An appointment type code paired with its human-readable description.
 */
namespace ZentaRen.Models
{
    public class TipoDeTurno
    {
        public string TipoTurno { get; set; }
        public string Descripcion { get; set; }
    }
}
