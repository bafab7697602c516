using System;
using System.ComponentModel;
using System.Drawing;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.XInfra;
using Infra.NFK.Properties;
using System.Windows.Forms;
namespace Infra.NFK.Rozrachunki
{
    partial class FrmUzgadnianieRozrachunkow 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUzgadnianieRozrachunkow));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlGlownyLayout = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.infraExpanderPanel1 = new Infra.Formy.InfraExpanderPanel();
            this.txtCmbAnalitykaOpis = new System.Windows.Forms.TextBox();
            this.cmbAnalityka = new Infra.Formy.InfraKthCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbLista = new Infra.Formy.InfraC1Combo();
            this.bdsSySlow = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtKthKodPoczt = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtKthUlicaNumer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtKthPoczta = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtKthMiejscowosc = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtKthKraj = new System.Windows.Forms.TextBox();
            this.txtKthPesel = new System.Windows.Forms.TextBox();
            this.txtKthRegon = new System.Windows.Forms.TextBox();
            this.txtKthNip = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtKthNazwa = new System.Windows.Forms.TextBox();
            this.txtKthNazwaSkr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.infraExpanderPanel2 = new Infra.Formy.InfraExpanderPanel();
            this.txtKontaWybraneLista = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dgKonta = new Infra.Formy.InfraFlexGrid();
            this.bdsXtpOpis = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFiltrySumy = new System.Windows.Forms.Panel();
            this.pnlSumy = new System.Windows.Forms.Panel();
            this.pnlSumyKompensat = new System.Windows.Forms.GroupBox();
            this.rbKompSumaZaznaczonych = new System.Windows.Forms.RadioButton();
            this.rbKompSumaWszystkich = new System.Windows.Forms.RadioButton();
            this.dgSumyZbiorczeKomp = new Infra.Formy.InfraFlexGrid();
            this.bdsSumyKompensat = new System.Windows.Forms.BindingSource(this.components);
            this.dsKompensaty = new Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow();
            this.pnlSumyRozliczen = new System.Windows.Forms.GroupBox();
            this.rbSumaZaznaczonych = new System.Windows.Forms.RadioButton();
            this.rbSumaWszystkich = new System.Windows.Forms.RadioButton();
            this.dgSumyZbiorcze = new Infra.Formy.InfraFlexGrid();
            this.bdsSumy = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblDataOperacji = new System.Windows.Forms.Label();
            this.ideDataOperacji = new Infra.Formy.InfraDateEdit();
            this.rbStanWgDatyOperacji = new System.Windows.Forms.RadioButton();
            this.rbStanWgDatyKsiegowej = new System.Windows.Forms.RadioButton();
            this.rbStanAktualny = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabNierozrachowane = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgtreeDekretyNierozrachowane = new Infra.Formy.C1FlexDataTree();
            this.bdsRDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnZaznaczOdznacz = new System.Windows.Forms.Button();
            this.btnZmienNrPary = new System.Windows.Forms.Button();
            this.chkGrupuRodzajRozrNierozr = new System.Windows.Forms.CheckBox();
            this.btnPokazDowod = new System.Windows.Forms.Button();
            this.btnCofnijRozliczenie = new System.Windows.Forms.Button();
            this.tabWszystkie = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgtreeDekretyWszystkie = new Infra.Formy.C1FlexDataTree();
            this.bdsRDekretyWszystkie = new System.Windows.Forms.BindingSource(this.components);
            this.dsWszystkie = new Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkGrupuRodzajRozrWszystkie = new System.Windows.Forms.CheckBox();
            this.btnPokazDowodWszystkie = new System.Windows.Forms.Button();
            this.btnCofnijRozliczenieZaklWszystkie = new System.Windows.Forms.Button();
            this.tabKompensaty = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dgtreeKompensaty = new Infra.Formy.C1FlexDataTree();
            this.bdsRDekretyKompensaty = new System.Windows.Forms.BindingSource(this.components);
            this.panel9 = new System.Windows.Forms.Panel();
            this.chkGrupuRodzajRozrKompensaty = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pnlDol = new System.Windows.Forms.Panel();
            this.pnlRozlicznieKompensaty = new Infra.Formy.InfraExpanderPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.lblKompensatyParyInformacja = new System.Windows.Forms.Label();
            this.lnkKompensatySzczegoly = new System.Windows.Forms.LinkLabel();
            this.ucGridUzgadnianieKompensat = new Infra.NFK.Kompensaty.UCGridUzgadnianieKompensat();
            this.pnlRozliczenie = new Infra.Formy.InfraExpanderPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.lblRozliczenieParyInformacja = new System.Windows.Forms.Label();
            this.lnkRozliczenieSzczegoly = new System.Windows.Forms.LinkLabel();
            this.ucGridUzgadnianieRozrachunkow1 = new Infra.NFK.Rozrachunki.UCGridUzgadnianieRozrachunkow();
            this.bdsAnalityka = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCofnijWieleRozliczen = new System.Windows.Forms.Button();
            this.btnZapiszKompensaty = new System.Windows.Forms.Button();
            this.btnAutomatycznieRozlicz = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnZamknij = new System.Windows.Forms.Button();
            this.btnZapisz = new System.Windows.Forms.Button();
            this.walRozliczenia = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.panel1.SuspendLayout();
            this.pnlGlownyLayout.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraExpanderPanel1)).BeginInit();
            this.infraExpanderPanel1.ZawartoscGora.SuspendLayout();
            this.infraExpanderPanel1.ZawartoscRozwinieta.SuspendLayout();
            this.infraExpanderPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalityka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraExpanderPanel2)).BeginInit();
            this.infraExpanderPanel2.ZawartoscGora.SuspendLayout();
            this.infraExpanderPanel2.ZawartoscRozwinieta.SuspendLayout();
            this.infraExpanderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXtpOpis)).BeginInit();
            this.pnlFiltrySumy.SuspendLayout();
            this.pnlSumy.SuspendLayout();
            this.pnlSumyKompensat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyZbiorczeKomp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumyKompensat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKompensaty)).BeginInit();
            this.pnlSumyRozliczen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyZbiorcze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumy)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataOperacji)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabNierozrachowane.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeDekretyNierozrachowane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekrety)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabWszystkie.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeDekretyWszystkie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyWszystkie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWszystkie)).BeginInit();
            this.panel7.SuspendLayout();
            this.tabKompensaty.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeKompensaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyKompensaty)).BeginInit();
            this.panel9.SuspendLayout();
            this.pnlDol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRozlicznieKompensaty)).BeginInit();
            this.pnlRozlicznieKompensaty.ZawartoscGora.SuspendLayout();
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.SuspendLayout();
            this.pnlRozlicznieKompensaty.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRozliczenie)).BeginInit();
            this.pnlRozliczenie.ZawartoscGora.SuspendLayout();
            this.pnlRozliczenie.ZawartoscRozwinieta.SuspendLayout();
            this.pnlRozliczenie.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityka)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlGlownyLayout);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(984, 641);
            this.panel1.TabIndex = 1;
            // 
            // pnlGlownyLayout
            // 
            this.pnlGlownyLayout.ColumnCount = 2;
            this.pnlGlownyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66F));
            this.pnlGlownyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.pnlGlownyLayout.Controls.Add(this.groupBox1, 0, 0);
            this.pnlGlownyLayout.Controls.Add(this.groupBox2, 1, 0);
            this.pnlGlownyLayout.Controls.Add(this.pnlFiltrySumy, 0, 1);
            this.pnlGlownyLayout.Controls.Add(this.tabControl1, 0, 2);
            this.pnlGlownyLayout.Controls.Add(this.pnlDol, 0, 3);
            this.pnlGlownyLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGlownyLayout.Location = new System.Drawing.Point(8, 8);
            this.pnlGlownyLayout.Name = "pnlGlownyLayout";
            this.pnlGlownyLayout.RowCount = 4;
            this.pnlGlownyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlownyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlownyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlGlownyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlownyLayout.Size = new System.Drawing.Size(968, 625);
            this.pnlGlownyLayout.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.infraExpanderPanel1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(632, 219);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kontrahent";
            // 
            // infraExpanderPanel1
            // 
            this.infraExpanderPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infraExpanderPanel1.Location = new System.Drawing.Point(3, 16);
            this.infraExpanderPanel1.Name = "infraExpanderPanel1";
            this.infraExpanderPanel1.Size = new System.Drawing.Size(626, 200);
            this.infraExpanderPanel1.TabIndex = 0;
            // 
            // infraExpanderPanel1.ZawartoscGora
            // 
            this.infraExpanderPanel1.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.infraExpanderPanel1.ZawartoscGora.Controls.Add(this.txtCmbAnalitykaOpis);
            this.infraExpanderPanel1.ZawartoscGora.Controls.Add(this.cmbAnalityka);
            this.infraExpanderPanel1.ZawartoscGora.Controls.Add(this.label2);
            this.infraExpanderPanel1.ZawartoscGora.Controls.Add(this.cmbLista);
            this.infraExpanderPanel1.ZawartoscGora.Controls.Add(this.label1);
            this.infraExpanderPanel1.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraExpanderPanel1.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.infraExpanderPanel1.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.infraExpanderPanel1.ZawartoscGora.Name = "ZawartoscGora";
            this.infraExpanderPanel1.ZawartoscGora.Size = new System.Drawing.Size(596, 30);
            this.infraExpanderPanel1.ZawartoscGora.TabIndex = 0;
            // 
            // infraExpanderPanel1.ZawartoscRozwinieta
            // 
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.groupBox5);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.txtKthPesel);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.txtKthRegon);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.txtKthNip);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.label15);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.label14);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.label13);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.txtKthNazwa);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.txtKthNazwaSkr);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.label7);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Controls.Add(this.label4);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraExpanderPanel1.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.infraExpanderPanel1.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.infraExpanderPanel1.ZawartoscRozwinieta.Size = new System.Drawing.Size(626, 170);
            this.infraExpanderPanel1.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // txtCmbAnalitykaOpis
            // 
            this.txtCmbAnalitykaOpis.Location = new System.Drawing.Point(365, 5);
            this.txtCmbAnalitykaOpis.Name = "txtCmbAnalitykaOpis";
            this.txtCmbAnalitykaOpis.ReadOnly = true;
            this.txtCmbAnalitykaOpis.Size = new System.Drawing.Size(220, 20);
            this.txtCmbAnalitykaOpis.TabIndex = 4;
            this.txtCmbAnalitykaOpis.TabStop = false;
            // 
            // cmbAnalityka
            // 
            this.cmbAnalityka._AutomatyczniePobierajDane = false;
            this.cmbAnalityka._DropDownWidth = 500;
            this.cmbAnalityka._NazwaPola = "Analityka";
            this.cmbAnalityka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbAnalityka.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbAnalityka.CzyPokazacZnakWodnyPustyTekst = true;
            this.cmbAnalityka.DataType = typeof(Infra.Standardy.KatalogKth.Kontrahent);
            this.cmbAnalityka.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefined;
            this.cmbAnalityka.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.DssnVsep | C1.Win.C1Input.FormatInfoInheritFlags.DisplayEmptyPlaceHolders) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DssnDsepVsep) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DecimalSeparator)));
            this.cmbAnalityka.DropDownFormClassName = "Infra.Formy.InfraKthComboForm";
            this.cmbAnalityka.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefined;
            this.cmbAnalityka.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)((((C1.Win.C1Input.FormatInfoInheritFlags.DssnVsep | C1.Win.C1Input.FormatInfoInheritFlags.DisplayEmptyPlaceHolders) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DssnDsepVsep) 
            | C1.Win.C1Input.FormatInfoInheritFlags.DecimalSeparator)));
            this.cmbAnalityka.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
            this.cmbAnalityka.Location = new System.Drawing.Point(201, 4);
            this.cmbAnalityka.Name = "cmbAnalityka";
            this.cmbAnalityka.ParseInfo.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefined;
            this.cmbAnalityka.ParseInfo.Inherit = ((C1.Win.C1Input.ParseInfoInheritFlags)(((C1.Win.C1Input.ParseInfoInheritFlags.Inheritable | C1.Win.C1Input.ParseInfoInheritFlags.DssnDsepVsep) 
            | C1.Win.C1Input.ParseInfoInheritFlags.DecimalSeparator)));
            this.cmbAnalityka.Size = new System.Drawing.Size(137, 21);
            this.cmbAnalityka.TabIndex = 3;
            this.cmbAnalityka.Tag = null;
            this.cmbAnalityka.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbAnalityka.BtnSzukajClick += new System.EventHandler(this.cmbAnalityka_BtnSzukajClick);
            this.cmbAnalityka.ValueChanged += new System.EventHandler(this.cmbAnalityka_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(142, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Analityka:";
            // 
            // cmbLista
            // 
            this.cmbLista._NazwaPola = "Lista";
            this.cmbLista._PierwszaWartosc = -1;
            this.cmbLista._Wymagane = false;
            this.cmbLista.AddItemSeparator = ';';
            this.cmbLista.Caption = "";
            this.cmbLista.CaptionHeight = 17;
            this.cmbLista.CaptionStyle = style1;
            this.cmbLista.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbLista.ColumnCaptionHeight = 17;
            this.cmbLista.ColumnFooterHeight = 17;
            this.cmbLista.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbLista.ContentHeight = 15;
            this.cmbLista.DataSource = this.bdsSySlow;
            this.cmbLista.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbLista.DisplayMember = "SySlow";
            this.cmbLista.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Left;
            this.cmbLista.DropDownWidth = 300;
            this.cmbLista.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbLista.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbLista.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.EditorHeight = 15;
            this.cmbLista.EvenRowStyle = style2;
            this.cmbLista.ExtendRightColumn = true;
            this.cmbLista.FooterStyle = style3;
            this.cmbLista.HeadingStyle = style4;
            this.cmbLista.HighLightRowStyle = style5;
            this.cmbLista.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbLista.Images"))));
            this.cmbLista.ItemHeight = 15;
            this.cmbLista.KolumnaOpisu = null;
            this.cmbLista.KontrolkaOpisu = null;
            this.cmbLista.Location = new System.Drawing.Point(43, 4);
            this.cmbLista.MatchEntryTimeout = ((long)(2000));
            this.cmbLista.MaxDropDownItems = ((short)(16));
            this.cmbLista.MaxLength = 32767;
            this.cmbLista.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbLista.Name = "cmbLista";
            this.cmbLista.NullText = null;
            this.cmbLista.OddRowStyle = style6;
            this.cmbLista.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbLista.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLista.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbLista.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbLista.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbLista.SelectedStyle = style7;
            this.cmbLista.Size = new System.Drawing.Size(81, 21);
            this.cmbLista.Style = style8;
            this.cmbLista.TabIndex = 1;
            this.cmbLista.RowChange += new System.EventHandler(this.cmbLista_RowChange);
            this.cmbLista.PropBag = resources.GetString("cmbLista.PropBag");
            // 
            // bdsSySlow
            // 
            this.bdsSySlow.DataMember = "XNagObEw";
            this.bdsSySlow.DataSource = this.ds;
            // 
            // ds
            // 
            this.ds.DataSetName = "DSUzgadnianieRozrachunkow";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lista:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.txtKthKodPoczt);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.txtKthUlicaNumer);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.txtKthPoczta);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.txtKthMiejscowosc);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.txtKthKraj);
            this.groupBox5.Location = new System.Drawing.Point(3, 89);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(617, 69);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Adres:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Kraj:";
            // 
            // txtKthKodPoczt
            // 
            this.txtKthKodPoczt.Location = new System.Drawing.Point(488, 39);
            this.txtKthKodPoczt.Name = "txtKthKodPoczt";
            this.txtKthKodPoczt.ReadOnly = true;
            this.txtKthKodPoczt.Size = new System.Drawing.Size(116, 20);
            this.txtKthKodPoczt.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Ulica, numer:";
            // 
            // txtKthUlicaNumer
            // 
            this.txtKthUlicaNumer.Location = new System.Drawing.Point(93, 39);
            this.txtKthUlicaNumer.Name = "txtKthUlicaNumer";
            this.txtKthUlicaNumer.ReadOnly = true;
            this.txtKthUlicaNumer.Size = new System.Drawing.Size(310, 20);
            this.txtKthUlicaNumer.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(223, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Miejscowość:";
            // 
            // txtKthPoczta
            // 
            this.txtKthPoczta.Location = new System.Drawing.Point(488, 13);
            this.txtKthPoczta.Name = "txtKthPoczta";
            this.txtKthPoczta.ReadOnly = true;
            this.txtKthPoczta.Size = new System.Drawing.Size(116, 20);
            this.txtKthPoczta.TabIndex = 17;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(420, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Poczta:";
            // 
            // txtKthMiejscowosc
            // 
            this.txtKthMiejscowosc.Location = new System.Drawing.Point(303, 13);
            this.txtKthMiejscowosc.Name = "txtKthMiejscowosc";
            this.txtKthMiejscowosc.ReadOnly = true;
            this.txtKthMiejscowosc.Size = new System.Drawing.Size(100, 20);
            this.txtKthMiejscowosc.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(420, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Kod pocz.:";
            // 
            // txtKthKraj
            // 
            this.txtKthKraj.Location = new System.Drawing.Point(93, 13);
            this.txtKthKraj.Name = "txtKthKraj";
            this.txtKthKraj.ReadOnly = true;
            this.txtKthKraj.Size = new System.Drawing.Size(117, 20);
            this.txtKthKraj.TabIndex = 15;
            // 
            // txtKthPesel
            // 
            this.txtKthPesel.Location = new System.Drawing.Point(491, 63);
            this.txtKthPesel.Name = "txtKthPesel";
            this.txtKthPesel.ReadOnly = true;
            this.txtKthPesel.Size = new System.Drawing.Size(116, 20);
            this.txtKthPesel.TabIndex = 14;
            // 
            // txtKthRegon
            // 
            this.txtKthRegon.Location = new System.Drawing.Point(311, 63);
            this.txtKthRegon.Name = "txtKthRegon";
            this.txtKthRegon.ReadOnly = true;
            this.txtKthRegon.Size = new System.Drawing.Size(100, 20);
            this.txtKthRegon.TabIndex = 13;
            // 
            // txtKthNip
            // 
            this.txtKthNip.Location = new System.Drawing.Point(101, 63);
            this.txtKthNip.Name = "txtKthNip";
            this.txtKthNip.ReadOnly = true;
            this.txtKthNip.Size = new System.Drawing.Size(117, 20);
            this.txtKthNip.TabIndex = 12;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(231, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "REGON:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(428, 66);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "PESEL:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(28, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "NIP:";
            // 
            // txtKthNazwa
            // 
            this.txtKthNazwa.Location = new System.Drawing.Point(101, 37);
            this.txtKthNazwa.Name = "txtKthNazwa";
            this.txtKthNazwa.ReadOnly = true;
            this.txtKthNazwa.Size = new System.Drawing.Size(506, 20);
            this.txtKthNazwa.TabIndex = 3;
            // 
            // txtKthNazwaSkr
            // 
            this.txtKthNazwaSkr.Location = new System.Drawing.Point(101, 11);
            this.txtKthNazwaSkr.Name = "txtKthNazwaSkr";
            this.txtKthNazwaSkr.ReadOnly = true;
            this.txtKthNazwaSkr.Size = new System.Drawing.Size(506, 20);
            this.txtKthNazwaSkr.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Nazwa pełna:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Nazwa skrócona:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.AutoSize = true;
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.infraExpanderPanel2);
            this.groupBox2.Location = new System.Drawing.Point(641, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 219);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Konta";
            // 
            // infraExpanderPanel2
            // 
            this.infraExpanderPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.infraExpanderPanel2.Location = new System.Drawing.Point(3, 16);
            this.infraExpanderPanel2.Name = "infraExpanderPanel2";
            this.infraExpanderPanel2.Size = new System.Drawing.Size(318, 200);
            this.infraExpanderPanel2.TabIndex = 0;
            // 
            // infraExpanderPanel2.ZawartoscGora
            // 
            this.infraExpanderPanel2.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.infraExpanderPanel2.ZawartoscGora.Controls.Add(this.txtKontaWybraneLista);
            this.infraExpanderPanel2.ZawartoscGora.Controls.Add(this.label3);
            this.infraExpanderPanel2.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraExpanderPanel2.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.infraExpanderPanel2.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.infraExpanderPanel2.ZawartoscGora.Name = "ZawartoscGora";
            this.infraExpanderPanel2.ZawartoscGora.Size = new System.Drawing.Size(288, 30);
            this.infraExpanderPanel2.ZawartoscGora.TabIndex = 0;
            // 
            // infraExpanderPanel2.ZawartoscRozwinieta
            // 
            this.infraExpanderPanel2.ZawartoscRozwinieta.Controls.Add(this.dgKonta);
            this.infraExpanderPanel2.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraExpanderPanel2.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.infraExpanderPanel2.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.infraExpanderPanel2.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.infraExpanderPanel2.ZawartoscRozwinieta.Size = new System.Drawing.Size(318, 170);
            this.infraExpanderPanel2.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // txtKontaWybraneLista
            // 
            this.txtKontaWybraneLista.Location = new System.Drawing.Point(92, 5);
            this.txtKontaWybraneLista.Name = "txtKontaWybraneLista";
            this.txtKontaWybraneLista.ReadOnly = true;
            this.txtKontaWybraneLista.Size = new System.Drawing.Size(188, 20);
            this.txtKontaWybraneLista.TabIndex = 1;
            this.txtKontaWybraneLista.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Konta wybrane:";
            // 
            // dgKonta
            // 
            this.dgKonta.AllowEditing = true;
            this.dgKonta.AutoSearchDelay = 5D;
            this.dgKonta.ColumnInfo = resources.GetString("dgKonta.ColumnInfo");
            this.dgKonta.DataSource = this.bdsXtpOpis;
            this.dgKonta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKonta.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgKonta.FiltrIgnorujKolumne = null;
            this.dgKonta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKonta.Location = new System.Drawing.Point(0, 0);
            this.dgKonta.Name = "dgKonta";
            this.dgKonta.OriginalFilter = null;
            this.dgKonta.Rows.Count = 2;
            this.dgKonta.Rows.DefaultSize = 17;
            this.dgKonta.Rows.Fixed = 2;
            this.dgKonta.Size = new System.Drawing.Size(318, 170);
            this.dgKonta.StyleInfo = resources.GetString("dgKonta.StyleInfo");
            this.dgKonta.TabIndex = 0;
            this.dgKonta.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgKonta_AfterEdit);
            this.dgKonta.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgKonta_OwnerDrawCell);
            this.dgKonta.Click += new System.EventHandler(this.dgKonta_Click);
            // 
            // bdsXtpOpis
            // 
            this.bdsXtpOpis.DataMember = "XTPKOpis";
            this.bdsXtpOpis.DataSource = this.ds;
            // 
            // pnlFiltrySumy
            // 
            this.pnlFiltrySumy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGlownyLayout.SetColumnSpan(this.pnlFiltrySumy, 2);
            this.pnlFiltrySumy.Controls.Add(this.pnlSumy);
            this.pnlFiltrySumy.Controls.Add(this.groupBox3);
            this.pnlFiltrySumy.Location = new System.Drawing.Point(0, 225);
            this.pnlFiltrySumy.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFiltrySumy.Name = "pnlFiltrySumy";
            this.pnlFiltrySumy.Size = new System.Drawing.Size(968, 126);
            this.pnlFiltrySumy.TabIndex = 2;
            // 
            // pnlSumy
            // 
            this.pnlSumy.Controls.Add(this.pnlSumyKompensat);
            this.pnlSumy.Controls.Add(this.pnlSumyRozliczen);
            this.pnlSumy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumy.Location = new System.Drawing.Point(186, 0);
            this.pnlSumy.Name = "pnlSumy";
            this.pnlSumy.Size = new System.Drawing.Size(782, 126);
            this.pnlSumy.TabIndex = 5;
            // 
            // pnlSumyKompensat
            // 
            this.pnlSumyKompensat.Controls.Add(this.rbKompSumaZaznaczonych);
            this.pnlSumyKompensat.Controls.Add(this.rbKompSumaWszystkich);
            this.pnlSumyKompensat.Controls.Add(this.dgSumyZbiorczeKomp);
            this.pnlSumyKompensat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumyKompensat.Location = new System.Drawing.Point(0, 0);
            this.pnlSumyKompensat.Name = "pnlSumyKompensat";
            this.pnlSumyKompensat.Padding = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.pnlSumyKompensat.Size = new System.Drawing.Size(782, 126);
            this.pnlSumyKompensat.TabIndex = 2;
            this.pnlSumyKompensat.TabStop = false;
            this.pnlSumyKompensat.Text = "Sumy";
            this.pnlSumyKompensat.Visible = false;
            // 
            // rbKompSumaZaznaczonych
            // 
            this.rbKompSumaZaznaczonych.AutoSize = true;
            this.rbKompSumaZaznaczonych.Location = new System.Drawing.Point(252, -1);
            this.rbKompSumaZaznaczonych.Name = "rbKompSumaZaznaczonych";
            this.rbKompSumaZaznaczonych.Size = new System.Drawing.Size(193, 17);
            this.rbKompSumaZaznaczonych.TabIndex = 2;
            this.rbKompSumaZaznaczonych.TabStop = true;
            this.rbKompSumaZaznaczonych.Text = "Suma zaznaczonych rozrachunków";
            this.rbKompSumaZaznaczonych.UseVisualStyleBackColor = true;
            this.rbKompSumaZaznaczonych.CheckedChanged += new System.EventHandler(this.rbSumaKompensatRodzaj_CheckedChanged);
            // 
            // rbKompSumaWszystkich
            // 
            this.rbKompSumaWszystkich.AutoSize = true;
            this.rbKompSumaWszystkich.Checked = true;
            this.rbKompSumaWszystkich.Location = new System.Drawing.Point(60, -1);
            this.rbKompSumaWszystkich.Name = "rbKompSumaWszystkich";
            this.rbKompSumaWszystkich.Size = new System.Drawing.Size(176, 17);
            this.rbKompSumaWszystkich.TabIndex = 1;
            this.rbKompSumaWszystkich.TabStop = true;
            this.rbKompSumaWszystkich.Text = "Suma wszystkich rozrachunków";
            this.rbKompSumaWszystkich.UseVisualStyleBackColor = true;
            this.rbKompSumaWszystkich.CheckedChanged += new System.EventHandler(this.rbSumaKompensatRodzaj_CheckedChanged);
            // 
            // dgSumyZbiorczeKomp
            // 
            this.dgSumyZbiorczeKomp.AllowEditing = true;
            this.dgSumyZbiorczeKomp.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.dgSumyZbiorczeKomp.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgSumyZbiorczeKomp.AutoSearchDelay = 5D;
            this.dgSumyZbiorczeKomp.ColumnInfo = resources.GetString("dgSumyZbiorczeKomp.ColumnInfo");
            this.dgSumyZbiorczeKomp.DataSource = this.bdsSumyKompensat;
            this.dgSumyZbiorczeKomp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSumyZbiorczeKomp.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgSumyZbiorczeKomp.ExtendLastCol = false;
            this.dgSumyZbiorczeKomp.FiltrIgnorujKolumne = null;
            this.dgSumyZbiorczeKomp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgSumyZbiorczeKomp.Location = new System.Drawing.Point(3, 21);
            this.dgSumyZbiorczeKomp.Name = "dgSumyZbiorczeKomp";
            this.dgSumyZbiorczeKomp.OriginalFilter = "";
            this.dgSumyZbiorczeKomp.Rows.Count = 3;
            this.dgSumyZbiorczeKomp.Rows.DefaultSize = 17;
            this.dgSumyZbiorczeKomp.Rows.Fixed = 3;
            this.dgSumyZbiorczeKomp.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgSumyZbiorczeKomp.Size = new System.Drawing.Size(776, 102);
            this.dgSumyZbiorczeKomp.StyleInfo = resources.GetString("dgSumyZbiorczeKomp.StyleInfo");
            this.dgSumyZbiorczeKomp.TabIndex = 0;
            this.dgSumyZbiorczeKomp.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgSumyZbiorczeKomp_AfterEdit);
            this.dgSumyZbiorczeKomp.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgSumyZbiorczeKomp_OwnerDrawCell);
            // 
            // bdsSumyKompensat
            // 
            this.bdsSumyKompensat.DataMember = "Podsumowanie";
            this.bdsSumyKompensat.DataSource = this.dsKompensaty;
            this.bdsSumyKompensat.Filter = "";
            // 
            // dsKompensaty
            // 
            this.dsKompensaty.DataSetName = "DSUzgadnianieRozrachunkow";
            this.dsKompensaty.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlSumyRozliczen
            // 
            this.pnlSumyRozliczen.Controls.Add(this.rbSumaZaznaczonych);
            this.pnlSumyRozliczen.Controls.Add(this.rbSumaWszystkich);
            this.pnlSumyRozliczen.Controls.Add(this.dgSumyZbiorcze);
            this.pnlSumyRozliczen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumyRozliczen.Location = new System.Drawing.Point(0, 0);
            this.pnlSumyRozliczen.Name = "pnlSumyRozliczen";
            this.pnlSumyRozliczen.Padding = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.pnlSumyRozliczen.Size = new System.Drawing.Size(782, 126);
            this.pnlSumyRozliczen.TabIndex = 1;
            this.pnlSumyRozliczen.TabStop = false;
            this.pnlSumyRozliczen.Text = "Sumy";
            // 
            // rbSumaZaznaczonych
            // 
            this.rbSumaZaznaczonych.AutoSize = true;
            this.rbSumaZaznaczonych.Location = new System.Drawing.Point(252, -1);
            this.rbSumaZaznaczonych.Name = "rbSumaZaznaczonych";
            this.rbSumaZaznaczonych.Size = new System.Drawing.Size(193, 17);
            this.rbSumaZaznaczonych.TabIndex = 2;
            this.rbSumaZaznaczonych.TabStop = true;
            this.rbSumaZaznaczonych.Text = "Suma zaznaczonych rozrachunków";
            this.rbSumaZaznaczonych.UseVisualStyleBackColor = true;
            this.rbSumaZaznaczonych.CheckedChanged += new System.EventHandler(this.rbSumaRodzaj_CheckedChanged);
            // 
            // rbSumaWszystkich
            // 
            this.rbSumaWszystkich.AutoSize = true;
            this.rbSumaWszystkich.Checked = true;
            this.rbSumaWszystkich.Location = new System.Drawing.Point(60, -1);
            this.rbSumaWszystkich.Name = "rbSumaWszystkich";
            this.rbSumaWszystkich.Size = new System.Drawing.Size(176, 17);
            this.rbSumaWszystkich.TabIndex = 1;
            this.rbSumaWszystkich.TabStop = true;
            this.rbSumaWszystkich.Text = "Suma wszystkich rozrachunków";
            this.rbSumaWszystkich.UseVisualStyleBackColor = true;
            this.rbSumaWszystkich.CheckedChanged += new System.EventHandler(this.rbSumaRodzaj_CheckedChanged);
            // 
            // dgSumyZbiorcze
            // 
            this.dgSumyZbiorcze.AllowEditing = true;
            this.dgSumyZbiorcze.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.dgSumyZbiorcze.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgSumyZbiorcze.AutoSearchDelay = 5D;
            this.dgSumyZbiorcze.ColumnInfo = resources.GetString("dgSumyZbiorcze.ColumnInfo");
            this.dgSumyZbiorcze.DataSource = this.bdsSumy;
            this.dgSumyZbiorcze.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSumyZbiorcze.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgSumyZbiorcze.ExtendLastCol = false;
            this.dgSumyZbiorcze.FiltrIgnorujKolumne = null;
            this.dgSumyZbiorcze.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgSumyZbiorcze.Location = new System.Drawing.Point(3, 21);
            this.dgSumyZbiorcze.Name = "dgSumyZbiorcze";
            this.dgSumyZbiorcze.OriginalFilter = "";
            this.dgSumyZbiorcze.Rows.Count = 3;
            this.dgSumyZbiorcze.Rows.DefaultSize = 17;
            this.dgSumyZbiorcze.Rows.Fixed = 3;
            this.dgSumyZbiorcze.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgSumyZbiorcze.Size = new System.Drawing.Size(776, 102);
            this.dgSumyZbiorcze.StyleInfo = resources.GetString("dgSumyZbiorcze.StyleInfo");
            this.dgSumyZbiorcze.TabIndex = 0;
            this.dgSumyZbiorcze.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgSumyZbiorcze_AfterEdit);
            this.dgSumyZbiorcze.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgSumyZbiorcze_OwnerDrawCell);
            // 
            // bdsSumy
            // 
            this.bdsSumy.DataMember = "Podsumowanie";
            this.bdsSumy.DataSource = this.ds;
            this.bdsSumy.Filter = "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblDataOperacji);
            this.groupBox3.Controls.Add(this.ideDataOperacji);
            this.groupBox3.Controls.Add(this.rbStanWgDatyOperacji);
            this.groupBox3.Controls.Add(this.rbStanWgDatyKsiegowej);
            this.groupBox3.Controls.Add(this.rbStanAktualny);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 126);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filtry";
            // 
            // lblDataOperacji
            // 
            this.lblDataOperacji.AutoSize = true;
            this.lblDataOperacji.Location = new System.Drawing.Point(9, 95);
            this.lblDataOperacji.Name = "lblDataOperacji";
            this.lblDataOperacji.Size = new System.Drawing.Size(33, 13);
            this.lblDataOperacji.TabIndex = 4;
            this.lblDataOperacji.Text = "Data:";
            // 
            // ideDataOperacji
            // 
            this.ideDataOperacji._NazwaPola = "Stan na dzień wg daty operacji";
            this.ideDataOperacji._Wymagane = true;
            this.ideDataOperacji.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideDataOperacji.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideDataOperacji.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideDataOperacji.EmptyAsNull = true;
            this.ideDataOperacji.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideDataOperacji.Location = new System.Drawing.Point(49, 92);
            this.ideDataOperacji.Name = "ideDataOperacji";
            this.ideDataOperacji.Size = new System.Drawing.Size(122, 20);
            this.ideDataOperacji.TabIndex = 3;
            this.ideDataOperacji.Tag = null;
            this.ideDataOperacji.ValueChanged += new System.EventHandler(this.ideDataOperacji_ValueChanged);
            // 
            // rbStanWgDatyOperacji
            // 
            this.rbStanWgDatyOperacji.AutoSize = true;
            this.rbStanWgDatyOperacji.Location = new System.Drawing.Point(12, 68);
            this.rbStanWgDatyOperacji.Name = "rbStanWgDatyOperacji";
            this.rbStanWgDatyOperacji.Size = new System.Drawing.Size(102, 17);
            this.rbStanWgDatyOperacji.TabIndex = 2;
            this.rbStanWgDatyOperacji.TabStop = true;
            this.rbStanWgDatyOperacji.Text = "wg daty operacji";
            this.rbStanWgDatyOperacji.UseVisualStyleBackColor = true;
            this.rbStanWgDatyOperacji.CheckedChanged += new System.EventHandler(this.rbStan_CheckedChanged);
            // 
            // rbStanWgDatyKsiegowej
            // 
            this.rbStanWgDatyKsiegowej.AutoSize = true;
            this.rbStanWgDatyKsiegowej.Location = new System.Drawing.Point(12, 45);
            this.rbStanWgDatyKsiegowej.Name = "rbStanWgDatyKsiegowej";
            this.rbStanWgDatyKsiegowej.Size = new System.Drawing.Size(112, 17);
            this.rbStanWgDatyKsiegowej.TabIndex = 1;
            this.rbStanWgDatyKsiegowej.TabStop = true;
            this.rbStanWgDatyKsiegowej.Text = "wg daty księgowej";
            this.rbStanWgDatyKsiegowej.UseVisualStyleBackColor = true;
            this.rbStanWgDatyKsiegowej.CheckedChanged += new System.EventHandler(this.rbStan_CheckedChanged);
            // 
            // rbStanAktualny
            // 
            this.rbStanAktualny.AutoSize = true;
            this.rbStanAktualny.Location = new System.Drawing.Point(12, 22);
            this.rbStanAktualny.Name = "rbStanAktualny";
            this.rbStanAktualny.Size = new System.Drawing.Size(90, 17);
            this.rbStanAktualny.TabIndex = 0;
            this.rbStanAktualny.TabStop = true;
            this.rbStanAktualny.Text = "Stan aktualny";
            this.rbStanAktualny.UseVisualStyleBackColor = true;
            this.rbStanAktualny.CheckedChanged += new System.EventHandler(this.rbStan_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGlownyLayout.SetColumnSpan(this.tabControl1, 2);
            this.tabControl1.Controls.Add(this.tabNierozrachowane);
            this.tabControl1.Controls.Add(this.tabWszystkie);
            this.tabControl1.Controls.Add(this.tabKompensaty);
            this.tabControl1.Location = new System.Drawing.Point(3, 354);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(962, 1);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabNierozrachowane
            // 
            this.tabNierozrachowane.Controls.Add(this.panel4);
            this.tabNierozrachowane.Location = new System.Drawing.Point(4, 22);
            this.tabNierozrachowane.Name = "tabNierozrachowane";
            this.tabNierozrachowane.Padding = new System.Windows.Forms.Padding(3);
            this.tabNierozrachowane.Size = new System.Drawing.Size(954, 0);
            this.tabNierozrachowane.TabIndex = 0;
            this.tabNierozrachowane.Text = "Nierozrachowane";
            this.tabNierozrachowane.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgtreeDekretyNierozrachowane);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(948, 0);
            this.panel4.TabIndex = 0;
            // 
            // dgtreeDekretyNierozrachowane
            // 
            this.dgtreeDekretyNierozrachowane._ZmieniajWysokosc = true;
            this.dgtreeDekretyNierozrachowane._ZmieniajWysokoscNaglowka = true;
            this.dgtreeDekretyNierozrachowane.CellNoteManager = null;
            this.dgtreeDekretyNierozrachowane.ColumnInfo = resources.GetString("dgtreeDekretyNierozrachowane.ColumnInfo");
            this.dgtreeDekretyNierozrachowane.DataSource = this.bdsRDekrety;
            this.dgtreeDekretyNierozrachowane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtreeDekretyNierozrachowane.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgtreeDekretyNierozrachowane.ExtendLastColEx = false;
            this.dgtreeDekretyNierozrachowane.KolumnaRelacjiDoRozwijania = null;
            this.dgtreeDekretyNierozrachowane.Location = new System.Drawing.Point(0, 0);
            this.dgtreeDekretyNierozrachowane.Name = "dgtreeDekretyNierozrachowane";
            this.dgtreeDekretyNierozrachowane.Rows.Count = 1;
            this.dgtreeDekretyNierozrachowane.Rows.DefaultSize = 17;
            this.dgtreeDekretyNierozrachowane.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgtreeDekretyNierozrachowane.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgtreeDekretyNierozrachowane.Size = new System.Drawing.Size(948, 0);
            this.dgtreeDekretyNierozrachowane.TabIndex = 0;
            this.dgtreeDekretyNierozrachowane.SetupColumns += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_SetupColumns);
            this.dgtreeDekretyNierozrachowane.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeSort);
            this.dgtreeDekretyNierozrachowane.BeforeExpandRow += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeExpandRow);
            this.dgtreeDekretyNierozrachowane.RowColChange += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_RowColChange);
            this.dgtreeDekretyNierozrachowane.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgtreeDekretyNierozrachowane_AfterEdit);
            // 
            // bdsRDekrety
            // 
            this.bdsRDekrety.DataMember = "FKRdekrety";
            this.bdsRDekrety.DataSource = this.ds;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnZaznaczOdznacz);
            this.panel5.Controls.Add(this.btnZmienNrPary);
            this.panel5.Controls.Add(this.chkGrupuRodzajRozrNierozr);
            this.panel5.Controls.Add(this.btnPokazDowod);
            this.panel5.Controls.Add(this.btnCofnijRozliczenie);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, -27);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(948, 27);
            this.panel5.TabIndex = 0;
            // 
            // btnZaznaczOdznacz
            // 
            this.btnZaznaczOdznacz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZaznaczOdznacz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZaznaczOdznacz.Location = new System.Drawing.Point(219, 2);
            this.btnZaznaczOdznacz.Name = "btnZaznaczOdznacz";
            this.btnZaznaczOdznacz.Size = new System.Drawing.Size(155, 22);
            this.btnZaznaczOdznacz.TabIndex = 1;
            this.btnZaznaczOdznacz.Text = "Zaznacz/Odznacz wszystkie";
            this.btnZaznaczOdznacz.UseVisualStyleBackColor = true;
            this.btnZaznaczOdznacz.Click += new System.EventHandler(this.btnZaznaczOdznacz_Click);
            // 
            // btnZmienNrPary
            // 
            this.btnZmienNrPary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZmienNrPary.Image = global::Infra.NFK.Properties.Resources._126_Edit_16x16_72;
            this.btnZmienNrPary.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZmienNrPary.Location = new System.Drawing.Point(468, 3);
            this.btnZmienNrPary.Name = "btnZmienNrPary";
            this.btnZmienNrPary.Size = new System.Drawing.Size(155, 22);
            this.btnZmienNrPary.TabIndex = 2;
            this.btnZmienNrPary.Text = "Zmień nr pary";
            this.btnZmienNrPary.UseVisualStyleBackColor = true;
            this.btnZmienNrPary.Click += new System.EventHandler(this.btnZmienNrPary_Click);
            // 
            // chkGrupuRodzajRozrNierozr
            // 
            this.chkGrupuRodzajRozrNierozr.AutoSize = true;
            this.chkGrupuRodzajRozrNierozr.Location = new System.Drawing.Point(8, 7);
            this.chkGrupuRodzajRozrNierozr.Name = "chkGrupuRodzajRozrNierozr";
            this.chkGrupuRodzajRozrNierozr.Size = new System.Drawing.Size(205, 17);
            this.chkGrupuRodzajRozrNierozr.TabIndex = 0;
            this.chkGrupuRodzajRozrNierozr.Text = "Grupuj w ramach rodzaju rozrachunku";
            this.chkGrupuRodzajRozrNierozr.UseVisualStyleBackColor = true;
            this.chkGrupuRodzajRozrNierozr.CheckedChanged += new System.EventHandler(this.chkGrupuRodzajRozr_CheckedChanged);
            // 
            // btnPokazDowod
            // 
            this.btnPokazDowod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPokazDowod.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnPokazDowod.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazDowod.Location = new System.Drawing.Point(629, 3);
            this.btnPokazDowod.Name = "btnPokazDowod";
            this.btnPokazDowod.Size = new System.Drawing.Size(155, 22);
            this.btnPokazDowod.TabIndex = 3;
            this.btnPokazDowod.Text = "Pokaż do&wód";
            this.btnPokazDowod.UseVisualStyleBackColor = true;
            this.btnPokazDowod.Click += new System.EventHandler(this.btnPokazDowod_Click);
            // 
            // btnCofnijRozliczenie
            // 
            this.btnCofnijRozliczenie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCofnijRozliczenie.Enabled = false;
            this.btnCofnijRozliczenie.Image = global::Infra.NFK.Properties.Resources.Edit_UndoHS;
            this.btnCofnijRozliczenie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCofnijRozliczenie.Location = new System.Drawing.Point(790, 3);
            this.btnCofnijRozliczenie.Name = "btnCofnijRozliczenie";
            this.btnCofnijRozliczenie.Size = new System.Drawing.Size(155, 22);
            this.btnCofnijRozliczenie.TabIndex = 4;
            this.btnCofnijRozliczenie.Text = "&Cofnij rozliczenie";
            this.btnCofnijRozliczenie.UseVisualStyleBackColor = true;
            this.btnCofnijRozliczenie.Click += new System.EventHandler(this.btnCofnijRozliczenie_Click);
            // 
            // tabWszystkie
            // 
            this.tabWszystkie.Controls.Add(this.panel6);
            this.tabWszystkie.Location = new System.Drawing.Point(4, 22);
            this.tabWszystkie.Name = "tabWszystkie";
            this.tabWszystkie.Padding = new System.Windows.Forms.Padding(3);
            this.tabWszystkie.Size = new System.Drawing.Size(954, 334);
            this.tabWszystkie.TabIndex = 1;
            this.tabWszystkie.Text = "Wszystkie";
            this.tabWszystkie.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgtreeDekretyWszystkie);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(948, 328);
            this.panel6.TabIndex = 1;
            // 
            // dgtreeDekretyWszystkie
            // 
            this.dgtreeDekretyWszystkie._ZmieniajWysokosc = true;
            this.dgtreeDekretyWszystkie._ZmieniajWysokoscNaglowka = true;
            this.dgtreeDekretyWszystkie.AllowEditing = false;
            this.dgtreeDekretyWszystkie.CellNoteManager = null;
            this.dgtreeDekretyWszystkie.ColumnInfo = resources.GetString("dgtreeDekretyWszystkie.ColumnInfo");
            this.dgtreeDekretyWszystkie.DataSource = this.bdsRDekretyWszystkie;
            this.dgtreeDekretyWszystkie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtreeDekretyWszystkie.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgtreeDekretyWszystkie.ExtendLastColEx = false;
            this.dgtreeDekretyWszystkie.KolumnaRelacjiDoRozwijania = null;
            this.dgtreeDekretyWszystkie.Location = new System.Drawing.Point(0, 0);
            this.dgtreeDekretyWszystkie.Name = "dgtreeDekretyWszystkie";
            this.dgtreeDekretyWszystkie.Rows.Count = 1;
            this.dgtreeDekretyWszystkie.Rows.DefaultSize = 17;
            this.dgtreeDekretyWszystkie.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgtreeDekretyWszystkie.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgtreeDekretyWszystkie.Size = new System.Drawing.Size(948, 301);
            this.dgtreeDekretyWszystkie.TabIndex = 0;
            this.dgtreeDekretyWszystkie.SetupColumns += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_SetupColumns);
            this.dgtreeDekretyWszystkie.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeSort);
            this.dgtreeDekretyWszystkie.BeforeExpandRow += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeExpandRow);
            this.dgtreeDekretyWszystkie.RowColChange += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_RowColChange);
            // 
            // bdsRDekretyWszystkie
            // 
            this.bdsRDekretyWszystkie.DataMember = "FKRdekrety";
            this.bdsRDekretyWszystkie.DataSource = this.dsWszystkie;
            // 
            // dsWszystkie
            // 
            this.dsWszystkie.DataSetName = "DSUzgadnianieRozrachunkow";
            this.dsWszystkie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.chkGrupuRodzajRozrWszystkie);
            this.panel7.Controls.Add(this.btnPokazDowodWszystkie);
            this.panel7.Controls.Add(this.btnCofnijRozliczenieZaklWszystkie);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 301);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(948, 27);
            this.panel7.TabIndex = 1;
            // 
            // chkGrupuRodzajRozrWszystkie
            // 
            this.chkGrupuRodzajRozrWszystkie.AutoSize = true;
            this.chkGrupuRodzajRozrWszystkie.Location = new System.Drawing.Point(8, 7);
            this.chkGrupuRodzajRozrWszystkie.Name = "chkGrupuRodzajRozrWszystkie";
            this.chkGrupuRodzajRozrWszystkie.Size = new System.Drawing.Size(205, 17);
            this.chkGrupuRodzajRozrWszystkie.TabIndex = 3;
            this.chkGrupuRodzajRozrWszystkie.Text = "Grupuj w ramach rodzaju rozrachunku";
            this.chkGrupuRodzajRozrWszystkie.UseVisualStyleBackColor = true;
            this.chkGrupuRodzajRozrWszystkie.CheckedChanged += new System.EventHandler(this.chkGrupuRodzajRozr_CheckedChanged);
            // 
            // btnPokazDowodWszystkie
            // 
            this.btnPokazDowodWszystkie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPokazDowodWszystkie.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.btnPokazDowodWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPokazDowodWszystkie.Location = new System.Drawing.Point(629, 3);
            this.btnPokazDowodWszystkie.Name = "btnPokazDowodWszystkie";
            this.btnPokazDowodWszystkie.Size = new System.Drawing.Size(155, 22);
            this.btnPokazDowodWszystkie.TabIndex = 0;
            this.btnPokazDowodWszystkie.Text = "Pokaż do&wód";
            this.btnPokazDowodWszystkie.UseVisualStyleBackColor = true;
            this.btnPokazDowodWszystkie.Click += new System.EventHandler(this.btnPokazDowodWszystkie_Click);
            // 
            // btnCofnijRozliczenieZaklWszystkie
            // 
            this.btnCofnijRozliczenieZaklWszystkie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCofnijRozliczenieZaklWszystkie.Enabled = false;
            this.btnCofnijRozliczenieZaklWszystkie.Image = global::Infra.NFK.Properties.Resources.Edit_UndoHS;
            this.btnCofnijRozliczenieZaklWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCofnijRozliczenieZaklWszystkie.Location = new System.Drawing.Point(790, 3);
            this.btnCofnijRozliczenieZaklWszystkie.Name = "btnCofnijRozliczenieZaklWszystkie";
            this.btnCofnijRozliczenieZaklWszystkie.Size = new System.Drawing.Size(155, 22);
            this.btnCofnijRozliczenieZaklWszystkie.TabIndex = 1;
            this.btnCofnijRozliczenieZaklWszystkie.Text = "&Cofnij rozliczenie";
            this.btnCofnijRozliczenieZaklWszystkie.UseVisualStyleBackColor = true;
            this.btnCofnijRozliczenieZaklWszystkie.Click += new System.EventHandler(this.btnCofnijRozliczenieZaklWszystkie_Click);
            // 
            // tabKompensaty
            // 
            this.tabKompensaty.Controls.Add(this.panel8);
            this.tabKompensaty.Location = new System.Drawing.Point(4, 22);
            this.tabKompensaty.Name = "tabKompensaty";
            this.tabKompensaty.Padding = new System.Windows.Forms.Padding(3);
            this.tabKompensaty.Size = new System.Drawing.Size(954, 334);
            this.tabKompensaty.TabIndex = 2;
            this.tabKompensaty.Text = "Kompensaty";
            this.tabKompensaty.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dgtreeKompensaty);
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(3, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(948, 328);
            this.panel8.TabIndex = 1;
            // 
            // dgtreeKompensaty
            // 
            this.dgtreeKompensaty._ZmieniajWysokosc = true;
            this.dgtreeKompensaty._ZmieniajWysokoscNaglowka = true;
            this.dgtreeKompensaty.CellNoteManager = null;
            this.dgtreeKompensaty.ColumnInfo = resources.GetString("dgtreeKompensaty.ColumnInfo");
            this.dgtreeKompensaty.DataSource = this.bdsRDekretyKompensaty;
            this.dgtreeKompensaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtreeKompensaty.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgtreeKompensaty.ExtendLastColEx = false;
            this.dgtreeKompensaty.KolumnaRelacjiDoRozwijania = null;
            this.dgtreeKompensaty.Location = new System.Drawing.Point(0, 0);
            this.dgtreeKompensaty.Name = "dgtreeKompensaty";
            this.dgtreeKompensaty.Rows.Count = 1;
            this.dgtreeKompensaty.Rows.DefaultSize = 17;
            this.dgtreeKompensaty.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dgtreeKompensaty.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Both;
            this.dgtreeKompensaty.Size = new System.Drawing.Size(948, 301);
            this.dgtreeKompensaty.TabIndex = 0;
            this.dgtreeKompensaty.SetupColumns += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_SetupColumns);
            this.dgtreeKompensaty.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeSort);
            this.dgtreeKompensaty.BeforeExpandRow += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgtreeDekretyNierozrachowaneIWszystkie_BeforeExpandRow);
            this.dgtreeKompensaty.RowColChange += new System.EventHandler(this.dgtreeDekretyNierozrachowaneIWszystkie_RowColChange);
            this.dgtreeKompensaty.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgtreeKompensaty_AfterEdit);
            // 
            // bdsRDekretyKompensaty
            // 
            this.bdsRDekretyKompensaty.DataMember = "FKRdekrety";
            this.bdsRDekretyKompensaty.DataSource = this.dsKompensaty;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.chkGrupuRodzajRozrKompensaty);
            this.panel9.Controls.Add(this.button2);
            this.panel9.Controls.Add(this.button3);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 301);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(948, 27);
            this.panel9.TabIndex = 1;
            // 
            // chkGrupuRodzajRozrKompensaty
            // 
            this.chkGrupuRodzajRozrKompensaty.AutoSize = true;
            this.chkGrupuRodzajRozrKompensaty.Location = new System.Drawing.Point(8, 7);
            this.chkGrupuRodzajRozrKompensaty.Name = "chkGrupuRodzajRozrKompensaty";
            this.chkGrupuRodzajRozrKompensaty.Size = new System.Drawing.Size(205, 17);
            this.chkGrupuRodzajRozrKompensaty.TabIndex = 2;
            this.chkGrupuRodzajRozrKompensaty.Text = "Grupuj w ramach rodzaju rozrachunku";
            this.chkGrupuRodzajRozrKompensaty.UseVisualStyleBackColor = true;
            this.chkGrupuRodzajRozrKompensaty.CheckedChanged += new System.EventHandler(this.chkGrupuRodzajRozr_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Image = global::Infra.NFK.Properties.Resources.epPokazDeklaracje;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Location = new System.Drawing.Point(629, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(155, 22);
            this.button2.TabIndex = 0;
            this.button2.Text = "Pokaż do&wód";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Enabled = false;
            this.button3.Image = global::Infra.NFK.Properties.Resources.Edit_UndoHS;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Location = new System.Drawing.Point(790, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(155, 22);
            this.button3.TabIndex = 1;
            this.button3.Text = "&Cofnij rozliczenie";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // pnlDol
            // 
            this.pnlDol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGlownyLayout.SetColumnSpan(this.pnlDol, 2);
            this.pnlDol.Controls.Add(this.pnlRozlicznieKompensaty);
            this.pnlDol.Controls.Add(this.pnlRozliczenie);
            this.pnlDol.Location = new System.Drawing.Point(0, 325);
            this.pnlDol.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDol.Name = "pnlDol";
            this.pnlDol.Size = new System.Drawing.Size(968, 300);
            this.pnlDol.TabIndex = 5;
            // 
            // pnlRozlicznieKompensaty
            // 
            this.pnlRozlicznieKompensaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozlicznieKompensaty.Location = new System.Drawing.Point(0, 0);
            this.pnlRozlicznieKompensaty.Name = "pnlRozlicznieKompensaty";
            this.pnlRozlicznieKompensaty.Size = new System.Drawing.Size(968, 300);
            this.pnlRozlicznieKompensaty.TabIndex = 4;
            this.pnlRozlicznieKompensaty.Visible = false;
            this.pnlRozlicznieKompensaty.RozwinietyChaged += new System.EventHandler(this.pnlRozlicznieKompensaty_RozwinietyChaged);
            // 
            // pnlRozlicznieKompensaty.ZawartoscGora
            // 
            this.pnlRozlicznieKompensaty.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlRozlicznieKompensaty.ZawartoscGora.Controls.Add(this.tableLayoutPanel2);
            this.pnlRozlicznieKompensaty.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozlicznieKompensaty.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlRozlicznieKompensaty.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRozlicznieKompensaty.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlRozlicznieKompensaty.ZawartoscGora.Size = new System.Drawing.Size(938, 30);
            this.pnlRozlicznieKompensaty.ZawartoscGora.TabIndex = 0;
            // 
            // pnlRozlicznieKompensaty.ZawartoscRozwinieta
            // 
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Controls.Add(this.ucGridUzgadnianieKompensat);
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.Size = new System.Drawing.Size(968, 270);
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblKompensatyParyInformacja, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lnkKompensatySzczegoly, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(938, 30);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Rozliczenie kompensat";
            // 
            // lblKompensatyParyInformacja
            // 
            this.lblKompensatyParyInformacja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKompensatyParyInformacja.AutoSize = true;
            this.lblKompensatyParyInformacja.Location = new System.Drawing.Point(125, 8);
            this.lblKompensatyParyInformacja.Name = "lblKompensatyParyInformacja";
            this.lblKompensatyParyInformacja.Size = new System.Drawing.Size(0, 13);
            this.lblKompensatyParyInformacja.TabIndex = 1;
            // 
            // lnkKompensatySzczegoly
            // 
            this.lnkKompensatySzczegoly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkKompensatySzczegoly.AutoSize = true;
            this.lnkKompensatySzczegoly.Location = new System.Drawing.Point(131, 8);
            this.lnkKompensatySzczegoly.Name = "lnkKompensatySzczegoly";
            this.lnkKompensatySzczegoly.Size = new System.Drawing.Size(60, 13);
            this.lnkKompensatySzczegoly.TabIndex = 2;
            this.lnkKompensatySzczegoly.TabStop = true;
            this.lnkKompensatySzczegoly.Text = "Pokaż pary";
            this.lnkKompensatySzczegoly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkKompensatySzczegoly_LinkClicked);
            // 
            // ucGridUzgadnianieKompensat
            // 
            this.ucGridUzgadnianieKompensat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGridUzgadnianieKompensat.Location = new System.Drawing.Point(0, 0);
            this.ucGridUzgadnianieKompensat.Name = "ucGridUzgadnianieKompensat";
            this.ucGridUzgadnianieKompensat.Size = new System.Drawing.Size(968, 270);
            this.ucGridUzgadnianieKompensat.TabIndex = 0;
            this.ucGridUzgadnianieKompensat.ZmianaRozliczenia += new System.EventHandler<Infra.NFK.Rozrachunki.RozliczeniaRowEventArgs>(this.ucGridUzgadnianieKompensat_ZmianaRozliczenia);
            // 
            // pnlRozliczenie
            // 
            this.pnlRozliczenie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozliczenie.Location = new System.Drawing.Point(0, 0);
            this.pnlRozliczenie.Name = "pnlRozliczenie";
            this.pnlRozliczenie.Size = new System.Drawing.Size(968, 300);
            this.pnlRozliczenie.TabIndex = 3;
            this.pnlRozliczenie.RozwinietyChaged += new System.EventHandler(this.pnlRozliczenie_RozwinietyChaged);
            // 
            // pnlRozliczenie.ZawartoscGora
            // 
            this.pnlRozliczenie.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlRozliczenie.ZawartoscGora.Controls.Add(this.tableLayoutPanel1);
            this.pnlRozliczenie.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozliczenie.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlRozliczenie.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRozliczenie.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlRozliczenie.ZawartoscGora.Size = new System.Drawing.Size(938, 30);
            this.pnlRozliczenie.ZawartoscGora.TabIndex = 0;
            // 
            // pnlRozliczenie.ZawartoscRozwinieta
            // 
            this.pnlRozliczenie.ZawartoscRozwinieta.Controls.Add(this.ucGridUzgadnianieRozrachunkow1);
            this.pnlRozliczenie.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRozliczenie.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlRozliczenie.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRozliczenie.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlRozliczenie.ZawartoscRozwinieta.Size = new System.Drawing.Size(968, 270);
            this.pnlRozliczenie.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRozliczenieParyInformacja, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lnkRozliczenieSzczegoly, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(938, 30);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Rozliczenie rozrachunków";
            // 
            // lblRozliczenieParyInformacja
            // 
            this.lblRozliczenieParyInformacja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRozliczenieParyInformacja.AutoSize = true;
            this.lblRozliczenieParyInformacja.Location = new System.Drawing.Point(140, 8);
            this.lblRozliczenieParyInformacja.Name = "lblRozliczenieParyInformacja";
            this.lblRozliczenieParyInformacja.Size = new System.Drawing.Size(0, 13);
            this.lblRozliczenieParyInformacja.TabIndex = 1;
            // 
            // lnkRozliczenieSzczegoly
            // 
            this.lnkRozliczenieSzczegoly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkRozliczenieSzczegoly.AutoSize = true;
            this.lnkRozliczenieSzczegoly.Location = new System.Drawing.Point(146, 8);
            this.lnkRozliczenieSzczegoly.Name = "lnkRozliczenieSzczegoly";
            this.lnkRozliczenieSzczegoly.Size = new System.Drawing.Size(60, 13);
            this.lnkRozliczenieSzczegoly.TabIndex = 2;
            this.lnkRozliczenieSzczegoly.TabStop = true;
            this.lnkRozliczenieSzczegoly.Text = "Pokaż pary";
            this.lnkRozliczenieSzczegoly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRozliczenieSzczegoly_LinkClicked);
            // 
            // ucGridUzgadnianieRozrachunkow1
            // 
            this.ucGridUzgadnianieRozrachunkow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGridUzgadnianieRozrachunkow1.Location = new System.Drawing.Point(0, 0);
            this.ucGridUzgadnianieRozrachunkow1.Name = "ucGridUzgadnianieRozrachunkow1";
            this.ucGridUzgadnianieRozrachunkow1.Size = new System.Drawing.Size(968, 270);
            this.ucGridUzgadnianieRozrachunkow1.TabIndex = 0;
            this.ucGridUzgadnianieRozrachunkow1.ZmianaRozliczenia += new System.EventHandler<Infra.NFK.Rozrachunki.RozliczeniaRowEventArgs>(this.ucGridUzgadnianieRozrachunkow1_ZmianaRozliczenia);
            // 
            // bdsAnalityka
            // 
            this.bdsAnalityka.DataMember = "Analityka";
            this.bdsAnalityka.DataSource = this.ds;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCofnijWieleRozliczen);
            this.panel2.Controls.Add(this.btnZapiszKompensaty);
            this.panel2.Controls.Add(this.btnAutomatycznieRozlicz);
            this.panel2.Controls.Add(this.btnDrukuj);
            this.panel2.Controls.Add(this.btnZamknij);
            this.panel2.Controls.Add(this.btnZapisz);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 641);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 28);
            this.panel2.TabIndex = 2;
            // 
            // btnCofnijWieleRozliczen
            // 
            this.btnCofnijWieleRozliczen.Image = global::Infra.NFK.Properties.Resources.Edit_UndoHS;
            this.btnCofnijWieleRozliczen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCofnijWieleRozliczen.Location = new System.Drawing.Point(194, 2);
            this.btnCofnijWieleRozliczen.Name = "btnCofnijWieleRozliczen";
            this.btnCofnijWieleRozliczen.Size = new System.Drawing.Size(171, 23);
            this.btnCofnijWieleRozliczen.TabIndex = 1;
            this.btnCofnijWieleRozliczen.Text = "Cofnij wiele rozliczeń";
            this.btnCofnijWieleRozliczen.UseVisualStyleBackColor = true;
            this.btnCofnijWieleRozliczen.Click += new System.EventHandler(this.btnCofnijWieleRozliczen_Click);
            // 
            // btnZapiszKompensaty
            // 
            this.btnZapiszKompensaty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapiszKompensaty.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnZapiszKompensaty.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapiszKompensaty.Location = new System.Drawing.Point(679, 2);
            this.btnZapiszKompensaty.Name = "btnZapiszKompensaty";
            this.btnZapiszKompensaty.Size = new System.Drawing.Size(95, 23);
            this.btnZapiszKompensaty.TabIndex = 2;
            this.btnZapiszKompensaty.Text = "K&ompensuj";
            this.btnZapiszKompensaty.UseVisualStyleBackColor = true;
            this.btnZapiszKompensaty.Click += new System.EventHandler(this.btnZapiszKompensaty_Click);
            // 
            // btnAutomatycznieRozlicz
            // 
            this.btnAutomatycznieRozlicz.Image = global::Infra.NFK.Properties.Resources.generuj;
            this.btnAutomatycznieRozlicz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAutomatycznieRozlicz.Location = new System.Drawing.Point(8, 2);
            this.btnAutomatycznieRozlicz.Name = "btnAutomatycznieRozlicz";
            this.btnAutomatycznieRozlicz.Size = new System.Drawing.Size(171, 23);
            this.btnAutomatycznieRozlicz.TabIndex = 0;
            this.btnAutomatycznieRozlicz.Text = "Automatyczne rozliczenie";
            this.btnAutomatycznieRozlicz.UseVisualStyleBackColor = true;
            this.btnAutomatycznieRozlicz.Click += new System.EventHandler(this.btnAutomatycznieRozlicz_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Image = global::Infra.NFK.Properties.Resources.Drukowanie;
            this.btnDrukuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDrukuj.Location = new System.Drawing.Point(881, 2);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(95, 23);
            this.btnDrukuj.TabIndex = 4;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZamknij.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnZamknij.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZamknij.Location = new System.Drawing.Point(780, 2);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(95, 23);
            this.btnZamknij.TabIndex = 3;
            this.btnZamknij.Text = "&Zamknij";
            this.btnZamknij.UseVisualStyleBackColor = true;
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnZapisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapisz.Location = new System.Drawing.Point(679, 2);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(95, 23);
            this.btnZapisz.TabIndex = 0;
            this.btnZapisz.Text = "R&ozlicz";
            this.btnZapisz.UseVisualStyleBackColor = true;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // walRozliczenia
            // 
            this.walRozliczenia._Kontrolka = this.ucGridUzgadnianieRozrachunkow1;
            this.walRozliczenia._NazwaKontrolki = "Rozliczenia";
            this.walRozliczenia._CustomValidation += new Infra.Formy.ValidateControl(this.walRozliczenia__CustomValidation);
            // 
            // FrmUzgadnianieRozrachunkow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 669);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "FrmUzgadnianieRozrachunkow";
            this.Text = "Uzgadnianie rozrachunków";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUzgadnianieRozrachunkow_FormClosing);
            this.Load += new System.EventHandler(this.FrmUzgadnianieRozrachunkow_Load);
            this.Shown += new System.EventHandler(this.FrmUzgadnianieRozrachunkow_Shown);
            this.panel1.ResumeLayout(false);
            this.pnlGlownyLayout.ResumeLayout(false);
            this.pnlGlownyLayout.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.infraExpanderPanel1.ZawartoscGora.ResumeLayout(false);
            this.infraExpanderPanel1.ZawartoscGora.PerformLayout();
            this.infraExpanderPanel1.ZawartoscRozwinieta.ResumeLayout(false);
            this.infraExpanderPanel1.ZawartoscRozwinieta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraExpanderPanel1)).EndInit();
            this.infraExpanderPanel1.ResumeLayout(false);
            this.infraExpanderPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnalityka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSySlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.infraExpanderPanel2.ZawartoscGora.ResumeLayout(false);
            this.infraExpanderPanel2.ZawartoscGora.PerformLayout();
            this.infraExpanderPanel2.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraExpanderPanel2)).EndInit();
            this.infraExpanderPanel2.ResumeLayout(false);
            this.infraExpanderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKonta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXtpOpis)).EndInit();
            this.pnlFiltrySumy.ResumeLayout(false);
            this.pnlSumy.ResumeLayout(false);
            this.pnlSumyKompensat.ResumeLayout(false);
            this.pnlSumyKompensat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyZbiorczeKomp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumyKompensat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsKompensaty)).EndInit();
            this.pnlSumyRozliczen.ResumeLayout(false);
            this.pnlSumyRozliczen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSumyZbiorcze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsSumy)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideDataOperacji)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabNierozrachowane.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeDekretyNierozrachowane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekrety)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabWszystkie.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeDekretyWszystkie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyWszystkie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWszystkie)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tabKompensaty.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgtreeKompensaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRDekretyKompensaty)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.pnlDol.ResumeLayout(false);
            this.pnlRozlicznieKompensaty.ZawartoscGora.ResumeLayout(false);
            this.pnlRozlicznieKompensaty.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRozlicznieKompensaty)).EndInit();
            this.pnlRozlicznieKompensaty.ResumeLayout(false);
            this.pnlRozlicznieKompensaty.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pnlRozliczenie.ZawartoscGora.ResumeLayout(false);
            this.pnlRozliczenie.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRozliczenie)).EndInit();
            this.pnlRozliczenie.ResumeLayout(false);
            this.pnlRozliczenie.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsAnalityka)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        private InfraFormExtender infraFormExtender1;
        private Panel panel1;
        private Panel panel2;
        private InfraC1Combo cmbLista;
        private GroupBox groupBox1;
        private InfraExpanderPanel infraExpanderPanel1;
        private Label label1;
        private GroupBox groupBox3;
        private RadioButton rbStanWgDatyKsiegowej;
        private RadioButton rbStanAktualny;
        private GroupBox groupBox5;
        private Label label8;
        private TextBox txtKthKodPoczt;
        private Label label9;
        private TextBox txtKthUlicaNumer;
        private Label label10;
        private TextBox txtKthPoczta;
        private Label label11;
        private TextBox txtKthMiejscowosc;
        private Label label12;
        private TextBox txtKthKraj;
        private TextBox txtKthPesel;
        private TextBox txtKthRegon;
        private TextBox txtKthNip;
        private Label label15;
        private Label label14;
        private Label label13;
        private TextBox txtKthNazwa;
        private TextBox txtKthNazwaSkr;
        private Label label7;
        private Label label4;
        private Label label2;
        public InfraKthCombo cmbAnalityka;
        private GroupBox groupBox2;
        private InfraExpanderPanel infraExpanderPanel2;
        private Infra.Formy.InfraFlexGrid dgKonta;
        private Label label3;
        private TextBox txtKontaWybraneLista;
        private TextBox txtCmbAnalitykaOpis;
        private DSUzgadnianieRozrachunkow ds;
        private BindingSource bdsXtpOpis;
        private TableLayoutPanel pnlGlownyLayout;
        public Panel pnlFiltrySumy;
        private BindingSource bdsSySlow;
        private BindingSource bdsAnalityka;
        private RadioButton rbStanWgDatyOperacji;
    
        private GroupBox pnlSumyRozliczen;
        private RadioButton rbSumaZaznaczonych;
        private RadioButton rbSumaWszystkich;
        private InfraFlexGrid dgSumyZbiorcze;
        private BindingSource bdsSumy;
        private TabControl tabControl1;
        private TabPage tabNierozrachowane;
        private Panel panel4;
        private C1FlexDataTree dgtreeDekretyNierozrachowane;
        private Panel panel5;
        private Button btnZaznaczOdznacz;
        private Button btnZmienNrPary;
        private CheckBox chkGrupuRodzajRozrNierozr;
        private Button btnPokazDowod;
        private Button btnCofnijRozliczenie;
        private TabPage tabWszystkie;
        private Panel panel6;
        private C1FlexDataTree dgtreeDekretyWszystkie;
        private Panel panel7;
        private CheckBox chkGrupuRodzajRozrWszystkie;
        private Button btnPokazDowodWszystkie;
        private Button btnCofnijRozliczenieZaklWszystkie;
        private TabPage tabKompensaty;
        private BindingSource bdsRDekrety;
        private BindingSource bdsRDekretyWszystkie;
        private DSUzgadnianieRozrachunkow dsWszystkie;
        private BindingSource bdsRDekretyKompensaty;
        private DSUzgadnianieRozrachunkow dsKompensaty;
        private Button btnAutomatycznieRozlicz;
        private Panel panel8;
        private C1FlexDataTree dgtreeKompensaty;
        private Panel panel9;
        private CheckBox chkGrupuRodzajRozrKompensaty;
        private Button button2;
        private Button button3;
        private Label lblDataOperacji;
        private Infra.Formy.InfraDateEdit ideDataOperacji;
        private GroupBox pnlSumyKompensat;
        private RadioButton rbKompSumaZaznaczonych;
        private RadioButton rbKompSumaWszystkich;
        private InfraFlexGrid dgSumyZbiorczeKomp;
        private BindingSource bdsSumyKompensat;
        private Panel pnlSumy;
        private Panel pnlDol;
        private InfraExpanderPanel pnlRozlicznieKompensaty;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label6;
        private Label lblKompensatyParyInformacja;
        private LinkLabel lnkKompensatySzczegoly;
        private Infra.NFK.Kompensaty.UCGridUzgadnianieKompensat ucGridUzgadnianieKompensat;
        private InfraExpanderPanel pnlRozliczenie;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label5;
        private Label lblRozliczenieParyInformacja;
        private LinkLabel lnkRozliczenieSzczegoly;
        private UCGridUzgadnianieRozrachunkow ucGridUzgadnianieRozrachunkow1;
        private Button btnCofnijWieleRozliczen;
        private Button btnZapiszKompensaty;
        public Button btnZapisz;
        public KomponentDoWalidacji walRozliczenia;
        private Button btnZamknij;
        private Button btnDrukuj;
    }
}
