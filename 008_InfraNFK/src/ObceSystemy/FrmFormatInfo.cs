/*
 * Shows a pick list of number segment tokens and hands the chosen one back through
 * DaneWprowadzoneWybranySegment. Each link handler stores its token, sets DialogResult to OK and
 * closes the form, while the FormClosing handler turns a close without a choice into Cancel. Month
 * and year tokens are stored whole, such as "[RRRR]"; range tokens are stored only as an opening
 * prefix such as "[X" or "[I3", without the ":a,b]" part, which is the prefix shape
 * FrmFormatSegmentDM completes.
 */
using System.Windows.Forms;
using Infra.Formy;

namespace Infra.NFK.ObceSystemy
{
    public partial class FrmFormatInfo : Form
    {
        /// <summary>
        /// An empty string means nothing was chosen; otherwise it holds the token of the clicked
        /// link.
        /// </summary>
        public string DaneWprowadzoneWybranySegment { get; set; }


        public FrmFormatInfo()
        {
            InitializeComponent();

            // Must start as an empty string, not null, because the FormClosing check compares
            // against "" and a null would skip setting Cancel.
            DaneWprowadzoneWybranySegment = "";
        }


        private void llnRRRR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[RRRR]";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbMM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[MM]";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbRR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[RR]";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Stores only the prefix, so the character range and closing bracket still have to be
        /// appended, e.g. to give "[X:1,5]".
        /// </summary>
        private void llbX_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[X";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbD_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[D";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void llbI1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I1";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbI2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I2";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbI3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I3";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbI4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I4";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbI5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I5";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void llbI6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DaneWprowadzoneWybranySegment = "[I6";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmFormatInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs both after a link handler's Close and when the window is closed without a pick;
            // only in the latter case is the value still empty, so the OK set by a handler is
            // kept.
            if (DaneWprowadzoneWybranySegment == "")
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
