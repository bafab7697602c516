/*
 * Shows a modal dialog that edits one amount row of a document group, whether it is being added or
 * modified. The caller sets XidokoKwota, XidokoGrupa and, when adding, DTKwoty, then calls
 * OtworzFrmFKDokObceKwotyDM. That method fetches the lookup controllers, fills the controls from
 * the row and group, and shows the dialog. On OK, validation runs first and the edited values are
 * then written back into the row field. In add mode the header/position radios suggest the next
 * free number, and validation rejects duplicates and out-of-range numbers. A VAT register position
 * field is shown only under conditions set by the group and a global parameter.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;



using Infra.XInfra;
using Infra.Standardy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.NFK;


#endregion
namespace Infra.NFK.ObceSystemy
{
    public class FrmFKDokObceKwotyDM : System.Windows.Forms.Form
    {
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private Infra.Formy.NumbersTextBox numKwoty;
        private Infra.Formy.NazwaTextBox txtOpis;
        private ProstySlownikKontrolka pskSyKwoty;
        private System.Windows.Forms.GroupBox grBNP;
        private System.Windows.Forms.RadioButton rbP;
        private System.Windows.Forms.RadioButton rbN;
        private ProstySlownikKontrolka pskKlasPozycji;
        /// <summary>
        /// Read by WypelnijKontrolki and overwritten by btnOK_Click, so after an OK result the
        /// caller reads the edited values back through XidokoKwota.
        /// </summary>
        private XIDokObceKwoty xidokoKwota;
        public XIDokObceKwoty XidokoKwota
        {
            get { return xidokoKwota; }
            set { xidokoKwota = value; }
        }
        /// <summary>
        /// Must be set before opening: WypelnijKontrolki and the lookup handlers read its period,
        /// register kind and dates, including .Value on nullable members.
        /// </summary>
        private XIDokObceGrupy xidokoGrupa;
        public XIDokObceGrupy XidokoGrupa
        {
            set { xidokoGrupa = value; }
        }
        private Label labelKlas;
        /// <summary>
        /// True in add mode. It unlocks number entry, the duplicate and range checks and the
        /// automatic number suggestion.
        /// </summary>
        private bool dopisywanie = false;
        private CntrlFKKwotyDoDekretacji cntrlFKKwoty;
        private CntrlFKKlasyfikatoryPozDok cntrlFKKlas;

        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Read only in add mode, for the duplicate check and the next-number suggestion, so it
        /// must be set before opening in that mode.
        /// </summary>
        private DSObceSystemy.XIDokObceKwotyDataTable dtKwoty;
        public DSObceSystemy.XIDokObceKwotyDataTable DTKwoty
        {
            set { dtKwoty = value; }
        }
        private Infra.XInfra.XOkresy okres;
        private System.ComponentModel.IContainer components;
        private ProstySlownikKontrolka pskPozEwVat;
        private Label lblPozEwVat;

        public FrmFKDokObceKwotyDM(Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }
        /// <summary>
        /// upr and the mode are stored before WypelnijKontrolki runs, because filling reads
        /// dopisywanie and the lookups use the controllers. Only btnOK_Click sets OK; btnAnuluj
        /// returns Cancel.
        /// </summary>
        public DialogResult OtworzFrmFKDokObceKwotyDM(IWin32Window oknoRodzica, Infra.Bezpieczenstwo.Uprawnienia upr, bool dopisywanie_ = false)
        {
            this.upr = upr;
            dopisywanie = dopisywanie_;
            cntrlFKKwoty = CntrlFKKwotyDoDekretacji.DajUchwyt(upr, okres);
            cntrlFKKlas = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, okres);
            WypelnijKontrolki();
            return this.ShowDialog(oknoRodzica);
        }
        private void WypelnijKontrolki()
        {
            pskSyKwoty.CzlonPrzed = xidokoGrupa.okresO.Value.ToString();
            pskKlasPozycji.CzlonPrzed = xidokoGrupa.rdRejestruFK;

            // Missing values default to number 1 and type 'N'. Checking rbN here fires
            // rbNP_CheckedChanged, which in add mode can replace this number with a suggestion
            // taken from dtKwoty.
            numKwoty.Text = xidokoKwota.nrKwoty.GetValueOrDefault(1).ToString();
            rbN.Checked = xidokoKwota.naglCzyPozycja.GetValueOrDefault('N') == 'N';
            rbP.Checked = xidokoKwota.naglCzyPozycja.GetValueOrDefault('N') == 'P';
            pskSyKwoty.Text = xidokoKwota.kwotaDoDekretacjiFK;
            txtOpis.Text = xidokoKwota.opisKwoty;
            pskKlasPozycji.Text = xidokoKwota.syKlasyfikacjiKwotyFK;
            numKwoty.Enabled = dopisywanie;
            if (!dopisywanie)
            {
                // In edit mode, rows numbered 100 or more keep their description and
                // header/position choice locked.
                if (int.Parse(numKwoty.Text) >= 100)
                {
                    txtOpis.Enabled = false;
                    grBNP.Enabled = false;
                }
            }
            FKParGlob parzakOpN = FKParGlob.DajObiekt(xidokoGrupa.okresO.Value, "10ZakOpN");
            // The VAT field appears only when grupaDokRodzSystemu is 90, the parameter text equals
            // bool.TrueString ("True") and a dated register entry exists for the group.
            if (xidokoGrupa.grupaDokRodzSystemu == 90 && parzakOpN != null && parzakOpN.tekstParam == bool.TrueString)
            {
                DateTime? dtObowNaDzien = FKPozEwidencjiVat.DajOstatniaDataObowOd(xidokoGrupa.okresO.Value, xidokoGrupa.podgrupaNrSystemu.Value, xidokoGrupa.odDnia.Value);
                if (dtObowNaDzien != null)
                {
                    pskPozEwVat.Visible = true;
                    pskPozEwVat.Enabled = true;
                    // The date is stored as short-date text, and pskPozEwVat_OnSzukajClick parses
                    // it back with DateTime.Parse.
                    pskPozEwVat.CzlonPrzed = dtObowNaDzien.Value.ToShortDateString();
                    lblPozEwVat.Visible = true;
                    if (!dopisywanie)
                    {
                        // In add mode the VAT field starts empty.
                        pskPozEwVat.Text = xidokoKwota.pozEwVat;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validate runs the controls' checks, including numKwoty__CustomValidation. Values are
            // copied only if it succeeds.
            if (InfraFormExtender.Validate(this))
            {
                xidokoKwota.naglCzyPozycja = (char?)(rbN.Checked ? 'N' : 'P');
                xidokoKwota.nrKwoty = int.Parse(numKwoty.Text);
                xidokoKwota.opisKwoty = txtOpis.Text;
                xidokoKwota.kwotaDoDekretacjiFK = pskSyKwoty.Text;
                xidokoKwota.syKlasyfikacjiKwotyFK = pskKlasPozycji.Text;
                // When the field is hidden, the row's existing pozEwVat is left unchanged.
                if (pskPozEwVat.Visible)
                {
                    xidokoKwota.pozEwVat = pskPozEwVat.Text;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Checks apply only in add mode. The number must not be empty or start with zero, must not
        /// exceed 9 for a header or 13 for a position, and must not already exist with the same
        /// type in dtKwoty.
        /// </summary>
        private void numKwoty__CustomValidation(object sender, Infra.Formy.CustomValidationEventArgs e)
        {
            if (dopisywanie)
            {
                // Rejecting a leading "0" also rejects 0 itself, which sets the lower bound of 1.
                if (numKwoty.Text.Length < 1 || numKwoty.Text.Trim().StartsWith("0"))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Błedna wartość";
                    return;
                }
                try
                {
                    int nr = int.Parse(numKwoty.Text);
                    int maxNr = 9;
                    if (rbP.Checked)
                    {
                        maxNr = 13;
                    }
                    if (nr > maxNr)
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = string.Format("Błedna wartość - musi zawierać się w przedziale 1 - {0}", maxNr.ToString());
                        return;
                    }
                    string nagPoz = rbN.Checked ? "N" : "P";
                    if (dtKwoty.Count > 0)
                    {
                        int nrB = int.Parse(numKwoty.Text);
                        try
                        {
                            // Example: with rbP checked, "5" fails if dtKwoty has NrKwoty 5 with
                            // "P", but passes if the only row 5 is "N". The inner catch turns any
                            // exception thrown while reading rows into the generic error.
                            if (dtKwoty.Where(d => d.NrKwoty == nrB && d.NaglCzyPozycja == nagPoz).Select(d => d.NrKwoty).Count() > 0)
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = string.Format("Błedna wartość - pozycja już istnieje - {0}", numKwoty.Text);
                                return;
                            }
                        }
                        catch
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Błedna wartość";
                        }
                    }

                }
                catch
                {
                    // Catches a failed int.Parse and other exceptions in this block.
                    e.CriticalError = true;
                    e.ErrorMessage = "Błedna wartość ";
                }
            }
        }

        private void pskSyKwoty_OnSzukajClick(object sender, EventArgs args)
        {
            string kwotaBx = pskSyKwoty.Text;
            // The search is limited by the group's register kind and start date. The typed text is
            // restored if nothing is picked.
            FKKwotyDoDekretacji fkKwotyDoDek = cntrlFKKwoty.Szukaj(xidokoGrupa.rdRejestruFK, xidokoGrupa.odDnia.Value, this);
            if (fkKwotyDoDek != null)
            {
                pskSyKwoty.Text = fkKwotyDoDek.kwotaKod;
            }
            else
            {
                pskSyKwoty.Text = kwotaBx;
            }
        }
        private void pskKlasPozycji_OnSzukajClick(object sender, EventArgs args)
        {
            string pozBx = pskKlasPozycji.Text;
            // Same restore-on-cancel pattern as the amount symbol lookup, limited by register kind
            // only.
            FKKlasyfikatoryPozDok fkKlasPoz = cntrlFKKlas.Szukaj(xidokoGrupa.rdRejestruFK, this);
            if (fkKlasPoz != null)
            {
                pskKlasPozycji.Text = fkKlasPoz.syKlasyfPoz;
            }
            else
            {
                pskKlasPozycji.Text = pozBx;
            }
        }

        /// <summary>
        /// Both radios share this handler, so one click raises it twice: once for the radio that
        /// unchecks and once for the one that checks.
        /// </summary>
        private void rbNP_CheckedChanged(object sender, EventArgs e)
        {
            if (dopisywanie)
            {
                string nagPoz = rbN.Checked ? "N" : "P";
                if (dtKwoty.Count > 0)
                {
                    int nrKwoty = 1;
                    try
                    {
                        // The suggestion is the highest number below 100 of the chosen type, plus
                        // 1. Example: "P" rows 1, 2 and 100 give 3. No matching rows makes Max
                        // throw, and the catch sets 1.
                        nrKwoty = dtKwoty.Where(d => d.NrKwoty < 100 && d.NaglCzyPozycja == nagPoz).Select(d => d.NrKwoty).Max() + 1;
                    }
                    catch
                    {
                        nrKwoty = 1;
                    }
                    numKwoty.Text = nrKwoty.ToString();
                }
            }
            labelKlas.ResetText();
            // For a position, when the group's czyIndeksPozycjiKlasyfKwoty is true, the classifier
            // is disabled and cleared, and the label shows the note.
            pskKlasPozycji.Enabled = !(rbP.Checked && xidokoGrupa.czyIndeksPozycjiKlasyfKwoty.GetValueOrDefault(false));
            if (!pskKlasPozycji.Enabled)
            {
                pskKlasPozycji.ResetText();
                labelKlas.Text = "(wg pola Indeks)";
            }
        }

        private void FrmFKDokObceKwotyDM_Load(object sender, EventArgs e)
        {
            // Focus goes to the first enabled control among the radio group, number and
            // description, with the amount symbol as the fallback.
            if (grBNP.Enabled)
            {
                rbN.Focus();
            }
            else if (numKwoty.Enabled)
            {
                numKwoty.Focus();
            }
            else if (txtOpis.Enabled)
            {
                txtOpis.Focus();
            }
            else
            {
                pskSyKwoty.Focus();
            }
        }

        private void pskPozEwVat_OnSzukajClick(object sender, EventArgs args)
        {
            // A fresh controller is created for each search. The date comes back out of
            // CzlonPrzed, and the text stays unchanged if nothing is picked.
            CntrlFKPozEwidencjiVat cntrlFKPozEwVat = new CntrlFKPozEwidencjiVat(upr, okres);
            FKPozEwidencjiVat fKPozEwidencjiVat = cntrlFKPozEwVat.Szukaj("Z", DateTime.Parse(pskPozEwVat.CzlonPrzed), this);
            if (fKPozEwidencjiVat != null)
            {
                pskPozEwVat.Text = fKPozEwidencjiVat.pozEwVat;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.numKwoty = new Infra.Formy.NumbersTextBox();
            this.txtOpis = new Infra.Formy.NazwaTextBox();
            this.pskSyKwoty = new Infra.Formy.ProstySlownikKontrolka();
            this.grBNP = new System.Windows.Forms.GroupBox();
            this.rbP = new System.Windows.Forms.RadioButton();
            this.rbN = new System.Windows.Forms.RadioButton();
            this.pskKlasPozycji = new Infra.Formy.ProstySlownikKontrolka();
            this.labelKlas = new System.Windows.Forms.Label();
            this.pskPozEwVat = new Infra.Formy.ProstySlownikKontrolka();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPozEwVat = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.grBNP.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Numer kolejny kwoty";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Opis ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 26);
            this.label1.TabIndex = 36;
            this.label1.Text = "Symbol kwoty\r\ndo dekretacji";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 26);
            this.label2.TabIndex = 39;
            this.label2.Text = "Klasyfikator pozycji\r\ndokumentu";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.infraFormExtender1);
            this.panel1.Controls.Add(this.btnAnuluj);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 181);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(476, 39);
            this.panel1.TabIndex = 20;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(3, 9);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(186, 21);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 7;
            this.infraFormExtender1.TabStop = false;
            this.infraFormExtender1.Visible = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Image = global::Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new System.Drawing.Point(392, 9);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 8;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = global::Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(311, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // numKwoty
            // 
            this.numKwoty._NazwaPola = "Numer kwoty";
            this.numKwoty.FieldReference = "";
            this.numKwoty.Location = new System.Drawing.Point(142, 36);
            this.numKwoty.MaxLength = 1;
            this.numKwoty.Name = "numKwoty";
            this.numKwoty.Required = true;
            this.numKwoty.Size = new System.Drawing.Size(22, 20);
            this.numKwoty.TabIndex = 2;
            this.numKwoty._CustomValidation += new Infra.Formy.ValidateControl(this.numKwoty__CustomValidation);
            // 
            // txtOpis
            // 
            this.txtOpis.Location = new System.Drawing.Point(142, 62);
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.Size = new System.Drawing.Size(224, 20);
            this.txtOpis.TabIndex = 4;
            // 
            // pskSyKwoty
            // 
            this.pskSyKwoty._MaskaInfra = false;
            this.pskSyKwoty._NazwaPola = "Symbol kwoty";
            this.pskSyKwoty.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskSyKwoty.CzlonPo = "";
            this.pskSyKwoty.CzlonPrzed = "";
            this.pskSyKwoty.EditMask = null;
            this.pskSyKwoty.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskSyKwoty.KlasaDziedzinowa = "Infra.NFK.FKKwotyDoDekretacji";
            this.pskSyKwoty.Location = new System.Drawing.Point(142, 89);
            this.pskSyKwoty.MaxLength = 32767;
            this.pskSyKwoty.Name = "pskSyKwoty";
            this.pskSyKwoty.NullText = null;
            this.pskSyKwoty.PlikDLL = "NFK.dll";
            this.pskSyKwoty.Size = new System.Drawing.Size(312, 20);
            this.pskSyKwoty.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskSyKwoty.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSyKwoty.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskSyKwoty.TabIndex = 5;
            this.pskSyKwoty.Wartosc = null;
            this.pskSyKwoty.Wymagane = false;
            this.pskSyKwoty.OnSzukajClick += new Infra.Formy.Szukaj(this.pskSyKwoty_OnSzukajClick);
            // 
            // grBNP
            // 
            this.grBNP.Controls.Add(this.rbP);
            this.grBNP.Controls.Add(this.rbN);
            this.grBNP.Location = new System.Drawing.Point(15, 0);
            this.grBNP.Name = "grBNP";
            this.grBNP.Size = new System.Drawing.Size(351, 31);
            this.grBNP.TabIndex = 1;
            this.grBNP.TabStop = false;
            // 
            // rbP
            // 
            this.rbP.AutoSize = true;
            this.rbP.Location = new System.Drawing.Point(156, 8);
            this.rbP.Name = "rbP";
            this.rbP.Size = new System.Drawing.Size(62, 17);
            this.rbP.TabIndex = 1;
            this.rbP.TabStop = true;
            this.rbP.Text = "Pozycja";
            this.rbP.UseVisualStyleBackColor = true;
            this.rbP.CheckedChanged += new System.EventHandler(this.rbNP_CheckedChanged);
            // 
            // rbN
            // 
            this.rbN.AutoSize = true;
            this.rbN.Location = new System.Drawing.Point(12, 9);
            this.rbN.Name = "rbN";
            this.rbN.Size = new System.Drawing.Size(75, 17);
            this.rbN.TabIndex = 0;
            this.rbN.TabStop = true;
            this.rbN.Text = "Nagłówek";
            this.rbN.UseVisualStyleBackColor = true;
            this.rbN.CheckedChanged += new System.EventHandler(this.rbNP_CheckedChanged);
            // 
            // pskKlasPozycji
            // 
            this.pskKlasPozycji._MaskaInfra = false;
            this.pskKlasPozycji._NazwaPola = "Klasyfikator pozycji";
            this.pskKlasPozycji.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskKlasPozycji.CzlonPo = "";
            this.pskKlasPozycji.CzlonPrzed = "";
            this.pskKlasPozycji.EditMask = null;
            this.pskKlasPozycji.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskKlasPozycji.KlasaDziedzinowa = "Infra.NFK.FKKlasyfikatoryPozDok";
            this.pskKlasPozycji.Location = new System.Drawing.Point(142, 117);
            this.pskKlasPozycji.MaxLength = 32767;
            this.pskKlasPozycji.Name = "pskKlasPozycji";
            this.pskKlasPozycji.NullText = null;
            this.pskKlasPozycji.PlikDLL = "NFK.dll";
            this.pskKlasPozycji.Size = new System.Drawing.Size(312, 20);
            this.pskKlasPozycji.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskKlasPozycji.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskKlasPozycji.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskKlasPozycji.TabIndex = 6;
            this.pskKlasPozycji.Wartosc = null;
            this.pskKlasPozycji.Wymagane = false;
            this.pskKlasPozycji.OnSzukajClick += new Infra.Formy.Szukaj(this.pskKlasPozycji_OnSzukajClick);
            // 
            // labelKlas
            // 
            this.labelKlas.AutoSize = true;
            this.labelKlas.Location = new System.Drawing.Point(139, 140);
            this.labelKlas.Name = "labelKlas";
            this.labelKlas.Size = new System.Drawing.Size(0, 13);
            this.labelKlas.TabIndex = 40;
            // 
            // pskPozEwVat
            // 
            this.pskPozEwVat._MaskaInfra = false;
            this.pskPozEwVat._NazwaPola = "Klasyfikator pozycji";
            this.pskPozEwVat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pskPozEwVat.CzlonPo = "";
            this.pskPozEwVat.CzlonPrzed = "";
            this.pskPozEwVat.EditMask = null;
            this.pskPozEwVat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskPozEwVat.Enabled = false;
            this.pskPozEwVat.KlasaDziedzinowa = "Infra.NFK.FKKlasyfikatoryPozDok";
            this.pskPozEwVat.Location = new System.Drawing.Point(142, 145);
            this.pskPozEwVat.MaxLength = 32767;
            this.pskPozEwVat.Name = "pskPozEwVat";
            this.pskPozEwVat.NullText = null;
            this.pskPozEwVat.PlikDLL = "NFK.dll";
            this.pskPozEwVat.Size = new System.Drawing.Size(312, 20);
            this.pskPozEwVat.StosunekDlugosci = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pskPozEwVat.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskPozEwVat.StronaOpisu = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskPozEwVat.TabIndex = 41;
            this.pskPozEwVat.Visible = false;
            this.pskPozEwVat.Wartosc = null;
            this.pskPozEwVat.Wymagane = false;
            this.pskPozEwVat.OnSzukajClick += new Infra.Formy.Szukaj(this.pskPozEwVat_OnSzukajClick);
            // 
            // lblPozEwVat
            // 
            this.lblPozEwVat.AutoSize = true;
            this.lblPozEwVat.Location = new System.Drawing.Point(12, 149);
            this.lblPozEwVat.Name = "lblPozEwVat";
            this.lblPozEwVat.Size = new System.Drawing.Size(115, 13);
            this.lblPozEwVat.TabIndex = 42;
            this.lblPozEwVat.Text = "Pozycja ewidencji VAT";
            this.lblPozEwVat.Visible = false;
            // 
            // FrmFKDokObceKwotyDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 220);
            this.ControlBox = false;
            this.Controls.Add(this.lblPozEwVat);
            this.Controls.Add(this.pskPozEwVat);
            this.Controls.Add(this.labelKlas);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pskKlasPozycji);
            this.Controls.Add(this.grBNP);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pskSyKwoty);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtOpis);
            this.Controls.Add(this.numKwoty);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKDokObceKwotyDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Specyfikacja kwot - dopisywanie/modyfikacja";
            this.Load += new System.EventHandler(this.FrmFKDokObceKwotyDM_Load);
            this.panel1.ResumeLayout(false);
            this.grBNP.ResumeLayout(false);
            this.grBNP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
