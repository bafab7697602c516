/*
 * Registers a Syncfusion license key; the first SetLicense call runs the static constructor first,
 * so it registers twice.
 */
namespace Infra.Mandaty
{
    static class SyncfusionLicense
    {
        static SyncfusionLicense()
        {
            SetLicense();
        }

        public static void SetLicense()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        }
    }
}
