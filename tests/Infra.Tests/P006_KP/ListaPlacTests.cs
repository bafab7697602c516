/*
 * Integration tests that drive CntrlListaPlac against the database reached through Srodowisko.Upr,
 * for fixed 2031 payroll lists. Each test first deletes and then reinserts the rows it needs:
 * register header, person rows, components, dictionaries, limits and parameters. It then runs one
 * controller step: stage 30 free amounts, stage 10 collection, transfer generation or CSV import.
 * Finally it reads KPWyplatySkladniki, KPWyplatyRaport, KPWyplatyPrzelewy or KPUCRachunki back as
 * formatted strings or arrays. The database is the only shared state, and dictionary rows use "on
 * conflict do nothing", so existing rows are kept as they are. xUnit creates a new instance per
 * test and calls Dispose after each one, which clears the June/July lists, persons 6403 and 6404,
 * and the equivalent parameter. Dialogs opened by the controller are handled through Okna.Obsluz
 * callbacks.
 */
using System;
using System.Data;
using System.Linq;
using Infra.KP.ListaPlac;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Etapy listy płac (CntrlListaPlac) na liście rejestru P za marzec 2031 zrobionej w teście</summary>
    public class ListaPlacTests : IDisposable
    {
        /// <summary>
        /// Every query and statement in these tests goes through the access object returned here;
        /// it is fetched again on each use.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        /// <summary>
        /// Person and list number used only by the stage 30 test on the March 2031 list of register
        /// P.
        /// </summary>
        const int NrEwid = 6401, NrListy = 7;

        /// <summary>
        /// Reads the balance value of the TLPKOM deduction for person 6401, after stage 30 may have
        /// corrected it. The first row is taken; Lista leaves exactly one such row on list 7.
        /// </summary>
        static decimal Potracenie() => Convert.ToDecimal(Baza.PolDajDT_DA("select WartoscBilansowa from KPWyplatySkladniki where NrEwid=@0 and KodSkPl='TLPKOM'",
            NrEwid, DbType.Int32, 4).Rows[0][0]);

        /// <summary>
        /// Osoba (pełny etat) z wynagrodzeniem 5000 (klucze 0000002, wolny od limitu, podstawa ZUS) i potrąceniem pierwszej kolejności
        /// (komornik) na liście; płaca minimalna 4000, stopa podatku 12%
        /// </summary>
        static void Lista(decimal potracenie)
        {
            // Lista is called twice in one test, so the list's components, header and report rows
            // are removed first. Without this, the second run would add to the first one's rows
            // and the single report row check would fail.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=3 and NrListy=" + NrListy);
            // The contract history row is recreated so the contract number UP/6401 matches
            // NrUmowyWyplaty of the components and the contract passed to stage 30.
            Sql("delete from KPKHP where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat) values (@0, '1', 'UP/6401', '2031-01-01', 'U', '2031-01-01', '01L01M')",
                NrEwid, DbType.Int32, 4);
            // TLPW is the pay component; TLPKOM is a deduction with KolejnoscPotrac 1, the
            // priority later quoted in the report text. If either code already exists, its
            // existing values stay as they are.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw, KolejnoscPotrac) values ('W', 'TLPW', 'Płaca', 'W', 'W', 0), " +
                "('P', 'TLPKOM', 'Komornik', 'P', 'W', 1) on conflict do nothing");
            // Links TLPW to the three keys named in the summary; TLZUS and TLBEZ are then
            // referenced by the global parameters below.
            Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('0000002', 'TLPW'), ('TLBEZ', 'TLPW'), ('TLZUS', 'TLPW') on conflict do nothing");
            // These parameter rows are inserted without a conflict clause, so they are deleted
            // first to keep reruns from failing or duplicating.
            Sql("delete from KPParGlob where OkresO=0 and SyParam in ('GFKZUSCW', 'GFKBEZLIMPOT')");
            Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'GFKZUSCW', 'TLZUS'), (0, 'GFKBEZLIMPOT', 'TLBEZ')");
            // Monthly limit row 17 holds the minimum pay of 4000 the summary refers to.
            Sql("insert into KPLimityMc (LposL, DataOd, MinMc, MaxMc) values (17, '2031-01-01', 4000, 0) on conflict do nothing");
            // Yearly limit row 1 with rate 12 gives the 12% used in the free amount 5000 - 12% =
            // 4400.
            Sql("insert into KPLimityRok (LposL, DataOd, Kwota, Stopa, Lp) values (1, '2031-01-01', 0, 12, 1) on conflict do nothing");
            // Header of list 7, period 1, register P; its pay date of 28 March is the same date
            // passed to stage 30.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2031, 3, @0, 'Płace marzec', '2031-03-28')",
                NrListy, DbType.Int32, 4);
            // Each tuple is (code, value, IdPozycjiLP). The value is written into the balance,
            // LP-currency and LP columns at rate 1, so all three carry the same amount: the 5000
            // pay and the requested deduction.
            foreach (var s in new[] { ("TLPW", 5000m, 1), ("TLPKOM", potracenie, 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP) values (1, 'P', 2031, 3, @0, @1, 'UP/6401', @2, @3, @3, @3, 1, 1, @4)",
                    NrListy, DbType.Int32, 4, NrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, s.Item1.Length, s.Item2, DbType.Decimal, 9, s.Item3, DbType.Int32, 4);
        }

        /// <summary>
        /// Runs stage 30 for person 6401 on list 7 with contract UP/6401. The tests expect true
        /// when nothing was corrected and false when the deduction was reduced.
        /// </summary>
        static bool Etap30() => new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1))
            .KPLPEtap30_KwotyWolneOdPotr('P', 1, 2031, 3, NrListy, NrEwid, '1', 'P', new DateTime(2031, 3, 28), "UP/6401");

        [Fact]
        public void Etap30KorygujePotracenieOPrzekroczenieKwotyWolnej()
        {
            // kwota wolna 5000 - 12% = 4400: potrącenie 1000 mieści się w niej
            Lista(1000m);
            // With deduction 1000 the stage reports no change and the stored amount stays 1000.
            Assert.True(Etap30());
            Assert.Equal(1000m, Potracenie());

            // potrącenie 5000: nadwyżka 600 ponad kwotę wolną, z niej ponad 60% z 600 (360) - korekta o 240
            Lista(5000m);
            // After the correction of 240 the stored deduction is 5000 - 240 = 4760.
            Assert.False(Etap30());
            Assert.Equal(4760m, Potracenie());
            // The report is read by list only. The second Lista call cleared the earlier report
            // rows, so the single row belongs to the 5000 run.
            DataTable raport = Baza.PolDajDT_DA("select Etap, NrEwid, Kwota, Opis from KPWyplatyRaport where RokObrach=2031 and McObrach=3 and NrListy=" + NrListy);
            Assert.Single(raport.Rows);
            // Values are converted before comparing, so the check does not depend on the numeric
            // column types returned by the provider.
            Assert.Equal(new object[] { 30, NrEwid, 240m }, new object[] { Convert.ToInt32(raport.Rows[0]["Etap"]), Convert.ToInt32(raport.Rows[0]["NrEwid"]),
                Convert.ToDecimal(raport.Rows[0]["Kwota"]) });
            // The description must name priority 1, the KolejnoscPotrac given to TLPKOM.
            Assert.Contains("kolejności=1", raport.Rows[0]["Opis"].ToString());
        }

        /// <summary>
        /// Osoba nrEwid na liście nrListy za miesiąc mc 2031 po obliczeniach (etap 30): netto 5000 (X1N) do wypłaty gotówką (X2G),
        /// rachunki osoby: kwota stała 1500 i 10% netto (wiersze listy z poprzednich uruchomień usunięte)
        /// </summary>
        internal static void ListaPoObliczeniachZRachunkamiOsoby(int nrEwid, int mc, int nrListy, string tytulListy)
        {
            // Internal, so other tests in the assembly can reuse it. It clears all five list
            // tables, including transfers, so transfers from an earlier run do not count twice.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyPrzelewy", "KPWyplatyRaport" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=" + mc + " and NrListy=" + nrListy);
            // Both bank account rows of the person are replaced: Lp 1 with a fixed 1500 and Lp 2
            // with 10% of net.
            Sql("delete from XKOPBank where SySlow='XKP' and NrEwid=@0", nrEwid, DbType.Int32, 4);
            // Account numbers are a 22-character prefix plus nrEwid. With a four-digit nrEwid such
            // as 6402 this gives the 26 characters declared as the parameter size.
            Sql("insert into XKOPBank (SySlow, NrEwid, Lp, Rachunek, NrBanku, SyWaluty, ZlStKwota, ZlStProc) values ('XKP', @0, 1, @1, '10201026', 'PLN', 1500, 0), " +
                "('XKP', @0, 2, @2, '10201026', 'PLN', 0, 10)", nrEwid, DbType.Int32, 4, "1110201026000001020000" + nrEwid, DbType.AnsiString, 26, "2210201026000001020000" + nrEwid, DbType.AnsiString, 26);
            // The header is written as already at stage '30', the state the transfer test starts
            // from; that test then expects '40'. The pay date is the 28th of the given month.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap) values (1, 'P', 2031, @1, @0, @2, @3, '30')",
                nrListy, DbType.Int32, 4, mc, DbType.Int32, 4, tytulListy, DbType.AnsiString, tytulListy.Length, new DateTime(2031, mc, 28), DbType.DateTime, 8);
            // The contract number "UP/" + nrEwid is seven characters only for a four-digit nrEwid,
            // matching the declared size 7.
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'P', 2031, @2, @0, @1, @3, '1', 'P', '30')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4, mc, DbType.Int32, 4, "UP/" + nrEwid, DbType.AnsiString, 7);
            // Net X1N and cash X2G both start at 5000, marked as coming from stage 30 in PLN.
            foreach (var s in new[] { ("X1N", 1), ("X2G", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP, PochodzenieEtap, SyWaluty) values (1, 'P', 2031, @4, @0, @1, @5, @2, 5000, 5000, 5000, 1, 1, @3, '30', 'PLN')",
                    nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, 3, s.Item2, DbType.Int32, 4, mc, DbType.Int32, 4, "UP/" + nrEwid, DbType.AnsiString, 7);
        }

        /// <summary>
        /// Osoba 6402 na liście za kwiecień 2031 po obliczeniach (etap 30): netto 5000 (X1N) do wypłaty gotówką (X2G), rachunki: kwota
        /// stała 1500 i 10% netto; przelewy z głównego rachunku firmy
        /// </summary>
        [Fact]
        public void PrzelewyListyPlacNaRachunkiOsoby()
        {
            // Uses its own person and list 8 in April, separate from the June/July rows that
            // Dispose clears.
            const int nrEwid = 6402, nrListy = 8;
            ListaPoObliczeniachZRachunkamiOsoby(nrEwid, 4, nrListy, "Płace kwiecień");
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // Starts at -1 so that, if the grid handler never runs, the count check fails instead
            // of passing.
            int wierszy = -1;
            // Generates transfers for list 8. One handler picks the company account in cmbRachunek
            // and presses OK; the other reads the row count of dgvPrzelewy and closes that form.
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 4, nrListy, null); return true; },
                f =>
                {
                    var rachunek = Okna.Kontrolka<System.Windows.Forms.ComboBox>(f, "cmbRachunek");
                    rachunek.SelectedItem = "12102010260000010200000000";
                    Okna.Kontrolka<System.Windows.Forms.Button>(f, "btnOK").PerformClick();
                },
                f => { wierszy = Okna.Kontrolka<System.Windows.Forms.DataGridView>(f, "dgvPrzelewy").Rows.Count; f.Close(); });

            // One transfer per person account: two rows.
            Assert.Equal(2, wierszy);
            DataTable przelewy = Baza.PolDajDT_DA("select RachunekOdbiorcy, Kwota, RachunekPlatnika, TytulPrzelewu from KPWyplatyPrzelewy where NrEwid=@0 order by Lp", nrEwid, DbType.Int32, 4);
            // Ordered by Lp: the fixed 1500 goes to account 1, and 10% of net 5000 = 500 goes to
            // account 2.
            Assert.Equal(new[] { "11102010260000010200006402:1500", "22102010260000010200006402:500" },
                przelewy.Rows.Cast<DataRow>().Select(r => r["RachunekOdbiorcy"] + ":" + Convert.ToDecimal(r["Kwota"]).ToString("0")).ToArray());
            // The chosen company account becomes the payer account of the transfers.
            Assert.Equal("12102010260000010200000000", przelewy.Rows[0]["RachunekPlatnika"]);
            Assert.StartsWith("Lista płac nr P/2031/4/8", przelewy.Rows[0]["TytulPrzelewu"].ToString());
            // Sums a component over all of the person's lists; person 6402 appears only on list 8.
            Func<string, decimal> skladnik = kod => Convert.ToDecimal(Baza.PolDajDT_DA("select sum(WartoscWalutyLP) from KPWyplatySkladniki where NrEwid=@0 and KodSkPl=@1",
                nrEwid, DbType.Int32, 4, kod, DbType.AnsiString, 3).Rows[0][0]);
            // Transferred amount X3P is 1500 + 500 = 2000.
            Assert.Equal(2000m, skladnik("X3P"));
            // Cash X2G drops from 5000 to 5000 - 2000 = 3000.
            Assert.Equal(3000m, skladnik("X2G"));
            // Trim is applied because the stage value may come back padded.
            Assert.Equal("40", Baza.PolDajDT_DA("select Etap from KPWyplatyRejestr where RokObrach=2031 and McObrach=4 and NrListy=" + nrListy).Rows[0][0].ToString().Trim());

            // przelewy obliczone: ponowne generowanie pyta o przeglądanie, "nie" niczego nie zmienia
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 4, nrListy, null); return true; }, Okna.Odpowiedz(System.Windows.Forms.DialogResult.No));
            // After answering No, X3P still sums to 2000, so no second set of transfers was added.
            Assert.Equal(2000m, skladnik("X3P"));
        }

        /// <summary>
        /// Person and list 9 shared by the June stage 10 tests and by ImportCSV, which builds on
        /// the same fixture.
        /// </summary>
        const int NrEwid10 = 6403, NrListy10 = 9;

        /// <summary>
        /// Lista P za czerwiec 2031 z osobą 6403: umowa o pracę od 2020 z płacą zasadniczą 6000 (składnik umowny), stażem od 1 marca 2019
        /// (tablica: 5-15 lat 10%, od płacy zasadniczej) i tytułem ubezpieczenia ze składką emerytalną 9,76% ubezpieczonego i płatnika
        /// od klucza z płacą zasadniczą; wzorzec listy bierze wszystkie składniki umowne i nic więcej
        /// </summary>
        static void ListaEtapu10()
        {
            // Removes list 9 rows of earlier runs, including the person row, which ListaEtapu10
            // reinserts without a stage.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=6 and NrListy=" + NrListy10);
            // Tests change these rows, for example the contract dates, benefits, absences and
            // fixed components. Deleting and reinserting them resets whatever a previous test left
            // behind.
            foreach (var t in new[] { "KPKUPiC", "KPKHP", "KPKUPlace", "KPUPStaz", "KPKUPiCUZUS", "KPStaleSkladniki", "KPZasChor", "KPAbsenc" })
                Sql("delete from " + t + " where NrEwid=@0", NrEwid10, DbType.Int32, 4);
            // Seniority kind 64, template TL10 and insurance title TL0110 are rebuilt too, since
            // tests also update the template columns.
            Sql("delete from KPStazTWymiary where RodzStazu=64");
            Sql("delete from KPStazNaglowki where RodzStazu=64");
            Sql("delete from KPWyplatyWzorce where WzorzecLP='TL10'");
            Sql("delete from KPSlTytUZUSDef where KodUbZUS='TL0110'");
            Sql("delete from KPSlSklZUS where KodUbZUS='TL0110'");
            // TL10PRC is a percent component with NrTablicy 64, the same number as the monthly
            // limit row holding 9.76. Both contribution components are of type S.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw, NrTablicy) values ('S', 'TL10ZAS', 'Płaca zasadnicza', 'U', 'W', 0), " +
                "('S', 'TL10STAZ', 'Dodatek stażowy', 'W', 'W', 0), ('S', 'TL10OEU', 'Emerytalna ubezp.', 'S', 'W', 0), ('S', 'TL10OEP', 'Emerytalna płatnika', 'S', 'W', 0), " +
                "('S', 'TL10PRC', 'Stopa emerytalnej', 'P', 'W', 64) on conflict do nothing");
            // Key TL10ZUS contains only the basic pay, and the insurance title uses it as its
            // contribution basis.
            Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('TL10ZUS', 'TL10ZAS') on conflict do nothing");
            // Monthly limit row 64 dated from 2030 with MaxMc 9.76, the pension contribution rate
            // from the summary.
            Sql("insert into KPLimityMc (LposL, DataOd, MinMc, MaxMc) values (64, '2030-01-01', 0, 9.76) on conflict do nothing");
            Sql("insert into KPSlSysPl (Kod, Nazwa) values ('TL10', 'Miesięczny') on conflict do nothing");
            // JakZSS_typU '1' makes the template take contract components; other tests switch it
            // off and switch on benefits or absences.
            Sql("insert into KPWyplatyWzorce (WzorzecLP, JakZSS_typU) values ('TL10', '1')");
            // Seniority kind 64 produces component TL10STAZ computed from TL10ZAS.
            Sql("insert into KPStazNaglowki (RodzStazu, NazwaSkr, KodSkPl, KodSklPodstawy) values (64, 'Wysługa', 'TL10STAZ', 'TL10ZAS')");
            // Brackets in years: 0-5 gives 0%, 5-15 gives 10%, 15-99 gives 20%. For example, 12
            // years 3 months falls into 10%.
            Sql("insert into KPStazTWymiary (RodzStazu, NrTablicySt, DataZmiany, StazMin, StazMax, Wymiar) values (64, 1, '2000-01-01', 0, 5, 0), " +
                "(64, 1, '2000-01-01', 5, 15, 10), (64, 1, '2000-01-01', 15, 99, 20)");
            // Pension contribution (OE) of title TL0110: the same rate component for insured and
            // payer, with basis key TL10ZUS.
            Sql("insert into KPSlTytUZUSDef (KodUbZUS, TypSkladki, DataOd, KluczPodstawy, KodSklUbezp, KodSklPlatnik, KodProcSklUbezp, KodProcSklPlatnik) " +
                "values ('TL0110', 'OE', '2020-01-01', 'TL10ZUS', 'TL10OEU', 'TL10OEP', 'TL10PRC', 'TL10PRC')");
            // Both the insured and the payer are obliged to pay OE from 2020.
            Sql("insert into KPSlSklZUS (KodUbZUS, StatusUb, TypSkladki, DataZmiany, ObowUbezp, ObowPlatnik) values ('TL0110', '0', 'OE', '2020-01-01', 'O', 'O')");
            // Contract UP/6403 from 1 January 2020 with no end date; tests change these dates with
            // updates.
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, DataUmowyOd) values (@0, '1', 'UP/6403', 'P', '2020-01-01')", NrEwid10, DbType.Int32, 4);
            // SysWynagr TL10 ties the contract to the pay system passed to stage 10.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat, SysWynagr) values (@0, '1', 'UP/6403', '2020-01-01', 'U', '2020-01-01', '01L01M', 'TL10')",
                NrEwid10, DbType.Int32, 4);
            // The basic pay of 6000 is the source of every stage 10 amount in these tests.
            Sql("insert into KPKUPlace (NrEwid, TypUmowy, NrUmowy, DataZmiany, KodSkladn, Wartosc) values (@0, '1', 'UP/6403', '2020-01-01', 'TL10ZAS', 6000)", NrEwid10, DbType.Int32, 4);
            // Seniority counted from 1 March 2019, using table 1 of kind 64.
            Sql("insert into KPUPStaz (NrEwid, TypUmowy, NrUmowy, RodzStazu, NrTablicySt, DataCiagl) values (@0, '1', 'UP/6403', 64, 1, '2019-03-01')", NrEwid10, DbType.Int32, 4);
            Sql("insert into KPKUPiCUZUS (NrEwid, TypUmowy, NrUmowy, OkresOd, KodUbZUS) values (@0, '1', 'UP/6403', '2020-01-01', 'TL0110')", NrEwid10, DbType.Int32, 4);
            // Header of list 9 for June, without a stage.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2031, 6, @0, 'Płace czerwiec', '2031-06-28')",
                NrListy10, DbType.Int32, 4);
            // Person row without a stage; stage 10 is expected to set it to '10'.
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'P', 2031, 6, @0, @1, 'UP/6403', '1', 'P')",
                NrListy10, DbType.Int32, 4, NrEwid10, DbType.Int32, 4);
        }

        /// <summary>Po teście: bez umów, osób, list, zasiłków i absencji testów etapu 10 i importu (czytają je zestawienia wszystkich umów), parametr ekwiwalentu pusty</summary>
        public void Dispose()
        {
            // Clears the lists used by the stage 10 and import tests. These are June list 9 and
            // list 11 of register C, and July lists 10 and 11; the filter covers every combination
            // of these months and numbers.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport", "KPWyplatyKursyWalut" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach in (6, 7) and NrListy in (9, 10, 11)");
            // Removes all contracts and related rows of 6403 and 6404, since the summary notes
            // that all-contract reports read them.
            foreach (var t in new[] { "KPKUPiC", "KPKHP", "KPKUPlace", "KPUPStaz", "KPKUPiCUZUS", "KPStaleSkladniki", "KPUCRachunki", "KPZasChor", "KPAbsenc" })
                Sql("delete from " + t + " where NrEwid in (6403, 6404)");
            // Removes the person row that ImportCSV inserts.
            Sql("delete from XKOP where SySlow='XKP' and NrEwid=6403");
            // The parameter is blanked rather than deleted; the equivalent test sets it to
            // TL10EKU.
            Sql("update KPParGlob set TekstParam='' where OkresO=0 and SyParam='GFSDNI_EKU'");
        }

        /// <summary>
        /// Formats each component of 6403 on list 9 as code=LP/balance/origin stage. Invariant
        /// culture keeps the dot as decimal separator, and ordering by code makes the string
        /// comparable.
        /// </summary>
        static string SkladnikiEtapu10() => string.Join(" ", Baza.PolDajDT_DA("select KodSkPl, WartoscLP, WartoscBilansowa, PochodzenieEtap from KPWyplatySkladniki " +
            "where RokObrach=2031 and McObrach=6 and NrListy=@0 and NrEwid=@1 order by KodSkPl", NrListy10, DbType.Int32, 4, NrEwid10, DbType.Int32, 4).Rows.Cast<DataRow>()
            .Select(r => r["KodSkPl"] + "=" + Convert.ToDecimal(r["WartoscLP"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" +
                Convert.ToDecimal(r["WartoscBilansowa"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" + r["PochodzenieEtap"]));

        [Fact]
        public void Etap10ZbieraPlaceUmowySkladkiIDodatekStazowy()
        {
            ListaEtapu10();
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // tylko osoby już na liście, system płacy TL10, bez wyboru wg rachunków
            Action etap10 = () => cntrl.KPLPEtap10_Ster('P', 1, 2031, 6, NrListy10, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);

            // First run on the freshly built list.
            etap10();
            // płaca 6000; emerytalna 9,76% od klucza z płacą (staż liczy się po składkach): 585,60 ubezpieczonego i płatnika;
            // staż 30.06.2031 od 1.03.2019 to 12 lat 3 miesiące - tablica 5-15 lat: 10% od 6000 = 600
            const string oczekiwane = "TL10OEP=585.60/585.60/10 TL10OEU=585.60/585.60/10 TL10STAZ=600.00/600.00/10 TL10ZAS=6000.00/6000.00/10";
            Assert.Equal(oczekiwane, SkladnikiEtapu10());
            // The person row goes from no stage to '10'.
            Assert.Equal("10", Baza.PolDajDT_DA("select Etap from KPWyplatyOsoby where RokObrach=2031 and McObrach=6 and NrListy=@0 and NrEwid=@1",
                NrListy10, DbType.Int32, 4, NrEwid10, DbType.Int32, 4).Rows[0][0].ToString().Trim());
            // The list header also reaches stage '10'.
            Assert.Equal("10", Baza.PolDajDT_DA("select Etap from KPWyplatyRejestr where RokObrach=2031 and McObrach=6 and NrListy=@0", NrListy10, DbType.Int32, 4).Rows[0][0].ToString().Trim());

            // ponowny etap 10 zastępuje swoje składniki, nie dodaje drugich
            etap10();
            // An identical string after the second run shows that each code still has one row with
            // the same amounts.
            Assert.Equal(oczekiwane, SkladnikiEtapu10());
        }

        [Fact]
        public void Etap10UmowaOdPolowyMiesiacaDajeCzescPlacy()
        {
            // umowa od 11 czerwca: 20 z 30 dni - płaca 4000, emerytalna 9,76% od 4000 = 390,40, staż 10% od 4000 = 400
            ListaEtapu10();
            // Only the contract start date changes; everything else is the full-month fixture.
            Sql("update KPKUPiC set DataUmowyOd='2031-06-11' where NrEwid=@0", NrEwid10, DbType.Int32, 4);
            // Same call as in the full-month test; only the prorated amounts differ.
            new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPEtap10_Ster('P', 1, 2031, 6, NrListy10, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);
            Assert.Equal("TL10OEP=390.40/390.40/10 TL10OEU=390.40/390.40/10 TL10STAZ=400.00/400.00/10 TL10ZAS=4000.00/4000.00/10", SkladnikiEtapu10());
        }

        /// <summary>
        /// Zasiłki chorobowe umowy 6403 (podstawa 6000, 80%: dziennie 160): z 1-10 czerwca, z 20-31 maja jeszcze nierozliczony
        /// i z 2-8 maja rozliczony na innej liście; wzorzec bierze zasiłki
        /// </summary>
        [Fact]
        public void Etap10WyplacaZasilkiMiesiacaIZalegleZPoprzednich()
        {
            ListaEtapu10();
            // The template stops taking contract components (JakZSS_typU '0') and takes sick
            // benefits (JakZSZ '1'), so only benefit rows appear.
            Sql("update KPWyplatyWzorce set JakZSS_typU='0', JakZSZ='1' where WzorzecLP='TL10'");
            // Benefit component of type Z used by all three benefit rows.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('Z', 'TL10ZAS80', 'Zasiłek chorobowy 80%', 'Z', 'W') on conflict do nothing");
            // Benefit 1 already has a list (NrListyAbs 3, RokMcLPAbs '203105'). Benefits 2 and 3
            // have list 0 and an empty month, which marks them as not yet paid.
            Sql("insert into KPZasChor (NrEwid, TypUmowy, NrUmowy, NrAbsencji, NrZasilku, OkrZasOd, OkrZasDo, PodstawaZas, ProcentZas, KodSkPl, NrListyAbs, RokMcLPAbs) values " +
                "(@0, '1', 'UP/6403', 1, 1, '2031-05-02', '2031-05-08', 6000, 80, 'TL10ZAS80', 3, '203105'), (@0, '1', 'UP/6403', 2, 1, '2031-05-20', '2031-05-31', 6000, 80, 'TL10ZAS80', 0, ''), " +
                "(@0, '1', 'UP/6403', 3, 1, '2031-06-01', '2031-06-10', 6000, 80, 'TL10ZAS80', 0, '')", NrEwid10, DbType.Int32, 4);
            // Stage 10 for June list 9 with the benefit-only template.
            new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPEtap10_Ster('P', 1, 2031, 6, NrListy10, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);
            // maj: 12 dni * 160 = 1920, czerwiec: 10 dni * 160 = 1600; zasiłek rozliczony na liście 3 z maja pominięty
            Assert.Equal("2:2031-05-20:1920.00 3:2031-06-01:1600.00", string.Join(" ", Baza.PolDajDT_DA("select NrAbsencji, OkresAbsOd, WartoscBilansowa from KPWyplatySkladniki " +
                "where RokObrach=2031 and McObrach=6 and NrListy=@0 and KodSkPl='TL10ZAS80' order by OkresAbsOd", NrListy10, DbType.Int32, 4).Rows.Cast<DataRow>()
                .Select(r => r[0] + ":" + Convert.ToDateTime(r[1]).ToString("yyyy-MM-dd") + ":" + Convert.ToDecimal(r[2]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Umowa 6403 kończy się 30 czerwca 2031: roczny wymiar urlopu 26 dni (stały składnik dni ekwiwalentu, parametr GFSDNI_EKU), w styczniu
        /// 5 dni urlopu wypoczynkowego; wzorzec bierze absencje
        /// </summary>
        [Fact]
        public void Etap10DniEkwiwalentuZaUrlopPrzyKoncuUmowy()
        {
            ListaEtapu10();
            // With the end date of 30 June the contract ends in the list month, the case in which
            // equivalent days are computed.
            Sql("update KPKUPiC set DataUmowyDo='2031-06-30' where NrEwid=@0", NrEwid10, DbType.Int32, 4);
            // The template takes absences (JakZSA '1') instead of contract components.
            Sql("update KPWyplatyWzorce set JakZSS_typU='0', JakZSA='1' where WzorzecLP='TL10'");
            // TL10EKU is measured in days ('D'); TL10UW is the leave absence code of type GO.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('S', 'TL10EKU', 'Dni ekwiwalentu', 'S', 'D'), ('A', 'TL10UW', 'Urlop', 'GO', 'D') on conflict do nothing");
            // Yearly leave allowance of 26 days as a fixed component from 2020.
            Sql("insert into KPStaleSkladniki (NrEwid, TypUmowy, NrUmowy, KodSkPl, DataOd, Wartosc) values (@0, '1', 'UP/6403', 'TL10EKU', '2020-01-01', 26)", NrEwid10, DbType.Int32, 4);
            // Five days of leave in January that are not cancelled (Anulowanie 'N'); these are
            // subtracted from the prorated allowance.
            Sql("insert into KPAbsenc (TypUmowy, NrEwid, NrAbsencji, NrUmowy, PodstDodat, KodAbsencji, DataOd, DataDo, DniKalend, DniRobocze, Anulowanie) " +
                "values ('1', @0, 1, 'UP/6403', 'P', 'TL10UW', '2031-01-13', '2031-01-17', 5, 5, 'N')", NrEwid10, DbType.Int32, 4);
            // Points the equivalent-days parameter at TL10EKU; Dispose blanks it again.
            Sql("update KPParGlob set TekstParam='TL10EKU' where OkresO=0 and SyParam='GFSDNI_EKU'");
            // Stage 10 for June list 9; the result is the single days component.
            new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPEtap10_Ster('P', 1, 2031, 6, NrListy10, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);
            // 26 dni za 6 miesięcy roku: 13, bez 5 wykorzystanych - 8 dni; dni nie są kwotą (bez wartości bilansowej)
            Assert.Equal("TL10EKU=8.00/0.00/10", SkladnikiEtapu10());
        }

        /// <summary>
        /// Lista C (umowy cywilnoprawne) za czerwiec 2031 (nr 11) z osobą 6404: umowa zlecenia ze stałym składnikiem 200 i dwoma rachunkami -
        /// z 20 czerwca na 1500 i z 2 lipca (po miesiącu listy)
        /// </summary>
        [Fact]
        public void Etap10ListyCWyplacaRachunkiUmowyRazIStaleSkladniki()
        {
            // Person 6404 and list 11 of register C in June, also cleared by Dispose.
            const int nrEwid = 6404, nrListy = 11;
            // Still builds the stage 10 fixture for the TL10 pay system and dictionaries, which
            // the register C list uses.
            ListaEtapu10();
            // Clears list 11 of June only, leaving list 9 of the fixture untouched.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=6 and NrListy=" + nrListy);
            // Removes earlier contracts, fixed components and bills of 6404, so bill 17 starts as
            // not paid.
            foreach (var t in new[] { "KPKUPiC", "KPKHP", "KPStaleSkladniki", "KPUCRachunki" })
                Sql("delete from " + t + " where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('S', 'TL10RACH', 'Rachunek', 'W', 'W'), ('S', 'TL10STC', 'Ryczałt', 'S', 'W') on conflict do nothing");
            // Contract type '4', register C, from 1 January 2031.
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, DataUmowyOd) values (@0, '4', 'UZ/6404', 'P', '2031-01-01')", nrEwid, DbType.Int32, 4);
            // This history row has no Etat value; it only links the contract to pay system TL10.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, SysWynagr) values (@0, '4', 'UZ/6404', '2031-01-01', 'U', '2031-01-01', 'TL10')",
                nrEwid, DbType.Int32, 4);
            // Fixed component of 200 from January 2031.
            Sql("insert into KPStaleSkladniki (NrEwid, TypUmowy, NrUmowy, KodSkPl, DataOd, Wartosc) values (@0, '4', 'UZ/6404', 'TL10STC', '2031-01-01', 200)", nrEwid, DbType.Int32, 4);
            // Bill 17 (20 June, 1500) falls in the list month; bill 18 (2 July, 900) falls after
            // it.
            Sql("insert into KPUCRachunki (NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku, Kwota, KodSkPl) values (@0, '4', 'UZ/6404', 17, '2031-06-20', 1500, 'TL10RACH'), " +
                "(@0, '4', 'UZ/6404', 18, '2031-07-02', 900, 'TL10RACH')", nrEwid, DbType.Int32, 4);
            // Header of list 11 in register C, paid on 30 June.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'C', 2031, 6, @0, 'Rachunki czerwiec', '2031-06-30')",
                nrListy, DbType.Int32, 4);
            // Person row for contract UZ/6404 on list 11.
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'C', 2031, 6, @0, @1, 'UZ/6404', '4', 'P')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // Includes NrDokumZrodlo, which holds the bill number for bill components and is empty
            // for the fixed component.
            Func<string> skladniki = () => string.Join(" ", Baza.PolDajDT_DA("select KodSkPl, WartoscBilansowa, NrDokumZrodlo from KPWyplatySkladniki where RokObrach=2031 " +
                "and McObrach=6 and NrListy=@0 and NrEwid=@1 order by KodSkPl", nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4).Rows.Cast<DataRow>()
                .Select(r => r["KodSkPl"] + "=" + Convert.ToDecimal(r["WartoscBilansowa"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" + r["NrDokumZrodlo"]));

            // Same stage 10 call as for list 9, but for register C and list 11.
            cntrl.KPLPEtap10_Ster('C', 1, 2031, 6, nrListy, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);
            // rachunek z lipca nie należy do listy czerwcowej; rachunek 17 oznaczony jako wypłacony
            Assert.Equal("TL10RACH=1500.00/17 TL10STC=200.00/", skladniki());
            // WskWyplaty records which bills were paid: 17 is marked, 18 is not.
            Assert.Equal("17:True 18:False", string.Join(" ", Baza.PolDajDT_DA("select NrRachunku, WskWyplaty from KPUCRachunki where NrEwid=@0 order by NrRachunku",
                nrEwid, DbType.Int32, 4).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));

            // ponownie: wypłaconego rachunku nie bierze drugi raz, stały składnik zastępuje
            cntrl.KPLPEtap10_Ster('C', 1, 2031, 6, nrListy, 'P', "TL10", "", true, true, true, 2031, 6, "TL10", null);
            // The string is unchanged after the rerun: bill 17 is not added again and the fixed
            // 200 is replaced, not doubled.
            Assert.Equal("TL10RACH=1500.00/17 TL10STC=200.00/", skladniki());
        }

        /// <summary>
        /// Import pliku CSV do listy P za lipiec 2031 (nr 10) w złotych, kurs euro na liście 4,30: płaca 6403 w złotych i premia w euro;
        /// wiersz z nieistniejącym numerem ewidencyjnym odrzucony, wiersz z wartością 0 pominięty
        /// </summary>
        [Fact]
        public void ImportCSVDopisujeOsobeISkladnikiWWalucieListy()
        {
            // July list 10; Dispose clears it.
            const int nrListy = 10;
            // Makes sure person 6499 does not exist, so its CSV row is rejected.
            Sql("delete from XKOP where SySlow='XKP' and NrEwid=6499");
            // Four data rows: pay 6100 PLN and bonus 100 EUR for 6403, 500 for the missing 6499,
            // and a zero seniority row that is skipped.
            ImportCSV(nrListy, "PLN", "Płace lipiec", "2031;7;6403;TL10ZAS;6100;PLN\n2031;7;6403;TL10PREM;100;EUR\n2031;7;6499;TL10ZAS;500;PLN\n2031;7;6403;TL10STAZ;0;PLN\n");

            // All components of list 10 are read, so any row from the rejected or zero lines would
            // show up.
            DataTable skladniki = Baza.PolDajDT_DA("select NrEwid, KodSkPl, WartoscLP, WartoscBilansowa, WartoscWalutyLP, SyWaluty from KPWyplatySkladniki " +
                "where RokObrach=2031 and McObrach=7 and NrListy=@0 order by KodSkPl", nrListy, DbType.Int32, 4);
            // premia 100 EUR po 4,30 to 430 zł na liście w złotych; płaca w złotych bez przeliczenia
            Assert.Equal(new[] { "6403 TL10PREM 100.00 430.00 430.00 EUR", "6403 TL10ZAS 6100.00 6100.00 6100.00 PLN" }, skladniki.Rows.Cast<DataRow>()
                .Select(r => string.Join(" ", r["NrEwid"], r["KodSkPl"], Convert.ToDecimal(r["WartoscLP"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToDecimal(r["WartoscBilansowa"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToDecimal(r["WartoscWalutyLP"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), r["SyWaluty"])).ToArray());
            // Exactly one person row is created, using the contract UP/6403 from the fixture.
            Assert.Equal("UP/6403", Baza.PolDajDT_DA("select NrUmowyWyplaty from KPWyplatyOsoby where RokObrach=2031 and McObrach=7 and NrListy=@0", nrListy, DbType.Int32, 4)
                .Rows.Cast<DataRow>().Single()[0].ToString());
        }

        /// <summary>
        /// Import pliku CSV do listy P za lipiec 2031 (nr 11) w euro po kursie 4,30: premia 100 EUR to 430 zł bilansowo i 100 w walucie listy
        /// </summary>
        [Fact]
        public void ImportCSVDoListyWEuroSkladnikWEuroBezPrzeliczenia()
        {
            // July list 11 in euro; Dispose clears it.
            const int nrListy = 11;
            // A single bonus row of 100 EUR.
            ImportCSV(nrListy, "EUR", "Płace EUR", "2031;7;6403;TL10PREM;100;EUR\n");

            // Single() fails if the import wrote no row or more than one.
            DataRow r = Baza.PolDajDT_DA("select WartoscLP, WartoscBilansowa, WartoscWalutyLP from KPWyplatySkladniki where RokObrach=2031 and McObrach=7 and NrListy=@0",
                nrListy, DbType.Int32, 4).Rows.Cast<DataRow>().Single();
            // 100 in LP and LP currency, since the list is in euro; balance 100 × 4.30 = 430.
            Assert.Equal("100.00 430.00 100.00", string.Join(" ", r.ItemArray.Select(v => Convert.ToDecimal(v).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Import pliku CSV do listy rejestru C za lipiec 2031 (nr 10): osoba i jej składnik w rejestrze C
        /// </summary>
        [Fact]
        public void ImportCSVDoListyInnegoRejestruDopisujeOsobeWTymRejestrze()
        {
            // July list 10 again, but in register C.
            const int nrListy = 10;
            // The register argument 'C' is passed both to the header insert and to the import
            // call.
            ImportCSV(nrListy, "PLN", "Rachunki lipiec", "2031;7;6403;TL10PREM;100;PLN\n", 'C');
            // Reads RejestrLP of all rows of the list in the given table, joined with spaces.
            Func<string, string> rejestry = t => string.Join(" ", Baza.PolDajDT_DA("select RejestrLP from " + t + " where RokObrach=2031 and McObrach=7 and NrListy=@0",
                nrListy, DbType.Int32, 4).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // A single 'C' means one person row and nothing in another register.
            Assert.Equal("C", rejestry("KPWyplatyOsoby"));
            // The component row is also written in register C.
            Assert.Equal("C", rejestry("KPWyplatySkladniki"));
        }

        /// <summary>
        /// Lista rejestru rejestr (domyślnie P) za lipiec 2031 numer nrListy w walucie walutaLP (tytuł tytul, wypłata 28.07), osoba 6403, składnik premii,
        /// kurs euro na liście 4,30; import pliku CSV z wierszami danych wiersze (pod nagłówkiem) tak, jak go uruchamia okno listy
        /// </summary>
        static void ImportCSV(int nrListy, string walutaLP, string tytul, string wiersze, char rejestr = 'P')
        {
            // Builds the stage 10 fixture first, so person 6403 has contract UP/6403 and the TL10
            // dictionaries exist.
            ListaEtapu10();
            // Clears July rows of this list, including its exchange rates.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyKursyWalut" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=7 and NrListy=" + nrListy);
            // Person row for 6403; if it already exists, it is kept.
            Sql("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1) values ('XKP', @0, 'Płacowa', 'Anna') on conflict do nothing", NrEwid10, DbType.Int32, 4);
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('S', 'TL10PREM', 'Premia', 'W', 'W') on conflict do nothing");
            // The header's WalutaLP sets the list currency that the import converts to.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, WalutaLP) values (1, @3, 2031, 7, @0, @1, '2031-07-28', @2)",
                nrListy, DbType.Int32, 4, tytul, DbType.String, tytul.Length, walutaLP, DbType.AnsiString, walutaLP.Length, rejestr.ToString(), DbType.AnsiString, 1);
            // EUR rate 4.30 stored for this list only; the expected 430 comes from it.
            Sql("insert into KPWyplatyKursyWalut (OkresO, RejestrLP, RokObrach, McObrach, NrListy, SyWaluty, KursDoWalutyBilansowej) values (1, @1, 2031, 7, @0, 'EUR', 4.30)",
                nrListy, DbType.Int32, 4, rejestr.ToString(), DbType.AnsiString, 1);
            // Temporary file holding the CSV, deleted in the finally block.
            string plik = System.IO.Path.GetTempFileName();
            // The header line names the columns: year, month, person number, component, value,
            // currency. The rows follow, separated by ';' and '\n'.
            System.IO.File.WriteAllText(plik, "rok;mc;nrewid;skladnik;wartosc;waluta\n" + wiersze, System.Text.Encoding.Default);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // The finally block deletes the file even when the import throws.
            try
            {
                // A blank form is passed to the import as its window argument and is disposed
                // after the call.
                using (var okno = new System.Windows.Forms.Form())
                    Okna.Obsluz(() => typeof(CntrlListaPlac).GetMethod("KPLPImportCSVStart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(cntrl, new object[] { new System.Collections.Generic.List<string> { plik }, rejestr, 1, (short)2031, (short)7, (short)nrListy, "0", okno }));
            }
            finally { System.IO.File.Delete(plik); }
        }
    }
}
