/*
 * Event handlers of the posting-scheme form that keep its controls consistent with the chosen
 * options. Each algorithm combo box maps its display text to a code kept in a form field
 * (kwotaAlg, kontoAlgWN, kontoAlgMA). It enables only the inputs that code needs, marks them
 * required, and clears the values and errors of all others. The Wn and Ma account sides have
 * parallel handlers, and the register kind in wykaz.rdRejestru decides which account algorithms
 * are offered. Lookup handlers open a search window, reload the bound table in ds, dsWN or dsMA,
 * then set or restore the selection.
 */
using System;
using System.Windows.Forms;
using Infra.XInfra;
using System.Xml.Xsl;
using System.Data;
using Infra.Formy;
using C1.Win.C1List;         
using Infra.Bezpieczenstwo;
using Infra.XInfra.TabKonwObKonto;
using Infra.XInfra.KontrolkaKonto;


namespace Infra.NFK.SchematyDekretacji
{
	public partial class FrmSchematyDekretacjiOkno2DM : System.Windows.Forms.Form
	{
        #region cmbKwotaAlg_SelectedIndexChanged
        /// <summary>
        /// Translates the chosen amount algorithm text into the code stored in kwotaAlg and
        /// switches the amount inputs. NAG needs an amount code; POZ needs an amount code and also
        /// allows a position classifier. STA needs a fixed amount, DEK needs the posting position
        /// and its structure, and BEZ or an unknown text needs nothing. Each branch sets every
        /// amount control explicitly, so no enabled, required or filled state survives from the
        /// previous choice.
        /// </summary>
        private void cmbKwotaAlg_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every choice starts by clearing and disabling the VAT rate and restoring the amount
            // percentage to 100, so these never carry over between algorithms.
            pskStawkaVAT._ClearErrors();
            pskStawkaVAT._Wymagane = false;
            pskStawkaVAT.Text = "";
            pskStawkaVAT.Enabled = false;
            txtProcentKwoty.Text = "100,0000";

