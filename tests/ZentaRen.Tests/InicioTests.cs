/*
 * Tests of the sign-in screen. Each fact starts the app again with Celular.Iniciar, drives Inicio
 * by its visible texts and checks three things: the page's labels, the flyout menu, and the lines
 * the device records for toasts, alerts, opened links and started activities. The menu is checked
 * both with and without a session, since its sign-out entry only appears while signed in.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZentaRen.Droid.Tools;
using ZentaRen.Views;
using static ZentaRen.Tests.Celular;

namespace ZentaRen.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// Evaluated on every read, so it follows Aplicacion, which each Iniciar call reassigns.
        /// </summary>
        static Page Menu => ((FlyoutPage)Aplicacion.MainPage).Flyout;

        [Fact]
        public void AlIniciarMuestraMenuEInicioSinSesion()
        {
            var app = Iniciar();
            Assert.IsType<MenuPage>(Assert.IsType<MainPage>(app.MainPage).Flyout);
            Assert.IsType<Inicio>(Pantalla);
            Assert.Contains("Usuario (DNI)", Textos());
            Assert.Contains("INICIAR SESIÓN", Textos());
            Assert.Contains("RESULTADOS", Textos(Menu));
            Assert.DoesNotContain("Cerrar Sesión", Textos(Menu));
        }

        [Fact]
        public void IniciarSesionPideAmbosCamposYRechazaClaveErronea()
        {
            Iniciar();
            Tocar("INICIAR SESIÓN");
            // Tapping with both fields empty must only produce the toast asking for both.
            EsperarMostrado("toast: Debés indicar tu usuario y contraseña.");

            IniciarSesion("20111222", "otra");
            // A wrong password gives its own toast and leaves the sign-in form on screen.
            EsperarMostrado("toast: Usuario y/o contraseña inválidos.");
            Esperar(() => Muestra("INICIAR SESIÓN"), "sign-in form again");

            // While the service's patient list is removed, even the right password cannot sign in
            // and the form comes back. The list is restored before the next attempt, which must
            // then succeed.
            SinDatos("Pacientes", () =>
            {
                IniciarSesion("20111222", "clave1");
                Esperar(() => Muestra("INICIAR SESIÓN"), "sign-in form after the service failed");
            });
            Assert.DoesNotContain("Bienvenido", Textos());

            IniciarSesion("20111222", "clave1");
            Esperar(() => Muestra("Bienvenido"), "welcome");
            // The signed-in patient's name appears on Inicio and in the menu, which now also
            // offers signing out.
            Assert.Contains("Pérez, Juan", Textos());
            Assert.Contains("Pérez, Juan", Textos(Menu));
            Assert.Contains("Cerrar Sesión", Textos(Menu));
        }

        [Fact]
        public void CerrarSesionDesdeInicioYDesdeElMenu()
        {
            Iniciar();
            IniciarSesion("27333444", "clave2");
            Esperar(() => Muestra("Bienvenido"), "welcome");
            Tocar("CERRAR SESIÓN");
            Esperar(() => Muestra("Usuario (DNI)"), "sign-in form");
            Assert.DoesNotContain("Cerrar Sesión", Textos(Menu));

            IniciarSesion("27333444", "clave2");
            Esperar(() => Muestra("Bienvenido"), "welcome");
            // Signing out from the menu must also return to Inicio with its form, not just change
            // the labels of the current page.
            Tocar("Cerrar Sesión", Menu);
            Esperar(() => Pantalla is Inicio && Muestra("Usuario (DNI)"), "sign-in form");
            Assert.DoesNotContain("Bienvenido", Textos());
            Assert.DoesNotContain("Cerrar Sesión", Textos(Menu));
        }

        [Fact]
        public void EnlacesDeAccesoAbrenElPortalYExplicanElAcceso()
        {
            Iniciar();
            Tocar("Olvide mi contraseña");
            EsperarMostrado("open: https://portal.example:4443/recupero/recuperoClave.asp");
            Tocar("¿Cómo obtengo mis datos de acceso?");
            // The help text is checked only by its title and opening words.
            Esperar(() => Mostrado.Any(l => l.StartsWith("alert: ¿Cómo obtengo mis datos de acceso?: En el momento de la atención")), "access alert");
        }

        [Fact]
        public void WhatsAppAbreElChatDelNumero()
        {
            Iniciar();
            // The helper is called directly. The expected line records the intent's action, its
            // smsto data, the target package and the NewTask flag.
            new WhatsApp().OpenChat("+5490000000001");
            EsperarMostrado("activity: android.intent.action.SENDTO smsto:+5490000000001 package com.whatsapp flags NewTask");
        }
    }
}
