/*
 * Maps the XStruSymb and XStruSymbCzl tables (the structure of a symbol column and its members,
 * per period) to objects and back, and checks the XStruSymbSlow dictionary for a fragment at a
 * given position. Every query runs through the static DostepBd set by SetBaza, and writes stamp
 * Oper from the static Uprawnienia login, so both setters must be called before any other member.
 * Rows are read into DataSets or DataTables and turned into objects by the DataRow2 factories. The
 * objects write themselves back with Dopisz, Modyfikuj and Usun, always addressed by period, table
 * and column.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Struktura symbolu obiektu ewidencyjnego w okresie (tabela XStruSymb): tabela i kolumna symbolu, jego długość
    /// i liczba członów (człony: XStruSymbCzl)
    /// </summary>
    [InitDb, InitUpr]
    public class XStruSymb
    {
        /// <summary>
        /// Shared by all instances and null until SetBaza runs, so any query made before that
        /// fails.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string tablica;
        public string kolumna;
        public string naKolumny;
        public int? dlugKol;
        public int? iloCzl;
        public string opisDef;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// One column list serves both reads, so DataRow2XStruSymb always finds every column it
        /// reads.
        /// </summary>
        const string Kolumny = "select OkresO, Tablica, Kolumna, NaKolumny, DlugKol, IloCzl, OpisDef, Oper, DataCzas from XStruSymb";

        public static XStruSymb DajObiekt(int okresO, string tablica, string kolumna)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and Tablica = @1 and Kolumna = @2", Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna)));
            // Only the first row is used, because the three key values select at most one
            // structure; an empty result gives null rather than an exception.
            return dt.Rows.Count > 0 ? DataRow2XStruSymb(dt.Rows[0]) : null;
        }

        public static DataSet DajWszystkoDlaOkresu(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by Tablica", "XStruSymb", ds, Par.S(okresO));
            return ds;
        }

        object[] Wartosci() => Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna), Par.T(naKolumny), Par.S(dlugKol), Par.S(iloCzl), Par.T(opisDef), Par.T(upr.Login));

        public bool Dopisz()
        {
            // DataCzas comes from the database clock through GetDate and Oper from upr.Login, so
            // the oper and dataCzas fields of the object are never written.
            baza.PolBezW("insert into XStruSymb(OkresO, Tablica, Kolumna, NaKolumny, DlugKol, IloCzl, OpisDef, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // The key columns are only matched, never set, so moving a structure to another table
            // or column takes a delete and a new insert.
            baza.PolBezW("update XStruSymb set NaKolumny=@3, DlugKol=@4, IloCzl=@5, OpisDef=@6, Oper=@7, DataCzas=GetDate() where OkresO=@0 and Tablica=@1 and Kolumna=@2", Wartosci());
            return true;
        }

        public bool Usun()
        {
            // Removes only the XStruSymb row; member rows with the same period, table and column
            // are removed separately by XStruSymbCzl.UsunCzlonySymbolu.
            baza.PolBezW("delete from XStruSymb where OkresO = @0 and Tablica = @1 and Kolumna = @2", Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna)));
            return true;
        }

        public static XStruSymb DataRow2XStruSymb(DataRow dr)
        {
            return new XStruSymb
            {
                okresO = Kol.I(dr, "OkresO"), tablica = Kol.T(dr, "Tablica"), kolumna = Kol.T(dr, "Kolumna"), naKolumny = Kol.T(dr, "NaKolumny"),
                dlugKol = Kol.I(dr, "DlugKol"), iloCzl = Kol.I(dr, "IloCzl"), opisDef = Kol.T(dr, "OpisDef"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>
    /// Człon struktury symbolu (tabela XStruSymbCzl): numer i długość, funkcja (SLOWNIK: wartość z tablicy
    /// członu od znaku), znak rozdzielający po członie, obraz (N cyfry, inny litery), czy kontrolować wartość
    /// </summary>
    [InitDb, InitUpr]
    public class XStruSymbCzl
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string tablica;
        public string kolumna;
        public int? nrCzl;
        public int? dlCzl;
        public string funkcja;
        public string tablicaCzl;
        public string kolumnaCzl;
        /// <summary>
        /// Defaults for a member created in code are start at character 1, separator '-', picture
        /// 'A' and no check. DataRow2XStruSymbCzl's object initializer runs after these field
        /// initializers, so members read from a row carry the stored values instead.
        /// </summary>
        public int? odZnaku = 1;
        public char? znakRozdz = '-';
        public char? obrazCzl = 'A';
        public bool? defKontr = false;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select OkresO, Tablica, Kolumna, NrCzl, DlCzl, Funkcja, TablicaCzl, KolumnaCzl, OdZnaku, ZnakRozdz, ObrazCzl, DefKontr, Oper, DataCzas from XStruSymbCzl";

        public static DataSet DajWszystkoDlaOkresuSortNrCzl(DataSet ds, int okresO)
        {
            // Sorting by table, column and member number keeps each symbol's members consecutive
            // and in member order.
            baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by Tablica, Kolumna, NrCzl", "XStruSymbCzl", ds, Par.S(okresO));
            return ds;
        }

        public static DataSet DajWszystkoDlaSymboluSortNrCzl(DataSet ds, int okresO, string tablica, string kolumna)
        {
            baza.PolDajDS_DA(Kolumny + " where OkresO = @0 and Tablica = @1 and Kolumna = @2 order by NrCzl", "XStruSymbCzl", ds, Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna)));
            return ds;
        }

        public static void UsunCzlonySymbolu(int okresO, string tablica, string kolumna)
        {
            baza.PolBezW("delete from XStruSymbCzl where OkresO = @0 and Tablica = @1 and Kolumna = @2", Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna)));
        }

        public bool Dopisz()
        {
            // Parameters @0-@12 follow the column list in order; DataCzas is again set by GetDate
            // and Oper by the login.
            baza.PolBezW("insert into XStruSymbCzl(OkresO, Tablica, Kolumna, NrCzl, DlCzl, Funkcja, TablicaCzl, KolumnaCzl, OdZnaku, ZnakRozdz, ObrazCzl, DefKontr, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, GetDate())",
                Par.L(Par.S(okresO), Par.T(tablica), Par.T(kolumna), Par.S(nrCzl), Par.S(dlCzl), Par.T(funkcja), Par.T(tablicaCzl), Par.T(kolumnaCzl),
                    Par.S(odZnaku), Par.C(znakRozdz), Par.C(obrazCzl), Par.B(defKontr), Par.T(upr.Login)));
            return true;
        }

        public static XStruSymbCzl DataRow2XStruSymbCzl(DataRow dr)
        {
            return new XStruSymbCzl
            {
                okresO = Kol.I(dr, "OkresO"), tablica = Kol.T(dr, "Tablica"), kolumna = Kol.T(dr, "Kolumna"), nrCzl = Kol.I(dr, "NrCzl"), dlCzl = Kol.I(dr, "DlCzl"),
                funkcja = Kol.T(dr, "Funkcja"), tablicaCzl = Kol.T(dr, "TablicaCzl"), kolumnaCzl = Kol.T(dr, "KolumnaCzl"), odZnaku = Kol.I(dr, "OdZnaku"),
                znakRozdz = Kol.C(dr, "ZnakRozdz"), obrazCzl = Kol.C(dr, "ObrazCzl"), defKontr = Kol.B(dr, "DefKontr"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Słownik wartości członów symboli (tabela XStruSymbSlow)</summary>
    [InitDb]
    public class CntrlXStruSymbSlow
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// The Uprawnienia argument is not kept; the query uses only the static baza.
        /// </summary>
        public CntrlXStruSymbSlow(Uprawnienia upr)
        {
        }

        /// <summary>Czy któryś symbol słownika ma od znaku odZnaku podany fragment</summary>
        public bool CzyIstniejeFragmentXStruSymbSlow(string fragment, int okresO, int odZnaku)
        {
            // SQL substring is 1-based, so for fragment "AB" and odZnaku 3 it compares characters
            // 3 and 4: Symbol "12AB5" yields "AB" and is counted. fragment must not be null,
            // because its Length sets the substring length. An empty fragment compares two empty
            // strings and matches any row of the period whose Symbol is not null.
            return baza.PolDajInt("select count(*) from XStruSymbSlow where OkresO = @0 and substring(Symbol, @1, @2) = @3",
                Par.L(Par.S(okresO), Par.I(odZnaku), Par.I(fragment.Length), Par.T(fragment))) > 0;
        }
    }
}
