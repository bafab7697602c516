/*
 * Adds one account definition to an existing cost circle. The caller calls Dopisz, which shows the
 * circle's symbol and name read-only, opens the form modally and returns what `ret` holds
 * afterwards. The combo handlers store the position letter, group code and name, the action sign,
 * and either an account mask (groups 4–7) or a chart-of-accounts account. OK validates the form,
 * builds an FKKragKosztowyDef from that state and passes it to cntrl.DopiszDefInt. Only a
 * successful save sets `ret`, so cancelling returns null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;

namespace Infra.NFK.KragKosztowy
{
    public partial class FrmKragKosztowyDefOkno2DM : Form
    {
        public FrmKragKosztowyDefOkno2DM(CntrlKragKosztowy cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

            // The account picker gets the same permissions object that later supplies the login
            // stamped on the saved definition.
            kntKonto.Uprawnienia = upr;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private CntrlKragKosztowy cntrl;
        private Uprawnienia upr;
        private FKKragKosztowyDef ret;
        private FKKragKosztowyWyk krag;
        private char kragAlg;
        private char kragAkcja;
        private XOkresy okres;
        /// <summary>
        /// Appended after the group digit, so choosing group 4 sets the edit mask to "4" followed
        /// by this text, with the leading digit already typed in.
        /// </summary>
        private readonly string stalaMaski = "CCCCCCCCCCCCCCCCCCCCCCCCCCC*";
        private string defkont = "";
        private string kragGrupa = "";
        private string kragNzGrupy = "";

        /// <summary>
        /// `ent` supplies the symbol and name shown in the form. It is kept in `krag` so that OK
        /// can copy its syKregu into the new definition. The call blocks until the form closes.
        /// </summary>
        internal FKKragKosztowyDef Dopisz(FKKragKosztowyWyk ent, IWin32Window oknoRodzica)
        {
            txtSymbolKregu.Text = ent.syKregu;
            txtNazwaKregu.Text = ent.nzKregu;
            krag = ent;

            cmbPozycja.Select();

            this.ShowDialog(oknoRodzica);
            return ret;
        }

        private void cmbDefinicja_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtKonto.UpdateValueWithCurrentText();

            // Indices 0–3 switch to mask mode, where txtKonto is required and the picker is off.
            // Index 4 switches to the picker, which becomes required, while txtKonto is cleared,
            // unmasked and made read-only. The `defkont` set here is read again in btnOK_Click.
            switch (cmbDefinicja.SelectedIndex)
            {
                case 0:     //Konta zespołu 4
                    kntKonto.Enabled = false;
                    txtKonto.ReadOnly = false;
                    txtKonto._PoleWymagane = true;
                    txtKonto.Text = "4";
                    txtKonto.EditMask = "4" + stalaMaski;
                    kntKonto.Wymagane = false;
                    defkont = txtKonto.Value.ToString();
                    break;

                case 1:     //Konta zespołu 5
                    kntKonto.Enabled = false;
                    txtKonto.ReadOnly = false;
                    txtKonto._PoleWymagane = true;
                    txtKonto.Text = "5"; 
                    txtKonto.EditMask = "5" + stalaMaski;
                    kntKonto.Wymagane = false;
                    defkont = txtKonto.Value.ToString();
                    break;

                case 2:     //Konta zespołu 6
                    kntKonto.Enabled = false;
                    txtKonto.ReadOnly = false;
                    txtKonto._PoleWymagane = true;
                    txtKonto.Text = "6";
                    txtKonto.EditMask = "6" + stalaMaski;
                    kntKonto.Wymagane = false;
                    defkont = txtKonto.Value.ToString();
                    break;

                case 3:     //Konta zespołu 7
                    kntKonto.Enabled = false;
                    txtKonto.ReadOnly = false;
                    txtKonto._PoleWymagane = true;
                    txtKonto.Text = "7";
                    txtKonto.EditMask = "7" + stalaMaski;
                    kntKonto.Wymagane = false;
                    defkont = txtKonto.Value.ToString();
                    break;

                case 4:     //Konta planu kont
                    kntKonto.Enabled = true;
                    txtKonto.ReadOnly = true;
                    txtKonto._PoleWymagane = false;
                    txtKonto.EditMask = "";
                    txtKonto.Text = "";
                    kntKonto.Wymagane = true;
                    defkont = "Konto";
                    break;
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            ret = null;
            this.Close();
        }

        private void cmbPozycja_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1, for example, gives 'R', group "20R" and the MA settlement name. With no
            // selection the letter becomes '\0', and the group fields keep their earlier values.
            switch (cmbPozycja.SelectedIndex)
            {
                case 0: kragAlg = 'W'; kragGrupa = "10W"; kragNzGrupy = "Konta kosztów wywołujące kontrolę kręgu [WN]"; break;
                case 1: kragAlg = 'R'; kragGrupa = "20R"; kragNzGrupy = "Konta rozliczenia kosztów [MA]"; break;
                case 2: kragAlg = 'Z'; kragGrupa = "30Z"; kragNzGrupy = "Konta kosztów zamykające kontrolę kręgu [WN]"; break;  
                default: kragAlg = '\0'; break;
            }
        }

        private void txtKonto__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // In picker mode `_PoleWymagane` is false, so the check is skipped. In mask mode
            // "401*" passes, while "401" fails as a critical error and blocks the save.
            if (!txtKonto._PoleWymagane) return;
            txtKonto.UpdateValueWithCurrentText();
            if (!txtKonto.Value.ToString().EndsWith("*"))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Definicja maski konta musi kończyć się znakiem '*'";
                return;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this)) return;

            string nzKonta = "";
            // Builds the group name from the combo index: index 1 gives "Konta kosztów zespół 5".
            // Index 4 would give "zespół 8", but the account lookup below replaces it, or the
            // method returns.
            nzKonta = "Konta kosztów zespół " + (cmbDefinicja.SelectedIndex+4).ToString();
            defkont = txtKonto.Value.ToString();
            // For mask rules kntKonto is disabled, so saving or looking up the account can throw.
            // For mask rules the catch keeps the mask and the group name built above.
            try
            {
                kntKonto.ZapiszKonta();
                XTPKOpis konto1 = XTPKOpis.DajObiekt(okres.okresO, kntKonto.Konto);
                nzKonta = konto1.nzKonta;
                defkont = konto1.konto;
            }
            catch (Exception ex)
            {
                if (cmbDefinicja.SelectedIndex == 4)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    return;
                }
            }
            // The current login and DateTime.Now fill both pairs of user and time fields.
            FKKragKosztowyDef krag = new FKKragKosztowyDef(
                    okres.okresO,
                    this.krag.syKregu,
                    kragAlg,
                    kragGrupa,
                    kragNzGrupy,
                    kragAkcja,
                    defkont,
                    nzKonta,
                    kntKonto.Konto,
                    upr.Login,
                    DateTime.Now,
                    upr.Login,
                    DateTime.Now);

            // If DopiszDefInt throws, the error is shown and the form stays open with `ret`
            // unchanged, so the user can correct the data or cancel.
            try
            {
                cntrl.DopiszDefInt(krag);
                ret = krag;
                this.Close();
            }
            catch (Exception ee)
            {
                OknaDialogowe.DodawanieNiePowiodloSie(this, ee);
            }
        }

        private void cmbAkcja_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0, including -1 for no selection, gives '-'.
            if (cmbAkcja.SelectedIndex == 0)
                kragAkcja = '+';
            else
                kragAkcja = '-';
        }
    }
}