            // The switch matches the exact display texts, so renaming a list item without changing
            // its case here would send it to the default branch.
            switch (cmbKwotaAlg.Text)
            {
                case "Wartość z nagłówka dokumentu":
                    kwotaAlg = "KW(NAG)";

                    cmbKwotaKod.Enabled = true;
                    lblKwotaKod.Enabled = true;
                    cmbKwotaKod._Wymagane = true;

                    // The amount code selection is cleared even when the field stays enabled, so
                    // the user must pick a code again for the new algorithm.
                    cmbKwotaKod.SelectedIndex = -1;
                    cmbKwotaKod._ClearErrors();

                    // The amount-for-posting link is dropped in every branch, because it belonged
                    // to the amount code that was just cleared.
                    fkKwotyDodekretacji = null;
                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = false;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = false;

                    txtKwotaStala.Enabled = false;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = false;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = false;

                    lblPozDek.Enabled = false;
                    lblPozDekStr.Enabled = false;

                    cmbPozDekStr.Enabled = false;
                    cmbPozDekStr._Wymagane = false;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = false;
                    txtPozDek._PoleWymagane = false;
                    txtPozDek._ClearErrors();


                    break;
                // Same as the header case, except that the position classifier lookup is enabled
                // as an optional input.
                case "Wartość z pozycji dokumentu":
                    kwotaAlg = "KW(POZ)";

                    cmbKwotaKod.Enabled = true;
                    lblKwotaKod.Enabled = true;
                    cmbKwotaKod._Wymagane = true;
                    cmbKwotaKod.SelectedIndex = -1;
                    fkKwotyDodekretacji = null;
                    cmbKwotaKod._ClearErrors();

                    // The classifier stays optional (_Wymagane false) even though it is enabled
                    // here.
                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = true;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = true;

                    txtKwotaStala.Enabled = false;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = false;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = false;

                    lblPozDek.Enabled = false;
                    lblPozDekStr.Enabled = false;

                    cmbPozDekStr.Enabled = false;
                    cmbPozDekStr._Wymagane = false;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = false;
                    txtPozDek._PoleWymagane = false;
                    txtPozDek._ClearErrors();
                    break;
                // Only the fixed amount field is enabled and required; all lookup-based inputs are
                // disabled.
                case "Wartość stała":
                    kwotaAlg = "KW(STA)";

                    cmbKwotaKod.Enabled = false;
                    lblKwotaKod.Enabled = false;
                    cmbKwotaKod._Wymagane = false;
                    // Clearing the selection of the disabled amount code combo is guarded so that
                    // a failure there cannot stop the rest of the reset.
                    try
                    { cmbKwotaKod.SelectedIndex = -1; }
                    catch { }
                    fkKwotyDodekretacji = null;
                    cmbKwotaKod._ClearErrors();

                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = false;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = false;

                    txtKwotaStala.Enabled = true;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = true;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = true;

                    lblPozDek.Enabled = false;
                    lblPozDekStr.Enabled = false;

                    cmbPozDekStr.Enabled = false;
                    cmbPozDekStr._Wymagane = false;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = false;
                    txtPozDek._PoleWymagane = false;
                    txtPozDek._ClearErrors();
                    break;
                // The amount is taken from another posting, so only the posting position field and
                // its structure combo are enabled and both are required.
                case "Wartość pobrana z innego dekretu":
                    kwotaAlg = "KW(DEK)";

                    cmbKwotaKod.Enabled = false;
                    lblKwotaKod.Enabled = false;
                    cmbKwotaKod._Wymagane = false;
                    try
                    { cmbKwotaKod.SelectedIndex = -1; }
                    catch { }
                    fkKwotyDodekretacji = null;
                    cmbKwotaKod._ClearErrors();

                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = false;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = false;

                    txtKwotaStala.Enabled = false;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = false;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = false;

                    lblPozDek.Enabled = true;
                    lblPozDekStr.Enabled = true;

                    cmbPozDekStr.Enabled = true;
                    cmbPozDekStr._Wymagane = true;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = true;
                    txtPozDek._PoleWymagane = true;
                    txtPozDek._ClearErrors();
                    break;
                // No amount is defined, so every amount input is disabled, emptied and made
                // optional.
                case "Bez definicji kwoty":
                    kwotaAlg = "KW(BEZ)";

                    cmbKwotaKod.Enabled = false;
                    lblKwotaKod.Enabled = false;
                    cmbKwotaKod._Wymagane = false;
                    try
                    { cmbKwotaKod.SelectedIndex = -1; }
                    catch { }
                    fkKwotyDodekretacji = null;
                    cmbKwotaKod._ClearErrors();

                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = false;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = false;

                    txtKwotaStala.Enabled = false;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = false;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = false;

                    lblPozDek.Enabled = false;
                    lblPozDekStr.Enabled = false;

                    cmbPozDekStr.Enabled = false;
                    cmbPozDekStr._Wymagane = false;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = false;
                    txtPozDek._PoleWymagane = false;
                    txtPozDek._ClearErrors();
                    break;
                // An empty or unrecognised text clears the code and leaves every amount input
                // disabled, the same as the no-amount case.
                default:
                    kwotaAlg = "";

                    cmbKwotaKod.Enabled = false;
                    lblKwotaKod.Enabled = false;
                    cmbKwotaKod._Wymagane = false;
                    try
                    { cmbKwotaKod.SelectedIndex = -1; }
                    catch { }
                    fkKwotyDodekretacji = null;
                    cmbKwotaKod._ClearErrors();

                    pskKlasyfikatoryPozDok._Wymagane = false;
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;
                    pskKlasyfikatoryPozDok.Enabled = false;
                    pskKlasyfikatoryPozDok._ClearErrors();
                    lblKlasyfikatoryPozDok.Enabled = false;

                    txtKwotaStala.Enabled = false;
                    txtKwotaStala.Text = "";
                    txtKwotaStala.Required = false;
                    txtKwotaStala._ClearErrors();
                    lblKwotaStala.Enabled = false;

                    lblPozDek.Enabled = false;
                    lblPozDekStr.Enabled = false;

                    cmbPozDekStr.Enabled = false;
                    cmbPozDekStr._Wymagane = false;
                    cmbPozDekStr.SelectedIndex = -1;
                    cmbPozDekStr._ClearErrors();

                    txtPozDek.Text = "";
                    txtPozDek.Enabled = false;
                    txtPozDek._PoleWymagane = false;
                    txtPozDek._ClearErrors();
                    break;
            }
            return;
        }

