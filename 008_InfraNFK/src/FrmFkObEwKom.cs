/*
 * Shows a grid of records from a caller-supplied binding source and lets a user with the update
 * right edit each record's comment (up to 512 characters) in a multiline text box that serves as
 * the grid's cell editor. On entering the editor the current row's comment is loaded and kept for
 * Escape, and the controller's key events are suppressed. On leaving, the object for the period
 * and row symbol is fetched; a changed comment is saved through the controller, then the grid is
 * reloaded and its row, captions and note manager are restored. The status strip follows the
 * current row's creation and update operator and time. Printing mirrors the grid's filter and sort
 * onto a separate print dataset filled in the language chosen in the print dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using C1.Win.C1Report;
using Wydruki.Generic;
using Wydruki.Prezentacja;
using System.Data.Common;
using Infra.Formy;
using Infra.XInfra;
using C1.Win.C1Input;
using Wydruki;

namespace Infra.NFK
{
    public class FrmFkObEwKom : Form
    {
        /// <summary>
        /// Controller used to load the dataset, save a comment and switch key-event suppression on
        /// and off.
        /// </summary>
        private CntrlFKObEw cntrl;
        /// <summary>
        /// Note manager attached to the grid with the "Opis" and "NzSlow" columns; replaced after
        /// each reload.
        /// </summary>
        private CellNoteManager cmgr = null;
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Re-entrancy guard for txtKomentarz_Leave: it is set while a save and reload run, so a
        /// nested Leave returns at once, and it is reset on both exit paths.
        /// </summary>
        bool stop = false;
        /// <summary>
        /// Period whose okresO selects the object to update and whose dataOd and dataDo are
        /// appended to the print header.
        /// </summary>
        private XOkresy okres;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.BindingSource bdsSource;
        private DSFKObEw ds;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenieOperatorDataCzas;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip stsStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenie;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacjaOperatorDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacja;
        private Infra.Formy.InfraFlexGrid dgMain;
        private C1.Win.C1Input.C1TextBox txtKomentarz;
        private C1.Win.C1Report.C1Report repDetale;
        private C1.Win.C1Report.C1Report repRaportWyboru;
        private C1.Win.C1Report.C1Report repTabelaNazw;
        private C1.Win.C1Report.C1Report repTabelaNumerow;
        private C1.Win.C1Report.C1Report repTabelaFiltra;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Infra.Formy.InfraBindingNavigator infraBindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private Infra.Formy.FilterCheckBox filterCheckBox1;
        private DSFKObEwWydruk dsWydruk;
        private System.Windows.Forms.BindingSource bdsWydruk;
        /// <summary>
        /// Comment text as it was when the editor was entered; Escape restores it.
        /// </summary>
        private string starytext = "";

        /// <summary>
        /// The supplied binding source and dataset replace the ones the designer created, so the
        /// grid shows the caller's rows. Without the update right the grid is read-only, and
        /// without the print right the print button is disabled.
        /// </summary>
        internal FrmFkObEwKom(BindingSource bds, DSFKObEw ds, CntrlFKObEw cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.bdsSource = bds;
            this.dgMain.DataSource = bdsSource;
            this.infraBindingNavigator1.BindingSource = bdsSource;
            // Subscribed on the supplied source, so the status labels follow the caller's current
            // row.
            this.bdsSource.CurrentChanged += new EventHandler(bdsFKObEw_CurrentChanged);
            this.ds = ds;
            this.cntrl = cntrl;
            this.upr = upr;
            ((RowCol)this.dgMain.Cols["Komentarz512"]).Editor = this.txtKomentarz;
            this.txtKomentarz.MaxLength = 512;
            this.txtKomentarz.Multiline = true;
            this.txtKomentarz.BorderStyle = BorderStyle.None;
            if (!this.upr.CzyUprawniony("FK", "SLOW", "OBEWKOM", "AKTUALIZACJA"))
            {
                this.dgMain.AllowEditing = false;
            }
            if (!this.upr.CzyUprawniony("FK", "SLOW", "OBEW", "DRUKUJ"))
            {
                this.btnDrukuj.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads the dataset through the controller with "PL", sorts by LpPrezentacji and
        /// attaches a new note manager. A failure while creating the manager is swallowed, so the
        /// reload itself still completes.
        /// </summary>
        private void SetData()
        {
            cntrl.GetData(ds, "PL");
            bdsSource.Sort = "LpPrezentacji ASC";
            try
            {
                // The previous manager is disabled and disposed before a new one is attached to
                // the same grid.
                if (cmgr is object)
                {
                    cmgr.Enabled = false;
                    cmgr.Dispose();
                }
                cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
            }
            catch
            {
            }
        }

        private void FrmFrObEwWyk_Load(object sender, EventArgs e)
        {
            // Passing nulls runs the handler once, so the labels show the initial current row.
            bdsFKObEw_CurrentChanged(null, null);
        }

        /// <summary>
        /// An empty list leaves Current null, and the cast then throws. The exception is swallowed,
        /// and the labels keep their previous text.
        /// </summary>
        private void bdsFKObEw_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                lblAktualizacjaOperatorDataCzas.Text = upr.DajOpisUzytkownika(((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).Oper) + " " + ((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).DataCzas.ToString();
                lblZalozenieOperatorDataCzas.Text = upr.DajOpisUzytkownika(((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).OperZaloz) + " " + ((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).DataCzasZaloz.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The save compares the stored comment of the object for this period and symbol with the
        /// editor text, so an unchanged comment causes no save and no reload.
        /// </summary>
        private void txtKomentarz_Leave(object sender, EventArgs e)
        {
            try
            {
                if (stop)
                    return;
                stop = true;
                FKObEw ob = FKObEw.DajObiekt(okres.okresO, ((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).SySlow);
                if (ob.komentarz512 != this.txtKomentarz.Text)
                {
                    ob.komentarz512 = this.txtKomentarz.Text;
                    if (cntrl.AktualizacjaKom(ob))
                    {
                        // The row index is kept before the data source is detached and reloaded,
                        // so the selection can be restored afterwards.
                        int row = this.dgMain.Row;
                        this.dgMain.DataSource = null;
                        SetData();
                        this.dgMain.DataSource = bdsSource;
                        try
                        {
                            this.dgMain.Row = row;
                        }
                        catch
                        {
                            // If the old index no longer fits, for example row 15 after a reload
                            // leaves fewer rows, setting it throws and the last row is selected.
                            this.dgMain.Row = this.dgMain.Rows.Count - 1;
                        }
                        //ustawienie captionów
                        this.dgMain.Cols["SySlow"].Caption = "Symbol";
                        this.dgMain.Cols["NzSlow"].Caption = "Nazwa";
                        this.dgMain.Cols["Komentarz512"].Caption = "Komentarz";
                        if (cmgr is object)
                        {
                            cmgr.Enabled = false;
                            cmgr.Dispose();
                        }
                        cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
                    }
                }

                // Pairs with the suppression switched on in txtKomentarz_Enter; key events stay
                // suppressed until this point or the catch below is reached.
                cntrl.SupressKeyEvents(false);
                stop = false;
            }
            catch
            {
                // Restores the same state as the normal path, so a failed fetch or save does not
                // leave key events suppressed or the guard set.
                cntrl.SupressKeyEvents(false);
                stop = false;
            }
        }

        private void dgMain_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {

        }

        /// <summary>
        /// Swallows the Escape key press; the revert itself happens in txtKomentarz_PreviewKeyDown.
        /// </summary>
        private void txtKomentarz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void txtKomentarz_Enter(object sender, EventArgs e)
        {
            // The text is taken from the current data row rather than from the grid cell.
            this.txtKomentarz.Text = ((DSFKObEw.FKObEwRow)((System.Data.DataRowView)this.bdsSource.Current).Row).Komentarz512;
            starytext = this.txtKomentarz.Text;
            cntrl.SupressKeyEvents(true);

        }

        /// <summary>
        /// The report definitions are reloaded from resources first because each print appends text
        /// to the Linia1 and Linia2 fields. Without the reload, the period dates would pile up
        /// across prints.
        /// </summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            //podmiana definicji elementów wydruku
            Type type = typeof(FrmFkObEwKom);
            ComponentResourceManager resources = new ComponentResourceManager(type);
            this.repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            this.repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            this.repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            this.repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            this.repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");

            // The print source copies the grid's filter and sort, so the printout lists the rows
            // the user sees, in the same order.
            this.bdsWydruk.Filter = this.bdsSource.Filter;
            this.bdsWydruk.Sort = this.bdsSource.Sort;

            // Maps upper-case column names to the captions used by the print dialog.
            Dictionary<string, string> tlumaczenie = new Dictionary<string, string>();
            tlumaczenie.Add("SYSLOW", "Symbol");
            tlumaczenie.Add("NZSLOW", "Nazwa");
            tlumaczenie.Add("KOMENTARZ512", "Komentarz");

            using (FrmWydruk frm = new FrmWydruk(this, this.upr, "NFK", "FK-SL-OBEW", this.repRaportWyboru, null, this.repTabelaNazw, this.repTabelaNumerow, this.repDetale, this.repTabelaFiltra, this.bdsWydruk, tlumaczenie, okres, "SYSLOW", "KOMENTARZ512"))
            {
                // The user cancelled the dialog, so nothing is filled or shown.
                if (frm.Anuluj)
                {
                    return;
                }
                //dane do wydruku w wybranym języku
                this.dsWydruk.FKObEw.Clear();
                FKObEw.DajDaneDoWydruku(dsWydruk, frm.SyJezyka, okres);

                this.repDetale.DataSource.Recordset = this.dsWydruk.FKObEw;

                //dopisek do wydruku definiujący okres
                Field f = repRaportWyboru.Fields["Linia1"];
                f.Text = f.Text + " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();

                // For example, "en" becomes "EN", which differs from "PL", so Linia2 gets the
                // language name from XJezyki appended; "pl" hides Linia2 instead.
                if (frm.SyJezyka.ToUpper() != "PL")
                {
                    //wpisanie wybranego języka w nagłówek jezeli jest inny niż Polski
                    Field f2 = repRaportWyboru.Fields["Linia2"];
                    f2.Text = f2.Text + " " + this.ds.XJezyki.FindBySyJezyka(frm.SyJezyka).Nazwa;
                }
                else
                {
                    repRaportWyboru.Fields["Linia2"].Visible = false;
                }
                frm.PokazSlownik();
            }
        }

        private void FrmFkObEwKom_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Showing the form attaches a note manager, and hiding it switches the filter off.
        /// </summary>
        private void FrmFkObEwKom_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                try
                {
                    cmgr = new CellNoteManager(this.dgMain, "Opis", "NzSlow");
                }
                catch
                {
                }

            }
            else
            {
                filterCheckBox1.Checked = false;
            }
        }

        /// <summary>
        /// Reloads without detaching the grid and restores the selected row, falling back to the
        /// last row as in the save path.
        /// </summary>
        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            int row = this.dgMain.Row;
            SetData();
            try
            {
                this.dgMain.Row = row;
            }
            catch
            {
                this.dgMain.Row = this.dgMain.Rows.Count - 1;
            }
        }

        /// <summary>
        /// Lets other code switch the grid filter off.
        /// </summary>
        internal void UncheckFilter()
        {
            this.filterCheckBox1.Checked = false;
        }

        /// <summary>
        /// Escape puts back the text from Enter and moves focus to the grid. That raises Leave,
        /// which compares the restored text with the stored comment.
        /// </summary>
        private void txtKomentarz_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.txtKomentarz.Text = starytext;
                this.dgMain.Select();
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds both binding sources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates default bdsSource and ds instances, which the constructor
        /// then replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFkObEwKom));
            this.panel1 = new System.Windows.Forms.Panel();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bdsSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSFKObEw();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.lblZalozenieOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.lblAktualizacja = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAktualizacjaOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblZalozenie = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtKomentarz = new C1.Win.C1Input.C1TextBox();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.infraBindingNavigator1 = new Infra.Formy.InfraBindingNavigator();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.repDetale = new C1.Win.C1Report.C1Report();
            this.dsWydruk = new DSFKObEwWydruk();
            this.repRaportWyboru = new C1.Win.C1Report.C1Report();
            this.repTabelaNazw = new C1.Win.C1Report.C1Report();
            this.repTabelaNumerow = new C1.Win.C1Report.C1Report();
            this.repTabelaFiltra = new C1.Win.C1Report.C1Report();
            this.bdsWydruk = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.stsStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKomentarz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).BeginInit();
            this.infraBindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydruk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydruk)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.filterCheckBox1);
            this.panel1.Controls.Add(this.btnDrukuj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 329);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(820, 30);
            this.panel1.TabIndex = 0;
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dgMain;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 7);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 2;
            this.filterCheckBox1.Text = "Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // dgMain
            // 
            this.dgMain._ZmieniajWysokosc = true;
            this.dgMain.AllowEditing = true;
            this.dgMain.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.DataSource = this.bdsSource;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.ShowCellLabels = false;
            this.dgMain.Size = new System.Drawing.Size(820, 329);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 1;
            // 
            // bdsSource
            // 
            this.bdsSource.DataMember = "FKObEw";
            this.bdsSource.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFkObEw";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Location = new System.Drawing.Point(742, 3);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 3;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // lblZalozenieOperatorDataCzas
            // 
            this.lblZalozenieOperatorDataCzas.Name = "lblZalozenieOperatorDataCzas";
            this.lblZalozenieOperatorDataCzas.Size = new System.Drawing.Size(128, 13);
            this.lblZalozenieOperatorDataCzas.Text = "OperatorZal DataCzasZal";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.stsStatus);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMain);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtKomentarz);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(820, 359);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(820, 402);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            // 
            // stsStatus
            // 
            this.stsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAktualizacja,
            this.lblAktualizacjaOperatorDataCzas,
            this.lblZalozenie,
            this.lblZalozenieOperatorDataCzas});
            this.stsStatus.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.stsStatus.Location = new System.Drawing.Point(0, 0);
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stsStatus.Size = new System.Drawing.Size(820, 18);
            this.stsStatus.TabIndex = 0;
            this.stsStatus.Text = "statusStrip1";
            // 
            // lblAktualizacja
            // 
            this.lblAktualizacja.Name = "lblAktualizacja";
            this.lblAktualizacja.Size = new System.Drawing.Size(111, 13);
            this.lblAktualizacja.Text = "Ostatnia aktualizacja:";
            // 
            // lblAktualizacjaOperatorDataCzas
            // 
            this.lblAktualizacjaOperatorDataCzas.Name = "lblAktualizacjaOperatorDataCzas";
            this.lblAktualizacjaOperatorDataCzas.Size = new System.Drawing.Size(100, 13);
            this.lblAktualizacjaOperatorDataCzas.Text = "Operator DataCzas";
            // 
            // lblZalozenie
            // 
            this.lblZalozenie.Name = "lblZalozenie";
            this.lblZalozenie.Size = new System.Drawing.Size(57, 13);
            this.lblZalozenie.Text = "Założenie:";
            // 
            // txtKomentarz
            // 
            this.txtKomentarz.AcceptsReturn = true;
            this.txtKomentarz.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.txtKomentarz.Location = new System.Drawing.Point(412, 182);
            this.txtKomentarz.MaxLength = 512;
            this.txtKomentarz.Multiline = true;
            this.txtKomentarz.Name = "txtKomentarz";
            this.txtKomentarz.Size = new System.Drawing.Size(223, 20);
            this.txtKomentarz.TabIndex = 2;
            this.txtKomentarz.TabStop = false;
            this.txtKomentarz.Tag = null;
            this.txtKomentarz.TextDetached = true;
            this.txtKomentarz.Leave += new System.EventHandler(this.txtKomentarz_Leave);
            this.txtKomentarz.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtKomentarz_PreviewKeyDown);
            this.txtKomentarz.Enter += new System.EventHandler(this.txtKomentarz_Enter);
            this.txtKomentarz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKomentarz_KeyDown);
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = this.dgMain;
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 0);
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
            this.infraWordExcelToolStrip1.TabIndex = 0;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            // 
            // infraBindingNavigator1
            // 
            this.infraBindingNavigator1.AddNewItem = null;
            this.infraBindingNavigator1.BindingSource = this.bdsSource;
            this.infraBindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.infraBindingNavigator1.DeleteItem = null;
            this.infraBindingNavigator1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraBindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem});
            this.infraBindingNavigator1.Location = new System.Drawing.Point(67, 0);
            this.infraBindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.infraBindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.infraBindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.infraBindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.infraBindingNavigator1.Name = "infraBindingNavigator1";
            this.infraBindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.infraBindingNavigator1.Size = new System.Drawing.Size(204, 25);
            this.infraBindingNavigator1.TabIndex = 1;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(36, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Całkowita ilość rekordów";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            this.bindingNavigatorMoveFirstItem.ToolTipText = "Pierwszy rekord";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            this.bindingNavigatorMovePreviousItem.ToolTipText = "Poprzedni rekord";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Aktualna pozycja";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            this.bindingNavigatorMoveNextItem.ToolTipText = "Następny rekord";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            this.bindingNavigatorMoveLastItem.ToolTipText = "Ostatni rekord";
            // 
            // repDetale
            // 
            this.repDetale.DataSource.DataObject = this.dsWydruk;
            this.repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            this.repDetale.ReportName = "FK-SL-OBEW";
            // 
            // dsWydruk
            // 
            this.dsWydruk.DataSetName = "DSFKObEwWydruk";
            this.dsWydruk.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // repRaportWyboru
            // 
            this.repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            this.repRaportWyboru.ReportName = "New Report";
            // 
            // repTabelaNazw
            // 
            this.repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            this.repTabelaNazw.ReportName = "New Report";
            // 
            // repTabelaNumerow
            // 
            this.repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            this.repTabelaNumerow.ReportName = "New Report";
            // 
            // repTabelaFiltra
            // 
            this.repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");
            this.repTabelaFiltra.ReportName = "New Report";
            // 
            // bdsWydruk
            // 
            this.bdsWydruk.DataMember = "FKObEw";
            this.bdsWydruk.DataSource = this.dsWydruk;
            // 
            // FrmFkObEwKom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 402);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmFkObEwKom";
            this.Text = "FrmFkObEwKom";
            this.Shown += new System.EventHandler(this.FrmFkObEwKom_Shown);
            this.VisibleChanged += new System.EventHandler(this.FrmFkObEwKom_VisibleChanged);
            this.Load += new System.EventHandler(this.FrmFrObEwWyk_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKomentarz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraBindingNavigator1)).EndInit();
            this.infraBindingNavigator1.ResumeLayout(false);
            this.infraBindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydruk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNazw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTabelaFiltra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydruk)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
