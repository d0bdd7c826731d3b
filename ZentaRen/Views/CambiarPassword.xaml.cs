/*
 * Code-behind for a password-change page. It focuses the current-password entry shortly after the
 * page appears and checks the three entries locally. It then passes the user name and both
 * passwords to the bound view model. On success it clears the fields and navigates to the Inicio
 * menu item; Cancel goes to the same item without any check.
 */
using ZentaRen.Models;
using ZentaRen.Tools;
using ZentaRen.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CambiarPassword : ContentPage
    {
        /// <summary>
        /// Evaluated on every access; "as" yields null when the application's main page is not a
        /// MainPage.
        /// </summary>
        private MainPage RootPage => Application.Current.MainPage as MainPage;

        public CambiarPassword()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            await Task.Run(async () =>
            {
                // The short wait runs off the UI thread, and focusing is then marshalled back to
                // the main thread.
                await Task.Delay(100);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    entPasswordActual.Focus();
                });
            });
        }

        private async void Cancelar_Tapped(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.Inicio);
        }

        private async void Confirmar_Tapped(object sender, EventArgs e)
        {
            // Stops at the first missing entry, before the new password is compared with its
            // repetition.
            if (string.IsNullOrEmpty(entPasswordActual.Text) || string.IsNullOrEmpty(entNuevoPassword.Text) || string.IsNullOrEmpty(entRepitaNuevoPassword.Text))
            {
                DependencyService.Get<IToast>().Show("Complete todos los campos para confirmar.");
            }
            else if (entNuevoPassword.Text != entRepitaNuevoPassword.Text)
            {
                DependencyService.Get<IToast>().Show("La nueva contraseña no coincide: vuélvala a escribir.");
            }
            else
            {
                string usuario = App.Current.GetUsuario();
                string passOriginal = entPasswordActual.Text;
                string passNuevo = entNuevoPassword.Text;
                // Requires the BindingContext to be a CambiarPasswordViewModel; when the call
                // returns false the entries keep their text for correction.
                if (await (this.BindingContext as CambiarPasswordViewModel).CambiarPassword(usuario, passOriginal, passNuevo))
                {
                    entPasswordActual.Text = string.Empty;
                    entNuevoPassword.Text = string.Empty;
                    entRepitaNuevoPassword.Text = string.Empty;
                    await RootPage.NavigateFromMenu((int)MenuItemType.Inicio);
                }
            }
        }
    }
}
