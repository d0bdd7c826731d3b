/*
 * Holds the question-and-answer list built from PreguntasRespuestasManager.GetAll() and toggles
 * one answer's visibility together with its arrow image. The class raises no property-change
 * events of its own, so it refreshes an item by removing it and reinserting it at the same index.
 */
using ZentaRen.Managers;
using ZentaRen.Models;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace ZentaRen.ViewModels
{
    public class PreguntasRespuestasViewModel
    {
        public ObservableCollection<PreguntaRespuesta> PreguntasRespuestas { get; set; }
        public PreguntasRespuestasViewModel()
        {
     
            var preguntasRespuestasManager = new PreguntasRespuestasManager();

            PreguntasRespuestas = new ObservableCollection<PreguntaRespuesta>(preguntasRespuestasManager.GetAll());

           
        }

        public void OcultarMostrarRespuesta(PreguntaRespuesta preguntaRespuesta)
        {
            preguntaRespuesta.RespuestaVisible = !preguntaRespuesta.RespuestaVisible;
            preguntaRespuesta.ImagenFlecha = preguntaRespuesta.RespuestaVisible
                ? ImageSource.FromFile("UpArrow.png") :
                ImageSource.FromFile("DownArrow.png");

            UpdatePreguntasRespuestas(preguntaRespuesta);
        }

        /// <summary>
        /// The item must be in the collection: IndexOf returns -1 otherwise, and Insert(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void UpdatePreguntasRespuestas(PreguntaRespuesta preguntaRespuesta)
        {
            int index = PreguntasRespuestas.IndexOf(preguntaRespuesta);
            PreguntasRespuestas.Remove(preguntaRespuesta);
            PreguntasRespuestas.Insert(index, preguntaRespuesta);
        }
    }
}
