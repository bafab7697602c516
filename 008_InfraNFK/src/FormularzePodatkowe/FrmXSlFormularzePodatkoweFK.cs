/*
 * Shows a window listing tax form templates for the given period and lets the user define field
 * values or build a declaration for the selected template. On load the form sets the button
 * visibility, applies the template filter, then refills the typed data set through the controller
 * for the period. Each change of the current row in the binding source recomputes which of the two
 * buttons are enabled. Both button handlers rebuild the domain object from the selected row's
 * symbol, year and template number before opening a modal dialog. Declaration building runs inside
 * a progress dialog and its result is shown in a separate results window.
 */
namespace Infra.NFK.FormularzePodatkowe
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    using Infra.Bezpieczenstwo ;
    using Infra.Standardy;
    using Infra.XInfra;
    using Infra.NFK.FormularzePodatkowe.Katalog;
    using Properties = Infra.NFK.Properties;

    public class FrmXSlFormularzePodatkoweFK : Form
    {
        private Uprawnienia upr;

        private CntrlFormularzePodatkowe cntrl;

        /// <summary>
        /// Period passed to the data query, to every dialog opened from this form and to the period
        /// extension of the form.
        /// </summary>
        private XOkresy okres;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Button btnDefinicjaWartosci;
        private Infra.Formy.InfraFlexGrid dgMain;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private BindingSource bds;
        private DSXSlFormularzePodatkoweFK ds;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnTworzDeklaracje;
        private Panel panel3;
        private RadioButton rbWszystkieWzory;
        private RadioButton rbTylkoNajnowsze;
        private Label label1;

        public FrmXSlFormularzePodatkoweFK(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XOkresy okres)
        {
            this.InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            // Runs after the fields are assigned and the designer controls have been created.
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private DSXSlFormularzePodatkoweFK.XSlFormularzePodatkoweRow DajDaneZGrida(int row)
        {
            // Rows below Fixed are header rows, and Fixed is 2 here. So indices 0 and 1 return
            // null, as does any index at or beyond Rows.Count.
            if (row >= this.dgMain.Rows.Fixed && row < this.dgMain.Rows.Count)
            {
                return this.DajDaneZDataSource(this.dgMain.Rows[row].DataSource);
            }

            return null;
        }

        private DSXSlFormularzePodatkoweFK.XSlFormularzePodatkoweRow DajDaneZDataSource(object dataSource)
        {
            if (dataSource != null)
            {
                // Expects a DataRowView over the typed table; any other object makes the cast
                // throw InvalidCastException.
                return (DSXSlFormularzePodatkoweFK.XSlFormularzePodatkoweRow)((DataRowView)dataSource).Row;
            }

            return null;
        }

        private void UkryjPrzyciskiBezUprawnien()
        {
            var czyUprawnienie = true;
            this.btnDefinicjaWartosci.Visible = czyUprawnienie;
        }

        private void UstawFormeWybranyWiersz()
        {
            var dane = this.DajDaneZDataSource(this.bds.Current);
            if (dane == null)
            {
                btnDefinicjaWartosci.Enabled = false;
                btnTworzDeklaracje.Enabled = false;
                return;
            }
            bool czyIstniejaPD = false;
            // The column can hold DBNull, and the typed accessor throws StrongTypingException on
            // null. IsCzyIstniejaPozDefNull is therefore checked first, and a null value counts as
            // false.
            if (!dane.IsCzyIstniejaPozDefNull() && dane.CzyIstniejaPozDef)
            {
                czyIstniejaPD = true;
            }
            btnDefinicjaWartosci.Enabled = czyIstniejaPD;
            // The controller decides this from the declaration symbol and template number alone,
            // independently of whether positions are defined.
            btnTworzDeklaracje.Enabled = cntrl.CzyObslugiwaneTworzenieDeklaracji(dane.SymbDeklaracji, dane.NumerWzoru);
        }

        private void UstawFormeFiltrWzorow()
        {
            if (rbTylkoNajnowsze.Checked)
            {
                // Keeps only rows whose newest-template column equals 1. The empty filter in the
                // other branch shows every row, and UpdateFilter reapplies whichever expression is
                // set.
                dgMain.OriginalFilter =  ds.XSlFormularzePodatkowe.CustCzyNajnowszyColumn.ColumnName + " = 1";
                dgMain.UpdateFilter();
            }
            else
            {
                dgMain.OriginalFilter = "";
                dgMain.UpdateFilter();
            }

        }

        private void OdswiezDane()
        {
            // Clearing first prevents a reload from appending duplicate rows. The button state is
            // then recomputed because the current row may have changed.
            this.ds.XSlFormularzePodatkowe.Clear();
            cntrl.DajDaneXSlFormularzePodatkoweICzySaPozycje(okres.okresO, this.ds);
            UstawFormeWybranyWiersz();
        }

        private void FrmXSlFormularzePodatkoweFK_Load(object sender, EventArgs e)
        {
            UkryjPrzyciskiBezUprawnien();
            // The filter is applied before the data arrives, so the grid shows the filtered view
            // immediately.
            UstawFormeFiltrWzorow();            
            this.OdswiezDane();
        }

        private void bds_CurrentChanged(object sender, EventArgs e)
        {
            UstawFormeWybranyWiersz();
        }

        private void rbFiltrWzorow_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both the unchecked and the checked
            // one. Acting only for the checked sender applies the filter once per switch.
            if (((RadioButton)sender).Checked)
            {
                UstawFormeFiltrWzorow();
            }
        }

        private void btnDefinicjaWartosci_Click(object sender, EventArgs e)
        {
            var dane = this.DajDaneZDataSource(this.bds.Current);
            if (dane != null)
            {
                try
                {
                    // Year, symbol and template number from the selected row identify the object
                    // passed to the definition dialog.
                    var xsfp = XSlFormularzePodatkowe.DajObiekt(dane.SymbDeklaracji, dane.Rok, dane.NumerWzoru);
                    using (FrmFKFormularzePodatkowePozDef frw = new FrmFKFormularzePodatkowePozDef(upr, cntrl, xsfp, this.okres))
                    {
                        frw.ShowDialog(this);
                    }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w oknie definicji wartości dla pól formularza", "Błąd", ex);                     
                }
            }
        }

        /// <summary>
        /// Tworzy deklaracje na podstawie wczesniej zdefiniowanych pozycji deklaracji
        /// </summary>
        /// <param name="sender">onbiekt wywolujacy</param>
        /// <param name="e">zdazenie</param>
        private void btnTworzDeklaracje_Click(object sender, EventArgs e)
        {        
            var dane = this.DajDaneZDataSource(this.bds.Current);
            if (dane != null)
            {
                try
                {
                    var xsfp = XSlFormularzePodatkowe.DajObiekt(dane.SymbDeklaracji, dane.Rok, dane.NumerWzoru);

                    // The catalog chooses the parameter window matching this form; construction
                    // proceeds only when OtworzOkno returns true.
                    IOknoParametrowFormularza okno = KatalogFormularzy.Instancja.StworzOknoParametrowDeklaracji(xsfp, okres);

                    var czyOtworzyc = okno.OtworzOkno(upr, cntrl, xsfp, this);
                    
                    if (czyOtworzyc)
                    {
                        string nazwaDeklaracji = @"Formularz " + dane.SymbDeklaracji + " " + dane.NumerWzoru;
                        var raport = new Infra.Formy.RaportPostepuDialog();
                        raport.InformacjaFormat = @"Tworzenie formularza, proszę czekać...";
                        raport.Text = nazwaDeklaracji;
                        raport.InformacjaPoczatkowa = @"Tworzenie formularza, proszę czekać...";
                        raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
                        raport.MoznaAnulowac = false;
                        // The lambda runs under the progress dialog, which has no cancel and a
                        // marquee bar. Its return value is read back through raport.Wynik.
                        raport.Logika = (r) => {
                            return okno.KonstruktorDeklaracji.TworzFormularz();
                        };                        
                        raport.ShowDialog(this);
                        var wynik = raport.Wynik;
                        var przyczynaBledu = raport.Blad;
                        // DialogResult.Abort is treated as a failure, with raport.Blad supplying
                        // the cause shown to the user.
                        if (raport.DialogResult == DialogResult.Abort)
                            OknaDialogowe.ErrorSzablon("Wystąpił błąd przy tworzeniu deklaracji",
                                                           "Błąd", przyczynaBledu);
                        else
                        {
                            // Throws InvalidCastException if TworzFormularz returned another type;
                            // the catch below reports it.
                            WynikKonstrukcjiFormularza wynikWypelnienia = (WynikKonstrukcjiFormularza)wynik;

                            using (FrmWynikiKonstrukcji frm = new FrmWynikiKonstrukcji(okres))
                            {
                                frm.DaneWprowadzone = wynikWypelnienia;
                                frm.ShowDialog();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from the object lookup, the parameter window and the result
                    // cast, and reports them in one error dialog.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy tworzeniu deklaracji", "Błąd", ex);                        
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the grid to bds, and bds to the XSlFormularzePodatkowe table of ds. It also wires
        /// the Load, CurrentChanged, CheckedChanged and Click handlers, with rbTylkoNajnowsze
        /// checked initially.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmXSlFormularzePodatkoweFK));
            this.panel1 = new Panel();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bds = new BindingSource(this.components);
            this.ds = new DSXSlFormularzePodatkoweFK();
            this.panel2 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnDefinicjaWartosci = new Button();
            this.btnTworzDeklaracje = new Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.rbTylkoNajnowsze = new RadioButton();
            this.rbWszystkieWzory = new RadioButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgMain);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(809, 498);
            this.panel1.TabIndex = 0;
            // 
            // dgMain
            // 
            this.dgMain.AutoSearchDelay = 5D;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bds;
            this.dgMain.Dock = DockStyle.Fill;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.Location = new System.Drawing.Point(0, 30);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.Size = new System.Drawing.Size(809, 468);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 0;
            // 
            // bds
            // 
            this.bds.DataMember = "XSlFormularzePodatkowe";
            this.bds.DataSource = this.ds;
            this.bds.CurrentChanged += new EventHandler(this.bds_CurrentChanged);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSXSlFormularzePodatkoweFK";
            this.ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 498);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(809, 36);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnDefinicjaWartosci, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnTworzDeklaracje, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Right;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(485, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(324, 36);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnDefinicjaWartosci
            // 
            this.btnDefinicjaWartosci.Anchor = AnchorStyles.None;
            this.btnDefinicjaWartosci.Image = Properties.Resources.Modyfikacja;
            this.btnDefinicjaWartosci.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDefinicjaWartosci.Location = new System.Drawing.Point(165, 6);
            this.btnDefinicjaWartosci.Name = "btnDefinicjaWartosci";
            this.btnDefinicjaWartosci.Size = new System.Drawing.Size(156, 23);
            this.btnDefinicjaWartosci.TabIndex = 1;
            this.btnDefinicjaWartosci.Text = "&Definicja wartości pól";
            this.btnDefinicjaWartosci.UseVisualStyleBackColor = true;
            this.btnDefinicjaWartosci.Click += new EventHandler(this.btnDefinicjaWartosci_Click);
            // 
            // btnTworzDeklaracje
            // 
            this.btnTworzDeklaracje.Anchor = AnchorStyles.None;
            this.btnTworzDeklaracje.Image = Properties.Resources.generuj;
            this.btnTworzDeklaracje.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTworzDeklaracje.Location = new System.Drawing.Point(3, 6);
            this.btnTworzDeklaracje.Name = "btnTworzDeklaracje";
            this.btnTworzDeklaracje.Size = new System.Drawing.Size(156, 23);
            this.btnTworzDeklaracje.TabIndex = 0;
            this.btnTworzDeklaracje.Text = "&Twórz deklaracje";
            this.btnTworzDeklaracje.UseVisualStyleBackColor = true;
            this.btnTworzDeklaracje.Click += new EventHandler(this.btnTworzDeklaracje_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 1;
            this.infraFormExtender1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbWszystkieWzory);
            this.panel3.Controls.Add(this.rbTylkoNajnowsze);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(809, 30);
            this.panel3.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filtr wzorów:";
            // 
            // rbTylkoNajnowsze
            // 
            this.rbTylkoNajnowsze.AutoSize = true;
            this.rbTylkoNajnowsze.Checked = true;
            this.rbTylkoNajnowsze.Location = new System.Drawing.Point(97, 7);
            this.rbTylkoNajnowsze.Name = "rbTylkoNajnowsze";
            this.rbTylkoNajnowsze.Size = new System.Drawing.Size(163, 17);
            this.rbTylkoNajnowsze.TabIndex = 1;
            this.rbTylkoNajnowsze.TabStop = true;
            this.rbTylkoNajnowsze.Text = "Pokaż tylko najnowsze wzory";
            this.rbTylkoNajnowsze.UseVisualStyleBackColor = true;
            this.rbTylkoNajnowsze.CheckedChanged += new EventHandler(this.rbFiltrWzorow_CheckedChanged);
            // 
            // rbWszystkieWzory
            // 
            this.rbWszystkieWzory.AutoSize = true;
            this.rbWszystkieWzory.Location = new System.Drawing.Point(294, 7);
            this.rbWszystkieWzory.Name = "rbWszystkieWzory";
            this.rbWszystkieWzory.Size = new System.Drawing.Size(133, 17);
            this.rbWszystkieWzory.TabIndex = 2;
            this.rbWszystkieWzory.Text = "Pokaż wszystkie wzory";
            this.rbWszystkieWzory.UseVisualStyleBackColor = true;
            this.rbWszystkieWzory.CheckedChanged += new EventHandler(this.rbFiltrWzorow_CheckedChanged);
            // 
            // FrmXSlFormularzePodatkoweFK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 534);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "FrmXSlFormularzePodatkoweFK";
            this.Text = "Formularze podatkowe";
            this.Load += new EventHandler(this.FrmXSlFormularzePodatkoweFK_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
