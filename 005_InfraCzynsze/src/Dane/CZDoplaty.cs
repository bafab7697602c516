/*
 * Maps CZDoplaty, the monthly housing subsidies granted to tenants, through static database and
 * permission handles that SetBaza and SetUprawnienia must provide first. Grid and report reads
 * share one select that adds the payer's short name and the tenant's contract number, and
 * DataRow2CZDoplaty turns a row back into an object. DajNaliczeniaDoDotacji sums the unposted
 * monthly charges of each tenant who has a subsidy in that month and pairs them with the subsidy
 * total. Writes share one parameter array whose positions match @0 to @13, and Dopisz and
 * Modyfikuj stamp the operator and time before writing.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopłata (dotacja mieszkaniowa) lokatora (tabela CZDoplaty), klucz: numer dopłaty. Lokator to lokal (budynek, dom,
    /// lokal) i lp lokatora z najemcą; dopłata przysługuje od DataOd do DataDo (bez końca, gdy pusta), co miesiąc w kwocie KwotaDoplaty.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZDoplaty
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? nrDoplaty;
        public string kodBudynku = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public int? lpLokatora;
        public string najemcaSySlow = "";
        public string najemcaSyKth = "";
        public DateTime? dataOd;
        public DateTime? dataDo;
        public decimal? kwotaDoplaty = 0m;
        public string nrDecyzji = "";
        public string uwagi = "";
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// Both joins are left joins, so a subsidy without a matching contractor or tenant row
        /// still appears, with a null name or contract number.
        /// </summary>
        const string Pola = "select d.NrDoplaty, d.KodBudynku, d.NrDomu, d.NrLokalu, d.LpLokatora, d.NajemcaSySlow, d.NajemcaSyKth, k.NaSkrKth, l.NrUmowy,"
            + " d.DataOd, d.DataDo, d.KwotaDoplaty, d.NrDecyzji, d.Uwagi, d.Oper, d.DataCzas from CZDoplaty d"
            + " left join XSlKth k on k.SySlow = d.NajemcaSySlow and k.SyKth = d.NajemcaSyKth"
            + " left join CZLokatorzy l on l.KodBudynku = d.KodBudynku and l.NrDomu = d.NrDomu and l.NrLokalu = d.NrLokalu and l.LpLokatora = d.LpLokatora";
        /// <summary>
        /// Subsidies are grouped by premises and tenant, with the earliest start first.
        /// </summary>
        const string Porzadek = " order by d.KodBudynku, d.NrDomu, d.NrLokalu, d.LpLokatora, d.DataOd";

        /// <summary>Wszystkie dopłaty z nazwą najemcy i umową (tabela CZDoplaty zbioru)</summary>
        public static DataSet DajDoGrida(DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + Porzadek, "CZDoplaty", ds);
        }

        /// <summary>Dopłaty lokatora (tabela CZDoplaty zbioru)</summary>
        public static DataSet DajDoGridaLokator(CZLokatorzy lokator, DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " where d.KodBudynku=@0 and d.NrDomu=@1 and d.NrLokalu=@2 and d.LpLokatora=@3" + Porzadek, "CZDoplaty", ds,
                CZPola.Par(lokator.kodBudynku, lokator.nrDomu, lokator.nrLokalu, lokator.lpLokatora));
        }

        /// <summary>Dopłaty przysługujące choćby dzień w okresie od - do (tabela CZDoplaty zbioru)</summary>
        public static DataSet DajDoWydrukZaOkres(DateTime dataOd, DateTime dataDo, DataSet ds)
        {
            // A subsidy counts when it starts by dataDo and either never ends or ends on or after
            // dataOd. For a one-month report, a subsidy ending on the month's first day is still
            // included. The time of day is dropped from both limits.
            return baza.PolDajDS_DA(Pola + " where d.DataOd<=@1 and (d.DataDo is null or d.DataDo>=@0)" + Porzadek, "CZDoplaty", ds,
                CZPola.Par(dataOd.Date, dataDo.Date));
        }

        /// <summary>
        /// Bieżące naliczenia miesiąca jeszcze bez dowodu FK (pusty numer dowodu) lokatorów, którym w tym miesiącu przysługuje
        /// dopłata: jeden wiersz na lokatora z płatnikiem, sumą naliczeń brutto i kwotą dopłat (WartoscBrutto), w tabeli CZNaliczeniaMc zbioru
        /// </summary>
        public static DataSet DajNaliczeniaDoDotacji(int rok, int mc, DataSet ds)
        {
            // The month's first and last days bound the subsidy overlap test: month 2 of a leap
            // year gives 1 to 29 February.
            DateTime pierwszy = new DateTime(rok, mc, 1);
            // The subquery sums all subsidies of a tenant that are active in the month, so
            // subsidies of 100 and 50 become one amount of 150, returned as WartoscBrutto; the
            // tenant's charges are summed into NaliczeniaBrutto. The inner join drops tenants
            // without a subsidy. Only documents of kind 'N' with an empty voucher number count,
            // and max() picks one payer value per tenant group.
            return baza.PolDajDS_DA("select n.Rok, n.Mc, n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora, n.NrDowodu, max(n.SySlowPlatnika) SySlowPlatnika,"
                + " max(n.SyKthPlatnika) SyKthPlatnika, max(k.NaSkrKth) NaSkrKth, max(l.NrUmowy) NrUmowy, sum(n.WartoscBrutto) NaliczeniaBrutto, d.Kwota WartoscBrutto"
                + " from CZNaliczeniaMc n"
                + " join (select KodBudynku, NrDomu, NrLokalu, LpLokatora, sum(KwotaDoplaty) Kwota from CZDoplaty where DataOd<=@3 and (DataDo is null or DataDo>=@2)"
                + " group by KodBudynku, NrDomu, NrLokalu, LpLokatora) d"
                + " on d.KodBudynku = n.KodBudynku and d.NrDomu = n.NrDomu and d.NrLokalu = n.NrLokalu and d.LpLokatora = n.LpLokatora"
                + " left join CZLokatorzy l on l.KodBudynku = n.KodBudynku and l.NrDomu = n.NrDomu and l.NrLokalu = n.NrLokalu and l.LpLokatora = n.LpLokatora"
                + " left join XSlKth k on k.SySlow = n.SySlowPlatnika and k.SyKth = n.SyKthPlatnika"
                + " where n.Rok=@0 and n.Mc=@1 and n.RodzajDokumentu='N' and n.NrDowodu=''"
                + " group by n.Rok, n.Mc, n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora, n.NrDowodu, d.Kwota"
                + " order by n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora", "CZNaliczeniaMc", ds,
                CZPola.Par(rok, mc, pierwszy, pierwszy.AddMonths(1).AddDays(-1)));
        }

        public static CZDoplaty DataRow2CZDoplaty(DataRow dr)
        {
            // Only CZDoplaty columns are read; the joined name and contract number do not become
            // part of the object.
            return new CZDoplaty
            {
                nrDoplaty = CZPola.Int(dr, "NrDoplaty"),
                kodBudynku = CZPola.Str(dr, "KodBudynku"),
                nrDomu = CZPola.Str(dr, "NrDomu"),
                nrLokalu = CZPola.Str(dr, "NrLokalu"),
                lpLokatora = CZPola.Int(dr, "LpLokatora"),
                najemcaSySlow = CZPola.Str(dr, "NajemcaSySlow"),
                najemcaSyKth = CZPola.Str(dr, "NajemcaSyKth"),
                dataOd = CZPola.Dat(dr, "DataOd"),
                dataDo = CZPola.Dat(dr, "DataDo"),
                kwotaDoplaty = CZPola.Dec(dr, "KwotaDoplaty"),
                nrDecyzji = CZPola.Str(dr, "NrDecyzji"),
                uwagi = CZPola.Str(dr, "Uwagi"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        /// <summary>Dopisuje dopłatę pod kolejnym numerem</summary>
        public void Dopisz()
        {
            // The new number is one above the highest existing one, or 1 for an empty table, and
            // is written into this object before the insert.
            nrDoplaty = baza.PolDajInt("select isnull(max(NrDoplaty), 0) + 1 from CZDoplaty");
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZDoplaty (NrDoplaty, KodBudynku, NrDomu, NrLokalu, LpLokatora, NajemcaSySlow, NajemcaSyKth, DataOd, DataDo, KwotaDoplaty,"
                + " NrDecyzji, Uwagi, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)", Parametry());
        }

        public void Modyfikuj()
        {
            // Changes only the row with this nrDoplaty; the number itself is never updated.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("update CZDoplaty set KodBudynku=@1, NrDomu=@2, NrLokalu=@3, LpLokatora=@4, NajemcaSySlow=@5, NajemcaSyKth=@6, DataOd=@7, DataDo=@8,"
                + " KwotaDoplaty=@9, NrDecyzji=@10, Uwagi=@11, Oper=@12, DataCzas=@13 where NrDoplaty=@0", Parametry());
        }

        public void Usun()
        {
            // Only the number is passed, as @0.
            baza.PolBezW("delete from CZDoplaty where NrDoplaty=@0", CZPola.Par(nrDoplaty));
        }

        object[] Parametry()
        {
            // The argument order is the @ index order used by both the insert and the update.
            return CZPola.Par(nrDoplaty, kodBudynku, nrDomu, nrLokalu, lpLokatora, najemcaSySlow, najemcaSyKth, dataOd, dataDo, kwotaDoplaty,
                nrDecyzji, uwagi, oper, dataCzas);
        }
    }
}
