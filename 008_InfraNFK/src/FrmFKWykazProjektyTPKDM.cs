/*
 * A modal dialog adds or edits one project entry, made of a name and an optional description. The
 * caller uses Dodaj or Modyfikuj, which set the caption, fill the fields when editing and block on
 * ShowDialog. The OK handler validates the form, builds a fresh entity and passes it to the
 * controller. The method then returns that entity, or null after a cancel or a failed save. The
 * modyfikacja flag, set only by Modyfikuj, chooses between add and edit in both the name check and
 * the save.
 */
using System;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
    public class FrmFKWykazProjektyTPKDM : Form
    {
        #region constructor
        /// <summary>
        /// The period is attached through CntrlXOkresy.ExtendForm after InitializeComponent has
        /// created the controls.
        /// </summary>
        internal FrmFKWykazProjektyTPKDM(Uprawnienia upr, CntrlFKWykazProjektyTPK cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            this.upr = upr;
            this.cntrl = cntrl;
        }
        #endregion

        #region zmienne

        private Uprawnienia upr;
        private CntrlFKWykazProjektyTPK cntrl;
        /// <summary>
        /// Result handed back by Dodaj and Modyfikuj: set only when the controller call succeeds,
        /// otherwise left or reset to null.
        /// </summary>
        private FKWykazProjektyTPK ent;
        /// <summary>
        /// Entry being edited; it supplies the symbol and the creation login and time that an edit
        /// keeps.
        /// </summary>
        private FKWykazProjektyTPK modyfikowany;

        bool modyfikacja;
        XOkresy okres;

        private System.ComponentModel.IContainer components;
        private InfraTextBox txtProjekt;
        private InfraTextBox txtOpis;
        private Button btnOk;
        private Button btnAnuluj;
        private Label label1;
        private Label label2;
        private InfraFormExtender infraFormExtender1;
        #endregion

        #region Dodaj i modyfikuj

        internal FKWykazProjektyTPK Dodaj(IWin32Window oknoRodzica)
        {
            this.Text = this.Text + "dodawanie";
            this.txtProjekt.Select();
            this.ShowDialog(oknoRodzica);
            return ent;
        }

        internal FKWykazProjektyTPK Modyfikuj(FKWykazProjektyTPK ent, IWin32Window oknoRodzica)
        {
            this.Text = this.Text + "modyfikacja";
            this.txtProjekt.Text = ent.nzProjektu;
            this.txtOpis.Text = ent.opis512;
            this.modyfikowany = ent;
            this.modyfikacja = true;
            this.txtProjekt.Select();
            this.ShowDialog(oknoRodzica);
            return this.ent;
        }

        #endregion

        #region validations and events

        /// <summary>
        /// Setting CriticalError rejects a duplicate name; in edit mode the edited entry's symbol
        /// is passed to the lookup together with the name.
        /// </summary>
        private void txtProjekt__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if(!modyfikacja)
            {
                if(FKWykazProjektyTPK.CzyNzProjektuIstnieje(txtProjekt.Text))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Projekt o takiej nazwie już istnieje";
                    return;
                }
            }
            else
            {
                if(FKWykazProjektyTPK.CzyNzProjektuIstnieje(txtProjekt.Text, this.modyfikowany.symbolProjektu))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Projekt o takiej nazwie już istnieje";
                    return;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validation, including the name check, runs before any entity is built or saved.
            if(!InfraFormExtender.Validate(this))
                return;
            if (!modyfikacja)
            {
                // A new entry takes the next number from DajNumerKolejny, and its creation and
                // modification fields both get the current login and time.
                ent = new FKWykazProjektyTPK(FKWykazProjektyTPK.DajNumerKolejny(), txtProjekt.Text, txtOpis.Text, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);
                try
                {
                    cntrl.DodajInt(ent);
                    this.Close();
                }
                catch (Exception ex)
                {
                    // The dialog stays open after a failure, so the user can correct the input or
                    // cancel.
                    ent = null;
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
            else
            {
                // Only the name, description, modifying login and time change; the symbol and
                // creation data are copied from the edited entry.
                ent = new FKWykazProjektyTPK(this.modyfikowany.symbolProjektu, this.txtProjekt.Text, this.txtOpis.Text, this.modyfikowany.operZaloz, this.modyfikowany.dataCzasZaloz, this.upr.Login, DateTime.Now);
                try
                {
                    cntrl.ModyfikujInt(ent);
                    this.Close();
                }
                catch (Exception ex)
                {
                    ent = null;
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            ent = null;
            Close();
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new Button();
            this.btnAnuluj = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.infraFormExtender1 = new InfraFormExtender(this.components);
            this.txtOpis = new InfraTextBox();
            this.txtProjekt = new InfraTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjekt)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(229, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = DialogResult.Cancel;
            this.btnAnuluj.FlatStyle = FlatStyle.System;
            this.btnAnuluj.Location = new System.Drawing.Point(313, 136);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 10;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.Click += new EventHandler(this.btnAnuluj_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Projekt";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Opis";
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(3, 114);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 13;
            this.infraFormExtender1.TabStop = false;
            // 
            // txtOpis
            // 
            this.txtOpis._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtOpis._NazwaPola = "Opis";
            this.txtOpis._PoleWymagane = false;
            this.txtOpis._PowiekszajPierwszaLitere = true;
            this.txtOpis.EditMask = null;
            this.txtOpis.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtOpis.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtOpis.ErrorInfo.ShowErrorMessage = false;
            this.txtOpis.Location = new System.Drawing.Point(92, 35);
            this.txtOpis.MaxLength = 512;
            this.txtOpis.Multiline = true;
            this.txtOpis.Name = "txtOpis";
            this.txtOpis.NullText = null;
            this.txtOpis.Size = new System.Drawing.Size(274, 89);
            this.txtOpis.TabIndex = 1;
            this.txtOpis.Tag = null;
            this.txtOpis.TextDetached = true;
            this.txtOpis.Value = "";
            // 
            // txtProjekt
            // 
            this.txtProjekt._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtProjekt._NazwaPola = "Projekt";
            this.txtProjekt._PoleWymagane = true;
            this.txtProjekt._PowiekszajPierwszaLitere = true;
            this.txtProjekt.EditMask = null;
            this.txtProjekt.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtProjekt.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtProjekt.ErrorInfo.ShowErrorMessage = false;
            this.txtProjekt.Location = new System.Drawing.Point(92, 6);
            this.txtProjekt.MaxLength = 35;
            this.txtProjekt.Name = "txtProjekt";
            this.txtProjekt.NullText = null;
            this.txtProjekt.Size = new System.Drawing.Size(274, 20);
            this.txtProjekt.TabIndex = 0;
            this.txtProjekt.Tag = null;
            this.txtProjekt.TextDetached = true;
            this.txtProjekt.Value = "";
            this.txtProjekt._CustomValidation += new ValidateControl(this.txtProjekt__CustomValidation);
            // 
            // FrmFKWykazProjektyTPKDM
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(388, 159);
            this.ControlBox = false;
            this.Controls.Add(this.infraFormExtender1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.txtOpis);
            this.Controls.Add(this.txtProjekt);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "FrmFKWykazProjektyTPKDM";
            this.ShowInTaskbar = false;
            this.Text = "Wykaz projektów planu kont - ";
            ((System.ComponentModel.ISupportInitialize)(this.txtOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjekt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
