/*
 * Shows a list of code/name pairs in a read-only grid and returns the chosen code. It is used
 * either through the static Wybierz or through subclasses that override DajPozycje and Usun. Each
 * row keeps its code in Tag, so selection and deletion work with the code, not the displayed text.
 * A code can be preset before the window loads: OnLoad fills the grid through Odswiez and then
 * moves the cursor to that code, and every later refresh keeps whichever row was current. Static
 * helpers turn DataTables of templates and sort sets into the pipe-joined codes the list uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Wykaz definicji raportu (wzorców, uporządkowań, wyborów) do wskazania jednej: kod i opis, "Wybierz" zamyka
    /// okno z wynikiem OK, "Usuń" (gdy wolno obsługiwać) usuwa wskazaną. Okna wzorców i wyborów zarządzania
    /// raportami dziedziczą z niego i podają pozycje oraz sposób usunięcia.
    /// </summary>
    public class FrmWyborDefinicji : Form
    {
        protected readonly DataGridView grid = new DataGridView();
        protected readonly Button btnWybierz = new Button();
        protected readonly Button btnUsun = new Button();
        protected readonly Button btnZamknij = new Button();
        protected readonly FlowLayoutPanel pnlPrzyciski = new FlowLayoutPanel();
        /// <summary>
        /// Items returned by the base DajPozycje; only the static Wybierz fills it.
        /// </summary>
        private KodOpis[] pozycje = new KodOpis[0];
        /// <summary>
        /// Code to select once the grid is filled; before loading, WybranyKod reads and writes only
        /// this.
        /// </summary>
        private string kodDoZaznaczenia;
        /// <summary>
        /// Becomes true in the first Odswiez; from then on, WybranyKod reads the grid's current row
        /// instead of kodDoZaznaczenia.
        /// </summary>
        private bool zaladowany;

        public FrmWyborDefinicji()
        {
            this.Text = "Wybór";
            this.Size = new Size(560, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Kod", "Symbol");
            grid.Columns.Add("Opis", "Nazwa");
            // A double-click on a data row, not on the header, acts as Wybierz, and only while
            // selecting is allowed.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && btnWybierz.Visible) btnWybierz.PerformClick(); };
            btnWybierz.Text = "Wybierz";
            btnWybierz.Visible = false;
            // With no current row the click does nothing and the window stays open.
            btnWybierz.Click += (s, e) => { if (WybranyKod != null) { DialogResult = DialogResult.OK; Close(); } };
            btnUsun.Text = "Usuń";
            btnUsun.Visible = false;
            btnUsun.Click += btnUsun_Click;
            btnZamknij.Text = "Zamknij";
            btnZamknij.DialogResult = DialogResult.Cancel;
            btnZamknij.Click += (s, e) => Close();
            pnlPrzyciski.Dock = DockStyle.Bottom;
            pnlPrzyciski.FlowDirection = FlowDirection.RightToLeft;
            pnlPrzyciski.Height = 34;
            pnlPrzyciski.Controls.AddRange(new Control[] { btnZamknij, btnWybierz, btnUsun });
            this.Controls.Add(grid);
            this.Controls.Add(pnlPrzyciski);
            this.CancelButton = btnZamknij;
        }

        /// <summary>Czy można wybrać definicję (przycisk "Wybierz").</summary>
        public bool PozwolNaWybor
        {
            get { return btnWybierz.Visible; }
            set { btnWybierz.Visible = value; }
        }

        /// <summary>Czy można usuwać definicje.</summary>
        public bool PozwolNaObsluge
        {
            get { return btnUsun.Visible; }
            set { btnUsun.Visible = value; }
        }

        /// <summary>Pozycje wykazu; nadpisywane przez okna definicji.</summary>
        protected virtual KodOpis[] DajPozycje()
        {
            return pozycje;
        }

        /// <summary>Usunięcie definicji o danym kodzie; nadpisywane przez okna, które pozwalają na obsługę.</summary>
        protected virtual void Usun(string kod)
        {
        }

        /// <summary>Kod wskazanego wiersza; ustawiony przed pokazaniem okna zaznacza wiersz po wczytaniu.</summary>
        protected string WybranyKod
        {
            get
            {
                if (!zaladowany)
                    return kodDoZaznaczenia;
                // The current row's Tag holds the item code set in Odswiez.
                return grid.CurrentRow == null ? null : (string)grid.CurrentRow.Tag;
            }
            set
            {
                kodDoZaznaczenia = value;
                if (zaladowany)
                    Zaznacz(value);
            }
        }

        protected void Odswiez()
        {
            // The first call uses the preset code; later calls use the row the user had current,
            // so a refresh after deletion tries to keep the position.
            string biezacy = zaladowany ? WybranyKod : kodDoZaznaczenia;
            grid.Rows.Clear();
            foreach (KodOpis p in DajPozycje())
            {
                int i = grid.Rows.Add(p.Kod, p.Opis);
                grid.Rows[i].Tag = p.Kod;
            }
            // Set before Zaznacz, so that from now on WybranyKod follows the grid.
            zaladowany = true;
            Zaznacz(biezacy);
        }

        private void Zaznacz(string kod)
        {
            foreach (DataGridViewRow r in grid.Rows)
            {
                // The first row with an equal code becomes current; when none matches, for example
                // a null code or a removed item, the grid keeps whatever current row it had.
                if ((string)r.Tag == kod)
                {
                    grid.CurrentCell = r.Cells[0];
                    return;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Odswiez();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            string kod = WybranyKod;
            if (kod == null)
                return;
            // Nothing is removed without a Yes answer.
            if (MessageBox.Show(this, "Usunąć " + kod + "?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                Usun(kod);
            }
            catch (Exception exc)
            {
                // A failed deletion is reported, and the list is still refreshed below.
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie udało się usunąć definicji.", this.Text, exc);
            }
            // Reloads the items from DajPozycje, so a removed item disappears even if it was the
            // current row.
            Odswiez();
        }

        /// <summary>
        /// Okno wyboru z podanych pozycji; kod wybranej albo null, gdy operator zrezygnował.
        /// </summary>
        public static string Wybierz(IWin32Window oknoRodzica, string tytul, KodOpis[] pozycje, string poczatkowy)
        {
            // The plain base form is used here, so DajPozycje returns the pozycje array given.
            using (FrmWyborDefinicji frm = new FrmWyborDefinicji())
            {
                frm.Text = tytul;
                frm.pozycje = pozycje;
                frm.PozwolNaWybor = true;
                // Set before ShowDialog, so this only stores the code until OnLoad fills the grid.
                frm.WybranyKod = poczatkowy;
                // WybranyKod is still readable after the modal window closes, because disposal
                // happens only at the end of using.
                return frm.ShowDialog(oknoRodzica) == DialogResult.OK ? frm.WybranyKod : null;
            }
        }

        /// <summary>Wzorce wydruków ewidencji VAT rodzaju (null: wszystkich) jako "rodzaj|symbol".</summary>
        protected static KodOpis[] PozycjeWzorcowVAT(int okresO, string oper, string rodzaj)
        {
            DataSet ds = new DataSet();
            // Rows are loaded into the DataSet's FKVATWzorce table, which Pozycje then reads; a
            // missing table yields no items.
            FKVATWzorce.DajWszystkoOkresO(okresO, oper, rodzaj, ds);
            return Pozycje(ds.Tables["FKVATWzorce"], "WzrVatRodz", "WzrVatSymb", "WzrVatNazwa");
        }

        /// <summary>Wzorce wydruków rozrachunków podanych rodzajów (null: wszystkich) jako "rodzaj|symbol".</summary>
        protected static KodOpis[] PozycjeWzorcowRozr(int okresO, string oper, string[] rodzaje)
        {
            DataSet ds = new DataSet();
            // A null kinds array becomes one call with a null kind, meaning all kinds; with
            // several kinds, each is loaded into the same DataSet.
            foreach (string rodzaj in rodzaje ?? new string[] { null })
                FKRozrachunkiWzorce.DajWszystkoOkresO(okresO, oper, rodzaj, ds);
            return Pozycje(ds.Tables["FKRozrachunkiWzorce"], "WzrRozrRodz", "WzrRozrSymb", "WzrRozrNazwa");
        }

        /// <summary>Zestawy uporządkowania jako "funkcja|lp".</summary>
        protected static KodOpis[] PozycjeUporzadkowan(DataTable dt)
        {
            return Pozycje(dt, "WDomSymbFun", "LpZestawu", "WNzSortu");
        }

        private static KodOpis[] Pozycje(DataTable dt, string kolumna1, string kolumna2, string kolumnaNazwy)
        {
            if (dt == null)
                return new KodOpis[0];
            // The code is the two key columns joined by '|'; for example, kind R and symbol W1
            // give "R|W1". A null name becomes an empty description.
            return dt.Rows.Cast<DataRow>()
                .Select(r => new KodOpis(r[kolumna1] + "|" + r[kolumna2], r.IsNull(kolumnaNazwy) ? "" : r[kolumnaNazwy].ToString()))
                .ToArray();
        }

        /// <summary>Pozycje operatora ("P|…") przed wspólnymi ("G|…").</summary>
        protected static KodOpis[] Polacz(KodOpis[] operatora, KodOpis[] wspolne)
        {
            // Operator items come first with prefix P|, and shared items follow with G|. For
            // example, "R|W1" becomes "P|R|W1", so equal keys from both sources stay distinct.
            return operatora.Select(k => new KodOpis("P|" + k.Kod, k.Opis))
                .Concat(wspolne.Select(k => new KodOpis("G|" + k.Kod, k.Opis))).ToArray();
        }
    }
}
