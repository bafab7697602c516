/*
 * Drives the second page of the decree-scheme form. When the form opens in modification mode it
 * fills the controls from modyfikowany and wykaz; afterwards it reacts to edits of the WN and MA
 * accounts, the VAT register position and the DU definitions. The account validation handlers
 * store the entered account in the form's fields and set the matching DU checkbox. The two buttons
 * open FrmSchematyDekretacjiDU for one side and replace that side's DU rows in ds with what it
 * returns. The fields ds, okres, wykaz, modyfikowany and modyfikacja are read by these handlers.
 */
namespace Infra.NFK.SchematyDekretacji
{
    using System;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1List;
    using Infra.Bezpieczenstwo;
    using Infra.Formy;
    using Wydruki;
    using Infra.XInfra.KontrolkaKonto;

    public partial class FrmSchematyDekretacjiOkno2DM : Form
    {
        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit path (disposing true) and only if the
            // container was created; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kontrolki

        #region Strona 2

        #region Kwoty

        /// <summary>
        /// Validation hook for the WN account control that does not touch e and only updates
        /// kontoWN, kontoObrazWN and chkDUWN.Enabled. The checkbox ends enabled only when the
        /// account prefix has DU rows, kontoAlgWN is "K(TPK)" and cntrl.SprawdzDU accepts the full
        /// account. It is left as it was when rows exist but kontoAlgWN is different, and disabled
        /// in every other case.
        /// </summary>
        void kontrolkaKonto1__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            try
            {
                if (txtKontoWN.Text != "")
                {
                    // The prefix length is parsed from DlSynt.tekstParam; with "3" and an account
                    // "201-05", only "201" is queried. A non-numeric length, an account shorter
                    // than that length or an empty ZnakR, ZnakOtw or ZnakZam text throws, and the
                    // catch below then disables the checkbox.
                    var tmp = FKKontaDU.WykazKontoDU(txtKontoWN.Konto.Substring(0, int.Parse(DlSynt.tekstParam)), ZnakR.tekstParam[0], ZnakOtw.tekstParam[0], ZnakZam.tekstParam[0], okres);
                    // These fields are assigned only after the lookup returns, so a lookup that
                    // throws keeps the previous kontoWN and kontoObrazWN.
                    this.kontoWN = txtKontoWN.Konto;
                    this.kontoObrazWN = txtKontoWN.Konto;
                    if (tmp.Rows.Count > 0)
                    {
                        // With rows found but a different algorithm, no branch touches chkDUWN, so
                        // it keeps its current state.
                        if (kontoAlgWN == "K(TPK)")
                        {
                            if (cntrl.SprawdzDU(txtKontoWN.Konto))
                            {
                                chkDUWN.Enabled = true;
                            }
                            else
                            {
                                chkDUWN.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        // No DU rows for the prefix means DU cannot be chosen for this account.
                        chkDUWN.Enabled = false;
                    }
                }
                else
                {
                    // An empty account box disables the checkbox without a lookup and leaves
                    // kontoWN unchanged.
                    chkDUWN.Enabled = false;
                }
            }
            catch
            {
                chkDUWN.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of the WN handler, working on txtKontoMA, kontoMA, kontoObrazMA, kontoAlgMA and
        /// chkDUMA with the same prefix lookup and the same three-condition rule for enabling the
        /// checkbox.
        /// </summary>
        void kontrolkaKonto1__CustomValidation_1(object sender, CustomValidationEventArgs e)
        {
            try
            {
                if (txtKontoMA.Text != "")
                {
                    // Same prefix rule as the WN side: the DlSynt.tekstParam length cuts the MA
                    // account, and a failure falls through to the catch.
                    var tmp = FKKontaDU.WykazKontoDU(txtKontoMA.Konto.Substring(0, int.Parse(DlSynt.tekstParam)), ZnakR.tekstParam[0], ZnakOtw.tekstParam[0], ZnakZam.tekstParam[0], okres);
                    this.kontoMA = txtKontoMA.Konto;
                    this.kontoObrazMA = txtKontoMA.Konto;
                    if (tmp.Rows.Count > 0)
                    {
                        if (kontoAlgMA == "K(TPK)")
                        {
                            if (cntrl.SprawdzDU(txtKontoMA.Konto))
                            {
                                chkDUMA.Enabled = true;
                            }
                            else
                            {
                                chkDUMA.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        chkDUMA.Enabled = false;
                    }
                }
                else
                {
                    chkDUMA.Enabled = false;
                }
            }
            catch
            {
                chkDUMA.Enabled = false;
            }
        }

        #endregion
        /// <summary>
        /// Opens the DU dialog for the WN side, passing the scheme number from wykaz, nrPozycji,
        /// nrDekretu, the modification flag, ds and okres. When Pokaz returns a data set, its
        /// FKSchematyDefDUWN rows with a non-empty SySlow replace those in ds. A null result leaves
        /// ds untouched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (FrmSchematyDekretacjiDU frm = new FrmSchematyDekretacjiDU(this.upr, this.cntrl, FrmSchematyDekretacjiDU.Strona.WN, this.wykaz.sySchematu, this.nrPozycji, this.nrDekretu, modyfikacja, this.ds, okres))
            {
                DSSchematyDekretacji Res1 = frm.Pokaz(this);
                if (Res1 != null)
                {
                    // Clearing before the import makes the dialog's rows replace the existing WN
                    // definitions instead of adding to them.
                    ds.FKSchematyDefDUWN.Clear();
                    foreach (DSSchematyDekretacji.FKSchematyDefDUWNRow row in Res1.FKSchematyDefDUWN)
                    {
                        // A row whose check or import throws is skipped, and the loop goes on with
                        // the next row.
                        try
                        {
                            if (row.SySlow != "")
                            {
                                ds.FKSchematyDefDUWN.ImportRow(row);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as the WN button for the MA side: FrmSchematyDekretacjiDU.Strona.MA selects
        /// the side, and FKSchematyDefDUMA in ds is cleared and refilled from the returned set.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            using (FrmSchematyDekretacjiDU frm = new FrmSchematyDekretacjiDU(this.upr, this.cntrl, FrmSchematyDekretacjiDU.Strona.MA, this.wykaz.sySchematu, this.nrPozycji, this.nrDekretu, modyfikacja, this.ds, okres))
            {
                DSSchematyDekretacji Res1 = frm.Pokaz(this);
                if (Res1 != null)
                {
                    // Clearing first means the returned set fully defines the MA rows kept in ds.
                    ds.FKSchematyDefDUMA.Clear();
                    foreach (DSSchematyDekretacji.FKSchematyDefDUMARow row in Res1.FKSchematyDefDUMA)
                    {
                        try
                        {
                            if (row.SySlow != "")
                            {
                                ds.FKSchematyDefDUMA.ImportRow(row);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        #region PozEwVat

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion

        #region PrzyporządkowanieVAT

        /// <summary>
        /// Reads the opiNie flag of the selected VAT register position for okres.okresO. When the
        /// flag is set, cmbKwotaOpN and its label become enabled and cmbKwotaOpN becomes required;
        /// otherwise both are disabled and it is optional. Every branch clears the selection, so
        /// the amount kind must be picked again after each change.
        /// </summary>
        private void pskPozEwVat_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FKPozEwidencjiVat.DajObiekt(okres.okresO, pskPozEwVat.SelectedValue.ToString()).opiNie)
                {
                    lblKwotaOpN.Enabled = true;
                    cmbKwotaOpN.Enabled = true;
                    cmbKwotaOpN._Wymagane = true;
                    cmbKwotaOpN.SelectedIndex = -1;
                }
                else
                {
                    lblKwotaOpN.Enabled = false;
                    cmbKwotaOpN.Enabled = false;
                    cmbKwotaOpN._Wymagane = false;
                    cmbKwotaOpN.SelectedIndex = -1;
                }
            }
            catch
            {
                // With nothing selected, SelectedValue is null and ToString throws, so an empty
                // picker also ends in the disabled, optional state.
                lblKwotaOpN.Enabled = false;
                cmbKwotaOpN.Enabled = false;
                cmbKwotaOpN._Wymagane = false;
                cmbKwotaOpN.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Opens the VAT position search and selects the position the user picked.
        /// </summary>
        private void pskPozEwVat_BtnSzukajClick(object sender, EventArgs e)
        {
            // This local variable hides the form's cntrl field inside this method.
            var cntrl = CntrlFKPozEwidencjiVat.DajUchwyt(upr, okres);
            FKPozEwidencjiVat wynik = null;
            // The comparison is ordinal and case-sensitive against "True". Only that exact text
            // uses the single-argument Szukaj; any other value, "true" included, uses the overload
            // with false.
            if (OpINie.tekstParam == bool.TrueString)
            {

                wynik = cntrl.Szukaj(this);
            }
            else
            {
                wynik = cntrl.Szukaj(false, this);
            }
            // GetFKPozEwVat runs whether or not the search returned a result, and before the
            // selection is assigned.
            GetFKPozEwVat();
            // With no result the current selection stays as it was.
            if (wynik != null)
            {
                pskPozEwVat.SelectedValue = wynik.pozEwVat;
            }
        }

        #endregion

        /// <summary>
        /// Runs only in modification mode and copies the edited record into the controls; in other
        /// modes it does nothing. The sections run in order, and some of them overwrite values set
        /// by earlier ones.
        /// </summary>
        private void FrmSchematyDekretacjiOkno2DM_Shown(object sender, EventArgs e)
        {
            if (modyfikacja)
            {
                // Only registers whose journal kind is 'Z' use a VAT register position; for them
                // the picker is enabled, required and preset from modyfikowany. For any other kind
                // every VAT-position control is hidden.
                if (FKRejestryRodzaje.DajObiekt(wykaz.okresO.Value, wykaz.rdRejestru).rdDziennika == 'Z')
                {
                    pskPozEwVat.Enabled = true;
                    pskPozEwVat.TabStop = true;
                    pskPozEwVat._Wymagane = true;
                    pskPozEwVat.SelectedValue = modyfikowany.pozEwVat;
                    lblPozEwVat.Enabled = true;
                    // Even for 'Z' registers, the amount-kind controls stay visible only when
                    // OpINie.tekstParam is exactly "True".
                    if (!(OpINie.tekstParam == bool.TrueString))
                    {
                        cmbKwotaOpN.Visible = false;
                        lblKwotaOpN.Visible = false;
                    }
                }
                else
                {
                    pskPozEwVat.Visible = false;
                    pskPozEwVat.TabStop = false;
                    pskPozEwVat._Wymagane = false;
                    lblPozEwVat.Visible = false;
                    txtPozEwVat.Visible = false;
                    cmbKwotaOpN.Visible = false;
                    lblKwotaOpN.Visible = false;
                }
                // Sets the decree text from the text algorithm. The ReadOnly change made for
                // "TR-S(DEK)" is kept, but the Text set here is later overwritten from
                // modyfikowany.trescDekretu.
                switch (wykaz.trescSAlg)
                {
                    case "TR-S(NAG)":
                        txtTrescDekretu.Text = "Z nagłówka dokumentu";
                        break;
                    case "TR-S(POZ)":
                        txtTrescDekretu.Text = "Z pozycji dokumentu";
                        break;
                    case "TR-S(ST)":
                        txtTrescDekretu.Text = wykaz.trescDoDekretu;
                        break;
                    case "TR-S(DEK)":
                        txtTrescDekretu.ReadOnly = false;
                        break;
                    default:
                        break;
                }
                // Maps the stored code to a list position: 'O' gives 0, 'K' gives 1 and 'R' gives
                // 2. Any other value clears the selection with -1.
                switch (modyfikowany.jakKwotaOpiNie)
                {
                    case 'O':
                        cmbKwotaOpN.SelectedIndex = 0;
                        break;
                    case 'K':
                        cmbKwotaOpN.SelectedIndex = 1;
                        break;
                    case 'R':
                        cmbKwotaOpN.SelectedIndex = 2;
                        break;
                    default:
                        cmbKwotaOpN.SelectedIndex = -1;
                        break;
                }
                // The validity-date pickers stay editable only when jakiOkresWaz equals 80.
                if (wykaz.jakiOkresWaz != 80)
                {
                    dtpDataWaznDo.ReadOnly = true;
                    dtpDataWaznOd.ReadOnly = true;
                }
                // The validity dates are required exactly when the scheme's czyOkresWaz flag is
                // true.
                if (wykaz.czyOkresWaz.Value)
                {
                    dtpDataWaznDo._Wymagane = true;
                    dtpDataWaznOd._Wymagane = true;
                }
                else
                {
                    dtpDataWaznDo._Wymagane = false;
                    dtpDataWaznOd._Wymagane = false;
                }
                // Runs after the text-algorithm switch, so the box always shows the stored decree
                // text whichever case matched.
                txtTrescDekretu.Text = modyfikowany.trescDekretu;
                txtTrescDekretu.TabStop = false;
                // Both dates are copied when dataWaznOd is present, so dataWaznDo is read under
                // the same condition.
                if (modyfikowany.dataWaznOd != null)
                {
                    dtpDataWaznOd.Value = modyfikowany.dataWaznOd.Value;
                    dtpDataWaznDo.Value = modyfikowany.dataWaznDo.Value;
                }
                // Restores the amount algorithm and its inputs. "KW(KPK)" and any unlisted code
                // leave the amount controls unchanged.
                switch (modyfikowany.kwotaAlg)
                {
                    case "KW(NAG)":
                        cmbKwotaAlg.Text = "Wartość z nagłówka dokumentu";
                        cmbKwotaAlg._ClearErrors();
                        cmbKwotaKod.SelectedValue = modyfikowany.kwotaKod;
                        // The VAT position is assigned again only if the amount code's czyPozVat
                        // flag is set. A failed assignment is ignored.
                        if (FKKwotyDoDekretacji.DajObiekt(modyfikowany.okresO.Value, modyfikowany.kwotaKod).czyPozVat)
                        {
                            try
                            {
                                pskPozEwVat.SelectedValue = modyfikowany.pozEwVat;
                            }
                            catch { }
                        }
                        break;
                    case "KW(POZ)":
                        cmbKwotaAlg.Text = "Wartość z pozycji dokumentu";
                        cmbKwotaKod.SelectedValue = modyfikowany.kwotaKod;
                        cmbKwotaAlg._ClearErrors();
                        if (FKKwotyDoDekretacji.DajObiekt(modyfikowany.okresO.Value, modyfikowany.kwotaKod).czyPozVat)
                        {
                            try
                            {
                                pskPozEwVat.SelectedValue = modyfikowany.pozEwVat;
                            }
                            catch { }
                        }
                        // A stored classifier is selected by value; when that leaves SelectedValue
                        // null, the index of the row found by its key (okresO cast to short,
                        // rdRejestru, syKlasyfPoz) in ds.FKKlasyfikatoryPozDok is used instead.
                        if (modyfikowany.syKlasyfPoz != null)
                        {
                            pskKlasyfikatoryPozDok.SelectedValue = modyfikowany.syKlasyfPoz;
                            if (pskKlasyfikatoryPozDok.SelectedValue == null)
                            {
                                pskKlasyfikatoryPozDok.SelectedIndex = ds.FKKlasyfikatoryPozDok.Rows.IndexOf(ds.FKKlasyfikatoryPozDok.FindByOkresORdRejestruSyKlasyfPoz((short)modyfikowany.okresO.Value, modyfikowany.rdRejestru, modyfikowany.syKlasyfPoz));
                            }
                        }
                        break;
                    case "KW(STA)":
                        cmbKwotaAlg.Text = "Wartość stała";
                        txtKwotaStala.Text = modyfikowany.kwotaStala.ToString();
                        cmbKwotaAlg._ClearErrors();
                        break;
                    case "KW(DEK)":
                        cmbKwotaAlg.Text = "Wartość pobrana z innego dekretu";
                        // nzKwoty is read by position: characters 0–8 go to the decree position
                        // box and characters 17–18 to the side box. The value must therefore be at
                        // least 19 characters long, or Substring throws.
                        txtPozDek.Text = modyfikowany.nzKwoty.Substring(0, 9);
                        cmbPozDekStr.Text = modyfikowany.nzKwoty.Substring(17, 2);
                        cmbKwotaAlg._ClearErrors();
                        break;
                    case "KW(KPK)":
                        break;
                    case "KW(BEZ)":
                        cmbKwotaAlg.Text = "Bez definicji kwoty";
                        cmbKwotaAlg._ClearErrors();
                        break;
                }
                // An empty or null VAT rate leaves the rate picker as it is.
                if (modyfikowany.pozVat != null && modyfikowany.pozVat != "")
                {
                    pskStawkaVAT.SelectedValue = modyfikowany.pozVat;
                }
                txtProcentKwoty.Text = modyfikowany.procKwoty.ToString();
                #region Konto MA
                // The MA section is filled only when an MA sign is stored, and this also ticks
                // chkKontoMA. Only "K(TPK)" loads an account number, which _IsOk then marks as
                // accepted; "K(OBEW)" loads the conversion table instead.
                if (modyfikowany.znakMA != null)
                {
                    chkKontoMA.Checked = true;
                    cmbZnakMA.Text = modyfikowany.znakMA.ToString();
                    cmbZnakMA._ClearErrors();
                    switch (modyfikowany.kontoAlgMA)
                    {
                        case "K(TPK)":
                            cmbAlgorytmMA.Text = "Konto z planu kont";
                            this.txtKontoMA.Text = modyfikowany.kontoMA;
                            this.txtKontoMA._IsOk();
                            break;
                        case "K(REJ)":
                            cmbAlgorytmMA.Text = "Konto przypisane do rejestru";
                            break;
                        case "K(OBEW)":
                            cmbAlgorytmMA.Text = "Konto przypisane do obiektu ewidencyjnego";
                            txtTabKonwMA.Text = modyfikowany.syTabKonwMA;
                            break;
                        case "K(DEF)":
                            cmbAlgorytmMA.Text = "Konto definiowane - def. dla wybranych poziomów";
                            break;
                    }
                    cmbAlgorytmMA._ClearErrors();
                }
                #endregion
                #region Konto WN
                // Same restore as the MA section, for the WN sign, algorithm, account or
                // conversion table.
                if (modyfikowany.znakWN != null)
                {
                    chkKontoWN.Checked = true;
                    cmbZnakWN.Text = modyfikowany.znakWN.ToString();
                    cmbZnakWN._ClearErrors();
                    switch (modyfikowany.kontoAlgWN)
                    {
                        case "K(TPK)":
                            cmbAlgorytmWN.Text = "Konto z planu kont";
                            this.txtKontoWN.Text = modyfikowany.kontoWN;
                            this.txtKontoWN._IsOk();
                            break;
                        case "K(REJ)":
                            cmbAlgorytmWN.Text = "Konto przypisane do rejestru";
                            break;
                        case "K(OBEW)":
                            cmbAlgorytmWN.Text = "Konto przypisane do obiektu ewidencyjnego";
                            txtTabKonwWN.Text = modyfikowany.syTabKonwWN;
                            break;
                        case "K(DEF)":
                            cmbAlgorytmWN.Text = "Konto definiowane - def. dla wybranych poziomów";
                            break;
                    }
                    cmbAlgorytmWN._ClearErrors();
                }
                #endregion
            }
        }


        #endregion

        #endregion

        /// <summary>
        /// Keeps zeStr equal to the current side text, including text set from code during the
        /// Shown handler.
        /// </summary>
        private void cmbPozDekStr_TextChanged(object sender, EventArgs e)
        {
            zeStr = cmbPozDekStr.Text;
        }

        private void dgDefinicjaWN_Click(object sender, EventArgs e)
        {

        }
    }
}
