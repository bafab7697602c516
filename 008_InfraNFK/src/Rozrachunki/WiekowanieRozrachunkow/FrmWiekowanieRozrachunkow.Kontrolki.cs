/*
 * Builds the form's parameter screen: binding sources over typed datasets feed the combos and
 * grids, and change events from the inputs go to the form's handler methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1List;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    public partial class FrmWiekowanieRozrachunkow : Form
    {
        /// <summary>
        /// Properties are set between BeginInit/SuspendLayout and EndInit/ResumeLayout, so binding
        /// and layout run once after setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("N - Należności");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Z - Zobowiązania");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("R - Zapłata");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("K - Kompensata");
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWiekowanieRozrachunkow));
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
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            this.bdsWzorzec = new System.Windows.Forms.BindingSource(this.components);
            this.dsWzorce = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr();
            this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneRozr();
            this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWybObEw = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybObEw = new Infra.NFK.ZarzadzanieRaportami.DSWyborObEw();
            this.redrawManager = new Infra.Formy.RedrawManager();
            this.dlgZapiszExcel = new System.Windows.Forms.SaveFileDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.pnlParametryPodstawowe = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRodzajRozrach = new Infra.Formy.InfraExpanderPanel();
            this.lblRodzRozr = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.trvRodzRozr = new System.Windows.Forms.TreeView();
            this.pnlDodatkoweWzorzecCmb = new System.Windows.Forms.TableLayoutPanel();
            this.cmbWzorzecKartoteki = new Infra.Formy.InfraC1Combo();
            this.pnlPodstawoweNagPoz3_3 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz3_4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbSelekcjaDanych = new System.Windows.Forms.ComboBox();
            this.pnlPodstawoweNagPoz2_4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbWalutaRozliczeniowa = new System.Windows.Forms.ComboBox();
            this.bdsWaluta = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPodstawoweNagPoz3_1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblZakresDatWystawienia = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPodstawoweNagPoz2_3 = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz2_1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz1_4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbStatusDokumentow = new Infra.Formy.InfraCheckBoxComboBox();
            this.pnlDodatkoweWzorzec = new System.Windows.Forms.TableLayoutPanel();
            this.lblWzorzecKartoteki = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz1_3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatusDok = new System.Windows.Forms.Label();
            this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
            this.lblWyborDokStatus = new System.Windows.Forms.Label();
            this.lnkWyborDok = new System.Windows.Forms.LinkLabel();
            this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
            this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnWybDokDopisz = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.pnlLinia = new System.Windows.Forms.Panel();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnDrukuj = new System.Windows.Forms.Button();
            this.btnWyborOpcji = new System.Windows.Forms.Button();
            this.pnlZakresOdDo = new System.Windows.Forms.TableLayoutPanel();
            this.lblZakresDatWystawieniaDo = new System.Windows.Forms.Label();
            this.pnlWystawioneOd = new System.Windows.Forms.TableLayoutPanel();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.ideZakresOd = new Infra.Formy.InfraDateEdit();
            this.pnlWystawioneDo = new System.Windows.Forms.TableLayoutPanel();
            this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
            this.ideZakresDo = new Infra.Formy.InfraDateEdit();
            this.pnlPodstawoweNagPoz2_2 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ideStanNaDzien = new Infra.Formy.InfraDateEdit();
            this.pnlWyborObEw = new Infra.Formy.InfraExpanderPanel();
            this.lblWyborObEwStatus = new System.Windows.Forms.Label();
            this.lnkWyborObEw = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnWybObEwZmien = new System.Windows.Forms.Button();
            this.btnWybObEwDopiszDefinicje = new System.Windows.Forms.Button();
            this.btnWybObEwUsun = new Infra.Formy.DropDownButton();
            this.btnWybObEwDopiszGrupe = new System.Windows.Forms.Button();
            this.pnlPodstawoweNagPoz1_1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlPodstawoweNagPoz1_2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbRodzajDat = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.ideWiekowanieNaDzien = new Infra.Formy.InfraDateEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucPodzialNaOkresyPrzeterminowane = new Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.UcPodzialNaOkresy();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ucPodzialNaOkresyWTerminie = new Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.UcPodzialNaOkresy();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbPodzialNaOkresy = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkUporzadkowanie = new System.Windows.Forms.LinkLabel();
            this.lblUporzadkowanie = new System.Windows.Forms.Label();
            this.ucWyborKontPanel1 = new Infra.NFK.ZarzadzanieRaportami.UcWyborKontPanel();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.pnlParametryPodstawowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRodzajRozrach)).BeginInit();
            this.pnlRodzajRozrach.ZawartoscGora.SuspendLayout();
            this.pnlRodzajRozrach.ZawartoscRozwinieta.SuspendLayout();
            this.pnlRodzajRozrach.SuspendLayout();
            this.pnlDodatkoweWzorzecCmb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecKartoteki)).BeginInit();
            this.pnlPodstawoweNagPoz3_3.SuspendLayout();
            this.pnlPodstawoweNagPoz3_4.SuspendLayout();
            this.pnlPodstawoweNagPoz2_4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluta)).BeginInit();
            this.pnlPodstawoweNagPoz3_1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.pnlPodstawoweNagPoz2_1.SuspendLayout();
            this.pnlPodstawoweNagPoz1_4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).BeginInit();
            this.pnlDodatkoweWzorzec.SuspendLayout();
            this.pnlPodstawoweNagPoz1_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
            this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborDokumentow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlPrzyciski.SuspendLayout();
            this.pnlZakresOdDo.SuspendLayout();
            this.pnlWystawioneOd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideZakresOd)).BeginInit();
            this.pnlWystawioneDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideZakresDo)).BeginInit();
            this.pnlPodstawoweNagPoz2_2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
            this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborObEw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            this.panel7.SuspendLayout();
            this.pnlPodstawoweNagPoz1_1.SuspendLayout();
            this.pnlPodstawoweNagPoz1_2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ideWiekowanieNaDzien)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bdsWzorzec
            // 
            this.bdsWzorzec.DataMember = "FKRozrachunkiWzorce";
            this.bdsWzorzec.DataSource = this.dsWzorce;
            this.bdsWzorzec.Filter = "";
            // 
            // dsWzorce
            // 
            this.dsWzorce.DataSetName = "DSWzorceWydrukowRozr";
            this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            // bdsOkresyMcOd
            // 
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneRozr";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsOkresyMcDo
            // 
            this.bdsOkresyMcDo.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcDo.DataSource = this.dsWartDomyslne;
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
            // dlgZapiszExcel
            // 
            this.dlgZapiszExcel.FileName = "Dzienniki.xls";
            this.dlgZapiszExcel.Filter = "Pliki Excela (*.xls)|*.xls|Wszystkie pliki (*.*)|*.*";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlParametryPodstawowe);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1004, 739);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1004, 764);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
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
            this.pnlParametryPodstawowe.Controls.Add(this.pnlRodzajRozrach, 2, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweWzorzecCmb, 1, 5);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz3_3, 2, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz3_4, 3, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz2_4, 3, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz3_1, 0, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.tableLayoutPanel4, 2, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz2_1, 0, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_4, 3, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlDodatkoweWzorzec, 0, 5);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_3, 2, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWyborDokumentow, 0, 4);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlLinia, 0, 7);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPrzyciski, 4, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlZakresOdDo, 1, 2);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz2_2, 1, 1);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlWyborObEw, 0, 3);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_1, 0, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.pnlPodstawoweNagPoz1_2, 1, 0);
            this.pnlParametryPodstawowe.Controls.Add(this.tableLayoutPanel5, 0, 6);
            this.pnlParametryPodstawowe.Controls.Add(this.groupBox1, 0, 8);
            this.pnlParametryPodstawowe.Controls.Add(this.groupBox2, 2, 8);
            this.pnlParametryPodstawowe.Controls.Add(this.tableLayoutPanel1, 2, 6);
            this.pnlParametryPodstawowe.Controls.Add(this.tableLayoutPanel3, 3, 6);
            this.pnlParametryPodstawowe.Controls.Add(this.tableLayoutPanel7, 2, 5);
            this.pnlParametryPodstawowe.Controls.Add(this.ucWyborKontPanel1, 2, 3);
            this.pnlParametryPodstawowe.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametryPodstawowe.Location = new System.Drawing.Point(0, 0);
            this.pnlParametryPodstawowe.Name = "pnlParametryPodstawowe";
            this.pnlParametryPodstawowe.RowCount = 9;
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.pnlParametryPodstawowe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.pnlParametryPodstawowe.Size = new System.Drawing.Size(1004, 794);
            this.pnlParametryPodstawowe.TabIndex = 1;
            // 
            // pnlRodzajRozrach
            // 
            this.pnlRodzajRozrach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlRodzajRozrach, 2);
            this.pnlRodzajRozrach.Location = new System.Drawing.Point(457, 315);
            this.pnlRodzajRozrach.Name = "pnlRodzajRozrach";
            this.pnlRodzajRozrach.Size = new System.Drawing.Size(462, 200);
            this.pnlRodzajRozrach.TabIndex = 4;
            // 
            // pnlRodzajRozrach.ZawartoscGora
            // 
            this.pnlRodzajRozrach.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlRodzajRozrach.ZawartoscGora.Controls.Add(this.lblRodzRozr);
            this.pnlRodzajRozrach.ZawartoscGora.Controls.Add(this.label12);
            this.pnlRodzajRozrach.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRodzajRozrach.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlRodzajRozrach.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRodzajRozrach.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlRodzajRozrach.ZawartoscGora.Size = new System.Drawing.Size(432, 30);
            this.pnlRodzajRozrach.ZawartoscGora.TabIndex = 0;
            // 
            // pnlRodzajRozrach.ZawartoscRozwinieta
            // 
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Controls.Add(this.trvRodzRozr);
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlRodzajRozrach.ZawartoscRozwinieta.Size = new System.Drawing.Size(462, 170);
            this.pnlRodzajRozrach.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblRodzRozr
            // 
            this.lblRodzRozr.AutoSize = true;
            this.lblRodzRozr.Location = new System.Drawing.Point(119, 9);
            this.lblRodzRozr.Name = "lblRodzRozr";
            this.lblRodzRozr.Size = new System.Drawing.Size(34, 13);
            this.lblRodzRozr.TabIndex = 1;
            this.lblRodzRozr.Text = "(brak)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(113, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Rodzaj rozrachunków:";
            // 
            // trvRodzRozr
            // 
            this.trvRodzRozr.CheckBoxes = true;
            this.trvRodzRozr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvRodzRozr.Location = new System.Drawing.Point(0, 0);
            this.trvRodzRozr.Name = "trvRodzRozr";
            treeNode1.Name = "NodeN";
            treeNode1.Tag = "N";
            treeNode1.Text = "N - Należności";
            treeNode2.Name = "NodeZ";
            treeNode2.Tag = "Z";
            treeNode2.Text = "Z - Zobowiązania";
            treeNode3.Name = "NodeR";
            treeNode3.Tag = "R";
            treeNode3.Text = "R - Zapłata";
            treeNode4.Name = "NodeK";
            treeNode4.Tag = "K";
            treeNode4.Text = "K - Kompensata";
            this.trvRodzRozr.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.trvRodzRozr.Size = new System.Drawing.Size(462, 170);
            this.trvRodzRozr.TabIndex = 0;
            this.trvRodzRozr.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvRodzRozr_AfterCheck);
            // 
            // pnlDodatkoweWzorzecCmb
            // 
            this.pnlDodatkoweWzorzecCmb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweWzorzecCmb.AutoSize = true;
            this.pnlDodatkoweWzorzecCmb.ColumnCount = 1;
            this.pnlDodatkoweWzorzecCmb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzecCmb.Controls.Add(this.cmbWzorzecKartoteki, 0, 0);
            this.pnlDodatkoweWzorzecCmb.Location = new System.Drawing.Point(102, 518);
            this.pnlDodatkoweWzorzecCmb.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweWzorzecCmb.Name = "pnlDodatkoweWzorzecCmb";
            this.pnlDodatkoweWzorzecCmb.RowCount = 1;
            this.pnlDodatkoweWzorzecCmb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzecCmb.Size = new System.Drawing.Size(352, 27);
            this.pnlDodatkoweWzorzecCmb.TabIndex = 36;
            // 
            // cmbWzorzecKartoteki
            // 
            this.cmbWzorzecKartoteki._NazwaPola = "Wzorzec kartoteki";
            this.cmbWzorzecKartoteki._PierwszaWartosc = 0;
            this.cmbWzorzecKartoteki._Wymagane = false;
            // 
            // cmbWzorzecKartoteki
            // 
            this.cmbWzorzecKartoteki.AddItemSeparator = ';';
            this.cmbWzorzecKartoteki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWzorzecKartoteki.BtnSzukajVisible = true;
            this.cmbWzorzecKartoteki.Caption = "";
            this.cmbWzorzecKartoteki.CaptionHeight = 17;
            this.cmbWzorzecKartoteki.CaptionStyle = style1;
            this.cmbWzorzecKartoteki.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWzorzecKartoteki.ColumnCaptionHeight = 17;
            this.cmbWzorzecKartoteki.ColumnFooterHeight = 17;
            this.cmbWzorzecKartoteki.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWzorzecKartoteki.ContentHeight = 15;
            this.cmbWzorzecKartoteki.DataSource = this.bdsWzorzec;
            this.cmbWzorzecKartoteki.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWzorzecKartoteki.DisplayMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWzorzecKartoteki.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWzorzecKartoteki.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecKartoteki.EditorHeight = 15;
            this.cmbWzorzecKartoteki.EvenRowStyle = style2;
            this.cmbWzorzecKartoteki.ExtendRightColumn = true;
            this.cmbWzorzecKartoteki.FooterStyle = style3;
            this.cmbWzorzecKartoteki.HeadingStyle = style4;
            this.cmbWzorzecKartoteki.HighLightRowStyle = style5;
            this.cmbWzorzecKartoteki.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecKartoteki.Images"))));
            this.cmbWzorzecKartoteki.ItemHeight = 15;
            this.cmbWzorzecKartoteki.KolumnaOpisu = null;
            this.cmbWzorzecKartoteki.KontrolkaOpisu = null;
            this.cmbWzorzecKartoteki.Location = new System.Drawing.Point(3, 3);
            this.cmbWzorzecKartoteki.MatchEntryTimeout = ((long)(2000));
            this.cmbWzorzecKartoteki.MaxDropDownItems = ((short)(20));
            this.cmbWzorzecKartoteki.MaxLength = 32767;
            this.cmbWzorzecKartoteki.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWzorzecKartoteki.Name = "cmbWzorzecKartoteki";
            this.cmbWzorzecKartoteki.NullText = null;
            this.cmbWzorzecKartoteki.OddRowStyle = style6;
            this.cmbWzorzecKartoteki.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWzorzecKartoteki.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWzorzecKartoteki.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWzorzecKartoteki.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWzorzecKartoteki.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWzorzecKartoteki.SelectedStyle = style7;
            this.cmbWzorzecKartoteki.Size = new System.Drawing.Size(346, 21);
            this.cmbWzorzecKartoteki.Style = style8;
            this.cmbWzorzecKartoteki.TabIndex = 2;
            this.cmbWzorzecKartoteki.Tag = RodzajRozrUporzadkowanieParametry;
            this.cmbWzorzecKartoteki.ValueMember = "ExprKodOperSymb";
            this.cmbWzorzecKartoteki.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecKartoteki_BtnSzukajClick);
            this.cmbWzorzecKartoteki.SelectedValueChanged += new System.EventHandler(this.cmbWzorzecKartoteki_SelectedValueChanged);
            this.cmbWzorzecKartoteki.PropBag = resources.GetString("cmbWzorzecKartoteki.PropBag");
            // 
            // pnlPodstawoweNagPoz3_3
            // 
            this.pnlPodstawoweNagPoz3_3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz3_3.AutoSize = true;
            this.pnlPodstawoweNagPoz3_3.ColumnCount = 1;
            this.pnlPodstawoweNagPoz3_3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_3.Controls.Add(this.label5, 0, 0);
            this.pnlPodstawoweNagPoz3_3.Location = new System.Drawing.Point(454, 53);
            this.pnlPodstawoweNagPoz3_3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz3_3.Name = "pnlPodstawoweNagPoz3_3";
            this.pnlPodstawoweNagPoz3_3.RowCount = 1;
            this.pnlPodstawoweNagPoz3_3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_3.Size = new System.Drawing.Size(116, 53);
            this.pnlPodstawoweNagPoz3_3.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 45;
            this.label5.Text = "Selekcja danych:";
            // 
            // pnlPodstawoweNagPoz3_4
            // 
            this.pnlPodstawoweNagPoz3_4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz3_4.AutoSize = true;
            this.pnlPodstawoweNagPoz3_4.ColumnCount = 1;
            this.pnlPodstawoweNagPoz3_4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_4.Controls.Add(this.cmbSelekcjaDanych, 0, 0);
            this.pnlPodstawoweNagPoz3_4.Location = new System.Drawing.Point(570, 53);
            this.pnlPodstawoweNagPoz3_4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz3_4.Name = "pnlPodstawoweNagPoz3_4";
            this.pnlPodstawoweNagPoz3_4.RowCount = 1;
            this.pnlPodstawoweNagPoz3_4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_4.Size = new System.Drawing.Size(352, 53);
            this.pnlPodstawoweNagPoz3_4.TabIndex = 5;
            // 
            // cmbSelekcjaDanych
            // 
            this.cmbSelekcjaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelekcjaDanych.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelekcjaDanych.FormattingEnabled = true;
            this.cmbSelekcjaDanych.Location = new System.Drawing.Point(0, 16);
            this.cmbSelekcjaDanych.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbSelekcjaDanych.Name = "cmbSelekcjaDanych";
            this.cmbSelekcjaDanych.Size = new System.Drawing.Size(349, 21);
            this.cmbSelekcjaDanych.TabIndex = 46;
            this.cmbSelekcjaDanych.SelectedIndexChanged += new System.EventHandler(this.cmbSelekcjaDanych_SelectedIndexChanged);
            this.cmbSelekcjaDanych.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbSelekcjaDanych_Format);
            // 
            // pnlPodstawoweNagPoz2_4
            // 
            this.pnlPodstawoweNagPoz2_4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz2_4.AutoSize = true;
            this.pnlPodstawoweNagPoz2_4.ColumnCount = 1;
            this.pnlPodstawoweNagPoz2_4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_4.Controls.Add(this.cmbWalutaRozliczeniowa, 0, 0);
            this.pnlPodstawoweNagPoz2_4.Location = new System.Drawing.Point(570, 27);
            this.pnlPodstawoweNagPoz2_4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz2_4.Name = "pnlPodstawoweNagPoz2_4";
            this.pnlPodstawoweNagPoz2_4.RowCount = 1;
            this.pnlPodstawoweNagPoz2_4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_4.Size = new System.Drawing.Size(352, 26);
            this.pnlPodstawoweNagPoz2_4.TabIndex = 5;
            // 
            // cmbWalutaRozliczeniowa
            // 
            this.cmbWalutaRozliczeniowa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbWalutaRozliczeniowa.DataSource = this.bdsWaluta;
            this.cmbWalutaRozliczeniowa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWalutaRozliczeniowa.FormattingEnabled = true;
            this.cmbWalutaRozliczeniowa.Location = new System.Drawing.Point(0, 2);
            this.cmbWalutaRozliczeniowa.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbWalutaRozliczeniowa.Name = "cmbWalutaRozliczeniowa";
            this.cmbWalutaRozliczeniowa.Size = new System.Drawing.Size(349, 21);
            this.cmbWalutaRozliczeniowa.TabIndex = 0;
            // 
            // bdsWaluta
            // 
            this.bdsWaluta.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // pnlPodstawoweNagPoz3_1
            // 
            this.pnlPodstawoweNagPoz3_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz3_1.AutoSize = true;
            this.pnlPodstawoweNagPoz3_1.ColumnCount = 1;
            this.pnlPodstawoweNagPoz3_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_1.Controls.Add(this.lblZakresDatWystawienia, 0, 0);
            this.pnlPodstawoweNagPoz3_1.Location = new System.Drawing.Point(0, 53);
            this.pnlPodstawoweNagPoz3_1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz3_1.Name = "pnlPodstawoweNagPoz3_1";
            this.pnlPodstawoweNagPoz3_1.RowCount = 1;
            this.pnlPodstawoweNagPoz3_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz3_1.Size = new System.Drawing.Size(102, 53);
            this.pnlPodstawoweNagPoz3_1.TabIndex = 5;
            // 
            // lblZakresDatWystawienia
            // 
            this.lblZakresDatWystawienia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatWystawienia.AutoSize = true;
            this.lblZakresDatWystawienia.Location = new System.Drawing.Point(3, 20);
            this.lblZakresDatWystawienia.Name = "lblZakresDatWystawienia";
            this.lblZakresDatWystawienia.Size = new System.Drawing.Size(95, 13);
            this.lblZakresDatWystawienia.TabIndex = 28;
            this.lblZakresDatWystawienia.Text = "Kartoteki za okres:";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.pnlPodstawoweNagPoz2_3, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(454, 27);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(116, 26);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // pnlPodstawoweNagPoz2_3
            // 
            this.pnlPodstawoweNagPoz2_3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlPodstawoweNagPoz2_3.AutoSize = true;
            this.pnlPodstawoweNagPoz2_3.Location = new System.Drawing.Point(3, 6);
            this.pnlPodstawoweNagPoz2_3.Name = "pnlPodstawoweNagPoz2_3";
            this.pnlPodstawoweNagPoz2_3.Size = new System.Drawing.Size(110, 13);
            this.pnlPodstawoweNagPoz2_3.TabIndex = 43;
            this.pnlPodstawoweNagPoz2_3.Text = "Waluta rozliczeniowa:";
            // 
            // pnlPodstawoweNagPoz2_1
            // 
            this.pnlPodstawoweNagPoz2_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz2_1.AutoSize = true;
            this.pnlPodstawoweNagPoz2_1.ColumnCount = 1;
            this.pnlPodstawoweNagPoz2_1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_1.Controls.Add(this.label3, 0, 0);
            this.pnlPodstawoweNagPoz2_1.Location = new System.Drawing.Point(0, 27);
            this.pnlPodstawoweNagPoz2_1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz2_1.Name = "pnlPodstawoweNagPoz2_1";
            this.pnlPodstawoweNagPoz2_1.RowCount = 1;
            this.pnlPodstawoweNagPoz2_1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_1.Size = new System.Drawing.Size(102, 26);
            this.pnlPodstawoweNagPoz2_1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "Stan na dzień:";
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
            this.pnlPodstawoweNagPoz1_4.Location = new System.Drawing.Point(570, 0);
            this.pnlPodstawoweNagPoz1_4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_4.Name = "pnlPodstawoweNagPoz1_4";
            this.pnlPodstawoweNagPoz1_4.RowCount = 1;
            this.pnlPodstawoweNagPoz1_4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_4.Size = new System.Drawing.Size(352, 27);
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
            this.cmbStatusDokumentow.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.NullText | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd) 
            | C1.Win.C1Input.FormatInfoInheritFlags.CalendarType)));
            this.cmbStatusDokumentow.DropDownFormClassName = "Infra.Formy.FrmDropDownCheckBoxList";
            this.cmbStatusDokumentow.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.cmbStatusDokumentow.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.NullText | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart) 
            | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd) 
            | C1.Win.C1Input.FormatInfoInheritFlags.CalendarType)));
            this.cmbStatusDokumentow.InitialSelection = C1.Win.C1Input.InitialSelectionEnum.CaretAtStart;
            this.cmbStatusDokumentow.Location = new System.Drawing.Point(0, 3);
            this.cmbStatusDokumentow.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbStatusDokumentow.Name = "cmbStatusDokumentow";
            this.cmbStatusDokumentow.Size = new System.Drawing.Size(349, 20);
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
            this.pnlDodatkoweWzorzec.Controls.Add(this.lblWzorzecKartoteki, 0, 0);
            this.pnlDodatkoweWzorzec.Location = new System.Drawing.Point(0, 518);
            this.pnlDodatkoweWzorzec.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweWzorzec.Name = "pnlDodatkoweWzorzec";
            this.pnlDodatkoweWzorzec.RowCount = 1;
            this.pnlDodatkoweWzorzec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlDodatkoweWzorzec.Size = new System.Drawing.Size(102, 27);
            this.pnlDodatkoweWzorzec.TabIndex = 38;
            // 
            // lblWzorzecKartoteki
            // 
            this.lblWzorzecKartoteki.AutoSize = true;
            this.lblWzorzecKartoteki.Location = new System.Drawing.Point(3, 7);
            this.lblWzorzecKartoteki.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblWzorzecKartoteki.Name = "lblWzorzecKartoteki";
            this.lblWzorzecKartoteki.Size = new System.Drawing.Size(96, 13);
            this.lblWzorzecKartoteki.TabIndex = 34;
            this.lblWzorzecKartoteki.Text = "Wzorzec kartoteki:";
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
            this.pnlPodstawoweNagPoz1_3.Location = new System.Drawing.Point(454, 0);
            this.pnlPodstawoweNagPoz1_3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_3.Name = "pnlPodstawoweNagPoz1_3";
            this.pnlPodstawoweNagPoz1_3.RowCount = 1;
            this.pnlPodstawoweNagPoz1_3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_3.Size = new System.Drawing.Size(116, 27);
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
            // pnlWyborDokumentow
            // 
            this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborDokumentow.BackColor = System.Drawing.SystemColors.Control;
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlWyborDokumentow, 2);
            this.pnlWyborDokumentow.Location = new System.Drawing.Point(3, 315);
            this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
            this.pnlWyborDokumentow.Size = new System.Drawing.Size(448, 200);
            this.pnlWyborDokumentow.TabIndex = 27;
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
            this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(418, 30);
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
            this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(448, 170);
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
            this.dgDefWybDok.Size = new System.Drawing.Size(448, 141);
            this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
            this.dgDefWybDok.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnWybDokDopisz);
            this.panel4.Controls.Add(this.infraFormExtender1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 141);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(448, 29);
            this.panel4.TabIndex = 1;
            // 
            // btnWybDokDopisz
            // 
            this.btnWybDokDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybDokDopisz.Location = new System.Drawing.Point(364, 3);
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
            this.pnlLinia.Location = new System.Drawing.Point(0, 571);
            this.pnlLinia.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLinia.Name = "pnlLinia";
            this.pnlLinia.Size = new System.Drawing.Size(1004, 3);
            this.pnlLinia.TabIndex = 25;
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.AutoSize = true;
            this.pnlPrzyciski.Controls.Add(this.btnExcel);
            this.pnlPrzyciski.Controls.Add(this.btnDrukuj);
            this.pnlPrzyciski.Controls.Add(this.btnWyborOpcji);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyciski.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlPrzyciski.Location = new System.Drawing.Point(922, 0);
            this.pnlPrzyciski.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlParametryPodstawowe.SetRowSpan(this.pnlPrzyciski, 7);
            this.pnlPrzyciski.Size = new System.Drawing.Size(82, 571);
            this.pnlPrzyciski.TabIndex = 26;
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(3, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(75, 23);
            this.btnExcel.TabIndex = 4;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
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
            this.btnWyborOpcji.Visible = false;
            this.btnWyborOpcji.Click += new System.EventHandler(this.btnWyborOpcji_Click);
            // 
            // pnlZakresOdDo
            // 
            this.pnlZakresOdDo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlZakresOdDo.AutoSize = true;
            this.pnlZakresOdDo.ColumnCount = 3;
            this.pnlZakresOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlZakresOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlZakresOdDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlZakresOdDo.Controls.Add(this.lblZakresDatWystawieniaDo, 1, 0);
            this.pnlZakresOdDo.Controls.Add(this.pnlWystawioneOd, 0, 0);
            this.pnlZakresOdDo.Controls.Add(this.pnlWystawioneDo, 2, 0);
            this.pnlZakresOdDo.Location = new System.Drawing.Point(102, 53);
            this.pnlZakresOdDo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlZakresOdDo.Name = "pnlZakresOdDo";
            this.pnlZakresOdDo.RowCount = 1;
            this.pnlZakresOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlZakresOdDo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.pnlZakresOdDo.Size = new System.Drawing.Size(352, 53);
            this.pnlZakresOdDo.TabIndex = 29;
            // 
            // lblZakresDatWystawieniaDo
            // 
            this.lblZakresDatWystawieniaDo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZakresDatWystawieniaDo.AutoSize = true;
            this.lblZakresDatWystawieniaDo.Location = new System.Drawing.Point(165, 20);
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
            this.pnlWystawioneOd.Controls.Add(this.cmbOkresOd, 0, 1);
            this.pnlWystawioneOd.Controls.Add(this.ideZakresOd, 0, 0);
            this.pnlWystawioneOd.Location = new System.Drawing.Point(3, 3);
            this.pnlWystawioneOd.Name = "pnlWystawioneOd";
            this.pnlWystawioneOd.RowCount = 2;
            this.pnlWystawioneOd.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneOd.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneOd.Size = new System.Drawing.Size(156, 47);
            this.pnlWystawioneOd.TabIndex = 11;
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd._NazwaPola = "Kartoteki za okres od";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd._Wymagane = false;
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd.AddItemSeparator = ';';
            this.cmbOkresOd.AllowSort = false;
            this.cmbOkresOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresOd.Caption = "";
            this.cmbOkresOd.CaptionHeight = 17;
            this.cmbOkresOd.CaptionStyle = style9;
            this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresOd.ColumnCaptionHeight = 17;
            this.cmbOkresOd.ColumnFooterHeight = 17;
            this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresOd.ContentHeight = 15;
            this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
            this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresOd.DisplayMember = "CustRokMies";
            this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.AbsoluteBottom;
            this.cmbOkresOd.DropDownWidth = 260;
            this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.EditorHeight = 15;
            this.cmbOkresOd.EvenRowStyle = style10;
            this.cmbOkresOd.ExtendRightColumn = true;
            this.cmbOkresOd.FooterStyle = style11;
            this.cmbOkresOd.HeadingStyle = style12;
            this.cmbOkresOd.HighLightRowStyle = style13;
            this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
            this.cmbOkresOd.ItemHeight = 15;
            this.cmbOkresOd.KolumnaOpisu = null;
            this.cmbOkresOd.KontrolkaOpisu = null;
            this.cmbOkresOd.Location = new System.Drawing.Point(3, 23);
            this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresOd.MaxDropDownItems = ((short)(20));
            this.cmbOkresOd.MaxLength = 32767;
            this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresOd.Name = "cmbOkresOd";
            this.cmbOkresOd.NullText = null;
            this.cmbOkresOd.OddRowStyle = style14;
            this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresOd.SelectedStyle = style15;
            this.cmbOkresOd.Size = new System.Drawing.Size(151, 21);
            this.cmbOkresOd.Style = style16;
            this.cmbOkresOd.TabIndex = 10;
            this.cmbOkresOd.TextChanged += new System.EventHandler(this.cmbOkresOdDo_TextChanged);
            this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
            // 
            // ideZakresOd
            // 
            this.ideZakresOd._NazwaPola = "Zakres dat od";
            this.ideZakresOd._Wymagane = true;
            this.ideZakresOd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideZakresOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.ideZakresOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.ideZakresOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideZakresOd.EmptyAsNull = true;
            this.ideZakresOd.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideZakresOd.Location = new System.Drawing.Point(0, 0);
            this.ideZakresOd.Name = "ideZakresOd";
            this.ideZakresOd.Size = new System.Drawing.Size(157, 20);
            this.ideZakresOd.TabIndex = 9;
            this.ideZakresOd.Tag = null;
            this.ideZakresOd.ValueChanged += new System.EventHandler(this.ideZakresOdDo_ValueChanged);
            // 
            // pnlWystawioneDo
            // 
            this.pnlWystawioneDo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWystawioneDo.AutoSize = true;
            this.pnlWystawioneDo.ColumnCount = 1;
            this.pnlWystawioneDo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlWystawioneDo.Controls.Add(this.cmbOkresDo, 0, 1);
            this.pnlWystawioneDo.Controls.Add(this.ideZakresDo, 0, 0);
            this.pnlWystawioneDo.Location = new System.Drawing.Point(193, 3);
            this.pnlWystawioneDo.Name = "pnlWystawioneDo";
            this.pnlWystawioneDo.RowCount = 2;
            this.pnlWystawioneDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneDo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlWystawioneDo.Size = new System.Drawing.Size(156, 47);
            this.pnlWystawioneDo.TabIndex = 12;
            // 
            // cmbOkresDo
            // 
            this.cmbOkresDo._NazwaPola = "Kartoteki za okres do";
            this.cmbOkresDo._PierwszaWartosc = -1;
            this.cmbOkresDo._Wymagane = false;
            // 
            // cmbOkresDo
            // 
            this.cmbOkresDo.AddItemSeparator = ';';
            this.cmbOkresDo.AllowSort = false;
            this.cmbOkresDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOkresDo.Caption = "";
            this.cmbOkresDo.CaptionHeight = 17;
            this.cmbOkresDo.CaptionStyle = style17;
            this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkresDo.ColumnCaptionHeight = 17;
            this.cmbOkresDo.ColumnFooterHeight = 17;
            this.cmbOkresDo.ColumnWidth = 100;
            this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkresDo.ContentHeight = 15;
            this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
            this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkresDo.DisplayMember = "CustRokMies";
            this.cmbOkresDo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.AbsoluteBottom;
            this.cmbOkresDo.DropDownWidth = 260;
            this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.EditorHeight = 15;
            this.cmbOkresDo.EvenRowStyle = style18;
            this.cmbOkresDo.ExtendRightColumn = true;
            this.cmbOkresDo.FooterStyle = style19;
            this.cmbOkresDo.HeadingStyle = style20;
            this.cmbOkresDo.HighLightRowStyle = style21;
            this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
            this.cmbOkresDo.ItemHeight = 15;
            this.cmbOkresDo.KolumnaOpisu = null;
            this.cmbOkresDo.KontrolkaOpisu = null;
            this.cmbOkresDo.Location = new System.Drawing.Point(3, 23);
            this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
            this.cmbOkresDo.MaxDropDownItems = ((short)(20));
            this.cmbOkresDo.MaxLength = 32767;
            this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkresDo.Name = "cmbOkresDo";
            this.cmbOkresDo.NullText = null;
            this.cmbOkresDo.OddRowStyle = style22;
            this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkresDo.SelectedStyle = style23;
            this.cmbOkresDo.Size = new System.Drawing.Size(152, 21);
            this.cmbOkresDo.Style = style24;
            this.cmbOkresDo.TabIndex = 11;
            this.cmbOkresDo.TextChanged += new System.EventHandler(this.cmbOkresOdDo_TextChanged);
            this.cmbOkresDo.PropBag = resources.GetString("cmbOkresDo.PropBag");
            // 
            // ideZakresDo
            // 
            this.ideZakresDo._NazwaPola = "Zakres dat do";
            this.ideZakresDo._Wymagane = true;
            this.ideZakresDo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideZakresDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.ideZakresDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.ideZakresDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideZakresDo.EmptyAsNull = true;
            this.ideZakresDo.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideZakresDo.Location = new System.Drawing.Point(0, 0);
            this.ideZakresDo.Name = "ideZakresDo";
            this.ideZakresDo.Size = new System.Drawing.Size(158, 20);
            this.ideZakresDo.TabIndex = 10;
            this.ideZakresDo.Tag = null;
            this.ideZakresDo.ValueChanged += new System.EventHandler(this.ideZakresOdDo_ValueChanged);
            // 
            // pnlPodstawoweNagPoz2_2
            // 
            this.pnlPodstawoweNagPoz2_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz2_2.AutoSize = true;
            this.pnlPodstawoweNagPoz2_2.ColumnCount = 3;
            this.pnlPodstawoweNagPoz2_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz2_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlPodstawoweNagPoz2_2.Controls.Add(this.label6, 2, 0);
            this.pnlPodstawoweNagPoz2_2.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.pnlPodstawoweNagPoz2_2.Location = new System.Drawing.Point(102, 27);
            this.pnlPodstawoweNagPoz2_2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz2_2.Name = "pnlPodstawoweNagPoz2_2";
            this.pnlPodstawoweNagPoz2_2.RowCount = 1;
            this.pnlPodstawoweNagPoz2_2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlPodstawoweNagPoz2_2.Size = new System.Drawing.Size(352, 26);
            this.pnlPodstawoweNagPoz2_2.TabIndex = 42;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(327, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "do:";
            this.label6.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.ideStanNaDzien, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(156, 20);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // ideStanNaDzien
            // 
            this.ideStanNaDzien._NazwaPola = "Stan na dzień";
            this.ideStanNaDzien._Wymagane = false;
            this.ideStanNaDzien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideStanNaDzien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
            this.ideStanNaDzien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
            this.ideStanNaDzien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideStanNaDzien.EmptyAsNull = true;
            this.ideStanNaDzien.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideStanNaDzien.Location = new System.Drawing.Point(0, 0);
            this.ideStanNaDzien.Name = "ideStanNaDzien";
            this.ideStanNaDzien.Size = new System.Drawing.Size(156, 20);
            this.ideStanNaDzien.TabIndex = 0;
            this.ideStanNaDzien.Tag = null;
            this.ideStanNaDzien.ValueChanged += new System.EventHandler(this.ideStanNaDzien_ValueChanged);
            // 
            // pnlWyborObEw
            // 
            this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParametryPodstawowe.SetColumnSpan(this.pnlWyborObEw, 2);
            this.pnlWyborObEw.Location = new System.Drawing.Point(3, 109);
            this.pnlWyborObEw.Name = "pnlWyborObEw";
            this.pnlWyborObEw.Size = new System.Drawing.Size(448, 200);
            this.pnlWyborObEw.TabIndex = 47;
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
            this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(418, 30);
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
            this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(448, 170);
            this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // lblWyborObEwStatus
            // 
            this.lblWyborObEwStatus.AutoSize = true;
            this.lblWyborObEwStatus.Location = new System.Drawing.Point(252, 9);
            this.lblWyborObEwStatus.Name = "lblWyborObEwStatus";
            this.lblWyborObEwStatus.Size = new System.Drawing.Size(113, 13);
            this.lblWyborObEwStatus.TabIndex = 8;
            this.lblWyborObEwStatus.Text = "Wybór ob. ew. - status";
            // 
            // lnkWyborObEw
            // 
            this.lnkWyborObEw.AutoSize = true;
            this.lnkWyborObEw.Location = new System.Drawing.Point(143, 9);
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
            this.infraFlexGrid1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsWybObEw;
            this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid1.FiltrIgnorujKolumne = null;
            this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.infraFlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.infraFlexGrid1.Location = new System.Drawing.Point(0, 0);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new System.Drawing.Size(448, 141);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 4;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnWybObEwZmien);
            this.panel7.Controls.Add(this.btnWybObEwDopiszDefinicje);
            this.panel7.Controls.Add(this.btnWybObEwUsun);
            this.panel7.Controls.Add(this.btnWybObEwDopiszGrupe);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 141);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(448, 29);
            this.panel7.TabIndex = 3;
            // 
            // btnWybObEwZmien
            // 
            this.btnWybObEwZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwZmien.Location = new System.Drawing.Point(280, 3);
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
            this.btnWybObEwDopiszDefinicje.Location = new System.Drawing.Point(158, 3);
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
            this.btnWybObEwUsun.Location = new System.Drawing.Point(364, 3);
            this.btnWybObEwUsun.Name = "btnWybObEwUsun";
            this.btnWybObEwUsun.Size = new System.Drawing.Size(75, 23);
            this.btnWybObEwUsun.TabIndex = 1;
            this.btnWybObEwUsun.Text = "U&suń";
            this.btnWybObEwUsun.UseVisualStyleBackColor = true;
            this.btnWybObEwUsun.CommandClick += new Infra.Formy.DropDownButton.DropDownClick(this.btnWybObEwUsun_CommandClick);
            // 
            // btnWybObEwDopiszGrupe
            // 
            this.btnWybObEwDopiszGrupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybObEwDopiszGrupe.Location = new System.Drawing.Point(36, 3);
            this.btnWybObEwDopiszGrupe.Name = "btnWybObEwDopiszGrupe";
            this.btnWybObEwDopiszGrupe.Size = new System.Drawing.Size(116, 23);
            this.btnWybObEwDopiszGrupe.TabIndex = 0;
            this.btnWybObEwDopiszGrupe.Text = "Dopi&sz grupę";
            this.btnWybObEwDopiszGrupe.UseVisualStyleBackColor = true;
            this.btnWybObEwDopiszGrupe.Click += new System.EventHandler(this.btnWybObEwDopiszGrupe_Click);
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
            this.pnlPodstawoweNagPoz1_1.Size = new System.Drawing.Size(102, 27);
            this.pnlPodstawoweNagPoz1_1.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "Rodzaj dat:";
            // 
            // pnlPodstawoweNagPoz1_2
            // 
            this.pnlPodstawoweNagPoz1_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawoweNagPoz1_2.AutoSize = true;
            this.pnlPodstawoweNagPoz1_2.ColumnCount = 1;
            this.pnlPodstawoweNagPoz1_2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_2.Controls.Add(this.cmbRodzajDat, 0, 0);
            this.pnlPodstawoweNagPoz1_2.Location = new System.Drawing.Point(102, 0);
            this.pnlPodstawoweNagPoz1_2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPodstawoweNagPoz1_2.Name = "pnlPodstawoweNagPoz1_2";
            this.pnlPodstawoweNagPoz1_2.RowCount = 1;
            this.pnlPodstawoweNagPoz1_2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawoweNagPoz1_2.Size = new System.Drawing.Size(352, 27);
            this.pnlPodstawoweNagPoz1_2.TabIndex = 49;
            // 
            // cmbRodzajDat
            // 
            this.cmbRodzajDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRodzajDat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajDat.FormattingEnabled = true;
            this.cmbRodzajDat.Location = new System.Drawing.Point(3, 3);
            this.cmbRodzajDat.Name = "cmbRodzajDat";
            this.cmbRodzajDat.Size = new System.Drawing.Size(346, 21);
            this.cmbRodzajDat.TabIndex = 40;
            this.cmbRodzajDat.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajDat_SelectedIndexChanged);
            this.cmbRodzajDat.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbRodzajDat_Format);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.pnlParametryPodstawowe.SetColumnSpan(this.tableLayoutPanel5, 2);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 545);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(454, 26);
            this.tableLayoutPanel5.TabIndex = 52;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(259, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Wiekowanie nierozrachowanych w stosunku do dnia:";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.ideWiekowanieNaDzien, 0, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(268, 3);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(183, 20);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // ideWiekowanieNaDzien
            // 
            this.ideWiekowanieNaDzien._NazwaPola = "";
            this.ideWiekowanieNaDzien._Wymagane = true;
            this.ideWiekowanieNaDzien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ideWiekowanieNaDzien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage3")));
            this.ideWiekowanieNaDzien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage3")));
            this.ideWiekowanieNaDzien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.ideWiekowanieNaDzien.EmptyAsNull = true;
            this.ideWiekowanieNaDzien.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.ideWiekowanieNaDzien.Location = new System.Drawing.Point(0, 0);
            this.ideWiekowanieNaDzien.Name = "ideWiekowanieNaDzien";
            this.ideWiekowanieNaDzien.Size = new System.Drawing.Size(183, 20);
            this.ideWiekowanieNaDzien.TabIndex = 1;
            this.ideWiekowanieNaDzien.Tag = null;
            this.ideWiekowanieNaDzien.ValueChanged += new System.EventHandler(this.ideWiekowanieNaDzien_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParametryPodstawowe.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.ucPodzialNaOkresyPrzeterminowane);
            this.groupBox1.Location = new System.Drawing.Point(3, 577);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 214);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Podział na okresy - przeterminowane";
            // 
            // ucPodzialNaOkresyPrzeterminowane
            // 
            this.ucPodzialNaOkresyPrzeterminowane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPodzialNaOkresyPrzeterminowane.Location = new System.Drawing.Point(3, 16);
            this.ucPodzialNaOkresyPrzeterminowane.Name = "ucPodzialNaOkresyPrzeterminowane";
            this.ucPodzialNaOkresyPrzeterminowane.PokazKolumneCzyDrukowac = true;
            this.ucPodzialNaOkresyPrzeterminowane.Size = new System.Drawing.Size(442, 195);
            this.ucPodzialNaOkresyPrzeterminowane.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParametryPodstawowe.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.ucPodzialNaOkresyWTerminie);
            this.groupBox2.Location = new System.Drawing.Point(457, 577);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(462, 214);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Podział na okresy - w terminie";
            // 
            // ucPodzialNaOkresyWTerminie
            // 
            this.ucPodzialNaOkresyWTerminie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPodzialNaOkresyWTerminie.Location = new System.Drawing.Point(3, 16);
            this.ucPodzialNaOkresyWTerminie.Name = "ucPodzialNaOkresyWTerminie";
            this.ucPodzialNaOkresyWTerminie.PokazKolumneCzyDrukowac = true;
            this.ucPodzialNaOkresyWTerminie.RodzajWiekowania = TerminoweNieterminoweEnum.Terminowe;
            this.ucPodzialNaOkresyWTerminie.Size = new System.Drawing.Size(456, 195);
            this.ucPodzialNaOkresyWTerminie.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(454, 545);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(116, 26);
            this.tableLayoutPanel1.TabIndex = 50;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Podział na okresy:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.cmbPodzialNaOkresy, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(570, 545);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(352, 26);
            this.tableLayoutPanel3.TabIndex = 51;
            // 
            // cmbPodzialNaOkresy
            // 
            this.cmbPodzialNaOkresy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPodzialNaOkresy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPodzialNaOkresy.FormattingEnabled = true;
            this.cmbPodzialNaOkresy.Location = new System.Drawing.Point(0, 2);
            this.cmbPodzialNaOkresy.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cmbPodzialNaOkresy.Name = "cmbPodzialNaOkresy";
            this.cmbPodzialNaOkresy.Size = new System.Drawing.Size(349, 21);
            this.cmbPodzialNaOkresy.TabIndex = 51;
            this.cmbPodzialNaOkresy.SelectedIndexChanged += new System.EventHandler(this.cmbPodzialNaOkresy_SelectedIndexChanged);
            this.cmbPodzialNaOkresy.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbPodzialNaOkresy_Format);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.pnlParametryPodstawowe.SetColumnSpan(this.tableLayoutPanel7, 2);
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(454, 518);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(468, 27);
            this.tableLayoutPanel7.TabIndex = 55;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lnkUporzadkowanie);
            this.flowLayoutPanel1.Controls.Add(this.lblUporzadkowanie);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 7);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(465, 13);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // lnkUporzadkowanie
            // 
            this.lnkUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkUporzadkowanie.AutoSize = true;
            this.lnkUporzadkowanie.Location = new System.Drawing.Point(3, 0);
            this.lnkUporzadkowanie.Name = "lnkUporzadkowanie";
            this.lnkUporzadkowanie.Size = new System.Drawing.Size(87, 13);
            this.lnkUporzadkowanie.TabIndex = 10;
            this.lnkUporzadkowanie.TabStop = true;
            this.lnkUporzadkowanie.Text = "Uporządkowanie";
            this.lnkUporzadkowanie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUporzadkowanie_LinkClicked);
            // 
            // lblUporzadkowanie
            // 
            this.lblUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUporzadkowanie.AutoSize = true;
            this.lblUporzadkowanie.Location = new System.Drawing.Point(96, 0);
            this.lblUporzadkowanie.Name = "lblUporzadkowanie";
            this.lblUporzadkowanie.Size = new System.Drawing.Size(34, 13);
            this.lblUporzadkowanie.TabIndex = 11;
            this.lblUporzadkowanie.Text = "(brak)";
            // 
            // ucWyborKontPanel1
            // 
            this.ucWyborKontPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParametryPodstawowe.SetColumnSpan(this.ucWyborKontPanel1, 2);
            this.ucWyborKontPanel1.Location = new System.Drawing.Point(457, 109);
            this.ucWyborKontPanel1.Name = "ucWyborKontPanel1";
            this.ucWyborKontPanel1.Size = new System.Drawing.Size(462, 200);
            this.ucWyborKontPanel1.TabIndex = 56;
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
            // FrmWiekowanieRozrachunkow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 764);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmWiekowanieRozrachunkow";
            this.Text = "{0}. Okres obrachunkowy {1} - {2}";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmWiekowanieRozrachunkow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bdsWzorzec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.pnlParametryPodstawowe.ResumeLayout(false);
            this.pnlParametryPodstawowe.PerformLayout();
            this.pnlRodzajRozrach.ZawartoscGora.ResumeLayout(false);
            this.pnlRodzajRozrach.ZawartoscGora.PerformLayout();
            this.pnlRodzajRozrach.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRodzajRozrach)).EndInit();
            this.pnlRodzajRozrach.ResumeLayout(false);
            this.pnlRodzajRozrach.PerformLayout();
            this.pnlDodatkoweWzorzecCmb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecKartoteki)).EndInit();
            this.pnlPodstawoweNagPoz3_3.ResumeLayout(false);
            this.pnlPodstawoweNagPoz3_3.PerformLayout();
            this.pnlPodstawoweNagPoz3_4.ResumeLayout(false);
            this.pnlPodstawoweNagPoz2_4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bdsWaluta)).EndInit();
            this.pnlPodstawoweNagPoz3_1.ResumeLayout(false);
            this.pnlPodstawoweNagPoz3_1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.pnlPodstawoweNagPoz2_1.ResumeLayout(false);
            this.pnlPodstawoweNagPoz2_1.PerformLayout();
            this.pnlPodstawoweNagPoz1_4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatusDokumentow)).EndInit();
            this.pnlDodatkoweWzorzec.ResumeLayout(false);
            this.pnlDodatkoweWzorzec.PerformLayout();
            this.pnlPodstawoweNagPoz1_3.ResumeLayout(false);
            this.pnlPodstawoweNagPoz1_3.PerformLayout();
            this.pnlWyborDokumentow.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborDokumentow.ZawartoscGora.PerformLayout();
            this.pnlWyborDokumentow.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).EndInit();
            this.pnlWyborDokumentow.ResumeLayout(false);
            this.pnlWyborDokumentow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
            this.panel4.ResumeLayout(false);
            this.pnlPrzyciski.ResumeLayout(false);
            this.pnlZakresOdDo.ResumeLayout(false);
            this.pnlZakresOdDo.PerformLayout();
            this.pnlWystawioneOd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideZakresOd)).EndInit();
            this.pnlWystawioneDo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ideZakresDo)).EndInit();
            this.pnlPodstawoweNagPoz2_2.ResumeLayout(false);
            this.pnlPodstawoweNagPoz2_2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).EndInit();
            this.pnlWyborObEw.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborObEw.ZawartoscGora.PerformLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).EndInit();
            this.pnlWyborObEw.ResumeLayout(false);
            this.pnlWyborObEw.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.pnlPodstawoweNagPoz1_1.ResumeLayout(false);
            this.pnlPodstawoweNagPoz1_1.PerformLayout();
            this.pnlPodstawoweNagPoz1_2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ideWiekowanieNaDzien)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
