/*
 * Dialog that collects a month/year range and an output path, asks the CntrlPlikJPK controller to
 * build a JPK-FA file for that range, and saves it. On load the range is preset from January to
 * the current month of the current year. OK validates the four numbers, calls TworzPlikJPKFA_3
 * with them and lblSlad, and then either lists the controller's errors or saves the returned file.
 * The form closes after every attempt that gets past validation.
 */
using System;
using System.Windows.Forms;
using Infra;
using Infra.XInfra;
using Infra.Formy;

namespace Faktura.JPK
{
    public partial class FrmJPK_FA : Form
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        CntrlPlikJPK cntrl;
        XOkresy okres;
        bool start = true;

        public FrmJPK_FA(Infra.Bezpieczenstwo.Uprawnienia pUpr, CntrlPlikJPK pCntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            upr = pUpr;
            cntrl = pCntrl;
            CntrlXOkresy.ExtendForm(this,okres);

            
        }

        private void FrmJPK_FA_Load(object sender, EventArgs e)
        {
            nbxMiesiacOd.Wartosc = 1;
            // With today in, say, May 2024, the range becomes 1/2024 to 5/2024.
            nbxMiesiacDo.Wartosc = DateTime.Today.Month;

            nbxRokOd.Wartosc = DateTime.Today.Year;
            nbxRokDo.Wartosc = DateTime.Today.Year;

            // Cleared here because lblSlad is handed to the controller on OK.
            lblSlad.Text = "";

            start = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
            openFileDialog.InitialDirectory = "c:\\";            
            openFileDialog.Filter = "xml files (*.xml)|*.xml";            
            // Only a confirmed, non-blank choice replaces the path already in tbxPlik.
            if (openFileDialog.ShowDialog()== System.Windows.Forms.DialogResult.OK )
            {
                if (String.IsNullOrWhiteSpace(openFileDialog.FileName) == false)
                {
                    tbxPlik.Text = openFileDialog.FileName;
                }
            }

        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Any parse failure, such as an empty box, falls through to the catch and shows the
            // generic message. Months must be 1..12, year-from at least 2000, and year-to not
            // below year-from.
            try
            {
                if (Int32.Parse(nbxMiesiacOd.Text) > 12 || Int32.Parse(nbxMiesiacOd.Text)<1)
                {
                    MessageBox.Show("Błędny miesiąc OD", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (Int32.Parse(nbxMiesiacDo.Text) > 12 || Int32.Parse(nbxMiesiacDo.Text) < 1)
                {
                    MessageBox.Show("Błędny miesiąc DO", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (Int32.Parse(nbxRokOd.Text) < 2000)
                {
                    MessageBox.Show("Błędny rok OD", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (Int32.Parse(nbxRokDo.Text) < Int32.Parse(nbxRokOd.Text))
                {               
                    MessageBox.Show("Błędny rok DO", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }
            catch (Exception)
            {

                MessageBox.Show("Błędne dane.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // The texts are parsed again here; validation above has already shown that each one
            // parses.
            WynikiKonstrukcjiJPK konstrukcjaJPK = cntrl.TworzPlikJPKFA_3(Int32.Parse(nbxMiesiacOd.Text), Int32.Parse(nbxRokOd.Text),
                Int32.Parse(nbxMiesiacDo.Text), Int32.Parse(nbxRokDo.Text),lblSlad);

            // On failure every entry of BledyIUwagi is shown on its own line, and the form closes
            // without saving.
            if(konstrukcjaJPK.CzyUtworzonoJPK==false)
            {
                MessageBox.Show(string.Join(Environment.NewLine, konstrukcjaJPK.BledyIUwagi), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            try
            {
                // Any exception from saving to the typed path is shown as an error, and the form
                // still closes.
                konstrukcjaJPK.PlikJPK.Save(tbxPlik.Text);
                MessageBox.Show("Plik JPK został utworzony.", "Komunikat", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Close();
        }

        private void nbxRokOd_Leave(object sender, EventArgs e)
        {
            // Typing 2023 into year-from and leaving the box also sets year-to to 2023,
            // overwriting its earlier value.
            nbxRokDo.Wartosc = nbxRokOd.Wartosc;
        }
    }
}
