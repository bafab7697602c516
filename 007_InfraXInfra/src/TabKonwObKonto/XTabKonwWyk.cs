/*
 * Maps the conversion table header (XTabKonwWyk) and its positions (XTabKonwSymbole) to objects
 * and SQL statements. Both classes follow one pattern: a column list string, a Parametry array
 * whose order fixes the @0-@9 numbers, DataRow2 factories for reading, and Dopisz, Modyfikuj and
 * Usun for writing. Headers are keyed by period and table symbol, and positions also by object
 * symbol. Deleting a header deletes its positions in the same transaction. Timestamps and
 * operators are written from the object's fields, so callers fill them in before saving.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Tablica konwersji okresu (tabela XTabKonwWyk): symbolom obiektów słownika SySlow przypisuje analityki słownika
    /// SySlowAnal (albo konta) okresu docelowego; pozycje tablicy są w XTabKonwSymbole. Kluczem jest okres i symbol tablicy.
    /// </summary>
    [InitDb]
    public class XTabKonwWyk
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syTabKonw;
        public string nzTabKonw;
        public string sySlow;
        public string sySlowAnal;
        public int? okresODocelowy;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "OkresO, SyTabKonw, NzTabKonw, SySlow, SySlowAnal, OkresODocelowy, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static XTabKonwWyk DajObiekt(int okresO, string syTabKonw)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTabKonwWyk where OkresO=@0 and SyTabKonw=@1", Par.L(Par.I(okresO), Par.T(syTabKonw)));
            // Only the first match is used; no match gives null.
            return dt.Rows.Count > 0 ? DataRow2XTabKonwWyk(dt.Rows[0]) : null;
        }

        /// <summary>Tablice konwersji okresu firmy (tabela XTabKonwWyk)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds)
        {
            // Takes the company period from CntrlXOkresy instead of a period passed in.
            return DajWszystkoOkresO(ds, CntrlXOkresy.DajOkresFirmy().okresO);
        }

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTabKonwWyk where OkresO=@0 order by SyTabKonw", "XTabKonwWyk", ds, Par.I(okresO));
            return ds;
        }

        public bool Dopisz()
        {
            // All ten fields are written as they stand on the object, including the creation and
            // change stamps; the database fills in nothing here.
            baza.PolBezW("insert into XTabKonwWyk (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Reuses the ten-element Parametry array. @6 and @7 are simply not referenced, so the
            // creation operator and time stay as inserted, and @0 and @1 only select the row.
            baza.PolBezW("update XTabKonwWyk set NzTabKonw=@2, SySlow=@3, SySlowAnal=@4, OkresODocelowy=@5, Oper=@8, DataCzas=@9 where OkresO=@0 and SyTabKonw=@1", Parametry());
            return true;
        }

        /// <summary>Usuwa tablicę z jej pozycjami</summary>
        public bool Usun()
        {
            // The returned flag decides whether this method itself commits or rolls back and
            // closes the connection. When it is false, neither happens here.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Positions are deleted before the header, with the same key, so both deletes fall
                // inside the one transaction.
                foreach (string t in new[] { "XTabKonwSymbole", "XTabKonwWyk" })
                    baza.PolBezW("delete from " + t + " where OkresO=@0 and SyTabKonw=@1", Par.L(Par.I(okresO), Par.T(syTabKonw)));
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // On any failure the transaction is rolled back (when tr is true), and the
                // original exception is rethrown to the caller unchanged.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        /// <summary>
        /// The position in this array is the @ number: 0 period, 1 table symbol, 2 name, 3 object
        /// dictionary, 4 analytic dictionary, 5 target period, 6-7 creation stamps, 8-9 change
        /// stamps. Both Dopisz and Modyfikuj depend on this order.
        /// </summary>
        object[] Parametry() => Par.L(Par.I(okresO), Par.T(syTabKonw), Par.T(nzTabKonw), Par.T(sySlow), Par.T(sySlowAnal), Par.I(okresODocelowy),
            Par.T(operZaloz), Par.Dt(dataCzasZaloz), Par.T(oper), Par.Dt(dataCzas));

        public static XTabKonwWyk DataRow2XTabKonwWyk(DataRow dr)
        {
            return new XTabKonwWyk
            {
                okresO = Kol.I(dr, "OkresO"), syTabKonw = Kol.T(dr, "SyTabKonw"), nzTabKonw = Kol.T(dr, "NzTabKonw"), sySlow = Kol.T(dr, "SySlow"),
                sySlowAnal = Kol.T(dr, "SySlowAnal"), okresODocelowy = Kol.I(dr, "OkresODocelowy"), operZaloz = Kol.T(dr, "OperZaloz"),
                dataCzasZaloz = Kol.Dt(dr, "DataCzasZaloz"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>
    /// Pozycja tablicy konwersji (tabela XTabKonwSymbole): symbolowi obiektu słownika tablicy przypisuje analitykę
    /// (słownika SySlowAnal tablicy) albo konto. Kluczem jest okres, tablica i symbol.
    /// </summary>
    [InitDb]
    public class XTabKonwSymbole
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syTabKonw;
        public string symbol;
        public string analityka;
        public string konto;
        public int? okresODocelowy;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "OkresO, SyTabKonw, Symbol, Analityka, Konto, OkresODocelowy, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        /// <summary>
        /// Takes a nullable period, so a position's okresO field can be passed to it directly.
        /// </summary>
        public static XTabKonwSymbole DajObiekt(int? okresO, string syTabKonw, string symbol)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTabKonwSymbole where OkresO=@0 and SyTabKonw=@1 and Symbol=@2",
                Par.L(Par.I(okresO), Par.T(syTabKonw), Par.T(symbol)));
            return dt.Rows.Count > 0 ? DataRow2XTabKonwSymbole(dt.Rows[0]) : null;
        }

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Sorted by table and then by symbol, so the positions of one table come together.
            baza.PolDajDS_DA("select " + Kolumny + " from XTabKonwSymbole where OkresO=@0 order by SyTabKonw, Symbol", "XTabKonwSymbole", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Pozycje tablicy (tabela XTabKonwSymbole)</summary>
        public static DataSet DajWszystkoDlaTablicy(DataSet ds, int okresO, string syTabKonw)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTabKonwSymbole where OkresO=@0 and SyTabKonw=@1 order by Symbol", "XTabKonwSymbole", ds,
                Par.L(Par.I(okresO), Par.T(syTabKonw)));
            return ds;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XTabKonwSymbole (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the analytic, the account, the target period and the change stamps can change.
            // The key (period, table, symbol) only selects the row, so renaming a symbol takes a
            // delete and a new insert.
            baza.PolBezW("update XTabKonwSymbole set Analityka=@3, Konto=@4, OkresODocelowy=@5, Oper=@8, DataCzas=@9 where OkresO=@0 and SyTabKonw=@1 and Symbol=@2", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Deletes one position; the header and the other positions stay.
            baza.PolBezW("delete from XTabKonwSymbole where OkresO=@0 and SyTabKonw=@1 and Symbol=@2", Par.L(Par.I(okresO), Par.T(syTabKonw), Par.T(symbol)));
            return true;
        }

        object[] Parametry() => Par.L(Par.I(okresO), Par.T(syTabKonw), Par.T(symbol), Par.T(analityka), Par.T(konto), Par.I(okresODocelowy),
            Par.T(operZaloz), Par.Dt(dataCzasZaloz), Par.T(oper), Par.Dt(dataCzas));

        public static XTabKonwSymbole DataRow2XTabKonwSymbole(DataRow dr)
        {
            return new XTabKonwSymbole
            {
                okresO = Kol.I(dr, "OkresO"), syTabKonw = Kol.T(dr, "SyTabKonw"), symbol = Kol.T(dr, "Symbol"), analityka = Kol.T(dr, "Analityka"),
                konto = Kol.T(dr, "Konto"), okresODocelowy = Kol.I(dr, "OkresODocelowy"), operZaloz = Kol.T(dr, "OperZaloz"),
                dataCzasZaloz = Kol.Dt(dr, "DataCzasZaloz"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }
}
