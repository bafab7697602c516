/*
 * Lets the user define which accounts a report covers, either by typing definition rows into an
 * unbound grid or by loading a saved definition through the Wybierz… search. Init must run first:
 * it stores the rights and period, creates the controller used to load definitions, and fills the
 * grid. Both ZastosujWyborKont overloads replace the backing DSWybKont and repaint the grid
 * through PodlaczDane, while the WybraneKonta getter rebuilds the table from the grid on every
 * read. Grid edits, row deletions and both loads raise ZmianaWyboruKont.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Panel wyboru kont raportu: definicje (M - maska, P - przedział, L - konto z planu kont; działanie + / -)
    /// wprowadzane w siatce albo wczytane z zapisanej definicji wyboru kont ("Wybierz…").
    /// Każda zmiana definicji zgłasza ZmianaWyboruKont. Siatka nie jest związana z tabelą definicji (wiersz dopisywany
    /// w siatce związanej z tabelą Mono zakłada podwójnie, a następnego nie zakłada wcale): wiersze przepisuje PodlaczDane,
    /// a z powrotem do tabeli - WybraneKonta.
    /// </summary>
    public class UcWyborKontPanel : UserControl
    {
        private Uprawnienia upr;
        private XOkresy okres;
        /// <summary>
        /// Created in Init; used to load saved definitions and to run the Wybierz… search.
        /// </summary>
        private CntrlZarzadzanieRaportami cntrl;
        /// <summary>
        /// Backing dataset; each ZastosujWyborKont replaces it, and every read of WybraneKonta
        /// refills it in place.
        /// </summary>
        private DSWybKont ds = new DSWybKont();
        private readonly DataGridView grid = new DataGridView();
        private readonly Button btnWybierz = new Button();
        private readonly Label lblDefinicja = new Label();
        /// <summary>
        /// Symbol of the loaded saved definition, or null when rows were typed or came from an
        /// array; it drives the P|/G| label and the status text.
        /// </summary>
        private string symbolZastosowany;
        private bool symbolPrywatny;

        public event EventHandler ZmianaWyboruKont;

        public UcWyborKontPanel()
        {
            Panel gora = new Panel { Dock = DockStyle.Top, Height = 28 };
            btnWybierz.Text = "Wybierz…";
            btnWybierz.SetBounds(2, 2, 80, 24);
            btnWybierz.Click += btnWybierz_Click;
            lblDefinicja.SetBounds(88, 6, 400, 18);
            gora.Controls.Add(btnWybierz);
            gora.Controls.Add(lblDefinicja);
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(Kolumna("WyborKontRodzDef", "Rodzaj (M/P/L)"));
            grid.Columns.Add(Kolumna("WyborKontDzialanie", "Działanie (+/-)"));
            grid.Columns.Add(Kolumna("WyborKontKluczMaska", "Maska"));
            grid.Columns.Add(Kolumna("WyborKontPrzedzOd", "Od konta"));
            grid.Columns.Add(Kolumna("WyborKontPrzedzDo", "Do konta"));
            grid.Columns.Add(Kolumna("WyborKontKontoZTpk", "Konto"));
            // Only user edits and deletions raise the event here, while rows added by PodlaczDane
            // do not, so the load methods raise it themselves.
            grid.CellEndEdit += (s, e) => ZglosZmiane();
            grid.UserDeletedRow += (s, e) => ZglosZmiane();
            Controls.Add(grid);
            Controls.Add(gora);
        }

        private static DataGridViewTextBoxColumn Kolumna(string nazwa, string naglowek)
        {
            return new DataGridViewTextBoxColumn { Name = nazwa, DataPropertyName = nazwa, HeaderText = naglowek };
        }

        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            this.cntrl = new CntrlZarzadzanieRaportami(upr, okres);
            PodlaczDane();
        }

        /// <summary>Symbol funkcji raportu, dla której są wprowadzane definicje.</summary>
        public string WyborKontSymbDef { get; set; }

        /// <summary>Wprowadzone definicje wyboru kont (tabela FKWyborKontDef, wiersze siatki bez pustych); pusta: wszystkie konta.</summary>
        public DSWybKont WybraneKonta
        {
            get
            {
                // Commits a cell still being edited so its text is included.
                grid.EndEdit();
                // Each read clears the table and refills it from the grid, so a reference returned
                // earlier sees the new rows; Init must have run, because okres and upr are read
                // below.
                ds.FKWyborKontDef.Clear();
                short lp = 0;
                // Skips the new-row placeholder and rows whose cells are all blank or whitespace.
                foreach (DataGridViewRow w in grid.Rows.Cast<DataGridViewRow>().Where(w => !w.IsNewRow && w.Cells.Cast<DataGridViewCell>().Any(c => !string.IsNullOrWhiteSpace(c.Value as string))))
                {
                    var r = ds.FKWyborKontDef.NewFKWyborKontDefRow();
                    r.OkresO = (short)okres.okresO;
                    r.Operator = upr.Login;
                    r.WyborKontSymbDef = WyborKontSymbDef ?? string.Empty;
                    // Rows are numbered 1..n in grid order whatever their earlier numbers, so two
                    // remaining non-blank rows become 1 and 2.
                    r.WyborKontLpDef = ++lp;
                    foreach (DataGridViewColumn k in grid.Columns)
                        if (!string.IsNullOrWhiteSpace(w.Cells[k.Index].Value as string)) r[k.DataPropertyName] = ((string)w.Cells[k.Index].Value).Trim();
                    ds.FKWyborKontDef.AddFKWyborKontDefRow(r);
                }
                return ds;
            }
        }

        /// <summary>Opis stanu wyboru kont do paska stanu okna.</summary>
        public string InformacjaStatusWyboruKont
        {
            get
            {
                // Reads WybraneKonta, so this property also rebuilds the table.
                int ile = WybraneKonta.FKWyborKontDef.Count;
                if (ile == 0)
                    return "Wybór kont: wszystkie konta";
                // For example, a saved private definition ABC with three rows gives "Wybór kont:
                // P|ABC (3)"; with no rows it reports all accounts even when a symbol is applied.
                return symbolZastosowany == null ? "Wybór kont: definicja wprowadzona (" + ile + ")"
                    : "Wybór kont: " + (symbolPrywatny ? "P|" : "G|") + symbolZastosowany + " (" + ile + ")";
            }
        }

        /// <summary>Wczytuje definicje zapisanego wyboru kont (pusty symbol: bez wyboru - wszystkie konta).</summary>
        public void ZastosujWyborKont(string symbol, bool prywatny)
        {
            // A fresh dataset drops the typed rows, and the saved-selection reference is cleared
            // so that a caller that ran the search sets it afterwards, as btnWybierz_Click does.
            ds = new DSWybKont();
            WyborKontWykaz = null;
            symbolZastosowany = string.IsNullOrEmpty(symbol) ? null : symbol;
            symbolPrywatny = prywatny;
            // Before Init there is no controller, so the symbol is kept but the grid stays empty.
            if (symbolZastosowany != null && cntrl != null)
                cntrl.DajWyborKontDefinicje(ds, symbol, prywatny);
            PodlaczDane();
            ZglosZmiane();
        }

        /// <summary>Wczytuje wprowadzone (niezapisane) definicje wyboru kont.</summary>
        public void ZastosujWyborKont(FKWyborKontDef[] definicje)
        {
            ds = new DSWybKont();
            symbolZastosowany = null;
            // Runs before rows are added so that the new table's column defaults (period, login,
            // "+") are set and NewRow picks them up; a null definicje array throws in the loop.
            PodlaczDane();
            foreach (FKWyborKontDef d in definicje)
            {
                var r = ds.FKWyborKontDef.NewFKWyborKontDefRow();
                // A missing number takes the next position: with two rows already added it becomes
                // 3.
                r.WyborKontLpDef = (short)(d.wyborKontLpDef ?? ds.FKWyborKontDef.Count + 1);
                if (d.wyborKontRodzDef.HasValue) r.WyborKontRodzDef = d.wyborKontRodzDef.Value.ToString();
                if (d.wyborKontDzialanie.HasValue) r.WyborKontDzialanie = d.wyborKontDzialanie.Value.ToString();
                if (d.wyborKontKluczMaska != null) r.WyborKontKluczMaska = d.wyborKontKluczMaska;
                if (d.wyborKontPrzedzOd != null) r.WyborKontPrzedzOd = d.wyborKontPrzedzOd;
                if (d.wyborKontPrzedzDo != null) r.WyborKontPrzedzDo = d.wyborKontPrzedzDo;
                if (d.wyborKontKontoZTPK != null) r.WyborKontKontoZTpk = d.wyborKontKontoZTPK;
                ds.FKWyborKontDef.AddFKWyborKontDefRow(r);
            }
            PodlaczDane(); // wiersze do siatki
            ZglosZmiane();
        }

        private void PodlaczDane()
        {
            // Before Init, okres and upr are null, so zero and an empty login are used.
            ds.FKWyborKontDef.OkresOColumn.DefaultValue = (short)(okres == null ? 0 : okres.okresO);
            ds.FKWyborKontDef.OperatorColumn.DefaultValue = upr == null ? string.Empty : upr.Login;
            ds.FKWyborKontDef.WyborKontSymbDefColumn.DefaultValue = string.Empty;
            ds.FKWyborKontDef.WyborKontLpDefColumn.DefaultValue = (short)0;
            ds.FKWyborKontDef.WyborKontDzialanieColumn.DefaultValue = "+";
            grid.Rows.Clear();
            // Rows go in Lp order; each cell gets the column value when it is a string and null
            // otherwise, such as for a DBNull blank.
            foreach (DSWybKont.FKWyborKontDefRow r in ds.FKWyborKontDef.OrderBy(r => r.WyborKontLpDef))
                grid.Rows.Add(grid.Columns.Cast<DataGridViewColumn>().Select(k => r[k.DataPropertyName] as string).ToArray());
            lblDefinicja.Text = symbolZastosowany == null ? "" : (symbolPrywatny ? "P|" : "G|") + symbolZastosowany;
        }

        private void ZglosZmiane()
        {
            ZmianaWyboruKont?.Invoke(this, EventArgs.Empty);
        }

        private void btnWybierz_Click(object sender, EventArgs e)
        {
            // Needs Init for cntrl; a null result leaves the current selection as it was.
            FKWyborKontWyk wybrany = cntrl.WyszukajWyborKont(null, true, FindForm());
            if (wybrany != null)
            {
                // A non-empty owner login marks the definition as private.
                ZastosujWyborKont(wybrany.wyborKontSymbDef, !string.IsNullOrEmpty(wybrany.operator_));
                // Set after the load, because ZastosujWyborKont clears it.
                WyborKontWykaz = wybrany;
            }
        }

        /// <summary>Czy zastosowano zapisaną definicję wyboru kont (a nie wprowadzoną w panelu).</summary>
        public bool CzyWyborKontWgDefinicji => symbolZastosowany != null && WyborKontWykaz != null;

        /// <summary>Zastosowana zapisana definicja wyboru kont (Wybierz…).</summary>
        public FKWyborKontWyk WyborKontWykaz { get; private set; }
    }
}
