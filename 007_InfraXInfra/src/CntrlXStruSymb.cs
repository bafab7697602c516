using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Narzedzia;
using Infra.XInfra.Refleksja;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontroler bieżącej formy.
    /// </summary>
    [InfraExecutable("Infra", "Definicja struktur symobli")]
    [DbVersion(1, 43)]
    public class CntrlXStruSymb
    {
        #region Pola

        /// <summary>
        /// Wyznacza maksymalną ilość znaków symbolu.
        /// </summary>
        public const Int32 MaxDlugoscSymboluKAIM = 30;

        /// <summary>
        /// Wyznacza maksymalną ilość znaków symbolu.
        /// </summary>
        public const Int32 MaxDlugoscSymboluZLEC = 20;

        /// <summary>
        /// Domyślna ilość znaków kolumn.
        /// </summary>
        public const Int32 DomyslnaDlugoscSymbolu = 20;

        /// <summary>
        /// Nazwa tablicy EMKAIM.
        /// </summary>
        public const String TablicaEMKAIM = "EMKAIM";

        /// <summary>
        /// Nazwa obiektu EMKAIM.
        /// </summary>
        private const String EMKAIMNazwa = "Kartoteka indeksów asortymentowych";

        /// <summary>
        /// Nazwa kolumny tablicy EMKAIM.
        /// </summary>
        private const String KolumnaEMKAIM = "SyMat";

        /// <summary>
        /// Nazwa obiektu kolumny tablicy EMKAIM.
        /// </summary>
        private const String EMKAIMKolumnaNazwa = "Symbol asortymentu";

        /// <summary>
        /// Nazwa tablicy XSZlec.
        /// </summary>
        public const String TablicaXSZlec = "XSZlec";

        /// <summary>
        /// Nazwa obiektu XSZlec.
        /// </summary>
        private const String XSZlecNazwa = "Słownik zleceń-obiektów ewidencyjnych";

        /// <summary>
        /// Nazwa kolumny tablicy XSZlec.
        /// </summary>
        private const String KolumnaXSZlec = "SyZlec";

        /// <summary>
        /// Nazwa obiektu kolumny tablicy XSZlec.
        /// </summary>
        private const String XSZlecKolumnaNazwa = "Symbol zlecenia-obiektu ewidencyjnego";

        /// <summary>
        /// Wyznacza listę nazw dostępnych obiektów ewidencyjnych.
        /// </summary>
        public static readonly String[] NazwyTabel =
        {
            EMKAIMNazwa,
            XSZlecNazwa
        };

        #endregion Pola

        #region Metody

        #region Uchwyt, slownik, konstruktory

        /// <summary>
        /// Permissions and period are handed to every helper controller created by this class.
        /// </summary>
        Uprawnienia upr;
        XOkresy okres;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public CntrlXStruSymb(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Tworzy uchwyt do kontrolera.
        /// </summary>
        /// <returns>Uchwyt do bieżącego obiektu.</returns>
        public static CntrlXStruSymb DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXStruSymb(upr, okres);
        }

        /// <summary>
        /// Prezentuje listę rekordów w formie słownikowej wybranej klasy modelu obiektowego.
        /// </summary>
        [InfraExecutable("Infra", "Definicja struktur symobli")]
        [InfraPerm("XX", "STRU", "SYMB")]
        public void PokazSlownik()
        {
            // The check uses the same three codes as the InfraPerm attribute above. Without
            // permission the standard "no permission" dialog is shown instead of the form.
            if (upr.CzyUprawniony("XX", "STRU", "SYMB"))
            {
                FrmXStruSymb frm = new FrmXStruSymb(upr, this, okres);
                frm.ShowDialog();
            }
            else
                Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        #endregion Uchwyt, slownik, konstruktory

        /// <summary>
        /// Tworzy i zwraca komponent biznesowy <c>XStruSymb</c> na podstawie nazwy tabeli.
        /// </summary>
        /// <param name="tablica">Nazwa tabeli, której struktura symbolu jest pobierana.</param>
        /// <param name="okresO">Okres dla którego pobierane są dane.</param>
        public XStruSymb DajStruktureSymbolu(String tablica, Int32 okresO)
        {
            // Only EMKAIM and XSZlec have a symbol structure, each tied to its fixed column. Any
            // other table name throws.
            if (tablica == TablicaEMKAIM)
                return XStruSymb.DajObiekt(okresO, TablicaEMKAIM, KolumnaEMKAIM);
            else if (tablica == TablicaXSZlec)
            {
                return XStruSymb.DajObiekt(okresO, TablicaXSZlec, KolumnaXSZlec);
            }
            throw new ArgumentException("Nieznana tablica dla struktury, dopuszczalne tablice to EMKAIM, XSZlec");
        }

        #region Metody pomocnicze.

        /// <summary>
        /// Pobiera z bazy danych wszystkie komponety biznesowe i tworzy wynikową tabelę wirtualną.
        /// </summary>
        /// <param name="ds">Pusta tabela wirtualna.</param>
        /// <param name="okresO">Okres dla którego pobierane są dane.</param>
        /// <returns>Wypełniona tabela wirtualna.</returns>
        internal DSXStruSymbMod GetData(DSXStruSymbMod ds, Int32 okresO)
        {
            // Both tables are cleared first so repeated calls do not duplicate rows. Headers are
            // loaded before segments, and segments come sorted by segment number.
            ds.XStruSymb.Clear();
            ds.XStruSymbCzl.Clear();
            XStruSymb.DajWszystkoDlaOkresu(ds, okresO);
            XStruSymbCzl.DajWszystkoDlaOkresuSortNrCzl(ds, okresO);
            return ds;
        }

        /// <summary>
        /// Pobiera z bazy danych wszystkie komponety biznesowe i tworzy wynikową tabelę wirtualną.
        /// </summary>
        /// <param name="ds">Pusta tabela wirtualna.</param>
        /// <param name="ent">Struktura symbolu, której dane są prezentowane.</param>
        /// <returns>Wypełniona tabela wirtualna.</returns>
        internal DSXStruSymbMod GetDataMetryczka(DSXStruSymbMod ds, XStruSymb ent)
        {
            ds.XStruSymb.Clear();
            ds.XStruSymbCzl.Clear();
            // Builds a single header row from the entity. The nullable casts and .Value calls
            // throw InvalidOperationException if the entity's period, counts or timestamp are
            // null.
            var row =  ds.XStruSymb.NewXStruSymbRow();
            row.OkresO = (Int16)ent.okresO;
            row.Tablica = ent.tablica;
            row.Kolumna = ent.kolumna;
            row.NaKolumny = ent.naKolumny;
            row.DlugKol = (Int16)ent.dlugKol;
            row.IloCzl = (Int16)ent.iloCzl;
            row.OpisDef = ent.opisDef;
            row.Oper = ent.oper;
            row.DataCzas = ent.dataCzas.Value;
            ds.XStruSymb.AddXStruSymbRow(row);
            XStruSymbCzl.DajWszystkoDlaSymboluSortNrCzl(ds, ent.okresO.Value, ent.tablica, ent.kolumna);
            return ds;
        }

        /// <summary>
        /// Metoda sprawdza które tablice nie mają jeszcze zdefiniowanej struktury w danym okresie.
        /// </summary>
        internal String[] DajDopuszczalneTablice()
        {
            // Returns display names, not table codes, of the tables that have no structure yet in
            // the current period. When both are defined the array is empty. The capacity of 2
            // matches the two supported tables.
            var okr = this.okres.okresO;
            var tablice = new List<String>(2);
            if (XStruSymb.DajObiekt(okr, TablicaEMKAIM, KolumnaEMKAIM) == null) 
                tablice.Add(EMKAIMNazwa);
            if (XStruSymb.DajObiekt(okr, TablicaXSZlec, KolumnaXSZlec) == null) 
                tablice.Add(XSZlecNazwa);
            return tablice.ToArray();
        }

        /// <summary>
        /// Sprawdza czy w danym okresie można jeszcze dopisać strukturę symbolu.
        /// </summary>
        internal Boolean CzyDopisywanieSymboluMozliwe()
        {
            // Adding is allowed while at least one of the two tables still lacks a structure. This
            // matches DajDopuszczalneTablice returning a non-empty array.
            var okr = this.okres.okresO;
            if (XStruSymb.DajObiekt(okr, TablicaEMKAIM, KolumnaEMKAIM) != null && XStruSymb.DajObiekt(okr, TablicaXSZlec, KolumnaXSZlec) != null)
                return false;
            return true;
        }

        /// <summary>
        /// Zwraca maksymalną długość symbolu w zależności od typu tabeli.
        /// </summary>
        internal Int32 DajMaxDlugoscSymbolu(String nazwaKolumny)
        {
            // Keyed by the column's display name, such as "Symbol asortymentu", not by its column
            // code. Any other name throws.
            if (nazwaKolumny == EMKAIMKolumnaNazwa)
                return MaxDlugoscSymboluKAIM;
            else if (nazwaKolumny == XSZlecKolumnaNazwa)
            {
                return MaxDlugoscSymboluZLEC;
            }
            throw new ArgumentException("Nieznana nazwa kolumny.");
        }

        /// <summary>
        /// Oblicza maksymalną (teoretyczną) ilość członów dla zadanej długości symbolu.
        /// </summary>
        internal Int32 WyliczMaxIloscCzlonow(Int32 dlugKol)
        {
            // Each segment needs at least one character, and adjacent segments need one separator
            // between them, so the limit is dlugKol rounded up after halving. Example: 20 gives 10
            // (10 characters + 9 separators = 19), and 7 gives 4 (4 + 3 = 7).
            Int32 x = dlugKol / 2;
            return dlugKol - x;
        }

        /// <summary>
        /// Oblicza maksymalną (teoretyczną) długość członu dla zadanej ilości członów, długości symbolu i członów.
        /// </summary>
        internal Int32 WyliczMaxDlugoscCzlonu(Int32 dlugKol, Int32 iloscCzlonow, DSXStruSymbCzl czlony)
        {
            // wa sums the lengths of existing segments. wb ends as the number of segments still to
            // be defined after the new one, each reserving one character. wc is the separator
            // count. Example: dlugKol 20, 4 segments, one existing segment of length 5 gives 20 -
            // 2 - 3 - 5 = 10, and 5 + 10 + 1 + 1 + 3 separators = 20.
            Int32 wa = 0, wb = iloscCzlonow - 1;
            foreach (DSXStruSymbCzl.XStruSymbCzlRow row in czlony.XStruSymbCzl.Rows)
            {
                wa += row.DlCzl;
                wb -= 1;
            }
            Int32 wc = iloscCzlonow - 1;
            return dlugKol - wb - wc - wa;
        }

        /// <summary>
        /// Zwraca kod kolumny dla danego typu obiektu ewidencyjnego.
        /// </summary>
        internal String DajKodKolumny(String kodTablicy)
        {
            switch (kodTablicy)
            {
                case TablicaEMKAIM: return KolumnaEMKAIM;
                case TablicaXSZlec: return KolumnaXSZlec;
            }
            throw new ArgumentException("Nieznana nazwa tablicy");
        }

        /// <summary>
        /// Zwraca nazwę kolumny dla danej tablicy.
        /// </summary>
        internal String DajNazweKolumny(String nazwaTabeli)
        {
            // Unlike the neighbouring mappings, an unknown name returns an empty string instead of
            // throwing.
            if (nazwaTabeli ==  EMKAIMNazwa)
                return EMKAIMKolumnaNazwa;
            else if (nazwaTabeli ==  XSZlecNazwa)
                return XSZlecKolumnaNazwa;
            else
                return "";
        }

        /// <summary>
        /// Zwraca kod tablicy dla danego typu XProcSymb.
        /// </summary>
        internal String DajKodTabeli(String nazwaTablicy)
        {
            switch (nazwaTablicy)
            {
                case EMKAIMNazwa: return TablicaEMKAIM;
                case XSZlecNazwa: return TablicaXSZlec;
            }
            throw new ArgumentException("Nieznana nazwa tablicy");
        }

        /// <summary>
        /// Zwraca nazwę tablicy dla danego typu XProcSymb.
        /// </summary>
        internal String DajNazweTabeli(String kodTabeli)
        {
            switch (kodTabeli)
            {
                case TablicaEMKAIM: return EMKAIMNazwa;
                case TablicaXSZlec: return XSZlecNazwa;
            }
            throw new ArgumentException("Nieznana nazwa tablicy");
        }

        /// <summary>
        /// Sprawdza czy suma długości członów wraz z separatorami i ich ilość zgadzają się ze strukturą symbolu.
        /// </summary>
        internal Boolean CzyDanePoprawne(Int32 dlugKol, Int32 iloCzl, DSXStruSymbCzl ds)
        {
            // One separator sits between each pair of segments, so c - 1 is added to the total.
            // Example: segments of 4, 5 and 6 give 15 + 2 = 17, which must equal dlugKol, and the
            // count must equal iloCzl. An empty set gives l = -1, so it fails for any non-negative
            // length.
            Int32 l = 0, c = 0;
            foreach (DSXStruSymbCzl.XStruSymbCzlRow tr in ds.XStruSymbCzl.Rows)
            {
                l += tr.DlCzl;
                c += 1;
            }
            l += c - 1;
            if (l != dlugKol || c != iloCzl)
                return false;
            return true;
        }

        /// <summary>
        /// Sprawdza czy tabela KAIM ma wiersze.
        /// </summary>
        internal Boolean CzyKAIMMaWiersze(Int32 okresO)
        {
            var conExt = new CntrlRefleksja(upr, okres);
            // True only when the EMKAIM table holds at least one row for the given period.
            return conExt.EMATIloscWierszyWKAIM(okresO) > 0;
        }

        /// <summary>
        /// Sprawdza czy tabela XSZlec ma wiersze.
        /// </summary>
        internal Boolean CzyXSZlecMaWiersze(Int32 okresO)
        {
            var conExt = new CntrlXSZlec(upr, okres);
            // True only when XSZlec holds at least one row for the given period.
            return conExt.DajIloscWierszy(okresO) > 0;
        }

        #region Metody pomocnicze dla operacji na częsciach składowych struktury.

        /// <summary>
        /// Pobiera z bazy danych wszystkie podrzędne komponety biznesowe komponentu podstawowego i tworzy wynikową tabelę wirtualną.
        /// </summary>
        /// <param name="ent">Składnik podstawowy.</param>
        /// <param name="ds">Tabela wirtualna wynikowa.</param>
        internal void DajCzlonyDlaSymbolu(XStruSymb ent, DSXStruSymbCzl ds)
        {
            // Cleared first so the set holds only the segments of this symbol.
            ds.XStruSymbCzl.Clear();
            var conExt = new CntrlXStruSymbCzl(upr, okres);
            conExt.DajCzlonyDlaSymbolu(ent, ds);
        }

        /// <summary>
        /// Interakcyjnie umożliwia dodanie obiektu do listy podrzędnych obiektów powiązanych z podstawowym.
        /// </summary>
        /// <param name="maxDlCzlonu">Maksymalna długość członu.</param>
        /// <param name="domyslnaDlugosc">Domyślna długość nowego członu.</param>
        /// <param name="nazwaTablicy">Nazwa tablicy na podstawie której wyliczane są konwertowane są jej nazwy do typu.</param>
        /// <param name="nrCzlo">Numer dotychczasowej ostatniej kolumny.</param>
        /// <param name="ds">Zbiór wierszy podrzędnych.</param>
        /// <param name="oknoRodzica">Okno sterujące operacją.</param>
        internal void DodajCzlon(Int32 maxDlCzlonu, Int32 domyslnaDlugosc, String nazwaTablicy, Int32 nrCzlo, DSXStruSymbCzl ds, IWin32Window oknoRodzica)
        {
            var conExt = new CntrlXStruSymbCzl(upr, okres);
            // The display name is mapped to the table code, then to its column code. An unknown
            // name throws here, before the dialog opens.
            var tablica = DajKodTabeli(nazwaTablicy);
            var kolumna = DajKodKolumny(tablica);
            var ent = conExt.Dodaj(maxDlCzlonu, domyslnaDlugosc, tablica, kolumna, nrCzlo, oknoRodzica);
            // A null result leaves the dataset unchanged.
            if (ent != null)
            {
                var row = ds.XStruSymbCzl.NewXStruSymbCzlRow();
                row.OkresO = (Int16)ent.okresO;
                row.Tablica = ent.tablica;
                row.Kolumna = ent.kolumna;
                row.NrCzl = (Int16)ent.nrCzl;
                row.DlCzl = (Int16)ent.dlCzl;
                row.Funkcja = ent.funkcja;
                row.TablicaCzl = ent.tablicaCzl;
                row.KolumnaCzl = ent.kolumnaCzl;
                row.OdZnaku = (Int16)ent.odZnaku;
                // Separator and picture characters are stored as one-character strings. The .Value
                // calls throw if the entity leaves them null.
                row.ZnakRozdz = ent.znakRozdz.Value.ToString();
                row.ObrazCzl = ent.obrazCzl.Value.ToString();
                row.DefKontr = ent.defKontr.Value;
                row.Oper = ent.oper;
                row.DataCzas = ent.dataCzas.Value;
                ds.XStruSymbCzl.Rows.Add(row);
            }
        }

        /// <summary>
        /// Interakcyjnie umożliwia modyfikowanie obiektu na liście podrzędnych obiektów powiązanych z podstawowym.
        /// </summary>
        /// <param name="cRow">Wiersz podrzędny.</param>
        /// <param name="czlon">Zbiór wierszy podrzędnych.</param>
        /// <param name="maxDlCzlonu">Maksymalna długość członu.</param>
        /// <param name="oknoRodzica">Okno sterujące operacją.</param>
        internal XStruSymbCzl ModyfikujCzlon(DSXStruSymbCzl.XStruSymbCzlRow cRow, XStruSymbCzl czlon, Int32 maxDlCzlonu, IWin32Window oknoRodzica)
        {
            var conExt = new CntrlXStruSymbCzl(upr, okres);
            // The parameter is replaced by the dialog result. On null, cRow keeps its old values
            // and null is returned to the caller.
            czlon = conExt.Modyfikuj(czlon, maxDlCzlonu, oknoRodzica);
            if (czlon != null)
            {
                cRow.OkresO = (Int16)czlon.okresO;
                cRow.Tablica = czlon.tablica;
                cRow.Kolumna = czlon.kolumna;
                cRow.NrCzl = (Int16)czlon.nrCzl;
                cRow.DlCzl = (Int16)czlon.dlCzl;
                cRow.Funkcja = czlon.funkcja;
                cRow.TablicaCzl = czlon.tablicaCzl;
                cRow.KolumnaCzl = czlon.kolumnaCzl;
                cRow.OdZnaku = (Int16)czlon.odZnaku;
                cRow.ZnakRozdz = czlon.znakRozdz.Value.ToString();
                cRow.ObrazCzl = czlon.obrazCzl.Value.ToString();
                cRow.DefKontr = czlon.defKontr.Value;
                cRow.Oper = czlon.oper;
                cRow.DataCzas = czlon.dataCzas.Value;
            }
            return czlon;
        }

        #endregion Metody pomocnicze dla operacji na częsciach składowych struktury.


        #endregion Metody pomocnicze.

        /// <summary>
        /// Dopisuje komponet biznesowy i powiązane z nim.
        /// </summary>
        /// <param name="ent">Komponent podstawowy.</param>
        /// <param name="ds">Zbiór wierszy podrzędnych.</param>
        internal void DodajInt(XStruSymb ent, DSXStruSymbCzl ds)
        {
            // The header and all its segments are written in one transaction, so a failure rolls
            // back both and leaves no header without segments.
            var dost = upr.DajDostepBd();
            dost.OtworzPolaczenie();
            dost.OtworzTransakcje();
            try
            {
                ent.Dopisz();
                var conExt = new CntrlXStruSymbCzl(upr, okres);
                conExt.DodajZbior(ds);
                // Commit and close happen only after both writes succeed. The catch block rolls
                // back and closes the connection before rethrowing.
                dost.ZamknijTransakcje(true);
                dost.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                dost.ZamknijTransakcje(false);
                dost.ZamknijPolaczenie();
                throw e;
            }
        }

        /// <summary>
        /// Modyfikuje komponet biznesowy.
        /// </summary>
        /// <param name="ent">Komponent podstawowy.</param>
        internal void ModyfikujInt(XStruSymb ent)
        {
            // Updates the header only, outside any transaction. Segment rows are not touched here.
            ent.Modyfikuj();
        }

        /// <summary>
        /// Interakcyjmie umożliwia dodanie nowego obiektu z widoku.
        /// </summary>
        /// <param name="oknoRodzica">Okno sterujące operacją.</param>
        internal XStruSymb Dodaj(IWin32Window oknoRodzica)
        {
            var frm = new FrmXStruSymbDM(upr, this, okres);
            return frm.Dodaj(oknoRodzica);
        }

        /// <summary>
        /// Interakcyjnie umożliwia modyfikację obiektu z widoku.
        /// </summary>
        /// <param name="ent">Komponent podstawowy.</param>
        internal XStruSymb Modyfikuj(XStruSymb ent, IWin32Window oknoRodzica)
        {
            var frm = new FrmXStruSymbDM(upr, this, okres);
            return frm.Modyfikuj(ent, oknoRodzica);
        }

        /// <summary>
        /// Usuwa komponet biznesowy i powiązane z nim.
        /// </summary>
        /// <param name="ent">Komponent podstawowy.</param>
        internal void Usun(XStruSymb ent)
        {
            // Deleting the segments and the header shares one transaction, so either both are
            // removed or neither is.
            var dost = upr.DajDostepBd();
            dost.OtworzPolaczenie();
            dost.OtworzTransakcje();
            try
            {
                var conExt = new CntrlXStruSymbCzl(upr, okres);
                // Segments are removed before their header, using the header's period, table and
                // column as the key.
                conExt.UsunCzlonySymbolu(ent.okresO.Value, ent.tablica, ent.kolumna);
                ent.Usun();
                dost.ZamknijTransakcje(true);
                dost.ZamknijPolaczenie();
            }
            catch(Exception e)
            {
                dost.ZamknijTransakcje(false);
                dost.ZamknijPolaczenie();
                throw e;
            }
        }

        /// <summary>
        /// Interakcyjmie umożliwia pokazanie obiektu.
        /// </summary>
        /// <param name="ent">Komponent podstawowy.</param>
        internal void Metryczka(XStruSymb ent, IWin32Window oknoRodzica)
        {
            // Shown modally, so the call returns only after the window is closed.
            var frm = new FrmXStruSymbMetryczka(this, upr, ent, okres);
            frm.ShowDialog(oknoRodzica);
        }
        #endregion Metody
    }
}
