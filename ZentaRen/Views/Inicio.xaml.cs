/*
 * Code-behind for the start page: it wires taps on labels, images and stacks to handlers that show
 * help, open an external page, or navigate through the root MainPage's menu. Sign-in reads the two
 * entry fields and hands them to the InicioViewModel taken from the binding context, marking it
 * busy first. The view model's Logueado flag is the shared state: OnInicioAppearing refreshes it
 * from the App session, sign-out clears it, and the results shortcut clears it when the session
 * has ended. Booking asks the view model whether branches exist before choosing which page to
 * push.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZentaRen.Models;
using ZentaRen.ViewModels;
using ZentaRen.Tools;

namespace ZentaRen.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Inicio : ContentPage
    {
        /// <summary>
        /// Evaluated on each access; the as-cast yields null when the application's main page is
        /// not a MainPage, so the menu handlers rely on the shell being that type.
        /// </summary>
        private MainPage RootPage => Application.Current.MainPage as MainPage;
        private InicioViewModel vm;

        public Inicio()
        {
            InitializeComponent();

            // Read after InitializeComponent, where a binding context declared in the XAML is
            // applied; any other context type leaves vm null.
            vm = BindingContext as InicioViewModel;

            // Clics en textos de acceso directo 
            lblAcceso.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLblAccesoClicked()) });
            lblLaboratorios.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLaboratoriosClicked()) });
            lblPreguntasFrecuentes.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnPreguntasFrecuentesClicked()) });
            lblTurnosConsultas.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnTurnosConsultasClicked()) });

            // Clics en imagenes y textos de acceso directo 
            imgLaboratorios.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLaboratoriosClicked()) });
            imgPreguntasFrecuentes.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnPreguntasFrecuentesClicked()) });
            imgTurnosConsultas.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnTurnosConsultasClicked()) });

            lblCambiarPassword.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLblCambiarPasswordClicked()) });
            lblCerrarSesion.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLblCerrarSesionClicked()) });
            stackVerResultados.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnStackVerResultadosClicked()) });
            stackSolicitarTurno.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnStackSolicitarTurnoClicked()) });
            lblOlvideMiContrasena.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLblOlvideMiContrasenaClicked()) });
        }

        // vuelve a consultar el estado del logueo cuando se muestra la página
        public void OnInicioAppearing()
        {
            vm.Logueado = App.Current.IsLoggedIn();
            // The user name is refilled from the stored value while the password is always
            // cleared, so returning here never shows an earlier password.
            entUsuario.Text = App.Current.GetUsuario();
            entPassword.Text = String.Empty;

            // The navigation bar shows only while signed in.
            NavigationPage.SetHasNavigationBar(this, vm.Logueado);
        }

        // muestra mensaje para recordarle al usuario de donde saca sus credenciales
        public void OnLblAccesoClicked()
        {
            string strMensaje = "En el momento de la atención en admisión, la secretaria le brindará su usuario y contraseña para ";
            strMensaje += "acceder a sus resultados a través de nuestra pagina web o aplicación móvil.\n\n";
            strMensaje += "Una vez que haya ingresado, en el primer acceso el sistema le pedirá que modifique su contraseña para ";
            strMensaje += "su mayor seguridad.";

            DisplayAlert("¿Cómo obtengo mis datos de acceso?", strMensaje, "ENTENDIDO");
        }

        // redirecciona a la página de blanqueo de contraseña
        public void OnLblOlvideMiContrasenaClicked()
        {
            Xamarin.Forms.Device.OpenUri(new Uri("https://portal.example:4443/recupero/recuperoClave.asp"));
        }

        // reliza el logueo con las credenciales del paciente
        void BtnIniciarSesion_Clicked(object sender, EventArgs e)
        {
            // Both fields must be non-empty; whitespace-only text passes this check. On failure a
            // toast from the platform's IToast service reports it and no sign-in is attempted.
            if (String.IsNullOrEmpty(entUsuario.Text) || String.IsNullOrEmpty(entPassword.Text))
            {
                DependencyService.Get<IToast>().Show("Debés indicar tu usuario y contraseña.");
                return;
            }

            // Procesando is set before the call so the busy state is already on while sign-in
            // runs.
            vm.Procesando = true;
            vm.IniciarSesion(entUsuario.Text, entPassword.Text);
        }

        public async void OnLaboratoriosClicked()
        {
            // The menu entry is passed as its int value; being async void, any navigation
            // exception is not returned to the tap command.
            await RootPage.NavigateFromMenu((int)MenuItemType.Laboratorios);
        }

        public async void OnPreguntasFrecuentesClicked()
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.PreguntasFrecuentes);
        }

        public async void OnTurnosConsultasClicked()
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.TurnosConsultas);
        }

        public async void OnLblCambiarPasswordClicked()
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.CambiarPassword);
        }

        public void OnLblCerrarSesionClicked()
        {
            // The App session is cleared first, then the page is popped without awaiting, then the
            // flag and both fields are reset to the signed-out form.
            App.Current.Logout();
            Navigation.PopAsync();
            vm.Logueado = false;

            entUsuario.Text = String.Empty;
            entPassword.Text = String.Empty;
        }

        // Booking starts at the choice of branch, or at the days of the default type when the lab has
        // no branches.
        public async void OnStackSolicitarTurnoClicked()
        {
            // Both view-model queries are awaited before any push, so no page opens until the view
            // model answers.
            if (await vm.TieneSucursales())
                await Navigation.PushAsync(new EligeSucursal());
            else
                await Navigation.PushAsync(new TurnoDiasDisponibles("", await vm.GetTipoTurnoPorDefecto()));
        }

        public async void OnStackVerResultadosClicked()
        {
            // The session is checked again at tap time rather than trusting vm.Logueado; if it has
            // ended, only the flag is cleared and no navigation happens.
            if (App.Current.IsLoggedIn())
                await RootPage.NavigateFromMenu((int)MenuItemType.Resultados);
            else
                vm.Logueado = false;
        }
    }
}
