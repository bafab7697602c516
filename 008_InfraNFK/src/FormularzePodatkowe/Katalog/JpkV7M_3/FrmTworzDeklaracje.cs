/*
 * Collects the parameters for a JPK_V7M version 3 declaration in a modal dialog: the tax month,
 * whether this is a first filing or a correction with a justification, and whether amounts are
 * rounded. Those choices become a CntrlDeklaracja exposed through KonstruktorDeklaracji. The
 * constructor stores the accounting period, and OtworzOkno then checks the form against the class
 * attribute, stores the permissions and form, and shows the dialog. Load fills and preselects the
 * inputs from the period list and global parameters. The OK handler validates the input, saves the
 * rounding choice back to its parameter and builds the declaration constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.XInfra;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Typy;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_3
{
    [KonstruktorFormularzaAttr("JPK_V7M", 3)]
    public partial class FrmTworzDeklaracje : Form, IOknoParametrowFormularza
    {
        /// <summary>
        /// Set by OtworzOkno before ShowDialog, because the Load and OK handlers read them. okres
        /// comes from the constructor.
        /// </summary>
        XSlFormularzePodatkowe formularz;
        Uprawnienia upr;
        CntrlFormularzePodatkowe cntrl;
        XOkresy okres;

        #region Metody prywatne

        private void TworzDeklaracjeWgDanychZOkna()
        {
            // bdsOkresyMcOd.Current is the row picked in cmbOkresOd, which is bound to the same
            // binding source.
            var wiersz = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;

            // Index 0 is the rounding entry; any other index, including -1 when nothing is
            // selected, means amounts are not rounded.
            var zaokraglijKwoty = cmbKwotyVat7.SelectedIndex == 0;
            var korekta = rbCelZlozeniaKorekta.Checked;
            var uzasadnienieKorekty = txtUzasadnienieKorekty.Text;

            // Year and month come from the selected period row and are cast to int for RokMiesiac.
            KonstruktorDeklaracji = new JpkV7M_3.CntrlDeklaracja(upr, formularz, new RokMiesiac((int)wiersz.Rok, (int)wiersz.Mies), zaokraglijKwoty, korekta,
                uzasadnienieKorekty, okres);
        }

        #endregion

        #region Konstruktory

        public FrmTworzDeklaracje(XOkresy okres)
        {
            // Controls must exist before ExtendForm receives the form.
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        #endregion

        #region interfejs IOknoParametrowFormularza

        /// <summary>
        /// Stays null unless OK succeeds, so callers should read it only after OtworzOkno returns
        /// true.
        /// </summary>
        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }

        public bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica)
        {
            // Rejects any form whose symbol and template number do not match this class's
            // KonstruktorFormularzaAttr.
            if (!CzyFormularzObslugiwany(formularz))
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " +
                                            CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));

            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;

            // Fills the period-kind items before ShowDialog so that Load can select Miesiac in
            // them.
            WypelnijComboBoxy();

            // Returns true only when the OK handler set DialogResult.OK after building the
            // declaration.
            return ShowDialog(oknoRodzica) == DialogResult.OK;
        }

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz)
        {
            var attr = DajAtrybutKonstruktorDeklaracji();
            // Reads numerWzoru.Value, so the form must carry a template number.
            return attr != null && attr.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
        }

        #endregion

        #region Metody prywatne

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr attr = null;
            object[] attrs = GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            // The attribute is used only when exactly one is found; otherwise the method returns
            // null and the form is treated as unsupported.
            if (attrs.Length == 1)
            {
                attr = (KonstruktorFormularzaAttr)attrs[0];
            }
            return attr;
        }

        private void WypelnijComboBoxy()
        {
            cmbOkresRodzaj.Items.AddRange(new object[] {
                OkresVATOkresEnum.Miesiac,
                OkresVATOkresEnum.Kwartal});
        }

        private void UstalDanePoczatkowe()
        {
            var zarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            // Loads the reporting periods into the dataset table behind bdsOkresyMcOd before any
            // filtering or selection.
            zarzadzanieRaportami.DajOkresySprawDlaWartosciDomyslnychEwVAT(dsWartDomyslne.FKOkresySprawozdawcze);
            var rodzajOkresu = OkresVATOkresEnum.Miesiac;
            // Setting SelectedItem raises SelectedIndexChanged, which applies the monthly 'M'
            // filter, so the loop below walks only monthly rows.
            cmbOkresRodzaj.SelectedItem = rodzajOkresu;

            var paramGlob = FKParGlob.DajObiekt(okres.okresO, "01OkPod");
            if (paramGlob != null && !string.IsNullOrEmpty(paramGlob.tekstParam))
            {
                try
                {
                    OkresVATOkresEnumParser.Parse(paramGlob.tekstParam);
                }
                catch
                {
                }
            }

            txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);
            // Preselects the period one month before today's month. The combo keeps its previous
            // selection if no filtered row matches it.
            var ostatnioZatwierdzonyOkres = new RokMiesiac(DateTime.Today).DodajMiesiace(-1);
            for (int i = 0; i < bdsOkresyMcOd.Count; i++)
            {
                var row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
                if (row.Rok == ostatnioZatwierdzonyOkres.Rok && row.Mies == ostatnioZatwierdzonyOkres.Miesiac)
                {
                    cmbOkresOd.SelectedIndex = i;
                    break;
                }
            }

            // Odczyt parametru odnośnie kwot deklaracji VAT-7
            var vat7ParGlob = FKParGlob.DajObiekt(okres.okresO, "30RdVat7");
            if (vat7ParGlob != null && !string.IsNullOrEmpty(vat7ParGlob.tekstParam))
            {
                try
                {
                    // Compares case-insensitively: a stored C (or c) selects no rounding, any
                    // other non-empty value selects rounding, and an empty or missing parameter
                    // leaves the combo unselected.
                    if (vat7ParGlob.tekstParam.ToUpper() == "C")
                        cmbKwotyVat7.SelectedIndex = 1;
                    else
                        cmbKwotyVat7.SelectedIndex = 0;
                }
                catch { }
            }

        }

        private void UstawFormeOkresRodzaj()
        {
            // With no kind selected, the filter "0=1" matches no row and the period list is empty.
            if (cmbOkresRodzaj.SelectedIndex >= 0)
            {
                var rodzajOkresu = (OkresVATOkresEnum)cmbOkresRodzaj.SelectedItem;
                if (rodzajOkresu == OkresVATOkresEnum.Miesiac)
                {
                    bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
                }
                else
                {
                    bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";
                }
            }
            else
            {
                bdsOkresyMcOd.Filter = "0=1";
            }
            // Clears validation marks on the period combo, since its list has just changed.
            cmbOkresOd._ClearErrors();
        }

        private void WlaczWylaczWczytanieUzasadnieniaKorekty()
        {
            txtUzasadnienieKorekty.Enabled = rbCelZlozeniaKorekta.Checked;
        }

        #endregion     

        #region Zdarzenia

        private void FrmTworzDeklaracje_Load(object sender, EventArgs e)
        {
            try
            {
                // The correction text box starts disabled, matching the default first-filing
                // option.
                WlaczWylaczWczytanieUzasadnieniaKorekty();
                UstalDanePoczatkowe();
                cmbOkresOd._ClearErrors();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, but the dialog stays open.
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", ex);
            }
        }

        private void cmbOkresRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawFormeOkresRodzaj();
        }

        private void rbCelZlozenia_CheckedChanged(object sender, EventArgs e)
        {
            WlaczWylaczWczytanieUzasadnieniaKorekty();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the form extender validates the controls; for example,
            // cmbOkresOd is marked required.
            if (InfraFormExtender.Validate(this))
            {
                var wiersz = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;

                // Periods before the fixed cutoff month trigger a warning. Because the default
                // button is No, pressing Enter cancels.
                if (new RokMiesiac((int)wiersz.Rok, (int)wiersz.Mies) < new RokMiesiac(2026, 1))
                {
                    var result = MessageBox.Show(this,
                        "Plik JPK_V7M (3) może być użyty do rozliczeń za miesiąc styczeń 2026 lub późniejszy. Do rozliczenia za wybrany miesiąc, proszę skorzystać z pliku JPK_V7M (2).\n\n" +
                        "Czy chcesz przekazać dane do pliku JPK_V7M (3) mimo to?",
                        "Plik JPK_V7M (3) nie może być zastosowany", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (result == DialogResult.No || result == DialogResult.Cancel)
                        return;
                }

                try
                {
                    // Zapamiętanie parametru określającego konwencję kwot (V/C) w deklaracji VAT-7
                    bool zaokraglijKwoty = cmbKwotyVat7.SelectedIndex == 0;
                    var paramVat27 = FKParGlob.DajObiekt(okres.okresO, "30RdVat7");
                    if (paramVat27 != null)
                    {
                        // The parameter is written only when it is empty or disagrees with the
                        // current choice. For example, a stored C with rounding chosen becomes V
                        // and is saved, while a stored V with rounding chosen is left untouched.
                        if (string.IsNullOrEmpty(paramVat27.tekstParam) || (paramVat27.tekstParam == "C" && zaokraglijKwoty) ||
                            (paramVat27.tekstParam == "V" && !zaokraglijKwoty))
                        {
                            paramVat27.tekstParam = zaokraglijKwoty ? "V" : "C";
                            paramVat27.Modyfikuj();
                        }
                    }

                    TworzDeklaracjeWgDanychZOkna();
                    // The OK button has no DialogResult of its own, so the result is set here, and
                    // only after the declaration has been built.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy towrzeniu deklaracji", "Błąd", ex);
                }
            }
        }

        #endregion
    }
}
