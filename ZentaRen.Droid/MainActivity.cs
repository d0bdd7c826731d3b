/*
 * Launcher activity: after the base OnCreate it initializes Xamarin.Forms, which must precede
 * constructing App, then loads App as its content.
 */
using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZentaRen.Droid
{
    [Activity(Label = "ZentaRen", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
