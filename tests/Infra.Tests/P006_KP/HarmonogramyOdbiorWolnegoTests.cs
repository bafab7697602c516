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
    /// Odbiór czasu wolnego za godziny nadliczbowe z ewidencji czasu pracy i jego odwołanie (CntrlHarmonogramy) na
    /// umowie osoby 6421 z roku 2032
    /// </summary>
    public class HarmonogramyOdbiorWolnegoTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        const int NrEwid = 6421, Rok = 2032;
        static readonly UmowaIdentyfikator Umowa = new UmowaIdentyfikator(NrEwid, '1', "UP/6421");

        static CntrlHarmonogramy Cntrl() => new CntrlHarmonogramy(Srodowisko.Upr, XOkresy.DajXOkres(1));

        static void Czysc()
        {
            foreach (var t in new[] { "KPCzPOdbiorWolnego", "KPCzPEwid" })
                Baza.PolBezW("delete from " + t + " where NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        /// <summary>Zapis ewidencji: 4 godziny nadliczbowe do odbioru w czasie wolnym 10.03.2032 16:00-20:00</summary>
        static KPCzPEwid Nadgodziny()
        {
            var dane = IoC.DajObiekt<IDaneHarmonogramy>();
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
                Assert.True(c.CzyDostepyOdbiorWolnego(Umowa, Rok));
                Assert.False(c.CzyDostepeOdwolanieWolnego(Umowa, Rok));
                Assert.Equal(4.00m, c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c)).GodzDoOdbioru.InfraSqlHM);

                // z decyzji pracodawcy 1,5 godziny wolnego za godzinę: 3 godziny wolnego rozliczają 2 nadgodziny
                WymiarCzasuHMS pozostalo = c.KPCZPOdbiorWolnego(new WymiarCzasuHMS(3, 0, 0), new DateTime(Rok, 3, 20), null, nadgodziny, 1.5m, true);
                Assert.Equal(2.00m, pozostalo.InfraSqlHM);
                WskaznikiOdbioruWolnego w = c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c));
                Assert.Equal(new[] { 4.00m, 2.00m, 2.00m }, new[] { w.GodzNadliczbowe.InfraSqlHM, w.GodzOdebrane.InfraSqlHM, w.GodzDoOdbioru.InfraSqlHM });
                Assert.True(c.CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(Umowa, nadgodziny.lpZapisu.Value));

                // na wniosek pracownika (1:1) nie można odebrać więcej niż pozostałe 2 godziny
                Assert.Throws<ApplicationException>(() => c.KPCZPOdbiorWolnego(new WymiarCzasuHMS(2, 30, 0), new DateTime(Rok, 3, 21), null, nadgodziny, 1m, false));

                var doOdwolania = new DSHarmonogramy().KPCzPOdwolajWolne;
                c.DajDaneCzPOdwolajWolne(doOdwolania, Umowa, Rok);
                Assert.Equal(new[] { 3.00m }, doOdwolania.Select(r => r.CzasWolny).ToArray());
                KPCzPOdbiorWolnego odbior = c.DajWierszKPCzPOdbiorWolnego(NrEwid, doOdwolania[0].LpPoz);
                Assert.True(c.OdwolajWolne(odbior));
                Assert.False(c.OdwolajWolne(odbior));

                Assert.Equal(4.00m, c.DajWskaznikiDoOdbioruWolnego(DoOdbioru(c)).GodzDoOdbioru.InfraSqlHM);
                Assert.False(c.CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(Umowa, nadgodziny.lpZapisu.Value));
            }
            finally
            {
                Czysc();
            }
        }
    }
}
