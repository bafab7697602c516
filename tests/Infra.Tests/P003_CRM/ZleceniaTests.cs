/*
 * Tests customer orders and work orders in CRM windows. One test adds an order with a work order
 * and a position and checks the gross value shown. Others add a work order with its history,
 * refuse a work order without payer, and switch an order's recipient back to the ordering
 * contractor. The work order number is read from its dialog title and then used in parameterized
 * queries.
 */
using System;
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
        static InfraForm5Buttons Przyciski(Form f) => Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1");

        [Fact]
        public void ZamowienieKlientaJestDopisywaneZeZleceniemZWartosciaPozycji()
        {
            // nr is filled by the work-order handler. That handler runs during the BtnDopisz click
            // below, so nr is already set when the grid is searched.
            string nr = null, jezyki = null, wartosc = null;
            Srodowisko.Uruchom("CRM: Zamówienia kontrahentów", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                f.Close();
            }, dm =>
            {
                ComboBox cbJezyki = Okna.Kontrolka<ComboBox>(dm, "cbJezyki");
                // The texts of all language items are joined with commas. The test expects exactly
                // "angielski,polski".
                jezyki = string.Join(",", cbJezyki.Items.Cast<object>().Select(cbJezyki.GetItemText));
                Okna.Kontrolka<ComboBox>(dm, "cbSySlow").SelectedValue = "KO";
                Okna.Kontrolka<InfraKthCombo>(dm, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.Kontrolka<InfraTextBox>(dm, "txtNrZamowKth").Text = "ZK/7";
                InfraForm4Buttons zlecenia = Okna.Kontrolka<InfraForm4Buttons>(dm, "infraForm4Buttons1");
                zlecenia.BtnDopisz.PerformClick();
                // zlecenie na liście zamówienia z wartością jego pozycji; "Edytuj zlecenie" zmienia jego status
                InfraFlexGrid dg = Okna.Kontrolka<InfraFlexGrid>(dm, "dgMain");
                // Single fails unless the new work order appears exactly once in the order's list.
                int w = Enumerable.Range(dg.Rows.Fixed, dg.Rows.Count - dg.Rows.Fixed).Single(r => dg.GetDataDisplay(r, "NrZlec") == nr);
                wartosc = dg.GetDataDisplay(w, "WartoscZlec");
                // Making the row current is what lets BtnZmien open the edit dialog for this work
                // order.
                P008.RozrachunkiTests.Kliknij(dg, w, "NrZlec");
                zlecenia.BtnZmien.PerformClick();
                // The window has more than one btnOk. Only the one placed in panel1 confirms the
                // order.
                dm.Controls.Find("btnOk", true).OfType<Button>().First(b => b.Parent.Name == "panel1").PerformClick();
            }, zl =>
            {
                Okna.Kontrolka<ComboBox>(zl, "cbGrupa").SelectedValue = "ROLETY";
                Okna.Kontrolka<ComboBox>(zl, "cbSySlow").SelectedValue = "KO";
                Okna.Kontrolka<InfraKthCombo>(zl, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.Kontrolka<ComboBox>(zl, "cbStatus").SelectedValue = "NOWE";
                Okna.Kontrolka<Button>(zl, "btnDodajPoz").PerformClick();
                // Relies on the title's second space-separated word being the work order number.
                nr = zl.Text.Split(' ')[1];
                Okna.Kontrolka<Button>(zl, "btnZapisz").PerformClick();
            }, poz =>
            {
                Okna.Kontrolka<ComboBox>(poz, "cbProdukt").SelectedValue = "R1";
                Okna.Kontrolka<NumericUpDown>(poz, "nudIlosc").Value = 3;
                Okna.Kontrolka<NumericUpDown>(poz, "nudCena").Value = 315.21m;
                Okna.Kontrolka<Button>(poz, "btnOK").PerformClick();
            }, edycja =>
            {
                Okna.Kontrolka<ComboBox>(edycja, "cbStatus").SelectedValue = "GOTOWE";
                Okna.Kontrolka<Button>(edycja, "btnZapisz").PerformClick();
            });
            Assert.Equal("0000001", Str("select SyKth from CRMZamow where NrZamowKth = 'ZK/7'"));
            Assert.Equal("angielski,polski", jezyki);
            // 3 × 315,21 = 945,63 netto, z VAT 23% (217,49) 1 163,12 brutto
            Assert.Equal("1163,1200", wartosc);
            Assert.Equal("GOTOWE", Str("select StatusRealizacji from CRMZlecNag where NrZlec = @0", nr, System.Data.DbType.AnsiString, nr.Length));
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
                Okna.Kontrolka<ComboBox>(dm, "cbGrupa").SelectedValue = "ROLETY";
                Okna.Kontrolka<ComboBox>(dm, "cbSySlow").SelectedValue = "KO";
                Okna.Kontrolka<InfraKthCombo>(dm, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.Kontrolka<ComboBox>(dm, "cbStatus").SelectedValue = "NOWE";
                Okna.Kontrolka<TextBox>(dm, "txtSymbolZaplaty").Text = "P";
                Okna.Kontrolka<Button>(dm, "btnDodajPoz").PerformClick();
                nr = dm.Text.Split(' ')[1];
                Okna.Kontrolka<Button>(dm, "btnZapisz").PerformClick();
            }, poz =>
            {
                Okna.Kontrolka<ComboBox>(poz, "cbProdukt").SelectedValue = "R1";
                Okna.Kontrolka<NumericUpDown>(poz, "nudCena").Value = 120;
                Okna.Kontrolka<Button>(poz, "btnOK").PerformClick();
            });
            Assert.Equal("0000001", Str("select PlatnikSyKth from CRMZlecNag where NrZlec = @0", nr, System.Data.DbType.AnsiString, nr.Length));
            Assert.Equal("R1", Str("select KodProduktu from CRMZlecPoz where NrZlec = @0 and Lp = 1", nr, System.Data.DbType.AnsiString, nr.Length));
            // The history entry written on save must mention the NOWE status as "Nowe".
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
                Okna.Kontrolka<ComboBox>(dm, "cbGrupa").SelectedValue = "ROLETY";
                // Saving without a payer brings a message, answered with OK, and the dialog is
                // then closed.
                Okna.Kontrolka<Button>(dm, "btnZapisz").PerformClick();
                dm.Close();
            }, Okna.Odpowiedz(DialogResult.OK));
            // No ROLETY work order without payer may exist afterwards.
            Assert.Null(Str("select NrZlec from CRMZlecNag where KodGrupyProduktow = 'ROLETY' and PlatnikSyKth is null"));
        }

        [Fact]
        public void ZamowienieZmienioneNaKlientaOdbiorceNieMaInnegoOdbiorcy()
        {
            // A null in either column makes the || concatenation null. That is how the last check
            // detects that no other recipient is stored.
            const string odb = "select OdbiorcaSySlow || '/' || OdbiorcaSyKth from CRMZamow where NrZamowKth = 'ZK/8'";
            Action<Form> ok = dm => dm.Controls.Find("btnOk", true).OfType<Button>().First(b => b.Parent.Name == "panel1").PerformClick();
            Srodowisko.Uruchom("CRM: Zamówienia kontrahentów", f =>
            {
                Przyciski(f).BtnDopisz.PerformClick();
                // The order is saved with "other recipient" KO/0000001. Reopening and confirming
                // keeps it. Switching to the ordering contractor clears it.
                Assert.Equal("KO/0000001", Str(odb));
                Przyciski(f).BtnZmien.PerformClick();
                Assert.Equal("KO/0000001", Str(odb));
                Przyciski(f).BtnZmien.PerformClick();
                Assert.Null(Str(odb));
                f.Close();
            }, dm =>
            {
                Okna.Kontrolka<ComboBox>(dm, "cbSySlow").SelectedValue = "KO";
                Okna.Kontrolka<InfraKthCombo>(dm, "cbxSyKth").WybierzKth("KO", "0000001");
                Okna.Kontrolka<InfraTextBox>(dm, "txtNrZamowKth").Text = "ZK/8";
                Okna.Kontrolka<RadioButton>(dm, "rbnInnyOdbiorca").Checked = true;
                Okna.Kontrolka<ComboBox>(dm, "cbSySlowOdb").SelectedValue = "KO";
                Okna.Kontrolka<InfraKthCombo>(dm, "cbxSyKthOdb").WybierzKth("KO", "0000001");
                ok(dm);
            }, dm =>
            {
                Assert.True(Okna.Kontrolka<RadioButton>(dm, "rbnInnyOdbiorca").Checked);
                Assert.Equal("KO", Okna.Kontrolka<ComboBox>(dm, "cbSySlowOdb").SelectedValue);
                ok(dm);
            }, dm =>
            {
                Okna.Kontrolka<RadioButton>(dm, "rbnKthDostawaOdbiorca").Checked = true;
                ok(dm);
            });
        }
    }
}
