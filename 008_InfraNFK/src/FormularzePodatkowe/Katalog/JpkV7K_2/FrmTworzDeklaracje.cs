/*
 * Shows a modal dialog that gathers the settings for a JPK_V7K (2) control file and turns them
 * into a CntrlDeklaracja, exposed through KonstruktorDeklaracji. The caller uses OtworzOkno, which
 * checks the form against the class attribute, stores the rights, controller and form, and shows
 * the dialog. Load then fills one period table that feeds two binding sources: one filtered to
 * month rows ('M') and one to quarter rows ('K'). Picking a month selects the matching quarter and
 * ticks the VAT-7K box only for a quarter's last month. OK validates the input, warns about months
 * before January 2022, and builds the constructor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Formy;
using Infra.Typy;
using Infra.Standardy;
using Infra.NFK.FormularzePodatkowe;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_2
{
    [KonstruktorFormularzaAttr("JPK_V7K", 2)]
    public partial class FrmTworzDeklaracje : Form, IOknoParametrowFormularza
    {
        /// <summary>
        /// These three fields are set in OtworzOkno before ShowDialog, because the Load handler and
        /// TworzDeklaracjeWgDanychZOkna read them; okres comes from the constructor.
        /// </summary>
        private XSlFormularzePodatkowe formularz;
        private Uprawnienia upr;
        private CntrlFormularzePodatkowe cntrl;
        private XOkresy okres;


        /// <summary>
        /// Reads the current rows of the binding sources, so a month row must be selected. For a
        /// quarter row, Mies holds the quarter number, which UstawFormeMiesiacPodatkowy also relies
        /// on. rokKwart stays null when the VAT-7K box is unchecked.
        /// </summary>
        private void TworzDeklaracjeWgDanychZOkna()
        {
            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow rwMcOd =
                (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;

            bool czyVAT7K = chkCzyVat7K.Checked;
            RokKwartal? rokKwart = null;

            if (czyVAT7K)
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow rwKwart =
                    (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyKwart.Current).Row;

                rokKwart = new RokKwartal(rwKwart.Rok, rwKwart.Mies);
            }

            bool celKorekty = rbCelZlozeniaKorekta.Checked;
            string uzasadnienieKorekty = txtUzasadnienieKorekty.Text;

            this.KonstruktorDeklaracji = new CntrlDeklaracja(
                this.upr, this.formularz, new RokMiesiac(rwMcOd.Rok, rwMcOd.Mies), czyVAT7K, rokKwart, celKorekty, uzasadnienieKorekty, okres);
        }

        public FrmTworzDeklaracje(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult.OK, and KonstruktorDeklaracji
        /// is set only then. It throws ArgumentException before showing anything if the form's
        /// symbol and template number don't match this class's attribute.
        /// </summary>
        public bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica)
        {
            if (!CzyFormularzObslugiwany(formularz))
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: "
                    + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));

            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;

            return this.ShowDialog(oknoRodzica) == DialogResult.OK;
        }

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz)
        {
            KonstruktorFormularzaAttr attr = this.DajAtrybutKonstruktorDeklaracji();

            if (attr != null)
                return attr.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
            else
                return false;
        }

        /// <summary>
        /// Returns null unless exactly one KonstruktorFormularzaAttr is found. This class declares
        /// one, for JPK_V7K template 2, so CzyFormularzObslugiwany depends on that declaration.
        /// </summary>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr attr = null;
            object[] attrs = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);

            if (attrs.Length == 1)
                attr = (KonstruktorFormularzaAttr)attrs[0];

            return attr;
        }

        private void UstalDanePoczatkowe()
        {
            // The filters are set before the table is filled, so each combo lists only month rows
            // or only quarter rows from the same table.
            this.bdsOkresyMcOd.Filter = this.dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
            this.bdsOkresyKwart.Filter = this.dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";

            CntrlZarzadzanieRaportami okresy = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            okresy.DajOkresySprawDlaWartosciDomyslnychEwVAT(this.dsWartDomyslne.FKOkresySprawozdawcze);
            this.cmbOkresOd.Rebind(true);
            this.cmbOkresOd.DroppedDown = true;
            this.cmbOkresOd.DroppedDown = false;

            FKParGlob param = FKParGlob.DajObiekt(this.okres.okresO, "01OkPod");
            if (param != null && !string.IsNullOrEmpty(param.tekstParam))
                try
                {
                    OkresVATOkresEnumParser.Parse(param.tekstParam);
                }
                catch
                {
                }

            this.txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(this.formularz, true);

            // The default is the previous month: in March it is February, and in January it is
            // December of the previous year. If no row matches, the first row is selected; if the
            // list is empty, nothing is selected.
            RokMiesiac zacznijOdMiesiaca = new RokMiesiac(DateTime.Today).DodajMiesiace(-1);
            for (int i = 0; i < this.bdsOkresyMcOd.Count; ++i)
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow rwMsc = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)
                    ((DataRowView)this.bdsOkresyMcOd[i]).Row;

                if (rwMsc.Rok == zacznijOdMiesiaca.Rok && rwMsc.Mies == zacznijOdMiesiaca.Miesiac)
                {
                    this.cmbOkresOd.SelectedIndex = i;
                    break;
                }
            }

            if (this.cmbOkresOd.SelectedIndex < 0 && this.bdsOkresyMcOd.Count > 0)
            {
                this.cmbOkresOd.SelectedIndex = 0;
            }
        }

        private void UstawFormeMiesiacPodatkowy()
        {
            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow rwOkMsc =
                (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)this.bdsOkresyMcOd.Current).Row;
            // The quarter is worked out from the month's first day: month 5 gives quarter 2, whose
            // end month is 6. So the checkbox is set only when June is picked. Changing it fires
            // chkCzyVat7K_CheckedChanged, which enables or disables cmbKwartal.
            RokKwartal kwartal = new RokKwartal(new DateTime(rwOkMsc.Rok, rwOkMsc.Mies, 1));

            for (int i = 0; i < this.bdsOkresyKwart.Count; ++i)
            {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow rwKw =
                (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)this.bdsOkresyKwart[i]).Row;

                if (rwKw.Rok == kwartal.Rok && rwKw.Mies == kwartal.Kwartal)
                {
                    this.cmbKwartal.SelectedIndex = i;
                    break;
                }
            }

            bool koniecKwartalu = new RokMiesiac(kwartal.KoniecKwartalu) == new RokMiesiac(rwOkMsc.Rok, rwOkMsc.Mies);
            this.chkCzyVat7K.Checked = koniecKwartalu;
        }

        private void WlaczWylaczWczytanieUzasadnieniaKorekty()
        {
            // The justification box is only editable for a correction that also includes VAT-7K
            // data.
            this.txtUzasadnienieKorekty.Enabled = this.rbCelZlozeniaKorekta.Checked && this.chkCzyVat7K.Checked;
        }

        private void UstawFormeCzyVat7K()
        {
            this.cmbKwartal.Enabled = this.chkCzyVat7K.Checked;
            this.WlaczWylaczWczytanieUzasadnieniaKorekty();
        }




        #region Form Events

        private void FrmTworzDeklaracje_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the data is loaded, so the quarter combo and the justification box
                // start out matching the designer's unchecked box and first-filing choice.
                this.UstawFormeCzyVat7K();
                this.WlaczWylaczWczytanieUzasadnieniaKorekty();

                this.UstalDanePoczatkowe();
                this.cmbOkresOd._ClearErrors();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", ex);
            }
        }

        /// <summary>
        /// This also fires for the selections that UstalDanePoczatkowe makes in code, so the
        /// quarter and checkbox follow the default month.
        /// </summary>
        private void cmbOkresOd_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UstawFormeMiesiacPodatkowy();
        }

        private void rbCelZlozenia_CheckedChanged(object sender, EventArgs e)
        {
            this.WlaczWylaczWczytanieUzasadnieniaKorekty();
        }

        private void chkCzyVat7K_CheckedChanged(object sender, EventArgs e)
        {
            this.UstawFormeCzyVat7K();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (InfraFormExtender.Validate(this))
            {
                var rwMcOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)this.bdsOkresyMcOd.Current).Row;

                // Months before January 2022 only get a warning, with No as the default button.
                // Answering No or Cancel returns and keeps the dialog open; Yes goes on to build
                // the constructor.
                if (new RokMiesiac(rwMcOd.Rok, rwMcOd.Mies) < new RokMiesiac(2022, 1))
                {
                    var odp = MessageBox.Show(this, "Plik JPK_V7K (2) może być użyty do rozliczeń za miesiąc styczeń 2022 lub późniejszy. Do rozliczenia za wybrany miesiąc, proszę skorzystać z pliku JPK_V7K (1).\n\nCzy chcesz przekazać dane do pliku JPK_V7K (2) mimo to?",
                        "Plik JPK_V7K (2) nie może być zastosowany", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (odp == DialogResult.No || odp == DialogResult.Cancel)
                        return;
                }

                try
                {
                    this.TworzDeklaracjeWgDanychZOkna();

                    // DialogResult is set only after the constructor is built, so when building
                    // fails the error is shown, the dialog stays open, and OtworzOkno cannot
                    // return true.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy towrzeniu deklaracji", "Błąd", ex);
                }
            }
        }
        #endregion Form Events
    }
}
