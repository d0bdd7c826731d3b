/*
 * Code-behind that fills lblDomicilio, each time the page appears, with what the view model's
 * GetUltimoDomicilioPaciente returns for the current codPac. The button chooses the next page from
 * up to three view-model answers, asked in order: the type from GetTipoTurnoDomicilios, whether
 * that type has frequencies, and then the GetModoPideReceta answer.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZentaRen.ViewModels;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolicitarDomicilio : ContentPage
    {
        /// <summary>
        /// Resolved from BindingContext on every access, so it follows a context that is replaced
        /// after construction; it is null when the context is of another type.
        /// </summary>
        SolicitarDomicilioViewModel vm => this.BindingContext as SolicitarDomicilioViewModel;

        public SolicitarDomicilio()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Awaited inside an async void override, so the label is filled after OnAppearing has
            // returned, and the lookup repeats on every appearance.
            lblDomicilio.Text = await vm.GetUltimoDomicilioPaciente(App.Current.GetCodPac());
        }

        // A type with frequencies books on a chosen day; otherwise the visit is asked for now.
        async void btnSolicitarDomicilio_Clicked(object sender, EventArgs e)
        {
            int codPac = App.Current.GetCodPac();
            string tipoTurno = await vm.GetTipoTurnoDomicilios();
            if (await vm.TieneFrecuenciasTipoTurno(tipoTurno))
            {
                await Navigation.PushAsync(new TurnoDiasDisponibles("", tipoTurno));
            }
            else if (await vm.GetModoPideReceta() == "N")
            {
                // Any GetModoPideReceta answer other than "N", null included, leads to
                // AvisaSacarFoto instead; both pages receive the current time for both DateTime
                // arguments.
                await Navigation.PushAsync(new GeneracionTurno(codPac, DateTime.Now, DateTime.Now, tipoTurno, ""));
            }
            else
            {
                await Navigation.PushAsync(new AvisaSacarFoto(codPac, DateTime.Now, DateTime.Now, tipoTurno, ""));
            }
        }
    }
}