        #endregion

        /// <summary>
        /// Opens the VAT rate search and then reloads the rate list for the current period. The
        /// selection is restored afterwards: the picked rate if one was chosen, else the earlier
        /// value, else no selection.
        /// </summary>
        private void pskStawkaVAT_OnSzukajClick(object sender, EventArgs args)
        {
            XTabVat xTabVat = CntrlXTabVat.DajUchwyt(upr, okres).Szukaj(this as IWin32Window);
            if (xTabVat != null)
            {
                pskStawkaVAT.Text = xTabVat.pozVat;
            }

            // The current value is captured before the table is cleared so it can be restored
            // after the reload. A missing selection makes ToString throw, which is swallowed and
            // leaves the value null.
            object value2 = null;
            try
            {
                value2 = (object)pskStawkaVAT.SelectedValue.ToString();
            }
            catch
            {
            }

            // The rate table is emptied before reloading, so rates added or changed in the search
            // window replace the old rows instead of being appended.
            ds.XTabVat.Clear();
            XTabVat.DajWszystkoFrmXTabVatOkresO((DataSet)ds, okres.okresO);

            if (xTabVat != null)
            {
                pskStawkaVAT.SelectedValue = (object)xTabVat.pozVat;
            }
            else
            {
                // If the earlier value cannot be reselected, the selection is cleared instead of
                // leaving an error.
                try
                {
                    pskStawkaVAT.SelectedValue = value2;
                }
                catch
                {
                    pskStawkaVAT.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Validates the amount percentage, rounded to four decimals. For example, 12.345678
        /// becomes 12.3457 and the text is rewritten. A value of zero or less, or text that does
        /// not parse, is reset to 100 with a blocking error. A value above 100 is kept with a
        /// non-blocking warning.
        /// </summary>
        private void txtProcentKwoty__CustomValidation(object sender, Infra.Formy.CustomValidationEventArgs e)
        {
            // The value is refreshed from the typed text first, because the checks below read
            // Value rather than Text.
            txtProcentKwoty.UpdateValueWithCurrentText();
            try
            {
                decimal test = decimal.Parse(txtProcentKwoty.Value.ToString());
                // Rounds through a four-decimal string in the current culture; parsing it back
                // gives the stored precision, e.g. 12.345678 → "12.3457" → 12.3457.
                test = decimal.Parse(test.ToString("f4"));
                // The text is rewritten only when rounding changed the value, so correctly entered
                // values are left as typed.
                if (decimal.Parse(txtProcentKwoty.Value.ToString()) != test)
                {
                    txtProcentKwoty.Text = test.ToString();
                    txtProcentKwoty.UpdateValueWithCurrentText();
                }

                // Zero or negative percentages are replaced by 100 and marked critical, which
                // blocks leaving the field.
                if (test <= 0)
                {
                    txtProcentKwoty.Text ="100,0000";
                    txtProcentKwoty.UpdateValueWithCurrentText();
                    e.ErrorMessage = "Procent musi być większy od 0";
                    e.CriticalError = true;
                }
                // Values above 100 are allowed; CriticalError false only shows the warning.
                if (test > 100)
                {
                    txtProcentKwoty.UpdateValueWithCurrentText();
                    e.ErrorMessage = "Uwaga, procent kwoty przekracza 100. Można kontynuować.";
                    e.CriticalError = false;
                }

            }
            catch
            {
                // Any parse failure, including empty text, falls back to 100 with a critical
                // error.
                txtProcentKwoty.Text = "100,0000";
                txtProcentKwoty.UpdateValueWithCurrentText();
                e.CriticalError = true;
                e.ErrorMessage = "Wpisano nieprawidłową kwotę";

            }
        }

        /// <summary>
        /// Opens the classifier search for the current register kind and reloads the classifier
        /// list for that kind. It selects the picked classifier, or else tries to restore the
        /// earlier one, or else clears the selection.
        /// </summary>
        private void pskKlasyfikatoryPozDok_OnSzukajClick(object sender, EventArgs args)
        {

            // The displayed text is kept before the reload and later tried as the selected value,
            // so it only restores when the text equals the value key.
            string value = pskKlasyfikatoryPozDok.Text;

            var klasyfikator = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, okres).Szukaj(wykaz.rdRejestru, this as IWin32Window);

            // The table is cleared before reloading, so the list mirrors the register's current
            // classifiers.
            ds.FKKlasyfikatoryPozDok.Clear();
            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(ds, wykaz.rdRejestru, okres);

            if (klasyfikator != null )
            {
                pskKlasyfikatoryPozDok.SelectedValue = klasyfikator.syKlasyfPoz;
            }
            else
            {
                try
                {
                    pskKlasyfikatoryPozDok.SelectedValue = value;
                }
                catch
                {
                    pskKlasyfikatoryPozDok.SelectedIndex = -1;

                }
            }
        }


        /// <summary>
        /// Turns the Wn side on or off. Turning it on rebuilds the algorithm list for the register
        /// kind; turning it off clears the selection, resets the sign to the first entry and
        /// empties the algorithm code and account display.
        /// </summary>
        private void chkKontoWN_CheckedChanged(object sender, EventArgs e)
        {

            grbKontoWN.Enabled = chkKontoWN.Checked;

            if (chkKontoWN.Checked==true )
            {
                // The list is cleared before refilling, so toggling the checkbox several times
                // never duplicates entries.
                cmbAlgorytmWN.Items.Clear();
                // Only BA and KA registers get the extra "Konto przypisane do rejestru" option;
                // other kinds get three options. Item positions therefore differ by register kind,
                // so code elsewhere should match on text, as the algorithm handlers do, not on
                // index.
                if (wykaz.rdRejestru == "BA" || wykaz.rdRejestru == "KA")
                {
                    cmbAlgorytmWN.Items.Add("Konto z planu kont");
                    cmbAlgorytmWN.Items.Add("Konto przypisane do rejestru");
                    cmbAlgorytmWN.Items.Add("Konto przypisane do obiektu ewidencyjnego");
                    cmbAlgorytmWN.Items.Add("Konto definiowane - def. dla wybranych poziomów");
                }
                else
                {
                    cmbAlgorytmWN.Items.Add("Konto z planu kont");
                    cmbAlgorytmWN.Items.Add("Konto przypisane do obiektu ewidencyjnego");
                    cmbAlgorytmWN.Items.Add("Konto definiowane - def. dla wybranych poziomów");
                }
            }
            else
            {
                cmbAlgorytmWN.SelectedIndex =-1;
                cmbAlgorytmWN._ClearErrors();
                // Index 0 is the first sign entry, used as the neutral state when the side is
                // switched off.
                cmbZnakWN.SelectedIndex =0;
                kontoAlgWN ="";
                kontoObrazWN = "";
            }
        }

        /// <summary>
        /// Ma-side counterpart of chkKontoWN_CheckedChanged, with the same options by register
        /// kind.
        /// </summary>
        private void chkKontoMA_CheckedChanged(object sender, EventArgs e)
        {
            grbKontoMA.Enabled = chkKontoMA.Checked;

            if (chkKontoMA.Checked==true )
            {
                cmbAlgorytmMA.Items.Clear();
                if (wykaz.rdRejestru == "BA" || wykaz.rdRejestru == "KA")
                {
                    cmbAlgorytmMA.Items.Add("Konto z planu kont");
                    cmbAlgorytmMA.Items.Add("Konto przypisane do rejestru");
                    cmbAlgorytmMA.Items.Add("Konto przypisane do obiektu ewidencyjnego");
                    cmbAlgorytmMA.Items.Add("Konto definiowane - def. dla wybranych poziomów");
                }
                else
                {
                    cmbAlgorytmMA.Items.Add("Konto z planu kont");
                    cmbAlgorytmMA.Items.Add("Konto przypisane do obiektu ewidencyjnego");
                    cmbAlgorytmMA.Items.Add("Konto definiowane - def. dla wybranych poziomów");
                }
            }
            else
            {
                // Switching the Ma side off clears the selection, resets the sign to its first
                // entry and empties kontoMA and kontoObrazMA.
                cmbAlgorytmMA.SelectedIndex =-1;
                cmbAlgorytmMA._ClearErrors();
                cmbZnakMA.SelectedIndex =0;
                kontoMA = "";
                kontoObrazMA = "";
            }

        }

        /// <summary>
        /// Maps the Wn algorithm text to kontoAlgWN and enables exactly one input source. TPK uses
        /// the account field, OBEW the conversion table field and DEF the level definition group.
        /// REJ uses none and only sets a fixed display text. The Wn account values are reset in
        /// every branch, so switching algorithms always starts from empty.
        /// </summary>
        private void cmbAlgorytmWN_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbAlgorytmWN.Text)
            {
                // Account chosen from the chart of accounts: only the account field is enabled and
                // required.
                case "Konto z planu kont":
                    kontoAlgWN = "K(TPK)";

                    txtKontoWN.Konto = "";
                    txtKontoWN.Enabled = true;
                    lblKontoWN.Enabled = true;
                    txtKontoWN.Konto = "";
                    txtKontoWN.Wymagane = true;
                    txtKontoWN._ClearErrors();
                    kontoWN = "";
                    kontoObrazWN = "";

                    txtTabKonwWN.Enabled = false;
                    lblTabKonwWN.Enabled = false;
                    txtTabKonwWN._Wymagane = false;
                    txtTabKonwWN.Text = "";
                    txtTabKonwWN._ClearErrors();
					
                    grbDefinicjaWN.Enabled = false;
                    break;
                // The account comes from the register itself, so no input is enabled and
                // kontoObrazWN holds the fixed text shown in place of an account.
                case "Konto przypisane do rejestru":
                    kontoAlgWN = "K(REJ)";

                    txtKontoWN.Konto = "";
                    txtKontoWN.Enabled = false;
                    lblKontoWN.Enabled = false;
                    txtKontoWN.Konto = "";
                    txtKontoWN.Wymagane = false;
                    txtKontoWN._ClearErrors();
                    kontoWN = "";
                    kontoObrazWN = "Konto ustalone dla rejestru";

                    txtTabKonwWN.Enabled = false;
                    lblTabKonwWN.Enabled = false;
                    txtTabKonwWN._Wymagane = false;
                    txtTabKonwWN.Text = "";
                    txtTabKonwWN._ClearErrors();
					
                    grbDefinicjaWN.Enabled = false;
                    break;
                // The account comes from an evidence object through a conversion table, so only
                // the table field is enabled and required.
                case "Konto przypisane do obiektu ewidencyjnego":
                    kontoAlgWN = "K(OBEW)";

                    txtKontoWN.Konto = "";
                    txtKontoWN.Enabled = false;
                    lblKontoWN.Enabled = false;
                    txtKontoWN.Konto = "";
                    txtKontoWN.Wymagane = false;
                    txtKontoWN._ClearErrors();
                    kontoWN = "";
                    kontoObrazWN = "";

                    txtTabKonwWN.Enabled = true;
                    lblTabKonwWN.Enabled = true;
                    txtTabKonwWN._Wymagane = true;
                    txtTabKonwWN.Text = "";
                    txtTabKonwWN._ClearErrors();
					
                    grbDefinicjaWN.Enabled = false;
                    break;
                // The account is built from per-level definitions, so only the definition group is
                // enabled.
                case "Konto definiowane - def. dla wybranych poziomów":
                    kontoAlgWN = "K(DEF)";

                    txtKontoWN.Konto = "";
                    txtKontoWN.Enabled = false;
                    lblKontoWN.Enabled = false;
                    txtKontoWN.Konto = "";
                    txtKontoWN.Wymagane = false;
                    txtKontoWN._ClearErrors();
                    kontoWN = "";
                    kontoObrazWN = "";

                    txtTabKonwWN.Enabled = false;
                    lblTabKonwWN.Enabled = false;
                    txtTabKonwWN._Wymagane = false;
                    txtTabKonwWN.Text = "";
                    txtTabKonwWN._ClearErrors();
					
                    grbDefinicjaWN.Enabled = true;
                    break;
                // An empty or unknown text clears the code and disables all Wn account inputs.
                default:
                    kontoAlgWN = "";

                    txtKontoWN.Konto = "";
                    txtKontoWN.Enabled = false;
                    lblKontoWN.Enabled = false;
                    txtKontoWN.Konto = "";
                    txtKontoWN.Wymagane = false;
                    txtKontoWN._ClearErrors();
                    kontoWN = "";
                    kontoObrazWN = "";

                    txtTabKonwWN.Enabled = false;
                    lblTabKonwWN.Enabled = false;
                    txtTabKonwWN._Wymagane = false;
                    txtTabKonwWN.Text = "";
                    txtTabKonwWN._ClearErrors();
					
                    grbDefinicjaWN.Enabled = false;
                    break;
            }

            return;
        }

