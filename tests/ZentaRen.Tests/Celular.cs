// Drives the app as a patient would on the headless device: starts MainActivity as the launcher
// does, against the web service stand-in started in this process on its own copy of datos.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AppMobileWS;
using Launcher;
using Xamarin.Forms;
using Xunit;
using ZentaRen.Services;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZentaRen.Tests
{
    public static class Celular
    {
        static readonly Lazy<ServicioAppMobile> servidor = new Lazy<ServicioAppMobile>(() =>
        {
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            string url = "http://127.0.0.1:" + puerto + "/AppMobile_WS.asmx";
            string copia = Path.Combine(Path.GetTempPath(), "zentaren-datos-" + puerto + ".json");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "datos.json"), copia, true);
            Environment.SetEnvironmentVariable("ZENTAREN_WS_URL", url);
            AppMobileWS.Program.Iniciar(url, copia, out var servicio);
            return servicio;
        });

        public static ServicioAppMobile Servidor => servidor.Value;

        public static App Aplicacion { get; private set; }

        public static ILaboratorioService Servicio => DependencyService.Get<ILaboratorioService>();

        public static string Token => Seguridad.ServiceToken;

        /// <summary>
        /// Runs on the app's main thread, as the platform runs what the patient does.
        /// </summary>
        public static T Main<T>(Func<T> funcion) => Android.App.Dispositivo.EnHiloPrincipal(funcion);

        public static void Main(Action accion) => Android.App.Dispositivo.EnHiloPrincipal(accion);

        /// <summary>
        /// Starts the app from MainActivity with the device's records emptied.
        /// </summary>
        public static App Iniciar()
        {
            _ = Servidor;
            Android.App.Dispositivo.Mostrado.Clear();
            Xamarin.Essentials.Dispositivo.Mostrado.Clear();
            Android.App.Dispositivo.IniciarActividad<ZentaRen.Droid.MainActivity>();
            Aplicacion = Main(() => App.Current);
            return Aplicacion;
        }

        public static Page Pantalla => Main(() => Launcher.Pantalla.Actual(Aplicacion));

        public static IEnumerable<string> Mostrado => Android.App.Dispositivo.Mostrado.Concat(Xamarin.Essentials.Dispositivo.Mostrado).ToList();

        public static void Esperar(Func<bool> condicion, string que)
        {
            var limite = DateTime.Now.AddSeconds(20);
            while (!Condicion(condicion))
            {
                if (DateTime.Now > limite)
                {
                    throw new Xunit.Sdk.XunitException("Timed out waiting for: " + que + "\nScreen: " + string.Join(" | ", Textos()) + "\nDevice: " + string.Join(" | ", Mostrado));
                }
                Thread.Sleep(20);
            }
        }

        static bool Condicion(Func<bool> condicion)
        {
            try
            {
                return Main(condicion);
            }
            catch (Exception e) when (e is InvalidOperationException || e is ArgumentOutOfRangeException)
            {
                // A collection being changed while read: look again.
                return false;
            }
        }

        public static T EsperarPagina<T>() where T : Page
        {
            Esperar(() => Pantalla is T, "page " + typeof(T).Name);
            return (T)Pantalla;
        }

        public static void EsperarMostrado(string linea)
        {
            Esperar(() => Mostrado.Contains(linea), "device showing " + linea);
        }

        public static List<string> Textos(Element elemento = null)
        {
            return Main(() => elemento == null ? Launcher.Pantalla.Textos(Pantalla) : Launcher.Pantalla.Visibles(elemento).OfType<Label>().Select(l => l.Text).ToList());
        }

        public static bool Muestra(string texto) => Textos().Contains(texto);

        public static T Buscar<T>(Element dentro, Func<T, bool> condicion = null) where T : Element
        {
            return Main(() => Launcher.Pantalla.Visibles(dentro).OfType<T>().FirstOrDefault(e => condicion == null || condicion(e)));
        }

        /// <summary>
        /// Taps the visible view with that text: a button is clicked, any other view passes the
        /// tap to the nearest gesture recognizer of it or its parents.
        /// </summary>
        public static void Tocar(string texto, Element dentro = null)
        {
            dentro = dentro ?? Pantalla;
            Element vista = Buscar<Element>(dentro, e => (e as Label)?.Text == texto || (e as Button)?.Text == texto);
            Assert.True(vista != null, "no view shows " + texto + ": " + string.Join(" | ", Textos()));
            if (vista is Button boton)
            {
                Main(() => boton.SendClicked());
                return;
            }
            Tocar((View)vista);
        }

        public static void Tocar(View vista) => Main(() =>
        {
            while (!vista.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                vista = (View)vista.Parent;
            }
            foreach (var tap in vista.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                tap.SendTapped(vista);
            }
        });

        public static void Escribir(string placeholder, string texto)
        {
            var entry = Buscar<Entry>(Pantalla, e => e.Placeholder == placeholder);
            Main(() => entry.Text = texto);
        }

        public static void Menu(string texto)
        {
            Tocar(texto, ((FlyoutPage)Aplicacion.MainPage).Flyout);
        }

        public static void IniciarSesion(string dni, string clave)
        {
            Escribir("Usuario (DNI)", dni);
            Escribir("Contraseña", clave);
            Tocar("INICIAR SESIÓN");
        }

        /// <summary>
        /// Starts the app and signs in on Inicio.
        /// </summary>
        public static void Entrar(string dni, string clave)
        {
            Iniciar();
            IniciarSesion(dni, clave);
            Esperar(() => Muestra("Bienvenido"), "welcome");
        }

        public static ListView Lista => Buscar<ListView>(Pantalla);

        /// <summary>
        /// Whether the page shows its loading spinner or its list's refresh spinner.
        /// </summary>
        public static bool Cargando => Buscar<ActivityIndicator>(Pantalla) != null || Main(() => Lista?.IsRefreshing == true);

        /// <summary>
        /// Runs that while the web service has lost one list of its data, so the operations that
        /// read it fail or answer without it; the list is back afterwards.
        /// </summary>
        public static void SinDatos(string lista, Action accion)
        {
            var propiedad = typeof(AppMobileWS.Datos).GetProperty(lista);
            object guardada = propiedad.GetValue(Servidor.Datos);
            propiedad.SetValue(Servidor.Datos, null);
            try
            {
                accion();
            }
            finally
            {
                propiedad.SetValue(Servidor.Datos, guardada);
            }
        }

        /// <summary>
        /// Pulls the page's list to refresh it, and waits for its rows with no error or spinner left.
        /// </summary>
        public static List<List<string>> Refrescar(int minimo)
        {
            Main(() => Lista.SendRefreshing());
            var filas = Filas(minimo);
            Esperar(() => !Textos().Any(t => t.StartsWith("Ocurrio un error")) && !Cargando, "no error or spinner after the refresh");
            return filas;
        }

        /// <summary>
        /// The texts of each row of the page's list, once it has at least that many rows.
        /// </summary>
        public static List<List<string>> Filas(int minimo = 1)
        {
            List<List<string>> filas = null;
            Esperar(() => (filas = Lista?.TemplatedItems.Select(c => Textos(((ViewCell)c).View)).ToList())?.Count >= minimo, minimo + " rows");
            return filas;
        }

        /// <summary>
        /// The result of a call, or a failure when it does not come.
        /// </summary>
        public static T Resultado<T>(System.Threading.Tasks.Task<T> tarea)
        {
            Assert.True(tarea.Wait(TimeSpan.FromSeconds(20)), "the call did not return");
            return tarea.Result;
        }

        public static void TocarFila(Func<List<string>, bool> cual)
        {
            int i = Filas().FindIndex(f => cual(f));
            Assert.True(i >= 0, "no such row");
            Main(() => Lista.NotifyRowTapped(i, Lista.TemplatedItems[i]));
        }
    }
}
