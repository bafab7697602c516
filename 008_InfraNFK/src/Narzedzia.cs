using System;
using System.Data;
using System.Windows.Forms;

namespace Infra.NFK
{
    /// <summary>
    /// Narzędzia wołane w kodzie modułu FK jako "Narzedzia.X": w przestrzeniach Infra.NFK.* ta nazwa wskazuje
    /// tę klasę (a nie przestrzeń Infra.Narzedzia); ogólne narzędzia są w Infra.Bazy.Narzedzia i Infra.Formy.Narzedzia.
    /// </summary>
    public static partial class Narzedzia
    {
        /// <summary>Czy kod działa w projektancie okien</summary>
        public static bool DesignMode => Formy.Narzedzia.DesignMode;

        /// <summary>Obiekty klasy dziedzinowej z wierszy tabeli</summary>
        public static T[] DataTable2Obiekt<T>(DataTable dt, Func<DataRow, T> konwersja) => Bazy.Narzedzia.DataTable2Obiekt(dt, konwersja);

        /// <summary>Obiekty klasy dziedzinowej z wierszy pierwszej tabeli zbioru</summary>
        public static T[] DataTable2Obiekt<T>(DataSet ds, Func<DataRow, T> konwersja) => Bazy.Narzedzia.DataTable2Obiekt(ds, konwersja);

        /// <summary>Przepisuje wartości kolumn o tych samych nazwach z wiersza zrodlo do wiersza cel</summary>
        public static void KopiujWiersz(DataRow zrodlo, DataRow cel) => Bazy.Narzedzia.KopiujWiersz(zrodlo, cel);

        /// <summary>Układa paski narzędzi panelu jeden za drugim</summary>
        public static void PoprawUlozenieToolStrip(ToolStripPanel panel) => Formy.Narzedzia.PoprawUlozenieToolStrip(panel);

        /// <summary>Zamienia miejscami wartości dwóch kolumn wiersza (np. strony WN i MA przy stornie)</summary>
        public static void ZamienWartosciWKolumnach(DataRow wiersz, string kolumna1, string kolumna2) => Formy.Narzedzia.ZamienWartosciWKolumnach(wiersz, kolumna1, kolumna2);
    }
}
