// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init and FormsAppCompatActivity over headless
// platform services. Nothing is drawn; pages get Appearing and Disappearing where the Android
// renderers would send them, and alerts and opened links are shown as lines on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool iniciado;

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new ServiciosPlataforma();
            Device.SetIdiom(TargetIdiom.Phone);
            if (iniciado)
            {
                return;
            }
            iniciado = true;
            DependencyService.Register<ISystemResourcesProvider, RecursosSistema>();
            // Each alert is answered at once, true when it has an accept button, unlike
            // Xamarin.Forms on Android, which shows a dialog and waits for the user's choice.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (pagina, alerta) =>
            {
                Dispositivo.Mostrar("alert: " + alerta.Title + ": " + alerta.Message);
                alerta.Result.TrySetResult(alerta.Accept != null);
            });
        }
    }

    class RecursosSistema : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    class ServiciosPlataforma : IPlatformServices
    {
        public bool IsInvokeRequired => !Dispositivo.EsHiloPrincipal;

        /// <summary>
        /// Always Light here, whereas Xamarin.Forms on Android reads the theme from the device's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            Dispositivo.Publicar(action);
        }

        public Ticker CreateTicker()
        {
            return new Reloj();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: case NamedSize.Body: return 16;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 20;
                case NamedSize.Subtitle: return 18;
                case NamedSize.Header: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var cliente = new HttpClient())
            {
                return new MemoryStream(await cliente.GetByteArrayAsync(uri, cancellationToken));
            }
        }

        /// <summary>
        /// Throws here, while Xamarin.Forms on Android returns a store over the app's files.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("No isolated storage on this device.");
        }

        public void OpenUriAction(Uri uri)
        {
            Dispositivo.Mostrar("open: " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Dispositivo.Publicar(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Every view measures as zero by zero here, since nothing is drawn, unlike Android, where
        /// the native view is measured within the constraints.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(0, 0));
        }
    }

    class Reloj : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => Dispositivo.Publicar(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        readonly HashSet<Page> observadas = new HashSet<Page>();

        /// <summary>
        /// The application shown by this activity.
        /// </summary>
        public Application Aplicacion { get; private set; }

        protected void LoadApplication(Application application)
        {
            Aplicacion = application;
            Application.Current = application;
            application.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    application.MainPage?.SendDisappearing();
                }
            };
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Mostrar(application.MainPage);
                }
            };
            application.SendStart();
            Mostrar(application.MainPage);
        }

        /// <summary>
        /// A page put on screen appears, and so do the pages it shows; from then on its changes of
        /// page are followed as the renderers would.
        /// </summary>
        void Mostrar(Page pagina)
        {
            if (pagina == null)
            {
                return;
            }
            // As a renderer does: the page is on the platform, so its alerts are shown.
            pagina.IsPlatformEnabled = true;
            pagina.SendAppearing();
            if (pagina is FlyoutPage flyout)
            {
                Mostrar(flyout.Flyout);
                Mostrar(flyout.Detail);
                if (observadas.Add(flyout))
                {
                    flyout.PropertyChanging += (s, e) =>
                    {
                        if (e.PropertyName == nameof(FlyoutPage.Detail))
                        {
                            flyout.Detail?.SendDisappearing();
                        }
                    };
                    flyout.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == nameof(FlyoutPage.Detail))
                        {
                            Mostrar(flyout.Detail);
                        }
                    };
                }
            }
            else if (pagina is NavigationPage navegacion)
            {
                Mostrar(navegacion.CurrentPage);
                if (!observadas.Add(navegacion))
                {
                    return;
                }
                navegacion.Pushed += (s, e) =>
                {
                    var pila = navegacion.Navigation.NavigationStack;
                    if (pila.Count > 1)
                    {
                        pila[pila.Count - 2].SendDisappearing();
                    }
                    Mostrar(e.Page);
                };
                navegacion.Popped += (s, e) =>
                {
                    e.Page.SendDisappearing();
                    Mostrar(navegacion.CurrentPage);
                };
                navegacion.PoppedToRoot += (s, e) =>
                {
                    foreach (var quitada in ((PoppedToRootEventArgs)e).PoppedPages)
                    {
                        quitada.SendDisappearing();
                    }
                    Mostrar(navegacion.CurrentPage);
                };
            }
        }
    }
}
