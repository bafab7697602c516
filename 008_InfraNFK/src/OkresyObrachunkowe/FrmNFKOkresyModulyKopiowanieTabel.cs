/*
 * Copies tables from the previous accounting period into the new one and shows the result for each
 * table. KopiujTabele does the work and then opens the dialog modally. The status list stays
 * available through Statusy after the dialog closes, and the next call clears it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.NFK.OkresyObrachunkowe.KlasyUlotne;

namespace Infra.NFK.OkresyObrachunkowe
{
    /// <summary>
    /// Kopiowanie tabel okresu przy otwarciu nowego okresu NFK: kopiuje kolejno podane tabele z poprzedniego okresu
    /// i pokazuje status każdej (liczba skopiowanych rekordów, błędy).
    /// </summary>
    public class FrmNFKOkresyModulyKopiowanieTabel : Form
    {
        /// <summary>
        /// AutoGenerateColumns is off, so the columns added in the constructor bind by
        /// DataPropertyName. Those names must match the properties of the projection in
        /// KopiujTabele.
        /// </summary>
        readonly DataGridView dgvStatusy = new DataGridView
        {
            Name = "dgvStatusy", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        /// <summary>
        /// One list reused by every call. KopiujTabele clears it, and Statusy exposes the same
        /// instance.
        /// </summary>
        readonly List<StatusKopiowaniaTabeli> statusy = new List<StatusKopiowaniaTabeli>();

        public FrmNFKOkresyModulyKopiowanieTabel()
        {
            Text = "Kopiowanie tabel z poprzedniego okresu";
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            dgvStatusy.Columns.Add(new DataGridViewTextBoxColumn { Name = "Tabela", HeaderText = "Tabela", DataPropertyName = "Tabela", Width = 200 });
            dgvStatusy.Columns.Add(new DataGridViewTextBoxColumn { Name = "Status", HeaderText = "Status", DataPropertyName = "Status", Width = 100 });
            dgvStatusy.Columns.Add(new DataGridViewTextBoxColumn { Name = "Opis", HeaderText = "Opis", DataPropertyName = "Opis", Width = 150 });
            dgvStatusy.Columns.Add(new DataGridViewTextBoxColumn { Name = "Wyjatek", HeaderText = "Błąd", DataPropertyName = "Wyjatek", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            Controls.Add(dgvStatusy);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        /// <summary>Statusy ostatniego kopiowania</summary>
        internal List<StatusKopiowaniaTabeli> Statusy { get { return statusy; } }

        /// <summary>
        /// Kopiuje tabele z okresu poprzOkr do okresu okres i pokazuje ich statusy; tabele z pozostałych list są tylko
        /// pokazane jako pominięte.
        /// </summary>
        public void KopiujTabele(NFKTabelaDoKopiowania[] doKopiowania, NFKTabelaDoKopiowania[] pominiete1, NFKTabelaDoKopiowania[] pominiete2, int okres, int poprzOkr, IWin32Window oknoRodzica)
        {
            // Earlier results are dropped, so Statusy always reflects the latest call only.
            statusy.Clear();
            Cursor.Current = Cursors.WaitCursor;
            foreach (NFKTabelaDoKopiowania tabela in doKopiowania)
            {
                string wyjatek;
                // Tables are copied one at a time in array order. A failure is reported through
                // wyjatek rather than stopping the loop, so later tables are still copied.
                int ile = tabela.KopiujTabele(poprzOkr, okres, out wyjatek);
                // The status is "Błąd" whenever wyjatek is not empty. The record count is shown in
                // both cases, for example "Rekordów: 0" next to an error.
                statusy.Add(new StatusKopiowaniaTabeli(tabela, string.IsNullOrEmpty(wyjatek) ? "Skopiowana" : "Błąd")
                {
                    Opis = "Rekordów: " + ile,
                    Wyjatek = wyjatek
                });
            }
            // Skipped tables get only a status, with no count or error. Both skipped arrays must
            // be non-null.
            foreach (NFKTabelaDoKopiowania tabela in pominiete1) statusy.Add(new StatusKopiowaniaTabeli(tabela, "Pominięta"));
            foreach (NFKTabelaDoKopiowania tabela in pominiete2) statusy.Add(new StatusKopiowaniaTabeli(tabela, "Pominięta"));
            Cursor.Current = Cursors.Default;
            // Tabela is turned into text with ToString, and the remaining properties keep the
            // names that the grid columns expect.
            dgvStatusy.DataSource = statusy.ConvertAll(s => new { Tabela = s.Tabela.ToString(), s.Status, s.Opis, s.Wyjatek });
            // The method blocks until the user closes the dialog, either with OK or by closing the
            // window.
            ShowDialog(oknoRodzica);
        }
    }
}
