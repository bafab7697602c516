/*
 * Lets the user pick a VAT register and a posting scheme, then hands both to the controller to
 * open the invoice window. The constructor loads the registers allowed for the source register's
 * kind and preselects its VAT register. Each register change reloads the scheme list into the same
 * dataset and preselects that register's default scheme. OK opens the invoice window only after
 * form validation passes.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmFKDokumentyDowoduD : Form
    {
        private Uprawnienia upr;

        CntrlObslugaDowodow cntrl;
        FKRejestry rejestr;
        FKOkresySprawozdawcze okres;
        string rdDziennika = "";

        FKRejestry rejestrVAT;

        int dokLp;
        string dowodNr = "";
        DSFKObslugaDowodu dsMain;
        Infra.XInfra.XOkresy okreso;


        public FrmFKDokumentyDowoduD(Uprawnienia upr, CntrlObslugaDowodow cntrl, FKRejestry rejestr, FKOkresySprawozdawcze okres, int dokLp, string dowodNr, DSFKObslugaDowodu dsMain, Infra.XInfra.XOkresy okreso)
        {
            InitializeComponent();
            this.okreso = okreso;
            this.upr = upr;
            this.cntrl = cntrl;
            this.rejestr = rejestr;
            this.okres = okres;
            this.dokLp = dokLp;
            this.dowodNr = dowodNr;
            this.dsMain = dsMain;

            // 'S' and 'Z' filter to one kind and 'R' to both; any other character leaves
            // rdDziennika at its initial value.
            switch (rejestr.jakieDokVat.Value)
            {
                case 'S': rdDziennika = "('S')"; break;
                case 'Z': rdDziennika = "('Z')"; break;
                case 'R': rdDziennika = "('S', 'Z')"; break;
            }

            // The register rows must be in ds before SelectedValue is set below, because the combo
            // only accepts values from its list.
            this.cntrl.GetDataFrmFKDokumentyDowoduDKontrolkaRejestry(this.ds, rdDziennika);

            try
            {
                // Failures are swallowed, so the dialog still opens, just with no register
                // preselected.
                this.cmbRejestr.SelectedValue = rejestr.syRejestruVat;
            }
            catch { }

            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okreso, false);

        }

        public UsunDekret UsunDekretDelegat { get; set; }		

        private void cmbRejestr_TextChanged(object sender, EventArgs e)
        {
            // With no selection, rejestrVAT keeps the register chosen before.
            if (this.cmbRejestr.SelectedValue == null)
                return;
            rejestrVAT = FKRejestry.DajObiekt(okres.okresO, this.cmbRejestr.SelectedValue.ToString());
            this.cntrl.GetDataFrmFKDokumentyDowoduDKontrolkaSchematy(this.ds, this.dsMain, this.rejestrVAT, this.okres);

            try
            {
                this.cmbSchemat.SelectedValue = this.rejestrVAT.syAutoDekret;
            }
            catch { }
            
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The search is limited to the current register's kind; any exception is swallowed,
        /// including when no register has been picked yet.
        /// </summary>
        private void cmbSchemat_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                string schemat = cmbSchemat.SelectedValue as string;
                Infra.NFK.SchematyDekretacji.CntrlSchematyDekretacji cntrlSch = new Infra.NFK.SchematyDekretacji.CntrlSchematyDekretacji(upr, okreso);
                FKSchematyWykaz obiekt = cntrlSch.Szukaj(schemat, false, this, new string[] { this.rejestrVAT.rdRejestru });

                if (obiekt != null)
                {
                    // The list is reloaded before selecting, since the combo is limited to its
                    // list.
                    this.cntrl.GetDataFrmFKDokumentyDowoduDKontrolkaSchematy(this.ds, this.dsMain, this.rejestrVAT, this.okres);
                    this.cmbSchemat.SelectedValue = obiekt.sySchematu;
                }

            } catch { }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Infra.Formy.InfraFormExtender.Validate(this))
            {
                // The scheme is passed as the displayed text, which may be empty because the
                // scheme combo is not marked required.
                this.cntrl.PokazOknoFaktury(this.dsMain, this.rejestr, this.rejestrVAT, this.cmbSchemat.Text, okres, this.dowodNr, 1, true, false, this.UsunDekretDelegat, this);
                this.Close();
            }
        }
    }
}
