/*
 * A modal dialog for adding a transfer order for a counterparty. The caller sets DaneWprowadzone,
 * then calls OtworzFrmHBDyspozycjePrzelewuKP_D, which gets the dictionary handle, stores the
 * collaborators, fills the controls from that object and shows the form. The symbol, number and
 * account fields depend on each other in that order: a valid symbol scopes and enables the number
 * field, and a validated number picks, keeps or clears the account. On OK the amount must be
 * positive and form validation must pass before the values are written back into the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.XInfra.XKP;

namespace Infra.NFK.Przelewy
{
    public partial class FrmHBDyspozycjePrzelewuKP_D : Form
    {
        /// <summary>
        /// Read by WypelnijKontrolki and written by btnOK_Click, so it must be set before the
        /// dialog opens.
        /// </summary>
        HBDyspozycjePrzelewu hbdysp;
		CntrlXNagObEw cntrlXNag;
        XOkresy okres;
		CntrlPrzelewy cntrl;
		Uprawnienia upr;
		XKontaBankowe xkonto;

        public HBDyspozycjePrzelewu DaneWprowadzone
        {
            set 
            {
                this.hbdysp = value;
            }
            get
            {
                return this.hbdysp;
            }
        }
        
        public FrmHBDyspozycjePrzelewuKP_D(XOkresy okres)
		{
			InitializeComponent();
			this.okres = okres;
        }

        /// <summary>
        /// The handler fields are stored here because the search and validation handlers use them
        /// once the dialog is shown.
        /// </summary>
        public DialogResult OtworzFrmHBDyspozycjePrzelewuKP_D(IWin32Window oknoRodzica, Uprawnienia upr_, XKontaBankowe xkonto_, CntrlPrzelewy cntrl_)
        {
			cntrlXNag = CntrlXNagObEw.DajUchwyt(upr_, okres);
            cntrl = cntrl_;
            upr = upr_;
            xkonto = xkonto_;
            WypelnijKontrolki();
            return ShowDialog(oknoRodzica);
        }

        private void WypelnijKontrolki()
        {
            this.Text += " dopisywanie";
            pskXKonto.ReadOnlyText = true;
            pskSySlow.Enabled = true;
            pskSySlow.Text = hbdysp.sySlow;
            // The number field is given the current dictionary symbol, so lookups of the number
            // stay within that dictionary.
            pskNrEwid.CzlonPo = pskSySlow.Text;
            pskNrEwid.Text = hbdysp.syKth;
            numKwota.ReadOnly = false;
            gbKontrahent.Enabled = true;
            pskSySlow.TylkoPoprawne = false;
            pskNrEwid.TylkoPoprawne = false;
            pskXKonto.UstawKlaseDziedzinowa("Infra.XInfra.XKP.XKOPBank", "XINFRA.dll", "", "");
            pskNrEwid.UstawKlaseDziedzinowa("Infra.XInfra.XKP.XKOP", "XINFRA.dll", "", hbdysp.sySlow);
            // An empty amount shows as 0, and an empty due date shows as the current time.
            numKwota.Wartosc = hbdysp.kwota.GetValueOrDefault(0);
            txtTytulem.Text = hbdysp.tytulem;
			datetimeTerminZaplaty.Value = hbdysp.terminZaplaty.GetValueOrDefault(DateTime.Now);
        }

		/// <summary>
		/// If the search returns nothing, the text that was there before the search is put back.
		/// </summary>
		private void pskSySlow_OnSzukajClick(object sender, EventArgs args)
		{
			string zSlow = this.pskSySlow.Text;
			XNagObEw zNag = cntrlXNag.Szukaj("XKP", this);
			if (zNag != null)
			{
				pskSySlow.Text = zNag.sySlow;
			}
			else
			{
                try
                {
                    pskSySlow.Text = zSlow;
                }
                catch
                {
                }
			}

		}

        private void pskSySlow__CustomValidation(object sender, CustomValidationEventArgs e)
        {
			XNagObEw zNag = XNagObEw.DajXNagObEw(pskSySlow.Text);
			// Accepted when the header exists and either has category 'O' or is the "XKP"
			// dictionary itself.
			if (zNag == null || (zNag.kategoria != 'O' && zNag.sySlow != "XKP"))
			{
				e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowy symbol słownika";
			}
			else
			{
				pskNrEwid.CzlonPo = this.pskSySlow.Text;
			}
			// A failed symbol disables the number field, because it is enabled only while
			// ErrorMessage equals "".
			this.pskNrEwid.Enabled = (e.ErrorMessage == "");
		}

		private void pskNrEwid_OnSzukajClick(object sender, EventArgs args)
		{
			string sNumer = this.pskNrEwid.Text;
			try
			{
				// The account is refreshed only when the search changed the number. Any exception,
				// such as a non-numeric number in int.Parse, is swallowed.
				IKlasaDziedzinowa zKlasa = new CntrlRefleksja(upr, okres).DajObiektSzukanie(this.pskSySlow.Text, this.FindForm(), null);
				if (zKlasa != null)
				{
                    this.pskNrEwid.Wartosc = zKlasa;
					if (this.pskNrEwid.Text != sNumer)
					{
                        XKOPBank ko = cntrl.SzukajXKOPBank(pskSySlow.Text, int.Parse(pskNrEwid.Text));
                        if (ko != null)
                        {
                            pskXKonto.Text = ko.rachunek;
                        }
					}
				}
			}
			catch
			{
			}
		}

		private void pskNrEwid__CustomValidation(object sender, CustomValidationEventArgs e)
		{
			try
			{
				// The account can be edited only when the counterparty has more than one account.
				// With 1 account it is filled automatically. With 3 accounts it is filled when
				// empty or when the typed account doesn't belong to the employee. With 0 accounts
				// it is cleared.
				int ile = XKOPBank.DajIleRachunkow(int.Parse(this.pskNrEwid.Text), pskSySlow.Text);
                pskXKonto.Enabled = ile > 1;
                XKOPBank ko = cntrl.SzukajXKOPBank(this.pskSySlow.Text, int.Parse(pskNrEwid.Text));
                if (ko != null)
                {
                    if (ile == 1 || pskXKonto.Text == "")
                    {
                        pskXKonto.CzlonPrzed = pskNrEwid.Text.Trim() + "\n" + pskSySlow.Text.Trim();
                        pskXKonto.Wartosc = ko;
                    }
                    if (ile > 1 && !cntrl.CzyKontoPracownika(pskSySlow.Text, int.Parse(pskNrEwid.Text), pskXKonto.Text))
                    {
                        pskXKonto.CzlonPrzed = pskNrEwid.Text.Trim() + "\n" + pskSySlow.Text.Trim();
                        pskXKonto.Wartosc = ko;
                    }
                }
                if (ile == 0)
				{
                    pskXKonto.Text = "";
				}
			}
			catch
			{
			}
		}

        private void pskXKonto_OnSzukajClick(object sender, EventArgs args)
        {
            if (String.IsNullOrEmpty(pskNrEwid.Text))
            {
                return;
            }
            
            XKOPBank ko = cntrl.SzukajXKOPBank(pskSySlow.Text, int.Parse(pskNrEwid.Text));
            if (ko != null)
            {
	            pskXKonto.CzlonPrzed = pskNrEwid.Text.Trim() + "\n" + pskSySlow.Text.Trim();
                pskXKonto.Text = ko.rachunek;
            }
        }

        private void pskXKonto__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            int nrEwid;
            // TryParse makes a non-numeric number fail validation instead of throwing.
            if (!int.TryParse(pskNrEwid.Text, out nrEwid) || !cntrl.CzyKontoPracownika(pskSySlow.Text, nrEwid, pskXKonto.Text))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowe konto pracownika";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A non-positive amount raises Min to 0.01 and leaves the dialog open.
            // numKwota_Validating lowers Min back to 0 once the value is positive.
            if (numKwota.Wartosc <= 0)
            {
                numKwota.Min = 0.01M;
                return;
            }
			if (InfraFormExtender.Validate(this))
			{
                // An empty symbol is stored as null.
                hbdysp.sySlow = pskSySlow.Text.Length > 0 ? pskSySlow.Text : null;
                hbdysp.syKth = pskNrEwid.Text;
                hbdysp.kontoKth = pskXKonto.Text;
                // If no bank matches the account, kthBank keeps its earlier value.
                XSlBank bank = XSlBank.DajObiektWgKontaIBAN(hbdysp.kontoKth);
                if (bank != null)
                    hbdysp.kthBank = bank.nazwaSkr;
                hbdysp.kwota = hbdysp.kwotaReal = numKwota.Wartosc;
                hbdysp.terminZaplaty = datetimeTerminZaplaty.Value;
				// The text is trimmed and quotes and CRLF pairs are removed, e.g. "Zapłata
				// \"A\"\r\nB" becomes "Zapłata AB".
				hbdysp.tytulem = txtTytulem.Text.Trim().Replace("\"", "").Replace("\r\n", "");
                DialogResult = DialogResult.OK;
                Close();
			}
        }

        private void numKwota_Validating(object sender, CancelEventArgs e)
        {
            if (numKwota.Wartosc > 0)
            {
                numKwota.Min = 0;
            }
        }
    }

}
