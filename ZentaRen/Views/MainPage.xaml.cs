/*
 * Code-behind of the flyout root page. The menu passes a MenuItemType value as an int, and the
 * matching page becomes the flyout's Detail. Inicio reuses the existing navInicio stack, while
 * every other entry wraps its page in its own NavigationPage.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZentaRen.Models;

namespace ZentaRen.Views
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : FlyoutPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the page of that MenuItemType as the detail and closes the menu. Every page but
        /// Inicio is created anew, so it shows the session as it is now.
        /// </summary>
        public async Task NavigateFromMenu(int id)
        {
            // Stays null for Inicio and for any id that matches no case, and both then show
            // navInicio; only the Inicio case pops the stack to its root first.
            Page pagina = null;
            switch ((MenuItemType)id)
            {
                case MenuItemType.Inicio:
                    await navInicio.PopToRootAsync();
                    // Runs only after the pop has finished, with inicio already at the root of
                    // navInicio.
                    inicio.OnInicioAppearing();
                    break;
                case MenuItemType.Resultados:
                    pagina = new Resultados();
                    break;
                case MenuItemType.Laboratorios:
                    pagina = new Laboratorios();
                    break;
                case MenuItemType.PreguntasFrecuentes:
                    pagina = new PreguntasFrecuentes();
                    break;
                case MenuItemType.TurnosConsultas:
                    pagina = new TurnosConsultas();
                    break;
                case MenuItemType.CambiarPassword:
                    pagina = new CambiarPassword();
                    break;
                case MenuItemType.MisTurnos:
                    pagina = new MisTurnos();
                    break;
                case MenuItemType.Domicilio:
                    pagina = new SolicitarDomicilio();
                    break;
            }

            Detail = pagina == null ? navInicio : new NavigationPage(pagina);
            // The flyout closes after Detail is swapped; for example, the MisTurnos id leaves a
            // NavigationPage around a new MisTurnos as the visible page.
            IsPresented = false;
        }
    }
}
