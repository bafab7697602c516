/*
 * Gives typed access to the button bitmaps embedded in the assembly, all loaded through a single
 * ResourceManager created when first needed.
 */
namespace Infra.XInfra.Properties
{
    /// <summary>
    /// Obrazki przycisków Infra.XInfra (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and then reused by every property.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Infra.XInfra.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a missing name, and the cast passes that null through. An
        /// entry that is not a Bitmap throws InvalidCastException.
        /// </summary>
        private static System.Drawing.Bitmap Obrazek(string nazwa) { return (System.Drawing.Bitmap)ResourceManager.GetObject(nazwa); }

        internal static System.Drawing.Bitmap Add { get { return Obrazek("Add"); } }
        internal static System.Drawing.Bitmap Delete { get { return Obrazek("Delete"); } }
        internal static System.Drawing.Bitmap gear_2 { get { return Obrazek("gear_2"); } }
        internal static System.Drawing.Bitmap Web_Download { get { return Obrazek("Web_Download"); } }
    }
}
