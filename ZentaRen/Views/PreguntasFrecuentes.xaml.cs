/*
 * Toggles a question's answer when its item is tapped, through the bound view model.
 */
using ZentaRen.Models;
using ZentaRen.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PreguntasFrecuentes : ContentPage
    {
        public PreguntasFrecuentes()
        {
            InitializeComponent();
        }

        private void PreguntaRespuesta_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A BindingContext of another type gives null here.
            var lista = BindingContext as PreguntasRespuestasViewModel;
            var item = e.Item as PreguntaRespuesta;

            lista.OcultarMostrarRespuesta(item);
        }
    }
}
