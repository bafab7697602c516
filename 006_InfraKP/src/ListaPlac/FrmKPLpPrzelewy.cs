/*
 * Shows a payroll list's transfers read-only, in a grid bound to the KPWyplatyPrzelewy table of
 * the data set passed in, with the caller's title.
 */
using System.Windows.Forms;

namespace Infra.KP.ListaPlac
{
    /// <summary>Przelewy listy płac: osoba, rachunek odbiorcy, kwota, data i tytuł przelewu, rachunek płatnika, przekazanie do HB</summary>
    public class FrmKPLpPrzelewy : Form
    {
        private readonly DataGridView dgvPrzelewy = new DataGridView { Name = "dgvPrzelewy", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmKPLpPrzelewy(string tytul, DSKPLpPrzelewy przelewy)
        {
            Text = tytul;
            Width = 900;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.Add(btnZamknij);
            // The grid is added before the bottom panel so its Fill docking takes the space the
            // panel leaves; through CancelButton, Esc also closes the window.
            Controls.Add(dgvPrzelewy);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            dgvPrzelewy.DataSource = przelewy.KPWyplatyPrzelewy;
        }
    }
}
