/*
 * Shows a modal dialog that gathers the parameters for a JPK_V7K declaration (pattern 3) and, on
 * OK, builds a CntrlDeklaracja from them. The caller calls OtworzOkno, which checks the form
 * against this class's attribute and stores the permissions and form before showing the dialog, so
 * Load can use them. Load fills one period table that both binding sources share: one keeps the
 * monthly rows and the other the quarterly rows. Picking a month selects its quarter and ticks the
 * VAT-7K part when the month ends a quarter. The result is read from KonstruktorDeklaracji.
 */
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1List;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;


namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_3 {
	/// <summary>
	/// DajAtrybutKonstruktorDeklaracji reads this attribute to decide which forms the class
	/// accepts; without it OtworzOkno throws for every form.
	/// </summary>
	[KonstruktorFormularzaAttr("JPK_V7K", 3)]
	public class FrmTworzDeklaracje : System.Windows.Forms.Form, IOknoParametrowFormularza {
        private XSlFormularzePodatkowe formularz;
        private Uprawnienia upr;
        private CntrlFormularzePodatkowe cntrl;
        private XOkresy okres;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Panel panel2;
        private TextBox txtWzorFormularza;
        private Label label1;
        private Label label2;
        private InfraC1Combo cmbOkresOd;
        private BindingSource bdsOkresyMcOd;
        private DSWartosciDomyslneEwVAT dsWartDomyslne;
        private Button btnAnuluj;
        private Button btnOK;
        private InfraFormExtender infraFormExtender1;
        private RadioButton rbCelZlozeniaKorekta;
        private RadioButton rbCelZlozeniaZlozenie;
        private Label label4;
        private TextBox txtUzasadnienieKorekty;
        private Label label5;
        private InfraC1Combo cmbKwartal;
        private CheckBox chkCzyVat7K;
        private Label label3;
        private BindingSource bdsOkresyKwart;

        /// <summary>
        /// Reads the current row of each binding source. okres7K stays null unless the VAT-7K box
        /// is ticked. If there is no current month row, the cast yields null and .Row throws, which
        /// btnOK_Click catches.
        /// </summary>
        void TworzDeklaracjeWgDanychZOkna() {
            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okresOd = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
            bool czyVat7K = chkCzyVat7K.Checked;
            Nullable<RokKwartal> okres7K = null;
            if (czyVat7K) {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow okres7Kw = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyKwart.Current).Row;
                // In quarterly rows the Mies column holds the quarter number, the same value
                // UstawFormeMiesiacPodatkowy matches against kwart.Kwartal; Rok 2026 with Mies 1
                // gives the first quarter of 2026.
                okres7K = new RokKwartal((int)okres7Kw.Rok, (int)okres7Kw.Mies);
            }
            bool czyKorekta = rbCelZlozeniaKorekta.Checked;
            string uzasadnienieKorekty = txtUzasadnienieKorekty.Text;
            KonstruktorDeklaracji = new CntrlDeklaracja(upr, formularz, new RokMiesiac((int)(okresOd.Rok), (int)(okresOd.Mies)), czyVat7K, okres7K, czyKorekta, uzasadnienieKorekty, this.okres);
        }

        public FrmTworzDeklaracje(XOkresy okres) {
            InitializeComponent();

            // The period is kept for UstalDanePoczatkowe and for the CntrlDeklaracja built on OK.
            this.okres = okres;
            XInfra.CntrlXOkresy.ExtendForm (this, okres, false);
        }

        /// <summary>
        /// Stays null until OK succeeds; read it only after OtworzOkno returns true.
        /// </summary>
        public IKonstruktorFormularza KonstruktorDeklaracji { get; private set; }


        #region IOknoParametrowFormularza
        /// <summary>
        /// Returns true only when the dialog closes with OK, which btnOK_Click sets only after the
        /// declaration object is built. Cancel or closing the window returns false.
        /// </summary>
        public bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica) {
            if (!CzyFormularzObslugiwany(formularz)) {
                throw new ArgumentException("Ta klasa nie służy do obsługi tego formularza. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false));
            }
            this.cntrl = cntrl;
            this.upr = upr;
            this.formularz = formularz;
            return ShowDialog(oknoRodzica) == DialogResult.OK;
        }
        #endregion IOknoParametrowFormularza

        #region Inne private i protected

        private bool CzyFormularzObslugiwany(XSlFormularzePodatkowe formularz) {
            KonstruktorFormularzaAttr atryb = DajAtrybutKonstruktorDeklaracji();
            if (atryb != null) {
                // The attribute on this class carries "JPK_V7K" and pattern 3, which is what the
                // form's symbol and pattern number are checked against.
                return atryb.CzyFormularzObslugiwany(formularz.symbDeklaracji, formularz.numerWzoru.Value);
            } else {
                return false;
            }
        }

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji() {
            KonstruktorFormularzaAttr atryb = null;
            // Only attributes declared on this exact type are read. Zero or more than one gives
            // null, so the form counts as unsupported.
            object[] ran = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            if (ran.Length == 1) {
                atryb = (KonstruktorFormularzaAttr)ran[0];
            }
            return atryb;
        }

        /// <summary>
        /// Ustala dane poczatkowe dla okna
        /// </summary>
        void UstalDanePoczatkowe() {
            // Both filters act on the same table in dsWartDomyslne, so a single load fills both
            // combos. 'M' rows feed the month combo and 'K' rows feed the quarter combo.
            bdsOkresyMcOd.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='M'";
            bdsOkresyKwart.Filter = dsWartDomyslne.FKOkresySprawozdawcze.CustMiesiacKwartalColumn.ColumnName + "='K'";
            CntrlZarzadzanieRaportami cntrlRap = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlRap.DajOkresySprawDlaWartosciDomyslnychEwVAT(this.dsWartDomyslne.FKOkresySprawozdawcze);
            cmbOkresOd.Rebind(true);
            cmbOkresOd.DroppedDown = true;
            cmbOkresOd.DroppedDown = false;

            FKParGlob par = FKParGlob.DajObiekt(okres.okresO,"01OkPod");
            if (par != null && !string.IsNullOrEmpty(par.tekstParam)) {
                try {
                    OkresVATOkresEnumParser.Parse(par.tekstParam);
                } catch { }
            }
            txtWzorFormularza.Text = CntrlFormularzePodatkowe.DajOpisFormularza(formularz, true);
            // The default is the month before today, e.g. any day in February 2026 selects January
            // 2026, if that row exists.
            RokMiesiac okresOd = new RokMiesiac(DateTime.Today).DodajMiesiace(-1);
            for (int c = 0; c < bdsOkresyMcOd.Count; c++) {
	            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row=(DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow) ((DataRowView)bdsOkresyMcOd[c]).Row;
                if (row.Rok == okresOd.Rok && row.Mies == okresOd.Miesiac) {
                    cmbOkresOd.SelectedIndex = c;
                    break;
                }
            }
            // If the previous month is not listed, the first month is used. With an empty list
            // nothing is selected.
            if (cmbOkresOd.SelectedIndex < 0 && bdsOkresyMcOd.Count > 0) cmbOkresOd.SelectedIndex = 0;
        }

        /// <summary>
        /// Works out the quarter of the chosen month, selects the matching quarterly row and sets
        /// the VAT-7K box. This overrides any manual tick each time the month changes. If no
        /// quarterly row matches, cmbKwartal keeps its earlier selection.
        /// </summary>
        void UstawFormeMiesiacPodatkowy() {
            DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
            RokKwartal kwart = new RokKwartal(new DateTime((int)row.Rok, (int)row.Mies, 1));

            for (int c = 0; c < bdsOkresyKwart.Count; c++) {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row1 = (DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyKwart[c]).Row;
                if (row1.Rok == kwart.Rok && row1.Mies == kwart.Kwartal) {
                    cmbKwartal.SelectedIndex = c;
                    break;
                }
            }
            // True only for the quarter's last month: March 2026 ticks the box, February 2026
            // clears it. Setting Checked runs chkCzyVat7K_CheckedChanged, which enables or
            // disables cmbKwartal.
            bool czyWymuszacDeklaracje7K = new RokMiesiac(kwart.KoniecKwartalu) == new RokMiesiac((int)(row.Rok), (int)((int)(row.Mies)));
            chkCzyVat7K.Checked = czyWymuszacDeklaracje7K;
        }

        private void WlaczWylaczWczytanieUzasadnieniaKorekty() {
            // The justification box is editable only for a correction that also includes the
            // VAT-7K part.
            txtUzasadnienieKorekty.Enabled = rbCelZlozeniaKorekta.Checked && chkCzyVat7K.Checked;
        }
        private void UstawFormeCzyVat7K() {
            cmbKwartal.Enabled = chkCzyVat7K.Checked;
            WlaczWylaczWczytanieUzasadnieniaKorekty();
        }
        #endregion Inne

        #region Obsluge zdarzen dla okna

        /// <summary>
        /// Control states are set from the designer defaults (box unticked, first submission)
        /// before the data is loaded. Any failure is shown in a dialog and the window stays open.
        /// </summary>
        private void FrmTworzDeklaracje_Load(object sender, EventArgs e) {
            try {
                UstawFormeCzyVat7K();
                WlaczWylaczWczytanieUzasadnieniaKorekty();
                UstalDanePoczatkowe();
                this.cmbOkresOd._ClearErrors();
            } catch (Exception exr) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizacji danych do okna", "Błąd", exr);
            }
        }

        private void cmbOkresOd_SelectedValueChanged(object sender, EventArgs e) {
            UstawFormeMiesiacPodatkowy ();
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the one being checked and for the
        /// one being unchecked.
        /// </summary>
        private void rbCelZlozenia_CheckedChanged(object sender, EventArgs e) {
            WlaczWylaczWczytanieUzasadnieniaKorekty();
        }

        private void chkCzyVat7K_CheckedChanged(object sender, EventArgs e) {
            UstawFormeCzyVat7K();
        }

        /// <summary>
        /// Validates the controls first and does nothing if validation fails. After a build error
        /// DialogResult is left unchanged and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (InfraFormExtender.Validate(this)) {
                DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow row=(DSWartosciDomyslneEwVAT.FKOkresySprawozdawczeRow) ((DataRowView)bdsOkresyMcOd.Current).Row;
                // Months before January 2026, e.g. December 2025, bring up a warning. No is the
                // default button, and only Yes lets creation go on.
                if (new RokMiesiac((int)row.Rok,(int)row.Mies) < new RokMiesiac(2026,1)) {
                    var dr = MessageBox.Show (this, "Plik JPK_V7K (3) może być użyty do rozliczeń za miesiąc styczeń 2026 lub późniejszy. " + 
                        "Do rozliczenia za wybrany miesiąc, proszę skorzystać z pliku JPK_V7K (2).\n\n" +
                        "Czy chcesz przekazać dane do pliku JPK_V7K (3) mimo to?", 
                        "Plik JPK_V7K (3) nie może być zastosowany", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (dr==DialogResult.No || dr == DialogResult.Cancel) return;
                }
                try {
                    TworzDeklaracjeWgDanychZOkna();
                    DialogResult = DialogResult.OK;
                    this.Close();
			    } catch (Exception exr) {
				    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy towrzeniu deklaracji", "Błąd", exr);
                }
			}
		}

		#endregion

        #region Windows Form Designer generated code
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components holds both binding sources and the form extender. Controls placed on the
			// form are disposed by base.Dispose.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTworzDeklaracje));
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbKwartal = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyKwart = new System.Windows.Forms.BindingSource(this.components);
            this.dsWartDomyslne = new Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneEwVAT();
            this.chkCzyVat7K = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUzasadnienieKorekty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbCelZlozeniaKorekta = new System.Windows.Forms.RadioButton();
            this.rbCelZlozeniaZlozenie = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbOkresOd = new Infra.Formy.InfraC1Combo();
            this.bdsOkresyMcOd = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtWzorFormularza = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwartal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyKwart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(605, 358);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbKwartal);
            this.groupBox1.Controls.Add(this.chkCzyVat7K);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtUzasadnienieKorekty);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.rbCelZlozeniaKorekta);
            this.groupBox1.Controls.Add(this.rbCelZlozeniaZlozenie);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbOkresOd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtWzorFormularza);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(589, 342);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane pliku kontrolnego";
            // 
            // cmbKwartal
            // 
            this.cmbKwartal._NazwaPola = "Okres";
            this.cmbKwartal._PierwszaWartosc = -1;
            this.cmbKwartal._Wymagane = true;
            this.cmbKwartal.AddItemSeparator = ';';
            this.cmbKwartal.AllowSort = false;
            this.cmbKwartal.Caption = "";
            this.cmbKwartal.CaptionHeight = 17;
            this.cmbKwartal.CaptionStyle = style1;
            this.cmbKwartal.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbKwartal.ColumnCaptionHeight = 17;
            this.cmbKwartal.ColumnFooterHeight = 17;
            this.cmbKwartal.ColumnWidth = 100;
            this.cmbKwartal.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cmbKwartal.ContentHeight = 15;
            this.cmbKwartal.DataSource = this.bdsOkresyKwart;
            this.cmbKwartal.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbKwartal.DisplayMember = "CustRokMies";
            this.cmbKwartal.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Right;
            this.cmbKwartal.DropDownWidth = 260;
            this.cmbKwartal.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbKwartal.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbKwartal.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKwartal.EditorHeight = 15;
            this.cmbKwartal.EvenRowStyle = style2;
            this.cmbKwartal.ExtendRightColumn = true;
            this.cmbKwartal.FooterStyle = style3;
            this.cmbKwartal.HeadingStyle = style4;
            this.cmbKwartal.HighLightRowStyle = style5;
            this.cmbKwartal.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbKwartal.Images"))));
            this.cmbKwartal.ItemHeight = 15;
            this.cmbKwartal.KolumnaOpisu = null;
            this.cmbKwartal.KontrolkaOpisu = null;
            this.cmbKwartal.Location = new System.Drawing.Point(179, 118);
            this.cmbKwartal.MatchEntryTimeout = ((long)(2000));
            this.cmbKwartal.MaxDropDownItems = ((short)(20));
            this.cmbKwartal.MaxLength = 32767;
            this.cmbKwartal.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbKwartal.Name = "cmbKwartal";
            this.cmbKwartal.NullText = null;
            this.cmbKwartal.OddRowStyle = style6;
            this.cmbKwartal.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbKwartal.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbKwartal.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbKwartal.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbKwartal.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbKwartal.SelectedStyle = style7;
            this.cmbKwartal.Size = new System.Drawing.Size(200, 21);
            this.cmbKwartal.Style = style8;
            this.cmbKwartal.TabIndex = 6;
            this.cmbKwartal.Text = "Okres podatkowy";
            this.cmbKwartal.ValueMember = "CustRokMies";
            this.cmbKwartal.PropBag = resources.GetString("cmbKwartal.PropBag");
            // 
            // bdsOkresyKwart
            // 
            this.bdsOkresyKwart.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyKwart.DataSource = this.dsWartDomyslne;
            // 
            // dsWartDomyslne
            // 
            this.dsWartDomyslne.DataSetName = "DSWartosciDomyslneEwVAT";
            this.dsWartDomyslne.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // chkCzyVat7K
            // 
            this.chkCzyVat7K.AutoSize = true;
            this.chkCzyVat7K.Location = new System.Drawing.Point(179, 91);
            this.chkCzyVat7K.Name = "chkCzyVat7K";
            this.chkCzyVat7K.Size = new System.Drawing.Size(169, 17);
            this.chkCzyVat7K.TabIndex = 4;
            this.chkCzyVat7K.Text = "Dodaj dane deklaracji VAT-7K";
            this.chkCzyVat7K.UseVisualStyleBackColor = true;
            this.chkCzyVat7K.CheckedChanged += new System.EventHandler(this.chkCzyVat7K_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Kwartał dla deklaracji VAT-7K:";
            // 
            // txtUzasadnienieKorekty
            // 
            this.txtUzasadnienieKorekty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUzasadnienieKorekty.Enabled = false;
            this.txtUzasadnienieKorekty.Location = new System.Drawing.Point(179, 207);
            this.txtUzasadnienieKorekty.Multiline = true;
            this.txtUzasadnienieKorekty.Name = "txtUzasadnienieKorekty";
            this.txtUzasadnienieKorekty.Size = new System.Drawing.Size(387, 118);
            this.txtUzasadnienieKorekty.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 210);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Uzasadnienie korekty:";
            // 
            // rbCelZlozeniaKorekta
            // 
            this.rbCelZlozeniaKorekta.AutoSize = true;
            this.rbCelZlozeniaKorekta.Location = new System.Drawing.Point(179, 180);
            this.rbCelZlozeniaKorekta.Name = "rbCelZlozeniaKorekta";
            this.rbCelZlozeniaKorekta.Size = new System.Drawing.Size(179, 17);
            this.rbCelZlozeniaKorekta.TabIndex = 9;
            this.rbCelZlozeniaKorekta.Text = "Korekta deklaracji za dany okres";
            this.rbCelZlozeniaKorekta.UseVisualStyleBackColor = true;
            this.rbCelZlozeniaKorekta.CheckedChanged += new System.EventHandler(this.rbCelZlozenia_CheckedChanged);
            // 
            // rbCelZlozeniaZlozenie
            // 
            this.rbCelZlozeniaZlozenie.AutoSize = true;
            this.rbCelZlozeniaZlozenie.Checked = true;
            this.rbCelZlozeniaZlozenie.Location = new System.Drawing.Point(179, 157);
            this.rbCelZlozeniaZlozenie.Name = "rbCelZlozeniaZlozenie";
            this.rbCelZlozeniaZlozenie.Size = new System.Drawing.Size(259, 17);
            this.rbCelZlozeniaZlozenie.TabIndex = 8;
            this.rbCelZlozeniaZlozenie.TabStop = true;
            this.rbCelZlozeniaZlozenie.Text = "Złożenie po raz pierwszy deklaracji za dany okres";
            this.rbCelZlozeniaZlozenie.UseVisualStyleBackColor = true;
            this.rbCelZlozeniaZlozenie.CheckedChanged += new System.EventHandler(this.rbCelZlozenia_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Cel złożenia:";
            // 
            // cmbOkresOd
            // 
            this.cmbOkresOd._NazwaPola = "Okres";
            this.cmbOkresOd._PierwszaWartosc = -1;
            this.cmbOkresOd._Wymagane = true;
            this.cmbOkresOd.AddItemSeparator = ';';
            this.cmbOkresOd.AllowSort = false;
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
            this.cmbOkresOd.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.Right;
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
            this.cmbOkresOd.Location = new System.Drawing.Point(179, 58);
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
            this.cmbOkresOd.Size = new System.Drawing.Size(200, 21);
            this.cmbOkresOd.Style = style16;
            this.cmbOkresOd.TabIndex = 3;
            this.cmbOkresOd.Text = "Okres podatkowy";
            this.cmbOkresOd.ValueMember = "CustRokMies";
            this.cmbOkresOd.SelectedValueChanged += new System.EventHandler(this.cmbOkresOd_SelectedValueChanged);
            this.cmbOkresOd.PropBag = resources.GetString("cmbOkresOd.PropBag");
            // 
            // bdsOkresyMcOd
            // 
            this.bdsOkresyMcOd.DataMember = "FKOkresySprawozdawcze";
            this.bdsOkresyMcOd.DataSource = this.dsWartDomyslne;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Miesiąc podatkowy:";
            // 
            // txtWzorFormularza
            // 
            this.txtWzorFormularza.Location = new System.Drawing.Point(179, 32);
            this.txtWzorFormularza.Name = "txtWzorFormularza";
            this.txtWzorFormularza.ReadOnly = true;
            this.txtWzorFormularza.Size = new System.Drawing.Size(376, 20);
            this.txtWzorFormularza.TabIndex = 1;
            this.txtWzorFormularza.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wzór formularza:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.infraFormExtender1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 358);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(605, 36);
            this.panel2.TabIndex = 1;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(522, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(441, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(27, 9);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 2;
            this.infraFormExtender1.TabStop = false;
            // 
            // FrmTworzDeklaracje
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(605, 394);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTworzDeklaracje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nowy plik kontrolny JPK_VAT";
            this.Load += new System.EventHandler(this.FrmTworzDeklaracje_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwartal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyKwart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWartDomyslne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkresOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresyMcOd)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


	}
}
