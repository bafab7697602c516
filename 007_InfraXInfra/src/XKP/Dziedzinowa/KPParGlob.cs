/*
 * Reads and inserts global HR and payroll parameters in KPParGlob, where OkresO and SyParam form
 * the key and period 0 holds values shared by all periods. DajObiekt queries both the requested
 * period and 0, and the period's own row wins. DajWartosc wraps it to return the text value.
 * Dopisz takes a missing operator from upr.Login, so SetBaza and SetUprawnienia must run before
 * use. The database column Aktywny maps to the field aktywna.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.XKP.Dziedzinowa
{
    /// <summary>
    /// Parametr globalny kadr i płac (tabela KPParGlob): symbol, okres (0 - wszystkie okresy) i wartość tekstowa.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPParGlob
    {
        /// <summary>
        /// Zero marks a value shared by all periods; DajWartosc(string) reads it.
        /// </summary>
        public int okresO;
        public string syParam;
        public char? typParam;
        public string opisParam;
        public string syGrupy;
        public string opisGrupy;
        public string tekstParam;
        public string opisWartosci;
        public string wartosciDozwolone;
        public string wartoscDomyslna;
        public bool? aktywna;
        public string oper;
        public DateTime? dataCzas;

        public KPParGlob()
        {
        }

        /// <summary>Parametr z opisem: typ ('L' logiczny), grupa parametrów, wartość i opis wartości</summary>
        public KPParGlob(int okresO, string syParam, char? typParam, string opisParam, string syGrupy, string opisGrupy, string tekstParam,
            string opisWartosci, string wartosciDozwolone, string wartoscDomyslna, bool? aktywny, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.syParam = syParam;
            this.typParam = typParam;
            this.opisParam = opisParam;
            this.syGrupy = syGrupy;
            this.opisGrupy = opisGrupy;
            this.tekstParam = tekstParam;
            this.opisWartosci = opisWartosci;
            this.wartosciDozwolone = wartosciDozwolone;
            this.wartoscDomyslna = wartoscDomyslna;
            this.aktywna = aktywny;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Both are static and shared by every instance; upr is needed only when Dopisz runs with
        /// oper null.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>Parametr okresu (a gdy go tam nie ma - wspólny, okres 0); null, gdy go nie ma</summary>
        public static KPParGlob DajObiekt(int okresO, string syParam)
        {
            // Sorting by OkresO descending puts the period's own row first. For okresO 5, with
            // rows 5 and 0, row 5 wins; with only row 0, that row is used. For a negative period,
            // row 0 would sort first. A null syParam throws on .Length, and Math.Max keeps the
            // size at least 1 for "".
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyParam, TekstParam, Aktywny from KPParGlob where SyParam=@0 and (OkresO=@1 or OkresO=0) order by OkresO desc",
                syParam, DbType.AnsiString, Math.Max(syParam.Length, 1), okresO, DbType.Int32, 4);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            // Only four columns are read, so the descriptive fields stay null. A NULL TekstParam
            // becomes "", so a row that exists never yields a null value.
            return new KPParGlob { okresO = Convert.ToInt32(r["OkresO"]), syParam = r["SyParam"].ToString(), tekstParam = r.IsNull("TekstParam") ? "" : r["TekstParam"].ToString(),
                aktywna = r.IsNull("Aktywny") ? (bool?)null : Convert.ToBoolean(r["Aktywny"]) };
        }

        public static bool CzyIstnieje(int okresO, string syParam)
        {
            // Checks only the exact period, without the fallback to period 0 that DajObiekt uses;
            // for okresO 5 with only a 0 row, it returns false.
            return baza.PolDajInt("select count(*) from KPParGlob where OkresO=@0 and SyParam=@1", okresO, DbType.Int32, 4, syParam, DbType.AnsiString, Math.Max(syParam.Length, 1)) > 0;
        }

        public bool Dopisz()
        {
            // Null fields are sent as DBNull, each size equals the value's length (minimum 1), a
            // null oper falls back to upr.Login and a null dataCzas to the current time.
            baza.PolBezW("insert into KPParGlob (OkresO, SyParam, TypParam, OpisParam, SyGrupy, OpisGrupy, TekstParam, OpisWartosci, WartosciDozwolone, WartoscDomyslna, Aktywny, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                okresO, DbType.Int32, 4, syParam, DbType.AnsiString, Math.Max(syParam.Length, 1), (object)typParam ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                (object)opisParam ?? DBNull.Value, DbType.AnsiString, Math.Max((opisParam ?? "").Length, 1), (object)syGrupy ?? DBNull.Value, DbType.AnsiString, Math.Max((syGrupy ?? "").Length, 1),
                (object)opisGrupy ?? DBNull.Value, DbType.AnsiString, Math.Max((opisGrupy ?? "").Length, 1), (object)tekstParam ?? DBNull.Value, DbType.AnsiString, Math.Max((tekstParam ?? "").Length, 1),
                (object)opisWartosci ?? DBNull.Value, DbType.AnsiString, Math.Max((opisWartosci ?? "").Length, 1), (object)wartosciDozwolone ?? DBNull.Value, DbType.AnsiString, Math.Max((wartosciDozwolone ?? "").Length, 1),
                (object)wartoscDomyslna ?? DBNull.Value, DbType.AnsiString, Math.Max((wartoscDomyslna ?? "").Length, 1), (object)aktywna ?? DBNull.Value, DbType.Boolean, 1,
                oper ?? upr.Login, DbType.AnsiString, Math.Max((oper ?? upr.Login).Length, 1), dataCzas ?? DateTime.Now, DbType.DateTime, 8);
            // Always returns true, whatever the insert did.
            return true;
        }

        /// <summary>Wartość parametru; null, gdy go nie ma</summary>
        public static string DajWartosc(int okresO, string syParam)
        {
            KPParGlob p = DajObiekt(okresO, syParam);
            // Null only when no row exists for the period or period 0.
            return p == null ? null : p.tekstParam;
        }

        /// <summary>Wartość parametru wspólnego wszystkim okresom; null, gdy go nie ma</summary>
        public static string DajWartosc(string syParam)
        {
            // With period 0, both conditions of the query match the same rows, so only the shared
            // value is found.
            return DajWartosc(0, syParam);
        }
    }
}
