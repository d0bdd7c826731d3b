/*
 * Shows a long Android toast of the message on the application context, serving shared code
 * through DependencyService.
 */
using Android.App;
using Android.Widget;
using ZentaRen.Tools;

[assembly: Xamarin.Forms.Dependency(typeof(ZentaRen.Droid.Tools.Toast))]
namespace ZentaRen.Droid.Tools
{
    public class Toast : IToast
    {
        public void Show(string message)
        {
            Android.Widget.Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
        }
    }
}
