/*
 * Modal dialog for editing a print template's description: the caller sets DaneOpis, shows the
 * form, and reads DaneOpis back when the result is OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>Zmiana opisu wzorca wydruku: tekst wieloliniowy, OK zwraca go w DaneOpis.</summary>
    public class FrmWzorceWydrukowKartotekOpis : Form
    {
        private readonly TextBox txtOpis = new TextBox();

        public FrmWzorceWydrukowKartotekOpis()
        {
            Text = "Opis wzorca";
            Size = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            txtOpis.Multiline = true;
            txtOpis.ScrollBars = ScrollBars.Vertical;
            txtOpis.Dock = DockStyle.Fill;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button btnAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            dol.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            // The fill text box is added before the bottom panel, and WinForms docks the
            // later-added panel first, so the buttons keep their strip and the text box takes the
            // rest.
            Controls.Add(txtOpis);
            Controls.Add(dol);
            // Escape acts as Anuluj, and both buttons close the modal dialog through their
            // DialogResult, so no click handlers are needed.
            CancelButton = btnAnuluj;
        }

        /// <summary>
        /// Reads the text box directly, so the value is there whatever the result; the caller
        /// checks the dialog result.
        /// </summary>
        public string DaneOpis
        {
            get { return txtOpis.Text; }
            set { txtOpis.Text = value; }
        }
    }
}
