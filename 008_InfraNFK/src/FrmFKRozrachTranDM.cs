/*
 * Modal dialog for adding or editing one FKRozrachTran record. The caller opens it through Dodaj
 * or Modyfikuj, which prefill and lock fields and then block on ShowDialog. On OK, the form
 * validates its fields and turns the combo selection into a character code and a flag. It then
 * builds a new FKRozrachTran and hands it to the controller's DodajInt or ModyfikujInt. The saved
 * record is returned through ret, which is null after cancel or a failed save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    public class FrmFKRozrachTranDM : Form
    {
        private Uprawnienia upr;
        private CntrlFKRozrachTran cntrl;
        
        //Praca w trybie modyfikacji
        private Boolean modyfikacja = false;
        /// <summary>
        /// Entity being edited; its period, code, installation flag and creator data are carried
        /// into the replacement record built on OK.
        /// </summary>
        private FKRozrachTran modyfikowany;

        /// <summary>
        /// Result read by Dodaj and Modyfikuj after ShowDialog returns; it is set only when the
        /// controller call succeeds.
        /// </summary>
        private FKRozrachTran ret = null;

        XOkresy okres;

        private IContainer components = null;
        private InfraTextBox txtNazwa;
        private InfraTextBox txtRodzajDokumentu;
        private InfraCombo cmbRodzajRozrachunku;
        private NumbersTextBox txtIloscDni;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private InfraFormExtender infraFormExtender1;
        private Button btnOK;
        private Button btnAnuluj;

        public FrmFKRozrachTranDM(Uprawnienia upr, CntrlFKRozrachTran cntrl, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        internal FKRozrachTran Dodaj(IWin32Window oknoRodzica)
        {
            // The designer title ends with " - ", so the mode word is appended to it.
            this.Text = this.Text + "dopisywanie";
            this.txtRodzajDokumentu.Select();

            this.ShowDialog(oknoRodzica);
            return this.ret;
        }

        internal FKRozrachTran Modyfikuj(FKRozrachTran ent, IWin32Window oknoRodzica)
        {
            this.Text = this.Text + "modyfikacja";
            this.modyfikacja = true;
            this.modyfikowany = ent;

            this.txtRodzajDokumentu.Text = ent.syRozrachTran;
            this.txtNazwa.Text = ent.nzRozrachTran;
            // Codes other than N, Z or R select no combo entry, so required-field validation will
            // demand a choice before OK succeeds.
            switch (ent.rozrachTran)
            {
                case 'N': cmbRodzajRozrachunku.SelectedIndex = 0; break;
                case 'Z': cmbRodzajRozrachunku.SelectedIndex = 1; break;
                case 'R': cmbRodzajRozrachunku.SelectedIndex = 2; break;
            }
            txtIloscDni.Text = ent.dniDoZaplaty.ToString();
            // Installation entries allow only the days field to change. Other entries lock just
            // the document code, because edits keep the code from modyfikowany.
            if (ent.czyWpisInstalacyjny)
            {
                this.txtNazwa.ReadOnly = true;
                this.txtNazwa.TabStop = false;

                this.txtRodzajDokumentu.ReadOnly = true;
                this.txtRodzajDokumentu.TabStop = false;

                cmbRodzajRozrachunku.ReadOnly = true;
                cmbRodzajRozrachunku.TabStop = false;

                 txtIloscDni.Select();
            }
            else
            {
                this.txtRodzajDokumentu.ReadOnly = true;
                this.txtRodzajDokumentu.TabStop = false;

                this.txtNazwa.Select();
            }

            this.ShowDialog(oknoRodzica);
            return this.ret;
        }

        //Obsługa zdarzeń

        private void txtIloscDni__CustomValidation( object sender, CustomValidationEventArgs e)
        {
            try
            {
                // Parse throws on empty, non-numeric or overflowing text. The catch reports the
                // same message, so any of these blocks saving just as a negative number does.
                if (Int32.Parse(this.txtIloscDni.Text) < 0)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Ilość dni do zapłaty musi być większa bądź równa zeru" ;
                }

            }
            catch
            {
                e.CriticalError = true;
                e.ErrorMessage = "Ilość dni do zapłaty musi być większa bądź równa zeru" ;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs the extender's checks, including required fields and the custom days
            // validation, before anything is built or saved.
            if (!InfraFormExtender.Validate(this)) return;

            char rr = '\0';
            Boolean wp = false;

            // Index 2 ('R') is the only choice that sets the flag to true. An unselected combo
            // would leave '\0' and false, but validation requires a selection.
            switch(cmbRodzajRozrachunku.SelectedIndex)
            {
                case 0: 
                    rr = 'N';
                    wp = false;
                    break;
                case 1:
                    rr = 'Z';
                    wp = false;
                    break;
                case 2:
                    rr = 'R';
                    wp = true;
                    break;
            }

            if (this.modyfikacja)
            {
                // Edit keeps the original period, code, installation flag and creator login and
                // time. Only the name, kind, flag and days change, and the modifier becomes the
                // current login with the current time.
                this.ret = new FKRozrachTran(modyfikowany.okresO,
                                            modyfikowany.syRozrachTran, 
                                            txtNazwa.Text, 
                                            rr,
                                            wp,
                                            Int32.Parse(txtIloscDni.Text),                                            
                                            modyfikowany.czyWpisInstalacyjny,
                                            modyfikowany.oper,
                                            modyfikowany.dataCzasZaloz, 
                                            upr.Login, 
                                            DateTime.Now);
                try
                {
                    cntrl.ModyfikujInt(this.ret);
                }
                catch (Exception exc)
                {
                    // Clearing ret after a failed save means the caller never receives an unsaved
                    // record. The return keeps the dialog open so the user can retry or cancel.
                    this.ret = null;
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exc);
                    return;
                }
            }
            else
            {
                // New records take the period from okres and trimmed text, are never installation
                // entries, and use the current login and time as both creator and modifier.
                this.ret =
                    new FKRozrachTran(okres.okresO,
                                    txtRodzajDokumentu.Text.Trim(), 
                                    txtNazwa.Text.Trim(),
                                    rr,
                                    wp,
                                    Int32.Parse(txtIloscDni.Text),
                                    false,
                                    upr.Login, 
                                    DateTime.Now, 
                                    upr.Login, 
                                    DateTime.Now
                                    );
                try
                {
                    cntrl.DodajInt(this.ret);
                }
                catch (Exception exc)
                {
                    this.ret = null;
                    OknaDialogowe.DodawanieNiePowiodloSie(this, exc);
                    return;
                }
            }

            // Closing ends ShowDialog, so Dodaj or Modyfikuj returns the saved record.
            this.Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Cancel discards any result, so the caller receives null.
            this.ret = null;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtNazwa = new Infra.Formy.InfraTextBox();
            this.txtRodzajDokumentu = new Infra.Formy.InfraTextBox();
            this.cmbRodzajRozrachunku = new Infra.Formy.InfraCombo();
            this.txtIloscDni = new Infra.Formy.NumbersTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRodzajDokumentu)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNazwa
            // 
            this.txtNazwa._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtNazwa._NazwaPola = "Nazwa";
            this.txtNazwa._PoleWymagane = true;
            this.txtNazwa._PowiekszajPierwszaLitere = false;
            this.txtNazwa.EditMask = null;
            this.txtNazwa.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtNazwa.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtNazwa.ErrorInfo.ShowErrorMessage = false;
            this.txtNazwa.Location = new System.Drawing.Point(213, 34);
            this.txtNazwa.MaxLength = 33;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.NullText = null;
            this.txtNazwa.Size = new System.Drawing.Size(327, 20);
            this.txtNazwa.TabIndex = 1;
            this.txtNazwa.Tag = null;
            this.txtNazwa.Value = "";
            // 
            // txtRodzajDokumentu
            // 
            this.txtRodzajDokumentu._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtRodzajDokumentu._NazwaPola = "Rodzaj dokumentu rozrachunkowego";
            this.txtRodzajDokumentu._PoleWymagane = true;
            this.txtRodzajDokumentu._PowiekszajPierwszaLitere = false;
            this.txtRodzajDokumentu.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRodzajDokumentu.EditMask = null;
            this.txtRodzajDokumentu.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtRodzajDokumentu.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtRodzajDokumentu.ErrorInfo.ShowErrorMessage = false;
            this.txtRodzajDokumentu.Location = new System.Drawing.Point(213, 6);
            this.txtRodzajDokumentu.MaxLength = 2;
            this.txtRodzajDokumentu.Name = "txtRodzajDokumentu";
            this.txtRodzajDokumentu.NullText = null;
            this.txtRodzajDokumentu.Size = new System.Drawing.Size(327, 20);
            this.txtRodzajDokumentu.TabIndex = 0;
            this.txtRodzajDokumentu.Tag = null;
            this.txtRodzajDokumentu.Value = "";
            // 
            // cmbRodzajRozrachunku
            // 
            this.cmbRodzajRozrachunku._NazwaPola = "Rodzaj rozrachunku";
            this.cmbRodzajRozrachunku._PierwszaWartosc = 0;
            this.cmbRodzajRozrachunku._Wymagane = true;
            this.cmbRodzajRozrachunku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzajRozrachunku.FormattingEnabled = true;
            this.cmbRodzajRozrachunku.Items.AddRange(new object[] {
            "Należność - dokument powodujący powstanie należności",
            "Zobowiązanie - dokument powodujący powstanie zobowiązania",
            "Zapłata rachunku"});
            this.cmbRodzajRozrachunku.Location = new System.Drawing.Point(213, 62);
            this.cmbRodzajRozrachunku.Name = "cmbRodzajRozrachunku";
            this.cmbRodzajRozrachunku.NullText = null;
            this.cmbRodzajRozrachunku.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbRodzajRozrachunku.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbRodzajRozrachunku.Size = new System.Drawing.Size(327, 21);
            this.cmbRodzajRozrachunku.TabIndex = 2;
            // 
            // txtIloscDni
            // 
            this.txtIloscDni._NazwaPola = "Ilość dni do zapłaty";
            this.txtIloscDni.FieldReference = "";
            this.txtIloscDni.Location = new System.Drawing.Point(213, 90);
            this.txtIloscDni.MaxLength = 3;
            this.txtIloscDni.Name = "txtIloscDni";
            this.txtIloscDni.Size = new System.Drawing.Size(327, 20);
            this.txtIloscDni.TabIndex = 3;
            this.txtIloscDni._CustomValidation += new Infra.Formy.ValidateControl(this.txtIloscDni__CustomValidation);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(187, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Rodzaj dokumentu rozrachunkowego:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Nazwa:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Rodzaj rozrachunku:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Ilość dni do zapłaty:";
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(12, 123);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 9;
            this.infraFormExtender1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(406, 117);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(487, 117);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 5;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // FrmFKRozrachTranDM
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(563, 139);
            this.ControlBox = false;
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.infraFormExtender1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIloscDni);
            this.Controls.Add(this.cmbRodzajRozrachunku);
            this.Controls.Add(this.txtRodzajDokumentu);
            this.Controls.Add(this.txtNazwa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFKRozrachTranDM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Rodzaje dokumentów rozrachunkowych - ";
            ((System.ComponentModel.ISupportInitialize)(this.txtNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRodzajDokumentu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
