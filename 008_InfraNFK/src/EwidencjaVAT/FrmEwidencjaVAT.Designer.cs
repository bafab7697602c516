namespace Infra.NFK.EwidencjaVAT
{
    partial class FrmEwidencjaVAT
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.ucEwidencjaVAT = new Infra.NFK.EwidencjaVAT.UCEwidencjaVAT();
            this.pnlParametryPodstawowe = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRejestr = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRodzajRejestru = new System.Windows.Forms.Label();
            this.cmbRodzajRejestru = new System.Windows.Forms.ComboBox();
            this.lblStatusDok = new System.Windows.Forms.Label();
            this.cmbStatusDokumentow = new Infra.Formy.InfraCheckBoxComboBox();
            this.pnlOkres = new System.Windows.Forms.FlowLayoutPanel();
            this.lblOkres = new System.Windows.Forms.Label();
            this.cmbOkresRodzaj = new System.Windows.Forms.ComboBox();
            this.cmbOkresOkres = new System.Windows.Forms.ComboBox();
            this.pnlZakresOdDo = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.lblOkresOdKomentarz = new System.Windows.Forms.Label();
            this.pnlOkresMcDo = new System.Windows.Forms.FlowLayoutPanel();
            this.lblOkresDo = new System.Windows.Forms.Label();
            this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
            this.pnlWariant = new System.Windows.Forms.FlowLayoutPanel();
            this.lblWariant = new System.Windows.Forms.Label();
            this.cmbWariantRaportu = new System.Windows.Forms.ComboBox();
            this.lblStatusVAT = new System.Windows.Forms.Label();
            this.cmbWyborStatusVAT = new Infra.Formy.InfraCheckBoxComboBox();
            this.lblOperacjeVAT = new System.Windows.Forms.Label();
            this.cmbWyborOperacjeVAT = new System.Windows.Forms.ComboBox();
            this.pnlWzorzec = new System.Windows.Forms.FlowLayoutPanel();
            this.lblWzorzecKartoteki = new System.Windows.Forms.Label();
            this.cmbWzorzecKartoteki = new Infra.Formy.InfraC1Combo();
            this.chkSumyZbiorcze = new System.Windows.Forms.CheckBox();
            this.pnlFakturyDoParagonu = new System.Windows.Forms.FlowLayoutPanel();
            this.rbNiePokazujFP = new System.Windows.Forms.RadioButton();
            this.rbPokazTylkoFP = new System.Windows.Forms.RadioButton();
            this.pnlWyborDokumentow = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkWyborDok = new System.Windows.Forms.LinkLabel();
            this.lblWyborDokStatus = new System.Windows.Forms.Label();
            this.btnWybDokDopisz = new System.Windows.Forms.Button();
            this.pnlDodatkoweUporzadkowanie = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkUporzadkowanie = new System.Windows.Forms.LinkLabel();
            this.lblUporzadkowanie = new System.Windows.Forms.Label();
            this.lnkDodatkoweSumy = new System.Windows.Forms.LinkLabel();
            this.lblDodatkoweSumy = new System.Windows.Forms.Label();
            this.chkTylkoSumy = new System.Windows.Forms.CheckBox();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnWyborOpcji = new System.Windows.Forms.Button();
            this.redrawManager = new Infra.Formy.RedrawManager();
            this.dlgZapiszExcel = new System.Windows.Forms.SaveFileDialog();
            this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
            this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneEwVAT();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorce = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVAT();
            this.bdsWzorzec = new System.Windows.Forms.BindingSource(this.components);
            this.dsUporzadkowanie = new Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUporzadkowanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.pnlParametryPodstawowe.SuspendLayout();
            this.pnlRejestr.SuspendLayout();
            this.pnlOkres.SuspendLayout();
            this.pnlZakresOdDo.SuspendLayout();
            this.pnlOkresMcDo.SuspendLayout();
            this.pnlWariant.SuspendLayout();
            this.pnlWzorzec.SuspendLayout();
            this.pnlFakturyDoParagonu.SuspendLayout();
            this.pnlWyborDokumentow.SuspendLayout();
            this.pnlDodatkoweUporzadkowanie.SuspendLayout();
            this.pnlPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.ucEwidencjaVAT);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlParametryPodstawowe);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            this.infraWordExcelToolStrip1.ExcelClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_ExcelClick);
            // 
            // ucEwidencjaVAT
            // 
            this.ucEwidencjaVAT.Name = "ucEwidencjaVAT";
            this.ucEwidencjaVAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEwidencjaVAT.AktywnaZakladkaChanged += new System.EventHandler(this.ucEwidencjaVAT_AktywnaZakladkaChanged);
            this.ucEwidencjaVAT.AkcjaNaKluczClicked += new System.EventHandler(this.ucEwidencjaVAT_AkcjaNaKluczClicked);
            // 
            // pnlParametryPodstawowe
            // 
            this.pnlParametryPodstawowe.AutoSize = true;
            this.pnlParametryPodstawowe.ColumnCount = 2;
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametryPodstawowe.RowCount = 7;
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.Controls.Add(this.pnlRejestr, 0, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlOkres, 0, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWariant, 0, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWzorzec, 0, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlFakturyDoParagonu, 0, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWyborDokumentow, 0, 5);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweUporzadkowanie, 0, 6);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPrzyciski, 1, 0);
            this.pnlParametryPodstawowe.Name = "pnlParametryPodstawowe";
            // 
            // pnlRejestr
            // 
            this.pnlRejestr.AutoSize = true;
            this.pnlRejestr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRejestr.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRejestr.Controls.Add(this.lblRodzajRejestru);
            this.pnlRejestr.Controls.Add(this.cmbRodzajRejestru);
            this.pnlRejestr.Controls.Add(this.lblStatusDok);
            this.pnlRejestr.Controls.Add(this.cmbStatusDokumentow);
            this.pnlRejestr.Name = "pnlRejestr";
            // 
            // lblRodzajRejestru
            // 
            this.lblRodzajRejestru.AutoSize = true;
            this.lblRodzajRejestru.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRodzajRejestru.Name = "lblRodzajRejestru";
            this.lblRodzajRejestru.Text = "Rejestry:";
            // 
            // cmbRodzajRejestru
            // 
            this.cmbRodzajRejestru.Name = "cmbRodzajRejestru";
            this.cmbRodzajRejestru.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajRejestru.FormattingEnabled = true;
            this.cmbRodzajRejestru.Size = new System.Drawing.Size(150, 21);
            this.cmbRodzajRejestru.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajRejestru_SelectedIndexChanged);
            this.cmbRodzajRejestru.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbRodzajRejestru_Format);
            // 
            // lblStatusDok
            // 
            this.lblStatusDok.AutoSize = true;
            this.lblStatusDok.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatusDok.Name = "lblStatusDok";
            this.lblStatusDok.Text = "Status dokumentów:";
            // 
            // cmbStatusDokumentow
            // 
            this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
            this.cmbStatusDokumentow._NazwaPola = "Status dokumentów";
            this.cmbStatusDokumentow.Size = new System.Drawing.Size(200, 21);
            this.cmbStatusDokumentow.ValueChanged += new System.EventHandler(this.cmbStatusDokumentow_ValueChanged);
            this.cmbStatusDokumentow._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatLista);
            this.cmbStatusDokumentow._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatWybor);
            // 
            // pnlOkres
            // 
            this.pnlOkres.AutoSize = true;
            this.pnlOkres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOkres.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOkres.Controls.Add(this.lblOkres);
            this.pnlOkres.Controls.Add(this.cmbOkresRodzaj);
            this.pnlOkres.Controls.Add(this.cmbOkresOkres);
            this.pnlOkres.Controls.Add(this.pnlZakresOdDo);
            this.pnlOkres.Name = "pnlOkres";
            // 
            // lblOkres
            // 
            this.lblOkres.AutoSize = true;
            this.lblOkres.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOkres.Name = "lblOkres";
            this.lblOkres.Text = "Okres:";
            // 
            // cmbOkresRodzaj
            // 
            this.cmbOkresRodzaj.Name = "cmbOkresRodzaj";
            this.cmbOkresRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkresRodzaj.FormattingEnabled = true;
            this.cmbOkresRodzaj.Size = new System.Drawing.Size(150, 21);
            this.cmbOkresRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbOkresRodzaj_SelectedIndexChanged);
            this.cmbOkresRodzaj.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOkresRodzaj_Format);
            // 
            // cmbOkresOkres
            // 
            this.cmbOkresOkres.Name = "cmbOkresOkres";
            this.cmbOkresOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkresOkres.FormattingEnabled = true;
            this.cmbOkresOkres.Size = new System.Drawing.Size(100, 21);
            this.cmbOkresOkres.SelectedIndexChanged += new System.EventHandler(this.cmbOkresOkres_SelectedIndexChanged);
            this.cmbOkresOkres.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbOkresOkres_Format);
            // 
            // pnlZakresOdDo
            // 
            this.pnlZakresOdDo.AutoSize = true;
            this.pnlZakresOdDo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlZakresOdDo.Controls.Add(this.cmbOkresOd);
            this.pnlZakresOdDo.Controls.Add(this.lblOkresOdKomentarz);
            this.pnlZakresOdDo.Controls.Add(this.pnlOkresMcDo);
            this.pnlZakresOdDo.Name = "pnlZakresOdDo";
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd.Name = "cmbOkresOd";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
            this.cmbOkresOd.DisplayMember = "CustRokMies";
            this.cmbOkresOd.ValueMember = "CustRokMies";
            this.cmbOkresOd.Size = new System.Drawing.Size(100, 21);
            this.cmbOkresOd.TextChanged += new System.EventHandler(this.cmbOkresOd_TextChanged);
            // 
            // lblOkresOdKomentarz
            // 
            this.lblOkresOdKomentarz.AutoSize = true;
            this.lblOkresOdKomentarz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOkresOdKomentarz.Name = "lblOkresOdKomentarz";
            this.lblOkresOdKomentarz.Text = "(miesiąc od)";
            // 
            // pnlOkresMcDo
            // 
            this.pnlOkresMcDo.AutoSize = true;
            this.pnlOkresMcDo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOkresMcDo.Controls.Add(this.lblOkresDo);
            this.pnlOkresMcDo.Controls.Add(this.cmbOkresDo);
            this.pnlOkresMcDo.Name = "pnlOkresMcDo";
            // 
            // lblOkresDo
            // 
            this.lblOkresDo.AutoSize = true;
            this.lblOkresDo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOkresDo.Name = "lblOkresDo";
            this.lblOkresDo.Text = "do:";
            // 
            // cmbOkresDo
            // 
            this.cmbOkresDo.Name = "cmbOkresDo";
            this.cmbOkresDo._PierwszaWartosc = -1;
            this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
            this.cmbOkresDo.DisplayMember = "CustRokMies";
            this.cmbOkresDo.ValueMember = "CustRokMies";
            this.cmbOkresDo.Size = new System.Drawing.Size(100, 21);
            this.cmbOkresDo.TextChanged += new System.EventHandler(this.cmbOkresDo_TextChanged);
            // 
            // pnlWariant
            // 
            this.pnlWariant.AutoSize = true;
            this.pnlWariant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWariant.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWariant.Controls.Add(this.lblWariant);
            this.pnlWariant.Controls.Add(this.cmbWariantRaportu);
            this.pnlWariant.Controls.Add(this.lblStatusVAT);
            this.pnlWariant.Controls.Add(this.cmbWyborStatusVAT);
            this.pnlWariant.Controls.Add(this.lblOperacjeVAT);
            this.pnlWariant.Controls.Add(this.cmbWyborOperacjeVAT);
            this.pnlWariant.Name = "pnlWariant";
            // 
            // lblWariant
            // 
            this.lblWariant.AutoSize = true;
            this.lblWariant.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWariant.Name = "lblWariant";
            this.lblWariant.Text = "Wariant:";
            // 
            // cmbWariantRaportu
            // 
            this.cmbWariantRaportu.Name = "cmbWariantRaportu";
            this.cmbWariantRaportu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWariantRaportu.FormattingEnabled = true;
            this.cmbWariantRaportu.Size = new System.Drawing.Size(220, 21);
            this.cmbWariantRaportu.SelectedIndexChanged += new System.EventHandler(this.cmbWariantRaportu_SelectedIndexChanged);
            this.cmbWariantRaportu.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWariantRaportu_Format);
            // 
            // lblStatusVAT
            // 
            this.lblStatusVAT.AutoSize = true;
            this.lblStatusVAT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatusVAT.Name = "lblStatusVAT";
            this.lblStatusVAT.Text = "Status VAT:";
            // 
            // cmbWyborStatusVAT
            // 
            this.cmbWyborStatusVAT.Name = "cmbWyborStatusVAT";
            this.cmbWyborStatusVAT._NazwaPola = "Status VAT";
            this.cmbWyborStatusVAT.Size = new System.Drawing.Size(200, 21);
            this.cmbWyborStatusVAT.ValueChanged += new System.EventHandler(this.cmbWyborStatusVAT_ValueChanged);
            this.cmbWyborStatusVAT._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWyborStatusVAT__FormatLista);
            this.cmbWyborStatusVAT._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWyborStatusVAT__FormatWybor);
            // 
            // lblOperacjeVAT
            // 
            this.lblOperacjeVAT.AutoSize = true;
            this.lblOperacjeVAT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOperacjeVAT.Name = "lblOperacjeVAT";
            this.lblOperacjeVAT.Text = "Operacja VAT:";
            // 
            // cmbWyborOperacjeVAT
            // 
            this.cmbWyborOperacjeVAT.Name = "cmbWyborOperacjeVAT";
            this.cmbWyborOperacjeVAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWyborOperacjeVAT.FormattingEnabled = true;
            this.cmbWyborOperacjeVAT.Size = new System.Drawing.Size(150, 21);
            this.cmbWyborOperacjeVAT.SelectedIndexChanged += new System.EventHandler(this.cmbWyborOperacjeVAT_SelectedIndexChanged);
            this.cmbWyborOperacjeVAT.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWyborOperacjeVAT_Format);
            // 
            // pnlWzorzec
            // 
            this.pnlWzorzec.AutoSize = true;
            this.pnlWzorzec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWzorzec.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWzorzec.Controls.Add(this.lblWzorzecKartoteki);
            this.pnlWzorzec.Controls.Add(this.cmbWzorzecKartoteki);
            this.pnlWzorzec.Controls.Add(this.chkSumyZbiorcze);
            this.pnlWzorzec.Name = "pnlWzorzec";
            // 
            // lblWzorzecKartoteki
            // 
            this.lblWzorzecKartoteki.AutoSize = true;
            this.lblWzorzecKartoteki.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWzorzecKartoteki.Name = "lblWzorzecKartoteki";
            this.lblWzorzecKartoteki.Text = "Wzorzec prezentacji:";
            // 
            // cmbWzorzecKartoteki
            // 
            this.cmbWzorzecKartoteki.Name = "cmbWzorzecKartoteki";
            this.cmbWzorzecKartoteki._NazwaPola = "Wzorzec prezentacji";
            this.cmbWzorzecKartoteki._PierwszaWartosc = -1;
            this.cmbWzorzecKartoteki.DataSource = this.bdsWzorzec;
            this.cmbWzorzecKartoteki.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.Size = new System.Drawing.Size(200, 21);
            this.cmbWzorzecKartoteki.SelectedValueChanged += new System.EventHandler(this.cmbWzorzecKartoteki_SelectedValueChanged);
            this.cmbWzorzecKartoteki.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecKartoteki_BtnSzukajClick);
            // 
            // chkSumyZbiorcze
            // 
            this.chkSumyZbiorcze.AutoSize = true;
            this.chkSumyZbiorcze.Name = "chkSumyZbiorcze";
            this.chkSumyZbiorcze.Text = "Sumy zbiorcze";
            this.chkSumyZbiorcze.CheckedChanged += new System.EventHandler(this.chkSumyZbiorcze_CheckedChanged);
            // 
            // pnlFakturyDoParagonu
            // 
            this.pnlFakturyDoParagonu.AutoSize = true;
            this.pnlFakturyDoParagonu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFakturyDoParagonu.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFakturyDoParagonu.Controls.Add(this.rbNiePokazujFP);
            this.pnlFakturyDoParagonu.Controls.Add(this.rbPokazTylkoFP);
            this.pnlFakturyDoParagonu.Name = "pnlFakturyDoParagonu";
            // 
            // rbNiePokazujFP
            // 
            this.rbNiePokazujFP.AutoSize = true;
            this.rbNiePokazujFP.Name = "rbNiePokazujFP";
            this.rbNiePokazujFP.Text = "Bez faktur do paragonów";
            this.rbNiePokazujFP.Checked = true;
            this.rbNiePokazujFP.CheckedChanged += new System.EventHandler(this.rbFakturaDoParagonu_CheckedChanged);
            // 
            // rbPokazTylkoFP
            // 
            this.rbPokazTylkoFP.AutoSize = true;
            this.rbPokazTylkoFP.Name = "rbPokazTylkoFP";
            this.rbPokazTylkoFP.Text = "Tylko faktury do paragonów";
            this.rbPokazTylkoFP.CheckedChanged += new System.EventHandler(this.rbFakturaDoParagonu_CheckedChanged);
            // 
            // pnlWyborDokumentow
            // 
            this.pnlWyborDokumentow.AutoSize = true;
            this.pnlWyborDokumentow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.Controls.Add(this.lnkWyborDok);
            this.pnlWyborDokumentow.Controls.Add(this.lblWyborDokStatus);
            this.pnlWyborDokumentow.Controls.Add(this.btnWybDokDopisz);
            this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
            // 
            // lnkWyborDok
            // 
            this.lnkWyborDok.AutoSize = true;
            this.lnkWyborDok.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkWyborDok.Name = "lnkWyborDok";
            this.lnkWyborDok.Text = "Wybór dokumentów:";
            this.lnkWyborDok.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWyborDok_LinkClicked);
            // 
            // lblWyborDokStatus
            // 
            this.lblWyborDokStatus.AutoSize = true;
            this.lblWyborDokStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWyborDokStatus.Name = "lblWyborDokStatus";
            this.lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
            // 
            // btnWybDokDopisz
            // 
            this.btnWybDokDopisz.Name = "btnWybDokDopisz";
            this.btnWybDokDopisz.Text = "Definiuj...";
            this.btnWybDokDopisz.Click += new System.EventHandler(this.btnWybDokDopisz_Click);
            // 
            // pnlDodatkoweUporzadkowanie
            // 
            this.pnlDodatkoweUporzadkowanie.AutoSize = true;
            this.pnlDodatkoweUporzadkowanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDodatkoweUporzadkowanie.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.chkTylkoSumy);
            this.pnlDodatkoweUporzadkowanie.Name = "pnlDodatkoweUporzadkowanie";
            // 
            // lnkUporzadkowanie
            // 
            this.lnkUporzadkowanie.AutoSize = true;
            this.lnkUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkUporzadkowanie.Name = "lnkUporzadkowanie";
            this.lnkUporzadkowanie.Text = "Uporządkowanie:";
            this.lnkUporzadkowanie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUporzadkowanie_LinkClicked);
            // 
            // lblUporzadkowanie
            // 
            this.lblUporzadkowanie.AutoSize = true;
            this.lblUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUporzadkowanie.Name = "lblUporzadkowanie";
            this.lblUporzadkowanie.Text = "(brak)";
            // 
            // lnkDodatkoweSumy
            // 
            this.lnkDodatkoweSumy.AutoSize = true;
            this.lnkDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkDodatkoweSumy.Name = "lnkDodatkoweSumy";
            this.lnkDodatkoweSumy.Text = "Dodatkowe sumy:";
            this.lnkDodatkoweSumy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDodatkoweSumy_LinkClicked);
            // 
            // lblDodatkoweSumy
            // 
            this.lblDodatkoweSumy.AutoSize = true;
            this.lblDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDodatkoweSumy.Name = "lblDodatkoweSumy";
            this.lblDodatkoweSumy.Text = "(brak)";
            // 
            // chkTylkoSumy
            // 
            this.chkTylkoSumy.AutoSize = true;
            this.chkTylkoSumy.Name = "chkTylkoSumy";
            this.chkTylkoSumy.Text = "Pokaż tylko sumy";
            this.chkTylkoSumy.Enabled = false;
            this.chkTylkoSumy.CheckedChanged += new System.EventHandler(this.chkTylkoSumy_CheckedChanged);
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Controls.Add(this.btnPokaz);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Controls.Add(this.btnWyborOpcji);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlParametryPodstawowe.SetRowSpan(this.pnlPrzyciski, 7);
            // 
            // btnPokaz
            // 
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Text = "Pokaż";
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnWyborOpcji
            // 
            this.btnWyborOpcji.Name = "btnWyborOpcji";
            this.btnWyborOpcji.Text = "Opcje...";
            this.btnWyborOpcji.Click += new System.EventHandler(this.btnWyborOpcji_Click);
            // 
            // dlgZapiszExcel
            // 
            this.dlgZapiszExcel.Filter = "Excel (*.xls)|*.xls";
            // 
            // dsWybDok
            // 
            this.dsWybDok.DataSetName = "DSWybDok";
            this.dsWybDok.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsWybDok
            // 
            this.bdsWybDok.DataSource = this.dsWybDok;
            this.bdsWybDok.DataMember = "FKWyborDokDef";
            this.bdsWybDok.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bdsWybDok_ListChanged);
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneEwVAT";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsOkresyMcOd
            // 
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.CurrentChanged += new System.EventHandler(this.bdsOkresyMcOd_CurrentChanged);
            // 
            // bdsOkresyMcDo
            // 
            this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
            this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcDo.CurrentChanged += new System.EventHandler(this.bdsOkresyMcDo_CurrentChanged);
            // 
            // dsWzorce
            // 
            this.dsWzorce.DataSetName = "DSWzorceWydrukowEwVAT";
            this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsWzorzec
            // 
            this.bdsWzorzec.DataSource = this.dsWzorce;
            this.bdsWzorzec.DataMember = "FKVATWzorce";
            // 
            // dsUporzadkowanie
            // 
            this.dsUporzadkowanie.DataSetName = "DSUporzadkowanieRozr";
            this.dsUporzadkowanie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmEwidencjaVAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 640);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmEwidencjaVAT";
            this.Text = "{0} - ewidencja VAT ({1} - {2})";
            this.Load += new System.EventHandler(this.FrmEwidencjaVAT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUporzadkowanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).EndInit();
            this.pnlPrzyciski.ResumeLayout(false);
            this.pnlPrzyciski.PerformLayout();
            this.pnlDodatkoweUporzadkowanie.ResumeLayout(false);
            this.pnlDodatkoweUporzadkowanie.PerformLayout();
            this.pnlWyborDokumentow.ResumeLayout(false);
            this.pnlWyborDokumentow.PerformLayout();
            this.pnlFakturyDoParagonu.ResumeLayout(false);
            this.pnlFakturyDoParagonu.PerformLayout();
            this.pnlWzorzec.ResumeLayout(false);
            this.pnlWzorzec.PerformLayout();
            this.pnlWariant.ResumeLayout(false);
            this.pnlWariant.PerformLayout();
            this.pnlOkresMcDo.ResumeLayout(false);
            this.pnlOkresMcDo.PerformLayout();
            this.pnlZakresOdDo.ResumeLayout(false);
            this.pnlZakresOdDo.PerformLayout();
            this.pnlOkres.ResumeLayout(false);
            this.pnlOkres.PerformLayout();
            this.pnlRejestr.ResumeLayout(false);
            this.pnlRejestr.PerformLayout();
            this.pnlParametryPodstawowe.ResumeLayout(false);
            this.pnlParametryPodstawowe.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Infra.NFK.EwidencjaVAT.UCEwidencjaVAT ucEwidencjaVAT;
        private System.Windows.Forms.TableLayoutPanel pnlParametryPodstawowe;
        private System.Windows.Forms.FlowLayoutPanel pnlRejestr;
        private System.Windows.Forms.Label lblRodzajRejestru;
        private System.Windows.Forms.ComboBox cmbRodzajRejestru;
        private System.Windows.Forms.Label lblStatusDok;
        private Infra.Formy.InfraCheckBoxComboBox cmbStatusDokumentow;
        private System.Windows.Forms.FlowLayoutPanel pnlOkres;
        private System.Windows.Forms.Label lblOkres;
        private System.Windows.Forms.ComboBox cmbOkresRodzaj;
        private System.Windows.Forms.ComboBox cmbOkresOkres;
        private System.Windows.Forms.FlowLayoutPanel pnlZakresOdDo;
        private Infra.Formy.InfraC1Combo cmbOkresOd;
        private System.Windows.Forms.Label lblOkresOdKomentarz;
        private System.Windows.Forms.FlowLayoutPanel pnlOkresMcDo;
        private System.Windows.Forms.Label lblOkresDo;
        private Infra.Formy.InfraC1Combo cmbOkresDo;
        private System.Windows.Forms.FlowLayoutPanel pnlWariant;
        private System.Windows.Forms.Label lblWariant;
        private System.Windows.Forms.ComboBox cmbWariantRaportu;
        private System.Windows.Forms.Label lblStatusVAT;
        private Infra.Formy.InfraCheckBoxComboBox cmbWyborStatusVAT;
        private System.Windows.Forms.Label lblOperacjeVAT;
        private System.Windows.Forms.ComboBox cmbWyborOperacjeVAT;
        private System.Windows.Forms.FlowLayoutPanel pnlWzorzec;
        private System.Windows.Forms.Label lblWzorzecKartoteki;
        private Infra.Formy.InfraC1Combo cmbWzorzecKartoteki;
        private System.Windows.Forms.CheckBox chkSumyZbiorcze;
        private System.Windows.Forms.FlowLayoutPanel pnlFakturyDoParagonu;
        private System.Windows.Forms.RadioButton rbNiePokazujFP;
        private System.Windows.Forms.RadioButton rbPokazTylkoFP;
        private System.Windows.Forms.FlowLayoutPanel pnlWyborDokumentow;
        private System.Windows.Forms.LinkLabel lnkWyborDok;
        private System.Windows.Forms.Label lblWyborDokStatus;
        private System.Windows.Forms.Button btnWybDokDopisz;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkoweUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkUporzadkowanie;
        private System.Windows.Forms.Label lblUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkDodatkoweSumy;
        private System.Windows.Forms.Label lblDodatkoweSumy;
        private System.Windows.Forms.CheckBox chkTylkoSumy;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnWyborOpcji;
        private Infra.Formy.RedrawManager redrawManager;
        private System.Windows.Forms.SaveFileDialog dlgZapiszExcel;
        private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
        private System.Windows.Forms.BindingSource bdsWybDok;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneEwVAT dsWartDomyslne;
        private System.Windows.Forms.BindingSource bdsOkresyMcOd;
        private System.Windows.Forms.BindingSource bdsOkresyMcDo;
        private Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVAT dsWzorce;
        private System.Windows.Forms.BindingSource bdsWzorzec;
        private Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr dsUporzadkowanie;
    }
}
