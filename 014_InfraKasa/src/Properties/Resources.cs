/*
 * Supplies the button bitmaps of the kasa module from the assembly's embedded resources. It uses a
 * resource manager that is created on first use and kept in resourceMan.
 */
namespace Infra.Kasa.Properties
{
    /// <summary>
    /// Obrazki przycisków modułu kasy (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Infra.Kasa.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Each property call fetches the object anew by name and casts it to Bitmap, and a missing
        /// name yields null.
        /// </summary>
        private static System.Drawing.Bitmap Obrazek(string nazwa) { return (System.Drawing.Bitmap)ResourceManager.GetObject(nazwa); }

        internal static System.Drawing.Bitmap Drukowanie { get { return Obrazek("Drukowanie"); } }
        internal static System.Drawing.Bitmap button_Anuluj { get { return Obrazek("button_Anuluj"); } }
        internal static System.Drawing.Bitmap OK { get { return Obrazek("OK"); } }
        internal static System.Drawing.Bitmap Usuwanie { get { return Obrazek("Usuwanie"); } }
    }
}
