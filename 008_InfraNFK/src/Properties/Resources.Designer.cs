namespace Infra.NFK.Properties {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu wymagająca wpisywania po angielsku, służąca do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infra.NFK.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków tego modułu wyszukiwania zasobów z użyciem klasy zasobu wymagającą wpisywania wielkich liter.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap _126_Edit_16x16_72 {
            get {
                object obj = ResourceManager.GetObject("126_Edit_16x16_72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Alert {
            get {
                object obj = ResourceManager.GetObject("Alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap biala_ksiega2 {
            get {
                object obj = ResourceManager.GetObject("biala_ksiega2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap button_Anuluj {
            get {
                object obj = ResourceManager.GetObject("button_Anuluj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap button_OK {
            get {
                object obj = ResourceManager.GetObject("button_OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap CheckBoxHS {
            get {
                object obj = ResourceManager.GetObject("CheckBoxHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap CopyHS {
            get {
                object obj = ResourceManager.GetObject("CopyHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Critical {
            get {
                object obj = ResourceManager.GetObject("Critical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Dol {
            get {
                object obj = ResourceManager.GetObject("Dol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Dopisywanie {
            get {
                object obj = ResourceManager.GetObject("Dopisywanie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Drukowanie {
            get {
                object obj = ResourceManager.GetObject("Drukowanie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Edit_UndoHS {
            get {
                object obj = ResourceManager.GetObject("Edit_UndoHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ePodatnik {
            get {
                object obj = ResourceManager.GetObject("ePodatnik", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ePodatnik_16 {
            get {
                object obj = ResourceManager.GetObject("ePodatnik_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap epPokazDeklaracje {
            get {
                object obj = ResourceManager.GetObject("epPokazDeklaracje", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Filtr {
            get {
                object obj = ResourceManager.GetObject("Filtr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap gear_2 {
            get {
                object obj = ResourceManager.GetObject("gear_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap generuj {
            get {
                object obj = ResourceManager.GetObject("generuj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Gora {
            get {
                object obj = ResourceManager.GetObject("Gora", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Icon).
        /// </summary>
        internal static System.Drawing.Icon icoWymagane {
            get {
                object obj = ResourceManager.GetObject("icoWymagane", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Kalkulator_8_10 {
            get {
                object obj = ResourceManager.GetObject("Kalkulator_8_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap LayoutSelectColumn {
            get {
                object obj = ResourceManager.GetObject("LayoutSelectColumn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap LayoutSelectRow {
            get {
                object obj = ResourceManager.GetObject("LayoutSelectRow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Modyfikacja {
            get {
                object obj = ResourceManager.GetObject("Modyfikacja", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap OK {
            get {
                object obj = ResourceManager.GetObject("OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Osoby_16 {
            get {
                object obj = ResourceManager.GetObject("Osoby_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap podglad {
            get {
                object obj = ResourceManager.GetObject("podglad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Progress {
            get {
                object obj = ResourceManager.GetObject("Progress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Tree {
            get {
                object obj = ResourceManager.GetObject("Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Usuwanie {
            get {
                object obj = ResourceManager.GetObject("Usuwanie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap w_dol {
            get {
                object obj = ResourceManager.GetObject("w_dol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap w_gore {
            get {
                object obj = ResourceManager.GetObject("w_gore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Web_Download {
            get {
                object obj = ResourceManager.GetObject("Web-Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap zamknij {
            get {
                object obj = ResourceManager.GetObject("zamknij", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje obraz zlokalizowany na podstawie nazwy (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Zapisz {
            get {
                object obj = ResourceManager.GetObject("Zapisz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
