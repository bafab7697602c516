/*
 * Shows registers in an upper grid and the current register's items in a lower grid, with an
 * optional text filter on registers. Pokaz wraps both tables in DataViews and binds them to the
 * grids. Changing the master selection filters the item view to rows whose SyRejestruDetail equals
 * the current SyRejestru. The filter check box and text box rebuild the master filter, which then
 * refreshes the items. Until Pokaz is called, both handlers do nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Zakładka okna rejestrów: rejestry u góry, pozycje bieżącego rejestru (kolumna SyRejestruDetail)
    /// u dołu, filtr rejestrów po tekście
    /// </summary>
    public class FrmRejestryMasterDetail : Form
    {
        internal readonly DataGridView gridMaster = Siatka("gridMaster");
        internal readonly DataGridView gridDetail = Siatka("gridDetail");
        internal readonly CheckBox chkFiltr = new CheckBox { Name = "chkFiltr", Text = "Filtr:", AutoSize = true };
        internal readonly TextBox txtFiltr = new TextBox { Name = "txtFiltr", Width = 200 };
        /// <summary>
        /// Derived forms add their buttons here; with RightToLeft flow, the first button added sits
        /// rightmost.
        /// </summary>
        protected readonly FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        /// <summary>
        /// These stay null until Pokaz runs, so Filtruj and PokazPozycje check them first.
        /// </summary>
        DataView master, detail;

        static DataGridView Siatka(string nazwa) => new DataGridView
        {
            Name = nazwa, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public FrmRejestryMasterDetail()
        {
            ClientSize = new Size(800, 500);
            SplitContainer podzial = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            podzial.Panel1.Controls.Add(gridMaster);
            podzial.Panel2.Controls.Add(gridDetail);
            FlowLayoutPanel filtr = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            filtr.Controls.AddRange(new Control[] { chkFiltr, txtFiltr });
            // The Fill split container is added before the docked bars, so the filter bar and
            // button bar claim their edges first and it fills the rest.
            Controls.Add(podzial);
            Controls.Add(filtr);
            Controls.Add(przyciski);
            chkFiltr.CheckedChanged += (s, e) => Filtruj();
            // Typing refilters only while the box is checked; toggling the box always refilters,
            // so unchecking clears the filter.
            txtFiltr.TextChanged += (s, e) => { if (chkFiltr.Checked) Filtruj(); };
            gridMaster.SelectionChanged += (s, e) => PokazPozycje();
        }

        /// <summary>
        /// Okno osadzone w innym (TopLevel = false) nie jest wyłączane na czas okna modalnego:
        /// Mono wyłącza wszystkie otwarte formularze, także osadzone, a o dostępie do osadzonego
        /// decyduje okno, w którym leży
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled && !TopLevel)
            {
                // Re-enabling raises this override again with Enabled true, and that call reaches
                // base, so listeners never see the disabled state.
                Enabled = true;
                return;
            }
            base.OnEnabledChanged(e);
        }

        /// <summary>Wiąże siatki z tabelami rejestrów i ich pozycji</summary>
        protected void Pokaz(DataTable rejestry, DataTable pozycje)
        {
            master = new DataView(rejestry);
            detail = new DataView(pozycje);
            gridMaster.DataSource = master;
            gridDetail.DataSource = detail;
            // Applies the current filter text to the new view and refreshes the items.
            Filtruj();
        }

        /// <summary>Symbol rejestru w bieżącym wierszu albo null</summary>
        protected string BiezacyRejestr()
        {
            DataRowView v = gridMaster.CurrentRow == null ? null : gridMaster.CurrentRow.DataBoundItem as DataRowView;
            return v == null ? null : v["SyRejestru"].ToString();
        }

        void PokazPozycje()
        {
            if (detail == null) return;
            string sy = BiezacyRejestr();
            // Apostrophes are doubled, so O'K becomes 'O''K'. With no current register, only items
            // with an empty SyRejestruDetail are shown.
            detail.RowFilter = "SyRejestruDetail = '" + (sy ?? "").Replace("'", "''") + "'";
        }

        void Filtruj()
        {
            if (master == null) return;
            // The [ is escaped first so the brackets added for * and % are not escaped again; for
            // example, 5% becomes 5[%] and matches literally in LIKE.
            string t = txtFiltr.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            master.RowFilter = chkFiltr.Checked && t.Length > 0 ? "SyRejestru like '%" + t + "%' or NzRejestru like '%" + t + "%'" : "";
            PokazPozycje();
        }

        /// <summary>Wyłącza filtr rejestrów (przy zmianie zakładki)</summary>
        internal void UncheckFilter()
        {
            // This raises CheckedChanged, which makes Filtruj clear the register filter.
            chkFiltr.Checked = false;
        }
    }
}
