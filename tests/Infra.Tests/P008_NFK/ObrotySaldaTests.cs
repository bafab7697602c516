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
            // plan kont zestawień jest w pamięci procesu przez minutę od ostatniego użycia: bez kont testowych, gdy inny test go wczytał
            foreach (var klucz in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(x => x.StartsWith("CntrlObrotySalda|")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(klucz);
        }

        /// <summary>Zaksięgowany dowód rejestru PK01 z jednym dekretem, wypełniony jak dowód wprowadzony w programie</summary>
        void Dowod(int mies, string nr, string wn, string ma, decimal kwota)
        {
            DateTime data = new DateTime(rok, Math.Max(mies, 1), 10);
            object[] k = { okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length, data, DbType.DateTime, 8,
                wn, DbType.AnsiString, 4, ma, DbType.AnsiString, 4, kwota, DbType.Decimal, 9, ++lp, DbType.Int32, 4 };
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, SyDanych, SyRejestru, SyDokumentu, DowodStatus, DowodLpDz, DowodLpDzKolWpr, DowodDtSporzadzenia," +
                " DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, OperZatwierdzajacy," +
                " DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, Korekta, BzBo, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, 'NFK', 'PK01', 'PK', 'BK', @8, @8, @4, @4, @4, 'Dowód testowy', '', @7, @7, 'ADMIN', @4, 'ADMIN', @4, 'ADMIN', @4, false, '', false, false, 'ADMIN', @4)", k);
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, NrKsef, DekretDokDtWys, DekretTresc, DekretOpis," +
                " KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, @1, @2, @3, 1, 1, 1, @8, @3, '', @4, 'Dekret testowy', '', @5, @7, @6, @7)", k);
        }

        int lp;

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
        /// <summary>
        /// "Dziennik raporty: FKEWDziennik-01": dziennik dekretów okresu z dekretami dowodów testowych (kolumny wzorca
        /// DZ-DEKRETY: nr dowodu, konto i kwota Wn, konto i kwota Ma); wydruk dziennika pokazuje te same dekrety
        /// </summary>
        [Fact]
        public void DziennikDekretowIWydruk()
        {
            Infra.NFK.Dzienniki.DSDzienniki ds = null;
            string[] naWydruku = null;
            Srodowisko.Uruchom("Dziennik raporty: FKEWDziennik-01", f =>
            {
                Okna.K<Button>(f, "btnPokaz").PerformClick();
                ds = ((Infra.NFK.Dzienniki.UCGridDzienniki)Okna.K<Control>(f, "dgDekrety")).DataSet;
                Okna.K<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            }, wydruk =>
            {
                var g = Okna.K<DataGridView>(wydruk, "grid");
                naWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r.Table.Columns.Contains("DowodNr") && r["DowodNr"].ToString().StartsWith("TOBR/")).Select(r => r["DowodNr"].ToString()).ToArray();
                wydruk.Close();
            });
            Func<object, string> pierwszaLinia = w => w.ToString().Split('\n')[0].Trim();
            var dekrety = ds.Dekrety.Select("CustPoziomSumy = 0 AND DowodNr LIKE 'TOBR/%'", "Mies")
                .Select(r => r["c2"] + "|" + pierwszaLinia(r["c5"]) + "|" + ((decimal)r["c6"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "|" +
                    pierwszaLinia(r["c7"]) + "|" + ((decimal)r["c8"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(new[] { "TOBR/BO|T801|1000.00|T802|1000.00", "TOBR/10|T801|200.00|T802|200.00", "TOBR/11|T802|50.00|T801|50.00" }, dekrety);
            Assert.Equal(new[] { "TOBR/BO", "TOBR/10", "TOBR/11" }, naWydruku);
        }
    }
}
