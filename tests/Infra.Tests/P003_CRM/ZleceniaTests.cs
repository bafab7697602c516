using System.Linq;
using System.Windows.Forms;
using CRM;
using Infra.Formy;
using Xunit;

namespace Infra.Tests.P003
{
    /// <summary>Zamówienia i zlecenia klientów CRM (003)</summary>
    public class ZleceniaTests
    {
        static string Str(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql, p);
        static InfraForm5Buttons Przyciski(Form f) => Okna.K<InfraForm5Buttons>(f, "infraForm5Buttons1");

        [Fact]
        public void ZamowienieKlientaJestDopisywane()
        {
            Srodowisko.Uruchom("CRM: Zamówienia kontrahentów", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.K<ComboBox>(dm, "cbSySlow").SelectedValue = "KO";
                Okna.K<InfraKthCombo>(dm, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.K<InfraTextBox>(dm, "txtNrZamowKth").Text = "ZK/7";
                dm.Controls.Find("btnOk", true).OfType<Button>().First(b => b.Parent.Name == "panel1").PerformClick();
            });
            Assert.Equal("0000001", Str("select SyKth from CRMZamow where NrZamowKth = 'ZK/7'"));
        }

        [Fact]
        public void ZlecenieZPozycjaJestDopisywaneZHistoria()
        {
            string nr = null;
            Srodowisko.Uruchom("CRM: Zlecenia", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.K<ComboBox>(dm, "cbGrupa").SelectedValue = "ROLETY";
                Okna.K<ComboBox>(dm, "cbSySlow").SelectedValue = "KO";
                Okna.K<InfraKthCombo>(dm, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.K<ComboBox>(dm, "cbStatus").SelectedValue = "NOWE";
                Okna.K<TextBox>(dm, "txtSymbolZaplaty").Text = "P";
                Okna.K<Button>(dm, "btnDodajPoz").PerformClick();
                nr = dm.Text.Split(' ')[1];
                Okna.K<Button>(dm, "btnZapisz").PerformClick();
            }, poz =>
            {
                Okna.K<ComboBox>(poz, "cbProdukt").SelectedValue = "R1";
                Okna.K<NumericUpDown>(poz, "nudCena").Value = 120;
                Okna.K<Button>(poz, "btnOK").PerformClick();
            });
            Assert.Equal("0000001", Str("select PlatnikSyKth from CRMZlecNag where NrZlec = @0", nr, System.Data.DbType.AnsiString, nr.Length));
            Assert.Equal("R1", Str("select KodProduktu from CRMZlecPoz where NrZlec = @0 and Lp = 1", nr, System.Data.DbType.AnsiString, nr.Length));
            Assert.Contains("Nowe", Str("select Opis from CRMZlecHistoria where NrZlec = @0", nr, System.Data.DbType.AnsiString, nr.Length));
        }

        [Fact]
        public void ZlecenieBezPlatnikaNieJestZapisywane()
        {
            Srodowisko.Uruchom("CRM: Zlecenia", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                Okna.K<ComboBox>(dm, "cbGrupa").SelectedValue = "ROLETY";
                Okna.K<Button>(dm, "btnZapisz").PerformClick();
                dm.Close();
            }, Okna.Odpowiedz(DialogResult.OK));
            Assert.Null(Str("select NrZlec from CRMZlecNag where KodGrupyProduktow = 'ROLETY' and PlatnikSyKth is null"));
        }
    }
}
