using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.Formy
{
    public partial class InfraFlexGrid
    {
        OriginalFilterRow wierszFiltra;
        SizeF? wspolczynnik;

        /// <summary>Wiersz filtra siatki</summary>
        public OriginalFilterRow filterRow => wierszFiltra ?? (wierszFiltra = new OriginalFilterRow(this));

        /// <summary>Pokazuje wiersz filtra</summary>
        public void ShowFilter() => _WidocznyWierszFiltra = true;

        /// <summary>Ukrywa wiersz filtra (i zdejmuje filtr)</summary>
        public void HideFilter() => _WidocznyWierszFiltra = false;

        /// <summary>Czy siatka przejmuje fokus sama (ustawienie projektanta)</summary>
        public bool AutoSetFocus { get; set; } = true;

        /// <summary>Czy podwójne kliknięcie wiersza danych zatwierdza okno (jego AcceptButton)</summary>
        public bool DoubleClickAkceptujeOkno { get; set; }

        /// <summary>Czy siatka może nie mieć żadnego zaznaczonego wiersza</summary>
        public bool _PozwalajNaNiezaznaczoneWiersze { get; set; }

        /// <summary>Czy szerokości kolumn skalować przy ekranie o innej rozdzielczości (DPI) niż 96</summary>
        public bool _AutoSkalowanieKolumnyDlaInnychDPI { get; set; } = true;

        /// <summary>Skala ekranu względem 96 DPI (szerokość i wysokość)</summary>
        public SizeF WspolczynnikSkalowania
        {
            get
            {
                if (wspolczynnik == null)
                {
                    try
                    {
                        using (Graphics g = CreateGraphics()) wspolczynnik = new SizeF(g.DpiX / 96f, g.DpiY / 96f);
                    }
                    catch (Exception) { wspolczynnik = new SizeF(1f, 1f); }
                }
                return wspolczynnik.Value;
            }
        }

        /// <summary>
        /// Przy przejściu klawiszem Tab (_TabTylkoPoEdytowalnych): czy komórkę można edytować; Cancel pomija ją
        /// </summary>
        public event EventHandler<RowColEventArgs> TestujMozliwoscEdycjiDlaTabulacji;

        protected override bool CzyKomorkaTabulacji(int row, int col)
        {
            if (!_TabTylkoPoEdytowalnych) return true;
            if (row < Rows.Fixed || !Editable(row, col)) return false;
            RowColEventArgs e = new RowColEventArgs(row, col);
            TestujMozliwoscEdycjiDlaTabulacji?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>Czy komórkę danych (row, col) można edytować: kolumna i siatka edytowalne, a test edycji jej nie odrzuca</summary>
        public bool CzyKomorkeMoznaEdytowac(int row, int col)
        {
            if (row < Rows.Fixed || row >= Rows.Count || col < Cols.Fixed || col >= Cols.Count || !Editable(row, col)) return false;
            RowColEventArgs e = new RowColEventArgs(row, col);
            TestujMozliwoscEdycjiDlaTabulacji?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>
        /// Ustawia kursor na pierwszym wierszu, w którym kolumny mają podane wartości (pary nazwa kolumny,
        /// wartość; porównanie tekstowe); zwraca, czy taki wiersz jest
        /// </summary>
        public bool _UstawNaWierszu(params string[] kolumnyIWartosci)
        {
            for (int r = Rows.Fixed; r < Rows.Count; r++)
            {
                bool zgodny = true;
                for (int i = 0; i + 1 < kolumnyIWartosci.Length && zgodny; i += 2)
                    zgodny = Cols[kolumnyIWartosci[i]] != null && string.Equals(Convert.ToString(this[r, kolumnyIWartosci[i]]), kolumnyIWartosci[i + 1], StringComparison.OrdinalIgnoreCase);
                if (!zgodny) continue;
                Row = r;
                return true;
            }
            return false;
        }

        /// <summary>Wiersze danych (DataRow) zaznaczonych wierszy siatki</summary>
        public List<DataRow> _ZaznaczoneRekordy =>
            Rows.Cast<Row>().Where(w => w.Index >= Rows.Fixed && w.Selected)
                .Select(w => (w.DataSource as DataRowView)?.Row ?? w.DataSource as DataRow).Where(d => d != null).ToList();

        /// <summary>Dopasowuje wysokość wiersza do jego treści</summary>
        public void _DopasujWysokoscWiersza(int wiersz) => _DopasujWysokoscWiersza(wiersz, false);

        /// <summary>Dopasowuje wysokość wiersza do jego treści (tylkoZwiekszaj: wiersz nie zmniejsza się)</summary>
        public void _DopasujWysokoscWiersza(int wiersz, bool tylkoZwiekszaj)
        {
            if (wiersz < 0 || wiersz >= Rows.Count) return;
            int przed = Rows[wiersz].Height;
            AutoSizeRow(wiersz);
            if (tylkoZwiekszaj && Rows[wiersz].Height < przed) Rows[wiersz].Height = przed;
        }

        /// <summary>Dopasowuje wysokość wszystkich wierszy do treści</summary>
        public void _DopasujWysokoscWierszy() => AutoSizeRows();

        /// <summary>
        /// Dopasowuje szerokość kolumny do tekstu w danym wierszu (z marginesem; tylkoZwiekszaj: kolumna nie zwęża się)
        /// </summary>
        public void _DopasujSzerokoscKolumnyDlaWiersza(int kolumna, int wiersz, int margines, bool tylkoZwiekszaj)
        {
            if (kolumna < 0 || kolumna >= Cols.Count || wiersz < 0 || wiersz >= Rows.Count) return;
            string tekst = GetDataDisplay(wiersz, kolumna) ?? "";
            int szerokosc = TextRenderer.MeasureText(tekst, Font).Width + 8 + margines;
            if (!tylkoZwiekszaj || szerokosc > Cols[kolumna].Width) Cols[kolumna].Width = szerokosc;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (!DoubleClickAkceptujeOkno || Row < Rows.Fixed) return;
            Form okno = FindForm();
            if (okno?.AcceptButton != null) okno.AcceptButton.PerformClick();
        }
    }

    /// <summary>
    /// Wiersz filtra siatki: filtr stały (originalFilter) i filtr z tekstu wpisanego w wierszu filtra,
    /// nakładane na listę związaną z siatką
    /// </summary>
    public class OriginalFilterRow
    {
        /// <summary>Klucz tekstu wpisanego w wierszu filtra w DajWypelnionyFiltr</summary>
        const string KluczTekstu = "*";
        readonly InfraFlexGrid siatka;

        public OriginalFilterRow(InfraFlexGrid siatka)
        {
            this.siatka = siatka;
        }

        /// <summary>Filtr obowiązujący zawsze (OriginalFilter siatki)</summary>
        public string originalFilter
        {
            get { return siatka.OriginalFilter; }
            set { siatka.OriginalFilter = value ?? ""; }
        }

        /// <summary>Widoczność wiersza filtra (ukrycie zdejmuje wpisany filtr)</summary>
        public bool Visible
        {
            get { return siatka._WidocznyWierszFiltra; }
            set { siatka._WidocznyWierszFiltra = value; }
        }

        /// <summary>Filtr listy: stały i wpisany</summary>
        public string Filter => siatka.FiltrPelny();

        /// <summary>Usuwa tekst wpisany w wierszu filtra</summary>
        public void Clear() => siatka.TekstFiltra = "";

        /// <summary>Filtr z tekstu wpisanego w wierszu filtra (bez stałego)</summary>
        public string DajWpisanyFiltr() => siatka.FiltrWpisany();

        /// <summary>Wpisane wartości wiersza filtra (do odtworzenia po przebudowie siatki)</summary>
        public Dictionary<string, object> DajWypelnionyFiltr()
        {
            Dictionary<string, object> wynik = new Dictionary<string, object>();
            if (siatka.TekstFiltra.Length > 0) wynik[KluczTekstu] = siatka.TekstFiltra;
            return wynik;
        }

        /// <summary>Odtwarza wpisane wartości wiersza filtra</summary>
        public void UstawWypelnionyFiltr(Dictionary<string, object> filtr)
        {
            siatka.TekstFiltra = filtr != null && filtr.TryGetValue(KluczTekstu, out object t) ? Convert.ToString(t) : "";
        }
    }
}
