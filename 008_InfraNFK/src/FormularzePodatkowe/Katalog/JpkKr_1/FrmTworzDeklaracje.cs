/*
 * Collects the reporting period for a new JPK_KR declaration and, on OK, builds a CntrlDeklaracja
 * from it. The caller constructs the form with an XOkresy, then calls OtworzOkno, which checks the
 * class attribute against the given form, stores permissions, controller and form, and shows the
 * dialog modally. Load fills the shared period table and selects the year-month mode. The radio
 * buttons switch between the month combos and the date editors, custom validators reject a start
 * after the end, and KonstruktorDeklaracji is set only after validation passes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkKr_1
{
    [KonstruktorFormularzaAttr("JPK_KR", 1)]
    public partial class FrmTworzDeklaracje : Form, IOknoParametrowFormularza
    {
        private XSlFormularzePodatkowe formularz;
        private Uprawnienia upr;
        private CntrlFormularzePodatkowe cntrl;
        private XOkresy okres;

        /// <summary>
        /// Reads only the pair of inputs the selected mode shows and leaves the other pair null, so
        /// the constructor receives either two RokMiesiac values or two dates. The month rows come
        /// from each binding source's Current item, which moves with the combo selection;
        /// btnOK_Click calls this only after InfraFormExtender.Validate succeeds.
        /// </summary>
        private void TworzDeklaracjeWgDanychZOkna()
        {
            RokMiesiac? rokMiesiacOd = null, rokMiesiacDo = null;
            DateTime? dataOd = null, dataDo = null;
            var rodzajDat = WybranyRodzajDat;

            if (rodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                DSWartosciDomyslne.FKOkresySprawozdawczeRow odRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresMcOd.Current).Row;
                DSWartosciDomyslne.FKOkresySprawozdawczeRow doRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresMcDo.Current).Row;

                rokMiesiacOd = new RokMiesiac((int)odRow.Rok, (int)odRow.Mies);
                rokMiesiacDo = new RokMiesiac((int)doRow.Rok, (int)doRow.Mies);
            }
            else
            {
                // .Date drops any time part so both bounds are whole days.
                dataOd = ideOkresDzienOd.Value.Date;
                dataDo = ideOkresDzienDo.Value.Date;
            }

            KonstruktorDeklaracji = new CntrlDeklaracja(upr, rokMiesiacOd, rokMiesiacDo, dataOd, dataDo, rodzajDat, okres);
        }

        /// <summary>
        /// okres is kept because UstalDanePoczatkowe and TworzDeklaracjeWgDanychZOkna both pass it
        /// on; the same value is handed to CntrlXOkresy.ExtendForm.
        /// </summary>
        public FrmTworzDeklaracje(XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        #region IOknoParametrowFormularza Members

        /// <summary>
        /// Dostęp do konstruktora deklaracji.
        /// Dostępny po wykonaniu metody OtworzOkno
        /// </summary>
        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }

        /// <summary>
        /// Only the month radio is tested, so any other state, including neither button checked,
        /// counts as the booking-date mode.
        /// </summary>
        public RodzajDatRozrEnum WybranyRodzajDat
        {
            get
            {
                return rbOkresRokMiesiacObr.Checked == true
                    ? RodzajDatRozrEnum.RokMiesiac
                    : RodzajDatRozrEnum.WgDatyKsiegowej;
            }
        }

        /// <summary>
        /// Throws ArgumentException before storing anything when the attribute does not cover
        /// formularz; otherwise returns true only if the dialog closed with OK, which btnOK_Click
        /// sets after building KonstruktorDeklaracji.
        /// </summary>
        public bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica)
        {
            if (!CzyFormularzObslugiwany(formularz))
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));
            
            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;
            return ShowDialog(oknoRodzica) == DialogResult.OK;
        }

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz)
        {
            var konstruktorDek = DajAtrybutKonstruktorDeklaracji();
            return konstruktorDek != null && konstruktorDek.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
        }

        /// <summary>
        /// Reads attributes of the runtime type without inheritance; no match or more than one
        /// match gives null, which CzyFormularzObslugiwany treats as unsupported.
        /// </summary>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr konstr = null;
            Type tt = this.GetType();
            object[] attributes = tt.GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (attributes.Length == 1)
                konstr = (KonstruktorFormularzaAttr)attributes[0];
            return konstr;
        }
        #endregion

        /// <summary>
        /// The period table is cleared first so rows from an earlier fill are not kept. Checking
        /// the radio raises CheckedChanged, which runs UstawFormeOkresRodzaj and replaces the
        /// designer state where the month combos are hidden and the date editors shown.
        /// </summary>
        private void UstalDanePoczatkowe()
        {
            var zarz = new CntrlZarzadzanieRaportami(upr, okres);
            dsWartosciDomyslne.FKOkresySprawozdawcze.Clear();
            zarz.DajOkresySprawDlaWartosciDomyslnych(dsWartosciDomyslne.FKOkresySprawozdawcze);
            
            rbOkresRokMiesiacObr.Checked = true; 
            txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);
        }

        /// <summary>
        /// Visibility and the required flag change together so validation demands only the pair on
        /// screen; the custom validators also test Visible for the same reason.
        /// </summary>
        private void UstawFormeOkresRodzaj()
        {
            var czyRokMiesiac = WybranyRodzajDat == RodzajDatRozrEnum.RokMiesiac;
            ideOkresDzienOd.Visible = !czyRokMiesiac;
            ideOkresDzienOd._Wymagane = !czyRokMiesiac;
            ideOkresDzienDo.Visible = !czyRokMiesiac;
            ideOkresDzienDo._Wymagane = !czyRokMiesiac;
            cmbOkresMiesiacOd.Visible = czyRokMiesiac;
            cmbOkresMiesiacOd._Wymagane = czyRokMiesiac;
            cmbOkresMiesiacDo.Visible = czyRokMiesiac;
            cmbOkresMiesiacDo._Wymagane = czyRokMiesiac;
        }

        #region EVENTY
        /// <summary>
        /// Errors are shown and swallowed, so the dialog still opens, possibly with an empty period
        /// list.
        /// </summary>
        private void FrmTworzDeklaracje_Load(object sender, EventArgs e)
        {
            try
            {
                UstalDanePoczatkowe();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", ex);
            }
        }
        private void rbOkres_CheckedChanged(object sender, EventArgs e)
        {
            UstawFormeOkresRodzaj();
        }
        /// <summary>
        /// Hooked only to the end combo; skipped when hidden or when either combo has no selection.
        /// A start month later than the end month makes od &gt; dindex true and raises a critical
        /// error.
        /// </summary>
        private void cmbOkresMiesiacDo__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (cmbOkresMiesiacDo.Visible && cmbOkresMiesiacDo.SelectedIndex >= 0 && cmbOkresMiesiacOd.SelectedIndex >= 0)
            {
                DSWartosciDomyslne.FKOkresySprawozdawczeRow odRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresMcOd.Current).Row;
                DSWartosciDomyslne.FKOkresySprawozdawczeRow doRow = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresMcDo.Current).Row;
                RokMiesiac od = new RokMiesiac((int)odRow.Rok, (int)odRow.Mies);
                RokMiesiac dindex = new RokMiesiac((int)doRow.Rok, (int)doRow.Mies);

                if (od > dindex)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Niepoprawny zakres dat (miesiąć od jest większy niż miesiąć do)";
                }
            }
        }
        /// <summary>
        /// Compares by day only; an empty value on either side skips the check and leaves emptiness
        /// to the required flag.
        /// </summary>
        private void ideOkresDzienDo__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (ideOkresDzienDo.Visible && !ideOkresDzienDo.ValueIsDbNull && !ideOkresDzienOd.ValueIsDbNull)
            {
                if (ideOkresDzienOd.Value.Date > ideOkresDzienDo.Value.Date)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Niepoprawny zakres dat (data od jest większa niż data do)";
                }
            }
        }
        /// <summary>
        /// btnOK has no DialogResult of its own, so the dialog closes only here; if building the
        /// declaration throws, the error is shown and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (InfraFormExtender.Validate(this))
            {
                try
                {
                    TworzDeklaracjeWgDanychZOkna();
                    DialogResult = DialogResult.OK;
                    this.Close();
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
