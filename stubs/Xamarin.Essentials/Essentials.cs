// Stand-in for the two Xamarin.Essentials calls the app makes. The served Xamarin.Essentials 1.8.1
// throws NotImplementedInReferenceAssemblyException for them off a device, so this hands each
// request to the device instead: it prints one line and keeps it in Dispositivo.Mostrado.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// What the device was asked to open, one line each, in order.
    /// </summary>
    public static class Dispositivo
    {
        public static List<string> Mostrado { get; } = new List<string>();

        internal static void Mostrar(string linea)
        {
            lock (Mostrado)
            {
                Mostrado.Add(linea);
            }
            Console.WriteLine(linea);
        }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(double latitude, double longitude, MapLaunchOptions options)
        {
            Dispositivo.Mostrar(string.Format(CultureInfo.InvariantCulture, "map: {0}, {1}, {2}", latitude, longitude, options?.Name));
            return Task.CompletedTask;
        }
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            Dispositivo.Mostrar("open file: " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }
}
