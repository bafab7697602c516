/*
 * A Windows Forms window lists fine decisions in the grid dg, which is bound through bds to the
 * typed dataset ds, and shows the current row's amounts and payment term in text boxes below it.
 * Changing the mode, the debtor kind, the date range or the as-of date calls LoadData. LoadData
 * clears the table, fills it through the MDTDecyzje method chosen by the cmbTryb index, restores
 * the grid row and refreshes the details. The init flag keeps loads from running until Shown has
 * prepared the controls, and the loaded flag mutes detail refreshes while the table is being
 * refilled. Action buttons read NrDec from the current row, fetch the full object with
 * MDTDecyzje.DajObiekt and open a dialog for editing, payments, reminders, instalments or notes,
 * mostly reloading afterwards. Printing picks a report by mode, sometimes after a further choice,
 * and the OK button returns the chosen decision in wartosc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Automaty;
using Infra.XInfra;
using Microsoft.Win32;
using C1.Win.C1FlexGrid;
using System.Data;
using C1.Win.C1Report;
using C1.C1Preview;

namespace Infra.Mandaty.Decyzje
    {
    public partial class FrmDecyzje : Form
        {
        /// <summary>
        /// Controller, permissions and period from the caller; they are only passed on to child
        /// dialogs, reports and exports, and upr also supplies permission checks and the login.
        /// </summary>
        CntrlDecyzje cntrl;
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>Decyzja, na której okno staje po otwarciu (albo null)</summary>
        MDTDecyzje decyzja;
        /// <summary>Decyzja wybrana przyciskiem OK</summary>
        public MDTDecyzje wartosc;
        /// <summary>
        /// Stays false until Shown has set the combo indices and dtpDo; while false LoadData
        /// returns at once, so change events fired during setup load nothing.
        /// </summary>
        bool init;
        /// <summary>
        /// False while LoadData clears and refills ds.MDTDecyzje; bds_CurrentChanged ignores the
        /// many current-row changes raised by that refill.
        /// </summary>
        bool loaded;

        /// <summary>
        /// Lista decyzji: tryb (wszystkie, niedostarczone, przeterminowane do upomnienia / tytułu, wstrzymane, odwołania
        /// GITD, sądowe, raty, tytuły), dłużnicy krajowi / zagraniczni, okres wystawienia; zmiana decyzji, wpłaty,
        /// upomnienie, harmonogram rat, uwagi, wydruki i specyfikacje. Z decyzją okno staje na niej po otwarciu.
        /// </summary>
        public FrmDecyzje(CntrlDecyzje cntrl, Uprawnienia upr, XOkresy okres, MDTDecyzje decyzja = null)
            {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            this.decyzja = decyzja;
            InitializeComponent();
            // Adding and deleting decisions are not offered from this list, so those two buttons
            // of the shared button bar are hidden.
            infraForm5Buttons1.BtnDopisz.Visible = false;
            infraForm5Buttons1.BtnUsun.Visible = false;
            }

        /// <summary>Szczegóły bieżącej decyzji pod listą; bez niej pola są puste</summary>
        private void bds_CurrentChanged(object sender, EventArgs e)
            {
            // Skipped during a reload; LoadData calls this handler itself once the table is full,
            // so the details are still refreshed exactly once after each load.
            if (!loaded)
                return;
            DataRowView w = bds.Current as DataRowView;
            // With an empty list Current is not a DataRowView, r becomes null and PokazSzczegoly
            // clears every field and disables both buttons.
            DSDecyzje.MDTDecyzjeRow r = w == null ? null : (DSDecyzje.MDTDecyzjeRow)w.Row;
            // A null reminder cost in the row is shown as zero.
            PokazSzczegoly(r, r == null || r.IsKosztUpomnienNull() ? 0 : r.KosztUpomnien);
            }

        /// <summary>Staje na decyzji w liście i pokazuje jej szczegóły z kosztem upomnień</summary>
        private void UstawDecyzje(MDTDecyzje d, decimal kosztUpomnien)
            {
            // Moves the grid to the row whose NrDec column equals the decision's number.
            dg._UstawNaWierszu("NrDec", d.nrDec);
            // FindByNrDec looks only in the rows currently loaded; if the decision is not among
            // them it returns null and the details come out empty.
            PokazSzczegoly(ds.MDTDecyzje.FindByNrDec(d.nrDec), kosztUpomnien);
            }

        /// <summary>
        /// Fills the read-only detail boxes from one row; each nullable column is tested before
        /// reading, because a typed row throws when a null column is read directly. Amounts use the
        /// "N2" format, so 1234.5 is shown with group separators and two decimals in the current
        /// culture.
        /// </summary>
        private void PokazSzczegoly(DSDecyzje.MDTDecyzjeRow r, decimal kosztUpomnien)
            {
            // The instalment schedule is available only when the instalment flag is present and
            // true; a null flag counts as no instalments.
            btnRatyHarmonogram.Enabled = r != null && !r.IsWskRatyNull() && r.WskRaty;
            btnWplata.Enabled = r != null;
            txtNrDec.Text = r == null ? "" : r.NrDec;
            txtKwotaAkt.Text = r == null || r.IsKwotaDecyzjiAktNull() ? "" : r.KwotaDecyzjiAkt.ToString("N2");
            txtZaplacono.Text = r == null || r.IsZaplaconoNull() ? "" : r.Zaplacono.ToString("N2");
            // The reminder cost comes from the parameter rather than the row, so the caller
            // decides the value; with a row present it shows 0.00 even when the cost is unknown.
            txtKosztUpomnien.Text = r == null ? "" : kosztUpomnien.ToString("N2");
            txtDoZaplaty.Text = r == null || r.IsDoZaplatyNull() ? "" : r.DoZaplaty.ToString("N2");
            txtTermin.Text = r == null || r.IsTerminPlatnosciNull() ? "" : r.TerminPlatnosci.ToShortDateString();
            }

        /// <summary>Sumy kolumn kwot listy w wierszu pod nią</summary>
        private void bds_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
            {
            // Recomputes the totals on every list change from all rows in the table, so the sums
            // follow the loaded set rather than the rows visible after any grid filter.
            decimal kwota = 0, zaplacono = 0, doZaplaty = 0;
            foreach (DSDecyzje.MDTDecyzjeRow r in ds.MDTDecyzje.Rows)
                {
                // Fields of a deleted row cannot be read without an exception, so such rows are
                // left out of the sums.
                if (r.RowState == DataRowState.Deleted) continue;
                // The total sums the original decision amount, while the detail box shows the
                // current amount KwotaDecyzjiAkt; null amounts add zero.
                kwota += r.IsKwotaDecyzjiNull() ? 0 : r.KwotaDecyzji;
                zaplacono += r.IsZaplaconoNull() ? 0 : r.Zaplacono;
                doZaplaty += r.IsDoZaplatyNull() ? 0 : r.DoZaplaty;
                }
            // Row 1 of dgTotal holds the totals and its columns are named like those of dg, so
            // each sum lands under its own column.
            dgTotal[1, "KwotaDecyzji"] = kwota;
            dgTotal[1, "Zaplacono"] = zaplacono;
            dgTotal[1, "DoZaplaty"] = doZaplaty;
            }

        private void LoadData()
            {
            // Nothing loads before Shown has finished preparing the controls; see init.
            if (!init)
                return;
            // Dates before 1900 mean a picker has not yet been given a real value, so both ends
            // are required to be at least that year before any query runs.
            if (dtpOd.Value.Year < 1900)
                return;
            if (dtpDo.Value.Year < 1900)
                return;

            // Hides the controls that only some modes use; each case below then shows the ones it
            // needs.
            lblPrzeterminowane.Visible = false;
            dtpNaDzien.Visible = false;
            dg.Cols["Wybrana"].Visible = false;
            btnUpomnienie.Visible = false;

            // Remembers the row index, not the decision, so after a reload the same position may
            // hold a different decision.
            int wiersz = dg.Row;

            // Must be cleared before Clear so the current-row events raised by emptying and
            // refilling the table do not touch the details.
            loaded = false;
            ds.MDTDecyzje.Clear();
            // Mode index order: 0 all, 1 undelivered, 2 overdue for a reminder, 3 overdue for an
            // enforcement title, 4 suspended, 5 GITD appeals, 6 court, 7 instalments, 8 titles. A
            // disabled date picker passes DateTime.MinValue or MaxValue, so the range has no bound
            // on that side; the debtor combo index is passed on as the debtor filter.
            switch (cmbTryb.SelectedIndex)
                {
                case 0:
                    btnUpomnienie.Visible = false;
                    dg.Cols["Wybrana"].Visible = false;
                    MDTDecyzje.DajWszystkoFrmMDTDecyzje(ds, dtpOd.Enabled?dtpOd.Value:DateTime.MinValue, dtpDo.Enabled?dtpDo.Value:DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 1:
                    btnUpomnienie.Visible = false;
                    dg.Cols["Wybrana"].Visible = false;
                    MDTDecyzje.DajWszystkoFrmMDTDecyzjeNiedostarczone(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 2:
                    dtpNaDzien.Visible = true;
                    lblPrzeterminowane.Visible = true;
                    // On first use of an overdue mode, the as-of date starts at the end of the
                    // issue range.
                    if (dtpNaDzien.Value.Year < 1900)
                        dtpNaDzien.Value = dtpDo.Value;
                    // The selection column lets the user tick rows whose reminders are printed
                    // from this mode.
                    dg.Cols["Wybrana"].Visible = true;
                    // Issuing a reminder is offered only to users who hold that permission.
                    btnUpomnienie.Visible = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIA", "NOWY");
                    MDTDecyzje.DajPrzeterminowaneUpomFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, dtpNaDzien.Value, cmbDluznicy.SelectedIndex);
                    break;
                case 3:
                    dtpNaDzien.Visible = true;
                    lblPrzeterminowane.Visible = true;
                    if (dtpNaDzien.Value.Year < 1900)
                        dtpNaDzien.Value = dtpDo.Value;
                    // The selection column is shown here as well, while the reminder button stays
                    // hidden.
                    dg.Cols["Wybrana"].Visible = true;
                    btnUpomnienie.Visible = false;
                    MDTDecyzje.DajPrzeterminowaneTytFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, dtpNaDzien.Value, cmbDluznicy.SelectedIndex);
                    break;
                case 4:
                    btnUpomnienie.Visible = false;
                    dg.Cols["Wybrana"].Visible = false;
                    MDTDecyzje.DajWstrzymaneFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 5:
                    btnUpomnienie.Visible = false;
                    dg.Cols["Wybrana"].Visible = false;
                    MDTDecyzje.DajGITDFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 6:
                    btnUpomnienie.Visible = false;
                    dg.Cols["Wybrana"].Visible = false;
                    MDTDecyzje.DajSadFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 7:
                    dg.Cols["Wybrana"].Visible = false;
                    btnUpomnienie.Visible = false;
                    MDTDecyzje.DajRatyFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                case 8:
                    // In the titles mode the selection column marks which titles DrukujTytul will
                    // print.
                    dg.Cols["Wybrana"].Visible = true;
                    btnUpomnienie.Visible = false;
                    MDTDecyzje.DajTytulFrmMDTDecyzje(ds, dtpOd.Enabled ? dtpOd.Value : DateTime.MinValue, dtpDo.Enabled ? dtpDo.Value : DateTime.MaxValue, cmbDluznicy.SelectedIndex);
                    break;
                default:
                    break;
                }

            // Set before the row is restored, so the row change below may refresh the details
            // again.
            loaded = true;
            try
                {
                // If the remembered index cannot be set, for example because the new result has
                // fewer rows, the grid falls back to its last row.
                dg.Row = wiersz;
                }
            catch
                {
                dg.Row = dg.Rows.Count - 1;
                }

            // Refreshes the details explicitly, because the events raised during the refill were
            // ignored.
            bds_CurrentChanged(null, null);

            }

        private void infraForm5Buttons1_ZmienClick(object sender, EventArgs e)
            {
            // Without a current row the user gets a warning toast and nothing opens.
            if (bds.Current == null)
                {
                InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
                return;
                }

            // The grid row holds only list columns, so the full decision is read again by its
            // number before editing.
            MDTDecyzje decyzja = MDTDecyzje.DajObiekt(((bds.Current as DataRowView).Row as DSDecyzje.MDTDecyzjeRow).NrDec);

            using (FrmDecyzjeDM frm = new FrmDecyzjeDM(cntrl, upr, okres))
                {
                // Only a confirmed edit reloads the list; the grid then stands on the number of
                // the returned decision, so the cursor follows the decision even if its number
                // changed.
                if(frm.Modyfikuj(this, decyzja) == System.Windows.Forms.DialogResult.OK)
                    {
                    var nowa = frm.wartosc;
                    LoadData();
                    dg._UstawNaWierszu("NrDec", nowa.nrDec);
                    }
                }
            }
        private void btnRatyHarmonogram_Click(object sender, EventArgs e)
            {
            // Takes the number from the detail box, which PokazSzczegoly keeps in step with the
            // current row; the button is enabled only for instalment decisions.
            using (FrmRatyView view = new FrmRatyView(txtNrDec.Text, okres))
                {
                view.ShowDialog(this);
                }

            }

        private void FrmDecyzje_Shown(object sender, EventArgs e)
            {
            // These assignments fire their change handlers, but init is still false, so they load
            // nothing.
            cmbDluznicy.SelectedIndex = 0;
            cmbTryb.SelectedIndex = 0;

            // dtpDo gets its value while loads are still blocked; after init is set, the change of
            // dtpOd to one year back is what triggers the first load.
            dtpDo.Value = DateTime.Today;
            init = true;
            dtpOd.Value = DateTime.Today.AddYears(-1);
            // FindByNrDec returns a row only if the preset decision falls inside the loaded
            // one-year range and debtor/mode filter. Without that row the decision is not set.
            if (decyzja != null)
                {
                var wierszDecyzji = ds.MDTDecyzje.FindByNrDec(decyzja.nrDec);
                if (wierszDecyzji != null)
                    UstawDecyzje(decyzja, wierszDecyzji.KosztUpomnien);
                }
            }


        private void btnWplata_Click(object sender, EventArgs e)
            {
            if (bds.Current == null)
                {
                InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
                return;
                }

            // A new payments controller is built for each opening of the payments dialog.
            CntrlMDTWplaty cntrlWplaty = new CntrlMDTWplaty(upr, okres);

            // Reads the full decision by the current row's number before handing it to the
            // payments dialog.
            MDTDecyzje decyzja = MDTDecyzje.DajObiekt(((bds.Current as DataRowView).Row as DSDecyzje.MDTDecyzjeRow).NrDec);

            using (FrmWplaty frmNowy = new FrmWplaty(decyzja, cntrlWplaty, upr, okres))
                {
                frmNowy.ShowDialog(this);
                }

            // Reloads whatever the dialog result was, so paid and due amounts reflect any payment
            // entered.
            LoadData();
            }
        
        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
            {
            // The toolbar refresh repeats the load with the current filters.
            LoadData();
            }

        private void dtpOd_ValueChanged(object sender, EventArgs e)
            {
            // Every change of either date reloads at once; while init is false the call returns
            // without loading.
            LoadData();
            }

        private void dtpDo_ValueChanged(object sender, EventArgs e)
            {
            LoadData();
            }

        private void dtpDo_Click(object sender, EventArgs e)
            {

            }

        private void dtpNaDzien_ValueChanged(object sender, EventArgs e)
            {
            // Reloads on every change, including in modes where this picker is hidden and not
            // passed to the query.
            LoadData();
            }

        private void btnUpomnienie_Click(object sender, EventArgs e)
            {
            // Unlike the other actions, a missing current row ends here without a warning.
            if (bds.Current == null)
                return;

            var decyzja = MDTDecyzje.DajObiekt(((bds.Current as DataRowView).Row as DSDecyzje.MDTDecyzjeRow).NrDec);
            CntrlMDTUpomnienia ctrl= new CntrlMDTUpomnienia(upr,okres);

            // The reminder controller handles the creation with this window as owner; the list is
            // reloaded afterwards so the decision's new state appears.
            ctrl.DodajUpomnienie(decyzja, this);

            LoadData();
            }

        private void infraForm5Buttons1_DrukujClick(object sender, EventArgs e)
            {
            // Nothing is printed when the grid holds only its fixed header rows.
            if (dg.Rows.Count == dg.Rows.Fixed)
                return;

            // -1 marks a cancelled choice dialog; it ends printing in the modes that ask for a
            // variant.
            int typ = -1;
            switch (cmbTryb.SelectedIndex)
                {
                case 0:
                    using (FrmDecyzjeWydrukWybor frm = new FrmDecyzjeWydrukWybor(okres))
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            typ = frm.Wynik;
                    if (typ == -1)
                        return;

                    // Print variants for the all-decisions mode: 0 one month, 1 the issue range of
                    // the pickers, 2 unpaid decisions in that range.
                    switch(typ)
                    {
                        case 0:
                            using (FrmWyborMiesiaca frm = new FrmWyborMiesiaca(dtpOd.Value, okres))
                                if (frm.ShowDialog(this) == DialogResult.OK)
                                    {
                                    var data = frm.DaneWprowadzoneMiesiac;

                                    // The chosen month becomes its first day, and the end passed
                                    // below is the next month's first day minus one day, so
                                    // February of a leap year runs from day 1 to day 29.
                                    data = new DateTime(data.Year, data.Month, 1);
                                    using (FrmDecyzjeWydruk frmWydruk = new FrmDecyzjeWydruk(upr, cntrl, okres))
                                        frmWydruk.PokazWydruk(this, data, data.AddMonths(1).AddDays(-1));
                                
                                    }
                            break;
                        case 1:
                            // The range reports read the picker values even when the pickers are
                            // disabled by chkWszystkieDecyzje.
                            using (FrmDecyzjeOkresWydruk frmWydruk = new FrmDecyzjeOkresWydruk(upr, cntrl, okres))
                                frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                            break;
                        case 2:
                            using (FrmDecyzjeNiezapOkresWydruk frmWydruk = new FrmDecyzjeNiezapOkresWydruk(upr, cntrl, okres))
                                frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                            break;
                    
                        default:
                            break;
                    }
                    break;

                case 1:
                    using (FrmDecyzjeNiedostarczoneWydruk frmWydruk = new FrmDecyzjeNiedostarczoneWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                    break;

                case 2:
                    using (FrmWydrukWybor frm = new FrmWydrukWybor(okres))
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            typ = frm.Wynik;
                    if (typ == -1)
                        return;
                    // Overdue-for-reminder variants: 0 and 1 are the domestic and foreign reports
                    // for the as-of date, and only the domestic one receives the loaded dataset; 2
                    // prints reminders for the selected rows.
                    if (typ == 0)
                    using (FrmDecyzjeWymagalneKrajWydruk frmWydruk = new FrmDecyzjeWymagalneKrajWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value,dtpDo.Value,dtpNaDzien.Value,ds);
                    if (typ == 1)
                        using (FrmDecyzjeWymagalneZagrWydruk frmWydruk = new FrmDecyzjeWymagalneZagrWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value,dtpDo.Value,dtpNaDzien.Value);
                    if (typ == 2)                     
                    {
                        DSMDTUpomnieniaWydruk dsUpomnienia = new DSMDTUpomnieniaWydruk();
                        for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                            {
                            // A row qualifies only when it is ticked in the selection column and
                            // its reminder flag is true; the cells are compared as text with
                            // "True".
                            if (dg[i, "Wybrana"].ToString() == bool.TrueString && dg[i, "Upomnienie"].ToString() == bool.TrueString)
                                {
                                // The active reminder's number is looked up by decision number,
                                // and that reminder's print data is added to the shared dataset.
                                MDTUpomnienia.DajPojedynczeUpomnienieWydruk(dsUpomnienia, MDTUpomnienia.DajAktywneUpomnienie(dg[i,"NrDec"].ToString()).nrUpomnienia, okres);
                                }
                            }
                        // When no ticked row had a reminder, nothing is printed.
                        if (dsUpomnienia.MDTUpomnienia.Count == 0)
                            return;
                        FrmMDTUpomnieniaWydruk frmWydruk = new FrmMDTUpomnieniaWydruk(upr, okres);
                        frmWydruk.DrukujUpomnienia(dsUpomnienia, this);

                    
                    }
                    break;

                case 3:
                    // The overdue-for-title report also receives the loaded dataset together with
                    // the as-of date.
                    using (FrmDecyzjeWymTytKrajWydruk frmWydruk = new FrmDecyzjeWymTytKrajWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value,dtpDo.Value,dtpNaDzien.Value,ds);
                    break;
                case 4:
                    // The suspended mode has no print.
                    break;
                case 5:
                    using (FrmDecyzjeOdwOkresWydruk frmWydruk = new FrmDecyzjeOdwOkresWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                    break;

                case 6:
                    using (FrmDecyzjeSkargiOkresWydruk frmWydruk = new FrmDecyzjeSkargiOkresWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                    break;

                case 7:
                    using (FrmDecyzjeRatyOkresWydruk frmWydruk = new FrmDecyzjeRatyOkresWydruk(upr, cntrl, okres))
                        frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                    break;
                case 8:
                    using (FrmWydrukTytulyWybor frm = new FrmWydrukTytulyWybor(okres))
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            typ = frm.Wynik;
                    if (typ == -1)
                        return;
                    // Titles mode: variant 0 prints a list report for the range, variant 1 prints
                    // each ticked row that has the title flag, one at a time through DrukujTytul.
                    if (typ == 0)
                        using (FrmTytulyWydruk frmWydruk = new FrmTytulyWydruk(upr, cntrl, okres))
                            frmWydruk.PokazWydruk(this, dtpOd.Value, dtpDo.Value);
                    if(typ == 1)
                    {
                        for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                            {
                            if (dg[i, "Wybrana"].ToString() == bool.TrueString && dg[i, "WskTytul"].ToString() == bool.TrueString)
                                {
                                MDTDecyzje decyzja =  MDTDecyzje.DajObiekt(dg[i, "NrDec"].ToString());
                                DrukujTytul(decyzja);    
                                }
                            }
                    }
                    break;
                default:
                    break;
                }
            }


        /// <summary>
        /// Opens the enforcement title of a decision. When the decision has no stored title, or the
        /// global parameter 01TytEPOD is true and the stored document begins with "eTW", the
        /// TW1Form is filled instead. Otherwise the stored bytes are shown in an external PDF
        /// viewer and, after the viewer closes, the file is read back and saved with the operator
        /// and a timestamp.
        /// </summary>
        public void DrukujTytul(MDTDecyzje decyzja)
            {
            // The parameter is read as text with "False" as its default; below it is compared
            // without regard to case.
            string appEPOD = MDTParGlob.DajWartoscParametru("01TytEPOD", bool.FalseString);
            MDTTytuly fil = MDTTytuly.DajObiekt(decyzja.nrDec);
            if (fil != null)
                {
                string naglowekPliku = "";
                // A header is decoded only when the stored document is non-empty and shorter than
                // 100 bytes; the whole content is then read as ASCII, and a decoding failure
                // leaves the header empty.
                if (fil.dokument != null && fil.dokument.Length != 0 && fil.dokument.Length < 100)
                    {
                    try
                        {
                        naglowekPliku = System.Text.Encoding.ASCII.GetString(fil.dokument);
                        }
                    catch
                        {
                        }
                    }


                if (appEPOD.ToLower() == bool.TrueString.ToLower() && naglowekPliku != null && naglowekPliku.StartsWith("eTW"))
                    {
                    TW1Form tw1 = new TW1Form();
                    tw1.FillTW1(decyzja, upr, okres, this, null);
                    return;
                    }
                else
                    {
                    // Uses one fixed file name in the temp folder, so any earlier copy is deleted
                    // before the stored bytes are written.
                    FileInfo tmpFile = new FileInfo(System.IO.Path.GetTempPath() + "\\tytul.pdf");
                    if (tmpFile.Exists) tmpFile.Delete();
                    BinaryWriter binaryWriter = new BinaryWriter(tmpFile.Create());
                    binaryWriter.Write(fil.dokument);
                    binaryWriter.Close();

                    // The viewer path comes from the Acrobat registry key; the default value is
                    // returned when the key exists but holds no value.
                    string acrobatPath = (string)Registry.GetValue(@"HKEY_CLASSES_ROOT\Software\Adobe\Acrobat\Exe", null, string.Empty);
                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(acrobatPath, "\"" + tmpFile.FullName + "\""));

                    // Blocks the window until the viewer process ends, so changes made in the
                    // viewer are in the file before it is read back.
                    proc.WaitForExit();
                    var fileStream =tmpFile.OpenRead();
                    BinaryReader fileReader = new BinaryReader(fileStream);
                    byte[] plik = new byte[fileStream.Length];
                    int fileLength = Convert.ToInt32(fileStream.Length);
                    // The array allocated above is replaced by the one ReadBytes returns.
                    plik = fileReader.ReadBytes(fileLength);
                    fileReader.Close();
                    if (tmpFile.Exists) tmpFile.Delete();

                    // The read-back content is saved whether or not it changed, stamped with the
                    // current login and time; a save error is shown in a dialog and the file is
                    // already deleted.
                    fil.dokument = plik;
                    try
                        {
                        fil.oper = upr.Login;
                        fil.dataCzas = DateTime.Now;
                        fil.Modyfikuj();
                        }
                    catch (Exception exc)
                        {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exc);
                        }
                    }
                }
            else
                {
                // Without a stored title document the title is prepared through the TW1Form.
                TW1Form tw1 = new TW1Form();
                tw1.FillTW1(decyzja, upr, okres, this, null);
                }
            }

        private void groupBox5_Enter(object sender, EventArgs e)
            {

            }

        private void label15_Click(object sender, EventArgs e)
            {

            }

        private void specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem_Click(object sender, EventArgs e)
            {
            string plik = "";
            // The target Excel file is chosen before the period; cancelling either dialog exports
            // nothing.
            if (sfdExcel.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                return;

            plik = sfdExcel.FileName;

            DateTime dataOd;
            DateTime dataDo;
            using (FrmWyborOkresu frm = new FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                else
                    {
                    dataOd = frm.DaneWprowadzoneOkresOd;
                    dataDo = frm.DaneWprowadzoneOkresDo;
                    }

            XlsSpecyfikacjaKarNalozonych xls = new XlsSpecyfikacjaKarNalozonych(upr,cntrl, okres);
            // This export passes false as the last argument; the data-entry-date variant below
            // differs only by passing true.
            xls.Export(dataOd, dataDo, plik, false);
            InfraToastNotifier.Informacja("Zestawienie wygenerowane pomyślnie", "");

            }

        private void specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem_Click(object sender, EventArgs e)
            {

            DateTime dataOd;
            DateTime dataDo;
            using (FrmWyborOkresu frm = new FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                else
                    {
                    dataOd = frm.DaneWprowadzoneOkresOd;
                    dataDo = frm.DaneWprowadzoneOkresDo;
                    }

            // This local dataset hides the form's ds field, so the report data never touches the
            // grid.
            DSSpecyfikacjaKarNalozonych ds = new DSSpecyfikacjaKarNalozonych();

            MDTDecyzje.DajWszystkoSpecyfikacjaKarNalozonych(dataOd, dataDo, ds);

            // The email address is kept as a per-user parameter named MDTEMAIL and offered as the
            // default answer.
            UtilParams par = UtilParams.DajObiekt(upr.Login, "MDTEMAIL");

            string wypelnijEmail = new FrmTextInputForm("Email", "Proszę podać adres email", false, par == null ? "" : par.wartosc).ShowDialog(this);

            // A null answer means the input dialog was cancelled, so no report is shown.
            if (wypelnijEmail == null)
                return;
            // The parameter is created only when it did not exist; an address changed later is
            // used for this report but not stored.
            if (par == null)
            {
                par = new UtilParams(upr.Login, "MDTEMAIL", wypelnijEmail, upr.Login, DateTime.Now);
                par.Dopisz();
            }

            // One parameter row carries the report title with the period, the user's description,
            // the email and the phone number from the global parameter 20NumTel.
            ds.Params.AddParamsRow("Specyfikacja kar nałożonych w drodze decyzji administracyjnych od dnia " + dataOd.ToShortDateString() + ". do dnia " + dataDo.ToShortDateString() + ". roku *  (wpływ do GFK)", upr.DajOpisUzytkownika(upr.Login), wypelnijEmail, MDTParGlob.DajObiekt("20NumTel").tekstParam);

            using (FrmSpecyfikacjaKarNalozonych frms = new FrmSpecyfikacjaKarNalozonych(upr, okres))
                frms.PokazRaport(ds, this);
            }

        private void specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem_Click(object sender, EventArgs e)
            {
            DateTime dataOd;
            DateTime dataDo;
            using (FrmWyborOkresu frm = new FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                else
                    {
                    dataOd = frm.DaneWprowadzoneOkresOd;
                    dataDo = frm.DaneWprowadzoneOkresDo;
                    }

            DSSpecyfikacjaKarNalozonych ds = new DSSpecyfikacjaKarNalozonych();

            // Same flow as the paper specification above, except that decisions are selected by
            // data-entry date rather than by the period used there.
            MDTDecyzje.DajWszystkoSpecyfikacjaKarNalozonychDataWpr(dataOd, dataDo, ds);

            UtilParams par = UtilParams.DajObiekt(upr.Login, "MDTEMAIL");

            string wypelnijEmail = new FrmTextInputForm("Email", "Proszę podać adres email", false, par == null ? "" : par.wartosc).ShowDialog(this);

            if (wypelnijEmail == null)
                return;
            if (par == null)
            {
                par = new UtilParams(upr.Login, "MDTEMAIL", wypelnijEmail, upr.Login, DateTime.Now);
                par.Dopisz();
            }

            ds.Params.AddParamsRow("Specyfikacja kar nałożonych w drodze decyzji administracyjnych od dnia " + dataOd.ToShortDateString() + ". do dnia " + dataDo.ToShortDateString() + ". roku *  (wpływ do GFK)", upr.DajOpisUzytkownika(upr.Login), wypelnijEmail, MDTParGlob.DajObiekt("20NumTel").tekstParam);

            using (FrmSpecyfikacjaKarNalozonych frms = new FrmSpecyfikacjaKarNalozonych(upr, okres))
                frms.PokazRaport(ds, this);
            }

        private void SpecyfikacjaEgzekucjiToolStripMenuItem_Click(object sender, EventArgs e)
            {
            DateTime data;
            using (FrmWyborMiesiaca frm = new FrmWyborMiesiaca(dtpOd.Value, okres))
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                    data = frm.DaneWprowadzoneMiesiac;

                    // The month choice is turned into its first day; the report receives that date
                    // with a new empty dataset.
                    data = new DateTime(data.Year, data.Month, 1);
                    using (FrmSpecyfikacjaEgzekucjiWydruk frmWydruk = new FrmSpecyfikacjaEgzekucjiWydruk())
                        {
                        DSSpecyfikacjaEgzekucji ds = new DSSpecyfikacjaEgzekucji();
                        frmWydruk.PokazRaport(data, ds, upr, this);    
                        }
                    }
            }

        private void specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem_Click(object sender, EventArgs e)
            {
            string plik = "";
            if (sfdExcel.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                return;

            plik = sfdExcel.FileName;

            DateTime dataOd;
            DateTime dataDo;
            using (FrmWyborOkresu frm = new FrmWyborOkresu(dtpOd.Value, dtpDo.Value, okres))
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                else
                    {
                    dataOd = frm.DaneWprowadzoneOkresOd;
                    dataDo = frm.DaneWprowadzoneOkresDo;
                    }

            XlsSpecyfikacjaKarNalozonych xls = new XlsSpecyfikacjaKarNalozonych(upr, cntrl, okres);
            // Same as the other electronic specification except for passing true.
            xls.Export(dataOd, dataDo, plik, true);
            InfraToastNotifier.Informacja("Zestawienie wygenerowane pomyślnie", "");

            }

        private void infraForm5Buttons1_OkClick(object sender, EventArgs e)
            {
            if (bds.Current == null)
                {
                InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
                return;
                }

            MDTDecyzje decyzja = MDTDecyzje.DajObiekt(((bds.Current as DataRowView).Row as DSDecyzje.MDTDecyzjeRow).NrDec);
            // The chosen decision is exposed to the caller before the dialog closes with OK.
            wartosc = decyzja;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
            }

        private void dg_CellButtonClick(object sender, RowColEventArgs e)
            {
            // Uses the grid's current row, not the clicked row from the event arguments, to find
            // the decision.
            var d = MDTDecyzje.DajObiekt(dg[dg.Row, "NrDec"].ToString());

            Dictionary<string,string> slownik = new Dictionary<string, string>();
            // Each non-blank note becomes a tab keyed by its title, so only the note kinds that
            // have text are shown.
            if (!d.uwagi.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi",d.uwagi);
                }

            if (!d.uwagiGITD.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi GITD", d.uwagiGITD);
                }

            if (!d.uwagiSad.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi sąd", d.uwagiSad);
                }

            if (!d.uwagiTytul.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi tytuł", d.uwagiTytul);
                }

            if (!d.uwagiUlga.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi ulga", d.uwagiUlga);
                }

            if (!d.uwagiUpom.IsNullOrWhiteSpace())
                {
                slownik.Add("Uwagi upomnienie", d.uwagiUpom);
                }

            // When every note is blank, no window opens.
            if (slownik.Keys.Count > 0)
                {
                using(FrmTabbedKomentarz frm = new FrmTabbedKomentarz(slownik))
                frm.ShowDialog(this);
                }
            
            }

        private void cmbDluznicy_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Moves to the first data row before reloading, so LoadData restores that position
            // instead of the old index; a failure to set it is ignored.
            try {dg.Row = dg.Rows.Fixed; }
            catch{}
            LoadData();
            }

        private void chkWszystkieDecyzje_CheckedChanged(object sender, EventArgs e)
            {
            // Disabled pickers make LoadData pass an unbounded range, which loads decisions from
            // all periods.
            if (chkWszystkieDecyzje.Checked)
                {
                dtpOd.Enabled = false;
                dtpDo.Enabled = false;
                }
            else
                {
                dtpOd.Enabled = true;
                dtpDo.Enabled = true;
                }
            LoadData();
            }


        private void dg_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Keeps the totals grid scrolled with the list, so each sum stays under its column.
            dgTotal.ScrollPosition = dg.ScrollPosition;
        }

        }
    }