        /// <summary>
        /// Ma-side counterpart of cmbAlgorytmWN_SelectedIndexChanged with the same codes and
        /// enabling rules, writing to kontoAlgMA, kontoMA and kontoObrazMA. It resets the account
        /// field through Text.
        /// </summary>
        private void cmbAlgorytmMA_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbAlgorytmMA.Text)
            {
                case "Konto z planu kont":
                    kontoAlgMA = "K(TPK)";

                    txtKontoMA.Text = "";
                    txtKontoMA.Enabled = true;
                    lblKontoMA.Enabled = true;
                    txtKontoMA.Text = "";
                    txtKontoMA.Wymagane = true;
                    txtKontoMA._ClearErrors();
                    kontoMA = "";
                    kontoObrazMA = "";

                    txtTabKonwMA.Enabled = false;
                    lblTabKonwMA.Enabled = false;
                    txtTabKonwMA._Wymagane = false;
                    txtTabKonwMA.Text = "";
                    txtTabKonwMA._ClearErrors();
					
                    grbDefinicjaMA.Enabled = false;
                    break;
                case "Konto przypisane do rejestru":
                    kontoAlgMA = "K(REJ)";

                    txtKontoMA.Text = "";
                    txtKontoMA.Enabled = false;
                    lblKontoMA.Enabled = false;
                    txtKontoMA.Text = "";
                    txtKontoMA.Wymagane = false;
                    txtKontoMA._ClearErrors();
                    kontoMA = "";
                    // As on the Wn side, the register-based algorithm shows a fixed description
                    // instead of an account number.
                    kontoObrazMA = "Konto ustalone dla rejestru";

                    txtTabKonwMA.Enabled = false;
                    lblTabKonwMA.Enabled = false;
                    txtTabKonwMA._Wymagane = false;
                    txtTabKonwMA.Text = "";
                    txtTabKonwMA._ClearErrors();
					
                    grbDefinicjaMA.Enabled = false;
                    break;
                case "Konto przypisane do obiektu ewidencyjnego":
                    kontoAlgMA = "K(OBEW)";

                    txtKontoMA.Text = "";
                    txtKontoMA.Enabled = false;
                    lblKontoMA.Enabled = false;
                    txtKontoMA.Text = "";
                    txtKontoMA.Wymagane = false;
                    txtKontoMA._ClearErrors();
                    kontoMA = "";
                    kontoObrazMA = "";

                    txtTabKonwMA.Enabled = true;
                    lblTabKonwMA.Enabled = true;
                    txtTabKonwMA._Wymagane = true;
                    txtTabKonwMA.Text = "";
                    txtTabKonwMA._ClearErrors();
					
                    grbDefinicjaMA.Enabled = false;
                    break;
                case "Konto definiowane - def. dla wybranych poziomów":
                    kontoAlgMA = "K(DEF)";

                    txtKontoMA.Text = "";
                    txtKontoMA.Enabled = false;
                    lblKontoMA.Enabled = false;
                    txtKontoMA.Text = "";
                    txtKontoMA.Wymagane = false;
                    txtKontoMA._ClearErrors();
                    kontoMA = "";
                    kontoObrazMA = "";

                    txtTabKonwMA.Enabled = false;
                    lblTabKonwMA.Enabled = false;
                    txtTabKonwMA._Wymagane = false;
                    txtTabKonwMA.Text = "";
                    txtTabKonwMA._ClearErrors();
					
                    grbDefinicjaMA.Enabled = true;
                    break;
                default:
                    kontoAlgMA = "";

                    txtKontoMA.Text = "";
                    txtKontoMA.Enabled = false;
                    lblKontoMA.Enabled = false;
                    txtKontoMA.Text = "";
                    txtKontoMA.Wymagane = false;
                    txtKontoMA._ClearErrors();
                    kontoMA = "";
                    kontoObrazMA = "";

                    txtTabKonwMA.Enabled = false;
                    lblTabKonwMA.Enabled = false;
                    txtTabKonwMA._Wymagane = false;
                    txtTabKonwMA.Text = "";
                    txtTabKonwMA._ClearErrors();
					
                    grbDefinicjaMA.Enabled = false;
                    break;
            }

            return;
        }

        /// <summary>
        /// When the Wn algorithm is OBEW, entering the conversion table field opens its search at
        /// once. It then reloads the tables into dsWN and fills the field with the picked symbol,
        /// or restores the previous text if nothing was picked. For other algorithms, entering the
        /// field does nothing.
        /// </summary>
        private void txtTabKonwWN_Enter(object sender, EventArgs e)
        {
            if (kontoAlgWN=="K(OBEW)")
            {
                string value = txtTabKonwWN.Text;
                // The previous text is kept first, so cancelling the search leaves the field
                // unchanged.
                XTabKonwWyk xTabKonwWyk = CntrlTabKonwObKonto.DajUchwyt(upr, okres).Szukaj(this as IWin32Window);

                // dsWN is refreshed after the search, so tables added in the search window are
                // present in the Wn data set.
                dsWN.XTabKonwWyk.Clear();
                XTabKonwWyk.DajWszystkoOkresO(dsWN);

                if (xTabKonwWyk != null)
                {
                    txtTabKonwWN.Text = xTabKonwWyk.syTabKonw;
                }
                else
                {
                    txtTabKonwWN.Text = value;
                }

            }
        }

        /// <summary>
        /// A double click reuses the Enter logic. The arguments are ignored there, so passing null
        /// is harmless, and the same OBEW check applies.
        /// </summary>
        private void txtTabKonwWN_DoubleClick(object sender, EventArgs e)
        {
            txtTabKonwWN_Enter(null, null);
        }
		
        /// <summary>
        /// Ma-side counterpart of txtTabKonwWN_Enter, working on dsMA and gated by kontoAlgMA being
        /// OBEW.
        /// </summary>
        private void txtTabKonwMA_Enter(object sender, EventArgs e)
        {
            if (kontoAlgMA=="K(OBEW)")
            {
                string value = txtTabKonwMA.Text;
                XTabKonwWyk xTabKonwWyk = CntrlTabKonwObKonto.DajUchwyt(upr, okres).Szukaj(this as IWin32Window);

                dsMA.XTabKonwWyk.Clear();          
                XTabKonwWyk.DajWszystkoOkresO(dsMA);

                if (xTabKonwWyk != null)
                {
                    txtTabKonwMA.Text = xTabKonwWyk.syTabKonw;
                }
                else
                {
                    txtTabKonwMA.Text = value;
                }

            }
        }

        /// <summary>
        /// A double click on the Ma table field runs the same lookup as entering it.
        /// </summary>
        private void txtTabKonwMA_DoubleClick(object sender, EventArgs e)
        {
            txtTabKonwMA_Enter(null, null);
        }
	}
}
