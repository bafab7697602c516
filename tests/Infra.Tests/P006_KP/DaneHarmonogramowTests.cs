/*
 * Tests the schedule, time-record and leave-plan data of CntrlHarmonogramy against the database
 * for one dedicated employee. The constructor clears leftovers, then seeds a person and a history
 * row one year before March of the current year, in cell KH1 with calendar 1. Dispose clears the
 * same tables again, so every test starts from the same state. Dzien and Zapis build rows for a
 * day of that March, and each test makes its own controller through Cntrl. The three tests cover
 * saving, reading, closing and reopening a schedule, time records with their overlaps and HH.MM
 * hour sums, and leave-plan collisions.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>
    /// Dane harmonogramów, ewidencji czasu pracy i planów urlopów (DaneHarmonogramy) przez CntrlHarmonogramy, tworzoną jak
    /// w etapie 07 listy płac: dni harmonogramu zapisane, odczytane, zamknięte i otwarte dla osób; zapisy ewidencji
    /// (kolejne numery, nakładanie się, sumy godzin GG.MM); plan urlopu kolidujący z innym
    /// </summary>
    public class DaneHarmonogramowTests : IDisposable
    {
        const int NrEwid = 9421;
        const string NrUmowy = "HRM/1";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly UmowaIdentyfikator umowa = new UmowaIdentyfikator(NrEwid, '1', NrUmowy);
        /// <summary>
        /// March of the current year; every date in these tests is an offset from its first day.
        /// </summary>
        readonly RokMiesiac miesiac = new RokMiesiac(DateTime.Today.Year, 3);

        /// <summary>
        /// A new controller on every call, bound to the company period from CntrlXOkresy.
        /// </summary>
        CntrlHarmonogramy Cntrl() => new CntrlHarmonogramy(Srodowisko.Upr, CntrlXOkresy.DajOkresFirmy());

        public DaneHarmonogramowTests()
        {
            // Clearing first covers a previous run that stopped before Dispose.
            Usun();
            baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1) values ('XKP', @0, 'Grafikowa', 'Anna')", NrEwid, DbType.Int32, 4);
            baza.PolBezW("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, Komorka, Kalendarz) values (@0, '1', @1, @2, 'U', 'KH1', 1)",
                NrEwid, DbType.Int32, 4, NrUmowy, DbType.AnsiString, 5, miesiac.PoczatekMiesiaca.AddYears(-1), DbType.DateTime, 8);
        }

        void Usun()
        {
            // Every delete is limited to NrEwid 9421, so rows of other employees are kept.
            foreach (string t in new[] { "KPHarmCzP", "KPCzPEwid", "KPPlanUrlopu", "KPKHP" })
                baza.PolBezW("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
            baza.PolBezW("delete from XKOP where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        public void Dispose() => Usun();

        /// <summary>
        /// The day is an offset from the month start, so Dzien(3) is the fourth day; the planned
        /// start is 7:00, and the nominal 7.30 means 7 h 30 min in the HH.MM form used here.
        /// </summary>
        KPHarmCzP Dzien(int dzien) => new KPHarmCzP
        {
            nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, dataDD = miesiac.PoczatekMiesiaca.AddDays(dzien), podstDodat = 'P', nrKal = 1, okresR = 1,
            rodzajDnia = "R", nrZmiany = 1, planRozpPracy = miesiac.PoczatekMiesiaca.AddDays(dzien).AddHours(7), godzNomin = 7.30m
        };

        /// <summary>
        /// Every record falls on the third day of the month; godzPracy is given in HH.MM form, so
        /// 7.30 means 7 h 30 min.
        /// </summary>
        KPCzPEwid Zapis(int odGodz, int odMin, int doGodz, decimal godzPracy)
        {
            DateTime dzien = miesiac.PoczatekMiesiaca.AddDays(2);
            return new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, podstDodat = 'P', dataDD = dzien, rodzajDnia = "R", kodGodzin = "GP",
                rodzGodz = RodzajGodzinPracyEnum.Podstawowe.DajKod(), dataRozp = dzien.AddHours(odGodz).AddMinutes(odMin), dataZak = dzien.AddHours(doGodz),
                godzPracy = godzPracy, przelicznik = 1m, typZapisu = TypZapisuEnum.Reczny.DajKod()[0]
            };
        }

        [Fact]
        public void HarmonogramZapisanyIZamknietyDlaOsobKomorki()
        {
            CntrlHarmonogramy cntrl = Cntrl();
            // Two days are saved in one call. Day 4 is then saved alone with 6 hours, which
            // updates the existing row, so the read below still returns two rows.
            cntrl.ZapiszZmianyHarmonogramu(new[] { Dzien(3), Dzien(4) }, false, false);
            KPHarmCzP zmieniony = Dzien(4);
            zmieniony.godzNomin = 6m;
            cntrl.ZapiszZmianyHarmonogramu(zmieniony, false, false);

            KPHarmCzP[] dni = cntrl.DajWierszeHarmonogramu(NrEwid, "1", NrUmowy, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca);
            Assert.Equal(new[] { 7.30m, 6m }, dni.Select(d => d.godzNomin.Value).ToArray());
            Assert.Equal(miesiac.PoczatekMiesiaca.AddDays(3).AddHours(7), dni[0].planRozpPracy);

            // osoby do zamknięcia: w komórce KH1 (z historii umowy) jest, w innej nie
            DSHarmonogramy ds = new DSHarmonogramy();
            // Only KH2 is requested, while the person's history row is in KH1, so the list stays
            // empty.
            cntrl.DajOsobyDoOtwarciaZamknieciaHarmonogramu(ds.HarCzPOtwZamkMC,
                new WarunkiAkcjiGrupowej { RokMiesiac = miesiac, Komorki = new[] { "KH2" }, TypUmowy = TypUmowyOPraceEnum.Podstawowa });
            Assert.Empty(ds.HarCzPOtwZamkMC);
            cntrl.DajOsobyDoOtwarciaZamknieciaHarmonogramu(ds.HarCzPOtwZamkMC,
                new WarunkiAkcjiGrupowej { RokMiesiac = miesiac, NrKal = 1, Komorki = new[] { "KH1" }, TypUmowy = TypUmowyOPraceEnum.Podstawowa });
            DSHarmonogramy.HarCzPOtwZamkMCRow osoba = Assert.Single(ds.HarCzPOtwZamkMC);
            // The name is the surname followed by the first name; Zamkniety is still false before
            // closing.
            Assert.Equal(("Grafikowa Anna", false), (osoba.NazwiskoImie, osoba.Zamkniety));

            // CzyHarmonogramOtwarty is checked on rows loaded after closing, and reopening uses
            // the row returned by the person query above.
            cntrl.ZamknijHarmonogramDlaOsob(new[] { umowa }, miesiac);
            Assert.True(cntrl.CzyHarmonogramZamknietyWMiesiacu(umowa, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca));
            cntrl.DajHarmonogramDlaUmowyMiesiaca(ds.KPHarmCzP, umowa, miesiac);
            Assert.False(cntrl.CzyHarmonogramOtwarty(ds.KPHarmCzP));
            cntrl.OtworzHarmonogramDlaOsob(new[] { osoba }, miesiac);
            Assert.False(cntrl.CzyHarmonogramZamknietyWMiesiacu(umowa, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca));
        }

        [Fact]
        public void ZapisyEwidencjiNakladanieSieISumaGodzin()
        {
            CntrlHarmonogramy cntrl = Cntrl();
            // The records get numbers 1 and 2 in the order they are added, as the read below
            // shows.
            cntrl.DopiszEwidencjeCzasuPracy(Zapis(8, 0, 16, 7.30m));
            cntrl.DopiszEwidencjeCzasuPracy(Zapis(18, 15, 20, 1.45m));
            DateTime dzien = miesiac.PoczatekMiesiaca.AddDays(2);

            // 15:00-17:00 overlaps the 8:00-16:00 record, which is returned as the colliding
            // period; the 18:15 record lies outside it.
            PrzedzialCzasu kolizja = cntrl.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(15), dzien.AddHours(17)), null);
            Assert.Equal((dzien.AddHours(8), dzien.AddHours(16)), (kolizja.DataOd.Value, kolizja.DataDo.Value));
            // zapis edytowany (nr 1) nie koliduje sam ze sobą; stykające się końce nie kolidują
            Assert.Null(cntrl.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(15), dzien.AddHours(17)), 1));
            // 16:00-18:00 only touches the end of the first record and stops before 18:15, so
            // nothing collides.
            Assert.Null(cntrl.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(16), dzien.AddHours(18)), null));
            // The latest end on that day is 20:00, from the second record, shown as 20 in HH.MM; a
            // day without records gives null.
            Assert.Equal(20m, cntrl.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowa, dzien).Value.InfraSqlHM);
            Assert.Null(cntrl.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowa, dzien.AddDays(1)));

            DSHarmonogramy ds = new DSHarmonogramy();
            cntrl.DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, umowa, miesiac);
            Assert.Equal(new[] { (1, 7.30m), (2, 1.45m) }, ds.KPCzPEwid.Select(r => (r.KPCzPEwidLpZapisu, r.KPCzPEwidGodzPracy)).ToArray());
            // 7.30 + 1.45 (GG.MM) to 9 godzin 15 minut
            WymiarCzasuHMS suma = IoCDane().DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowa, miesiac.JakoPrzedzialCzasu(), RodzajGodzinPracyEnum.Podstawowe);
            // 7 h 30 plus 1 h 45 is 9 h 15, written 9.15; adding the same values as plain decimals
            // would give 8.75.
            Assert.Equal(9.15m, suma.InfraSqlHM);

            // After record 1 is removed, record 2 keeps its number, so the numbering is not
            // renumbered.
            cntrl.UsunEwidencjeCzasuPracy(umowa, 1);
            Assert.Null(cntrl.DajWierszKPCzPEwid(umowa, 1));
            Assert.Equal(1.45m, cntrl.DajWierszKPCzPEwid(umowa, 2).godzPracy);
        }

        /// <summary>
        /// Resolves the data interface from the test IoC container instead of going through the
        /// controller.
        /// </summary>
        static Infra.KP.Kadry.KPEKP.DostepDoDanych.IDaneHarmonogramy IoCDane() => Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPEKP.DostepDoDanych.IDaneHarmonogramy>();

        [Fact]
        public void PlanUrlopuKolidujacyZInnymOdrzucony()
        {
            CntrlHarmonogramy cntrl = Cntrl();
            DateTime od = new DateTime(miesiac.Rok, 7, 6);
            // The plan runs from od to od + 11, twelve days counted inclusively.
            cntrl.DopiszPlanUrlopu(new KPPlanUrlopu { nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, podstDodat = 'P', okresOd = od, okresDo = od.AddDays(11), kodAbsencji = "UW" });

            PrzedzialCzasu kolizja;
            // Days 10..20 start inside the plan, which ends on day 11, so the check fails and
            // kolizja carries the existing plan's range.
            Assert.False(cntrl.CzyPlanOkresuPoprawny(NrEwid, od.AddDays(10), od.AddDays(20), out kolizja));
            Assert.Equal((od, od.AddDays(11)), (kolizja.DataOd.Value, kolizja.DataDo.Value));
            // Starting on day 12, one day after the plan ends, passes, and kolizja is null.
            Assert.True(cntrl.CzyPlanOkresuPoprawny(NrEwid, od.AddDays(12), od.AddDays(20), out kolizja));
            Assert.Null(kolizja);

            DSHarmonogramy ds = new DSHarmonogramy();
            cntrl.DajPlanyUrlopow(ds.KPPlanUrlopu, NrEwid, TypUmowyOPraceEnum.Podstawowa, miesiac.Rok);
            Assert.Equal(("UW", "Grafikowa Anna"), (Assert.Single(ds.KPPlanUrlopu).KodAbsencji, ds.KPPlanUrlopu[0].NazwiskoImie));
            // Removal is keyed by employee, contract type and start date, while DajPlanUrlopu
            // takes the code 'P' instead of the enum.
            cntrl.UsunPlanUrlopu(NrEwid, TypUmowyOPraceEnum.Podstawowa, od);
            Assert.Null(cntrl.DajPlanUrlopu(NrEwid, "P", od));
        }
    }
}
