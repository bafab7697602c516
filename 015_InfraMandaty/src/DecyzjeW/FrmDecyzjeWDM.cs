/*
 * Drives a form for entering and editing one decision, made up of a base decision plus optional
 * appeal, court, instalment and enforcement-title sections. FrmDecyzjeDM_Shown fills the controls
 * from modyfikowany, or sets defaults for a new record, then applies permission checks. The change
 * handlers keep each section consistent: filling a date enables the dependent fields and proposes
 * values, and clearing it empties and disables them. Proposed amounts flow forward from the base
 * amount through the appeal and court amounts. Several rules depend on global parameters read
 * through MDTParGlob at the moment of the event.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Formy;
using Infra.Mandaty.Specjalne;
using Infra.Mandaty.Decyzje;
using Infra.Mandaty;
using Infra.Mandaty.Odsetki;
namespace Infra.Mandaty.DecyzjeW
{
    public partial class FrmDecyzjeWDM : Form
    {
        /// <summary>
        /// Rebuilds the appeal section whenever the outcome selection changes. For an index of 0 or
        /// more, it enables the fields, empties them, and applies the rules for that outcome. For
        /// no selection, it nulls and disables every appeal field and drops each required flag.
        /// Error marks on all six appeal controls are cleared at the end either way.
        /// </summary>
        private void cmbOdwolanieRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOdwolanieRoztrzygniecie.SelectedIndex >= 0)
            {
                MDTParGlob parGlob = MDTParGlob.DajObiekt("90NrGITDZ");
                // The GITD decision number can be entered for outcome 3 or when the 90NrGITDZ
                // parameter text equals "True". A missing parameter counts as off.
                if(cmbOdwolanieRoztrzygniecie.SelectedIndex == 3 || (parGlob != null && parGlob.tekstParam == Boolean.TrueString))
                {
                    // The number is required only for outcome 3, even when the parameter makes it
                    // editable for other outcomes.
                    txtOdwolanieNrDecGITD._PoleWymagane = cmbOdwolanieRoztrzygniecie.SelectedIndex == 3;

                    txtOdwolanieNrDecGITD.Enabled = true;
                }
                else
                {
                    // An old number is wiped before the field is disabled, so a disabled field
                    // never keeps text from a previous outcome.
                    if (txtOdwolanieNrDecGITD.Enabled)
                        txtOdwolanieNrDecGITD.Text = "";

                    txtOdwolanieNrDecGITD._PoleWymagane = false;
                    txtOdwolanieNrDecGITD.Enabled = false;
                }

                dtpOdwolanieTermPlat.Enabled = true;
                nudOdwolanieKwotaDec.Enabled = true;
                dtpOdwolanieDataDoreczenia.Enabled = true;
                if (dtpOdwolanieTermPlat.Enabled)
                {
                    // ReadOnly is lifted only for the Clear call and then restored, so emptying
                    // the field leaves its editability unchanged. The same pattern repeats for the
                    // delivery date and the amount.
                    Boolean flag = dtpOdwolanieTermPlat.ReadOnly;
                    dtpOdwolanieTermPlat.ReadOnly = false;
                    dtpOdwolanieTermPlat.Clear();
                    dtpOdwolanieTermPlat.ReadOnly = flag;
                }

                if (dtpOdwolanieDataDoreczenia.Enabled)
                {
                    Boolean flag = dtpOdwolanieDataDoreczenia.ReadOnly;
                    dtpOdwolanieDataDoreczenia.ReadOnly = false;
                    dtpOdwolanieDataDoreczenia.Clear();
                    dtpOdwolanieDataDoreczenia.ReadOnly = flag;
                }

                if (nudOdwolanieKwotaDec.Enabled)
                {
                    Boolean flag = nudOdwolanieKwotaDec.ReadOnly;
                    nudOdwolanieKwotaDec.ReadOnly = false;
                    nudOdwolanieKwotaDec.Clear();
                    nudOdwolanieKwotaDec.ReadOnly = flag;
                }

                // Each new selection starts with an empty GITD number, including when the field
                // stays enabled.
                if(txtOdwolanieNrDecGITD.Enabled)
                    txtOdwolanieNrDecGITD.Text = "";
                // Sets the amount and payment date per outcome. For 0, the base amount is copied
                // and locked. For 1 and 2, the amount becomes zero and the payment date is
                // emptied, locked and not required. For 3, the base amount is copied but stays
                // editable. For 4 and 5, the amount is copied and locked, and the payment date
                // depends on 110UchTer.
                switch (cmbOdwolanieRoztrzygniecie.SelectedIndex)
                {
                    case 0:
                        {
                            nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                            nudOdwolanieKwotaDec.ReadOnly = true;
                            dtpOdwolanieTermPlat.ReadOnly = false;

                            break;
                        }
                    case 1:
                    case 2:
                        {
                            // With a zero amount there is no payment due, so the payment date is
                            // cleared under a temporary ReadOnly lift and then kept read-only.
                            nudOdwolanieKwotaDec.Value = 0;
                            nudOdwolanieKwotaDec.ReadOnly = true;
                            dtpOdwolanieTermPlat.ReadOnly = false;
                            dtpOdwolanieTermPlat.Clear();
                            dtpOdwolanieTermPlat.ReadOnly = true;
                            dtpOdwolanieTermPlat._Wymagane = false;

                            break;
                        }
                    case 3:
                        {
                            nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                            nudOdwolanieKwotaDec.ReadOnly = false;
                            dtpOdwolanieTermPlat.ReadOnly = false;

                            break;
                        }
                    case 4:
                    case 5:
                        {
                            nudOdwolanieKwotaDec.Value = nudKwotaDec.Value;
                            nudOdwolanieKwotaDec.ReadOnly = true;
                            dtpOdwolanieTermPlat.ReadOnly = false;
                            // When 110UchTer exists and its text is not "True", the payment date
                            // stays editable and empty. Otherwise, including when the parameter is
                            // missing, the base payment date is copied and locked.
                            MDTParGlob parGlob2 = MDTParGlob.DajObiekt("110UchTer");
                            if (parGlob2 != null && parGlob2.tekstParam != Boolean.TrueString)
                            {
                                break;
                            }
                            dtpOdwolanieTermPlat.Value = dtpTermPlat.Value;
                            dtpOdwolanieTermPlat.ReadOnly = true;

                            break;
                        }
                }
            }
            else
            {
                // ValueIsDbNull is set only on fields that are still enabled, before all of them
                // are disabled.
                if (dtpOdwolanieTermPlat.Enabled) dtpOdwolanieTermPlat.ValueIsDbNull = true;
                if (dtpOdwolanieDataDoreczenia.Enabled) dtpOdwolanieDataDoreczenia.ValueIsDbNull = true;
                if (nudOdwolanieKwotaDec.Enabled) nudOdwolanieKwotaDec.ValueIsDbNull = true;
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
            

            // Clears validation marks left over from the previous outcome, so required-field
            // errors reflect only the current state.
            txtOdwolanieNrDecGITD._ClearErrors();
            dtpOdwolanieTermPlat._ClearErrors();
            cmbOdwolanieRoztrzygniecie._ClearErrors();
            nudOdwolanieKwotaDec._ClearErrors();
            dtpOdwolanieDataDoreczenia._ClearErrors();
            dtpOdwolanieDataRozst._ClearErrors();
        }

        /// <summary>
        /// Runs once when the form is shown. If modyfikowany is set, it copies every stored value
        /// into the controls and loads the active reminder. Otherwise it proposes the next sequence
        /// number and today's entry date. Permissions are applied afterwards, so they override
        /// whatever enabled state the loading produced.
        /// </summary>
        private void FrmDecyzjeDM_Shown(object sender, EventArgs e)
        {
            if (modyfikowany != null)
            {
                lblKorespondencja.Text = MDTKorespondencjaW.DajPodsumowanie(modyfikowany.nrDec);
                btnKorespondencja.Enabled = true;
                // The five notes fields are held in members and edited through separate dialogs,
                // not shown in controls here.
                uwagiUlga = modyfikowany.uwagiUlga;
                uwagiGITD = modyfikowany.uwagiGITD;
                uwagiSad = modyfikowany.uwagiSad;
                uwagiTytul = modyfikowany.uwagiTytul;
                uwagiUpom = modyfikowany.uwagiUpom;
                txtNrDec.Text = modyfikowany.nrDec;
                pskDluznik.Text = modyfikowany.dluznik.ToString();
                txtNrPorz.Text = modyfikowany.nrPorz;
                dtpDataDec.Value = modyfikowany.dataWystawienia.Value;
                cmbZarzDrogi.SelectedValue = modyfikowany.zarzDrogi;

                if (modyfikowany.dataPrzedawnienia.HasValue)
                    dtpDataPrzedawnienia.Value = modyfikowany.dataPrzedawnienia.Value;

                if (modyfikowany.dataKoniecOdsetek.HasValue) dtpStopOdsetek.Value = modyfikowany.dataKoniecOdsetek.Value;
                if (modyfikowany.dataWprowadzenia.HasValue) dtpDataWpr.Value = modyfikowany.dataWprowadzenia.Value;
                if (modyfikowany.dataOtrzymania.HasValue) dtpDataOtrz.Value = modyfikowany.dataOtrzymania.Value;
                // terminPlatnosci may have no value. Reading .Value then throws, and the exception
                // is swallowed, leaving dtpTermPlat unchanged.
                try
                {
                    dtpTermPlat.Value = modyfikowany.terminPlatnosci.Value;
                }
                catch { }
                nudKwotaDec.Value = modyfikowany.kwotaDecyzji.Value;
                chkWstrzymaj.Checked = modyfikowany.wskWstrzymaj.Value;
                txtNrKonta.Text = modyfikowany.nrKonta;
                // The appeal section is loaded only when wskGITD is true. The outcome is assigned
                // before the number, dates and amount. If that assignment changes the selection,
                // the handler above empties those fields, so the stored values must come after it.
                if (modyfikowany.wskGITD.Value)
                {
                    chkOdwolanie.Checked = modyfikowany.wskGITD.Value;
                    if (modyfikowany.dataWplGITD.HasValue) dtpOdwolanieDataWpl.Value = modyfikowany.dataWplGITD.Value;
                    if (modyfikowany.dataRozstGITD.HasValue) dtpOdwolanieDataRozst.Value = modyfikowany.dataRozstGITD.Value;
                    cmbOdwolanieRoztrzygniecie.Text = modyfikowany.wynikGITD;
                    txtOdwolanieNrDecGITD.Text = modyfikowany.nrDecGITD;
                    if (modyfikowany.dataOtrzGITD.HasValue) dtpOdwolanieDataDoreczenia.Value = modyfikowany.dataOtrzGITD.Value;
                    if (modyfikowany.dataGITD.HasValue) dtpOdwolanieTermPlat.Value = modyfikowany.dataGITD.Value;
                    if (modyfikowany.kwotaGITD.HasValue) nudOdwolanieKwotaDec.Value = modyfikowany.kwotaGITD.Value;
                }

                // The court decision date is set first. Its TextChanged handler may propose a
                // payment date and amount, which the stored values then overwrite. Any error mark
                // this leaves on the payment date is cleared.
                if (modyfikowany.wskSad.Value)
                {
                    chkSad.Checked = modyfikowany.wskSad.Value;
                    if (modyfikowany.dataRozstSad.HasValue) dtpSadDataRozstrzygniecia.Value = modyfikowany.dataRozstSad.Value;
                    if (modyfikowany.wynikSad != null) cmbSadRoztrzygniecie.Text = modyfikowany.wynikSad;
                    if (modyfikowany.dataSad.HasValue) dtpSadTermPlat.Value = modyfikowany.dataSad.Value;
                    dtpSadTermPlat._ClearErrors();
                    if (modyfikowany.kwotaSad.HasValue) nudSadKwotaDec.Value = modyfikowany.kwotaSad.Value;

                }

                // The instalment fields follow the same order as the court fields: dates first,
                // then the stored amount replaces any proposed one. The schedule button is enabled
                // only when wskRaty is true.
                if (modyfikowany.wskRaty.Value)
                {
                    chkRaty.Checked = modyfikowany.wskRaty.Value;
                    if (modyfikowany.dataWplywuRaty.HasValue) dtpRatyDataWplywu.Value = modyfikowany.dataWplywuRaty.Value;
                    if (modyfikowany.dataRozstRaty.HasValue) dtpRatyDataRozstrzygniecia.Value = modyfikowany.dataRozstRaty.Value;
                    cmbRatyRoztrzygniecie.Text = modyfikowany.wynikRaty;
                    if (modyfikowany.kwotaRaty.HasValue) nudRatyKwotaDec.Value = modyfikowany.kwotaRaty.Value;
                    btnRatyHarmonogram.Enabled = true;
                    LoadRaty();
                }
                else
                {
                    btnRatyHarmonogram.Enabled = false;
                }

                if (modyfikowany.wskTytul.Value)
                {
                    chkTytul.Checked = modyfikowany.wskTytul.Value;
                    if (modyfikowany.kwotaTytul.HasValue) nudTytulKwotaDec.Value = modyfikowany.kwotaTytul.Value;
                    txtTytulNrTyt.Text = modyfikowany.nrTyt;
                    if (modyfikowany.dataTytul.HasValue) dtpTytulData.Value = modyfikowany.dataTytul.Value;
                    if (modyfikowany.dataSkutCzyn.HasValue)
                    {
                        // Dates with a year of 1900 or earlier are not shown, so such values leave
                        // the control empty.
                        if (modyfikowany.dataSkutCzyn.Value.Year > 1900)
                        {
                            // ladowanieRekordu is true only while dtpSkutCzyn is assigned here.
                            // The finally block resets it even if the assignment throws.
                            ladowanieRekordu = true;
                            try { dtpSkutCzyn.Value = modyfikowany.dataSkutCzyn.Value; }
                            finally { ladowanieRekordu = false; }
                        }
                    }
                    if (modyfikowany.dataUmorzenia.HasValue)
                    {
                        if (modyfikowany.dataUmorzenia.Value.Year > 1900) dtpDataUm.Value = modyfikowany.dataUmorzenia.Value;
                    }
                    
                }


                // A null uwagi leaves the member's current value.
                if (modyfikowany.uwagi != null) uwagi = modyfikowany.uwagi;

                // Only the active reminder for this decision number is shown. With none, the
                // reminder fields stay empty and button2 is disabled below.
                MDTUpomnieniaW upRekord = MDTUpomnieniaW.DajAktywneUpomnienie(modyfikowany.nrDec);
                if (upRekord != null)
                {
                    txtNrUp.Text = upRekord.nrUpomnienia;
                    dtpUpDataWys.Value = upRekord.dataWyst.Value;
                    if (upRekord.dataOtrz.HasValue) dtpUpDataOtrz.Value = upRekord.dataOtrz.Value;
                    if (upRekord.dataPlat.HasValue) dtpUpTermPlat.Value = upRekord.dataPlat.Value;

                }
                chkOdsetki.Checked = modyfikowany.wskOdsetki.Value;
            }
            else
            {
                // New numbers are generated only when the current year is after 2015. The value is
                // the highest sequence number stored for this year plus one.
                if (DateTime.Today.Year > 2015)
                {
                    // Boolean.Parse throws if the stored 150ForNum text is not a boolean string. A
                    // missing parameter falls back to "False".
                    Boolean tmp = Boolean.Parse(MDTParGlob.DajWartoscParametru("150ForNum", "False"));
                    txtNrPorz.Text = (MDTDecyzjeW.DajMaxNumerPorz(DateTime.Today.Year) + 1).ToString();
                    if (tmp)
                    {
                        // With 150ForNum on, short numbers get the year appended. For example, 42
                        // becomes "0042" followed by the four-digit year. A number of 8 or more
                        // characters, or one already ending with the year, is left as is.
                        if (txtNrPorz.Text.Length < 8)
                        {
                            if (!txtNrPorz.Text.EndsWith(DateTime.Today.Year.ToString()))
                                txtNrPorz.Text = (txtNrPorz.Text.PadLeft(4, '0') + DateTime.Today.Year.ToString());
                        }
                    }
                }
                dtpDataWpr.Value = DateTime.Today;
            }

            // Reminder data is display-only in this form, whatever the permissions.
            txtNrUp.ReadOnly = true;
            if (txtNrUp.Text == "")
            {
                button2.Enabled = false;
            }

            dtpUpDataOtrz.ReadOnly = true;
            dtpUpDataWys.ReadOnly = true;
            dtpUpTermPlat.ReadOnly = true;

            // Without either the ZMIANA or the NOWY right, every editable control and dialog
            // button in all sections is locked. This also covers the appeal, court and instalment
            // sections, which the checks below can reopen.
            if (!upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "ZMIANA") && !upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "NOWY"))
            {
                chkWstrzymaj.Enabled = false;
                txtNrDec.ReadOnly = true;
                txtNrPorz.ReadOnly = true;
                pskDluznik.ReadOnly = true;
                cmbZarzDrogi.ReadOnly = true;
                dtpDataDec.ReadOnly = true;
                dtpDataWpr.ReadOnly = true;
                nudKwotaDec.ReadOnly = true;
                txtNrKonta.ReadOnly = true;
                dtpDataOtrz.ReadOnly = true;
                dtpTermPlat.ReadOnly = true;
                dtpDataPrzedawnienia.ReadOnly = true;
                dtpStopOdsetek.ReadOnly = true;
                chkOdsetki.Enabled = false;
                button1.Enabled = false;
                btnUwagiUpom.Enabled = false;
                button2.Enabled = false;
                chkTytul.Enabled = false;
                nudTytulKwotaDec.ReadOnly = true;
                txtTytulNrTyt.ReadOnly = true;
                dtpTytulData.ReadOnly = true;
                dtpDataUm.ReadOnly = true;
                dtpSkutCzyn.ReadOnly = true;
                btnUwagiTytul.Enabled = false;
                chkOdwolanie.Enabled = false;
                dtpOdwolanieDataWpl.ReadOnly = true;
                dtpOdwolanieDataRozst.ReadOnly = true;
                cmbOdwolanieRoztrzygniecie.ReadOnly = true;
                txtOdwolanieNrDecGITD.ReadOnly = true;
                nudOdwolanieKwotaDec.ReadOnly = true;
                dtpOdwolanieDataDoreczenia.ReadOnly = true;
                dtpOdwolanieTermPlat.ReadOnly = true;
                btnUwagiGITD.Enabled = false;
                chkSad.Enabled = false;
                txtNrPostSad.ReadOnly = true;
                dtpSadDataRozstrzygniecia.ReadOnly = true;
                cmbSadRoztrzygniecie.ReadOnly = true;
                dtpSadTermPlat.ReadOnly = true;
                nudSadKwotaDec.ReadOnly = true;
                btnUwagiSad.Enabled = false;
                chkRaty.Enabled = false;
                dtpRatyDataWplywu.ReadOnly = true;
                dtpRatyDataRozstrzygniecia.ReadOnly = true;
                cmbRatyRoztrzygniecie.ReadOnly = true;
                nudRatyKwotaDec.ReadOnly = true;
                btnUwagiUlga.Enabled = false;
                btnRatyHarmonogram.Enabled = false;
                btnKorespondencja.Enabled = false;
            }

            // The ZMIANADTOTRZ right reopens only the receipt date. It is checked after the
            // general lock so it can override it.
            if(upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "ZMIANADTOTRZ"))
            {
                dtpDataOtrz.ReadOnly = false;
            }

            // The DZIALPRAWNY right reopens the appeal, court and instalment sections, plus the
            // schedule and correspondence buttons. This happens even when the general lock applied
            // and even for a new record.
            if (upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "DZIALPRAWNY"))
            {
                chkOdwolanie.Enabled = true;
                dtpOdwolanieDataWpl.ReadOnly = false;
                dtpOdwolanieDataRozst.ReadOnly = false;
                cmbOdwolanieRoztrzygniecie.ReadOnly = false;
                txtOdwolanieNrDecGITD.ReadOnly = false;
                nudOdwolanieKwotaDec.ReadOnly = false;
                dtpOdwolanieDataDoreczenia.ReadOnly = false;
                dtpOdwolanieTermPlat.ReadOnly = false;
                btnUwagiGITD.Enabled = true;
                chkSad.Enabled = true;
                txtNrPostSad.ReadOnly = false;
                dtpSadDataRozstrzygniecia.ReadOnly = false;
                cmbSadRoztrzygniecie.ReadOnly = false;
                dtpSadTermPlat.ReadOnly = false;
                nudSadKwotaDec.ReadOnly = false;
                btnUwagiSad.Enabled = true;
                chkRaty.Enabled = true;
                dtpRatyDataWplywu.ReadOnly = false;
                dtpRatyDataRozstrzygniecia.ReadOnly = false;
                cmbRatyRoztrzygniecie.ReadOnly = false;
                nudRatyKwotaDec.ReadOnly = false;
                btnUwagiUlga.Enabled = true;
                btnRatyHarmonogram.Enabled = true;
                btnKorespondencja.Enabled = true;
            }
        }

        /// <summary>
        /// Proposes the appeal payment date from the delivery date, according to the current
        /// outcome. Each computed case needs a non-empty debtor field. Its text goes through
        /// Convert.ToInt32, so non-numeric text throws.
        /// </summary>
        private void dtpOdwolanieDataDoreczenia_ValueChanged(object sender, EventArgs e)
        {
            MDTParGlob miasto = MDTParGlob.DajObiekt("50Miasto");
            switch (cmbOdwolanieRoztrzygniecie.SelectedIndex)
            {
                // For outcomes 0 and 3, the date comes from CntrlSpecjalne.COVID19TermPlat with
                // the Wazenie and GITD types, the debtor number and okres.
                case 0:
                    {
                        if (pskDluznik.Text != "")
                            dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(this.dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.Wazenie, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), okres);
                        break;
                    }
                case 1:
                // Outcomes 1 and 2 carry no payment, so the date is kept empty and read-only, and
                // its error mark is removed.
                case 2:
                    {
                        dtpOdwolanieTermPlat.ReadOnly = false;
                        dtpOdwolanieTermPlat.Clear();
                        dtpOdwolanieTermPlat.ReadOnly = true;
                        dtpOdwolanieTermPlat._ClearErrors();

                        break;
                    }
                case 3:
                    {
                        if (pskDluznik.Text != "")
                            dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(this.dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.Wazenie, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), okres);
                        break;
                    }
                case 4:
                case 5:
                    {
                        // For outcomes 4 and 5, the date is computed only when 110UchTer exists
                        // and its text is "False" or empty. Otherwise the copy of the base payment
                        // date made by the selection handler stands.
                        MDTParGlob parGlob2 = MDTParGlob.DajObiekt("110UchTer");
                        if (parGlob2 != null)
                        {
                            if ((parGlob2.tekstParam == Boolean.FalseString || parGlob2.tekstParam == "") && pskDluznik.Text != "")
                            {
                                dtpOdwolanieTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(this.dtpOdwolanieDataDoreczenia.Value, CntrlSpecjalne.TypDec.Wazenie, CntrlSpecjalne.TypTerm.GITD, Convert.ToInt32(pskDluznik.Text), okres);
                            }   
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Filling the court decision date enables and requires the outcome, payment date and
        /// amount, and proposes the date and amount. Clearing it empties, disables and un-requires
        /// all three.
        /// </summary>
        private void dtpSadDataRozstrzygniecia_TextChanged(object sender, EventArgs e)
        {
            if (dtpSadDataRozstrzygniecia.Text != "")
            {
                cmbSadRoztrzygniecie.Enabled = true;
                cmbSadRoztrzygniecie._Wymagane = true;
                dtpSadTermPlat.Enabled = true;
                dtpSadTermPlat._Wymagane = true;
                nudSadKwotaDec.Enabled = true;
                nudSadKwotaDec._Wymagane = true;
                try
                {
                    // The payment date is the decision date plus a day count parsed from tSad, or
                    // from tSadZ when zagr is true. For example, a text of 14 gives the decision
                    // date plus 14 days. A parse failure is swallowed. If the first assignment
                    // already succeeded, a later failure keeps that unadjusted date.
                    if(zagr == false)
                    dtpSadTermPlat.Value = dtpSadDataRozstrzygniecia.Value.AddDays(int.Parse(this.tSad.tekstParam));
                    else dtpSadTermPlat.Value = dtpSadDataRozstrzygniecia.Value.AddDays(int.Parse(this.tSadZ.tekstParam));
                    //Dla wskazanego miasta przedłuża termin do kolejnego dnia roboczego jezeli w tym terminie jest Sw i wikend
                    if (MDTParGlob.DajObiekt("50Miasto").tekstParam.ToUpper().Contains("WROC"))
                    {
                        // When the 50Miasto text, uppercased, contains "WROC", the computed date
                        // is passed through CntrlOdsetki.DajDatePlatnosci with false.
                        CntrlOdsetki ctrlOdse = new CntrlOdsetki(upr, okres);
                        dtpSadTermPlat.Value = ctrlOdse.DajDatePlatnosci(dtpSadTermPlat.Value, false);
                    }

                }
                catch
                {

                }

                try
                {
                    // The proposed court amount is the appeal amount when that field has text,
                    // otherwise the base decision amount.
                    decimal kwota = (nudOdwolanieKwotaDec.Text != "") ? (decimal)nudOdwolanieKwotaDec.Value : (decimal)nudKwotaDec.Value;
                    nudSadKwotaDec.Value = kwota;
                }
                catch { }
            }
            else
            {
                // SelectedIndex -1 removes the outcome before the combo box is disabled, so no
                // stale outcome stays on a disabled control.
                cmbSadRoztrzygniecie.SelectedIndex = -1;
                cmbSadRoztrzygniecie.Enabled = false;
                cmbSadRoztrzygniecie._Wymagane = false;
                dtpSadTermPlat.Clear();
                dtpSadTermPlat.Enabled = false;
                dtpSadTermPlat._Wymagane = false;
                nudSadKwotaDec.Clear();
                nudSadKwotaDec.Enabled = false;
                nudSadKwotaDec._Wymagane = false;
            }
            cmbSadRoztrzygniecie._ClearErrors();
            dtpSadTermPlat._ClearErrors();
            nudSadKwotaDec._ClearErrors();

        }

        /// <summary>
        /// The intake date gates the instalment outcome and decision date. Clearing it resets both
        /// and drops their required flags.
        /// </summary>
        private void dtpRatyDataWplywu_TextChanged(object sender, EventArgs e)
        {
            if (dtpRatyDataWplywu.Text != "")
            {
                cmbRatyRoztrzygniecie.Enabled = true;
                dtpRatyDataRozstrzygniecia.Enabled = true;
            }
            else
            {
                cmbRatyRoztrzygniecie.SelectedIndex = -1;
                cmbRatyRoztrzygniecie.Enabled = false;
                cmbRatyRoztrzygniecie._Wymagane = false;
                dtpRatyDataRozstrzygniecia.Clear();
                dtpRatyDataRozstrzygniecia.Enabled = false;
                dtpRatyDataRozstrzygniecia._Wymagane = false;
            }

            cmbRatyRoztrzygniecie._ClearErrors();
            dtpRatyDataRozstrzygniecia._ClearErrors();
        }

        private void cmbRatyRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filling the instalment decision date makes the date and outcome required, enables the
        /// amount and schedule button, and proposes an amount. Clearing it empties and disables the
        /// amount.
        /// </summary>
        private void dtpRatyDataRozstrzygniecia_TextChanged(object sender, EventArgs e)
        {
            if (dtpRatyDataRozstrzygniecia.Text != "")
            {
                dtpRatyDataRozstrzygniecia._Wymagane = true;
                cmbRatyRoztrzygniecie._Wymagane = true;
                nudRatyKwotaDec.Enabled = true;
                nudRatyKwotaDec._Wymagane = true;
                btnRatyHarmonogram.Enabled = true;
                // The amount starts at zero, and later non-empty fields override earlier ones, so
                // the priority is court, then appeal, then base. For example, a base of 500, an
                // appeal of 300 and an empty court field give 300.
                decimal kwota = new Decimal();
                if (nudKwotaDec.Text != "") kwota = (decimal)nudKwotaDec.Value;
                if (nudOdwolanieKwotaDec.Text != "") kwota = (decimal)nudOdwolanieKwotaDec.Value;
                if (nudSadKwotaDec.Text != "") kwota = (decimal)nudSadKwotaDec.Value;
                nudRatyKwotaDec.Value = kwota;
            }
            else
            {
                // The text is also set to empty after Clear, so the field shows blank.
                nudRatyKwotaDec.Clear();
                nudRatyKwotaDec.Text ="";
                nudRatyKwotaDec.Enabled = false;
                nudRatyKwotaDec._Wymagane = false;
                btnRatyHarmonogram.Enabled = false;
            }

            nudRatyKwotaDec._ClearErrors();

        }

        /// <summary>
        /// Edits the general notes in FrmUwagi. Only an OK result copies the dialog's text back
        /// into uwagi. Any other result keeps the previous notes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            

            using (FrmUwagi form = new FrmUwagi())
            {
                form.DaneWprowadzoneUwagi = uwagi;
                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    uwagi = form.DaneWprowadzoneUwagi;
                }
            }
        }

        /// <summary>
        /// Rejects a decision number that already exists. The lookup is skipped when editing and
        /// the number is unchanged, so a record does not collide with itself.
        /// </summary>
        private void txtNrDec__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (modyfikowany == null || modyfikowany.nrDec != txtNrDec.Text)
            {
                if (MDTDecyzjeW.CzyIstnieje(txtNrDec.Text))
                {
                    
                    // CriticalError marks this as a blocking validation failure, with the message
                    // shown to the user.
                    e.CriticalError = true;
                    e.ErrorMessage = "Decyzja o podanym numerze już istnieje";
                }
            }
            
        }

        /// <summary>
        /// An appeal decision date makes both itself and the outcome required. Emptying it removes
        /// both requirements. Error marks on every appeal control are then reset.
        /// </summary>
        private void dtpOdwolanieDataRozst_TextChanged(object sender, EventArgs e)
        {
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
            txtOdwolanieNrDecGITD._ClearErrors();
            dtpOdwolanieTermPlat._ClearErrors();
            cmbOdwolanieRoztrzygniecie._ClearErrors();
            nudOdwolanieKwotaDec._ClearErrors();
            dtpOdwolanieDataDoreczenia._ClearErrors();
            dtpOdwolanieDataRozst._ClearErrors();
        }

        
    }
}
