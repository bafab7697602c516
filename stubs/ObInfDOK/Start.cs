// Stand-in for ObInfDOK.Start of the document-template module: the module's environment (the database
// holding its templates and documents, and the program folder) and the template chooser (WybierzWzorzec).
using System.Windows.Forms;
using Infra.Bazy;

namespace ObInfDOK
{
    public static class Start
    {
        static string polaczenie;
        static string katalog;

        /// <summary>Baza szablonów i dokumentów (tekst połączenia) i folder programu</summary>
        public static void UstawSrodowisko(string polaczenieBazy, string katalogProgramu)
        {
            polaczenie = polaczenieBazy;
            katalog = katalogProgramu;
        }

        /// <summary>
        /// Okno wzorców kategorii i typu: wybór wzorca (z prawem edycji także dopisanie, zmiana, usunięcie);
        /// zwraca kod wybranego wzorca albo "".
        /// </summary>
        public static string WybierzWzorzec(string kategoria, string typ, IWin32Window oknoRodzica)
        {
            using (var okno = new FrmWyborWzorca(kategoria, typ))
                return okno.ShowDialog(oknoRodzica) == DialogResult.OK ? okno.Wybrany : "";
        }

        internal static DostepBd Baza()
        {
            if (string.IsNullOrEmpty(polaczenie))
                throw new System.InvalidOperationException("Nie ustawiono środowiska modułu dokumentów (Start.UstawSrodowisko)");
            return FabrykaDostepu.DajDostepBd(polaczenie);
        }
    }
}
