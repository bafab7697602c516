namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    partial class UcPozycjeZakupWaluta
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dsZakupWaluta = new DSZakupWaluta();
            this.dsMoment = new DSOknoDokumentu();
            this.dsGridPozVat = new DSGridPozVat();
            this.dsfkWskVatOpod = new Infra.NFK.DSFKWskVatOpod();
            this.bdsGrid = new System.Windows.Forms.BindingSource(this.components);
            this.bdsXTabVat = new System.Windows.Forms.BindingSource(this.components);
            this.bdsMoment = new System.Windows.Forms.BindingSource(this.components);
            this.bdsKlasyfPoz = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWykazWalut = new System.Windows.Forms.BindingSource(this.components);
            this.bdsFKWskVatOpod = new System.Windows.Forms.BindingSource(this.components);
            this.bdsPozEwVat = new System.Windows.Forms.BindingSource(this.components);
            this.walGrid = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.dgPozycje = new Infra.Formy.InfraFlexGrid();
            this.cmbXTabVat = new Infra.Formy.InfraC1Combo();
            this.cmbMoment = new Infra.Formy.InfraC1Combo();
            this.cmbSyKlasyfPoz = new Infra.Formy.InfraC1Combo();
            this.cmbPozEwVat = new Infra.Formy.InfraC1Combo();
            this.cmbFKWskVatOpod = new Infra.Formy.InfraC1Combo();
            this.cmbSymbolWaluty = new Infra.Formy.InfraC1Combo();
            this.numNetto = new Infra.Formy.InfraTextBox();
            this.numVat = new Infra.Formy.InfraTextBox();
            this.numBrutto = new Infra.Formy.InfraTextBox();
            this.numKurs = new Infra.Formy.InfraTextBox();
            this.numRokVat = new System.Windows.Forms.NumericUpDown();
            this.numMcVat = new System.Windows.Forms.NumericUpDown();
            this.dtpRokMcVat = new Infra.Formy.InfraDateEdit();
            this.hlpRokMcVat = new Infra.Formy.FlexGridEditorHelper();
            this.hlpAnalityka = new Infra.Formy.FlexGridEditorHelper();
            this.pskAnalityka = new Infra.Formy.ProstySlownikKontrolka();
            this.pnlSumy = new System.Windows.Forms.Panel();
            this.pnlSumyWal = new System.Windows.Forms.Panel();
            this.pnlSumy2 = new System.Windows.Forms.Panel();
            this.lblOpisSuma = new System.Windows.Forms.Label();
            this.lblOpisSumaWal = new System.Windows.Forms.Label();
            this.lblOpisSumaWal2 = new System.Windows.Forms.Label();
            this.txtRazemNetto = new System.Windows.Forms.TextBox();
            this.txtRazemVAT = new System.Windows.Forms.TextBox();
            this.txtRazemBrutto = new System.Windows.Forms.TextBox();
            this.txtRazemNettoWal = new System.Windows.Forms.TextBox();
            this.txtRazemVATWal = new System.Windows.Forms.TextBox();
            this.txtRazemBruttoWal = new System.Windows.Forms.TextBox();
            this.txtRazemNettoWal2 = new System.Windows.Forms.TextBox();
            this.txtRazemVATWal2 = new System.Windows.Forms.TextBox();
            this.txtRazemBruttoWal2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).BeginInit();
            this.SuspendLayout();
            // 
            // bdsGrid
            // 
            this.bdsGrid.DataMember = "FKDokPoz";
            this.bdsGrid.DataSource = this.dsZakupWaluta;
            // 
            // bdsXTabVat
            // 
            this.bdsXTabVat.DataMember = "XTabVat";
            this.bdsXTabVat.DataSource = this.dsZakupWaluta;
            // 
            // bdsMoment
            // 
            this.bdsMoment.DataMember = "FKFunKwVat";
            this.bdsMoment.DataSource = this.dsMoment;
            // 
            // bdsKlasyfPoz
            // 
            this.bdsKlasyfPoz.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsKlasyfPoz.DataSource = this.dsZakupWaluta;
            // 
            // bdsWykazWalut
            // 
            this.bdsWykazWalut.DataMember = "XWykazWalut";
            this.bdsWykazWalut.DataSource = this.dsZakupWaluta;
            // 
            // bdsFKWskVatOpod
            // 
            this.bdsFKWskVatOpod.DataMember = "FKWskVatOpod";
            this.bdsFKWskVatOpod.DataSource = this.dsfkWskVatOpod;
            // 
            // bdsPozEwVat
            // 
            this.bdsPozEwVat.DataMember = "FKPozEwidencjiVat";
            this.bdsPozEwVat.DataSource = this.dsGridPozVat;
            // 
            // walGrid
            // 
            this.walGrid._Kontrolka = this.dgPozycje;
            this.walGrid._NazwaKontrolki = "Pozycje";
            this.walGrid._WymaganeValidation += new Infra.Formy.ValidateControl(this.walGrid__WymaganeValidation);
            this.walGrid._CustomValidation += new Infra.Formy.ValidateControl(this.walGrid__CustomValidation);
            // 
            // dgPozycje
            // 
            this.dgPozycje.AllowAddNew = true;
            this.dgPozycje.AllowDelete = true;
            this.dgPozycje.AllowEditing = true;
            this.dgPozycje.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgPozycje.DataSource = this.bdsGrid;
            this.dgPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPozycje.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgPozycje.Name = "dgPozycje";
            this.dgPozycje.Rows.Fixed = 1;
            this.dgPozycje.TabIndex = 0;
            this.dgPozycje.TestujMozliwoscEdycjiDlaTabulacji += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgPozycje_TestujMozliwoscEdycjiDlaTabulacji);
            this.dgPozycje.RowColChange += new System.EventHandler(this.dgPozycje_RowColChange);
            this.dgPozycje.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_StartEdit);
            this.dgPozycje.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_SetupEditor);
            this.dgPozycje.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterEdit);
            this.dgPozycje.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_GetUnboundValue);
            this.dgPozycje.SetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_SetUnboundValue);
            this.dgPozycje.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgPozycje_OwnerDrawCell);
            this.dgPozycje.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterAddRow);
            this.dgPozycje.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterDeleteRow);
            this.dgPozycje.Click += new System.EventHandler(this.dgPozycje_Click);
            // kolumna wyliczana: rok i miesiąc VAT pozycji (RokVat, MiesiacVat)
            C1.Win.C1FlexGrid.Column kolRokMcVat = this.dgPozycje.Cols.Add();
            kolRokMcVat.Name = "UnbRokMcVat";
            kolRokMcVat.Caption = "Rok/mc VAT";
            kolRokMcVat.DataType = typeof(string);
            // 
            // cmbXTabVat
            // 
            this.cmbXTabVat.BtnSzukajVisible = true;
            this.cmbXTabVat.DataSource = this.bdsXTabVat;
            this.cmbXTabVat.DisplayMember = "PozVat";
            this.cmbXTabVat.ValueMember = "PozVat";
            this.cmbXTabVat.Name = "cmbXTabVat";
            this.cmbXTabVat.Visible = false;
            this.cmbXTabVat.BtnSzukajClick += new System.EventHandler(this.cmbXTabVat_BtnSzukajClick);
            // 
            // cmbMoment
            // 
            this.cmbMoment.BtnSzukajVisible = true;
            this.cmbMoment.DataSource = this.bdsMoment;
            this.cmbMoment.DisplayMember = "SyFunKwVat";
            this.cmbMoment.ValueMember = "SyFunKwVat";
            this.cmbMoment.Name = "cmbMoment";
            this.cmbMoment.Visible = false;
            this.cmbMoment.BtnSzukajClick += new System.EventHandler(this.cmbMoment_BtnSzukajClick);
            // 
            // cmbSyKlasyfPoz
            // 
            this.cmbSyKlasyfPoz.BtnSzukajVisible = true;
            this.cmbSyKlasyfPoz.DataSource = this.bdsKlasyfPoz;
            this.cmbSyKlasyfPoz.DisplayMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.ValueMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.Name = "cmbSyKlasyfPoz";
            this.cmbSyKlasyfPoz.Visible = false;
            this.cmbSyKlasyfPoz.BtnSzukajClick += new System.EventHandler(this.cmbSyKlasyfPoz_BtnSzukajClick);
            // 
            // cmbPozEwVat
            // 
            this.cmbPozEwVat.BtnSzukajVisible = true;
            this.cmbPozEwVat.DataSource = this.bdsPozEwVat;
            this.cmbPozEwVat.DisplayMember = "PozEwVat";
            this.cmbPozEwVat.ValueMember = "PozEwVat";
            this.cmbPozEwVat.Name = "cmbPozEwVat";
            this.cmbPozEwVat.Visible = false;
            this.cmbPozEwVat.BtnSzukajClick += new System.EventHandler(this.cmbPozEwVat_BtnSzukajClick);
            // 
            // cmbFKWskVatOpod
            // 
            this.cmbFKWskVatOpod.BtnSzukajVisible = true;
            this.cmbFKWskVatOpod.DataSource = this.bdsFKWskVatOpod;
            this.cmbFKWskVatOpod.DisplayMember = "ProcentR";
            this.cmbFKWskVatOpod.ValueMember = "ProcentR";
            this.cmbFKWskVatOpod.Name = "cmbFKWskVatOpod";
            this.cmbFKWskVatOpod.Visible = false;
            this.cmbFKWskVatOpod.BtnSzukajClick += new System.EventHandler(this.cmbFKWskVatOpod_BtnSzukajClick);
            // 
            // cmbSymbolWaluty
            // 
            this.cmbSymbolWaluty.BtnSzukajVisible = true;
            this.cmbSymbolWaluty.DataSource = this.bdsWykazWalut;
            this.cmbSymbolWaluty.DisplayMember = "SyWaluty";
            this.cmbSymbolWaluty.ValueMember = "SyWaluty";
            this.cmbSymbolWaluty.Name = "cmbSymbolWaluty";
            this.cmbSymbolWaluty.Visible = false;
            this.cmbSymbolWaluty.BtnSzukajClick += new System.EventHandler(this.cmbSymbolWaluty_BtnSzukajClick);
            this.numNetto.Name = "numNetto";
            this.numNetto.Visible = false;
            this.numVat.Name = "numVat";
            this.numVat.Visible = false;
            this.numBrutto.Name = "numBrutto";
            this.numBrutto.Visible = false;
            this.numKurs.Name = "numKurs";
            this.numKurs.Visible = false;
            this.numRokVat.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.numRokVat.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.numRokVat.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numRokVat.Name = "numRokVat";
            this.numRokVat.Visible = false;
            this.numMcVat.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numMcVat.Name = "numMcVat";
            this.numMcVat.Visible = false;
            this.dtpRokMcVat.Name = "dtpRokMcVat";
            this.dtpRokMcVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hlpRokMcVat.Controls.Add(this.dtpRokMcVat);
            this.hlpRokMcVat.Name = "hlpRokMcVat";
            this.hlpRokMcVat.Visible = false;
            this.pskAnalityka.Name = "pskAnalityka";
            this.pskAnalityka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pskAnalityka.OnSzukajClick += new Infra.Formy.Szukaj(this.pskAnalityka_OnSzukajClick);
            this.hlpAnalityka.Controls.Add(this.pskAnalityka);
            this.hlpAnalityka.Name = "hlpAnalityka";
            this.hlpAnalityka.Visible = false;
            // 
            // pnlSumy: sumy netto, VAT, brutto
            // 
            this.pnlSumy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSumy.Height = 24;
            this.pnlSumy.Name = "pnlSumy";
            this.lblOpisSuma.Text = "Razem:";
            this.lblOpisSuma.SetBounds(4, 4, 60, 16);
            this.pnlSumy.Controls.Add(this.lblOpisSuma);
            this.txtRazemNetto.ReadOnly = true;
            this.txtRazemNetto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemNetto.SetBounds(70, 2, 110, 20);
            this.pnlSumy.Controls.Add(this.txtRazemNetto);
            this.txtRazemNetto.Name = "txtRazemNetto";
            this.txtRazemVAT.ReadOnly = true;
            this.txtRazemVAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemVAT.SetBounds(185, 2, 110, 20);
            this.pnlSumy.Controls.Add(this.txtRazemVAT);
            this.txtRazemVAT.Name = "txtRazemVAT";
            this.txtRazemBrutto.ReadOnly = true;
            this.txtRazemBrutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemBrutto.SetBounds(300, 2, 110, 20);
            this.pnlSumy.Controls.Add(this.txtRazemBrutto);
            this.txtRazemBrutto.Name = "txtRazemBrutto";
            // 
            // pnlSumyWal: sumy netto, VAT, brutto
            // 
            this.pnlSumyWal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSumyWal.Height = 24;
            this.pnlSumyWal.Name = "pnlSumyWal";
            this.lblOpisSumaWal.Text = "WAL:";
            this.lblOpisSumaWal.SetBounds(4, 4, 60, 16);
            this.pnlSumyWal.Controls.Add(this.lblOpisSumaWal);
            this.txtRazemNettoWal.ReadOnly = true;
            this.txtRazemNettoWal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemNettoWal.SetBounds(70, 2, 110, 20);
            this.pnlSumyWal.Controls.Add(this.txtRazemNettoWal);
            this.txtRazemNettoWal.Name = "txtRazemNettoWal";
            this.txtRazemVATWal.ReadOnly = true;
            this.txtRazemVATWal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemVATWal.SetBounds(185, 2, 110, 20);
            this.pnlSumyWal.Controls.Add(this.txtRazemVATWal);
            this.txtRazemVATWal.Name = "txtRazemVATWal";
            this.txtRazemBruttoWal.ReadOnly = true;
            this.txtRazemBruttoWal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemBruttoWal.SetBounds(300, 2, 110, 20);
            this.pnlSumyWal.Controls.Add(this.txtRazemBruttoWal);
            this.txtRazemBruttoWal.Name = "txtRazemBruttoWal";
            // 
            // pnlSumy2: sumy netto, VAT, brutto
            // 
            this.pnlSumy2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSumy2.Height = 24;
            this.pnlSumy2.Name = "pnlSumy2";
            this.lblOpisSumaWal2.Text = "PLN:";
            this.lblOpisSumaWal2.SetBounds(4, 4, 60, 16);
            this.pnlSumy2.Controls.Add(this.lblOpisSumaWal2);
            this.txtRazemNettoWal2.ReadOnly = true;
            this.txtRazemNettoWal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemNettoWal2.SetBounds(70, 2, 110, 20);
            this.pnlSumy2.Controls.Add(this.txtRazemNettoWal2);
            this.txtRazemNettoWal2.Name = "txtRazemNettoWal2";
            this.txtRazemVATWal2.ReadOnly = true;
            this.txtRazemVATWal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemVATWal2.SetBounds(185, 2, 110, 20);
            this.pnlSumy2.Controls.Add(this.txtRazemVATWal2);
            this.txtRazemVATWal2.Name = "txtRazemVATWal2";
            this.txtRazemBruttoWal2.ReadOnly = true;
            this.txtRazemBruttoWal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRazemBruttoWal2.SetBounds(300, 2, 110, 20);
            this.pnlSumy2.Controls.Add(this.txtRazemBruttoWal2);
            this.txtRazemBruttoWal2.Name = "txtRazemBruttoWal2";
            // 
            // UcPozycjeZakupWaluta
            // 
            this.Controls.Add(this.dgPozycje);
            this.Controls.Add(this.hlpAnalityka);
            this.Controls.Add(this.hlpRokMcVat);
            this.Controls.Add(this.numRokVat);
            this.Controls.Add(this.numMcVat);
            this.Controls.Add(this.cmbXTabVat);
            this.Controls.Add(this.cmbMoment);
            this.Controls.Add(this.cmbSyKlasyfPoz);
            this.Controls.Add(this.cmbPozEwVat);
            this.Controls.Add(this.cmbFKWskVatOpod);
            this.Controls.Add(this.cmbSymbolWaluty);
            this.Controls.Add(this.numNetto);
            this.Controls.Add(this.numVat);
            this.Controls.Add(this.numBrutto);
            this.Controls.Add(this.numKurs);
            this.Controls.Add(this.pnlSumy2);
            this.Controls.Add(this.pnlSumyWal);
            this.Controls.Add(this.pnlSumy);
            this.Name = "UcPozycjeZakupWaluta";
            this.Size = new System.Drawing.Size(900, 300);
            this.Enter += new System.EventHandler(this.UcPozycjeZakupWaluta_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DSZakupWaluta dsZakupWaluta;
        private DSOknoDokumentu dsMoment;
        private DSGridPozVat dsGridPozVat;
        private Infra.NFK.DSFKWskVatOpod dsfkWskVatOpod;
        private System.Windows.Forms.BindingSource bdsGrid;
        private System.Windows.Forms.BindingSource bdsXTabVat;
        private System.Windows.Forms.BindingSource bdsMoment;
        private System.Windows.Forms.BindingSource bdsKlasyfPoz;
        private System.Windows.Forms.BindingSource bdsWykazWalut;
        private System.Windows.Forms.BindingSource bdsFKWskVatOpod;
        private System.Windows.Forms.BindingSource bdsPozEwVat;
        private Infra.Formy.KomponentDoWalidacji walGrid;
        private Infra.Formy.InfraFlexGrid dgPozycje;
        private Infra.Formy.InfraC1Combo cmbXTabVat;
        private Infra.Formy.InfraC1Combo cmbMoment;
        private Infra.Formy.InfraC1Combo cmbSyKlasyfPoz;
        private Infra.Formy.InfraC1Combo cmbPozEwVat;
        private Infra.Formy.InfraC1Combo cmbFKWskVatOpod;
        private Infra.Formy.InfraC1Combo cmbSymbolWaluty;
        private Infra.Formy.InfraTextBox numNetto;
        private Infra.Formy.InfraTextBox numVat;
        private Infra.Formy.InfraTextBox numBrutto;
        private Infra.Formy.InfraTextBox numKurs;
        private System.Windows.Forms.NumericUpDown numRokVat;
        private System.Windows.Forms.NumericUpDown numMcVat;
        private Infra.Formy.InfraDateEdit dtpRokMcVat;
        private Infra.Formy.FlexGridEditorHelper hlpRokMcVat;
        private Infra.Formy.FlexGridEditorHelper hlpAnalityka;
        private Infra.Formy.ProstySlownikKontrolka pskAnalityka;
        private System.Windows.Forms.Panel pnlSumy;
        private System.Windows.Forms.Panel pnlSumyWal;
        private System.Windows.Forms.Panel pnlSumy2;
        private System.Windows.Forms.Label lblOpisSuma;
        private System.Windows.Forms.Label lblOpisSumaWal;
        private System.Windows.Forms.Label lblOpisSumaWal2;
        private System.Windows.Forms.TextBox txtRazemNetto;
        private System.Windows.Forms.TextBox txtRazemVAT;
        private System.Windows.Forms.TextBox txtRazemBrutto;
        private System.Windows.Forms.TextBox txtRazemNettoWal;
        private System.Windows.Forms.TextBox txtRazemVATWal;
        private System.Windows.Forms.TextBox txtRazemBruttoWal;
        private System.Windows.Forms.TextBox txtRazemNettoWal2;
        private System.Windows.Forms.TextBox txtRazemVATWal2;
        private System.Windows.Forms.TextBox txtRazemBruttoWal2;
    }
}
