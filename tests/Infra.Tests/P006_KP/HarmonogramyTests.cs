using System;
using System.Data;
using System.Linq;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>
    /// Harmonogram czasu pracy z kalendarza i ewidencja czasu pracy z harmonogramu (CntrlHarmonogramy, tworzona jak w etapie 07
    /// listy płac) dla umowy od 1.03.2031 zrobionej w teście
    /// </summary>
    public class HarmonogramyTests : IDisposable
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        const int NrEwid = 6501, NrKal = 6501;
        const string NrUmowy = "UP/6501";
        static readonly DateTime Od = new DateTime(2031, 3, 1), Do = new DateTime(2031, 3, 31);
        static readonly UmowaIdentyfikator Umowa = new UmowaIdentyfikator(NrEwid, '1', NrUmowy);

        static CntrlHarmonogramy Cntrl() => new CntrlHarmonogramy(Srodowisko.Upr, XOkresy.DajXOkres(1));

        /// <summary>
        /// Umowa na kalendarzu, w którym dni od poniedziałku do piątku mają 8 godzin, soboty są wolne (W), niedziele N;
        /// 1. zmiana od 7:00, 2. od 14:00, pora nocna od 22:00; marzec jest okresem rozliczeniowym nr 3
        /// </summary>
        public HarmonogramyTests()
        {
            Usun();
            Sql("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', @0, 'Harmonijny', 'Jan', '1980-01-01', 'M')", NrEwid, DbType.Int32, 4);
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', @1, 'P', '01', '2031-03-01')",
                NrEwid, DbType.Int32, 4, NrUmowy, DbType.AnsiString, 20);
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Kalendarz) values (@0, '1', @1, '2031-03-01', 'U', '2031-03-01', @2)",
                NrEwid, DbType.Int32, 4, NrUmowy, DbType.AnsiString, 20, NrKal, DbType.Int32, 4);
            Sql("insert into KPKalenNorOkres (NrKal, OkresNOd, OkresNDo, OkresR, NormaDobowa, GodzNom, DniNom, GRoz1Zm, GRoz2Zm, GRoz3Zm, GRozNoc) " +
                "values (@0, '2031-03-01', '2031-03-31', 3, 8, 168, 21, 7, 14, 22, 22)", NrKal, DbType.Int32, 4);
            for (DateTime d = Od.AddDays(-1); d <= Do.AddDays(1); d = d.AddDays(1))
            {
                bool roboczy = d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", NrKal, DbType.Int32, 4, d, DbType.DateTime, 8,
                    roboczy ? "R" : d.DayOfWeek == DayOfWeek.Sunday ? "N" : "W", DbType.AnsiString, 1, roboczy ? 8m : 0m, DbType.Decimal, 9);
            }
        }

        public void Dispose() => Usun();

        static void Usun()
        {
            foreach (var t in new[] { "KPCzPBilans", "KPCzPEwid", "KPHarmCzP", "KPAbsenc", "KPKHP", "KPKUPiC" })
                Sql("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("delete from XKOP where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
            foreach (var t in new[] { "KPKalenDaty", "KPKalenNorOkres" })
                Sql("delete from " + t + " where NrKal=@0", NrKal, DbType.Int32, 4);
            Sql("delete from KPParNiedziela where OdDnia='2031-01-01'");
            Sql("delete from XSwieta where Data='2031-03-05'");
        }

        static KPHarmCzP[] Harmonogram() => Cntrl().DajWierszeHarmonogramu(NrEwid, "1", NrUmowy, Od, Do).OrderBy(w => w.dataDD).ToArray();

        static DSHarmonogramy.KPCzPEwidRow[] Ewidencja()
        {
            var ds = new DSHarmonogramy();
            Cntrl().DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, Umowa, new Typy.RokMiesiac(2031, 3));
            return ds.KPCzPEwid.OrderBy(r => r.KPCzPEwidDataDD).ToArray();
        }

        [Fact]
        public void HarmonogramMiesiacaZKalendarza()
        {
            Cntrl().KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            var h = Harmonogram();
            Assert.Equal(31, h.Length);
            // 21 dni roboczych po 8 godzin od 7:00 (1. zmiana); sobota 1.03 wolna, bez godzin i początku pracy
            Assert.Equal(21, h.Count(w => w.godzNomin == 8m && w.planRozpPracy == w.dataDD.Value.AddHours(7) && w.rodzajDnia == "R"));
            Assert.Equal(("W", 0m, (DateTime?)null), (h[0].rodzajDnia, h[0].godzNomin, h[0].planRozpPracy));
            // Ponowne generowanie zostawia istniejący harmonogram
            Cntrl().KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            Assert.Equal(31, Harmonogram().Length);
        }

        [Fact]
        public void HarmonogramBezKalendarzaUmowyToBlad()
        {
            Sql("delete from KPKHP where NrEwid=@0", NrEwid, DbType.Int32, 4);
            var ex = Assert.Throws<ApplicationException>(() => Cntrl().KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3));
            Assert.StartsWith("Brak kalendarza umowy UP/6501 na dzień", ex.Message);
            Assert.Empty(Harmonogram());
        }

        [Fact]
        public void EwidencjaCzasuPracyZHarmonogramu()
        {
            Cntrl().KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            Cntrl().KPEKP_CZEWID_Generuj(Umowa, Od, Do, null, null);
            var e = Ewidencja();
            // Dzień roboczy: 8 godzin podstawowych 7:00-15:00, bez godzin nocnych, zapis z harmonogramu
            Assert.Equal(21, e.Length);
            Assert.All(e, r => Assert.Equal((8m, 7m, 15m, 0m, "P", "H"),
                (r.KPCzPEwidGodzPracy, r.KPCzPEwidGodzRozp, r.KPCzPEwidGodzZak, r.KPCzPEwidGodzNocne, r.KPCzPEwidRodzGodz, r.KPCzPEwidTypZapisu)));
            Assert.Equal(new DateTime(2031, 3, 3), e[0].KPCzPEwidDataDD);
            // Dni z wpisami nie dostają drugiego
            Cntrl().KPEKP_CZEWID_Generuj(Umowa, Od, Do, null, null);
            Assert.Equal(21, Ewidencja().Length);
            // Wskaźniki: norma marca 21 dni / 168 godzin, tyle samo w harmonogramie i w karcie
            var ds = new DSHarmonogramy();
            Cntrl().DajHarmonogramDlaUmowyMiesiaca(ds.KPHarmCzP, Umowa, new Typy.RokMiesiac(2031, 3));
            Cntrl().DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, Umowa, new Typy.RokMiesiac(2031, 3));
            foreach (var w in new[] { Cntrl().DajWskaznikiDlaHarmonogramu(ds.KPHarmCzP, Umowa, new Typy.RokMiesiac(2031, 3)),
                Cntrl().DajWskaznikiDlaKartyCzasuPracy(ds.KPCzPEwid, Umowa, new Typy.RokMiesiac(2031, 3)) })
                Assert.Equal((21, TimeSpan.FromHours(168), 21, TimeSpan.FromHours(168)), (w.DniNorma, (TimeSpan)w.GodzNorma, w.DniPracy, (TimeSpan)w.GodzPracy));
        }

        [Fact]
        public void GodzinyNocneZmianyPrzez22()
        {
            var cntrl = Cntrl();
            // 18:00-2:00 obejmuje 4 godziny pory nocnej (22:00-6:00), zmiana dzienna żadnej
            Assert.Equal(TimeSpan.FromHours(4), (TimeSpan)cntrl.WyliczGodzinyNocne(Umowa, new DateTime(2031, 3, 5), new WymiarCzasuHMS(18, 0, 0), new WymiarCzasuHMS(8, 0, 0)));
            Assert.Equal(TimeSpan.Zero, (TimeSpan)cntrl.WyliczGodzinyNocne(Umowa, new DateTime(2031, 3, 5), new WymiarCzasuHMS(7, 0, 0), new WymiarCzasuHMS(8, 0, 0)));

            // Dzień harmonogramu przesunięty na 18:00 z poprawą karty pracy: ewidencja ma wpis do 2:00 następnego dnia z 4 godzinami nocnymi
            cntrl.KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            cntrl.KPEKP_CZEWID_Generuj(Umowa, Od, Do, null, null);
            var dzien = cntrl.DajWierszHarmonogramu(NrEwid, "1", NrUmowy, new DateTime(2031, 3, 5));
            dzien.planRozpPracy = new DateTime(2031, 3, 5, 18, 0, 0);
            dzien.nrZmiany = 2;
            cntrl.ZapiszZmianyHarmonogramu(dzien, false, true);
            var w = Ewidencja().Single(r => r.KPCzPEwidDataDD == new DateTime(2031, 3, 5));
            Assert.Equal((18m, new DateTime(2031, 3, 6, 2, 0, 0), 2m, 8m, 4m, 2), (w.KPCzPEwidGodzRozp, w.KPCzPEwidDataZak, w.KPCzPEwidGodzZak, w.KPCzPEwidGodzPracy, w.KPCzPEwidGodzNocne, w.KPCzPEwidNrZmiany));
            Assert.Equal(21, Ewidencja().Length);
        }

        [Fact]
        public void ZamkniecieKartyPracyMiesiacaZBilansem()
        {
            var cntrl = Cntrl();
            var rm = new Typy.RokMiesiac(2031, 3);
            cntrl.KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            cntrl.KPEKP_CZEWID_Generuj(Umowa, Od, Do, null, null);
            // 2 godziny nadliczbowe płatne 3.03 po zmianie, dopisane ręcznie
            cntrl.DopiszEwidencjeCzasuPracy(new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, podstDodat = 'P', dataDD = new DateTime(2031, 3, 3), rodzGodz = "N", typZapisu = 'R', przelicznik = 1m,
                dataRozp = new DateTime(2031, 3, 3, 15, 0, 0), godzRozp = 15m, dataZak = new DateTime(2031, 3, 3, 17, 0, 0), godzZak = 17m, godzPracy = 2m
            });
            // i 8 godzin podstawowych w wolną sobotę 8.03, ponad normę okresu rozliczeniowego (marzec)
            cntrl.DopiszEwidencjeCzasuPracy(new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, podstDodat = 'P', dataDD = new DateTime(2031, 3, 8), rodzGodz = "P", typZapisu = 'R', przelicznik = 1m,
                dataRozp = new DateTime(2031, 3, 8, 7, 0, 0), godzRozp = 7m, dataZak = new DateTime(2031, 3, 8, 15, 0, 0), godzZak = 15m, godzPracy = 8m
            });
            Assert.Equal(23, Ewidencja().Length);
            var dt = new DSHarmonogramy().KPCzEwidZamknij;
            var osoba = dt.NewKPCzEwidZamknijRow();
            osoba.NrEwid = NrEwid; osoba.TypUmowy = "1"; osoba.NrUmowy = NrUmowy; osoba.PodstDodat = "P"; osoba.NrKal = NrKal; osoba.Zamknac = true;
            dt.AddKPCzEwidZamknijRow(osoba);
            string wynik = string.Format("Norma {0:0.00}, praca {1:0.00}, nadliczbowe {2:0.00}", 168m, 176m, 10m);

            // Symulacja: bilans policzony (norma marca 21 x 8 godzin, praca podstawowa, nadliczbowe płatne 2 i ponad normę okresu 8), nic nie zapisane
            cntrl.KPEKP_CZEWID_Zamknij_ALG(dt, rm, true, null);
            Assert.Equal(wynik, osoba.Komunikat);
            Assert.Empty(Baza.PolDajDT_DA("select * from KPCzPBilans where NrEwid=@0", NrEwid, DbType.Int32, 4).Rows);
            Assert.True(cntrl.CzyEwidencjaCzasuPracyOtwartaWMiesiacu(Umowa, rm));

            // Zamknięcie: bilans miesiąca zapisany i zamknięty, karta miesiąca już nie jest otwarta
            cntrl.KPEKP_CZEWID_Zamknij_ALG(dt, rm, false, null);
            Assert.Equal("Zamknięto: " + wynik, osoba.Komunikat);
            var b = Baza.PolDajDT_DA("select GodzNom, GodzPracy, GodzNadl50, GodzNadl100, OkresR, Zamkniety from KPCzPBilans where NrEwid=@0", NrEwid, DbType.Int32, 4)
                .Rows.Cast<DataRow>().Single();
            Assert.Equal((168m, 176m, 2m, 8m, 3, true), (Convert.ToDecimal(b[0]), Convert.ToDecimal(b[1]), Convert.ToDecimal(b[2]), Convert.ToDecimal(b[3]), Convert.ToInt32(b[4]), (bool)b[5]));
            Assert.False(cntrl.CzyEwidencjaCzasuPracyOtwartaWMiesiacu(Umowa, rm));
        }

        [Fact]
        public void GodzinyNiedzielneIswiateczneOdGodzinyZParametrow()
        {
            // Doba niedzielna i świąteczna od 22:00 dnia poprzedniego przez 24 godziny; środa 5.03.2031 świętem
            Sql("insert into KPParNiedziela (OdDnia, DtPoczN, GodzPoczN, IloscGodzin) values ('2031-01-01', 6, 22, 24)");
            Sql("insert into XSwieta (Data, Nazwa) values ('2031-03-05', 'Święto testowe')");
            var cntrl = Cntrl();
            foreach (var dzien in new[] { new DateTime(2031, 3, 8), new DateTime(2031, 3, 4) })
            {
                // zmiana 18:00-2:00 przed niedzielą 9.03 i przed świętem: 4 godziny w dobie niedzielnej/świątecznej, wszystkie nocne
                var okres = new Typy.PrzedzialCzasu(dzien.AddHours(18), dzien.AddHours(26));
                WymiarCzasuHMS nocne = cntrl.WyliczGodzinyNocne(Umowa, okres);
                Assert.Equal(TimeSpan.FromHours(4), (TimeSpan)cntrl.WyliczGodzinySwiatINiedziel(NrKal, okres, false, nocne));
                Assert.Equal(TimeSpan.Zero, (TimeSpan)cntrl.WyliczGodzinySwiatINiedziel(NrKal, okres, true, nocne));
            }
            // dzienna zmiana w piątek 7.03 nie ma godzin niedzielnych; dzień bez godzin: święto S, niedziela N, sobota W
            var piatek = new Typy.PrzedzialCzasu(new DateTime(2031, 3, 7, 7, 0, 0), new DateTime(2031, 3, 7, 15, 0, 0));
            Assert.Equal(TimeSpan.Zero, (TimeSpan)cntrl.WyliczGodzinySwiatINiedziel(NrKal, piatek, false, new WymiarCzasuHMS(0, 0, 0)));
            Assert.Equal(new[] { "S", "N", "W", "R" }, new[] { new DateTime(2031, 3, 5), new DateTime(2031, 3, 9), new DateTime(2031, 3, 8) }
                .Select(d => cntrl.UstalRodzajDniaDlaHarmonogramow(0m, d)).Concat(new[] { cntrl.UstalRodzajDniaDlaHarmonogramow(8m, new DateTime(2031, 3, 5)) }));
        }

        [Fact]
        public void ZmianaIGodzinyPracyZHarmonogramuLubKalendarza()
        {
            var cntrl = Cntrl();
            var dzien = new DateTime(2031, 3, 5);
            char zmiana;
            Typy.PrzedzialCzasu czas;
            // bez harmonogramu: 1. zmiana kalendarza, 7:00-15:00
            cntrl.DajGodzineRozpIZakPracyZHarmLubKal(dzien, Umowa, out zmiana, out czas);
            Assert.Equal(('1', dzien.AddHours(7), dzien.AddHours(15)), (zmiana, czas.DataOd.Value, czas.DataDo.Value));
            // harmonogram przesunięty na 2. zmianę od 14:00: praca 14:00-22:00 jest z nim zgodna, 7:00-15:00 już nie
            cntrl.KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            var w = cntrl.DajWierszHarmonogramu(NrEwid, "1", NrUmowy, dzien);
            w.planRozpPracy = dzien.AddHours(14);
            w.nrZmiany = 2;
            cntrl.ZapiszZmianyHarmonogramu(w, false, false);
            Assert.True(cntrl.CzyOkresPracyINrZmianyZgodnyZHarmLubKal(new Typy.PrzedzialCzasu(dzien.AddHours(14), dzien.AddHours(22)), '2', dzien, Umowa));
            Assert.False(cntrl.CzyOkresPracyINrZmianyZgodnyZHarmLubKal(new Typy.PrzedzialCzasu(dzien.AddHours(7), dzien.AddHours(15)), '1', dzien, Umowa));
            Assert.Equal(2, cntrl.DajNrZmiany(Umowa, dzien));
            // zmiana według godziny rozpoczęcia: 1. od 7:00, 2. od 14:00, 3. od 22:00
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 9, 15, 23 }.Select(g => cntrl.DajNrZmiany(Umowa, dzien, new WymiarCzasuHMS(g, 0, 0))));
        }

        [Fact]
        public void ZamknietyHarmonogramNieDoGenerowaniaDoOtwarcia()
        {
            var cntrl = Cntrl();
            cntrl.KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3);
            var rm = new Typy.RokMiesiac(2031, 3);
            cntrl.ZamknijHarmonogramDlaOsob(new[] { Umowa }, rm);
            var ds = new DSHarmonogramy();
            cntrl.DajHarmonogramDlaUmowyMiesiaca(ds.KPHarmCzP, Umowa, rm);
            Assert.Equal(31, ds.KPHarmCzP.Count);
            Assert.False(cntrl.CzyMozliwaEdycjaHarmonogramu(ds.KPHarmCzP));
            var ex = Assert.Throws<ApplicationException>(() => cntrl.KPEKP_HARCZP_Generuj(NrEwid, "1", NrUmowy, 2031, 3));
            Assert.StartsWith("Harmonogram jest zamknięty w okresie", ex.Message);

            var osoby = new DSHarmonogramy().HarCzPOtwZamkMC;
            var o = osoby.NewHarCzPOtwZamkMCRow();
            o.NrEwid = NrEwid; o.TypUmowy = "1"; o.NrUmowy = NrUmowy;
            osoby.AddHarCzPOtwZamkMCRow(o);
            cntrl.OtworzHarmonogramDlaOsob(new[] { o }, rm);
            Assert.False(cntrl.CzyHarmonogramZamknietyWMiesiacu(Umowa, Od, Do));
            ds.KPHarmCzP.Clear();
            cntrl.DajHarmonogramDlaUmowyMiesiaca(ds.KPHarmCzP, Umowa, rm);
            Assert.True(cntrl.CzyMozliwaEdycjaHarmonogramu(ds.KPHarmCzP));
        }

        [Fact]
        public void WydrukEwidencjiDniaZDwiemaAbsencjamiBezWpisu()
        {
            // środa 5.03 bez wpisu w ewidencji, z dwiema absencjami od tego dnia: każda w swoim wierszu z rodzajem dnia z kalendarza
            Sql("insert into KPAbsenc (TypUmowy, NrEwid, NrAbsencji, NrUmowy, PodstDodat, KodAbsencji, DataOd, DataDo, GodzRobocze) values " +
                "('1', @0, 1, @1, 'P', 'AB1', '2031-03-05', '2031-03-05', 3), ('1', @0, 2, @1, 'P', 'AB2', '2031-03-05', '2031-03-05', 5)",
                NrEwid, DbType.Int32, 4, NrUmowy, DbType.AnsiString, 20);
            var ds = new DSHarmonogramy();
            KPCzPEwidWydrukDanePracy[] wydruk = Cntrl().DajDaneDoWydrukuKPCzPEwid(Umowa, new Typy.RokMiesiac(2031, 3), ds.KPCzPEwid);
            Assert.Equal(33, wydruk.Length);
            Assert.Equal(new[] { "AB1 R 3", "AB2 R 5" }, wydruk.Where(w => w.CzasAbsencji.HasValue && w.DataDD == new DateTime(2031, 3, 5))
                .Select(w => w.KodGodzin + " " + w.RodzajDnia + " " + w.CzasAbsencji.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void PodzialWpisuEwidencjiZGodzinamiNocnymi()
        {
            var cntrl = Cntrl();
            var wpis = new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = NrUmowy, podstDodat = 'P', dataDD = new DateTime(2031, 3, 5), rodzGodz = "P", typZapisu = 'R', przelicznik = 1m,
                dataRozp = new DateTime(2031, 3, 5, 18, 0, 0), godzRozp = 18m, dataZak = new DateTime(2031, 3, 6, 2, 0, 0), godzZak = 2m, godzPracy = 8m, godzNocne = 4m
            };
            // zostaje 18:00-21:00 bez godzin nocnych, reszta 21:00-2:00 z 4 godzinami nocnymi
            KPCzPEwid reszta = cntrl.PodzielKPCzPEwid(wpis, new WymiarCzasuHMS(3, 0, 0));
            Assert.Equal((new DateTime(2031, 3, 5, 21, 0, 0), 21m, 3m, 0m), (wpis.dataZak.Value, wpis.godzZak.Value, wpis.godzPracy.Value, wpis.godzNocne.Value));
            Assert.Equal((new DateTime(2031, 3, 5, 21, 0, 0), new DateTime(2031, 3, 6, 2, 0, 0), 5m, 4m, (int?)null),
                (reszta.dataRozp.Value, reszta.dataZak.Value, reszta.godzPracy.Value, reszta.godzNocne.Value, reszta.lpZapisu));
        }
    }
}
