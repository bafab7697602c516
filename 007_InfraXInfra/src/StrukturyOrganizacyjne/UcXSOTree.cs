using System.Windows.Forms;

namespace Infra.XInfra
{
    /// <summary>Drzewo węzłów struktury organizacyjnej; opis węzła: kod i nazwa</summary>
    public class UcXSOTree : UserControl
    {
        /// <summary>Opis węzła do pokazania: "kod - nazwa" (sam kod, gdy nie ma nazwy); pusty, gdy węzła nie ma</summary>
        public static string DajOpisWezla(WezelModelu wezel)
        {
            if (wezel == null)
                return "";
            return string.IsNullOrEmpty(wezel.Nazwa) ? wezel.Kod : wezel.Kod + " - " + wezel.Nazwa;
        }
    }
}
