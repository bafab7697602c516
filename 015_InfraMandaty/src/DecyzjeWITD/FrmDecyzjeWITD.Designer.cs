namespace Infra.Mandaty.DecyzjeWITD
    {
    partial class FrmDecyzjeWITD
        {
        private System.ComponentModel.IContainer components = null;
        private DSDecyzjeWITD ds;
        private System.Windows.Forms.BindingSource bds;
        private Infra.Formy.InfraFlexGrid dg;
        private C1.Win.C1FlexGrid.C1FlexGrid dgTotal;
        private Infra.Formy.InfraWordExcelToolStrip infraWordExcelToolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnSpecyfikacje;
        private System.Windows.Forms.ToolStripMenuItem specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SpecyfikacjaEgzekucjiToolStripMenuItem;
        private System.Windows.Forms.Panel pnlFiltr;
        private System.Windows.Forms.ComboBox cmbTryb;
        private System.Windows.Forms.ComboBox cmbDluznicy;
        private System.Windows.Forms.DateTimePicker dtpOd;
        private System.Windows.Forms.DateTimePicker dtpDo;
        private System.Windows.Forms.CheckBox chkWszystkieDecyzje;
        private System.Windows.Forms.Label lblPrzeterminowane;
        private System.Windows.Forms.DateTimePicker dtpNaDzien;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtNrDec;
        private System.Windows.Forms.TextBox txtTermin;
        private System.Windows.Forms.TextBox txtKwotaAkt;
        private System.Windows.Forms.TextBox txtZaplacono;
        private System.Windows.Forms.TextBox txtKosztUpomnien;
        private System.Windows.Forms.TextBox txtDoZaplaty;
        private System.Windows.Forms.Button btnWplata;
        private System.Windows.Forms.Button btnUpomnienie;
        private System.Windows.Forms.Button btnRatyHarmonogram;
        private Infra.Formy.InfraForm5Buttons infraForm5Buttons1;
        private System.Windows.Forms.SaveFileDialog sfdExcel;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.ds = new DSDecyzjeWITD();
            this.bds = new System.Windows.Forms.BindingSource(this.components);
            this.dg = new Infra.Formy.InfraFlexGrid();
            this.dgTotal = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.infraWordExcelToolStrip1 = new Infra.Formy.InfraWordExcelToolStrip();
            this.btnSpecyfikacje = new System.Windows.Forms.ToolStripDropDownButton();
            this.specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SpecyfikacjaEgzekucjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFiltr = new System.Windows.Forms.Panel();
            this.cmbTryb = new System.Windows.Forms.ComboBox();
            this.cmbDluznicy = new System.Windows.Forms.ComboBox();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.chkWszystkieDecyzje = new System.Windows.Forms.CheckBox();
            this.lblPrzeterminowane = new System.Windows.Forms.Label();
            this.dtpNaDzien = new System.Windows.Forms.DateTimePicker();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNrDec = new System.Windows.Forms.TextBox();
            this.txtTermin = new System.Windows.Forms.TextBox();
            this.txtKwotaAkt = new System.Windows.Forms.TextBox();
            this.txtZaplacono = new System.Windows.Forms.TextBox();
            this.txtKosztUpomnien = new System.Windows.Forms.TextBox();
            this.txtDoZaplaty = new System.Windows.Forms.TextBox();
            this.btnWplata = new System.Windows.Forms.Button();
            this.btnUpomnienie = new System.Windows.Forms.Button();
            this.btnRatyHarmonogram = new System.Windows.Forms.Button();
            this.infraForm5Buttons1 = new Infra.Formy.InfraForm5Buttons();
            this.sfdExcel = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).BeginInit();
            this.SuspendLayout();
            // 
            // bds
            // 
            this.bds.DataMember = "MDTDecyzjeWITD";
            this.bds.DataSource = this.ds;
            this.bds.CurrentChanged += new System.EventHandler(this.bds_CurrentChanged);
            this.bds.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bds_ListChanged);
            // 
            // infraWordExcelToolStrip1
            // 
            this.btnSpecyfikacje.Text = "Specyfikacje";
            this.specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem.Text = "Specyfikacja kar nałożonych w okresie (papierowa)";
            this.specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem.Click += new System.EventHandler(this.specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem_Click);
            this.specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem.Text = "Specyfikacja kar nałożonych w okresie (elektroniczna)";
            this.specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem.Click += new System.EventHandler(this.specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem_Click);
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem.Text = "Specyfikacja kar nałożonych w okresie wg daty wprowadzenia (papierowa)";
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem.Click += new System.EventHandler(this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem_Click);
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem.Text = "Specyfikacja kar nałożonych w okresie wg daty wprowadzenia (elektroniczna)";
            this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem.Click += new System.EventHandler(this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem_Click);
            this.SpecyfikacjaEgzekucjiToolStripMenuItem.Text = "Specyfikacja egzekucji";
            this.SpecyfikacjaEgzekucjiToolStripMenuItem.Click += new System.EventHandler(this.SpecyfikacjaEgzekucjiToolStripMenuItem_Click);
            this.btnSpecyfikacje.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.specyfikacjaKarNałożonychWOkresiepapierowaToolStripMenuItem,
                this.specyfikacjaKarNałożonychWOkresieelektronicznaToolStripMenuItem,
                this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniapapierowaToolStripMenuItem,
                this.specyfikacjaKarNałożonychWOkresieDataWprowadzeniaelektronicznaToolStripMenuItem,
                this.SpecyfikacjaEgzekucjiToolStripMenuItem});
            this.infraWordExcelToolStrip1.Items.Add(this.btnSpecyfikacje);
            this.infraWordExcelToolStrip1._Grid = this.dg;
            this.infraWordExcelToolStrip1.RefreshClick += new Infra.Formy.InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
            // 
            // pnlFiltr
            // 
            this.pnlFiltr.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltr.Height = 34;
            this.cmbTryb.Name = "cmbTryb";
            this.cmbTryb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTryb.Items.AddRange(new object[] { "Wszystkie decyzje", "Decyzje niedostarczone", "Przeterminowane - do upomnienia",
                "Przeterminowane - do tytułu wykonawczego", "Decyzje wstrzymane", "Odwołania do GITD", "Skargi do sądu", "Wnioski o raty",
                "Tytuły wykonawcze" });
            this.cmbTryb.SetBounds(6, 6, 230, 21);
            this.cmbTryb.SelectedIndexChanged += new System.EventHandler(this.cmbDluznicy_SelectedIndexChanged);
            this.cmbDluznicy.Name = "cmbDluznicy";
            this.cmbDluznicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDluznicy.Items.AddRange(new object[] { "Wszyscy dłużnicy", "Dłużnicy krajowi", "Dłużnicy zagraniczni" });
            this.cmbDluznicy.SetBounds(242, 6, 140, 21);
            this.cmbDluznicy.SelectedIndexChanged += new System.EventHandler(this.cmbDluznicy_SelectedIndexChanged);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOd.SetBounds(390, 6, 100, 20);
            this.dtpOd.ValueChanged += new System.EventHandler(this.dtpOd_ValueChanged);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDo.SetBounds(496, 6, 100, 20);
            this.dtpDo.ValueChanged += new System.EventHandler(this.dtpDo_ValueChanged);
            this.dtpDo.Click += new System.EventHandler(this.dtpDo_Click);
            this.chkWszystkieDecyzje.Name = "chkWszystkieDecyzje";
            this.chkWszystkieDecyzje.Text = "Wszystkie daty";
            this.chkWszystkieDecyzje.SetBounds(604, 6, 110, 20);
            this.chkWszystkieDecyzje.CheckedChanged += new System.EventHandler(this.chkWszystkieDecyzje_CheckedChanged);
            this.lblPrzeterminowane.Name = "lblPrzeterminowane";
            this.lblPrzeterminowane.Text = "Przeterminowane na dzień";
            this.lblPrzeterminowane.SetBounds(720, 9, 140, 16);
            this.dtpNaDzien.Name = "dtpNaDzien";
            this.dtpNaDzien.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpNaDzien.MinDate = new System.DateTime(1753, 1, 1);
            this.dtpNaDzien.Value = new System.DateTime(1753, 1, 1);
            this.dtpNaDzien.SetBounds(862, 6, 100, 20);
            this.dtpNaDzien.ValueChanged += new System.EventHandler(this.dtpNaDzien_ValueChanged);
            this.pnlFiltr.Controls.AddRange(new System.Windows.Forms.Control[] { this.cmbTryb, this.cmbDluznicy, this.dtpOd, this.dtpDo,
                this.chkWszystkieDecyzje, this.lblPrzeterminowane, this.dtpNaDzien });
            // 
            // dg
            // 
            this.dg.Name = "dg";
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.AutoGenerateColumns = false;
            this.dg.AllowEditing = true;
            this.dg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            string[,] kolumny = { { "Wybrana", "Wybór" }, { "NrDec", "Nr decyzji" }, { "DluznikNazwa", "Dłużnik" }, { "DataWystawienia", "Wystawiona" },
                { "DataOtrzymania", "Doręczona" }, { "TerminPlatnosci", "Termin" }, { "KwotaDecyzji", "Kwota" }, { "KwotaDecyzjiAkt", "Kwota aktualna" },
                { "Zaplacono", "Zapłacono" }, { "KosztUpomnien", "Koszt upomnień" }, { "DoZaplaty", "Do zapłaty" }, { "Upomnienie", "Upomnienie" },
                { "WskTytul", "Tytuł" }, { "Uwagi", "Uwagi" } };
            for (int i = 0; i < kolumny.GetLength(0); i++)
                {
                C1.Win.C1FlexGrid.Column c = this.dg.Cols.Add(kolumny[i, 0]);
                c.Caption = kolumny[i, 1];
                c.AllowEditing = i == 0 || c.Name == "Uwagi";
                }
            this.dg.Cols["Uwagi"].ComboList = "...";
            this.dg.DataSource = this.bds;
            this.dg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.dg_CellButtonClick);
            this.dg.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.dg_AfterScroll);
            // 
            // dgTotal
            // 
            this.dgTotal.Name = "dgTotal";
            this.dgTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgTotal.Height = 44;
            this.dgTotal.AllowEditing = false;
            this.dgTotal.Cols.Count = 0;
            this.dgTotal.Cols.Add("Razem").Caption = "Razem";
            this.dgTotal.Cols.Add("KwotaDecyzji").Caption = "Kwota";
            this.dgTotal.Cols.Add("Zaplacono").Caption = "Zapłacono";
            this.dgTotal.Cols.Add("DoZaplaty").Caption = "Do zapłaty";
            this.dgTotal.Rows.Count = 2;
            // 
            // groupBox5
            // 
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Decyzja";
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Height = 78;
            this.label15.Text = "Nr decyzji / termin / kwota aktualna / zapłacono / koszt upomnień / do zapłaty";
            this.label15.SetBounds(8, 16, 600, 16);
            System.Windows.Forms.TextBox[] pola = { this.txtNrDec, this.txtTermin, this.txtKwotaAkt, this.txtZaplacono, this.txtKosztUpomnien, this.txtDoZaplaty };
            string[] nazwy = { "txtNrDec", "txtTermin", "txtKwotaAkt", "txtZaplacono", "txtKosztUpomnien", "txtDoZaplaty" };
            for (int i = 0; i < pola.Length; i++)
                {
                pola[i].Name = nazwy[i];
                pola[i].ReadOnly = true;
                pola[i].SetBounds(8 + i * 112, 34, i == 0 ? 150 : 90, 20);
                if (i > 0) pola[i].Left += 40;
                }
            this.btnWplata.Name = "btnWplata";
            this.btnWplata.Text = "&Wpłaty";
            this.btnWplata.SetBounds(730, 32, 80, 23);
            this.btnWplata.Click += new System.EventHandler(this.btnWplata_Click);
            this.btnUpomnienie.Name = "btnUpomnienie";
            this.btnUpomnienie.Text = "U&pomnienie";
            this.btnUpomnienie.SetBounds(816, 32, 90, 23);
            this.btnUpomnienie.Click += new System.EventHandler(this.btnUpomnienie_Click);
            this.btnRatyHarmonogram.Name = "btnRatyHarmonogram";
            this.btnRatyHarmonogram.Text = "&Harmonogram rat";
            this.btnRatyHarmonogram.SetBounds(912, 32, 110, 23);
            this.btnRatyHarmonogram.Click += new System.EventHandler(this.btnRatyHarmonogram_Click);
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] { this.label15, this.txtNrDec, this.txtTermin, this.txtKwotaAkt,
                this.txtZaplacono, this.txtKosztUpomnien, this.txtDoZaplaty, this.btnWplata, this.btnUpomnienie, this.btnRatyHarmonogram });
            // 
            // infraForm5Buttons1
            // 
            this.infraForm5Buttons1.Name = "infraForm5Buttons1";
            this.infraForm5Buttons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infraForm5Buttons1.Height = 28;
            this.infraForm5Buttons1.OkClick += new System.EventHandler(this.infraForm5Buttons1_OkClick);
            this.infraForm5Buttons1.ZmienClick += new System.EventHandler(this.infraForm5Buttons1_ZmienClick);
            this.infraForm5Buttons1.DrukujClick += new System.EventHandler(this.infraForm5Buttons1_DrukujClick);
            // 
            // sfdExcel
            // 
            this.sfdExcel.Filter = "Arkusz Excel (*.xlsx)|*.xlsx";
            this.sfdExcel.DefaultExt = "xlsx";
            // 
            // FrmDecyzje
            // 
            this.ClientSize = new System.Drawing.Size(1040, 600);
            this.Controls.Add(this.dg);
            this.Controls.Add(this.dgTotal);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.infraForm5Buttons1);
            this.Controls.Add(this.pnlFiltr);
            this.Controls.Add(this.infraWordExcelToolStrip1);
            this.Name = "FrmDecyzjeWITD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Decyzje WITD";
            this.Shown += new System.EventHandler(this.FrmDecyzje_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            }
        }
    }
