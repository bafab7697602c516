/*
 * Drives CntrlHarmonogramy against the database for person and calendar 6421 and contract UP/6421
 * in 2032. It covers overtime taken as time off and its cancellation, remote-work requests and
 * their daily plans, special-conditions periods, the timesheet printout, leave-plan realization,
 * reopening a closed month, balance printouts and cost splits. Each database test calls Czysc
 * before its body and again in finally, so earlier failures leave no rows behind.
 * UmowaZKalendarzem builds the contract, employment history and April calendar that most tests
 * depend on. The balance-printout test needs no database at all and works on an in-memory table.
 */
using System;
using System.Data;
using System.Linq;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Testy;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>
    /// Odbiór czasu wolnego za godziny nadliczbowe z ewidencji czasu pracy i jego odwołanie, wniosek o pracę zdalną z jej planem
    /// (CntrlHarmonogramy, tworzona jak w etapie 07 listy płac) na umowie osoby 6421 z roku 2032
    /// </summary>
    public class HarmonogramyOdbiorWolnegoTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        /// <summary>
        /// The same number serves as the person's NrEwid, the calendar's NrKal and the suffix of
        /// the contract number.
        /// </summary>
        const int NrEwid = 6421, Rok = 2032;
        static readonly UmowaIdentyfikator Umowa = new UmowaIdentyfikator(NrEwid, '1', "UP/6421");

        /// <summary>
        /// Every call returns a new controller, so no cached state carries over between steps.
        /// </summary>
        static CntrlHarmonogramy Cntrl() => new CntrlHarmonogramy(Srodowisko.Upr, XOkresy.DajXOkres(1));

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        static void Czysc()
        {
            // Every table that holds rows keyed by the test person is cleared, including the
            // contract itself in KPKUPiC.
            foreach (var t in new[] { "KPCzPOdbiorWolnego", "KPCzPEwid", "KPWnioskiPracaZdalna", "KPPlanPracaZdalna", "KPHarmCzP", "KPKOPWarunkiSzczegolne", "KPAbsenc",
                "KPPlanUrlopu", "KPCzPBilans", "KPCZPPodzKosz", "KPKHP", "KPKUPiC" })
                Sql("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
            // Dictionary entries carry codes ending in 6421, so only rows added by these tests are
            // removed.
            Sql("delete from KPSlWarSzczeg_StanowSl where KodStPr='ST6421'");
            Sql("delete from KPSlRozne where SymbSlow='201' and Kod='W6421'");
            Sql("delete from KPOpisKlZal where KodKlucza='K6421'");
            // Calendar tables are keyed by NrKal, which here equals the person number.
            foreach (var t in new[] { "KPKalenDaty", "KPKalenNorOkres" })
                Sql("delete from " + t + " where NrKal=@0", NrEwid, DbType.Int32, 4);
        }

        /// <summary>Umowa od 1.04.2032 na kalendarzu (numer jak osoba): od poniedziałku do piątku po 8 godzin od 7:00, soboty W, niedziele N</summary>
        static void UmowaZKalendarzem()
        {
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', @1, 'P', '01', '2032-04-01')",
                NrEwid, DbType.Int32, 4, Umowa.NrUmowy, DbType.AnsiString, 20);
            // The employment-history row of type 'U' starts on the contract date. Its Kalendarz
            // field points at calendar 6421.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Kalendarz) values (@0, '1', @1, '2032-04-01', 'U', '2032-04-01', @0)",
                NrEwid, DbType.Int32, 4, Umowa.NrUmowy, DbType.AnsiString, 20);
            // One norm period covers all of 2032 with an 8-hour daily norm. The GRoz values set
            // shift and night start hours, which the printout test's comment spells out (15:00,
            // 23:00, 22:00).
            Sql("insert into KPKalenNorOkres (NrKal, OkresNOd, OkresNDo, OkresR, NormaDobowa, GodzNom, DniNom, GRoz1Zm, GRoz2Zm, GRoz3Zm, GRozNoc) " +
                "values (@0, '2032-01-01', '2032-12-31', 1, 8, 168, 21, 7, 15, 23, 22)", NrEwid, DbType.Int32, 4);
            // Days run from 31.03 to 01.05 inclusive, so all of April plus one day on each side is
            // covered. Weekdays get R with 8 hours, Saturdays W and Sundays N, both with 0 hours.
            for (DateTime d = new DateTime(Rok, 3, 31); d <= new DateTime(Rok, 5, 1); d = d.AddDays(1))
            {
                bool roboczy = d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", NrEwid, DbType.Int32, 4, d, DbType.DateTime, 8,
                    roboczy ? "R" : d.DayOfWeek == DayOfWeek.Sunday ? "N" : "W", DbType.AnsiString, 1, roboczy ? 8m : 0m, DbType.Decimal, 9);
            }
        }

        /// <summary>Zapis ewidencji: 4 godziny nadliczbowe do odbioru w czasie wolnym 10.03.2032 16:00-20:00</summary>
        static KPCzPEwid Nadgodziny()
        {
            var dane = IoC.DajObiekt<IDaneHarmonogramy>();
            // lpZapisu is the contract's next free record number. The 16:00 to 20:00 span gives
            // the 4 hours in godzPracy.
            var z = new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = Umowa.NrUmowy, podstDodat = 'P', lpZapisu = dane.DajKolejnyLPZapisuCzPEwid(Umowa),
                dataDD = new DateTime(Rok, 3, 10), rodzajDnia = "R", kodGodzin = "NW", rodzGodz = RodzajGodzinPracyEnum.NadliczboweZaWolne.DajKod(),
                dataRozp = new DateTime(Rok, 3, 10), godzRozp = 16.00m, dataZak = new DateTime(Rok, 3, 10), godzZak = 20.00m, godzPracy = 4.00m,
                godzNocne = 0m, przelicznik = 1m, typZapisu = 'R', absCzy = 0, rCP = 0, rCPZEW = 0, oper = "ADMIN", dataCzas = DateTime.Now
            };
            dane.DopiszEwidencjeCzasuPracy(z);
            return z;
        }

        static DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable DoOdbioru(CntrlHarmonogramy c)
        {
            // A fresh DataTable on every call keeps rows from an earlier read out of the
            // indicators.
            var dt = new DSHarmonogramy().KPCzPEwidOdbiorWolnego;
            c.DajDaneCzPEwidDoOdbioruWolnego(dt, Umowa, Rok);
            return dt;
        }

        [Fact]
        public void NadgodzinyOdebraneWCzasieWolnymIOdwolane()
        {
            Czysc();
            try
            {
                KPCzPEwid nadgodziny = Nadgodziny();
                CntrlHarmonogramy c = Cntrl();
                // With unsettled overtime and nothing taken yet, time off is allowed but
                // cancellation is not.
                Assert.True(c.CzyDostepyOdbiorWolnego(Umowa, Rok));
                Assert.False(c.CzyDostepeOdwolanieWolnego(Umowa, Rok));
                // InfraSqlHM writes hours.minutes as a decimal, so 4.00 means 4 hours and 0
                // minutes.
                Assert.Equal(4.00m, c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c)).GodzDoOdbioru.InfraSqlHM);

                // z decyzji pracodawcy 1,5 godziny wolnego za godzinę: 3 godziny wolnego rozliczają 2 nadgodziny
                WymiarCzasuHMS pozostalo = c.KPCZPOdbiorWolnego(new WymiarCzasuHMS(3, 0, 0), new DateTime(Rok, 3, 20), null, nadgodziny, 1.5m, true);
                Assert.Equal(2.00m, pozostalo.InfraSqlHM);
                WskaznikiOdbioruWolnego w = c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c));
                // GodzOdebrane counts settled overtime (2), not the 3 hours of time off given.
                Assert.Equal(new[] { 4.00m, 2.00m, 2.00m }, new[] { w.GodzNadliczbowe.InfraSqlHM, w.GodzOdebrane.InfraSqlHM, w.GodzDoOdbioru.InfraSqlHM });
                Assert.True(c.CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(Umowa, nadgodziny.lpZapisu.Value));

                // na wniosek pracownika (1:1) nie można odebrać więcej niż pozostałe 2 godziny
                Assert.Throws<ApplicationException>(() => c.KPCZPOdbiorWolnego(new WymiarCzasuHMS(2, 30, 0), new DateTime(Rok, 3, 21), null, nadgodziny, 1m, false));

                var doOdwolania = new DSHarmonogramy().KPCzPOdwolajWolne;
                c.DajDaneCzPOdwolajWolne(doOdwolania, Umowa, Rok);
                // The cancellation list shows the time off granted (3.00), not the 2 overtime
                // hours it settled.
                Assert.Equal(new[] { 3.00m }, doOdwolania.Select(r => r.CzasWolny).ToArray());
                KPCzPOdbiorWolnego odbior = c.DajWierszKPCzPOdbiorWolnego(NrEwid, doOdwolania[0].LpPoz);
                // The first cancellation returns true. Repeating it on the same row returns false,
                // so a take is never reversed twice.
                Assert.True(c.OdwolajWolne(odbior));
                Assert.False(c.OdwolajWolne(odbior));

                // Once the take is cancelled, all 4 hours are open again and the overtime record
                // is no longer linked to any take.
                Assert.Equal(4.00m, c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c)).GodzDoOdbioru.InfraSqlHM);
                Assert.False(c.CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(Umowa, nadgodziny.lpZapisu.Value));
            }
            finally
            {
                Czysc();
            }
        }

        [Fact]
        public void WniosekOPraceZdalnaZPlanem()
        {
            Czysc();
            try
            {
                UmowaZKalendarzem();
                CntrlHarmonogramy c = Cntrl();
                DateTime od = new DateTime(Rok, 4, 5), @do = new DateTime(Rok, 4, 11);
                // The number is requested before insertion, so it is based on the requests already
                // stored.
                var wniosek = new KPWnioskiPracaZdalna
                {
                    nrEwid = NrEwid, typUmowy = '1', nrUmowy = Umowa.NrUmowy, podstDodat = 'P', dataWniosku = new DateTime(Rok, 4, 1),
                    numerWniosku = c.DajDomyslnyNumerWnioskuPracaZdalna(Rok), odDnia = od, doDnia = @do, trybUdzielenia = TrybUdzieleniaPracyZdalnejEnum.Wniosek.DajKod(),
                    zlecajacyStrona = 'P', zlecajacyNazwa = "Pracownik", adresPracyZdalnej = "Domowa 1", akceptacja = true
                };
                // numer domyślny: rok / liczba wniosków roku + 1
                int wnioskowRoku = Baza.PolDajInt("select count(*) from KPWnioskiPracaZdalna where DataWniosku>=@0 and DataWniosku<@1",
                    new DateTime(Rok, 1, 1), DbType.DateTime, 8, new DateTime(Rok + 1, 1, 1), DbType.DateTime, 8);
                // Example: with 3 requests already dated in 2032, the default number is "2032/4".
                Assert.Equal(Rok + "/" + (wnioskowRoku + 1), wniosek.numerWniosku);
                c.DopiszKPWnioskiPracaZdalna(wniosek);

                // plan z harmonogramu: tydzień od poniedziałku 5.04, nic jeszcze nie zapisane
                var plan = new DSHarmonogramy().KPPlanPracaZdalna;
                // Nothing is saved yet, so one new row is generated per day, 5.04 to 11.04. Hours
                // come from the calendar: 8 on Monday to Friday, 0 on the weekend.
                c.DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku(wniosek, od, @do, plan);
                Assert.Equal(7, plan.Count);
                Assert.True(plan.All(r => r.CustCzyNowy));
                Assert.Equal(new[] { 8m, 8m, 8m, 8m, 8m, 0m, 0m }, plan.OrderBy(r => r.DataPracy).Select(r => r.CustHarmGodzNom).ToArray());

                // zdalnie poniedziałek i wtorek po 8 godzin, reszta w biurze
                foreach (var r in plan)
                {
                    // od.AddDays(1) is Tuesday 6.04, so only Monday and Tuesday are marked remote.
                    r.CzyPracaZdalna = r.DataPracy <= od.AddDays(1);
                    r.IloscGodzin = r.CzyPracaZdalna ? 8m : 0m;
                }
                // The DataTable rows are converted to KPPlanPracaZdalna objects with the row
                // mapper before saving.
                c.ZapiszDaneKPPlanPracaZdalnaDlaWniosku(wniosek, od, @do, Bazy.Narzedzia.DataTable2Obiekt<KPPlanPracaZdalna>(plan, KPPlanPracaZdalna.DataRow2KPPlanPracaZdalna));

                var zapisany = new DSHarmonogramy().KPPlanPracaZdalna;
                c.DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku(wniosek, od, @do, zapisany);
                // A second read returns the saved rows instead of generating new ones, so
                // CustCzyNowy is false.
                Assert.Equal(2, zapisany.Count(r => !r.CustCzyNowy && r.CzyPracaZdalna && r.IloscGodzin == 8m));

                var wnioski = new DSHarmonogramy().KPWnioskiPracaZdalna;
                c.DajDaneKPWnioskiPracaZdalna(Umowa, od, @do, true, wnioski);
                Assert.Equal(new[] { wniosek.numerWniosku }, wnioski.Select(r => r.NumerWniosku).ToArray());
                // wniosek obejmuje 5 dni roboczych kalendarza
                Assert.Equal(5, c.DajIloscDniKPWnioskiPracaZdalna(NrEwid, od, @do, TrybUdzieleniaPracyZdalnejEnum.Wniosek.DajKod(), true));

                // dni okresu: zdalne z planu tylko poniedziałek i wtorek
                GodzZdalneDzien[] dni = c.KPGodzZdalneOkres(Umowa, new Typy.PrzedzialCzasu(od, @do));
                // Remote days come from the saved plan, not from the request's range.
                Assert.Equal(new[] { od, od.AddDays(1) }, dni.Where(d => d.CzyZdalne).Select(d => d.Data).ToArray());

                // wniosek skrócony do środy: plan dni po niej usunięty, plan do środy został
                wniosek.doDnia = od.AddDays(2);
                c.ZmienKPWnioskiPracaZdalna(wniosek);
                // Office days are saved as well. After shortening to 7.04, the rows for 5, 6 and
                // 7.04 remain, and the Wednesday row is one with no remote work.
                Assert.Equal(new[] { od, od.AddDays(1), od.AddDays(2) }, Baza.PolDajDT_DA("select DataPracy from KPPlanPracaZdalna where NrEwid=@0 order by DataPracy",
                    NrEwid, DbType.Int32, 4).Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r[0])).ToArray());

                // Deleting the request also removes every plan row of the person.
                c.UsunKPWnioskiPracaZdalna(wniosek);
                var poUsunieciu = new DSHarmonogramy().KPWnioskiPracaZdalna;
                c.DajDaneKPWnioskiPracaZdalna(Umowa, od, @do, false, poUsunieciu);
                Assert.Empty(poUsunieciu);
                Assert.Equal(0, Baza.PolDajInt("select count(*) from KPPlanPracaZdalna where NrEwid=@0", NrEwid, DbType.Int32, 4));
            }
            finally
            {
                Czysc();
            }
        }

        [Fact]
        public void WarunkiSzczegolneMiesiacaZeStanowiskaBezAbsencjiKlucza()
        {
            Czysc();
            try
            {
                // spawacz (stanowisko ST6421) od 1.04.2032 w warunkach szczególnych W6421 (kod ZUS 01); absencja CH6421 (klucz K6421) 10-12.04
                UmowaZKalendarzem();
                // The update sets the position on all of the person's KPKHP rows.
                Sql("update KPKHP set StanowPr='ST6421' where NrEwid=@0", NrEwid, DbType.Int32, 4);
                Sql("insert into KPSlWarSzczeg_StanowSl (GrupaWar, KodStPr, SymbSlow, Kod, OdDnia, MetodaObliczDni) values ('S', 'ST6421', '201', 'W6421', '2032-01-01', 'K')");
                Sql("insert into KPSlRozne (SymbSlow, Kod, Nazwa, KodZus, Opis) values ('201', 'W6421', 'Spawanie', '01', 'Prace spawalnicze')");
                // Key K6421 consists of absence code CH6421, so only that absence breaks the
                // special-conditions period.
                Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('K6421', 'CH6421')");
                Sql("insert into KPAbsenc (TypUmowy, NrEwid, NrAbsencji, NrUmowy, PodstDodat, KodAbsencji, DataOd, DataDo) values ('1', @0, 1, @1, 'P', 'CH6421', '2032-04-10', '2032-04-12')",
                    NrEwid, DbType.Int32, 4, Umowa.NrUmowy, DbType.AnsiString, 20);

                // The calculation runs twice and returns 2 both times. The select below finds only
                // two rows, so a rerun replaces the month's periods instead of adding to them.
                for (int i = 0; i < 2; i++)
                    Assert.Equal(2, Cntrl().KPKOPWarunkiSzcezgolne_WyliczS(Rok, 4, "K6421"));

                var okresy = Baza.PolDajDT_DA("select OdDnia, DoDnia, KodZUS, KodWarunku, LiczbaDni, Opis from KPKOPWarunkiSzczegolne where NrEwid=@0 order by OdDnia",
                    NrEwid, DbType.Int32, 4).Rows.Cast<DataRow>()
                    .Select(r => string.Join(" ", Convert.ToDateTime(r["OdDnia"]).ToString("dd.MM"), Convert.ToDateTime(r["DoDnia"]).ToString("dd.MM"), r["KodZUS"], r["KodWarunku"],
                        r["LiczbaDni"], r["Opis"])).ToArray();
                // April minus the absence on 10–12.04 leaves 1–9.04 and 13–30.04. LiczbaDni counts
                // calendar days, weekends included: 9 and 18.
                Assert.Equal(new[] { "01.04 09.04 01 W6421 9 Prace spawalnicze", "13.04 30.04 01 W6421 18 Prace spawalnicze" }, okresy);
            }
            finally
            {
                Czysc();
            }
        }

        [Fact]
        public void WarunkiSzczegolneTylkoWOkresieWarunku()
        {
            Czysc();
            try
            {
                // warunek W6421 stanowiska ST6421 do 10.04.2032; zmiana zatrudnienia od 15.04 (okres 15-30.04 już poza warunkiem)
                UmowaZKalendarzem();
                // A second history row of type 'Z' starts a new period on 15.04. The update below
                // sets the position on both rows.
                Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Kalendarz) values (@0, '1', @1, '2032-04-15', 'Z', '2032-04-01', @0)",
                    NrEwid, DbType.Int32, 4, Umowa.NrUmowy, DbType.AnsiString, 20);
                Sql("update KPKHP set StanowPr='ST6421' where NrEwid=@0", NrEwid, DbType.Int32, 4);
                // The condition now ends on 10.04.
                Sql("insert into KPSlWarSzczeg_StanowSl (GrupaWar, KodStPr, SymbSlow, Kod, OdDnia, DoDnia, MetodaObliczDni) values ('S', 'ST6421', '201', 'W6421', '2032-01-01', '2032-04-10', 'K')");
                Sql("insert into KPSlRozne (SymbSlow, Kod, Nazwa, KodZus, Opis) values ('201', 'W6421', 'Spawanie', '01', 'Prace spawalnicze')");
                Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('K6421', 'CH6421')");
                Sql("delete from KPStNaliczenie where Rok=@0 and Mc=4", Rok, DbType.Int32, 4);

                Assert.Equal(1, Cntrl().KPKOPWarunkiSzcezgolne_WyliczS(Rok, 4, "K6421"));
                var okresy = Baza.PolDajDT_DA("select OdDnia, DoDnia, LiczbaDni from KPKOPWarunkiSzczegolne where NrEwid=@0 order by OdDnia", NrEwid, DbType.Int32, 4).Rows
                    .Cast<DataRow>().Select(r => Convert.ToDateTime(r["OdDnia"]).ToString("dd.MM") + " " + Convert.ToDateTime(r["DoDnia"]).ToString("dd.MM") + " " + r["LiczbaDni"]);
                // Only 1–10.04 falls inside the condition, giving 10 calendar days. Neither
                // 11–14.04 nor the period from 15.04 produces a row.
                Assert.Equal(new[] { "01.04 10.04 10" }, okresy.ToArray());
            }
            finally
            {
                Czysc();
                Sql("delete from KPStNaliczenie where Rok=@0 and Mc=4", Rok, DbType.Int32, 4);
            }
        }

        /// <summary>
        /// dataZak may fall on the next day, which lets a record cross midnight. The hours and
        /// night hours are stored as given, not derived from the times.
        /// </summary>
        static void Wpis(IDaneHarmonogramy dane, DateTime dzien, string kod, RodzajGodzinPracyEnum rodzaj, decimal rozp, DateTime dataZak, decimal zak, decimal godz, decimal nocne)
        {
            dane.DopiszEwidencjeCzasuPracy(new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = Umowa.NrUmowy, podstDodat = 'P', lpZapisu = dane.DajKolejnyLPZapisuCzPEwid(Umowa), dataDD = dzien, rodzajDnia = "R",
                kodGodzin = kod, rodzGodz = rodzaj.DajKod(), dataRozp = dzien, godzRozp = rozp, dataZak = dataZak, godzZak = zak, godzPracy = godz, godzNocne = nocne,
                przelicznik = 1m, typZapisu = 'R', absCzy = 0, rCP = 0, rCPZEW = 0, oper = "ADMIN", dataCzas = DateTime.Now
            });
        }

        [Fact]
        public void WydrukEwidencjiZGodzinamiZmianISkladnikami()
        {
            Czysc();
            try
            {
                // 2. zmiana od 15:00, 3. od 23:00, pora nocna od 22:00
                UmowaZKalendarzem();
                var dane = IoC.DajObiekt<IDaneHarmonogramy>();
                DateTime pon = new DateTime(Rok, 4, 5);
                Wpis(dane, pon, "GP6421", RodzajGodzinPracyEnum.Podstawowe, 14.00m, pon, 22.00m, 8.00m, 0m);
                // Tuesday 18:00 to Wednesday 2:00 is 8 hours, 4 of them in the night from 22:00.
                Wpis(dane, pon.AddDays(1), "GP6421", RodzajGodzinPracyEnum.Podstawowe, 18.00m, pon.AddDays(2), 2.00m, 8.00m, 4.00m);
                Wpis(dane, pon.AddDays(2), "NP6421", RodzajGodzinPracyEnum.NadliczbowePlatne, 16.00m, pon.AddDays(2), 18.00m, 2.00m, 0m);
                CntrlHarmonogramy c = Cntrl();
                var kwiecien = new Typy.RokMiesiac(Rok, 4);
                var ds = new DSHarmonogramy();
                c.DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, Umowa, kwiecien);

                KPCzPEwidWydrukDanePracy[] wydruk = c.DajDaneDoWydrukuKPCzPEwid(Umowa, kwiecien, ds.KPCzPEwid);
                // There is one entry per day of April, so index i holds day i+1: wydruk[4] is
                // Monday 5.04.
                Assert.Equal(30, wydruk.Length);
                // poniedziałek 14-22: 7 godzin 2. zmiany; wtorek 18-2: 2. zmiana 18-22 (23:00 już w porze nocnej), 3. zmiana cała w nocy
                Assert.Equal((7.00m, 0m), (wydruk[4].Godz2ZmBezNocy.Value, wydruk[4].Godz3ZmBezNocy.Value));
                Assert.Equal((4.00m, 0m, 4.00m), (wydruk[5].Godz2ZmBezNocy.Value, wydruk[5].Godz3ZmBezNocy.Value, wydruk[5].GodzNocne.Value));
                // Paid overtime shows up as GodzPracyNadl with kind "N".
                Assert.Equal((2.00m, "N"), (wydruk[6].GodzPracyNadl.Value, wydruk[6].RodzajGodzin));

                // nadgodziny środy 16-18 też na 2. zmianie
                KPCzPEwidWydrukSumaDanychPrac suma = c.WyliczSumeDanychPracyWydrukKPCzPEwid(wydruk);
                // GodzNom is 22 April weekdays × 8 = 176. Scheduled work is 8 + 8 + 2 = 18.
                // Second-shift hours outside the night are 7 + 4 + 2 = 13.
                Assert.Equal(new[] { 176.00m, 18.00m, 2.00m, 4.00m, 13.00m }, new[] { suma.GodzNom, suma.GodzPracyHarm, suma.GodzPracyNadl, suma.GodzNocne, suma.Godz2ZmBezNocy });

                // etap 07 listy płac: godziny według składników
                Assert.Equal(new[] { "GP6421 16.00", "NP6421 2.00" }, c.WyliczGodzinyPracySkladnikowKPCzpEwidWydruk(wydruk).SkladnikiPracy
                    .OrderBy(s => s.KodSkladnika).Select(s => s.KodSkladnika + " " + s.Godziny.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            }
            finally
            {
                Czysc();
            }
        }

        [Fact]
        public void PlanUrlopuZrealizowanyJakoAbsencja()
        {
            Czysc();
            try
            {
                UmowaZKalendarzem();
                // Adds absence code UW6421. "on conflict do nothing" lets a rerun proceed if the
                // code was left behind; finally deletes it.
                Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('A', 'UW6421', 'Urlop', 'A', 'D') on conflict do nothing");
                CntrlHarmonogramy c = Cntrl();
                var plan = new KPPlanUrlopu
                {
                    nrEwid = NrEwid, typUmowy = '1', nrUmowy = Umowa.NrUmowy, podstDodat = 'P', okresOd = new DateTime(Rok, 4, 19), okresDo = new DateTime(Rok, 4, 23),
                    kodAbsencji = "UW6421", oper = "ADMIN"
                };
                c.DopiszPlanUrlopu(plan);
                // Realizing the plan saves an absence for 19–23.04 and stores its number in the
                // plan.
                c.ZrealizujPlanUrlopu(plan);

                // plan wskazuje zapisaną absencję na jego okres
                int? nrAbsencji = c.DajPlanUrlopu(NrEwid, "P", plan.okresOd.Value).nrAbsencji;
                Assert.NotNull(nrAbsencji);
                KPAbsenc abs = KPAbsenc.DajObiekt('1', NrEwid, nrAbsencji.Value);
                Assert.Equal(("UW6421", plan.okresOd, plan.okresDo), (abs.kodAbsencji, abs.dataOd, abs.dataDo));

                // drugi raz ten sam okres: absencja koliduje, plan się nie zmienia
                var ex = Assert.Throws<ArgumentException>(() => c.ZrealizujPlanUrlopu(plan));
                Assert.Contains("koliduje", ex.Message);
                Assert.Equal(1, Baza.PolDajInt("select count(*) from KPAbsenc where NrEwid=@0", NrEwid, DbType.Int32, 4));
            }
            finally
            {
                Czysc();
                Sql("delete from XSlSkPl where KodSkl='UW6421'");
            }
        }

        [Fact]
        public void OtwarcieZamknietejEwidencjiMiesiacaUzupelniaJaZHarmonogramu()
        {
            Czysc();
            try
            {
                UmowaZKalendarzem();
                CntrlHarmonogramy c = Cntrl();
                var kwiecien = new Typy.RokMiesiac(Rok, 4);
                // The schedule for April is generated first. The timesheet is then generated from
                // that schedule, since the month needs records before it can be closed.
                c.KPEKP_HARCZP_Generuj(NrEwid, "1", Umowa.NrUmowy, Rok, 4);
                c.KPEKP_CZEWID_Generuj(Umowa, kwiecien.PoczatekMiesiaca, kwiecien.KoniecMiesiaca, null, null);
                var dt = new DSHarmonogramy().KPCzEwidZamknij;
                var osoba = dt.NewKPCzEwidZamknijRow();
                // Zamknac true marks this person's row for closing.
                osoba.NrEwid = NrEwid; osoba.TypUmowy = "1"; osoba.NrUmowy = Umowa.NrUmowy; osoba.PodstDodat = "P"; osoba.NrKal = NrEwid; osoba.Zamknac = true;
                dt.AddKPCzEwidZamknijRow(osoba);
                c.KPEKP_CZEWID_Zamknij_ALG(dt, kwiecien, false, null);
                Assert.False(c.CzyEwidencjaCzasuPracyOtwartaWMiesiacu(Umowa, kwiecien));
                // wpis z 5.04 zginął z zamkniętej karty
                Sql("delete from KPCzPEwid where NrEwid=@0 and DataDD=@1", NrEwid, DbType.Int32, 4, new DateTime(Rok, 4, 5), DbType.DateTime, 8);

                // Reopening the month also rebuilds missing days from the schedule, which brings
                // 5.04 back with its 8 hours.
                c.OtworzEwidencjeCzasuPracy(Umowa, kwiecien, null);

                Assert.True(c.CzyEwidencjaCzasuPracyOtwartaWMiesiacu(Umowa, kwiecien));
                var ds = new DSHarmonogramy();
                c.DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, Umowa, kwiecien);
                // 22 rows is one per April working day.
                Assert.Equal(22, ds.KPCzPEwid.Count);
                Assert.Contains(ds.KPCzPEwid, r => r.KPCzPEwidDataDD == new DateTime(Rok, 4, 5) && r.KPCzPEwidGodzPracy == 8m);
            }
            finally
            {
                Czysc();
            }
        }

        /// <summary>
        /// Each row gets contract "UP/" + person number. The settlement-period hours simply repeat
        /// the monthly values.
        /// </summary>
        static void Bilans(DSHarmonogramy.KPCzPBilansDataTable dt, int nrEwid, string nazwisko, string komorka, int miesiac, decimal nom, decimal praca, decimal nadl50, decimal nadl100)
        {
            var r = dt.NewKPCzPBilansRow();
            r.NrEwid = nrEwid; r.TypUmowy = "1"; r.NrUmowy = "UP/" + nrEwid; r.Rok = Rok; r.Miesiac = miesiac; r.NazwiskoImie = nazwisko; r.Komorka = komorka;
            r.GodzNom = nom; r.GodzPracy = praca; r.GodzNomOkresR = nom; r.GodzPracyOkresR = praca; r.GodzNadl50 = nadl50; r.GodzNadl100 = nadl100;
            r.GodzDoOdbioru = 0m; r.GodzOdebrane = 0m;
            dt.AddKPCzPBilansRow(r);
        }

        [Fact]
        public void WydrukiBilansuWgMiesiecyKomorekIOsobZGodzinamiSumowanymiWCzasie()
        {
            var dt = new DSHarmonogramy().KPCzPBilans;
            Bilans(dt, 1, "Kowalski Jan", "K01", 1, 168m, 170.30m, 2.30m, 0m);
            Bilans(dt, 1, "Kowalski Jan", "K01", 2, 160m, 160.45m, 0.45m, 0m);
            Bilans(dt, 2, "Nowak Anna", "K02", 1, 168m, 169.15m, 0m, 1.15m);
            Bilans(dt, 3, "Zych Ewa", "K01", 3, 176m, 176m, 0m, 0m);
            CntrlHarmonogramy c = Cntrl();
            // okres od 10.01 do 15.02: styczeń i luty, marzec poza nim
            var parametry = new ParametryWydrukuBilansu { Okres = new Typy.PrzedzialCzasu(new DateTime(Rok, 1, 10), new DateTime(Rok, 2, 15)) };

            // Month values are sums in hours.minutes. January work is 170:30 + 169:15 = 339:45.
            // January overtime is 2:30 + 1:15 = 3:45, with the 50% and 100% columns added
            // together.
            Assert.Equal(new[] { "01 336.00 339.45 3.45", "02 160.00 160.45 0.45" }, c.WyliczDaneOBilansieCzasuPracyWydrukOgolemStat(parametry, dt)
                .Select(d => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:00} {1:0.00} {2:0.00} {3:0.00}", d.RokMiesiac.Value.Miesiac, d.GodzNom, d.GodzPracy, d.GodzNadl)).ToArray());
            // Person 3 belongs to K01 but has data only in March, so K01 lists person 1 with two
            // months.
            Assert.Equal(new[] { "K01: 1 (2)", "K02: 2 (1)" }, c.WyliczDaneOBilansieCzasuPracyWydrukWgKomImienny(parametry, dt)
                .Select(k => k.Komorka.Symbol + ": " + string.Join(", ", k.DanePracWKomorce.Select(p => p.NrEwid + " (" + p.DaneDlaPracownika.Length + ")"))).ToArray());
            // nadgodziny osoby z dwóch miesięcy: 2:30 + 0:45 = 3:15
            Assert.Equal(new[] { "1 Kowalski Jan 3.15 0.00", "2 Nowak Anna 0.00 1.15" }, c.WyliczDaneOBilansieGodzNadlWydrukOgolemImienny(parametry, dt)
                .Select(d => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2:0.00} {3:0.00}", d.NrEwid, d.NazwiskoImie, d.GodzNadl50, d.GodzNadl100)).ToArray());
            // Setting Komorki limits the statistical overtime printout to the listed units.
            parametry.Komorki = new[] { "K02" };
            Assert.Equal(new[] { "K02" }, c.WyliczDaneOBilansieGodzNadlWydrukWgKomStat(parametry, dt).Select(k => k.Komorka.Symbol).ToArray());
        }

        [Fact]
        public void PodzialKosztowUmowyWMiesiacu()
        {
            Czysc();
            try
            {
                CntrlHarmonogramy c = Cntrl();
                var kwiecien = new Typy.RokMiesiac(Rok, 4);
                // umowa o pracę: typ 'P', grupa umów - kod rodzaju umowy
                Func<int, string, decimal, KPCZPPodzKosz> pozycja = (lp, kod, procent) => new KPCZPPodzKosz
                {
                    nrEwid = NrEwid, rok = Rok, miesiac = 4, typP = 'P', nrUmowy = Umowa.NrUmowy, grupaUmow = '1', lp = lp, kodKosztu = kod, opisKosztu = "Projekt " + kod,
                    procent = procent, godziny = 0m
                };
                c.DopiszKPCZPPodzKosz(pozycja(1, "PR1", 60m));
                c.DopiszKPCZPPodzKosz(pozycja(2, "PR2", 40m));
                // Changing lp 2 lowers its share from 40 to 30 percent. The remaining rows total
                // 40 percent, and that is accepted.
                c.ZmienKPCZPPodzKosz(pozycja(2, "PR2", 30m));
                c.DopiszKPCZPPodzKosz(pozycja(3, "PR3", 10m));
                c.UsunKPCZPPodzKosz(pozycja(1, "PR1", 60m));

                var ds = new DSEKPOpisKosztowy();
                c.DajDaneKPCZPPodzKosz(Umowa, kwiecien, ds);
                Assert.Equal(new[] { "PR2 30", "PR3 10" }, ds.KPCZPPodzKosz.Select(r => r.KodKosztu + " " + r.Procent.ToString("0")).ToArray());
                // inny miesiąc nie ma podziału
                c.DajDaneKPCZPPodzKosz(Umowa, new Typy.RokMiesiac(Rok, 5), ds);
                Assert.Empty(ds.KPCZPPodzKosz);
            }
            finally
            {
                Czysc();
            }
        }
    }
}
