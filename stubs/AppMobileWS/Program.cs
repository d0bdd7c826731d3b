// Stand-in for the lab's web service AppMobile_WS (SOAP 1.1 over ASP.NET Core and SoapCore). It
// listens where the setting ZENTAREN_WS_URL says and works on datos.json, or on the file named by
// its first argument.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SoapCore;

namespace AppMobileWS
{
    public class Program
    {
        public const string UrlPorDefecto = "http://127.0.0.1:5080/AppMobile_WS.asmx";

        public static void Main(string[] args)
        {
            string url = Environment.GetEnvironmentVariable("ZENTAREN_WS_URL");
            string datos = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "datos.json");
            var app = Iniciar(string.IsNullOrEmpty(url) ? UrlPorDefecto : url, datos, out _);
            Console.WriteLine("AppMobile_WS en " + (string.IsNullOrEmpty(url) ? UrlPorDefecto : url));
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts the service at that address on the data of that file, and gives it back.
        /// </summary>
        public static WebApplication Iniciar(string url, string rutaDatos, out ServicioAppMobile servicio)
        {
            var uri = new Uri(url);
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(uri.Scheme + "://" + uri.Host + ":" + uri.Port);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            servicio = new ServicioAppMobile(Datos.Cargar(rutaDatos), uri.GetLeftPart(UriPartial.Authority) + "/pdf/");
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<IAppMobileWS>(servicio);

            var app = builder.Build();
            var local = servicio;
            app.MapGet("/pdf/{nroOrden:int}", (int nroOrden) =>
            {
                var pdf = local.PdfDeOrden(nroOrden);
                return pdf == null ? Results.NotFound() : Results.File(pdf, "application/pdf");
            });
            ((IApplicationBuilder)app).UseSoapEndpoint<IAppMobileWS>(uri.AbsolutePath, new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
            app.Start();
            return app;
        }
    }
}
