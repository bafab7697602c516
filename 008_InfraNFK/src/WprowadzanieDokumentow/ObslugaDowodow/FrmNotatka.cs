/*
 * Shows a dialog for editing the note text of a document or a posting, with a grid of stored
 * template texts below the edit box. The caller sets FiltrRejestr and one of the two Pokaz flags
 * before the form loads, and reads DaneWprowadzone after OK. On Load, the register's text group is
 * resolved, matching rows from FKTresciDekrety are fetched, and the grid is bound to them.
 * Double-clicking a grid row inserts its Tresc text into the note at the caret.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Edycja opisu (notatki) dowodu albo dekretu: tekst wpisany oraz wstawiany dwuklikiem z treści wzorcowych
    /// (FKTresciDekrety) grupy rejestru FiltrRejestr - treści dokumentów albo dekretów
    /// </summary>
    public class FrmNotatka : Form
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        /// <summary>
        /// The multiline box is the only store of the note text; DaneWprowadzone reads and writes
        /// it directly, so a value set before ShowDialog becomes the initial text.
        /// </summary>
        readonly TextBox txtNotatka = new TextBox { Name = "txtNotatka", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// The grid is read-only and selects one whole row at a time; its rows only feed the
        /// double-click insertion, never the note itself.
        /// </summary>
        readonly DataGridView dgTresci = new DataGridView
        {
            Name = "dgTresci", Dock = DockStyle.Bottom, Height = 150, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        /// <summary>Rejestr, którego grupa treści jest pokazywana</summary>
        public string FiltrRejestr { get; set; }
        /// <summary>Pokazywać treści dekretów</summary>
        public bool PokazOpisyDlaDekretu { get; set; }
        /// <summary>Pokazywać treści dokumentów (dowodów)</summary>
        public bool PokazOpisyDlaDokumentu { get; set; }
        /// <summary>Tekst notatki (na wejściu i po zatwierdzeniu)</summary>
        public string DaneWprowadzone
        {
            get { return txtNotatka.Text; }
            set { txtNotatka.Text = value; }
        }

        public FrmNotatka(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Opis";
            ClientSize = new Size(520, 340);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            Button anuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { anuluj, ok });
            Controls.Add(txtNotatka);
            Controls.Add(dgTresci);
            Controls.Add(przyciski);
            CancelButton = anuluj;
            dgTresci.CellDoubleClick += (s, e) =>
            {
                // A double-click on the column header row gives RowIndex -1, which has no bound
                // row, so it is ignored.
                if (e.RowIndex < 0) return;
                DataRow r = ((DataRowView)dgTresci.Rows[e.RowIndex].DataBoundItem).Row;
                // Assigning SelectedText replaces the highlighted text, or inserts at the caret
                // when nothing is selected, so several templates can be combined.
                txtNotatka.SelectedText = r["Tresc"].ToString();
            };
            Load += FrmNotatka_Load;
        }

        void FrmNotatka_Load(object sender, EventArgs e)
        {
            try
            {
                // An empty or null FiltrRejestr skips the register lookup, so grupa stays null and
                // is passed on as null to the fetch.
                FKRejestry rejestr = string.IsNullOrEmpty(FiltrRejestr) ? null : FKRejestry.DajObiekt(okres.okresO, FiltrRejestr);
                string grupa = rejestr == null ? null : ObsDokFunkcje.FUNTresciDowoduGrupaTresci(rejestr);
                DataSet ds = new DataSet();
                // Posting texts take precedence: when both flags are true, only DajWszystkoDekret
                // runs. When neither flag is set, nothing is fetched and the grid is hidden below.
                if (PokazOpisyDlaDekretu)
                    FKTresciDekrety.DajWszystkoDekret(ds, grupa, true);
                else if (PokazOpisyDlaDokumentu)
                    FKTresciDekrety.DajWszystkoDowod(ds, grupa, true);
                // The grid is bound only when the fetch created the FKTresciDekrety table;
                // otherwise it is hidden and the note box fills the space.
                if (ds.Tables.Contains("FKTresciDekrety"))
                {
                    DataView widok = new DataView(ds.Tables["FKTresciDekrety"]);
                    dgTresci.DataSource = widok;
                    foreach (DataGridViewColumn k in dgTresci.Columns)
                        k.Visible = string.Equals(k.DataPropertyName, "Tresc", StringComparison.OrdinalIgnoreCase) || string.Equals(k.DataPropertyName, "Opis255", StringComparison.OrdinalIgnoreCase);
                }
                else
                    dgTresci.Visible = false;
            }
            catch (Exception ex)
            {
                // A load failure is reported to the user, but the form stays open, so the note can
                // still be edited without templates.
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
            }
        }
    }
}
