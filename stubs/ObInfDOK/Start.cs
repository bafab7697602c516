// Stand-in for ObInfDOK.Start of the document-template module: the module's environment (the database
// holding its templates and documents, and the program folder).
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

        internal static DostepBd Baza()
        {
            if (string.IsNullOrEmpty(polaczenie))
                throw new System.InvalidOperationException("Nie ustawiono środowiska modułu dokumentów (Start.UstawSrodowisko)");
            return FabrykaDostepu.DajDostepBd(polaczenie);
        }
    }
}
