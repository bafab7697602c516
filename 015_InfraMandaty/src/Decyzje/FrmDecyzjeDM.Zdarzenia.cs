/*
 * Event handlers for the decision form. The OK button builds an MDTDecyzje from the controls and
 * saves it in one database transaction: it modifies the stored decision when modyfikowany is set
 * and adds a new one otherwise. In both cases it rewrites the stored installments from the rows in
 * dataSet.MDTRaty, and when modifying it can also delete a title and update reminder dates. The
 * other handlers keep dependent controls in step: a debtor marked abroad makes the account number
 * optional, and the decision date sets the ordinal number, the pobierzNrKol flag that Dopisz later
 * receives, and the statute date. The receipt date recomputes the payment term, the schedule
 * dialog replaces the rows in dataSet.MDTRaty, and the appeal handlers enable, lock, clear and
 * mark as required the appeal fields. The result is handed to the caller through wartosc, which is
 * null on cancel or failure.
 */
using System;
using System.Windows.Forms;

using Infra.Standardy;
using Infra.Formy;
using Infra.Automaty;

using Infra.Mandaty;

namespace Infra.Mandaty.Decyzje
{

    /// <summary>
    /// Okno dodawania i modyfikowania decyzji pierwszej instancji.
    /// </summary>
    public partial class FrmDecyzjeDM : Form
    {
        #region Zdarzenia

        //Zdarzenie obsługujące kliknięcia na przycisk OK.
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Nothing is read or saved while form-level validation fails.
            if (!InfraFormExtender.Validate(this))
                return;

            // A chosen relief outcome requires its decision date. Without one, the handler stops
            // with a message and no connection is opened.
            if (cmbRatyRoztrzygniecie.SelectedIndex >= 0 && dtpRatyDataRozstrzygniecia.Text == "")
            {
                OknaDialogowe.AsteriskSzablon("Proszę uzupełnić datę rozstrzygnięcia postępowania o ulgę w spłacie");
                return;
            }

