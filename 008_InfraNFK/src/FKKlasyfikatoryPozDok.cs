/*
 * Maps rows of the FKKlasyfikatoryPozDok table to objects and back through a static database
 * handle that every instance shares and that SetBaza must set before any other call. The readers
 * build parameterized queries on the common Wszystko prefix, which filters by period, and
 * DataRow2FKKlasyfikatoryPozDok turns the result rows into objects. The writers Dopisz, Modyfikuj
 * and Usun bind the instance's own fields. Every parameter is passed as a value, DbType and size
 * triple, and the order of the triples gives the @0, @1, ... placeholders.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Klasyfikator pozycji dokumentu (tabela FKKlasyfikatoryPozDok): symbol, którym pozycja dokumentu rodzaju rejestru
    /// wskazuje dekret schematu (KW(POZ)), z nazwą (treść dekretu TR-S(POZ)). Kluczem jest okres, rodzaj rejestru i symbol.
    /// </summary>
    [InitDb]
    public class FKKlasyfikatoryPozDok
    {
        public int? okresO;
        public string rdRejestru;
        public string syKlasyfPoz;
        public string naPozDok;
        public string opis255;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        public FKKlasyfikatoryPozDok() { }

        public FKKlasyfikatoryPozDok(int? okresO, string rdRejestru, string syKlasyfPoz, string naPozDok, string opis255, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.rdRejestru = rdRejestru; this.syKlasyfPoz = syKlasyfPoz; this.naPozDok = naPozDok; this.opis255 = opis255;
            this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Static and unset until SetBaza runs; every method dereferences it directly, so calling
        /// one earlier throws NullReferenceException.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, RdRejestru, SyKlasyfPoz, NaPozDok, Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        /// <summary>
        /// Ends right after the period filter so callers can append further 'and' conditions or an
        /// 'order by'.
        /// </summary>
        const string Wszystko = "select " + Kolumny + " from FKKlasyfikatoryPozDok where OkresO=@0";

        static object[] Klucz(int okresO, string rdRejestru, string syKlasyfPoz)
        {
            // Key triples for @0 to @2; a null register kind or symbol is sent as an empty string
            // rather than as NULL.
            return new object[] { okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, 0, syKlasyfPoz ?? "", DbType.AnsiString, 0 };
        }

        public static FKKlasyfikatoryPozDok DajObiekt(int okresO, string rdRejestru, string syKlasyfPoz)
        {
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and RdRejestru=@1 and SyKlasyfPoz=@2", Klucz(okresO, rdRejestru, syKlasyfPoz));
            // Only the first row is used; no match gives null.
            return dt.Rows.Count > 0 ? DataRow2FKKlasyfikatoryPozDok(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string rdRejestru, string syKlasyfPoz)
        {
            // Counts the rows matching the full three-part key, so any count above zero means the
            // classifier exists.
            return baza.PolDajInt("select count(*) from FKKlasyfikatoryPozDok where OkresO=@0 and RdRejestru=@1 and SyKlasyfPoz=@2", Klucz(okresO, rdRejestru, syKlasyfPoz)) > 0;
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Fills the FKKlasyfikatoryPozDok table of the given set, sorted by register kind then
            // symbol, and hands the same set back.
            baza.PolDajDS_DA(Wszystko + " order by RdRejestru, SyKlasyfPoz", "FKKlasyfikatoryPozDok", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoOkresORdRejestru(DataSet ds, int okresO, string rdRejestru)
        {
            baza.PolDajDS_DA(Wszystko + " and RdRejestru=@1 order by SyKlasyfPoz", "FKKlasyfikatoryPozDok", ds, okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, 0);
            return ds;
        }

        /// <summary>
        /// Delegates, taking only the period number from okres, so a null okres throws
        /// NullReferenceException.
        /// </summary>
        public static DataSet DajWszystkoRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            return DajWszystkoOkresORdRejestru(ds, okres.okresO, rdRejestru);
        }

        public bool Dopisz()
        {
            // Returns true unconditionally; it never reports false.
            baza.PolBezW("insert into FKKlasyfikatoryPozDok (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Reuses the full Parametry array and picks triples by index: NaPozDok is @3 (the
            // fourth triple), Oper and DataCzas are @7 and @8, and the creation triples @5 and @6
            // are bound but not referenced, so the creation stamp stays as inserted.
            baza.PolBezW("update FKKlasyfikatoryPozDok set NaPozDok=@3, Opis255=@4, Oper=@7, DataCzas=@8 where OkresO=@0 and RdRejestru=@1 and SyKlasyfPoz=@2", Parametry());
            return true;
        }

        public bool Usun()
        {
            // okresO.Value throws InvalidOperationException when the period is null, before any
            // delete is sent.
            baza.PolBezW("delete from FKKlasyfikatoryPozDok where OkresO=@0 and RdRejestru=@1 and SyKlasyfPoz=@2", Klucz(okresO.Value, rdRejestru, syKlasyfPoz));
            return true;
        }

        /// <summary>
        /// Nine triples, one per Kolumny column in the same order; null fields are passed as they
        /// are, unlike in Klucz.
        /// </summary>
        object[] Parametry()
        {
            return new object[] { okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, 0, syKlasyfPoz, DbType.AnsiString, 0, naPozDok, DbType.AnsiString, 0,
                opis255, DbType.AnsiString, 0, operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8 };
        }

        public static FKKlasyfikatoryPozDok DataRow2FKKlasyfikatoryPozDok(DataRow dr)
        {
            return new FKKlasyfikatoryPozDok
            {
                okresO = PolaFK.I(dr, "OkresO"), rdRejestru = PolaFK.T(dr, "RdRejestru"), syKlasyfPoz = PolaFK.T(dr, "SyKlasyfPoz"),
                naPozDok = PolaFK.T(dr, "NaPozDok"), opis255 = PolaFK.T(dr, "Opis255"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
