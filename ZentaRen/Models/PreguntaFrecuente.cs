/*
 * A plain question-and-answer text pair with no display state.
 */
namespace ZentaRen.Models
{
    public class PreguntaFrecuente
    {
        public string Pregunta { get; set; }
        public string Respuesta { get; set; }
    }
}
