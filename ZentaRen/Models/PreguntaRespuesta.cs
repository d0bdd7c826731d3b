/*
 * A question and answer pair plus the expand state and arrow image a list shows for it.
 */
using Xamarin.Forms;

namespace ZentaRen.Models
{
    public class PreguntaRespuesta
    {
        public string Pregunta { get; set; }
        public string Respuesta { get; set; }
        public bool RespuestaVisible { get; set; }
        public ImageSource ImagenFlecha { get; set; }
    }
}
