// Stand-in for the Android device: keeps, in order, one line for each thing the device showed the
// user (toast, alert, opened link, started activity, calendar row), starts activities, and runs the
// app on one main thread, as Android's UI looper does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android.App
{
    public static class Dispositivo
    {
        public static List<string> Mostrado { get; } = new List<string>();

        static readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();
        static readonly Thread principal = IniciarHiloPrincipal();

        static Thread IniciarHiloPrincipal()
        {
            var hilo = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new ContextoPrincipal());
                foreach (var accion in cola.GetConsumingEnumerable())
                {
                    try
                    {
                        accion();
                    }
                    catch (Exception e)
                    {
                        Mostrar("crash: " + e);
                    }
                }
            });
            hilo.IsBackground = true;
            hilo.Name = "main";
            hilo.Start();
            return hilo;
        }

        public static bool EsHiloPrincipal => Thread.CurrentThread == principal;

        /// <summary>
        /// Queues the action on the main thread.
        /// </summary>
        public static void Publicar(Action accion)
        {
            cola.Add(accion);
        }

        /// <summary>
        /// Runs the function on the main thread and waits for its result.
        /// </summary>
        public static T EnHiloPrincipal<T>(Func<T> funcion)
        {
            if (EsHiloPrincipal)
            {
                return funcion();
            }
            var resultado = new TaskCompletionSource<T>();
            Publicar(() =>
            {
                try
                {
                    resultado.SetResult(funcion());
                }
                catch (Exception e)
                {
                    resultado.SetException(e);
                }
            });
            return resultado.Task.GetAwaiter().GetResult();
        }

        public static void EnHiloPrincipal(Action accion)
        {
            EnHiloPrincipal(() => { accion(); return true; });
        }

        class ContextoPrincipal : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Publicar(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => EnHiloPrincipal(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }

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
            return EnHiloPrincipal(() =>
            {
                var actividad = new T();
                actividad.Crear(null);
                return actividad;
            });
        }
    }
}
