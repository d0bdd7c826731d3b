/*
 * Keeps the running app reachable through the static Current field and stores the patient session
 * (logged-in flag, patient code, patient name, user) in the Application.Properties dictionary.
 * Login and Logout write all four keys and then ask the menu view model to refresh from them. The
 * getters return a default when a key has never been written: false, 0 or an empty string.
 */
using ZentaRen.Services;
using ZentaRen.ViewModels;
using ZentaRen.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;
using System.IO.IsolatedStorage;
using Xamarin.Essentials;
using System.Net.NetworkInformation;

namespace ZentaRen
{
    public partial class App : Application
    {
        /// <summary>
        /// Assigned in the constructor, so it holds the instance once the App constructor has run.
        /// </summary>
        public static App Current;
        public int ActualPageId = 0;
        public bool IsPagePushed;
        public MenuPageViewModel menuPageViewModel;

        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            InitializeComponent();
            // Current is set before MainPage is built, so code run while the main page is
            // constructed can already reach this instance through App.Current.
            Current = this;
            MainPage = new MainPage();
            IsPagePushed = false;
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            
        }

        protected override void OnResume()
        {
        }

        /// <summary>
        /// Logout keeps the keys but resets their values, so later IsLoggedIn calls return false
        /// and GetCodPac returns 0. menuPageViewModel must already be assigned before Logout or
        /// Login is called.
        /// </summary>
        public void Logout()
        {
            this.Properties["IsLoggedIn"] = false;
            this.Properties["codPac"] = 0;
            this.Properties["nombrePaciente"] = string.Empty;
            this.Properties["usuario"] = string.Empty;
            menuPageViewModel.SetSesionProperties();
        }

        public void Login(int codPac, string nombrePaciente, string usuario)
        {
            this.Properties["IsLoggedIn"] = true;
            this.Properties["codPac"] = codPac;
            this.Properties["nombrePaciente"] = nombrePaciente;
            this.Properties["usuario"] = usuario;
            menuPageViewModel.SetSesionProperties();
        }

        public bool IsLoggedIn()
        {
            if (!this.Properties.ContainsKey("IsLoggedIn"))
            {
                return false;
            }

            // The unboxing casts assume only Login and Logout have written these keys, with a
            // bool, an int and strings respectively.
            return (bool)this.Properties["IsLoggedIn"];
        }

        public int GetCodPac()
        {
            if (!this.Properties.ContainsKey("codPac"))
            {
                return 0;
            }

            return (int)this.Properties["codPac"];
        }

        public string GetNombrePaciente()
        {
            if (!this.Properties.ContainsKey("nombrePaciente"))
            {
                return string.Empty;
            }

            return (string)this.Properties["nombrePaciente"];
        }

        public string GetUsuario()
        {
            if (!this.Properties.ContainsKey("usuario"))
            {
                return string.Empty;
            }

            return (string)this.Properties["usuario"];
        }

    }
}