            // The debtor control's text is parsed as the integer debtor key passed to the
            // decision.
            Int32?  pdluznik = Int32.Parse(pskDluznik.Text);
            string  ndm = txtNrDec.Text;
            string  nm = txtNrPorz.Text;
            DateTime? dd = dtpDataDec.Value;
            DateTime? dwpr = dtpDataWpr.Value;
            // A date picker whose year is 1800 or earlier is stored as null rather than as a date.
            // The same year test is used for each date below that is written this way.
            DateTime? dotrz  = (dtpDataOtrz.Value.Year > 1800 ? dtpDataOtrz.Value : new DateTime?());
            DateTime? terplat = (dtpTermPlat.Value.Year > 1800 ? dtpTermPlat.Value : new DateTime?());
            Decimal?  kwotdec = (decimal)nudKwotaDec.Value;
            // The pair number is always saved as an empty string.
            string  nrPary = "";
            string  nrKonta = txtNrKonta.Text;
            Boolean? wskOdw = chkOdwolanie.Checked;
            DateTime? odwDataWpl = (dtpOdwolanieDataWpl.Value.Year > 1800 ? dtpOdwolanieDataWpl.Value : new DateTime?());
            DateTime? odwDataRozst = (dtpOdwolanieDataRozst.Value.Year > 1800 ? dtpOdwolanieDataRozst.Value : new DateTime?());
            DateTime? odwTermPlat = (dtpOdwolanieTermPlat.Value.Year > 1800 ? dtpOdwolanieTermPlat.Value : new DateTime?());
            DateTime? odwDataDoreczenia = (dtpOdwolanieDataDoreczenia.Value.Year > 1800 ? dtpOdwolanieDataDoreczenia.Value : new DateTime?());
            String    odwRozst = cmbOdwolanieRoztrzygniecie.Text;
            String    odGITD = txtOdwolanieNrDecGITD.Text;
            // An amount control with empty text is saved as null, not as its Value. For example, a
            // cleared appeal amount becomes null rather than 0.
            Decimal?  odwkwotdec = (nudOdwolanieKwotaDec.Text != "" ? nudOdwolanieKwotaDec.Value : new Decimal?());
            Boolean? wskSad = chkSad.Checked;
            DateTime? sadDataRozst = (dtpSadDataRozstrzygniecia.Value.Year > 1800 ? dtpSadDataRozstrzygniecia.Value : new DateTime?());
            DateTime? sadterm = (dtpSadTermPlat.Value.Year > 1800 ? dtpSadTermPlat.Value : new DateTime?());
            String sadst = cmbSadRoztrzygniecie.Text;
            Decimal? sadkwotdec = (nudSadKwotaDec.Text != "" ? nudSadKwotaDec.Value : new Decimal?());
            Boolean? wskRaty = chkRaty.Checked;
            Boolean? wskWstrzym = chkWstrzymaj.Checked;
            DateTime? ratydwplywu = (dtpRatyDataWplywu.Value.Year > 1800 ? dtpRatyDataWplywu.Value : new DateTime?());
            DateTime? ratydrozst = (dtpRatyDataRozstrzygniecia.Value.Year > 1800 ? dtpRatyDataRozstrzygniecia.Value : new DateTime?());
            String    ratyrozst = cmbRatyRoztrzygniecie.Text;
            Decimal?  ratykwota = (nudRatyKwotaDec.Text != "" ? nudRatyKwotaDec.Value : new Decimal?());
            Boolean ? wskTyt = chkTytul.Checked;
            Decimal? tytkwota = (nudTytulKwotaDec.Text != "" ? nudTytulKwotaDec.Value : new Decimal?());
            DateTime? tytdata = (dtpTytulData.Value.Year > 1800 ? dtpTytulData.Value : new DateTime?());
            String  tytNrTyt = txtTytulNrTyt.Text;
            String uw = this.uwagi;
            Boolean? wskodsetki = chkOdsetki.Checked;
            // These dates count as empty by their Text rather than by the year test used above.
            DateTime? data = dtpDataUm.Text != "" ? dtpDataUm.Value : new DateTime?();
            DateTime? skutczyn = dtpSkutCzyn.Text != "" ? dtpSkutCzyn.Value : new DateTime?();
            DateTime? stopodset = dtpStopOdsetek.Text != "" ? dtpStopOdsetek.Value : new DateTime?();
            string nrpostsad = txtNrPostSad.Text;
            string uwupom = this.uwagiUpom;
            string uwGITD = this.uwagiGITD;
            string uwsad = this.uwagiSad;
            string uwulga = this.uwagiUlga;
            string uwtyt = this.uwagiTytul;
            DateTime? przedau = dtpDataPrzedawnienia.Text != ""?dtpDataPrzedawnienia.Value:new DateTime?();
            // The arguments are positional and must follow the constructor's order. The suspension
            // flag goes before the installment flag even though the two are read in the opposite
            // order above. The record is stamped with the logged-in operator and the current time.
            MDTDecyzje decyzja = new MDTDecyzje(pdluznik, ndm, nm, dd, dwpr, dotrz, terplat, kwotdec, nrPary, nrKonta, wskOdw, odwDataWpl, odwDataRozst,
                odwTermPlat, odwDataDoreczenia, odwRozst, odGITD, odwkwotdec, wskSad, sadDataRozst, sadterm, sadst, sadkwotdec, wskWstrzym, wskRaty,
                ratydwplywu, ratydrozst, ratyrozst, ratykwota, wskTyt, tytkwota, tytdata, tytNrTyt, uw, wskodsetki,data,skutczyn,
                stopodset,nrpostsad,uwupom,uwGITD,uwsad,uwulga,uwtyt,przedau,
                permissions.Login, DateTime.Now);

            // When installments are ticked, an outcome is chosen and there are no schedule rows
            // yet, a missing schedule is handled by the outcome's text.
            if (chkRaty.Checked && cmbRatyRoztrzygniecie.SelectedIndex >= 0  && dataSet.MDTRaty.Rows.Count == 0)
            {
                // For these three outcome texts, a single row is created with index 0, the relief
                // amount, the decision's payment term after changes, and 0 paid. The comparison
                // uses the exact displayed item text.
                if (cmbRatyRoztrzygniecie.Text == "Zwrot podania" ||
                    cmbRatyRoztrzygniecie.Text == "Dec. o odmowie rat/umorz./odrocz. spłaty" ||
                    cmbRatyRoztrzygniecie.Text == "Dec. o umorz. postęp. ze wzgl. na bezprz.")
                    dataSet.MDTRaty.AddMDTRatyRow(txtNrDec.Text, 0, (decimal)nudRatyKwotaDec.Value, decyzja.TerminPlatnosciPoZmianach().Value, permissions.Login, DateTime.Now, (decimal)0);
                else
                {
                    // Any other outcome gets a message asking for the repayment schedule.
                    OknaDialogowe.AsteriskSzablon("Proszę uzupełnić harmonogram spłat dla decyzji", "Brak danych", this);
                }
            }


