/*
 * Reads contract document templates from KPZDokU and lets the user pick one in a modal grid. Both
 * queries share the WHERE clause Warunek, fed with @0 to @3 by Parametry. SetBaza must run before
 * any query because the connection sits in a static field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.Kadry.KPZDOKU
{
    /// <summary>
    /// Wzorzec dokumentu pracowniczego dla umów (tabela KPZDokU): rodzaj i kod umowy (puste: każdy), typ dokumentu,
    /// symbol wzorca, opis i system wynagradzania (pusty: każdy)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPZDokU
    {
        public string typUmowy = "";
        public string kodUmowy = "";
        public string typDok = "";
        public string symbolDok = "";
        public string opis = "";
        public string sysWynagr = "";

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// An empty TypUmowy or KodUmowy in a row matches any contract. Example: typUmowy '1' and
        /// kodUmowy 'A' match rows with TypUmowy '' or '1' and KodUmowy '' or 'A'. An empty typDok
        /// argument lets every document type pass, and for SysWynagr either an empty argument or an
        /// empty column passes.
        /// </summary>
        private const string Warunek = "from KPZDokU where (TypUmowy='' or TypUmowy=@0) and (KodUmowy='' or KodUmowy=@1) and (@2='' or TypDok=@2) and (@3='' or SysWynagr='' or SysWynagr=@3)";

        private static object[] Parametry(string typUmowy, string kodUmowy, string typDok, string sysWynagr)
        {
            // Nulls become empty strings so they take the match-any branches of Warunek.
            typUmowy = typUmowy ?? ""; kodUmowy = kodUmowy ?? ""; typDok = typDok ?? ""; sysWynagr = sysWynagr ?? "";
            // Each argument is a (value, DbType, size) triple whose size is the text length but at
            // least 1, so an empty string goes with size 1.
            return new object[] { typUmowy, DbType.AnsiString, Math.Max(typUmowy.Length, 1), kodUmowy, DbType.AnsiString, Math.Max(kodUmowy.Length, 1),
                typDok, DbType.AnsiString, Math.Max(typDok.Length, 1), sysWynagr, DbType.AnsiString, Math.Max(sysWynagr.Length, 1) };
        }

        /// <summary>Wzorce typu dokumentu dla rodzaju i kodu umowy do tabeli "Wzorce" zbioru (Symbol, Opis)</summary>
        public static DataSet DajWzorceFrmKPDOKPRACD(DataSet ds, string typUmowy, string kodUmowy, string typDok)
        {
            // Passing "" for the remuneration system turns that test off. Distinct then keeps one
            // row per symbol and description, even when several contract types, codes or systems
            // share them.
            baza.PolDajDS_DA("select distinct SymbolDok as Symbol, Opis " + Warunek + " order by SymbolDok", "Wzorce", ds, Parametry(typUmowy, kodUmowy, typDok, ""));
            return ds;
        }

        /// <summary>Wzorce dla rodzaju i kodu umowy i systemu wynagradzania (wszystkich typów dokumentu)</summary>
        public static DataTable DajWzorce(string typUmowy, string kodUmowy, string sysWynagr)
        {
            // An empty typDok here returns templates of every document type.
            return baza.PolDajDT_DA("select TypUmowy, KodUmowy, TypDok, SymbolDok, Opis, SysWynagr " + Warunek + " order by TypDok, SymbolDok", Parametry(typUmowy, kodUmowy, "", sysWynagr));
        }

        public static KPZDokU DataRow2KPZDokU(DataRow r)
        {
            return new KPZDokU
            {
                typUmowy = r["TypUmowy"].ToString().Trim(), kodUmowy = r["KodUmowy"].ToString().Trim(), typDok = r["TypDok"].ToString().Trim(),
                symbolDok = r["SymbolDok"].ToString().Trim(), opis = r["Opis"].ToString().Trim(), sysWynagr = r["SysWynagr"].ToString().Trim()
            };
        }
    }

    /// <summary>Wybór wzorca dokumentu pracowniczego dla umowy</summary>
    public class CntrlKPZDokU
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        /// <summary>Kategoria dokumentów (NKPDOK - kadrowe, NKCDOK - umów cywilnoprawnych)</summary>
        public string Kategoria { get; set; } = "";

        public CntrlKPZDokU(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Okno wzorców dla rodzaju i kodu umowy i systemu wynagradzania; zwraca wybrany albo null</summary>
        public KPZDokU Szukaj(string typUmowy, string kodUmowy, string sysWynagr, IWin32Window oknoRodzica)
        {
            DataTable dt = KPZDokU.DajWzorce(typUmowy, kodUmowy, sysWynagr);
            using (Form okno = new Form { Text = "Wzorce dokumentów", Width = 520, Height = 320, StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, DataSource = dt, ReadOnly = true, AllowUserToAddRows = false,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                // Double-clicking a cell closes the dialog with OK and returns the clicked row's
                // template, just as the OK button does.
                grid.CellDoubleClick += (s, e) => { okno.DialogResult = DialogResult.OK; };
                okno.Controls.Add(grid);
                okno.Controls.Add(ok);
                okno.AcceptButton = ok;
                // Cancel, closing the window, or an empty list with no current row all yield null.
                if (okno.ShowDialog(oknoRodzica) != DialogResult.OK || grid.CurrentRow == null)
                    return null;
                // The grid is bound to a DataTable, so each bound item is a DataRowView whose Row
                // is converted to a KPZDokU.
                return KPZDokU.DataRow2KPZDokU(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
            }
        }
    }
}
