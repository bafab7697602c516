/*
 * Copies the source rows into a private table, wybor, which the grid edits; only the DoRaportu and
 * Kwota columns are editable. Ticking a row goes through Zaznacz, which gives the row its document
 * amount, capped by what KwotaCalkowita leaves after the other ticked rows. The ustawianie flag is
 * raised whenever code itself writes cells, so the CellValueChanged handler does not react to
 * those writes. DaneWprowadzone turns wybor back into WybraneDokumenty rows and looks up
 * KontoParent in the source by Lp. Flags must be set before UstawDane, which reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.WprowadzanieDokumentow.WyborDokumentow
{
    /// <summary>
    /// Wybór rozrachunków (pozycji FKRDekrety z DSWyborDokumentowRD) do rozliczenia: zaznaczenie (DoRaportu) i kwota
    /// rozliczenia każdego wiersza. Zaznaczony wiersz dostaje kwotę do rozliczenia dokumentu, a przy podanej kwocie
    /// całkowitej najwyżej to, co z niej pozostało.
    /// </summary>
    public partial class UcWyborDokumentow : UserControl
    {
        /// <summary>
        /// Kept only so DaneWprowadzone can look up KontoParent by Lp.
        /// </summary>
        DSWyborDokumentowRD.FKRDekretyDataTable dane;
        string waluta;
        /// <summary>
        /// The grid generates its columns from this table in the order added in the constructor.
        /// Rows always start with DoRaportu false and Kwota 0m, which the unchecked casts below
        /// rely on.
        /// </summary>
        readonly DataTable wybor = new DataTable("Wybor");
        decimal? kwotaCalkowita;
        /// <summary>
        /// While true, dgDokumenty_CellValueChanged returns at once, so code-made changes never
        /// re-enter Zaznacz.
        /// </summary>
        bool ustawianie;

        public UcWyborDokumentow()
        {
            InitializeComponent();
            wybor.Columns.Add("Lp", typeof(int));
            wybor.Columns.Add("DoRaportu", typeof(bool));
            wybor.Columns.Add("Kwota", typeof(decimal));
            wybor.Columns.Add("KwotaDokumentu", typeof(decimal));
            wybor.Columns.Add("NrDokumentu", typeof(string));
            wybor.Columns.Add("DekretTermZapl", typeof(DateTime));
            wybor.Columns.Add("Analityka", typeof(string));
            wybor.Columns.Add("NzKonta", typeof(string));
            wybor.Columns.Add("Konto", typeof(string));
            wybor.Columns.Add("SymbolRozrachunku", typeof(string));
            wybor.Columns.Add("NrPary", typeof(string));
            wybor.Columns.Add("SyWalRozl", typeof(string));
            wybor.Columns.Add("DowodTresc", typeof(string));
        }

        /// <summary>Czy można zaznaczyć wiele wierszy (inaczej zaznaczenie wiersza odznacza pozostałe)</summary>
        public bool WyborWielokrotny { get; set; } = true;
        /// <summary>Wybór do różnic kursowych: kwoty w złotych</summary>
        public bool RK { get; set; }
        /// <summary>Wiersze zaznaczone od początku</summary>
        public bool CzyDomyslnieZaznaczone { get; set; }
        /// <summary>Wiersze wielu kontrahentów: widoczna kolumna kontrahenta</summary>
        public bool CzyWieleKontrahentow { get; set; }

        /// <summary>Czy pokazywać kwotę pozostałą do rozliczenia z kwoty całkowitej</summary>
        public bool PokazKwotePozostala
        {
            get { return lblKwotaPozostala.Visible; }
            // PokazPozostala does nothing while the label is hidden, so the text is refreshed here
            // when it becomes visible.
            set { lblKwotaPozostala.Visible = value; PokazPozostala(); }
        }

        /// <summary>Kwota do rozliczenia wybranymi dokumentami (null: bez ograniczenia)</summary>
        public decimal? KwotaCalkowita
        {
            get { return kwotaCalkowita; }
            set { kwotaCalkowita = value; PokazPozostala(); }
        }

        /// <summary>
        /// Wiersze do wyboru (null: pusta lista), waluta rozliczenia (PLN: kwoty w złotych, inna: w walucie) i kolejność
        /// wierszy (nazwy kolumn tabeli, np. "Analityka, NrKontaBanku"; null: jak w tabeli)
        /// </summary>
        public void UstawDane(DSWyborDokumentowRD.FKRDekretyDataTable dane, string waluta, string sortowanie)
        {
            this.dane = dane;
            this.waluta = waluta;
            ustawianie = true;
            try
            {
                wybor.Rows.Clear();
                if (dane != null)
                {
                    // Deleted rows are skipped because reading their fields throws.
                    IEnumerable<DSWyborDokumentowRD.FKRDekretyRow> wiersze = dane.Where(r => r.RowState != DataRowState.Deleted);
                    if (!string.IsNullOrEmpty(sortowanie))
                        wiersze = new DataView(dane, "", sortowanie, DataViewRowState.CurrentRows).Cast<DataRowView>().Select(v => (DSWyborDokumentowRD.FKRDekretyRow)v.Row);
                    foreach (DSWyborDokumentowRD.FKRDekretyRow r in wiersze)
                    {
                        decimal kwotaDok = KwotaDokumentu(r);
                        // A null Lp becomes 0, and null texts become "", so the string casts in
                        // DaneWprowadzone never meet DBNull.
                        wybor.Rows.Add(r.IsLpNull() ? 0 : r.Lp, false, 0m, kwotaDok, Tekst(r, "NrDokumentu"),
                            r.IsDekretTermZaplNull() ? (object)DBNull.Value : r.DekretTermZapl, Tekst(r, "Analityka"), Tekst(r, "NzKonta"),
                            Tekst(r, "Konto"), Tekst(r, "SymbolRozrachunku"), Tekst(r, "NrPary"), Tekst(r, "SyWalRozl"), Tekst(r, "DowodTresc"));
                    }
                }
                dgDokumenty.DataSource = wybor;
                foreach (DataGridViewColumn k in dgDokumenty.Columns)
                    k.ReadOnly = k.Name != "DoRaportu" && k.Name != "Kwota";
                if (dgDokumenty.Columns.Contains("Lp")) dgDokumenty.Columns["Lp"].Visible = false;
                if (dgDokumenty.Columns.Contains("Analityka")) dgDokumenty.Columns["Analityka"].Visible = CzyWieleKontrahentow;
                // Rows are ticked in list order, so earlier rows take the total first. With a
                // total of 100 and documents of 70 and 50, the amounts become 70 and 30. Without
                // WyborWielokrotny, only the last row stays ticked.
                if (CzyDomyslnieZaznaczone)
                    foreach (DataRow w in wybor.Rows)
                        Zaznacz(w, true);
            }
            finally
            {
                // Reset in finally so that a failure while filling does not leave the handler
                // silenced.
                ustawianie = false;
            }
            PokazPozostala();
        }

        static string Tekst(DataRow r, string kolumna)
        {
            return r.IsNull(kolumna) ? "" : r[kolumna].ToString();
        }

        /// <summary>Kwota do rozliczenia dokumentu: do zapłaty, a gdy jej nie ma - do wypłaty (w złotych albo w walucie)</summary>
        decimal KwotaDokumentu(DSWyborDokumentowRD.FKRDekretyRow r)
        {
            // RK forces złoty amounts, and so does an empty currency. The comparison ignores case,
            // so "pln" counts as złoty and "eur" reads the Wal columns.
            bool wZlotych = RK || string.IsNullOrEmpty(waluta) || waluta.ToUpper() == "PLN";
            decimal doZaplaty = wZlotych ? (r.IsKwotaDoZaplatyPLNNull() ? 0m : r.KwotaDoZaplatyPLN) : (r.IsKwotaDoZaplatyWalNull() ? 0m : r.KwotaDoZaplatyWal);
            decimal doWyplaty = wZlotych ? (r.IsKwotaDoWyplatyPLNNull() ? 0m : r.KwotaDoWyplatyPLN) : (r.IsKwotaDoWyplatyWalNull() ? 0m : r.KwotaDoWyplatyWal);
            // The payout amount is used only when the payable amount is exactly 0. For example, a
            // payable of 0 and a payout of 250 give 250, and if both are 0 the result is 0.
            return doZaplaty != 0m ? doZaplaty : doWyplaty;
        }

        void Zaznacz(DataRow w, bool zaznacz)
        {
            // The previous value is restored rather than cleared, so a call made from UstawDane,
            // where the flag is already true, leaves it raised.
            bool poprzednio = ustawianie;
            ustawianie = true;
            try
            {
                // Other rows are unticked and zeroed first, so in single-choice mode the remainder
                // below is computed against the whole total.
                if (zaznacz && !WyborWielokrotny)
                    foreach (DataRow inny in wybor.Rows)
                        if (inny != w && (bool)inny["DoRaportu"])
                        {
                            inny["DoRaportu"] = false;
                            inny["Kwota"] = 0m;
                        }
                w["DoRaportu"] = zaznacz;
                decimal kwota = zaznacz ? (decimal)w["KwotaDokumentu"] : 0m;
                if (zaznacz && kwotaCalkowita.HasValue)
                {
                    // The remainder excludes this row's own old amount. With a total of 100,
                    // another ticked row at 70 and this document at 50, the row gets min(50, 30) =
                    // 30. If other rows already exceed the total, Max gives 0.
                    decimal pozostalo = kwotaCalkowita.Value - wybor.Rows.Cast<DataRow>().Where(r => r != w && (bool)r["DoRaportu"]).Sum(r => (decimal)r["Kwota"]);
                    kwota = Math.Max(0m, Math.Min(kwota, pozostalo));
                }
                w["Kwota"] = kwota;
            }
            finally
            {
                ustawianie = poprzednio;
            }
        }

        void PokazPozostala()
        {
            if (!lblKwotaPozostala.Visible) return;
            lblKwotaPozostala.Text = kwotaCalkowita.HasValue
                ? "Pozostało do rozliczenia: " + (kwotaCalkowita.Value - SumaWybranychKwotDoRaportu).ToString("N2")
                : "Wybrano: " + SumaWybranychKwotDoRaportu.ToString("N2");
        }

        private void dgDokumenty_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox change reaches the DataRow only after commit. Committing while the cell
            // is dirty makes CellValueChanged fire at the click instead of when the cell loses
            // focus.
            if (dgDokumenty.IsCurrentCellDirty && dgDokumenty.CurrentCell is DataGridViewCheckBoxCell)
                dgDokumenty.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgDokumenty_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex below 0 is the header row.
            if (ustawianie || e.RowIndex < 0) return;
            DataRow w = ((DataRowView)dgDokumenty.Rows[e.RowIndex].DataBoundItem).Row;
            if (dgDokumenty.Columns[e.ColumnIndex].Name == "DoRaportu")
                Zaznacz(w, (bool)w["DoRaportu"]);
            PokazPozostala();
        }

        /// <summary>Wiersze z zaznaczeniem (DoRaportu) i kwotą rozliczenia</summary>
        public DSWyborDokumentowRD.WybraneDokumentyDataTable DaneWprowadzone
        {
            get
            {
                // This pushes an edit still open in the grid into wybor before reading it.
                dgDokumenty.EndEdit();
                DSWyborDokumentowRD.WybraneDokumentyDataTable wynik = new DSWyborDokumentowRD().WybraneDokumenty;
                foreach (DataRow w in wybor.Rows)
                {
                    // Duplicate Lp values match the first source row. A row whose Lp was null is
                    // stored with Lp 0 but never matches here, so its KontoParent becomes "".
                    DSWyborDokumentowRD.FKRDekretyRow zrodlo = dane?.FirstOrDefault(r => r.RowState != DataRowState.Deleted && !r.IsLpNull() && r.Lp == (int)w["Lp"]);
                    wynik.AddWybraneDokumentyRow((int)w["Lp"], (bool)w["DoRaportu"], (decimal)w["Kwota"], (string)w["NrPary"], (string)w["NrDokumentu"],
                        (string)w["Konto"], zrodlo == null || zrodlo.IsKontoParentNull() ? "" : zrodlo.KontoParent, (string)w["SyWalRozl"]);
                }
                return wynik;
            }
        }

        /// <summary>Wiersze zaznaczone</summary>
        public IEnumerable<DSWyborDokumentowRD.WybraneDokumentyRow> DaneWprowadzoneWybraneWiersze
        {
            // This reads DaneWprowadzone once and copies the ticked rows into an array.
            get { return DaneWprowadzone.Where(r => r.DoRaportu).ToArray(); }
        }

        /// <summary>Suma kwot rozliczenia wierszy zaznaczonych</summary>
        public decimal SumaWybranychKwotDoRaportu
        {
            get { return wybor.Rows.Cast<DataRow>().Where(r => (bool)r["DoRaportu"]).Sum(r => (decimal)r["Kwota"]); }
        }

        /// <summary>Odznacza wszystkie wiersze</summary>
        public void AnulujWybor()
        {
            // Zaznacz with false also sets each row's Kwota to 0. The label is refreshed once,
            // after the loop.
            foreach (DataRow w in wybor.Rows)
                Zaznacz(w, false);
            PokazPozostala();
        }
    }
}
