/*
 * Maintains the county dictionary XSlPow. It lists counties joined to their voivodeship names,
 * reads one county by number, checks existence, and inserts, updates and deletes rows. Writes
 * stamp Oper with upr.Login and DataCzas with server time. SetBaza and SetUprawnienia must both
 * run first, since the statics baza and upr serve every method. ZmienPoczatekGUS rewrites the
 * leading part of KodGus, and ModyfikujGUSWoj uses it so counties follow a voivodeship's changed
 * GUS code.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik powiatów (tabela XSlPow): numer, nazwa, województwo, kod GUS (zaczyna się kodem GUS województwa)
    /// </summary>
    [InitDb, InitUpr]
    public class XSlPow
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int lpPow;
        public string nPowiat;
        public string syWoj;
        public string kodGus;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select LpPow, NPowiat, SyWoj, KodGus, Oper, DataCzas from XSlPow";

        /// <summary>Powiaty z nazwami ich województw</summary>
        public static DataSet DajWszystkoWojewodztwo(DataSet ds)
        {
            // The left outer join keeps counties whose SyWoj has no XSlWoj row; NWojew is NULL for
            // them.
            baza.PolDajDS_DA("select p.LpPow, p.NPowiat, p.SyWoj, w.NWojew, p.KodGus, p.Oper, p.DataCzas from XSlPow p left outer join XSlWoj w on w.SyWoj = p.SyWoj order by p.LpPow", "XSlPow", ds);
            return ds;
        }

        public static XSlPow DajObiekt(int? lpPow)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where LpPow = @0", Par.I(lpPow));
            return dt.Rows.Count > 0 ? DataRow2XSlPow(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int lpPow)
        {
            return baza.PolDajInt("select count(*) from XSlPow where LpPow = @0", Par.I(lpPow)) > 0;
        }

        /// <summary>Następny wolny numer powiatu</summary>
        public int DajNumerKolejny()
        {
            // The next number is the current maximum plus one, e.g. a maximum of 17 gives 18. It
            // is only a proposal until Dopisz inserts it.
            return baza.PolDajInt("select max(LpPow) from XSlPow") + 1;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlPow(LpPow, NPowiat, SyWoj, KodGus, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
                Par.L(Par.I(lpPow), Par.T(nPowiat), Par.T(syWoj), Par.T(kodGus), Par.T(upr.Login)));
            return true;
        }

        public bool Modyfikuj()
        {
            // LpPow appears only as the WHERE key, so Modyfikuj cannot renumber a county. It
            // changes only the name, the voivodeship and the GUS code.
            baza.PolBezW("update XSlPow set NPowiat=@1, SyWoj=@2, KodGus=@3, Oper=@4, DataCzas=GetDate() where LpPow=@0",
                Par.L(Par.I(lpPow), Par.T(nPowiat), Par.T(syWoj), Par.T(kodGus), Par.T(upr.Login)));
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XSlPow where LpPow = @0", Par.I(lpPow));
            return true;
        }

        /// <summary>Zmiana kodu GUS województwa: powiaty z kodem zaczynającym się starym kodem dostają nowy początek</summary>
        public static void ModyfikujGUSWoj(string staryGus, string nowyGus)
        {
            ZmienPoczatekGUS(baza, "XSlPow", staryGus, nowyGus);
        }

        internal static void ZmienPoczatekGUS(DostepBd baza, string tabela, string staryGus, string nowyGus)
        {
            // An empty old code would make the LIKE pattern '%' match every row, and equal codes
            // would change nothing, so both cases return early.
            if (string.IsNullOrEmpty(staryGus) || staryGus == nowyGus) return;
            // T-SQL SUBSTRING is 1-based, so @2 (old length + 1) starts just after the old prefix.
            // Example: old "02", new "14", KodGus "0205" matches "02%", the substring from
            // position 3 is "05", and the result is "1405". A null new code becomes "", which
            // strips the prefix. The table name is concatenated in, so any table with a KodGus
            // column can be passed.
            baza.PolBezW("update " + tabela + " set KodGus = @1 + substring(KodGus, @2, 20) where KodGus like @0 + '%'",
                Par.L(Par.T(staryGus), Par.T(nowyGus ?? ""), Par.I(staryGus.Length + 1)));
        }

        public static XSlPow DataRow2XSlPow(DataRow dr)
        {
            // lpPow falls back to 0 when the LpPow column yields no value.
            return new XSlPow { lpPow = Kol.I(dr, "LpPow") ?? 0, nPowiat = Kol.T(dr, "NPowiat"), syWoj = Kol.T(dr, "SyWoj"), kodGus = Kol.T(dr, "KodGus"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }
    }
}
