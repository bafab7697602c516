/*
 * Hosts a grid bound through a BindingSource to the table of one settlement kind. UstawDane binds
 * the grid, applies the table's DefaultView.Sort, shows only the dynamic columns with their titles
 * and formats, and styles the rows. Row styles are reapplied after the grid filter changes and,
 * through OdswiezSumyPoZmianieFiltra, after the sum rows are recomputed. A handler of
 * SortPrzezNaglowek can take over sorting by column header. Sum rows always take the bold style
 * before the settled-row highlight is considered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// Siatka jednego rodzaju rozrachunków kartoteki (RAP_FAKTUR, RAP_ZAPLAT, KSIEGOWO, RAPORT): kolumny wzorca
    /// prezentacji (kolumny dynamiczne tabeli rodzaju, tytuły z KluczKolumnaNazwa), wiersze sum (CustPoziomSumy &gt; 0)
    /// pogrubione, wiersze z rozliczeniami (CustIleRozl1 &gt; 0) w kolorze KolorWierszyRozl, wiersz filtra.
    /// </summary>
    public class UCGridKartotekiRozr : UserControl
    {
        private const string KolumnaPoziomSumy = "CustPoziomSumy";
        private const string KolumnaIleRozl = "CustIleRozl1";

        private DSKartotekiRozr ds;
        private ParametryRozr parametry;
        private string rodzajRozr;
        private BindingSource bds;
        /// <summary>
        /// Color.Empty switches the settled-row highlight off, because UstawStyleWierszy assigns
        /// stylRozl only when a colour is set.
        /// </summary>
        private Color kolorWierszyRozl = Color.Empty;
        private float wspolczynnikCzcionkiWierszeRozl = 1f;

        private readonly InfraFlexGrid dgKartoteka;
        private readonly FilterCheckBox chkFiltr;
        private readonly CellStyle stylSumy;
        private readonly CellStyle stylRozl;

        public UCGridKartotekiRozr()
        {
            dgKartoteka = new InfraFlexGrid { Name = "dgKartoteka", Dock = DockStyle.Fill, AllowEditing = false };
            dgKartoteka.SelectionMode = SelectionModeEnum.Row;
            // Only the header row exists before binding. With Cols.Fixed = 0 there is no
            // row-header column, so the column loops start at 0.
            dgKartoteka.Rows.Count = 1;
            dgKartoteka.Cols.Fixed = 0;
            chkFiltr = new FilterCheckBox { Name = "chkFiltr", Text = "Filtr", AutoSize = true, Grid = dgKartoteka, Dock = DockStyle.Bottom };
            Controls.Add(dgKartoteka);
            Controls.Add(chkFiltr);

            // Both styles derive from Normal, so they differ from it only in what is set here and
            // in the properties below.
            stylSumy = dgKartoteka.Styles.Add("Suma", dgKartoteka.Styles.Normal);
            stylSumy.Font = new Font(dgKartoteka.Font, FontStyle.Bold);
            stylRozl = dgKartoteka.Styles.Add("Rozl", dgKartoteka.Styles.Normal);

            // Filtering rebuilds the visible rows, so the styles are reapplied before the event is
            // passed on to listeners.
            dgKartoteka.FiltrChanged += (s, e) => { UstawStyleWierszy(); FiltrChanged?.Invoke(this, EventArgs.Empty); };
            dgKartoteka.BeforeSort += dgKartoteka_BeforeSort;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XOkresy Okres { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Redraw
        {
            get { return dgKartoteka.Redraw; }
            set { dgKartoteka.Redraw = value; }
        }

        /// <summary>Style siatki</summary>
        [Browsable(false)]
        public CellStyleCollection Styles
        {
            get { return dgKartoteka.Styles; }
        }

        /// <summary>Kolor tła wierszy rozrachunków, które mają rozliczenia</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color KolorWierszyRozl
        {
            get { return kolorWierszyRozl; }
            // Rows that already carry stylRozl change colour at once. Rows styled while the colour
            // was empty pick it up only at the next UstawStyleWierszy.
            set { kolorWierszyRozl = value; stylRozl.BackColor = value; }
        }

        /// <summary>Współczynnik wielkości czcionki wierszy rozrachunków, które mają rozliczenia</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float WspolczynnikCzcionkiWierszeRozl
        {
            get { return wspolczynnikCzcionkiWierszeRozl; }
            set
            {
                wspolczynnikCzcionkiWierszeRozl = value;
                // A factor of zero or less is treated as 1. For example, an 8.25 pt grid font and
                // a factor of 1.2 give 9.9 pt. Only the family and size are kept, so the font
                // style is regular.
                stylRozl.Font = new Font(dgKartoteka.Font.FontFamily, dgKartoteka.Font.Size * (value > 0 ? value : 1f));
            }
        }

        /// <summary>Dane siatki (kartoteka, z której pochodzi tabela rodzaju)</summary>
        [Browsable(false)]
        public DSKartotekiRozr DataSet
        {
            get { return ds; }
        }

        /// <summary>Filtr wpisany przez operatora w wierszu filtra; null, gdy wiersz filtra jest ukryty</summary>
        [Browsable(false)]
        public string DodatkowyFiltr
        {
            get { return dgKartoteka._WidocznyWierszFiltra ? dgKartoteka.filterRow.DajWpisanyFiltr() : null; }
        }

        public event EventHandler FiltrChanged;
        public event EventHandler<SortEventArgs> SortPrzezNaglowek;

        /// <summary>
        /// Podpina tabelę rodzaju: porządek (DefaultView.Sort tabeli, ustawiony przez
        /// CntrlKartotekiRozr.ZastosujUporzadkowanieIDodatkoweSumyRozr) i widoczne kolumny wzorca prezentacji.
        /// </summary>
        public void UstawDane(DSKartotekiRozr ds, ParametryRozr parametry, string rodzajRozr, BindingSource bs)
        {
            this.ds = ds;
            this.parametry = parametry;
            this.rodzajRozr = rodzajRozr;
            this.bds = bs;
            DataTable tabela = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            // The sort is applied to the list before it is bound, so the grid first shows the rows
            // in the table's order.
            UstawSortowanie(bs, tabela.DefaultView.Sort);

            // Redraw is off during binding and column setup, so the grid is painted once, after
            // everything is set.
            dgKartoteka.Redraw = false;
            dgKartoteka.DataSource = bs;
            UstawKolumny(tabela);
            UstawStyleWierszy();
            dgKartoteka.Redraw = true;
        }

        /// <summary>Po przeliczeniu sum (wiersze sum dodane do tabeli): porządek i wyróżnienie wierszy od nowa</summary>
        public void OdswiezSumyPoZmianieFiltra()
        {
            if (bds == null)
                return;
            UstawSortowanie(bds, ds.DajTabeleDlaRodzajuRozr(rodzajRozr).DefaultView.Sort);
            UstawStyleWierszy();
        }

        /// <summary>Szerokości (w pikselach) widocznych kolumn wzorca według nazwy kolumny</summary>
        public Dictionary<string, int> DajSzerokosciKolumn()
        {
            Dictionary<string, int> szerokosci = new Dictionary<string, int>();
            // WidthDisplay gives the width as shown on screen. Hidden columns and columns without
            // a name are skipped.
            for (int c = dgKartoteka.Cols.Fixed; c < dgKartoteka.Cols.Count; c++)
            {
                Column kolumna = dgKartoteka.Cols[c];
                if (kolumna.Visible && !string.IsNullOrEmpty(kolumna.Name))
                    szerokosci[kolumna.Name] = kolumna.WidthDisplay;
            }
            return szerokosci;
        }

        /// <summary>Klucze wierszy siatki, których rozliczenia są pokazane (wiersze z rozliczeniami)</summary>
        public KluczWierszaDSKartotekiRozr[] DajWierszeZRozwinietymiRozliczeniami()
        {
            if (bds == null)
                return new KluczWierszaDSKartotekiRozr[0];
            // Goes through bds.List, so only rows in the current view count. Sum rows are excluded
            // by CzyZRozliczeniami.
            return bds.List.Cast<DataRowView>().Select(w => w.Row).Where(CzyZRozliczeniami)
                .Select(w => new KluczWierszaDSKartotekiRozr(w)).ToArray();
        }

        private static void UstawSortowanie(BindingSource bs, string sortowanie)
        {
            // When the list is a DataView the sort goes straight onto the view; otherwise
            // BindingSource.Sort is used.
            DataView widok = bs.List as DataView;
            if (widok != null)
                widok.Sort = sortowanie;
            else
                bs.Sort = sortowanie;
        }

        private void UstawKolumny(DataTable tabela)
        {
            for (int c = dgKartoteka.Cols.Fixed; c < dgKartoteka.Cols.Count; c++)
            {
                Column kolumna = dgKartoteka.Cols[c];
                // Grid columns are matched to table columns by name. A column that is missing from
                // the table or not marked dynamic is hidden.
                DataColumn dc = !string.IsNullOrEmpty(kolumna.Name) && tabela.Columns.Contains(kolumna.Name) ? tabela.Columns[kolumna.Name] : null;
                kolumna.Visible = dc != null && dc.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna);
                if (!kolumna.Visible)
                    continue;
                if (dc.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaNazwa))
                    kolumna.Caption = (string)dc.ExtendedProperties[DSKartotekiRozr.KluczKolumnaNazwa];
                // Decimals use the format from the column's property, or N2 when it has none, and
                // are right-aligned. DateTime columns get the short date pattern "d".
                if (dc.DataType == typeof(decimal))
                {
                    kolumna.Format = dc.ExtendedProperties[DSKartotekiRozr.KluczDekretyKontaFormatDecimalWartosci] as string ?? "N2";
                    kolumna.TextAlign = TextAlignEnum.RightCenter;
                }
                else if (dc.DataType == typeof(DateTime))
                    kolumna.Format = "d";
            }
        }

        private void UstawStyleWierszy()
        {
            for (int r = dgKartoteka.Rows.Fixed; r < dgKartoteka.Rows.Count; r++)
            {
                DataRowView w = dgKartoteka.Rows[r].DataSource as DataRowView;
                // Sum rows get the bold style. Otherwise a row with settlements gets stylRozl, but
                // only when a colour is set. Every other row, including any row not backed by a
                // DataRowView, is reset to the default with null.
                dgKartoteka.Rows[r].Style = w == null ? null : CzySuma(w.Row) ? stylSumy : CzyZRozliczeniami(w.Row) && !kolorWierszyRozl.IsEmpty ? stylRozl : null;
            }
        }

        private static bool CzySuma(DataRow wiersz)
        {
            // The value is cast to int. Null or zero marks a detail row, and any positive level
            // marks a sum row.
            return !wiersz.IsNull(KolumnaPoziomSumy) && (int)wiersz[KolumnaPoziomSumy] > 0;
        }

        private static bool CzyZRozliczeniami(DataRow wiersz)
        {
            // Sum rows never count as rows with settlements, even when their count column is
            // positive.
            return !CzySuma(wiersz) && !wiersz.IsNull(KolumnaIleRozl) && (int)wiersz[KolumnaIleRozl] > 0;
        }

        private void dgKartoteka_BeforeSort(object sender, SortColEventArgs e)
        {
            // Sortowanie nagłówkiem przejmuje kartoteka (uporządkowanie z sumami); gdy go nie ustawi, siatka sortuje sama.
            if (SortPrzezNaglowek == null) return;
            // The sort is ascending unless the Descending flag is set in the requested order.
            SortEventArgs args = new SortEventArgs(dgKartoteka.Cols[e.Col].Name, (e.Order & SortFlags.Descending) == 0);
            SortPrzezNaglowek(this, args);
            // The grid's own sort is cancelled only when the handler reports that it applied an
            // order. Otherwise the grid sorts the column itself.
            if (args.Ustawiono)
                e.Cancel = true;
        }
    }
}
