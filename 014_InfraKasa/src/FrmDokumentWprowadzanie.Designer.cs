using System.Windows.Forms;

namespace Infra.Kasa
{
    partial class FrmDokumentWprowadzanie
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDokumentWprowadzanie));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblWaluta = new System.Windows.Forms.Label();
            this.labelRaport = new System.Windows.Forms.Label();
            this.labelKasa = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxWydanyPrzez = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxNrDowTozsam = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxNazwiskoWplacajacego = new System.Windows.Forms.TextBox();
            this.ifeExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbxRazemDokument = new System.Windows.Forms.TextBox();
            this.tbxStanKasy = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numKursWaluty = new Infra.Formy.InfraNumericEdit();
            this.lblKurs = new System.Windows.Forms.Label();
            this.dteDataKursuWaluty = new System.Windows.Forms.DateTimePicker();
            this.lblDataKursu = new System.Windows.Forms.Label();
            this.cmbSyKth2 = new Infra.Formy.InfraKthCombo();
            this.tbxNazwaRodzDok = new System.Windows.Forms.TextBox();
            this.dtpDataDokumentu = new System.Windows.Forms.DateTimePicker();
            this.lblData = new System.Windows.Forms.Label();
            this.tbxAdres = new System.Windows.Forms.TextBox();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxNazwa = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxXNagObEw = new Infra.Formy.InfraC1Combo();
            this.bdsNagObEw = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.Kasa.DSObslugaKas();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxSlAnal = new Infra.Formy.InfraC1Combo();
            this.bdsSlAnal = new System.Windows.Forms.BindingSource(this.components);
            this.lblPodrejestr = new System.Windows.Forms.Label();
            this.tbxNrDok = new System.Windows.Forms.TextBox();
            this.lblNrDok = new System.Windows.Forms.Label();
            this.cbxRodzajDokumentu = new System.Windows.Forms.ComboBox();
            this.bdsRodzDokum = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bdsXKOP = new System.Windows.Forms.BindingSource(this.components);
            this.bdsXSlKth = new System.Windows.Forms.BindingSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnPobierz = new System.Windows.Forms.Button();
            this.btnUsun = new System.Windows.Forms.Button();
            this.dgMain = new Infra.Formy.InfraFlexGrid();
            this.bdsPozycje = new System.Windows.Forms.BindingSource(this.components);
            this.cbxTresc = new System.Windows.Forms.ComboBox();
            this.bdsTresci = new System.Windows.Forms.BindingSource(this.components);
            this.cbxSyDok = new System.Windows.Forms.ComboBox();
            this.bdsRozrachTran = new System.Windows.Forms.BindingSource(this.components);
            this.cbxSyKlasyfPoz = new System.Windows.Forms.ComboBox();
            this.bdsSyKlasyfPoz = new System.Windows.Forms.BindingSource(this.components);
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numKursWaluty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxXNagObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNagObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSlAnal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSlAnal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzDokum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXKOP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXSlKth)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTresci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSyKlasyfPoz)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblWaluta);
            this.panel2.Controls.Add(this.labelRaport);
            this.panel2.Controls.Add(this.labelKasa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(931, 34);
            this.panel2.TabIndex = 518;
            // 
            // lblWaluta
            // 
            this.lblWaluta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWaluta.AutoSize = true;
            this.lblWaluta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblWaluta.Location = new System.Drawing.Point(881, 6);
            this.lblWaluta.Name = "lblWaluta";
            this.lblWaluta.Size = new System.Drawing.Size(37, 16);
            this.lblWaluta.TabIndex = 514;
            this.lblWaluta.Text = "PLN";
            this.lblWaluta.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelRaport
            // 
            this.labelRaport.AutoSize = true;
            this.labelRaport.Location = new System.Drawing.Point(489, 8);
            this.labelRaport.Name = "labelRaport";
            this.labelRaport.Size = new System.Drawing.Size(39, 13);
            this.labelRaport.TabIndex = 512;
            this.labelRaport.Text = "Raport";
            // 
            // labelKasa
            // 
            this.labelKasa.AutoSize = true;
            this.labelKasa.Location = new System.Drawing.Point(11, 8);
            this.labelKasa.Name = "labelKasa";
            this.labelKasa.Size = new System.Drawing.Size(31, 13);
            this.labelKasa.TabIndex = 511;
            this.labelKasa.Text = "Kasa";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.tbxWydanyPrzez);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.tbxNrDowTozsam);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.tbxNazwiskoWplacajacego);
            this.panel3.Controls.Add(this.ifeExtender);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 465);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(931, 66);
            this.panel3.TabIndex = 519;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(417, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Wydany przez";
            // 
            // tbxWydanyPrzez
            // 
            this.tbxWydanyPrzez.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxWydanyPrzez.Location = new System.Drawing.Point(497, 36);
            this.tbxWydanyPrzez.MaxLength = 60;
            this.tbxWydanyPrzez.Name = "tbxWydanyPrzez";
            this.tbxWydanyPrzez.Size = new System.Drawing.Size(251, 20);
            this.tbxWydanyPrzez.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(188, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Rodzaj i numer dokumentu tożsamości";
            // 
            // tbxNrDowTozsam
            // 
            this.tbxNrDowTozsam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxNrDowTozsam.Location = new System.Drawing.Point(229, 36);
            this.tbxNrDowTozsam.MaxLength = 20;
            this.tbxNrDowTozsam.Name = "tbxNrDowTozsam";
            this.tbxNrDowTozsam.Size = new System.Drawing.Size(158, 20);
            this.tbxNrDowTozsam.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(196, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Nazwisko wpłacajacego/pobierajacego";
            // 
            // tbxNazwiskoWplacajacego
            // 
            this.tbxNazwiskoWplacajacego.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxNazwiskoWplacajacego.Location = new System.Drawing.Point(229, 10);
            this.tbxNazwiskoWplacajacego.MaxLength = 40;
            this.tbxNazwiskoWplacajacego.Name = "tbxNazwiskoWplacajacego";
            this.tbxNazwiskoWplacajacego.Size = new System.Drawing.Size(519, 20);
            this.tbxNazwiskoWplacajacego.TabIndex = 18;
            // 
            // ifeExtender
            // 
            this.ifeExtender.Location = new System.Drawing.Point(3, 47);
            this.ifeExtender.Name = "ifeExtender";
            this.ifeExtender.Size = new System.Drawing.Size(446, 18);
            this.ifeExtender.SupressKeyEvents = false;
            this.ifeExtender.TabIndex = 16;
            this.ifeExtender.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tbxRazemDokument);
            this.panel1.Controls.Add(this.tbxStanKasy);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 429);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(931, 36);
            this.panel1.TabIndex = 520;
            // 
            // tbxRazemDokument
            // 
            this.tbxRazemDokument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxRazemDokument.Enabled = false;
            this.tbxRazemDokument.Location = new System.Drawing.Point(717, 8);
            this.tbxRazemDokument.Name = "tbxRazemDokument";
            this.tbxRazemDokument.Size = new System.Drawing.Size(83, 20);
            this.tbxRazemDokument.TabIndex = 17;
            this.tbxRazemDokument.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxStanKasy
            // 
            this.tbxStanKasy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbxStanKasy.Enabled = false;
            this.tbxStanKasy.Location = new System.Drawing.Point(471, 8);
            this.tbxStanKasy.Name = "tbxStanKasy";
            this.tbxStanKasy.Size = new System.Drawing.Size(87, 20);
            this.tbxStanKasy.TabIndex = 16;
            this.tbxStanKasy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(668, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Razem:";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(406, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Saldo kasy";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 34);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(931, 162);
            this.panel4.TabIndex = 521;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numKursWaluty);
            this.groupBox1.Controls.Add(this.lblKurs);
            this.groupBox1.Controls.Add(this.dteDataKursuWaluty);
            this.groupBox1.Controls.Add(this.lblDataKursu);
            this.groupBox1.Controls.Add(this.cmbSyKth2);
            this.groupBox1.Controls.Add(this.tbxNazwaRodzDok);
            this.groupBox1.Controls.Add(this.dtpDataDokumentu);
            this.groupBox1.Controls.Add(this.lblData);
            this.groupBox1.Controls.Add(this.tbxAdres);
            this.groupBox1.Controls.Add(this.btnDrukuj);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tbxNazwa);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbxXNagObEw);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxSlAnal);
            this.groupBox1.Controls.Add(this.lblPodrejestr);
            this.groupBox1.Controls.Add(this.tbxNrDok);
            this.groupBox1.Controls.Add(this.lblNrDok);
            this.groupBox1.Controls.Add(this.cbxRodzajDokumentu);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnAnuluj);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(929, 158);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nagłówek dokumentu";
            // 
            // numKursWaluty
            // 
            this.numKursWaluty._CyfrPoPrzecinku = 4;
            this.numKursWaluty._CyfrPrzedPrzecinkiem = 6;
            this.numKursWaluty._PozwalajNaWartoscZerowa = false;
            this.numKursWaluty.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.numKursWaluty.DisplayFormat.CustomFormat = "F4";
            this.numKursWaluty.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.numKursWaluty.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(216));
            this.numKursWaluty.EditFormat.CustomFormat = "F4";
            this.numKursWaluty.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.numKursWaluty.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(216));
            this.numKursWaluty.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(2));
            this.numKursWaluty.Location = new System.Drawing.Point(644, 55);
            this.numKursWaluty.MaksymalnaWartosc = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numKursWaluty.Name = "numKursWaluty";
            this.numKursWaluty.NumericInputKeys = ((C1.Win.C1Input.NumericInputKeyFlags)(104));
            this.numKursWaluty.Size = new System.Drawing.Size(116, 20);
            this.numKursWaluty.TabIndex = 533;
            this.numKursWaluty.Tag = null;
            this.numKursWaluty.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numKursWaluty.Visible = false;
            this.numKursWaluty.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            // 
            // lblKurs
            // 
            this.lblKurs.AutoSize = true;
            this.lblKurs.Location = new System.Drawing.Point(577, 58);
            this.lblKurs.Name = "lblKurs";
            this.lblKurs.Size = new System.Drawing.Size(61, 13);
            this.lblKurs.TabIndex = 532;
            this.lblKurs.Text = "Kurs waluty";
            this.lblKurs.Visible = false;
            // 
            // dteDataKursuWaluty
            // 
            this.dteDataKursuWaluty.CustomFormat = "yyyy-MM-dd";
            this.dteDataKursuWaluty.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dteDataKursuWaluty.Location = new System.Drawing.Point(425, 55);
            this.dteDataKursuWaluty.Name = "dteDataKursuWaluty";
            this.dteDataKursuWaluty.Size = new System.Drawing.Size(100, 20);
            this.dteDataKursuWaluty.TabIndex = 531;
            this.dteDataKursuWaluty.Visible = false;
            this.dteDataKursuWaluty.ValueChanged += new System.EventHandler(this.dteDataKursuWaluty_ValueChanged);
            // 
            // lblDataKursu
            // 
            this.lblDataKursu.AutoSize = true;
            this.lblDataKursu.Location = new System.Drawing.Point(327, 58);
            this.lblDataKursu.Name = "lblDataKursu";
            this.lblDataKursu.Size = new System.Drawing.Size(92, 13);
            this.lblDataKursu.TabIndex = 530;
            this.lblDataKursu.Text = "Data kursu waluty";
            this.lblDataKursu.Visible = false;
            // 
            // cmbSyKth2
            // 
            this.cmbSyKth2._AutomatyczniePobierajDane = false;
            this.cmbSyKth2._DropDownWidth = 500;
            this.cmbSyKth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbSyKth2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbSyKth2.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbSyKth2.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbSyKth2.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbSyKth2.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbSyKth2.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbSyKth2.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbSyKth2.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbSyKth2.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
            this.cmbSyKth2.Location = new System.Drawing.Point(405, 79);
            this.cmbSyKth2.Name = "cmbSyKth2";
            this.cmbSyKth2.ParseInfo.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbSyKth2.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(253));
            this.cmbSyKth2.Size = new System.Drawing.Size(355, 21);
            this.cmbSyKth2.TabIndex = 13;
            this.cmbSyKth2.Tag = null;
            this.cmbSyKth2.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            this.cmbSyKth2.BtnSzukajClick += new System.EventHandler(this.cmbSyKth2_BtnSzukajClick);
            this.cmbSyKth2.ValueChanged += new System.EventHandler(this.cmbSyKth2_ValueChanged);
            // 
            // tbxNazwaRodzDok
            // 
            this.tbxNazwaRodzDok.Location = new System.Drawing.Point(317, 25);
            this.tbxNazwaRodzDok.Name = "tbxNazwaRodzDok";
            this.tbxNazwaRodzDok.ReadOnly = true;
            this.tbxNazwaRodzDok.Size = new System.Drawing.Size(152, 20);
            this.tbxNazwaRodzDok.TabIndex = 5;
            // 
            // dtpDataDokumentu
            // 
            this.dtpDataDokumentu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataDokumentu.Location = new System.Drawing.Point(757, 26);
            this.dtpDataDokumentu.Name = "dtpDataDokumentu";
            this.dtpDataDokumentu.Size = new System.Drawing.Size(110, 20);
            this.dtpDataDokumentu.TabIndex = 8;
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(665, 28);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(86, 13);
            this.lblData.TabIndex = 8;
            this.lblData.Text = "Data dokumentu";
            // 
            // tbxAdres
            // 
            this.tbxAdres.Location = new System.Drawing.Point(148, 129);
            this.tbxAdres.Name = "tbxAdres";
            this.tbxAdres.Size = new System.Drawing.Size(612, 20);
            this.tbxAdres.TabIndex = 17;
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Image = global::Infra.Kasa.Properties.Resources.Drukowanie;
            this.btnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDrukuj.Location = new System.Drawing.Point(825, 66);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(85, 23);
            this.btnDrukuj.TabIndex = 30;
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(108, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Adres";
            // 
            // tbxNazwa
            // 
            this.tbxNazwa.Location = new System.Drawing.Point(148, 106);
            this.tbxNazwa.Name = "tbxNazwa";
            this.tbxNazwa.Size = new System.Drawing.Size(612, 20);
            this.tbxNazwa.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(327, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Kontrahent";
            // 
            // cbxXNagObEw
            // 
            this.cbxXNagObEw._NazwaPola = "";
            this.cbxXNagObEw._PierwszaWartosc = -1;
            this.cbxXNagObEw._Wymagane = false;
            this.cbxXNagObEw.AddItemSeparator = ';';
            this.cbxXNagObEw.Caption = "";
            this.cbxXNagObEw.CaptionHeight = 17;
            this.cbxXNagObEw.CaptionStyle = style1;
            this.cbxXNagObEw.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cbxXNagObEw.ColumnCaptionHeight = 17;
            this.cbxXNagObEw.ColumnFooterHeight = 17;
            this.cbxXNagObEw.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cbxXNagObEw.ContentHeight = 15;
            this.cbxXNagObEw.DataSource = this.bdsNagObEw;
            this.cbxXNagObEw.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cbxXNagObEw.DisplayMember = "NzSlow";
            this.cbxXNagObEw.DropDownWidth = 300;
            this.cbxXNagObEw.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cbxXNagObEw.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxXNagObEw.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxXNagObEw.EditorHeight = 15;
            this.cbxXNagObEw.EvenRowStyle = style2;
            this.cbxXNagObEw.FooterStyle = style3;
            this.cbxXNagObEw.HeadingStyle = style4;
            this.cbxXNagObEw.HighLightRowStyle = style5;
            this.cbxXNagObEw.Images.Add(((System.Drawing.Image)(resources.GetObject("cbxXNagObEw.Images"))));
            this.cbxXNagObEw.ItemHeight = 15;
            this.cbxXNagObEw.KolumnaOpisu = null;
            this.cbxXNagObEw.KontrolkaOpisu = null;
            this.cbxXNagObEw.Location = new System.Drawing.Point(148, 79);
            this.cbxXNagObEw.MatchEntryTimeout = ((long)(2000));
            this.cbxXNagObEw.MaxDropDownItems = ((short)(10));
            this.cbxXNagObEw.MaxLength = 32767;
            this.cbxXNagObEw.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cbxXNagObEw.Name = "cbxXNagObEw";
            this.cbxXNagObEw.NullText = null;
            this.cbxXNagObEw.OddRowStyle = style6;
            this.cbxXNagObEw.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cbxXNagObEw.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxXNagObEw.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cbxXNagObEw.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cbxXNagObEw.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cbxXNagObEw.SelectedStyle = style7;
            this.cbxXNagObEw.Size = new System.Drawing.Size(161, 21);
            this.cbxXNagObEw.Style = style8;
            this.cbxXNagObEw.TabIndex = 12;
            this.cbxXNagObEw.ValueMember = "SySlow";
            this.cbxXNagObEw.SelectedValueChanged += new System.EventHandler(this.cbxXNagObEw_SelectedValueChanged);
            this.cbxXNagObEw.PropBag = resources.GetString("cbxXNagObEw.PropBag");
            // 
            // bdsNagObEw
            // 
            this.bdsNagObEw.DataMember = "XNagObEw";
            this.bdsNagObEw.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSObslugaKas";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Od kogo/komu";
            // 
            // cbxSlAnal
            // 
            this.cbxSlAnal._NazwaPola = "";
            this.cbxSlAnal._PierwszaWartosc = -1;
            this.cbxSlAnal._Wymagane = false;
            this.cbxSlAnal.AddItemSeparator = ';';
            this.cbxSlAnal.Caption = "";
            this.cbxSlAnal.CaptionHeight = 17;
            this.cbxSlAnal.CaptionStyle = style9;
            this.cbxSlAnal.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cbxSlAnal.ColumnCaptionHeight = 17;
            this.cbxSlAnal.ColumnFooterHeight = 17;
            this.cbxSlAnal.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cbxSlAnal.ContentHeight = 15;
            this.cbxSlAnal.DataSource = this.bdsSlAnal;
            this.cbxSlAnal.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cbxSlAnal.DisplayMember = "Nazwa";
            this.cbxSlAnal.DropDownWidth = 300;
            this.cbxSlAnal.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cbxSlAnal.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbxSlAnal.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSlAnal.EditorHeight = 15;
            this.cbxSlAnal.EvenRowStyle = style10;
            this.cbxSlAnal.FooterStyle = style11;
            this.cbxSlAnal.HeadingStyle = style12;
            this.cbxSlAnal.HighLightRowStyle = style13;
            this.cbxSlAnal.Images.Add(((System.Drawing.Image)(resources.GetObject("cbxSlAnal.Images"))));
            this.cbxSlAnal.ItemHeight = 15;
            this.cbxSlAnal.KolumnaOpisu = null;
            this.cbxSlAnal.KontrolkaOpisu = null;
            this.cbxSlAnal.Location = new System.Drawing.Point(148, 52);
            this.cbxSlAnal.MatchEntryTimeout = ((long)(2000));
            this.cbxSlAnal.MaxDropDownItems = ((short)(5));
            this.cbxSlAnal.MaxLength = 32767;
            this.cbxSlAnal.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cbxSlAnal.Name = "cbxSlAnal";
            this.cbxSlAnal.NullText = null;
            this.cbxSlAnal.OddRowStyle = style14;
            this.cbxSlAnal.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cbxSlAnal.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxSlAnal.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cbxSlAnal.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cbxSlAnal.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cbxSlAnal.SelectedStyle = style15;
            this.cbxSlAnal.Size = new System.Drawing.Size(161, 21);
            this.cbxSlAnal.Style = style16;
            this.cbxSlAnal.TabIndex = 8;
            this.cbxSlAnal.ValueMember = "Symbol";
            this.cbxSlAnal.Visible = false;
            this.cbxSlAnal.PropBag = resources.GetString("cbxSlAnal.PropBag");
            // 
            // bdsSlAnal
            // 
            this.bdsSlAnal.DataMember = "Analityka";
            this.bdsSlAnal.DataSource = this.ds;
            // 
            // lblPodrejestr
            // 
            this.lblPodrejestr.AutoSize = true;
            this.lblPodrejestr.Location = new System.Drawing.Point(39, 55);
            this.lblPodrejestr.Name = "lblPodrejestr";
            this.lblPodrejestr.Size = new System.Drawing.Size(54, 13);
            this.lblPodrejestr.TabIndex = 7;
            this.lblPodrejestr.Text = "Podrejestr";
            this.lblPodrejestr.Visible = false;
            // 
            // tbxNrDok
            // 
            this.tbxNrDok.Enabled = false;
            this.tbxNrDok.Location = new System.Drawing.Point(574, 25);
            this.tbxNrDok.Name = "tbxNrDok";
            this.tbxNrDok.Size = new System.Drawing.Size(75, 20);
            this.tbxNrDok.TabIndex = 6;
            this.tbxNrDok.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNrDok
            // 
            this.lblNrDok.AutoSize = true;
            this.lblNrDok.Location = new System.Drawing.Point(495, 28);
            this.lblNrDok.Name = "lblNrDok";
            this.lblNrDok.Size = new System.Drawing.Size(74, 13);
            this.lblNrDok.TabIndex = 6;
            this.lblNrDok.Text = "Nr dokumentu";
            // 
            // cbxRodzajDokumentu
            // 
            this.cbxRodzajDokumentu.DataSource = this.bdsRodzDokum;
            this.cbxRodzajDokumentu.DisplayMember = "CustNazwaRodzDokum";
            this.cbxRodzajDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRodzajDokumentu.DropDownWidth = 260;
            this.cbxRodzajDokumentu.FormattingEnabled = true;
            this.cbxRodzajDokumentu.Location = new System.Drawing.Point(148, 25);
            this.cbxRodzajDokumentu.Name = "cbxRodzajDokumentu";
            this.cbxRodzajDokumentu.Size = new System.Drawing.Size(161, 21);
            this.cbxRodzajDokumentu.TabIndex = 4;
            this.cbxRodzajDokumentu.ValueMember = "SyRodzDokumentu";
            this.cbxRodzajDokumentu.SelectedIndexChanged += new System.EventHandler(this.cbxRodzajDokumentu_SelectedIndexChanged);
            // 
            // bdsRodzDokum
            // 
            this.bdsRodzDokum.DataMember = "KASARodzajeDok";
            this.bdsRodzDokum.DataSource = this.ds;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Rodzaj dokumentu";
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.Kasa.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(825, 118);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(85, 23);
            this.btnAnuluj.TabIndex = 32;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::Infra.Kasa.Properties.Resources.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(825, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 31;
            this.btnOK.Text = "O.K.";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bdsXKOP
            // 
            this.bdsXKOP.DataMember = "XKOP";
            this.bdsXKOP.DataSource = this.ds;
            // 
            // bdsXSlKth
            // 
            this.bdsXSlKth.DataMember = "XSlKth";
            this.bdsXSlKth.DataSource = this.ds;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnPobierz);
            this.panel5.Controls.Add(this.btnUsun);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(805, 196);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(126, 233);
            this.panel5.TabIndex = 522;
            // 
            // btnPobierz
            // 
            this.btnPobierz.Enabled = false;
            this.btnPobierz.Image = ((System.Drawing.Image)(resources.GetObject("btnPobierz.Image")));
            this.btnPobierz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPobierz.Location = new System.Drawing.Point(22, 57);
            this.btnPobierz.Name = "btnPobierz";
            this.btnPobierz.Size = new System.Drawing.Size(85, 23);
            this.btnPobierz.TabIndex = 51;
            this.btnPobierz.Text = "Faktury";
            this.btnPobierz.UseVisualStyleBackColor = true;
            this.btnPobierz.Click += new System.EventHandler(this.btnPobierz_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Image = global::Infra.Kasa.Properties.Resources.Usuwanie;
            this.btnUsun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsun.Location = new System.Drawing.Point(22, 28);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(85, 23);
            this.btnUsun.TabIndex = 50;
            this.btnUsun.Text = "Usuń";
            this.btnUsun.UseVisualStyleBackColor = true;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // dgMain
            // 
            this.dgMain._EdycjaPoWejsciu = true;
            this.dgMain._TabTylkoPoEdytowalnych = true;
            this.dgMain.AllowAddNew = true;
            this.dgMain.AllowDelete = true;
            this.dgMain.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.dgMain.AllowEditing = true;
            this.dgMain.AutoSearchDelay = 5;
            this.dgMain.ColumnInfo = resources.GetString("dgMain.ColumnInfo");
            this.dgMain.DataSource = this.bdsPozycje;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.dgMain.FiltrIgnorujKolumne = null;
            this.dgMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgMain.Location = new System.Drawing.Point(0, 196);
            this.dgMain.Name = "dgMain";
            this.dgMain.OriginalFilter = "";
            this.dgMain.Rows.Count = 2;
            this.dgMain.Rows.DefaultSize = 17;
            this.dgMain.Rows.Fixed = 2;
            this.dgMain.ShowErrors = true;
            this.dgMain.Size = new System.Drawing.Size(805, 233);
            this.dgMain.StyleInfo = resources.GetString("dgMain.StyleInfo");
            this.dgMain.TabIndex = 15;
            this.dgMain.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_StartEdit);
            this.dgMain.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_AfterEdit);
            this.dgMain.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_SetupEditor);
            this.dgMain.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_AfterAddRow);
            this.dgMain.BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_BeforeDeleteRow);
            this.dgMain.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgMain_AfterDeleteRow);
            this.dgMain.GetCellErrorInfo += new C1.Win.C1FlexGrid.GetErrorInfoEventHandler(this.dgMain_GetCellErrorInfo);
            // 
            // bdsPozycje
            // 
            this.bdsPozycje.DataMember = "Pozycje";
            this.bdsPozycje.DataSource = this.ds;
            // 
            // cbxTresc
            // 
            this.cbxTresc.DataSource = this.bdsTresci;
            this.cbxTresc.DisplayMember = "Tresc";
            this.cbxTresc.Location = new System.Drawing.Point(126, 240);
            this.cbxTresc.MaxLength = 40;
            this.cbxTresc.Name = "cbxTresc";
            this.cbxTresc.Size = new System.Drawing.Size(326, 21);
            this.cbxTresc.TabIndex = 524;
            this.cbxTresc.ValueMember = "Tresc";
            this.cbxTresc.Visible = false;
            // 
            // bdsTresci
            // 
            this.bdsTresci.DataMember = "FKTresciDekrety";
            this.bdsTresci.DataSource = this.ds;
            // 
            // cbxSyDok
            // 
            this.cbxSyDok.DataSource = this.bdsRozrachTran;
            this.cbxSyDok.DisplayMember = "SyRozrachTran";
            this.cbxSyDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSyDok.FormattingEnabled = true;
            this.cbxSyDok.Location = new System.Drawing.Point(458, 240);
            this.cbxSyDok.Name = "cbxSyDok";
            this.cbxSyDok.Size = new System.Drawing.Size(45, 21);
            this.cbxSyDok.TabIndex = 525;
            this.cbxSyDok.ValueMember = "SyRozrachTran";
            this.cbxSyDok.Visible = false;
            // 
            // bdsRozrachTran
            // 
            this.bdsRozrachTran.DataMember = "FKRozrachTran";
            this.bdsRozrachTran.DataSource = this.ds;
            // 
            // cbxSyKlasyfPoz
            // 
            this.cbxSyKlasyfPoz.DataSource = this.bdsSyKlasyfPoz;
            this.cbxSyKlasyfPoz.DisplayMember = "SyKlasyfPoz";
            this.cbxSyKlasyfPoz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSyKlasyfPoz.FormattingEnabled = true;
            this.cbxSyKlasyfPoz.Location = new System.Drawing.Point(61, 240);
            this.cbxSyKlasyfPoz.Name = "cbxSyKlasyfPoz";
            this.cbxSyKlasyfPoz.Size = new System.Drawing.Size(59, 21);
            this.cbxSyKlasyfPoz.TabIndex = 526;
            this.cbxSyKlasyfPoz.ValueMember = "SyKlasyfPoz";
            this.cbxSyKlasyfPoz.Visible = false;
            this.cbxSyKlasyfPoz.SelectedIndexChanged += new System.EventHandler(this.cbxSyKlasyfPoz_SelectedIndexChanged);
            // 
            // bdsSyKlasyfPoz
            // 
            this.bdsSyKlasyfPoz.DataMember = "KASAPozycjeSchematy";
            this.bdsSyKlasyfPoz.DataSource = this.ds;
            // 
            // FrmDokumentWprowadzanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(931, 531);
            this.Controls.Add(this.cbxSyKlasyfPoz);
            this.Controls.Add(this.cbxSyDok);
            this.Controls.Add(this.cbxTresc);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "FrmDokumentWprowadzanie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wprowadzanie/edycja dokumentów kasowych";
            this.Shown += new System.EventHandler(this.FrmDokumentWprowadzanie_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numKursWaluty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKth2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxXNagObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNagObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSlAnal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSlAnal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzDokum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXKOP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXSlKth)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTresci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRozrachTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSyKlasyfPoz)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel2;
        private Label labelRaport;
        private Label labelKasa;
        private Panel panel3;
        private Infra.Formy.InfraFlexGrid dgMain;
        private Panel panel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxWydanyPrzez;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxNrDowTozsam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxNazwiskoWplacajacego;

        private TextBox tbxStanKasy;
        private TextBox tbxRazemDokument;
        private Panel panel4;
        private GroupBox groupBox1;
        private Infra.Formy.InfraFormExtender ifeExtender;
        private Button btnAnuluj;
        private Button btnOK;
        private Button btnDrukuj;
        private Button btnUsun;
        private Panel panel5;
        private ComboBox cbxRodzajDokumentu;
        private Label label1;
        private DSObslugaKas ds;
        private System.Windows.Forms.BindingSource bdsRodzDokum;
        private Label lblNrDok;
        private TextBox tbxNrDok;
        private Label lblPodrejestr;
        private System.Windows.Forms.BindingSource bdsSlAnal;
        private Infra.Formy.InfraC1Combo cbxSlAnal;
        private Label label2;
        private Infra.Formy.InfraC1Combo cbxXNagObEw;
        private System.Windows.Forms.BindingSource bdsNagObEw;
        private Button btnPobierz;
        private System.Windows.Forms.BindingSource bdsXSlKth;
        private System.Windows.Forms.BindingSource bdsXKOP;
        private System.Windows.Forms.BindingSource bdsPozycje;
        private TextBox tbxAdres;
        private Label label8;
        private TextBox tbxNazwa;
        private Label label5;
        private System.Windows.Forms.ComboBox cbxTresc;
        private System.Windows.Forms.BindingSource bdsTresci;
        private System.Windows.Forms.ComboBox cbxSyDok;
        private System.Windows.Forms.BindingSource bdsRozrachTran;
        private Infra.Formy.InfraKthCombo cmbSyKth2;
        private System.Windows.Forms.DateTimePicker dtpDataDokumentu;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.TextBox tbxNazwaRodzDok;
        private System.Windows.Forms.Label lblWaluta;
        private Infra.Formy.InfraNumericEdit numKursWaluty;
        private System.Windows.Forms.Label lblKurs;
        private System.Windows.Forms.DateTimePicker dteDataKursuWaluty;
        private System.Windows.Forms.Label lblDataKursu;
        private System.Windows.Forms.ComboBox cbxSyKlasyfPoz;
        private System.Windows.Forms.BindingSource bdsSyKlasyfPoz;




    }
}
