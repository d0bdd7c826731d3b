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
            var pagina = Pantalla.Actual(actividad.Aplicacion);
            Console.WriteLine("--- " + pagina.GetType().Name);
            foreach (var linea in Pantalla.Textos(pagina))
            {
                Console.WriteLine(linea);
            }
        }
    }
}
