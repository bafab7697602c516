/*
 * A dialog for editing the tax-period parameters of the land-fee module: the payer group, whether
 * VAT applies, the default VAT rate, the VAT calculation basis, the payment term for fees from the
 * previous period, and the pattern for settlement pair numbers. On load it fills the VAT rate list
 * for the period. DajDane then copies each stored parameter into its control. On OK, each
 * parameter is looked up by period and code. A missing row is inserted with Dopisz and an existing
 * one is updated with Modyfikuj. The payer group and pair pattern are also copied into the shared
 * CntrlGrunty so its caller sees them at once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.NFK;
using Infra.XInfra;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.Grunty
{
    public class FrmParametry : Form
    {
        /// <summary>
        /// Used only to build the search controller for the payer group picker.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Supplies okresO, which keys every parameter read and written here, and receives the
        /// saved sySlow and wzorPary values.
        /// </summary>
        private CntrlGrunty cntrl;
        /// <summary>
        /// The VAT rate list is loaded for okres.okresO, while the parameters themselves use
        /// cntrl.okresO.
        /// </summary>
        private XOkresy okres;

        private System.ComponentModel.IContainer components;
        private Button AnulujButton;
        private Button okButton;
        private ProstySlownikKontrolka grupaPlatnikowProstaKontralka;
        private Label label3;
        private InfraFormExtender infraFormExtender1;
        private Label label1;
        private CheckBox cbCzyVAT;
        private Label label2;
        private Label label4;
        private RadioButton rbBrutto;
        private RadioButton rbNetto;
        private Label label5;
        private NumBox tbDzien;
        private NumBox tbMies;
        private Label label6;
        private ComboBox cbStawkaVAT;
        private Panel panel1;
        private Label label7;
        private RadioButton rbnWzorA;
        private RadioButton rbnWzorB;
        private Panel panel2;

        public FrmParametry(Uprawnienia pUpr, CntrlGrunty pCntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            upr = pUpr;
            cntrl = pCntrl;
            // Called after InitializeComponent so the form's controls already exist when it is
            // extended.
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void FrmParametry_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure in this constructor is only reported in an error dialog; loading
                // continues with the remaining steps.
                new FKObEw();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("OnLoad:" + ex.Message);
            }
            // The combo must be filled before DajDane runs, because DajDane finds the stored rate
            // by searching the combo's items.
            foreach (DataRow x in XTabVat.DajWszystkoFrmXTabVatOkresO(new DataSet(), okres.okresO).Tables[0].Rows)
            {
                XTabVat v = XTabVat.DataRow2XTabVat(x);
                cbStawkaVAT.Items.Add(v.pozVat);
            }
            // Preselects the first rate so a default exists when no rate was stored or the stored
            // one is not found.
            if (cbStawkaVAT.Items.Count > 0) cbStawkaVAT.SelectedIndex = 0;
            DajDane();
            grupaPlatnikowProstaKontralka.Focus();
        }


        private void grupaPlatnikowProstaKontralka_OnSzukajClick(object sender, EventArgs args)
        {
            CntrlFKObEw cntrlG = new CntrlFKObEw(upr, okres);
            // The search starts with no preselected item; if the user cancels (null result), the
            // current text stays unchanged.
            FKObEw wybrany = cntrlG.Szukaj(this, (FKObEw)null);
            if (wybrany != null)
            {
                grupaPlatnikowProstaKontralka.Text = wybrany.sySlow;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless the extender validates the form, so the NumBox ranges are
            // enforced before any write.
            if (InfraFormExtender.Validate(this))
            {
                FKParGrunty par;
                // Each parameter uses the same pattern: look it up by period and code, insert a
                // new row from DajPar when it is absent, otherwise overwrite tekstParam and
                // update.
                par = FKParGrunty.DajObiekt(cntrl.okresO, "10SySlow");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Grupa płatników";
                    par.syParam = "10SySlow";
                    par.tekstParam = grupaPlatnikowProstaKontralka.Text;
                    par.Dopisz();
                    // The controller copy is refreshed both when the row is inserted and when it
                    // is updated.
                    cntrl.sySlow = par.tekstParam;
                }
                else
                {
                    par.tekstParam = grupaPlatnikowProstaKontralka.Text;
                    par.Modyfikuj();
                    cntrl.sySlow = par.tekstParam;
                }
                par = FKParGrunty.DajObiekt(cntrl.okresO, "20CzyVat");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Ustawa VAT";
                    par.syParam = "20CzyVat";
                    // Stored as "T" or "N"; DajDane treats any value other than "T" as unchecked.
                    par.tekstParam = cbCzyVAT.Checked ? "T" : "N";
                    par.Dopisz();
                }
                else
                {
                    par.tekstParam = cbCzyVAT.Checked ? "T" : "N";
                    par.Modyfikuj();
                }
                par = FKParGrunty.DajObiekt(cntrl.okresO, "30DomVat");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Domyślna stawka VAT";
                    par.syParam = "30DomVat";
                    try
                    {
                        // When no rate is selected, SelectedItem is null and ToString throws, so
                        // the catch stores an empty string instead.
                        par.tekstParam = cbStawkaVAT.SelectedItem.ToString();
                    }
                    catch
                    {
                        par.tekstParam = "";
                    }
                    par.Dopisz();
                }
                else
                {
                    try
                    {
                        par.tekstParam = cbStawkaVAT.SelectedItem.ToString();
                    }
                    catch
                    {
                        par.tekstParam = "";
                    }
                    par.Modyfikuj();
                }
                par = FKParGrunty.DajObiekt(cntrl.okresO, "40AlgVat");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Algorytm naliczania VAT";
                    par.syParam = "40AlgVat";
                    // "B" means gross. Any other state, i.e. netto checked, stores "N".
                    par.tekstParam = rbBrutto.Checked ? "B" : "N";
                    par.Dopisz();
                }
                else
                {
                    par.tekstParam = rbBrutto.Checked ? "B" : "N";
                    par.Modyfikuj();
                }
                par = FKParGrunty.DajObiekt(cntrl.okresO, "50TermOp");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Termin dla opłat z pop. okr.";
                    par.syParam = "50TermOp";
                    // Stored as "day|month". For example, day 15 and month 3 give "15|3", which
                    // DajDane splits on the pipe.
                    par.tekstParam = tbDzien.Wartosc.ToString() + "|" + tbMies.Wartosc.ToString();
                    par.Dopisz();
                }
                else
                {
                    par.tekstParam = tbDzien.Wartosc.ToString() + "|" + tbMies.Wartosc.ToString();
                    par.Modyfikuj();
                }
                par = FKParGrunty.DajObiekt(cntrl.okresO, "60WzorPary");
                if (par == null)
                {
                    par = DajPar();
                    par.naParam = "Wzor pary do rozrachunków";
                    par.syParam = "60WzorPary";
                    if (rbnWzorA.Checked)
                    {
                        par.tekstParam = "A";
                    }
                    else if (rbnWzorB.Checked)
                    {
                        par.tekstParam = "B";
                    }
                    else
                    {
                        // Empty only when neither radio button is checked; DajDane then keeps the
                        // designer default.
                        par.tekstParam = "";
                    }
                    par.Dopisz();
                    // As with the payer group, cntrl.wzorPary is set on insert and on update.
                    cntrl.wzorPary = par.tekstParam;
                }
                else
                {
                    if (rbnWzorA.Checked)
                    {
                        par.tekstParam = "A";
                    }
                    else if (rbnWzorB.Checked)
                    {
                        par.tekstParam = "B";
                    }
                    else
                    {
                        par.tekstParam = "";
                    }
                    par.Modyfikuj();
                    cntrl.wzorPary = par.tekstParam;
                }
                // Setting DialogResult marks the dialog as accepted. The OK button has no
                // DialogResult of its own, so the form stays open when validation fails.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Each parameter is read in its own try with an empty catch, so a missing or malformed
        /// value leaves that control at its designer default without stopping the others.
        /// </summary>
        private void DajDane()
        {
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "10SySlow"))
                {
                    grupaPlatnikowProstaKontralka.Text = FKParGrunty.DajObiekt(cntrl.okresO, "10SySlow").tekstParam;
                }
            }
            catch { }
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "20CzyVat"))
                {
                    cbCzyVAT.Checked = FKParGrunty.DajObiekt(cntrl.okresO, "20CzyVat").tekstParam == "T";
                }
            }
            catch { }
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "30DomVat"))
                {
                    try
                    {
                        string v = FKParGrunty.DajObiekt(cntrl.okresO, "30DomVat").tekstParam;
                        // FindString returns the first item that begins with the stored text, or
                        // -1 when none does, and an index of -1 clears the selection.
                        cbStawkaVAT.SelectedIndex = cbStawkaVAT.FindString(v);
                    }
                    catch
                    {
                    }

                }
            }
            catch { }
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "40AlgVat"))
                {
                    // Netto is checked first so that setting rbBrutto to false still leaves one
                    // button on. If rbBrutto is then set true, the shared radio group unchecks
                    // netto.
                    rbNetto.Checked = true;
                    rbBrutto.Checked = FKParGrunty.DajObiekt(cntrl.okresO, "40AlgVat").tekstParam == "B";
                }
            }
            catch { }
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "50TermOp"))
                {
                    string[] ar = FKParGrunty.DajObiekt(cntrl.okresO, "50TermOp").tekstParam.Split('|');
                    // If the stored text lacks a pipe, ar[1] throws after the day has already been
                    // set, so only the month keeps its default.
                    tbDzien.Wartosc = int.Parse(ar[0]);
                    tbMies.Wartosc = int.Parse(ar[1]);
                }
            }
            catch { }
            try
            {
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "60WzorPary"))
                {
                    string wzorPary = FKParGrunty.DajObiekt(cntrl.okresO, "60WzorPary").tekstParam;
                    if (!string.IsNullOrWhiteSpace(wzorPary))
                    {
                        if (wzorPary == "A")
                        {
                            rbnWzorA.Checked = true;
                        }
                        else if (wzorPary == "B")
                        {
                            rbnWzorB.Checked = true;
                        }
                    }
                }
            }
            catch { }
            // Called explicitly because setting cbCzyVAT.Checked to its current value raises no
            // CheckedChanged. For example, a stored "N" on an unchecked box would otherwise leave
            // the VAT controls' visibility unset.
            UstawVisible();
        }

        /// <summary>
        /// Fills the fields common to every newly inserted parameter row; the caller adds the name,
        /// code and value.
        /// </summary>
        private FKParGrunty DajPar()
        {
            return new FKParGrunty
            {
                aktywna = true,
                dataCzas = DateTime.Now,
                dodOpisParam = "",
                okresO = cntrl.okresO,
                status = ""
            };
        }

        private void cbCzyVAT_CheckedChanged(object sender, EventArgs e)
        {
            UstawVisible();
        }
        /// <summary>
        /// The rate combo, the gross/net buttons and their labels are shown only while VAT applies.
        /// Their values are still saved when they are hidden.
        /// </summary>
        private void UstawVisible()
        {
            cbStawkaVAT.Visible = cbCzyVAT.Checked;
            rbBrutto.Visible = cbCzyVAT.Checked;
            rbNetto.Visible = cbCzyVAT.Checked;
            label2.Visible = cbCzyVAT.Checked;
            label4.Visible = cbCzyVAT.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also releases the extender component added to it in
            // InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The day field is limited to 1–31 and the month field to 1–12. Brutto
        /// and pattern A start checked. The pattern buttons sit in panel2, so they form a radio
        /// group separate from brutto/netto. The Cancel button closes the dialog through its
        /// DialogResult without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AnulujButton = new Button();
            this.okButton = new Button();
            this.grupaPlatnikowProstaKontralka = new ProstySlownikKontrolka();
            this.label3 = new Label();
            this.infraFormExtender1 = new InfraFormExtender(this.components);
            this.label1 = new Label();
            this.cbCzyVAT = new CheckBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.rbBrutto = new RadioButton();
            this.rbNetto = new RadioButton();
            this.label5 = new Label();
            this.tbDzien = new NumBox();
            this.tbMies = new NumBox();
            this.label6 = new Label();
            this.cbStawkaVAT = new ComboBox();
            this.panel1 = new Panel();
            this.label7 = new Label();
            this.rbnWzorA = new RadioButton();
            this.rbnWzorB = new RadioButton();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // AnulujButton
            // 
            this.AnulujButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AnulujButton.DialogResult = DialogResult.Cancel;
            this.AnulujButton.ImageAlign = ContentAlignment.MiddleRight;
            this.AnulujButton.Location = new Point(579, 15);
            this.AnulujButton.Name = "AnulujButton";
            this.AnulujButton.Size = new Size(75, 23);
            this.AnulujButton.TabIndex = 38;
            this.AnulujButton.Text = "Anuluj";
            this.AnulujButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.ImageAlign = ContentAlignment.MiddleRight;
            this.okButton.Location = new Point(498, 15);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 37;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // grupaPlatnikowProstaKontralka
            // 
            this.grupaPlatnikowProstaKontralka._MaskaInfra = false;
            this.grupaPlatnikowProstaKontralka.CharacterCasing = CharacterCasing.Upper;
            this.grupaPlatnikowProstaKontralka.CzlonPo = "";
            this.grupaPlatnikowProstaKontralka.CzlonPrzed = "";
            this.grupaPlatnikowProstaKontralka.EditMask = null;
            this.grupaPlatnikowProstaKontralka.KlasaDziedzinowa = "Infra.NFK.FKObEw";
            this.grupaPlatnikowProstaKontralka.Location = new Point(140, 21);
            this.grupaPlatnikowProstaKontralka.MaxLength = 32767;
            this.grupaPlatnikowProstaKontralka.Name = "grupaPlatnikowProstaKontralka";
            this.grupaPlatnikowProstaKontralka.NullText = null;
            this.grupaPlatnikowProstaKontralka.PlikDLL = "nfk.dll";
            this.grupaPlatnikowProstaKontralka.Size = new Size(405, 20);
            this.grupaPlatnikowProstaKontralka.StosunekDlugosci = new decimal(new int[] { 2, 0, 0, 0 });
            this.grupaPlatnikowProstaKontralka.StronaOpisu = StronaWyswietlania.Prawa;
            this.grupaPlatnikowProstaKontralka.TabIndex = 0;
            this.grupaPlatnikowProstaKontralka.Wartosc = null;
            this.grupaPlatnikowProstaKontralka.OnSzukajClick += new Szukaj(this.grupaPlatnikowProstaKontralka_OnSzukajClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(28, 28);
            this.label3.Name = "label3";
            this.label3.Size = new Size(86, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Grupa płatników";
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.infraFormExtender1.Location = new Point(24, 22);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 39;
            this.infraFormExtender1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 57);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Ustawa VAT";
            // 
            // cbCzyVAT
            // 
            this.cbCzyVAT.AutoSize = true;
            this.cbCzyVAT.Location = new Point(160, 56);
            this.cbCzyVAT.Name = "cbCzyVAT";
            this.cbCzyVAT.Size = new Size(15, 14);
            this.cbCzyVAT.TabIndex = 41;
            this.cbCzyVAT.UseVisualStyleBackColor = true;
            this.cbCzyVAT.CheckedChanged += new EventHandler(this.cbCzyVAT_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(48, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(114, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Domyślna stawka VAT";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(48, 123);
            this.label4.Name = "label4";
            this.label4.Size = new Size(170, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "Algorytm naliczania VAT od kwoty:";
            // 
            // rbBrutto
            // 
            this.rbBrutto.AutoSize = true;
            this.rbBrutto.Checked = true;
            this.rbBrutto.Location = new Point(252, 118);
            this.rbBrutto.Name = "rbBrutto";
            this.rbBrutto.Size = new Size(52, 17);
            this.rbBrutto.TabIndex = 45;
            this.rbBrutto.TabStop = true;
            this.rbBrutto.Text = "brutto";
            this.rbBrutto.UseVisualStyleBackColor = true;
            // 
            // rbNetto
            // 
            this.rbNetto.AutoSize = true;
            this.rbNetto.Location = new Point(252, 141);
            this.rbNetto.Name = "rbNetto";
            this.rbNetto.Size = new Size(49, 17);
            this.rbNetto.TabIndex = 46;
            this.rbNetto.Text = "netto";
            this.rbNetto.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(28, 175);
            this.label5.Name = "label5";
            this.label5.Size = new Size(269, 13);
            this.label5.TabIndex = 47;
            this.label5.Text = "Termin zapłaty dla opłat z poprzedniego okresu - dzień:";
            // 
            // tbDzien
            // 
            this.tbDzien.Location = new Point(303, 168);
            this.tbDzien.Max = new decimal(new int[] { 31, 0, 0, 0 });
            this.tbDzien.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbDzien.Name = "tbDzien";
            this.tbDzien.Picture = "2";
            this.tbDzien.Size = new Size(26, 20);
            this.tbDzien.TabIndex = 51;
            this.tbDzien.Text = "1";
            this.tbDzien.TextAlign = HorizontalAlignment.Right;
            this.tbDzien.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbDzien.WykrzyknikZLewej = true;
            // 
            // tbMies
            // 
            this.tbMies.Location = new Point(413, 168);
            this.tbMies.Max = new decimal(new int[] { 12, 0, 0, 0 });
            this.tbMies.Min = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbMies.Name = "tbMies";
            this.tbMies.Picture = "2";
            this.tbMies.Size = new Size(28, 20);
            this.tbMies.TabIndex = 52;
            this.tbMies.Text = "1";
            this.tbMies.TextAlign = HorizontalAlignment.Right;
            this.tbMies.Wartosc = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbMies.WykrzyknikZLewej = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(362, 175);
            this.label6.Name = "label6";
            this.label6.Size = new Size(45, 13);
            this.label6.TabIndex = 53;
            this.label6.Text = "miesiąc:";
            // 
            // cbStawkaVAT
            // 
            this.cbStawkaVAT.FormattingEnabled = true;
            this.cbStawkaVAT.Location = new Point(252, 81);
            this.cbStawkaVAT.Name = "cbStawkaVAT";
            this.cbStawkaVAT.Size = new Size(77, 21);
            this.cbStawkaVAT.TabIndex = 54;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.AnulujButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(670, 57);
            this.panel1.TabIndex = 55;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(28, 206);
            this.label7.Name = "label7";
            this.label7.Size = new Size(143, 13);
            this.label7.TabIndex = 56;
            this.label7.Text = "Nr pary tworzony wg wzorca:";
            // 
            // rbnWzorA
            // 
            this.rbnWzorA.AutoSize = true;
            this.rbnWzorA.Checked = true;
            this.rbnWzorA.Location = new Point(7, 7);
            this.rbnWzorA.Name = "rbnWzorA";
            this.rbnWzorA.Size = new Size(234, 17);
            this.rbnWzorA.TabIndex = 57;
            this.rbnWzorA.TabStop = true;
            this.rbnWzorA.Text = "RRRR/NN gdzie RRRR=rok, NN=nr decyzji";
            this.rbnWzorA.UseVisualStyleBackColor = true;
            // 
            // rbnWzorB
            // 
            this.rbnWzorB.AutoSize = true;
            this.rbnWzorB.Location = new Point(7, 30);
            this.rbnWzorB.Name = "rbnWzorB";
            this.rbnWzorB.Size = new Size(202, 17);
            this.rbnWzorB.TabIndex = 58;
            this.rbnWzorB.Text = "RR/NN gdzie RR=rok, NN=nr decyzji";
            this.rbnWzorB.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbnWzorB);
            this.panel2.Controls.Add(this.rbnWzorA);
            this.panel2.Location = new Point(243, 197);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(255, 57);
            this.panel2.TabIndex = 59;
            // 
            // FrmParametry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(670, 337);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cbStawkaVAT);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbMies);
            this.Controls.Add(this.tbDzien);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rbNetto);
            this.Controls.Add(this.rbBrutto);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbCzyVAT);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grupaPlatnikowProstaKontralka);
            this.Controls.Add(this.label3);
            this.Name = "FrmParametry";
            this.Text = "Parametry";
            this.Load += new EventHandler(this.FrmParametry_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
