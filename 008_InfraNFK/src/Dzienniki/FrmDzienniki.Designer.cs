 #pragma warning disable 1591
 
 namespace Infra.NFK.Dzienniki {
    
    
    /// <summary>
    /// FrmDzienniki
    /// </summary>
    public partial class FrmDzienniki : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TableLayoutPanel pnlParametryPodstawowe;
        private System.Windows.Forms.Panel pnlLinia;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_2;
        private System.Windows.Forms.Label label3;
        private Infra.Formy.InfraC1Combo cmbOkresOd;
        private Infra.Formy.InfraC1Combo cmbOkresDo;
        private System.Windows.Forms.Label lblStatusDok;
        private Infra.Formy.InfraCheckBoxComboBox cmbStatusDokumentow;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkoweUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkUporzadkowanie;
        private System.Windows.Forms.Label lblUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkDodatkoweSumy;
        private System.Windows.Forms.Label lblDodatkoweSumy;
        private System.Windows.Forms.CheckBox chkTylkoSumy;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private Infra.Formy.InfraExpanderPanel pnlWyborDokumentow;
        private Infra.Formy.InfraFlexGrid dgDefWybDok;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnWybDokDopisz;
        private System.Windows.Forms.Label lblZakresDatWystawienia;
        private System.Windows.Forms.TableLayoutPanel pnlWystawioneOdDo;
        private System.Windows.Forms.Label lblZakresDatWystawieniaDo;
        private System.Windows.Forms.Label lblZakresDatKsiegowania;
        private System.Windows.Forms.Label lblOperatorzy;
        private Infra.Formy.InfraCheckBoxComboBoxEx chkcmbOperatorzy;
        private System.Windows.Forms.Label lblWzorzecDziennika;
        private Infra.Formy.InfraC1Combo cmbWzorzecDziennika;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkowePoziomKont;
        private System.Windows.Forms.LinkLabel lnkPoziomKont;
        private System.Windows.Forms.Label lblPoziomKont;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        private System.Windows.Forms.Button btnPokaz;
        private System.Windows.Forms.Button btnDrukuj;
        private System.Windows.Forms.Button btnWyborOpcji;
        private Infra.Formy.InfraDateEdit ideWystawioneDo;
        private Infra.Formy.InfraDateEdit ideWystawioneOd;
        private System.Windows.Forms.TableLayoutPanel pnlKsiegowaneOdDo;
        private Infra.Formy.InfraDateEdit ideKsiegowaneOd;
        private System.Windows.Forms.Label lblZakresDatKsiegowaniaDo;
        private Infra.Formy.InfraDateEdit ideKsiegowaneDo;
        private System.Windows.Forms.BindingSource bdsOkresyMcOd;
        private Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneDziennikow dsWartDomyslne;
        private Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowDziennikow dsWzorce;
        private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
        private System.Windows.Forms.BindingSource bdsOkresyMcDo;
        private System.Windows.Forms.BindingSource bdsWybDok;
        private System.Windows.Forms.BindingSource bdsOperatorzy;
        private System.Windows.Forms.Label lblWyborDokStatus;
        private System.Windows.Forms.LinkLabel lnkWyborDok;
        private System.Windows.Forms.Label lblWyborDokumentowOpis;
        private System.Windows.Forms.BindingSource bdsUporzadkowanieDekrety;
        private System.Windows.Forms.BindingSource bdsWzorec;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_4;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_3;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawoweNagPoz1_1;
        private System.Windows.Forms.TableLayoutPanel pnlDodatkoweWzorzec;
        private System.Windows.Forms.TableLayoutPanel pnlDodatkoweWzorzecCmb;
        private System.Windows.Forms.TabControl tabZakladki;
        private System.Windows.Forms.TabPage tabDekrety;
        private System.Windows.Forms.TabPage tabDowody;
        private System.Windows.Forms.TabPage tabRejestry;
        private System.Windows.Forms.TabPage tabRdRejestru;
        private System.Windows.Forms.TabPage tabZbiorowka;
        private System.Windows.Forms.TableLayoutPanel pnlWystawioneOd;
        private System.Windows.Forms.TableLayoutPanel pnlWystawioneDo;
        private UCGridDzienniki dgDekrety;
        private UCGridDzienniki dgDowody;
        private UCGridDzienniki dgRejestry;
        private UCGridDzienniki dgRdRejestru;
        private System.Windows.Forms.Label lblKontaPrzeciwstawne;
        private System.Windows.Forms.BindingSource bdsKontaPrzeciwstawne;
        private Infra.Formy.InfraCombo cmbKontaPrzeciwstawne;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtOpisDowoduDekrety;
        private System.Windows.Forms.TextBox txtOpisDekretuDekerty;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtOpisDowoduDowody;
        private System.Windows.Forms.Label label13;
        private Infra.Formy.RedrawManager redrawManager;
        private Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda gridObrotySalda;
        private System.Windows.Forms.SaveFileDialog dlgZapiszExcel;
        private System.Windows.Forms.Button btnDrukujDowody;
        private Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel ucWyborKontPanel1;
        private System.Windows.Forms.Panel ZawartoscGora;
        private System.Windows.Forms.Panel ZawartoscRozwinieta;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDzienniki));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabZakladki = new System.Windows.Forms.TabControl();
            this.tabDekrety = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgDekrety = new Infra.NFK.Dzienniki.UCGridDzienniki();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtOpisDowoduDekrety = new System.Windows.Forms.TextBox();
            this.txtOpisDekretuDekerty = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabDowody = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dgDowody = new Infra.NFK.Dzienniki.UCGridDzienniki();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtOpisDowoduDowody = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabRejestry = new System.Windows.Forms.TabPage();
            this.dgRejestry = new Infra.NFK.Dzienniki.UCGridDzienniki();
            this.tabRdRejestru = new System.Windows.Forms.TabPage();
            this.dgRdRejestru = new Infra.NFK.Dzienniki.UCGridDzienniki();
            this.tabZbiorowka = new System.Windows.Forms.TabPage();
            this.gridObrotySalda = new Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda();
            this.pnlParametryPodstawowe = new System.Windows.Forms.TableLayoutPanel();
            this.cmbKontaPrzeciwstawne = new Infra.Formy.InfraCombo();
            this.bdsKontaPrzeciwstawne = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneDziennikow();
            this.pnlDodatkoweWzorzecCmb = new System.Windows.Forms.TableLayoutPanel();
            this.cmbWzorzecDziennika = new Infra.Formy.InfraC1Combo();
            this.bdsWzorec = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorce = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowDziennikow();
            this.pnlPodstawoweNagPoz1_4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbStatusDokumentow = new Infra.Formy.InfraCheckBoxComboBox();
            this.pnlDodatkoweWzorzec = new System.Windows.Forms.TableLayoutPanel();
            this.lblWzorzecDziennika = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz1_3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatusDok = new System.Windows.Forms.Label();
            this.pnlDodatkowePoziomKont = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkPoziomKont = new System.Windows.Forms.LinkLabel();
            this.lblPoziomKont = new System.Windows.Forms.Label();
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
            this.pnlLinia = new System.Windows.Forms.Panel();
            this.pnlPodstawoweNagPoz1_2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPokaz = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnWyborOpcji = new System.Windows.Forms.Button();
            this.btnDrukujDowody = new System.Windows.Forms.Button();
            this.lblZakresDatWystawienia = new System.Windows.Forms.Label();
            this.pnlWystawioneOdDo = new System.Windows.Forms.TableLayoutPanel();
            this.lblZakresDatWystawieniaDo = new System.Windows.Forms.Label();
            this.pnlWystawioneOd = new System.Windows.Forms.TableLayoutPanel();
            this.ideWystawioneOd = new Infra.Formy.InfraDateEdit();
            this.pnlWystawioneDo = new System.Windows.Forms.TableLayoutPanel();
            this.ideWystawioneDo = new Infra.Formy.InfraDateEdit();
            this.lblZakresDatKsiegowania = new System.Windows.Forms.Label();
            this.pnlKsiegowaneOdDo = new System.Windows.Forms.TableLayoutPanel();
            this.ideKsiegowaneOd = new Infra.Formy.InfraDateEdit();
            this.lblZakresDatKsiegowaniaDo = new System.Windows.Forms.Label();
            this.ideKsiegowaneDo = new Infra.Formy.InfraDateEdit();
            this.lblOperatorzy = new System.Windows.Forms.Label();
            this.chkcmbOperatorzy = new Infra.Formy.InfraCheckBoxComboBoxEx();
            this.bdsOperatorzy = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDodatkoweUporzadkowanie = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkUporzadkowanie = new System.Windows.Forms.LinkLabel();
            this.lblUporzadkowanie = new System.Windows.Forms.Label();
            this.lnkDodatkoweSumy = new System.Windows.Forms.LinkLabel();
            this.lblDodatkoweSumy = new System.Windows.Forms.Label();
            this.chkTylkoSumy = new System.Windows.Forms.CheckBox();
            this.pnlPodstawoweNagPoz1_1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblKontaPrzeciwstawne = new System.Windows.Forms.Label();
            this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.bdsUporzadkowanieDekrety = new System.Windows.Forms.BindingSource(this.components);
            this.redrawManager = new Infra.Formy.RedrawManager();
            this.dlgZapiszExcel = new System.Windows.Forms.SaveFileDialog();
            this.ZawartoscGora = new System.Windows.Forms.Panel();
            this.ZawartoscRozwinieta = new System.Windows.Forms.Panel();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabZakladki.SuspendLayout();
            this.tabDekrety.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabDowody.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabRejestry.SuspendLayout();
            this.tabRdRejestru.SuspendLayout();
            this.tabZbiorowka.SuspendLayout();
            this.pnlParametryPodstawowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            this.pnlDodatkoweWzorzecCmb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecDziennika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
            this.pnlPodstawoweNagPoz1_4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).BeginInit();
            this.pnlDodatkoweWzorzec.SuspendLayout();
            this.pnlPodstawoweNagPoz1_3.SuspendLayout();
            this.pnlDodatkowePoziomKont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
            this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborDokumentow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlPodstawoweNagPoz1_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
            this.pnlPrzyciski.SuspendLayout();
            this.pnlWystawioneOdDo.SuspendLayout();
            this.pnlWystawioneOd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideWystawioneOd)).BeginInit();
            this.pnlWystawioneDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideWystawioneDo)).BeginInit();
            this.pnlKsiegowaneOdDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideKsiegowaneOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideKsiegowaneDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOperatorzy)).BeginInit();
            this.pnlDodatkoweUporzadkowanie.SuspendLayout();
            this.pnlPodstawoweNagPoz1_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDekrety)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabZakladki);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlParametryPodstawowe);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1004, 507);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1004, 532);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
            // 
            // tabZakladki
            // 
            this.tabZakladki.Controls.Add(this.tabDekrety);
            this.tabZakladki.Controls.Add(this.tabDowody);
            this.tabZakladki.Controls.Add(this.tabRejestry);
            this.tabZakladki.Controls.Add(this.tabRdRejestru);
            this.tabZakladki.Controls.Add(this.tabZbiorowka);
            this.tabZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabZakladki.Location = new System.Drawing.Point(0, 338);
            this.tabZakladki.Name = "tabZakladki";
            this.tabZakladki.SelectedIndex = 0;
            this.tabZakladki.Size = new System.Drawing.Size(1004, 169);
            this.tabZakladki.TabIndex = 2;
            this.tabZakladki.SelectedIndexChanged += new System.EventHandler(this.tabZakladki_SelectedIndexChanged);
            // 
            // tabDekrety
            // 
            this.tabDekrety.Controls.Add(this.panel2);
            this.tabDekrety.Controls.Add(this.panel1);
            this.tabDekrety.Location = new System.Drawing.Point(4, 22);
            this.tabDekrety.Name = "tabDekrety";
            this.tabDekrety.Size = new System.Drawing.Size(996, 143);
            this.tabDekrety.TabIndex = 0;
            this.tabDekrety.Tag = "DEKRETY";
            this.tabDekrety.Text = "Dekrety";
            this.tabDekrety.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgDekrety);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panel2.Size = new System.Drawing.Size(996, 79);
            this.panel2.TabIndex = 2;
            // 
            // dgDekrety
            // 
            this.dgDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDekrety.Location = new System.Drawing.Point(3, 3);
            this.dgDekrety.Name = "dgDekrety";
            this.dgDekrety.Okres = null;
            this.dgDekrety.PokazKolumneAkcjaNaKluczu = false;
            this.dgDekrety.Size = new System.Drawing.Size(990, 76);
            this.dgDekrety.TabIndex = 0;
            this.dgDekrety.WybranyWierszChanged += new System.EventHandler(this.dgDekrety_WybranyWierszChanged);
            this.dgDekrety.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgDekrety.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtOpisDowoduDekrety);
            this.panel1.Controls.Add(this.txtOpisDekretuDekerty);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 79);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(996, 64);
            this.panel1.TabIndex = 1;
            // 
            // txtOpisDowoduDekrety
            // 
            this.txtOpisDowoduDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDowoduDekrety.Location = new System.Drawing.Point(79, 33);
            this.txtOpisDowoduDekrety.Name = "txtOpisDowoduDekrety";
            this.txtOpisDowoduDekrety.ReadOnly = true;
            this.txtOpisDowoduDekrety.Size = new System.Drawing.Size(909, 20);
            this.txtOpisDowoduDekrety.TabIndex = 3;
            // 
            // txtOpisDekretuDekerty
            // 
            this.txtOpisDekretuDekerty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDekretuDekerty.Location = new System.Drawing.Point(79, 7);
            this.txtOpisDekretuDekerty.Name = "txtOpisDekretuDekerty";
            this.txtOpisDekretuDekerty.ReadOnly = true;
            this.txtOpisDekretuDekerty.Size = new System.Drawing.Size(909, 20);
            this.txtOpisDekretuDekerty.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Opis dowodu:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(2, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Opis dekretu:";
            // 
            // tabDowody
            // 
            this.tabDowody.Controls.Add(this.panel5);
            this.tabDowody.Controls.Add(this.panel6);
            this.tabDowody.Location = new System.Drawing.Point(4, 22);
            this.tabDowody.Name = "tabDowody";
            this.tabDowody.Size = new System.Drawing.Size(996, 143);
            this.tabDowody.TabIndex = 1;
            this.tabDowody.Tag = "DOWODY";
            this.tabDowody.Text = "Dowody";
            this.tabDowody.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.dgDowody);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panel5.Size = new System.Drawing.Size(996, 106);
            this.panel5.TabIndex = 2;
            // 
            // dgDowody
            // 
            this.dgDowody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDowody.Location = new System.Drawing.Point(3, 3);
            this.dgDowody.Name = "dgDowody";
            this.dgDowody.Okres = null;
            this.dgDowody.Size = new System.Drawing.Size(990, 103);
            this.dgDowody.TabIndex = 1;
            this.dgDowody.AkcjaNaKluczClicked += new System.EventHandler(this.dgDowody_AkcjaNaKluczClicked);
            this.dgDowody.WybranyWierszChanged += new System.EventHandler(this.dgDowody_WybranyWierszChanged);
            this.dgDowody.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgDowody.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtOpisDowoduDowody);
            this.panel6.Controls.Add(this.label13);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 106);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(996, 37);
            this.panel6.TabIndex = 3;
            // 
            // txtOpisDowoduDowody
            // 
            this.txtOpisDowoduDowody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDowoduDowody.Location = new System.Drawing.Point(79, 6);
            this.txtOpisDowoduDowody.Name = "txtOpisDowoduDowody";
            this.txtOpisDowoduDowody.ReadOnly = true;
            this.txtOpisDowoduDowody.Size = new System.Drawing.Size(909, 20);
            this.txtOpisDowoduDowody.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Opis dowodu:";
            // 
            // tabRejestry
            // 
            this.tabRejestry.Controls.Add(this.dgRejestry);
            this.tabRejestry.Location = new System.Drawing.Point(4, 22);
            this.tabRejestry.Name = "tabRejestry";
            this.tabRejestry.Size = new System.Drawing.Size(996, 143);
            this.tabRejestry.TabIndex = 2;
            this.tabRejestry.Tag = "REJESTRY";
            this.tabRejestry.Text = "Rejestry";
            this.tabRejestry.UseVisualStyleBackColor = true;
            // 
            // dgRejestry
            // 
            this.dgRejestry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRejestry.Location = new System.Drawing.Point(0, 0);
            this.dgRejestry.Name = "dgRejestry";
            this.dgRejestry.Okres = null;
            this.dgRejestry.Size = new System.Drawing.Size(996, 143);
            this.dgRejestry.TabIndex = 1;
            this.dgRejestry.UkryjPrzyciskPokazDowod = true;
            this.dgRejestry.AkcjaNaKluczClicked += new System.EventHandler(this.dgRejestry_AkcjaNaKluczClicked);
            this.dgRejestry.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgRejestry.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // tabRdRejestru
            // 
            this.tabRdRejestru.Controls.Add(this.dgRdRejestru);
            this.tabRdRejestru.Location = new System.Drawing.Point(4, 22);
            this.tabRdRejestru.Name = "tabRdRejestru";
            this.tabRdRejestru.Size = new System.Drawing.Size(996, 143);
            this.tabRdRejestru.TabIndex = 3;
            this.tabRdRejestru.Tag = "RDREJESTRU";
            this.tabRdRejestru.Text = "Rodzaje rejestrów";
            this.tabRdRejestru.UseVisualStyleBackColor = true;
            // 
            // dgRdRejestru
            // 
            this.dgRdRejestru.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRdRejestru.Location = new System.Drawing.Point(0, 0);
            this.dgRdRejestru.Name = "dgRdRejestru";
            this.dgRdRejestru.Okres = null;
            this.dgRdRejestru.Size = new System.Drawing.Size(996, 143);
            this.dgRdRejestru.TabIndex = 1;
            this.dgRdRejestru.UkryjPrzyciskPokazDowod = true;
            this.dgRdRejestru.AkcjaNaKluczClicked += new System.EventHandler(this.dgRdRejestru_AkcjaNaKluczClicked);
            this.dgRdRejestru.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgRdRejestru.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // tabZbiorowka
            // 
            this.tabZbiorowka.Controls.Add(this.gridObrotySalda);
            this.tabZbiorowka.Location = new System.Drawing.Point(4, 22);
            this.tabZbiorowka.Name = "tabZbiorowka";
            this.tabZbiorowka.Size = new System.Drawing.Size(996, 143);
            this.tabZbiorowka.TabIndex = 4;
            this.tabZbiorowka.Text = "Zbiorówka na konta";
            this.tabZbiorowka.UseVisualStyleBackColor = true;
            // 
            // gridObrotySalda
            // 
            this.gridObrotySalda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridObrotySalda.Location = new System.Drawing.Point(0, 0);
            this.gridObrotySalda.Name = "gridObrotySalda";
            this.gridObrotySalda.Size = new System.Drawing.Size(996, 143);
            this.gridObrotySalda.TabIndex = 0;
            // 
            // pnlParametryPodstawowe
            // 
            this.pnlParametryPodstawowe.AutoSize = true;
            this.pnlParametryPodstawowe.ColumnCount = 5;
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlParametryPodstawowe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlParametryPodstawowe.Controls.Add(this.cmbKontaPrzeciwstawne, 3, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweWzorzecCmb, 1, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_4, 3, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweWzorzec, 0, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_3, 2, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkowePoziomKont, 0, 5);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWyborDokumentow, 0, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlLinia, 0, 6);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_2, 1, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPrzyciski, 4, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.lblZakresDatWystawienia, 0, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWystawioneOdDo, 1, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.lblZakresDatKsiegowania, 2, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlKsiegowaneOdDo, 3, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.lblOperatorzy, 0, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.chkcmbOperatorzy, 1, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweUporzadkowanie, 2, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_1, 0, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.lblKontaPrzeciwstawne, 2, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.ucWyborKontPanel1, 2, 1);
            this.pnlParametryPodstawowe.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametryPodstawowe.Location = new System.Drawing.Point(0, 0);
            this.pnlParametryPodstawowe.Name = "pnlParametryPodstawowe";
            this.pnlParametryPodstawowe.RowCount = 7;
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlParametryPodstawowe.Size = new System.Drawing.Size(1004, 338);
            this.pnlParametryPodstawowe.TabIndex = 1;
            // 
            // cmbKontaPrzeciwstawne
            // 
            this.cmbKontaPrzeciwstawne._NazwaPola = "Konta przeciwstawne";
            this.cmbKontaPrzeciwstawne._PierwszaWartosc = 0;
            this.cmbKontaPrzeciwstawne._Wymagane = true;
            this.cmbKontaPrzeciwstawne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbKontaPrzeciwstawne.DataSource = this.bdsKontaPrzeciwstawne;
            this.cmbKontaPrzeciwstawne.DisplayMember = "NaParam";
            this.cmbKontaPrzeciwstawne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKontaPrzeciwstawne.FormattingEnabled = true;
            this.cmbKontaPrzeciwstawne.Location = new System.Drawing.Point(607, 268);
            this.cmbKontaPrzeciwstawne.Name = "cmbKontaPrzeciwstawne";
            this.cmbKontaPrzeciwstawne.NullText = null;
            this.cmbKontaPrzeciwstawne.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKontaPrzeciwstawne.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKontaPrzeciwstawne.Size = new System.Drawing.Size(312, 21);
            this.cmbKontaPrzeciwstawne.TabIndex = 40;
            this.cmbKontaPrzeciwstawne.ValueMember = "SyParam";
            this.cmbKontaPrzeciwstawne.Visible = false;
            // 
            // bdsKontaPrzeciwstawne
            // 
            this.bdsKontaPrzeciwstawne.DataMember = "FKParGlob";
            this.bdsKontaPrzeciwstawne.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneDziennikow";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlDodatkoweWzorzecCmb
            // 
            this.pnlDodatkoweWzorzecCmb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweWzorzecCmb.AutoSize = true;
            this.pnlDodatkoweWzorzecCmb.ColumnCount = 1;
            this.pnlDodatkoweWzorzecCmb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzecCmb.Controls.Add(this.cmbWzorzecDziennika, 0, 0);
            this.pnlDodatkoweWzorzecCmb.Location = new System.Drawing.Point(142, 292);
            this.pnlDodatkoweWzorzecCmb.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweWzorzecCmb.Name = "pnlDodatkoweWzorzecCmb";
            this.pnlDodatkoweWzorzecCmb.RowCount = 1;
            this.pnlDodatkoweWzorzecCmb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzecCmb.Size = new System.Drawing.Size(318, 27);
            this.pnlDodatkoweWzorzecCmb.TabIndex = 36;
            // 
            // cmbWzorzecDziennika
            // 
            this.cmbWzorzecDziennika._NazwaPola = "Wzorzec dziennika";
            this.cmbWzorzecDziennika._PierwszaWartosc = -1;
            this.cmbWzorzecDziennika._Wymagane = true;
            this.cmbWzorzecDziennika.AddItemSeparator = ';';
            this.cmbWzorzecDziennika.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecDziennika.BtnSzukajVisible = true;
            this.cmbWzorzecDziennika.Caption = "";
            this.cmbWzorzecDziennika.CaptionHeight = 17;
            this.cmbWzorzecDziennika.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecDziennika.ColumnCaptionHeight = 17;
            this.cmbWzorzecDziennika.ColumnFooterHeight = 17;
            this.cmbWzorzecDziennika.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecDziennika.ContentHeight = 15;
            this.cmbWzorzecDziennika.DataSource = this.bdsWzorec;
            this.cmbWzorzecDziennika.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecDziennika.DisplayMember = "WzrDzNazwa";
            this.cmbWzorzecDziennika.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecDziennika.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecDziennika.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecDziennika.EditorHeight = 15;
            this.cmbWzorzecDziennika.ExtendRightColumn = true;
            this.cmbWzorzecDziennika.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecDziennika.Images"))));
            this.cmbWzorzecDziennika.ItemHeight = 15;
            this.cmbWzorzecDziennika.KolumnaOpisu = null;
            this.cmbWzorzecDziennika.KontrolkaOpisu = null;
            this.cmbWzorzecDziennika.Location = new System.Drawing.Point(3, 3);
            this.cmbWzorzecDziennika.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecDziennika.MaxDropDownItems = ((short)(5));
            this.cmbWzorzecDziennika.MaxLength = 32767;
            this.cmbWzorzecDziennika.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecDziennika.Name = "cmbWzorzecDziennika";
            this.cmbWzorzecDziennika.NullText = null;
            this.cmbWzorzecDziennika.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecDziennika.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecDziennika.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecDziennika.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecDziennika.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecDziennika.Size = new System.Drawing.Size(312, 21);
            this.cmbWzorzecDziennika.TabIndex = 35;
            this.cmbWzorzecDziennika.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecDziennika.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecDziennika_BtnSzukajClick);
            this.cmbWzorzecDziennika.SelectedValueChanged += new System.EventHandler(this.cmbWzorzecDziennika_SelectedValueChanged);
            this.cmbWzorzecDziennika.PropBag = resources.GetString("cmbWzorzecDziennika.PropBag");
            // 
            // bdsWzorec
            // 
            this.bdsWzorec.DataMember = "FKDziennikiWzorce";
            this.bdsWzorec.DataSource = this.dsWzorce;
            this.bdsWzorec.Filter = "";
            // 
            // dsWzorce
            // 
            this.dsWzorce.DataSetName = "DSWzorceWydrukowDziennikow";
            this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlPodstawoweNagPoz1_4
            // 
            this.pnlPodstawoweNagPoz1_4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz1_4.AutoSize = true;
            this.pnlPodstawoweNagPoz1_4.ColumnCount = 1;
            this.pnlPodstawoweNagPoz1_4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_4.Controls.Add(this.cmbStatusDokumentow, 0, 0);
            this.pnlPodstawoweNagPoz1_4.Location = new System.Drawing.Point(604, 0);
            this.pnlPodstawoweNagPoz1_4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_4.Name = "pnlPodstawoweNagPoz1_4";
            this.pnlPodstawoweNagPoz1_4.RowCount = 1;
            this.pnlPodstawoweNagPoz1_4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_4.Size = new System.Drawing.Size(318, 27);
            this.pnlPodstawoweNagPoz1_4.TabIndex = 2;
            // 
            // cmbStatusDokumentow
            // 
            this.cmbStatusDokumentow._CheckedIndices = new int[0];
            this.cmbStatusDokumentow._CheckedIndicesString = "";
            this.cmbStatusDokumentow._CheckedItems = new object[0];
            this.cmbStatusDokumentow._NazwaPola = "Status dokumentów";
            this.cmbStatusDokumentow._Wymagane = false;
            this.cmbStatusDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatusDokumentow.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbStatusDokumentow.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.cmbStatusDokumentow.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbStatusDokumentow.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
            this.cmbStatusDokumentow.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.cmbStatusDokumentow.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.cmbStatusDokumentow.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.SelectAll;
            this.cmbStatusDokumentow.Location = new System.Drawing.Point(3, 3);
            this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
            this.cmbStatusDokumentow.Size = new System.Drawing.Size(312, 20);
            this.cmbStatusDokumentow.TabIndex = 11;
            this.cmbStatusDokumentow.Tag = null;
            this.cmbStatusDokumentow.Value = "Object[] Array";
            this.cmbStatusDokumentow.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.cmbStatusDokumentow._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatLista);
            this.cmbStatusDokumentow._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbStatusDokumentow__FormatWybor);
            this.cmbStatusDokumentow.ValueChanged += new System.EventHandler(this.cmbStatusDokumentow_ValueChanged);
            // 
            // pnlDodatkoweWzorzec
            // 
            this.pnlDodatkoweWzorzec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweWzorzec.AutoSize = true;
            this.pnlDodatkoweWzorzec.ColumnCount = 1;
            this.pnlDodatkoweWzorzec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzec.Controls.Add(this.lblWzorzecDziennika, 0, 0);
            this.pnlDodatkoweWzorzec.Location = new System.Drawing.Point(0, 292);
            this.pnlDodatkoweWzorzec.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweWzorzec.Name = "pnlDodatkoweWzorzec";
            this.pnlDodatkoweWzorzec.RowCount = 1;
            this.pnlDodatkoweWzorzec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzec.Size = new System.Drawing.Size(142, 27);
            this.pnlDodatkoweWzorzec.TabIndex = 38;
            // 
            // lblWzorzecDziennika
            // 
            this.lblWzorzecDziennika.AutoSize = true;
            this.lblWzorzecDziennika.Location = new System.Drawing.Point(3, 7);
            this.lblWzorzecDziennika.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblWzorzecDziennika.Name = "lblWzorzecDziennika";
            this.lblWzorzecDziennika.Size = new System.Drawing.Size(100, 13);
            this.lblWzorzecDziennika.TabIndex = 34;
            this.lblWzorzecDziennika.Text = "Wzorzec dziennika:";
            // 
            // pnlPodstawoweNagPoz1_3
            // 
            this.pnlPodstawoweNagPoz1_3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz1_3.AutoSize = true;
            this.pnlPodstawoweNagPoz1_3.ColumnCount = 1;
            this.pnlPodstawoweNagPoz1_3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_3.Controls.Add(this.lblStatusDok, 0, 0);
            this.pnlPodstawoweNagPoz1_3.Location = new System.Drawing.Point(460, 0);
            this.pnlPodstawoweNagPoz1_3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_3.Name = "pnlPodstawoweNagPoz1_3";
            this.pnlPodstawoweNagPoz1_3.RowCount = 1;
            this.pnlPodstawoweNagPoz1_3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_3.Size = new System.Drawing.Size(144, 27);
            this.pnlPodstawoweNagPoz1_3.TabIndex = 2;
            // 
            // lblStatusDok
            // 
            this.lblStatusDok.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatusDok.AutoSize = true;
            this.lblStatusDok.Location = new System.Drawing.Point(3, 7);
            this.lblStatusDok.Name = "lblStatusDok";
            this.lblStatusDok.Size = new System.Drawing.Size(104, 13);
            this.lblStatusDok.TabIndex = 10;
            this.lblStatusDok.Text = "Status dokumentów:";
            // 
            // pnlDodatkowePoziomKont
            // 
            this.pnlDodatkowePoziomKont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkowePoziomKont.AutoSize = true;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlDodatkowePoziomKont, 4);
            this.pnlDodatkowePoziomKont.Controls.Add(this.lnkPoziomKont);
            this.pnlDodatkowePoziomKont.Controls.Add(this.lblPoziomKont);
            this.pnlDodatkowePoziomKont.Location = new System.Drawing.Point(0, 319);
            this.pnlDodatkowePoziomKont.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkowePoziomKont.Name = "pnlDodatkowePoziomKont";
            this.pnlDodatkowePoziomKont.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDodatkowePoziomKont.Size = new System.Drawing.Size(922, 16);
            this.pnlDodatkowePoziomKont.TabIndex = 36;
            // 
            // lnkPoziomKont
            // 
            this.lnkPoziomKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkPoziomKont.AutoSize = true;
            this.lnkPoziomKont.Location = new System.Drawing.Point(3, 3);
            this.lnkPoziomKont.Name = "lnkPoziomKont";
            this.lnkPoziomKont.Size = new System.Drawing.Size(68, 13);
            this.lnkPoziomKont.TabIndex = 1;
            this.lnkPoziomKont.TabStop = true;
            this.lnkPoziomKont.Text = "Poziom kont:";
            this.lnkPoziomKont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPoziomKont_LinkClicked);
            // 
            // lblPoziomKont
            // 
            this.lblPoziomKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPoziomKont.AutoSize = true;
            this.lblPoziomKont.Location = new System.Drawing.Point(77, 3);
            this.lblPoziomKont.Name = "lblPoziomKont";
            this.lblPoziomKont.Size = new System.Drawing.Size(34, 13);
            this.lblPoziomKont.TabIndex = 2;
            this.lblPoziomKont.Text = "(brak)";
            // 
            // pnlWyborDokumentow
            // 
            this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborDokumentow.BackColor = System.Drawing.SystemColors.Control;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlWyborDokumentow, 2);
            this.pnlWyborDokumentow.Location = new System.Drawing.Point(3, 30);
            this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
            this.pnlWyborDokumentow.Size = new System.Drawing.Size(454, 200);
            this.pnlWyborDokumentow.TabIndex = 27;
            // 
            // ZawartoscGora
            // 
            this.pnlWyborDokumentow.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokStatus);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lnkWyborDok);
            this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokumentowOpis);
            this.pnlWyborDokumentow.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborDokumentow.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(424, 30);
            this.pnlWyborDokumentow.ZawartoscGora.TabIndex = 0;
            // 
            // ZawartoscRozwinieta
            // 
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.panel4);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(454, 170);
            this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
            // 
            // lblWyborDokStatus
            // 
            this.lblWyborDokStatus.AutoSize = true;
            this.lblWyborDokStatus.Location = new System.Drawing.Point(256, 9);
            this.lblWyborDokStatus.Name = "lblWyborDokStatus";
            this.lblWyborDokStatus.Size = new System.Drawing.Size(139, 13);
            this.lblWyborDokStatus.TabIndex = 6;
            this.lblWyborDokStatus.Text = "Wybór dokumentów - status";
            // 
            // lnkWyborDok
            // 
            this.lnkWyborDok.AutoSize = true;
            this.lnkWyborDok.Location = new System.Drawing.Point(143, 9);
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
            this.dgDefWybDok.AutoSearchDelay = 5;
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
            this.dgDefWybDok.Size = new System.Drawing.Size(454, 141);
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
            this.panel4.Location = new System.Drawing.Point(0, 141);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(454, 29);
            this.panel4.TabIndex = 1;
            // 
            // btnWybDokDopisz
            // 
            this.btnWybDokDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybDokDopisz.Location = new System.Drawing.Point(370, 3);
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
            // pnlLinia
            // 
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlLinia, 5);
            this.pnlLinia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLinia.Location = new System.Drawing.Point(0, 335);
            this.pnlLinia.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLinia.Name = "pnlLinia";
            this.pnlLinia.Size = new System.Drawing.Size(1004, 3);
            this.pnlLinia.TabIndex = 25;
            // 
            // pnlPodstawoweNagPoz1_2
            // 
            this.pnlPodstawoweNagPoz1_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz1_2.AutoSize = true;
            this.pnlPodstawoweNagPoz1_2.ColumnCount = 3;
            this.pnlPodstawoweNagPoz1_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlPodstawoweNagPoz1_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_2.Controls.Add(this.label3, 1, 0);
            this.pnlPodstawoweNagPoz1_2.Controls.Add(this.cmbOkresOd, 0, 0);
            this.pnlPodstawoweNagPoz1_2.Controls.Add(this.cmbOkresDo, 2, 0);
            this.pnlPodstawoweNagPoz1_2.Location = new System.Drawing.Point(142, 0);
            this.pnlPodstawoweNagPoz1_2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_2.Name = "pnlPodstawoweNagPoz1_2";
            this.pnlPodstawoweNagPoz1_2.RowCount = 1;
            this.pnlPodstawoweNagPoz1_2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPodstawoweNagPoz1_2.Size = new System.Drawing.Size(318, 27);
            this.pnlPodstawoweNagPoz1_2.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(148, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "do:";
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd._NazwaPola = "Dzienniki za okres od";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd._Wymagane = true;
            this.cmbOkresOd.AddItemSeparator = ';';
            this.cmbOkresOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresOd.Caption = "";
            this.cmbOkresOd.CaptionHeight = 17;
            this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresOd.ColumnCaptionHeight = 17;
            this.cmbOkresOd.ColumnFooterHeight = 17;
            this.cmbOkresOd.ColumnWidth = 100;
            this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresOd.ContentHeight = 15;
            this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
            this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresOd.DisplayMember = "CustRokMies";
            this.cmbOkresOd.DropDownWidth = 300;
            this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.EditorHeight = 15;
            this.cmbOkresOd.ExtendRightColumn = true;
            this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
            this.cmbOkresOd.ItemHeight = 15;
            this.cmbOkresOd.KolumnaOpisu = null;
            this.cmbOkresOd.KontrolkaOpisu = null;
            this.cmbOkresOd.Location = new System.Drawing.Point(3, 3);
            this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresOd.MaxDropDownItems = ((short)(25));
            this.cmbOkresOd.MaxLength = 32767;
            this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresOd.Name = "cmbOkresOd";
            this.cmbOkresOd.NullText = null;
            this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.Size = new System.Drawing.Size(139, 21);
            this.cmbOkresOd.TabIndex = 7;
            this.cmbOkresOd.TextChanged += new System.EventHandler(this.cmbOkresOdDo_TextChanged);
            this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
            // 
            // bdsOkresyMcOd
            // 
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            // 
            // cmbOkresDo
            // 
            this.cmbOkresDo._NazwaPola = "Dzienniki za okres do";
            this.cmbOkresDo._PierwszaWartosc = -1;
            this.cmbOkresDo._Wymagane = true;
            this.cmbOkresDo.AddItemSeparator = ';';
            this.cmbOkresDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresDo.Caption = "";
            this.cmbOkresDo.CaptionHeight = 17;
            this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresDo.ColumnCaptionHeight = 17;
            this.cmbOkresDo.ColumnFooterHeight = 17;
            this.cmbOkresDo.ColumnWidth = 100;
            this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresDo.ContentHeight = 15;
            this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
            this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresDo.DisplayMember = "CustRokMies";
            this.cmbOkresDo.DropDownWidth = 300;
            this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.EditorHeight = 15;
            this.cmbOkresDo.ExtendRightColumn = true;
            this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
            this.cmbOkresDo.ItemHeight = 15;
            this.cmbOkresDo.KolumnaOpisu = null;
            this.cmbOkresDo.KontrolkaOpisu = null;
            this.cmbOkresDo.Location = new System.Drawing.Point(176, 3);
            this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresDo.MaxDropDownItems = ((short)(25));
            this.cmbOkresDo.MaxLength = 32767;
            this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresDo.Name = "cmbOkresDo";
            this.cmbOkresDo.NullText = null;
            this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.Size = new System.Drawing.Size(139, 21);
            this.cmbOkresDo.TabIndex = 8;
            this.cmbOkresDo.TextChanged += new System.EventHandler(this.cmbOkresOdDo_TextChanged);
            this.cmbOkresDo.PropBag = resources.GetString("cmbOkresDo.PropBag");
            // 
            // bdsOkresyMcDo
            // 
            this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Controls.Add(this.btnPokaz);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Controls.Add(this.btnWyborOpcji);
            this.pnlPrzyciski.Controls.Add(this.btnDrukujDowody);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPrzyciski.Location = new System.Drawing.Point(922, 0);
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlParametryPodstawowe.SetRowSpan(this.pnlPrzyciski, 6);
            this.pnlPrzyciski.Size = new System.Drawing.Size(82, 335);
            this.pnlPrzyciski.TabIndex = 26;
            // 
            // btnPokaz
            // 
            this.btnPokaz.Location = new System.Drawing.Point(3, 3);
            this.btnPokaz.Name = "btnPokaz";
            this.btnPokaz.Size = new System.Drawing.Size(75, 23);
            this.btnPokaz.TabIndex = 4;
            this.btnPokaz.Text = "&Pokaż";
            this.btnPokaz.UseVisualStyleBackColor = true;
            this.btnPokaz.Click += new System.EventHandler(this.btnPokaz_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Location = new System.Drawing.Point(3, 32);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btnDrukuj.TabIndex = 5;
            this.btnDrukuj.Text = "&Drukuj";
            this.btnDrukuj.UseVisualStyleBackColor = true;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnWyborOpcji
            // 
            this.btnWyborOpcji.Location = new System.Drawing.Point(3, 61);
            this.btnWyborOpcji.Name = "btnWyborOpcji";
            this.btnWyborOpcji.Size = new System.Drawing.Size(75, 23);
            this.btnWyborOpcji.TabIndex = 6;
            this.btnWyborOpcji.Text = "Wybór &opcji";
            this.btnWyborOpcji.UseVisualStyleBackColor = true;
            this.btnWyborOpcji.Click += new System.EventHandler(this.btnWyborOpcji_Click);
            // 
            // btnDrukujDowody
            // 
            this.btnDrukujDowody.Location = new System.Drawing.Point(3, 90);
            this.btnDrukujDowody.Name = "btnDrukujDowody";
            this.btnDrukujDowody.Size = new System.Drawing.Size(75, 41);
            this.btnDrukujDowody.TabIndex = 7;
            this.btnDrukujDowody.Text = "Dru&kuj dowody";
            this.btnDrukujDowody.UseVisualStyleBackColor = true;
            this.btnDrukujDowody.Click += new System.EventHandler(this.btnDrukujDowody_Click);
            // 
            // lblZakresDatWystawienia
            // 
            this.lblZakresDatWystawienia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatWystawienia.AutoSize = true;
            this.lblZakresDatWystawienia.Location = new System.Drawing.Point(3, 242);
            this.lblZakresDatWystawienia.Name = "lblZakresDatWystawienia";
            this.lblZakresDatWystawienia.Size = new System.Drawing.Size(136, 13);
            this.lblZakresDatWystawienia.TabIndex = 28;
            this.lblZakresDatWystawienia.Text = "Zakres dat wystawienia od:";
            // 
            // pnlWystawioneOdDo
            // 
            this.pnlWystawioneOdDo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWystawioneOdDo.AutoSize = true;
            this.pnlWystawioneOdDo.ColumnCount = 3;
            this.pnlWystawioneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWystawioneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlWystawioneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWystawioneOdDo.Controls.Add(this.lblZakresDatWystawieniaDo, 1, 0);
            this.pnlWystawioneOdDo.Controls.Add(this.pnlWystawioneOd, 0, 0);
            this.pnlWystawioneOdDo.Controls.Add(this.pnlWystawioneDo, 2, 0);
            this.pnlWystawioneOdDo.Location = new System.Drawing.Point(142, 233);
            this.pnlWystawioneOdDo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWystawioneOdDo.Name = "pnlWystawioneOdDo";
            this.pnlWystawioneOdDo.RowCount = 1;
            this.pnlWystawioneOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.pnlWystawioneOdDo.Size = new System.Drawing.Size(318, 32);
            this.pnlWystawioneOdDo.TabIndex = 29;
            // 
            // lblZakresDatWystawieniaDo
            // 
            this.lblZakresDatWystawieniaDo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatWystawieniaDo.AutoSize = true;
            this.lblZakresDatWystawieniaDo.Location = new System.Drawing.Point(148, 9);
            this.lblZakresDatWystawieniaDo.Name = "lblZakresDatWystawieniaDo";
            this.lblZakresDatWystawieniaDo.Size = new System.Drawing.Size(22, 13);
            this.lblZakresDatWystawieniaDo.TabIndex = 2;
            this.lblZakresDatWystawieniaDo.Text = "do:";
            // 
            // pnlWystawioneOd
            // 
            this.pnlWystawioneOd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWystawioneOd.AutoSize = true;
            this.pnlWystawioneOd.ColumnCount = 1;
            this.pnlWystawioneOd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlWystawioneOd.Controls.Add(this.ideWystawioneOd, 0, 0);
            this.pnlWystawioneOd.Location = new System.Drawing.Point(3, 3);
            this.pnlWystawioneOd.Name = "pnlWystawioneOd";
            this.pnlWystawioneOd.RowCount = 1;
            this.pnlWystawioneOd.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneOd.Size = new System.Drawing.Size(139, 26);
            this.pnlWystawioneOd.TabIndex = 11;
            // 
            // ideWystawioneOd
            // 
            this.ideWystawioneOd._NazwaPola = "Zakres dat wystawienia od";
            this.ideWystawioneOd._Wymagane = true;
            this.ideWystawioneOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideWystawioneOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideWystawioneOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideWystawioneOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideWystawioneOd.EmptyAsNull = true;
            this.ideWystawioneOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideWystawioneOd.Location = new System.Drawing.Point(3, 3);
            this.ideWystawioneOd.Name = "ideWystawioneOd";
            this.ideWystawioneOd.Size = new System.Drawing.Size(139, 20);
            this.ideWystawioneOd.TabIndex = 9;
            this.ideWystawioneOd.Tag = null;
            this.ideWystawioneOd.ValueChanged += new System.EventHandler(this.ideWystawioneOdDo_ValueChanged);
            // 
            // pnlWystawioneDo
            // 
            this.pnlWystawioneDo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWystawioneDo.AutoSize = true;
            this.pnlWystawioneDo.ColumnCount = 1;
            this.pnlWystawioneDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlWystawioneDo.Controls.Add(this.ideWystawioneDo, 0, 0);
            this.pnlWystawioneDo.Location = new System.Drawing.Point(176, 3);
            this.pnlWystawioneDo.Name = "pnlWystawioneDo";
            this.pnlWystawioneDo.RowCount = 1;
            this.pnlWystawioneDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneDo.Size = new System.Drawing.Size(139, 26);
            this.pnlWystawioneDo.TabIndex = 12;
            // 
            // ideWystawioneDo
            // 
            this.ideWystawioneDo._NazwaPola = "Zakres dat wystawienia do";
            this.ideWystawioneDo._Wymagane = true;
            this.ideWystawioneDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideWystawioneDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.ideWystawioneDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.ideWystawioneDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideWystawioneDo.EmptyAsNull = true;
            this.ideWystawioneDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideWystawioneDo.Location = new System.Drawing.Point(3, 3);
            this.ideWystawioneDo.Name = "ideWystawioneDo";
            this.ideWystawioneDo.Size = new System.Drawing.Size(139, 20);
            this.ideWystawioneDo.TabIndex = 10;
            this.ideWystawioneDo.Tag = null;
            this.ideWystawioneDo.ValueChanged += new System.EventHandler(this.ideWystawioneOdDo_ValueChanged);
            // 
            // lblZakresDatKsiegowania
            // 
            this.lblZakresDatKsiegowania.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatKsiegowania.AutoSize = true;
            this.lblZakresDatKsiegowania.Location = new System.Drawing.Point(463, 242);
            this.lblZakresDatKsiegowania.Name = "lblZakresDatKsiegowania";
            this.lblZakresDatKsiegowania.Size = new System.Drawing.Size(138, 13);
            this.lblZakresDatKsiegowania.TabIndex = 30;
            this.lblZakresDatKsiegowania.Text = "Zakres dat księgowania od:";
            // 
            // pnlKsiegowaneOdDo
            // 
            this.pnlKsiegowaneOdDo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlKsiegowaneOdDo.AutoSize = true;
            this.pnlKsiegowaneOdDo.ColumnCount = 3;
            this.pnlKsiegowaneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlKsiegowaneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlKsiegowaneOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlKsiegowaneOdDo.Controls.Add(this.ideKsiegowaneOd, 0, 0);
            this.pnlKsiegowaneOdDo.Controls.Add(this.lblZakresDatKsiegowaniaDo, 1, 0);
            this.pnlKsiegowaneOdDo.Controls.Add(this.ideKsiegowaneDo, 2, 0);
            this.pnlKsiegowaneOdDo.Location = new System.Drawing.Point(604, 233);
            this.pnlKsiegowaneOdDo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlKsiegowaneOdDo.Name = "pnlKsiegowaneOdDo";
            this.pnlKsiegowaneOdDo.RowCount = 1;
            this.pnlKsiegowaneOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlKsiegowaneOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.pnlKsiegowaneOdDo.Size = new System.Drawing.Size(318, 32);
            this.pnlKsiegowaneOdDo.TabIndex = 31;
            // 
            // ideKsiegowaneOd
            // 
            this.ideKsiegowaneOd._NazwaPola = "Zakres dat księgowania od";
            this.ideKsiegowaneOd._Wymagane = true;
            this.ideKsiegowaneOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideKsiegowaneOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.ideKsiegowaneOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.ideKsiegowaneOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideKsiegowaneOd.EmptyAsNull = true;
            this.ideKsiegowaneOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideKsiegowaneOd.Location = new System.Drawing.Point(3, 6);
            this.ideKsiegowaneOd.Name = "ideKsiegowaneOd";
            this.ideKsiegowaneOd.Size = new System.Drawing.Size(139, 20);
            this.ideKsiegowaneOd.TabIndex = 10;
            this.ideKsiegowaneOd.Tag = null;
            this.ideKsiegowaneOd.ValueChanged += new System.EventHandler(this.ideKsiegowaneOdDo_ValueChanged);
            // 
            // lblZakresDatKsiegowaniaDo
            // 
            this.lblZakresDatKsiegowaniaDo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatKsiegowaniaDo.AutoSize = true;
            this.lblZakresDatKsiegowaniaDo.Location = new System.Drawing.Point(148, 9);
            this.lblZakresDatKsiegowaniaDo.Name = "lblZakresDatKsiegowaniaDo";
            this.lblZakresDatKsiegowaniaDo.Size = new System.Drawing.Size(22, 13);
            this.lblZakresDatKsiegowaniaDo.TabIndex = 2;
            this.lblZakresDatKsiegowaniaDo.Text = "do:";
            // 
            // ideKsiegowaneDo
            // 
            this.ideKsiegowaneDo._NazwaPola = "Zakres dat księgowania do";
            this.ideKsiegowaneDo._Wymagane = true;
            this.ideKsiegowaneDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideKsiegowaneDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.ideKsiegowaneDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.ideKsiegowaneDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideKsiegowaneDo.EmptyAsNull = true;
            this.ideKsiegowaneDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideKsiegowaneDo.Location = new System.Drawing.Point(176, 6);
            this.ideKsiegowaneDo.Name = "ideKsiegowaneDo";
            this.ideKsiegowaneDo.Size = new System.Drawing.Size(139, 20);
            this.ideKsiegowaneDo.TabIndex = 11;
            this.ideKsiegowaneDo.Tag = null;
            this.ideKsiegowaneDo.ValueChanged += new System.EventHandler(this.ideKsiegowaneOdDo_ValueChanged);
            // 
            // lblOperatorzy
            // 
            this.lblOperatorzy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOperatorzy.AutoSize = true;
            this.lblOperatorzy.Location = new System.Drawing.Point(3, 272);
            this.lblOperatorzy.Name = "lblOperatorzy";
            this.lblOperatorzy.Size = new System.Drawing.Size(61, 13);
            this.lblOperatorzy.TabIndex = 32;
            this.lblOperatorzy.Text = "Operatorzy:";
            // 
            // chkcmbOperatorzy
            // 
            this.chkcmbOperatorzy._CheckedIndices = new int[0];
            this.chkcmbOperatorzy._CheckedItems = new object[0];
            this.chkcmbOperatorzy._NazwaPola = "Operatorzy";
            this.chkcmbOperatorzy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkcmbOperatorzy.DataSource = this.bdsOperatorzy;
            this.chkcmbOperatorzy.Location = new System.Drawing.Point(145, 268);
            this.chkcmbOperatorzy.Name = "chkcmbOperatorzy";
            this.chkcmbOperatorzy.Size = new System.Drawing.Size(312, 20);
            this.chkcmbOperatorzy.TabIndex = 33;
            this.chkcmbOperatorzy._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbOperatorzy__FormatLista);
            this.chkcmbOperatorzy._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbOperatorzy__FormatWybor);
            this.chkcmbOperatorzy.ValueChanged += new System.EventHandler(this.chkcmbOperatorzy_ValueChanged);
            // 
            // bdsOperatorzy
            // 
            this.bdsOperatorzy.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // pnlDodatkoweUporzadkowanie
            // 
            this.pnlDodatkoweUporzadkowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweUporzadkowanie.AutoSize = true;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlDodatkoweUporzadkowanie, 2);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.chkTylkoSumy);
            this.pnlDodatkoweUporzadkowanie.Location = new System.Drawing.Point(460, 292);
            this.pnlDodatkoweUporzadkowanie.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweUporzadkowanie.Name = "pnlDodatkoweUporzadkowanie";
            this.pnlDodatkoweUporzadkowanie.Size = new System.Drawing.Size(462, 27);
            this.pnlDodatkoweUporzadkowanie.TabIndex = 24;
            // 
            // lnkUporzadkowanie
            // 
            this.lnkUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkUporzadkowanie.AutoSize = true;
            this.lnkUporzadkowanie.Location = new System.Drawing.Point(3, 5);
            this.lnkUporzadkowanie.Name = "lnkUporzadkowanie";
            this.lnkUporzadkowanie.Size = new System.Drawing.Size(87, 13);
            this.lnkUporzadkowanie.TabIndex = 8;
            this.lnkUporzadkowanie.TabStop = true;
            this.lnkUporzadkowanie.Text = "Uporządkowanie";
            this.lnkUporzadkowanie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUporzadkowanie_LinkClicked);
            // 
            // lblUporzadkowanie
            // 
            this.lblUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUporzadkowanie.AutoSize = true;
            this.lblUporzadkowanie.Location = new System.Drawing.Point(96, 5);
            this.lblUporzadkowanie.Name = "lblUporzadkowanie";
            this.lblUporzadkowanie.Size = new System.Drawing.Size(34, 13);
            this.lblUporzadkowanie.TabIndex = 9;
            this.lblUporzadkowanie.Text = "(brak)";
            // 
            // lnkDodatkoweSumy
            // 
            this.lnkDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkDodatkoweSumy.AutoSize = true;
            this.lnkDodatkoweSumy.Location = new System.Drawing.Point(136, 5);
            this.lnkDodatkoweSumy.Name = "lnkDodatkoweSumy";
            this.lnkDodatkoweSumy.Size = new System.Drawing.Size(155, 13);
            this.lnkDodatkoweSumy.TabIndex = 5;
            this.lnkDodatkoweSumy.TabStop = true;
            this.lnkDodatkoweSumy.Text = "Dodatkowe sumy na kartotece:";
            this.lnkDodatkoweSumy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDodatkoweSumy_LinkClicked);
            // 
            // lblDodatkoweSumy
            // 
            this.lblDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDodatkoweSumy.AutoSize = true;
            this.lblDodatkoweSumy.Location = new System.Drawing.Point(297, 5);
            this.lblDodatkoweSumy.Name = "lblDodatkoweSumy";
            this.lblDodatkoweSumy.Size = new System.Drawing.Size(34, 13);
            this.lblDodatkoweSumy.TabIndex = 6;
            this.lblDodatkoweSumy.Text = "(brak)";
            // 
            // chkTylkoSumy
            // 
            this.chkTylkoSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTylkoSumy.AutoSize = true;
            this.chkTylkoSumy.Enabled = false;
            this.chkTylkoSumy.Location = new System.Drawing.Point(337, 3);
            this.chkTylkoSumy.Name = "chkTylkoSumy";
            this.chkTylkoSumy.Size = new System.Drawing.Size(108, 17);
            this.chkTylkoSumy.TabIndex = 10;
            this.chkTylkoSumy.Text = "Pokaż tylko sumy";
            this.chkTylkoSumy.UseVisualStyleBackColor = true;
            this.chkTylkoSumy.CheckedChanged += new System.EventHandler(this.chkTylkoSumy_CheckedChanged);
            // 
            // pnlPodstawoweNagPoz1_1
            // 
            this.pnlPodstawoweNagPoz1_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz1_1.AutoSize = true;
            this.pnlPodstawoweNagPoz1_1.ColumnCount = 1;
            this.pnlPodstawoweNagPoz1_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_1.Controls.Add(this.label2, 0, 0);
            this.pnlPodstawoweNagPoz1_1.Location = new System.Drawing.Point(0, 0);
            this.pnlPodstawoweNagPoz1_1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_1.Name = "pnlPodstawoweNagPoz1_1";
            this.pnlPodstawoweNagPoz1_1.RowCount = 1;
            this.pnlPodstawoweNagPoz1_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_1.Size = new System.Drawing.Size(142, 27);
            this.pnlPodstawoweNagPoz1_1.TabIndex = 37;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Dziennik za okres od:";
            // 
            // lblKontaPrzeciwstawne
            // 
            this.lblKontaPrzeciwstawne.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKontaPrzeciwstawne.AutoSize = true;
            this.lblKontaPrzeciwstawne.Location = new System.Drawing.Point(463, 272);
            this.lblKontaPrzeciwstawne.Name = "lblKontaPrzeciwstawne";
            this.lblKontaPrzeciwstawne.Size = new System.Drawing.Size(111, 13);
            this.lblKontaPrzeciwstawne.TabIndex = 39;
            this.lblKontaPrzeciwstawne.Text = "Konta przeciwstawne:";
            this.lblKontaPrzeciwstawne.Visible = false;
            // 
            // ucWyborKontPanel1
            // 
            this.pnlParametryPodstawowe.SetColumnSpan(this.ucWyborKontPanel1, 2);
            this.ucWyborKontPanel1.Location = new System.Drawing.Point(463, 30);
            this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
            this.ucWyborKontPanel1.Size = new System.Drawing.Size(456, 30);
            this.ucWyborKontPanel1.TabIndex = 19;
            this.ucWyborKontPanel1.WyborKontSymbDef = "";
            this.ucWyborKontPanel1.ZmianaWyboruKont += new System.EventHandler(this.ucWyborKontPanel1_ZmianaWyboruKont);
            // 
            // infraWordExcelToolStrip1
            // 
            this.infraWordExcelToolStrip1._Grid = null;
            this.infraWordExcelToolStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infraWordExcelToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.infraWordExcelToolStrip1.Location = new System.Drawing.Point(3, 0);
            this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
            this.infraWordExcelToolStrip1.Size = new System.Drawing.Size(64, 25);
            this.infraWordExcelToolStrip1.TabIndex = 4;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            this.infraWordExcelToolStrip1.ExcelClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_ExcelClick);
            // 
            // bdsUporzadkowanieDekrety
            // 
            this.bdsUporzadkowanieDekrety.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // dlgZapiszExcel
            // 
            this.dlgZapiszExcel.FileName = "Dzienniki.xls";
            this.dlgZapiszExcel.Filter = "Pliki Excela (*.xls)|*.xls|Wszystkie pliki (*.*)|*.*";
            // 
            // ZawartoscGora
            // 
            this.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.ZawartoscGora.Name = "ZawartoscGora";
            this.ZawartoscGora.Size = new System.Drawing.Size(426, 30);
            this.ZawartoscGora.TabIndex = 0;
            // 
            // ZawartoscRozwinieta
            // 
            this.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.ZawartoscRozwinieta.Size = new System.Drawing.Size(456, 170);
            this.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // FrmDzienniki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 532);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmDzienniki";
            this.Text = "{0}. Okres obrachunkowy {1} - {2}";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmDzienniki_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabZakladki.ResumeLayout(false);
            this.tabDekrety.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabDowody.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabRejestry.ResumeLayout(false);
            this.tabRdRejestru.ResumeLayout(false);
            this.tabZbiorowka.ResumeLayout(false);
            this.pnlParametryPodstawowe.ResumeLayout(false);
            this.pnlParametryPodstawowe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            this.pnlDodatkoweWzorzecCmb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecDziennika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
            this.pnlPodstawoweNagPoz1_4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).EndInit();
            this.pnlDodatkoweWzorzec.ResumeLayout(false);
            this.pnlDodatkoweWzorzec.PerformLayout();
            this.pnlPodstawoweNagPoz1_3.ResumeLayout(false);
            this.pnlPodstawoweNagPoz1_3.PerformLayout();
            this.pnlDodatkowePoziomKont.ResumeLayout(false);
            this.pnlDodatkowePoziomKont.PerformLayout();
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
            this.pnlPodstawoweNagPoz1_2.ResumeLayout(false);
            this.pnlPodstawoweNagPoz1_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
            this.pnlPrzyciski.ResumeLayout(false);
            this.pnlWystawioneOdDo.ResumeLayout(false);
            this.pnlWystawioneOdDo.PerformLayout();
            this.pnlWystawioneOd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ideWystawioneOd)).EndInit();
            this.pnlWystawioneDo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ideWystawioneDo)).EndInit();
            this.pnlKsiegowaneOdDo.ResumeLayout(false);
            this.pnlKsiegowaneOdDo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideKsiegowaneOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideKsiegowaneDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOperatorzy)).EndInit();
            this.pnlDodatkoweUporzadkowanie.ResumeLayout(false);
            this.pnlDodatkoweUporzadkowanie.PerformLayout();
            this.pnlPodstawoweNagPoz1_1.ResumeLayout(false);
            this.pnlPodstawoweNagPoz1_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDekrety)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
#pragma warning restore 1591
