namespace Infra.NFK.PlanKont.ObrotySalda
{
	partial class FrmObrotySaldaCit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmObrotySaldaCit));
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
			this.bdsWzorzecPrezentacji = new System.Windows.Forms.BindingSource(this.components);
			this.bdsOkresyMc = new System.Windows.Forms.BindingSource(this.components);
			this.dsWartosciDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne();
			this.dsObrotySalda = new Infra.NFK.PlanKont.ObrotySalda.DSObrotySalda();
			this.label16 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.lblStatusOkna = new System.Windows.Forms.ToolStripStatusLabel();
			this.infraFormExtender = new Infra.Formy.InfraFormExtender(this.components);
			this.grid = new Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda();
			this.pnlParametryPodstawowe = new System.Windows.Forms.TableLayoutPanel();
			this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
			this.lblWyborDokStatus = new System.Windows.Forms.Label();
			this.lnkWyborDok = new System.Windows.Forms.LinkLabel();
			this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
			this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
			this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
			this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnWybDokDopisz = new System.Windows.Forms.Button();
			this.cmbWzorzecPrezentacji = new Infra.Formy.InfraC1Combo();
			this.label1 = new System.Windows.Forms.Label();
			this.lblNrZnacznikaCit = new System.Windows.Forms.Label();
			this.cmbNrZnacznikaCit = new System.Windows.Forms.ComboBox();
			this.lblOpisOkresRaport = new System.Windows.Forms.Label();
			this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
			this.btnPokaz = new System.Windows.Forms.Button();
			this.btnDrukuj = new System.Windows.Forms.Button();
			this.btnWyborOpcji = new System.Windows.Forms.Button();
			this.pnlLinia = new System.Windows.Forms.Panel();
			this.pnlParametryDodatkowe = new System.Windows.Forms.FlowLayoutPanel();
			this.lnkPoziomZnacznika = new System.Windows.Forms.LinkLabel();
			this.lblPoziomZnacznika = new System.Windows.Forms.Label();
			this.lnkRodzajKont = new System.Windows.Forms.LinkLabel();
			this.lblRodzajKont = new System.Windows.Forms.Label();
			this.lnkWaluta = new System.Windows.Forms.LinkLabel();
			this.lblWaluta = new System.Windows.Forms.Label();
			this.lnkRozrachunkowe = new System.Windows.Forms.LinkLabel();
			this.lblRozrachunkowe = new System.Windows.Forms.Label();
			this.lnkObiektyEwid = new System.Windows.Forms.LinkLabel();
			this.lblObiektyEwidencyjne = new System.Windows.Forms.Label();
			this.lnkSalda = new System.Windows.Forms.LinkLabel();
			this.lblSalda = new System.Windows.Forms.Label();
			this.lnkBezZerowychKont = new System.Windows.Forms.LinkLabel();
			this.lblBezZerowychKont = new System.Windows.Forms.Label();
			this.lnkBezZerowychOkresow = new System.Windows.Forms.LinkLabel();
			this.lblBezZerowychOkresów = new System.Windows.Forms.Label();
			this.pnlOkresDlaRaportu = new System.Windows.Forms.TableLayoutPanel();
			this.ideOkresDzien = new Infra.Formy.InfraDateEdit();
			this.cmbOkresMiesiac = new Infra.Formy.InfraC1Combo();
			this.cmbOkresRodzaj = new System.Windows.Forms.ComboBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cmbStatusDokumentow = new Infra.Formy.InfraCheckBoxComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.pnlOkresDlaKolumn = new Infra.Formy.InfraExpanderPanel();
			this.rbOkresKolDzien = new System.Windows.Forms.RadioButton();
			this.rbOkresKolMc = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ucWczytanieOkresowDlaKolumn1 = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.UCWczytanieOkresowDlaKolumn();
			this.lnkWzorzecSelekcji = new System.Windows.Forms.LinkLabel();
			this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
			this.dlgZapiszExcel = new System.Windows.Forms.SaveFileDialog();
			this.redrawManager = new Infra.Formy.RedrawManager();
			this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsObrotySalda)).BeginInit();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.pnlParametryPodstawowe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
			this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
			this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborDokumentow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacji)).BeginInit();
			this.pnlPrzyciski.SuspendLayout();
			this.pnlParametryDodatkowe.SuspendLayout();
			this.pnlOkresDlaRaportu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ideOkresDzien)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiac)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlOkresDlaKolumn)).BeginInit();
			this.pnlOkresDlaKolumn.ZawartoscGora.SuspendLayout();
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.SuspendLayout();
			this.pnlOkresDlaKolumn.SuspendLayout();
			this.SuspendLayout();
			// 
			// bdsWzorzecPrezentacji
			// 
			this.bdsWzorzecPrezentacji.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// bdsOkresyMc
			// 
			this.bdsOkresyMc.DataMember = "FKOkresySprawozdawcze";
			this.bdsOkresyMc.DataSource = this.dsWartosciDomyslne;
			// 
			// dsWartosciDomyslne
			// 
			this.dsWartosciDomyslne.DataSetName = "DSWartosciDomyslne";
			this.dsWartosciDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// dsObrotySalda
			// 
			this.dsObrotySalda.DataSetName = "DSObrotySalda";
			this.dsObrotySalda.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(77, 5);
			this.label16.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(41, 13);
			this.label16.TabIndex = 1;
			this.label16.Text = "label16";
			// 
			// label18
			// 
			this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(197, 5);
			this.label18.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 13);
			this.label18.TabIndex = 3;
			this.label18.Text = "label18";
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFormExtender);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.grid);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlParametryPodstawowe);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(942, 617);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(942, 664);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
			this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// statusStrip
			// 
			this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusOkna});
			this.statusStrip.Location = new System.Drawing.Point(0, 0);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.statusStrip.Size = new System.Drawing.Size(942, 22);
			this.statusStrip.TabIndex = 0;
			// 
			// lblStatusOkna
			// 
			this.lblStatusOkna.Name = "lblStatusOkna";
			this.lblStatusOkna.Size = new System.Drawing.Size(0, 17);
			// 
			// infraFormExtender
			// 
			this.infraFormExtender.Location = new System.Drawing.Point(135, 780);
			this.infraFormExtender.Name = "infraFormExtender";
			this.infraFormExtender.Size = new System.Drawing.Size(446, 16);
			this.infraFormExtender.SupressKeyEvents = false;
			this.infraFormExtender.TabIndex = 3;
			this.infraFormExtender.TabStop = false;
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 557);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(942, 60);
			this.grid.TabIndex = 3;
			// 
			// pnlParametryPodstawowe
			// 
			this.pnlParametryPodstawowe.AutoSize = true;
			this.pnlParametryPodstawowe.ColumnCount = 5;
			this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
			this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlParametryPodstawowe.Controls.Add(this.pnlWyborDokumentow, 0, 5);
			this.pnlParametryPodstawowe.Controls.Add(this.cmbWzorzecPrezentacji, 1, 0);
			this.pnlParametryPodstawowe.Controls.Add(this.label1, 0, 0);
			this.pnlParametryPodstawowe.Controls.Add(this.lblNrZnacznikaCit, 0, 1);
			this.pnlParametryPodstawowe.Controls.Add(this.cmbNrZnacznikaCit, 1, 1);
			this.pnlParametryPodstawowe.Controls.Add(this.lblOpisOkresRaport, 0, 2);
			this.pnlParametryPodstawowe.Controls.Add(this.pnlPrzyciski, 4, 0);
			this.pnlParametryPodstawowe.Controls.Add(this.pnlLinia, 0, 6);
			this.pnlParametryPodstawowe.Controls.Add(this.pnlParametryDodatkowe, 0, 7);
			this.pnlParametryPodstawowe.Controls.Add(this.pnlOkresDlaRaportu, 1, 2);
			this.pnlParametryPodstawowe.Controls.Add(this.panel2, 3, 2);
			this.pnlParametryPodstawowe.Controls.Add(this.label5, 2, 2);
			this.pnlParametryPodstawowe.Controls.Add(this.pnlOkresDlaKolumn, 0, 3);
			this.pnlParametryPodstawowe.Controls.Add(this.lnkWzorzecSelekcji, 2, 0);
			this.pnlParametryPodstawowe.Controls.Add(this.ucWyborKontPanel1, 0, 4);
			this.pnlParametryPodstawowe.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlParametryPodstawowe.Location = new System.Drawing.Point(0, 0);
			this.pnlParametryPodstawowe.Name = "pnlParametryPodstawowe";
			this.pnlParametryPodstawowe.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.pnlParametryPodstawowe.RowCount = 8;
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
			this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlParametryPodstawowe.Size = new System.Drawing.Size(942, 557);
			this.pnlParametryPodstawowe.TabIndex = 0;
			// 
			// pnlWyborDokumentow
			// 
			this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlParametryPodstawowe.SetColumnSpan(this.pnlWyborDokumentow, 2);
			this.pnlWyborDokumentow.Location = new System.Drawing.Point(3, 318);
			this.pnlWyborDokumentow.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
			this.pnlWyborDokumentow.Size = new System.Drawing.Size(528, 200);
			this.pnlWyborDokumentow.TabIndex = 19;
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
			this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(498, 30);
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
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(528, 170);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
			// 
			// lblWyborDokStatus
			// 
			this.lblWyborDokStatus.AutoSize = true;
			this.lblWyborDokStatus.Location = new System.Drawing.Point(331, 7);
			this.lblWyborDokStatus.Name = "lblWyborDokStatus";
			this.lblWyborDokStatus.Size = new System.Drawing.Size(139, 13);
			this.lblWyborDokStatus.TabIndex = 3;
			this.lblWyborDokStatus.Text = "Wybór dokumentów - status";
			// 
			// lnkWyborDok
			// 
			this.lnkWyborDok.AutoSize = true;
			this.lnkWyborDok.Location = new System.Drawing.Point(132, 7);
			this.lnkWyborDok.Name = "lnkWyborDok";
			this.lnkWyborDok.Size = new System.Drawing.Size(183, 13);
			this.lnkWyborDok.TabIndex = 2;
			this.lnkWyborDok.TabStop = true;
			this.lnkWyborDok.Text = "Pobierz wybór dokumentów z definicji";
			this.lnkWyborDok.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborDok_LinkClicked);
			// 
			// lblWyborDokumentowOpis
			// 
			this.lblWyborDokumentowOpis.AutoSize = true;
			this.lblWyborDokumentowOpis.Location = new System.Drawing.Point(3, 7);
			this.lblWyborDokumentowOpis.Name = "lblWyborDokumentowOpis";
			this.lblWyborDokumentowOpis.Size = new System.Drawing.Size(102, 13);
			this.lblWyborDokumentowOpis.TabIndex = 0;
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
			this.dgDefWybDok.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.dgDefWybDok.Location = new System.Drawing.Point(0, 0);
			this.dgDefWybDok.Name = "dgDefWybDok";
			this.dgDefWybDok.OriginalFilter = "";
			this.dgDefWybDok.Rows.Count = 2;
			this.dgDefWybDok.Rows.DefaultSize = 17;
			this.dgDefWybDok.Rows.Fixed = 2;
			this.dgDefWybDok.Size = new System.Drawing.Size(528, 141);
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
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 141);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(528, 29);
			this.panel4.TabIndex = 1;
			// 
			// btnWybDokDopisz
			// 
			this.btnWybDokDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWybDokDopisz.Location = new System.Drawing.Point(444, 3);
			this.btnWybDokDopisz.Name = "btnWybDokDopisz";
			this.btnWybDokDopisz.Size = new System.Drawing.Size(75, 23);
			this.btnWybDokDopisz.TabIndex = 2;
			this.btnWybDokDopisz.Text = "Z&mień";
			this.btnWybDokDopisz.UseVisualStyleBackColor = true;
			this.btnWybDokDopisz.Click += new System.EventHandler(this.btnWybDokDopisz_Click);
			// 
			// cmbWzorzecPrezentacji
			// 
			this.cmbWzorzecPrezentacji._NazwaPola = "Wzorzec prezentacji";
			this.cmbWzorzecPrezentacji._PierwszaWartosc = 0;
			this.cmbWzorzecPrezentacji._Wymagane = true;
			this.cmbWzorzecPrezentacji.AddItemSeparator = ';';
			this.cmbWzorzecPrezentacji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWzorzecPrezentacji.BtnSzukajVisible = true;
			this.cmbWzorzecPrezentacji.Caption = "";
			this.cmbWzorzecPrezentacji.CaptionHeight = 17;
			this.cmbWzorzecPrezentacji.CaptionStyle = style1;
			this.cmbWzorzecPrezentacji.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWzorzecPrezentacji.ColumnCaptionHeight = 17;
			this.cmbWzorzecPrezentacji.ColumnFooterHeight = 17;
			this.cmbWzorzecPrezentacji.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWzorzecPrezentacji.ContentHeight = 15;
			this.cmbWzorzecPrezentacji.DataSource = this.bdsWzorzecPrezentacji;
			this.cmbWzorzecPrezentacji.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWzorzecPrezentacji.DisplayMember = "Opis";
			this.cmbWzorzecPrezentacji.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWzorzecPrezentacji.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWzorzecPrezentacji.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacji.EditorHeight = 15;
			this.cmbWzorzecPrezentacji.EvenRowStyle = style2;
			this.cmbWzorzecPrezentacji.ExtendRightColumn = true;
			this.cmbWzorzecPrezentacji.FooterStyle = style3;
			this.cmbWzorzecPrezentacji.HeadingStyle = style4;
			this.cmbWzorzecPrezentacji.HighLightRowStyle = style5;
			this.cmbWzorzecPrezentacji.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacji.Images"))));
			this.cmbWzorzecPrezentacji.ItemHeight = 15;
			this.cmbWzorzecPrezentacji.KolumnaOpisu = null;
			this.cmbWzorzecPrezentacji.KontrolkaOpisu = null;
			this.cmbWzorzecPrezentacji.Location = new System.Drawing.Point(138, 3);
			this.cmbWzorzecPrezentacji.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
			this.cmbWzorzecPrezentacji.MatchEntryTimeout = ((long)(2000));
			this.cmbWzorzecPrezentacji.MaxDropDownItems = ((short)(20));
			this.cmbWzorzecPrezentacji.MaxLength = 32767;
			this.cmbWzorzecPrezentacji.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWzorzecPrezentacji.Name = "cmbWzorzecPrezentacji";
			this.cmbWzorzecPrezentacji.NullText = null;
			this.cmbWzorzecPrezentacji.OddRowStyle = style6;
			this.cmbWzorzecPrezentacji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWzorzecPrezentacji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacji.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacji.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWzorzecPrezentacji.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacji.SelectedStyle = style7;
			this.cmbWzorzecPrezentacji.Size = new System.Drawing.Size(370, 21);
			this.cmbWzorzecPrezentacji.Style = style8;
			this.cmbWzorzecPrezentacji.TabIndex = 2;
			this.cmbWzorzecPrezentacji.ValueMember = "Kod";
			this.cmbWzorzecPrezentacji.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
			this.cmbWzorzecPrezentacji.SelectedValueChanged += new System.EventHandler(this.cmbWzorzecPrezentacji_SelectedValueChanged);
			this.cmbWzorzecPrezentacji.PropBag = resources.GetString("cmbWzorzecPrezentacji.PropBag");
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new System.Drawing.Point(6, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wzorzec prezentacji:";
			// 
			// lblNrZnacznikaCit
			// 
			this.lblNrZnacznikaCit.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblNrZnacznikaCit.AutoSize = true;
			this.lblNrZnacznikaCit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblNrZnacznikaCit.Location = new System.Drawing.Point(6, 7);
			this.lblNrZnacznikaCit.Name = "lblNrZnacznikaCit";
			this.lblNrZnacznikaCit.Size = new System.Drawing.Size(126, 13);
			this.lblNrZnacznikaCit.TabIndex = 0;
			this.lblNrZnacznikaCit.Text = "Numer znacznika CIT:";
			// 
			// cmbNrZnacznikaCit
			// 
			this.cmbNrZnacznikaCit.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbNrZnacznikaCit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNrZnacznikaCit.FormattingEnabled = true;
			this.cmbNrZnacznikaCit.Location = new System.Drawing.Point(138, 3);
			this.cmbNrZnacznikaCit.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
			this.cmbNrZnacznikaCit.Name = "cmbNrZnacznikaCit";
			this.cmbNrZnacznikaCit.Size = new System.Drawing.Size(189, 21);
			this.cmbNrZnacznikaCit.TabIndex = 1;
			this.cmbNrZnacznikaCit.SelectedValueChanged += new System.EventHandler(this.cmbNrZnacznikaCit_SelectedValueChanged);
			// 
			// lblOpisOkresRaport
			// 
			this.lblOpisOkresRaport.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOpisOkresRaport.AutoSize = true;
			this.lblOpisOkresRaport.Location = new System.Drawing.Point(6, 44);
			this.lblOpisOkresRaport.Name = "lblOpisOkresRaport";
			this.lblOpisOkresRaport.Size = new System.Drawing.Size(38, 13);
			this.lblOpisOkresRaport.TabIndex = 1;
			this.lblOpisOkresRaport.Text = "Okres:";
			// 
			// pnlPrzyciski
			// 
			this.pnlPrzyciski.AutoSize = true;
			this.pnlPrzyciski.Controls.Add(this.btnPokaz);
			this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
			this.pnlPrzyciski.Controls.Add(this.btnWyborOpcji);
			this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlPrzyciski.Location = new System.Drawing.Point(854, 0);
			this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
			this.pnlPrzyciski.Name = "pnlPrzyciski";
			this.pnlPrzyciski.Padding = new System.Windows.Forms.Padding(3);
			this.pnlParametryPodstawowe.SetRowSpan(this.pnlPrzyciski, 8);
			this.pnlPrzyciski.Size = new System.Drawing.Size(88, 557);
			this.pnlPrzyciski.TabIndex = 5;
			// 
			// btnPokaz
			// 
			this.btnPokaz.Location = new System.Drawing.Point(6, 6);
			this.btnPokaz.Name = "btnPokaz";
			this.btnPokaz.Size = new System.Drawing.Size(75, 23);
			this.btnPokaz.TabIndex = 0;
			this.btnPokaz.Text = "&Pokaż";
			this.btnPokaz.UseVisualStyleBackColor = true;
			this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
			// 
			// btnDrukuj
			// 
			this.btnDrukuj.Location = new System.Drawing.Point(6, 35);
			this.btnDrukuj.Name = "btnDrukuj";
			this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
			this.btnDrukuj.TabIndex = 1;
			this.btnDrukuj.Text = "&Drukuj";
			this.btnDrukuj.UseVisualStyleBackColor = true;
			this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
			// 
			// btnWyborOpcji
			// 
			this.btnWyborOpcji.Location = new System.Drawing.Point(6, 64);
			this.btnWyborOpcji.Name = "btnWyborOpcji";
			this.btnWyborOpcji.Size = new System.Drawing.Size(75, 23);
			this.btnWyborOpcji.TabIndex = 2;
			this.btnWyborOpcji.Text = "Wybór &opcji";
			this.btnWyborOpcji.UseVisualStyleBackColor = true;
			this.btnWyborOpcji.Click += new System.EventHandler(this.btnWyborOpcji_Click);
			// 
			// pnlLinia
			// 
			this.pnlParametryPodstawowe.SetColumnSpan(this.pnlLinia, 4);
			this.pnlLinia.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLinia.Location = new System.Drawing.Point(3, 518);
			this.pnlLinia.Margin = new System.Windows.Forms.Padding(0);
			this.pnlLinia.Name = "pnlLinia";
			this.pnlLinia.Size = new System.Drawing.Size(851, 3);
			this.pnlLinia.TabIndex = 6;
			this.pnlLinia.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLinia_Paint);
			this.pnlLinia.Resize += new System.EventHandler(this.pnlLinia_Resize);
			// 
			// pnlParametryDodatkowe
			// 
			this.pnlParametryDodatkowe.AutoSize = true;
			this.pnlParametryPodstawowe.SetColumnSpan(this.pnlParametryDodatkowe, 4);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkPoziomZnacznika);
			this.pnlParametryDodatkowe.Controls.Add(this.lblPoziomZnacznika);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkRodzajKont);
			this.pnlParametryDodatkowe.Controls.Add(this.lblRodzajKont);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkWaluta);
			this.pnlParametryDodatkowe.Controls.Add(this.lblWaluta);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkRozrachunkowe);
			this.pnlParametryDodatkowe.Controls.Add(this.lblRozrachunkowe);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkObiektyEwid);
			this.pnlParametryDodatkowe.Controls.Add(this.lblObiektyEwidencyjne);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkSalda);
			this.pnlParametryDodatkowe.Controls.Add(this.lblSalda);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkBezZerowychKont);
			this.pnlParametryDodatkowe.Controls.Add(this.lblBezZerowychKont);
			this.pnlParametryDodatkowe.Controls.Add(this.lnkBezZerowychOkresow);
			this.pnlParametryDodatkowe.Controls.Add(this.lblBezZerowychOkresów);
			this.pnlParametryDodatkowe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlParametryDodatkowe.Location = new System.Drawing.Point(3, 521);
			this.pnlParametryDodatkowe.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.pnlParametryDodatkowe.Name = "pnlParametryDodatkowe";
			this.pnlParametryDodatkowe.Size = new System.Drawing.Size(848, 36);
			this.pnlParametryDodatkowe.TabIndex = 7;
			// 
			// lnkPoziomZnacznika
			// 
			this.lnkPoziomZnacznika.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkPoziomZnacznika.AutoSize = true;
			this.lnkPoziomZnacznika.Location = new System.Drawing.Point(3, 5);
			this.lnkPoziomZnacznika.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkPoziomZnacznika.Name = "lnkPoziomZnacznika";
			this.lnkPoziomZnacznika.Size = new System.Drawing.Size(68, 13);
			this.lnkPoziomZnacznika.TabIndex = 0;
			this.lnkPoziomZnacznika.TabStop = true;
			this.lnkPoziomZnacznika.Text = "Poziom znacznika:";
			this.lnkPoziomZnacznika.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPoziomZnacznika_LinkClicked);
			// 
			// lblPoziomZnacznika
			// 
			this.lblPoziomZnacznika.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPoziomZnacznika.AutoSize = true;
			this.lblPoziomZnacznika.Location = new System.Drawing.Point(77, 5);
			this.lblPoziomZnacznika.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblPoziomZnacznika.Name = "lblPoziomZnacznika";
			this.lblPoziomZnacznika.Size = new System.Drawing.Size(34, 13);
			this.lblPoziomZnacznika.TabIndex = 1;
			this.lblPoziomZnacznika.Text = "(brak)";
			// 
			// lnkRodzajKont
			// 
			this.lnkRodzajKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkRodzajKont.AutoSize = true;
			this.lnkRodzajKont.Location = new System.Drawing.Point(117, 5);
			this.lnkRodzajKont.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkRodzajKont.Name = "lnkRodzajKont";
			this.lnkRodzajKont.Size = new System.Drawing.Size(67, 13);
			this.lnkRodzajKont.TabIndex = 2;
			this.lnkRodzajKont.TabStop = true;
			this.lnkRodzajKont.Text = "Rodzaj kont:";
			this.lnkRodzajKont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRodzajKont_LinkClicked);
			// 
			// lblRodzajKont
			// 
			this.lblRodzajKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRodzajKont.AutoSize = true;
			this.lblRodzajKont.Location = new System.Drawing.Point(190, 5);
			this.lblRodzajKont.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblRodzajKont.Name = "lblRodzajKont";
			this.lblRodzajKont.Size = new System.Drawing.Size(34, 13);
			this.lblRodzajKont.TabIndex = 3;
			this.lblRodzajKont.Text = "(brak)";
			// 
			// lnkWaluta
			// 
			this.lnkWaluta.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkWaluta.AutoSize = true;
			this.lnkWaluta.Location = new System.Drawing.Point(230, 5);
			this.lnkWaluta.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkWaluta.Name = "lnkWaluta";
			this.lnkWaluta.Size = new System.Drawing.Size(44, 13);
			this.lnkWaluta.TabIndex = 4;
			this.lnkWaluta.TabStop = true;
			this.lnkWaluta.Text = "Waluta:";
			this.lnkWaluta.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWaluta_LinkClicked);
			// 
			// lblWaluta
			// 
			this.lblWaluta.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblWaluta.AutoSize = true;
			this.lblWaluta.Location = new System.Drawing.Point(280, 5);
			this.lblWaluta.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblWaluta.Name = "lblWaluta";
			this.lblWaluta.Size = new System.Drawing.Size(34, 13);
			this.lblWaluta.TabIndex = 5;
			this.lblWaluta.Text = "(brak)";
			// 
			// lnkRozrachunkowe
			// 
			this.lnkRozrachunkowe.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkRozrachunkowe.AutoSize = true;
			this.lnkRozrachunkowe.Location = new System.Drawing.Point(320, 5);
			this.lnkRozrachunkowe.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkRozrachunkowe.Name = "lnkRozrachunkowe";
			this.lnkRozrachunkowe.Size = new System.Drawing.Size(114, 13);
			this.lnkRozrachunkowe.TabIndex = 6;
			this.lnkRozrachunkowe.TabStop = true;
			this.lnkRozrachunkowe.Text = "Konta rozrachunkowe:";
			this.lnkRozrachunkowe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRozrachunkowe_LinkClicked);
			// 
			// lblRozrachunkowe
			// 
			this.lblRozrachunkowe.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRozrachunkowe.AutoSize = true;
			this.lblRozrachunkowe.Location = new System.Drawing.Point(440, 5);
			this.lblRozrachunkowe.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblRozrachunkowe.Name = "lblRozrachunkowe";
			this.lblRozrachunkowe.Size = new System.Drawing.Size(34, 13);
			this.lblRozrachunkowe.TabIndex = 7;
			this.lblRozrachunkowe.Text = "(brak)";
			// 
			// lnkObiektyEwid
			// 
			this.lnkObiektyEwid.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkObiektyEwid.AutoSize = true;
			this.lnkObiektyEwid.Location = new System.Drawing.Point(480, 5);
			this.lnkObiektyEwid.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkObiektyEwid.Name = "lnkObiektyEwid";
			this.lnkObiektyEwid.Size = new System.Drawing.Size(108, 13);
			this.lnkObiektyEwid.TabIndex = 8;
			this.lnkObiektyEwid.TabStop = true;
			this.lnkObiektyEwid.Text = "Obiekty ewidencyjne:";
			this.lnkObiektyEwid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkObiektyEwid_LinkClicked);
			// 
			// lblObiektyEwidencyjne
			// 
			this.lblObiektyEwidencyjne.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblObiektyEwidencyjne.AutoSize = true;
			this.lblObiektyEwidencyjne.Location = new System.Drawing.Point(594, 5);
			this.lblObiektyEwidencyjne.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblObiektyEwidencyjne.Name = "lblObiektyEwidencyjne";
			this.lblObiektyEwidencyjne.Size = new System.Drawing.Size(34, 13);
			this.lblObiektyEwidencyjne.TabIndex = 9;
			this.lblObiektyEwidencyjne.Text = "(brak)";
			// 
			// lnkSalda
			// 
			this.lnkSalda.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkSalda.AutoSize = true;
			this.lnkSalda.Location = new System.Drawing.Point(634, 5);
			this.lnkSalda.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkSalda.Name = "lnkSalda";
			this.lnkSalda.Size = new System.Drawing.Size(37, 13);
			this.lnkSalda.TabIndex = 10;
			this.lnkSalda.TabStop = true;
			this.lnkSalda.Text = "Salda:";
			this.lnkSalda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSalda_LinkClicked);
			// 
			// lblSalda
			// 
			this.lblSalda.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSalda.AutoSize = true;
			this.lblSalda.Location = new System.Drawing.Point(677, 5);
			this.lblSalda.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblSalda.Name = "lblSalda";
			this.lblSalda.Size = new System.Drawing.Size(34, 13);
			this.lblSalda.TabIndex = 11;
			this.lblSalda.Text = "(brak)";
			// 
			// lnkBezZerowychKont
			// 
			this.lnkBezZerowychKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkBezZerowychKont.AutoSize = true;
			this.lnkBezZerowychKont.Location = new System.Drawing.Point(717, 5);
			this.lnkBezZerowychKont.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkBezZerowychKont.Name = "lnkBezZerowychKont";
			this.lnkBezZerowychKont.Size = new System.Drawing.Size(100, 13);
			this.lnkBezZerowychKont.TabIndex = 12;
			this.lnkBezZerowychKont.TabStop = true;
			this.lnkBezZerowychKont.Text = "Bez zerowych kont:";
			this.lnkBezZerowychKont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBezZerowychKont_LinkClicked);
			// 
			// lblBezZerowychKont
			// 
			this.lblBezZerowychKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblBezZerowychKont.AutoSize = true;
			this.lblBezZerowychKont.Location = new System.Drawing.Point(3, 23);
			this.lblBezZerowychKont.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblBezZerowychKont.Name = "lblBezZerowychKont";
			this.lblBezZerowychKont.Size = new System.Drawing.Size(34, 13);
			this.lblBezZerowychKont.TabIndex = 13;
			this.lblBezZerowychKont.Text = "(brak)";
			// 
			// lnkBezZerowychOkresow
			// 
			this.lnkBezZerowychOkresow.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkBezZerowychOkresow.AutoSize = true;
			this.lnkBezZerowychOkresow.Location = new System.Drawing.Point(43, 23);
			this.lnkBezZerowychOkresow.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lnkBezZerowychOkresow.Name = "lnkBezZerowychOkresow";
			this.lnkBezZerowychOkresow.Size = new System.Drawing.Size(119, 13);
			this.lnkBezZerowychOkresow.TabIndex = 15;
			this.lnkBezZerowychOkresow.TabStop = true;
			this.lnkBezZerowychOkresow.Text = "Bez zerowych okresów:";
			this.lnkBezZerowychOkresow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBezZerowychOkresow_LinkClicked);
			// 
			// lblBezZerowychOkresów
			// 
			this.lblBezZerowychOkresów.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblBezZerowychOkresów.AutoSize = true;
			this.lblBezZerowychOkresów.Location = new System.Drawing.Point(168, 23);
			this.lblBezZerowychOkresów.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblBezZerowychOkresów.Name = "lblBezZerowychOkresów";
			this.lblBezZerowychOkresów.Size = new System.Drawing.Size(34, 13);
			this.lblBezZerowychOkresów.TabIndex = 0;
			this.lblBezZerowychOkresów.Text = "(brak)";
			// 
			// pnlOkresDlaRaportu
			// 
			this.pnlOkresDlaRaportu.AutoSize = true;
			this.pnlOkresDlaRaportu.ColumnCount = 2;
			this.pnlOkresDlaRaportu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlOkresDlaRaportu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlOkresDlaRaportu.Controls.Add(this.ideOkresDzien, 1, 1);
			this.pnlOkresDlaRaportu.Controls.Add(this.cmbOkresMiesiac, 1, 0);
			this.pnlOkresDlaRaportu.Controls.Add(this.cmbOkresRodzaj, 0, 0);
			this.pnlOkresDlaRaportu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOkresDlaRaportu.Location = new System.Drawing.Point(135, 27);
			this.pnlOkresDlaRaportu.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOkresDlaRaportu.Name = "pnlOkresDlaRaportu";
			this.pnlOkresDlaRaportu.RowCount = 2;
			this.pnlOkresDlaRaportu.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlOkresDlaRaportu.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlOkresDlaRaportu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlOkresDlaRaportu.Size = new System.Drawing.Size(396, 47);
			this.pnlOkresDlaRaportu.TabIndex = 9;
			// 
			// ideOkresDzien
			// 
			this.ideOkresDzien._NazwaPola = "Okres - wg stanu na dzień";
			this.ideOkresDzien._Wymagane = false;
			this.ideOkresDzien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ideOkresDzien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.ideOkresDzien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
			this.ideOkresDzien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.ideOkresDzien.EmptyAsNull = true;
			this.ideOkresDzien.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
			this.ideOkresDzien.Location = new System.Drawing.Point(198, 27);
			this.ideOkresDzien.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
			this.ideOkresDzien.Name = "ideOkresDzien";
			this.ideOkresDzien.Size = new System.Drawing.Size(175, 20);
			this.ideOkresDzien.TabIndex = 7;
			this.ideOkresDzien.Tag = null;
			this.ideOkresDzien.Visible = false;
			this.ideOkresDzien.ValueChanged += new System.EventHandler(this.ideOkresDzien_ValueChanged);
			// 
			// cmbOkresMiesiac
			// 
			this.cmbOkresMiesiac._NazwaPola = "Okres wg stanu za miesiąc";
			this.cmbOkresMiesiac._PierwszaWartosc = -1;
			this.cmbOkresMiesiac._Wymagane = false;
			this.cmbOkresMiesiac.AddItemSeparator = ';';
			this.cmbOkresMiesiac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbOkresMiesiac.Caption = "";
			this.cmbOkresMiesiac.CaptionHeight = 17;
			this.cmbOkresMiesiac.CaptionStyle = style9;
			this.cmbOkresMiesiac.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbOkresMiesiac.ColumnCaptionHeight = 17;
			this.cmbOkresMiesiac.ColumnFooterHeight = 17;
			this.cmbOkresMiesiac.ColumnWidth = 100;
			this.cmbOkresMiesiac.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbOkresMiesiac.ContentHeight = 15;
			this.cmbOkresMiesiac.DataSource = this.bdsOkresyMc;
			this.cmbOkresMiesiac.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbOkresMiesiac.DisplayMember = "CustRokMies";
			this.cmbOkresMiesiac.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.AboveLeft;
			this.cmbOkresMiesiac.DropDownWidth = 260;
			this.cmbOkresMiesiac.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbOkresMiesiac.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbOkresMiesiac.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresMiesiac.EditorHeight = 15;
			this.cmbOkresMiesiac.EvenRowStyle = style10;
			this.cmbOkresMiesiac.ExtendRightColumn = true;
			this.cmbOkresMiesiac.FooterStyle = style11;
			this.cmbOkresMiesiac.HeadingStyle = style12;
			this.cmbOkresMiesiac.HighLightRowStyle = style13;
			this.cmbOkresMiesiac.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresMiesiac.Images"))));
			this.cmbOkresMiesiac.ItemHeight = 15;
			this.cmbOkresMiesiac.KolumnaOpisu = null;
			this.cmbOkresMiesiac.KontrolkaOpisu = null;
			this.cmbOkresMiesiac.Location = new System.Drawing.Point(198, 3);
			this.cmbOkresMiesiac.Margin = new System.Windows.Forms.Padding(0, 0, 23, 0);
			this.cmbOkresMiesiac.MatchEntryTimeout = ((long)(2000));
			this.cmbOkresMiesiac.MaxDropDownItems = ((short)(20));
			this.cmbOkresMiesiac.MaxLength = 32767;
			this.cmbOkresMiesiac.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbOkresMiesiac.Name = "cmbOkresMiesiac";
			this.cmbOkresMiesiac.NullText = null;
			this.cmbOkresMiesiac.OddRowStyle = style14;
			this.cmbOkresMiesiac.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbOkresMiesiac.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresMiesiac.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbOkresMiesiac.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbOkresMiesiac.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbOkresMiesiac.SelectedStyle = style15;
			this.cmbOkresMiesiac.Size = new System.Drawing.Size(175, 21);
			this.cmbOkresMiesiac.Style = style16;
			this.cmbOkresMiesiac.TabIndex = 5;
			this.cmbOkresMiesiac.Visible = false;
			this.cmbOkresMiesiac.TextChanged += new System.EventHandler(this.cmbOkresMiesiac_TextChanged);
			this.cmbOkresMiesiac.PropBag = resources.GetString("cmbOkresMiesiac.PropBag");
			// 
			// cmbOkresRodzaj
			// 
			this.cmbOkresRodzaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbOkresRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOkresRodzaj.FormattingEnabled = true;
			this.cmbOkresRodzaj.Location = new System.Drawing.Point(3, 3);
			this.cmbOkresRodzaj.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.cmbOkresRodzaj.Name = "cmbOkresRodzaj";
			this.cmbOkresRodzaj.Size = new System.Drawing.Size(189, 21);
			this.cmbOkresRodzaj.TabIndex = 0;
			this.cmbOkresRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbOkresRodzaj_SelectedIndexChanged);
			this.cmbOkresRodzaj.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOkresRodzaj_Format);
			// 
			// panel2
			// 
			this.panel2.AutoSize = true;
			this.panel2.Controls.Add(this.cmbStatusDokumentow);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(641, 30);
			this.panel2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(210, 44);
			this.panel2.TabIndex = 11;
			// 
			// cmbStatusDokumentow
			// 
			this.cmbStatusDokumentow._CheckedIndices = new int[0];
			this.cmbStatusDokumentow._CheckedIndicesString = "";
			this.cmbStatusDokumentow._CheckedItems = new object[0];
			this.cmbStatusDokumentow._NazwaPola = "Status dokumentów";
			this.cmbStatusDokumentow._Wymagane = false;
			this.cmbStatusDokumentow.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmbStatusDokumentow.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.cmbStatusDokumentow.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cmbStatusDokumentow.Dock = System.Windows.Forms.DockStyle.Top;
			this.cmbStatusDokumentow.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
			this.cmbStatusDokumentow.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.cmbStatusDokumentow.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
			this.cmbStatusDokumentow.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.UseSelectAll;
			this.cmbStatusDokumentow.Location = new System.Drawing.Point(0, 0);
			this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
			this.cmbStatusDokumentow.Size = new System.Drawing.Size(210, 20);
			this.cmbStatusDokumentow.TabIndex = 10;
			this.cmbStatusDokumentow.Tag = null;
			this.cmbStatusDokumentow.Value = "Object[] Array";
			this.cmbStatusDokumentow.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.cmbStatusDokumentow._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatLista);
			this.cmbStatusDokumentow._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatWybor);
			this.cmbStatusDokumentow.ValueChanged += new System.EventHandler(this.cmbStatusDokumentow_ValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(534, 33);
			this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Status dokumentów:";
			// 
			// pnlOkresDlaKolumn
			// 
			this.pnlOkresDlaKolumn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlParametryPodstawowe.SetColumnSpan(this.pnlOkresDlaKolumn, 2);
			this.pnlOkresDlaKolumn.Location = new System.Drawing.Point(3, 74);
			this.pnlOkresDlaKolumn.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOkresDlaKolumn.Name = "pnlOkresDlaKolumn";
			this.pnlOkresDlaKolumn.Size = new System.Drawing.Size(528, 214);
			this.pnlOkresDlaKolumn.TabIndex = 16;
			// 
			// pnlOkresDlaKolumn.ZawartoscGora
			// 
			this.pnlOkresDlaKolumn.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
			this.pnlOkresDlaKolumn.ZawartoscGora.Controls.Add(this.rbOkresKolDzien);
			this.pnlOkresDlaKolumn.ZawartoscGora.Controls.Add(this.rbOkresKolMc);
			this.pnlOkresDlaKolumn.ZawartoscGora.Controls.Add(this.label2);
			this.pnlOkresDlaKolumn.ZawartoscGora.Controls.Add(this.label3);
			this.pnlOkresDlaKolumn.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOkresDlaKolumn.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
			this.pnlOkresDlaKolumn.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOkresDlaKolumn.ZawartoscGora.Name = "ZawartoscGora";
			this.pnlOkresDlaKolumn.ZawartoscGora.Size = new System.Drawing.Size(498, 30);
			this.pnlOkresDlaKolumn.ZawartoscGora.TabIndex = 0;
			// 
			// pnlOkresDlaKolumn.ZawartoscRozwinieta
			// 
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Controls.Add(this.ucWczytanieOkresowDlaKolumn1);
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.Size = new System.Drawing.Size(528, 184);
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.TabIndex = 1;
			// 
			// rbOkresKolDzien
			// 
			this.rbOkresKolDzien.AutoSize = true;
			this.rbOkresKolDzien.Location = new System.Drawing.Point(330, 7);
			this.rbOkresKolDzien.Name = "rbOkresKolDzien";
			this.rbOkresKolDzien.Size = new System.Drawing.Size(110, 17);
			this.rbOkresKolDzien.TabIndex = 6;
			this.rbOkresKolDzien.TabStop = true;
			this.rbOkresKolDzien.Text = "wg stanu za dzień";
			this.rbOkresKolDzien.UseVisualStyleBackColor = true;
			this.rbOkresKolDzien.CheckedChanged += new System.EventHandler(this.rbOkresKolRodzaj_CheckedChanged);
			// 
			// rbOkresKolMc
			// 
			this.rbOkresKolMc.AutoSize = true;
			this.rbOkresKolMc.Location = new System.Drawing.Point(204, 7);
			this.rbOkresKolMc.Name = "rbOkresKolMc";
			this.rbOkresKolMc.Size = new System.Drawing.Size(120, 17);
			this.rbOkresKolMc.TabIndex = 5;
			this.rbOkresKolMc.TabStop = true;
			this.rbOkresKolMc.Text = "wg stanu za miesiąc";
			this.rbOkresKolMc.UseVisualStyleBackColor = true;
			this.rbOkresKolMc.CheckedChanged += new System.EventHandler(this.rbOkresKolRodzaj_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(148, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Okres definiowany dla kolumn";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(534, 33);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Status dokumentów:";
			// 
			// ucWczytanieOkresowDlaKolumn1
			// 
			this.ucWczytanieOkresowDlaKolumn1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucWczytanieOkresowDlaKolumn1.Location = new System.Drawing.Point(0, 0);
			this.ucWczytanieOkresowDlaKolumn1.Name = "ucWczytanieOkresowDlaKolumn1";
			this.ucWczytanieOkresowDlaKolumn1.RodzajOkresu = Infra.NFK.ZarzadzanieRaportami.OkresRodzajEnum.Miesiac;
			this.ucWczytanieOkresowDlaKolumn1.Size = new System.Drawing.Size(528, 184);
			this.ucWczytanieOkresowDlaKolumn1.TabIndex = 0;
			this.ucWczytanieOkresowDlaKolumn1.WymaganeWszystkieOkresy = true;
			this.ucWczytanieOkresowDlaKolumn1.ZmianaDanych += new System.EventHandler(this.ucWczytanieOkresowDlaKolumn1_ZmianaDanych);
			// 
			// lnkWzorzecSelekcji
			// 
			this.lnkWzorzecSelekcji.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lnkWzorzecSelekcji.AutoSize = true;
			this.pnlParametryPodstawowe.SetColumnSpan(this.lnkWzorzecSelekcji, 2);
			this.lnkWzorzecSelekcji.Location = new System.Drawing.Point(534, 7);
			this.lnkWzorzecSelekcji.Name = "lnkWzorzecSelekcji";
			this.lnkWzorzecSelekcji.Size = new System.Drawing.Size(174, 13);
			this.lnkWzorzecSelekcji.TabIndex = 17;
			this.lnkWzorzecSelekcji.TabStop = true;
			this.lnkWzorzecSelekcji.Text = "Pobierz parametry z wzorca selekcji";
			this.lnkWzorzecSelekcji.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWzorzecSelekcji_LinkClicked);
			// 
			// infraWordExcelToolStrip1
			// 
			this.infraWordExcelToolStrip1._Grid = null;
			this.infraWordExcelToolStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 0);
			this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
			this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
			this.infraWordExcelToolStrip1.TabIndex = 2;
			this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
			this.infraWordExcelToolStrip1.ExcelClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_ExcelClick);
			// 
			// dlgZapiszExcel
			// 
			this.dlgZapiszExcel.FileName = "ObrotySalda.xls";
			this.dlgZapiszExcel.Filter = "Pliki Excela (*.xls)|*.xls|Wszystkie pliki (*.*)|*.*";
			// 
			// ucWyborKontPanel1
			// 
			this.pnlParametryPodstawowe.SetColumnSpan(this.ucWyborKontPanel1, 2);
			this.ucWyborKontPanel1.Location = new System.Drawing.Point(3, 288);
			this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
			this.ucWyborKontPanel1.Size = new System.Drawing.Size(528, 30);
			this.ucWyborKontPanel1.TabIndex = 18;
			this.ucWyborKontPanel1.WyborKontSymbDef = "";
			this.ucWyborKontPanel1.ZmianaWyboruKont += new System.EventHandler(this.ucWyborKontPanel1_ZmianaWyboruKont);
			// 
			// FrmObrotySaldaCit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(942, 664);
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "FrmObrotySaldaCit";
			this.ShowIcon = false;
			this.Text = "{0}. Okres obrachunkowy {1} - {2}";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmObrotySaldaCit02_Load);
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecPrezentacji)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWartosciDomyslne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsObrotySalda)).EndInit();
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
			this.pnlParametryPodstawowe.ResumeLayout(false);
			this.pnlParametryPodstawowe.PerformLayout();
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
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacji)).EndInit();
			this.pnlPrzyciski.ResumeLayout(false);
			this.pnlParametryDodatkowe.ResumeLayout(false);
			this.pnlParametryDodatkowe.PerformLayout();
			this.pnlOkresDlaRaportu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ideOkresDzien)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresMiesiac)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).EndInit();
			this.pnlOkresDlaKolumn.ZawartoscGora.ResumeLayout(false);
			this.pnlOkresDlaKolumn.ZawartoscGora.PerformLayout();
			this.pnlOkresDlaKolumn.ZawartoscRozwinieta.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlOkresDlaKolumn)).EndInit();
			this.pnlOkresDlaKolumn.ResumeLayout(false);
			this.pnlOkresDlaKolumn.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
		private System.Windows.Forms.TableLayoutPanel pnlParametryPodstawowe;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblNrZnacznikaCit;
		private System.Windows.Forms.ComboBox cmbNrZnacznikaCit;
		private System.Windows.Forms.Label lblOpisOkresRaport;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
		private System.Windows.Forms.Button btnPokaz;
		private System.Windows.Forms.Button btnDrukuj;
		private System.Windows.Forms.Button btnWyborOpcji;
		private Infra.Formy.InfraFormExtender infraFormExtender;
		private DSObrotySalda dsObrotySalda;
		private System.Windows.Forms.Panel pnlLinia;
		private System.Windows.Forms.FlowLayoutPanel pnlParametryDodatkowe;
		private System.Windows.Forms.Label lblPoziomZnacznika;
		private System.Windows.Forms.Label lblRodzajKont;
		private System.Windows.Forms.Label lblWaluta;
		private System.Windows.Forms.Label lblRozrachunkowe;
		private System.Windows.Forms.Label lblObiektyEwidencyjne;
		private System.Windows.Forms.Label lblSalda;
		private System.Windows.Forms.Label lblBezZerowychKont;
		private System.Windows.Forms.Label lblBezZerowychOkresów;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.LinkLabel lnkPoziomZnacznika;
		private System.Windows.Forms.LinkLabel lnkRodzajKont;
		private System.Windows.Forms.LinkLabel lnkWaluta;
		private System.Windows.Forms.LinkLabel lnkRozrachunkowe;
		private System.Windows.Forms.LinkLabel lnkObiektyEwid;
		private System.Windows.Forms.LinkLabel lnkSalda;
		private System.Windows.Forms.LinkLabel lnkBezZerowychKont;
		private System.Windows.Forms.LinkLabel lnkBezZerowychOkresow;
		private Infra.Formy.InfraC1Combo cmbWzorzecPrezentacji;
		private System.Windows.Forms.BindingSource bdsWzorzecPrezentacji;
		private System.Windows.Forms.ComboBox cmbOkresRodzaj;
		private Infra.Formy.InfraC1Combo cmbOkresMiesiac;
		private Infra.Formy.InfraDateEdit ideOkresDzien;
		private System.Windows.Forms.TableLayoutPanel pnlOkresDlaRaportu;
		private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslne dsWartosciDomyslne;
		private System.Windows.Forms.BindingSource bdsOkresyMc;
		private Infra.Formy.InfraCheckBoxComboBox cmbStatusDokumentow;
		private System.Windows.Forms.Panel panel2;
		private UCGridObrotySalda grid;
		private Infra.Formy.InfraExpanderPanel pnlOkresDlaKolumn;
		private Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.UCWczytanieOkresowDlaKolumn ucWczytanieOkresowDlaKolumn1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbOkresKolDzien;
		private System.Windows.Forms.RadioButton rbOkresKolMc;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lnkWzorzecSelekcji;
		private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
		private System.Windows.Forms.Label lblWyborDokumentowOpis;
		private Infra.Formy.InfraFlexGrid dgDefWybDok;
		private System.Windows.Forms.BindingSource bdsWybDok;
		private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnWybDokDopisz;
		private System.Windows.Forms.LinkLabel lnkWyborDok;
		private System.Windows.Forms.SaveFileDialog dlgZapiszExcel;
		private System.Windows.Forms.Label lblWyborDokStatus;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel lblStatusOkna;
		private Infra.Formy.RedrawManager redrawManager;
		private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;
	}
}
