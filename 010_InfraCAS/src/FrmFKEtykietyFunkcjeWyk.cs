using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;

namespace Infra.CAS
{
    /// <summary>Wykaz funkcji etykiet (wszystkich okresów): okres, grupa, kod i nazwa funkcji, jej typ, wybory, precyzja</summary>
    public class FrmFKEtykietyFunkcjeWyk : Form
    {
        readonly CntrlFKEtykietyFunkcjeWyk cntrl;
        readonly DSFKEtykietyFunkcjeWyk ds = new DSFKEtykietyFunkcjeWyk();
        readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmFKEtykietyFunkcjeWyk(Uprawnienia upr, CntrlFKEtykietyFunkcjeWyk cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "CAS - Funkcje etykiet";
            ClientSize = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btnZamknij);
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            Load += (s, e) =>
            {
                cntrl.GetData(ds);
                grid.DataSource = ds.FKEtykietyFunkcjeWyk;
            };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }
    }
}
