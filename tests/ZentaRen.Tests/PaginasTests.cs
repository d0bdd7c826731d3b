/*
 * Tests of the pages behind the flyout menu: password change, lab results with their PDF, the
 * branch list with phone and map, the frequently asked questions and the contact links. Each fact
 * starts the app, signing in through Entrar where the page needs a patient. It then opens a page
 * from the menu or a button and checks the list rows read by Filas along with the lines the device
 * records. On failure paths, SinDatos blanks one of the service's lists for the first load. The
 * test then shows that the spinner goes off, that no crash line is recorded, and that a pull to
 * refresh with the list restored recovers.
 */
using System;
using System.IO;
using System.Linq;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xunit;
using ZentaRen.Views;
using static ZentaRen.Tests.Celular;

namespace ZentaRen.Tests
{
    public class PaginasTests
    {
        /// <summary>
        /// Presses back on the navigation page that is the flyout's detail, returning to the page
        /// beneath the current one.
        /// </summary>
        static void Volver()
        {
            Main(() => ((NavigationPage)((FlyoutPage)Aplicacion.MainPage).Detail).SendBackButtonPressed());
        }

        [Fact]
        public void CambiarPasswordConfirmaYLaNuevaIniciaSesion()
        {
            Entrar("35999000", "clave5");
            Menu("Cambiar Password");
            EsperarPagina<CambiarPassword>();
            Escribir("Contraseña actual", "clave5");
            Escribir("Nueva contraseña", "nueva5");
            Escribir("Repita la nueva contraseña", "otra5");
            Tocar("CONFIRMAR");
            // The repeated password differs from the new one, so the change is refused with a
            // toast.
            EsperarMostrado("toast: La nueva contraseña no coincide: vuélvala a escribir.");

            Escribir("Repita la nueva contraseña", "nueva5");
            Tocar("CONFIRMAR");
            EsperarMostrado("toast: La contraseña fue cambiada exitosamente.");
            EsperarPagina<Inicio>();

            // After signing out, the old password must be rejected and the new one accepted, which
            // shows the service stored the change.
            Menu("Cerrar Sesión");
            Esperar(() => Muestra("Usuario (DNI)"), "sign-in form");
            IniciarSesion("35999000", "clave5");
            EsperarMostrado("toast: Usuario y/o contraseña inválidos.");
            IniciarSesion("35999000", "nueva5");
            Esperar(() => Muestra("Bienvenido"), "welcome with the new password");
        }

        [Fact]
        public void ResultadosAbreElPdfDeUnaOrdenCompletadaYLoDescarga()
        {
            Entrar("20111222", "clave1");
            // The first load of Resultados runs without the service's orders. The page must drop
            // its spinner and record no crash before Refrescar brings the two orders.
            SinDatos("Ordenes", () =>
            {
                Tocar("VER RESULTADOS");
                EsperarPagina<Resultados>();
                Esperar(() => !Cargando, "the spinner off after the service failed");
            });
            Assert.DoesNotContain(Mostrado, l => l.StartsWith("crash:"));
            var filas = Refrescar(2);
            Assert.Equal(new[] { "Orden N° 1001", "Orden N° 1002" }, filas.Select(f => f[0]));
            Assert.Contains("ESTADO: COMPLETADO -", filas[0]);
            Assert.Contains("ESTADO: PENDIENTE -", filas[1]);

            // Only the completed order opens the viewer. The SfPdfViewer's bytes are decoded as
            // Latin-1, so each byte maps to one char, then checked for the PDF header and the
            // order's title.
            TocarFila(f => f[0] == "Orden N° 1001");
            var visor = EsperarPagina<PdfViewer>();
            var pdf = Buscar<SfPdfViewer>(visor).Documento;
            Assert.StartsWith("%PDF", System.Text.Encoding.Latin1.GetString(pdf));
            Assert.Contains("Orden N° 1001", System.Text.Encoding.Latin1.GetString(pdf));

            // The image in the viewer's title bar saves the document to the documents folder and
            // opens it. The saved file must match the shown bytes exactly.
            Tocar(Buscar<Image>(Main(() => NavigationPage.GetTitleView(visor))));
            string ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "111.pdf");
            EsperarMostrado("open file: " + ruta);
            Assert.Equal(pdf, File.ReadAllBytes(ruta));

