using System;
using ZentaRen.Tools;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using ZentaRen.Droid.WsLaboratorio;
using ZentaRen.Droid.Tools;

namespace ZentaRen.Droid.Tools
{
    /// <summary>
    /// Clase encargada de abrir la app de WhatsApp y chatear con el número pasado como parámetro.
    /// El número de teléfono debe estar en formato internacional para que funcione (el + es importante).
    /// </summary>
    public class WhatsApp : IWhatsApp
    {
        public void OpenChat(string numero)
        {
            try
            {
                var uri = Android.Net.Uri.Parse("smsto:" + numero);
                Intent sendIntent = new Intent(Intent.ActionSendto, uri);
                // Restricting to this package means StartActivity throws when WhatsApp is absent.
                sendIntent.SetPackage("com.whatsapp");
                // Starting an activity from the application context rather than an Activity
                // requires the new-task flag, or Android throws.
                sendIntent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(sendIntent);
            }
            catch (Exception ex)
            {
                // Failures only show their message; nothing is rethrown.
                Toast toast = new Toast();
                toast.Show(ex.Message);
            }
        }
    }
}
