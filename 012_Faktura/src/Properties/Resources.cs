/*
 * Gives typed access to the button bitmaps embedded in the assembly. A single ResourceManager is
 * created on first use, and each property fetches its image by name through it, using the Culture
 * set here.
 */
namespace Faktura.Properties {
    
    /// <summary>
    ///   Zasoby modułu Faktura (obrazki przycisków), czytane z Faktura.Properties.Resources.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Null until ResourceManager is first read; after that the same manager serves every
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        /// The base name must match the embedded resource name, or every lookup fails with
        /// MissingManifestResourceException.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Faktura.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            // While this is null, lookups use the thread's current UI culture.
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        /// <summary>
        /// Each read calls GetObject again. A missing name gives null, and a resource of another
        /// type makes the cast throw.
        /// </summary>
        internal static System.Drawing.Bitmap button_Anuluj {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_Anuluj", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap button_OK {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_OK", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap button_Edycja {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_Edycja", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Web_Download {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Web_Download", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Dopisywanie {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Dopisywanie", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Drukowanie {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Drukowanie", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Usuwanie {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Usuwanie", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Modyfikacja {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Modyfikacja", resourceCulture))); }
        }
    }
}
