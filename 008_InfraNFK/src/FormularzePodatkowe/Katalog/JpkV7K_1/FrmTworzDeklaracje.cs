/*
 * Collects a tax month, an optional quarter for the VAT-7K part, the filing purpose and a
 * correction reason, then turns them into a declaration builder for the caller. OtworzOkno checks
 * that the form matches this class's attribute, keeps the permissions, controller and form in
 * fields, and shows the dialog modally. On load, one period table is filled and split into monthly
 * and quarterly views by two binding filters. Choosing a month moves the quarter combo to the
 * matching quarter and may tick VAT-7K, while the checkbox and radio buttons enable the quarter
 * combo and the reason box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_1 {
    [KonstruktorFormularzaAttr("JPK_V7K", 1)]
    public partial class FrmTworzDeklaracje : Form, IOknoParametrowFormularza {
        #region Public mętody i własności

        /// <summary>
        /// Set only by TworzDeklaracjeWgDanychZOkna when OK succeeds, so it stays null if the
        /// dialog was cancelled; read it only after OtworzOkno returned true.
        /// </summary>
        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }

        public FrmTworzDeklaracje(XOkresy okreso) {
            InitializeComponent();
            // Kept for loading the periods on load and for passing on to the declaration builder.
            this.okreso = okreso;
            CntrlXOkresy.ExtendForm(this, okreso, false);
        }

        public bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl,
            XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica) {

            // The check runs before any field is set, so an unsupported form is rejected without
            // the dialog ever being shown.
            if (!CzyFormularzObslugiwany(formularz)) throw new ArgumentException(
                 "Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " +
                CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));

            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;
            // The fields must be assigned before ShowDialog, because the Load handler reads upr,
            // okreso and formularz.
            return ShowDialog(oknoRodzica) == DialogResult.OK;
        }

        #endregion

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz) {

            KonstruktorFormularzaAttr attr = DajAtrybutKonstruktorDeklaracji();

            if (attr != null) {
                // Matches the form's symbol and template number against the values declared on
                // this class, here "JPK_V7K" and 1.
                return attr.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
            } else {
                return false;
            }
        }

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji() {
            KonstruktorFormularzaAttr ret = null;
            // Inherited attributes are not looked up; only exactly one attribute counts, and zero
            // or several give null, which makes every form unsupported.
            object[] atrybuty = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (atrybuty.Length == 1) {
                ret = (KonstruktorFormularzaAttr)atrybuty[0];
            }
            return ret;
        }

        private void TworzDeklaracjeWgDanychZOkna() {
            // The month combo is bound to this binding source, so its selection decides which row
            // is Current.
            var drOkresyMiesiace = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
            bool czyVat7K = chkCzyVat7K.Checked;
            RokKwartal? vat7kFormularzKwartal = null;
            if (czyVat7K) {
                var drOkresyKwartaly = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyKwart.Current).Row;
                // Quarterly rows hold the quarter number in Mies, so Rok and Mies become the year
                // and the quarter.
                vat7kFormularzKwartal = new RokKwartal(drOkresyKwartaly.Rok, drOkresyKwartaly.Mies);
            }

            bool czyFormularzKorekta = rbCelZlozeniaKorekta.Checked;
            string opisKorekty = txtUzasadnienieKorekty.Text;

            // The reason text is passed as typed, even when its box is disabled.
            this.KonstruktorDeklaracji = new CntrlDeklaracja(upr, formularz, new RokMiesiac(drOkresyMiesiace.Rok, drOkresyMiesiace.Mies),
                czyVat7K, vat7kFormularzKwartal, czyFormularzKorekta, opisKorekty, this.okreso);
        }

        #region Inicjalizacja formularza z danych już posiadanych

        private void UstalDanePoczatkowe() {
            // Both binding sources read the same table; the filters on the month or quarter flag
            // column split it, and they are set before the table is filled.
            bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
            bdsOkresyKwart.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";

            CntrlZarzadzanieRaportami czr = new CntrlZarzadzanieRaportami(upr, okreso);
            czr.DajOkresySprawDlaWartosciDomyslnychEwVAT(dsWartDomyslne.FKOkresySprawozdawcze);

            FKParGlob parGlob = FKParGlob.DajObiekt(okreso.okresO, "01OkPod");
            if (parGlob != null && !String.IsNullOrEmpty(parGlob.tekstParam)) {
                try {
                    OkresVATOkresEnumParser.Parse(parGlob.tekstParam);
                } catch {
                    //Ignorujemy błąd, ponieważ to tylko kosmetyczna czynność
                }
            }

            txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);

            //Ustaw domyślnie na miesiąc poprzedni
            RokMiesiac miesiacPoprzedni = new RokMiesiac(DateTime.Today).DodajMiesiace(-1);

            // The combo is bound to bdsOkresyMcOd, so a position in the filtered view is also the
            // combo index.
            for (int x = 0; x < bdsOkresyMcOd.Count; x++) {
                var dr = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[x]).Row;
                if (dr.Rok == miesiacPoprzedni.Rok &&
                    dr.Mies == miesiacPoprzedni.Miesiac) {
                    cmbOkresOd.SelectedIndex = x;
                    break;
                }
            }
            //Nie znalazło, więc wybierz pierwszy wiersz
            if (cmbOkresOd.SelectedIndex < 0 && bdsOkresyMcOd.Count > 0) {
                cmbOkresOd.SelectedIndex = 0;
            }
        }

        private void UstawFormeMiesiacPodatkowy() {
            var drOkresyMiesiace = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
            // For example, November 2020 falls in quarter 4 of 2020, so the quarterly row with Rok
            // 2020 and Mies 4 is selected below.
            RokKwartal okreskwart = new RokKwartal(new DateTime(drOkresyMiesiace.Rok, drOkresyMiesiace.Mies, 1));

            //Pozycjonujemy poniżej na kwartale, którego jest miesiąc
            for (int x = 0; x < bdsOkresyKwart.Count; x++) {
                var dr = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyKwart[x]).Row;
                if (dr.Rok == okreskwart.Rok &&
                    dr.Mies == okreskwart.Kwartal) {
                    cmbKwartal.SelectedIndex = x;
                    break;
                }
            }

            //Ustawiamy automatycznie opcję VAT-7K na zaznaczoną, jeżeli wybrany miesiąc jest ostatnim miesiącem kwartału
            bool czyKoniecKwartalu =
                new RokMiesiac(okreskwart.KoniecKwartalu)
                ==
                new RokMiesiac(drOkresyMiesiace.Rok, drOkresyMiesiace.Mies);

            // With November the quarter ends in December, so the box is cleared; with December it
            // is ticked. Changing Checked raises CheckedChanged, which updates the enabled
            // controls.
            this.chkCzyVat7K.Checked = czyKoniecKwartalu;
        }

        private void WlaczWylaczWczytanieUzasadnieniaKorekty() {
            // The reason box is usable only for a correction that includes the VAT-7K part.
            this.txtUzasadnienieKorekty.Enabled = this.rbCelZlozeniaKorekta.Checked && chkCzyVat7K.Checked;
        }

        private void UstawFormeCzyVat7K() {
            this.cmbKwartal.Enabled = this.chkCzyVat7K.Checked;
            WlaczWylaczWczytanieUzasadnieniaKorekty();
        }

        #endregion

        private void FrmTworzDeklaracje_Load(object sender, EventArgs e) {
            try {
                // Enabled states are set from the designer defaults first, then the data load may
                // select a month and tick VAT-7K through the change handlers.
                UstawFormeCzyVat7K();
                WlaczWylaczWczytanieUzasadnieniaKorekty();
                UstalDanePoczatkowe();
                // Clears error marks on the required month combo left over from filling it during
                // load.
                cmbOkresOd._ClearErrors();
            } catch (Exception ex) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", ex);
            }
        }

        private void cmbOkresOd_SelectedValueChanged(object sender, EventArgs e) {
            UstawFormeMiesiacPodatkowy();
        }

        private void rbCelZlozenia_CheckedChanged(object sender, EventArgs e) {
            WlaczWylaczWczytanieUzasadnieniaKorekty();
        }

        private void chkCzyVat7K_CheckedChanged(object sender, EventArgs e) {
            UstawFormeCzyVat7K();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Validation covers the whole form, including both combos marked as required.
            if (InfraFormExtender.Validate(this)) {

                var drOkresyMiesiace = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
                var okresWzgledemStandardowego = new RokMiesiac(drOkresyMiesiace.Rok, drOkresyMiesiace.Mies);
                // Months before October 2020 ask for confirmation; the second button, No, is the
                // default, and declining returns with the dialog still open.
                if (okresWzgledemStandardowego < new RokMiesiac(2020, 10)) {
                    var wynik = MessageBox.Show(this,
                        "Nowy plik JPK_V7K jest wymagady dopiero w rozliczeniach za miesiąc październik 2020. " +
                        "Od momentu przesłania pierwszego pliku JPK_V7K nie można już przekazywać starszych plików JPK_VAT (3). " +
                        "Czy jesteś pewny, że chcesz przekazać JPK_V7M już za wybrany miesiąc?",
                        "Plik JPK_V7M nie jest wymagany", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (wynik == DialogResult.No || wynik == DialogResult.Cancel) {
                        return;
                    }
                }

                // If building fails, the error is shown and the dialog stays open without
                // DialogResult.OK, so OtworzOkno does not report success.
                try {
                    TworzDeklaracjeWgDanychZOkna();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                } catch (Exception ex) {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy towrzeniu deklaracji", "Błąd", ex);
                }
            }
        }
    }
}
