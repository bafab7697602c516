/*
 * Lists correction headers in a grid bound to the FAKorNag table of a DSFaktNagPoz data set, and
 * adds, edits, deletes, prints and sends them to KSeF. CntrlListaKorekt fills the grid for a date
 * range taken from the two pickers or, with the period box cleared, a wide fixed range. Any change
 * to the range hides the grid until the refresh button reloads it. Each operation finds the
 * correction by register, number, year and month read from a grid row, then reloads the grid and
 * tries to return to the row that was selected before.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Automaty;

namespace Faktura
{
    public partial class FrmListaKorekt : Form
    {
        /// <summary>
        /// Permission set. It decides which buttons are shown and whether booked corrections may be
        /// removed, and it supplies the database access used for deletion.
        /// </summary>
        Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Loads the grid data set for the range stored in its dataOD and dataDO properties, which
        /// DajDaneGrida sets before each load.
        /// </summary>
        CntrlListaKorekt cntrl;
        /// <summary>
        /// Set in the constructor from the PARAGONBEZFAKTURY global parameter: true only when the
        /// stored value is exactly "T".
        /// </summary>
        bool vParagonBezFaktury;
        /// <summary>
        /// First part of the PARAGONKONTRAHENT parameter. It stays empty unless the value splits
        /// into exactly two parts.
        /// </summary>
        string vParagonSySlow = "";
        string vParagonSyKth = "";

        /// <summary>
        /// Passed on to CntrlXOkresy.ExtendForm and to each CntrlWystawianieKorekt and CntrlWydruki
        /// created here.
        /// </summary>
        Infra.XInfra.XOkresy okres;

        /// <summary>
        /// Both parameter lookups tolerate a missing parameter and leave the defaults in place. For
        /// example, a PARAGONKONTRAHENT value "A|B" gives "A" and "B", while "A|B|C" or "A" leaves
        /// both strings empty.
        /// </summary>
        internal FrmListaKorekt(Uprawnienia pUpr, CntrlListaKorekt pCntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = pUpr;
            cntrl = pCntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);

            FAParGlob paragonBezFaktury = FAParGlob.DajObiekt("PARAGONBEZFAKTURY");
            if (paragonBezFaktury != null)
            {
                vParagonBezFaktury = paragonBezFaktury.wartoscParam == "T";
            }
            FAParGlob syslow = FAParGlob.DajObiekt("PARAGONKONTRAHENT");
            if (syslow != null)
            {
                string[] strSyslowy = syslow.wartoscParam.Split('|');
                if (strSyslowy.Length == 2)
                {
                    vParagonSySlow = strSyslowy[0];
                    vParagonSyKth = strSyslowy[1];
                }
            }
        }

        /// <summary>
        /// Returns true only when an additional-info record exists for the correction's four-part
        /// key and its nrKSeF holds non-whitespace text. A missing record counts as not sent.
        /// </summary>
        private bool CzyFakturaWKsef(FAKorNag faKorNag)
        {
            FAKorNagDodInfo faKorNagDInfo = FAKorNagDodInfo.DajObiekt(faKorNag.rejestrKorekt, faKorNag.nrKorekty, faKorNag.rokKorekty, faKorNag.miesiacKorekty);
            if (faKorNagDInfo != null && !string.IsNullOrWhiteSpace(faKorNagDInfo.nrKSeF))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Shows or hides the grid's filter row. DajDaneGrida and ZgasPanele reset it, so a fresh
        /// load always starts without the filter row.
        /// </summary>
        private void checkFiltr_CheckedChanged(object sender, EventArgs e)
        {
            grid._WidocznyWierszFiltra = checkFiltr.Checked;
        }

        private void FrmListaKorekt_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The delete, add, edit and send-to-KSeF buttons all need the same EDYCJA right. The dates
        /// are set before the load because each assignment raises ValueChanged, and that hides the
        /// grid. DajDaneGrida then shows it again with data for the default range, two months back
        /// to today.
        /// </summary>
        private void FrmListaKorekt_Shown(object sender, EventArgs e)
        {
            infraForm5Buttons1.btnUsun.Visible = upr.CzyUprawniony("FAKT", "FAKTURY", "WIDOK", "EDYCJA");
            infraForm5Buttons1.btnDopisz.Visible = upr.CzyUprawniony("FAKT", "FAKTURY", "WIDOK", "EDYCJA");
            infraForm5Buttons1.btnZmien.Visible = upr.CzyUprawniony("FAKT", "FAKTURY", "WIDOK", "EDYCJA");
            btnKSeF.Visible = upr.CzyUprawniony("FAKT", "FAKTURY", "WIDOK", "EDYCJA");
            dataOD.Value = DateTime.Today.AddMonths(-2);
            dataDO.Value = DateTime.Today;
            DajDaneGrida();
        }

        /// <summary>
        /// Shows the grid and bottom panel again, hides the refresh button and loads data. With the
        /// period box checked it uses the picker values. Otherwise it uses the first day of 2000
        /// through 31 December of the year after the current one, which in practice lists
        /// everything.
        /// </summary>
        private void DajDaneGrida()
        {
            grid.Visible = true;
            panel2.Visible = true;
            btnPokaz.Visible = false;

            if (cbZaOkres.Checked == true)
            {
                cntrl.dataOD = dataOD.Value;
                cntrl.dataDO = dataDO.Value;
            }
            else
            {
                cntrl.dataOD = new System.DateTime(2000, 1, 1);
                cntrl.dataDO = new System.DateTime(DateTime.Today.Year + 1, 12, 31);
            }
            cntrl.DajDaneDoGrida(ds);
            // Clearing the checkbox fires checkFiltr_CheckedChanged, which hides the filter row
            // after each reload.
            checkFiltr.Checked = false;
            // The tick column is useful only for KSeF operations, so it is shown exactly when the
            // send button is visible.
            grid.Cols["Wybor"].Visible = btnKSeF.Visible;
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            checkFiltr.Checked = false;
            DajDaneGrida();
        }

        /// <summary>
        /// Toggling the period option makes the displayed data stale. The grid is hidden until the
        /// user presses refresh, and the pickers are shown only while the option is on.
        /// </summary>
        private void cbZaOkres_CheckedChanged(object sender, EventArgs e)
        {
            ZgasPanele();
            dataOD.Visible = cbZaOkres.Checked;
            dataDO.Visible = cbZaOkres.Checked;
        }

        /// <summary>
        /// Hides the grid and the action panel and offers the refresh button. This keeps rows from
        /// the old range from being shown, or acted on, after the range has changed.
        /// </summary>
        private void ZgasPanele()
        {
            grid.Visible = false;
            panel2.Visible = false;
            btnPokaz.Visible = true;
            grid._WidocznyWierszFiltra = false;
        }

        private void dataOD_ValueChanged(object sender, EventArgs e)
        {
            ZgasPanele();
        }

        private void dataDO_ValueChanged(object sender, EventArgs e)
        {
            ZgasPanele();
        }

        /// <summary>
        /// The row index is saved before the dialog because the reload rebuilds the rows. If
        /// restoring it fails, for example because the list is shorter than before, the last row is
        /// selected.
        /// </summary>
        private void infraForm5Buttons1_DopiszClick(object sender, EventArgs e)
        {
            int wierszGrida = grid.Row;
            CntrlWystawianieKorekt c = new CntrlWystawianieKorekt(upr, okres);
            c.Dopisz(this);
            DajDaneGrida();
            try
            {
                grid.Row = wierszGrida;
            }
            catch { grid.Row = grid.Rows.Count - 1; }
            checkFiltr.Checked = false;
        }

        /// <summary>
        /// Checks run in order, and any failed check ends the method. There must be a current row,
        /// the user must confirm, and the correction must still exist. It must not already have a
        /// KSeF number. A booked correction needs the EDYCJAZAKS right plus a second confirmation.
        /// </summary>
        private void infraForm5Buttons1_UsunClick(object sender, EventArgs e)
        {
            if (grid._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }
            if (OknaDialogowe.Usunac(this) != System.Windows.Forms.DialogResult.Yes) return;

            int wierszGrida = grid.Row;

            // The four key columns are parsed as integers, so an empty or non-numeric cell throws
            // here before any check.
            FAKorNag faKorNag = FAKorNag.DajObiekt(grid._BiezacyRekord["RejestrKorekt"].ToString(), Int32.Parse(grid._BiezacyRekord["NrKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["RokKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["MiesiacKorekty"].ToString()));
            if (faKorNag == null)
            {
                MessageBox.Show("Nie można odnaleźć korekty o podanym numerze - usuwanie niemożliwe!", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

            FAKorNagDodInfo faKorNagDodInfo = FAKorNagDodInfo.DajObiekt(faKorNag.rejestrKorekt, faKorNag.nrKorekty.Value, faKorNag.rokKorekty.Value, faKorNag.miesiacKorekty.Value);
            if (faKorNagDodInfo != null && !string.IsNullOrWhiteSpace(faKorNagDodInfo.nrKSeF))
            {
                MessageBox.Show("Korekta została już przekazana do KSeF - usuwanie niemożliwe!", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

            // With EDYCJAZAKS the user may still delete a booked correction after confirming, and
            // is reminded to notify FK. Without that right the deletion stops.
            if (faKorNag.przetranDoFK == true)
            {
                if (upr.CzyUprawniony("FAKT", "FAKTURY", "EDYCJAZAKS"))
                {
                    if (MessageBox.Show("Korekta o podanym numerze jest już zaksięgowana. Na pewno chcesz usunąć tę korektę?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                    MessageBox.Show("Korekta została już zaksięgowana. " + System.Environment.NewLine + "Pamiętaj, żeby o zmianach  powiadomić dział FK.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Korekta o podanym numerze jest już zaksięgowana." + System.Environment.NewLine + "Usuwanie niemożliwe - brak uprawnień." + System.Environment.NewLine + " Należy wystawić korektę.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            if (CzyFakturaWKsef(faKorNag))
            {
                MessageBox.Show("Korekta została przekazana do KSef. Modyfikacja i usuwanie nie jest możliwe.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The delete runs inside an explicit transaction on the connection from the permission
            // set. Success commits and closes. Any exception in the try block rolls back, closes
            // and shows the failure dialog.
            DostepBd Db = upr.DajDostepBd();
            Db.OtworzPolaczenie();
            Db.OtworzTransakcje();
            try
            {
                faKorNag.Usun();
                Db.ZamknijTransakcje(true);
                Db.ZamknijPolaczenie();

                // The grid is reloaded only after the commit, so the deleted row is no longer
                // listed when the saved position is restored.
                DajDaneGrida();
                try
                {
                    grid.Row = wierszGrida;
                }
                catch { grid.Row = grid.Rows.Count - 1; }
            }
            catch
            {
                Db.ZamknijTransakcje(false);
                Db.ZamknijPolaczenie();
                OknaDialogowe.UsuniecieNiePowiodloSie(this);
            }
        }

        /// <summary>
        /// Applies the same gate sequence as deletion, including the confirmation for booked
        /// corrections, before opening the edit dialog. The grid is reloaded and the previous row
        /// restored afterwards.
        /// </summary>
        private void infraForm5Buttons1_ZmienClick(object sender, EventArgs e)
        {
            if (grid._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }

            int wierszGrida = grid.Row;

            FAKorNag faKorNag = FAKorNag.DajObiekt(grid._BiezacyRekord["RejestrKorekt"].ToString(), Int32.Parse(grid._BiezacyRekord["NrKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["RokKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["MiesiacKorekty"].ToString()));
            if (faKorNag == null)
            {
                MessageBox.Show("Nie można odnaleźć korekty o podanym numerze - usuwanie niemożliwe!", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

            FAKorNagDodInfo faKorNagDodInfo = FAKorNagDodInfo.DajObiekt(faKorNag.rejestrKorekt, faKorNag.nrKorekty.Value, faKorNag.rokKorekty.Value, faKorNag.miesiacKorekty.Value);
            if (faKorNagDodInfo != null && !string.IsNullOrWhiteSpace(faKorNagDodInfo.nrKSeF))
            {
                MessageBox.Show("Korekta została już przekazana do KSeF - usuwanie niemożliwe!", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

            if (faKorNag.przetranDoFK == true)
            {
                if (upr.CzyUprawniony("FAKT", "FAKTURY", "EDYCJAZAKS"))
                {
                    if (MessageBox.Show("Korekta o podanym numerze jest już zaksięgowana. Na pewno chcesz usunąć tę korektę?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
                    MessageBox.Show("Korekta została już zaksięgowana. " + System.Environment.NewLine + "Pamiętaj, żeby o zmianach  powiadomić dział FK.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Korekta o podanym numerze jest już zaksięgowana." + System.Environment.NewLine + "Usuwanie niemożliwe - brak uprawnień." + System.Environment.NewLine + " Należy wystawić korektę.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            if (CzyFakturaWKsef(faKorNag))
            {
                MessageBox.Show("Korekta została przekazana do KSef. Modyfikacja i usuwanie nie jest możliwe.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The edit dialog gets the header object found above and this form as owner. The grid
            // is reloaded whether or not anything was saved.
            CntrlWystawianieKorekt c = new CntrlWystawianieKorekt(upr, okres);
            c.Zmien(faKorNag, this);
            DajDaneGrida();
            try
            {
                grid.Row = wierszGrida;
            }
            catch { grid.Row = grid.Rows.Count - 1; }
        }

        /// <summary>
        /// Printing is allowed when there is a current row or at least one ticked row. The
        /// correction printed is the one in the current record, or the first ticked row when
        /// there is no current record.
        /// </summary>
        private void infraForm5Buttons1_DrukujClick(object sender, EventArgs e)
        {
            bool czyMasWierszeOznaczone = false;
            // A positive index is treated as the first row whose Wybor cell is ticked.
            int pierwszyOznaczony = grid._SzukajWiersza(new string[] { "Wybor", "True" });
            czyMasWierszeOznaczone = pierwszyOznaczony > 0;
            if ((grid._BiezacyRekordIndeks == -1) && !czyMasWierszeOznaczone)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                return;
            }
            CntrlWydruki cntrlWyd = new CntrlWydruki(upr, okres);
            FAKorNag faKorNag;
            // With no current record, the key values are read by row index from the first ticked
            // row. Otherwise they come from the current record.
            if (grid._BiezacyRekordIndeks == -1)
                faKorNag = FAKorNag.DajObiekt(grid[pierwszyOznaczony, "RejestrKorekt"].ToString(), Int32.Parse(grid[pierwszyOznaczony, "NrKorekty"].ToString()), Int32.Parse(grid[pierwszyOznaczony, "RokKorekty"].ToString()), Int32.Parse(grid[pierwszyOznaczony, "MiesiacKorekty"].ToString()));
            else
                faKorNag = FAKorNag.DajObiekt(grid._BiezacyRekord["RejestrKorekt"].ToString(), Int32.Parse(grid._BiezacyRekord["NrKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["RokKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["MiesiacKorekty"].ToString()));
            // CntrlWydruki prints the correction assigned to its faKorNag property, so the
            // property must be set before DrukujKorekte is called.
            cntrlWyd.faKorNag = faKorNag;
            cntrlWyd.DrukujKorekte(this);
        }

        private void bds_CurrentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Collects the corrections to send. Each ticked row is added and then unticked, and the
        /// search repeats. Every pass clears one tick, so the loop ends after all ticked rows are
        /// taken. With three ticked rows it runs three times. If nothing is ticked, the current row
        /// is used, and with no current row the method stops.
        /// </summary>
        private void btnKSeF_Click(object sender, EventArgs e)
        {
            int wierszGrida = grid.Row;
            List<FAKorNag> lfaKorNag = new List<FAKorNag>();
            int pierwszyIndex = grid._SzukajWiersza(new string[] { "Wybor", "True" });
            if (pierwszyIndex > 0)
            {
                while (pierwszyIndex > 0)
                {
                    lfaKorNag.Add(FAKorNag.DajObiekt(grid[pierwszyIndex, "RejestrKorekt"].ToString(), Int32.Parse(grid[pierwszyIndex, "NrKorekty"].ToString()), Int32.Parse(grid[pierwszyIndex, "RokKorekty"].ToString()), Int32.Parse(grid[pierwszyIndex, "MiesiacKorekty"].ToString())));
                    grid[pierwszyIndex, "Wybor"] = false;
                    pierwszyIndex = grid._SzukajWiersza(new string[] { "Wybor", "True" });
                }
            }
            else
            {
                if (grid._BiezacyRekordIndeks == -1)
                {
                    OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                    return;
                }

                lfaKorNag.Add(FAKorNag.DajObiekt(grid._BiezacyRekord["RejestrKorekt"].ToString(), Int32.Parse(grid._BiezacyRekord["NrKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["RokKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["MiesiacKorekty"].ToString())));
            }

            CntrlFAOper_Rejestr cntrlFAOper = new CntrlFAOper_Rejestr(upr);
            // The ticks are already cleared by this point, so answering No leaves the rows
            // unticked and sends nothing.
            if (MessageBox.Show("Przesłać fakturę do rejestru KSeF", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

            // Each correction is sent on its own. A correction the operator may not handle is
            // skipped with a warning, and the rest still go.
            foreach (FAKorNag korekta in lfaKorNag)
            {
                WyslijDoKsef(korekta);
            }

            // Any exception during the reload is swallowed, so a failed refresh after sending
            // shows no error.
            try
            {
                DajDaneGrida();
                try
                {
                    grid.Row = wierszGrida;
                }
                catch { grid.Row = grid.Rows.Count - 1; }
            }
            catch { }
            try
            {
                DajDaneGrida();
                try
                {
                    grid.Row = wierszGrida;
                }
                catch { grid.Row = grid.Rows.Count - 1; }
            }
            catch { }
        }
        /// <summary>
        /// Checks that the operator has rights to the correction's register before sending. Without
        /// them a toast warning names the register and correction number, and this correction is
        /// skipped. Otherwise CntrlWystawianieKorekt.KorektaDoKSeF sends it with this form as
        /// owner.
        /// </summary>
        private void WyslijDoKsef(FAKorNag faKorNag)
        {
            CntrlFAOper_Rejestr cntrlFAOper = new CntrlFAOper_Rejestr(upr);
            bool pMaPrawo = cntrlFAOper.CzyOperMaPrawoDoRejestru(faKorNag.rejestrKorekt);
            if (pMaPrawo == false)
            {
                InfraToastNotifier.Ostrzezenie("Operator nie ma uprawnień do rejestru " + faKorNag.rejestrKorekt + " - wysyłka korekty " + faKorNag.DajNrKorText() + " do KSeF niemożliwa", "");
                return;
            }
            CntrlWystawianieKorekt cntrlWyst = new CntrlWystawianieKorekt(upr, okres);
            cntrlWyst.KorektaDoKSeF(faKorNag, this);
        }
        /// <summary>
        /// Uses the same register-rights check and warning as WyslijDoKsef. It then asks
        /// CntrlWystawianieKorekt.KorektaNrKSeF to fetch the KSeF number for the correction.
        /// </summary>
        private void PobierzNrKsef(FAKorNag faKorNag)
        {
            CntrlFAOper_Rejestr cntrlFAOper = new CntrlFAOper_Rejestr(upr);
            bool pMaPrawo = cntrlFAOper.CzyOperMaPrawoDoRejestru(faKorNag.rejestrKorekt);
            if (pMaPrawo == false)
            {
                InfraToastNotifier.Ostrzezenie("Operator nie ma uprawnień do rejestru " + faKorNag.rejestrKorekt + " - wysyłka korekty " + faKorNag.DajNrKorText() + " do KSeF niemożliwa", "");
                return;
            }
            CntrlWystawianieKorekt cntrlWyst = new CntrlWystawianieKorekt(upr, okres);
            cntrlWyst.KorektaNrKSeF(faKorNag, this);
        }

        /// <summary>
        /// Gathers the ticked rows, or else the current row, in the same way as the send button and
        /// clears the ticks as it goes. After confirmation it fetches the KSeF number for each
        /// correction in turn.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int wierszGrida = grid.Row;
            List<FAKorNag> lfaKorNag = new List<FAKorNag>();
            int pierwszyIndex = grid._SzukajWiersza(new string[] { "Wybor", "True" });
            if (pierwszyIndex > 0)
            {
                while (pierwszyIndex > 0)
                {
                    lfaKorNag.Add(FAKorNag.DajObiekt(grid[pierwszyIndex, "RejestrKorekt"].ToString(), Int32.Parse(grid[pierwszyIndex, "NrKorekty"].ToString()), Int32.Parse(grid[pierwszyIndex, "RokKorekty"].ToString()), Int32.Parse(grid[pierwszyIndex, "MiesiacKorekty"].ToString())));
                    grid[pierwszyIndex, "Wybor"] = false;
                    pierwszyIndex = grid._SzukajWiersza(new string[] { "Wybor", "True" });
                }
            }
            else
            {
                if (grid._BiezacyRekordIndeks == -1)
                {
                    OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji", "Uwaga!");
                    return;
                }

                lfaKorNag.Add(FAKorNag.DajObiekt(grid._BiezacyRekord["RejestrKorekt"].ToString(), Int32.Parse(grid._BiezacyRekord["NrKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["RokKorekty"].ToString()), Int32.Parse(grid._BiezacyRekord["MiesiacKorekty"].ToString())));
            }
            
            CntrlFAOper_Rejestr cntrlFAOper = new CntrlFAOper_Rejestr(upr);
            if (MessageBox.Show("Pobrać numer KSeF z rejestru KSeF", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

            foreach (FAKorNag korekta in lfaKorNag)
            {
                PobierzNrKsef(korekta);
            }

            // Reloading brings the fetched numbers into the grid. Failures during the refresh are
            // swallowed, as after sending.
            try
            {
                DajDaneGrida();
                try
                {
                    grid.Row = wierszGrida;
                }
                catch { grid.Row = grid.Rows.Count - 1; }
            }
            catch { }
            try
            {
                DajDaneGrida();
                try
                {
                    grid.Row = wierszGrida;
                }
                catch { grid.Row = grid.Rows.Count - 1; }
            }
            catch { }
        }
    }

}
