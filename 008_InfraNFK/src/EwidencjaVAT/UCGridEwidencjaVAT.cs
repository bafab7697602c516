/*
 * Shows one VAT register kind in an InfraFlexGrid bound to a BindingSource that the caller owns
 * and passes to UstawDane, which must run before the other members have data to work on. UstawDane
 * takes the order from the kind's table DefaultView.Sort, may filter to sum rows only, shows only
 * columns marked as dynamic in the table and makes sum rows bold. Row styles are applied again
 * when the grid filter changes and when OdswiezSumyPoZmianieFiltra is called after sum rows are
 * rebuilt. The Pokaż dowód button opens the selected document row's dowód with the static upr and
 * Okres, and the button cell of the action column raises AkcjaNaKluczClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Siatka jednego rodzaju ewidencji VAT (VatFaktury, VatRej, VatRdRej): kolumny wzorca prezentacji (kolumny
    /// dynamiczne tabeli rodzaju, tytuły z KluczKolumnaNazwa), wiersze sum (CustPoziomSumy &gt; 0) pogrubione,
    /// wiersz filtra, przycisk "Pokaż dowód" i kolumna akcji na kluczu (zdarzenie AkcjaNaKluczClicked).
    /// </summary>
    [InitUpr]
    public class UCGridEwidencjaVAT : UserControl
    {
        /// <summary>
        /// Shared by all instances and set once through SetUprawnienia; it is handed to
        /// CntrlObslugaDowodow when a dowód is shown.
        /// </summary>
        private static Uprawnienia upr;

        private const string KolumnaAkcji = "AkcjaNaKluczu";
        /// <summary>
        /// Sum level of a row: greater than zero marks a sum row, null or zero a document row (see
        /// CzySuma).
        /// </summary>
        private const string KolumnaPoziomSumy = "CustPoziomSumy";

        private DSEwidencjaVAT ds;
        private ParametryEwVAT parametry;
        private string rodzajEwVAT;
        private BindingSource bds;
        /// <summary>
        /// Kept in a field because the action column exists only after UstawKolumny, which applies
        /// this value each time it runs.
        /// </summary>
        private bool pokazKolumneAkcjaNaKluczu = true;

        private readonly InfraFlexGrid dgEwidencja;
        private readonly FilterCheckBox chkFiltr;
        private readonly Button btnPokazDowod;
        private readonly FlowLayoutPanel pnlPrzyciski;
        private readonly CellStyle stylSumy;

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public UCGridEwidencjaVAT()
        {
            dgEwidencja = new InfraFlexGrid { Name = "dgEwidencja", Dock = DockStyle.Fill, AllowEditing = true };
            dgEwidencja.SelectionMode = SelectionModeEnum.Row;
            dgEwidencja.Rows.Count = 1;
            // No fixed columns, so the column loops start at index 0 and the action column
            // inserted at Cols.Fixed becomes the first column.
            dgEwidencja.Cols.Fixed = 0;
            chkFiltr = new FilterCheckBox { Name = "chkFiltr", Text = "Filtr", AutoSize = true, Grid = dgEwidencja };
            btnPokazDowod = new Button { Name = "btnPokazDowod", Text = "Pokaż dowód", AutoSize = true };
            pnlPrzyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            pnlPrzyciski.Controls.AddRange(new Control[] { chkFiltr, btnPokazDowod });
            // The Fill grid is added before the Bottom panel so that the panel is docked first and
            // the grid takes only the space left above it.
            Controls.Add(dgEwidencja);
            Controls.Add(pnlPrzyciski);

            // Copies the Normal style with a bold font; UstawStyleWierszy assigns it to sum rows
            // only.
            stylSumy = dgEwidencja.Styles.Add("Suma", dgEwidencja.Styles.Normal);
            stylSumy.Font = new Font(dgEwidencja.Font, FontStyle.Bold);

            dgEwidencja.FiltrChanged += (s, e) => OnFiltrChanged();
            // Only the action column gets a cell button (its ComboList is "..."), so button clicks
            // in other columns are ignored.
            dgEwidencja.CellButtonClick += (s, e) => { if (dgEwidencja.Cols[e.Col].Name == KolumnaAkcji) OnAkcjaNaKluczClicked(); };
            dgEwidencja.AfterRowColChange += (s, e) => WlaczWylaczPrzyciskPokazDowod();
            btnPokazDowod.Click += btnPokazDowod_Click;
            // Nothing is bound yet, so WybranyWiersz is null and the button starts disabled.
            WlaczWylaczPrzyciskPokazDowod();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XOkresy Okres { get; set; }

        [DefaultValue(false)]
        public bool UkryjPrzyciskPokazDowod
        {
            get { return !btnPokazDowod.Visible; }
            set { btnPokazDowod.Visible = !value; }
        }

        [DefaultValue(true)]
        public bool PokazKolumneAkcjaNaKluczu
        {
            get { return pokazKolumneAkcjaNaKluczu; }
            set
            {
                pokazKolumneAkcjaNaKluczu = value;
                // Before the first UstawDane the column does not exist; the stored field is
                // applied when UstawKolumny creates it.
                if (dgEwidencja.Cols.Contains(KolumnaAkcji))
                    dgEwidencja.Cols[KolumnaAkcji].Visible = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Redraw
        {
            get { return dgEwidencja.Redraw; }
            set { dgEwidencja.Redraw = value; }
        }

        /// <summary>Dane siatki (ewidencja, z której pochodzi tabela rodzaju)</summary>
        [Browsable(false)]
        public DSEwidencjaVAT DataSet
        {
            get { return ds; }
        }

        /// <summary>Filtr wpisany przez operatora w wierszu filtra; null, gdy wiersz filtra jest ukryty</summary>
        [Browsable(false)]
        public string DodatkowyFiltr
        {
            // Null when the filter row is hidden, so callers can tell a hidden filter row apart
            // from an empty filter.
            get { return dgEwidencja._WidocznyWierszFiltra ? dgEwidencja.filterRow.DajWpisanyFiltr() : null; }
        }

        /// <summary>Bieżący wiersz (dokument albo suma); null, gdy siatka jest pusta</summary>
        [Browsable(false)]
        public DataRow WybranyWiersz
        {
            // Position is -1 on an empty list; the cast assumes the bound list yields DataRowView
            // items, as a DataView does.
            get { return bds != null && bds.Position >= 0 && bds.Current != null ? ((DataRowView)bds.Current).Row : null; }
        }

        public event EventHandler FiltrChanged;
        public event EventHandler AkcjaNaKluczClicked;

        /// <summary>
        /// Podpina tabelę rodzaju: porządek (DefaultView.Sort tabeli, ustawiony przez
        /// CntrlEwidencjaVAT.ZastosujUporzadkowanieIDodatkoweSumyEwVAT), same sumy, gdy parametry tak każą,
        /// i widoczne kolumny wzorca prezentacji.
        /// </summary>
        public void UstawDane(DSEwidencjaVAT ds, ParametryEwVAT parametry, string rodzajEwVAT, BindingSource bs)
        {
            this.ds = ds;
            this.parametry = parametry;
            this.rodzajEwVAT = rodzajEwVAT;
            // The references are kept for OdswiezSumyPoZmianieFiltra and the Pokaż dowód button,
            // which read the table and the current row again later.
            this.bds = bs;
            DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT);
            UstawSortowanie(bs, tabela.DefaultView.Sort);
            // With only sums requested the filter is "CustPoziomSumy > 0", which keeps sum rows
            // and drops document rows whose level is null or zero; otherwise the filter is empty.
            dgEwidencja.OriginalFilter = parametry != null && parametry.PokazTylkoSumy(rodzajEwVAT) ? KolumnaPoziomSumy + " > 0" : "";
            bs.Filter = dgEwidencja.OriginalFilter;

            // Redraw is off while binding and setting columns so the grid is not repainted half
            // set up; it is turned back on unconditionally afterwards.
            dgEwidencja.Redraw = false;
            dgEwidencja.DataSource = bs;
            // Runs after binding, because the bound columns carry the data column names that
            // UstawKolumny matches against the table.
            UstawKolumny(tabela);
            UstawStyleWierszy();
            dgEwidencja.Redraw = true;
            // Binding may move the current row, so the button state is computed again.
            WlaczWylaczPrzyciskPokazDowod();
        }

        /// <summary>Po przeliczeniu sum (wiersze sum dodane do tabeli): porządek i wyróżnienie wierszy od nowa</summary>
        public void OdswiezSumyPoZmianieFiltra()
        {
            // Before UstawDane there is nothing bound and nothing to refresh.
            if (bds == null)
                return;
            // Sum rows newly added to the table must be placed by the sort again; row styles
            // follow because rows have moved.
            UstawSortowanie(bds, ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).DefaultView.Sort);
            UstawStyleWierszy();
        }

        /// <summary>Nazwy kolumn siatki i ich tytuły (do opisu filtra na wydruku)</summary>
        public Dictionary<string, string> DajTabliceTranslacjiDoFiltra()
        {
            Dictionary<string, string> tablica = new Dictionary<string, string>();
            for (int c = dgEwidencja.Cols.Fixed; c < dgEwidencja.Cols.Count; c++)
            {
                Column kolumna = dgEwidencja.Cols[c];
                // Hidden, unnamed and action columns are skipped, and for a repeated name the
                // first column wins; for example a visible column KontoWN titled Konto Wn gives
                // the entry KontoWN mapped to Konto Wn.
                if (kolumna.Visible && !string.IsNullOrEmpty(kolumna.Name) && kolumna.Name != KolumnaAkcji && !tablica.ContainsKey(kolumna.Name))
                    tablica.Add(kolumna.Name, kolumna.Caption);
            }
            return tablica;
        }

        /// <summary>Szerokości (w pikselach) widocznych kolumn wzorca według nazwy kolumny</summary>
        public Dictionary<string, int> DajSzerokosciKolumn()
        {
            Dictionary<string, int> szerokosci = new Dictionary<string, int>();
            for (int c = dgEwidencja.Cols.Fixed; c < dgEwidencja.Cols.Count; c++)
            {
                Column kolumna = dgEwidencja.Cols[c];
                if (kolumna.Visible && !string.IsNullOrEmpty(kolumna.Name) && kolumna.Name != KolumnaAkcji)
                    szerokosci[kolumna.Name] = kolumna.WidthDisplay;
            }
            return szerokosci;
        }

        /// <summary>Sortowanie listy (kolumny funkcji mają nazwy liczbowe w nawiasach: sortuje widok danych źródła)</summary>
        private static void UstawSortowanie(BindingSource bs, string sortowanie)
        {
            // When the list is a DataView its Sort is set directly; any other list falls back to
            // BindingSource.Sort.
            DataView widok = bs.List as DataView;
            if (widok != null)
                widok.Sort = sortowanie;
            else
                bs.Sort = sortowanie;
        }

        private void UstawKolumny(DataTable tabela)
        {
            for (int c = dgEwidencja.Cols.Fixed; c < dgEwidencja.Cols.Count; c++)
            {
                Column kolumna = dgEwidencja.Cols[c];
                kolumna.AllowEditing = kolumna.Name == KolumnaAkcji;   // edytowalna (z przyciskiem) jest tylko komórka akcji
                DataColumn dc = !string.IsNullOrEmpty(kolumna.Name) && tabela.Columns.Contains(kolumna.Name) ? tabela.Columns[kolumna.Name] : null;
                // A column is shown only when the table has a column of that name marked with
                // KluczKolumnaDynamiczna; all others, including the action column at this point,
                // are hidden.
                kolumna.Visible = dc != null && dc.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaDynamiczna);
                if (!kolumna.Visible)
                    continue;
                // The title comes from the KluczKolumnaNazwa extended property of the data column.
                kolumna.Caption = (string)dc.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaNazwa];
                // Decimals show two decimal places with group separators (N2), dates the short
                // date pattern of the current culture.
                if (dc.DataType == typeof(decimal))
                    kolumna.Format = "N2";
                else if (dc.DataType == typeof(DateTime))
                    kolumna.Format = "d";
                // Decimal columns and columns flagged with KluczKolumnaWyrowanieDoPrawej are
                // right-aligned.
                if (dc.DataType == typeof(decimal) || dc.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaWyrowanieDoPrawej))
                    kolumna.TextAlign = TextAlignEnum.RightCenter;
            }
            if (!dgEwidencja.Cols.Contains(KolumnaAkcji))
            {
                // Created only on the first call and inserted at Cols.Fixed, so it is the leftmost
                // column; later calls reuse it.
                Column akcja = dgEwidencja.Cols.Insert(dgEwidencja.Cols.Fixed);
                akcja.Name = KolumnaAkcji;
                akcja.Caption = "";
                akcja.Width = 22;
                // A ComboList of "..." gives the cell an ellipsis button, whose click reaches the
                // CellButtonClick handler set in the constructor.
                akcja.ComboList = "...";
            }
            // Needed on every call because the loop above has just hidden the action column, whose
            // name is not a table column.
            dgEwidencja.Cols[KolumnaAkcji].Visible = pokazKolumneAkcjaNaKluczu;
        }

        private void UstawStyleWierszy()
        {
            for (int r = dgEwidencja.Rows.Fixed; r < dgEwidencja.Rows.Count; r++)
            {
                // Bound rows expose their DataRowView through Rows[r].DataSource; starting at
                // Rows.Fixed skips the header rows.
                DataRowView w = dgEwidencja.Rows[r].DataSource as DataRowView;
                // Rows that are not sums get a null style, clearing bold left on a row that held a
                // sum before sorting or filtering.
                dgEwidencja.Rows[r].Style = w != null && CzySuma(w.Row) ? stylSumy : null;
            }
        }

        private static bool CzySuma(DataRow wiersz)
        {
            // The value is unboxed as int, so the column must hold Int32; null or zero means a
            // document row.
            return !wiersz.IsNull(KolumnaPoziomSumy) && (int)wiersz[KolumnaPoziomSumy] > 0;
        }

        private void WlaczWylaczPrzyciskPokazDowod()
        {
            DataRow wiersz = WybranyWiersz;
            // Dowód ma tylko wiersz dokumentu; sumy i zestawienia rejestrów nie wskazują jednego dowodu.
            btnPokazDowod.Enabled = wiersz != null && !CzySuma(wiersz) && wiersz.Table.Columns.Contains("DowodNr") && !wiersz.IsNull("DowodNr");
        }

        private void btnPokazDowod_Click(object sender, EventArgs e)
        {
            DataRow wiersz = WybranyWiersz;
            // The same conditions as the button state are checked again, because the current row
            // is read anew at click time.
            if (wiersz == null || CzySuma(wiersz) || !wiersz.Table.Columns.Contains("DowodNr") || wiersz.IsNull("DowodNr"))
                return;
            try
            {
                // OkresO, Rok, Mies and DowodNr of the row form the key of the dowód header;
                // Convert.ToInt32 accepts any numeric column type. A missing column or a failed
                // lookup throws and ends in the error dialog below.
                FKDowNag fkDowNag = FKDowNag.DajObiekt(Convert.ToInt32(wiersz["OkresO"]), Convert.ToInt32(wiersz["Rok"]),
                    Convert.ToInt32(wiersz["Mies"]), (string)wiersz["DowodNr"]);
                // Okres must be set by the host; the form that contains this control is passed as
                // the owner of the dowód window.
                new CntrlObslugaDowodow(upr, Okres).WyswietlDowod(fkDowNag, FindForm());
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyświetlania dowodu", "Błąd", ex);
            }
        }

        protected virtual void OnFiltrChanged()
        {
            // Styles are applied before the event so handlers already see the filtered rows
            // styled.
            UstawStyleWierszy();
            FiltrChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnAkcjaNaKluczClicked()
        {
            // No row is passed; handlers read WybranyWiersz to find the row.
            AkcjaNaKluczClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
