/*
 * Lets the user edit the register symbol and posting-scheme symbol of one foreign-document
 * assignment in a modal dialog. The caller sets XidokoRejSch and XidokoGrupa, then calls
 * OtworzFrmFKDokObceSchematyDM, which gets the lookup controllers, fills the fields and shows the
 * form. Both search buttons and both custom validators use the group's register kind. The symbols
 * are written back into the assignment object only when OK is pressed and validation passes.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Rejestry;
using Infra.NFK.SchematyDekretacji;
using Infra.NFK.ObceSystemy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    public partial class FrmFKDokObceSchematyDM : Form
    {
        /// <summary>
        /// The edited assignment. OK writes both symbols into this same object, so the caller sees
        /// the changes through its own reference.
        /// </summary>
        private XIDokObceRejestrySchematy xidokoRejSch;
        public XIDokObceRejestrySchematy XidokoRejSch
        {
            get { return this.xidokoRejSch; }
            set { xidokoRejSch = value; }
        }

        /// <summary>
        /// Write-only. It supplies the register kind and the period prefix for the register field,
        /// and must be set before opening.
        /// </summary>
        private XIDokObceGrupy xidokoGrupa;
        public XIDokObceGrupy XidokoGrupa
        {
            set { this.xidokoGrupa = value; }
        }

        private CntrlRejestry cntrlRej;
        private CntrlSchematyDekretacji cntrlSchem;

        private XOkresy okres;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmFKDokObceSchematyDM(XOkresy okres)
        {
            /*
             wymagany w czasie inicjalizacji komponentu GUI 
             */
            InitializeComponent();

            this.okres = okres;
        }

        /// <summary>
        /// Metoda otwierająca okno edycji przydziału rejestru i schematu.
        /// </summary>
        public DialogResult OtworzFrmFKDokObceSchematyDM(IWin32Window oknoRodzica, Uprawnienia upr)
        {
            // The controllers are created on each opening from the caller's permissions and the
            // constructor's period. Both search handlers depend on them.
            cntrlSchem = CntrlSchematyDekretacji.DajUchwyt(upr, this.okres);
            cntrlRej = CntrlRejestry.DajUchwyt(upr, this.okres);

            WypelnijKontrolki();

            return this.ShowDialog(oknoRodzica);
        }

        private void WypelnijKontrolki()
        {
            pskSymbolRejestru.CzlonPrzed = this.xidokoGrupa.okresO.Value.ToString();
            pskSymbolRejestru.Text = this.xidokoRejSch.syRejestruFK;
            // The register symbol can be chosen only while the assignment has none. An existing
            // symbol stays locked, and focus then goes to the scheme field.
            pskSymbolRejestru.Enabled = string.IsNullOrEmpty(this.xidokoRejSch.syRejestruFK);
            pskSySchem.Text = this.xidokoRejSch.sySchematu;

            if (pskSymbolRejestru.Enabled) pskSymbolRejestru.Focus();
            else pskSySchem.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs every control's validation, including the custom handlers below. If anything
            // fails, nothing is written back and the form stays open.
            if (InfraFormExtender.Validate(this))
            {
                this.xidokoRejSch.syRejestruFK = pskSymbolRejestru.Text;
                this.xidokoRejSch.sySchematu = pskSySchem.Text;


                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void pskSymbolRejestru_OnSzukajClick(object sender, EventArgs args)
        {
            string sy = pskSymbolRejestru.Text;

            FKRejestry rej = cntrlRej.SzukajRdRejestru(this.xidokoGrupa.rdRejestruFK, this);

            // When the search returns nothing, the text typed before the search is restored.
            if (rej != null) pskSymbolRejestru.Text = rej.syRejestru;
            else try { pskSymbolRejestru.Text = sy; }
                catch { }

        }

        private void pskSymbolRejestru__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // An empty symbol passes this check, because the control is not marked required.
            if (string.IsNullOrEmpty(pskSymbolRejestru.Text)==false)
            {
                string rd = FKRejestry.DajRdRejestru(this.xidokoRejSch.okresO.Value, pskSymbolRejestru.Text);

                // A symbol that is unknown in the period, or whose register is of another kind
                // than the group's, is rejected as a critical error.
                if (string.IsNullOrEmpty(rd) || rd != this.xidokoGrupa.rdRejestruFK)
                {
                    e.ErrorMessage = "Błędny symbol rejestru dla rodzaju rejestru " + this.xidokoGrupa.rdRejestruFK;
                    e.CriticalError = true;
                }
            }
        }

        private void pskSySchem_OnSzukajClick(object sender, EventArgs args)
        {
            string sy = pskSySchem.Text;

            FKSchematyWykaz sch = cntrlSchem.Szukaj(sy, false, xidokoGrupa.rdRejestruFK, this);

            if (sch != null) pskSySchem.Text = sch.sySchematu;
            else try { pskSySchem.Text = sy; }
                catch { }

        }

        private void pskSySchem__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (string.IsNullOrEmpty(pskSySchem.Text) == false)
            {
                FKSchematyWykaz sch = FKSchematyWykaz.DajObiekt(this.xidokoRejSch.okresO.Value, pskSySchem.Text);

                // The scheme must exist in the assignment's period and belong to the group's
                // register kind.
                if (sch == null || sch.rdRejestru != this.xidokoGrupa.rdRejestruFK)
                {
                    e.ErrorMessage = "Błędny symbol schematu dla rodzaju rejestru " + this.xidokoGrupa.rdRejestruFK;
                    e.CriticalError = true;
                }
            }
        }
    }
}
