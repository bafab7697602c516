using C1.Win.C1List;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydruk;
namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydawnictwa
{
    partial class FrmNierozrachIPrzetermNalWOkresach
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnWybObEwDopiszGrupe;
        private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
        private System.Windows.Forms.Label lblWyborDokStatus;
        private System.Windows.Forms.LinkLabel lnkWyborDok;
        private System.Windows.Forms.Label lblWyborDokumentowOpis;
        private Infra.Formy.InfraFlexGrid dgDefWybDok;
        private System.Windows.Forms.BindingSource bdsWybDok;
        private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnWybDokDopisz;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.Formy.InfraExpanderPanel pnlWyborObEw;
        private System.Windows.Forms.Label lblWyborObEwStatus;
        private System.Windows.Forms.LinkLabel lnkWyborObEw;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraFlexGrid infraFlexGrid1;
        private System.Windows.Forms.BindingSource bdsWybObEw;
        private Infra.NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnWybObEwZmien;
        private System.Windows.Forms.Button btnWybObEwDopiszDefinicje;
        private Infra.Formy.DropDownButton btnWybObEwUsun;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnPlikTXT;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.BindingSource bdsOkresyMcDo;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneRozr dsWartDomyslne;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraC1Combo cmbOkresDo;
        private Infra.Formy.InfraCheckBoxComboBox cmbStatusDokumentow;
        private System.Windows.Forms.Label lblStatusDok;
        private Infra.Formy.InfraDateEdit ideStanNaDzien;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private UcPodzialNaOkresy ucPodzialNaOkresyPrzeterminowane;
        private System.Windows.Forms.SaveFileDialog dlgZapiszTXT;
        private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNierozrachIPrzetermNalWOkresach));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.btnWybObEwDopiszGrupe = new System.Windows.Forms.Button();
            this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
            this.lblWyborDokStatus = new System.Windows.Forms.Label();
            this.lnkWyborDok = new System.Windows.Forms.LinkLabel();
            this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
            this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
            this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnWybDokDopisz = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.pnlWyborObEw = new Infra.Formy.InfraExpanderPanel();
            this.lblWyborObEwStatus = new System.Windows.Forms.Label();
            this.lnkWyborObEw = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.bdsWybObEw = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybObEw = new Infra.NFK.ZarzadzanieRaportami.DSWyborObEw();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnWybObEwZmien = new System.Windows.Forms.Button();
            this.btnWybObEwDopiszDefinicje = new System.Windows.Forms.Button();
            this.btnWybObEwUsun = new Infra.Formy.DropDownButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPlikTXT = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucPodzialNaOkresyPrzeterminowane = new Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.UcPodzialNaOkresy();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneRozr();
            this.cmbStatusDokumentow = new Infra.Formy.InfraCheckBoxComboBox();
            this.lblStatusDok = new System.Windows.Forms.Label();
            this.ideStanNaDzien = new Infra.Formy.InfraDateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
            this.dlgZapiszTXT = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
            this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborDokumentow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
            this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborObEw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPrzyciski.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).BeginInit();
            this.SuspendLayout();
            // 
            // btnWybObEwDopiszGrupe
            // 
            this.btnWybObEwDopiszGrupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwDopiszGrupe.Location = new System.Drawing.Point(321, 3);
            this.btnWybObEwDopiszGrupe.Name = "btnWybObEwDopiszGrupe";
            this.btnWybObEwDopiszGrupe.Size = new System.Drawing.Size(116, 23);
            this.btnWybObEwDopiszGrupe.TabIndex = 0;
            this.btnWybObEwDopiszGrupe.Text = "Dopi&sz grupę";
            this.btnWybObEwDopiszGrupe.UseVisualStyleBackColor = true;
            this.btnWybObEwDopiszGrupe.Click += new System.EventHandler(this.btnWybObEwDopiszGrupe_Click);
            // 
            // pnlWyborDokumentow
            // 
            this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborDokumentow.BackColor = System.Drawing.SystemColors.Control;
            this.pnlWyborDokumentow.Location = new System.Drawing.Point(3, 501);
            this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
            this.pnlWyborDokumentow.Size = new System.Drawing.Size(733, 175);
            this.pnlWyborDokumentow.TabIndex = 2;
            // 
            // pnlWyborDokumentow.ZawartoscGora
            // 
            this.pnlWyborDokumentow.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokStatus);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lnkWyborDok);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokumentowOpis);
            this.pnlWyborDokumentow.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborDokumentow.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(703, 30);
            this.pnlWyborDokumentow.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborDokumentow.ZawartoscRozwinieta
            // 
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.panel4);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(733, 145);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
            this.pnlWyborDokumentow.RozwinietyChaged += new System.EventHandler(this.pnlWybor_RozwinietyChaged);
            // 
            // lblWyborDokStatus
            // 
            this.lblWyborDokStatus.AutoSize = true;
            this.lblWyborDokStatus.Location = new System.Drawing.Point(259, 9);
            this.lblWyborDokStatus.Name = "lblWyborDokStatus";
            this.lblWyborDokStatus.Size = new System.Drawing.Size(139, 13);
            this.lblWyborDokStatus.TabIndex = 6;
            this.lblWyborDokStatus.Text = "Wybór dokumentów - status";
            // 
            // lnkWyborDok
            // 
            this.lnkWyborDok.AutoSize = true;
            this.lnkWyborDok.Location = new System.Drawing.Point(116, 9);
            this.lnkWyborDok.Name = "lnkWyborDok";
            this.lnkWyborDok.Size = new System.Drawing.Size(88, 13);
            this.lnkWyborDok.TabIndex = 5;
            this.lnkWyborDok.TabStop = true;
            this.lnkWyborDok.Text = "Pobierz z definicji";
            this.lnkWyborDok.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborDok_LinkClicked);
            // 
            // lblWyborDokumentowOpis
            // 
            this.lblWyborDokumentowOpis.AutoSize = true;
            this.lblWyborDokumentowOpis.Location = new System.Drawing.Point(3, 9);
            this.lblWyborDokumentowOpis.Name = "lblWyborDokumentowOpis";
            this.lblWyborDokumentowOpis.Size = new System.Drawing.Size(102, 13);
            this.lblWyborDokumentowOpis.TabIndex = 4;
            this.lblWyborDokumentowOpis.Text = "Wybór dokumentów";
            // 
            // dgDefWybDok
            // 
            this.dgDefWybDok.AutoSearchDelay = 5D;
            this.dgDefWybDok.ColumnInfo = resources.GetString("dgDefWybDok.ColumnInfo");
            this.dgDefWybDok.DataSource = this.bdsWybDok;
            this.dgDefWybDok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDefWybDok.FiltrIgnorujKolumne = null;
            this.dgDefWybDok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDefWybDok.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDefWybDok.KeyActionTab = ((C1.Win.C1FlexGrid.KeyActionEnum)(3));
            this.dgDefWybDok.Location = new System.Drawing.Point(0, 0);
            this.dgDefWybDok.Name = "dgDefWybDok";
            this.dgDefWybDok.OriginalFilter = "";
            this.dgDefWybDok.Rows.Count = 2;
            this.dgDefWybDok.Rows.DefaultSize = 17;
            this.dgDefWybDok.Rows.Fixed = 2;
            this.dgDefWybDok.Size = new System.Drawing.Size(733, 116);
            this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
            this.dgDefWybDok.TabIndex = 0;
            // 
            // bdsWybDok
            // 
            this.bdsWybDok.DataMember = "FKWyborDokDef";
            this.bdsWybDok.DataSource = this.dsWybDok;
            this.bdsWybDok.Filter = "";
            this.bdsWybDok.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsWybDok_ListChanged);
            // 
            // dsWybDok
            // 
            this.dsWybDok.DataSetName = "DSWybDok";
            this.dsWybDok.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnWybDokDopisz);
            this.panel4.Controls.Add(this.infraFormExtender1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 116);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(733, 29);
            this.panel4.TabIndex = 1;
            // 
            // btnWybDokDopisz
            // 
            this.btnWybDokDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybDokDopisz.Location = new System.Drawing.Point(649, 3);
            this.btnWybDokDopisz.Name = "btnWybDokDopisz";
            this.btnWybDokDopisz.Size = new System.Drawing.Size(75, 23);
            this.btnWybDokDopisz.TabIndex = 2;
            this.btnWybDokDopisz.Text = "Z&mień";
            this.btnWybDokDopisz.UseVisualStyleBackColor = true;
            this.btnWybDokDopisz.Click += new System.EventHandler(this.btnWybDokDopisz_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(16, 6);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 7;
            this.infraFormExtender1.TabStop = false;
            // 
            // pnlWyborObEw
            // 
            this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborObEw.Location = new System.Drawing.Point(3, 320);
            this.pnlWyborObEw.Name = "pnlWyborObEw";
            this.pnlWyborObEw.Size = new System.Drawing.Size(733, 175);
            this.pnlWyborObEw.TabIndex = 1;
            // 
            // pnlWyborObEw.ZawartoscGora
            // 
            this.pnlWyborObEw.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.lblWyborObEwStatus);
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.lnkWyborObEw);
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.label8);
            this.pnlWyborObEw.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborObEw.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(703, 30);
            this.pnlWyborObEw.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborObEw.ZawartoscRozwinieta
            // 
            this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.infraFlexGrid1);
            this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.panel7);
            this.pnlWyborObEw.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborObEw.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(733, 145);
            this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 1;
            this.pnlWyborObEw.RozwinietyChaged += new System.EventHandler(this.pnlWybor_RozwinietyChaged);
            // 
            // lblWyborObEwStatus
            // 
            this.lblWyborObEwStatus.AutoSize = true;
            this.lblWyborObEwStatus.Location = new System.Drawing.Point(259, 9);
            this.lblWyborObEwStatus.Name = "lblWyborObEwStatus";
            this.lblWyborObEwStatus.Size = new System.Drawing.Size(113, 13);
            this.lblWyborObEwStatus.TabIndex = 8;
            this.lblWyborObEwStatus.Text = "Wybór ob. ew. - status";
            // 
            // lnkWyborObEw
            // 
            this.lnkWyborObEw.AutoSize = true;
            this.lnkWyborObEw.Location = new System.Drawing.Point(116, 9);
            this.lnkWyborObEw.Name = "lnkWyborObEw";
            this.lnkWyborObEw.Size = new System.Drawing.Size(88, 13);
            this.lnkWyborObEw.TabIndex = 7;
            this.lnkWyborObEw.TabStop = true;
            this.lnkWyborObEw.Text = "Pobierz z definicji";
            this.lnkWyborObEw.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborObEw_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Wybór obiektów ewid.";
            // 
            // infraFlexGrid1
            // 
            this.infraFlexGrid1.AllowMerging = ((C1.Win.C1FlexGrid.AllowMergingEnum)(2));
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsWybObEw;
            this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid1.FiltrIgnorujKolumne = null;
            this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.infraFlexGrid1.KeyActionTab = ((C1.Win.C1FlexGrid.KeyActionEnum)(3));
            this.infraFlexGrid1.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new System.Drawing.Size(733, 116);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 4;
            // 
            // bdsWybObEw
            // 
            this.bdsWybObEw.DataMember = "FKWyborObEwDef";
            this.bdsWybObEw.DataSource = this.dsWybObEw;
            this.bdsWybObEw.Filter = "";
            this.bdsWybObEw.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsWybObEw_ListChanged);
            // 
            // dsWybObEw
            // 
            this.dsWybObEw.DataSetName = "DSWyborObEw";
            this.dsWybObEw.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnWybObEwZmien);
            this.panel7.Controls.Add(this.btnWybObEwDopiszDefinicje);
            this.panel7.Controls.Add(this.btnWybObEwUsun);
            this.panel7.Controls.Add(this.btnWybObEwDopiszGrupe);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 116);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(733, 29);
            this.panel7.TabIndex = 3;
            // 
            // btnWybObEwZmien
            // 
            this.btnWybObEwZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwZmien.Location = new System.Drawing.Point(565, 3);
            this.btnWybObEwZmien.Name = "btnWybObEwZmien";
            this.btnWybObEwZmien.Size = new System.Drawing.Size(78, 23);
            this.btnWybObEwZmien.TabIndex = 3;
            this.btnWybObEwZmien.Text = "Zmień";
            this.btnWybObEwZmien.UseVisualStyleBackColor = true;
            this.btnWybObEwZmien.Click += new System.EventHandler(this.btnWybObEwZmien_Click);
            // 
            // btnWybObEwDopiszDefinicje
            // 
            this.btnWybObEwDopiszDefinicje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwDopiszDefinicje.Location = new System.Drawing.Point(443, 3);
            this.btnWybObEwDopiszDefinicje.Name = "btnWybObEwDopiszDefinicje";
            this.btnWybObEwDopiszDefinicje.Size = new System.Drawing.Size(116, 23);
            this.btnWybObEwDopiszDefinicje.TabIndex = 2;
            this.btnWybObEwDopiszDefinicje.Text = "Dopi&sz definicję";
            this.btnWybObEwDopiszDefinicje.UseVisualStyleBackColor = true;
            this.btnWybObEwDopiszDefinicje.Click += new System.EventHandler(this.btnWybObEwDopiszDefinicje_Click);
            // 
            // btnWybObEwUsun
            // 
            this.btnWybObEwUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwUsun.AutoSize = true;
            this.btnWybObEwUsun.ButtonText = "U&suń";
            this.btnWybObEwUsun.Commands = new string[] {
        "Usuń wiersz",
        "Usuń wszystko"};
            this.btnWybObEwUsun.Location = new System.Drawing.Point(649, 3);
            this.btnWybObEwUsun.Name = "btnWybObEwUsun";
            this.btnWybObEwUsun.Size = new System.Drawing.Size(75, 23);
            this.btnWybObEwUsun.TabIndex = 1;
            this.btnWybObEwUsun.Text = "U&suń";
            this.btnWybObEwUsun.UseVisualStyleBackColor = true;
            this.btnWybObEwUsun.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnWybObEwUsun_CommandClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzyciski, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 525F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(826, 525);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Controls.Add(this.btnPlikTXT);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPrzyciski.Location = new System.Drawing.Point(745, 0);
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlPrzyciski.Size = new System.Drawing.Size(81, 525);
            this.pnlPrzyciski.TabIndex = 1;
            // 
            // btnPlikTXT
            // 
            this.btnPlikTXT.Location = new System.Drawing.Point(3, 3);
            this.btnPlikTXT.Name = "btnPlikTXT";
            this.btnPlikTXT.Size = new System.Drawing.Size(75, 23);
            this.btnPlikTXT.TabIndex = 0;
            this.btnPlikTXT.Text = "&Plik TXT";
            this.btnPlikTXT.UseVisualStyleBackColor = true;
            this.btnPlikTXT.Click += new System.EventHandler(this.btnPlikTXT_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Location = new System.Drawing.Point(3, 32);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 1;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoScroll = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlWyborDokumentow, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.pnlWyborObEw, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ucWyborKontPanel1, 0, 3);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(739, 519);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbOkresDo);
            this.panel1.Controls.Add(this.cmbStatusDokumentow);
            this.panel1.Controls.Add(this.lblStatusDok);
            this.panel1.Controls.Add(this.ideStanNaDzien);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(739, 317);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ucPodzialNaOkresyPrzeterminowane);
            this.groupBox1.Location = new System.Drawing.Point(12, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(713, 206);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Podział na okresy w dniach";
            // 
            // ucPodzialNaOkresyPrzeterminowane
            // 
            this.ucPodzialNaOkresyPrzeterminowane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPodzialNaOkresyPrzeterminowane.Location = new System.Drawing.Point(3, 16);
            this.ucPodzialNaOkresyPrzeterminowane.Name = "ucPodzialNaOkresyPrzeterminowane";
            this.ucPodzialNaOkresyPrzeterminowane.PokazKolumneCzyDrukowac = true;
            this.ucPodzialNaOkresyPrzeterminowane.Size = new System.Drawing.Size(707, 187);
            this.ucPodzialNaOkresyPrzeterminowane.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(257, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Informacje o przeterminowanych w stosunku do dnia:";
            // 
            // cmbOkresDo
            // 
            this.cmbOkresDo._NazwaPola = "Kartoteki za okres do";
            this.cmbOkresDo._PierwszaWartosc = -1;
            this.cmbOkresDo._Wymagane = false;
            this.cmbOkresDo.AddItemSeparator = ';';
            this.cmbOkresDo.AllowSort = false;
            this.cmbOkresDo.Caption = "";
            this.cmbOkresDo.CaptionHeight = 17;
            this.cmbOkresDo.CaptionStyle = style1;
            this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresDo.ColumnCaptionHeight = 17;
            this.cmbOkresDo.ColumnFooterHeight = 17;
            this.cmbOkresDo.ColumnWidth = 100;
            this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresDo.ContentHeight = 15;
            this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
            this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresDo.DisplayMember = "CustRokMies";
            this.cmbOkresDo.DropdownPosition = ((C1.Win.C1List.DropdownPositionEnum)(3));
            this.cmbOkresDo.DropDownWidth = 260;
            this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.EditorHeight = 15;
            this.cmbOkresDo.EvenRowStyle = style2;
            this.cmbOkresDo.ExtendRightColumn = true;
            this.cmbOkresDo.FooterStyle = style3;
            this.cmbOkresDo.HeadingStyle = style4;
            this.cmbOkresDo.HighLightRowStyle = style5;
            this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
            this.cmbOkresDo.ItemHeight = 15;
            this.cmbOkresDo.KolumnaOpisu = null;
            this.cmbOkresDo.KontrolkaOpisu = null;
            this.cmbOkresDo.Location = new System.Drawing.Point(290, 9);
            this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresDo.MaxDropDownItems = ((short)(20));
            this.cmbOkresDo.MaxLength = 32767;
            this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresDo.Name = "cmbOkresDo";
            this.cmbOkresDo.NullText = null;
            this.cmbOkresDo.OddRowStyle = style6;
            this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.SelectedStyle = style7;
            this.cmbOkresDo.Size = new System.Drawing.Size(152, 21);
            this.cmbOkresDo.Style = style8;
            this.cmbOkresDo.TabIndex = 1;
            this.cmbOkresDo.PropBag = resources.GetString("cmbOkresDo.PropBag");
            // 
            // bdsOkresyMcDo
            // 
            this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneRozr";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmbStatusDokumentow
            // 
            this.cmbStatusDokumentow._CheckedIndices = new int[0];
            this.cmbStatusDokumentow._CheckedIndicesString = "";
            this.cmbStatusDokumentow._CheckedItems = new object[0];
            this.cmbStatusDokumentow._NazwaPola = "Status dokumentów";
            this.cmbStatusDokumentow._Wymagane = false;
            this.cmbStatusDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatusDokumentow.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbStatusDokumentow.DisplayFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbStatusDokumentow.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbStatusDokumentow.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
            this.cmbStatusDokumentow.EditFormat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(1));
            this.cmbStatusDokumentow.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbStatusDokumentow.InitialSelection = ((C1.Win.C1Input.InitialSelectionEnum)(1));
            this.cmbStatusDokumentow.Location = new System.Drawing.Point(290, 67);
            this.cmbStatusDokumentow.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
            this.cmbStatusDokumentow.Size = new System.Drawing.Size(435, 20);
            this.cmbStatusDokumentow.TabIndex = 5;
            this.cmbStatusDokumentow.Tag = null;
            this.cmbStatusDokumentow.Value = "Object[] Array";
            this.cmbStatusDokumentow.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            this.cmbStatusDokumentow._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatLista);
            this.cmbStatusDokumentow._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatWybor);
            // 
            // lblStatusDok
            // 
            this.lblStatusDok.AutoSize = true;
            this.lblStatusDok.Location = new System.Drawing.Point(9, 70);
            this.lblStatusDok.Name = "lblStatusDok";
            this.lblStatusDok.Size = new System.Drawing.Size(104, 13);
            this.lblStatusDok.TabIndex = 4;
            this.lblStatusDok.Text = "Status dokumentów:";
            // 
            // ideStanNaDzien
            // 
            this.ideStanNaDzien._NazwaPola = "Informacje o przeterminowanych w stosunku do dnia";
            this.ideStanNaDzien._Wymagane = true;
            this.ideStanNaDzien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideStanNaDzien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideStanNaDzien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideStanNaDzien.EmptyAsNull = true;
            this.ideStanNaDzien.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.ideStanNaDzien.Location = new System.Drawing.Point(290, 38);
            this.ideStanNaDzien.Name = "ideStanNaDzien";
            this.ideStanNaDzien.Size = new System.Drawing.Size(152, 20);
            this.ideStanNaDzien.TabIndex = 3;
            this.ideStanNaDzien.Tag = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(188, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Rozrachunki według stanu na koniec:";
            // 
            // ucWyborKontPanel1
            // 
            this.ucWyborKontPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWyborKontPanel1.Location = new System.Drawing.Point(3, 682);
            this.ucWyborKontPanel1.Margin = new System.Windows.Forms.Padding(3);
            this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
            this.ucWyborKontPanel1.Size = new System.Drawing.Size(733, 30);
            this.ucWyborKontPanel1.TabIndex = 3;
            this.ucWyborKontPanel1.WyborKontSymbDef = "";
            this.ucWyborKontPanel1.ZmianaWyboruKont += new System.EventHandler(this.ucWyborKontPanel1_ZmianaWyboruKont);
            // 
            // dlgZapiszTXT
            // 
            this.dlgZapiszTXT.DefaultExt = "txt";
            this.dlgZapiszTXT.FileName = "salda.txt";
            this.dlgZapiszTXT.Filter = "Pliki *.txt|*.txt|Wszystkie pliki (*.*)|*.*";
            this.dlgZapiszTXT.Title = "Zapis do pliku TXT";
            // 
            // FrmNierozrachIPrzetermNalWOkresach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 525);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmNierozrachIPrzetermNalWOkresach";
            this.Text = "Nierozrachowane i przeterminowane należności w okresach";
            this.Load += new System.EventHandler(this.FrmNierozrachIPrzetermNalWOkresach_Load);
            this.pnlWyborDokumentow.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborDokumentow.ZawartoscGora.PerformLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).EndInit();
            this.pnlWyborDokumentow.ResumeLayout(false);
            this.pnlWyborDokumentow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
            this.panel4.ResumeLayout(false);
            this.pnlWyborObEw.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborObEw.ZawartoscGora.PerformLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).EndInit();
            this.pnlWyborObEw.ResumeLayout(false);
            this.pnlWyborObEw.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPrzyciski.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
