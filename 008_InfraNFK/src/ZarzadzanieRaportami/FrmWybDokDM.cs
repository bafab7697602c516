/*
 * Edits one list of document-selection definitions: a header row of FKWyborDokWyk plus its
 * FKWyborDokDef rows. The file also has two small dialogs that copy an existing list, or a
 * settlement printout template, under a new symbol. FrmWybDokDM works on a copy of the dataset
 * given through Dane and binds the definition rows to the grid. On OK it writes the header's key,
 * name and audit values onto every remaining definition row, then closes with OK. DefinicjaAdHoc
 * must be set before Dane, because the Dane setter reads it to decide whether the list counts as
 * new. The copy dialogs leave symbol entry and the duplicate check to FrmKopiaDefinicji and supply
 * only the lookup and the resulting record.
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
    /// Dopisanie albo zmiana wykazu definicji wyboru dokumentów: symbol, nazwa, opis wykazu i jego definicje
    /// (wg czego, działanie, rodzaj definicji, klucz / od-do / maska). Dane: jeden wiersz FKWyborDokWyk z jego
    /// FKWyborDokDef; bez danych na wejściu okno zakłada nowy wykaz. Okno pracuje na kopii podanych danych.
    /// DefinicjaAdHoc: tylko definicje do bieżącego raportu, bez symbolu i nazwy wykazu (nic nie jest zapisywane).
    /// </summary>
    public class FrmWybDokDM : Form
    {
        private readonly CntrlZarzadzanieRaportami cntrl;
        private readonly Uprawnienia upr;
        private readonly bool daneOperatora;
        private readonly XOkresy okres;
        /// <summary>
        /// Holds a DataSet.Copy of what the caller passed, so Cancel leaves the caller's dataset
        /// untouched; the caller reads the edited result back through Dane.
        /// </summary>
        private DSWybDok dane;
        /// <summary>
        /// True for a list that does not exist yet; only then is the symbol editable and checked
        /// for duplicates on OK.
        /// </summary>
        private bool nowy = true;
        private readonly TextBox txtSymbol = new TextBox();
        private readonly TextBox txtNazwa = new TextBox();
        private readonly TextBox txtOpis = new TextBox();
        private readonly DataGridView grid = new DataGridView();

        public FrmWybDokDM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, bool daneOperatora, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.daneOperatora = daneOperatora;
            this.okres = okres;
            Text = "Wybór dokumentów - definicja";
            Size = new Size(760, 460);
            StartPosition = FormStartPosition.CenterParent;
            Panel gora = new Panel { Dock = DockStyle.Top, Height = 96 };
            gora.Controls.Add(new Label { Text = "Symbol", Location = new Point(10, 12), AutoSize = true });
            txtSymbol.SetBounds(90, 8, 150, 22);
            gora.Controls.Add(new Label { Text = "Nazwa", Location = new Point(10, 40), AutoSize = true });
            txtNazwa.SetBounds(90, 36, 400, 22);
            gora.Controls.Add(new Label { Text = "Opis", Location = new Point(10, 68), AutoSize = true });
            txtOpis.SetBounds(90, 64, 640, 22);
            gora.Controls.AddRange(new Control[] { txtSymbol, txtNazwa, txtOpis });
            grid.Dock = DockStyle.Fill;
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button btnAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK" };
            btnOK.Click += btnOK_Click;
            dol.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(grid);
            Controls.Add(gora);
            Controls.Add(dol);
            CancelButton = btnAnuluj;
        }

        /// <summary>Definicja tylko do bieżącego raportu: bez symbolu, nazwy i opisu wykazu.</summary>
        public bool DefinicjaAdHoc { get; set; }

        public DSWybDok Dane
        {
            get
            {
                // A missing or empty dataset gets one header row, so OnLoad and btnOK_Click can
                // always read FKWyborDokWyk[0].
                if (dane == null || dane.FKWyborDokWyk.Count == 0)
                {
                    dane = dane ?? new DSWybDok();
                    DSWybDok.FKWyborDokWykRow w = dane.FKWyborDokWyk.NewFKWyborDokWykRow();
                    w.OkresO = (short)okres.okresO;
                    // The owner value set here is later copied to every definition row in
                    // btnOK_Click.
                    w.Operator = daneOperatora ? upr.Login : string.Empty;
                    w.WyborDokSymbDef = string.Empty;
                    dane.FKWyborDokWyk.AddFKWyborDokWykRow(w);
                }
                return dane;
            }
            set
            {
                dane = value == null ? null : (DSWybDok)value.Copy();
                // Ad hoc definitions always count as new, whatever data was passed.
                nowy = DefinicjaAdHoc || value == null;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DSWybDok.FKWyborDokWykRow w = Dane.FKWyborDokWyk[0];
            txtSymbol.Text = w.WyborDokSymbDef;
            // An existing list's symbol is read-only; the duplicate check in btnOK_Click runs only
            // for new lists, so a changed symbol would go unchecked.
            txtSymbol.ReadOnly = !nowy;
            txtSymbol.Enabled = txtNazwa.Enabled = txtOpis.Enabled = !DefinicjaAdHoc;
            txtNazwa.Text = w.IsWyborDokNzDefNull() ? "" : w.WyborDokNzDef;
            txtOpis.Text = w.IsWyborDokDefOpisNull() ? "" : w.WyborDokDefOpis;
            grid.DataSource = Dane.FKWyborDokDef;
            // Key and audit columns are hidden because btnOK_Click overwrites them from the header
            // row; the grid shows only the definition content.
            foreach (string kolumna in new[] { "OkresO", "Operator", "WyborDokSymbDef", "WyborDokLpDef", "OperZaloz", "DataCzasZaloz", "Oper", "DataCzas" })
                grid.Columns[kolumna].Visible = false;
            foreach (DataGridViewColumn c in grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Name.StartsWith("Cust") || c.Name.StartsWith("FK")))
                c.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string symbol = txtSymbol.Text.Trim();
            // Ad hoc definitions skip validation, as they get no symbol; the duplicate lookup runs
            // only for a new list, with daneOperatora passed along.
            if (!DefinicjaAdHoc && (symbol.Length == 0 || (nowy && cntrl.CzyIstniejeSymbolWykazuDefinicjiWybDok(symbol, daneOperatora))))
            {
                MessageBox.Show(this, symbol.Length == 0 ? "Podaj symbol." : "Symbol " + symbol + " już jest.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Commits the cell being edited, so its value reaches the DataTable before the rows
            // are stamped.
            grid.EndEdit();
            DSWybDok.FKWyborDokWykRow w = Dane.FKWyborDokWyk[0];
            DateTime teraz = DateTime.Now;
            w.WyborDokSymbDef = symbol;
            w.WyborDokNzDef = txtNazwa.Text;
            w.WyborDokDefOpis = txtOpis.Text;
            // Creation stamps are written once, on the first save; the modification stamps are
            // refreshed on every save.
            if (w.IsOperZalozNull()) { w.OperZaloz = upr.Login; w.DataCzasZaloz = teraz; }
            w.Oper = upr.Login;
            w.DataCzas = teraz;
            // Definitions are renumbered from 1 in their current row order on every save; for
            // example, rows 1, 2, 3 with row 2 deleted become 1 and 2.
            short lp = 0;
            // Deleted rows are skipped, since ADO.NET throws when columns of a row in the Deleted
            // state are read or written.
            foreach (DSWybDok.FKWyborDokDefRow d in Dane.FKWyborDokDef.Rows.Cast<System.Data.DataRow>()
                .Where(r => r.RowState != System.Data.DataRowState.Deleted).Cast<DSWybDok.FKWyborDokDefRow>())
            {
                d.OkresO = w.OkresO;
                d.Operator = w.Operator;
                d.WyborDokSymbDef = symbol;
                d.WyborDokLpDef = ++lp;
                if (d.IsOperZalozNull()) { d.OperZaloz = upr.Login; d.DataCzasZaloz = teraz; }
                d.Oper = upr.Login;
                d.DataCzas = teraz;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>Kopia wykazu definicji wyboru dokumentów pod nowym symbolem (tego samego właściciela).</summary>
    public class FrmWybDokWykazKopia : FrmKopiaDefinicji
    {
        private readonly FKWyborDokWyk zrodlo;
        private readonly Uprawnienia upr;

        public FrmWybDokWykazKopia(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, FKWyborDokWyk zrodlo, XOkresy okres)
            : base(zrodlo.wyborDokSymbDef)
        {
            this.upr = upr;
            this.zrodlo = zrodlo;
            txtNazwa.Text = zrodlo.wyborDokNzDef;
        }

        public FKWyborDokWyk Dane
        {
            get
            {
                // Each read builds a new record with fresh timestamps. Only the symbol and name
                // come from the dialog; the period, owner, description and selection criterion
                // come from the source. Both the creation and modification stamps go to the
                // current login.
                return new FKWyborDokWyk(zrodlo.okresO, zrodlo.operator_, txtSymbol.Text.Trim(), txtNazwa.Text, zrodlo.wyborDokDefOpis, zrodlo.wyborDokWgJakie,
                    false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            }
        }

        protected override bool CzyIstnieje(string symbol)
        {
            // Uniqueness is checked only within the source's period and owner.
            return FKWyborDokWyk.CzyIstnieje(zrodlo.okresO, zrodlo.operator_, symbol);
        }
    }

    /// <summary>Kopia wzorca wydruku rozrachunków pod nowym symbolem (tego samego rodzaju i właściciela).</summary>
    public class FrmWzorceWydrukowRozrKopia : FrmKopiaDefinicji
    {
        private readonly FKRozrachunkiWzorce zrodlo;
        private readonly Uprawnienia upr;

        /// <summary>
        /// The base constructor receives the kind and symbol joined by a space; for example, kind R
        /// and symbol W1 give "R W1".
        /// </summary>
        public FrmWzorceWydrukowRozrKopia(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, FKRozrachunkiWzorce zrodlo, XOkresy okres)
            : base(zrodlo.wzrRozrRodz + " " + zrodlo.wzrRozrSymb)
        {
            this.upr = upr;
            this.zrodlo = zrodlo;
            txtNazwa.Text = zrodlo.wzrRozrNazwa;
        }

        public FKRozrachunkiWzorce Dane
        {
            get
            {
                // The kind is taken from the source, so the copy is always a template of the same
                // kind.
                return new FKRozrachunkiWzorce(zrodlo.okresO, zrodlo.operat, txtSymbol.Text.Trim(), zrodlo.wzrRozrRodz, txtNazwa.Text, zrodlo.wzrRozrOpis,
                    zrodlo.wzrRozrAtrybut, zrodlo.wzrRozrInfo, zrodlo.wzrRozrIlZnakow, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            }
        }

        protected override bool CzyIstnieje(string symbol)
        {
            // The duplicate check also includes the kind, so a symbol is unique per kind within
            // one period and owner.
            return FKRozrachunkiWzorce.CzyIstnieje(zrodlo.okresO, zrodlo.operat, symbol, zrodlo.wzrRozrRodz);
        }
    }
}
