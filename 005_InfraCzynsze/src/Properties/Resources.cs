/*
 * Serves the module's button images from the embedded resources, through a resource manager that
 * is created on first use and kept for later calls.
 */
namespace Infra.Czynsze.Properties
{
    /// <summary>
    /// Obrazki przycisków modułu czynszów (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created lazily; the base name must match the embedded resource's
                // full name, or GetObject throws.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Infra.Czynsze.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Returns null when no resource has this name.
        /// </summary>
        private static System.Drawing.Bitmap Obrazek(string nazwa) { return (System.Drawing.Bitmap)ResourceManager.GetObject(nazwa); }

        internal static System.Drawing.Bitmap button_Anuluj { get { return Obrazek("button_Anuluj"); } }
        internal static System.Drawing.Bitmap button_OK1 { get { return Obrazek("button_OK1"); } }
    }
}