            // The connection and transaction are opened before branching. Each branch commits with
            // true on success, or rolls back with false in its catch, and then closes the
            // connection.
            permissions.DajDostepBd().OtworzPolaczenie(); permissions.DajDostepBd().OtworzTransakcje();
            // A non-null modyfikowany means an existing decision is being edited.
            if (this.modyfikowany != null)
            {
                #region Modyfikacja
                try
                {
                    // When the title box is unchecked, any title stored under the old decision
                    // number is deleted before the decision itself is changed.
                    if (!decyzja.wskTytul.Value && MDTTytuly.CzyIstnieje(modyfikowany.nrDec))
                        MDTTytuly.DajObiekt(modyfikowany.nrDec).Usun();

                    // The stored decision is located by the old number, so the edited number in
                    // decyzja may differ from it.
                    decyzja.Modyfikuj(modyfikowany.nrDec);

                    // The installments are replaced wholesale: every stored row for the decision
                    // number is deleted, then the rows in the local table are inserted again.
                    MDTRaty.UsunRatyDecyzji(decyzja.nrDec);

                    // Rows marked Deleted are skipped, because ADO.NET throws when reading fields
                    // of a deleted row. Each inserted row is restamped with the current operator
                    // and time.
                    for (int i = 0; i < dataSet.MDTRaty.Rows.Count; i++)
                        if (dataSet.MDTRaty[i].RowState != System.Data.DataRowState.Deleted)
                        {
                            MDTRaty obj = MDTRaty.DataRow2MDTRaty(dataSet.MDTRaty[i]);
                            obj.oper = permissions.Login; obj.dataCzas = DateTime.Now;
                            obj.Dopisz();
                        }

                    // Reminder dates are only synchronised when a reminder number is shown on the
                    // form.
                    if (txtNrUp.Text != "")
                    {
                        //Zaznaczenie dat ostani upomnienia
                        MDTUpomnienia upom = MDTUpomnienia.DajObiekt(txtNrUp.Text);
                        // Each reminder date is copied only when its picker is not empty and
                        // differs from the stored value. An empty picker never clears a stored
                        // date. Modyfikuj is called only if at least one date changed.
                        bool zmieniony = false;
                        if (dtpUpDataOtrz.Text != "")
                        {
                            if (!upom.dataOtrz.HasValue || upom.dataOtrz.Value != dtpUpDataOtrz.Value)
                            {
                                upom.dataOtrz = dtpUpDataOtrz.Value;
                                zmieniony = true;
                            }
                        }
                        if (dtpUpDataWys.Text != "")
                        {
                            if (!upom.dataWyst.HasValue || upom.dataWyst.Value != dtpUpDataWys.Value)
                            {
                                upom.dataWyst = dtpUpDataWys.Value;
                                zmieniony = true;
                            }
                        }
                        if (dtpUpTermPlat.Text != "")
                        {
                            if (!upom.dataPlat.HasValue || upom.dataPlat.Value != dtpUpTermPlat.Value)
                            {
                                upom.dataPlat = dtpUpTermPlat.Value;
                                zmieniony = true;
                            }
                        }
                        if (zmieniony) upom.Modyfikuj();
                    }

            
                    // The transaction is committed before the decision is handed to the caller
                    // through wartosc and the dialog closes with OK.
                    permissions.DajDostepBd().ZamknijTransakcje(true); permissions.DajDostepBd().ZamknijPolaczenie();

                    wartosc = decyzja;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ecp) 
                { 
                    // On any exception the transaction is rolled back and wartosc is set to null.
                    // Close is not called, so the form stays open with its data.
                    permissions.DajDostepBd().ZamknijTransakcje(false); permissions.DajDostepBd().ZamknijPolaczenie(); 
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ecp);
                    wartosc = null;
                }
                #endregion
            }
            else
            {
                #region Dodawanie
                try
                {
                    // The pobierzNrKol flag is passed to the insert. The decision-date handler
                    // sets it to true whenever it computes a new ordinal number.
                    decyzja.Dopisz(pobierzNrKol);

                    // Installments are added in the same delete-then-insert pattern as for an
                    // edited decision.
                    MDTRaty.UsunRatyDecyzji(decyzja.nrDec);

                    for (int i = 0; i < dataSet.MDTRaty.Rows.Count; i++)
                        if (dataSet.MDTRaty[i].RowState != System.Data.DataRowState.Deleted)
                        {
                            MDTRaty obj = MDTRaty.DataRow2MDTRaty(dataSet.MDTRaty[i]);
                            obj.oper = permissions.Login; obj.dataCzas = DateTime.Now;
                            obj.Dopisz();
                        }

                    permissions.DajDostepBd().ZamknijTransakcje(true); permissions.DajDostepBd().ZamknijPolaczenie();

                    wartosc = decyzja;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ecp)
                {
                    // On failure the transaction is rolled back, the add-failure dialog is shown
                    // and the form stays open.
                    permissions.DajDostepBd().ZamknijTransakcje(false); permissions.DajDostepBd().ZamknijPolaczenie();
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ecp);
                    wartosc = null;
                }
                #endregion
            }
        }
        //Zdarzenie obsługujące kliknięcia na przycisk Anuluj.
        private void btnAnuluj_Click(object sender, System.EventArgs e)
        {
            // Cancelling returns no decision and saves nothing.
            wartosc = null;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        //Zdarzenie obsługujące zmianę zaznaczenia dłużnika.
        private void pskDluznik_OnTextChange(object sender, System.EventArgs args)
        {
            // A debtor whose poczta equals "ZAGRANICA" sets zagr and makes the account number
            // optional. Any other debtor, or no debtor, makes it required. The selected value is
            // cast to MDTDluznicy.
            if (pskDluznik.Wartosc != null && ((MDTDluznicy)pskDluznik.Wartosc).poczta == "ZAGRANICA")
            {
                this.zagr = true;
                txtNrKonta._PoleWymagane = false;
            }
            else
            {
                this.zagr = false;
                txtNrKonta._PoleWymagane = true;
            }
        }
        /// <summary>
        /// Zmiana daty decyzji
        /// </summary>
        private void dtpDataDec_ValueChanged(object sender, EventArgs e)
        {
            // The ordinal number is only generated while adding. When editing, only the statute
            // date is recalculated.
            if (modyfikowany == null)
            {
                // W przypadku dodawania nowego dokumentu
                // Uaktualnia się pole numeru porządkowego
                if (dtpDataDec.Value.Year > 2015 )
                {
                    // This runs only for decision dates after 2015. The number is the highest
                    // ordinal for the decision date's year plus 1. When the parameter "150ForNum"
                    // reads true, the number is left-padded to four digits and followed by the
                    // current year. For example, a maximum of 41 gives "42", then "0042" followed
                    // by the year's four digits. A number that is already eight or more characters
                    // long, or already ends with the current year, is left as is.
                    bool zRok = bool.Parse(MDTParGlob.DajWartoscParametru("150ForNum", "False"));
                    txtNrPorz.Text = (MDTDecyzje.DajMaxNumerPorz(dtpDataDec.Value.Year) + 1).ToString();
                    pobierzNrKol = true;
                    if (zRok)
                    {
                        if (txtNrPorz.Text.Length < 8)
                        {
                            if (!txtNrPorz.Text.EndsWith(DateTime.Today.Year.ToString()))
                            {
                                txtNrPorz.Text = txtNrPorz.Text.PadLeft(4, '0') + DateTime.Today.Year.ToString();
                            }
                        }
                    }
                }
            }

            // The statute date is recalculated on every change of the decision date, whether the
            // decision is being added or edited.
            WyliczDatePrzedawnienia();
        }
        /// <summary>
        /// Zmiana daty otrzymania wpłaty
        /// </summary>
        private void dtpDataOtrz_ValueChanged(object sender, EventArgs e)
        {
            // Without a debtor no term is computed, because the debtor number is an input to the
            // calculation.
            if (pskDluznik.Text == "")
                return;
            // The payment-term picker is temporarily made writable so its value can be set in
            // code, and then its previous read-only state is restored. The new term depends on the
            // receipt date, the debtor number and okres.
            bool termrdo = dtpTermPlat.ReadOnly;
            dtpTermPlat.ReadOnly = false;
            dtpTermPlat.Value = Infra.Mandaty.Specjalne.CntrlSpecjalne.COVID19TermPlat(dtpDataOtrz.Value, Specjalne.CntrlSpecjalne.TypDec.GITD, Specjalne.CntrlSpecjalne.TypTerm.WITD, Convert.ToInt32(pskDluznik.Text), okres);
            dtpTermPlat.ReadOnly = termrdo;
        }
        /// <summary>
        /// Otwarcie okna szczegółów raty
        /// </summary>
        private void btnRatyHarmonogram_Click(object sender, EventArgs e)
        {
            // A schedule cannot be built without an amount to split, so an empty amount shows an
            // error toast and stops.
            if (nudRatyKwotaDec.Text == "")
            {
                InfraToastNotifier.Blad("Proszę wypełnić kwotę do rozłożenia na raty");
                return;
            }

            // The schedule dialog gets the relief amount and the form's data set, and it is
            // disposed after use. Only an OK result changes anything.
            using (FrmRaty FR = new FrmRaty(permissions, controller, (decimal)nudRatyKwotaDec.Value, dataSet))
                if (FR.ShowDialog(this) == DialogResult.OK)
                {
                    DSDecyzje dsR = FR.DSRaty;


                    // The local installment rows are replaced by copies of the dialog's rows. They
                    // are renumbered from 0 in order and carry the decision number currently typed
                    // on the form.
                    dataSet.MDTRaty.Clear();

                    for (int i = 0; i < dsR.MDTRaty.Count; i++)
                        dataSet.MDTRaty.AddMDTRatyRow(txtNrDec.Text, i, dsR.MDTRaty[i].KwotaRaty, dsR.MDTRaty[i].DataRaty, dsR.MDTRaty[i].Oper, dsR.MDTRaty[i].DataCzas, dsR.MDTRaty[i].Zaplacono);

                }
        }
        //Zdarzenie zmiany tekstu w zakresie pola odwolanie data wpłaty.
        private void dtpOdwolanieDataWpl_TextChanged(object sender, EventArgs e)
        {
            // This acts only while no appeal outcome is selected. Once an outcome is chosen, the
            // outcome handler controls these fields instead.
            if (cmbOdwolanieRoztrzygniecie.SelectedIndex < 0)
            {
                // When a filing date is entered, dependent fields are cleared first and disabled
                // afterwards, because each clear is guarded by Enabled. Only the outcome list and
                // the ruling date are left enabled, and nothing is required.
                if (dtpOdwolanieDataWpl.Text != "")
                {
                    if (dtpOdwolanieTermPlat.Enabled)
                        dtpOdwolanieTermPlat.Clear();
                    if (dtpOdwolanieDataDoreczenia.Enabled)
                        dtpOdwolanieDataDoreczenia.Clear();
                    if (nudOdwolanieKwotaDec.Enabled)
                        nudOdwolanieKwotaDec.Clear();
                    if (txtOdwolanieNrDecGITD.Enabled)
                        txtOdwolanieNrDecGITD.Text = "";
                    txtOdwolanieNrDecGITD.Enabled = false;
                    dtpOdwolanieTermPlat.Enabled = false;
                    cmbOdwolanieRoztrzygniecie.Enabled = true;
                    nudOdwolanieKwotaDec.Enabled = false;
                    dtpOdwolanieTermPlat._Wymagane = false;
                    cmbOdwolanieRoztrzygniecie._Wymagane = false;
                    nudOdwolanieKwotaDec._Wymagane = false;
                    txtOdwolanieNrDecGITD._PoleWymagane = false;
                    dtpOdwolanieDataDoreczenia.Enabled = false;
                    dtpOdwolanieDataRozst.Enabled = true;
                    dtpOdwolanieDataDoreczenia._Wymagane = false;
                    dtpOdwolanieDataRozst._Wymagane = false;
                    if (dtpOdwolanieDataRozst.Enabled)
                        dtpOdwolanieDataRozst.Clear();
                    if (cmbOdwolanieRoztrzygniecie.Enabled)
                    {
                        cmbOdwolanieRoztrzygniecie.SelectedIndex = -1;
                        cmbOdwolanieRoztrzygniecie.Text = "";
                    }
                }
                else
                {
                    // An emptied filing date clears the whole appeal section and disables all of
                    // it, including the outcome list and the ruling date.
                    dtpOdwolanieDataRozst.Clear();
                    cmbOdwolanieRoztrzygniecie.SelectedIndex = -1;
                    cmbOdwolanieRoztrzygniecie.Text = "";
                    if (dtpOdwolanieTermPlat.Enabled)
                        dtpOdwolanieTermPlat.Clear();
                    if (dtpOdwolanieDataDoreczenia.Enabled)
                        dtpOdwolanieDataDoreczenia.Clear();
                    if (nudOdwolanieKwotaDec.Enabled)
                        nudOdwolanieKwotaDec.Clear();
                    if (txtOdwolanieNrDecGITD.Enabled)
                        txtOdwolanieNrDecGITD.Text = "";
                    txtOdwolanieNrDecGITD.Enabled = false;
                    dtpOdwolanieTermPlat.Enabled = false;
                    cmbOdwolanieRoztrzygniecie.Enabled = false;
                    nudOdwolanieKwotaDec.Enabled = false;
                    dtpOdwolanieTermPlat._Wymagane = false;
                    cmbOdwolanieRoztrzygniecie._Wymagane = false;
                    nudOdwolanieKwotaDec._Wymagane = false;
                    txtOdwolanieNrDecGITD._PoleWymagane = false;
                    dtpOdwolanieDataDoreczenia.Enabled = false;
                    dtpOdwolanieDataRozst.Enabled = false;
                    dtpOdwolanieDataDoreczenia._Wymagane = false;
                    dtpOdwolanieDataRozst._Wymagane = false;
                }
                // Validation marks are removed from every appeal control so errors from the
                // previous state do not remain.
                txtOdwolanieNrDecGITD._ClearErrors();
                dtpOdwolanieTermPlat._ClearErrors();
                cmbOdwolanieRoztrzygniecie._ClearErrors();
                nudOdwolanieKwotaDec._ClearErrors();
                dtpOdwolanieDataDoreczenia._ClearErrors();
                dtpOdwolanieDataRozst._ClearErrors();
            }
        }
        //Zdarzenie zmiany pola w zakresie rozwiązanie rozstrzygnięcia przy odwołaniu.
        private void cmbOdwolanieRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOdwolanieRoztrzygniecie.SelectedIndex >= 0)
            {
                // The GITD decision number field is enabled for outcome index 3, or when the
                // parameter "90NrGITDZ" has the text "True". It is required only for index 3.
                MDTParGlob parg = MDTParGlob.DajObiekt("90NrGITDZ");
                if (cmbOdwolanieRoztrzygniecie.SelectedIndex == 3 ||
                    (parg != null && parg.tekstParam == Boolean.TrueString))
                {
                    txtOdwolanieNrDecGITD._PoleWymagane = cmbOdwolanieRoztrzygniecie.SelectedIndex == 3;
                    txtOdwolanieNrDecGITD.Enabled = true;
                }
                else
                {
                    if (txtOdwolanieNrDecGITD.Enabled)
                        txtOdwolanieNrDecGITD.Text = "";
                    txtOdwolanieNrDecGITD._PoleWymagane = false;
                    txtOdwolanieNrDecGITD.Enabled = false;
                }
                // The term, delivery date and amount fields are enabled and then cleared. Their
                // read-only flag is lifted for the clear and restored afterwards, so even locked
                // fields are emptied before the outcome-specific values are applied.
                dtpOdwolanieTermPlat.Enabled = true;
                nudOdwolanieKwotaDec.Enabled = true;
                dtpOdwolanieDataDoreczenia.Enabled = true;
                if (dtpOdwolanieTermPlat.Enabled)
                {
                    Boolean readOnly = dtpOdwolanieTermPlat.ReadOnly;
                    dtpOdwolanieTermPlat.ReadOnly = false;
                    dtpOdwolanieTermPlat.Clear();
                    dtpOdwolanieTermPlat.ReadOnly = readOnly;
                }
                if (dtpOdwolanieDataDoreczenia.Enabled)
                {
                    Boolean readOnly = dtpOdwolanieDataDoreczenia.ReadOnly;
                    dtpOdwolanieDataDoreczenia.ReadOnly = false;
                    dtpOdwolanieDataDoreczenia.Clear();
                    dtpOdwolanieDataDoreczenia.ReadOnly = readOnly;
                }
                if (nudOdwolanieKwotaDec.Enabled)
                {
                    Boolean readOnly = nudOdwolanieKwotaDec.ReadOnly;
                    nudOdwolanieKwotaDec.ReadOnly = false;
                    nudOdwolanieKwotaDec.Clear();
                    nudOdwolanieKwotaDec.ReadOnly = readOnly;
                }
                if (txtOdwolanieNrDecGITD.Enabled)
                    txtOdwolanieNrDecGITD.Text = "";
                // Index 0 copies the first-instance amount and locks it, leaving the payment term
                // editable.
                switch (cmbOdwolanieRoztrzygniecie.SelectedIndex)
                {
                    case 0:
                        nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                        nudOdwolanieKwotaDec.ReadOnly = true;
                        dtpOdwolanieTermPlat.ReadOnly = false;
                        break;
                    case 1:
                    // Indices 1 and 2 set the amount to zero and lock it. The payment term is
                    // cleared, locked and not required.
                    case 2:
                        nudOdwolanieKwotaDec.Value = 0;
                        nudOdwolanieKwotaDec.ReadOnly = true;
                        dtpOdwolanieTermPlat.ReadOnly = false;
                        dtpOdwolanieTermPlat.Clear();
                        dtpOdwolanieTermPlat.ReadOnly = true;
                        dtpOdwolanieTermPlat._Wymagane = false;
                        break;
                    case 3:
                        // Index 3 copies the first-instance amount but leaves it editable,
                        // together with the term.
                        nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                        nudOdwolanieKwotaDec.ReadOnly = false;
                        dtpOdwolanieTermPlat.ReadOnly = false;
                        break;
                    case 4:
                    case 5:
                        // Indices 4 and 5 copy and lock the amount. When the parameter "110UchTer"
                        // is missing or reads "True", the original payment term is also copied and
                        // locked. Indices above 5 only get the enabling and clearing done above.
                        nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                        nudOdwolanieKwotaDec.ReadOnly = true;
                        dtpOdwolanieTermPlat.ReadOnly = false;
                        MDTParGlob parUch = MDTParGlob.DajObiekt("110UchTer");
                        if (parUch == null || parUch.tekstParam == Boolean.TrueString)
                        {
                            dtpOdwolanieTermPlat.Value = dtpTermPlat.Value;
                            dtpOdwolanieTermPlat.ReadOnly = true;
                        }
                        break;
                }
            }
            else
            {
                // With no outcome selected, the dependent fields are set to a database-null value,
                // disabled and made optional. The ruling date and the outcome list are left
                // unchanged here.
                if (dtpOdwolanieTermPlat.Enabled)
                    dtpOdwolanieTermPlat.ValueIsDbNull = true;
                if (dtpOdwolanieDataDoreczenia.Enabled)
                    dtpOdwolanieDataDoreczenia.ValueIsDbNull = true;
                if (nudOdwolanieKwotaDec.Enabled)
                    nudOdwolanieKwotaDec.ValueIsDbNull = true;
                if (txtOdwolanieNrDecGITD.Enabled)
                    txtOdwolanieNrDecGITD.Text = "";
                txtOdwolanieNrDecGITD.Enabled = false;
                dtpOdwolanieTermPlat.Enabled = false;
                nudOdwolanieKwotaDec.Enabled = false;
                dtpOdwolanieTermPlat._Wymagane = false;
                nudOdwolanieKwotaDec._Wymagane = false;
                txtOdwolanieNrDecGITD._PoleWymagane = false;
                dtpOdwolanieDataDoreczenia.Enabled = false;
                dtpOdwolanieDataDoreczenia._Wymagane = false;
            }
            // Validation marks are cleared on every path, so a change of outcome never leaves
            // errors from the previous outcome.
            txtOdwolanieNrDecGITD._ClearErrors();
            dtpOdwolanieTermPlat._ClearErrors();
            cmbOdwolanieRoztrzygniecie._ClearErrors();
            nudOdwolanieKwotaDec._ClearErrors();
            dtpOdwolanieDataDoreczenia._ClearErrors();
            dtpOdwolanieDataRozst._ClearErrors();
        }
        #endregion
    }
}