            Volver();
            EsperarPagina<Resultados>();
            // The pending order has no PDF, so tapping it gives the error toast and Resultados
            // stays on screen.
            TocarFila(f => f[0] == "Orden N° 1002");
            EsperarMostrado("toast: No se pueden descargar los resultados, contacte al administrador del sistema. Error 5");
            Assert.IsType<Resultados>(Pantalla);
        }

        [Fact]
        public void LaboratoriosDelServicioConTelefonoYMapa()
        {
            Iniciar();
            // No sign-in here: the branch list is reached from the menu without a session.
            SinDatos("Sucursales", () =>
            {
                Menu("LABORATORIOS");
                EsperarPagina<Laboratorios>();
                Esperar(() => !Cargando, "the spinner off without the branch list");
            });
            Assert.DoesNotContain(Mostrado, l => l.StartsWith("crash:"));
            // The three branches are expected in exactly this order, which is not alphabetical.
            Assert.Equal(new[] { "RÍO GALLEGOS", "SAN JUAN BOSCO", "RÍO TURBIO" }, Refrescar(3).Select(f => f[0]));

            TocarFila(f => f[0] == "RÍO GALLEGOS");
            EsperarPagina<LaboratorioDetalle>();
            // The shown number is dialled in international form, and the map opens at the branch's
            // coordinates with a fixed label.
            Tocar("(2966) 555-0101");
            EsperarMostrado("open: tel:+54929665550101");
            Tocar("IR AL MAPA");
            EsperarMostrado("map: -51.6272976, -69.2124188, Laboratorio");

            // LaboratorioDetalle2 is built directly for branch code 1 on the main thread. Its map
            // must hold one pin, at the same coordinates the map link used.
            var detalle2 = Main(() => new LaboratorioDetalle2(1));
            Assert.Contains("RÍO GALLEGOS", Textos(detalle2));
            var pin = Main(() => Buscar<Map>(detalle2).Pins.Single());
            Assert.Equal(-51.6272976, pin.Position.Latitude);
            Assert.Equal(-69.2124188, pin.Position.Longitude);
            Tocar("(2966) 555-0101 / 555-0102", detalle2);
            // The label joining two numbers dials only the first, so the same open line now
            // appears twice.
            Esperar(() => Mostrado.Count(l => l == "open: tel:+54929665550101") == 2, "the lab's own number dialled");
        }

        [Fact]
        public void PreguntaFrecuenteMuestraYOcultaSuRespuesta()
        {
            Iniciar();
            Menu("PREGUNTAS FRECUENTES");
            EsperarPagina<PreguntasFrecuentes>();
            // A collapsed row shows only its question. Tapping adds the answer as a second label,
            // and tapping again removes it.
            Assert.Equal(new[] { "¿Qué se entiende por ayuno?" }, Filas()[0]);

            TocarFila(f => f[0] == "¿Qué se entiende por ayuno?");
            Esperar(() => Filas()[0].Count == 2, "answer shown");
            Assert.StartsWith("Se entiende por ayuno", Filas()[0][1]);
            TocarFila(f => f[0] == "¿Qué se entiende por ayuno?");
            Esperar(() => Filas()[0].Count == 1, "answer hidden");
        }

        [Fact]
        public void ContactoAbreWhatsAppTelefonoCorreoYWeb()
        {
            Entrar("20111222", "clave1");
            Menu("TURNOS Y CONSULTAS");
            EsperarPagina<TurnosConsultas>();
            // All four taps are fired first; each records its own open line, which is then
            // awaited.
            Tocar("LABORATORIO RIO GALLEGOS");
            Tocar("0810 000 0000");
            Tocar("INFO@ZENTAREN.EXAMPLE");
            Tocar("WWW.ZENTAREN.EXAMPLE");
            EsperarMostrado("open: https://wa.me/5490000000001");
            EsperarMostrado("open: tel:+5490000000009");
            EsperarMostrado("open: mailto:calidad@zentaren.example");
            EsperarMostrado("open: https://www.zentaren.example/");
        }
    }
}
