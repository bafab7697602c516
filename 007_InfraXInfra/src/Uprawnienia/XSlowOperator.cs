/*
 * Reads and writes operator limit rules in table XSlowOperator through the static baza, which
 * SetBaza must set before any call; SetUprawnienia supplies the login stamped as Oper on every
 * write. Rules are keyed by table, dictionary and operator, then by action and Lp, with OkresO for
 * the period and Priorytet for the order in which they apply. Static methods fill the
 * XSlowOperator table of a caller's DataSet or read single numbers, and instance methods insert,
 * update or delete one rule from its fields. DajKolejnyPriorytet numbers new rules after the last
 * one, and DekrementujPriorytety closes the gap a removed rule leaves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Reguła ograniczenia operatora (tabela XSlowOperator): dla tabeli i słownika, operatora i działania
    /// dozwala albo zabrania symbolu (Kod32), zakresu symboli (ZakresOd32–ZakresDo32) albo maski (KodToMaska);
    /// reguły działają w kolejności priorytetu (1 najpierw), w okresie i od–do dnia
    /// </summary>
    [InitDb, InitUpr]
    public class XSlowOperator
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string tabela;
        public string sySlow;
        public string _operator;
        public string dzialanie;
        public int? lp;
        public int? okresO;
        public int? priorytet;
        public string kod32 = "";
        public string zakresOd32 = "";
        public string zakresDo32 = "";
        public bool? kodToMaska = false;
        public bool? dozwolone = true;
        public DateTime? dataOd;
        public DateTime? dataDo;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Column list shared by every select, in the order DataRow2XSlowOperator reads; each query
        /// appends its own where clause to it.
        /// </summary>
        const string Kolumny = "select Tabela, SySlow, Operator, Dzialanie, Lp, OkresO, Priorytet, Kod32, ZakresOd32, ZakresDo32, KodToMaska, Dozwolone, DataOd, DataDo, Oper, DataCzas from XSlowOperator";
        /// <summary>Tabela reguły; słownik bez tabeli w nagłówku (XNagObEw) ma tu pusty tekst</summary>
        static object[] Tab(string tabela) => Par.T(tabela ?? "");

        const string KluczOperatora = " where Tabela = @0 and SySlow = @1 and Operator = @2";

        /// <summary>Reguły operatora w okresie, po działaniu i priorytecie</summary>
        public static DataSet DajOgraniczeniaOperatora(DataSet ds, string tabela, string sySlow, string oper, int okresO)
        {
            // Fills the XSlowOperator table of the given ds rather than a new set. Sorting by
            // action, then priority, groups each action's rules in the order they apply.
            baza.PolDajDS_DA(Kolumny + KluczOperatora + " and OkresO = @3 order by Dzialanie, Priorytet", "XSlowOperator", ds,
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.I(okresO)));
            return ds;
        }

        /// <summary>Reguły operatora dla działania w okresie, po priorytecie</summary>
        public static DataSet DajOgraniczeniaOperatoraDlaDzialania(DataSet ds, string tabela, string sySlow, string oper, int okresO, string dzialanie)
        {
            baza.PolDajDS_DA(Kolumny + KluczOperatora + " and OkresO = @3 and Dzialanie = @4 order by Priorytet", "XSlowOperator", ds,
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.I(okresO), Par.T(dzialanie)));
            return ds;
        }

        /// <summary>Reguły operatora dla działania w okresie obowiązujące w dniu sprawdzenia, po priorytecie</summary>
        public static DataSet DajOgraniczeniaOperatoraDlaDzialania(DataSet ds, string tabela, string sySlow, string oper, int okresO, string dzialanie, DateTime dataSprawdzenia)
        {
            // Only the date part of dataSprawdzenia is compared, so the time of day does not
            // change the result. A null DataOd or DataDo leaves that end open, so a rule from day
            // 1 to day 10 counts on days 1 through 10 inclusive.
            baza.PolDajDS_DA(Kolumny + KluczOperatora + " and OkresO = @3 and Dzialanie = @4 and (DataOd is null or DataOd <= @5) and (DataDo is null or DataDo >= @5) order by Priorytet", "XSlowOperator", ds,
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.I(okresO), Par.T(dzialanie), Par.Dt(dataSprawdzenia.Date)));
            return ds;
        }

        /// <summary>
        /// Operatorzy mający reguły dla tabeli i słownika w okresie, ze znacznikami działań, dla których je mają
        /// (działania dodatkowe zaznacza kolumna Edycja)
        /// </summary>
        public static DataSet DajOperatorowZOgraniczeniami(DSXSlowOperWyborOperatora ds, string tabela, string sySlow, int okresO, params string[] ograniczeniaDodatkowe)
        {
            // Grouping by operator and action delivers each pair once, however many rules it has.
            DataTable dt = baza.PolDajDT_DA("select Operator, Dzialanie, count(*) Ile from XSlowOperator where Tabela = @0 and SySlow = @1 and OkresO = @2 group by Operator, Dzialanie order by Operator",
                Par.L(Tab(tabela), Par.T(sySlow), Par.I(okresO)));
            foreach (DataRow r in dt.Rows)
            {
                string op = r["Operator"].ToString();
                // Reuses the operator's row if ds already holds one, so flags from earlier rows
                // and from earlier calls accumulate; a new row starts with all five flags false.
                DSXSlowOperWyborOperatora.XSlowOperatorUprRow w = ds.XSlowOperatorUpr.FindByOperator(op)
                    ?? ds.XSlowOperatorUpr.AddXSlowOperatorUprRow(op, op, false, false, false, false, false);
                string dz = r["Dzialanie"].ToString();
                // The standard actions are tested first, so an extra name equal to one of them
                // sets that flag and never Edycja, and an action matching nothing leaves the row
                // as it is. Example: rows (A, DzialanieDopisz) and (A, X) with X among
                // ograniczeniaDodatkowe give operator A with Dopisz and Edycja set.
                if (dz == CntrlXSlowOperator.DzialanieDopisz) w.Dopisz = true;
                else if (dz == CntrlXSlowOperator.DzialanieZmien) w.Zmien = true;
                else if (dz == CntrlXSlowOperator.DzialanieUsun) w.Usun = true;
                else if (dz == CntrlXSlowOperator.DzialanieWybor) w.Wybor = true;
                else if (dz == CntrlXSlowOperator.DzialanieEdycja || Array.IndexOf(ograniczeniaDodatkowe ?? new string[0], dz) >= 0) w.Edycja = true;
            }
            return ds;
        }

        /// <summary>
        /// The next Lp is one past the highest for the same table, dictionary, operator and action
        /// in any period, so Lp 1, 2 and 5 give 6 and gaps are not reused. Modyfikuj and Usun key
        /// on Lp.
        /// </summary>
        public static int DajKolejnyNumerLP(string tabela, string sySlow, string oper, string dzialanie)
        {
            return baza.PolDajInt("select max(Lp) from XSlowOperator" + KluczOperatora + " and Dzialanie = @3",
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.T(dzialanie))) + 1;
        }

        /// <summary>
        /// A new rule gets the priority after the highest, so it applies last: priorities 1 to 3
        /// give 4. The count spans all periods.
        /// </summary>
        public static int DajKolejnyPriorytet(string tabela, string sySlow, string oper, string dzialanie)
        {
            return baza.PolDajInt("select max(Priorytet) from XSlowOperator" + KluczOperatora + " and Dzialanie = @3",
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.T(dzialanie))) + 1;
        }

        /// <summary>
        /// The parameters run operator, dictionary, table here, unlike the other methods. The
        /// lookup ignores OkresO and returns the first match, or null when there is none.
        /// </summary>
        public static XSlowOperator DajObiektPriorytet(string oper, string sySlow, string tabela, string dzialanie, int priorytet)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + KluczOperatora + " and Dzialanie = @3 and Priorytet = @4",
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.T(dzialanie), Par.I(priorytet)));
            return dt.Rows.Count > 0 ? DataRow2XSlowOperator(dt.Rows[0]) : null;
        }

        /// <summary>Reguły działania o priorytecie niższym (większym numerze) niż podany przesuwa o jeden w górę</summary>
        public static void DekrementujPriorytety(string tabela, string sySlow, string oper, string dzialanie, int priorytet)
        {
            // Closes the gap a removed rule leaves. With priorities 1 to 4, deleting rule 2 and
            // then calling this with 2 turns 3 and 4 into 2 and 3. It ignores OkresO, like the
            // other priority queries.
            baza.PolBezW("update XSlowOperator set Priorytet = Priorytet - 1" + KluczOperatora + " and Dzialanie = @3 and Priorytet > @4",
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.T(dzialanie), Par.I(priorytet)));
        }

        public static void UsunOgraniczeniaOperatora(string tabela, string sySlow, string oper, int okresO)
        {
            // Removes the operator's rules for every action of that period in one statement.
            baza.PolBezW("delete from XSlowOperator" + KluczOperatora + " and OkresO = @3", Par.L(Tab(tabela), Par.T(sySlow), Par.T(oper), Par.I(okresO)));
        }

        /// <summary>Usuwa reguły, których okres obowiązywania już minął</summary>
        public static void UsunNiedzialajaceOgraniczenia()
        {
            // A rule whose DataDo is before today is removed, while one ending today or with no
            // DataDo stays. Today is the client's local date.
            baza.PolBezW("delete from XSlowOperator where DataDo < @0", Par.Dt(DateTime.Today));
        }

        object[] Wartosci()
        {
            return Par.L(Tab(tabela), Par.T(sySlow), Par.T(_operator), Par.T(dzialanie), Par.I(lp), Par.I(okresO), Par.I(priorytet),
                Par.T(kod32 ?? ""), Par.T(zakresOd32 ?? ""), Par.T(zakresDo32 ?? ""), Par.B(kodToMaska ?? false), Par.B(dozwolone ?? false),
                Par.Dt(dataOd), Par.Dt(dataDo), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            // DataCzas comes from the server's GetDate, not from the object. The true result
            // carries no check of its own.
            baza.PolBezW("insert into XSlowOperator(Tabela, SySlow, Operator, Dzialanie, Lp, OkresO, Priorytet, Kod32, ZakresOd32, ZakresDo32, KodToMaska, Dozwolone, DataOd, DataDo, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // The key @0–@4 only selects the row, so table, dictionary, operator, action and Lp
            // cannot change here; OkresO and all other columns are overwritten.
            baza.PolBezW("update XSlowOperator set OkresO=@5, Priorytet=@6, Kod32=@7, ZakresOd32=@8, ZakresDo32=@9, KodToMaska=@10, Dozwolone=@11, DataOd=@12, DataDo=@13, Oper=@14, DataCzas=GetDate() where Tabela=@0 and SySlow=@1 and Operator=@2 and Dzialanie=@3 and Lp=@4", Wartosci());
            return true;
        }

        public bool Usun()
        {
            // Deletes by Lp and leaves the other rules' priorities as they were;
            // DekrementujPriorytety renumbers them.
            baza.PolBezW("delete from XSlowOperator" + KluczOperatora + " and Dzialanie = @3 and Lp = @4",
                Par.L(Tab(tabela), Par.T(sySlow), Par.T(_operator), Par.T(dzialanie), Par.I(lp)));
            return true;
        }

        public static XSlowOperator DataRow2XSlowOperator(DataRow dr)
        {
            // Expects a row holding every column of Kolumny.
            return new XSlowOperator
            {
                tabela = Kol.T(dr, "Tabela"), sySlow = Kol.T(dr, "SySlow"), _operator = Kol.T(dr, "Operator"), dzialanie = Kol.T(dr, "Dzialanie"),
                lp = Kol.I(dr, "Lp"), okresO = Kol.I(dr, "OkresO"), priorytet = Kol.I(dr, "Priorytet"), kod32 = Kol.T(dr, "Kod32"),
                zakresOd32 = Kol.T(dr, "ZakresOd32"), zakresDo32 = Kol.T(dr, "ZakresDo32"), kodToMaska = Kol.B(dr, "KodToMaska"),
                dozwolone = Kol.B(dr, "Dozwolone"), dataOd = Kol.Dt(dr, "DataOd"), dataDo = Kol.Dt(dr, "DataDo"), oper = Kol.T(dr, "Oper"),
                dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }
}
