/*
 * Shows the tax-form records from the controller's dataset in a grid, filtered by the handling
 * program and reloaded for the chosen year, and returns the picked row as an object. The caller
 * sets ProgramObslugi, Rok and RokMax, then calls PokazFormularze. When the form is shown, the
 * year handler runs once to apply the filter, enable the buttons and load data. The copy and
 * income-definition buttons act through the controller and then refresh the maximum year.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.XInfra;
using C1.Win.C1FlexGrid;

namespace Infra.KP.ExportPIT
{
    public partial class FrmSlPitView : Form
    {
		private Uprawnienia upr;
		private XSlFormularzePodatkowe xslform;
        string progObslugi;
        CntrlExpPit cntrl;
        int rok;
        int rokMax;
        
        // propertisy
		public XSlFormularzePodatkowe Xslformularze
		{
			get { return xslform; }
		}

        public string ProgramObslugi
        {
            set { progObslugi = value; }
        }

        public int Rok
        {
            set
            {
                txtRok.Wartosc = value;
                rok = value;
                // The PIT-11 info link appears only for years after 2022.
                lblInfoPIT11.Visible = rok > 2022;

            }
        }

        public int RokMax
        {
            set { rokMax = value; }
        }

        public FrmSlPitView(Uprawnienia up, CntrlExpPit cnt)
        {
            InitializeComponent();
            upr = up;
            progObslugi = "";
            cntrl = cnt;

            // The designer's dataset is replaced by the controller's, and bs1 is rebound so the
            // grid shows whatever the controller loads.
            dsExportPit = cntrl.DsExportPIT;
            bs1.DataSource = dsExportPit;

            txtRok.numRok.ValueChanged += new EventHandler(numRok_ValueChanged);
        }

        public DialogResult PokazFormularze(IWin32Window oknoRodzica)
        {
            return ShowDialog(oknoRodzica);
        }

        private void UstawFiltrIKlawisze()
        {
            if (progObslugi != "")
            {
                // Single quotes are doubled so the value stays one literal in the filter
                // expression, e.g. O'K becomes 'O''K'.
                bs1.Filter = "ProgramObslugi='" + (progObslugi ?? "").Replace("'", "''") + "'";
            }
            else
            {
                bs1.Filter = "";
            }
            // Editing is allowed for the last three years up to rokMax; with rokMax 2024, years
            // 2022 and later qualify.
            btnDefPrzychodow.Enabled = rok >= rokMax - 2;
            btnKopiaPoprzRoku.Enabled = true;
        }

        private XSlFormularzePodatkowe WybranyObiekt
        {
            get 
            { 
                // Null when nothing is current, such as an empty filtered list.
                if(bs1.Current != null)
                    return XSlFormularzePodatkowe.DataRow2XSlFormularzePodatkowe(
                        ((DataRowView)bs1.Current).Row);
                
                return null; 
            }
        }

        #region Event handlers
        private void numRok_ValueChanged(object sender, EventArgs e)
        {
            // Any exception from filtering or loading is discarded.
            try
            {
                rok = txtRok.Wartosc;
                UstawFiltrIKlawisze();
                cntrl.PobierzDane(txtRok.Wartosc);
            }
            catch { }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // May be null if no row is selected; callers read it through Xslformularze.
            xslform = WybranyObiekt;
            DialogResult = DialogResult.OK;
        }

        private void btnDefPrzychodow_Click(object sender, EventArgs e)
        {
            XSlFormularzePodatkowe xs = WybranyObiekt;
            if (xs != null)
            {
                cntrl.KPSlTPrzychPit(xs, this);
                // Only rokMax changes here; button states follow on the next UstawFiltrIKlawisze
                // call.
                rokMax = KPTPrzychPIT.DajMaxRok();
            }
        }

        private void btnKopiaPoprzRoku_Click(object sender, EventArgs e)
        {
            cntrl.KopiujZPoprzedniegoRoku(rok);
            cntrl.PobierzDane(txtRok.Wartosc);
            rokMax = cntrl.MaxRok();
            UstawFiltrIKlawisze();
        }

        private void FrmSlPitView_Shown(object sender, EventArgs e)
        {
            numRok_ValueChanged(null, null);
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(@"Aby wypełnić pole 123 w PIT-11(29) uzupełnuj klucz zaliczania P11ZZ.", "PIT-11", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        
    }
}
