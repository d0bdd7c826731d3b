using ZentaRen.Models;
using ZentaRen.ViewModels;


using Xamarin.Forms;

namespace ZentaRen.Views
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        /// <summary>
        /// Static slots that pass the selected object to a page opened by route, since Shell routes
        /// carry only strings. There is one slot per type, so the last Send call wins.
        /// </summary>
        private static Item routeItem;
        private static Analisis routeAnalisis;
        private static ObraSocial routeObraSocial;
        private static Convenio routeConvenio;
        private static TipoTurno routeTipoTurno;

        public AppShell()
        {
            // Runs before BindingContext is set, so the XAML-defined shell content exists first.
            InitializeComponent();

            // Registración de las rutas de navegación de páginas de detalle
            Routing.RegisterRoute(nameof(ItemDetailPage), typeof(ItemDetailPage));
            // Each route name comes from nameof, so it always matches the class name. Navigation
            // strings must use the same spelling.
            Routing.RegisterRoute(nameof(NuevoItemPage), typeof(NuevoItemPage));
            Routing.RegisterRoute(nameof(AnalisisFichaPage), typeof(AnalisisFichaPage));
            Routing.RegisterRoute(nameof(SucursalFichaPage), typeof(SucursalFichaPage));
            Routing.RegisterRoute(nameof(BuscarObrasSocialesPage), typeof(BuscarObrasSocialesPage));
            Routing.RegisterRoute(nameof(BuscarConvenioPage), typeof(BuscarConvenioPage));
            Routing.RegisterRoute(nameof(BuscarSolicitanteDeTurnoPage), typeof(BuscarSolicitanteDeTurnoPage));
            Routing.RegisterRoute(nameof(BuscarTipoTurnoPage), typeof(BuscarTipoTurnoPage));
            Routing.RegisterRoute(nameof(ObraSocialFichaPage), typeof(ObraSocialFichaPage));
            Routing.RegisterRoute(nameof(ConvenioFichaPage), typeof(ConvenioFichaPage));
            Routing.RegisterRoute(nameof(TipoTurnoFichaPage), typeof(TipoTurnoFichaPage));
            Routing.RegisterRoute(nameof(FamiliarIntegranteFichaPage), typeof(FamiliarIntegranteFichaPage));
            Routing.RegisterRoute(nameof(FamiliarIntegranteBuscarPage), typeof(FamiliarIntegranteBuscarPage));
            Routing.RegisterRoute(nameof(TurnosBarcodePage), typeof(TurnosBarcodePage));
            Routing.RegisterRoute(nameof(PacientesFichaPage), typeof(PacientesFichaPage));
            Routing.RegisterRoute(nameof(FotoRecetaFichaPage), typeof(FotoRecetaFichaPage));

            // The shell's own bindings resolve against this view model instance.
            BindingContext = new ItemDetailPageViewModel();
        }

        #region Manejo de las páginas modales.

        /// <summary>
        /// Only stores the reference. Nothing here copies or clears it, so the value stays until
        /// the next Send call.
        /// </summary>
        public static void SendRouteItem(Item item)
        {
            routeItem = item;
        }

        public static void SendRouteAnalisis(Analisis analisis)
        {
            routeAnalisis = analisis;
        }

        public static void SendRouteConvenio(Convenio convenio)
        {
            routeConvenio = convenio;
        }

        public static void SendRouteObraSocial(ObraSocial obraSocial)
        {
            routeObraSocial = obraSocial;
        }

        public static void SendRouteTipoTurno(TipoTurno tipoTurno)
        {
            routeTipoTurno = tipoTurno;
        }

        /// <summary>
        /// Returns null if SendRouteItem was never called. The value is not cleared after reading,
        /// so a later page can get a stale object.
        /// </summary>
        public static Item GetRouteItem()
        {
            return routeItem;
        }

        public static Analisis GetRouteAnalisis()
        {
            return routeAnalisis;
        }

        public static ObraSocial GetRouteObraSocial()
        {
            return routeObraSocial;
        }

        public static Convenio GetRouteConvenio()
        {
            return routeConvenio;
        }

        public static TipoTurno GetRouteTipoTurno()
        {
            return routeTipoTurno;
        }

        #endregion
    }
}
