/*
 * A modal dialog that lets the user pick an open monthly reporting period and then a document
 * group for it, handing the chosen group back through Wartosc with DialogResult.OK. On load the
 * period table is filled and the form is extended with the supplied period object. Each change of
 * period clears the group table and, when a period is selected, refills it for the first day of
 * that month and makes the group combo enabled and required. OK validates the form and converts
 * the current group row; Cancel leaves Wartosc null.
 */
namespace Infra.NFK.ObceSystemy
{
    using Infra.Bezpieczenstwo;
    using Infra.Formy;
    using Infra.XInfra;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmParametry : Form
    {
        private IContainer components;
        private Panel panel1;
        private Button btnOK;
        private Button btnAnuluj;
        private Panel panel2;
        private Label label2;
        private InfraC1Combo cmbOkres;
        private BindingSource bdsOkresy;
        private DSParametry ds;
        private InfraFormExtender infraFormExtender1;
        private InfraC1Combo cmbGrupa;
        private BindingSource bdsGrupa;
        private Label label1;
        private Uprawnienia upr;
        private CntrlObceSystemy cntrl;
        private XIDokObceGrupy wartosc;
        /// <summary>
        /// Both stay -1 until a period is first picked; clearing the period later does not reset
        /// them.
        /// </summary>
        private int rok = -1;
        private int mies = -1;
        private XOkresy okres;

        public FrmParametry(Uprawnienia upr, CntrlObceSystemy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            this.InitializeComponent();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Ensures a caller reading Wartosc after Cancel gets null rather than an earlier
            // choice.
            this.wartosc = null;
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (InfraFormExtender.Validate(this))
            {
                // bdsGrupa is the data source of cmbGrupa, so its Current row is the group
                // selected in the combo.
                DSParametry.XIDokObceGrupyRow xrow = (DSParametry.XIDokObceGrupyRow) ((DataRowView) this.bdsGrupa.Current).Row;
                this.wartosc = XIDokObceGrupy.DataRow2XIDokObceGrupy(xrow);
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void cmbOkres_SelectedValueChanged(object sender, EventArgs e)
        {
            // Cleared first so groups loaded for a previously chosen period never remain, even
            // when the selection becomes empty.
            this.ds.XIDokObceGrupy.Clear();
            if (this.bdsOkresy.Current != null)
            {
                this.cmbGrupa.Enabled = true;
                this.cmbGrupa._Wymagane = true;
                DSParametry.OkresyRow row = (DSParametry.OkresyRow) ((DataRowView) this.bdsOkresy.Current).Row;
                this.mies = row.Mies;
                this.rok = row.Rok;
                XIDokObceGrupy.DajWszystkoDistinctNajnowszeMNiejszeOd(this.okres.okresO, new DateTime(row.Rok, row.Mies, 1), this.ds);
            }
            else
            {
                // With no period the group combo is emptied, disabled and no longer required, and
                // its old error marks are removed.
                this.cmbGrupa.SelectedIndex = -1;
                this.cmbGrupa.Enabled = false;
                this.cmbGrupa._Wymagane = false;
                this.cmbGrupa._ClearErrors();
            }
        }

        private void FrmParametry_Load(object sender, EventArgs e)
        {
            // Fills the "Okresy" table, which feeds bdsOkresy and so cmbOkres.
            FKOkresySprawozdawcze.DajOkresySprawozdawczeOtwarteTylkoMiesiace(this.ds, this.okres, "Okresy");
            CntrlXOkresy.ExtendForm(this, this.okres, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            C1.Win.C1List.Style style = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmParametry));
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
            this.panel1 = new Panel();
            this.btnOK = new Button();
            this.btnAnuluj = new Button();
            this.infraFormExtender1 = new InfraFormExtender(this.components);
            this.panel2 = new Panel();
            this.cmbGrupa = new InfraC1Combo();
            this.bdsGrupa = new BindingSource(this.components);
            this.ds = new DSParametry();
            this.label1 = new Label();
            this.cmbOkres = new InfraC1Combo();
            this.bdsOkresy = new BindingSource(this.components);
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.cmbGrupa).BeginInit();
            ((ISupportInitialize) this.bdsGrupa).BeginInit();
            ((ISupportInitialize) this.ds).BeginInit();
            ((ISupportInitialize) this.cmbOkres).BeginInit();
            ((ISupportInitialize) this.bdsOkresy).BeginInit();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x57);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x187, 0x1d);
            this.panel1.TabIndex = 0;
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Image = Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = ContentAlignment.MiddleRight;
            this.btnOK.Location = new Point(0xe8, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.button2_Click);
            this.btnAnuluj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAnuluj.Image = Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new Point(0x139, 3);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new Size(0x4b, 0x17);
            this.btnAnuluj.TabIndex = 0;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new EventHandler(this.btnAnuluj_Click);
            this.infraFormExtender1.Location = new Point(12, 13);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new Size(446, 0x10);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            this.panel2.Controls.Add(this.cmbGrupa);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cmbOkres);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x187, 0x57);
            this.panel2.TabIndex = 1;
            this.cmbGrupa._NazwaPola = "Grupa / podgrupa";
            this.cmbGrupa._PierwszaWartosc = -1;
            this.cmbGrupa._Wymagane = false;
            this.cmbGrupa.AddItemSeparator = ';';
            this.cmbGrupa.Caption = "";
            this.cmbGrupa.CaptionHeight = 0x11;
            this.cmbGrupa.CaptionStyle = style;
            this.cmbGrupa.CharacterCasing = CharacterCasing.Normal;
            this.cmbGrupa.ColumnCaptionHeight = 0x11;
            this.cmbGrupa.ColumnFooterHeight = 0x11;
            this.cmbGrupa.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbGrupa.ContentHeight = 15;
            this.cmbGrupa.DataSource = this.bdsGrupa;
            this.cmbGrupa.DeadAreaBackColor = Color.Empty;
            this.cmbGrupa.DisplayMember = "NazwaGrupyDokumentow";
            this.cmbGrupa.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightAndUnder;
            this.cmbGrupa.DropDownWidth = 500;
            this.cmbGrupa.EditorBackColor = SystemColors.Window;
            this.cmbGrupa.EditorFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.cmbGrupa.EditorForeColor = SystemColors.WindowText;
            this.cmbGrupa.EditorHeight = 15;
            this.cmbGrupa.Enabled = false;
            this.cmbGrupa.EvenRowStyle = style2;
            this.cmbGrupa.ExtendRightColumn = true;
            this.cmbGrupa.FooterStyle = style3;
            this.cmbGrupa.HeadingStyle = style4;
            this.cmbGrupa.HighLightRowStyle = style5;
            this.cmbGrupa.Images.Add((Image) resources.GetObject("cmbGrupa.Images"));
            this.cmbGrupa.ItemHeight = 15;
            this.cmbGrupa.KolumnaOpisu = null;
            this.cmbGrupa.KontrolkaOpisu = null;
            this.cmbGrupa.Location = new Point(0x8a, 0x33);
            this.cmbGrupa.MatchEntryTimeout = 0x7d0L;
            this.cmbGrupa.MaxDropDownItems = 5;
            this.cmbGrupa.MaxLength = 0x7fff;
            this.cmbGrupa.MouseCursor = Cursors.Default;
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.NullText = null;
            this.cmbGrupa.OddRowStyle = style6;
            this.cmbGrupa.ReadOnlyBackColor = SystemColors.Control;
            this.cmbGrupa.ReadOnlyForeColor = SystemColors.WindowText;
            this.cmbGrupa.RowDivider.Color = Color.DarkGray;
            this.cmbGrupa.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGrupa.RowSubDividerColor = Color.DarkGray;
            this.cmbGrupa.SelectedStyle = style7;
            this.cmbGrupa.Size = new Size(0xe3, 0x15);
            this.cmbGrupa.Style = style8;
            this.cmbGrupa.TabIndex = 6;
            this.cmbGrupa.PropBag = resources.GetString("cmbGrupa.PropBag");
            this.bdsGrupa.DataMember = "XIDokObceGrupy";
            this.bdsGrupa.DataSource = this.ds;
            this.ds.DataSetName = "DSParametry";
            this.ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 0x38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x5c, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Grupa / podgrupa";
            this.cmbOkres._NazwaPola = "Okres sprawozdawczy";
            this.cmbOkres._PierwszaWartosc = -1;
            this.cmbOkres._Wymagane = true;
            this.cmbOkres.AddItemSeparator = ';';
            this.cmbOkres.Caption = "";
            this.cmbOkres.CaptionHeight = 0x11;
            this.cmbOkres.CaptionStyle = style9;
            this.cmbOkres.CharacterCasing = CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 0x11;
            this.cmbOkres.ColumnFooterHeight = 0x11;
            this.cmbOkres.ColumnWidth = 100;
            this.cmbOkres.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = Color.Empty;
            this.cmbOkres.DisplayMember = "OkresOpis";
            this.cmbOkres.EditorBackColor = SystemColors.Window;
            this.cmbOkres.EditorFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.cmbOkres.EditorForeColor = SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.EvenRowStyle = style10;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.FooterStyle = style11;
            this.cmbOkres.HeadingStyle = style12;
            this.cmbOkres.HighLightRowStyle = style13;
            this.cmbOkres.Images.Add((Image) resources.GetObject("cmbOkres.Images"));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = null;
            this.cmbOkres.KontrolkaOpisu = null;
            this.cmbOkres.Location = new Point(0x8a, 12);
            this.cmbOkres.MatchEntryTimeout = 0x7d0L;
            this.cmbOkres.MaxDropDownItems = 5;
            this.cmbOkres.MaxLength = 0x7fff;
            this.cmbOkres.MouseCursor = Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = null;
            this.cmbOkres.OddRowStyle = style14;
            this.cmbOkres.ReadOnlyBackColor = SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = Color.DarkGray;
            this.cmbOkres.SelectedStyle = style15;
            this.cmbOkres.Size = new Size(0xe3, 0x15);
            this.cmbOkres.Style = style16;
            this.cmbOkres.TabIndex = 4;
            this.cmbOkres.ValueMember = "OkresOpis";
            this.cmbOkres.SelectedValueChanged += new EventHandler(this.cmbOkres_SelectedValueChanged);
            this.cmbOkres.PropBag = resources.GetString("cmbOkres.PropBag");
            this.bdsOkresy.DataMember = "Okresy";
            this.bdsOkresy.DataSource = this.ds;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 0x11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x71, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Okres sprawozdawczy";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x187, 0x74);
            base.ControlBox = false;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmParametry";
            base.ShowIcon = false;
            this.Text = "Parametry";
            base.Load += new EventHandler(this.FrmParametry_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize) this.cmbGrupa).EndInit();
            ((ISupportInitialize) this.bdsGrupa).EndInit();
            ((ISupportInitialize) this.ds).EndInit();
            ((ISupportInitialize) this.cmbOkres).EndInit();
            ((ISupportInitialize) this.bdsOkresy).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// -1 until a period has been selected.
        /// </summary>
        public int Mies =>
            this.mies;

        public int Rok =>
            this.rok;

        public XIDokObceGrupy Wartosc
        {
            get => 
                this.wartosc;
            set => 
                this.wartosc = value;
        }
    }
}
