/*
 * Shows the account rows of a DSFKObEw dataset in a grid, loaded through a CntrlFKObEw controller
 * and sorted by LpPrezentacji, and prints them through a report form. The dataset, the FKObEw
 * binding source and the period all come from the caller, so the grid shares data with the code
 * that opened the form. Moving in the grid fills the status labels from that shared source, and
 * refreshing reloads the data and restores the grid row. Printing builds a separate
 * DSFKObEwWydruk, and each subreport start narrows the nested account list using licznik, which
 * repDetale_StartReport resets to -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infra.Formy;
using C1.Win.C1FlexGrid;
using Infra.XInfra;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    public partial class FrmFkObEwKonta : Form
    {
        /// <summary>
        /// Controller asked to fill ds on construction and on every refresh.
        /// </summary>
        CntrlFKObEw cntrl;

        /// <summary>
        /// Permissions object; supplies user descriptions for the status labels and is handed to
        /// the print form.
        /// </summary>
        Uprawnienia upr;

        public FrmFkObEwKonta(BindingSource bdsFKObEw, DSFKObEw ds, CntrlFKObEw cntrl, Uprawnienia upr,
            XOkresy okres)
        {
            InitializeComponent();
            // okres is set before bds is rebound below, because bds_CurrentChanged reads it and
            // can fire when the binding source changes.
            this.okres = okres;
            // The caller's binding source replaces the one the designer created, so the status
            // labels follow the caller's current FKObEw row.
            this.bdsFKObEw = bdsFKObEw;
            this.bds.CurrentChanged += new EventHandler(bds_CurrentChanged);
            this.ds = ds;
            this.cntrl = cntrl;
            this.upr = upr;
            // Rebinding is needed because the designer bound bds to its own dataset instance;
            // DataMember FKObEwKonta is kept.
            bds.DataSource = ds;
            SetData();
        }

        void SetData()
        {
            // Fills ds, then sorts by LpPrezentacji and rebuilds the note manager over dgMain.
            cntrl.GetDataKonta(ds);
            bds.Sort = "LpPrezentacji ASC";
            MakeCmgr();
        }

        private void MakeCmgr()
        {
            // On the first call cmgr is still null, so this throws and the empty catch lets
            // construction go on; later calls switch the old manager off before it is replaced.
            try
            {
                cmgr.Enabled = false;
            }
            catch { }
            cmgr = new CellNoteManager(dgMain, "Opis", "NzSlow");
        }

        private void FrmFkObEwKonta_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both showing and hiding, so each change creates a fresh manager.
            MakeCmgr();
        }

        private void bds_CurrentChanged(object sender, EventArgs e)
        {
            // Any failure, such as no current row or a null column in the typed rows, is swallowed
            // and the labels keep their last text.
            try
            {
                DSFKObEw.FKObEwKontaRow r =
                    (DSFKObEw.FKObEwKontaRow)(((DataRowView)bds.Current).Row);
                ds.FKObEw.FindByOkresOSySlow((short)this.okres.okresO, r.SySlow);
                // Both labels read the current row of the caller's bdsFKObEw, not row r; each
                // shows the user description from upr followed by the timestamp.
                lblAktualizacjaOperatorDataCzas.Text = upr.DajOpisUzytkownika(
                    ((DSFKObEw.FKObEwRow)(((DataRowView)this.bdsFKObEw.Current).Row)).Oper) +
                            " " +
                    ((DSFKObEw.FKObEwRow)(((DataRowView)this.bdsFKObEw.Current).Row)).DataCzas.ToString();
                lblZalozenieOperatorDataCzas.Text =
                    upr.DajOpisUzytkownika(((DSFKObEw.FKObEwRow)(((DataRowView)this.bdsFKObEw.Current).Row)).OperZaloz) +
                            " " +
                    ((DSFKObEw.FKObEwRow)(((DataRowView)this.bdsFKObEw.Current).Row)).DataCzasZaloz.ToString();
            }
            catch { }
        }

        private void infraWordExcelToolStrip1_RefreshClick(System.EventArgs args, object sender)
        {
            // dgMain.Row indexes grid rows, counting the two fixed header rows.
            int aktualnyWiersz = dgMain.Row;
            SetData();
            try
            {
                dgMain.Row = aktualnyWiersz;
            }
            catch
            {
                // If the old index no longer fits, e.g. row 9 was saved but the reload leaves 6
                // data rows (Rows.Count 8), the cursor goes to row 7, the last one.
                dgMain.Row = dgMain.Rows.Count - 1;
            }
        }

        Infra.NFK.DSFKObEwWydruk dsWydruk;

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FrmFkObEwKonta));

            // Definitions are reloaded from resources on each print so the text appended to Linia1
            // and Linia2 below does not pile up across prints.
            repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");
            dsWydruk = new DSFKObEwWydruk();
            bdsWydruk = new BindingSource(dsWydruk, "FKObEwKonta");
            bdsWydrukKonta = new BindingSource(dsWydruk, "FKObEwKonta");
            // Copying filter and sort makes the printout follow what the grid shows.
            bdsWydruk.Filter = bds.Filter;
            bdsWydrukKonta.Filter = bds.Filter;

            bdsWydruk.Sort = bds.Sort;
            bdsWydrukKonta.Sort = bds.Sort;

            Dictionary<string, string> nazwy = new Dictionary<string, string>();

            // Maps the keys in the string array below to the captions passed to the print form.
            nazwy["SYSLOW"] = "Symbol";
            nazwy["NZSLOW"] = "Nazwa";
            nazwy["KONTA"] = "Konto";
            nazwy["NAZWY"] = "Nazwa";

            using (Wydruki.Prezentacja.FrmWydruk frmWydruk =
                new Wydruki.Prezentacja.FrmWydruk(this, upr, "NFK", "FK-SL-OBEW",
                    repRaportWyboru, null, repTabelaNazw, repTabelaNumerow, repDetale,
                    repTabelaFiltra, this.bdsWydruk, nazwy, okres, new string[] {"SYSLOW","NZSLOW","KONTA","NAZWY"}))
            {
                // When frmWydruk reports Anuluj, nothing is loaded or printed.
                if (frmWydruk.Anuluj) { return; }

                FKObEw.DajDaneDoWydrukuKonta(dsWydruk, frmWydruk.SyJezyka, okres.okresO);

                // The main report walks bdsWydruk, and its Subreport field walks bdsWydrukKonta
                // over the same table, narrowed per row by Subreport_StartReport.
                repDetale.DataSource.Recordset = bdsWydruk;
                repDetale.Fields["Subreport"].Subreport.DataSource.Recordset = bdsWydrukKonta;

                repDetale.Fields["Subreport"].Subreport.StartReport +=
                    new EventHandler(Subreport_StartReport);

                C1.Win.C1Report.Field f = repRaportWyboru.Fields["Linia1"];
                f.Text = f.Text + " " + okres.dataOd.ToShortDateString()
                    + " - " + okres.dataDo.ToShortDateString();

                // ToUpper makes the check case-insensitive, so pl also hides Linia2; other
                // languages get their name from ds.XJezyki appended.
                if (frmWydruk.SyJezyka.ToUpper() != "PL")
                {
                    C1.Win.C1Report.Field f2 = repRaportWyboru.Fields["Linia2"];
                    f2.Text = f2.Text + " " + ds.XJezyki.FindBySyJezyka(frmWydruk.SyJezyka).Nazwa;
                }
                else
                {
                    repRaportWyboru.Fields["Linia2"].Visible = false;
                }

                frmWydruk.PokazSlownik();
            }
        }
        /// <summary>
        /// Index into bdsWydruk of the row whose subreport is starting; -1 means none has started
        /// yet.
        /// </summary>
        int licznik = -1;
        private Infra.XInfra.XOkresy okres;

        /// <summary>
        /// Runs once per detail row and narrows the nested account list to that row's SySlow. It
        /// assumes subreport starts follow the row order of the bdsWydruk view. Single quotes are
        /// doubled so the symbol stays a valid filter literal; for example O'K becomes 'O''K'.
        /// </summary>
        void Subreport_StartReport(object sender, EventArgs e)
        {
            licznik++;

            // A non-empty grid filter F is kept, giving F AND [SySlow]='A1' for symbol A1;
            // otherwise only the symbol condition applies.
            if (bdsWydruk.Filter != null && bdsWydruk.Filter != "")
            {
                this.bdsWydrukKonta.Filter = this.bdsWydruk.Filter + " AND [SySlow]='" +
                    ((DSFKObEwWydruk.FKObEwKontaRow)((DataRowView)this.bdsWydruk[licznik]).Row).SySlow.Replace("'", "''") + "'";
            }
            else
            {
                this.bdsWydrukKonta.Filter = "[SySlow]='" +
                ((DSFKObEwWydruk.FKObEwKontaRow)((DataRowView)this.bdsWydruk[licznik]).Row).SySlow.Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Current note manager; MakeCmgr disables and replaces it.
        /// </summary>
        Infra.Formy.CellNoteManager cmgr; 

        private void bindingSource2_CurrentChanged(object sender, EventArgs e)
        {

        }

        private void repDetale_StartReport(object sender, EventArgs e)
        {
            // Reset at the start of each main report run so the first subreport uses index 0.
            licznik = -1;
        }

        #region Formatowanie dgMain

        private void dgMain_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The fixed header rows draw with their default style.
            if (e.Row < dgMain.Rows.Fixed)
            {
                e.DrawCell();
                return;
            }

            // Columns are matched by exact caption: symbol and name columns use Subtotal0, account
            // columns Subtotal1, and any other caption keeps its style.
            switch (dgMain.Cols[e.Col].Caption)
            {
                case "Symbol":
                    e.Style = dgMain.Styles["Subtotal0"];
                    break;
                case "Nazwa":
                    e.Style = dgMain.Styles["Subtotal0"];
                    break;
                case "Konto":
                    e.Style = dgMain.Styles["Subtotal1"];
                    break;
                case "Nazwa konta":
                    e.Style = dgMain.Styles["Subtotal1"];
                    break;
            }
            e.DrawCell();
        }

        #endregion

        /// <summary>
        /// Lets other code in the assembly switch off the grid filter checkbox.
        /// </summary>
        internal void UncheckFilter()
        {
            this.filterCheckBox1.Checked = false;
        }
    }
}
