// The short example that does Android's part: starts MainActivity as Android does and prints the
// screen shown, one text a line.
using System;
using Android.App;
using ZentaRen.Droid;

namespace Launcher
{
    public static class Program
    {
        public static void Main()
        {
            var actividad = Dispositivo.IniciarActividad<MainActivity>();
            // The screen is read on the main thread, where the app runs.
            var pagina = Dispositivo.EnHiloPrincipal(() => Pantalla.Actual(actividad.Aplicacion));
            Console.WriteLine("--- " + pagina.GetType().Name);
            foreach (var linea in Dispositivo.EnHiloPrincipal(() => Pantalla.Textos(pagina)))
            {
                Console.WriteLine(linea);
            }
        }
    }
}
