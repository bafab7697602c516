namespace Infra.NFK.ZarzadzanieRaportami
{
	partial class FrmWzorceWydrukowRozrDM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWzorceWydrukowRozrDM));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgKolumny = new Infra.Formy.InfraFlexGrid();
            this.bdsPrzydzielone = new System.Windows.Forms.BindingSource(this.components);
            this.dsPrzydzielone = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr();
            this.dgDostepneFunkcje = new Infra.Formy.InfraFlexGrid();
            this.bdsDostepne = new System.Windows.Forms.BindingSource(this.components);
            this.dsDostepne = new Infra.NFK.ZarzadzanieRaportami.DSWzorceWydrukowRozr();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDodajWiersz = new System.Windows.Forms.Button();
            this.btnDodajFunkcje = new System.Windows.Forms.Button();
            this.btnUsunFunkcje = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnWierszWDol = new System.Windows.Forms.Button();
            this.btnWierszWGore = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnWGore = new System.Windows.Forms.Button();
            this.btnWDol = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbRodzaj = new System.Windows.Forms.ComboBox();
            this.bdsRodzajRozr = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lnkOpis = new System.Windows.Forms.LinkLabel();
            this.txtNazwa = new Infra.Formy.InfraTextBox();
            this.txtSymbolWzorca = new Infra.Formy.InfraTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKolumny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPrzydzielone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzydzielone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDostepneFunkcje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDostepne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDostepne)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzajRozr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolWzorca)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(749, 438);
            this.panel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(8, 119);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(733, 311);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definicja kolumn";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.dgKolumny, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgDostepneFunkcje, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(727, 292);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // dgKolumny
            // 
            this.dgKolumny.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.dgKolumny.AutoSearchDelay = 5D;
            this.dgKolumny.ColumnInfo = resources.GetString("dgKolumny.ColumnInfo");
            this.dgKolumny.DataSource = this.bdsPrzydzielone;
            this.dgKolumny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKolumny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgKolumny.Location = new System.Drawing.Point(374, 16);
            this.dgKolumny.Name = "dgKolumny";
            this.dgKolumny.OriginalFilter = "";
            this.dgKolumny.Rows.Count = 2;
            this.dgKolumny.Rows.DefaultSize = 17;
            this.dgKolumny.Rows.Fixed = 2;
            this.dgKolumny.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.dgKolumny.Size = new System.Drawing.Size(309, 273);
            this.dgKolumny.StyleInfo = resources.GetString("dgKolumny.StyleInfo");
            this.dgKolumny.TabIndex = 8;
            this.dgKolumny.SelChange += new System.EventHandler(this.dgKolumny_SelChange);
            // 
            // bdsPrzydzielone
            // 
            this.bdsPrzydzielone.DataMember = "FKRozrachunkiFunkcjeWybor";
            this.bdsPrzydzielone.DataSource = this.dsPrzydzielone;
            this.bdsPrzydzielone.Filter = "";
            // 
            // dsPrzydzielone
            // 
            this.dsPrzydzielone.DataSetName = "DSWzorceWydrukowRozr";
            this.dsPrzydzielone.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgDostepneFunkcje
            // 
            this.dgDostepneFunkcje.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.dgDostepneFunkcje.AutoSearchDelay = 5D;
            this.dgDostepneFunkcje.ColumnInfo = resources.GetString("dgDostepneFunkcje.ColumnInfo");
            this.dgDostepneFunkcje.DataSource = this.bdsDostepne;
            this.dgDostepneFunkcje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDostepneFunkcje.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgDostepneFunkcje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgDostepneFunkcje.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.dgDostepneFunkcje.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.dgDostepneFunkcje.Location = new System.Drawing.Point(3, 16);
            this.dgDostepneFunkcje.Name = "dgDostepneFunkcje";
            this.dgDostepneFunkcje.OriginalFilter = "";
            this.dgDostepneFunkcje.Rows.Count = 2;
            this.dgDostepneFunkcje.Rows.DefaultSize = 17;
            this.dgDostepneFunkcje.Rows.Fixed = 2;
            this.dgDostepneFunkcje.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.dgDostepneFunkcje.Size = new System.Drawing.Size(309, 273);
            this.dgDostepneFunkcje.StyleInfo = resources.GetString("dgDostepneFunkcje.StyleInfo");
            this.dgDostepneFunkcje.TabIndex = 1;
            // 
            // bdsDostepne
            // 
            this.bdsDostepne.DataMember = "FKRozrachunkiFunkcjeWybor";
            this.bdsDostepne.DataSource = this.dsDostepne;
            this.bdsDostepne.Filter = "";
            // 
            // dsDostepne
            // 
            this.dsDostepne.DataSetName = "DSWzorceWydrukowRozr";
            this.dsDostepne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnDodajWiersz, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnDodajFunkcje, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnUsunFunkcje, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(315, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(56, 292);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnDodajWiersz
            // 
            this.btnDodajWiersz.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDodajWiersz.Image = global::Infra.NFK.Properties.Resources.LayoutSelectRow;
            this.btnDodajWiersz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDodajWiersz.Location = new System.Drawing.Point(3, 134);
            this.btnDodajWiersz.Name = "btnDodajWiersz";
            this.btnDodajWiersz.Size = new System.Drawing.Size(50, 23);
            this.btnDodajWiersz.TabIndex = 2;
            this.btnDodajWiersz.Text = ">>";
            this.btnDodajWiersz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.btnDodajWiersz, "Dodaj jako wiersz");
            this.btnDodajWiersz.UseVisualStyleBackColor = true;
            this.btnDodajWiersz.Click += new System.EventHandler(this.btnDodajWiersz_Click);
            // 
            // btnDodajFunkcje
            // 
            this.btnDodajFunkcje.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDodajFunkcje.Image = global::Infra.NFK.Properties.Resources.LayoutSelectColumn;
            this.btnDodajFunkcje.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDodajFunkcje.Location = new System.Drawing.Point(3, 105);
            this.btnDodajFunkcje.Name = "btnDodajFunkcje";
            this.btnDodajFunkcje.Size = new System.Drawing.Size(50, 23);
            this.btnDodajFunkcje.TabIndex = 0;
            this.btnDodajFunkcje.Text = ">>";
            this.btnDodajFunkcje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.btnDodajFunkcje, "Dodaj jako kolumnę");
            this.btnDodajFunkcje.UseVisualStyleBackColor = true;
            this.btnDodajFunkcje.Click += new System.EventHandler(this.btnDodajFunkcje_Click);
            // 
            // btnUsunFunkcje
            // 
            this.btnUsunFunkcje.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnUsunFunkcje.AutoSize = true;
            this.btnUsunFunkcje.Image = global::Infra.NFK.Properties.Resources.Usuwanie;
            this.btnUsunFunkcje.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsunFunkcje.Location = new System.Drawing.Point(3, 163);
            this.btnUsunFunkcje.Name = "btnUsunFunkcje";
            this.btnUsunFunkcje.Size = new System.Drawing.Size(50, 23);
            this.btnUsunFunkcje.TabIndex = 1;
            this.btnUsunFunkcje.Text = "<<";
            this.btnUsunFunkcje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUsunFunkcje.UseVisualStyleBackColor = true;
            this.btnUsunFunkcje.Click += new System.EventHandler(this.btnUsunFunkcje_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Dostępne funkcje";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(374, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Wybrane funkcje";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox4, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(686, 13);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(41, 279);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox4.AutoSize = true;
            this.groupBox4.Controls.Add(this.tableLayoutPanel5);
            this.groupBox4.Location = new System.Drawing.Point(3, 93);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.groupBox4.Size = new System.Drawing.Size(35, 93);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.pictureBox2, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnWierszWDol, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.btnWierszWGore, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(29, 74);
            this.tableLayoutPanel5.TabIndex = 4;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox2.Image = global::Infra.NFK.Properties.Resources.LayoutSelectRow;
            this.pictureBox2.Location = new System.Drawing.Point(6, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // btnWierszWDol
            // 
            this.btnWierszWDol.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnWierszWDol.Image = global::Infra.NFK.Properties.Resources.Dol;
            this.btnWierszWDol.Location = new System.Drawing.Point(3, 48);
            this.btnWierszWDol.Name = "btnWierszWDol";
            this.btnWierszWDol.Size = new System.Drawing.Size(23, 23);
            this.btnWierszWDol.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnWierszWDol, "Przesuń wiersz w dół");
            this.btnWierszWDol.UseVisualStyleBackColor = true;
            this.btnWierszWDol.Click += new System.EventHandler(this.btnWierszWDol_Click);
            // 
            // btnWierszWGore
            // 
            this.btnWierszWGore.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnWierszWGore.Image = global::Infra.NFK.Properties.Resources.Gora;
            this.btnWierszWGore.Location = new System.Drawing.Point(3, 19);
            this.btnWierszWGore.Name = "btnWierszWGore";
            this.btnWierszWGore.Size = new System.Drawing.Size(23, 23);
            this.btnWierszWGore.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnWierszWGore, "Przesuń wiersz w górę");
            this.btnWierszWGore.UseVisualStyleBackColor = true;
            this.btnWierszWGore.Click += new System.EventHandler(this.btnWierszWGore_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.tableLayoutPanel3);
            this.groupBox3.Location = new System.Drawing.Point(3, 0);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.groupBox3.Size = new System.Drawing.Size(35, 93);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnWGore, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnWDol, 0, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(29, 74);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::Infra.NFK.Properties.Resources.LayoutSelectColumn;
            this.pictureBox1.Location = new System.Drawing.Point(6, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnWGore
            // 
            this.btnWGore.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnWGore.Image = global::Infra.NFK.Properties.Resources.Gora;
            this.btnWGore.Location = new System.Drawing.Point(3, 19);
            this.btnWGore.Name = "btnWGore";
            this.btnWGore.Size = new System.Drawing.Size(23, 23);
            this.btnWGore.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnWGore, "Przesuń kolumne w górę");
            this.btnWGore.UseVisualStyleBackColor = true;
            this.btnWGore.Click += new System.EventHandler(this.btnWGore_Click);
            // 
            // btnWDol
            // 
            this.btnWDol.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnWDol.Image = global::Infra.NFK.Properties.Resources.Dol;
            this.btnWDol.Location = new System.Drawing.Point(3, 48);
            this.btnWDol.Name = "btnWDol";
            this.btnWDol.Size = new System.Drawing.Size(23, 23);
            this.btnWDol.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnWDol, "Przesuń kolumne w dół");
            this.btnWDol.UseVisualStyleBackColor = true;
            this.btnWDol.Click += new System.EventHandler(this.btnWDol_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbRodzaj);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lnkOpis);
            this.groupBox1.Controls.Add(this.txtNazwa);
            this.groupBox1.Controls.Add(this.txtSymbolWzorca);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(733, 111);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nagłówek wzorca";
            // 
            // cmbRodzaj
            // 
            this.cmbRodzaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.cmbRodzaj.DataSource = this.bdsRodzajRozr;
            this.cmbRodzaj.DisplayMember = "Opis";
            this.cmbRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzaj.FormattingEnabled = true;
            this.cmbRodzaj.Location = new System.Drawing.Point(153, 19);
            this.cmbRodzaj.Name = "cmbRodzaj";
            this.cmbRodzaj.Size = new System.Drawing.Size(552, 21);
            this.cmbRodzaj.TabIndex = 1;
            this.cmbRodzaj.ValueMember = "Kod";
            this.cmbRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbRodzaj_SelectedIndexChanged);
            // 
            // bdsRodzajRozr
            // 
            this.bdsRodzajRozr.DataSource = typeof(Infra.Typy.KodOpis);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wzorzec dla raportu:";
            // 
            // lnkOpis
            // 
            this.lnkOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkOpis.AutoSize = true;
            this.lnkOpis.Location = new System.Drawing.Point(677, 76);
            this.lnkOpis.Name = "lnkOpis";
            this.lnkOpis.Size = new System.Drawing.Size(28, 13);
            this.lnkOpis.TabIndex = 6;
            this.lnkOpis.TabStop = true;
            this.lnkOpis.Text = "Opis";
            this.lnkOpis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpis_LinkClicked);
            // 
            // txtNazwa
            // 
            this.txtNazwa._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa._NazwaPola = "Nazwa";
            this.txtNazwa._PoleWymagane = true;
            this.txtNazwa._PowiekszajPierwszaLitere = false;
            this.txtNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNazwa.EditMask = null;
            this.txtNazwa.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa.Location = new System.Drawing.Point(153, 73);
            this.txtNazwa.MaxLength = 120;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.NullText = null;
            this.txtNazwa.Size = new System.Drawing.Size(521, 20);
            this.txtNazwa.TabIndex = 5;
            this.txtNazwa.Tag = null;
            this.txtNazwa.Value = "";
            // 
            // txtSymbolWzorca
            // 
            this.txtSymbolWzorca._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtSymbolWzorca._NazwaPola = "Symbol wzorca";
            this.txtSymbolWzorca._PoleWymagane = true;
            this.txtSymbolWzorca._PowiekszajPierwszaLitere = false;
            this.txtSymbolWzorca.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbolWzorca.EditMask = null;
            this.txtSymbolWzorca.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtSymbolWzorca.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtSymbolWzorca.ErrorInfo.ShowErrorMessage = false;
            this.txtSymbolWzorca.Location = new System.Drawing.Point(153, 47);
            this.txtSymbolWzorca.MaxLength = 30;
            this.txtSymbolWzorca.Name = "txtSymbolWzorca";
            this.txtSymbolWzorca.NullText = null;
            this.txtSymbolWzorca.Size = new System.Drawing.Size(552, 20);
            this.txtSymbolWzorca.TabIndex = 3;
            this.txtSymbolWzorca.Tag = null;
            this.txtSymbolWzorca.Value = "";
            this.txtSymbolWzorca._CustomValidation += new Infra.Formy.ValidateControl(this.txtSymbolWzorca__CustomValidation);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Nazwa:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Symbol wzorca:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.infraFormExtender);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 438);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(749, 37);
            this.panel2.TabIndex = 1;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(666, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(585, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender
            // 
            this.infraFormExtender.Location = new System.Drawing.Point(12, 13);
            this.infraFormExtender.Name = "infraFormExtender";
            this.infraFormExtender.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender.SupressKeyEvents = false;
            this.infraFormExtender.TabIndex = 2;
            this.infraFormExtender.TabStop = false;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button1.Image = global::Infra.NFK.Properties.Resources.Gora;
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(23, 23);
            this.button1.TabIndex = 1;
            this.toolTip.SetToolTip(this.button1, "Przenieś zaznaczone funkcje do góry");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnWGore_Click);
            // 
            // FrmWzorceWydrukowRozrDM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(749, 475);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWzorceWydrukowRozrDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wykaz wzorców ewidencji Rozr: {0}";
            this.Load += new System.EventHandler(this.FrmWzorceWydrukowRozrDM_Load);
            this.Shown += new System.EventHandler(this.FrmWzorceWydrukowRozrDM_Shown);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKolumny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPrzydzielone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzydzielone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDostepneFunkcje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsDostepne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDostepne)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdsRodzajRozr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolWzorca)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnAnuluj;
		private System.Windows.Forms.Button btnOK;
		private Infra.Formy.InfraTextBox txtNazwa;
		private Infra.Formy.InfraTextBox txtSymbolWzorca;
		private Infra.Formy.InfraFormExtender infraFormExtender;
	    private System.Windows.Forms.BindingSource bdsPrzydzielone;
		private System.Windows.Forms.LinkLabel lnkOpis;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button button1;
        private Infra.Formy.InfraFlexGrid dgKolumny;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cmbRodzaj;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraFlexGrid dgDostepneFunkcje;
        private DSWzorceWydrukowRozr dsPrzydzielone;
        private DSWzorceWydrukowRozr dsDostepne;
        private System.Windows.Forms.BindingSource bdsRodzajRozr;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnDodajWiersz;
        private System.Windows.Forms.Button btnUsunFunkcje;
        private System.Windows.Forms.Button btnDodajFunkcje;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btnWDol;
        private System.Windows.Forms.Button btnWGore;
        private System.Windows.Forms.Button btnWierszWDol;
        private System.Windows.Forms.Button btnWierszWGore;
        private System.Windows.Forms.BindingSource bdsDostepne;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
	}
}
