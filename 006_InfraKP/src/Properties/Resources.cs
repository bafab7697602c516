/*
 * Gives typed access to button images stored in the assembly's embedded resources.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Infra.KP.Properties
{
    /// <summary>Obrazy przycisków okien kadr i płac (zasoby Resources.resx; obrazy zastępcze)</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// The ResourceManager is created on first use and reused after that.
        /// </summary>
        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("Infra.KP.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// When Culture is null, the current UI culture decides which localized resource is used.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name missing from the resources yields null rather than an exception.
        /// </summary>
        internal static Bitmap Alert => (Bitmap)ResourceManager.GetObject("Alert", Culture);

        internal static Bitmap Modyfikacja => (Bitmap)ResourceManager.GetObject("Modyfikacja", Culture);

        internal static Bitmap button_Anuluj => (Bitmap)ResourceManager.GetObject("button_Anuluj", Culture);

        internal static Bitmap button_OK => (Bitmap)ResourceManager.GetObject("button_OK", Culture);

        internal static Bitmap generuj => (Bitmap)ResourceManager.GetObject("generuj", Culture);
    }
}
