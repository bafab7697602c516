using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Zestawienia obrotów i sald (plan kont) i dzienniki na dowodach testowych: konta T801 i T802 (bilansowe, saldo po stronie wg znaku),
    /// bilans otwarcia 1000 (Wn T801 / Ma T802), w październiku 200 (Wn T801 / Ma T802), w listopadzie 50 (Wn T802 / Ma T801)
    /// </summary>
    public class ObrotySaldaTests : IDisposable
    {
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();
        readonly short rok;

        public ObrotySaldaTests()
        {
            rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=12", okres.okresO, DbType.Int16, 2);
            Dispose();
            foreach (var k in new[] { new[] { "T801", "Konto testowe Wn" }, new[] { "T802", "Konto testowe Ma" } })
                baza.PolBezW("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt) values (@0, @1, @2, 0, 'B', 'WM', true, false, 0)",
                    okres.okresO, DbType.Int16, 2, k[0], DbType.AnsiString, 4, k[1], DbType.AnsiString, k[1].Length);
            Dowod(0, "TOBR/BO", "T801", "T802", 1000m);
            Dowod(10, "TOBR/10", "T801", "T802", 200m);
            Dowod(11, "TOBR/11", "T802", "T801", 50m);
        }

        void Dowod(int mies, string nr, string wn, string ma, decimal kwota)
        {
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, SyRejestru, DowodStatus, DowodDtSporzadzenia, DowodDtKsiegowania) values (@0, @1, @2, @3, 'PK01', 'BK', @4, @4)",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length,
                new DateTime(rok, Math.Max(mies, 1), 10), DbType.DateTime, 8);
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretTresc, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, @1, @2, @3, 1, 1, 'Test', @4, @6, @5, @6)",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length,
                wn, DbType.AnsiString, 4, ma, DbType.AnsiString, 4, kwota, DbType.Decimal, 9);
        }

        public void Dispose()
        {
            object[] k = { okres.okresO, DbType.Int16, 2 };
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr like 'TOBR/%'", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr like 'TOBR/%'", k);
            baza.PolBezW("delete from XTPKOpis where OkresO=@0 and Konto like 'T80%'", k);
        }

        static string Kwoty(KontaDoZestObrotySalda k) =>
            k.KontoTPK + ":" + string.Join(";", k.Kwoty.OrderBy(x => x.NrKolWiersza).Select(x => x.KwotaZest1.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));

        /// <summary>
        /// "Plan kont - obroty i salda" za listopad wg wzorca FK-OBR-01: BO Wn/Ma, obroty miesiąca Wn/Ma, obroty narastająco
        /// bez BO Wn/Ma, saldo narastająco z BO Wn/Ma, każda kwota z dowodów testowych
        /// </summary>
        [Fact]
        public void ObrotyISaldaMiesiacaWgWzorca()
        {
            KontaDoZestObrotySalda[] dane = null;
            Srodowisko.Uruchom("Plan kont - obroty i salda", f =>
            {
                var wzorce = Okna.K<ComboBox>(f, "cmbWzorzecPrezentacji");
                wzorce.SelectedItem = wzorce.Items.Cast<Infra.Typy.KodOpis>().Single(w => w.Kod == "G|FK-OBR-01");
                var miesiace = Okna.K<ComboBox>(f, "cmbOkresMiesiac");
                miesiace.SelectedItem = miesiace.Items.Cast<Infra.Typy.RokMiesiac>().Single(m => m.Rok == rok && m.Miesiac == 11);
                Okna.K<Button>(f, "btnPokaz").PerformClick();
                dane = ((FrmObrotySalda)f).Dane;
                f.Close();
            });
            Assert.Equal(new[] { "T801:1000.00;0.00;0.00;50.00;200.00;50.00;1150.00;0.00", "T802:0.00;1000.00;50.00;0.00;50.00;200.00;0.00;1150.00" },
                dane.Where(k => k.KontoTPK.StartsWith("T80")).OrderBy(k => k.KontoTPK).Select(Kwoty).ToArray());
        }
    }
}
