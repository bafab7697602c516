// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider: keeps the key it is given. It makes no key
// and checks none.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>The key last registered (null before any registration)</summary>
        public static string ZarejestrowanyKlucz { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            ZarejestrowanyKlucz = licenseKey;
        }
    }
}
