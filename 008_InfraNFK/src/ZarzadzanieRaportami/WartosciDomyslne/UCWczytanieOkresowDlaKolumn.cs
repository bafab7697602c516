/*
 * Grid editor for the default periods of a turnover-and-balance template, one row per template
 * column. UstawDane fills the rows from the template's column table, finds each column's saved
 * period by column number and keeps the template row in the row's Tag. DaneWprowadzone turns the
 * edited text back into FKWartDomObrotyOkresy objects positioned by column number. _IsOk checks
 * every cell with the same parser, Czytaj, and RodzajOkresu at the time of each call decides
 * between month/year and day.month.year text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Okresy kolumn wzorca obrotów i sald definiowanego dla każdej kolumny: dla każdej kolumny (funkcji) okres od–do,
    /// miesiące (mm/rrrr) albo dni (dd.mm.rrrr) zależnie od rodzaju okresu.
    /// </summary>
    public class UCWczytanieOkresowDlaKolumn : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Shows one message on the whole control when any cell fails _IsOk; messages for single
        /// cells go in ErrorText.
        /// </summary>
        private readonly ErrorProvider bledy = new ErrorProvider();
        private Uprawnienia upr;
        private XOkresy okres;
        /// <summary>
        /// Periods are months until RodzajOkresu is set.
        /// </summary>
        private OkresRodzajEnum rodzajOkresu = OkresRodzajEnum.Miesiac;

        public UCWczytanieOkresowDlaKolumn()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "NrKol", HeaderText = "Kolumna", ReadOnly = true, FillWeight = 20 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Funkcja", HeaderText = "Funkcja", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Od", HeaderText = "Od", FillWeight = 40 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Do", HeaderText = "Do", FillWeight = 40 });
            // Raised after any cell edit ends, whether or not the text changed or can be read.
            grid.CellEndEdit += (s, e) => { if (ZmianaDanych != null) ZmianaDanych(this, EventArgs.Empty); };
            Controls.Add(grid);
        }

        /// <summary>Zmiana okresu którejś kolumny.</summary>
        public event EventHandler ZmianaDanych;

        public void Init(Uprawnienia upr, XOkresy okres)
        {
            // Used only by DaneWprowadzone; without them each row's own OkresO and an empty
            // operator are used.
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Okresy miesięczne albo dzienne.</summary>
        public OkresRodzajEnum RodzajOkresu
        {
            get { return rodzajOkresu; }
            // Rows already shown are not reformatted, so set it before UstawDane to keep Tekst and
            // Czytaj on the same format.
            set { rodzajOkresu = value; }
        }

        /// <summary>Czy każda kolumna musi mieć okres.</summary>
        public bool WymaganeWszystkieOkresy { get; set; }

        /// <summary>Kolumny wzorca i ich wcześniej wprowadzone okresy.</summary>
        public void UstawDane(DSWzorceWydrukow.FKObrotySaldaWzorceSzablonyDataTable kolumny, FKWartDomObrotyOkresy[] okresy)
        {
            grid.Rows.Clear();
            // Rows are added in column-number order, which DaneWprowadzone relies on when it pads
            // its result by position.
            foreach (DSWzorceWydrukow.FKObrotySaldaWzorceSzablonyRow k in kolumny.OrderBy(r => r.WzrObrSaldaNrKolWiersza))
            {
                // okresy may be null or hold null entries; a column with no saved period gets
                // empty Od and Do cells.
                FKWartDomObrotyOkresy o = okresy == null ? null : okresy.FirstOrDefault(x => x != null && x.wzrObrSaldaNrKolWiersza == k.WzrObrSaldaNrKolWiersza);
                // The function name is shown, or the function symbol when the name is null.
                int i = grid.Rows.Add(k.WzrObrSaldaNrKolWiersza, k.IsFKObrotySaldaFunkcjeFunObrSaldaNzNull() ? k.FunObrSaldaSymb : k.FKObrotySaldaFunkcjeFunObrSaldaNz,
                    Tekst(o, true), Tekst(o, false));
                // The template row kept in Tag supplies the keys when DaneWprowadzone rebuilds the
                // objects.
                grid.Rows[i].Tag = k;
            }
        }

        private string Tekst(FKWartDomObrotyOkresy o, bool od)
        {
            if (o == null)
                return "";
            if (rodzajOkresu == OkresRodzajEnum.Dzien)
            {
                DateTime? d = od ? o.wzrObrSaldaDomDataOd : o.wzrObrSaldaDomDataDo;
                // A missing date at that end shows as empty text.
                return d.HasValue ? d.Value.ToString("dd.MM.yyyy") : "";
            }
            int? r = od ? o.wzrObrSaldaOkresDomRokOd : o.wzrObrSaldaOkresDomRokDo;
            int? m = od ? o.wzrObrSaldaOkresDomMcOd : o.wzrObrSaldaOkresDomMcDo;
            // Both month and year are needed; month 3 is written with a leading zero as 03,
            // followed by a slash and the year.
            return r.HasValue && m.HasValue ? string.Format("{0:00}/{1}", m, r) : "";
        }

        /// <summary>Okresy kolumn (indeks: numer kolumny - 1; brak okresu: null).</summary>
        public FKWartDomObrotyOkresy[] DaneWprowadzone
        {
            get
            {
                List<FKWartDomObrotyOkresy> wynik = new List<FKWartDomObrotyOkresy>();
                foreach (DataGridViewRow w in grid.Rows)
                {
                    DSWzorceWydrukow.FKObrotySaldaWzorceSzablonyRow k = (DSWzorceWydrukow.FKObrotySaldaWzorceSzablonyRow)w.Tag;
                    // Pads with nulls so that entry i belongs to column i+1: rows for columns 1
                    // and 3 give column 1, null, column 3.
                    while (wynik.Count < k.WzrObrSaldaNrKolWiersza - 1)
                        wynik.Add(null);
                    // Every row yields an object, even when both cells are empty; its period
                    // fields then stay unset.
                    FKWartDomObrotyOkresy o = new FKWartDomObrotyOkresy
                    {
                        okresO = okres == null ? (int?)k.OkresO : okres.okresO,
                        operator_ = upr == null ? "" : upr.Login,
                        wzrObrSaldaSymb = k.WzrObrSaldaSymb,
                        wzrObrSaldaNrKolWiersza = k.WzrObrSaldaNrKolWiersza,
                        funObrSaldaSymb = k.FunObrSaldaSymb
                    };
                    // Only the parsed fields are used here; text that Czytaj cannot read leaves
                    // that end unset, and _IsOk is what reports it.
                    Czytaj(Convert.ToString(w.Cells["Od"].Value), true, o);
                    Czytaj(Convert.ToString(w.Cells["Do"].Value), false, o);
                    wynik.Add(o);
                }
                return wynik.ToArray();
            }
        }

        private bool Czytaj(string tekst, bool od, FKWartDomObrotyOkresy o)
        {
            // Null and surrounding spaces are removed before the empty check.
            tekst = (tekst ?? "").Trim();
            if (tekst.Length == 0)
                return !WymaganeWszystkieOkresy;
            if (rodzajOkresu == OkresRodzajEnum.Dzien)
            {
                DateTime d;
                // A null provider means the current culture; the text must match dd.MM.yyyy
                // exactly, with two-digit day and month.
                if (!DateTime.TryParseExact(tekst, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out d))
                    return false;
                if (od) o.wzrObrSaldaDomDataOd = d; else o.wzrObrSaldaDomDataDo = d;
                return true;
            }
            string[] c = tekst.Split('/');
            int m, r;
            // Needs exactly two integer parts around one slash and a month that is neither
            // negative nor above 12; the year is not range-checked.
            if (c.Length != 2 || !int.TryParse(c[0], out m) || !int.TryParse(c[1], out r) || m < 0 || m > 12)
                return false;
            if (od) { o.wzrObrSaldaOkresDomMcOd = m; o.wzrObrSaldaOkresDomRokOd = r; }
            else { o.wzrObrSaldaOkresDomMcDo = m; o.wzrObrSaldaOkresDomRokDo = r; }
            return true;
        }

        /// <summary>Czy okresy są poprawne (zaznacza błędne).</summary>
        public bool _IsOk()
        {
            bool ok = true;
            foreach (DataGridViewRow w in grid.Rows)
            {
                // A scratch object: parsing here only tests the text, and the parsed values are
                // thrown away.
                FKWartDomObrotyOkresy o = new FKWartDomObrotyOkresy();
                foreach (string kol in new[] { "Od", "Do" })
                {
                    bool dobry = Czytaj(Convert.ToString(w.Cells[kol].Value), kol == "Od", o);
                    // Each cell's message is set or cleared, so a later call removes marks from
                    // cells that have become valid.
                    w.Cells[kol].ErrorText = dobry ? "" : "Niepoprawny okres";
                    ok &= dobry;
                }
            }
            // An empty message clears the error shown on the whole control.
            bledy.SetError(this, ok ? "" : "Niepoprawne okresy kolumn");
            return ok;
        }

        public void _ClearErrors()
        {
            // Clears every cell, read-only ones included, and then the error on the whole control.
            foreach (DataGridViewRow w in grid.Rows)
                foreach (DataGridViewCell c in w.Cells)
                    c.ErrorText = "";
            bledy.SetError(this, "");
        }
    }
}
