using System;
using System.Data;
using Infra.Bazy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>
    /// Dane harmonogramów i ewidencji czasu pracy (006), przez IDaneHarmonogramy tak, jak bierze je logika
    /// (IoC.DajObiekt): dzień harmonogramu zapisany i odczytany, zamknięcie miesiąca, zapisy ewidencji i ich
    /// nakładanie się, sumy godzin GG.MM
    /// </summary>
    public class DaneHarmonogramowTests : IDisposable
    {
        const int NrEwid = 9421;
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly UmowaIdentyfikator umowa = new UmowaIdentyfikator(NrEwid, '1', "HRM/1");
        readonly RokMiesiac miesiac = new RokMiesiac(DateTime.Today.Year, 3);

        public DaneHarmonogramowTests()
        {
            Usun();
        }

        void Usun()
        {
            baza.PolBezW("delete from KPHarmCzP where NrEwid=@0", NrEwid, DbType.Int32, 4);
            baza.PolBezW("delete from KPCzPEwid where NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        public void Dispose() => Usun();

        KPCzPEwid Zapis(int lp, int odGodz, int odMin, int doGodz, decimal godzPracy)
        {
            DateTime dzien = miesiac.PoczatekMiesiaca.AddDays(2);
            return new KPCzPEwid
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = "HRM/1", lpZapisu = lp, podstDodat = 'P', dataDD = dzien, rodzajDnia = "R",
                kodGodzin = "GP", rodzGodz = RodzajGodzinPracyEnum.Podstawowe.DajKod(), dataRozp = dzien.AddHours(odGodz).AddMinutes(odMin), dataZak = dzien.AddHours(doGodz),
                godzPracy = godzPracy, przelicznik = 1m, typZapisu = 'R'
            };
        }

        [Fact]
        public void DzienHarmonogramuZapisanyOdczytanyIZamknietyWMiesiacu()
        {
            IDaneHarmonogramy dane = IoC.DajObiekt<IDaneHarmonogramy>();
            DateTime dzien = miesiac.PoczatekMiesiaca.AddDays(4);
            dane.DopiszHarmonogram(new KPHarmCzP
            {
                nrEwid = NrEwid, typUmowy = '1', nrUmowy = "HRM/1", dataDD = dzien, podstDodat = 'P', nrKal = 1, okresR = 1, rodzajDnia = "R", nrZmiany = 1,
                planRozpPracy = dzien.AddHours(7), godzNomin = 7.30m
            });

            KPHarmCzP h = dane.DajWierszHarmonogramu(NrEwid, "1", "HRM/1", dzien);
            Assert.Equal(7.30m, h.godzNomin);
            Assert.Equal(dzien.AddHours(7), h.planRozpPracy);
            Assert.Equal("R", dane.DajRodzajDniaZHarm(umowa, dzien));
            DSHarmonogramy ds = new DSHarmonogramy();
            dane.DajHarmonogramyUmowyZData(ds.KPHarmCzP, umowa, miesiac);
            Assert.Equal(dzien, Assert.Single(ds.KPHarmCzP).DataDD);
            Assert.True(dane.CzyIstniejeHarmonogramDlaKal(umowa, miesiac, null));
            Assert.False(dane.CzyIstniejeHarmonogramDlaKal(umowa, miesiac, 2));

            Assert.False(dane.CzyHarmonogramZamknietyWMiesiacu(umowa, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca));
            dane.ZamknijHarmonogram("1", NrEwid, "HRM/1", miesiac.Rok, miesiac.Miesiac);
            Assert.True(dane.CzyHarmonogramZamknietyWMiesiacu(umowa, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca));
            dane.OtworzHarmonogram("1", NrEwid, "HRM/1", miesiac.Rok, miesiac.Miesiac);
            Assert.False(dane.CzyHarmonogramZamknietyWMiesiacu(umowa, miesiac.PoczatekMiesiaca, miesiac.KoniecMiesiaca));
        }

        [Fact]
        public void ZapisyEwidencjiNakladanieSieISumaGodzin()
        {
            IDaneHarmonogramy dane = IoC.DajObiekt<IDaneHarmonogramy>();
            Assert.Equal(1, dane.DajKolejnyLPZapisuCzPEwid(umowa));
            dane.DopiszEwidencjeCzasuPracy(Zapis(1, 8, 0, 16, 7.30m));
            dane.DopiszEwidencjeCzasuPracy(Zapis(2, 18, 15, 20, 1.45m));
            Assert.Equal(3, dane.DajKolejnyLPZapisuCzPEwid(umowa));
            DateTime dzien = miesiac.PoczatekMiesiaca.AddDays(2);

            PrzedzialCzasu kolizja = dane.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(15), dzien.AddHours(17)), null);
            Assert.Equal(dzien.AddHours(8), kolizja.DataOd);
            Assert.Equal(dzien.AddHours(16), kolizja.DataDo);
            // zapis edytowany nie koliduje sam ze sobą; stykające się końce nie kolidują
            Assert.Null(dane.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(15), dzien.AddHours(17)), 1));
            Assert.Null(dane.DajOkresNakladajasySieEwidencjiCzasuPracy(umowa, new PrzedzialCzasu(dzien.AddHours(16), dzien.AddHours(18)), null));

            // 7.30 + 1.45 (GG.MM) to 9 godzin 15 minut
            WymiarCzasuHMS suma = dane.DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowa, miesiac.JakoPrzedzialCzasu(), RodzajGodzinPracyEnum.Podstawowe);
            Assert.Equal(9.15m, suma.InfraSqlHM);
            Assert.Equal(new WymiarCzasuHMS(20, 0, 0).InfraSqlHM, dane.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowa, dzien).Value.InfraSqlHM);
            Assert.Null(dane.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowa, dzien.AddDays(1)));

            DSHarmonogramy ds = new DSHarmonogramy();
            dane.DajDaneEwidencjaCzasuPracy(ds.KPCzPEwid, umowa, miesiac);
            Assert.Equal(2, ds.KPCzPEwid.Count);
            Assert.Equal(dzien, ds.KPCzPEwid[0].KPCzPEwidDataDD);
            Assert.Equal(7.30m, ds.KPCzPEwid[0].KPCzPEwidGodzPracy);

            dane.UsunEwidencjeCzasuPracy(umowa, 1);
            Assert.Null(dane.DajWierszKPCzPEwid(umowa, 1));
            Assert.Equal(1.45m, dane.DajWierszKPCzPEwid(umowa, 2).godzPracy);
        }
    }
}
