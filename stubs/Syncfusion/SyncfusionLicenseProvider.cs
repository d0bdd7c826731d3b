// Stand-in for Syncfusion.Licensing (a paid library, not used here): keeps the key it is given and
// checks nothing; no key is made for it.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static string Clave { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            Clave = licenseKey;
        }
    }
}
