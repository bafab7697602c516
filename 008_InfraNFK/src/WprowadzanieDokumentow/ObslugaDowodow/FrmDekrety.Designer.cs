namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    partial class FrmDekrety
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Metoda wymagana dla funkcji Windows Forms
        /// Funkcja tworzy obiekty formularza wymagane przez aplikację.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDekrety));
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.btnWaluta = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRozrachunekMA = new System.Windows.Forms.GroupBox();
            this.pskNrParyMA = new Infra.Formy.ProstySlownikKontrolka();
            this.cmbRozrachMA = new Infra.Formy.InfraC1Combo();
            this.bdsRozrachTran = new System.Windows.Forms.BindingSource();
            this.dsDekrety = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSDekrety();
            this.btnWplatyMA = new System.Windows.Forms.Button();
            this.pskKursGridMA = new Infra.Formy.ProstySlownikKontrolka();
            this.cmbWalRDekretyMA = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutRozlGridMA = new System.Windows.Forms.BindingSource();
            this.dgRozrMA = new Infra.Formy.InfraFlexGrid();
            this.bdsRDekretyMA = new System.Windows.Forms.BindingSource();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbRKWN = new System.Windows.Forms.ComboBox();
            this.lblCmbRKWN = new System.Windows.Forms.Label();
            this.dtpDataObPodWN = new Infra.Formy.InfraDateEdit();
            this.lblDtpDataObPodWN = new System.Windows.Forms.Label();
            this.cmbPodatekWN = new System.Windows.Forms.ComboBox();
            this.lblCmbPodatekWN = new System.Windows.Forms.Label();
            this.pnlWalutaWN = new System.Windows.Forms.Panel();
            this.txtNazwaBankuRozlWN = new System.Windows.Forms.TextBox();
            this.lblTxtNazwaBankuRozlWN = new System.Windows.Forms.Label();
            this.txtNazwaBankuTranWN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClearRozlWN = new System.Windows.Forms.Button();
            this.txtTabRozlWN = new System.Windows.Forms.TextBox();
            this.lblTxtTabRozlWN = new System.Windows.Forms.Label();
            this.txtBankRozlWN = new System.Windows.Forms.TextBox();
            this.lblTxtBankRozlWN = new System.Windows.Forms.Label();
            this.btnClearTranWN = new System.Windows.Forms.Button();
            this.txtTabTranWN = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtBankTranWN = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnKursWNRozlHelp = new System.Windows.Forms.Button();
            this.cmbSyWalutyWNTran = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutWNTran = new System.Windows.Forms.BindingSource();
            this.btnKursWNTranHelp = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.nudWartoscPLNWNRozl = new Infra.Formy.InfraNumericEdit();
            this.label28 = new System.Windows.Forms.Label();
            this.nudWartoscWNRozl = new Infra.Formy.InfraNumericEdit();
            this.label29 = new System.Windows.Forms.Label();
            this.nudKursWNRozl = new Infra.Formy.InfraNumericEdit();
            this.cmbSyWalutyWNRozl = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutWNRozl = new System.Windows.Forms.BindingSource();
            this.label34 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.nudWartoscPLNWNTran = new Infra.Formy.InfraNumericEdit();
            this.dtpDataKursuWNTran = new Infra.Formy.InfraDateEdit();
            this.nudWartoscWNTran = new Infra.Formy.InfraNumericEdit();
            this.dtpDataKursuWNRozl = new Infra.Formy.InfraDateEdit();
            this.nudKursWNTran = new Infra.Formy.InfraNumericEdit();
            this.label32 = new System.Windows.Forms.Label();
            this.lblWartoscWN = new System.Windows.Forms.Label();
            this.lblAnalitykaKoncowaWN = new System.Windows.Forms.Label();
            this.lblSyntetykaWN = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.nudWartoscWN = new Infra.Formy.InfraNumericEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtKontoWN = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cmbRKMA = new System.Windows.Forms.ComboBox();
            this.lblCmbRKMA = new System.Windows.Forms.Label();
            this.dtpDataObPodMA = new Infra.Formy.InfraDateEdit();
            this.lblDtpDataObPodMA = new System.Windows.Forms.Label();
            this.cmbPodatekMA = new System.Windows.Forms.ComboBox();
            this.lblCmbPodatekMA = new System.Windows.Forms.Label();
            this.pnlWalutaMA = new System.Windows.Forms.Panel();
            this.txtNazwaBankuRozlMA = new System.Windows.Forms.TextBox();
            this.lblTxtNazwaBankuRozlMA = new System.Windows.Forms.Label();
            this.btnClearRozlMA = new System.Windows.Forms.Button();
            this.txtTabRozlMA = new System.Windows.Forms.TextBox();
            this.lblTxtTabRozlMA = new System.Windows.Forms.Label();
            this.txtBankRozlMA = new System.Windows.Forms.TextBox();
            this.lblTxtBankRozlMA = new System.Windows.Forms.Label();
            this.txtNazwaBankuTranMA = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnClearTranMA = new System.Windows.Forms.Button();
            this.txtTabTranMA = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBankTranMA = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.btnKursMARozlHelp = new System.Windows.Forms.Button();
            this.cmbSyWalutyMATran = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutMATran = new System.Windows.Forms.BindingSource();
            this.btnKursMATranHelp = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.nudWartoscPLNMARozl = new Infra.Formy.InfraNumericEdit();
            this.label37 = new System.Windows.Forms.Label();
            this.nudWartoscMARozl = new Infra.Formy.InfraNumericEdit();
            this.label38 = new System.Windows.Forms.Label();
            this.nudKursMARozl = new Infra.Formy.InfraNumericEdit();
            this.cmbSyWalutyMARozl = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutMARozl = new System.Windows.Forms.BindingSource();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.nudWartoscPLNMATran = new Infra.Formy.InfraNumericEdit();
            this.dtpDataKursuMATran = new Infra.Formy.InfraDateEdit();
            this.nudWartoscMATran = new Infra.Formy.InfraNumericEdit();
            this.dtpDataKursuMARozl = new Infra.Formy.InfraDateEdit();
            this.nudKursMATran = new Infra.Formy.InfraNumericEdit();
            this.label42 = new System.Windows.Forms.Label();
            this.lblAnalitykaKoncowaMA = new System.Windows.Forms.Label();
            this.lblSyntetykaMA = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblWartoscMA = new System.Windows.Forms.Label();
            this.nudWartoscMA = new Infra.Formy.InfraNumericEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtKontoMA = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            this.panel7 = new System.Windows.Forms.Panel();
            this.infraFlexGrid3 = new Infra.Formy.InfraFlexGrid();
            this.panel8 = new System.Windows.Forms.Panel();
            this.infraFlexGrid4 = new Infra.Formy.InfraFlexGrid();
            this.pnlRozrachunekWN = new System.Windows.Forms.GroupBox();
            this.pskNrParyWN = new Infra.Formy.ProstySlownikKontrolka();
            this.cmbRozrachWN = new Infra.Formy.InfraC1Combo();
            this.btnWplatyWN = new System.Windows.Forms.Button();
            this.pskKursGridWN = new Infra.Formy.ProstySlownikKontrolka();
            this.cmbWalRDekretyWN = new Infra.Formy.InfraC1Combo();
            this.bdsWykazWalutRozlGridWN = new System.Windows.Forms.BindingSource();
            this.dgRozrWN = new Infra.Formy.InfraFlexGrid();
            this.bdsRDekretyWN = new System.Windows.Forms.BindingSource();
            this.dgBilans = new Infra.Formy.InfraFlexGrid();
            this.bdsBilans = new System.Windows.Forms.BindingSource();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtKsef = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDekretDokNr = new Infra.Formy.InfraC1Combo();
            this.bdsDokNr = new System.Windows.Forms.BindingSource();
            this.nudPozycja = new System.Windows.Forms.NumericUpDown();
            this.txtOpis = new System.Windows.Forms.TextBox();
            this.btnOpis = new System.Windows.Forms.Button();
            this.btnDopiszTresc = new System.Windows.Forms.Button();
            this.txtTresc = new Infra.Formy.ProstySlownikKontrolka();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpDataDok = new Infra.Formy.InfraDateEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblNrDek = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRozrach = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender();
            this.infraTextBox1 = new Infra.Formy.InfraTextBox();
            this.infraNumericEdit1 = new Infra.Formy.InfraNumericEdit();
            this.walDgWN = new Infra.Formy.KomponentDoWalidacji();
            this.walDgMA = new Infra.Formy.KomponentDoWalidacji();
            this.bdsWalutyMA = new System.Windows.Forms.BindingSource();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlRozrachunekMA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrachMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWalRDekretyMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozlGridMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozrMA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyMA)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataObPodWN)).BeginInit();
            this.pnlWalutaWN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuWNRozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursWNTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWN)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataObPodMA)).BeginInit();
            this.pnlWalutaMA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuMARozl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursMATran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMA)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid3)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid4)).BeginInit();
            this.pnlRozrachunekWN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrachWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWalRDekretyWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozlGridWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozrWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyWN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBilans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsBilans)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDekretDokNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPozycja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraNumericEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWalutyMA)).BeginInit();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(494, 178);
            this.panel6.Margin = new System.Windows.Forms.Padding(2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(487, 61);
            this.panel6.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(824, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(905, 7);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btnWaluta);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgBilans);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(989, 699);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(989, 699);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // btnWaluta
            // 
            this.btnWaluta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWaluta.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnWaluta.Location = new System.Drawing.Point(285, 504);
            this.btnWaluta.Name = "btnWaluta";
            this.btnWaluta.Size = new System.Drawing.Size(75, 20);
            this.btnWaluta.TabIndex = 1;
            this.btnWaluta.TabStop = false;
            this.btnWaluta.Text = "F9 - Waluta";
            this.btnWaluta.UseVisualStyleBackColor = true;
            this.btnWaluta.Click += new System.EventHandler(this.btnWaluta_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pnlRozrachunekMA, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel8, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlRozrachunekWN, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 89);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(989, 504);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlRozrachunekMA
            // 
            this.pnlRozrachunekMA.Controls.Add(this.pskNrParyMA);
            this.pnlRozrachunekMA.Controls.Add(this.cmbRozrachMA);
            this.pnlRozrachunekMA.Controls.Add(this.btnWplatyMA);
            this.pnlRozrachunekMA.Controls.Add(this.pskKursGridMA);
            this.pnlRozrachunekMA.Controls.Add(this.cmbWalRDekretyMA);
            this.pnlRozrachunekMA.Controls.Add(this.dgRozrMA);
            this.pnlRozrachunekMA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozrachunekMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pnlRozrachunekMA.Location = new System.Drawing.Point(498, 275);
            this.pnlRozrachunekMA.Name = "pnlRozrachunekMA";
            this.pnlRozrachunekMA.Size = new System.Drawing.Size(487, 114);
            this.pnlRozrachunekMA.TabIndex = 3;
            this.pnlRozrachunekMA.TabStop = false;
            this.pnlRozrachunekMA.Text = "Rozrachunek";
            this.pnlRozrachunekMA.Visible = false;
            // 
            // pskNrParyMA
            // 
            this.pskNrParyMA._MaskaInfra = false;
            this.pskNrParyMA._NazwaPola = "Treść";
            this.pskNrParyMA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pskNrParyMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskNrParyMA.CzlonPo = "";
            this.pskNrParyMA.CzlonPrzed = "";
            this.pskNrParyMA.EditMask = null;
            this.pskNrParyMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskNrParyMA.KlasaDziedzinowa = null;
            this.pskNrParyMA.Location = new System.Drawing.Point(303, 73);
            this.pskNrParyMA.MaxLength = 40;
            this.pskNrParyMA.Name = "pskNrParyMA";
            this.pskNrParyMA.NullText = null;
            this.pskNrParyMA.PlikDLL = null;
            this.pskNrParyMA.PokazujBledy = false;
            this.pskNrParyMA.PokazujOpis = false;
            this.pskNrParyMA.Size = new System.Drawing.Size(97, 20);
            this.pskNrParyMA.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskNrParyMA.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskNrParyMA.TabIndex = 15;
            this.pskNrParyMA.TylkoPoprawne = false;
            this.pskNrParyMA.Visible = false;
            this.pskNrParyMA.Wartosc = null;
            this.pskNrParyMA.Wymagane = false;
            this.pskNrParyMA.OnSzukajClick += new Infra.Formy.Szukaj(this.pskNrParyMA_OnSzukajClick);
            this.pskNrParyMA.Enter += new System.EventHandler(this.dgRozrMA_Enter);
            // 
            // cmbRozrachMA
            // 
            this.cmbRozrachMA._NazwaPola = "";
            this.cmbRozrachMA._PierwszaWartosc = -1;
            this.cmbRozrachMA._Wymagane = false;
            this.cmbRozrachMA.AddItemSeparator = ';';
            this.cmbRozrachMA.AutoCompletion = true;
            this.cmbRozrachMA.AutoDropDown = true;
            this.cmbRozrachMA.BtnSzukajVisible = true;
            this.cmbRozrachMA.Caption = "";
            this.cmbRozrachMA.CaptionHeight = 17;
            this.cmbRozrachMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRozrachMA.ColumnCaptionHeight = 17;
            this.cmbRozrachMA.ColumnFooterHeight = 17;
            this.cmbRozrachMA.ContentHeight = 15;
            this.cmbRozrachMA.DataSource = this.bdsRozrachTran;
            this.cmbRozrachMA.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRozrachMA.DisplayMember = "SyRozrachTran";
            this.cmbRozrachMA.DropDownWidth = 300;
            this.cmbRozrachMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRozrachMA.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRozrachMA.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrachMA.EditorHeight = 15;
            this.cmbRozrachMA.ExtendRightColumn = true;
            this.cmbRozrachMA.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRozrachMA.Images"))));
            this.cmbRozrachMA.ItemHeight = 15;
            this.cmbRozrachMA.KolumnaOpisu = null;
            this.cmbRozrachMA.KontrolkaOpisu = null;
            this.cmbRozrachMA.LimitToList = true;
            this.cmbRozrachMA.Location = new System.Drawing.Point(164, 67);
            this.cmbRozrachMA.MatchEntryTimeout = ((long)(2000));
            this.cmbRozrachMA.MaxDropDownItems = ((short)(5));
            this.cmbRozrachMA.MaxLength = 32767;
            this.cmbRozrachMA.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRozrachMA.Name = "cmbRozrachMA";
            this.cmbRozrachMA.NullText = null;
            this.cmbRozrachMA.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRozrachMA.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrachMA.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRozrachMA.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRozrachMA.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRozrachMA.Size = new System.Drawing.Size(121, 21);
            this.cmbRozrachMA.TabIndex = 14;
            this.cmbRozrachMA.ValueMember = "SyRozrachTran";
            this.cmbRozrachMA.Visible = false;
            this.cmbRozrachMA.BtnSzukajClick += new System.EventHandler(this.cmbRozrach_BtnSzukajClick);
            this.cmbRozrachMA.Enter += new System.EventHandler(this.dgRozrMA_Enter);
            this.cmbRozrachMA.PropBag = resources.GetString("cmbRozrachMA.PropBag");
            // 
            // bdsRozrachTran
            // 
            this.bdsRozrachTran.DataMember = "FKRozrachTran";
            this.bdsRozrachTran.DataSource = this.dsDekrety;
            // 
            // dsDekrety
            // 
            this.dsDekrety.DataSetName = "DSDekrety";
            this.dsDekrety.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnWplatyMA
            // 
            this.btnWplatyMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnWplatyMA.Location = new System.Drawing.Point(109, -1);
            this.btnWplatyMA.Name = "btnWplatyMA";
            this.btnWplatyMA.Size = new System.Drawing.Size(75, 18);
            this.btnWplatyMA.TabIndex = 0;
            this.btnWplatyMA.TabStop = false;
            this.btnWplatyMA.Text = "Wybierz";
            this.btnWplatyMA.UseVisualStyleBackColor = true;
            this.btnWplatyMA.Click += new System.EventHandler(this.btnWplatyMA_Click);
            // 
            // pskKursGridMA
            // 
            this.pskKursGridMA._MaskaInfra = false;
            this.pskKursGridMA._NazwaPola = "Treść";
            this.pskKursGridMA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pskKursGridMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskKursGridMA.CzlonPo = "";
            this.pskKursGridMA.CzlonPrzed = "";
            this.pskKursGridMA.EditMask = null;
            this.pskKursGridMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskKursGridMA.KlasaDziedzinowa = null;
            this.pskKursGridMA.Location = new System.Drawing.Point(143, 41);
            this.pskKursGridMA.MaxLength = 40;
            this.pskKursGridMA.Name = "pskKursGridMA";
            this.pskKursGridMA.NullText = null;
            this.pskKursGridMA.PlikDLL = null;
            this.pskKursGridMA.PokazujBledy = false;
            this.pskKursGridMA.PokazujOpis = false;
            this.pskKursGridMA.Size = new System.Drawing.Size(96, 20);
            this.pskKursGridMA.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskKursGridMA.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskKursGridMA.TabIndex = 12;
            this.pskKursGridMA.TylkoPoprawne = false;
            this.pskKursGridMA.Visible = false;
            this.pskKursGridMA.Wartosc = null;
            this.pskKursGridMA.Wymagane = false;
            this.pskKursGridMA.OnSzukajClick += new Infra.Formy.Szukaj(this.pskKursGridMA_OnSzukajClick);
            this.pskKursGridMA.Enter += new System.EventHandler(this.dgRozrMA_Enter);
            // 
            // cmbWalRDekretyMA
            // 
            this.cmbWalRDekretyMA._NazwaPola = "WN: Symbol waluty transakcyjnej";
            this.cmbWalRDekretyMA._PierwszaWartosc = -1;
            this.cmbWalRDekretyMA._Wymagane = true;
            this.cmbWalRDekretyMA._WyrozniajBledyKolorem = true;
            this.cmbWalRDekretyMA._WyswietlajBledy = false;
            this.cmbWalRDekretyMA.AddItemSeparator = ';';
            this.cmbWalRDekretyMA.AutoCompletion = true;
            this.cmbWalRDekretyMA.AutoDropDown = true;
            this.cmbWalRDekretyMA.Caption = "";
            this.cmbWalRDekretyMA.CaptionHeight = 17;
            this.cmbWalRDekretyMA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbWalRDekretyMA.ColumnCaptionHeight = 17;
            this.cmbWalRDekretyMA.ColumnFooterHeight = 17;
            this.cmbWalRDekretyMA.ColumnWidth = 100;
            this.cmbWalRDekretyMA.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWalRDekretyMA.ContentHeight = 15;
            this.cmbWalRDekretyMA.DataSource = this.bdsWykazWalutRozlGridMA;
            this.cmbWalRDekretyMA.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWalRDekretyMA.DisplayMember = "SyWaluty";
            this.cmbWalRDekretyMA.DropDownWidth = 250;
            this.cmbWalRDekretyMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWalRDekretyMA.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWalRDekretyMA.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWalRDekretyMA.EditorHeight = 15;
            this.cmbWalRDekretyMA.ExtendRightColumn = true;
            this.cmbWalRDekretyMA.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWalRDekretyMA.Images"))));
            this.cmbWalRDekretyMA.ItemHeight = 15;
            this.cmbWalRDekretyMA.KolumnaOpisu = null;
            this.cmbWalRDekretyMA.KontrolkaOpisu = null;
            this.cmbWalRDekretyMA.LimitToList = true;
            this.cmbWalRDekretyMA.Location = new System.Drawing.Point(200, 41);
            this.cmbWalRDekretyMA.MatchEntryTimeout = ((long)(2000));
            this.cmbWalRDekretyMA.MaxDropDownItems = ((short)(20));
            this.cmbWalRDekretyMA.MaxLength = 32767;
            this.cmbWalRDekretyMA.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWalRDekretyMA.Name = "cmbWalRDekretyMA";
            this.cmbWalRDekretyMA.NullText = null;
            this.cmbWalRDekretyMA.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWalRDekretyMA.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWalRDekretyMA.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWalRDekretyMA.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWalRDekretyMA.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWalRDekretyMA.Size = new System.Drawing.Size(85, 21);
            this.cmbWalRDekretyMA.SuperBack = true;
            this.cmbWalRDekretyMA.TabIndex = 11;
            this.cmbWalRDekretyMA.ValueMember = "SyWaluty";
            this.cmbWalRDekretyMA.Visible = false;
            this.cmbWalRDekretyMA.Enter += new System.EventHandler(this.dgRozrMA_Enter);
            this.cmbWalRDekretyMA.PropBag = resources.GetString("cmbWalRDekretyMA.PropBag");
            // 
            // bdsWykazWalutRozlGridMA
            // 
            this.bdsWykazWalutRozlGridMA.DataMember = "XWykazWalut";
            this.bdsWykazWalutRozlGridMA.DataSource = this.dsDekrety;
            // 
            // dgRozrMA
            // 
            this.dgRozrMA._EdycjaPoWejsciu = true;
            this.dgRozrMA._TabTylkoPoEdytowalnych = true;
            this.dgRozrMA.AllowEditing = true;
            this.dgRozrMA.AutoSearchDelay = 5D;
            this.dgRozrMA.AutoSetFocus = false;
            this.dgRozrMA.ColumnInfo = resources.GetString("dgRozrMA.ColumnInfo");
            this.dgRozrMA.DataSource = this.bdsRDekretyMA;
            this.dgRozrMA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRozrMA.FiltrIgnorujKolumne = null;
            this.dgRozrMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRozrMA.Location = new System.Drawing.Point(3, 16);
            this.dgRozrMA.Name = "dgRozrMA";
            this.dgRozrMA.OriginalFilter = "";
            this.dgRozrMA.Rows.Count = 2;
            this.dgRozrMA.Rows.DefaultSize = 17;
            this.dgRozrMA.Rows.Fixed = 2;
            this.dgRozrMA.Size = new System.Drawing.Size(481, 95);
            this.dgRozrMA.StyleInfo = resources.GetString("dgRozrMA.StyleInfo");
            this.dgRozrMA.TabIndex = 1;
            this.dgRozrMA.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dgRozrWNMA_AfterRowColChange);
            this.dgRozrMA.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWN_BeforeEdit);
            this.dgRozrMA.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWNMA_AfterEdit);
            this.dgRozrMA.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWN_BeforeAddRow);
            this.dgRozrMA.Enter += new System.EventHandler(this.dgRozrMA_Enter);
            // 
            // bdsRDekretyMA
            // 
            this.bdsRDekretyMA.DataMember = "FKRDekrety";
            this.bdsRDekretyMA.DataSource = this.dsDekrety;
            this.bdsRDekretyMA.Filter = "";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(487, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "WN (debet)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(498, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(487, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "MA (credit)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbRKWN);
            this.panel3.Controls.Add(this.lblCmbRKWN);
            this.panel3.Controls.Add(this.dtpDataObPodWN);
            this.panel3.Controls.Add(this.lblDtpDataObPodWN);
            this.panel3.Controls.Add(this.cmbPodatekWN);
            this.panel3.Controls.Add(this.lblCmbPodatekWN);
            this.panel3.Controls.Add(this.pnlWalutaWN);
            this.panel3.Controls.Add(this.lblWartoscWN);
            this.panel3.Controls.Add(this.lblAnalitykaKoncowaWN);
            this.panel3.Controls.Add(this.lblSyntetykaWN);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.nudWartoscWN);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.txtKontoWN);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 23);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(489, 246);
            this.panel3.TabIndex = 1;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // cmbRKWN
            // 
            this.cmbRKWN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRKWN.Enabled = false;
            this.cmbRKWN.FormattingEnabled = true;
            this.cmbRKWN.Items.AddRange(new object[] {
            "-",
            "Zrealizowana (wal-wal)",
            "Bilansowa (wal-wal)",
            "Rozliczenie (wal-PLN)"});
            this.cmbRKWN.Location = new System.Drawing.Point(305, 107);
            this.cmbRKWN.Name = "cmbRKWN";
            this.cmbRKWN.Size = new System.Drawing.Size(163, 21);
            this.cmbRKWN.TabIndex = 13;
            this.cmbRKWN.Visible = false;
            this.cmbRKWN.SelectedIndexChanged += new System.EventHandler(this.cmbRKWN_SelectedIndexChanged);
            this.cmbRKWN.Enter += new System.EventHandler(this.cmbRKWN_Enter);
            // 
            // lblCmbRKWN
            // 
            this.lblCmbRKWN.AutoSize = true;
            this.lblCmbRKWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCmbRKWN.Location = new System.Drawing.Point(302, 91);
            this.lblCmbRKWN.Name = "lblCmbRKWN";
            this.lblCmbRKWN.Size = new System.Drawing.Size(104, 13);
            this.lblCmbRKWN.TabIndex = 12;
            this.lblCmbRKWN.Text = "Różnica kursowa";
            this.lblCmbRKWN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCmbRKWN.Visible = false;
            // 
            // dtpDataObPodWN
            // 
            this.dtpDataObPodWN._NazwaPola = "WN: Data obowiązku podat";
            this.dtpDataObPodWN._Wymagane = false;
            this.dtpDataObPodWN.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpDataObPodWN.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpDataObPodWN.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataObPodWN.EmptyAsNull = true;
            this.dtpDataObPodWN.Enabled = false;
            this.dtpDataObPodWN.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataObPodWN.Location = new System.Drawing.Point(154, 107);
            this.dtpDataObPodWN.Name = "dtpDataObPodWN";
            this.dtpDataObPodWN.Size = new System.Drawing.Size(135, 20);
            this.dtpDataObPodWN.TabIndex = 11;
            this.dtpDataObPodWN.Tag = null;
            this.dtpDataObPodWN.ValueNullable = null;
            this.dtpDataObPodWN.Visible = false;
            this.dtpDataObPodWN.EnabledChanged += new System.EventHandler(this.dtpDataObPodWN_EnabledChanged);
            this.dtpDataObPodWN.VisibleChanged += new System.EventHandler(this.dtpDataObPodWN_VisibleChanged);
            // 
            // lblDtpDataObPodWN
            // 
            this.lblDtpDataObPodWN.AutoSize = true;
            this.lblDtpDataObPodWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDtpDataObPodWN.Location = new System.Drawing.Point(151, 91);
            this.lblDtpDataObPodWN.Name = "lblDtpDataObPodWN";
            this.lblDtpDataObPodWN.Size = new System.Drawing.Size(138, 13);
            this.lblDtpDataObPodWN.TabIndex = 10;
            this.lblDtpDataObPodWN.Text = "Data obowiązku podat.";
            this.lblDtpDataObPodWN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDtpDataObPodWN.Visible = false;
            // 
            // cmbPodatekWN
            // 
            this.cmbPodatekWN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPodatekWN.Enabled = false;
            this.cmbPodatekWN.FormattingEnabled = true;
            this.cmbPodatekWN.Items.AddRange(new object[] {
            "Podatkowe",
            "Niepodatkowe",
            "Przejściowe",
            "Zmienne"});
            this.cmbPodatekWN.Location = new System.Drawing.Point(6, 107);
            this.cmbPodatekWN.Name = "cmbPodatekWN";
            this.cmbPodatekWN.Size = new System.Drawing.Size(131, 21);
            this.cmbPodatekWN.TabIndex = 9;
            this.cmbPodatekWN.Visible = false;
            this.cmbPodatekWN.SelectedIndexChanged += new System.EventHandler(this.cmbPodatekWN_SelectedIndexChanged);
            // 
            // lblCmbPodatekWN
            // 
            this.lblCmbPodatekWN.AutoSize = true;
            this.lblCmbPodatekWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCmbPodatekWN.Location = new System.Drawing.Point(3, 91);
            this.lblCmbPodatekWN.Name = "lblCmbPodatekWN";
            this.lblCmbPodatekWN.Size = new System.Drawing.Size(54, 13);
            this.lblCmbPodatekWN.TabIndex = 8;
            this.lblCmbPodatekWN.Text = "Podatek";
            this.lblCmbPodatekWN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCmbPodatekWN.Visible = false;
            // 
            // pnlWalutaWN
            // 
            this.pnlWalutaWN.Controls.Add(this.txtNazwaBankuRozlWN);
            this.pnlWalutaWN.Controls.Add(this.lblTxtNazwaBankuRozlWN);
            this.pnlWalutaWN.Controls.Add(this.txtNazwaBankuTranWN);
            this.pnlWalutaWN.Controls.Add(this.label3);
            this.pnlWalutaWN.Controls.Add(this.btnClearRozlWN);
            this.pnlWalutaWN.Controls.Add(this.txtTabRozlWN);
            this.pnlWalutaWN.Controls.Add(this.lblTxtTabRozlWN);
            this.pnlWalutaWN.Controls.Add(this.txtBankRozlWN);
            this.pnlWalutaWN.Controls.Add(this.lblTxtBankRozlWN);
            this.pnlWalutaWN.Controls.Add(this.btnClearTranWN);
            this.pnlWalutaWN.Controls.Add(this.txtTabTranWN);
            this.pnlWalutaWN.Controls.Add(this.label47);
            this.pnlWalutaWN.Controls.Add(this.txtBankTranWN);
            this.pnlWalutaWN.Controls.Add(this.label46);
            this.pnlWalutaWN.Controls.Add(this.label33);
            this.pnlWalutaWN.Controls.Add(this.btnKursWNRozlHelp);
            this.pnlWalutaWN.Controls.Add(this.cmbSyWalutyWNTran);
            this.pnlWalutaWN.Controls.Add(this.btnKursWNTranHelp);
            this.pnlWalutaWN.Controls.Add(this.label27);
            this.pnlWalutaWN.Controls.Add(this.nudWartoscPLNWNRozl);
            this.pnlWalutaWN.Controls.Add(this.label28);
            this.pnlWalutaWN.Controls.Add(this.nudWartoscWNRozl);
            this.pnlWalutaWN.Controls.Add(this.label29);
            this.pnlWalutaWN.Controls.Add(this.nudKursWNRozl);
            this.pnlWalutaWN.Controls.Add(this.cmbSyWalutyWNRozl);
            this.pnlWalutaWN.Controls.Add(this.label34);
            this.pnlWalutaWN.Controls.Add(this.label30);
            this.pnlWalutaWN.Controls.Add(this.label31);
            this.pnlWalutaWN.Controls.Add(this.nudWartoscPLNWNTran);
            this.pnlWalutaWN.Controls.Add(this.dtpDataKursuWNTran);
            this.pnlWalutaWN.Controls.Add(this.nudWartoscWNTran);
            this.pnlWalutaWN.Controls.Add(this.dtpDataKursuWNRozl);
            this.pnlWalutaWN.Controls.Add(this.nudKursWNTran);
            this.pnlWalutaWN.Controls.Add(this.label32);
            this.pnlWalutaWN.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWalutaWN.Location = new System.Drawing.Point(0, 136);
            this.pnlWalutaWN.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWalutaWN.Name = "pnlWalutaWN";
            this.pnlWalutaWN.Size = new System.Drawing.Size(489, 110);
            this.pnlWalutaWN.TabIndex = 14;
            this.pnlWalutaWN.Visible = false;
            this.pnlWalutaWN.VisibleChanged += new System.EventHandler(this.pnlWalutaWN_VisibleChanged);
            // 
            // txtNazwaBankuRozlWN
            // 
            this.txtNazwaBankuRozlWN.Location = new System.Drawing.Point(186, 85);
            this.txtNazwaBankuRozlWN.Name = "txtNazwaBankuRozlWN";
            this.txtNazwaBankuRozlWN.Size = new System.Drawing.Size(132, 20);
            this.txtNazwaBankuRozlWN.TabIndex = 24;
            // 
            // lblTxtNazwaBankuRozlWN
            // 
            this.lblTxtNazwaBankuRozlWN.AutoSize = true;
            this.lblTxtNazwaBankuRozlWN.Location = new System.Drawing.Point(143, 88);
            this.lblTxtNazwaBankuRozlWN.Name = "lblTxtNazwaBankuRozlWN";
            this.lblTxtNazwaBankuRozlWN.Size = new System.Drawing.Size(40, 13);
            this.lblTxtNazwaBankuRozlWN.TabIndex = 23;
            this.lblTxtNazwaBankuRozlWN.Text = "Nazwa";
            // 
            // txtNazwaBankuTranWN
            // 
            this.txtNazwaBankuTranWN.Location = new System.Drawing.Point(186, 42);
            this.txtNazwaBankuTranWN.Name = "txtNazwaBankuTranWN";
            this.txtNazwaBankuTranWN.Size = new System.Drawing.Size(132, 20);
            this.txtNazwaBankuTranWN.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(143, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Nazwa";
            // 
            // btnClearRozlWN
            // 
            this.btnClearRozlWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClearRozlWN.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnClearRozlWN.Location = new System.Drawing.Point(457, 85);
            this.btnClearRozlWN.Name = "btnClearRozlWN";
            this.btnClearRozlWN.Size = new System.Drawing.Size(25, 20);
            this.btnClearRozlWN.TabIndex = 27;
            this.btnClearRozlWN.TabStop = false;
            this.btnClearRozlWN.UseVisualStyleBackColor = true;
            this.btnClearRozlWN.Click += new System.EventHandler(this.btnClearRozl_Click);
            // 
            // txtTabRozlWN
            // 
            this.txtTabRozlWN.Location = new System.Drawing.Point(414, 85);
            this.txtTabRozlWN.Name = "txtTabRozlWN";
            this.txtTabRozlWN.ReadOnly = true;
            this.txtTabRozlWN.Size = new System.Drawing.Size(42, 20);
            this.txtTabRozlWN.TabIndex = 26;
            this.txtTabRozlWN.TabStop = false;
            // 
            // lblTxtTabRozlWN
            // 
            this.lblTxtTabRozlWN.AutoSize = true;
            this.lblTxtTabRozlWN.Location = new System.Drawing.Point(324, 88);
            this.lblTxtTabRozlWN.Name = "lblTxtTabRozlWN";
            this.lblTxtTabRozlWN.Size = new System.Drawing.Size(77, 13);
            this.lblTxtTabRozlWN.TabIndex = 25;
            this.lblTxtTabRozlWN.Text = "Tabela kursów";
            // 
            // txtBankRozlWN
            // 
            this.txtBankRozlWN.Location = new System.Drawing.Point(52, 85);
            this.txtBankRozlWN.Name = "txtBankRozlWN";
            this.txtBankRozlWN.ReadOnly = true;
            this.txtBankRozlWN.Size = new System.Drawing.Size(85, 20);
            this.txtBankRozlWN.TabIndex = 22;
            this.txtBankRozlWN.TabStop = false;
            // 
            // lblTxtBankRozlWN
            // 
            this.lblTxtBankRozlWN.AutoSize = true;
            this.lblTxtBankRozlWN.Location = new System.Drawing.Point(14, 88);
            this.lblTxtBankRozlWN.Name = "lblTxtBankRozlWN";
            this.lblTxtBankRozlWN.Size = new System.Drawing.Size(32, 13);
            this.lblTxtBankRozlWN.TabIndex = 21;
            this.lblTxtBankRozlWN.Text = "Bank";
            // 
            // btnClearTranWN
            // 
            this.btnClearTranWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClearTranWN.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnClearTranWN.Location = new System.Drawing.Point(457, 42);
            this.btnClearTranWN.Name = "btnClearTranWN";
            this.btnClearTranWN.Size = new System.Drawing.Size(25, 20);
            this.btnClearTranWN.TabIndex = 13;
            this.btnClearTranWN.TabStop = false;
            this.btnClearTranWN.UseVisualStyleBackColor = true;
            this.btnClearTranWN.Click += new System.EventHandler(this.btnClearTran_Click);
            // 
            // txtTabTranWN
            // 
            this.txtTabTranWN.Location = new System.Drawing.Point(414, 42);
            this.txtTabTranWN.Name = "txtTabTranWN";
            this.txtTabTranWN.ReadOnly = true;
            this.txtTabTranWN.Size = new System.Drawing.Size(42, 20);
            this.txtTabTranWN.TabIndex = 12;
            this.txtTabTranWN.TabStop = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(324, 45);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(77, 13);
            this.label47.TabIndex = 11;
            this.label47.Text = "Tabela kursów";
            // 
            // txtBankTranWN
            // 
            this.txtBankTranWN.Location = new System.Drawing.Point(52, 42);
            this.txtBankTranWN.Name = "txtBankTranWN";
            this.txtBankTranWN.ReadOnly = true;
            this.txtBankTranWN.Size = new System.Drawing.Size(85, 20);
            this.txtBankTranWN.TabIndex = 8;
            this.txtBankTranWN.TabStop = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 45);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(32, 13);
            this.label46.TabIndex = 7;
            this.label46.Text = "Bank";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label33.Location = new System.Drawing.Point(411, 3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(71, 13);
            this.label33.TabIndex = 11;
            this.label33.Text = "Wartość PLN";
            // 
            // btnKursWNRozlHelp
            // 
            this.btnKursWNRozlHelp.Enabled = false;
            this.btnKursWNRozlHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursWNRozlHelp.Location = new System.Drawing.Point(318, 64);
            this.btnKursWNRozlHelp.Name = "btnKursWNRozlHelp";
            this.btnKursWNRozlHelp.Size = new System.Drawing.Size(25, 20);
            this.btnKursWNRozlHelp.TabIndex = 18;
            this.btnKursWNRozlHelp.TabStop = false;
            this.btnKursWNRozlHelp.Text = "F5";
            this.btnKursWNRozlHelp.UseVisualStyleBackColor = true;
            this.btnKursWNRozlHelp.Click += new System.EventHandler(this.btnKursWNRozlHelp_Click);
            // 
            // cmbSyWalutyWNTran
            // 
            this.cmbSyWalutyWNTran._NazwaPola = "WN: Symbol waluty transakcyjnej";
            this.cmbSyWalutyWNTran._PierwszaWartosc = -1;
            this.cmbSyWalutyWNTran._Wymagane = true;
            this.cmbSyWalutyWNTran._WyrozniajBledyKolorem = true;
            this.cmbSyWalutyWNTran._WyswietlajBledy = false;
            this.cmbSyWalutyWNTran.AddItemSeparator = ';';
            this.cmbSyWalutyWNTran.AutoCompletion = true;
            this.cmbSyWalutyWNTran.AutoDropDown = true;
            this.cmbSyWalutyWNTran.BtnSzukajVisible = true;
            this.cmbSyWalutyWNTran.Caption = "";
            this.cmbSyWalutyWNTran.CaptionHeight = 17;
            this.cmbSyWalutyWNTran.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSyWalutyWNTran.ColumnCaptionHeight = 17;
            this.cmbSyWalutyWNTran.ColumnFooterHeight = 17;
            this.cmbSyWalutyWNTran.ContentHeight = 15;
            this.cmbSyWalutyWNTran.DataSource = this.bdsWykazWalutWNTran;
            this.cmbSyWalutyWNTran.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyWalutyWNTran.DisplayMember = "SyWaluty";
            this.cmbSyWalutyWNTran.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
            this.cmbSyWalutyWNTran.DropDownWidth = 250;
            this.cmbSyWalutyWNTran.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyWalutyWNTran.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyWalutyWNTran.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyWNTran.EditorHeight = 15;
            this.cmbSyWalutyWNTran.ExtendRightColumn = true;
            this.cmbSyWalutyWNTran.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyWNTran.Images"))));
            this.cmbSyWalutyWNTran.ItemHeight = 15;
            this.cmbSyWalutyWNTran.KolumnaOpisu = null;
            this.cmbSyWalutyWNTran.KontrolkaOpisu = null;
            this.cmbSyWalutyWNTran.LimitToList = true;
            this.cmbSyWalutyWNTran.Location = new System.Drawing.Point(52, 20);
            this.cmbSyWalutyWNTran.MatchEntryTimeout = ((long)(2000));
            this.cmbSyWalutyWNTran.MaxDropDownItems = ((short)(20));
            this.cmbSyWalutyWNTran.MaxLength = 32767;
            this.cmbSyWalutyWNTran.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyWalutyWNTran.Name = "cmbSyWalutyWNTran";
            this.cmbSyWalutyWNTran.NullText = null;
            this.cmbSyWalutyWNTran.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyWalutyWNTran.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyWNTran.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyWNTran.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyWalutyWNTran.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyWNTran.Size = new System.Drawing.Size(85, 21);
            this.cmbSyWalutyWNTran.SuperBack = true;
            this.cmbSyWalutyWNTran.TabIndex = 1;
            this.cmbSyWalutyWNTran.ValueMember = "SyWaluty";
            this.cmbSyWalutyWNTran.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyWNTran_BtnSzukajClick);
            this.cmbSyWalutyWNTran.TextChanged += new System.EventHandler(this.cmbSyWalutyWNTran_TextChanged);
            this.cmbSyWalutyWNTran.Enter += new System.EventHandler(this.cmbSyWalutyWNTran_Enter);
            this.cmbSyWalutyWNTran.PropBag = resources.GetString("cmbSyWalutyWNTran.PropBag");
            // 
            // bdsWykazWalutWNTran
            // 
            this.bdsWykazWalutWNTran.DataMember = "XWykazWalut";
            this.bdsWykazWalutWNTran.DataSource = this.dsDekrety;
            // 
            // btnKursWNTranHelp
            // 
            this.btnKursWNTranHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursWNTranHelp.Location = new System.Drawing.Point(318, 20);
            this.btnKursWNTranHelp.Name = "btnKursWNTranHelp";
            this.btnKursWNTranHelp.Size = new System.Drawing.Size(25, 20);
            this.btnKursWNTranHelp.TabIndex = 4;
            this.btnKursWNTranHelp.TabStop = false;
            this.btnKursWNTranHelp.Text = "F5";
            this.btnKursWNTranHelp.UseVisualStyleBackColor = true;
            this.btnKursWNTranHelp.Click += new System.EventHandler(this.btnKursWNTranHelp_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label27.Location = new System.Drawing.Point(7, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Waluta";
            // 
            // nudWartoscPLNWNRozl
            // 
            this.nudWartoscPLNWNRozl._KontrolujDlugosc = true;
            this.nudWartoscPLNWNRozl._NazwaPola = "WN: Wartość rozliczeniowa w PLN";
            this.nudWartoscPLNWNRozl._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLNWNRozl._WyrozniajBledyKolorem = true;
            this.nudWartoscPLNWNRozl._WyswietlajBledy = false;
            this.nudWartoscPLNWNRozl.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscPLNWNRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.nudWartoscPLNWNRozl.CustomFormat = "N2";
            this.nudWartoscPLNWNRozl.EmptyAsNull = false;
            this.nudWartoscPLNWNRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscPLNWNRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLNWNRozl.Location = new System.Drawing.Point(414, 64);
            this.nudWartoscPLNWNRozl.Name = "nudWartoscPLNWNRozl";
            this.nudWartoscPLNWNRozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscPLNWNRozl.ReadOnly = true;
            this.nudWartoscPLNWNRozl.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscPLNWNRozl.TabIndex = 20;
            this.nudWartoscPLNWNRozl.Tag = null;
            this.nudWartoscPLNWNRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLNWNRozl.ValueChanged += new System.EventHandler(this.nudWartoscPLNWNRozl_TextChanged);
            this.nudWartoscPLNWNRozl.Enter += new System.EventHandler(this.nudWartoscPLNWNRozl_Enter);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label28.Location = new System.Drawing.Point(11, 67);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(36, 13);
            this.label28.TabIndex = 14;
            this.label28.Text = "Rozl.";
            // 
            // nudWartoscWNRozl
            // 
            this.nudWartoscWNRozl._KontrolujDlugosc = true;
            this.nudWartoscWNRozl._NazwaPola = "WN: Wartość rozliczeniowa";
            this.nudWartoscWNRozl._PozwalajNaWartoscZerowa = false;
            this.nudWartoscWNRozl._WyrozniajBledyKolorem = true;
            this.nudWartoscWNRozl._WyswietlajBledy = false;
            this.nudWartoscWNRozl.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscWNRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.nudWartoscWNRozl.CustomFormat = "N2";
            this.nudWartoscWNRozl.EmptyAsNull = false;
            this.nudWartoscWNRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscWNRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscWNRozl.Location = new System.Drawing.Point(343, 64);
            this.nudWartoscWNRozl.Name = "nudWartoscWNRozl";
            this.nudWartoscWNRozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscWNRozl.ReadOnly = true;
            this.nudWartoscWNRozl.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscWNRozl.TabIndex = 19;
            this.nudWartoscWNRozl.Tag = null;
            this.nudWartoscWNRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscWNRozl.ValueChanged += new System.EventHandler(this.nudWartoscWNRozl_TextChanged);
            this.nudWartoscWNRozl.Enter += new System.EventHandler(this.nudWartoscWNRozl_Enter);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label29.Location = new System.Drawing.Point(11, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(37, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Tran.";
            // 
            // nudKursWNRozl
            // 
            this.nudKursWNRozl._NazwaPola = "WN: Kurs waluty rozliczeniowej";
            this.nudKursWNRozl._PozwalajNaWartoscZerowa = false;
            this.nudKursWNRozl._WyrozniajBledyKolorem = true;
            this.nudKursWNRozl._WyswietlajBledy = false;
            this.nudKursWNRozl.BackColor = System.Drawing.Color.Pink;
            this.nudKursWNRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.nudKursWNRozl.CustomFormat = "F4";
            this.nudKursWNRozl.EmptyAsNull = false;
            this.nudKursWNRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudKursWNRozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKursWNRozl.Location = new System.Drawing.Point(248, 64);
            this.nudKursWNRozl.Name = "nudKursWNRozl";
            this.nudKursWNRozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudKursWNRozl.ReadOnly = true;
            this.nudKursWNRozl.Size = new System.Drawing.Size(70, 20);
            this.nudKursWNRozl.TabIndex = 17;
            this.nudKursWNRozl.Tag = null;
            this.nudKursWNRozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKursWNRozl.ValueChanged += new System.EventHandler(this.nudKursWNRozl_TextChanged);
            this.nudKursWNRozl.Enter += new System.EventHandler(this.nudKursWNRozl_Enter);
            this.nudKursWNRozl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursWNRozl_KeyDown);
            // 
            // cmbSyWalutyWNRozl
            // 
            this.cmbSyWalutyWNRozl._NazwaPola = "WN: Symbol waluty rozliczeniowej";
            this.cmbSyWalutyWNRozl._PierwszaWartosc = -1;
            this.cmbSyWalutyWNRozl._Wymagane = true;
            this.cmbSyWalutyWNRozl._WyrozniajBledyKolorem = true;
            this.cmbSyWalutyWNRozl._WyswietlajBledy = false;
            this.cmbSyWalutyWNRozl.AddItemSeparator = ';';
            this.cmbSyWalutyWNRozl.AutoCompletion = true;
            this.cmbSyWalutyWNRozl.AutoDropDown = true;
            this.cmbSyWalutyWNRozl.BtnSzukajVisible = true;
            this.cmbSyWalutyWNRozl.Caption = "";
            this.cmbSyWalutyWNRozl.CaptionHeight = 17;
            this.cmbSyWalutyWNRozl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSyWalutyWNRozl.ColumnCaptionHeight = 17;
            this.cmbSyWalutyWNRozl.ColumnFooterHeight = 17;
            this.cmbSyWalutyWNRozl.ContentHeight = 15;
            this.cmbSyWalutyWNRozl.DataSource = this.bdsWykazWalutWNRozl;
            this.cmbSyWalutyWNRozl.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyWalutyWNRozl.DisplayMember = "SyWaluty";
            this.cmbSyWalutyWNRozl.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
            this.cmbSyWalutyWNRozl.DropDownWidth = 250;
            this.cmbSyWalutyWNRozl.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyWalutyWNRozl.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyWalutyWNRozl.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyWNRozl.EditorHeight = 15;
            this.cmbSyWalutyWNRozl.ExtendRightColumn = true;
            this.cmbSyWalutyWNRozl.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyWNRozl.Images"))));
            this.cmbSyWalutyWNRozl.ItemHeight = 15;
            this.cmbSyWalutyWNRozl.KolumnaOpisu = null;
            this.cmbSyWalutyWNRozl.KontrolkaOpisu = null;
            this.cmbSyWalutyWNRozl.LimitToList = true;
            this.cmbSyWalutyWNRozl.Location = new System.Drawing.Point(52, 64);
            this.cmbSyWalutyWNRozl.MatchEntryTimeout = ((long)(2000));
            this.cmbSyWalutyWNRozl.MaxDropDownItems = ((short)(20));
            this.cmbSyWalutyWNRozl.MaxLength = 32767;
            this.cmbSyWalutyWNRozl.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyWalutyWNRozl.Name = "cmbSyWalutyWNRozl";
            this.cmbSyWalutyWNRozl.NullText = null;
            this.cmbSyWalutyWNRozl.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyWalutyWNRozl.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyWNRozl.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyWNRozl.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyWalutyWNRozl.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyWNRozl.Size = new System.Drawing.Size(85, 21);
            this.cmbSyWalutyWNRozl.SuperBack = true;
            this.cmbSyWalutyWNRozl.TabIndex = 15;
            this.cmbSyWalutyWNRozl.ValueMember = "SyWaluty";
            this.cmbSyWalutyWNRozl.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyWNRozl_BtnSzukajClick);
            this.cmbSyWalutyWNRozl.TextChanged += new System.EventHandler(this.cmbSyWalutyWNRozl_TextChanged);
            this.cmbSyWalutyWNRozl.Enter += new System.EventHandler(this.cmbSyWalutyWNRozl_Enter);
            this.cmbSyWalutyWNRozl.PropBag = resources.GetString("cmbSyWalutyWNRozl.PropBag");
            // 
            // bdsWykazWalutWNRozl
            // 
            this.bdsWykazWalutWNRozl.DataMember = "XWykazWalut";
            this.bdsWykazWalutWNRozl.DataSource = this.dsDekrety;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label34.Location = new System.Drawing.Point(340, 3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(47, 13);
            this.label34.TabIndex = 8;
            this.label34.Text = "Wartość";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label30.Location = new System.Drawing.Point(49, 3);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "Symbol";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label31.Location = new System.Drawing.Point(135, 3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(59, 13);
            this.label31.TabIndex = 4;
            this.label31.Text = "Data kursu";
            // 
            // nudWartoscPLNWNTran
            // 
            this.nudWartoscPLNWNTran._KontrolujDlugosc = true;
            this.nudWartoscPLNWNTran._NazwaPola = "WN: Wartość transakcyjna w PLN";
            this.nudWartoscPLNWNTran._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLNWNTran._WyrozniajBledyKolorem = true;
            this.nudWartoscPLNWNTran._WyswietlajBledy = false;
            this.nudWartoscPLNWNTran.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscPLNWNTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage4")));
            this.nudWartoscPLNWNTran.CustomFormat = "N2";
            this.nudWartoscPLNWNTran.EmptyAsNull = false;
            this.nudWartoscPLNWNTran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscPLNWNTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLNWNTran.Location = new System.Drawing.Point(414, 20);
            this.nudWartoscPLNWNTran.Name = "nudWartoscPLNWNTran";
            this.nudWartoscPLNWNTran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscPLNWNTran.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscPLNWNTran.TabIndex = 6;
            this.nudWartoscPLNWNTran.Tag = null;
            this.nudWartoscPLNWNTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLNWNTran.ValueChanged += new System.EventHandler(this.nudWartoscPLNWNTran_TextChanged);
            this.nudWartoscPLNWNTran.Enter += new System.EventHandler(this.nudWartoscPLNWNTran_Enter);
            // 
            // dtpDataKursuWNTran
            // 
            this.dtpDataKursuWNTran._NazwaPola = "WN: Data kursu waluty transakcyjnej";
            this.dtpDataKursuWNTran._Wymagane = true;
            this.dtpDataKursuWNTran._WyrozniajBledyKolorem = true;
            this.dtpDataKursuWNTran._WyswietlajBledy = false;
            this.dtpDataKursuWNTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage5")));
            this.dtpDataKursuWNTran.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataKursuWNTran.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataKursuWNTran.EmptyAsNull = true;
            this.dtpDataKursuWNTran.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataKursuWNTran.Location = new System.Drawing.Point(138, 20);
            this.dtpDataKursuWNTran.Name = "dtpDataKursuWNTran";
            this.dtpDataKursuWNTran.Size = new System.Drawing.Size(110, 20);
            this.dtpDataKursuWNTran.TabIndex = 2;
            this.dtpDataKursuWNTran.Tag = null;
            this.dtpDataKursuWNTran.ValueNullable = null;
            this.dtpDataKursuWNTran.ValueChanged += new System.EventHandler(this.dtpDataKursuWNTran_ValueChanged);
            this.dtpDataKursuWNTran.Enter += new System.EventHandler(this.dtpDataKursuWNTran_Enter);
            // 
            // nudWartoscWNTran
            // 
            this.nudWartoscWNTran._KontrolujDlugosc = true;
            this.nudWartoscWNTran._NazwaPola = "WN: Wartość transakcyjna";
            this.nudWartoscWNTran._PozwalajNaWartoscZerowa = false;
            this.nudWartoscWNTran._WyrozniajBledyKolorem = true;
            this.nudWartoscWNTran._WyswietlajBledy = false;
            this.nudWartoscWNTran.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscWNTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage6")));
            this.nudWartoscWNTran.CustomFormat = "N2";
            this.nudWartoscWNTran.EmptyAsNull = false;
            this.nudWartoscWNTran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscWNTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscWNTran.Location = new System.Drawing.Point(343, 20);
            this.nudWartoscWNTran.Name = "nudWartoscWNTran";
            this.nudWartoscWNTran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscWNTran.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscWNTran.TabIndex = 5;
            this.nudWartoscWNTran.Tag = null;
            this.nudWartoscWNTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscWNTran.ValueChanged += new System.EventHandler(this.nudWartoscWNTran_TextChanged);
            this.nudWartoscWNTran.Enter += new System.EventHandler(this.nudWartoscWNTran_Enter);
            // 
            // dtpDataKursuWNRozl
            // 
            this.dtpDataKursuWNRozl._NazwaPola = "WN: Data kursu waluty rozliczeniowej";
            this.dtpDataKursuWNRozl._Wymagane = true;
            this.dtpDataKursuWNRozl._WyrozniajBledyKolorem = true;
            this.dtpDataKursuWNRozl._WyswietlajBledy = false;
            this.dtpDataKursuWNRozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage7")));
            this.dtpDataKursuWNRozl.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.dtpDataKursuWNRozl.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataKursuWNRozl.EmptyAsNull = true;
            this.dtpDataKursuWNRozl.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataKursuWNRozl.Location = new System.Drawing.Point(138, 64);
            this.dtpDataKursuWNRozl.Name = "dtpDataKursuWNRozl";
            this.dtpDataKursuWNRozl.ReadOnly = true;
            this.dtpDataKursuWNRozl.Size = new System.Drawing.Size(110, 20);
            this.dtpDataKursuWNRozl.TabIndex = 16;
            this.dtpDataKursuWNRozl.Tag = null;
            this.dtpDataKursuWNRozl.ValueNullable = null;
            this.dtpDataKursuWNRozl.ValueChanged += new System.EventHandler(this.dtpDataKursuWNRozl_ValueChanged);
            this.dtpDataKursuWNRozl.Enter += new System.EventHandler(this.dtpDataKursuWNRozl_Enter);
            // 
            // nudKursWNTran
            // 
            this.nudKursWNTran._NazwaPola = "WN: Kurs waluty transakcyjnej";
            this.nudKursWNTran._PozwalajNaWartoscZerowa = false;
            this.nudKursWNTran._WyrozniajBledyKolorem = true;
            this.nudKursWNTran._WyswietlajBledy = false;
            this.nudKursWNTran.BackColor = System.Drawing.Color.Pink;
            this.nudKursWNTran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage8")));
            this.nudKursWNTran.CustomFormat = "F4";
            this.nudKursWNTran.EmptyAsNull = false;
            this.nudKursWNTran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudKursWNTran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKursWNTran.Location = new System.Drawing.Point(248, 20);
            this.nudKursWNTran.Name = "nudKursWNTran";
            this.nudKursWNTran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudKursWNTran.Size = new System.Drawing.Size(70, 20);
            this.nudKursWNTran.TabIndex = 3;
            this.nudKursWNTran.Tag = null;
            this.nudKursWNTran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKursWNTran.ValueChanged += new System.EventHandler(this.nudKursWNTran_TextChanged);
            this.nudKursWNTran.Enter += new System.EventHandler(this.nudKursWNTran_Enter);
            this.nudKursWNTran.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursWNTran_KeyDown);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label32.Location = new System.Drawing.Point(245, 3);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(28, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Kurs";
            // 
            // lblWartoscWN
            // 
            this.lblWartoscWN.AutoSize = true;
            this.lblWartoscWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblWartoscWN.Location = new System.Drawing.Point(302, 10);
            this.lblWartoscWN.Name = "lblWartoscWN";
            this.lblWartoscWN.Size = new System.Drawing.Size(42, 13);
            this.lblWartoscWN.TabIndex = 2;
            this.lblWartoscWN.Text = "Kwota";
            this.lblWartoscWN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWartoscWN.Visible = false;
            // 
            // lblAnalitykaKoncowaWN
            // 
            this.lblAnalitykaKoncowaWN.AutoSize = true;
            this.lblAnalitykaKoncowaWN.Location = new System.Drawing.Point(115, 72);
            this.lblAnalitykaKoncowaWN.Name = "lblAnalitykaKoncowaWN";
            this.lblAnalitykaKoncowaWN.Size = new System.Drawing.Size(0, 13);
            this.lblAnalitykaKoncowaWN.TabIndex = 7;
            // 
            // lblSyntetykaWN
            // 
            this.lblSyntetykaWN.AutoSize = true;
            this.lblSyntetykaWN.Location = new System.Drawing.Point(72, 53);
            this.lblSyntetykaWN.Name = "lblSyntetykaWN";
            this.lblSyntetykaWN.Size = new System.Drawing.Size(0, 13);
            this.lblSyntetykaWN.TabIndex = 5;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Syntetyka:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Analityka końcowa:";
            // 
            // nudWartoscWN
            // 
            this.nudWartoscWN._KontrolujDlugosc = true;
            this.nudWartoscWN._NazwaPola = "WN: Kwota";
            this.nudWartoscWN._PozwalajNaWartoscZerowa = false;
            this.nudWartoscWN.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage9")));
            this.nudWartoscWN.CustomFormat = "N2";
            this.nudWartoscWN.EmptyAsNull = false;
            this.nudWartoscWN.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscWN.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscWN.Location = new System.Drawing.Point(305, 30);
            this.nudWartoscWN.MaxLength = 13;
            this.nudWartoscWN.Name = "nudWartoscWN";
            this.nudWartoscWN.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscWN.Size = new System.Drawing.Size(163, 20);
            this.nudWartoscWN.TabIndex = 3;
            this.nudWartoscWN.Tag = null;
            this.nudWartoscWN.Visible = false;
            this.nudWartoscWN.ValueChanged += new System.EventHandler(this.nudWartoscWN_ValueChanged);
            this.nudWartoscWN.VisibleChanged += new System.EventHandler(this.nudWartoscWN_VisibleChanged);
            this.nudWartoscWN.Enter += new System.EventHandler(this.nudWartoscWN_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(3, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Konto";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKontoWN
            // 
            this.txtKontoWN.AnalitykaKoncowa = "";
            this.txtKontoWN.AnalitykaKoncowaSymbol = null;
            this.txtKontoWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtKontoWN.Konto = "";
            this.txtKontoWN.KontrolkaAnalitykaKoncowa = this.lblAnalitykaKoncowaWN;
            this.txtKontoWN.KontrolkaSyntetyka = this.lblSyntetykaWN;
            this.txtKontoWN.Ksiegowalny = true;
            this.txtKontoWN.Location = new System.Drawing.Point(6, 30);
            this.txtKontoWN.Margin = new System.Windows.Forms.Padding(4);
            this.txtKontoWN.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtKontoWN.Name = "txtKontoWN";
            this.txtKontoWN.NazwaPola = "WN: Konto";
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaIndex = null;
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaSyAnal = null;
            this.txtKontoWN.OstatniBladBrakujacaAnalitykaSySlow = null;
            this.txtKontoWN.Size = new System.Drawing.Size(280, 20);
            this.txtKontoWN.Status = "";
            this.txtKontoWN.Syntetyka = "";
            this.txtKontoWN.SyntetykaSymbol = null;
            this.txtKontoWN.TabIndex = 1;
            this.txtKontoWN.TablicaKonwersji = "";
            this.txtKontoWN.Uprawnienia = null;
            this.txtKontoWN.Wymagane = false;
            this.txtKontoWN.WyswietlajNazwe = false;
            this.txtKontoWN.ZdarzenieTextChanged = false;
            this.txtKontoWN.TextChanged += new System.EventHandler(this.txtKontoWN_TextChanged);
            this.txtKontoWN.Enter += new System.EventHandler(this.txtKontoWN_Enter);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmbRKMA);
            this.panel4.Controls.Add(this.lblCmbRKMA);
            this.panel4.Controls.Add(this.dtpDataObPodMA);
            this.panel4.Controls.Add(this.lblDtpDataObPodMA);
            this.panel4.Controls.Add(this.cmbPodatekMA);
            this.panel4.Controls.Add(this.lblCmbPodatekMA);
            this.panel4.Controls.Add(this.pnlWalutaMA);
            this.panel4.Controls.Add(this.lblAnalitykaKoncowaMA);
            this.panel4.Controls.Add(this.lblSyntetykaMA);
            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.lblWartoscMA);
            this.panel4.Controls.Add(this.nudWartoscMA);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.txtKontoMA);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(497, 23);
            this.panel4.Margin = new System.Windows.Forms.Padding(2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(489, 246);
            this.panel4.TabIndex = 1;
            // 
            // cmbRKMA
            // 
            this.cmbRKMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRKMA.Enabled = false;
            this.cmbRKMA.FormattingEnabled = true;
            this.cmbRKMA.Items.AddRange(new object[] {
            "-",
            "Zrealizowana (wal-wal)",
            "Bilansowa (wal-wal)",
            "Rozliczenie (wal-PLN)"});
            this.cmbRKMA.Location = new System.Drawing.Point(305, 107);
            this.cmbRKMA.Name = "cmbRKMA";
            this.cmbRKMA.Size = new System.Drawing.Size(163, 21);
            this.cmbRKMA.TabIndex = 13;
            this.cmbRKMA.Visible = false;
            this.cmbRKMA.SelectedIndexChanged += new System.EventHandler(this.cmbRKMA_SelectedIndexChanged);
            this.cmbRKMA.Enter += new System.EventHandler(this.cmbRKMA_Enter);
            // 
            // lblCmbRKMA
            // 
            this.lblCmbRKMA.AutoSize = true;
            this.lblCmbRKMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCmbRKMA.Location = new System.Drawing.Point(302, 91);
            this.lblCmbRKMA.Name = "lblCmbRKMA";
            this.lblCmbRKMA.Size = new System.Drawing.Size(104, 13);
            this.lblCmbRKMA.TabIndex = 12;
            this.lblCmbRKMA.Text = "Różnica kursowa";
            this.lblCmbRKMA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCmbRKMA.Visible = false;
            // 
            // dtpDataObPodMA
            // 
            this.dtpDataObPodMA._NazwaPola = "MA: Data obowiązku podat";
            this.dtpDataObPodMA._Wymagane = false;
            this.dtpDataObPodMA.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage10")));
            this.dtpDataObPodMA.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.dtpDataObPodMA.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataObPodMA.EmptyAsNull = true;
            this.dtpDataObPodMA.Enabled = false;
            this.dtpDataObPodMA.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataObPodMA.Location = new System.Drawing.Point(154, 107);
            this.dtpDataObPodMA.Name = "dtpDataObPodMA";
            this.dtpDataObPodMA.Size = new System.Drawing.Size(135, 20);
            this.dtpDataObPodMA.TabIndex = 11;
            this.dtpDataObPodMA.Tag = null;
            this.dtpDataObPodMA.ValueNullable = null;
            this.dtpDataObPodMA.Visible = false;
            this.dtpDataObPodMA.EnabledChanged += new System.EventHandler(this.dtpDataObPodMA_EnabledChanged);
            this.dtpDataObPodMA.VisibleChanged += new System.EventHandler(this.dtpDataObPodMA_VisibleChanged);
            // 
            // lblDtpDataObPodMA
            // 
            this.lblDtpDataObPodMA.AutoSize = true;
            this.lblDtpDataObPodMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDtpDataObPodMA.Location = new System.Drawing.Point(151, 91);
            this.lblDtpDataObPodMA.Name = "lblDtpDataObPodMA";
            this.lblDtpDataObPodMA.Size = new System.Drawing.Size(138, 13);
            this.lblDtpDataObPodMA.TabIndex = 10;
            this.lblDtpDataObPodMA.Text = "Data obowiązku podat.";
            this.lblDtpDataObPodMA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDtpDataObPodMA.Visible = false;
            // 
            // cmbPodatekMA
            // 
            this.cmbPodatekMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPodatekMA.Enabled = false;
            this.cmbPodatekMA.FormattingEnabled = true;
            this.cmbPodatekMA.Items.AddRange(new object[] {
            "Podatkowe",
            "Niepodatkowe",
            "Przejściowe",
            "Zmienne"});
            this.cmbPodatekMA.Location = new System.Drawing.Point(6, 107);
            this.cmbPodatekMA.Name = "cmbPodatekMA";
            this.cmbPodatekMA.Size = new System.Drawing.Size(131, 21);
            this.cmbPodatekMA.TabIndex = 9;
            this.cmbPodatekMA.Visible = false;
            this.cmbPodatekMA.SelectedIndexChanged += new System.EventHandler(this.cmbPodatekMA_SelectedIndexChanged);
            // 
            // lblCmbPodatekMA
            // 
            this.lblCmbPodatekMA.AutoSize = true;
            this.lblCmbPodatekMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCmbPodatekMA.Location = new System.Drawing.Point(3, 91);
            this.lblCmbPodatekMA.Name = "lblCmbPodatekMA";
            this.lblCmbPodatekMA.Size = new System.Drawing.Size(54, 13);
            this.lblCmbPodatekMA.TabIndex = 8;
            this.lblCmbPodatekMA.Text = "Podatek";
            this.lblCmbPodatekMA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCmbPodatekMA.Visible = false;
            // 
            // pnlWalutaMA
            // 
            this.pnlWalutaMA.Controls.Add(this.txtNazwaBankuRozlMA);
            this.pnlWalutaMA.Controls.Add(this.lblTxtNazwaBankuRozlMA);
            this.pnlWalutaMA.Controls.Add(this.btnClearRozlMA);
            this.pnlWalutaMA.Controls.Add(this.txtTabRozlMA);
            this.pnlWalutaMA.Controls.Add(this.lblTxtTabRozlMA);
            this.pnlWalutaMA.Controls.Add(this.txtBankRozlMA);
            this.pnlWalutaMA.Controls.Add(this.lblTxtBankRozlMA);
            this.pnlWalutaMA.Controls.Add(this.txtNazwaBankuTranMA);
            this.pnlWalutaMA.Controls.Add(this.label5);
            this.pnlWalutaMA.Controls.Add(this.btnClearTranMA);
            this.pnlWalutaMA.Controls.Add(this.txtTabTranMA);
            this.pnlWalutaMA.Controls.Add(this.label6);
            this.pnlWalutaMA.Controls.Add(this.txtBankTranMA);
            this.pnlWalutaMA.Controls.Add(this.label8);
            this.pnlWalutaMA.Controls.Add(this.label35);
            this.pnlWalutaMA.Controls.Add(this.btnKursMARozlHelp);
            this.pnlWalutaMA.Controls.Add(this.cmbSyWalutyMATran);
            this.pnlWalutaMA.Controls.Add(this.btnKursMATranHelp);
            this.pnlWalutaMA.Controls.Add(this.label36);
            this.pnlWalutaMA.Controls.Add(this.nudWartoscPLNMARozl);
            this.pnlWalutaMA.Controls.Add(this.label37);
            this.pnlWalutaMA.Controls.Add(this.nudWartoscMARozl);
            this.pnlWalutaMA.Controls.Add(this.label38);
            this.pnlWalutaMA.Controls.Add(this.nudKursMARozl);
            this.pnlWalutaMA.Controls.Add(this.cmbSyWalutyMARozl);
            this.pnlWalutaMA.Controls.Add(this.label39);
            this.pnlWalutaMA.Controls.Add(this.label40);
            this.pnlWalutaMA.Controls.Add(this.label41);
            this.pnlWalutaMA.Controls.Add(this.nudWartoscPLNMATran);
            this.pnlWalutaMA.Controls.Add(this.dtpDataKursuMATran);
            this.pnlWalutaMA.Controls.Add(this.nudWartoscMATran);
            this.pnlWalutaMA.Controls.Add(this.dtpDataKursuMARozl);
            this.pnlWalutaMA.Controls.Add(this.nudKursMATran);
            this.pnlWalutaMA.Controls.Add(this.label42);
            this.pnlWalutaMA.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWalutaMA.Location = new System.Drawing.Point(0, 136);
            this.pnlWalutaMA.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWalutaMA.Name = "pnlWalutaMA";
            this.pnlWalutaMA.Size = new System.Drawing.Size(489, 110);
            this.pnlWalutaMA.TabIndex = 14;
            this.pnlWalutaMA.Visible = false;
            this.pnlWalutaMA.VisibleChanged += new System.EventHandler(this.pnlWalutaMA_VisibleChanged);
            // 
            // txtNazwaBankuRozlMA
            // 
            this.txtNazwaBankuRozlMA.Location = new System.Drawing.Point(186, 85);
            this.txtNazwaBankuRozlMA.Name = "txtNazwaBankuRozlMA";
            this.txtNazwaBankuRozlMA.Size = new System.Drawing.Size(132, 20);
            this.txtNazwaBankuRozlMA.TabIndex = 30;
            // 
            // lblTxtNazwaBankuRozlMA
            // 
            this.lblTxtNazwaBankuRozlMA.AutoSize = true;
            this.lblTxtNazwaBankuRozlMA.Location = new System.Drawing.Point(143, 88);
            this.lblTxtNazwaBankuRozlMA.Name = "lblTxtNazwaBankuRozlMA";
            this.lblTxtNazwaBankuRozlMA.Size = new System.Drawing.Size(40, 13);
            this.lblTxtNazwaBankuRozlMA.TabIndex = 29;
            this.lblTxtNazwaBankuRozlMA.Text = "Nazwa";
            // 
            // btnClearRozlMA
            // 
            this.btnClearRozlMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClearRozlMA.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnClearRozlMA.Location = new System.Drawing.Point(457, 85);
            this.btnClearRozlMA.Name = "btnClearRozlMA";
            this.btnClearRozlMA.Size = new System.Drawing.Size(25, 20);
            this.btnClearRozlMA.TabIndex = 33;
            this.btnClearRozlMA.TabStop = false;
            this.btnClearRozlMA.UseVisualStyleBackColor = true;
            this.btnClearRozlMA.Click += new System.EventHandler(this.btnClearRozlMA_Click);
            // 
            // txtTabRozlMA
            // 
            this.txtTabRozlMA.Location = new System.Drawing.Point(414, 85);
            this.txtTabRozlMA.Name = "txtTabRozlMA";
            this.txtTabRozlMA.ReadOnly = true;
            this.txtTabRozlMA.Size = new System.Drawing.Size(42, 20);
            this.txtTabRozlMA.TabIndex = 32;
            this.txtTabRozlMA.TabStop = false;
            // 
            // lblTxtTabRozlMA
            // 
            this.lblTxtTabRozlMA.AutoSize = true;
            this.lblTxtTabRozlMA.Location = new System.Drawing.Point(324, 88);
            this.lblTxtTabRozlMA.Name = "lblTxtTabRozlMA";
            this.lblTxtTabRozlMA.Size = new System.Drawing.Size(77, 13);
            this.lblTxtTabRozlMA.TabIndex = 31;
            this.lblTxtTabRozlMA.Text = "Tabela kursów";
            // 
            // txtBankRozlMA
            // 
            this.txtBankRozlMA.Location = new System.Drawing.Point(52, 85);
            this.txtBankRozlMA.Name = "txtBankRozlMA";
            this.txtBankRozlMA.ReadOnly = true;
            this.txtBankRozlMA.Size = new System.Drawing.Size(85, 20);
            this.txtBankRozlMA.TabIndex = 28;
            this.txtBankRozlMA.TabStop = false;
            // 
            // lblTxtBankRozlMA
            // 
            this.lblTxtBankRozlMA.AutoSize = true;
            this.lblTxtBankRozlMA.Location = new System.Drawing.Point(14, 88);
            this.lblTxtBankRozlMA.Name = "lblTxtBankRozlMA";
            this.lblTxtBankRozlMA.Size = new System.Drawing.Size(32, 13);
            this.lblTxtBankRozlMA.TabIndex = 27;
            this.lblTxtBankRozlMA.Text = "Bank";
            // 
            // txtNazwaBankuTranMA
            // 
            this.txtNazwaBankuTranMA.Location = new System.Drawing.Point(186, 42);
            this.txtNazwaBankuTranMA.Name = "txtNazwaBankuTranMA";
            this.txtNazwaBankuTranMA.Size = new System.Drawing.Size(132, 20);
            this.txtNazwaBankuTranMA.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(143, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Nazwa";
            // 
            // btnClearTranMA
            // 
            this.btnClearTranMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClearTranMA.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnClearTranMA.Location = new System.Drawing.Point(457, 42);
            this.btnClearTranMA.Name = "btnClearTranMA";
            this.btnClearTranMA.Size = new System.Drawing.Size(25, 20);
            this.btnClearTranMA.TabIndex = 19;
            this.btnClearTranMA.TabStop = false;
            this.btnClearTranMA.UseVisualStyleBackColor = true;
            this.btnClearTranMA.Click += new System.EventHandler(this.btnClearTranMA_Click);
            // 
            // txtTabTranMA
            // 
            this.txtTabTranMA.Location = new System.Drawing.Point(414, 42);
            this.txtTabTranMA.Name = "txtTabTranMA";
            this.txtTabTranMA.ReadOnly = true;
            this.txtTabTranMA.Size = new System.Drawing.Size(42, 20);
            this.txtTabTranMA.TabIndex = 18;
            this.txtTabTranMA.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(324, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Tabela kursów";
            // 
            // txtBankTranMA
            // 
            this.txtBankTranMA.Location = new System.Drawing.Point(52, 42);
            this.txtBankTranMA.Name = "txtBankTranMA";
            this.txtBankTranMA.ReadOnly = true;
            this.txtBankTranMA.Size = new System.Drawing.Size(85, 20);
            this.txtBankTranMA.TabIndex = 14;
            this.txtBankTranMA.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Bank";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label35.Location = new System.Drawing.Point(411, 3);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(71, 13);
            this.label35.TabIndex = 5;
            this.label35.Text = "Wartość PLN";
            // 
            // btnKursMARozlHelp
            // 
            this.btnKursMARozlHelp.Enabled = false;
            this.btnKursMARozlHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursMARozlHelp.Location = new System.Drawing.Point(318, 63);
            this.btnKursMARozlHelp.Name = "btnKursMARozlHelp";
            this.btnKursMARozlHelp.Size = new System.Drawing.Size(25, 20);
            this.btnKursMARozlHelp.TabIndex = 24;
            this.btnKursMARozlHelp.TabStop = false;
            this.btnKursMARozlHelp.Text = "F5";
            this.btnKursMARozlHelp.UseVisualStyleBackColor = true;
            this.btnKursMARozlHelp.Click += new System.EventHandler(this.btnKursMARozlHelp_Click);
            // 
            // cmbSyWalutyMATran
            // 
            this.cmbSyWalutyMATran._NazwaPola = "MA: Symbol waluty transakcyjnej";
            this.cmbSyWalutyMATran._PierwszaWartosc = -1;
            this.cmbSyWalutyMATran._Wymagane = true;
            this.cmbSyWalutyMATran._WyrozniajBledyKolorem = true;
            this.cmbSyWalutyMATran._WyswietlajBledy = false;
            this.cmbSyWalutyMATran.AddItemSeparator = ';';
            this.cmbSyWalutyMATran.AutoCompletion = true;
            this.cmbSyWalutyMATran.AutoDropDown = true;
            this.cmbSyWalutyMATran.BtnSzukajVisible = true;
            this.cmbSyWalutyMATran.Caption = "";
            this.cmbSyWalutyMATran.CaptionHeight = 17;
            this.cmbSyWalutyMATran.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSyWalutyMATran.ColumnCaptionHeight = 17;
            this.cmbSyWalutyMATran.ColumnFooterHeight = 17;
            this.cmbSyWalutyMATran.ContentHeight = 15;
            this.cmbSyWalutyMATran.DataSource = this.bdsWykazWalutMATran;
            this.cmbSyWalutyMATran.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyWalutyMATran.DisplayMember = "SyWaluty";
            this.cmbSyWalutyMATran.DropDownWidth = 250;
            this.cmbSyWalutyMATran.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyWalutyMATran.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyWalutyMATran.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyMATran.EditorHeight = 15;
            this.cmbSyWalutyMATran.ExtendRightColumn = true;
            this.cmbSyWalutyMATran.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyMATran.Images"))));
            this.cmbSyWalutyMATran.ItemHeight = 15;
            this.cmbSyWalutyMATran.KolumnaOpisu = null;
            this.cmbSyWalutyMATran.KontrolkaOpisu = null;
            this.cmbSyWalutyMATran.LimitToList = true;
            this.cmbSyWalutyMATran.Location = new System.Drawing.Point(52, 20);
            this.cmbSyWalutyMATran.MatchEntryTimeout = ((long)(2000));
            this.cmbSyWalutyMATran.MaxDropDownItems = ((short)(20));
            this.cmbSyWalutyMATran.MaxLength = 32767;
            this.cmbSyWalutyMATran.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyWalutyMATran.Name = "cmbSyWalutyMATran";
            this.cmbSyWalutyMATran.NullText = null;
            this.cmbSyWalutyMATran.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyWalutyMATran.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyMATran.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyMATran.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyWalutyMATran.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyMATran.Size = new System.Drawing.Size(85, 21);
            this.cmbSyWalutyMATran.SuperBack = true;
            this.cmbSyWalutyMATran.TabIndex = 7;
            this.cmbSyWalutyMATran.ValueMember = "SyWaluty";
            this.cmbSyWalutyMATran.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyMATran_BtnSzukajClick);
            this.cmbSyWalutyMATran.TextChanged += new System.EventHandler(this.cmbSyWalutyMATran_TextChanged);
            this.cmbSyWalutyMATran.Enter += new System.EventHandler(this.cmbSyWalutyMATran_Enter);
            this.cmbSyWalutyMATran.PropBag = resources.GetString("cmbSyWalutyMATran.PropBag");
            // 
            // bdsWykazWalutMATran
            // 
            this.bdsWykazWalutMATran.DataMember = "XWykazWalut";
            this.bdsWykazWalutMATran.DataSource = this.dsDekrety;
            // 
            // btnKursMATranHelp
            // 
            this.btnKursMATranHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKursMATranHelp.Location = new System.Drawing.Point(318, 20);
            this.btnKursMATranHelp.Name = "btnKursMATranHelp";
            this.btnKursMATranHelp.Size = new System.Drawing.Size(25, 20);
            this.btnKursMATranHelp.TabIndex = 10;
            this.btnKursMATranHelp.TabStop = false;
            this.btnKursMATranHelp.Text = "F5";
            this.btnKursMATranHelp.UseVisualStyleBackColor = true;
            this.btnKursMATranHelp.Click += new System.EventHandler(this.btnKursMATranHelp_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label36.Location = new System.Drawing.Point(7, 3);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(41, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "Waluta";
            // 
            // nudWartoscPLNMARozl
            // 
            this.nudWartoscPLNMARozl._KontrolujDlugosc = true;
            this.nudWartoscPLNMARozl._NazwaPola = "MA: Wartość rozliczeniowa w PLN";
            this.nudWartoscPLNMARozl._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLNMARozl._WyrozniajBledyKolorem = true;
            this.nudWartoscPLNMARozl._WyswietlajBledy = false;
            this.nudWartoscPLNMARozl.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscPLNMARozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage11")));
            this.nudWartoscPLNMARozl.CustomFormat = "N2";
            this.nudWartoscPLNMARozl.EmptyAsNull = false;
            this.nudWartoscPLNMARozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscPLNMARozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLNMARozl.Location = new System.Drawing.Point(414, 63);
            this.nudWartoscPLNMARozl.Name = "nudWartoscPLNMARozl";
            this.nudWartoscPLNMARozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscPLNMARozl.ReadOnly = true;
            this.nudWartoscPLNMARozl.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscPLNMARozl.TabIndex = 26;
            this.nudWartoscPLNMARozl.Tag = null;
            this.nudWartoscPLNMARozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLNMARozl.ValueChanged += new System.EventHandler(this.nudWartoscPLNMARozl_TextChanged);
            this.nudWartoscPLNMARozl.Enter += new System.EventHandler(this.nudWartoscPLNMARozl_Enter);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label37.Location = new System.Drawing.Point(11, 66);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(36, 13);
            this.label37.TabIndex = 20;
            this.label37.Text = "Rozl.";
            // 
            // nudWartoscMARozl
            // 
            this.nudWartoscMARozl._KontrolujDlugosc = true;
            this.nudWartoscMARozl._NazwaPola = "MA: Wartość rozliczeniowa";
            this.nudWartoscMARozl._PozwalajNaWartoscZerowa = false;
            this.nudWartoscMARozl._WyrozniajBledyKolorem = true;
            this.nudWartoscMARozl._WyswietlajBledy = false;
            this.nudWartoscMARozl.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscMARozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage12")));
            this.nudWartoscMARozl.CustomFormat = "N2";
            this.nudWartoscMARozl.EmptyAsNull = false;
            this.nudWartoscMARozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscMARozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscMARozl.Location = new System.Drawing.Point(343, 63);
            this.nudWartoscMARozl.Name = "nudWartoscMARozl";
            this.nudWartoscMARozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscMARozl.ReadOnly = true;
            this.nudWartoscMARozl.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscMARozl.TabIndex = 25;
            this.nudWartoscMARozl.Tag = null;
            this.nudWartoscMARozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscMARozl.ValueChanged += new System.EventHandler(this.nudWartoscMARozl_TextChanged);
            this.nudWartoscMARozl.Enter += new System.EventHandler(this.nudWartoscMARozl_Enter);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label38.Location = new System.Drawing.Point(11, 23);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(37, 13);
            this.label38.TabIndex = 6;
            this.label38.Text = "Tran.";
            // 
            // nudKursMARozl
            // 
            this.nudKursMARozl._NazwaPola = "MA: Kurs waluty rozliczeniowej";
            this.nudKursMARozl._PozwalajNaWartoscZerowa = false;
            this.nudKursMARozl._WyrozniajBledyKolorem = true;
            this.nudKursMARozl._WyswietlajBledy = false;
            this.nudKursMARozl.BackColor = System.Drawing.Color.Pink;
            this.nudKursMARozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage13")));
            this.nudKursMARozl.CustomFormat = "F4";
            this.nudKursMARozl.EmptyAsNull = false;
            this.nudKursMARozl.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudKursMARozl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKursMARozl.Location = new System.Drawing.Point(248, 63);
            this.nudKursMARozl.Name = "nudKursMARozl";
            this.nudKursMARozl.NieWykonujUpdateTextPrzyISOK = true;
            this.nudKursMARozl.ReadOnly = true;
            this.nudKursMARozl.Size = new System.Drawing.Size(70, 20);
            this.nudKursMARozl.TabIndex = 23;
            this.nudKursMARozl.Tag = null;
            this.nudKursMARozl.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKursMARozl.ValueChanged += new System.EventHandler(this.nudKursMARozl_TextChanged);
            this.nudKursMARozl.Enter += new System.EventHandler(this.nudKursMARozl_Enter);
            this.nudKursMARozl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursMARozl_KeyDown);
            // 
            // cmbSyWalutyMARozl
            // 
            this.cmbSyWalutyMARozl._NazwaPola = "MA: Symbol waluty rozliczeniowej";
            this.cmbSyWalutyMARozl._PierwszaWartosc = -1;
            this.cmbSyWalutyMARozl._Wymagane = true;
            this.cmbSyWalutyMARozl._WyrozniajBledyKolorem = true;
            this.cmbSyWalutyMARozl._WyswietlajBledy = false;
            this.cmbSyWalutyMARozl.AddItemSeparator = ';';
            this.cmbSyWalutyMARozl.AutoCompletion = true;
            this.cmbSyWalutyMARozl.AutoDropDown = true;
            this.cmbSyWalutyMARozl.BtnSzukajVisible = true;
            this.cmbSyWalutyMARozl.Caption = "";
            this.cmbSyWalutyMARozl.CaptionHeight = 17;
            this.cmbSyWalutyMARozl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbSyWalutyMARozl.ColumnCaptionHeight = 17;
            this.cmbSyWalutyMARozl.ColumnFooterHeight = 17;
            this.cmbSyWalutyMARozl.ContentHeight = 15;
            this.cmbSyWalutyMARozl.DataSource = this.bdsWykazWalutMARozl;
            this.cmbSyWalutyMARozl.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyWalutyMARozl.DisplayMember = "SyWaluty";
            this.cmbSyWalutyMARozl.DropDownWidth = 250;
            this.cmbSyWalutyMARozl.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyWalutyMARozl.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyWalutyMARozl.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyMARozl.EditorHeight = 15;
            this.cmbSyWalutyMARozl.ExtendRightColumn = true;
            this.cmbSyWalutyMARozl.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyWalutyMARozl.Images"))));
            this.cmbSyWalutyMARozl.ItemHeight = 15;
            this.cmbSyWalutyMARozl.KolumnaOpisu = null;
            this.cmbSyWalutyMARozl.KontrolkaOpisu = null;
            this.cmbSyWalutyMARozl.LimitToList = true;
            this.cmbSyWalutyMARozl.Location = new System.Drawing.Point(52, 63);
            this.cmbSyWalutyMARozl.MatchEntryTimeout = ((long)(2000));
            this.cmbSyWalutyMARozl.MaxDropDownItems = ((short)(20));
            this.cmbSyWalutyMARozl.MaxLength = 32767;
            this.cmbSyWalutyMARozl.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyWalutyMARozl.Name = "cmbSyWalutyMARozl";
            this.cmbSyWalutyMARozl.NullText = null;
            this.cmbSyWalutyMARozl.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyWalutyMARozl.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyWalutyMARozl.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyMARozl.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyWalutyMARozl.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyWalutyMARozl.Size = new System.Drawing.Size(85, 21);
            this.cmbSyWalutyMARozl.SuperBack = true;
            this.cmbSyWalutyMARozl.TabIndex = 21;
            this.cmbSyWalutyMARozl.ValueMember = "SyWaluty";
            this.cmbSyWalutyMARozl.BtnSzukajClick += new System.EventHandler(this.cmbSyWalutyMARozl_BtnSzukajClick);
            this.cmbSyWalutyMARozl.TextChanged += new System.EventHandler(this.cmbSyWalutyMARozl_TextChanged);
            this.cmbSyWalutyMARozl.Enter += new System.EventHandler(this.cmbSyWalutyMARozl_Enter);
            this.cmbSyWalutyMARozl.PropBag = resources.GetString("cmbSyWalutyMARozl.PropBag");
            // 
            // bdsWykazWalutMARozl
            // 
            this.bdsWykazWalutMARozl.DataMember = "XWykazWalut";
            this.bdsWykazWalutMARozl.DataSource = this.dsDekrety;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label39.Location = new System.Drawing.Point(340, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(47, 13);
            this.label39.TabIndex = 4;
            this.label39.Text = "Wartość";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label40.Location = new System.Drawing.Point(49, 3);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(41, 13);
            this.label40.TabIndex = 1;
            this.label40.Text = "Symbol";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label41.Location = new System.Drawing.Point(135, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(59, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "Data kursu";
            // 
            // nudWartoscPLNMATran
            // 
            this.nudWartoscPLNMATran._KontrolujDlugosc = true;
            this.nudWartoscPLNMATran._NazwaPola = "MA: Wartość transakcyjna w PLN";
            this.nudWartoscPLNMATran._PozwalajNaWartoscZerowa = false;
            this.nudWartoscPLNMATran._WyrozniajBledyKolorem = true;
            this.nudWartoscPLNMATran._WyswietlajBledy = false;
            this.nudWartoscPLNMATran.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscPLNMATran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage14")));
            this.nudWartoscPLNMATran.CustomFormat = "N2";
            this.nudWartoscPLNMATran.EmptyAsNull = false;
            this.nudWartoscPLNMATran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscPLNMATran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscPLNMATran.Location = new System.Drawing.Point(414, 20);
            this.nudWartoscPLNMATran.Name = "nudWartoscPLNMATran";
            this.nudWartoscPLNMATran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscPLNMATran.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscPLNMATran.TabIndex = 12;
            this.nudWartoscPLNMATran.Tag = null;
            this.nudWartoscPLNMATran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscPLNMATran.ValueChanged += new System.EventHandler(this.nudWartoscPLNMATran_TextChanged);
            this.nudWartoscPLNMATran.Enter += new System.EventHandler(this.nudWartoscPLNMATran_Enter);
            // 
            // dtpDataKursuMATran
            // 
            this.dtpDataKursuMATran._NazwaPola = "MA: Data kursu waluty transakcyjnej";
            this.dtpDataKursuMATran._Wymagane = true;
            this.dtpDataKursuMATran._WyrozniajBledyKolorem = true;
            this.dtpDataKursuMATran._WyswietlajBledy = false;
            this.dtpDataKursuMATran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage15")));
            this.dtpDataKursuMATran.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage4")));
            this.dtpDataKursuMATran.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataKursuMATran.EmptyAsNull = true;
            this.dtpDataKursuMATran.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataKursuMATran.Location = new System.Drawing.Point(138, 20);
            this.dtpDataKursuMATran.Name = "dtpDataKursuMATran";
            this.dtpDataKursuMATran.Size = new System.Drawing.Size(110, 20);
            this.dtpDataKursuMATran.TabIndex = 8;
            this.dtpDataKursuMATran.Tag = null;
            this.dtpDataKursuMATran.ValueNullable = null;
            this.dtpDataKursuMATran.ValueChanged += new System.EventHandler(this.dtpDataKursuMATran_ValueChanged);
            this.dtpDataKursuMATran.Enter += new System.EventHandler(this.dtpDataKursuMATran_Enter);
            // 
            // nudWartoscMATran
            // 
            this.nudWartoscMATran._KontrolujDlugosc = true;
            this.nudWartoscMATran._NazwaPola = "MA: Wartość transakcyjna";
            this.nudWartoscMATran._PozwalajNaWartoscZerowa = false;
            this.nudWartoscMATran._WyrozniajBledyKolorem = true;
            this.nudWartoscMATran._WyswietlajBledy = false;
            this.nudWartoscMATran.BackColor = System.Drawing.Color.Pink;
            this.nudWartoscMATran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage16")));
            this.nudWartoscMATran.CustomFormat = "N2";
            this.nudWartoscMATran.EmptyAsNull = false;
            this.nudWartoscMATran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscMATran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscMATran.Location = new System.Drawing.Point(343, 20);
            this.nudWartoscMATran.Name = "nudWartoscMATran";
            this.nudWartoscMATran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscMATran.Size = new System.Drawing.Size(70, 20);
            this.nudWartoscMATran.TabIndex = 11;
            this.nudWartoscMATran.Tag = null;
            this.nudWartoscMATran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudWartoscMATran.ValueChanged += new System.EventHandler(this.nudWartoscMATran_TextChanged);
            this.nudWartoscMATran.Enter += new System.EventHandler(this.nudWartoscMATran_Enter);
            // 
            // dtpDataKursuMARozl
            // 
            this.dtpDataKursuMARozl._NazwaPola = "MA: Data kursu waluty rozliczeniowej";
            this.dtpDataKursuMARozl._Wymagane = true;
            this.dtpDataKursuMARozl._WyrozniajBledyKolorem = true;
            this.dtpDataKursuMARozl._WyswietlajBledy = false;
            this.dtpDataKursuMARozl.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage17")));
            this.dtpDataKursuMARozl.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage5")));
            this.dtpDataKursuMARozl.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataKursuMARozl.EmptyAsNull = true;
            this.dtpDataKursuMARozl.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataKursuMARozl.Location = new System.Drawing.Point(138, 63);
            this.dtpDataKursuMARozl.Name = "dtpDataKursuMARozl";
            this.dtpDataKursuMARozl.ReadOnly = true;
            this.dtpDataKursuMARozl.Size = new System.Drawing.Size(110, 20);
            this.dtpDataKursuMARozl.TabIndex = 22;
            this.dtpDataKursuMARozl.Tag = null;
            this.dtpDataKursuMARozl.ValueNullable = null;
            this.dtpDataKursuMARozl.ValueChanged += new System.EventHandler(this.dtpDataKursuMARozl_ValueChanged);
            this.dtpDataKursuMARozl.Enter += new System.EventHandler(this.dtpDataKursuMARozl_Enter);
            // 
            // nudKursMATran
            // 
            this.nudKursMATran._NazwaPola = "MA: Kurs waluty transakcyjnej";
            this.nudKursMATran._PozwalajNaWartoscZerowa = false;
            this.nudKursMATran._WyrozniajBledyKolorem = true;
            this.nudKursMATran._WyswietlajBledy = false;
            this.nudKursMATran.BackColor = System.Drawing.Color.Pink;
            this.nudKursMATran.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage18")));
            this.nudKursMATran.CustomFormat = "F4";
            this.nudKursMATran.EmptyAsNull = false;
            this.nudKursMATran.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudKursMATran.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudKursMATran.Location = new System.Drawing.Point(248, 20);
            this.nudKursMATran.Name = "nudKursMATran";
            this.nudKursMATran.NieWykonujUpdateTextPrzyISOK = true;
            this.nudKursMATran.Size = new System.Drawing.Size(70, 20);
            this.nudKursMATran.TabIndex = 9;
            this.nudKursMATran.Tag = null;
            this.nudKursMATran.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.nudKursMATran.ValueChanged += new System.EventHandler(this.nudKursMATran_TextChanged);
            this.nudKursMATran.Enter += new System.EventHandler(this.nudKursMATran_Enter);
            this.nudKursMATran.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudKursMATran_KeyDown);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label42.Location = new System.Drawing.Point(245, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(28, 13);
            this.label42.TabIndex = 3;
            this.label42.Text = "Kurs";
            // 
            // lblAnalitykaKoncowaMA
            // 
            this.lblAnalitykaKoncowaMA.AutoSize = true;
            this.lblAnalitykaKoncowaMA.Location = new System.Drawing.Point(115, 72);
            this.lblAnalitykaKoncowaMA.Name = "lblAnalitykaKoncowaMA";
            this.lblAnalitykaKoncowaMA.Size = new System.Drawing.Size(0, 13);
            this.lblAnalitykaKoncowaMA.TabIndex = 7;
            // 
            // lblSyntetykaMA
            // 
            this.lblSyntetykaMA.AutoSize = true;
            this.lblSyntetykaMA.Location = new System.Drawing.Point(72, 53);
            this.lblSyntetykaMA.Name = "lblSyntetykaMA";
            this.lblSyntetykaMA.Size = new System.Drawing.Size(0, 13);
            this.lblSyntetykaMA.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(57, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Syntetyka:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Analityka końcowa:";
            // 
            // lblWartoscMA
            // 
            this.lblWartoscMA.AutoSize = true;
            this.lblWartoscMA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblWartoscMA.Location = new System.Drawing.Point(302, 10);
            this.lblWartoscMA.Name = "lblWartoscMA";
            this.lblWartoscMA.Size = new System.Drawing.Size(42, 13);
            this.lblWartoscMA.TabIndex = 2;
            this.lblWartoscMA.Text = "Kwota";
            this.lblWartoscMA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWartoscMA.Visible = false;
            // 
            // nudWartoscMA
            // 
            this.nudWartoscMA._KontrolujDlugosc = true;
            this.nudWartoscMA._NazwaPola = "MA: Kwota";
            this.nudWartoscMA._PozwalajNaWartoscZerowa = false;
            this.nudWartoscMA.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage19")));
            this.nudWartoscMA.CustomFormat = "N2";
            this.nudWartoscMA.EmptyAsNull = false;
            this.nudWartoscMA.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericEdit;
            this.nudWartoscMA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWartoscMA.Location = new System.Drawing.Point(305, 30);
            this.nudWartoscMA.Name = "nudWartoscMA";
            this.nudWartoscMA.NieWykonujUpdateTextPrzyISOK = true;
            this.nudWartoscMA.Size = new System.Drawing.Size(163, 20);
            this.nudWartoscMA.TabIndex = 3;
            this.nudWartoscMA.Tag = null;
            this.nudWartoscMA.Visible = false;
            this.nudWartoscMA.ValueChanged += new System.EventHandler(this.nudWartoscMA_ValueChanged);
            this.nudWartoscMA.VisibleChanged += new System.EventHandler(this.nudWartoscMA_VisibleChanged);
            this.nudWartoscMA.Enter += new System.EventHandler(this.nudWartoscMA_Enter);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(3, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Konto";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtKontoMA
            // 
            this.txtKontoMA.AnalitykaKoncowa = "";
            this.txtKontoMA.AnalitykaKoncowaSymbol = null;
            this.txtKontoMA.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtKontoMA.Konto = "";
            this.txtKontoMA.KontrolkaAnalitykaKoncowa = this.lblAnalitykaKoncowaMA;
            this.txtKontoMA.KontrolkaSyntetyka = this.lblSyntetykaMA;
            this.txtKontoMA.Ksiegowalny = true;
            this.txtKontoMA.Location = new System.Drawing.Point(6, 30);
            this.txtKontoMA.Margin = new System.Windows.Forms.Padding(4);
            this.txtKontoMA.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtKontoMA.Name = "txtKontoMA";
            this.txtKontoMA.NazwaPola = "MA: Konto";
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaIndex = null;
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaSyAnal = null;
            this.txtKontoMA.OstatniBladBrakujacaAnalitykaSySlow = null;
            this.txtKontoMA.Size = new System.Drawing.Size(280, 20);
            this.txtKontoMA.Status = "";
            this.txtKontoMA.Syntetyka = "";
            this.txtKontoMA.SyntetykaSymbol = null;
            this.txtKontoMA.TabIndex = 1;
            this.txtKontoMA.TablicaKonwersji = "";
            this.txtKontoMA.Uprawnienia = null;
            this.txtKontoMA.Wymagane = false;
            this.txtKontoMA.WyswietlajNazwe = false;
            this.txtKontoMA.ZdarzenieTextChanged = false;
            this.txtKontoMA.TextChanged += new System.EventHandler(this.txtKontoMA_TextChanged);
            this.txtKontoMA.Load += new System.EventHandler(this.txtKontoMA_Load);
            this.txtKontoMA.Enter += new System.EventHandler(this.txtKontoMA_Enter);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.infraFlexGrid3);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(3, 395);
            this.panel7.Margin = new System.Windows.Forms.Padding(2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(489, 106);
            this.panel7.TabIndex = 6;
            // 
            // infraFlexGrid3
            // 
            this.infraFlexGrid3.AutoSearchDelay = 5D;
            this.infraFlexGrid3.ColumnInfo = "10,1,0,0,0,85,Columns:0{Width:20;AllowEditing:False;}\t";
            this.infraFlexGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid3.FiltrIgnorujKolumne = null;
            this.infraFlexGrid3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid3.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid3.Name = "infraFlexGrid3";
            this.infraFlexGrid3.OriginalFilter = "";
            this.infraFlexGrid3.Rows.DefaultSize = 17;
            this.infraFlexGrid3.Rows.Fixed = 2;
            this.infraFlexGrid3.Size = new System.Drawing.Size(489, 106);
            this.infraFlexGrid3.StyleInfo = resources.GetString("infraFlexGrid3.StyleInfo");
            this.infraFlexGrid3.TabIndex = 0;
            this.infraFlexGrid3.Visible = false;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.infraFlexGrid4);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(497, 395);
            this.panel8.Margin = new System.Windows.Forms.Padding(2);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(489, 106);
            this.panel8.TabIndex = 7;
            // 
            // infraFlexGrid4
            // 
            this.infraFlexGrid4.AutoSearchDelay = 5D;
            this.infraFlexGrid4.ColumnInfo = "10,1,0,0,0,85,Columns:0{Width:20;AllowEditing:False;}\t";
            this.infraFlexGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid4.FiltrIgnorujKolumne = null;
            this.infraFlexGrid4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid4.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid4.Name = "infraFlexGrid4";
            this.infraFlexGrid4.OriginalFilter = "";
            this.infraFlexGrid4.Rows.DefaultSize = 17;
            this.infraFlexGrid4.Rows.Fixed = 2;
            this.infraFlexGrid4.Size = new System.Drawing.Size(489, 106);
            this.infraFlexGrid4.StyleInfo = resources.GetString("infraFlexGrid4.StyleInfo");
            this.infraFlexGrid4.TabIndex = 0;
            this.infraFlexGrid4.Visible = false;
            // 
            // pnlRozrachunekWN
            // 
            this.pnlRozrachunekWN.Controls.Add(this.pskNrParyWN);
            this.pnlRozrachunekWN.Controls.Add(this.cmbRozrachWN);
            this.pnlRozrachunekWN.Controls.Add(this.btnWplatyWN);
            this.pnlRozrachunekWN.Controls.Add(this.pskKursGridWN);
            this.pnlRozrachunekWN.Controls.Add(this.cmbWalRDekretyWN);
            this.pnlRozrachunekWN.Controls.Add(this.dgRozrWN);
            this.pnlRozrachunekWN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozrachunekWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pnlRozrachunekWN.Location = new System.Drawing.Point(4, 275);
            this.pnlRozrachunekWN.Name = "pnlRozrachunekWN";
            this.pnlRozrachunekWN.Size = new System.Drawing.Size(487, 114);
            this.pnlRozrachunekWN.TabIndex = 2;
            this.pnlRozrachunekWN.TabStop = false;
            this.pnlRozrachunekWN.Text = "Rozrachunek";
            this.pnlRozrachunekWN.Visible = false;
            this.pnlRozrachunekWN.VisibleChanged += new System.EventHandler(this.pnlRozrachunekWN_VisibleChanged);
            // 
            // pskNrParyWN
            // 
            this.pskNrParyWN._MaskaInfra = false;
            this.pskNrParyWN._NazwaPola = "Treść";
            this.pskNrParyWN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pskNrParyWN.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskNrParyWN.CzlonPo = "";
            this.pskNrParyWN.CzlonPrzed = "";
            this.pskNrParyWN.EditMask = null;
            this.pskNrParyWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskNrParyWN.KlasaDziedzinowa = null;
            this.pskNrParyWN.Location = new System.Drawing.Point(259, 74);
            this.pskNrParyWN.MaxLength = 40;
            this.pskNrParyWN.Name = "pskNrParyWN";
            this.pskNrParyWN.NullText = null;
            this.pskNrParyWN.PlikDLL = null;
            this.pskNrParyWN.PokazujBledy = false;
            this.pskNrParyWN.PokazujOpis = false;
            this.pskNrParyWN.Size = new System.Drawing.Size(97, 20);
            this.pskNrParyWN.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskNrParyWN.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskNrParyWN.TabIndex = 12;
            this.pskNrParyWN.TylkoPoprawne = false;
            this.pskNrParyWN.Visible = false;
            this.pskNrParyWN.Wartosc = null;
            this.pskNrParyWN.Wymagane = false;
            this.pskNrParyWN.OnSzukajClick += new Infra.Formy.Szukaj(this.psgNrParyWN_OnSzukajClick);
            this.pskNrParyWN.Enter += new System.EventHandler(this.dgRozrWN_Enter);
            // 
            // cmbRozrachWN
            // 
            this.cmbRozrachWN._NazwaPola = "";
            this.cmbRozrachWN._PierwszaWartosc = -1;
            this.cmbRozrachWN._Wymagane = false;
            this.cmbRozrachWN.AddItemSeparator = ';';
            this.cmbRozrachWN.AutoCompletion = true;
            this.cmbRozrachWN.AutoDropDown = true;
            this.cmbRozrachWN.BtnSzukajVisible = true;
            this.cmbRozrachWN.Caption = "";
            this.cmbRozrachWN.CaptionHeight = 17;
            this.cmbRozrachWN.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbRozrachWN.ColumnCaptionHeight = 17;
            this.cmbRozrachWN.ColumnFooterHeight = 17;
            this.cmbRozrachWN.ContentHeight = 15;
            this.cmbRozrachWN.DataSource = this.bdsRozrachTran;
            this.cmbRozrachWN.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbRozrachWN.DisplayMember = "SyRozrachTran";
            this.cmbRozrachWN.DropDownWidth = 300;
            this.cmbRozrachWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbRozrachWN.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbRozrachWN.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrachWN.EditorHeight = 15;
            this.cmbRozrachWN.ExtendRightColumn = true;
            this.cmbRozrachWN.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbRozrachWN.Images"))));
            this.cmbRozrachWN.ItemHeight = 15;
            this.cmbRozrachWN.KolumnaOpisu = null;
            this.cmbRozrachWN.KontrolkaOpisu = null;
            this.cmbRozrachWN.LimitToList = true;
            this.cmbRozrachWN.Location = new System.Drawing.Point(117, 73);
            this.cmbRozrachWN.MatchEntryTimeout = ((long)(2000));
            this.cmbRozrachWN.MaxDropDownItems = ((short)(5));
            this.cmbRozrachWN.MaxLength = 32767;
            this.cmbRozrachWN.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbRozrachWN.Name = "cmbRozrachWN";
            this.cmbRozrachWN.NullText = null;
            this.cmbRozrachWN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRozrachWN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRozrachWN.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbRozrachWN.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbRozrachWN.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbRozrachWN.Size = new System.Drawing.Size(121, 21);
            this.cmbRozrachWN.TabIndex = 11;
            this.cmbRozrachWN.ValueMember = "SyRozrachTran";
            this.cmbRozrachWN.Visible = false;
            this.cmbRozrachWN.BtnSzukajClick += new System.EventHandler(this.cmbRozrach_BtnSzukajClick);
            this.cmbRozrachWN.Enter += new System.EventHandler(this.dgRozrWN_Enter);
            this.cmbRozrachWN.PropBag = resources.GetString("cmbRozrachWN.PropBag");
            // 
            // btnWplatyWN
            // 
            this.btnWplatyWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnWplatyWN.Location = new System.Drawing.Point(107, -1);
            this.btnWplatyWN.Name = "btnWplatyWN";
            this.btnWplatyWN.Size = new System.Drawing.Size(75, 18);
            this.btnWplatyWN.TabIndex = 0;
            this.btnWplatyWN.TabStop = false;
            this.btnWplatyWN.Text = "Wybierz";
            this.btnWplatyWN.UseVisualStyleBackColor = true;
            this.btnWplatyWN.Click += new System.EventHandler(this.btnWplatyWN_Click);
            // 
            // pskKursGridWN
            // 
            this.pskKursGridWN._MaskaInfra = false;
            this.pskKursGridWN._NazwaPola = "Treść";
            this.pskKursGridWN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pskKursGridWN.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskKursGridWN.CzlonPo = "";
            this.pskKursGridWN.CzlonPrzed = "";
            this.pskKursGridWN.EditMask = null;
            this.pskKursGridWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskKursGridWN.KlasaDziedzinowa = null;
            this.pskKursGridWN.Location = new System.Drawing.Point(143, 47);
            this.pskKursGridWN.MaxLength = 40;
            this.pskKursGridWN.Name = "pskKursGridWN";
            this.pskKursGridWN.NullText = null;
            this.pskKursGridWN.PlikDLL = null;
            this.pskKursGridWN.PokazujBledy = false;
            this.pskKursGridWN.PokazujOpis = false;
            this.pskKursGridWN.Size = new System.Drawing.Size(97, 20);
            this.pskKursGridWN.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskKursGridWN.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.pskKursGridWN.TabIndex = 9;
            this.pskKursGridWN.TylkoPoprawne = false;
            this.pskKursGridWN.Visible = false;
            this.pskKursGridWN.Wartosc = null;
            this.pskKursGridWN.Wymagane = false;
            this.pskKursGridWN.OnSzukajClick += new Infra.Formy.Szukaj(this.pskKursGridWN_OnSzukajClick);
            this.pskKursGridWN.Enter += new System.EventHandler(this.dgRozrWN_Enter);
            // 
            // cmbWalRDekretyWN
            // 
            this.cmbWalRDekretyWN._NazwaPola = "WN: Symbol waluty transakcyjnej";
            this.cmbWalRDekretyWN._PierwszaWartosc = -1;
            this.cmbWalRDekretyWN._Wymagane = true;
            this.cmbWalRDekretyWN._WyrozniajBledyKolorem = true;
            this.cmbWalRDekretyWN._WyswietlajBledy = false;
            this.cmbWalRDekretyWN.AddItemSeparator = ';';
            this.cmbWalRDekretyWN.AutoCompletion = true;
            this.cmbWalRDekretyWN.AutoDropDown = true;
            this.cmbWalRDekretyWN.Caption = "";
            this.cmbWalRDekretyWN.CaptionHeight = 17;
            this.cmbWalRDekretyWN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cmbWalRDekretyWN.ColumnCaptionHeight = 17;
            this.cmbWalRDekretyWN.ColumnFooterHeight = 17;
            this.cmbWalRDekretyWN.ColumnWidth = 100;
            this.cmbWalRDekretyWN.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWalRDekretyWN.ContentHeight = 15;
            this.cmbWalRDekretyWN.DataSource = this.bdsWykazWalutRozlGridWN;
            this.cmbWalRDekretyWN.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWalRDekretyWN.DisplayMember = "SyWaluty";
            this.cmbWalRDekretyWN.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
            this.cmbWalRDekretyWN.DropDownWidth = 250;
            this.cmbWalRDekretyWN.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWalRDekretyWN.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWalRDekretyWN.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWalRDekretyWN.EditorHeight = 15;
            this.cmbWalRDekretyWN.ExtendRightColumn = true;
            this.cmbWalRDekretyWN.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWalRDekretyWN.Images"))));
            this.cmbWalRDekretyWN.ItemHeight = 15;
            this.cmbWalRDekretyWN.KolumnaOpisu = null;
            this.cmbWalRDekretyWN.KontrolkaOpisu = null;
            this.cmbWalRDekretyWN.LimitToList = true;
            this.cmbWalRDekretyWN.Location = new System.Drawing.Point(200, 47);
            this.cmbWalRDekretyWN.MatchEntryTimeout = ((long)(2000));
            this.cmbWalRDekretyWN.MaxDropDownItems = ((short)(20));
            this.cmbWalRDekretyWN.MaxLength = 32767;
            this.cmbWalRDekretyWN.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWalRDekretyWN.Name = "cmbWalRDekretyWN";
            this.cmbWalRDekretyWN.NullText = null;
            this.cmbWalRDekretyWN.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWalRDekretyWN.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWalRDekretyWN.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWalRDekretyWN.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWalRDekretyWN.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWalRDekretyWN.Size = new System.Drawing.Size(97, 21);
            this.cmbWalRDekretyWN.SuperBack = true;
            this.cmbWalRDekretyWN.TabIndex = 2;
            this.cmbWalRDekretyWN.ValueMember = "SyWaluty";
            this.cmbWalRDekretyWN.Visible = false;
            this.cmbWalRDekretyWN.Enter += new System.EventHandler(this.dgRozrWN_Enter);
            this.cmbWalRDekretyWN.PropBag = resources.GetString("cmbWalRDekretyWN.PropBag");
            // 
            // bdsWykazWalutRozlGridWN
            // 
            this.bdsWykazWalutRozlGridWN.DataMember = "XWykazWalut";
            this.bdsWykazWalutRozlGridWN.DataSource = this.dsDekrety;
            // 
            // dgRozrWN
            // 
            this.dgRozrWN._EdycjaPoWejsciu = true;
            this.dgRozrWN._TabTylkoPoEdytowalnych = true;
            this.dgRozrWN.AllowEditing = true;
            this.dgRozrWN.AutoSearchDelay = 5D;
            this.dgRozrWN.AutoSetFocus = false;
            this.dgRozrWN.ColumnInfo = resources.GetString("dgRozrWN.ColumnInfo");
            this.dgRozrWN.DataSource = this.bdsRDekretyWN;
            this.dgRozrWN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRozrWN.FiltrIgnorujKolumne = null;
            this.dgRozrWN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRozrWN.Location = new System.Drawing.Point(3, 16);
            this.dgRozrWN.Name = "dgRozrWN";
            this.dgRozrWN.OriginalFilter = "";
            this.dgRozrWN.Rows.Count = 2;
            this.dgRozrWN.Rows.DefaultSize = 17;
            this.dgRozrWN.Rows.Fixed = 2;
            this.dgRozrWN.Size = new System.Drawing.Size(481, 95);
            this.dgRozrWN.StyleInfo = resources.GetString("dgRozrWN.StyleInfo");
            this.dgRozrWN.TabIndex = 1;
            this.dgRozrWN.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dgRozrWNMA_AfterRowColChange);
            this.dgRozrWN.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWN_BeforeEdit);
            this.dgRozrWN.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWNMA_AfterEdit);
            this.dgRozrWN.BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozrWN_BeforeAddRow);
            this.dgRozrWN.Click += new System.EventHandler(this.dgRozrWN_Click);
            this.dgRozrWN.Enter += new System.EventHandler(this.dgRozrWN_Enter);
            // 
            // bdsRDekretyWN
            // 
            this.bdsRDekretyWN.DataMember = "FKRDekrety";
            this.bdsRDekretyWN.DataSource = this.dsDekrety;
            this.bdsRDekretyWN.Filter = "";
            // 
            // dgBilans
            // 
            this.dgBilans.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.dgBilans.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.None;
            this.dgBilans.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.dgBilans.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgBilans.AutoSearchDelay = 5D;
            this.dgBilans.ColumnInfo = resources.GetString("dgBilans.ColumnInfo");
            this.dgBilans.DataSource = this.bdsBilans;
            this.dgBilans.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgBilans.FiltrIgnorujKolumne = null;
            this.dgBilans.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgBilans.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgBilans.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgBilans.Location = new System.Drawing.Point(0, 593);
            this.dgBilans.Name = "dgBilans";
            this.dgBilans.OriginalFilter = "";
            this.dgBilans.Rows.Count = 2;
            this.dgBilans.Rows.DefaultSize = 17;
            this.dgBilans.Rows.Fixed = 2;
            this.dgBilans.Size = new System.Drawing.Size(989, 70);
            this.dgBilans.StyleInfo = resources.GetString("dgBilans.StyleInfo");
            this.dgBilans.TabIndex = 0;
            // 
            // bdsBilans
            // 
            this.bdsBilans.DataMember = "Bilans";
            this.bdsBilans.DataSource = this.dsDekrety;
            this.bdsBilans.Filter = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtKsef);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.cmbDekretDokNr);
            this.panel2.Controls.Add(this.nudPozycja);
            this.panel2.Controls.Add(this.txtOpis);
            this.panel2.Controls.Add(this.btnOpis);
            this.panel2.Controls.Add(this.btnDopiszTresc);
            this.panel2.Controls.Add(this.txtTresc);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.dtpDataDok);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.lblNrDek);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(989, 89);
            this.panel2.TabIndex = 0;
            // 
            // txtKsef
            // 
            this.txtKsef.Location = new System.Drawing.Point(101, 59);
            this.txtKsef.Name = "txtKsef";
            this.txtKsef.Size = new System.Drawing.Size(306, 20);
            this.txtKsef.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Numer KSeF";
            // 
            // cmbDekretDokNr
            // 
            this.cmbDekretDokNr._NazwaPola = "Dokument";
            this.cmbDekretDokNr._PierwszaWartosc = -1;
            this.cmbDekretDokNr._Wymagane = true;
            this.cmbDekretDokNr.AddItemSeparator = ';';
            this.cmbDekretDokNr.Caption = "";
            this.cmbDekretDokNr.CaptionHeight = 17;
            this.cmbDekretDokNr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbDekretDokNr.ColumnCaptionHeight = 17;
            this.cmbDekretDokNr.ColumnFooterHeight = 17;
            this.cmbDekretDokNr.ColumnWidth = 100;
            this.cmbDekretDokNr.ContentHeight = 15;
            this.cmbDekretDokNr.DataSource = this.bdsDokNr;
            this.cmbDekretDokNr.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbDekretDokNr.DisplayMember = "DokNr";
            this.cmbDekretDokNr.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbDekretDokNr.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbDekretDokNr.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDekretDokNr.EditorHeight = 15;
            this.cmbDekretDokNr.ExtendRightColumn = true;
            this.cmbDekretDokNr.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbDekretDokNr.Images"))));
            this.cmbDekretDokNr.ItemHeight = 15;
            this.cmbDekretDokNr.KolumnaOpisu = null;
            this.cmbDekretDokNr.KontrolkaOpisu = null;
            this.cmbDekretDokNr.Location = new System.Drawing.Point(101, 29);
            this.cmbDekretDokNr.MatchEntryTimeout = ((long)(2000));
            this.cmbDekretDokNr.MaxDropDownItems = ((short)(5));
            this.cmbDekretDokNr.MaxLength = 30;
            this.cmbDekretDokNr.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbDekretDokNr.Name = "cmbDekretDokNr";
            this.cmbDekretDokNr.NullText = null;
            this.cmbDekretDokNr.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbDekretDokNr.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDekretDokNr.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbDekretDokNr.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbDekretDokNr.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbDekretDokNr.Size = new System.Drawing.Size(306, 21);
            this.cmbDekretDokNr.TabIndex = 4;
            this.cmbDekretDokNr.ValueMember = "DokNr";
            this.cmbDekretDokNr.PropBag = resources.GetString("cmbDekretDokNr.PropBag");
            // 
            // bdsDokNr
            // 
            this.bdsDokNr.DataMember = "DokNr";
            this.bdsDokNr.DataSource = this.dsDekrety;
            // 
            // nudPozycja
            // 
            this.nudPozycja.Location = new System.Drawing.Point(1, 29);
            this.nudPozycja.Name = "nudPozycja";
            this.nudPozycja.Size = new System.Drawing.Size(16, 20);
            this.nudPozycja.TabIndex = 1;
            this.nudPozycja.TabStop = false;
            this.nudPozycja.ValueChanged += new System.EventHandler(this.nudPozycja_ValueChanged);
            // 
            // txtOpis
            // 
            this.txtOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpis.Location = new System.Drawing.Point(830, 30);
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.ReadOnly = true;
            this.txtOpis.Size = new System.Drawing.Size(150, 20);
            this.txtOpis.TabIndex = 11;
            this.txtOpis.TabStop = false;
            // 
            // btnOpis
            // 
            this.btnOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOpis.Location = new System.Drawing.Point(830, 6);
            this.btnOpis.Name = "btnOpis";
            this.btnOpis.Size = new System.Drawing.Size(75, 20);
            this.btnOpis.TabIndex = 10;
            this.btnOpis.TabStop = false;
            this.btnOpis.Text = "F6 - Opis";
            this.btnOpis.UseVisualStyleBackColor = true;
            this.btnOpis.Click += new System.EventHandler(this.btnOpis_Click);
            // 
            // btnDopiszTresc
            // 
            this.btnDopiszTresc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDopiszTresc.Enabled = false;
            this.btnDopiszTresc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDopiszTresc.Location = new System.Drawing.Point(771, 29);
            this.btnDopiszTresc.Name = "btnDopiszTresc";
            this.btnDopiszTresc.Size = new System.Drawing.Size(47, 20);
            this.btnDopiszTresc.TabIndex = 9;
            this.btnDopiszTresc.TabStop = false;
            this.btnDopiszTresc.Text = "Dopisz";
            this.btnDopiszTresc.UseVisualStyleBackColor = true;
            this.btnDopiszTresc.Click += new System.EventHandler(this.btnDopiszTresc_Click);
            // 
            // txtTresc
            // 
            this.txtTresc._MaskaInfra = false;
            this.txtTresc._NazwaPola = "Treść";
            this.txtTresc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTresc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtTresc.CzlonPo = "";
            this.txtTresc.CzlonPrzed = "";
            this.txtTresc.EditMask = null;
            this.txtTresc.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtTresc.KlasaDziedzinowa = null;
            this.txtTresc.Location = new System.Drawing.Point(569, 29);
            this.txtTresc.MaxLength = 40;
            this.txtTresc.Name = "txtTresc";
            this.txtTresc.NullText = null;
            this.txtTresc.PlikDLL = null;
            this.txtTresc.PokazujBledy = false;
            this.txtTresc.PokazujOpis = false;
            this.txtTresc.Size = new System.Drawing.Size(203, 20);
            this.txtTresc.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtTresc.StronaBledow = Infra.Formy.StronaWyswietlania.Prawa;
            this.txtTresc.TabIndex = 8;
            this.txtTresc.TylkoPoprawne = false;
            this.txtTresc.Wartosc = null;
            this.txtTresc.Wymagane = false;
            this.txtTresc.OnSzukajClick += new Infra.Formy.Szukaj(this.txtTresc_OnSzukajClick);
            this.txtTresc.OnTextChange += new Infra.Formy.TextChange(this.txtTresc_OnTextChange);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label18.Location = new System.Drawing.Point(570, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(39, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Treść";
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // 
            // dtpDataDok
            // 
            this.dtpDataDok._NazwaPola = "Data dokumentu";
            this.dtpDataDok._Wymagane = true;
            this.dtpDataDok.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage20")));
            this.dtpDataDok.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage6")));
            this.dtpDataDok.Calendar.UIStrings.Content = new string[] {
        "&Today:&Dziś",
        "&Clear:&Wyczyść"};
            this.dtpDataDok.EmptyAsNull = true;
            this.dtpDataDok.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpDataDok.Location = new System.Drawing.Point(428, 30);
            this.dtpDataDok.Name = "dtpDataDok";
            this.dtpDataDok.Size = new System.Drawing.Size(120, 20);
            this.dtpDataDok.TabIndex = 6;
            this.dtpDataDok.Tag = null;
            this.dtpDataDok.ValueNullable = null;
            this.dtpDataDok._CustomValidation += new Infra.Formy.ValidateControl(this.dtpDataDok__CustomValidation);
            this.dtpDataDok.ValueChanged += new System.EventHandler(this.dtpDataDok_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label17.Location = new System.Drawing.Point(425, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "Data dokumentu";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label14.Location = new System.Drawing.Point(98, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Dokument";
            // 
            // lblNrDek
            // 
            this.lblNrDek.AutoSize = true;
            this.lblNrDek.Location = new System.Drawing.Point(19, 32);
            this.lblNrDek.Name = "lblNrDek";
            this.lblNrDek.Size = new System.Drawing.Size(72, 13);
            this.lblNrDek.TabIndex = 2;
            this.lblNrDek.Text = "NrPoz/NrDek";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.Location = new System.Drawing.Point(12, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Nr dekretu";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRozrach);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 663);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(989, 36);
            this.panel1.TabIndex = 2;
            // 
            // btnRozrach
            // 
            this.btnRozrach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRozrach.Image = global::Infra.NFK.Properties.Resources.Modyfikacja;
            this.btnRozrach.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRozrach.Location = new System.Drawing.Point(693, 7);
            this.btnRozrach.Name = "btnRozrach";
            this.btnRozrach.Size = new System.Drawing.Size(125, 23);
            this.btnRozrach.TabIndex = 2;
            this.btnRozrach.Text = "&Rozrachunek";
            this.btnRozrach.UseVisualStyleBackColor = true;
            this.btnRozrach.Click += new System.EventHandler(this.btnRozrach_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::Infra.NFK.Properties.Resources._126_Edit_16x16_72;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdit.Location = new System.Drawing.Point(7, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(175, 23);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "Edytuj treść i rozrachunek";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(251, 11);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 1;
            this.infraFormExtender1.TabStop = false;
            // 
            // infraTextBox1
            // 
            this.infraTextBox1._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.infraTextBox1._NazwaPola = "";
            this.infraTextBox1._PoleWymagane = true;
            this.infraTextBox1._PowiekszajPierwszaLitere = false;
            this.infraTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.infraTextBox1.EditMask = null;
            this.infraTextBox1.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.infraTextBox1.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.infraTextBox1.ErrorInfo.ShowErrorMessage = false;
            this.infraTextBox1.Location = new System.Drawing.Point(147, 30);
            this.infraTextBox1.MaxLength = 30;
            this.infraTextBox1.Name = "infraTextBox1";
            this.infraTextBox1.NullText = null;
            this.infraTextBox1.Size = new System.Drawing.Size(142, 20);
            this.infraTextBox1.TabIndex = 3;
            this.infraTextBox1.Tag = null;
            this.infraTextBox1.Value = "";
            // 
            // infraNumericEdit1
            // 
            this.infraNumericEdit1._PozwalajNaWartoscZerowa = false;
            this.infraNumericEdit1.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage21")));
            this.infraNumericEdit1.EmptyAsNull = false;
            this.infraNumericEdit1.Location = new System.Drawing.Point(261, 39);
            this.infraNumericEdit1.Name = "infraNumericEdit1";
            this.infraNumericEdit1.Size = new System.Drawing.Size(70, 20);
            this.infraNumericEdit1.TabIndex = 16;
            this.infraNumericEdit1.Tag = null;
            this.infraNumericEdit1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
            // 
            // walDgWN
            // 
            this.walDgWN._Kontrolka = this.dgRozrWN;
            this.walDgWN._NazwaKontrolki = "Rozrachunek WN";
            this.walDgWN._CustomValidation += new Infra.Formy.ValidateControl(this.walDgWN__CustomValidation);
            // 
            // walDgMA
            // 
            this.walDgMA._Kontrolka = this.dgRozrMA;
            this.walDgMA._NazwaKontrolki = "Rozrachunek MA";
            this.walDgMA._CustomValidation += new Infra.Formy.ValidateControl(this.walDgMA__CustomValidation);
            // 
            // bdsWalutyMA
            // 
            this.bdsWalutyMA.DataMember = "WalutaMA";
            this.bdsWalutyMA.DataSource = this.dsDekrety;
            this.bdsWalutyMA.Filter = "";
            // 
            // FrmDekrety
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(989, 699);
            this.ControlBox = false;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmDekrety";
            this.Text = "FrmDekrety";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDekrety_FormClosing);
            this.Shown += new System.EventHandler(this.FrmDekrety_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDekrety_KeyDown);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlRozrachunekMA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrachMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDekrety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWalRDekretyMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozlGridMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozrMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyMA)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataObPodWN)).EndInit();
            this.pnlWalutaWN.ResumeLayout(false);
            this.pnlWalutaWN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuWNRozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursWNTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscWN)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataObPodMA)).EndInit();
            this.pnlWalutaMA.ResumeLayout(false);
            this.pnlWalutaMA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyWalutyMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscPLNMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataKursuMARozl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKursMATran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWartoscMA)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid3)).EndInit();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid4)).EndInit();
            this.pnlRozrachunekWN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbRozrachWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWalRDekretyWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWykazWalutRozlGridWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozrWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyWN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBilans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsBilans)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDekretDokNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDokNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPozycja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataDok)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraNumericEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWalutyMA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
