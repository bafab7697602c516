namespace Faktura.Properties {
    
    /// <summary>
    ///   Zasoby modułu Faktura (obrazki przycisków), czytane z Faktura.Properties.Resources.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Faktura.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static System.Drawing.Bitmap button_Anuluj {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_Anuluj", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap button_OK {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_OK", resourceCulture))); }
        }
    }
}
