/*
 * Shows the default values for settlement reports as a two-level grid of functions and their
 * parameters, in either global or per-operator mode, and opens an editor for the selected
 * function. Data flows from the controller into the typed dataset, which the grid displays through
 * a binding source. Each time the grid builds the columns for a level, SetupColumns shapes them.
 * Row changes update the last-change status label and the button states. After a successful edit
 * the controller saves the entered data and the whole grid is reloaded. The operator flag, fixed
 * at construction, chooses the mode for loading, column layout, buttons and editor.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public class FrmWartosciDomyslneRozr : Form
    {
        /// <summary>
        /// Controller that fills the dataset, reads one function's defaults for editing and saves
        /// them.
        /// </summary>
        private CntrlZarzadzanieRaportami cntrl;
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Fixed mode switch: true edits the current operator's parameters, false edits the global
        /// ones. It decides which update button is shown and enabled, whether notes and the
        /// operator column appear, and which editor data is loaded.
        /// </summary>
        private bool parametryOperatora;
        /// <summary>
        /// Period whose start and end dates fill the {0} and {1} placeholders of the designer title
        /// on Load; it is also passed to each editor.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnRozwin;
        private System.Windows.Forms.ToolStripButton btnZwin;
        private System.Windows.Forms.ToolStripButton btnOdswiez;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblOperDataCzas;
        private System.Windows.Forms.BindingSource bds;
        private Infra.Formy.C1FlexDataTree flexTree;
        private System.Windows.Forms.Button btnAktualizacjaParametryOperatora;
        private System.Windows.Forms.Button btnAktualizacjaParametryGlobalne;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Typed dataset shared by the binding source, the grid and the controller's fill call; the
        /// root table is the function table.
        /// </summary>
        private DSWartosciDomyslneRozr ds;

        public FrmWartosciDomyslneRozr(CntrlZarzadzanieRaportami cntrl, Infra.Bezpieczenstwo.Uprawnienia upr, bool parametryOperatora, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;

            // The permission check runs after InitializeComponent. A caller without the right gets
            // BrakUprawnienException from the constructor and never receives a form.
            if (!upr.CzyUprawniony("FK", "ZARZADZRAPORTAMI", "OBROTYSALDA"))
            {
                throw new BrakUprawnienException();
            }
            this.upr = upr;
            this.cntrl = cntrl;

            this.parametryOperatora = parametryOperatora;
        }

        /// <summary>
        /// Reload path used by Load, the refresh button and both successful edits. The controller
        /// refills the dataset in the current mode. In operator mode a new note manager replaces
        /// the one set on the previous refresh. The tree is then expanded again.
        /// </summary>
        void OdswiezDane()
        {
            cntrl.DajWartosciDomyslneRozrGrid(ds, parametryOperatora);
            if (parametryOperatora)
            {
                DodajCellNoteManagery();
            }
            RozwinGrid();
        }

        private System.Drawing.Bitmap DajObrazekZZasobow(string strName)
        {
            return new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strName));
        }

        void RozwinGrid()
        {
            // Expands nodes with level argument 1, so a refresh shows the tree opened.
            flexTree.ExpandAll(1);
        }

        void ZwinGrid()
        {
            flexTree.CollapseAll();
        }

        /// <summary>
        /// Resolves the function for the current selection. A non-node data row is read as a
        /// function row directly. Otherwise the selected parameter row, if any, gives its parent
        /// function. The result is null when neither applies, for example on a header row.
        /// </summary>
        DSWartosciDomyslneRozr.FKWartDomyslneFunRow WybranaFunkcja
        {
            get
            {
                DSWartosciDomyslneRozr.FKWartDomyslneFunRow funkcja = null;
                if (flexTree.Row >= flexTree.Rows.Fixed && flexTree.Rows[flexTree.Row].IsNode == false)
                {
                    funkcja = (DSWartosciDomyslneRozr.FKWartDomyslneFunRow)
                        ((System.Data.DataRowView)flexTree.Rows[flexTree.Row].DataSource).Row;
                }
                else
                {
                    DSWartosciDomyslneRozr.FKWartDomyslneParRow parametr = WybranyParametr;
                    if (parametr != null) funkcja = parametr.FKWartDomyslneFunRowParent;
                }
                return funkcja;
            }
        }

        DSWartosciDomyslneRozr.FKWartDomyslneParRow WybranyParametr
        {
            get
            {
                // The "as" cast yields null for anything that is not a parameter row.
                return flexTree._SelectedRow() as DSWartosciDomyslneRozr.FKWartDomyslneParRow;
            }
        }

        void WlaczWylaczPrzyciski()
        {
            // Each button is enabled only when a function is resolved and the mode matches it.
            // Load already hides the other button, so at most one update button is usable.
            DSWartosciDomyslneRozr.FKWartDomyslneFunRow funkcja = WybranaFunkcja;

            btnAktualizacjaParametryGlobalne.Enabled = (funkcja != null) && (!parametryOperatora);
            btnAktualizacjaParametryOperatora.Enabled = (funkcja != null) && (parametryOperatora);
        }

        void ZaznaczFunkcje(string symbol)
        {
            int idxColSymbol = flexTree.Cols[ds.FKWartDomyslneFun.WDomSymbFunColumn.ColumnName].Index;

            // Finds the first data row whose symbol column equals the given symbol and selects it;
            // rows without a DataSource are skipped. If nothing matches, the selection stays
            // unchanged.
            foreach (C1.Win.C1FlexGrid.Row wrsRow in flexTree.Rows)
            {
                //tylko dane
                if (wrsRow.DataSource != null)
                {
                    if (wrsRow[idxColSymbol].ToString() == symbol)
                    {//znalezione
                        flexTree.Row = wrsRow.Index;
                        break;
                    }
                }
            }
        }

        void DodajCellNoteManagery()
        {
            // Notes are taken from the comment column and attached to the operator-parameters
            // column, with empty notes hidden.
            Infra.Formy.CellNoteManager cmOpisFunkcji = new Infra.Formy.CellNoteManager(flexTree, ds.FKWartDomyslneFun.CustSaParametryOperKomentarzColumn.ColumnName, ds.FKWartDomyslneFun.SaParametryOperColumn.ColumnName);
            cmOpisFunkcji.PokazPusteNotatki = false;
            flexTree.CellNoteManager = cmOpisFunkcji;
        }

        private void FrmWartosciDomyslneRozr_Load(object sender, EventArgs e)
        {
            // The frame extender and the period extension are attached only when the form is shown
            // as its own window, not when it is embedded.
            if (TopLevel)
            {
                new Infra.Formy.InfraFormExtender(components).Parent = this;
                Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
            }

            // Example: a title ending "{0} - {1}" becomes the period's start and end dates in
            // short date format.
            this.Text = String.Format(this.Text, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

            //czy pokazywać przyciski aktualizacji
            if (parametryOperatora)
            {
                btnAktualizacjaParametryGlobalne.Visible = false;
            }
            else
            {
                btnAktualizacjaParametryOperatora.Visible = false;
            }

            // Buttons are set before the first load; at this point nothing is selected, so both
            // are disabled.
            WlaczWylaczPrzyciski();
            OdswiezDane();
        }

        private void flexTree_SetupColumns(object sender, EventArgs e)
        {
            try
            {
                Infra.Formy.C1FlexDataTree flg = sender as Infra.Formy.C1FlexDataTree;

                System.Data.DataTable dt = null;

                // The grid may bind a level directly to a DataTable. Otherwise it exposes a typed
                // list, and the list name is used to look up the table in the dataset. If it is
                // neither, no columns are changed.
                dt = flg.DataSource as System.Data.DataTable;

                if (dt == null)
                {
                    System.ComponentModel.ITypedList tl = flg.DataSource as System.ComponentModel.ITypedList;
                    if (tl == null) return;

                    string sName = tl.GetListName(null);
                    dt = ds.Tables[sName];
                }

                if (dt == ds.FKWartDomyslneFun)
                {
                    DSWartosciDomyslneRozr.FKWartDomyslneFunDataTable dtf = (DSWartosciDomyslneRozr.FKWartDomyslneFunDataTable)dt;
                    flg.Cols[dtf.OkresOColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.WDomSymbFunColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.WDomNzFunColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.UprawnienieFunColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.WDomGrupaColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.CustSaParametryOperKomentarzColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.OperColumn.ColumnName].Visible = false;
                    flg.Cols[dtf.DataCzasColumn.ColumnName].Visible = false;
                    C1.Win.C1FlexGrid.Column col = flg.Cols[dtf.ExprNazwaISymbolFunColumn.ColumnName];
                    col.Caption = "Funkcja";
                    // Operator mode widens the function caption to 550 because the
                    // operator-parameters column is shown beside it.
                    if (parametryOperatora) col.Width = 550;

                    col = flg.Cols[dtf.SaParametryOperColumn.ColumnName];

                    if (parametryOperatora)
                    {
                        col.Caption = "Parametry operatora";
                    }
                    else
                    {
                        col.Visible = false;
                    }

                    // The two levels get different background colours in this handler so functions
                    // and parameters can be told apart.
                    flg.ExtendLastColEx = true;
                    flg.Styles["Normal"].BackColor = System.Drawing.Color.FromArgb(0xff, 0xf8, 0xd7);

                    // Detaching before attaching keeps one RowColChange subscription per grid,
                    // even when column setup runs again after each refresh.
                    flg.RowColChange -= new EventHandler(flexTree_RowColChange);
                    flg.RowColChange += new EventHandler(flexTree_RowColChange);
                }
                else if (dt == ds.FKWartDomyslnePar)
                {
                    DSWartosciDomyslneRozr.FKWartDomyslneParDataTable dtp = (DSWartosciDomyslneRozr.FKWartDomyslneParDataTable)dt;
                    flg.Cols[dtp.OkresOColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.WDomSymbFunColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.WDomOperatorColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.WDomSymbParColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.WDomWartParColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.WDomOpisParColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.OperColumn.ColumnName].Visible = false;
                    flg.Cols[dtp.DataCzasColumn.ColumnName].Visible = false;
                    C1.Win.C1FlexGrid.Column col = flg.Cols[dtp.WDomNzParColumn.ColumnName];
                    col.Caption = "Parametr";
                    col.Width = 180;

                    flg.Cols[dtp.CustWartoscDomyslnaColumn.ColumnName].Caption = "Wartość domyślna";
                    flg.ExtendLastColEx = true;
                    flg.Styles["Normal"].BackColor = System.Drawing.Color.FromArgb(0xff, 0xfE, 0xfb);
                    // Parameter rows select whole rows, while the designer sets cell selection on
                    // the root grid.
                    flg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;

                    flg.RowColChange -= new EventHandler(flexTree_RowColChange);
                    flg.RowColChange += new EventHandler(flexTree_RowColChange);
                }

            }
            catch { }
        }

        void flexTree_RowColChange(object sender, EventArgs e)
        {
            // The label falls back to "(brak)" for headers, node rows and out-of-range indexes.
            string opisOper = "(brak)";

            Infra.Formy.C1FlexDataTree flg = sender as Infra.Formy.C1FlexDataTree;
            int indeks = flg.Row;
            if (indeks >= flg.Rows.Fixed && indeks < flg.Rows.Count)
            {
                System.Data.DataRowView wiersz = flg.Rows[indeks].DataSource as System.Data.DataRowView;
                if (wiersz != null)
                {
                    // Both row types carry an Oper and a DataCzas column. The user description
                    // from the permissions object is joined with the timestamp.
                    if (wiersz.Row is DSWartosciDomyslneRozr.FKWartDomyslneFunRow)
                    {
                        DSWartosciDomyslneRozr.FKWartDomyslneFunRow row = (DSWartosciDomyslneRozr.FKWartDomyslneFunRow)wiersz.Row;
                        opisOper = upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
                    }
                    if (wiersz.Row is DSWartosciDomyslneRozr.FKWartDomyslneParRow)
                    {
                        DSWartosciDomyslneRozr.FKWartDomyslneParRow row = (DSWartosciDomyslneRozr.FKWartDomyslneParRow)wiersz.Row;
                        opisOper = upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
                    }
                }
            }

            //sterowanie przyciskami
            lblOperDataCzas.Text = opisOper;
            // Button states are recomputed on every row change, because the resolved function
            // depends on the current row.
            WlaczWylaczPrzyciski();
        }

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            OdswiezDane();
        }

        private void btnRozwin_Click(object sender, EventArgs e)
        {
            RozwinGrid();
        }

        private void btnZwin_Click(object sender, EventArgs e)
        {
            ZwinGrid();
        }

        /// <summary>
        /// Global edit: the editor gets the function's symbol and name with the operator flag
        /// false, preloaded with the global defaults. Only an OK result saves, and then the grid is
        /// reloaded. Failures from loading, the dialog or the save are shown in an error dialog.
        /// </summary>
        private void btnAktualizacjaParametryGlobalne_Click(object sender, EventArgs e)
        {
            DSWartosciDomyslneRozr.FKWartDomyslneFunRow funkcja = WybranaFunkcja;
            if (funkcja != null)
            {
                try
                {
                    FrmWartosciDomyslneRozrDM frmDM = new FrmWartosciDomyslneRozrDM(upr, cntrl, new Infra.Typy.KodOpis(funkcja.WDomSymbFun, funkcja.WDomNzFun), false, okres);
                    frmDM.DaneWprowadzone = cntrl.DajWartosciDomyslneGlobal(funkcja.WDomSymbFun);
                    if (frmDM.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        cntrl.AktualizujWartosciDomyslneFunkcji(frmDM.DaneWprowadzone, null);
                        OdswiezDane();
                    }
                }
                catch (Exception ex)
                {
                    Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas aktualizacji wartości domyślnych funkcji", "Aktualizacja wartości domyślnych funkcji", ex);
                }
            }
            else
            {
                MessageBox.Show("Najpierw należy wybrać funkcję.", "Aktualizacja wartości domyślnych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Operator edit mirrors the global one, but it passes true to the editor and preloads the
        /// operator's own defaults.
        /// </summary>
        private void btnAktualizacjaParametryOperatora_Click(object sender, EventArgs e)
        {
            DSWartosciDomyslneRozr.FKWartDomyslneFunRow funkcja = WybranaFunkcja;
            if (funkcja != null)
            {
                try
                {
                    FrmWartosciDomyslneRozrDM frmDM = new FrmWartosciDomyslneRozrDM(upr, cntrl, new Infra.Typy.KodOpis(funkcja.WDomSymbFun, funkcja.WDomNzFun), true, okres);
                    frmDM.DaneWprowadzone = cntrl.DajWartosciDomyslneOper(funkcja.WDomSymbFun);
                    if (frmDM.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        cntrl.AktualizujWartosciDomyslneFunkcji(frmDM.DaneWprowadzone, null);
                        OdswiezDane();
                    }
                }
                catch (Exception ex)
                {
                    Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystapił błąd podczas aktualizacji wartości domyślnych funkcji", "Aktualizacja wartości domyślnych funkcji", ex);
                }
            }
            else
            {
                MessageBox.Show("Najpierw należy wybrać funkcję.", "Aktualizacja wartości domyślnych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the root binding source points at the function table of the dataset,
        /// and the grid starts with one fixed row and is read-only. Column captions and visibility
        /// are changed later in SetupColumns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWartosciDomyslneRozr));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.flexTree = new Infra.Formy.C1FlexDataTree();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAktualizacjaParametryOperatora = new System.Windows.Forms.Button();
            this.btnAktualizacjaParametryGlobalne = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRozwin = new System.Windows.Forms.ToolStripButton();
            this.btnZwin = new System.Windows.Forms.ToolStripButton();
            this.btnOdswiez = new System.Windows.Forms.ToolStripButton();
            this.ds = new DSWartosciDomyslneRozr();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.flexTree);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.flowLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(818, 464);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(818, 511);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblOperDataCzas});
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip.Size = new System.Drawing.Size(818, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "Ostatnia aktualizacja:";
            // 
            // lblOperDataCzas
            // 
            this.lblOperDataCzas.Name = "lblOperDataCzas";
            this.lblOperDataCzas.Size = new System.Drawing.Size(38, 17);
            this.lblOperDataCzas.Text = "(brak)";
            // 
            // flexTree
            // 
            this.flexTree._ZmieniajWysokosc = true;
            this.flexTree.AllowEditing = false;
            this.flexTree.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.flexTree.CellNoteManager = null;
            this.flexTree.ColumnInfo = resources.GetString("flexTree.ColumnInfo");
            this.flexTree.DataSource = this.bds;
            this.flexTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexTree.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.flexTree.ExtendLastColEx = false;
            this.flexTree.Location = new System.Drawing.Point(0, 0);
            this.flexTree.Name = "flexTree";
            this.flexTree.Rows.Count = 1;
            this.flexTree.Rows.DefaultSize = 17;
            this.flexTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flexTree.ShowCellLabels = true;
            this.flexTree.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.None;
            this.flexTree.Size = new System.Drawing.Size(818, 429);
            this.flexTree.StyleInfo = resources.GetString("flexTree.StyleInfo");
            this.flexTree.TabIndex = 2;
            this.flexTree.SetupColumns += new System.EventHandler(this.flexTree_SetupColumns);
            this.flexTree.RowColChange += new System.EventHandler(this.flexTree_RowColChange);
            // 
            // bds
            // 
            this.bds.DataMember = "FKWartDomyslneFun";
            this.bds.DataSource = this.ds;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnAktualizacjaParametryOperatora);
            this.flowLayoutPanel1.Controls.Add(this.btnAktualizacjaParametryGlobalne);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 429);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(818, 35);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnAktualizacjaParametryOperatora
            // 
            this.btnAktualizacjaParametryOperatora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAktualizacjaParametryOperatora.Location = new System.Drawing.Point(615, 6);
            this.btnAktualizacjaParametryOperatora.Name = "btnAktualizacjaParametryOperatora";
            this.btnAktualizacjaParametryOperatora.Size = new System.Drawing.Size(194, 23);
            this.btnAktualizacjaParametryOperatora.TabIndex = 1;
            this.btnAktualizacjaParametryOperatora.Text = "Aktualizacja parametry &operatora";
            this.btnAktualizacjaParametryOperatora.UseVisualStyleBackColor = true;
            this.btnAktualizacjaParametryOperatora.Click += new System.EventHandler(this.btnAktualizacjaParametryOperatora_Click);
            // 
            // btnAktualizacjaParametryGlobalne
            // 
            this.btnAktualizacjaParametryGlobalne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAktualizacjaParametryGlobalne.Location = new System.Drawing.Point(415, 6);
            this.btnAktualizacjaParametryGlobalne.Name = "btnAktualizacjaParametryGlobalne";
            this.btnAktualizacjaParametryGlobalne.Size = new System.Drawing.Size(194, 23);
            this.btnAktualizacjaParametryGlobalne.TabIndex = 0;
            this.btnAktualizacjaParametryGlobalne.Text = "Aktualizacja parametry &globalne";
            this.btnAktualizacjaParametryGlobalne.UseVisualStyleBackColor = true;
            this.btnAktualizacjaParametryGlobalne.Click += new System.EventHandler(this.btnAktualizacjaParametryGlobalne_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRozwin,
            this.btnZwin,
            this.btnOdswiez});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(81, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnRozwin
            // 
            this.btnRozwin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRozwin.Image = ((System.Drawing.Image)(resources.GetObject("btnRozwin.Image")));
            this.btnRozwin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRozwin.Name = "btnRozwin";
            this.btnRozwin.Size = new System.Drawing.Size(23, 22);
            this.btnRozwin.Text = "toolStripButton1";
            this.btnRozwin.ToolTipText = "Rozwiń wszystko";
            this.btnRozwin.Click += new System.EventHandler(this.btnRozwin_Click);
            // 
            // btnZwin
            // 
            this.btnZwin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZwin.Image = ((System.Drawing.Image)(resources.GetObject("btnZwin.Image")));
            this.btnZwin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZwin.Name = "btnZwin";
            this.btnZwin.Size = new System.Drawing.Size(23, 22);
            this.btnZwin.Text = "toolStripButton2";
            this.btnZwin.ToolTipText = "Zwiń wszystko";
            this.btnZwin.Click += new System.EventHandler(this.btnZwin_Click);
            // 
            // btnOdswiez
            // 
            this.btnOdswiez.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOdswiez.Image = ((System.Drawing.Image)(resources.GetObject("btnOdswiez.Image")));
            this.btnOdswiez.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOdswiez.Name = "btnOdswiez";
            this.btnOdswiez.Size = new System.Drawing.Size(23, 22);
            this.btnOdswiez.Text = "toolStripButton3";
            this.btnOdswiez.ToolTipText = "Odśwież";
            this.btnOdswiez.Click += new System.EventHandler(this.btnOdswiez_Click);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSWartosciDomyslneRozr";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmWartosciDomyslneRozr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 511);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmWartosciDomyslneRozr";
            this.Text = "Wartości domyślne - rozrachunki; Zarządzanie raportami w okresie obrachunkowym {0} - {1}";
            this.Load += new System.EventHandler(this.FrmWartosciDomyslneRozr_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
