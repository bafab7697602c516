using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy
{
    /// <summary>
    /// Siatka programu: C1FlexGrid z filtrem tekstowym nad siatką (wiersz filtra, zawężający wiersze związanej listy
    /// do tych, które w którejś kolumnie zawierają wpisany tekst) i ustawianiem kursora na wierszu o danej wartości.
    /// </summary>
    public partial class InfraFlexGrid : C1FlexGrid
    {
        private readonly TextBox txtFiltr = new TextBox { Name = "txtFiltr", Dock = DockStyle.Top, Visible = false };

        public InfraFlexGrid()
        {
            Controls.Add(txtFiltr);
            txtFiltr.TextChanged += (s, e) => Filtruj();
        }

        /// <summary>Notatki komórek siatki (CellNoteManager tworzony dla tej siatki); null - bez notatek.</summary>
        public CellNoteManager CellNoteManager { get; set; }

        /// <summary>Filtr listy (BindingSource/DataView) obowiązujący zawsze; filtr z wiersza filtra jest do niego dokładany.</summary>
        public string OriginalFilter { get; set; } = "";

        /// <summary>Kolumny (rozdzielone ';' lub ','), których wiersz filtra nie przeszukuje.</summary>
        public string FiltrIgnorujKolumne { get; set; } = "";

        public bool _EdycjaPoWejsciu { get; set; }
        public bool _TabTylkoPoEdytowalnych { get; set; }
        public bool _ZmieniajWysokosc { get; set; }

        /// <summary>Zmiana filtra z wiersza filtra.</summary>
        public event EventHandler FiltrChanged;

        /// <summary>Widoczność wiersza filtra (ukrycie zdejmuje filtr).</summary>
        public bool _WidocznyWierszFiltra
        {
            get { return txtFiltr.Visible; }
            set
            {
                txtFiltr.Visible = value;
                if (!value) txtFiltr.Text = "";
                if (value) txtFiltr.Focus();
            }
        }

        /// <summary>Numer bieżącego wiersza danych (od 0), -1 gdy kursor nie stoi na wierszu danych</summary>
        public int _BiezacyRekordIndeks => Row >= Rows.Fixed && Row < Rows.Count ? Row - Rows.Fixed : -1;

        /// <summary>Wiersz danych (DataRow) bieżącego wiersza siatki albo null</summary>
        public DataRow _BiezacyRekord => _BiezacyRekordIndeks < 0 ? null : (Rows[Row].DataSource as DataRowView)?.Row ?? Rows[Row].DataSource as DataRow;

        /// <summary>Ustawia kursor na pierwszym wierszu, w którym kolumna ma podaną wartość (porównanie tekstowe).</summary>
        public void _UstawNaWierszu(string kolumna, object wartosc)
        {
            string szukana = Convert.ToString(wartosc);
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                if (string.Equals(Convert.ToString(this[i, kolumna]), szukana, StringComparison.OrdinalIgnoreCase))
                {
                    Row = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Pierwszy wiersz danych, którego kolumny mają podane wartości (pary kolumna, wartość: { "Wybor", "True" }),
        /// porównane jako tekst bez względu na wielkość liter; -1, gdy takiego nie ma
        /// </summary>
        public int _SzukajWiersza(string[] kolumnyIWartosci)
        {
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                bool pasuje = true;
                for (int k = 0; k + 1 < kolumnyIWartosci.Length && pasuje; k += 2)
                    pasuje = string.Equals(Convert.ToString(this[i, kolumnyIWartosci[k]]), kolumnyIWartosci[k + 1], StringComparison.OrdinalIgnoreCase);
                if (pasuje) return i;
            }
            return -1;
        }

        /// <summary>Zapamiętuje pozycję kursora: wartości kolumn klucza bieżącego wiersza (do odszukania po odświeżeniu danych)</summary>
        public PozycjaSiatki _DajPozycjeSiatki(params string[] kolumnyKlucza) => _DajPozycjeSiatki(true, true, kolumnyKlucza);

        /// <summary>Zapamiętuje pozycję kursora: wiersz (po wartościach kolumn klucza) i/lub kolumnę</summary>
        public PozycjaSiatki _DajPozycjeSiatki(bool zapamietajWiersz, bool zapamietajKolumne, params string[] kolumnyKlucza)
        {
            // kolumny klucza, które siatka ma (siatka główna drzewa nie ma kolumn tabel podrzędnych)
            kolumnyKlucza = Array.FindAll(kolumnyKlucza, k => Cols.Contains(k));
            PozycjaSiatki p = new PozycjaSiatki { Kolumna = zapamietajKolumne ? Col : -1, KolumnyKlucza = kolumnyKlucza };
            if (zapamietajWiersz && Row >= Rows.Fixed && Row < Rows.Count)
            {
                p.WartosciKlucza = new object[kolumnyKlucza.Length];
                for (int i = 0; i < kolumnyKlucza.Length; i++) p.WartosciKlucza[i] = this[Row, kolumnyKlucza[i]];
            }
            return p;
        }

        /// <summary>Ustawia kursor na zapamiętanym wierszu (po wartościach klucza) i kolumnie</summary>
        public void _PrzywrocPozycjeSiatki(PozycjaSiatki p)
        {
            if (p == null) return;
            if (p.WartosciKlucza != null)
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                {
                    bool zgodny = true;
                    for (int i = 0; i < p.KolumnyKlucza.Length && zgodny; i++) zgodny = Equals(this[r, p.KolumnyKlucza[i]], p.WartosciKlucza[i]);
                    if (zgodny) { Row = r; break; }
                }
            if (p.Kolumna >= 0 && p.Kolumna < Cols.Count) Col = p.Kolumna;
        }

        /// <summary>
        /// Eksport do Excela: widoczne kolumny siatki (nagłówki, potem wiersze danych) w nowym arkuszu .xlsx
        /// w folderze tymczasowym; zwraca ścieżkę zapisanego pliku.
        /// </summary>
        public string Excel()
        {
            C1.C1Excel.C1XLBook arkusz = new C1.C1Excel.C1XLBook();
            C1.C1Excel.XLSheet karta = arkusz.Sheets[0];
            int k = 0;
            for (int c = Cols.Fixed; c < Cols.Count; c++)
            {
                if (!Cols[c].Visible) continue;
                karta[0, k].Value = Cols[c].Caption;
                for (int r = Rows.Fixed; r < Rows.Count; r++)
                    karta[r - Rows.Fixed + 1, k].Value = this[r, c];
                k++;
            }
            string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Eksport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx");
            arkusz.Save(plik);
            return plik;
        }

        /// <summary>Stosuje na nowo filtr listy (OriginalFilter z filtrem z wiersza filtra).</summary>
        public void UpdateFilter() => Filtruj();

        private void Filtruj()
        {
            IBindingListView widok = DataSource as BindingSource ?? (IBindingListView)(DataSource as DataView);
            if (widok == null || TabelaDanych() == null) return;
            widok.Filter = FiltrPelny();
            FiltrChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Filtr z tekstu wpisanego w wierszu filtra (bez OriginalFilter); pusty, gdy nic nie wpisano</summary>
        internal string FiltrWpisany()
        {
            DataTable tabela = TabelaDanych();
            if (tabela == null) return "";
            string tekst = txtFiltr.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            string[] pomijane = (FiltrIgnorujKolumne ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            return tekst == "" ? "" : "(" + string.Join(" OR ", tabela.Columns.Cast<DataColumn>()
                .Where(c => !pomijane.Contains(c.ColumnName, StringComparer.OrdinalIgnoreCase))
                .Select(c => "Convert([" + c.ColumnName + "], 'System.String') LIKE '%" + tekst + "%'")) + ")";
        }

        /// <summary>Filtr listy: OriginalFilter i filtr z wiersza filtra</summary>
        internal string FiltrPelny()
        {
            string filtr = FiltrWpisany();
            if (!string.IsNullOrEmpty(OriginalFilter))
                filtr = filtr == "" ? OriginalFilter : "(" + OriginalFilter + ") AND " + filtr;
            return filtr;
        }

        /// <summary>Tekst wpisany w wierszu filtra</summary>
        internal string TekstFiltra
        {
            get { return txtFiltr.Text; }
            set { txtFiltr.Text = value ?? ""; }
        }

        private DataTable TabelaDanych()
        {
            if (DataSource is DataView dv) return dv.Table;
            if (DataSource is BindingSource bs)
            {
                if (bs.List is DataView v) return v.Table;
            }
            return null;
        }
    }

    /// <summary>Pole "Filtr": włącza i wyłącza wiersz filtra siatki.</summary>
    public class FilterCheckBox : CheckBox
    {
        static Bazy.DostepBd baza;
        static Bezpieczenstwo.Uprawnienia upr;

        /// <summary>Baza i operator, z którymi pracują pola wyboru filtra (ustawiane jak w klasach dziedzinowych)</summary>
        public static void SetBaza(Bazy.DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }

        public InfraFlexGrid Grid { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Grid != null) Grid._WidocznyWierszFiltra = Checked;
        }
    }

    /// <summary>Pozycja kursora siatki: wartości kolumn klucza wiersza i numer kolumny</summary>
    public class PozycjaSiatki
    {
        public string[] KolumnyKlucza;
        public object[] WartosciKlucza;
        public int Kolumna = -1;
    }
}
