/*
 * Confirmation page for cancelling a turno: the cancel button asks the page's view model to cancel
 * NroOrden and goes back to the root page on success, while the no button goes back one page.
 */
using ZentaRen.Models;
using ZentaRen.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelarTurno : ContentPage
    {
        private int NroOrden { get; set; }
        private MiTurno Turno { get; set; }
        public CancelarTurno(int argNroOrden, MiTurno argTurno)
        {
            InitializeComponent();
            NroOrden = argNroOrden;
            Turno = argTurno;
        }

        private async void btnCancelar_Clicked(object sender, EventArgs e)
        {
            // BindingContext must already hold a CancelarTurnoViewModel, or this cast throws.
            CancelarTurnoViewModel vm = (CancelarTurnoViewModel)this.BindingContext;
            if (await vm.CancelarTurno(NroOrden))
            {
                // Runs only when cancellation returns true; otherwise the page stays open.
                await Navigation.PopToRootAsync();
            }
        }

        private async void btnNo_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
