/*
 * Opens FrmDecyzje, FrmDecyzjeDM and FrmDecyzjeWITD directly with their controllers and drives
 * them through Okna.Obsluz, each handler taking the next window that opens. The constructor clears
 * and then inserts one decision into MDTDecyzje and one into MDTDecyzjeWITD: amount 500, issued 30
 * days ago, due 9 days ago, with a note. The tests list the grid numbers, select the test row,
 * open notes or the edit dialog, and check what is stored. The WITD test also checks that an
 * unknown debtor blocks saving.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Bazy;
using Infra.Formy;
using Infra.Mandaty;
using Infra.Mandaty.Decyzje;
using Infra.Mandaty.DecyzjeWITD;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P015
{
    /// <summary>
    /// Listy decyzji (FrmDecyzje, FrmDecyzjeWITD), których nic w programie nie otwiera: otwarte jak przez ich
    /// wywołującego, listują decyzje i otwierają zaznaczoną do zmiany
    /// </summary>
    public class ListyDecyzjiTests : IDisposable
    {
        const string Nr = "DEC/OKNA/1", NrWITD = "WITD/OKNA/1";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();

        public ListyDecyzjiTests()
        {
            // Removes leftovers from an aborted run before inserting.
            Dispose();
            foreach (string t in new[] { "MDTDecyzje", "MDTDecyzjeWITD" })
                baza.PolBezW("insert into " + t + " (NrDec, NrPorz, Dluznik, NrKonta, DataWystawienia, TerminPlatnosci, KwotaDecyzji, WskOdsetki, WskGITD, WskSad, WskWstrzymaj, WskRaty, WskTytul, Uwagi) " +
                    "values (@0, '901', 1, '11222233334444555566667777', @1, @2, 500, 0, 0, 0, 0, 0, 0, 'Dłużnik prosi o raty')", t == "MDTDecyzje" ? Nr : NrWITD, DbType.AnsiString, 20, DateTime.Today.AddDays(-30), DbType.DateTime, 8,
                    DateTime.Today.AddDays(-9), DbType.DateTime, 8);
        }

        public void Dispose()
        {
            baza.PolBezW("delete from MDTDecyzje where NrDec=@0", Nr, DbType.AnsiString, Nr.Length);
            baza.PolBezW("delete from MDTDecyzjeWITD where NrDec=@0", NrWITD, DbType.AnsiString, NrWITD.Length);
        }

        /// <summary>
        /// Reads NrDec from every data row, skipping the Rows.Fixed header rows at the top of the
        /// flex grid.
        /// </summary>
        static string[] Numery(InfraFlexGrid dg) => Enumerable.Range(dg.Rows.Fixed, dg.Rows.Count - dg.Rows.Fixed).Select(i => dg[i, "NrDec"].ToString()).ToArray();

        [Fact]
        public void DecyzjeListujeINiedostarczoneIZmieniaKwoteWOknieDecyzji()
        {
            string[] wszystkie = null, niedostarczone = null;
            string uwagi = null;
            Okna.Obsluz(() =>
            {
                using (FrmDecyzje f = new FrmDecyzje(new CntrlDecyzje(Srodowisko.Upr, okres), Srodowisko.Upr, okres))
                    return f.ShowDialog();
            }, f =>
            {
                InfraFlexGrid dg = Okna.Kontrolka<InfraFlexGrid>(f, "dg");
                wszystkie = Numery(dg);
                // Index 1 of cmbTryb switches to the undelivered list; the grid is read again
                // afterwards.
                Okna.Kontrolka<ComboBox>(f, "cmbTryb").SelectedIndex = 1;
                niedostarczone = Numery(dg);
                // Moves the grid to the test decision; DoEvents lets the selection handlers fill
                // the detail boxes before they are read.
                dg._UstawNaWierszu("NrDec", Nr);
                Application.DoEvents();
                Assert.Equal(Nr, Okna.Kontrolka<TextBox>(f, "txtNrDec").Text);
                // 500 is formatted with N2 in the current culture, so the separators match the
                // text box.
                Assert.Equal(500m.ToString("N2"), Okna.Kontrolka<TextBox>(f, "txtDoZaplaty").Text);
                // przycisk "..." komórki Uwagi (wiersze siatki tylko do odczytu) otwiera uwagi decyzji
                int w = Enumerable.Range(dg.Rows.Fixed, dg.Rows.Count - dg.Rows.Fixed).Single(i => dg[i, "NrDec"].ToString() == Nr);
                // The helpers from other test classes click the Uwagi cell and then its button,
                // which opens the notes window handled by k.
                P008.RozrachunkiTests.Kliknij(dg, w, "Uwagi");
                P008.SchematyDekretacjiTests.Przycisk(dg, w, "Uwagi");
                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnZmien.PerformClick();
                f.Close();
            }, k =>
            {
                uwagi = Okna.Tekst(k);
                k.Close();
            }, dm =>
            {
                // The edit dialog saves the new amount of 650, which is checked through
                // MDTDecyzje.DajObiekt after the window closes.
                Okna.Kontrolka<C1NumericEdit>(dm, "nudKwotaDec").Value = 650m;
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            });
            Assert.Contains("Dłużnik prosi o raty", uwagi);
            Assert.Contains(Nr, wszystkie);
            Assert.Contains(Nr, niedostarczone);
            Assert.Equal(650m, MDTDecyzje.DajObiekt(Nr).kwotaDecyzji);
        }

        [Fact]
        public void OknoDecyzjiPokazujeZapisanaDatePrzedawnienia()
        {
            // pokazana starts at MinValue, so a value never read would fail the comparison.
            DateTime przedawnienie = new DateTime(2031, 12, 31), pokazana = DateTime.MinValue;
            // Stores the title flag, the effective date and the limitation date that the dialog
            // must show.
            baza.PolBezW("update MDTDecyzje set WskTytul=1, DataSkutCzyn=@1, DataPrzedawnienia=@2 where NrDec=@0", Nr, DbType.AnsiString, Nr.Length,
                DateTime.Today.AddDays(-10), DbType.DateTime, 8, przedawnienie, DbType.DateTime, 8);
            Okna.Obsluz(() =>
            {
                using (FrmDecyzjeDM dm = new FrmDecyzjeDM(new CntrlDecyzje(Srodowisko.Upr, okres), Srodowisko.Upr, okres))
                    return dm.Modyfikuj(null, MDTDecyzje.DajObiekt(Nr));
            }, dm =>
            {
                // Only the date part is compared later, because the control's value may carry a
                // time.
                pokazana = Okna.Kontrolka<InfraDateEdit>(dm, "dtpDataPrzedawnienia").Value;
                dm.Close();
            });
            Assert.Equal(przedawnienie, pokazana.Date);
        }

        [Fact]
        public void DecyzjeWITDListujeIZmieniaDecyzjeAleNieNaNieznanegoDluznika()
        {
            string[] wszystkie = null;
            Okna.Obsluz(() =>
            {
                using (FrmDecyzjeWITD f = new FrmDecyzjeWITD(new CntrlDecyzjeWITD(Srodowisko.Upr, okres), Srodowisko.Upr, okres))
                    return f.ShowDialog();
            }, f =>
            {
                InfraFlexGrid dg = Okna.Kontrolka<InfraFlexGrid>(f, "dg");
                wszystkie = Numery(dg);
                dg._UstawNaWierszu("NrDec", NrWITD);
                Application.DoEvents();

                Okna.Kontrolka<InfraForm5Buttons>(f, "infraForm5Buttons1").BtnZmien.PerformClick();
                f.Close();
            }, dm =>
            {
                Assert.Equal(NrWITD, Okna.Kontrolka<TextBox>(dm, "txtNrDec").Text);
                // The amount is typed with a comma as the decimal separator.
                Okna.Kontrolka<TextBox>(dm, "txtKwotaDecyzji").Text = "720,50";
                // Debtor 99999 is unknown, so OK must keep the dialog open and leave the stored
                // amount at 500. The message box is answered by the final Odpowiedz(OK).
                Okna.Kontrolka<TextBox>(dm, "txtDluznik").Text = "99999";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
                Assert.True(dm.Visible);
                Assert.Equal(500m, MDTDecyzjeWITD.DajObiekt(NrWITD).kwotaDecyzji);
                // With debtor 1 the second OK saves 720.50.
                Okna.Kontrolka<TextBox>(dm, "txtDluznik").Text = "1";
                Okna.Kontrolka<Button>(dm, "btnOK").PerformClick();
            }, Okna.Odpowiedz(DialogResult.OK));
            Assert.Contains(NrWITD, wszystkie);
            Assert.Equal(720.50m, MDTDecyzjeWITD.DajObiekt(NrWITD).kwotaDecyzji);
        }
    }
}
