// Stand-in for the Android device: keeps, in order, one line for each thing the device showed the
// user (toast, alert, opened link, started activity, calendar row), and starts activities.
using System;
using System.Collections.Generic;

namespace Android.App
{
    public static class Dispositivo
    {
        public static List<string> Mostrado { get; } = new List<string>();

        public static void Mostrar(string linea)
        {
            lock (Mostrado)
            {
                Mostrado.Add(linea);
            }
            Console.WriteLine(linea);
        }

        /// <summary>
        /// Starts an activity as Android does: creates it and runs its OnCreate.
        /// </summary>
        public static T IniciarActividad<T>() where T : Activity, new()
        {
            var actividad = new T();
            actividad.Crear(null);
            return actividad;
        }
    }
}
