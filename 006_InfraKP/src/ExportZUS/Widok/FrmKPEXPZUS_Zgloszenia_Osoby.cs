/*
 * Modal grid listing the persons who meet the export conditions; the user ticks those who should
 * get a registration document. The caller must set DsExportZUS, KodFormularza and CelZlozeniaTxt
 * before calling OtworzKPEXPZUS_Zgloszenia_Osoby. That method builds the columns and binds the
 * grid to DsExportZUS.RetListaOsob. Ticks are written straight into each row's Zaznaczenie, which
 * the caller reads afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.KP.ExportZUS
{
    /// <summary>Osoby spełniające warunki eksportu dokumentu zgłoszeniowego: zaznaczone (kolumna Zaznaczenie) dostaną dokument</summary>
    public class FrmKPEXPZUS_Zgloszenia_Osoby : Form
    {
        private readonly Uprawnienia upr;
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private readonly CheckBox chkWszystkie = new CheckBox { Name = "chkWszystkie", Text = "Zaznacz wszystkie", AutoSize = true, Dock = DockStyle.Top };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "Generuj" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        public string KodFormularza { get; set; }
        public string CelZlozeniaTxt { get; set; }
        public DSExportZus DsExportZUS { get; set; }

        public FrmKPEXPZUS_Zgloszenia_Osoby(Uprawnienia upr)
        {
            this.upr = upr;
            Size = new Size(900, 500);
            // The grid is added before the checkbox and the button panel. WinForms docks controls
            // in reverse order of the Controls collection, so the filling grid gets the space left
            // below the top checkbox and above the buttons.
            Controls.Add(grid);
            Controls.Add(chkWszystkie);
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
            // Set after Przyciski, which makes the form FixedDialog. This order keeps the list
            // window resizable.
            FormBorderStyle = FormBorderStyle.Sizable;
            // Writes every row of RetListaOsob directly, and the grid shows the change through its
            // binding. DsExportZUS must already be set, otherwise this throws
            // NullReferenceException.
            chkWszystkie.CheckedChanged += (s, e) =>
            {
                foreach (DSExportZus.RetListaOsobRow r in DsExportZUS.RetListaOsob)
                    r.Zaznaczenie = chkWszystkie.Checked;
            };
            // Commits a checkbox cell that is still in edit mode. Without this, the last tick
            // might not reach Zaznaczenie before the OK result closes the dialog.
            btnOK.Click += (s, e) => grid.EndEdit();
        }

        public DialogResult OtworzKPEXPZUS_Zgloszenia_Osoby(IWin32Window oknoRodzica)
        {
            // The title is built here rather than in the constructor, because KodFormularza and
            // CelZlozeniaTxt are assigned after construction.
            Text = "ZUS " + KodFormularza + " - " + CelZlozeniaTxt;
            grid.AutoGenerateColumns = false;
            foreach (var k in new[] { ("Zaznaczenie", "Wybór"), ("NrEwid", "Nr ewid."), ("Nazwisko", "Nazwisko"), ("Imie1", "Imię"), ("NazwiskoCzR", "Członek rodziny"),
                ("TypUmowy", "Rodzaj umowy"), ("NrUmowy", "Umowa"), ("KodUbZUS", "Kod tytułu"), ("OkresOd", "Od"), ("OkresDo", "Do") })
            {
                // Only Zaznaczenie is an editable checkbox column; every other column is read-only
                // text. With AutoGenerateColumns off, only these ten columns appear.
                DataGridViewColumn c = k.Item1 == "Zaznaczenie" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn { ReadOnly = true };
                c.Name = k.Item1;
                c.DataPropertyName = k.Item1;
                c.HeaderText = k.Item2;
                grid.Columns.Add(c);
            }
            // The BindingSource is built over the DataSet and the table name, so edits in the grid
            // go straight into RetListaOsob rows.
            grid.DataSource = new BindingSource(DsExportZUS, DsExportZUS.RetListaOsob.TableName);
            return ShowDialog(oknoRodzica);
        }
    }
}
