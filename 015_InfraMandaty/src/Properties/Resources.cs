/*
 * Supplies the module's button images from the embedded Resources set. The ResourceManager is
 * created on first use and kept in a static field, and every image property fetches its bitmap by
 * name through Obrazek.
 */
namespace Infra.Mandaty.Properties
{
    /// <summary>
    /// Obrazki przycisków modułu mandatów (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Infra.Mandaty.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a name not in the resources, so a missing image comes back as
        /// null instead of failing at the cast.
        /// </summary>
        private static System.Drawing.Bitmap Obrazek(string nazwa) { return (System.Drawing.Bitmap)ResourceManager.GetObject(nazwa); }

        internal static System.Drawing.Bitmap Percent_icon { get { return Obrazek("Percent_icon"); } }
        internal static System.Drawing.Bitmap Dopisywanie { get { return Obrazek("Dopisywanie"); } }
        internal static System.Drawing.Bitmap Drukowanie { get { return Obrazek("Drukowanie"); } }
        internal static System.Drawing.Bitmap Usuwanie { get { return Obrazek("Usuwanie"); } }
        internal static System.Drawing.Bitmap Modyfikacja { get { return Obrazek("Modyfikacja"); } }
    }
}
