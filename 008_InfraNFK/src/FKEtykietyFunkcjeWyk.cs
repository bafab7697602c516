/*
 * Keeps the label functions of a period in table FKEtykietyFunkcjeWyk, one row per period, label
 * group and function code, through a shared DostepBd set by SetBaza. All writes go through
 * Parametry, an array of value, DbType and size triplets in which triplet n is @n. Dopisz binds
 * all twenty-five, while Modyfikuj leaves the key out of its set list and skips the creation
 * columns @21 and @22. Reads either return one object built by DataRow2FKEtykietyFunkcjeWyk, or
 * fill a caller's DataSet under the table name FKEtykietyFunkcjeWyk, sorted by the key. Usun
 * removes the function's rows in FKEtykietyFunkcjeParam and then its own row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Funkcja etykiet okresu (tabela FKEtykietyFunkcjeWyk): kwota grupy etykiet (generator PK, CAS) liczona funkcją
    /// - typ funkcji (TypFunkcji: 'O' obroty i salda, 'R' rozrachunki, 'V' VAT, 'W' do wskaźników, …) z jej rodzajem
    /// i numerem (FunkcjaObrotySalda; WzrRozrRodz, NrFunkcjiRozrach; WzrVatRodz, NrFunkcjiVat; WzrPismRodz, NrFunkcjiPism),
    /// wybory kont, dokumentów i obiektów (symbol i operator), precyzja, wyrażenie, procent kwoty. Kluczem jest okres,
    /// grupa etykiet i kod funkcji; parametry funkcji są w FKEtykietyFunkcjeParam.
    /// </summary>
    [InitDb]
    public class FKEtykietyFunkcjeWyk
    {
        /// <summary>
        /// okresO, grupaEtykiet and kodFunkcjiEtykiet form the row key used by DajObiekt, Modyfikuj
        /// and Usun; the last four fields record who created and last changed the row, and when.
        /// </summary>
        public int? okresO;
        public string grupaEtykiet;
        public string kodFunkcjiEtykiet;
        public string nzFunkcjiEtykiet;
        public char? typFunkcji;
        public int? precyzja;
        public string wyborKontSymbDef;
        public string wyborKontOperator;
        public string wyborDokSymbDef;
        public string wyborDokOperator;
        public string wyborObEwSymbDef;
        public string wyborObEwOperator;
        public string funkcjaObrotySalda;
        public string wzrRozrRodz;
        public int? nrFunkcjiRozrach;
        public string wzrVatRodz;
        public int? nrFunkcjiVat;
        public string wzrPismRodz;
        public int? nrFunkcjiPism;
        public string wyrazenie;
        public decimal? procKwoty;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKEtykietyFunkcjeWyk()
        {
        }

        public FKEtykietyFunkcjeWyk(int? okresO, string grupaEtykiet, string kodFunkcjiEtykiet, string nzFunkcjiEtykiet, char? typFunkcji, int? precyzja,
            string wyborKontSymbDef, string wyborKontOperator, string wyborDokSymbDef, string wyborDokOperator, string wyborObEwSymbDef, string wyborObEwOperator,
            string funkcjaObrotySalda, string wzrRozrRodz, int? nrFunkcjiRozrach, string wzrVatRodz, int? nrFunkcjiVat, string wzrPismRodz, int? nrFunkcjiPism,
            string wyrazenie, decimal? procKwoty, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.grupaEtykiet = grupaEtykiet;
            this.kodFunkcjiEtykiet = kodFunkcjiEtykiet;
            this.nzFunkcjiEtykiet = nzFunkcjiEtykiet;
            this.typFunkcji = typFunkcji;
            this.precyzja = precyzja;
            this.wyborKontSymbDef = wyborKontSymbDef;
            this.wyborKontOperator = wyborKontOperator;
            this.wyborDokSymbDef = wyborDokSymbDef;
            this.wyborDokOperator = wyborDokOperator;
            this.wyborObEwSymbDef = wyborObEwSymbDef;
            this.wyborObEwOperator = wyborObEwOperator;
            this.funkcjaObrotySalda = funkcjaObrotySalda;
            this.wzrRozrRodz = wzrRozrRodz;
            this.nrFunkcjiRozrach = nrFunkcjiRozrach;
            this.wzrVatRodz = wzrVatRodz;
            this.nrFunkcjiVat = nrFunkcjiVat;
            this.wzrPismRodz = wzrPismRodz;
            this.nrFunkcjiPism = nrFunkcjiPism;
            this.wyrazenie = wyrazenie;
            this.procKwoty = procKwoty;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        internal const string Kolumny = "OkresO, GrupaEtykiet, KodFunkcjiEtykiet, NzFunkcjiEtykiet, TypFunkcji, Precyzja, WyborKontSymbDef, WyborKontOperator," +
            " WyborDokSymbDef, WyborDokOperator, WyborObEwSymbDef, WyborObEwOperator, FunkcjaObrotySalda, WzrRozrRodz, NrFunkcjiRozrach, WzrVatRodz, NrFunkcjiVat," +
            " WzrPismRodz, NrFunkcjiPism, Wyrazenie, ProcKwoty, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        /// <summary>
        /// Appended to every list query so that rows come in key order.
        /// </summary>
        const string Porzadek = " order by OkresO, GrupaEtykiet, KodFunkcjiEtykiet";

        public static FKEtykietyFunkcjeWyk DajObiekt(int? okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
        {
            // A null group or code is sent as an empty string, so it matches only rows holding an
            // empty value, never NULL ones. Returns null when nothing matches; otherwise returns
            // only the first row.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKEtykietyFunkcjeWyk where OkresO=@0 and GrupaEtykiet=@1 and KodFunkcjiEtykiet=@2",
                okresO, DbType.Int16, 2, grupaEtykiet ?? "", DbType.AnsiString, 0, kodFunkcjiEtykiet ?? "", DbType.AnsiString, 0);
            return dt.Rows.Count > 0 ? DataRow2FKEtykietyFunkcjeWyk(dt.Rows[0]) : null;
        }

        /// <summary>Funkcje etykiet wszystkich okresów</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads the functions of every period, with no filter.
            baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeWyk" + Porzadek, "FKEtykietyFunkcjeWyk", ds);
            return ds;
        }

        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeWyk where OkresO=@0" + Porzadek, "FKEtykietyFunkcjeWyk", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Funkcje okresu z grup etykiet danego typu (FKEtykietyGrupy.TypGrEtykiet, np. 'W' - do wskaźników generatora PK)</summary>
        public static DataSet DajWszystkoOkresOTypEtykiet(int okresO, char typGrEtykiet, DataSet ds)
        {
            // The subquery keeps only functions whose group has the given TypGrEtykiet in
            // FKEtykietyGrupy; the type is sent as a one-character string.
            baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeWyk where OkresO=@0 and GrupaEtykiet in (select GrupaEtykiet from FKEtykietyGrupy where TypGrEtykiet=@1)"
                + Porzadek, "FKEtykietyFunkcjeWyk", ds, okresO, DbType.Int16, 2, typGrEtykiet.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        /// <summary>
        /// Funkcje grupy etykiet okresu; z podanym schematem generatora PK - tylko funkcje, których jego definicje używają,
        /// z podanym kodem - tylko ta funkcja
        /// </summary>
        public static DataSet DajWszystkoOkresOGrupaEtykietSchemat(int okresO, string grupaEtykiet, string pkSymbol, string kodFunkcjiEtykiet, DataSet ds)
        {
            // p holds triplets, so p.Count / 3 is the number of the next parameter. With the two
            // base triplets it is 6 / 3 = 2, giving @2 for pkSymbol, and then 9 / 3 = 3 gives @3
            // for the code. With no pkSymbol, the code gets @2.
            List<object> p = new List<object> { okresO, DbType.Int16, 2, grupaEtykiet ?? "", DbType.AnsiString, 0 };
            string sql = "select " + Kolumny + " from FKEtykietyFunkcjeWyk f where f.OkresO=@0 and f.GrupaEtykiet=@1";
            // A null pkSymbol adds no filter. Otherwise, only functions named by some
            // FKGeneratorPKDef row of that symbol, with the same period, group and code, are kept.
            if (pkSymbol != null)
            {
                sql += " and exists (select 1 from FKGeneratorPKDef d where d.OkresOEtykiety=f.OkresO and d.GrupaEtykiet=f.GrupaEtykiet and d.KodFunkcjiEtykiet=f.KodFunkcjiEtykiet" +
                    " and d.PKSymbol=@" + p.Count / 3 + ")";
                p.AddRange(new object[] { pkSymbol, DbType.AnsiString, 0 });
            }
            // A null code keeps every function of the group; a value narrows the result to that
            // one function.
            if (kodFunkcjiEtykiet != null)
            {
                sql += " and f.KodFunkcjiEtykiet=@" + p.Count / 3;
                p.AddRange(new object[] { kodFunkcjiEtykiet, DbType.AnsiString, 0 });
            }
            baza.PolDajDS_DA(sql + Porzadek, "FKEtykietyFunkcjeWyk", ds, p.ToArray());
            return ds;
        }

        public bool Dopisz()
        {
            // Inserts all twenty-five columns straight from Parametry, so operZaloz,
            // dataCzasZaloz, oper and dataCzas must be filled by the caller. Always returns true.
            baza.PolBezW("insert into FKEtykietyFunkcjeWyk (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18," +
                " @19, @20, @21, @22, @23, @24)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Uses the same array as Dopisz but never references @21 and @22, so OperZaloz and
            // DataCzasZaloz keep their values from the insert. The key @0 to @2 only selects the
            // row and is never changed.
            baza.PolBezW("update FKEtykietyFunkcjeWyk set NzFunkcjiEtykiet=@3, TypFunkcji=@4, Precyzja=@5, WyborKontSymbDef=@6, WyborKontOperator=@7, WyborDokSymbDef=@8," +
                " WyborDokOperator=@9, WyborObEwSymbDef=@10, WyborObEwOperator=@11, FunkcjaObrotySalda=@12, WzrRozrRodz=@13, NrFunkcjiRozrach=@14, WzrVatRodz=@15," +
                " NrFunkcjiVat=@16, WzrPismRodz=@17, NrFunkcjiPism=@18, Wyrazenie=@19, ProcKwoty=@20, Oper=@23, DataCzas=@24" +
                " where OkresO=@0 and GrupaEtykiet=@1 and KodFunkcjiEtykiet=@2", Parametry());
            return true;
        }

        /// <summary>Usuwa funkcję z jej parametrami</summary>
        public bool Usun()
        {
            // Commit or rollback, and closing the connection, happen only when OtworzTransakcje
            // returned true. With false, both deletes run without this method ending any
            // transaction.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Parameter rows are deleted before the function row, both matched by the same
                // three key values.
                foreach (string t in new[] { "FKEtykietyFunkcjeParam", "FKEtykietyFunkcjeWyk" })
                    baza.PolBezW("delete from " + t + " where OkresO=@0 and GrupaEtykiet=@1 and KodFunkcjiEtykiet=@2",
                        okresO, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, 0, kodFunkcjiEtykiet, DbType.AnsiString, 0);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // On any failure the transaction is rolled back when tr is true, and the exception
                // is rethrown, so Usun never returns false.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        object[] Parametry()
        {
            return new object[] {
                okresO, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, 0, kodFunkcjiEtykiet, DbType.AnsiString, 0, nzFunkcjiEtykiet, DbType.AnsiString, 0,
                PolaFK.Znak(typFunkcji), DbType.AnsiStringFixedLength, 1, precyzja, DbType.Int16, 2, wyborKontSymbDef, DbType.AnsiString, 0,
                wyborKontOperator, DbType.AnsiString, 0, wyborDokSymbDef, DbType.AnsiString, 0, wyborDokOperator, DbType.AnsiString, 0,
                wyborObEwSymbDef, DbType.AnsiString, 0, wyborObEwOperator, DbType.AnsiString, 0, funkcjaObrotySalda, DbType.AnsiString, 0,
                wzrRozrRodz, DbType.AnsiString, 0, nrFunkcjiRozrach, DbType.Int32, 4, wzrVatRodz, DbType.AnsiString, 0, nrFunkcjiVat, DbType.Int32, 4,
                wzrPismRodz, DbType.AnsiString, 0, nrFunkcjiPism, DbType.Int32, 4, wyrazenie, DbType.AnsiString, 0, procKwoty, DbType.Decimal, 9,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8 };
        }

        /// <summary>
        /// Reads each column by name through the PolaFK helpers and passes the results positionally
        /// to the full constructor, so this argument order must match the constructor's parameter
        /// order.
        /// </summary>
        public static FKEtykietyFunkcjeWyk DataRow2FKEtykietyFunkcjeWyk(DataRow dr)
        {
            return new FKEtykietyFunkcjeWyk(PolaFK.I(dr, "OkresO"), PolaFK.T(dr, "GrupaEtykiet"), PolaFK.T(dr, "KodFunkcjiEtykiet"), PolaFK.T(dr, "NzFunkcjiEtykiet"),
                PolaFK.Z(dr, "TypFunkcji"), PolaFK.I(dr, "Precyzja"), PolaFK.T(dr, "WyborKontSymbDef"), PolaFK.T(dr, "WyborKontOperator"),
                PolaFK.T(dr, "WyborDokSymbDef"), PolaFK.T(dr, "WyborDokOperator"), PolaFK.T(dr, "WyborObEwSymbDef"), PolaFK.T(dr, "WyborObEwOperator"),
                PolaFK.T(dr, "FunkcjaObrotySalda"), PolaFK.T(dr, "WzrRozrRodz"), PolaFK.I(dr, "NrFunkcjiRozrach"), PolaFK.T(dr, "WzrVatRodz"),
                PolaFK.I(dr, "NrFunkcjiVat"), PolaFK.T(dr, "WzrPismRodz"), PolaFK.I(dr, "NrFunkcjiPism"), PolaFK.T(dr, "Wyrazenie"), PolaFK.N(dr, "ProcKwoty"),
                PolaFK.T(dr, "OperZaloz"), PolaFK.D(dr, "DataCzasZaloz"), PolaFK.T(dr, "Oper"), PolaFK.D(dr, "DataCzas"));
        }
    }
}
