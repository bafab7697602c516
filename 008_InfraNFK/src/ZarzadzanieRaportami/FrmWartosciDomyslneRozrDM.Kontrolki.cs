/*
 * Builds the dialog's controls, binding combos and grids to datasets and wiring their event and
 * validation handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Infra.Narzedzia;
using C1.C1Excel;
using System.Globalization;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.ZarzadzanieRaportami
{
	public partial class FrmWartosciDomyslneRozrDM : Form
	{
		/// <summary>
		/// Layout and component initialisation stay suspended until every property is set, then
		/// resume together.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWartosciDomyslneRozrDM));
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
			C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style41 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style42 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style43 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style44 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style45 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style46 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style47 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style48 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style49 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style50 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style51 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style52 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style53 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style54 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style55 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style56 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style57 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style58 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style59 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style60 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style61 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style62 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style63 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style64 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style65 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style66 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style67 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style68 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style69 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style70 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style71 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style72 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style73 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style74 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style75 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style76 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style77 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style78 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style79 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style80 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style81 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style82 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style83 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style84 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style85 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style86 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style87 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style88 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style89 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style90 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style91 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style92 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style93 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style94 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style95 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style96 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style97 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style98 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style99 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style100 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style101 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style102 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style103 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style104 = new C1.Win.C1List.Style();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkcmbStatusRozliczenia = new Infra.Formy.InfraCheckBoxComboBoxEx();
			this.bdsStatusRozliczenia = new System.Windows.Forms.BindingSource(this.components);
			this.label18 = new System.Windows.Forms.Label();
			this.cmbUporzadkowanieDekretyRaportowo = new Infra.Formy.InfraC1Combo();
			this.bdsUporzadkowanieRdRejestrow = new System.Windows.Forms.BindingSource(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbPoziomKontRodzaj = new Infra.Formy.InfraCombo();
			this.cmbUporzadkowanieDekretyKsiegowo = new Infra.Formy.InfraC1Combo();
			this.bdsUporzadkowanieRejestry = new System.Windows.Forms.BindingSource(this.components);
			this.cmbPoziomKontPoziom = new Infra.Formy.InfraCombo();
			this.bdsPoziomKont = new System.Windows.Forms.BindingSource(this.components);
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbUporzadkowanieDekretyRozliczajace = new Infra.Formy.InfraC1Combo();
			this.bdsUporzadkowanieDowody = new System.Windows.Forms.BindingSource(this.components);
			this.cmbUporzadkowanieDekretyRozliczane = new Infra.Formy.InfraC1Combo();
			this.bdsUporzadkowanieDekrety = new System.Windows.Forms.BindingSource(this.components);
			this.label5 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlWyborObEw = new Infra.Formy.InfraExpanderPanel();
			this.cmbWyborObEwDef = new Infra.Formy.InfraC1Combo();
			this.bdsWyborObEwSymb = new System.Windows.Forms.BindingSource(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.rbWyborObEwWprowadzane = new System.Windows.Forms.RadioButton();
			this.rbWyborObEwWgDef = new System.Windows.Forms.RadioButton();
			this.lblWyborObEwOpis = new System.Windows.Forms.Label();
			this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
			this.bdsWybObEw = new System.Windows.Forms.BindingSource(this.components);
			this.dsWybObEw = new DSWyborObEw();
			this.pnlWyborKont = new Infra.Formy.InfraExpanderPanel();
			this.cmbWyborKontDef = new Infra.Formy.InfraC1Combo();
			this.bdsWyborKontSymb = new System.Windows.Forms.BindingSource(this.components);
			this.panelZ = new System.Windows.Forms.Panel();
			this.rbWyborKontWprowadzane = new System.Windows.Forms.RadioButton();
			this.rbWyborKontWgDef = new System.Windows.Forms.RadioButton();
			this.lblWyborKontOpis = new System.Windows.Forms.Label();
			this.dgDefWybKont = new Infra.Formy.InfraFlexGrid();
			this.bdsWybKont = new System.Windows.Forms.BindingSource(this.components);
			this.dsWybKont = new DSWybKont();
			this.pnlWyborDokumentow = new Infra.Formy.InfraExpanderPanel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.rbWyborDokWprowadzane = new System.Windows.Forms.RadioButton();
			this.cmbWyborDokDef = new Infra.Formy.InfraC1Combo();
			this.bdsWyborDokSymb = new System.Windows.Forms.BindingSource(this.components);
			this.rbWyborDokWgDef = new System.Windows.Forms.RadioButton();
			this.lblWyborDokumentowOpis = new System.Windows.Forms.Label();
			this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
			this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
			this.dsWybDok = new DSWybDok();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbOkresDo = new Infra.Formy.InfraC1Combo();
			this.bdsOkresyMcDo = new System.Windows.Forms.BindingSource(this.components);
			this.dsWartDomyslne = new DSWartosciDomyslneRozr();
			this.ideZakresDatDo = new Infra.Formy.InfraDateEdit();
			this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
			this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
			this.ideZakresDatOd = new Infra.Formy.InfraDateEdit();
			this.cmbWzorzecSelekcji = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.ideStanNaDzien = new Infra.Formy.InfraDateEdit();
			this.label20 = new System.Windows.Forms.Label();
			this.cmbRodzajDat = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmbWzorzecPrezentacjiDekretyRaportowo = new Infra.Formy.InfraC1Combo();
			this.bdsWzorzecDekretyRaportowo = new System.Windows.Forms.BindingSource(this.components);
			this.dsWzorce = new DSWzorceWydrukowRozr();
			this.label10 = new System.Windows.Forms.Label();
			this.cmbWzorzecPrezentacjiDekretyKsiegowo = new Infra.Formy.InfraC1Combo();
			this.bdsWzorzecDekretyKsiegowo = new System.Windows.Forms.BindingSource(this.components);
			this.label9 = new System.Windows.Forms.Label();
			this.cmbWzorzecPrezentacjiDekretyRozliczajace = new Infra.Formy.InfraC1Combo();
			this.bdsWzorzecDekretyRozliczajace = new System.Windows.Forms.BindingSource(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.cmbWzorzecPrezentacjiDekretyRozliczane = new Infra.Formy.InfraC1Combo();
			this.bdsWzorecDekretyRozliczane = new System.Windows.Forms.BindingSource(this.components);
			this.lstStatusDokumentow = new System.Windows.Forms.CheckedListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblZakresDatOpis = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bdsKontaPrzeciwstawne = new System.Windows.Forms.BindingSource(this.components);
			this.bdsOperatorzy = new System.Windows.Forms.BindingSource(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
			this.walRodzajKont = new Infra.Formy.KomponentDoWalidacji(this.components);
			this.walStatusDok = new Infra.Formy.KomponentDoWalidacji(this.components);
			this.panel1.SuspendLayout();
			this.panel6.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsStatusRozliczenia)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRaportowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRdRejestrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyKsiegowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRejestry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsPoziomKont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRozliczajace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDowody)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRozliczane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDekrety)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
			this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
			this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborObEw.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborObEwDef)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborObEwSymb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).BeginInit();
			this.pnlWyborKont.ZawartoscGora.SuspendLayout();
			this.pnlWyborKont.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborKont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborKontDef)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).BeginInit();
			this.pnlWyborDokumentow.ZawartoscGora.SuspendLayout();
			this.pnlWyborDokumentow.ZawartoscRozwinieta.SuspendLayout();
			this.pnlWyborDokumentow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborDokDef)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDatDo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDatOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRaportowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyRaportowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyKsiegowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyKsiegowo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRozliczajace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyRozliczajace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRozliczane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorecDekretyRozliczane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOperatorzy)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(8);
			this.panel1.Size = new System.Drawing.Size(793, 583);
			this.panel1.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.AutoScroll = true;
			this.panel6.Controls.Add(this.groupBox2);
			this.panel6.Controls.Add(this.tableLayoutPanel1);
			this.panel6.Controls.Add(this.groupBox1);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(8, 8);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(777, 567);
			this.panel6.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkcmbStatusRozliczenia);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.cmbUporzadkowanieDekretyRaportowo);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.cmbPoziomKontRodzaj);
			this.groupBox2.Controls.Add(this.cmbUporzadkowanieDekretyKsiegowo);
			this.groupBox2.Controls.Add(this.cmbPoziomKontPoziom);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.cmbUporzadkowanieDekretyRozliczajace);
			this.groupBox2.Controls.Add(this.cmbUporzadkowanieDekretyRozliczane);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 760);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 6, 8, 8);
			this.groupBox2.Size = new System.Drawing.Size(760, 187);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Parametry dodatkowe";
			// 
			// chkcmbStatusRozliczenia
			// 
			this.chkcmbStatusRozliczenia._CheckedIndices = new int[0];
			this.chkcmbStatusRozliczenia._CheckedItems = new object[0];
			this.chkcmbStatusRozliczenia._NazwaPola = "Status rozliczenia";
			this.chkcmbStatusRozliczenia.DataSource = this.bdsStatusRozliczenia;
			this.chkcmbStatusRozliczenia.Location = new System.Drawing.Point(235, 17);
			this.chkcmbStatusRozliczenia.Name = "chkcmbStatusRozliczenia";
			this.chkcmbStatusRozliczenia.Size = new System.Drawing.Size(493, 20);
			this.chkcmbStatusRozliczenia.TabIndex = 1;
			this.chkcmbStatusRozliczenia._FormatLista += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbStatusRozliczenia__FormatLista);
			this.chkcmbStatusRozliczenia._FormatWybor += new System.Windows.Forms.ListControlConvertEventHandler(this.chkcmbStatusRozliczenia__FormatWybor);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(11, 22);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(92, 13);
			this.label18.TabIndex = 0;
			this.label18.Text = "Status rozliczenia:";
			// 
			// cmbUporzadkowanieDekretyRaportowo
			// 
			this.cmbUporzadkowanieDekretyRaportowo._NazwaPola = "Uporządkowanie - dekrety raportowo";
			this.cmbUporzadkowanieDekretyRaportowo._PierwszaWartosc = -1;
			this.cmbUporzadkowanieDekretyRaportowo._Wymagane = false;
			this.cmbUporzadkowanieDekretyRaportowo.AddItemSeparator = ';';
			this.cmbUporzadkowanieDekretyRaportowo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUporzadkowanieDekretyRaportowo.BtnSzukajVisible = true;
			this.cmbUporzadkowanieDekretyRaportowo.Caption = "";
			this.cmbUporzadkowanieDekretyRaportowo.CaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRaportowo.CaptionStyle = style1;
			this.cmbUporzadkowanieDekretyRaportowo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbUporzadkowanieDekretyRaportowo.ColumnCaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRaportowo.ColumnFooterHeight = 17;
			this.cmbUporzadkowanieDekretyRaportowo.ColumnWidth = 100;
			this.cmbUporzadkowanieDekretyRaportowo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbUporzadkowanieDekretyRaportowo.ContentHeight = 15;
			this.cmbUporzadkowanieDekretyRaportowo.DataSource = this.bdsUporzadkowanieRdRejestrow;
			this.cmbUporzadkowanieDekretyRaportowo.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbUporzadkowanieDekretyRaportowo.DisplayMember = "Opis";
			this.cmbUporzadkowanieDekretyRaportowo.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbUporzadkowanieDekretyRaportowo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbUporzadkowanieDekretyRaportowo.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRaportowo.EditorHeight = 15;
			this.cmbUporzadkowanieDekretyRaportowo.EvenRowStyle = style2;
			this.cmbUporzadkowanieDekretyRaportowo.ExtendRightColumn = true;
			this.cmbUporzadkowanieDekretyRaportowo.FooterStyle = style3;
			this.cmbUporzadkowanieDekretyRaportowo.HeadingStyle = style4;
			this.cmbUporzadkowanieDekretyRaportowo.HighLightRowStyle = style5;
			this.cmbUporzadkowanieDekretyRaportowo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieDekretyRaportowo.Images"))));
			this.cmbUporzadkowanieDekretyRaportowo.ItemHeight = 15;
			this.cmbUporzadkowanieDekretyRaportowo.KolumnaOpisu = null;
			this.cmbUporzadkowanieDekretyRaportowo.KontrolkaOpisu = null;
			this.cmbUporzadkowanieDekretyRaportowo.Location = new System.Drawing.Point(235, 155);
			this.cmbUporzadkowanieDekretyRaportowo.MatchEntryTimeout = ((long)(2000));
			this.cmbUporzadkowanieDekretyRaportowo.MaxDropDownItems = ((short)(20));
			this.cmbUporzadkowanieDekretyRaportowo.MaxLength = 32767;
			this.cmbUporzadkowanieDekretyRaportowo.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbUporzadkowanieDekretyRaportowo.Name = "cmbUporzadkowanieDekretyRaportowo";
			this.cmbUporzadkowanieDekretyRaportowo.NullText = null;
			this.cmbUporzadkowanieDekretyRaportowo.OddRowStyle = style6;
			this.cmbUporzadkowanieDekretyRaportowo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbUporzadkowanieDekretyRaportowo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRaportowo.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRaportowo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbUporzadkowanieDekretyRaportowo.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRaportowo.SelectedStyle = style7;
			this.cmbUporzadkowanieDekretyRaportowo.Size = new System.Drawing.Size(493, 21);
			this.cmbUporzadkowanieDekretyRaportowo.Style = style8;
			this.cmbUporzadkowanieDekretyRaportowo.TabIndex = 12;
			this.cmbUporzadkowanieDekretyRaportowo.Tag = "RAPORT";
			this.cmbUporzadkowanieDekretyRaportowo.ValueMember = "Kod";
			this.cmbUporzadkowanieDekretyRaportowo.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
			this.cmbUporzadkowanieDekretyRaportowo.PropBag = resources.GetString("cmbUporzadkowanieDekretyRaportowo.PropBag");
			// 
			// bdsUporzadkowanieRdRejestrow
			// 
			this.bdsUporzadkowanieRdRejestrow.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(11, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Poziom kont:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(11, 158);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 13);
			this.label11.TabIndex = 11;
			this.label11.Text = "Uporządkowanie - dekrety raportowo:";
			// 
			// cmbPoziomKontRodzaj
			// 
			this.cmbPoziomKontRodzaj._NazwaPola = "Poziom kont - rodzaj";
			this.cmbPoziomKontRodzaj._PierwszaWartosc = 0;
			this.cmbPoziomKontRodzaj._Wymagane = true;
			this.cmbPoziomKontRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPoziomKontRodzaj.FormattingEnabled = true;
			this.cmbPoziomKontRodzaj.Location = new System.Drawing.Point(235, 47);
			this.cmbPoziomKontRodzaj.Name = "cmbPoziomKontRodzaj";
			this.cmbPoziomKontRodzaj.NullText = null;
			this.cmbPoziomKontRodzaj.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbPoziomKontRodzaj.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbPoziomKontRodzaj.Size = new System.Drawing.Size(134, 21);
			this.cmbPoziomKontRodzaj.TabIndex = 3;
			this.cmbPoziomKontRodzaj.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbPoziomKontRodzaj_Format);
			// 
			// cmbUporzadkowanieDekretyKsiegowo
			// 
			this.cmbUporzadkowanieDekretyKsiegowo._NazwaPola = "Uporządkowanie - dekrety księgowo";
			this.cmbUporzadkowanieDekretyKsiegowo._PierwszaWartosc = -1;
			this.cmbUporzadkowanieDekretyKsiegowo._Wymagane = false;
			this.cmbUporzadkowanieDekretyKsiegowo.AddItemSeparator = ';';
			this.cmbUporzadkowanieDekretyKsiegowo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUporzadkowanieDekretyKsiegowo.BtnSzukajVisible = true;
			this.cmbUporzadkowanieDekretyKsiegowo.Caption = "";
			this.cmbUporzadkowanieDekretyKsiegowo.CaptionHeight = 17;
			this.cmbUporzadkowanieDekretyKsiegowo.CaptionStyle = style9;
			this.cmbUporzadkowanieDekretyKsiegowo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbUporzadkowanieDekretyKsiegowo.ColumnCaptionHeight = 17;
			this.cmbUporzadkowanieDekretyKsiegowo.ColumnFooterHeight = 17;
			this.cmbUporzadkowanieDekretyKsiegowo.ColumnWidth = 100;
			this.cmbUporzadkowanieDekretyKsiegowo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbUporzadkowanieDekretyKsiegowo.ContentHeight = 15;
			this.cmbUporzadkowanieDekretyKsiegowo.DataSource = this.bdsUporzadkowanieRejestry;
			this.cmbUporzadkowanieDekretyKsiegowo.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbUporzadkowanieDekretyKsiegowo.DisplayMember = "Opis";
			this.cmbUporzadkowanieDekretyKsiegowo.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbUporzadkowanieDekretyKsiegowo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbUporzadkowanieDekretyKsiegowo.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyKsiegowo.EditorHeight = 15;
			this.cmbUporzadkowanieDekretyKsiegowo.EvenRowStyle = style10;
			this.cmbUporzadkowanieDekretyKsiegowo.ExtendRightColumn = true;
			this.cmbUporzadkowanieDekretyKsiegowo.FooterStyle = style11;
			this.cmbUporzadkowanieDekretyKsiegowo.HeadingStyle = style12;
			this.cmbUporzadkowanieDekretyKsiegowo.HighLightRowStyle = style13;
			this.cmbUporzadkowanieDekretyKsiegowo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieDekretyKsiegowo.Images"))));
			this.cmbUporzadkowanieDekretyKsiegowo.ItemHeight = 15;
			this.cmbUporzadkowanieDekretyKsiegowo.KolumnaOpisu = null;
			this.cmbUporzadkowanieDekretyKsiegowo.KontrolkaOpisu = null;
			this.cmbUporzadkowanieDekretyKsiegowo.Location = new System.Drawing.Point(235, 128);
			this.cmbUporzadkowanieDekretyKsiegowo.MatchEntryTimeout = ((long)(2000));
			this.cmbUporzadkowanieDekretyKsiegowo.MaxDropDownItems = ((short)(20));
			this.cmbUporzadkowanieDekretyKsiegowo.MaxLength = 32767;
			this.cmbUporzadkowanieDekretyKsiegowo.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbUporzadkowanieDekretyKsiegowo.Name = "cmbUporzadkowanieDekretyKsiegowo";
			this.cmbUporzadkowanieDekretyKsiegowo.NullText = null;
			this.cmbUporzadkowanieDekretyKsiegowo.OddRowStyle = style14;
			this.cmbUporzadkowanieDekretyKsiegowo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbUporzadkowanieDekretyKsiegowo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyKsiegowo.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyKsiegowo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbUporzadkowanieDekretyKsiegowo.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyKsiegowo.SelectedStyle = style15;
			this.cmbUporzadkowanieDekretyKsiegowo.Size = new System.Drawing.Size(493, 21);
			this.cmbUporzadkowanieDekretyKsiegowo.Style = style16;
			this.cmbUporzadkowanieDekretyKsiegowo.TabIndex = 10;
			this.cmbUporzadkowanieDekretyKsiegowo.Tag = "KSIEGOWO";
			this.cmbUporzadkowanieDekretyKsiegowo.ValueMember = "Kod";
			this.cmbUporzadkowanieDekretyKsiegowo.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
			this.cmbUporzadkowanieDekretyKsiegowo.PropBag = resources.GetString("cmbUporzadkowanieDekretyKsiegowo.PropBag");
			// 
			// bdsUporzadkowanieRejestry
			// 
			this.bdsUporzadkowanieRejestry.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// cmbPoziomKontPoziom
			// 
			this.cmbPoziomKontPoziom._NazwaPola = "Poziom kont - poziom";
			this.cmbPoziomKontPoziom._PierwszaWartosc = 0;
			this.cmbPoziomKontPoziom._Wymagane = true;
			this.cmbPoziomKontPoziom.DataSource = this.bdsPoziomKont;
			this.cmbPoziomKontPoziom.DisplayMember = "Opis";
			this.cmbPoziomKontPoziom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPoziomKontPoziom.FormattingEnabled = true;
			this.cmbPoziomKontPoziom.Location = new System.Drawing.Point(410, 47);
			this.cmbPoziomKontPoziom.Name = "cmbPoziomKontPoziom";
			this.cmbPoziomKontPoziom.NullText = null;
			this.cmbPoziomKontPoziom.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbPoziomKontPoziom.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbPoziomKontPoziom.Size = new System.Drawing.Size(134, 21);
			this.cmbPoziomKontPoziom.TabIndex = 4;
			this.cmbPoziomKontPoziom.ValueMember = "Kod";
			// 
			// bdsPoziomKont
			// 
			this.bdsPoziomKont.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(11, 131);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(182, 13);
			this.label8.TabIndex = 9;
			this.label8.Text = "Uporządkowanie - dekrety księgowo:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(11, 77);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Uporządkowanie - dekrety rozliczane:";
			// 
			// cmbUporzadkowanieDekretyRozliczajace
			// 
			this.cmbUporzadkowanieDekretyRozliczajace._NazwaPola = "Uporządkowanie - dekrety rozliczające";
			this.cmbUporzadkowanieDekretyRozliczajace._PierwszaWartosc = -1;
			this.cmbUporzadkowanieDekretyRozliczajace._Wymagane = false;
			this.cmbUporzadkowanieDekretyRozliczajace.AddItemSeparator = ';';
			this.cmbUporzadkowanieDekretyRozliczajace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUporzadkowanieDekretyRozliczajace.BtnSzukajVisible = true;
			this.cmbUporzadkowanieDekretyRozliczajace.Caption = "";
			this.cmbUporzadkowanieDekretyRozliczajace.CaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczajace.CaptionStyle = style17;
			this.cmbUporzadkowanieDekretyRozliczajace.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbUporzadkowanieDekretyRozliczajace.ColumnCaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczajace.ColumnFooterHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczajace.ColumnWidth = 100;
			this.cmbUporzadkowanieDekretyRozliczajace.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbUporzadkowanieDekretyRozliczajace.ContentHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczajace.DataSource = this.bdsUporzadkowanieDowody;
			this.cmbUporzadkowanieDekretyRozliczajace.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbUporzadkowanieDekretyRozliczajace.DisplayMember = "Opis";
			this.cmbUporzadkowanieDekretyRozliczajace.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbUporzadkowanieDekretyRozliczajace.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbUporzadkowanieDekretyRozliczajace.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRozliczajace.EditorHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczajace.EvenRowStyle = style18;
			this.cmbUporzadkowanieDekretyRozliczajace.ExtendRightColumn = true;
			this.cmbUporzadkowanieDekretyRozliczajace.FooterStyle = style19;
			this.cmbUporzadkowanieDekretyRozliczajace.HeadingStyle = style20;
			this.cmbUporzadkowanieDekretyRozliczajace.HighLightRowStyle = style21;
			this.cmbUporzadkowanieDekretyRozliczajace.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieDekretyRozliczajace.Images"))));
			this.cmbUporzadkowanieDekretyRozliczajace.ItemHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczajace.KolumnaOpisu = null;
			this.cmbUporzadkowanieDekretyRozliczajace.KontrolkaOpisu = null;
			this.cmbUporzadkowanieDekretyRozliczajace.Location = new System.Drawing.Point(235, 101);
			this.cmbUporzadkowanieDekretyRozliczajace.MatchEntryTimeout = ((long)(2000));
			this.cmbUporzadkowanieDekretyRozliczajace.MaxDropDownItems = ((short)(20));
			this.cmbUporzadkowanieDekretyRozliczajace.MaxLength = 32767;
			this.cmbUporzadkowanieDekretyRozliczajace.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbUporzadkowanieDekretyRozliczajace.Name = "cmbUporzadkowanieDekretyRozliczajace";
			this.cmbUporzadkowanieDekretyRozliczajace.NullText = null;
			this.cmbUporzadkowanieDekretyRozliczajace.OddRowStyle = style22;
			this.cmbUporzadkowanieDekretyRozliczajace.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbUporzadkowanieDekretyRozliczajace.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRozliczajace.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRozliczajace.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbUporzadkowanieDekretyRozliczajace.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRozliczajace.SelectedStyle = style23;
			this.cmbUporzadkowanieDekretyRozliczajace.Size = new System.Drawing.Size(493, 21);
			this.cmbUporzadkowanieDekretyRozliczajace.Style = style24;
			this.cmbUporzadkowanieDekretyRozliczajace.TabIndex = 8;
			this.cmbUporzadkowanieDekretyRozliczajace.Tag = "RAP_ZAPLAT";
			this.cmbUporzadkowanieDekretyRozliczajace.ValueMember = "Kod";
			this.cmbUporzadkowanieDekretyRozliczajace.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
			this.cmbUporzadkowanieDekretyRozliczajace.PropBag = resources.GetString("cmbUporzadkowanieDekretyRozliczajace.PropBag");
			// 
			// bdsUporzadkowanieDowody
			// 
			this.bdsUporzadkowanieDowody.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// cmbUporzadkowanieDekretyRozliczane
			// 
			this.cmbUporzadkowanieDekretyRozliczane._NazwaPola = "Uporządkowanie - dekrety rozliczane";
			this.cmbUporzadkowanieDekretyRozliczane._PierwszaWartosc = -1;
			this.cmbUporzadkowanieDekretyRozliczane._Wymagane = false;
			this.cmbUporzadkowanieDekretyRozliczane.AddItemSeparator = ';';
			this.cmbUporzadkowanieDekretyRozliczane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbUporzadkowanieDekretyRozliczane.BtnSzukajVisible = true;
			this.cmbUporzadkowanieDekretyRozliczane.Caption = "";
			this.cmbUporzadkowanieDekretyRozliczane.CaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczane.CaptionStyle = style25;
			this.cmbUporzadkowanieDekretyRozliczane.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbUporzadkowanieDekretyRozliczane.ColumnCaptionHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczane.ColumnFooterHeight = 17;
			this.cmbUporzadkowanieDekretyRozliczane.ColumnWidth = 100;
			this.cmbUporzadkowanieDekretyRozliczane.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbUporzadkowanieDekretyRozliczane.ContentHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczane.DataSource = this.bdsUporzadkowanieDekrety;
			this.cmbUporzadkowanieDekretyRozliczane.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbUporzadkowanieDekretyRozliczane.DisplayMember = "Opis";
			this.cmbUporzadkowanieDekretyRozliczane.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbUporzadkowanieDekretyRozliczane.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbUporzadkowanieDekretyRozliczane.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRozliczane.EditorHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczane.EvenRowStyle = style26;
			this.cmbUporzadkowanieDekretyRozliczane.ExtendRightColumn = true;
			this.cmbUporzadkowanieDekretyRozliczane.FooterStyle = style27;
			this.cmbUporzadkowanieDekretyRozliczane.HeadingStyle = style28;
			this.cmbUporzadkowanieDekretyRozliczane.HighLightRowStyle = style29;
			this.cmbUporzadkowanieDekretyRozliczane.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbUporzadkowanieDekretyRozliczane.Images"))));
			this.cmbUporzadkowanieDekretyRozliczane.ItemHeight = 15;
			this.cmbUporzadkowanieDekretyRozliczane.KolumnaOpisu = null;
			this.cmbUporzadkowanieDekretyRozliczane.KontrolkaOpisu = null;
			this.cmbUporzadkowanieDekretyRozliczane.Location = new System.Drawing.Point(235, 74);
			this.cmbUporzadkowanieDekretyRozliczane.MatchEntryTimeout = ((long)(2000));
			this.cmbUporzadkowanieDekretyRozliczane.MaxDropDownItems = ((short)(20));
			this.cmbUporzadkowanieDekretyRozliczane.MaxLength = 32767;
			this.cmbUporzadkowanieDekretyRozliczane.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbUporzadkowanieDekretyRozliczane.Name = "cmbUporzadkowanieDekretyRozliczane";
			this.cmbUporzadkowanieDekretyRozliczane.NullText = null;
			this.cmbUporzadkowanieDekretyRozliczane.OddRowStyle = style30;
			this.cmbUporzadkowanieDekretyRozliczane.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbUporzadkowanieDekretyRozliczane.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbUporzadkowanieDekretyRozliczane.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRozliczane.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbUporzadkowanieDekretyRozliczane.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbUporzadkowanieDekretyRozliczane.SelectedStyle = style31;
			this.cmbUporzadkowanieDekretyRozliczane.Size = new System.Drawing.Size(493, 21);
			this.cmbUporzadkowanieDekretyRozliczane.Style = style32;
			this.cmbUporzadkowanieDekretyRozliczane.TabIndex = 6;
			this.cmbUporzadkowanieDekretyRozliczane.Tag = "RAP_FAKTUR";
			this.cmbUporzadkowanieDekretyRozliczane.ValueMember = "Kod";
			this.cmbUporzadkowanieDekretyRozliczane.BtnSzukajClick += new System.EventHandler(this.cmbUporzadkowanie_BtnSzukajClick);
			this.cmbUporzadkowanieDekretyRozliczane.PropBag = resources.GetString("cmbUporzadkowanieDekretyRozliczane.PropBag");
			// 
			// bdsUporzadkowanieDekrety
			// 
			this.bdsUporzadkowanieDekrety.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(11, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(192, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "Uporządkowanie - dekrety rozliczające:";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.pnlWyborObEw, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.pnlWyborKont, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlWyborDokumentow, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 307);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(760, 453);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// pnlWyborObEw
			// 
			this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWyborObEw.Location = new System.Drawing.Point(0, 302);
			this.pnlWyborObEw.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborObEw.Name = "pnlWyborObEw";
			this.pnlWyborObEw.Size = new System.Drawing.Size(760, 151);
			this.pnlWyborObEw.TabIndex = 2;
			// 
			// pnlWyborObEw.ZawartoscGora
			// 
			this.pnlWyborObEw.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
			this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.cmbWyborObEwDef);
			this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.panel4);
			this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.rbWyborObEwWprowadzane);
			this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.rbWyborObEwWgDef);
			this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.lblWyborObEwOpis);
			this.pnlWyborObEw.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborObEw.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
			this.pnlWyborObEw.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborObEw.ZawartoscGora.Name = "ZawartoscGora";
			this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(730, 30);
			this.pnlWyborObEw.ZawartoscGora.TabIndex = 0;
			// 
			// pnlWyborObEw.ZawartoscRozwinieta
			// 
			this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.infraFlexGrid1);
			this.pnlWyborObEw.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborObEw.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
			this.pnlWyborObEw.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborObEw.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
			this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(760, 121);
			this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 0;
			// 
			// cmbWyborObEwDef
			// 
			this.cmbWyborObEwDef._NazwaPola = "Wybór obiektów ewidencyjnych - definicja";
			this.cmbWyborObEwDef._PierwszaWartosc = 0;
			this.cmbWyborObEwDef._Wymagane = false;
			this.cmbWyborObEwDef.AddItemSeparator = ';';
			this.cmbWyborObEwDef.BtnSzukajVisible = true;
			this.cmbWyborObEwDef.Caption = "";
			this.cmbWyborObEwDef.CaptionHeight = 17;
			this.cmbWyborObEwDef.CaptionStyle = style33;
			this.cmbWyborObEwDef.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWyborObEwDef.ColumnCaptionHeight = 17;
			this.cmbWyborObEwDef.ColumnFooterHeight = 17;
			this.cmbWyborObEwDef.ColumnWidth = 100;
			this.cmbWyborObEwDef.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWyborObEwDef.ContentHeight = 15;
			this.cmbWyborObEwDef.DataSource = this.bdsWyborObEwSymb;
			this.cmbWyborObEwDef.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWyborObEwDef.DisplayMember = "Kod";
			this.cmbWyborObEwDef.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWyborObEwDef.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWyborObEwDef.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborObEwDef.EditorHeight = 15;
			this.cmbWyborObEwDef.EvenRowStyle = style34;
			this.cmbWyborObEwDef.ExtendRightColumn = true;
			this.cmbWyborObEwDef.FooterStyle = style35;
			this.cmbWyborObEwDef.HeadingStyle = style36;
			this.cmbWyborObEwDef.HighLightRowStyle = style37;
			this.cmbWyborObEwDef.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborObEwDef.Images"))));
			this.cmbWyborObEwDef.ItemHeight = 15;
			this.cmbWyborObEwDef.KolumnaOpisu = null;
			this.cmbWyborObEwDef.KontrolkaOpisu = null;
			this.cmbWyborObEwDef.Location = new System.Drawing.Point(428, 4);
			this.cmbWyborObEwDef.MatchEntryTimeout = ((long)(2000));
			this.cmbWyborObEwDef.MaxDropDownItems = ((short)(20));
			this.cmbWyborObEwDef.MaxLength = 32767;
			this.cmbWyborObEwDef.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWyborObEwDef.Name = "cmbWyborObEwDef";
			this.cmbWyborObEwDef.NullText = null;
			this.cmbWyborObEwDef.OddRowStyle = style38;
			this.cmbWyborObEwDef.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWyborObEwDef.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborObEwDef.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWyborObEwDef.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWyborObEwDef.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWyborObEwDef.SelectedStyle = style39;
			this.cmbWyborObEwDef.Size = new System.Drawing.Size(179, 21);
			this.cmbWyborObEwDef.Style = style40;
			this.cmbWyborObEwDef.TabIndex = 4;
			this.cmbWyborObEwDef.ValueMember = "Kod";
			this.cmbWyborObEwDef.BtnSzukajClick += new System.EventHandler(this.cmbWyborObEwDef_BtnSzukajClick);
			this.cmbWyborObEwDef.PropBag = resources.GetString("cmbWyborObEwDef.PropBag");
			// 
			// bdsWyborObEwSymb
			// 
			this.bdsWyborObEwSymb.DataSource = typeof(Infra.Typy.KodOpis);
			this.bdsWyborObEwSymb.CurrentChanged += new System.EventHandler(this.bdsWyborObEwSymb_CurrentChanged);
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Location = new System.Drawing.Point(266, 4);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1, 20);
			this.panel4.TabIndex = 2;
			// 
			// rbWyborObEwWprowadzane
			// 
			this.rbWyborObEwWprowadzane.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborObEwWprowadzane.AutoSize = true;
			this.rbWyborObEwWprowadzane.Location = new System.Drawing.Point(131, 6);
			this.rbWyborObEwWprowadzane.Name = "rbWyborObEwWprowadzane";
			this.rbWyborObEwWprowadzane.Size = new System.Drawing.Size(93, 17);
			this.rbWyborObEwWprowadzane.TabIndex = 1;
			this.rbWyborObEwWprowadzane.TabStop = true;
			this.rbWyborObEwWprowadzane.Text = "Wprowadzany";
			this.rbWyborObEwWprowadzane.UseVisualStyleBackColor = true;
			this.rbWyborObEwWprowadzane.CheckedChanged += new System.EventHandler(this.rbWyborObEw_CheckedChanged);
			// 
			// rbWyborObEwWgDef
			// 
			this.rbWyborObEwWgDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborObEwWgDef.AutoSize = true;
			this.rbWyborObEwWgDef.Location = new System.Drawing.Point(291, 6);
			this.rbWyborObEwWgDef.Name = "rbWyborObEwWgDef";
			this.rbWyborObEwWgDef.Size = new System.Drawing.Size(102, 17);
			this.rbWyborObEwWgDef.TabIndex = 3;
			this.rbWyborObEwWgDef.TabStop = true;
			this.rbWyborObEwWgDef.Text = "Według definicji";
			this.rbWyborObEwWgDef.UseVisualStyleBackColor = true;
			this.rbWyborObEwWgDef.CheckedChanged += new System.EventHandler(this.rbWyborObEw_CheckedChanged);
			// 
			// lblWyborObEwOpis
			// 
			this.lblWyborObEwOpis.AutoSize = true;
			this.lblWyborObEwOpis.Location = new System.Drawing.Point(7, 8);
			this.lblWyborObEwOpis.Name = "lblWyborObEwOpis";
			this.lblWyborObEwOpis.Size = new System.Drawing.Size(115, 13);
			this.lblWyborObEwOpis.TabIndex = 0;
			this.lblWyborObEwOpis.Text = "Wybór obiektów ewid.:";
			// 
			// infraFlexGrid1
			// 
			this.infraFlexGrid1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
			this.infraFlexGrid1.AutoSearchDelay = 5D;
			this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
			this.infraFlexGrid1.DataSource = this.bdsWybObEw;
			this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.infraFlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.infraFlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.infraFlexGrid1.Location = new System.Drawing.Point(0, 0);
			this.infraFlexGrid1.Name = "infraFlexGrid1";
			this.infraFlexGrid1.OriginalFilter = "";
			this.infraFlexGrid1.Rows.Count = 2;
			this.infraFlexGrid1.Rows.DefaultSize = 17;
			this.infraFlexGrid1.Rows.Fixed = 2;
			this.infraFlexGrid1.Size = new System.Drawing.Size(760, 121);
			this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
			this.infraFlexGrid1.TabIndex = 0;
			// 
			// bdsWybObEw
			// 
			this.bdsWybObEw.DataMember = "FKWyborObEwDef";
			this.bdsWybObEw.DataSource = this.dsWybObEw;
			this.bdsWybObEw.Filter = "";
			// 
			// dsWybObEw
			// 
			this.dsWybObEw.DataSetName = "DSWyborObEw";
			this.dsWybObEw.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// pnlWyborKont
			// 
			this.pnlWyborKont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWyborKont.Location = new System.Drawing.Point(0, 0);
			this.pnlWyborKont.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborKont.Name = "pnlWyborKont";
			this.pnlWyborKont.Size = new System.Drawing.Size(760, 151);
			this.pnlWyborKont.TabIndex = 0;
			// 
			// pnlWyborKont.ZawartoscGora
			// 
			this.pnlWyborKont.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
			this.pnlWyborKont.ZawartoscGora.Controls.Add(this.cmbWyborKontDef);
			this.pnlWyborKont.ZawartoscGora.Controls.Add(this.panelZ);
			this.pnlWyborKont.ZawartoscGora.Controls.Add(this.rbWyborKontWprowadzane);
			this.pnlWyborKont.ZawartoscGora.Controls.Add(this.rbWyborKontWgDef);
			this.pnlWyborKont.ZawartoscGora.Controls.Add(this.lblWyborKontOpis);
			this.pnlWyborKont.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborKont.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
			this.pnlWyborKont.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborKont.ZawartoscGora.Name = "ZawartoscGora";
			this.pnlWyborKont.ZawartoscGora.Size = new System.Drawing.Size(730, 30);
			this.pnlWyborKont.ZawartoscGora.TabIndex = 0;
			// 
			// pnlWyborKont.ZawartoscRozwinieta
			// 
			this.pnlWyborKont.ZawartoscRozwinieta.Controls.Add(this.dgDefWybKont);
			this.pnlWyborKont.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborKont.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
			this.pnlWyborKont.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborKont.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
			this.pnlWyborKont.ZawartoscRozwinieta.Size = new System.Drawing.Size(760, 121);
			this.pnlWyborKont.ZawartoscRozwinieta.TabIndex = 0;
			// 
			// cmbWyborKontDef
			// 
			this.cmbWyborKontDef._NazwaPola = "Wybór kont - definicja";
			this.cmbWyborKontDef._PierwszaWartosc = 0;
			this.cmbWyborKontDef._Wymagane = false;
			this.cmbWyborKontDef.AddItemSeparator = ';';
			this.cmbWyborKontDef.BtnSzukajVisible = true;
			this.cmbWyborKontDef.Caption = "";
			this.cmbWyborKontDef.CaptionHeight = 17;
			this.cmbWyborKontDef.CaptionStyle = style41;
			this.cmbWyborKontDef.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWyborKontDef.ColumnCaptionHeight = 17;
			this.cmbWyborKontDef.ColumnFooterHeight = 17;
			this.cmbWyborKontDef.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWyborKontDef.ContentHeight = 15;
			this.cmbWyborKontDef.DataSource = this.bdsWyborKontSymb;
			this.cmbWyborKontDef.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWyborKontDef.DisplayMember = "Kod";
			this.cmbWyborKontDef.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWyborKontDef.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWyborKontDef.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborKontDef.EditorHeight = 15;
			this.cmbWyborKontDef.EvenRowStyle = style42;
			this.cmbWyborKontDef.ExtendRightColumn = true;
			this.cmbWyborKontDef.FooterStyle = style43;
			this.cmbWyborKontDef.HeadingStyle = style44;
			this.cmbWyborKontDef.HighLightRowStyle = style45;
			this.cmbWyborKontDef.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborKontDef.Images"))));
			this.cmbWyborKontDef.ItemHeight = 15;
			this.cmbWyborKontDef.KolumnaOpisu = null;
			this.cmbWyborKontDef.KontrolkaOpisu = null;
			this.cmbWyborKontDef.Location = new System.Drawing.Point(428, 4);
			this.cmbWyborKontDef.MatchEntryTimeout = ((long)(2000));
			this.cmbWyborKontDef.MaxDropDownItems = ((short)(20));
			this.cmbWyborKontDef.MaxLength = 32767;
			this.cmbWyborKontDef.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWyborKontDef.Name = "cmbWyborKontDef";
			this.cmbWyborKontDef.NullText = null;
			this.cmbWyborKontDef.OddRowStyle = style46;
			this.cmbWyborKontDef.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWyborKontDef.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborKontDef.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWyborKontDef.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWyborKontDef.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWyborKontDef.SelectedStyle = style47;
			this.cmbWyborKontDef.Size = new System.Drawing.Size(179, 21);
			this.cmbWyborKontDef.Style = style48;
			this.cmbWyborKontDef.TabIndex = 4;
			this.cmbWyborKontDef.ValueMember = "Kod";
			this.cmbWyborKontDef.BtnSzukajClick += new System.EventHandler(this.cmbWyborKontDef_BtnSzukajClick);
			this.cmbWyborKontDef.PropBag = resources.GetString("cmbWyborKontDef.PropBag");
			// 
			// bdsWyborKontSymb
			// 
			this.bdsWyborKontSymb.DataSource = typeof(Infra.Typy.KodOpis);
			this.bdsWyborKontSymb.CurrentChanged += new System.EventHandler(this.bdsWyborKontSymb_CurrentChanged);
			// 
			// panelZ
			// 
			this.panelZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelZ.Location = new System.Drawing.Point(266, 4);
			this.panelZ.Name = "panelZ";
			this.panelZ.Size = new System.Drawing.Size(1, 20);
			this.panelZ.TabIndex = 2;
			// 
			// rbWyborKontWprowadzane
			// 
			this.rbWyborKontWprowadzane.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborKontWprowadzane.AutoSize = true;
			this.rbWyborKontWprowadzane.Location = new System.Drawing.Point(131, 6);
			this.rbWyborKontWprowadzane.Name = "rbWyborKontWprowadzane";
			this.rbWyborKontWprowadzane.Size = new System.Drawing.Size(93, 17);
			this.rbWyborKontWprowadzane.TabIndex = 1;
			this.rbWyborKontWprowadzane.TabStop = true;
			this.rbWyborKontWprowadzane.Text = "Wprowadzany";
			this.rbWyborKontWprowadzane.UseVisualStyleBackColor = true;
			this.rbWyborKontWprowadzane.CheckedChanged += new System.EventHandler(this.rbWyborKont_CheckedChanged);
			// 
			// rbWyborKontWgDef
			// 
			this.rbWyborKontWgDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborKontWgDef.AutoSize = true;
			this.rbWyborKontWgDef.Location = new System.Drawing.Point(291, 6);
			this.rbWyborKontWgDef.Name = "rbWyborKontWgDef";
			this.rbWyborKontWgDef.Size = new System.Drawing.Size(102, 17);
			this.rbWyborKontWgDef.TabIndex = 3;
			this.rbWyborKontWgDef.TabStop = true;
			this.rbWyborKontWgDef.Text = "Według definicji";
			this.rbWyborKontWgDef.UseVisualStyleBackColor = true;
			this.rbWyborKontWgDef.CheckedChanged += new System.EventHandler(this.rbWyborKont_CheckedChanged);
			// 
			// lblWyborKontOpis
			// 
			this.lblWyborKontOpis.AutoSize = true;
			this.lblWyborKontOpis.Location = new System.Drawing.Point(7, 8);
			this.lblWyborKontOpis.Name = "lblWyborKontOpis";
			this.lblWyborKontOpis.Size = new System.Drawing.Size(65, 13);
			this.lblWyborKontOpis.TabIndex = 0;
			this.lblWyborKontOpis.Text = "Wybór kont:";
			// 
			// dgDefWybKont
			// 
			this.dgDefWybKont.AutoSearchDelay = 5D;
			this.dgDefWybKont.ColumnInfo = resources.GetString("dgDefWybKont.ColumnInfo");
			this.dgDefWybKont.DataSource = this.bdsWybKont;
			this.dgDefWybKont.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDefWybKont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dgDefWybKont.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.dgDefWybKont.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.dgDefWybKont.Location = new System.Drawing.Point(0, 0);
			this.dgDefWybKont.Name = "dgDefWybKont";
			this.dgDefWybKont.OriginalFilter = "";
			this.dgDefWybKont.Rows.Count = 2;
			this.dgDefWybKont.Rows.DefaultSize = 17;
			this.dgDefWybKont.Rows.Fixed = 2;
			this.dgDefWybKont.Size = new System.Drawing.Size(760, 121);
			this.dgDefWybKont.StyleInfo = resources.GetString("dgDefWybKont.StyleInfo");
			this.dgDefWybKont.TabIndex = 0;
			// 
			// bdsWybKont
			// 
			this.bdsWybKont.DataMember = "FKWyborKontDef";
			this.bdsWybKont.DataSource = this.dsWybKont;
			this.bdsWybKont.Filter = "";
			// 
			// dsWybKont
			// 
			this.dsWybKont.DataSetName = "DSWybKont";
			this.dsWybKont.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// pnlWyborDokumentow
			// 
			this.pnlWyborDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWyborDokumentow.Location = new System.Drawing.Point(0, 151);
			this.pnlWyborDokumentow.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.Name = "pnlWyborDokumentow";
			this.pnlWyborDokumentow.Size = new System.Drawing.Size(760, 151);
			this.pnlWyborDokumentow.TabIndex = 1;
			// 
			// pnlWyborDokumentow.ZawartoscGora
			// 
			this.pnlWyborDokumentow.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.panel5);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.rbWyborDokWprowadzane);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.cmbWyborDokDef);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.rbWyborDokWgDef);
			this.pnlWyborDokumentow.ZawartoscGora.Controls.Add(this.lblWyborDokumentowOpis);
			this.pnlWyborDokumentow.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborDokumentow.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
			this.pnlWyborDokumentow.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.ZawartoscGora.Name = "ZawartoscGora";
			this.pnlWyborDokumentow.ZawartoscGora.Size = new System.Drawing.Size(730, 30);
			this.pnlWyborDokumentow.ZawartoscGora.TabIndex = 0;
			// 
			// pnlWyborDokumentow.ZawartoscRozwinieta
			// 
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
			this.pnlWyborDokumentow.ZawartoscRozwinieta.Size = new System.Drawing.Size(760, 121);
			this.pnlWyborDokumentow.ZawartoscRozwinieta.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Location = new System.Drawing.Point(266, 4);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(1, 20);
			this.panel5.TabIndex = 2;
			// 
			// rbWyborDokWprowadzane
			// 
			this.rbWyborDokWprowadzane.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborDokWprowadzane.AutoSize = true;
			this.rbWyborDokWprowadzane.Location = new System.Drawing.Point(131, 6);
			this.rbWyborDokWprowadzane.Name = "rbWyborDokWprowadzane";
			this.rbWyborDokWprowadzane.Size = new System.Drawing.Size(93, 17);
			this.rbWyborDokWprowadzane.TabIndex = 1;
			this.rbWyborDokWprowadzane.TabStop = true;
			this.rbWyborDokWprowadzane.Text = "Wprowadzany";
			this.rbWyborDokWprowadzane.UseVisualStyleBackColor = true;
			this.rbWyborDokWprowadzane.CheckedChanged += new System.EventHandler(this.rbWyborDokumentow_CheckedChanged);
			// 
			// cmbWyborDokDef
			// 
			this.cmbWyborDokDef._NazwaPola = "Wybór dokumentów - definicja";
			this.cmbWyborDokDef._PierwszaWartosc = 0;
			this.cmbWyborDokDef._Wymagane = false;
			this.cmbWyborDokDef.AddItemSeparator = ';';
			this.cmbWyborDokDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbWyborDokDef.BtnSzukajVisible = true;
			this.cmbWyborDokDef.Caption = "";
			this.cmbWyborDokDef.CaptionHeight = 17;
			this.cmbWyborDokDef.CaptionStyle = style49;
			this.cmbWyborDokDef.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWyborDokDef.ColumnCaptionHeight = 17;
			this.cmbWyborDokDef.ColumnFooterHeight = 17;
			this.cmbWyborDokDef.ColumnWidth = 100;
			this.cmbWyborDokDef.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWyborDokDef.ContentHeight = 15;
			this.cmbWyborDokDef.DataSource = this.bdsWyborDokSymb;
			this.cmbWyborDokDef.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWyborDokDef.DisplayMember = "Kod";
			this.cmbWyborDokDef.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWyborDokDef.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWyborDokDef.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborDokDef.EditorHeight = 15;
			this.cmbWyborDokDef.EvenRowStyle = style50;
			this.cmbWyborDokDef.ExtendRightColumn = true;
			this.cmbWyborDokDef.FooterStyle = style51;
			this.cmbWyborDokDef.HeadingStyle = style52;
			this.cmbWyborDokDef.HighLightRowStyle = style53;
			this.cmbWyborDokDef.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborDokDef.Images"))));
			this.cmbWyborDokDef.ItemHeight = 15;
			this.cmbWyborDokDef.KolumnaOpisu = null;
			this.cmbWyborDokDef.KontrolkaOpisu = null;
			this.cmbWyborDokDef.Location = new System.Drawing.Point(428, 4);
			this.cmbWyborDokDef.MatchEntryTimeout = ((long)(2000));
			this.cmbWyborDokDef.MaxDropDownItems = ((short)(20));
			this.cmbWyborDokDef.MaxLength = 32767;
			this.cmbWyborDokDef.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWyborDokDef.Name = "cmbWyborDokDef";
			this.cmbWyborDokDef.NullText = null;
			this.cmbWyborDokDef.OddRowStyle = style54;
			this.cmbWyborDokDef.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWyborDokDef.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWyborDokDef.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWyborDokDef.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWyborDokDef.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWyborDokDef.SelectedStyle = style55;
			this.cmbWyborDokDef.Size = new System.Drawing.Size(179, 21);
			this.cmbWyborDokDef.Style = style56;
			this.cmbWyborDokDef.TabIndex = 4;
			this.cmbWyborDokDef.ValueMember = "Kod";
			this.cmbWyborDokDef.BtnSzukajClick += new System.EventHandler(this.cmbWyborDokDef_BtnSzukajClick);
			this.cmbWyborDokDef.PropBag = resources.GetString("cmbWyborDokDef.PropBag");
			// 
			// bdsWyborDokSymb
			// 
			this.bdsWyborDokSymb.DataSource = typeof(Infra.Typy.KodOpis);
			this.bdsWyborDokSymb.CurrentChanged += new System.EventHandler(this.bdsWyborDokSymb_CurrentChanged);
			// 
			// rbWyborDokWgDef
			// 
			this.rbWyborDokWgDef.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbWyborDokWgDef.AutoSize = true;
			this.rbWyborDokWgDef.Location = new System.Drawing.Point(291, 6);
			this.rbWyborDokWgDef.Name = "rbWyborDokWgDef";
			this.rbWyborDokWgDef.Size = new System.Drawing.Size(102, 17);
			this.rbWyborDokWgDef.TabIndex = 3;
			this.rbWyborDokWgDef.TabStop = true;
			this.rbWyborDokWgDef.Text = "Według definicji";
			this.rbWyborDokWgDef.UseVisualStyleBackColor = true;
			this.rbWyborDokWgDef.CheckedChanged += new System.EventHandler(this.rbWyborDokumentow_CheckedChanged);
			// 
			// lblWyborDokumentowOpis
			// 
			this.lblWyborDokumentowOpis.AutoSize = true;
			this.lblWyborDokumentowOpis.Location = new System.Drawing.Point(4, 7);
			this.lblWyborDokumentowOpis.Name = "lblWyborDokumentowOpis";
			this.lblWyborDokumentowOpis.Size = new System.Drawing.Size(105, 13);
			this.lblWyborDokumentowOpis.TabIndex = 0;
			this.lblWyborDokumentowOpis.Text = "Wybór dokumentów:";
			// 
			// dgDefWybDok
			// 
			this.dgDefWybDok.AutoSearchDelay = 5D;
			this.dgDefWybDok.ColumnInfo = resources.GetString("dgDefWybDok.ColumnInfo");
			this.dgDefWybDok.DataSource = this.bdsWybDok;
			this.dgDefWybDok.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDefWybDok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.dgDefWybDok.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.dgDefWybDok.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.dgDefWybDok.Location = new System.Drawing.Point(0, 0);
			this.dgDefWybDok.Name = "dgDefWybDok";
			this.dgDefWybDok.OriginalFilter = "";
			this.dgDefWybDok.Rows.Count = 2;
			this.dgDefWybDok.Rows.DefaultSize = 17;
			this.dgDefWybDok.Rows.Fixed = 2;
			this.dgDefWybDok.Size = new System.Drawing.Size(760, 121);
			this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
			this.dgDefWybDok.TabIndex = 0;
			// 
			// bdsWybDok
			// 
			this.bdsWybDok.DataMember = "FKWyborDokDef";
			this.bdsWybDok.DataSource = this.dsWybDok;
			this.bdsWybDok.Filter = "";
			// 
			// dsWybDok
			// 
			this.dsWybDok.DataSetName = "DSWybDok";
			this.dsWybDok.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbOkresDo);
			this.groupBox1.Controls.Add(this.ideZakresDatDo);
			this.groupBox1.Controls.Add(this.cmbOkresOd);
			this.groupBox1.Controls.Add(this.ideZakresDatOd);
			this.groupBox1.Controls.Add(this.cmbWzorzecSelekcji);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.ideStanNaDzien);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.cmbRodzajDat);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiDekretyRaportowo);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiDekretyKsiegowo);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiDekretyRozliczajace);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.cmbWzorzecPrezentacjiDekretyRozliczane);
			this.groupBox1.Controls.Add(this.lstStatusDokumentow);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblZakresDatOpis);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(760, 307);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Parametry podstawowe";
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
			this.cmbOkresDo.CaptionStyle = style57;
			this.cmbOkresDo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbOkresDo.ColumnCaptionHeight = 17;
			this.cmbOkresDo.ColumnFooterHeight = 17;
			this.cmbOkresDo.ColumnWidth = 100;
			this.cmbOkresDo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbOkresDo.ContentHeight = 15;
			this.cmbOkresDo.DataSource = this.bdsOkresyMcDo;
			this.cmbOkresDo.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbOkresDo.DisplayMember = "CustRokMies";
			this.cmbOkresDo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BelowAndAbove;
			this.cmbOkresDo.DropDownWidth = 260;
			this.cmbOkresDo.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbOkresDo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbOkresDo.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresDo.EditorHeight = 15;
			this.cmbOkresDo.EvenRowStyle = style58;
			this.cmbOkresDo.ExtendRightColumn = true;
			this.cmbOkresDo.FooterStyle = style59;
			this.cmbOkresDo.HeadingStyle = style60;
			this.cmbOkresDo.HighLightRowStyle = style61;
			this.cmbOkresDo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresDo.Images"))));
			this.cmbOkresDo.ItemHeight = 15;
			this.cmbOkresDo.KolumnaOpisu = null;
			this.cmbOkresDo.KontrolkaOpisu = null;
			this.cmbOkresDo.Location = new System.Drawing.Point(439, 215);
			this.cmbOkresDo.MatchEntryTimeout = ((long)(2000));
			this.cmbOkresDo.MaxDropDownItems = ((short)(20));
			this.cmbOkresDo.MaxLength = 32767;
			this.cmbOkresDo.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbOkresDo.Name = "cmbOkresDo";
			this.cmbOkresDo.NullText = null;
			this.cmbOkresDo.OddRowStyle = style62;
			this.cmbOkresDo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbOkresDo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresDo.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbOkresDo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbOkresDo.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbOkresDo.SelectedStyle = style63;
			this.cmbOkresDo.Size = new System.Drawing.Size(167, 21);
			this.cmbOkresDo.Style = style64;
			this.cmbOkresDo.TabIndex = 8;
			this.cmbOkresDo._CustomValidation += new Infra.Formy.ValidateControl(this.cmbOkresDo__CustomValidation);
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
			// ideZakresDatDo
			// 
			this.ideZakresDatDo._NazwaPola = "Zakres dat do";
			this.ideZakresDatDo._Wymagane = false;
			this.ideZakresDatDo.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
			this.ideZakresDatDo.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
			this.ideZakresDatDo.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.ideZakresDatDo.EmptyAsNull = true;
			this.ideZakresDatDo.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
			this.ideZakresDatDo.Location = new System.Drawing.Point(439, 216);
			this.ideZakresDatDo.Name = "ideZakresDatDo";
			this.ideZakresDatDo.Size = new System.Drawing.Size(167, 20);
			this.ideZakresDatDo.TabIndex = 17;
			this.ideZakresDatDo.Tag = null;
			this.ideZakresDatDo._CustomValidation += new Infra.Formy.ValidateControl(this.ideZakresDatDo__CustomValidation);
			// 
			// cmbOkresOd
			// 
			this.cmbOkresOd._NazwaPola = "Kartoteki za okres od";
			this.cmbOkresOd._PierwszaWartosc = -1;
			this.cmbOkresOd._Wymagane = false;
			this.cmbOkresOd.AddItemSeparator = ';';
			this.cmbOkresOd.AllowSort = false;
			this.cmbOkresOd.Caption = "";
			this.cmbOkresOd.CaptionHeight = 17;
			this.cmbOkresOd.CaptionStyle = style65;
			this.cmbOkresOd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbOkresOd.ColumnCaptionHeight = 17;
			this.cmbOkresOd.ColumnFooterHeight = 17;
			this.cmbOkresOd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbOkresOd.ContentHeight = 15;
			this.cmbOkresOd.DataSource = this.bdsOkresyMcOd;
			this.cmbOkresOd.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbOkresOd.DisplayMember = "CustRokMies";
			this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BelowAndAbove;
			this.cmbOkresOd.DropDownWidth = 260;
			this.cmbOkresOd.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbOkresOd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbOkresOd.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresOd.EditorHeight = 15;
			this.cmbOkresOd.EvenRowStyle = style66;
			this.cmbOkresOd.ExtendRightColumn = true;
			this.cmbOkresOd.FooterStyle = style67;
			this.cmbOkresOd.HeadingStyle = style68;
			this.cmbOkresOd.HighLightRowStyle = style69;
			this.cmbOkresOd.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkresOd.Images"))));
			this.cmbOkresOd.ItemHeight = 15;
			this.cmbOkresOd.KolumnaOpisu = null;
			this.cmbOkresOd.KontrolkaOpisu = null;
			this.cmbOkresOd.Location = new System.Drawing.Point(220, 215);
			this.cmbOkresOd.MatchEntryTimeout = ((long)(2000));
			this.cmbOkresOd.MaxDropDownItems = ((short)(20));
			this.cmbOkresOd.MaxLength = 32767;
			this.cmbOkresOd.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbOkresOd.Name = "cmbOkresOd";
			this.cmbOkresOd.NullText = null;
			this.cmbOkresOd.OddRowStyle = style70;
			this.cmbOkresOd.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbOkresOd.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbOkresOd.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbOkresOd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbOkresOd.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbOkresOd.SelectedStyle = style71;
			this.cmbOkresOd.Size = new System.Drawing.Size(167, 21);
			this.cmbOkresOd.Style = style72;
			this.cmbOkresOd.TabIndex = 6;
			this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
			// 
			// bdsOkresyMcOd
			// 
			this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
			this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
			// 
			// ideZakresDatOd
			// 
			this.ideZakresDatOd._NazwaPola = "Zakres dat od";
			this.ideZakresDatOd._Wymagane = false;
			this.ideZakresDatOd.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
			this.ideZakresDatOd.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
			this.ideZakresDatOd.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.ideZakresDatOd.EmptyAsNull = true;
			this.ideZakresDatOd.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
			this.ideZakresDatOd.Location = new System.Drawing.Point(220, 216);
			this.ideZakresDatOd.Name = "ideZakresDatOd";
			this.ideZakresDatOd.Size = new System.Drawing.Size(167, 20);
			this.ideZakresDatOd.TabIndex = 15;
			this.ideZakresDatOd.Tag = null;
			this.ideZakresDatOd._CustomValidation += new Infra.Formy.ValidateControl(this.ideZakresDatOd__CustomValidation);
			// 
			// cmbWzorzecSelekcji
			// 
			this.cmbWzorzecSelekcji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWzorzecSelekcji.FormattingEnabled = true;
			this.cmbWzorzecSelekcji.Location = new System.Drawing.Point(220, 158);
			this.cmbWzorzecSelekcji.Name = "cmbWzorzecSelekcji";
			this.cmbWzorzecSelekcji.Size = new System.Drawing.Size(167, 21);
			this.cmbWzorzecSelekcji.TabIndex = 11;
			this.cmbWzorzecSelekcji.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbWzorzecSelekcji_Format);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(15, 161);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(128, 13);
			this.label21.TabIndex = 10;
			this.label21.Text = "Wzorzec selekcji danych:";
			// 
			// ideStanNaDzien
			// 
			this.ideStanNaDzien._NazwaPola = "Stan na dzień";
			this.ideStanNaDzien._Wymagane = false;
			this.ideStanNaDzien.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage2")));
			this.ideStanNaDzien.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage2")));
			this.ideStanNaDzien.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
			this.ideStanNaDzien.EmptyAsNull = true;
			this.ideStanNaDzien.FormatType = C1.Win.C1Input.FormatTypeEnum.LongDate;
			this.ideStanNaDzien.Location = new System.Drawing.Point(220, 186);
			this.ideStanNaDzien.Name = "ideStanNaDzien";
			this.ideStanNaDzien.Size = new System.Drawing.Size(167, 20);
			this.ideStanNaDzien.TabIndex = 13;
			this.ideStanNaDzien.Tag = null;
			this.ideStanNaDzien._CustomValidation += new Infra.Formy.ValidateControl(this.ideStanNaDzien__CustomValidation);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(15, 189);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(75, 13);
			this.label20.TabIndex = 12;
			this.label20.Text = "Stan na dzień:";
			// 
			// cmbRodzajDat
			// 
			this.cmbRodzajDat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRodzajDat.FormattingEnabled = true;
			this.cmbRodzajDat.Location = new System.Drawing.Point(220, 131);
			this.cmbRodzajDat.Name = "cmbRodzajDat";
			this.cmbRodzajDat.Size = new System.Drawing.Size(167, 21);
			this.cmbRodzajDat.TabIndex = 9;
			this.cmbRodzajDat.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajDat_SelectedIndexChanged);
			this.cmbRodzajDat.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbRodzajDat_Format);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(15, 134);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(61, 13);
			this.label19.TabIndex = 8;
			this.label19.Text = "Rodzaj dat:";
			// 
			// cmbWzorzecPrezentacjiDekretyRaportowo
			// 
			this.cmbWzorzecPrezentacjiDekretyRaportowo._NazwaPola = "Wzorzec - dekrety raportowo";
			this.cmbWzorzecPrezentacjiDekretyRaportowo._PierwszaWartosc = 0;
			this.cmbWzorzecPrezentacjiDekretyRaportowo._Wymagane = false;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.AddItemSeparator = ';';
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWzorzecPrezentacjiDekretyRaportowo.BtnSzukajVisible = true;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Caption = "";
			this.cmbWzorzecPrezentacjiDekretyRaportowo.CaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.CaptionStyle = style73;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ColumnCaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ColumnFooterHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ContentHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.DataSource = this.bdsWzorzecDekretyRaportowo;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.DisplayMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRaportowo.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWzorzecPrezentacjiDekretyRaportowo.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.EditorHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.EvenRowStyle = style74;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ExtendRightColumn = true;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.FooterStyle = style75;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.HeadingStyle = style76;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.HighLightRowStyle = style77;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiDekretyRaportowo.Images"))));
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ItemHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.KolumnaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.KontrolkaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Location = new System.Drawing.Point(220, 104);
			this.cmbWzorzecPrezentacjiDekretyRaportowo.MatchEntryTimeout = ((long)(2000));
			this.cmbWzorzecPrezentacjiDekretyRaportowo.MaxDropDownItems = ((short)(20));
			this.cmbWzorzecPrezentacjiDekretyRaportowo.MaxLength = 32767;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Name = "cmbWzorzecPrezentacjiDekretyRaportowo";
			this.cmbWzorzecPrezentacjiDekretyRaportowo.NullText = null;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.OddRowStyle = style78;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.SelectedStyle = style79;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Size = new System.Drawing.Size(512, 21);
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Style = style80;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.TabIndex = 7;
			this.cmbWzorzecPrezentacjiDekretyRaportowo.Tag = "RAPORT";
			this.cmbWzorzecPrezentacjiDekretyRaportowo.ValueMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRaportowo.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
			this.cmbWzorzecPrezentacjiDekretyRaportowo.PropBag = resources.GetString("cmbWzorzecPrezentacjiDekretyRaportowo.PropBag");
			// 
			// bdsWzorzecDekretyRaportowo
			// 
			this.bdsWzorzecDekretyRaportowo.DataMember = "FKRozrachunkiWzorce";
			this.bdsWzorzecDekretyRaportowo.DataSource = this.dsWzorce;
			this.bdsWzorzecDekretyRaportowo.Filter = "WzrRozrRodz=\'RAPORT\'";
			// 
			// dsWzorce
			// 
			this.dsWzorce.DataSetName = "DSWzorceWydrukowRozr";
			this.dsWzorce.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(15, 108);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(146, 13);
			this.label10.TabIndex = 6;
			this.label10.Text = "Wzorzec - dekrety raportowo:";
			// 
			// cmbWzorzecPrezentacjiDekretyKsiegowo
			// 
			this.cmbWzorzecPrezentacjiDekretyKsiegowo._NazwaPola = "Wzorzec - dekrety księgowo";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo._PierwszaWartosc = 0;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo._Wymagane = false;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.AddItemSeparator = ';';
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.BtnSzukajVisible = true;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Caption = "";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.CaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.CaptionStyle = style81;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ColumnCaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ColumnFooterHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ContentHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.DataSource = this.bdsWzorzecDekretyKsiegowo;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.DisplayMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.EditorHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.EvenRowStyle = style82;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ExtendRightColumn = true;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.FooterStyle = style83;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.HeadingStyle = style84;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.HighLightRowStyle = style85;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiDekretyKsiegowo.Images"))));
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ItemHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.KolumnaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.KontrolkaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Location = new System.Drawing.Point(220, 77);
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.MatchEntryTimeout = ((long)(2000));
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.MaxDropDownItems = ((short)(20));
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.MaxLength = 32767;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Name = "cmbWzorzecPrezentacjiDekretyKsiegowo";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.NullText = null;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.OddRowStyle = style86;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.SelectedStyle = style87;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Size = new System.Drawing.Size(512, 21);
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Style = style88;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.TabIndex = 5;
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.Tag = "KSIEGOWO";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.ValueMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
			this.cmbWzorzecPrezentacjiDekretyKsiegowo.PropBag = resources.GetString("cmbWzorzecPrezentacjiDekretyKsiegowo.PropBag");
			// 
			// bdsWzorzecDekretyKsiegowo
			// 
			this.bdsWzorzecDekretyKsiegowo.DataMember = "FKRozrachunkiWzorce";
			this.bdsWzorzecDekretyKsiegowo.DataSource = this.dsWzorce;
			this.bdsWzorzecDekretyKsiegowo.Filter = "WzrRozrRodz=\'KSIEGOWO\'";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(15, 81);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(144, 13);
			this.label9.TabIndex = 4;
			this.label9.Text = "Wzorzec - dekrety księgowo:";
			// 
			// cmbWzorzecPrezentacjiDekretyRozliczajace
			// 
			this.cmbWzorzecPrezentacjiDekretyRozliczajace._NazwaPola = "Wzorzec - dekrety rozliczające";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace._PierwszaWartosc = 0;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace._Wymagane = false;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.AddItemSeparator = ';';
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.BtnSzukajVisible = true;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Caption = "";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.CaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.CaptionStyle = style89;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ColumnCaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ColumnFooterHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ContentHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.DataSource = this.bdsWzorzecDekretyRozliczajace;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.DisplayMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.EditorHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.EvenRowStyle = style90;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ExtendRightColumn = true;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.FooterStyle = style91;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.HeadingStyle = style92;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.HighLightRowStyle = style93;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiDekretyRozliczajace.Images"))));
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ItemHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.KolumnaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.KontrolkaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Location = new System.Drawing.Point(220, 50);
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.MatchEntryTimeout = ((long)(2000));
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.MaxDropDownItems = ((short)(20));
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.MaxLength = 32767;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Name = "cmbWzorzecPrezentacjiDekretyRozliczajace";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.NullText = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.OddRowStyle = style94;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.SelectedStyle = style95;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Size = new System.Drawing.Size(512, 21);
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Style = style96;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.TabIndex = 3;
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.Tag = "RAP_ZAPLAT";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.ValueMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
			this.cmbWzorzecPrezentacjiDekretyRozliczajace.PropBag = resources.GetString("cmbWzorzecPrezentacjiDekretyRozliczajace.PropBag");
			// 
			// bdsWzorzecDekretyRozliczajace
			// 
			this.bdsWzorzecDekretyRozliczajace.DataMember = "FKRozrachunkiWzorce";
			this.bdsWzorzecDekretyRozliczajace.DataSource = this.dsWzorce;
			this.bdsWzorzecDekretyRozliczajace.Filter = "WzrRozrRodz=\'RAP_ZAPLAT\'";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 54);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(154, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Wzorzec - dekrety rozliczające:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(414, 219);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(22, 13);
			this.label17.TabIndex = 16;
			this.label17.Text = "do:";
			// 
			// cmbWzorzecPrezentacjiDekretyRozliczane
			// 
			this.cmbWzorzecPrezentacjiDekretyRozliczane._NazwaPola = "Wzorzec - dekrety rozliczane";
			this.cmbWzorzecPrezentacjiDekretyRozliczane._PierwszaWartosc = 0;
			this.cmbWzorzecPrezentacjiDekretyRozliczane._Wymagane = false;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.AddItemSeparator = ';';
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbWzorzecPrezentacjiDekretyRozliczane.BtnSzukajVisible = true;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Caption = "";
			this.cmbWzorzecPrezentacjiDekretyRozliczane.CaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.CaptionStyle = style97;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ColumnCaptionHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ColumnFooterHeight = 17;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ContentHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.DataSource = this.bdsWzorecDekretyRozliczane;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.DisplayMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRozliczane.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmbWzorzecPrezentacjiDekretyRozliczane.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.EditorHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.EvenRowStyle = style98;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ExtendRightColumn = true;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.FooterStyle = style99;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.HeadingStyle = style100;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.HighLightRowStyle = style101;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWzorzecPrezentacjiDekretyRozliczane.Images"))));
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ItemHeight = 15;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.KolumnaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.KontrolkaOpisu = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Location = new System.Drawing.Point(220, 23);
			this.cmbWzorzecPrezentacjiDekretyRozliczane.MatchEntryTimeout = ((long)(2000));
			this.cmbWzorzecPrezentacjiDekretyRozliczane.MaxDropDownItems = ((short)(20));
			this.cmbWzorzecPrezentacjiDekretyRozliczane.MaxLength = 32767;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Name = "cmbWzorzecPrezentacjiDekretyRozliczane";
			this.cmbWzorzecPrezentacjiDekretyRozliczane.NullText = null;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.OddRowStyle = style102;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.SelectedStyle = style103;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Size = new System.Drawing.Size(512, 21);
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Style = style104;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.TabIndex = 1;
			this.cmbWzorzecPrezentacjiDekretyRozliczane.Tag = "RAP_FAKTUR";
			this.cmbWzorzecPrezentacjiDekretyRozliczane.ValueMember = "ExprKodOperSymb";
			this.cmbWzorzecPrezentacjiDekretyRozliczane.BtnSzukajClick += new System.EventHandler(this.cmbWzorzecPrezentacji_BtnSzukajClick);
			this.cmbWzorzecPrezentacjiDekretyRozliczane.PropBag = resources.GetString("cmbWzorzecPrezentacjiDekretyRozliczane.PropBag");
			// 
			// bdsWzorecDekretyRozliczane
			// 
			this.bdsWzorecDekretyRozliczane.DataMember = "FKRozrachunkiWzorce";
			this.bdsWzorecDekretyRozliczane.DataSource = this.dsWzorce;
			this.bdsWzorecDekretyRozliczane.Filter = "WzrRozrRodz=\'RAP_FAKTUR\'";
			// 
			// lstStatusDokumentow
			// 
			this.lstStatusDokumentow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lstStatusDokumentow.CheckOnClick = true;
			this.lstStatusDokumentow.FormattingEnabled = true;
			this.lstStatusDokumentow.Location = new System.Drawing.Point(220, 245);
			this.lstStatusDokumentow.Name = "lstStatusDokumentow";
			this.lstStatusDokumentow.Size = new System.Drawing.Size(512, 49);
			this.lstStatusDokumentow.TabIndex = 19;
			this.lstStatusDokumentow.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lstStatusDokumentow_Format);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 250);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 18;
			this.label3.Text = "Status dokumentów:";
			// 
			// lblZakresDatOpis
			// 
			this.lblZakresDatOpis.AutoSize = true;
			this.lblZakresDatOpis.Location = new System.Drawing.Point(15, 219);
			this.lblZakresDatOpis.Name = "lblZakresDatOpis";
			this.lblZakresDatOpis.Size = new System.Drawing.Size(110, 13);
			this.lblZakresDatOpis.TabIndex = 14;
			this.lblZakresDatOpis.Text = "Kartoteki za okres od:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(146, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Wzorzec - dekrety rozliczane:";
			// 
			// bdsKontaPrzeciwstawne
			// 
			this.bdsKontaPrzeciwstawne.DataMember = "FKParGlob";
			this.bdsKontaPrzeciwstawne.DataSource = this.dsWartDomyslne;
			// 
			// bdsOperatorzy
			// 
			this.bdsOperatorzy.DataSource = typeof(Infra.Typy.KodOpis);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnAnuluj);
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.infraFormExtender1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 583);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(793, 36);
			this.panel2.TabIndex = 1;
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Location = new System.Drawing.Point(706, 6);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
			this.btnAnuluj.TabIndex = 2;
			this.btnAnuluj.Text = "&Anuluj";
			this.btnAnuluj.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(625, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// infraFormExtender1
			// 
			this.infraFormExtender1.Location = new System.Drawing.Point(12, 13);
			this.infraFormExtender1.Name = "infraFormExtender1";
			this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
			this.infraFormExtender1.SupressKeyEvents = false;
			this.infraFormExtender1.TabIndex = 0;
			this.infraFormExtender1.TabStop = false;
			// 
			// walRodzajKont
			// 
			this.walRodzajKont._NazwaKontrolki = "Rodzaj kont";
			this.walRodzajKont._WalidacjaGdyKontrolkaNiewidoczna = true;
			// 
			// walStatusDok
			// 
			this.walStatusDok._Kontrolka = this.lstStatusDokumentow;
			this.walStatusDok._NazwaKontrolki = "Status dokumentów";
			this.walStatusDok._WalidacjaGdyKontrolkaNiewidoczna = true;
			this.walStatusDok._WymaganeValidation += new Infra.Formy.ValidateControl(this.walStatusDok__WymaganeValidation);
			// 
			// FrmWartosciDomyslneRozrDM
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(793, 619);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmWartosciDomyslneRozrDM";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Aktualizacja parametrów {0} funkcja: {1} - {2}";
			this.Load += new System.EventHandler(this.FrmWartosciDomyslneRozrDM_Load);
			this.Shown += new System.EventHandler(this.FrmWartosciDomyslneRozrDM_Shown);
			this.panel1.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bdsStatusRozliczenia)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRaportowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRdRejestrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyKsiegowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieRejestry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsPoziomKont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRozliczajace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDowody)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbUporzadkowanieDekretyRozliczane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsUporzadkowanieDekrety)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlWyborObEw.ZawartoscGora.ResumeLayout(false);
			this.pnlWyborObEw.ZawartoscGora.PerformLayout();
			this.pnlWyborObEw.ZawartoscRozwinieta.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).EndInit();
			this.pnlWyborObEw.ResumeLayout(false);
			this.pnlWyborObEw.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborObEwDef)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborObEwSymb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).EndInit();
			this.pnlWyborKont.ZawartoscGora.ResumeLayout(false);
			this.pnlWyborKont.ZawartoscGora.PerformLayout();
			this.pnlWyborKont.ZawartoscRozwinieta.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).EndInit();
			this.pnlWyborKont.ResumeLayout(false);
			this.pnlWyborKont.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborKontDef)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).EndInit();
			this.pnlWyborDokumentow.ZawartoscGora.ResumeLayout(false);
			this.pnlWyborDokumentow.ZawartoscGora.PerformLayout();
			this.pnlWyborDokumentow.ZawartoscRozwinieta.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlWyborDokumentow)).EndInit();
			this.pnlWyborDokumentow.ResumeLayout(false);
			this.pnlWyborDokumentow.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbWyborDokDef)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDatDo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ideZakresDatOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ideStanNaDzien)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRaportowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyRaportowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsWzorce)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyKsiegowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyKsiegowo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRozliczajace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorzecDekretyRozliczajace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbWzorzecPrezentacjiDekretyRozliczane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsWzorecDekretyRozliczane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsKontaPrzeciwstawne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bdsOperatorzy)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
