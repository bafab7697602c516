/*
 * Binds one decision record to the edit form and keeps its dependent sections consistent while the
 * user edits it. When the form is shown, the stored record in modyfikowany fills the controls, or
 * a new record gets a proposed sequence number and today's entry date. Permission checks then lock
 * the fields, and two rights can reopen parts of them. Handlers on dates and outcome combos turn
 * on, require, prefill or clear the deadline and amount fields of the appeal, court and instalment
 * sections. Six remark strings live in form fields and are edited through FrmUwagi, and
 * WyliczDatePrzedawnienia recomputes the limitation date, using ladowanieRekordu to keep stored
 * values while a record loads.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Mandaty.Specjalne;

namespace Infra.Mandaty.Decyzje
{
    public partial class FrmDecyzjeDM : Form
    {
        #region Inicjalizatory modyfikacji rekordu
        /// <summary>
        /// Runs in three phases, in this order: fill the controls from the record or set up a new
        /// one, lock the editable fields when the user lacks both the ZMIANA and NOWY rights, then
        /// reopen selected fields for ZMIANADTOTRZ and DZIALPRAWNY. Because the reopening comes
        /// last, those rights win over the lockdown. For example, a user with only DZIALPRAWNY
        /// still gets the appeal, court and instalment sections editable.
        /// </summary>
        private void FrmDecyzjeDM_Shown(object sender, EventArgs e)
        {
            // A non-null modyfikowany means an existing record is being edited; the else branch
            // prepares a new one.
            if (modyfikowany != null)
            {
                // The correspondence summary and button are turned on only here, because
                // btnKorespondencja_Click passes modyfikowany to the correspondence view.
                this.lblKorespondencja.Text = MDTKorespondencja.DajPodsumowanie(modyfikowany.nrDec);
                this.btnKorespondencja.Enabled = true;
                // The remark strings are copied into form fields so that each remarks button opens
                // its dialog with the stored text and later writes its result back to the same
                // field.
                uwagiUlga = modyfikowany.uwagiUlga;
                uwagiGITD = modyfikowany.uwagiGITD;
                uwagiSad = modyfikowany.uwagiSad;
                uwagiTytul = modyfikowany.uwagiTytul;
                uwagiUpom = modyfikowany.uwagiUpom;
                this.txtNrDec.Text = modyfikowany.nrDec;
                this.pskDluznik.Text = modyfikowany.dluznik.ToString();
                this.txtNrPorz.Text = modyfikowany.nrPorz;
                // The issue date is read through Value directly, while the optional dates below
                // are copied only when present, so a picker keeps its default when the record has
                // no value.
                this.dtpDataDec.Value = modyfikowany.dataWystawienia.Value;
                if (modyfikowany.dataPrzedawnienia.HasValue)
                {
                    this.dtpDataPrzedawnienia.Value = modyfikowany.dataPrzedawnienia.Value;
                }
                if (modyfikowany.dataKoniecOdsetek.HasValue)
                {
                    this.dtpStopOdsetek.Value = modyfikowany.dataKoniecOdsetek.Value;
                }
                if (modyfikowany.dataWprowadzenia.HasValue)
                {
                    this.dtpDataWpr.Value = modyfikowany.dataWprowadzenia.Value;
                }
                if (modyfikowany.dataOtrzymania.HasValue)
                {
                    this.dtpDataOtrz.Value = modyfikowany.dataOtrzymania.Value;
                }
                // Any failure while copying the payment deadline, such as reading Value of an
                // empty nullable, is swallowed, and the picker keeps whatever it held before.
                try
                {
                    this.dtpTermPlat.Value = modyfikowany.terminPlatnosci.Value;
                }
                catch { }
                this.nudKwotaDec.Value = modyfikowany.kwotaDecyzji.Value;

                this.chkWstrzymaj.Checked = modyfikowany.wskWstrzymaj.Value;
                this.txtNrKonta.Text = modyfikowany.nrKonta;
                #region Odwołanie do GITD
                // The appeal fields are copied only when the appeal flag is true, so the checkbox
                // is only ever set to true here and stays at its designer default otherwise.
                if (modyfikowany.wskGITD.Value)
                {
                    this.chkOdwolanie.Checked = modyfikowany.wskGITD.Value;
                    if (modyfikowany.dataWplGITD.HasValue)
                    {
                        this.dtpOdwolanieDataWpl.Value = modyfikowany.dataWplGITD.Value;
                    }
                    if (modyfikowany.dataRozstGITD.HasValue)
                    {
                        this.dtpOdwolanieDataRozst.Value = modyfikowany.dataRozstGITD.Value;
                    }
                    // The outcome text is set before the delivery date because
                    // dtpOdwolanieDataDoreczenia_ValueChanged reads the outcome's SelectedIndex to
                    // decide whether to recompute the deadline.
                    this.cmbOdwolanieRoztrzygniecie.Text = modyfikowany.wynikGITD;
                    this.txtOdwolanieNrDecGITD.Text = modyfikowany.nrDecGITD;
                    if (modyfikowany.dataOtrzGITD.HasValue)
                    {
                        this.dtpOdwolanieDataDoreczenia.Value = modyfikowany.dataOtrzGITD.Value;
                    }
                    // The stored deadline is assigned after the delivery date, so it replaces any
                    // deadline recomputed when the delivery date changed.
                    if (modyfikowany.dataGITD.HasValue)
                    {
                        this.dtpOdwolanieTermPlat.Value = modyfikowany.dataGITD.Value;
                    }
                    if (modyfikowany.kwotaGITD.HasValue)
                    {
                        this.nudOdwolanieKwotaDec.Value = modyfikowany.kwotaGITD.Value;
                    }
                }
                #endregion
                #region Odwołanie do Sądu
                if (modyfikowany.wskSad.Value)
                {
                    this.chkSad.Checked = modyfikowany.wskSad.Value;
                    if (modyfikowany.dataRozstSad.HasValue)
                    {
                        this.dtpSadDataRozstrzygniecia.Value = modyfikowany.dataRozstSad.Value;
                    }
                    // A null outcome is skipped here, which leaves the combo text untouched,
                    // whereas the appeal outcome above is assigned without such a check.
                    if (modyfikowany.wynikSad != null)
                    {
                        this.cmbSadRoztrzygniecie.Text = modyfikowany.wynikSad;
                    }

                    if (modyfikowany.dataSad.HasValue)
                    {
                        this.dtpSadTermPlat.Value = modyfikowany.dataSad.Value;
                    }
                    // Clears validation markers that the deadline picker may show after being
                    // filled in code, so the loaded record opens without error indicators.
                    this.dtpSadTermPlat._ClearErrors();

                    if (modyfikowany.kwotaSad.HasValue)
                    {
                        this.nudSadKwotaDec.Value = modyfikowany.kwotaSad.Value;
                    }
                }
                #endregion
                // The schedule button and LoadRaty depend on the instalment flag: the schedule is
                // loaded only for records flagged for instalments, and otherwise the button is
                // disabled.
                if (modyfikowany.wskRaty.Value)
                {
                    #region Spłata ratalna
                    this.chkRaty.Checked = modyfikowany.wskRaty.Value;
                    if (modyfikowany.dataWplywuRaty.HasValue)
                    {
                        this.dtpRatyDataWplywu.Value = modyfikowany.dataWplywuRaty.Value;
                    }
                    if (modyfikowany.dataRozstRaty.HasValue)
                    {
                        this.dtpRatyDataRozstrzygniecia.Value = modyfikowany.dataRozstRaty.Value;
                    }
                    this.cmbRatyRoztrzygniecie.Text = modyfikowany.wynikRaty;
                    if (modyfikowany.kwotaRaty.HasValue)
                    {
                        this.nudRatyKwotaDec.Value = modyfikowany.kwotaRaty.Value;
                    }

                    this.btnRatyHarmonogram.Enabled = true;
                    LoadRaty();
                    #endregion
                }
                else
                {
                    this.btnRatyHarmonogram.Enabled = false;
                }
                #region Tytuły wykonawcze 
                if (modyfikowany.wskTytul.Value)
                {
                    this.chkTytul.Checked = modyfikowany.wskTytul.Value;
                    if (modyfikowany.kwotaTytul.HasValue)
                    {
                        this.nudTytulKwotaDec.Value = modyfikowany.kwotaTytul.Value;
                    }
                    this.txtTytulNrTyt.Text = modyfikowany.nrTyt;
                    if (modyfikowany.dataTytul.HasValue)
                    {
                        this.dtpTytulData.Value = modyfikowany.dataTytul.Value;
                    }
                    if (modyfikowany.dataSkutCzyn.HasValue)
                    {
                        // A year of 1900 or earlier is treated as "no date" and is not copied, so
                        // the picker keeps its default.
                        if (modyfikowany.dataSkutCzyn.Value.Year > 1900)
                        {
                            // The flag is raised around this assignment because
                            // dtpSkutCzyn_ValueChanged calls WyliczDatePrzedawnienia. With the
                            // flag set, that method keeps the limitation date already loaded
                            // above, provided its year is after 1900, instead of recomputing it.
                            // The finally block lowers the flag even if the assignment throws.
                            this.ladowanieRekordu = true;
                            try
                            {
                                this.dtpSkutCzyn.Value = modyfikowany.dataSkutCzyn.Value;
                            }
                            finally
                            {
                                this.ladowanieRekordu = false;
                            }

                        }
                    }
                    if (modyfikowany.dataUmorzenia.HasValue)
                    {
                        // The same 1900 threshold marks an empty discontinuation date.
                        if (modyfikowany.dataUmorzenia.Value.Year > 1900)
                        {
                            this.dtpDataUm.Value = modyfikowany.dataUmorzenia.Value;

                        }
                    }

                }
                #endregion
                // General remarks are replaced only by a non-null stored value, so a null in the
                // record leaves the field as it was.
                if (modyfikowany.uwagi != null)
                {
                    uwagi = modyfikowany.uwagi;
                }
                #region Związki z upomnieniami
                // The reminder block shows the active reminder for this decision number. Its
                // fields are made read-only below in every mode and change only through the
                // button2 dialog.
                MDTUpomnienia up = MDTUpomnienia.DajAktywneUpomnienie(modyfikowany.nrDec);
                if (up != null)
                {
                    this.txtNrUp.Text = up.nrUpomnienia;
                    this.dtpUpDataWys.Value = up.dataWyst.Value;
                    if (up.dataOtrz.HasValue)
                    {
                        this.dtpUpDataOtrz.Value = up.dataOtrz.Value;
                    }
                    if (up.dataPlat.HasValue)
                    {
                        this.dtpUpTermPlat.Value = up.dataPlat.Value;
                    }
                }
                #endregion
                this.chkOdsetki.Checked = modyfikowany.wskOdsetki.Value;
            }
            else
            {
                // For a new record, a sequence number is proposed only when the current year is
                // after 2015.
                if (DateTime.Today.Year > 2015)
                {
                    // The 150ForNum parameter falls back to "False". bool.Parse accepts only
                    // "True" or "False" in any letter case, so any other stored text throws here.
                    bool znakDoNrPorz = bool.Parse(MDTParGlob.DajWartoscParametru("150ForNum", "False"));
                    // The proposal is the highest sequence number for the current year plus one.
                    // For example, a maximum of 41 gives "42". With the flag on, that becomes
                    // "0042" followed by the four year digits, an eight-character number.
                    this.txtNrPorz.Text = ((MDTDecyzje.DajMaxNumerPorz(DateTime.Today.Year) + 1).ToString());
                    if (znakDoNrPorz && this.txtNrPorz.Text.Length < 8)
                    {
                        // The suffix check stops the year from being appended twice when the
                        // number already ends with it.
                        if (!this.txtNrPorz.Text.EndsWith(DateTime.Today.Year.ToString()))
                            this.txtNrPorz.Text = this.txtNrPorz.Text.PadLeft(4, '0') + DateTime.Today.Year.ToString();
                    }
                }
                this.dtpDataWpr.Value = DateTime.Today;

            }
            // Reminder fields are always read-only here. button2 is disabled when no active
            // reminder number was loaded, because its handler looks the reminder up by that
            // number.
            txtNrUp.ReadOnly = true;
            if (txtNrUp.Text == "") button2.Enabled = false;
            dtpUpDataOtrz.ReadOnly = true;
            dtpUpDataWys.ReadOnly = true;
            dtpUpTermPlat.ReadOnly = true;

            // The lockdown applies only when both the change right and the new-record right are
            // missing; either one alone keeps the form editable.
            if (!upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA") && !upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "NOWY"))
            {

                this.chkWstrzymaj.Enabled = false;
                this.txtNrDec.ReadOnly = true;
                this.txtNrPorz.ReadOnly = true;
                this.pskDluznik.ReadOnly = true;
                this.dtpDataDec.ReadOnly = true;
                this.dtpDataWpr.ReadOnly = true;
                this.nudKwotaDec.ReadOnly = true;
                this.txtNrKonta.ReadOnly = true;
                this.dtpDataOtrz.ReadOnly = true;
                this.dtpTermPlat.ReadOnly = true;
                this.dtpDataPrzedawnienia.ReadOnly = true;
                this.dtpStopOdsetek.ReadOnly = true;
                this.chkOdsetki.Enabled = false;
                button1.Enabled = false;
                btnUwagiUpom.Enabled = false;
                button2.Enabled = false;
                this.chkTytul.Enabled = false;
                this.nudTytulKwotaDec.ReadOnly = true;
                this.txtTytulNrTyt.ReadOnly = true;
                this.dtpTytulData.ReadOnly = true;
                this.dtpDataUm.ReadOnly = true;
                this.dtpSkutCzyn.ReadOnly = true;
                this.btnUwagiTytul.Enabled = false;
                this.chkOdwolanie.Enabled = false;
                this.dtpOdwolanieDataWpl.ReadOnly = true;
                this.dtpOdwolanieDataRozst.ReadOnly = true;
                this.cmbOdwolanieRoztrzygniecie.ReadOnly = true;
                this.txtOdwolanieNrDecGITD.ReadOnly = true;
                this.nudOdwolanieKwotaDec.ReadOnly = true;
                this.dtpOdwolanieDataDoreczenia.ReadOnly = true;
                this.dtpOdwolanieTermPlat.ReadOnly = true;
                this.btnUwagiGITD.Enabled = false;
                this.chkSad.Enabled = false;
                this.txtNrPostSad.ReadOnly = true;
                this.dtpSadDataRozstrzygniecia.ReadOnly = true;
                this.cmbSadRoztrzygniecie.ReadOnly = true;
                this.dtpSadTermPlat.ReadOnly = true;
                this.nudSadKwotaDec.ReadOnly = true;
                this.btnUwagiSad.Enabled = false;
                this.chkRaty.Enabled = false;
                this.dtpRatyDataWplywu.ReadOnly = true;
                this.dtpRatyDataRozstrzygniecia.ReadOnly = true;
                this.cmbRatyRoztrzygniecie.ReadOnly = true;
                this.nudRatyKwotaDec.ReadOnly = true;
                btnUwagiUlga.Enabled = false;
                btnRatyHarmonogram.Enabled = false;
                btnKorespondencja.Enabled = false;

            }
            // The receipt date is reopened after the lockdown, so this right alone is enough to
            // edit it.
            if (upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANADTOTRZ"))
            {
                this.dtpDataOtrz.ReadOnly = false;
            }
            // This right reopens the appeal, court and instalment sections and the correspondence
            // and schedule buttons. It overrides both the lockdown and the schedule button state
            // set while loading the record.
            if (upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "DZIALPRAWNY"))
            {

                this.chkOdwolanie.Enabled = true;
                this.dtpOdwolanieDataWpl.ReadOnly = false;
                this.dtpOdwolanieDataRozst.ReadOnly = false;
                this.cmbOdwolanieRoztrzygniecie.ReadOnly = false;
                this.txtOdwolanieNrDecGITD.ReadOnly = false;
                this.nudOdwolanieKwotaDec.ReadOnly = false;
                this.dtpOdwolanieDataDoreczenia.ReadOnly = false;
                this.dtpOdwolanieTermPlat.ReadOnly = false;
                this.btnUwagiGITD.Enabled = true;
                this.chkSad.Enabled = true;
                this.txtNrPostSad.ReadOnly = false;
                this.dtpSadDataRozstrzygniecia.ReadOnly = false;
                this.cmbSadRoztrzygniecie.ReadOnly = false;
                this.dtpSadTermPlat.ReadOnly = false;
                this.nudSadKwotaDec.ReadOnly = false;
                this.btnUwagiSad.Enabled = true;
                this.chkRaty.Enabled = true;
                this.dtpRatyDataWplywu.ReadOnly = false;
                this.dtpRatyDataRozstrzygniecia.ReadOnly = false;
                this.cmbRatyRoztrzygniecie.ReadOnly = false;
                this.nudRatyKwotaDec.ReadOnly = false;
                btnUwagiUlga.Enabled = true;
                btnRatyHarmonogram.Enabled = true;
                btnKorespondencja.Enabled = true;
            }
        }

        #endregion
        #region Inicjalizatory sekcji Odwołanie
        /// <summary>
        /// Recomputes the appeal payment deadline from the delivery date, according to the selected
        /// outcome index. With the debtor field empty the deadline is left as it is.
        /// </summary>
        private void dtpOdwolanieDataDoreczenia_ValueChanged(object sender, EventArgs e)
        {
            MDTParGlob miasto = MDTParGlob.DajObiekt("50Miasto");
            // Outcome indexes 0 and 3 always recompute the deadline when a debtor is entered.
            // Indexes 1 and 2 empty it and leave it read-only. Indexes 4 and 5 recompute only when
            // the 110UchTer parameter exists and its text is "False" or empty. Any other index,
            // including -1 with nothing selected, leaves the deadline unchanged.
            switch (cmbOdwolanieRoztrzygniecie.SelectedIndex)
            {
                case 0:
                    if (pskDluznik.Text != "")
                        this.dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.GITD, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), this.okres);
                    break;
                case 1:
                case 2:
                    // The picker is made writable only around the Clear call and then locked
                    // again, leaving the deadline empty and read-only for these outcomes.
                    this.dtpOdwolanieTermPlat.ReadOnly = false;
                    this.dtpOdwolanieTermPlat.Clear();
                    this.dtpOdwolanieTermPlat.ReadOnly = true;
                    this.dtpOdwolanieTermPlat._ClearErrors();
                    break;
                case 3:
                    if (pskDluznik.Text != "")
                        this.dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.GITD, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), this.okres);
                    break;
                case 4:
                case 5:
                    MDTParGlob parUch = MDTParGlob.DajObiekt("110UchTer");
                    if (parUch != null)
                    {
                        // bool.FalseString is "False", so only an empty or exactly "False"
                        // parameter text allows the recompute.
                        if ((parUch.tekstParam == bool.FalseString || parUch.tekstParam == "") && pskDluznik.Text != "")
                        {
                            this.dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.GITD, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), this.okres);
                        }
                    }
                    break;
            }
        }

        #endregion
        #region Inicjalizatory sekcji Sąd
        /// <summary>
        /// A non-empty court decision date enables the outcome, deadline and amount fields, makes
        /// them required and prefills the deadline and amount. An empty date resets them to
        /// cleared, disabled and optional. Validation markers are cleared in both cases.
        /// </summary>
        private void dtpSadDataRozstrzygniecia_TextChanged(object sender, EventArgs e)
        {
            if (dtpSadDataRozstrzygniecia.Text != "")
            {
                this.cmbSadRoztrzygniecie.Enabled = true;
                this.cmbSadRoztrzygniecie._Wymagane = true;
                this.dtpSadTermPlat.Enabled = true;
                this.dtpSadTermPlat._Wymagane = true;
                this.nudSadKwotaDec.Enabled = true;
                this.nudSadKwotaDec._Wymagane = true;
                try
                {
                    // The zagr flag chooses which parameter's text gives the number of days. For
                    // example, a text of "14" and a decision date D give a deadline of D plus 14
                    // days.
                    if (!zagr)
                    {
                        this.dtpSadTermPlat.Value = dtpSadDataRozstrzygniecia.Value.AddDays(Int32.Parse(tSad.tekstParam));
                    }
                    else
                    {
                        this.dtpSadTermPlat.Value = dtpSadDataRozstrzygniecia.Value.AddDays(Int32.Parse(tSadZ.tekstParam));                    
                    } 
                
                    // When the upper-cased 50Miasto text contains "WROC", the computed deadline is
                    // passed through CntrlOdsetki.DajDatePlatnosci. The catch below swallows any
                    // failure here or in the day parsing, leaving the deadline as far as it got.
                    if(MDTParGlob.DajObiekt("50Miasto").tekstParam.ToUpper().Contains("WROC"))
                    {
                        this.dtpSadTermPlat.Value = new Odsetki.CntrlOdsetki(this.upr, this.okres).DajDatePlatnosci(this.dtpSadTermPlat.Value, false);
                    }
                }
                catch {}
                try
                {
                    // The court amount starts from the appeal amount when one is entered, and from
                    // the decision amount otherwise. For example, decision 500 and appeal 300 give
                    // 300, and with no appeal amount it gives 500.
                    this.nudSadKwotaDec.Value = (this.nudOdwolanieKwotaDec.Text != "") ? (decimal)nudOdwolanieKwotaDec.Value : (decimal)this.nudKwotaDec.Value;
                }
                catch { }
            }
            else
            {
                this.cmbSadRoztrzygniecie.SelectedIndex = -1;
                this.cmbSadRoztrzygniecie.Enabled = false;
                this.cmbSadRoztrzygniecie._Wymagane = false;
                this.dtpSadTermPlat.Clear();
                this.dtpSadTermPlat.Enabled = false;
                this.dtpSadTermPlat._Wymagane = false;
                this.nudSadKwotaDec.Clear();
                this.nudSadKwotaDec.Enabled = false;
                this.nudSadKwotaDec._Wymagane = false;
            }
            this.cmbSadRoztrzygniecie._ClearErrors();
            this.dtpSadTermPlat._ClearErrors();
            this.nudSadKwotaDec._ClearErrors();
        }
        /// <summary>
        /// A non-empty receipt date only enables the outcome and decision date. Making them
        /// required is left to dtpRatyDataRozstrzygniecia_TextChanged, once a decision date is
        /// entered.
        /// </summary>
        private void dtpRatyDataWplywu_TextChanged(object sender, EventArgs e)
        {
            if (dtpRatyDataWplywu.Text != "")
            {
                this.cmbRatyRoztrzygniecie.Enabled = true;
                this.dtpRatyDataRozstrzygniecia.Enabled = true;

            }
            else
            {
                this.cmbRatyRoztrzygniecie.SelectedIndex = -1;
                this.cmbRatyRoztrzygniecie.Enabled = false;
                this.cmbRatyRoztrzygniecie._Wymagane = false;
                this.dtpRatyDataRozstrzygniecia.Clear();
                this.dtpRatyDataRozstrzygniecia.Enabled = false;
                this.dtpRatyDataRozstrzygniecia._Wymagane = false;
            }
            this.cmbRatyRoztrzygniecie._ClearErrors();
            this.dtpRatyDataRozstrzygniecia._ClearErrors();
        }

        private void cmbRatyRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The instalment amount takes the most recent stage that has an amount: court first, then
        /// appeal, then the decision amount, and 0 when all are empty. For example, decision 500,
        /// appeal 300 and no court amount give 300.
        /// </summary>
        private void dtpRatyDataRozstrzygniecia_TextChanged(object sender, EventArgs e)
        {
            if (dtpRatyDataRozstrzygniecia.Text != "")
            {
                this.dtpRatyDataRozstrzygniecia._Wymagane = true;
                this.cmbRatyRoztrzygniecie._Wymagane = true;
                this.nudRatyKwotaDec.Enabled = true;
                this.nudRatyKwotaDec._Wymagane = true;
                this.btnRatyHarmonogram.Enabled = true;
                decimal? kwotaDec = 0;
                if (nudKwotaDec.Text != "")
                {
                    kwotaDec = (decimal)nudKwotaDec.Value;
                }
                if (nudOdwolanieKwotaDec.Text != "")
                {
                    kwotaDec = (decimal)nudOdwolanieKwotaDec.Value;
                }
                if (nudSadKwotaDec.Text != "")
                {
                    kwotaDec = (decimal)nudSadKwotaDec.Value;
                }
                this.nudRatyKwotaDec.Value = (decimal)kwotaDec;
            }
            else
            {
                // The amount is cleared and its text emptied, then the amount is disabled and made
                // optional, and the schedule button is disabled until a decision date is entered
                // again.
                nudRatyKwotaDec.Clear();
                nudRatyKwotaDec.Text = "";
                this.nudRatyKwotaDec.Enabled = false;
                this.nudRatyKwotaDec._Wymagane = false;
                this.btnRatyHarmonogram.Enabled = false;

            }
            this.nudRatyKwotaDec._ClearErrors();
        }
        #endregion

        /// <summary>
        /// Edits the general remarks. The field is replaced only when the dialog returns OK, so
        /// cancelling keeps the previous text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagi;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagi = fUw.DaneWprowadzoneUwagi;
                }
            }
        }

        private void txtNrDec__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // An existing record whose number is unchanged skips the lookup, so it does not clash
            // with itself. A new record, or a changed number, is checked against all stored
            // decisions.
            if (modyfikowany == null || modyfikowany.nrDec != this.txtNrDec.Text)
                if (MDTDecyzje.CzyIstnieje(this.txtNrDec.Text))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Decyzja o podanym numerze już istnieje";
                }
        }


        private void dtpOdwolanieDataRozst_TextChanged(object sender, EventArgs e)
        {
            // The outcome and decision date of the appeal are required only while a decision date
            // is entered. Errors on all appeal fields are then cleared so that stale markers do
            // not remain after the requirement changes.
            if (dtpOdwolanieDataRozst.Text != "")
            {
                cmbOdwolanieRoztrzygniecie._Wymagane = true;
                dtpOdwolanieDataRozst._Wymagane = true;
            }
            else
            {
                cmbOdwolanieRoztrzygniecie._Wymagane = false;
                dtpOdwolanieDataRozst._Wymagane = false;
            }
            this.txtOdwolanieNrDecGITD._ClearErrors();

            this.dtpOdwolanieTermPlat._ClearErrors();
            this.cmbOdwolanieRoztrzygniecie._ClearErrors();
            this.nudOdwolanieKwotaDec._ClearErrors();
            this.dtpOdwolanieDataDoreczenia._ClearErrors();
            this.dtpOdwolanieDataRozst._ClearErrors();
        }

        private void cmbSadRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outcomes 0 to 2 compute the deadline from the court decision date, keep it editable
            // and required, and copy the appeal amount, or the decision amount when there is none.
            // Outcome 3 copies the amount the same way but empties the deadline and leaves it
            // read-only and optional. Outcome 4 computes the deadline and blanks the amount. Other
            // indexes change nothing.
            switch (cmbSadRoztrzygniecie.SelectedIndex)
            {

                case 0:
                case 1:
                case 2:
                    // Failures in the deadline computation, such as a debtor text that is not a
                    // number, are swallowed, leaving the previous deadline.
                    try
                    {
                        this.dtpSadTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpSadDataRozstrzygniecia.Value, CntrlSpecjalne.TypDec.GITD, CntrlSpecjalne.TypTerm.SAD, Convert.ToInt32(pskDluznik.Text), this.okres);
                    }
                    catch
                    {
                    }
                    this.dtpSadTermPlat.ReadOnly = false;
                    this.dtpSadTermPlat._Wymagane = true;
                    if (nudOdwolanieKwotaDec.Text != "")
                    {
                        this.nudSadKwotaDec.Value = this.nudOdwolanieKwotaDec.Value;
                    }
                    else
                    {
                        this.nudSadKwotaDec.Value = this.nudKwotaDec.Value;
                    }
                    break;
                case 3:
                    if (nudOdwolanieKwotaDec.Text != "")
                    {
                        this.nudSadKwotaDec.Value = this.nudOdwolanieKwotaDec.Value;
                    }
                    else
                    {
                        this.nudSadKwotaDec.Value = this.nudKwotaDec.Value;
                    }
                    this.dtpSadTermPlat.ReadOnly = false;
                    this.dtpSadTermPlat.Clear();
                    this.dtpSadTermPlat.ReadOnly = true;
                    dtpSadTermPlat._Wymagane = false;
                    dtpSadTermPlat._ClearErrors();
                    break;

                case 4:
                    try
                    {
                        this.dtpSadTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpSadDataRozstrzygniecia.Value, CntrlSpecjalne.TypDec.GITD, CntrlSpecjalne.TypTerm.SAD, Convert.ToInt32(pskDluznik.Text), this.okres);
                    }
                    catch
                    {
                    }
                    this.dtpSadTermPlat.ReadOnly = false;
                    this.dtpSadTermPlat._Wymagane = true;
                    this.nudSadKwotaDec.Text = "";
                    break;
            }

        }

        private void txtNrUp_TextChanged(object sender, EventArgs e)
        {

        }

        private void dtpDataWpr_ValueChanged(object sender, EventArgs e)
        {

        }

        #region
        /// <summary>
        /// Opens the reminder found by the number in txtNrUp. On OK, the read-only reminder pickers
        /// are unlocked only long enough to show the returned dates, then locked again. The
        /// reminder number itself is not refreshed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            using (FrmMDTUpomnieniaDM fUp = new FrmMDTUpomnieniaDM(new CntrlMDTUpomnienia(this.upr, this.okres), this.upr, this.okres))
            {
                MDTUpomnienia up = MDTUpomnienia.DajObiekt(txtNrUp.Text);
                if (fUp.Modyfikuj(up, this) == DialogResult.OK)
                {
                    this.dtpUpDataOtrz.ReadOnly = false;
                    this.dtpUpDataWys.ReadOnly = false;
                    this.dtpUpTermPlat.ReadOnly = false;
                    up = fUp.wartosc;
                    if (up != null)
                    {
                        this.dtpUpDataWys.Value = up.dataWyst.Value;
                        if (up.dataOtrz.HasValue)
                        {
                            this.dtpUpDataOtrz.Value = up.dataOtrz.Value;
                        }
                        if (up.dataPlat.HasValue)
                        {
                            this.dtpUpTermPlat.Value = up.dataPlat.Value;
                        }
                    }
                    this.dtpUpDataOtrz.ReadOnly = true;

                    this.dtpUpDataWys.ReadOnly = true;

                    this.dtpUpTermPlat.ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// Follow-up titles are shown only for a stored record, because the view is given
        /// modyfikowany.
        /// </summary>
        private void linkTytuly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (modyfikowany != null)
            {
                new CntrlMDTKolejneTytuly(this.upr, this.okres).Pokaz(this.modyfikowany, this);
            }
        }
        #endregion

        /// <summary>
        /// Any text that int.Parse rejects, including empty text or a number beyond the Int32
        /// range, is a critical error. The eight-character padded numbers proposed for new records
        /// stay within that range.
        /// </summary>
        private void txtNrPorz__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            try
            {
                int.Parse(this.txtNrPorz.Text);
            }
            catch
            {
                e.CriticalError = true;
                e.ErrorMessage = "Numer porządkowy może składać się wyłącznie z cyfr";
            }
        }

        /// <summary>
        /// Any change to the sequence number, whether typed or assigned in code, turns pobierzNrKol
        /// off.
        /// </summary>
        private void txtNrPorz_TextChanged(object sender, EventArgs e)
        {
            this.pobierzNrKol = false;
        }

        /// <summary>
        /// Receives modyfikowany, which is null for a new record. The button is enabled during
        /// loading only for stored records, unless the DZIALPRAWNY right reopens it.
        /// </summary>
        private void btnKorespondencja_Click(object sender, EventArgs e)
        {
            new CntrlMDTKorespondencja(this.upr, this.okres).Pokaz(this.modyfikowany, this);
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same OK-only replacement as the general remarks, applied to the reminder remarks loaded
        /// from the record into uwagiUpom.
        /// </summary>
        private void btnUwagiUpom_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagiUpom;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagiUpom = fUw.DaneWprowadzoneUwagi;
                }
            }
        }

        /// <summary>
        /// Same OK-only replacement, for the enforcement-title remarks held in uwagiTytul.
        /// </summary>
        private void btnUwagiTytul_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagiTytul;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagiTytul = fUw.DaneWprowadzoneUwagi;
                }
            }
        }
        /// <summary>
        /// Same OK-only replacement, for the appeal remarks held in uwagiGITD.
        /// </summary>
        private void btnUwagiGITD_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagiGITD;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagiGITD = fUw.DaneWprowadzoneUwagi;
                }
            }
        }

        /// <summary>
        /// Same OK-only replacement, for the court remarks held in uwagiSad.
        /// </summary>
        private void btnUwagiSad_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagiSad;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagiSad = fUw.DaneWprowadzoneUwagi;
                }
            }
        }

        /// <summary>
        /// Same OK-only replacement, for the instalment remarks held in uwagiUlga.
        /// </summary>
        private void btnUwagiUlga_Click(object sender, EventArgs e)
        {
            using (FrmUwagi fUw = new FrmUwagi())
            {
                fUw.DaneWprowadzoneUwagi = uwagiUlga;
                if (fUw.ShowDialog(this) == DialogResult.OK)
                {
                    uwagiUlga = fUw.DaneWprowadzoneUwagi;
                }
            }
        }

        /// <summary>
        /// Raised only while the Shown handler assigns the stored effective date, so that the
        /// recompute it triggers keeps the stored limitation date.
        /// </summary>
        private bool ladowanieRekordu;

        /// <summary>
        /// The base date is the decision date when its year is after 1900, and otherwise the
        /// current moment. A later effective date replaces it, and
        /// CntrlSpecjalne.WyliczDatePrzedawnienia derives the limitation date from the result. For
        /// example, with a decision on day D and an effective date ten days later, the effective
        /// date is the base.
        /// </summary>
        private void WyliczDatePrzedawnienia()
        {

            // While the form is still hidden or a stored record is being loaded, a stored date
            // later than 1900 is kept rather than recomputed, so opening a record does not
            // overwrite it.
            if (!this.Visible || this.ladowanieRekordu)
            {
                if (this.dtpDataPrzedawnienia.Value.Year > 1900)
                {
                    return;
                }
            }

            // DateTime.Now includes the time of day, unlike the decision date taken from its
            // picker.
            DateTime wstawDate = DateTime.Now;
            if (this.dtpDataDec.Value.Year > 1900)
            {
                wstawDate = this.dtpDataDec.Value;
            }

            // The effective date wins only when it is strictly later than the base, so an equal or
            // earlier date leaves the decision date in use.
            if (this.dtpSkutCzyn.Value > wstawDate)
            {
                wstawDate = this.dtpSkutCzyn.Value;
            }
            this.dtpDataPrzedawnienia.Value = CntrlSpecjalne.WyliczDatePrzedawnienia(wstawDate, upr);
        }

        /// <summary>
        /// Every change of the effective date recomputes the limitation date, subject to the guard
        /// for a hidden form or a record being loaded.
        /// </summary>
        private void dtpSkutCzyn_ValueChanged(object sender, EventArgs e)
        {
            this.WyliczDatePrzedawnienia();
        }

    }
}
