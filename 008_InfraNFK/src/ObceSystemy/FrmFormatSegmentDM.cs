/*
 * Asks for a start and end character position and completes a range token around the prefix passed
 * in. On OK the form is validated, so the Do check rejects an Od that is not below Do, then stores
 * prefix + ":" + Od + "," + Do + "]", e.g. "[D" with 1 and 5 gives "[D:1,5]"; Anuluj leaves an
 * empty string.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    public partial class FrmFormatSegmentDM : Form
    {
        public string DaneWprowadzoneSegment { get; set; }


        private string segment = "";
        private XOkresy okres;
        public FrmFormatSegmentDM(string segment, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.segment = segment;
        }

        private void nudDo__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // Equal values fail too, so 5 and 5 is rejected; the null checks let an empty field
            // pass this rule.
            if (nudOd.Value != null && nudDo.Value != null && (int)nudOd.Value >= (int)nudDo.Value)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Od znaku musi być mniejsze od Do znaku";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }

            DaneWprowadzoneSegment = segment + ":" + nudOd.Value.ToString() + "," + nudDo.Value.ToString() + "]";

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DaneWprowadzoneSegment = "";

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmFormatSegmentDM_Load(object sender, EventArgs e)
        {
            nudOd.Value = 1;
            nudDo.Value = 5;

            CntrlXOkresy.ExtendForm(this, okres, false);
        }
    }
}
