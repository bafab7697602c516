/*
 * A list window for the records of one period, shown in a flex grid and a binding navigator that
 * are both bound to the caller's binding source. The constructor receives the dataset, controller,
 * permission object and period, and disables any action the user has no right to. Updating,
 * deleting, refreshing and editing R attributes go through the controller, then SetData reloads
 * the dataset, sorts it and reapplies the grid settings. Each change of the current row refills
 * the status-bar labels from that row and from the header and object looked up for its symbol. The
 * form can also act as a picker: ShowOk reveals the OK button, MultiSelect allows several rows,
 * and OK hands the choice back to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.Formy;
using Infra.XInfra;
using C1.Win.C1Report;

namespace Infra.NFK
{
    public class FrmFkObEwWyk : Form
    {
        /// <summary>
        /// Controller that loads the dataset, performs updates and deletions, opens the dictionary
        /// details and receives the OK selection.
        /// </summary>
        CntrlFKObEw cntrl;
        /// <summary>
        /// Rebuilt on every SetData call and each time the form becomes visible, for the Opis and
        /// NzSlow grid columns.
        /// </summary>
        Infra.Formy.CellNoteManager cmgr = null;
        Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Set only by MultiSelect. It makes btnOK_Click send an array of symbols instead of one
        /// looked-up object.
        /// </summary>
        bool multiSelect = false;
        /// <summary>
        /// Period whose okresO value keys every object lookup in this form, and whose date range is
        /// printed on the report.
        /// </summary>
        Infra.XInfra.XOkresy okres;

        /// <summary>
        /// InitializeComponent must run first because it creates the grid and the navigator. The
        /// caller's binding source then replaces the designer one on both, and CurrentChanged is
        /// hooked on it so the status bar follows the caller's data. The update right is checked
        /// under the code OBEWWYK, while print, details and delete are checked under OBEW.
        /// </summary>
        internal FrmFkObEwWyk(BindingSource bdsSource, DSFKObEw ds, CntrlFKObEw cntrl, Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.bdsSource = bdsSource;
            this.dgMain.DataSource = this.bdsSource;
            this.infraBindingNavigator1.BindingSource = this.bdsSource;
            this.bdsSource.CurrentChanged += new EventHandler(bdsFKObEw_CurrentChanged);

            this.ds = ds;
            this.cntrl = cntrl;
            this.upr = upr;
            if (! upr.CzyUprawniony("FK", "SLOW", "OBEWWYK", "AKTUALIZACJA"))
            {
                btnAktualizacja.Enabled = false;
            }
            if (! upr.CzyUprawniony("FK", "SLOW", "OBEW", "DRUKUJ"))
            {
                btnDrukuj.Enabled = false;
            }
            if (! upr.CzyUprawniony("FK", "SLOW", "OBEW", "SZCZEGOLY"))
            {
                btnSczegoly.Enabled = false;
            }
            if (! upr.CzyUprawniony("FK", "SLOW", "OBEW", "USUN"))
            {
                btnUsun.Enabled = false;
            }
        }


        /// <summary>
        /// Fills the dataset through the controller with the language code "PL" and sorts by
        /// LpPrezentacji. It then recreates the note manager and resets the Kategoria column to 148
        /// pixels. It is called after a successful update, after a delete, on refresh and after
        /// editing R attributes.
        /// </summary>
        private void SetData()
        {
            cntrl.GetData( ds, "PL");

            bdsSource.Sort = "LpPrezentacji ASC";
            cmgr = new CellNoteManager(dgMain, "Opis", "NzSlow");
            dgMain.Cols["Kategoria"].Width = 148;
        }

        /// <summary>
        /// Calls the current-row handler directly so the status labels match the first row before
        /// any navigation. Both arguments are unused by the handler, so nulls are acceptable.
        /// </summary>
        private void FrmFrObEwWyk_Load(object sender, EventArgs e)
        {
            bdsFKObEw_CurrentChanged(null, null);
        }

        // podswietlenie
        private void dgMain_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Header rows (the designer sets two fixed rows) are drawn with their default style
            // and skip the lookup.
            if (e.Row < dgMain.Rows.Fixed)
            {
                e.DrawCell();
                return;
            }
            try
            {
                // Finds the record by the period parsed to Int16 plus the row's SySlow cell. Any
                // failure, such as a parse error or an empty cell, is swallowed so the cell still
                // draws normally below.
                DSFKObEw.FKObEwRow objRow = ds.FKObEw.FindByOkresOSySlow(Int16.Parse(okres.okresO.ToString()), dgMain[e.Row, "SySlow"].ToString());

                // Locked rows are painted with the "Frozen" style in every column except column 0.
                if (objRow != null && objRow.Blokada && e.Col != 0)
                {
                    e.Style = dgMain.Styles["Frozen"];
                }
            }
            catch
            {
            }
            e.DrawCell();
        }

        /// <summary>
        /// With no current row (Position is -1) the header search opens without a starting symbol;
        /// otherwise it starts at the current SySlow. A chosen header that already has an object in
        /// this period only triggers a warning. Otherwise the controller performs the update, and
        /// on success the grid reloads and moves to the new symbol.
        /// </summary>
        private void btnAktualizacja_Click(object sender, EventArgs e)
        {
            XNagObEw nowy = null;
            Infra.XInfra.CntrlXNagObEw cntrlXNagObEw = new Infra.XInfra.CntrlXNagObEw(upr, okres);
            if (bdsSource.Position < 0)
            {
                nowy = cntrlXNagObEw.Szukaj(this);
            }
            else
            {
                nowy = cntrlXNagObEw.Szukaj(((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).SySlow, this);
            }
            if (nowy != null)
            {
                if (FKObEw.DajObiekt(okres.okresO, nowy.sySlow) != null)
                {
                    OknaDialogowe.AsteriskSzablon("Obiekt ewidencyjny już obecny", "Uwaga", this);
                    return;
                }
                if (cntrl.AktualizacjaFkObEw(nowy, this))
                {
                    SetData();
                    dgMain._UstawNaWierszu("SySlow", nowy.sySlow);
                }
            }
        }

        /// <summary>
        /// Fills the update and creation labels as the user description followed by the date and
        /// time, and sets the lock label. Any exception in the lookups or in reading row fields
        /// clears the text labels and disables the R attributes button instead of propagating.
        /// </summary>
        void bdsFKObEw_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                if (bdsSource.Current != null)
                {
                    lblAktualizacjaOperatorDataCzas.Text = upr.DajOpisUzytkownika(
                        ((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).Oper) + " " +
                        ((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).DataCzas.ToString();

                    lblZalozenieOperatorDataCzas.Text = upr.DajOpisUzytkownika(
                        ((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).OperZaloz) + " " +
                        ((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).DataCzasZaloz.ToString();

                    if (((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).Blokada) {
                        lblBlokada.Text = "Blokada";
                    }
                    else {
                        lblBlokada.Text = "";
                    }


                    Infra.XInfra.XNagObEw objNagObEw = Infra.XInfra.XNagObEw.DajXNagObEw(((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).SySlow);
                    FKObEw objSlObEw = FKObEw.DajObiekt(okres.okresO, ((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).SySlow);

                    // The R attributes button and the two description lines appear only for a
                    // header of category 'R' whose konstrukcjaWykazu is 'P'. Every other header
                    // clears both lines.
                    if (objNagObEw.kategoria == 'R' && objNagObEw.konstrukcjaWykazu == 'P')
                    {
                        btnAtrybutyR.Enabled = true;
                        label1.Text = "Symbol analityki konstruowany automatycznie na podstawie planu kont zespołu ";
                        // Each element of wgZespolu is appended followed by a single space.
                        for (int i = 0; i < objSlObEw.wgZespolu.Length; i++)
                        {
                            label1.Text += objSlObEw.wgZespolu[i] + " ";
                        }

                        // For example, formatAnal '2' with poziom 3 gives "...do poziomu 3 ". A
                        // value other than '1' or '2' blanks the line, yet the separator phrase
                        // below is still appended in every case.
                        switch (objSlObEw.formatAnal)
                        {
                            case '1':
                                label2.Text = "Analityka = całe konta z planu ";
                                break;
                            case '2':
                                label2.Text = "Analityka = konta z planu kont do poziomu ";
                                label2.Text += objSlObEw.poziom.ToString() + " ";
                                break;
                            default:
                                label2.Text = "";
                                break;
                        }

                        if (objSlObEw.czyZnakiRozdz)
                        {
                            label2.Text += "ze znakami rozdzielającymi ";
                        }
                        else
                        {
                            label2.Text += "bez znaków rozdzielających ";
                        }
                    }
                    else
                    {
                        btnAtrybutyR.Enabled = false;
                        label1.Text = "";
                        label2.Text = "";
                    }
                }
                else
                {
                    label1.Text = "";
                    label2.Text = "";
                    lblAktualizacjaOperatorDataCzas.Text = "";
                    lblZalozenieOperatorDataCzas.Text = "";
                    btnAtrybutyR.Enabled = false;
                }
            }
            catch
            {
                label1.Text = "";
                label2.Text = "";
                lblAktualizacjaOperatorDataCzas.Text = "";
                lblZalozenieOperatorDataCzas.Text = "";
                btnAtrybutyR.Enabled = false;
            }
        }

        /// <summary>
        /// The five report definitions are reloaded from resources on every print. This resets
        /// Linia1 and Linia2, which the steps below append to or hide, so text from an earlier
        /// print does not pile up.
        /// </summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFkObEwWyk));
            repDetale.ReportDefinition = resources.GetString("repDetale.ReportDefinition");
            repRaportWyboru.ReportDefinition = resources.GetString("repRaportWyboru.ReportDefinition");
            repTabelaNazw.ReportDefinition = resources.GetString("repTabelaNazw.ReportDefinition");
            repTabelaNumerow.ReportDefinition = resources.GetString("repTabelaNumerow.ReportDefinition");
            repTabelaFiltra.ReportDefinition = resources.GetString("repTabelaFiltra.ReportDefinition");

            // The print dataset is emptied and takes the grid's filter, so the printout covers the
            // same rows as the filtered view.
            dsWydruk.FKObEw.Clear();
            bdsWydruk.Filter = bdsSource.Filter;

            // Maps upper-case print column names to the captions offered in the print window.
            // SYSLOW is also passed as the last constructor argument.
            var kolumnyKojarzone = new Dictionary<string, string>();
            kolumnyKojarzone.Add("SYSLOW", "Symbol");
            kolumnyKojarzone.Add("NZSLOW", "Nazwa");
            kolumnyKojarzone.Add("KATEGORIA", "Kategoria");
            kolumnyKojarzone.Add("OBRAZ", "Format symbolu");

            using (Wydruki.Prezentacja.FrmWydruk okno = new Wydruki.Prezentacja.FrmWydruk(this, upr, "NFK", "FK-SL-OBEW", repRaportWyboru, null,
                repTabelaNazw, repTabelaNumerow, repDetale, repTabelaFiltra, bdsWydruk, kolumnyKojarzone, okres, "SYSLOW"))
            {
                // A cancelled print window returns before any print data is loaded.
                if (okno.Anuluj)
                    return;
                // Loads print data in the language chosen in the print window, then applies the
                // grid's sort order so the printout follows the on-screen order.
                FKObEw.DajDaneDoWydruku(dsWydruk, okno.SyJezyka, okres);

                bdsWydruk.Sort = bdsSource.Sort;

                repDetale.DataSource.Recordset = bdsWydruk;
                Field linia1 = repRaportWyboru.Fields["Linia1"];
                // Appends the period range to Linia1 as the short start date, " - " and the short
                // end date.
                linia1.Text = linia1.Text + " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();
                // The comparison is case-insensitive via ToUpper. A language other than PL adds
                // its name from ds.XJezyki to Linia2, and PL hides that line.
                if (okno.SyJezyka.ToUpper() != "PL")
                {
                    Field linia2 = repRaportWyboru.Fields["Linia2"];
                    linia2.Text = linia2.Text + " " + ds.XJezyki.FindBySyJezyka(okno.SyJezyka).Nazwa;
                }
                else
                {
                    repRaportWyboru.Fields["Linia2"].Visible = false;
                }

                okno.PokazSlownik();
            }
        }

        /// <summary>
        /// _BiezacyRekordIndeks of -1 means no record is selected. After confirmation, the object
        /// is looked up by the grid row's SySlow, deleted through the controller, and the grid is
        /// reloaded. An exception from the delete or reload shows the failure dialog instead.
        /// </summary>
        private void btnUsun_Click(object sender, EventArgs e)
        {
            if (dgMain._BiezacyRekordIndeks == -1)
            {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji.", "Uwaga!");
                return;
            }
            if (OknaDialogowe.Usunac(this) == DialogResult.Yes)
            {
                FKObEw objSlObEw = FKObEw.DajObiekt(okres.okresO, dgMain[dgMain.Row, "SySlow"].ToString());
                try
                {
                    // The row index is saved before reloading. If setting it again throws, for
                    // example because the list shrank below it, the last grid row is used instead.
                    int lastRow = dgMain.Row;
                    cntrl.Usun( objSlObEw);
                    SetData();
                    try
                    {
                        dgMain.Row = lastRow;
                    }
                    catch
                    {
                        dgMain.Row = dgMain.Rows.Count - 1;
                    }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
                }
            }
        }

        private void btnSczegoly_Click(object sender, EventArgs e)
        {
            // Opens details only when a record is selected, passing the symbol and the first
            // character of the Kategoria cell.
            if (dgMain._BiezacyRekordIndeks >= 0)
                cntrl.Szczegoly(dgMain[dgMain.Row, "SySlow"].ToString(), dgMain[dgMain.Row, "Kategoria"].ToString()[0].ToString(), this);
        }


        /// <summary>
        /// Only repaints the grid, which re-runs the owner-draw highlighting.
        /// </summary>
        private void cmbJezyki_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgMain.Refresh();
        }


        private void FrmFkObEwWyk_Shown(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// On show, the note manager is recreated and errors are ignored. On hide, the filter box
        /// is unchecked so the next display starts unfiltered. The Kategoria width is reapplied in
        /// both cases.
        /// </summary>
        private void FrmFkObEwWyk_VisibleChanged(object sender, EventArgs e)
        {

            if (this.Visible)
            {
                try
                {
                    cmgr = new CellNoteManager(dgMain, "Opis", "NzSlow");
                }
                catch
                {
                }
            }
            else
            {
                filterCheckBox1.Checked = false;
            }
            dgMain.Cols["Kategoria"].Width = 148;

        }



        /// <summary>
        /// Same reload-and-restore-row sequence as after a delete, falling back to the last row if
        /// the old index cannot be set.
        /// </summary>
        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            int lastRow = dgMain.Row;
            SetData();
            try
            {
                dgMain.Row = lastRow;
            }
            catch
            {
                dgMain.Row = dgMain.Rows.Count - 1;
            }
        }

        /// <summary>
        /// In multi-select mode, the SySlow of every selected record goes to the controller as a
        /// string array, and an empty selection sends an empty array. In single mode, a current
        /// record is required and its period object is sent instead.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (multiSelect)
            {
                string[] zaznaczone = new string[dgMain._ZaznaczoneRekordy.Count];
                for (int i = 0; i < dgMain._ZaznaczoneRekordy.Count; i++)
                {
                    zaznaczone[i] = dgMain._ZaznaczoneRekordy[i]["SySlow"].ToString();
                }
                cntrl.BtnOKClick(zaznaczone);
            }
            else
            {
                if (dgMain._BiezacyRekordIndeks < 0)
                {
                    MessageBox.Show("Nie zaznaczono pozycji");
                    return;
                }
                cntrl.BtnOKClick(FKObEw.DajObiekt(okres.okresO, dgMain[dgMain.Row, "SySlow"].ToString()));
            }
        }
        /// <summary>
        /// Makes OK visible, which is also the form's AcceptButton. When an object is given, the
        /// grid moves to its symbol.
        /// </summary>
        internal void ShowOk(FKObEw doZaznaczenia = null)
        {
            btnOK.Visible = true;
            if (doZaznaczenia != null)
            {
                dgMain._UstawNaWierszu("SySlow", doZaznaczenia.sySlow);
            }
        }

        /// <summary>
        /// ListBox selection mode lets several rows be selected, and the flag routes OK to the
        /// array overload.
        /// </summary>
        internal void MultiSelect()
        {
            dgMain.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            multiSelect = true;
        }

        /// <summary>
        /// Odznaczanie filtra, aby pokazac wszystkie opisy
        /// </summary>
        internal void UncheckFilter()
        {
            filterCheckBox1.Checked = false;
        }

        /// <summary>
        /// Reached only while CurrentChanged has enabled the button for an R/P header. It reloads
        /// the header for the current symbol and runs the controller update. Unlike the update
        /// button, it reloads and repositions whatever the update returns.
        /// </summary>
        private void btnAtrybutyR_Click(object sender, EventArgs e)
        {
            Infra.XInfra.XNagObEw nowy = Infra.XInfra.XNagObEw.DajXNagObEw(((DSFKObEw.FKObEwRow)((DataRowView)bdsSource.Current).Row).SySlow);

            cntrl.AktualizacjaFkObEw(nowy, this);
            SetData();
            dgMain._UstawNaWierszu("SySlow", nowy.sySlow);
        }

        /// <summary>
        /// Disposes the designer container, which owns both binding sources, before base disposal.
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
        /// Designer layout. The grid uses owner-draw mode so dgMain_OwnerDrawCell runs for every
        /// cell, and the designer binding of bdsSource to ds is later replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFkObEwWyk));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.label1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.label2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.lblAktualizacja = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAktualizacjaOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblZalozenie = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblZalozenieOperatorDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBlokada = new System.Windows.Forms.ToolStripStatusLabel();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bdsSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSFKObEw();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAtrybutyR = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.filterCheckBox1 = new Infra.Formy.FilterCheckBox();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnAktualizacja = new System.Windows.Forms.Button();
            this.btnSczegoly = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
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
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            this.stsStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel1.SuspendLayout();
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
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip2);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.stsStatus);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMain);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(678, 263);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(678, 352);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraBindingNavigator1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(678, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 17);
            this.label1.Text = "Tekst1";
            // 
            // statusStrip2
            // 
            this.statusStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label2});
            this.statusStrip2.Location = new System.Drawing.Point(0, 22);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(678, 22);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 17);
            this.label2.Text = "Tekst2";
            // 
            // stsStatus
            // 
            this.stsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAktualizacja,
            this.lblAktualizacjaOperatorDataCzas,
            this.lblZalozenie,
            this.lblZalozenieOperatorDataCzas,
            this.lblBlokada});
            this.stsStatus.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.stsStatus.Location = new System.Drawing.Point(0, 44);
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stsStatus.Size = new System.Drawing.Size(678, 20);
            this.stsStatus.TabIndex = 0;
            this.stsStatus.Text = "statusStrip1";
            // 
            // lblAktualizacja
            // 
            this.lblAktualizacja.Name = "lblAktualizacja";
            this.lblAktualizacja.Size = new System.Drawing.Size(118, 15);
            this.lblAktualizacja.Text = "Ostatnia aktualizacja:";
            // 
            // lblAktualizacjaOperatorDataCzas
            // 
            this.lblAktualizacjaOperatorDataCzas.Name = "lblAktualizacjaOperatorDataCzas";
            this.lblAktualizacjaOperatorDataCzas.Size = new System.Drawing.Size(105, 15);
            this.lblAktualizacjaOperatorDataCzas.Text = "Operator DataCzas";
            // 
            // lblZalozenie
            // 
            this.lblZalozenie.Name = "lblZalozenie";
            this.lblZalozenie.Size = new System.Drawing.Size(60, 15);
            this.lblZalozenie.Text = "Założenie:";
            // 
            // lblZalozenieOperatorDataCzas
            // 
            this.lblZalozenieOperatorDataCzas.Name = "lblZalozenieOperatorDataCzas";
            this.lblZalozenieOperatorDataCzas.Size = new System.Drawing.Size(137, 15);
            this.lblZalozenieOperatorDataCzas.Text = "OperatorZal DataCzasZal";
            // 
            // lblBlokada
            // 
            this.lblBlokada.Name = "lblBlokada";
            this.lblBlokada.Size = new System.Drawing.Size(49, 15);
            this.lblBlokada.Text = "Blokada";
            // 
            // dgMain
            // 
            this.dgMain.AutoResize = true;
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bdsSource;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgMain.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.Size = new System.Drawing.Size(678, 233);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 1;
            this.dgMain.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgMain_OwnerDrawCell);
            // 
            // bdsSource
            // 
            this.bdsSource.DataMember = "FKObEw";
            this.bdsSource.DataSource = this.ds;
            this.bdsSource.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "DSFkObEwWyk";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAtrybutyR);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.filterCheckBox1);
            this.panel1.Controls.Add(this.btnDrukuj);
            this.panel1.Controls.Add(this.btnAktualizacja);
            this.panel1.Controls.Add(this.btnSczegoly);
            this.panel1.Controls.Add(this.btnUsun);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 233);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(678, 30);
            this.panel1.TabIndex = 0;
            // 
            // btnAtrybutyR
            // 
            this.btnAtrybutyR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAtrybutyR.Location = new System.Drawing.Point(357, 3);
            this.btnAtrybutyR.Name = "btnAtrybutyR";
            this.btnAtrybutyR.Size = new System.Drawing.Size(75, 23);
            this.btnAtrybutyR.TabIndex = 6;
            this.btnAtrybutyR.Text = "Atrybuty &R";
            this.btnAtrybutyR.UseVisualStyleBackColor = true;
            this.btnAtrybutyR.Click += new System.EventHandler(this.btnAtrybutyR_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(195, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // filterCheckBox1
            // 
            this.filterCheckBox1.AutoSize = true;
            this.filterCheckBox1.Grid = this.dgMain;
            this.filterCheckBox1.Location = new System.Drawing.Point(3, 7);
            this.filterCheckBox1.Name = "filterCheckBox1";
            this.filterCheckBox1.Size = new System.Drawing.Size(42, 17);
            this.filterCheckBox1.TabIndex = 4;
            this.filterCheckBox1.TabStop = false;
            this.filterCheckBox1.Text = "Filtr";
            this.filterCheckBox1.UseVisualStyleBackColor = true;
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Location = new System.Drawing.Point(600, 3);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 5;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnAktualizacja
            // 
            this.btnAktualizacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAktualizacja.Location = new System.Drawing.Point(438, 3);
            this.btnAktualizacja.Name = "btnAktualizacja";
            this.btnAktualizacja.Size = new System.Drawing.Size(75, 23);
            this.btnAktualizacja.TabIndex = 3;
            this.btnAktualizacja.Text = "&Aktualizacja";
            this.btnAktualizacja.UseVisualStyleBackColor = true;
            this.btnAktualizacja.Click += new System.EventHandler(this.btnAktualizacja_Click);
            // 
            // btnSczegoly
            // 
            this.btnSczegoly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSczegoly.Location = new System.Drawing.Point(276, 3);
            this.btnSczegoly.Name = "btnSczegoly";
            this.btnSczegoly.Size = new System.Drawing.Size(75, 23);
            this.btnSczegoly.TabIndex = 2;
            this.btnSczegoly.Text = "&Słownik";
            this.btnSczegoly.UseVisualStyleBackColor = true;
            this.btnSczegoly.Click += new System.EventHandler(this.btnSczegoly_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsun.Location = new System.Drawing.Point(519, 3);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(75, 23);
            this.btnUsun.TabIndex = 4;
            this.btnUsun.Text = "&Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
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
            this.infraBindingNavigator1.CountItemFormat = "z {0}";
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
            this.infraBindingNavigator1.Size = new System.Drawing.Size(197, 25);
            this.infraBindingNavigator1.TabIndex = 1;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(29, 22);
            this.bindingNavigatorCountItem.Text = "z {0}";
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
            // FrmFkObEwWyk
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 352);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmFkObEwWyk";
            this.Text = "FrmFrObEwWyk";
            this.Load += new System.EventHandler(this.FrmFrObEwWyk_Load);
            this.Shown += new System.EventHandler(this.FrmFkObEwWyk_Shown);
            this.VisibleChanged += new System.EventHandler(this.FrmFkObEwWyk_VisibleChanged);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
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

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip stsStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnAktualizacja;
        private System.Windows.Forms.Button btnSczegoly;
        private System.Windows.Forms.Button btnUsun;
        private Infra.Formy.InfraFlexGrid dgMain;
        /// <summary>
        /// Replaced in the constructor by the caller's binding source, which then drives the grid,
        /// the navigator and CurrentChanged.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsSource;
        /// <summary>
        /// Replaced in the constructor by the caller's dataset. SetData fills it, and the cell
        /// highlighting and language names read from it.
        /// </summary>
        private DSFKObEw ds;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacja;
        private System.Windows.Forms.ToolStripStatusLabel lblAktualizacjaOperatorDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenie;
        private System.Windows.Forms.ToolStripStatusLabel lblZalozenieOperatorDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel lblBlokada;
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
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Separate dataset for printing. It is cleared and refilled in the chosen language on each
        /// print, leaving the grid data untouched.
        /// </summary>
        private DSFKObEwWydruk dsWydruk;
        /// <summary>
        /// Print binding that copies the grid's filter and sort and feeds the detail report.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsWydruk;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// First status line, listing the accounting groups used to build the analytic symbol for
        /// R/P headers.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel label1;
        /// <summary>
        /// Second status line, describing the analytic format and whether separators are used.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel label2;
        private System.Windows.Forms.Button btnAtrybutyR;
    }
}
