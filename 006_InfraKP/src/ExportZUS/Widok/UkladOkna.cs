/*
 * Static helpers that build and arrange the controls of the ZUS export dialogs. Lista, Kod, Data
 * and Liczba create or read single controls. Wiersze places label and control pairs in a
 * two-column table, and Przyciski adds the bottom OK and Anuluj buttons and turns the form into a
 * fixed, centered dialog. Forms call Wiersze before Przyciski, so the filling table is docked
 * after the bottom panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infra.KP.ExportZUS
{
    /// <summary>Układ okien warunków eksportu ZUS: wiersze "etykieta - kontrolka" i przyciski OK / Anuluj na dole</summary>
    internal static class UkladOkna
    {
        public static TableLayoutPanel Wiersze(Form okno, params (string etykieta, Control kontrolka)[] wiersze)
        {
            TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // The label column sizes to its widest label, and the control column takes the
            // remaining width.
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var w in wiersze)
            {
                t.Controls.Add(new Label { Text = w.etykieta, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) });
                // With two columns, each Controls.Add fills the next cell from left to right, so
                // adding the label and then the control puts each pair on its own row. An empty
                // label still takes the first cell, which keeps the rows aligned.
                t.Controls.Add(w.kontrolka);
            }
            okno.Controls.Add(t);
            return t;
        }

        public static void Przyciski(Form okno, Button ok, Button anuluj)
        {
            // These DialogResult values make a click close a modal form, and they become the value
            // ShowDialog returns.
            ok.DialogResult = DialogResult.OK;
            anuluj.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            // Right-to-left flow puts Anuluj at the right edge and OK just to its left.
            dol.Controls.AddRange(new Control[] { anuluj, ok });
            okno.Controls.Add(dol);
            okno.AcceptButton = ok;
            okno.CancelButton = anuluj;
            okno.StartPosition = FormStartPosition.CenterParent;
            okno.FormBorderStyle = FormBorderStyle.FixedDialog;
            okno.MinimizeBox = okno.MaximizeBox = false;
        }

        /// <summary>Lista wyboru "kod - opis" (wartość: kod)</summary>
        public static ComboBox Lista(string nazwa, params string[] kodOpis)
        {
            ComboBox c = new ComboBox { Name = nazwa, DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
            // Reads the strings in pairs and ignores an odd trailing one. For example, six strings
            // give three items, and five strings give two.
            for (int i = 0; i + 1 < kodOpis.Length; i += 2)
                c.Items.Add(new Infra.Typy.KodOpis(kodOpis[i], kodOpis[i + 1]));
            if (c.Items.Count > 0)
                c.SelectedIndex = 0;
            return c;
        }

        /// <summary>
        /// Returns an empty string when nothing is selected or when the item is not a KodOpis.
        /// </summary>
        public static string Kod(ComboBox c) => (c.SelectedItem as Infra.Typy.KodOpis)?.Kod ?? "";

        public static DateTimePicker Data(string nazwa, System.DateTime wartosc) => new DateTimePicker { Name = nazwa, Format = DateTimePickerFormat.Short, Width = 120, Value = wartosc };

        /// <summary>
        /// Value is set last in the initializer, after Minimum and Maximum, so a default such as
        /// the current year lands inside the range. A value outside od..@do throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static NumericUpDown Liczba(string nazwa, int od, int @do, int wartosc) => new NumericUpDown { Name = nazwa, Minimum = od, Maximum = @do, Value = wartosc, Width = 80 };
    }
}
