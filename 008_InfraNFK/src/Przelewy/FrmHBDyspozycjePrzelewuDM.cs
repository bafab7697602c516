/*
 * Edits one transfer instruction held in a HBDyspozycjePrzelewu object, both for a new entry and
 * for a change to an existing one. The caller sets DaneWprowadzone and then calls
 * OtworzFrmHBDyspozycjePrzelewuDM, which fetches the dictionary controllers, fills the controls
 * through WypelnijKontrolki and shows the modal dialog. Each system value other than "NKP" uses
 * counterparty dictionaries and XKontaBankowe accounts, while "NKP" uses XKOPBank accounts and
 * skips the counterparty checks. The dictionary, account and split payment handlers keep the
 * fields consistent with one another, and btnOK_Click writes the values back into the same object
 * only after validation succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.XInfra.XKP;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK.Przelewy
{
    public partial class FrmHBDyspozycjePrzelewuDM : Form
    {
        #region Właściwości
        /// <summary>
        /// The same object is read to fill the form and then updated in place on OK, so the caller
        /// sees the edited values through this reference.
        /// </summary>
        public XInfra.HBDyspozycjePrzelewu DaneWprowadzone
        {
            get { return danewprowadzone; }
            set { danewprowadzone = value; }
        }

        #endregion
        /// <summary>
        /// Must be set before OtworzFrmHBDyspozycjePrzelewuDM runs, because WypelnijKontrolki and
        /// the validation handlers read it directly.
        /// </summary>
        private XInfra.HBDyspozycjePrzelewu danewprowadzone;
        /// <summary>
        /// True when adding a new instruction; it controls the title suffix, whether the dictionary
        /// fields can be edited and whether the split payment default is applied.
        /// </summary>
        private bool czynowy;
        private CntrlXNagObEw cntrlXNag;
        private CntrlXSlKth cntrXSlKth;
        private CntrlPrzelewy cntrl;
        private Uprawnienia upr;
        private XInfra.XKontaBankowe xkonto;
        /// <summary>
        /// Read from the "001CzyKlasyfBudz" parameter; it decides whether the budget classification
        /// fields are shown.
        /// </summary>
        private bool czyKlasyfikacja;
        XOkresy okres;

        /// <summary>
        /// Konstruktor formularza edycji/nowe dyspozycje przelewu
        /// </summary>
        /// <param name="okres"></param>
        public FrmHBDyspozycjePrzelewuDM(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        /// <summary>
        /// The controllers are set up here rather than in the constructor because they need the
        /// permissions passed to this call.
        /// </summary>
        public DialogResult OtworzFrmHBDyspozycjePrzelewuDM(IWin32Window oknoRodzica, Uprawnienia upr_,  XInfra.XKontaBankowe xkonto_, bool czynowy_ = false, CntrlPrzelewy cntrl_ = null)
        {
            this.czynowy = czynowy_;
            this.cntrlXNag = CntrlXNagObEw.DajUchwyt(upr_, okres);
            this.cntrXSlKth = CntrlXSlKth.DajUchwyt(upr_, okres);
            this.cntrl = cntrl_;
            this.upr = upr_;
            this.xkonto = xkonto_;
            this.czyKlasyfikacja = cntrl.DajWartoscParametruBool("001CzyKlasyfBudz");

            WypelnijKontrolki();

            return this.ShowDialog(oknoRodzica);
        }


        private void WypelnijKontrolki()
        {
            if (this.czynowy)
                this.Text += " dopisywanie";
            else
                this.Text += " modyfikacja";

            pskXKonto.ReadOnlyText = true;

            // The dictionary and counterparty symbols can be edited only for a new entry or when
            // the source system is "NHB".
            pskSySlow.Enabled = pskSyKth.Enabled = this.czynowy || danewprowadzone.system == "NHB";

            pskSySlow.Text = danewprowadzone.sySlow;
            // CzlonPo on the counterparty control holds the current dictionary symbol;
            // pskSySlow__CustomValidation compares the two to detect that the dictionary has
            // changed.
            pskSyKth.CzlonPo = pskSySlow.Text;
            pskSyKth.Text = danewprowadzone.syKth;
            numKwota.ReadOnly = false;
            pskSyKth.Enabled = pskSySlow.Enabled;
            pskXKonto.Enabled = true;


            if (danewprowadzone.system != "NKP")
            {

                // When editing, the stored account number is used if there is one; otherwise the
                // counterparty's default account is loaded.
                if (!czynowy)
                {
                    XInfra.XKontaBankowe xK;
                    if (!String.IsNullOrEmpty(danewprowadzone.kontoKth))
                    {
                        xK = XInfra.XKontaBankowe.DajDlaNrKonta(danewprowadzone.kontoKth);
                    }
                    else
                    {
                        xK = XInfra.XKontaBankowe.DajKontoDomyslne(danewprowadzone.sySlow, danewprowadzone.syKth);
                    }
                    if (xK != null)
                    {
                        pskXKonto.CzlonPrzed = xK.I_DajKlucz();
                        pskXKonto.Text = xK.nrKonta;
                    }
                }

                chbSplitPayment.Checked = danewprowadzone.wskSP.GetValueOrDefault(false);
                numNetto.Text = danewprowadzone.kwotaNetto.GetValueOrDefault(0).ToString("F2");
                numVAT.Text = danewprowadzone.kwotaVAT.GetValueOrDefault(0).ToString("F2");
                txtDokument.Text = danewprowadzone.nrDokumentu;
            }
            else
            {
                pskSySlow.TylkoPoprawne = false;
                pskSyKth.TylkoPoprawne = false;
                // For "NKP" the symbol must parse as an integer, since int.Parse throws otherwise.
                // The account field can be edited only when more than one account exists.
                pskXKonto.Enabled = XKOPBank.DajIleRachunkow(int.Parse(danewprowadzone.syKth), danewprowadzone.sySlow) > 1;
                XKOPBank xK = XKOPBank.DajObiektBezSpacji(int.Parse(danewprowadzone.syKth), danewprowadzone.sySlow, danewprowadzone.kontoKth);
                if (xK != null)
                {
                    pskXKonto.UstawKlaseDziedzinowa("Infra.XInfra.XKP.XKOPBank", "XINFRA.dll", xK.I_DajKlucz(), "");
                    // The account lookup key is built from the counterparty symbol and the
                    // dictionary symbol, joined by a newline.
                    pskXKonto.CzlonPrzed = String.Format("{0}\n{1}", pskSyKth.Text.Trim(), pskSySlow.Text.Trim());
                    pskXKonto.Text = xK.rachunek;
                }
                txtTytulem.Focus();
                chbSplitPayment.Checked = chbSplitPayment.Enabled = false;
            }

            numKwota.Wartosc = danewprowadzone.kwota.GetValueOrDefault(0m);
            txtTytulem.Text = danewprowadzone.tytulem;
            // A missing payment date defaults to the current moment.
            datetimeTerminZaplaty.Value = danewprowadzone.terminZaplaty.GetValueOrDefault(DateTime.Now);


            txtRozdzial.Visible = txtParagraf.Visible = labelKlasyfikacjaB.Visible = czyKlasyfikacja;
            // A stored classification that fails to parse leaves both fields empty, because the
            // exception is swallowed.
            if (czyKlasyfikacja && !String.IsNullOrEmpty(danewprowadzone.klasyfikBudzet))
            {
                try
                {
                    var klasyf = new CntrlPrzelewy.KlasyfikacjaBudzetowa(danewprowadzone.klasyfikBudzet);
                    txtRozdzial.Text = klasyf.Rozdzial;
                    txtParagraf.Text = klasyf.Paragraf;
                }
                catch { }
            }
            // The enabled state is taken from the stored flag first. For a new entry the parameter
            // default is applied afterwards, and if it changes the checkbox,
            // chbSplitPayment_CheckedChanged re-syncs the three fields.
            numNetto.Enabled = numVAT.Enabled = txtDokument.Enabled = chbSplitPayment.Checked;
            if (this.czynowy)
            {
                bool splitpayment = cntrl.DajWartoscParametruBool("010SplitPayment");
                chbSplitPayment.Checked = splitpayment;
            }
        }

        private void pskSySlow_OnSzukajClick(object sender, EventArgs args)
        {
            // The typed text is kept so it can be put back when the search is cancelled and
            // returns null.
            string p = pskSySlow.Text;

            XNagObEw z = cntrlXNag.Szukaj('K', this);

            if (z != null)
            {
                pskSySlow.Text = z.sySlow;
            }
            else
            {
                try
                {
                    pskSySlow.Text = p;
                }
                catch { }
            }
        }

        private void pskSySlow__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            var slow = XNagObEw.DajXNagObEw(pskSySlow.Text);
            // For systems other than "NKP", a dictionary that exists but is not of category 'K' is
            // also rejected.
            if (slow == null || (slow.kategoria != 'K' && danewprowadzone.system != "NKP"))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowy symbol słownika";
            }

            // Choosing a different dictionary invalidates the selected counterparty and account,
            // so both are cleared and the counterparty control is pointed at the new dictionary.
            if (pskSyKth.CzlonPo != pskSySlow.Text)
            {
                pskSyKth.Text = "";
                pskSyKth.Wartosc = null;
                pskSyKth.CzlonPo = pskSySlow.Text;
                pskXKonto.Text = "";
                pskXKonto.Wartosc = null;
            }
        }

        private void pskSyKth_OnSzukajClick(object sender, EventArgs args)
        {
            string s = pskSyKth.Text;

            try
            {
                pskSyKth.CzlonPo = pskSySlow.Text;
                XSlKth z = cntrXSlKth.Szukaj(pskSySlow.Text, s, this);

                if (z != null)
                {
                    pskSyKth.Text = z.syKth;
                }
                else
                {
                    try
                    {
                        pskSyKth.Text = s;
                    }
                    catch { }
                }

                // The default account is loaded only when the search actually changed the
                // counterparty and the new symbol passes the control's own check. Re-selecting the
                // same counterparty therefore keeps a hand-picked account.
                if (pskSyKth.Text != s && pskSyKth._IsOk())
                {
                    var xK = XInfra.XKontaBankowe.DajKontoDomyslne(pskSySlow.Text, pskSyKth.Text);
                    if (xK != null)
                    {
                        pskXKonto.CzlonPrzed = xK.I_DajKlucz();
                        pskXKonto.Text = xK.nrKonta;
                    }
                }
            }
            catch { }
        }

        private void pskSyKth__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // Counterparties from "NKP" are not checked against the counterparty dictionary.
            if (danewprowadzone.system == "NKP")
                return;

            if (!XSlKth.CzyIstnieje(pskSySlow.Text, pskSyKth.Text))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Brak kontrahenta w słowniku";
                return;
            }

            var xkonto = XInfra.XKontaBankowe.DajKontoDomyslne(pskSySlow.Text, pskSyKth.Text);
            if (xkonto == null)
            {
                pskXKonto.Wartosc = null;
                e.CriticalError = true;
                e.ErrorMessage = "Kontrahent nie posiada konta bankowego";
                return;
            }

            // An empty account field is filled with the default account; a non-empty one is
            // checked against the counterparty below.
            if (String.IsNullOrWhiteSpace(pskXKonto.Text))
            {
                pskXKonto.CzlonPrzed = xkonto.I_DajKlucz();
                pskXKonto.Text = xkonto.nrKonta;
            }
            else
            {
                var xkontoWPrzel = XInfra.XKontaBankowe.DajDlaNrKonta(pskXKonto.Text);
                // An account typed in that is unknown or belongs to another counterparty is
                // replaced with this counterparty's default account.
                if (xkontoWPrzel == null || xkontoWPrzel.syKlucz != pskSyKth.Text)
                {
                    pskXKonto.CzlonPrzed = xkonto.I_DajKlucz();
                    pskXKonto.Text = xkonto.nrKonta;
                }
            }

        }

        private void pskXKonto_OnSzukajClick(object sender, EventArgs args)
        {
            // Without a counterparty symbol there is nothing to search for, so the click does
            // nothing.
            if (String.IsNullOrEmpty(this.pskSyKth.Text))
                return;

            if (danewprowadzone.system != "NKP")
            {

                var cntrlXKonto = new Infra.XInfra.CntrlXKontaBankowe(CntrlXKontaBankowe.Slownik.Kontrahenta, upr, okres, this.pskSySlow.Text, this.pskSyKth.Text);
                try
                {
                    var xKonto = cntrlXKonto.Szukaj(this);

                    if (xKonto != null)
                    {
                        pskXKonto.CzlonPrzed = xKonto.I_DajKlucz();
                        pskXKonto.Text = xKonto.nrKonta;
                    }

                }
                catch { }
            }
            else
            {
                // The "NKP" search uses the symbols stored in the instruction, not the current
                // control text.
                var okpSzukan = cntrl.SzukajXKOPBank(danewprowadzone.sySlow, int.Parse(danewprowadzone.syKth));
                if (okpSzukan != null)
                    pskXKonto.Text = okpSzukan.rachunek;
            }
        }


        private void chbSplitPayment_CheckedChanged(object sender, EventArgs e)
        {
            // The net, VAT and document fields are editable only while split payment is checked.
            numVAT.Enabled = numNetto.Enabled = txtDokument.Enabled = chbSplitPayment.Checked;
        }



        private void btnOK_Click(object sender, EventArgs e)
        {
            if (InfraFormExtender.Validate(this))
            {
                // A zero or negative amount stops here without closing the dialog. Min is raised
                // to 0.01 at this point and is put back to 0.00 only after an amount above zero
                // passes.
                if (numKwota.Wartosc <= 0)
                {
                    numKwota.Min = 0.01m;

                    return;
                }
                numKwota.Min = 0.00m;
                // An empty dictionary symbol is stored as null, while an empty counterparty symbol
                // is stored as an empty string.
                danewprowadzone.sySlow = pskSySlow.Text.Length > 0 ? pskSySlow.Text : null;
                danewprowadzone.syKth = pskSyKth.Text;
                danewprowadzone.kontoKth = pskXKonto.Text;

                if (danewprowadzone.system != "NKP")
                {
                    // For systems other than "NKP" the bank name is taken from the account
                    // control's _Nazwa. For "NKP" it is looked up by the IBAN, and if no bank is
                    // found the previous kthBank value stays.
                    danewprowadzone.kthBank = pskXKonto._Nazwa;
                }
                else
                {
                    var bank = XSlBank.DajObiektWgKontaIBAN(danewprowadzone.kontoKth);
                    if (bank != null)
                        danewprowadzone.kthBank = bank.nazwaSkr;
                }

                danewprowadzone.kwota = danewprowadzone.kwotaReal = numKwota.Wartosc;
                danewprowadzone.terminZaplaty = datetimeTerminZaplaty.Value;
                // Quotes and CRLF pairs are removed; for example, "Faktura \"A1\"\r\nB" becomes
                // "Faktura A1B".
                danewprowadzone.tytulem = txtTytulem.Text.Trim().Replace("\"", "").Replace("\r\n", "");
                
                danewprowadzone.klasyfikBudzet = CntrlPrzelewy.KlasyfikacjaBudzetowa.DajStrDoBazy(txtRozdzial.Text.Trim(), txtParagraf.Text.Trim());

                danewprowadzone.wskSP = chbSplitPayment.Checked;
                // The net amount, VAT amount and document number are written only when split
                // payment is checked; otherwise the object keeps its earlier values. Text that
                // does not parse is stored as 0, because TryParse sets the out value to 0 when it
                // fails.
                if (chbSplitPayment.Checked)
                {
                    decimal dVatNetto;
                    decimal.TryParse(numNetto.Text, out dVatNetto);
                    danewprowadzone.kwotaNetto = dVatNetto;
                    decimal.TryParse(numVAT.Text, out dVatNetto);
                    danewprowadzone.kwotaVAT = dVatNetto;
                    danewprowadzone.nrDokumentu = txtDokument.Text;
                }

                // DialogResult is set before Close so that ShowDialog in
                // OtworzFrmHBDyspozycjePrzelewuDM returns OK.
                DialogResult = DialogResult.OK;

                Close();

            }
        }

        private void numNetto__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // The result is reset on every call so that an error from an earlier check does not
            // remain after split payment is turned off.
            e.ErrorMessage = "";
            e.CriticalError = false;
            if (chbSplitPayment.Checked)
            {
                decimal dVat;                
                // Text that does not parse becomes 0 and passes this check; only a parsed negative
                // number is rejected.
                decimal.TryParse(numNetto.Text,out dVat);
                if (dVat < 0)
                {
                    e.ErrorMessage = "Błędna wartość";
                    e.CriticalError = true;
                }
            }
        }

        private void numVAT__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            e.ErrorMessage = "";
            e.CriticalError = false;
            if (chbSplitPayment.Checked)
            {
                decimal dVat;
                // As with the net amount, text that does not parse counts as 0 and only a negative
                // VAT amount is rejected.
                decimal.TryParse(numVAT.Text, out dVat);
                if (dVat < 0)
                {
                    e.ErrorMessage = "Błędna wartość";
                    e.CriticalError = true;
                }
            }

        }

        private void txtDokument__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            e.ErrorMessage = "";
            e.CriticalError = false; 
            // A document number made only of spaces counts as empty, but only when split payment
            // is checked.
            if (chbSplitPayment.Checked && String.IsNullOrEmpty(txtDokument.Text.Trim()))
            {
                e.ErrorMessage = "Numer dokumentu nie może być pusty";
                e.CriticalError = true;
            }
        }


    }

}
