namespace Infra.NFK.GeneratorPK
{
    partial class UcDefinicjaKwotPodstawa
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

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDefinicjaKwotPodstawa));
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
            this.pnlGlowny = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPodstawa = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtProcKwoty = new Infra.Formy.InfraTextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPrecyzja = new Infra.Formy.InfraTextBox();
            this.cmbGrupaPK = new Infra.Formy.InfraCombo();
            this.bdsGrupy = new System.Windows.Forms.BindingSource(this.components);
            this.txtKodDefinicji = new Infra.Formy.InfraTextBox();
            this.txtNazwaDefinicjiKwoty = new Infra.Formy.InfraTextBox();
            this.cmbTypFunkcji = new System.Windows.Forms.ComboBox();
            this.bdsTypFunkcji = new System.Windows.Forms.BindingSource(this.components);
            this.cmbRodzajFunkcji = new Infra.Formy.InfraCombo();
            this.bdsRodzajFunkcji = new System.Windows.Forms.BindingSource(this.components);
            this.cmbNazwaFunkcji = new Infra.Formy.InfraCombo();
            this.bdsFunkcje = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlWyborKont = new Infra.Formy.InfraExpanderPanel();
            this.cmbWyborKont = new Infra.Formy.InfraC1Combo();
            this.bdsWyborKontSymb = new System.Windows.Forms.BindingSource(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.dgDefWybKont = new Infra.Formy.InfraFlexGrid();
            this.bdsWybKont = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybKont = new Infra.NFK.ZarzadzanieRaportami.DSWybKont();
            this.pnlWyborDok = new Infra.Formy.InfraExpanderPanel();
            this.cmbWyborDok = new Infra.Formy.InfraC1Combo();
            this.bdsWyborDokSymb = new System.Windows.Forms.BindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.dgDefWybDok = new Infra.Formy.InfraFlexGrid();
            this.bdsWybDok = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybDok = new Infra.NFK.ZarzadzanieRaportami.DSWybDok();
            this.pnlWyborObEw = new Infra.Formy.InfraExpanderPanel();
            this.cmbWyborObEw = new Infra.Formy.InfraC1Combo();
            this.bdsWyborObEwSymb = new System.Windows.Forms.BindingSource(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.bdsWybObEw = new System.Windows.Forms.BindingSource(this.components);
            this.dsWybObEw = new Infra.NFK.ZarzadzanieRaportami.DSWyborObEw();
            this.pnlDodWarunki = new Infra.Formy.InfraExpanderPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlGlowny.SuspendLayout();
            this.pnlPodstawa.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcKwoty)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecyzja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrupy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKodDefinicji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaDefinicjiKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypFunkcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzajFunkcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFunkcje)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).BeginInit();
            this.pnlWyborKont.ZawartoscGora.SuspendLayout();
            this.pnlWyborKont.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborKont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborKont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDok)).BeginInit();
            this.pnlWyborDok.ZawartoscGora.SuspendLayout();
            this.pnlWyborDok.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborDok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).BeginInit();
            this.pnlWyborObEw.ZawartoscGora.SuspendLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.SuspendLayout();
            this.pnlWyborObEw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborObEwSymb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDodWarunki)).BeginInit();
            this.pnlDodWarunki.ZawartoscGora.SuspendLayout();
            this.pnlDodWarunki.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGlowny
            // 
            this.pnlGlowny.ColumnCount = 1;
            this.pnlGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlGlowny.Controls.Add(this.pnlPodstawa, 0, 0);
            this.pnlGlowny.Controls.Add(this.tableLayoutPanel5, 0, 2);
            this.pnlGlowny.Controls.Add(this.pnlDodWarunki, 0, 1);
            this.pnlGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnlGlowny.Name = "pnlGlowny";
            this.pnlGlowny.RowCount = 4;
            this.pnlGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlGlowny.Size = new System.Drawing.Size(983, 700);
            this.pnlGlowny.TabIndex = 0;
            this.pnlGlowny.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlGlowny_Layout);
            // 
            // pnlPodstawa
            // 
            this.pnlPodstawa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPodstawa.AutoSize = true;
            this.pnlPodstawa.ColumnCount = 4;
            this.pnlPodstawa.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlPodstawa.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawa.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlPodstawa.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlPodstawa.Controls.Add(this.label1, 0, 0);
            this.pnlPodstawa.Controls.Add(this.label2, 0, 1);
            this.pnlPodstawa.Controls.Add(this.label3, 0, 2);
            this.pnlPodstawa.Controls.Add(this.label4, 2, 0);
            this.pnlPodstawa.Controls.Add(this.label5, 2, 1);
            this.pnlPodstawa.Controls.Add(this.label6, 2, 2);
            this.pnlPodstawa.Controls.Add(this.label7, 2, 3);
            this.pnlPodstawa.Controls.Add(this.tableLayoutPanel2, 3, 3);
            this.pnlPodstawa.Controls.Add(this.cmbGrupaPK, 1, 0);
            this.pnlPodstawa.Controls.Add(this.txtKodDefinicji, 1, 1);
            this.pnlPodstawa.Controls.Add(this.txtNazwaDefinicjiKwoty, 1, 2);
            this.pnlPodstawa.Controls.Add(this.cmbTypFunkcji, 3, 0);
            this.pnlPodstawa.Controls.Add(this.cmbRodzajFunkcji, 3, 1);
            this.pnlPodstawa.Controls.Add(this.cmbNazwaFunkcji, 3, 2);
            this.pnlPodstawa.Location = new System.Drawing.Point(3, 3);
            this.pnlPodstawa.Name = "pnlPodstawa";
            this.pnlPodstawa.RowCount = 4;
            this.pnlPodstawa.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlPodstawa.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlPodstawa.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlPodstawa.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlPodstawa.Size = new System.Drawing.Size(977, 108);
            this.pnlPodstawa.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Grupa przeksięgowań:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Kod definicji kwoty:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Nazwa definicji kwoty:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(518, 7);
            this.label4.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Typ funkcji:";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(518, 34);
            this.label5.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Rodzaj funkcji:";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(518, 61);
            this.label6.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Nazwa funkcji:";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(518, 88);
            this.label7.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "% kwoty:";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(598, 81);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(379, 27);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(164, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Precyzja:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.txtProcKwoty, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 23, 0);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(158, 27);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // txtProcKwoty
            // 
            this.txtProcKwoty._AktualizujWartosc = false;
            this.txtProcKwoty._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtProcKwoty._NazwaPola = "Procent kwoty";
            this.txtProcKwoty._PoleWymagane = true;
            this.txtProcKwoty._PowiekszajPierwszaLitere = false;
            this.txtProcKwoty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProcKwoty.CustomFormat = "########0.000000";
            this.txtProcKwoty.DataType = typeof(decimal);
            this.txtProcKwoty.EditMask = null;
            this.txtProcKwoty.EmptyAsNull = true;
            this.txtProcKwoty.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtProcKwoty.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtProcKwoty.ErrorInfo.ShowErrorMessage = false;
            this.txtProcKwoty.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtProcKwoty.Location = new System.Drawing.Point(0, 3);
            this.txtProcKwoty.Name = "txtProcKwoty";
            this.txtProcKwoty.NullText = null;
            this.txtProcKwoty.Size = new System.Drawing.Size(135, 20);
            this.txtProcKwoty.TabIndex = 0;
            this.txtProcKwoty.Tag = null;
            this.txtProcKwoty.TextDetached = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.txtPrecyzja, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(220, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(159, 27);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // txtPrecyzja
            // 
            this.txtPrecyzja._AktualizujWartosc = false;
            this.txtPrecyzja._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtPrecyzja._NazwaPola = "Precyzja";
            this.txtPrecyzja._PoleWymagane = true;
            this.txtPrecyzja._PowiekszajPierwszaLitere = false;
            this.txtPrecyzja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrecyzja.DataType = typeof(int);
            this.txtPrecyzja.EditMask = null;
            this.txtPrecyzja.EmptyAsNull = true;
            this.txtPrecyzja.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtPrecyzja.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtPrecyzja.ErrorInfo.ShowErrorMessage = false;
            this.txtPrecyzja.FormatType = (C1.Win.C1Input.FormatTypeEnum)10;
            this.txtPrecyzja.Location = new System.Drawing.Point(0, 3);
            this.txtPrecyzja.Name = "txtPrecyzja";
            this.txtPrecyzja.NullText = null;
            this.txtPrecyzja.Size = new System.Drawing.Size(137, 20);
            this.txtPrecyzja.TabIndex = 0;
            this.txtPrecyzja.Tag = null;
            this.txtPrecyzja.TextDetached = false;
            // 
            // cmbGrupaPK
            // 
            this.cmbGrupaPK._NazwaPola = "Grupa przeksięgowań";
            this.cmbGrupaPK._PierwszaWartosc = -1;
            this.cmbGrupaPK._Wymagane = true;
            this.cmbGrupaPK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGrupaPK.BtnSzukajVisible = true;
            this.cmbGrupaPK.DataSource = this.bdsGrupy;
            this.cmbGrupaPK.DisplayMember = "Kod";
            this.cmbGrupaPK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupaPK.FormattingEnabled = true;
            this.cmbGrupaPK.Location = new System.Drawing.Point(122, 3);
            this.cmbGrupaPK.Margin = new System.Windows.Forms.Padding(3, 3, 22, 3);
            this.cmbGrupaPK.Name = "cmbGrupaPK";
            this.cmbGrupaPK.NullText = null;
            this.cmbGrupaPK.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbGrupaPK.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGrupaPK.Size = new System.Drawing.Size(354, 21);
            this.cmbGrupaPK.TabIndex = 1;
            this.cmbGrupaPK.ValueMember = "Kod";
            this.cmbGrupaPK.BtnSzukajClick += new System.EventHandler(this.cmbGrupaPK_BtnSzukajClick);
            this.cmbGrupaPK.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbGrupaPK_Format);
            // 
            // bdsGrupy
            // 
            this.bdsGrupy.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // txtKodDefinicji
            // 
            this.txtKodDefinicji._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKodDefinicji._NazwaPola = "Kod definicji kwoty";
            this.txtKodDefinicji._PoleWymagane = true;
            this.txtKodDefinicji._PowiekszajPierwszaLitere = false;
            this.txtKodDefinicji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKodDefinicji.EditMask = null;
            this.txtKodDefinicji.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKodDefinicji.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKodDefinicji.ErrorInfo.ShowErrorMessage = false;
            this.txtKodDefinicji.Location = new System.Drawing.Point(122, 30);
            this.txtKodDefinicji.Margin = new System.Windows.Forms.Padding(3, 0, 22, 0);
            this.txtKodDefinicji.MaxLength = 30;
            this.txtKodDefinicji.Name = "txtKodDefinicji";
            this.txtKodDefinicji.NullText = null;
            this.txtKodDefinicji.Size = new System.Drawing.Size(354, 20);
            this.txtKodDefinicji.TabIndex = 3;
            this.txtKodDefinicji.Tag = null;
            this.txtKodDefinicji.Value = "";
            this.txtKodDefinicji._CustomValidation += new Infra.Formy.ValidateControl(this.txtKodDefinicji__CustomValidation);
            // 
            // txtNazwaDefinicjiKwoty
            // 
            this.txtNazwaDefinicjiKwoty._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwaDefinicjiKwoty._NazwaPola = "Nazwa definicji kwoty";
            this.txtNazwaDefinicjiKwoty._PoleWymagane = true;
            this.txtNazwaDefinicjiKwoty._PowiekszajPierwszaLitere = false;
            this.txtNazwaDefinicjiKwoty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNazwaDefinicjiKwoty.EditMask = null;
            this.txtNazwaDefinicjiKwoty.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwaDefinicjiKwoty.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwaDefinicjiKwoty.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwaDefinicjiKwoty.Location = new System.Drawing.Point(122, 57);
            this.txtNazwaDefinicjiKwoty.Margin = new System.Windows.Forms.Padding(3, 0, 22, 0);
            this.txtNazwaDefinicjiKwoty.MaxLength = 30;
            this.txtNazwaDefinicjiKwoty.Name = "txtNazwaDefinicjiKwoty";
            this.txtNazwaDefinicjiKwoty.NullText = null;
            this.txtNazwaDefinicjiKwoty.Size = new System.Drawing.Size(354, 20);
            this.txtNazwaDefinicjiKwoty.TabIndex = 5;
            this.txtNazwaDefinicjiKwoty.Tag = null;
            this.txtNazwaDefinicjiKwoty.Value = "";
            // 
            // cmbTypFunkcji
            // 
            this.cmbTypFunkcji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTypFunkcji.DataSource = this.bdsTypFunkcji;
            this.cmbTypFunkcji.DisplayMember = "Opis";
            this.cmbTypFunkcji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypFunkcji.FormattingEnabled = true;
            this.cmbTypFunkcji.Location = new System.Drawing.Point(601, 3);
            this.cmbTypFunkcji.Margin = new System.Windows.Forms.Padding(3, 3, 22, 3);
            this.cmbTypFunkcji.Name = "cmbTypFunkcji";
            this.cmbTypFunkcji.Size = new System.Drawing.Size(354, 21);
            this.cmbTypFunkcji.TabIndex = 7;
            this.cmbTypFunkcji.ValueMember = "Kod";
            this.cmbTypFunkcji.SelectedIndexChanged += new System.EventHandler(this.cmbTypFunkcji_SelectedIndexChanged);
            // 
            // bdsTypFunkcji
            // 
            this.bdsTypFunkcji.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // cmbRodzajFunkcji
            // 
            this.cmbRodzajFunkcji._NazwaPola = "Rodzaj funkcji";
            this.cmbRodzajFunkcji._PierwszaWartosc = -1;
            this.cmbRodzajFunkcji._Wymagane = true;
            this.cmbRodzajFunkcji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRodzajFunkcji.DataSource = this.bdsRodzajFunkcji;
            this.cmbRodzajFunkcji.DisplayMember = "Opis";
            this.cmbRodzajFunkcji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajFunkcji.FormattingEnabled = true;
            this.cmbRodzajFunkcji.Location = new System.Drawing.Point(601, 30);
            this.cmbRodzajFunkcji.Margin = new System.Windows.Forms.Padding(3, 3, 22, 3);
            this.cmbRodzajFunkcji.Name = "cmbRodzajFunkcji";
            this.cmbRodzajFunkcji.NullText = null;
            this.cmbRodzajFunkcji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzajFunkcji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajFunkcji.Size = new System.Drawing.Size(354, 21);
            this.cmbRodzajFunkcji.TabIndex = 9;
            this.cmbRodzajFunkcji.ValueMember = "Kod";
            this.cmbRodzajFunkcji.SelectedIndexChanged += new System.EventHandler(this.cmbRodzajFunkcji_SelectedIndexChanged);
            // 
            // bdsRodzajFunkcji
            // 
            this.bdsRodzajFunkcji.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // cmbNazwaFunkcji
            // 
            this.cmbNazwaFunkcji._NazwaPola = "Nazwa funkcji";
            this.cmbNazwaFunkcji._PierwszaWartosc = -1;
            this.cmbNazwaFunkcji._Wymagane = true;
            this.cmbNazwaFunkcji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNazwaFunkcji.DataSource = this.bdsFunkcje;
            this.cmbNazwaFunkcji.DisplayMember = "Opis";
            this.cmbNazwaFunkcji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNazwaFunkcji.FormattingEnabled = true;
            this.cmbNazwaFunkcji.Location = new System.Drawing.Point(601, 57);
            this.cmbNazwaFunkcji.Margin = new System.Windows.Forms.Padding(3, 3, 22, 3);
            this.cmbNazwaFunkcji.Name = "cmbNazwaFunkcji";
            this.cmbNazwaFunkcji.NullText = null;
            this.cmbNazwaFunkcji.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbNazwaFunkcji.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbNazwaFunkcji.Size = new System.Drawing.Size(354, 21);
            this.cmbNazwaFunkcji.TabIndex = 11;
            this.cmbNazwaFunkcji.ValueMember = "Kod";
            this.cmbNazwaFunkcji.SelectedIndexChanged += new System.EventHandler(this.cmbNazwaFunkcji_SelectedIndexChanged);
            // 
            // bdsFunkcje
            // 
            this.bdsFunkcje.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.pnlWyborKont, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.pnlWyborDok, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.pnlWyborObEw, 0, 1);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 303);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(977, 372);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // pnlWyborKont
            // 
            this.pnlWyborKont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborKont.Location = new System.Drawing.Point(3, 3);
            this.pnlWyborKont.Name = "pnlWyborKont";
            this.pnlWyborKont.Size = new System.Drawing.Size(482, 180);
            this.pnlWyborKont.TabIndex = 0;
            // 
            // pnlWyborKont.ZawartoscGora
            // 
            this.pnlWyborKont.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborKont.ZawartoscGora.Controls.Add(this.cmbWyborKont);
            this.pnlWyborKont.ZawartoscGora.Controls.Add(this.label10);
            this.pnlWyborKont.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborKont.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborKont.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborKont.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborKont.ZawartoscGora.Size = new System.Drawing.Size(452, 30);
            this.pnlWyborKont.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborKont.ZawartoscRozwinieta
            // 
            this.pnlWyborKont.ZawartoscRozwinieta.Controls.Add(this.dgDefWybKont);
            this.pnlWyborKont.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborKont.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborKont.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborKont.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborKont.ZawartoscRozwinieta.Size = new System.Drawing.Size(482, 150);
            this.pnlWyborKont.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // cmbWyborKont
            // 
            this.cmbWyborKont._NazwaPola = "Wybór kont";
            this.cmbWyborKont._PierwszaWartosc = -1;
            this.cmbWyborKont._Wymagane = false;
            this.cmbWyborKont.AddItemSeparator = ';';
            this.cmbWyborKont.BtnSzukajVisible = true;
            this.cmbWyborKont.Caption = "";
            this.cmbWyborKont.CaptionHeight = 17;
            this.cmbWyborKont.CaptionStyle = style1;
            this.cmbWyborKont.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWyborKont.ColumnCaptionHeight = 17;
            this.cmbWyborKont.ColumnFooterHeight = 17;
            this.cmbWyborKont.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWyborKont.ContentHeight = 15;
            this.cmbWyborKont.DataSource = this.bdsWyborKontSymb;
            this.cmbWyborKont.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWyborKont.DisplayMember = "Kod";
            this.cmbWyborKont.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWyborKont.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWyborKont.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborKont.EditorHeight = 15;
            this.cmbWyborKont.EvenRowStyle = style2;
            this.cmbWyborKont.ExtendRightColumn = true;
            this.cmbWyborKont.FooterStyle = style3;
            this.cmbWyborKont.HeadingStyle = style4;
            this.cmbWyborKont.HighLightRowStyle = style5;
            this.cmbWyborKont.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborKont.Images"))));
            this.cmbWyborKont.ItemHeight = 15;
            this.cmbWyborKont.KolumnaOpisu = null;
            this.cmbWyborKont.KontrolkaOpisu = null;
            this.cmbWyborKont.Location = new System.Drawing.Point(191, 4);
            this.cmbWyborKont.MatchEntryTimeout = ((long)(2000));
            this.cmbWyborKont.MaxDropDownItems = ((short)(20));
            this.cmbWyborKont.MaxLength = 32767;
            this.cmbWyborKont.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWyborKont.Name = "cmbWyborKont";
            this.cmbWyborKont.NullText = null;
            this.cmbWyborKont.OddRowStyle = style6;
            this.cmbWyborKont.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWyborKont.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborKont.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWyborKont.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWyborKont.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWyborKont.SelectedStyle = style7;
            this.cmbWyborKont.Size = new System.Drawing.Size(240, 21);
            this.cmbWyborKont.Style = style8;
            this.cmbWyborKont.TabIndex = 1;
            this.cmbWyborKont.ValueMember = "Kod";
            this.cmbWyborKont.BtnSzukajClick += new System.EventHandler(this.cmbWyborKont_BtnSzukajClick);
            this.cmbWyborKont.SelectedValueChanged += new System.EventHandler(this.cmbWyborKont_SelectedValueChanged);
            this.cmbWyborKont.PropBag = resources.GetString("cmbWyborKont.PropBag");
            // 
            // bdsWyborKontSymb
            // 
            this.bdsWyborKontSymb.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Wybór kont:";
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
            this.dgDefWybKont.Size = new System.Drawing.Size(482, 150);
            this.dgDefWybKont.StyleInfo = resources.GetString("dgDefWybKont.StyleInfo");
            this.dgDefWybKont.TabIndex = 1;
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
            // pnlWyborDok
            // 
            this.pnlWyborDok.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborDok.Location = new System.Drawing.Point(491, 3);
            this.pnlWyborDok.Name = "pnlWyborDok";
            this.pnlWyborDok.Size = new System.Drawing.Size(483, 180);
            this.pnlWyborDok.TabIndex = 1;
            // 
            // pnlWyborDok.ZawartoscGora
            // 
            this.pnlWyborDok.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborDok.ZawartoscGora.Controls.Add(this.cmbWyborDok);
            this.pnlWyborDok.ZawartoscGora.Controls.Add(this.label11);
            this.pnlWyborDok.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDok.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborDok.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDok.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborDok.ZawartoscGora.Size = new System.Drawing.Size(453, 30);
            this.pnlWyborDok.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborDok.ZawartoscRozwinieta
            // 
            this.pnlWyborDok.ZawartoscRozwinieta.Controls.Add(this.dgDefWybDok);
            this.pnlWyborDok.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborDok.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborDok.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborDok.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborDok.ZawartoscRozwinieta.Size = new System.Drawing.Size(483, 150);
            this.pnlWyborDok.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // cmbWyborDok
            // 
            this.cmbWyborDok._NazwaPola = "Wybór dokumentów";
            this.cmbWyborDok._PierwszaWartosc = -1;
            this.cmbWyborDok._Wymagane = false;
            this.cmbWyborDok.AddItemSeparator = ';';
            this.cmbWyborDok.BtnSzukajVisible = true;
            this.cmbWyborDok.Caption = "";
            this.cmbWyborDok.CaptionHeight = 17;
            this.cmbWyborDok.CaptionStyle = style9;
            this.cmbWyborDok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWyborDok.ColumnCaptionHeight = 17;
            this.cmbWyborDok.ColumnFooterHeight = 17;
            this.cmbWyborDok.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWyborDok.ContentHeight = 15;
            this.cmbWyborDok.DataSource = this.bdsWyborDokSymb;
            this.cmbWyborDok.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWyborDok.DisplayMember = "Kod";
            this.cmbWyborDok.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWyborDok.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWyborDok.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborDok.EditorHeight = 15;
            this.cmbWyborDok.EvenRowStyle = style10;
            this.cmbWyborDok.ExtendRightColumn = true;
            this.cmbWyborDok.FooterStyle = style11;
            this.cmbWyborDok.HeadingStyle = style12;
            this.cmbWyborDok.HighLightRowStyle = style13;
            this.cmbWyborDok.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborDok.Images"))));
            this.cmbWyborDok.ItemHeight = 15;
            this.cmbWyborDok.KolumnaOpisu = null;
            this.cmbWyborDok.KontrolkaOpisu = null;
            this.cmbWyborDok.Location = new System.Drawing.Point(186, 4);
            this.cmbWyborDok.MatchEntryTimeout = ((long)(2000));
            this.cmbWyborDok.MaxDropDownItems = ((short)(20));
            this.cmbWyborDok.MaxLength = 32767;
            this.cmbWyborDok.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWyborDok.Name = "cmbWyborDok";
            this.cmbWyborDok.NullText = null;
            this.cmbWyborDok.OddRowStyle = style14;
            this.cmbWyborDok.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWyborDok.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborDok.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWyborDok.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWyborDok.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWyborDok.SelectedStyle = style15;
            this.cmbWyborDok.Size = new System.Drawing.Size(240, 21);
            this.cmbWyborDok.Style = style16;
            this.cmbWyborDok.TabIndex = 2;
            this.cmbWyborDok.ValueMember = "Kod";
            this.cmbWyborDok.BtnSzukajClick += new System.EventHandler(this.cmbWyborDok_BtnSzukajClick);
            this.cmbWyborDok.SelectedValueChanged += new System.EventHandler(this.cmbWyborDok_SelectedValueChanged);
            this.cmbWyborDok.PropBag = resources.GetString("cmbWyborDok.PropBag");
            // 
            // bdsWyborDokSymb
            // 
            this.bdsWyborDokSymb.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Wybór dokumentów:";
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
            this.dgDefWybDok.Size = new System.Drawing.Size(483, 150);
            this.dgDefWybDok.StyleInfo = resources.GetString("dgDefWybDok.StyleInfo");
            this.dgDefWybDok.TabIndex = 1;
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
            // pnlWyborObEw
            // 
            this.pnlWyborObEw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWyborObEw.Location = new System.Drawing.Point(3, 189);
            this.pnlWyborObEw.Name = "pnlWyborObEw";
            this.pnlWyborObEw.Size = new System.Drawing.Size(482, 180);
            this.pnlWyborObEw.TabIndex = 2;
            // 
            // pnlWyborObEw.ZawartoscGora
            // 
            this.pnlWyborObEw.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.cmbWyborObEw);
            this.pnlWyborObEw.ZawartoscGora.Controls.Add(this.label12);
            this.pnlWyborObEw.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlWyborObEw.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlWyborObEw.ZawartoscGora.Size = new System.Drawing.Size(452, 30);
            this.pnlWyborObEw.ZawartoscGora.TabIndex = 0;
            // 
            // pnlWyborObEw.ZawartoscRozwinieta
            // 
            this.pnlWyborObEw.ZawartoscRozwinieta.Controls.Add(this.infraFlexGrid1);
            this.pnlWyborObEw.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWyborObEw.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlWyborObEw.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWyborObEw.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlWyborObEw.ZawartoscRozwinieta.Size = new System.Drawing.Size(482, 150);
            this.pnlWyborObEw.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // cmbWyborObEw
            // 
            this.cmbWyborObEw._NazwaPola = "Wybór obiektów ewidencyjnych";
            this.cmbWyborObEw._PierwszaWartosc = -1;
            this.cmbWyborObEw._Wymagane = false;
            this.cmbWyborObEw.AddItemSeparator = ';';
            this.cmbWyborObEw.BtnSzukajVisible = true;
            this.cmbWyborObEw.Caption = "";
            this.cmbWyborObEw.CaptionHeight = 17;
            this.cmbWyborObEw.CaptionStyle = style17;
            this.cmbWyborObEw.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbWyborObEw.ColumnCaptionHeight = 17;
            this.cmbWyborObEw.ColumnFooterHeight = 17;
            this.cmbWyborObEw.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbWyborObEw.ContentHeight = 15;
            this.cmbWyborObEw.DataSource = this.bdsWyborObEwSymb;
            this.cmbWyborObEw.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbWyborObEw.DisplayMember = "Kod";
            this.cmbWyborObEw.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbWyborObEw.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbWyborObEw.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborObEw.EditorHeight = 15;
            this.cmbWyborObEw.EvenRowStyle = style18;
            this.cmbWyborObEw.ExtendRightColumn = true;
            this.cmbWyborObEw.FooterStyle = style19;
            this.cmbWyborObEw.HeadingStyle = style20;
            this.cmbWyborObEw.HighLightRowStyle = style21;
            this.cmbWyborObEw.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbWyborObEw.Images"))));
            this.cmbWyborObEw.ItemHeight = 15;
            this.cmbWyborObEw.KolumnaOpisu = null;
            this.cmbWyborObEw.KontrolkaOpisu = null;
            this.cmbWyborObEw.Location = new System.Drawing.Point(191, 5);
            this.cmbWyborObEw.MatchEntryTimeout = ((long)(2000));
            this.cmbWyborObEw.MaxDropDownItems = ((short)(20));
            this.cmbWyborObEw.MaxLength = 32767;
            this.cmbWyborObEw.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbWyborObEw.Name = "cmbWyborObEw";
            this.cmbWyborObEw.NullText = null;
            this.cmbWyborObEw.OddRowStyle = style22;
            this.cmbWyborObEw.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbWyborObEw.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWyborObEw.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbWyborObEw.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbWyborObEw.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbWyborObEw.SelectedStyle = style23;
            this.cmbWyborObEw.Size = new System.Drawing.Size(240, 21);
            this.cmbWyborObEw.Style = style24;
            this.cmbWyborObEw.TabIndex = 2;
            this.cmbWyborObEw.ValueMember = "Kod";
            this.cmbWyborObEw.BtnSzukajClick += new System.EventHandler(this.cmbWyborObEw_BtnSzukajClick);
            this.cmbWyborObEw.SelectedValueChanged += new System.EventHandler(this.cmbWyborObEw_SelectedValueChanged);
            this.cmbWyborObEw.PropBag = resources.GetString("cmbWyborObEw.PropBag");
            // 
            // bdsWyborObEwSymb
            // 
            this.bdsWyborObEwSymb.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Wybór obiektów ewidencyjnych:";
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
            this.infraFlexGrid1.Size = new System.Drawing.Size(482, 150);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 1;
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
            // pnlDodWarunki
            // 
            this.pnlDodWarunki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodWarunki.Location = new System.Drawing.Point(3, 117);
            this.pnlDodWarunki.Name = "pnlDodWarunki";
            this.pnlDodWarunki.Size = new System.Drawing.Size(977, 180);
            this.pnlDodWarunki.TabIndex = 0;
            // 
            // pnlDodWarunki.ZawartoscGora
            // 
            this.pnlDodWarunki.ZawartoscGora.BackColor = System.Drawing.Color.Transparent;
            this.pnlDodWarunki.ZawartoscGora.Controls.Add(this.tableLayoutPanel6);
            this.pnlDodWarunki.ZawartoscGora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDodWarunki.ZawartoscGora.Location = new System.Drawing.Point(0, 0);
            this.pnlDodWarunki.ZawartoscGora.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodWarunki.ZawartoscGora.Name = "ZawartoscGora";
            this.pnlDodWarunki.ZawartoscGora.Size = new System.Drawing.Size(947, 30);
            this.pnlDodWarunki.ZawartoscGora.TabIndex = 0;
            // 
            // pnlDodWarunki.ZawartoscRozwinieta
            // 
            this.pnlDodWarunki.ZawartoscRozwinieta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDodWarunki.ZawartoscRozwinieta.Location = new System.Drawing.Point(0, 30);
            this.pnlDodWarunki.ZawartoscRozwinieta.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodWarunki.ZawartoscRozwinieta.Name = "ZawartoscRozwinieta";
            this.pnlDodWarunki.ZawartoscRozwinieta.Padding = new System.Windows.Forms.Padding(3);
            this.pnlDodWarunki.ZawartoscRozwinieta.Size = new System.Drawing.Size(977, 150);
            this.pnlDodWarunki.ZawartoscRozwinieta.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(947, 30);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(422, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(102, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Dodatkowe warunki";
            // 
            // UcDefinicjaKwotPodstawa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlGlowny);
            this.Name = "UcDefinicjaKwotPodstawa";
            this.Size = new System.Drawing.Size(983, 700);
            this.pnlGlowny.ResumeLayout(false);
            this.pnlGlowny.PerformLayout();
            this.pnlPodstawa.ResumeLayout(false);
            this.pnlPodstawa.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtProcKwoty)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecyzja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrupy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKodDefinicji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwaDefinicjiKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsTypFunkcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzajFunkcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsFunkcje)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.pnlWyborKont.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborKont.ZawartoscGora.PerformLayout();
            this.pnlWyborKont.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborKont)).EndInit();
            this.pnlWyborKont.ResumeLayout(false);
            this.pnlWyborKont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborKont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborKontSymb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybKont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybKont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybKont)).EndInit();
            this.pnlWyborDok.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborDok.ZawartoscGora.PerformLayout();
            this.pnlWyborDok.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborDok)).EndInit();
            this.pnlWyborDok.ResumeLayout(false);
            this.pnlWyborDok.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborDokSymb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDefWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybDok)).EndInit();
            this.pnlWyborObEw.ZawartoscGora.ResumeLayout(false);
            this.pnlWyborObEw.ZawartoscGora.PerformLayout();
            this.pnlWyborObEw.ZawartoscRozwinieta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWyborObEw)).EndInit();
            this.pnlWyborObEw.ResumeLayout(false);
            this.pnlWyborObEw.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWyborObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWyborObEwSymb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWybObEw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWybObEw)).EndInit();
            this.pnlDodWarunki.ZawartoscGora.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDodWarunki)).EndInit();
            this.pnlDodWarunki.ResumeLayout(false);
            this.pnlDodWarunki.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlGlowny;
        private System.Windows.Forms.TableLayoutPanel pnlPodstawa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.InfraCombo cmbGrupaPK;
        private Infra.Formy.InfraTextBox txtKodDefinicji;
        private Infra.Formy.InfraTextBox txtNazwaDefinicjiKwoty;
        private System.Windows.Forms.ComboBox cmbTypFunkcji;
        private Infra.Formy.InfraCombo cmbRodzajFunkcji;
        private Infra.Formy.InfraCombo cmbNazwaFunkcji;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Infra.Formy.InfraTextBox txtProcKwoty;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Infra.Formy.InfraTextBox txtPrecyzja;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Infra.Formy.InfraExpanderPanel pnlWyborKont;
        private Infra.Formy.InfraExpanderPanel pnlWyborDok;
        private Infra.Formy.InfraExpanderPanel pnlWyborObEw;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.BindingSource bdsGrupy;
        private System.Windows.Forms.BindingSource bdsTypFunkcji;
        private System.Windows.Forms.BindingSource bdsRodzajFunkcji;
        private System.Windows.Forms.BindingSource bdsFunkcje;
        private Infra.Formy.InfraExpanderPanel pnlDodWarunki;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.BindingSource bdsWybKont;
        private Infra.NFK.ZarzadzanieRaportami.DSWybKont dsWybKont;
        private System.Windows.Forms.BindingSource bdsWyborKontSymb;
        private Infra.NFK.ZarzadzanieRaportami.DSWybDok dsWybDok;
        private System.Windows.Forms.BindingSource bdsWybDok;
        private System.Windows.Forms.BindingSource bdsWyborDokSymb;
        private Infra.Formy.InfraC1Combo cmbWyborKont;
        private Infra.Formy.InfraC1Combo cmbWyborDok;
        private System.Windows.Forms.BindingSource bdsWyborObEwSymb;
        private System.Windows.Forms.BindingSource bdsWybObEw;
        private Infra.NFK.ZarzadzanieRaportami.DSWyborObEw dsWybObEw;
        private Infra.Formy.InfraC1Combo cmbWyborObEw;
        private Infra.Formy.InfraFlexGrid dgDefWybKont;
        private Infra.Formy.InfraFlexGrid dgDefWybDok;
        private Infra.Formy.InfraFlexGrid infraFlexGrid1;
    }
}
