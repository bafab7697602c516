/*
 * Dialog that gathers the settings for a new JPK_V7M control file and turns them into a
 * CntrlDeklaracja, exposed through KonstruktorDeklaracji. The caller builds it with an XOkresy and
 * then calls OtworzOkno. OtworzOkno checks the class attribute against the given form, stores the
 * rights, controller and form, fills the period-type combo and shows the dialog modally. On load
 * the reporting periods are read into dsWartDomyslne, the period type is set to months, which
 * filters the binding source, and the previous month and the rounding option are preselected. On
 * OK the input is validated, early periods need confirmation, the rounding parameter is saved when
 * it differs, and the constructor object is built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.Formy;
using C1.Win.C1List;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_1
{
    [KonstruktorFormularzaAttr("JPK_V7M", 1)]
    public partial class FrmTworzDeklaracje : Form, IOknoParametrowFormularza
    {
        private XSlFormularzePodatkowe formularz = null;
        private Uprawnienia upr = null;
        private CntrlFormularzePodatkowe cntrl = null;
        private XOkresy okres;

        private void TworzDeklaracjeWgDanychZOkna()
        {

            // This local named okres hides the XOkresy field, so the field is reached below only
            // as this.okres; the row is the one currently selected in cmbOkresOd through the
            // binding source.
            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okres =
            (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;

            // Index 0 is the rounding item, because the items are listed in that order in the
            // designer.
            bool zaokraglaj = cmbKwotyVat7.SelectedIndex == 0;
            bool celZlozeniaKorekta = this.rbCelZlozeniaKorekta.Checked;
            string uzasadnienieKorekty = this.txtUzasadnienieKorekty.Text;

            this.KonstruktorDeklaracji = new CntrlDeklaracja(
                this.upr,
                this.formularz,
                new RokMiesiac((int)okres.Rok, (int)okres.Mies),
                zaokraglaj,
                celZlozeniaKorekta, uzasadnienieKorekty,
                this.okres
                );
        }

        /// <summary>
        /// The XOkresy given here is used later for reading and saving parameters and for fetching
        /// the reporting periods.
        /// </summary>
        public FrmTworzDeklaracje(XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;

            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Set only when OK succeeds; after a cancelled dialog it keeps its previous value, null
        /// for a new instance.
        /// </summary>
        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }

        public bool OtworzOkno(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica)
        {
            // The check runs before any state is stored, so a wrong form leaves the instance
            // untouched.
            if (!CzyFormularzObslugiwany(formularz))
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));

            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;
            // Must run before ShowDialog, because the Load handler selects Miesiac in this combo
            // and that item has to exist by then.
            WypelnijComboBoxy();
            // True only when btnOK_Click has built the constructor and set DialogResult to OK; the
            // cancel button and closing the window give false.
            return ShowDialog(oknoRodzica) == DialogResult.OK;
        }

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz)
        {
            KonstruktorFormularzaAttr attrKonstr = DajAtrybutKonstruktorDeklaracji();

            if (attrKonstr != null)
                return attrKonstr.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
            else
                return false;
        }
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr attrKonstruktorDeklaracji = null;
            // With inherit set to false, only an attribute placed on this exact class is found; a
            // result other than exactly one attribute gives null, and the form is then treated as
            // unsupported.
            object[] attrs = GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (attrs.Length == 1)
                attrKonstruktorDeklaracji = (KonstruktorFormularzaAttr)attrs[0];
            return attrKonstruktorDeklaracji;
        }

        private void WypelnijComboBoxy()
        {
            cmbOkresRodzaj.Items.Add(OkresVATOkresEnum.Miesiac);
            cmbOkresRodzaj.Items.Add(OkresVATOkresEnum.Kwartal);
        }

        private void UstalDanePoczatkowe()
        {
            CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
            // Fills the table behind bdsOkresyMcOd, which has to happen before the combo filtering
            // and the search for the previous month below.
            cntrlZarzadzanieRaportami.DajOkresySprawDlaWartosciDomyslnychEwVAT(
                dsWartDomyslne.FKOkresySprawozdawcze);

            OkresVATOkresEnum okresEwidencji = OkresVATOkresEnum.Miesiac;
            // Setting the selection raises SelectedIndexChanged, so UstawFormeOkresRodzaj filters
            // the binding source to monthly rows before the loop below runs; the loop indexes that
            // filtered list.
            cmbOkresRodzaj.SelectedItem = okresEwidencji;

            FKParGlob okPodOpr = FKParGlob.DajObiekt(okres.okresO, "01OkPod");
            if (okPodOpr != null && !String.IsNullOrEmpty(okPodOpr.tekstParam))
            {
                try
                {
                    OkresVATOkresEnumParser.Parse(okPodOpr.tekstParam);
                }
                catch { }
            }

            this.txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);

            // For example, when today falls in month 5 of a year, the loop looks for the row with
            // month 4 of the same year; when no row matches, cmbOkresOd keeps its current
            // selection.
            RokMiesiac rokMies = (new RokMiesiac(DateTime.Today)).DodajMiesiace(-1);

            for (int i = 0; i < bdsOkresyMcOd.Count; i++)
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okres =
                    (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                    ((DataRowView)bdsOkresyMcOd[i]).Row;

                if (okres.Rok == rokMies.Rok && okres.Mies == rokMies.Miesiac)
                {
                    this.cmbOkresOd.SelectedIndex = i;
                    break;
                }
            }

            FKParGlob okPodKwoty = FKParGlob.DajObiekt(okres.okresO, "30RdVat7");
            if (okPodKwoty != null && !String.IsNullOrEmpty(okPodKwoty.tekstParam))
            {
                try
                {
                    // The comparison ignores case: "C" or "c" selects item 1, which is no
                    // rounding, and any other non-empty text selects rounding.
                    if (string.Compare(okPodKwoty.tekstParam, "C", true) == 0)
                        this.cmbKwotyVat7.SelectedIndex = 1; else 
                        this.cmbKwotyVat7.SelectedIndex = 0;
                }
                catch { }
            }
        }

        private void UstawFormeOkresRodzaj()
        {
            if (this.cmbOkresRodzaj.SelectedIndex >= 0)
            {
                if ((OkresVATOkresEnum)cmbOkresRodzaj.SelectedItem == OkresVATOkresEnum.Miesiac)
                {
                    bdsOkresyMcOd.Filter = "" + this.dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
                }
                else
                {
                    bdsOkresyMcOd.Filter = "" + this.dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";
                }
            }
            else
            {
                // This condition is never true, so no period rows remain visible when no period
                // type is chosen.
                this.bdsOkresyMcOd.Filter = "0=1";
            }

            // Clears the marks left on cmbOkresOd, because changing the filter can change what it
            // shows.
            this.cmbOkresOd._ClearErrors();
        }

        private void WlaczWylaczWczytanieUzasadnieniaKorekty()
        {
            // The justification text box is editable only while the correction option is checked,
            // and the same method runs at load to match the initial state.
            txtUzasadnienieKorekty.Enabled = rbCelZlozeniaKorekta.Checked;
        }

        #region Obsługa zdarzeń formularza
        private void FrmTworzDeklaracje_Load(object sender, EventArgs e)
        {
            try
            {
                WlaczWylaczWczytanieUzasadnieniaKorekty();

                UstalDanePoczatkowe();

                cmbOkresOd._ClearErrors();
            }
            catch (Exception ex)
            {
                // Errors during loading are shown, and the dialog still opens with whatever data
                // was filled in before the failure.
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
            if (InfraFormExtender.Validate(this))
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okres =
                   (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;

                if (new RokMiesiac((int)okres.Rok, (int)okres.Mies) < new RokMiesiac(2020, 10))
                {
                    DialogResult wynikDialogu = System.Windows.Forms.MessageBox.Show(this,
                        "Nowy plik JPK_V7M jest wymagady dopiero w rozliczeniach za miesiąc październik 2020. "+
                        "Od momentu przesłania pierwszego pliku JPK_V7M nie można już przekazywać starszych plików JPK_VAT (3). "+
                        "Czy jesteś pewny, że chcesz przekazać JPK_V7M już za wybrany miesiąc?",
                        "Plik JPK_V7M nie jest wymagany",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    // The default button is No, so pressing Enter on the warning returns to the
                    // dialog without creating anything.
                    if (wynikDialogu == DialogResult.No || wynikDialogu == DialogResult.Cancel)
                        return;
                }

                try
                {
                    bool zaokraglaj = cmbKwotyVat7.SelectedIndex == 0;

                    FKParGlob okPodZaokragKwoty = FKParGlob.DajObiekt(this.okres.okresO, "30RdVat7");

                    if(okPodZaokragKwoty != null)
                    {
                        // The parameter is written back when it is empty or when it contradicts
                        // the choice: "V" is stored for rounding and "C" for no rounding.
                        if (String.IsNullOrEmpty(okPodZaokragKwoty.tekstParam) ||
                            (okPodZaokragKwoty.tekstParam == "C" && zaokraglaj) ||
                            (okPodZaokragKwoty.tekstParam == "V" && !zaokraglaj)
                            )
                        {
                            okPodZaokragKwoty.tekstParam = zaokraglaj ? "V" : "C";
                            // The parameter is saved before the constructor is built, so a failure
                            // in TworzDeklaracjeWgDanychZOkna still leaves the new setting stored.
                            okPodZaokragKwoty.Modyfikuj();
                        }
                    }

                    TworzDeklaracjeWgDanychZOkna();
                    this.DialogResult = DialogResult.OK;
                    // Closing after setting DialogResult makes ShowDialog in OtworzOkno return OK.
                    this.Close();
                }
                catch (Exception ex)
                {
                    // On error the dialog stays open and DialogResult is not set to OK, so the
                    // user can try again or cancel.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy towrzeniu deklaracji", "Błąd", ex);
                }
            }
        }
        #endregion
    }
}
