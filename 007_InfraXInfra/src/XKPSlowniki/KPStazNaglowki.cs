/*
 * Reads staż kinds from KPStazNaglowki and lets the user pick one in a modal grid window.
 * KPStazNaglowki keeps the static database handle set by SetBaza. CtrlKPSlStaz loads all kinds
 * through DajWszystko, binds them to a DataGridView and turns the chosen grid row back into an
 * object through DataRow2KPStazNaglowki. Objects built from the list carry only the number and
 * names, while DajObiekt also fills the two payroll component codes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Rodzaj stażu (tabela KPStazNaglowki): numer rodzaju i nazwy; tablice stażowe rodzaju są w KPStazTWymiary; składnik płacowy
    /// dodatku za staż (KodSkPl) i składnik, od którego liczy się go procentem z tablicy (KodSklPodstawy)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPStazNaglowki
    {
        public int rodzStazu;
        /// <summary>
        /// Text fields start as empty strings, so an object made from a list row still has non-null
        /// kodSkPl and kodSklPodstawy.
        /// </summary>
        public string nazwaSkr = "";
        public string nazwa = "";
        public string kodSkPl = "";
        public string kodSklPodstawy = "";

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wszystkie rodzaje stażu (RodzStazu, NazwaSkr, Nazwa) do tabeli zbioru o nazwie</summary>
        public static DataSet DajWszystko(DataSet ds, string nazwaTabeli)
        {
            baza.PolDajDS_DA("select RodzStazu, NazwaSkr, Nazwa from KPStazNaglowki order by RodzStazu", nazwaTabeli, ds);
            return ds;
        }

        /// <summary>Rodzaj stażu o numerze; null, gdy go nie ma</summary>
        public static KPStazNaglowki DajObiekt(int rodzStazu)
        {
            DataTable dt = baza.PolDajDT_DA("select RodzStazu, NazwaSkr, Nazwa, KodSkPl, KodSklPodstawy from KPStazNaglowki where RodzStazu=@0", rodzStazu, DbType.Int32, 4);
            if (dt.Rows.Count == 0)
                return null;
            // The shared converter reads only the three list columns, so the two component codes
            // are added here from the same row, trimmed like the names.
            KPStazNaglowki n = DataRow2KPStazNaglowki(dt.Rows[0]);
            n.kodSkPl = dt.Rows[0]["KodSkPl"].ToString().Trim();
            n.kodSklPodstawy = dt.Rows[0]["KodSklPodstawy"].ToString().Trim();
            return n;
        }

        /// <summary>
        /// Needs only RodzStazu, NazwaSkr and Nazwa, which lets it serve both the DajWszystko rows
        /// and the wider DajObiekt row. RodzStazu must hold a value, because Convert.ToInt32 throws
        /// on DBNull.
        /// </summary>
        public static KPStazNaglowki DataRow2KPStazNaglowki(DataRow r)
        {
            return new KPStazNaglowki { rodzStazu = Convert.ToInt32(r["RodzStazu"]), nazwaSkr = r["NazwaSkr"].ToString().Trim(), nazwa = r["Nazwa"].ToString().Trim() };
        }
    }

    /// <summary>Słownik rodzajów stażu: okno wyboru rodzaju</summary>
    public class CtrlKPSlStaz
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        private CtrlKPSlStaz(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CtrlKPSlStaz DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CtrlKPSlStaz(upr, okres);
        }

        /// <summary>Pokazuje rodzaje stażu (ustawia się na rodzaju podanym); zwraca wybrany albo null</summary>
        public KPStazNaglowki WywolanieSlownikPomocZPelnaObsluga(IWin32Window oknoRodzica, int? rodzStazu)
        {
            DataSet ds = KPStazNaglowki.DajWszystko(new DataSet(), "KPStazNaglowki");
            using (Form okno = new Form { Text = "Rodzaje stażu", Width = 420, Height = 320, StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, DataSource = ds.Tables[0], ReadOnly = true, AllowUserToAddRows = false,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                // Double-clicking a cell sets the window's DialogResult to OK, which ends the
                // modal ShowDialog just as the OK button does.
                grid.CellDoubleClick += (s, e) => { okno.DialogResult = DialogResult.OK; };
                okno.Controls.Add(grid);
                okno.Controls.Add(ok);
                okno.AcceptButton = ok;
                // The preset kind is located once the window is shown, when the grid holds its
                // bound rows; setting CurrentCell on the matching row moves the selection there.
                okno.Shown += (s, e) =>
                {
                    foreach (DataGridViewRow w in grid.Rows)
                        if (rodzStazu.HasValue && Convert.ToInt32(((DataRowView)w.DataBoundItem)["RodzStazu"]) == rodzStazu.Value)
                            grid.CurrentCell = w.Cells[0];
                };
                // Any close other than OK, or a grid with no current row, gives null. Otherwise
                // the current row's underlying DataRow is converted, so the result lacks the
                // component codes.
                if (okno.ShowDialog(oknoRodzica) != DialogResult.OK || grid.CurrentRow == null)
                    return null;
                return KPStazNaglowki.DataRow2KPStazNaglowki(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
            }
        }
    }
}
