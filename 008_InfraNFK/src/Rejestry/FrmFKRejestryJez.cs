/*
 * Edits register names in one chosen non-Polish language. Load fetches the language list once,
 * then wczytaj refetches the translation rows for the selected language and lets only the
 * translated-name column be edited. Zapisz sends each modified row to the controller, then
 * reloads, so all edits go through one shared ds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>Zakładka "Wersja językowa": nazwy rejestrów w wybranym języku, zapisywane przyciskiem Zapisz</summary>
    public class FrmFKRejestryJez : Form
    {
        internal readonly ComboBox cmbJezyk = new ComboBox { Name = "cmbJezyk", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        internal readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz" };

        public FrmFKRejestryJez(Uprawnienia upr, CntrlRejestry cntrl, DSRejestry ds, XOkresy okres)
        {
            Text = "Wersja językowa";
            FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Język:", AutoSize = true }, cmbJezyk, btnZapisz });
            Controls.Add(grid);
            Controls.Add(gora);
            Action wczytaj = () =>
            {
                // With no language selected, an empty code is passed.
                string jezyk = cmbJezyk.SelectedValue as string ?? "";
                cntrl.GetDataJez(ds, jezyk);
                grid.DataSource = ds.Tlumaczenia;
                // Every column except NzRejestruJez is read-only, so only the translation can be
                // edited.
                foreach (DataGridViewColumn k in grid.Columns) k.ReadOnly = k.Name != "NzRejestruJez";
            };
            Load += (s, e) =>
            {
                // The first fetch with an empty language fills XJezyki for the combo.
                cntrl.GetDataJez(ds, "");
                cmbJezyk.DisplayMember = "NzJezyka";
                cmbJezyk.ValueMember = "SyJezyka";
                // The combo binds to a copy, so later refetches of ds leave its list untouched;
                // the filter hides PL, the base language.
                cmbJezyk.DataSource = new DataView(ds.XJezyki.Copy()) { RowFilter = "SyJezyka <> 'PL'" };
                // The handler is attached after DataSource is set, because binding raises
                // SelectedIndexChanged; wczytaj is then called once explicitly.
                cmbJezyk.SelectedIndexChanged += (s2, e2) => wczytaj();
                wczytaj();
            };
            btnZapisz.Click += (s, e) =>
            {
                string jezyk = cmbJezyk.SelectedValue as string;
                if (jezyk == null) return;
                // Commits a cell still being edited so that its row becomes Modified before the
                // loop.
                grid.EndEdit();
                try
                {
                    // Only Modified rows are sent, and a null translation is sent as an empty
                    // string.
                    foreach (DSRejestry.TlumaczeniaRow r in ds.Tlumaczenia)
                        if (r.RowState == DataRowState.Modified)
                            cntrl.AktualizacjaJezyk(jezyk, r.OkresO, r.SyRejestru, r.IsNzRejestruJezNull() ? "" : r.NzRejestruJez);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
                // Reloading after the save resets the row states, so the same edits are not sent
                // twice.
                wczytaj();
            };
        }

        /// <summary>
        /// Okno osadzone w innym (TopLevel = false) nie jest wyłączane na czas okna modalnego:
        /// Mono wyłącza wszystkie otwarte formularze, także osadzone, a o dostępie do osadzonego
        /// decyduje okno, w którym leży
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Setting Enabled back to true raises this method again with Enabled true, which falls
            // through to the base call; returning here keeps handlers from seeing the embedded
            // form disabled.
            if (!Enabled && !TopLevel)
            {
                Enabled = true;
                return;
            }
            base.OnEnabledChanged(e);
        }
    }
}
