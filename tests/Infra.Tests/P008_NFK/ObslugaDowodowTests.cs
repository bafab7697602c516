using System;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.XInfra.KontrolkaKonto;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>FK Obsługa dowodów z menu: nowy dowód rejestru PK01 z dekretem, zapis, wykaz dowodów operatora, usunięcie</summary>
    public class ObslugaDowodowTests
    {
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        static void Klik(Control f, string przycisk) => ((Button)f.Controls.Find(przycisk, true).First()).PerformClick();

        static void Dekret(FrmDekrety d, string kontoWN, string kontoMA, decimal kwota)
        {
            foreach (var (nazwa, konto) in new[] { ("txtKontoWN", kontoWN), ("txtKontoMA", kontoMA) })
            {
                var k = Okna.K<KontrolkaKonto>(d, nazwa);
                k.ZdarzenieTextChanged = true;
                k.Konto = konto;
            }
            Okna.K<Infra.Formy.InfraC1Combo>(d, "cmbDekretDokNr").Text = "RW 1";
            Okna.K<Infra.Formy.InfraDateEdit>(d, "dtpDataDok").Value = DateTime.Today;
            Okna.K<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value = kwota;
            Okna.K<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMA").Value = kwota;
            Klik(d, "btnOK");
            if (d.Visible) { d.BeginInvoke((Action)(() => Klik(d, "btnAnuluj"))); throw new InvalidOperationException("dekret nie zapisany"); }
        }

        /// <summary>
        /// Okno funkcji osadza listy dowodów (własne widoczne): każde widoczne okno dostaje ten sam krok, który wybiera
        /// działanie po typie okna
        /// </summary>
        [Fact]
        public void NowyDowodZDekretem()
        {
            string nr = null;
            int oknaDowodu = 0;
            bool naLiscie = false, glowne = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        // okno funkcji (widoczne razem z listą) dostaje swój krok, zanim lista otworzy kolejne okna
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Klik(lista, "btnDowodDopisz");
                        naLiscie = Okna.K<C1.Win.C1FlexGrid.C1FlexGrid>(lista, "dgDowody").Rows.Cast<C1.Win.C1FlexGrid.Row>()
                            .Any(w => w.DataSource is System.Data.DataRowView r && r["DowodNr"].ToString() == nr);
                        Klik(lista, "btnDowodKoniec");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.K<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.K<TextBox>(d, "txtDowodNr").Text;
                        Assert.StartsWith("PK01-", nr);
                        Okna.K<TextBox>(d, "txtTresc").Text = "Zużycie materiałów";
                        Klik(d, "btnDekretDopisz");
                        Assert.Contains("123", Okna.K<Label>(d, "lblObroty").Text);
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d:
                        Dekret(d, "401", "130", 123.45m);
                        break;
                    default:
                        throw new InvalidOperationException("Nieoczekiwane okno " + f.GetType().Name + ": " + Okna.Tekst(f));
                }
            };
            Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 5).ToArray()));
            Assert.NotNull(nr);
            Assert.Equal(1, Ile("select count(*) from FKDowNag where DowodNr='" + nr + "' and SyRejestru='PK01' and DowodObWN=123.45 and DowodObMA=123.45 and DowodStatus<>'N'"));
            Assert.Equal(1, Ile("select count(*) from FKDekrety where DowodNr='" + nr + "' and KontoWN='401' and KontoMA='130' and DekretKwotaWN=123.45"));
            Assert.True(naLiscie, "dowód na liście dowodów operatora");
        }
    }
}
