/*
 * Adds or edits a settlement print template: a header (kind, symbol, name, description) plus a
 * layout that places functions in numbered columns and numbered rows within each column. Two
 * instances of the same dataset hold the functions. dsDostepne holds those still available for the
 * chosen kind, and dsPrzydzielone holds the assigned ones. Every add or remove moves a row between
 * them by ImportRow, Delete and AcceptChanges. The assigned grid is sorted by column and then row
 * number, so each column's functions form a contiguous run of grid rows, and the column and row
 * move methods rely on that order. Load fills the form from DaneWprowadzoneWzorzec and
 * DaneWprowadzoneFunkcje (a null template means adding), OK writes both properties back, and
 * programmatic selection changes are wrapped in blokadaZdarzeniaZmianyZaznaczenia so SelChange
 * does not recompute button states midway.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using System.Diagnostics;
using Infra.Typy;
using Infra.XInfra;
using Infra.Standardy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Okno dialogowe o modalności domyślnej (przejmuje status window przestaje być aktywne)
    /// </summary>
    public partial class FrmWzorceWydrukowRozrDM : System.Windows.Forms.Form
    {
        /// <summary>
        /// uprawnienia - przechowywane jest tylko dla odniesieniu do typu operatora
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// dostępne rodzaje rozrachunków
        /// </summary>
        public Infra.Typy.KodOpis[] DostepneRodzajeRozr
        {
            get;
            set;
        }
        /// <summary>
        /// Controller that loads the functions offered for a settlement kind and checks whether a
        /// template symbol already exists.
        /// </summary>
        private CntrlZarzadzanieRaportami cntrl;
		/// <summary>
		/// pamiętanie parametru dany operator określający czy wybrany operator powinien być podpisany
		/// </summary>
		private bool daneOperatora;
        /// <summary>
        /// dane wzorca podawane do formularza jako wypełnienie (modyfikacja) lub w przypadku dodawania null
        /// używane w przypadku wyboru z listy i dopisywania
        /// </summary>
        public FKRozrachunkiWzorce DaneWprowadzoneWzorzec
        {
            get;
            set;
        }

        /// <summary>
        /// In edit mode this seeds the assigned layout, matched to available functions by function
        /// number. On OK it is replaced with one entry per assigned function, keyed by the
        /// template's period, symbol and kind.
        /// </summary>
        public FKRozrachunkiWzorceSzablony[] DaneWprowadzoneFunkcje
        {
            get;
            set;
        }

        /// <summary>
        /// Opis wzorca wydruku rozrachunków
        /// </summary>
        private string opis = string.Empty;

        /// <summary>
        /// Index of the CustLp column in the available-functions grid, resolved once in the
        /// constructor so the unbound-value handler only compares integers.
        /// </summary>
        private int indexKolumnaLp;
        /// <summary>
        /// Period passed to CntrlXOkresy.ExtendForm; its okresO becomes the period key of a newly
        /// created template in btnOK_Click.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Before showing the form, the caller must still set DostepneRodzajeRozr and, for editing,
        /// DaneWprowadzoneWzorzec and DaneWprowadzoneFunkcje, because Load reads them.
        /// </summary>
        public FrmWzorceWydrukowRozrDM(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, bool daneOperatora, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);

            this.cntrl = cntrl;
            this.upr = upr;
            this.daneOperatora = daneOperatora;

            // Available functions are listed by function number and assigned ones by column then
            // row, e.g. (1,1),(1,2),(2,1). This keeps each column contiguous in dgKolumny, as the
            // move and delete code expects.
            this.bdsDostepne.Sort = dsDostepne.FKRozrachunkiFunkcjeWybor.NrFunkcjiColumn.ColumnName;
            this.bdsPrzydzielone.Sort = dsPrzydzielone.FKRozrachunkiFunkcjeWybor.CustNrKolColumn.ColumnName + ", " +
                dsPrzydzielone.FKRozrachunkiFunkcjeWybor.CustNrWierszaColumn.ColumnName;

            this.indexKolumnaLp = this.dgDostepneFunkcje.Cols["CustLp"].Index;
        }

        /// <summary>
        /// włączenie wyłączenie zmiany rodzaju rozrachunku, jeżeli będzie istniało jakieś
        /// przydzielenie kolumn to zmiana rodzaju rozrachunku będzie zablokowana
        /// </summary>
        private void WlaczWylaczZmianeRodzajuRozr()
        {
            // In edit mode the kind stays locked. In add mode it unlocks only once every assigned
            // function is removed, because the available list depends on the kind.
            cmbRodzaj.Enabled = this.DaneWprowadzoneWzorzec == null && dsPrzydzielone.FKRozrachunkiFunkcjeWybor.Count == 0;
        }

        /// <summary>
        /// pobranie dostępnych funkcji do przydzielenia dla wzorca wydruków rozrachunków
        /// </summary>
        private void PobierzDostepneKolumny()
        {
            // Cleared before reloading so switching kinds never mixes functions of two kinds; with
            // no kind selected the list stays empty.
            dsDostepne.FKRozrachunkiFunkcjeWybor.Clear();

            if (cmbRodzaj.SelectedItem != null && cmbRodzaj.SelectedValue != null)
            {
                cntrl.DajRozrFunkcjeDoWyboru((string)cmbRodzaj.SelectedValue, dsDostepne.FKRozrachunkiFunkcjeWybor);
            }
        }

        /// <summary>
        /// daj zaznaczone wiersze dla wybranych funkcji
        /// </summary>
        /// <returns></returns>
        private C1.Win.C1FlexGrid.Row[] DajZaznaczoneWierszeWybraneFunkcje()
        {
            // Scans every grid row and returns the selected ones in grid order, so callers see
            // them top to bottom.
            return dgKolumny.Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(r => r.Selected).ToArray();
        }

        /// <summary>
        /// daj zaznaczone wiersze dla wybranych funkcji posortowane do przesuwania
        /// </summary>
        /// <returns></returns>
        private C1.Win.C1FlexGrid.Row[] DajZaznaczoneWierszeWybraneFunkcjeDoPrzesuwania()
        {
            List<C1.Win.C1FlexGrid.Row> lista = new List<C1.Win.C1FlexGrid.Row>();

            // Collects the distinct column numbers touched by the selection; e.g. selecting only
            // the second function of column 3 yields {3}.
            int[] kolumnyZaznaczonychFunkcji = DajZaznaczoneWierszeWybraneFunkcje()
                .Where(w=>w.DataSource != null)
                .Select(w => new { row = w, dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)w.DataSource).Row })
                .Select(a => a.dane.CustNrKol).Distinct().ToArray();

            // Sorting is required for the Array.BinarySearch below to give correct answers.
            Array.Sort(kolumnyZaznaczonychFunkcji);

            // Walks the data rows in display order and returns every row of each touched column,
            // so a column moves as a whole even when only one of its functions was selected.
            for (int i = dgKolumny.Rows.Fixed; i < dgKolumny.Rows.Count; i++)
            {
                C1.Win.C1FlexGrid.Row row = dgKolumny.Rows[i];

                // Rows without a bound DataRowView are skipped, because there is no data row to
                // read a column number from.
                if (row.DataSource != null)
                {
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)row.DataSource).Row;

                    if (Array.BinarySearch(kolumnyZaznaczonychFunkcji, dane.CustNrKol) >= 0)
                    {
                        lista.Add(row);
                    }
                }
            }

            return lista.ToArray();
        }

        /// <summary>
        /// zaznacz wszystkie wiersze dla wybranych funkcji bo zostały one wybrane wszystkie byc może jako kolumna
        /// i na przykład wciskany jest klawisz usunięcia
        /// </summary>
        private void ZaznaczWszystkieWierszeKolumnWybraneFunkcje()
        {
            // Widens the current selection to whole columns, using the same expansion the column
            // moves use.
            foreach (var row in this.DajZaznaczoneWierszeWybraneFunkcjeDoPrzesuwania())
            {
                row.Selected = true;
            }
        }
        #region włączenie wyłączenie przycisków przesuwania kolumn i wierszy
        /// <summary>
        /// włączenie lub wyłączenie poszczególnych przycisków sterujących przesunięciem kolumn wierszy funkcji
        /// </summary>
        private void WlaczWylaczPrzyciskiPrzesuwania()
        {
            C1.Win.C1FlexGrid.Row[] zaznaczone = DajZaznaczoneWierszeWybraneFunkcje();


            // brak zaznaczonych wierszy wyłącz wszystkie przyciski
            if (zaznaczone.Length == 0)
            {
                // With nothing selected every action on the assigned grid is disabled, including
                // add-as-row, which needs a target column.
                this.btnDodajWiersz.Enabled = false;
                this.btnUsunFunkcje.Enabled = false;
                this.btnWGore.Enabled = false;
                this.btnWDol.Enabled = false;
                this.btnWierszWGore.Enabled = false;
                this.btnWierszWDol.Enabled = false;
                return;
            }
            else
            {
                // Any selection enables add-as-row and remove; the move buttons are decided below.
                this.btnDodajWiersz.Enabled = true;
                this.btnUsunFunkcje.Enabled = true;
            }


            // The column buttons look at the whole-column expansion. Up needs its first row below
            // the first data row, and down needs its last row above the grid's last row, so the
            // first and last columns cannot move further out.
            C1.Win.C1FlexGrid.Row[] zaznaczoneWierszeDoPrzesuniec = this.DajZaznaczoneWierszeWybraneFunkcjeDoPrzesuwania();

            // włączenie wyłączanie kolumnowych przycisków góra dół
            this.btnWGore.Enabled = zaznaczoneWierszeDoPrzesuniec.Length != 0 && zaznaczoneWierszeDoPrzesuniec[0].Index > dgKolumny.Rows.Fixed;
            this.btnWDol.Enabled = zaznaczoneWierszeDoPrzesuniec.Length != 0 && zaznaczoneWierszeDoPrzesuniec[zaznaczoneWierszeDoPrzesuniec.Length - 1].Index < dgKolumny.Rows.Count - 1;

            // włączenie i wyłączanie przycisków sterujących wierszami
            bool czyMieW1 = false;
            bool czyMieObokInna = false;
            // Row up is blocked if any selected function already has row number 1. Row down is
            // blocked if any selected function is last in its column, detected when it is the last
            // expanded row or the next expanded row has another column number.
            foreach (var row in zaznaczone)
            {
                var dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)row.DataSource).Row;

                // gdy jakiś z wierszy do zaznaczenia jest w wierszu pierwszym to nie można przesunąć w górę
                if (dane.CustNrWiersza == 1)
                {
                    czyMieW1 = true;
                }

                int indexWiersza = Array.IndexOf(zaznaczoneWierszeDoPrzesuniec, row);

                if (indexWiersza == zaznaczoneWierszeDoPrzesuniec.Length - 1)
                {
                    czyMieObokInna = true;
                }
                else
                {
                    var row2 = zaznaczoneWierszeDoPrzesuniec[indexWiersza + 1];
                    var dane2 = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)row2.DataSource).Row;

                    if (dane2.CustNrKol != dane.CustNrKol)
                    {
                        czyMieObokInna = true;
                    }
                }
            }

            this.btnWierszWGore.Enabled = !czyMieW1;
            this.btnWierszWDol.Enabled = !czyMieObokInna;
        }

        /// <summary>
        /// przesunięcie funkcji w górę na mniejszy numer kolumny
        /// </summary>
        private void PrzesunWGoreWybraneFunkcje()
        {
            // Moves each block of selected columns one column to the left by swapping numbers with
            // the column just above it in the grid.
            C1.Win.C1FlexGrid.Row[] zaznaczoneWierszeDoPrzesuniec = this.DajZaznaczoneWierszeWybraneFunkcjeDoPrzesuwania();

            if (zaznaczoneWierszeDoPrzesuniec.Length != 0 && zaznaczoneWierszeDoPrzesuniec[0].Index > dgKolumny.Rows.Fixed)
            {
                // Redraw stays off while numbers change and is switched back on only at the end of
                // this branch.
                dgKolumny.Redraw = false;

                // pod rzędniej fukcji która jest na górze stałe punkty widelca czyli zakotwiczenie

                C1.Win.C1FlexGrid.Row wierszKotwicy = dgKolumny.Rows[Math.Max(dgKolumny.Rows.Fixed, this.dgKolumny.Row)];

                // Walks the expanded rows from the bottom; each pass takes one block, so no row is
                // handled twice.
                for (int i = zaznaczoneWierszeDoPrzesuniec.Length - 1; i >= 0; )
                {
                    var wiersz = zaznaczoneWierszeDoPrzesuniec[i];
                    var daneWiersz = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row;

                    
                    List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow> daneGrupy = new List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow>();
                    daneGrupy.Add(daneWiersz);
                    C1.Win.C1FlexGrid.Row rowOstatni = wiersz;
                    var daneOstatnie = daneWiersz;
                    // Extends the block upward while rows share a column or sit next to each other
                    // in the grid, so adjacent selected columns such as 3 and 4 form one block
                    // that moves together.
                    for (int ii = i - 1; ii >= 0; ii--)
                    {
                        var wierszZ = zaznaczoneWierszeDoPrzesuniec[ii];
                        var daneWierszZ = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wierszZ.DataSource).Row;

                        if (daneWierszZ.CustNrKol != daneOstatnie.CustNrKol && wierszZ.Index != rowOstatni.Index - 1)
                        {
                            break;
                        }
                        else
                        {
                            daneGrupy.Add(daneWierszZ);
                            rowOstatni = wierszZ;
                            daneOstatnie = daneWierszZ;
                        }
                    }

                    
                    // The grid row just above the block belongs to the preceding column. The loop
                    // below gathers all of its rows, stopping at another column number or at the
                    // fixed rows.
                    C1.Win.C1FlexGrid.Row rowJestWyzej = dgKolumny.Rows[rowOstatni.Index - 1];
                    var daneJestWyzej = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)rowJestWyzej.DataSource).Row;


                    List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow> daneSasiedniejKolumny =
                        new List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow>();
                    daneSasiedniejKolumny.Add(daneJestWyzej);
                    for (int ii = rowJestWyzej.Index - 1; ii >= dgKolumny.Rows.Fixed; ii--)
                    {
                        var wierszZ = dgKolumny.Rows[ii];
                        var daneWierszZ = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wierszZ.DataSource).Row;
                        
                        if (daneWierszZ.CustNrKol != daneJestWyzej.CustNrKol)
                        {
                            break;
                        }

                        daneSasiedniejKolumny.Add(daneWierszZ);
                    }

                    // zmiany kolumn
                    int nowyNrKolumny = daneWiersz.CustNrKol;
                    // Rotation: the preceding column takes the block's highest number and each
                    // block row drops by one. E.g. block 3–4 with preceding column 2 gives 2→4,
                    // 3→2 and 4→3.
                    foreach (var daneSasiednie in daneSasiedniejKolumny)
                    {
                        daneSasiednie.CustNrKol = nowyNrKolumny;
                    }
                    foreach (var daneZGrupy in daneGrupy)
                    {
                        daneZGrupy.CustNrKol -= 1;
                    }

                    // i drops by the block size, so the next pass starts just above the block just
                    // handled.
                    i -= daneGrupy.Count;
                }

                // Accepting makes the renumbered rows unchanged for later AcceptChanges-based
                // logic in the other methods.
                dsPrzydzielone.AcceptChanges();
                // The flag stops SelChange from running while the cursor and the original C1 rows
                // are reselected; the handler is then called once directly to refresh the buttons.
                blokadaZdarzeniaZmianyZaznaczenia = true;

                this.dgKolumny.Row = wierszKotwicy.Index;
                foreach (var row in zaznaczoneWierszeDoPrzesuniec)
                {
                    row.Selected = true;
                }
                blokadaZdarzeniaZmianyZaznaczenia = false;
                this.dgKolumny_SelChange(this.dgKolumny, EventArgs.Empty);

                dgKolumny.Redraw = true;
            }
        }

        /// <summary>
        /// przesunięcie funkcji w dół na większy numer kolumny
        /// </summary>
        private void PrzesunWDolWybraneFunkcje()
        {
            // Mirror of the column move up: blocks are taken from the bottom and the column just
            // below each block rotates in. E.g. block 2–3 with next column 4 gives 4→2, 2→3 and
            // 3→4.
            C1.Win.C1FlexGrid.Row[] zaznaczonePrzedzialy = this.DajZaznaczoneWierszeWybraneFunkcjeDoPrzesuwania();

            if (zaznaczonePrzedzialy.Length != 0 && zaznaczonePrzedzialy[zaznaczonePrzedzialy.Length - 1].Index < dgKolumny.Rows.Count - 1)
            {
                dgKolumny.Redraw = false;

                // pod rzędniej fukcji która jest na górze stałe punkty widelca czyli zakotwiczenie

                C1.Win.C1FlexGrid.Row wierszKotwicy = dgKolumny.Rows[Math.Max(dgKolumny.Rows.Fixed, this.dgKolumny.Row)];

                for (int i = zaznaczonePrzedzialy.Length - 1; i >= 0; )
                {
                    C1.Win.C1FlexGrid.Row wiersz = zaznaczonePrzedzialy[i];
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWiersz = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row;

	                List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow> daneGrupy = 
						new List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow>();
                    daneGrupy.Add(daneWiersz);
                    C1.Win.C1FlexGrid.Row rowOstatni = wiersz;
                    var daneOstatnie = daneWiersz;
                    for (int ii = i - 1; ii >= 0; ii--)
                    {
                        C1.Win.C1FlexGrid.Row wierszZ = zaznaczonePrzedzialy[ii];
                        DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWierszZ = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wierszZ.DataSource).Row;

                        if (daneWierszZ.CustNrKol != daneOstatnie.CustNrKol && wierszZ.Index != rowOstatni.Index - 1)
                        {
                            break;
                        }
                        else
                        {
                            daneGrupy.Add(daneWierszZ);
                            rowOstatni = wierszZ;
                            daneOstatnie = daneWierszZ;
                        }
                    }

                    
                    // wiersz is the block's lowest grid row, so the next grid row starts the
                    // following column.
                    C1.Win.C1FlexGrid.Row rowJestNizej = dgKolumny.Rows[wiersz.Index + 1];
                    var daneJestNizej = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)rowJestNizej.DataSource).Row;

	                List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow> daneSasiedniejKolumny =
		                new List<DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow>();
                    daneSasiedniejKolumny.Add(daneJestNizej);
                    for (int ii = rowJestNizej.Index + 1; ii < dgKolumny.Rows.Count; ii++)
                    {
                        C1.Win.C1FlexGrid.Row wierszZ = dgKolumny.Rows[ii];
                        DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWierszZ = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wierszZ.DataSource).Row;
                        
                        if (daneWierszZ.CustNrKol != daneJestNizej.CustNrKol)
                        {
                            break;
                        }

                        daneSasiedniejKolumny.Add(daneWierszZ);
                    }

                    // daneOstatnie is the block's topmost row and thus its smallest column number,
                    // which the following column takes over.
                    int nowyNrKolumny = daneOstatnie.CustNrKol;
                    foreach (var daneSasiednie in daneSasiedniejKolumny)
                    {
                        daneSasiednie.CustNrKol = nowyNrKolumny;
                    }
                    foreach (var daneZGrupy in daneGrupy)
                    {
                        daneZGrupy.CustNrKol += 1;
                    }

	                // Skips back over the block so the next pass handles the next selected block
	                // above it.
	                i -= daneGrupy.Count;
                }

                dsPrzydzielone.AcceptChanges();
                blokadaZdarzeniaZmianyZaznaczenia = true;

                this.dgKolumny.Row = wierszKotwicy.Index;
                foreach (var row in zaznaczonePrzedzialy)
                {
                    row.Selected = true;
                }
                blokadaZdarzeniaZmianyZaznaczenia = false;
                this.dgKolumny_SelChange(this.dgKolumny, EventArgs.Empty);

                dgKolumny.Redraw = true;
            }
        }



        /// <summary>
        /// Moves each selected function one place up within its column by swapping row numbers with
        /// the function directly above it.
        /// </summary>
        private void PrzesunWGoreWybraneWierszeKolumn()
        {
            C1.Win.C1FlexGrid.Row[] zaznaczonePrzedzialy = this.DajZaznaczoneWierszeWybraneFunkcje();

            if (zaznaczonePrzedzialy.Length != 0)
            {
                dgKolumny.Redraw = false;
                blokadaZdarzeniaZmianyZaznaczenia = true;

                int stabilizacjaStartowa = dgKolumny.Rows[Math.Max(dgKolumny.Rows.Fixed, dgKolumny.Row)].Index;

                // Processed top to bottom so consecutive selections shift together. Selected rows
                // 2 and 3 with an unselected row 1 end as 1 and 2, and the old row 1 becomes 3.
                for (int i = 0; i < zaznaczonePrzedzialy.Length; i++)
                {
                    C1.Win.C1FlexGrid.Row wiersz = zaznaczonePrzedzialy[i];
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWiersz = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row;
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWierszWyzej = dsPrzydzielone.FKRozrachunkiFunkcjeWybor.FirstOrDefault(
                        r => r.CustNrKol == daneWiersz.CustNrKol && r.CustNrWiersza == daneWiersz.CustNrWiersza - 1);

                    // A function already in row 1 has no partner and stays where it is.
                    if (daneWierszWyzej != null)
                    {
                        --daneWiersz.CustNrWiersza;
                        ++daneWierszWyzej.CustNrWiersza;
                    }
                }

                dsPrzydzielone.AcceptChanges();

                // minimalny i maksymalny do ustabilizowania widoku wykonywana funkcja i wybrany wiersz mogą wyleść poza wymagany
                // zdziął kotwica w oknie plus/minus 1
                // po zmianie kolejności wierszy w dataView wiersz poprzedni do tego którego wyceniliśmy jako wybrany ma indeks o
                // 1 mniej i powinien zostać ustawiony jako wybrany za pomocą innego programowania wiesza i powinien wtedy jako poprzedni
                // do zaznaczonego wyznaczać kotwicę
                //
                // dodatkowo nie należy wychodzić poza zakres widoczności czyli index 1 (fixed)
                //
                // tak naprawdę należało by odczytywać pozycję x i y aktualnie wyświetlanego widoku w gridzie i ustawiać go ponownie

                int minIndexDozaznaczenia = System.Linq.Enumerable.Min(zaznaczonePrzedzialy, w => w.Index);
                int maxIndexDozaznaczenia = System.Linq.Enumerable.Max(zaznaczonePrzedzialy, w => w.Index);

                // The new cursor is one row above the old one, kept within the selected rows'
                // range. E.g. selection at grid rows 4–5 with the cursor at 5 gives 4, and
                // ShowCell then scrolls it into view.
                dgKolumny.Row = Math.Min(maxIndexDozaznaczenia, Math.Max(minIndexDozaznaczenia, stabilizacjaStartowa - 1));

                foreach (var row in zaznaczonePrzedzialy)
                {
                    row.Selected = true;
                }
                dgKolumny.Redraw = true;
                dgKolumny.ShowCell(dgKolumny.Row, 0);
                blokadaZdarzeniaZmianyZaznaczenia = false;

                // Buttons are refreshed directly because SelChange was suppressed while the
                // selection was restored.
                this.WlaczWylaczPrzyciskiPrzesuwania();
            }
        }

        /// <summary>
        /// Moves each selected function one place down within its column by swapping row numbers
        /// with the function directly below it.
        /// </summary>
        private void PrzesunWDolWybraneWierszeKolumn()
        {
            C1.Win.C1FlexGrid.Row[] zaznaczonePrzedzialy = this.DajZaznaczoneWierszeWybraneFunkcje();

            if (zaznaczonePrzedzialy.Length != 0)
            {
                dgKolumny.Redraw = false;
                blokadaZdarzeniaZmianyZaznaczenia = true;

                int stabilizacjaStartowa = dgKolumny.Rows[Math.Max(dgKolumny.Rows.Fixed, dgKolumny.Row)].Index;
                // Processed bottom to top so consecutive selected rows move down together instead
                // of a later swap undoing an earlier one.
                for (int i = zaznaczonePrzedzialy.Length - 1; i >= 0; i--)
                {
                    C1.Win.C1FlexGrid.Row wiersz = zaznaczonePrzedzialy[i];
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWiersz = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row;
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow daneWierszNizej = dsPrzydzielone.FKRozrachunkiFunkcjeWybor.FirstOrDefault(
                        r => r.CustNrKol == daneWiersz.CustNrKol && r.CustNrWiersza == daneWiersz.CustNrWiersza + 1);

                    if (daneWierszNizej != null)
                    {
                        ++daneWiersz.CustNrWiersza;
                        --daneWierszNizej.CustNrWiersza;
                    }
                }

                dsPrzydzielone.AcceptChanges();

                // minimalny i maksymalny do ustabilizowania widoku wykonywana funkcja i wybrany wiersz mogą wyleść poza wymagany
                // zdziął kotwica w oknie plus/minus 1
                // po zmianie kolejności wierszy w dataView wiersz poprzedni do tego którego wyceniliśmy jako wybrany ma indeks o
                // 1 mniej i powinien zostać ustawiony jako wybrany za pomocą innego programowania wiesza i powinien wtedy jako poprzedni
                // do zaznaczonego wyznaczać kotwicę
                //
                // dodatkowo nie należy wychodzić poza zakres widoczności czyli indeks 1 (fixed)
                //
                // tak naprawdę należało by odczytywać pozycję x i y aktualnie wyświetlanego widoku w gridzie i ustawiać go ponownie

                int minIndexDozaznaczenia = System.Linq.Enumerable.Min(zaznaczonePrzedzialy, w => w.Index);
                int maxIndexDozaznaczenia = System.Linq.Enumerable.Max(zaznaczonePrzedzialy, w => w.Index);

                // The cursor goes one row below the old one, clamped to the range of the selected
                // rows.
                dgKolumny.Row = Math.Min(maxIndexDozaznaczenia, Math.Max(minIndexDozaznaczenia, stabilizacjaStartowa + 1));

                foreach (var row in zaznaczonePrzedzialy)
                {
                    row.Selected = true;
                }
                dgKolumny.Redraw = true;
                dgKolumny.ShowCell(dgKolumny.Row, 0);
                blokadaZdarzeniaZmianyZaznaczenia = false;

                this.WlaczWylaczPrzyciskiPrzesuwania();
            }
        }
        #endregion

        #region opis
        /// <summary>
        /// odświerzenie tool tip opisu
        /// </summary>
        private void OdswiezTooltipOpis()
        {
            // An empty description leaves the tooltip as it was.
            if (!string.IsNullOrEmpty(this.opis))
            {
                toolTip.SetToolTip(lnkOpis, this.opis);
            }
        }
        #endregion zmiana opisu

        /// <summary>
        /// wybranie wartości określających powiązanie wybranych czynników ewidencji kartotek które mają być użyte
        /// w tej serii wydruku i wybranie predefiniowanego już wyboru w tabeli klasy
        /// </summary>
        private void WybierzDefinicjeKolumnZDanych()
        {
            // Moves each saved function from available to assigned at its stored column and row;
            // functions no longer offered for this kind are skipped. nrKolWyd and nrWierszaWyd
            // must have values, since .Value on an empty nullable throws.
            if (this.DaneWprowadzoneFunkcje != null)
            {
                foreach (var funkcja in this.DaneWprowadzoneFunkcje)
                {
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow row = this.dsDostepne.FKRozrachunkiFunkcjeWybor.Where(
                        fun => fun.NrFunkcji == funkcja.nrFunkcji ).FirstOrDefault();

                    if (row != null)
                    {
                        row.CustNrKol = funkcja.nrKolWyd.Value;
                        row.CustNrWiersza = funkcja.nrWierszaWyd.Value;

                        // Numbers are written before ImportRow so the copied row carries them into
                        // the assigned table.
                        dsPrzydzielone.FKRozrachunkiFunkcjeWybor.ImportRow(row);
                        row.Delete();

                        // Accepting after each move removes the deleted available row, so the same
                        // function number cannot be matched twice.
                        dsPrzydzielone.AcceptChanges();
                        dsDostepne.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// wypełnienie wprowadzonych danych wzorca wydruku na podstawie definicji formatek i tabel bazy danych
        /// </summary>
        private void WypelnijDaneWprowadzoneFunkcje()
        {
            // The operator symbol is the login only for operator-bound templates and empty
            // otherwise, the same rule btnOK_Click uses for the header.
            string symbolOperatoraZalogowanego = daneOperatora ? upr.Login : string.Empty;

            List<FKRozrachunkiWzorceSzablony> buforDanych = new List<FKRozrachunkiWzorceSzablony>();

            // Builds one entry per assigned row in table order; the layout travels in CustNrKol
            // and CustNrWiersza, not in array order. DaneWprowadzoneWzorzec is read here, so it
            // must be set first, as btnOK_Click does.
            foreach (var cechaRow in this.dsPrzydzielone.FKRozrachunkiFunkcjeWybor)
            {
                FKRozrachunkiWzorceSzablony funkcjiHasla = new FKRozrachunkiWzorceSzablony(
                    DaneWprowadzoneWzorzec.okresO,
                    symbolOperatoraZalogowanego,
                    DaneWprowadzoneWzorzec.wzrRozrSymb,
                    DaneWprowadzoneWzorzec.wzrRozrRodz,
                    cechaRow.CustNrKol,
                    cechaRow.CustNrWiersza,
                    cechaRow.NrFunkcji,
                    upr.Login,
                    DateTime.Now,
                    upr.Login,
                    DateTime.Now);

                buforDanych.Add(funkcjiHasla);
            }

            DaneWprowadzoneFunkcje = buforDanych.ToArray();
        }
        /// <summary>
        /// dajemy sumę ilości znaków ze wszystkich funkcji dla określenia orientacji papieru
        /// </summary>
        /// <returns></returns>
        private int DajIloscZnakowWybranychFunkcji()
        {
            // Total IloscZnakow over all assigned functions; 0 when none are assigned.
            return dsPrzydzielone.FKRozrachunkiFunkcjeWybor.Sum(f => f.IloscZnakow);
        }

        /// <summary>
        /// daj zaznaczone wiersze dla dostępnych funkcji
        /// </summary>
        /// <returns></returns>
        private C1.Win.C1FlexGrid.Row[] DajZaznaczoneWierszeDostepneFunkcje()
        {
            return dgDostepneFunkcje.Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(r=>r.Selected).ToArray();
        }

        /// <summary>
        /// dodanie wybranych dostępnych funkcji do wybranych wzorca wydruku do kolumn
        /// </summary>
        /// <param name="czyJakoKolumna"></param>
        private void DodajWybraneFunkcje(bool czyJakoKolumna)
        {
            // As a column, each selected function gets its own new column. As a row, all of them
            // go under the column of the last selected assigned function.
            var wierszeDostepneZaznaczone = DajZaznaczoneWierszeDostepneFunkcje().Select(wiersz=>
            (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView) wiersz.DataSource).Row).ToArray();

            var wierszeWybraneZaznaczoneDoPrzesuniecia = DajZaznaczoneWierszeWybraneFunkcje().Select(wiersz =>
            (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row).ToArray();

            int? kolumnaDoKtorejDodawac = null;

            // po otworzeniy dadawania wierszy we wzorcu ze wzorca tak trzeba ustalić ciągłość kolumn
            if (!czyJakoKolumna)
            {
                // Adding as rows needs a target column, so without an assigned selection nothing
                // happens.
                if (wierszeWybraneZaznaczoneDoPrzesuniecia.Length == 0)
                {
                    return;
                }
                kolumnaDoKtorejDodawac = wierszeWybraneZaznaczoneDoPrzesuniecia[wierszeWybraneZaznaczoneDoPrzesuniecia.Length - 1].CustNrKol;

                // Gathers sum-key functions among those being added plus those already in the
                // target column.
                var wierszeZFunkcjamiKluczaSumyIstniejacymiJuzWybranymi =
                    wierszeDostepneZaznaczone.Where(w => w.CzyKluczSumy).Union(bdsPrzydzielone.Cast<DataRowView>().Select(wiersz =>
                    (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)wiersz.Row).Where(w => w.CustNrKol == kolumnaDoKtorejDodawac.Value).Where(w => w.CzyKluczSumy)).ToArray();

                // sumowanie kolumnowe - nie może być w wierwszu tej funkcji kolejnych funkcji bo będą one podsumowywane
                if (wierszeZFunkcjamiKluczaSumyIstniejacymiJuzWybranymi.Length != 0 &&
                    (wierszeDostepneZaznaczone.Length + bdsPrzydzielone.Count > 1))
                {
                    // Refused when a sum-key function is involved and the added count plus every
                    // assigned row in all columns exceeds one; e.g. one sum-key function added
                    // beside any assigned function gives 1 + 1 > 1.
                    MessageBox.Show("Nie można dodać wybranych funkcji do kolumny ze względu na funckję: " +
                        string.Join(", ", wierszeZFunkcjamiKluczaSumyIstniejacymiJuzWybranymi.Select(f => f.RozrFunFunkcjaNz)) +
                        ". Funkcje dostępne do sumowania muszą być jedyną wartością w kolumne.", "Dodawanie niemożliwe", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            dgKolumny.Redraw = false;
            blokadaZdarzeniaZmianyZaznaczenia = true;

            bool czyPrzenosic = true;
            // Each DodajFunkcje call sees the previous import through bdsPrzydzielone. Column mode
            // therefore yields successive new numbers such as 3, 4, 5, and row mode yields
            // successive row numbers in the target column.
            foreach (var funkcjaRow in wierszeDostepneZaznaczone)
            {
                this.DodajFunkcje(czyPrzenosic, funkcjaRow, kolumnaDoKtorejDodawac);
            }

            dsDostepne.AcceptChanges();
            dsPrzydzielone.AcceptChanges();

            if (czyJakoKolumna)
            {
                // A new column has the highest number, so it sorts last and the cursor goes to the
                // grid's last row.
                dgKolumny.Row = dgKolumny.Rows.Count - 1;
            }
            else
            {
                // In row mode the cursor goes to the last grid row of the target column, where the
                // new functions were appended.
                dgKolumny.Row = dgKolumny.Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(row => row.DataSource != null).
                    Select(row => new { row = row, dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)row.DataSource).Row }).
                    Where(a => a.dane.CustNrKol == kolumnaDoKtorejDodawac.Value).
                    Select(a => a.row.Index).Last();
            }

            blokadaZdarzeniaZmianyZaznaczenia = false;
            this.dgKolumny_SelChange(this.dgKolumny, EventArgs.Empty);

            dgKolumny.Redraw = true;
            dgKolumny.ShowCell(dgKolumny.Row, 0);
        }

        /// <summary>
        /// dodanie wiersza kolumn używane w trakcie seryjnym dodawania kolumn za pomoca wciśnięcia
        /// klawisza enter do przecinku
        /// </summary>
        /// <param name="czyPrzenosic">informuje czy funkcja ma zostać przeniesiona czy tylko dodana do kolumn</param>
        private Tuple<int, int> DodajFunkcje(bool czyPrzenosic, DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow funkcjaRow, int? numerKolumny)
        {
            // Without a column, the function goes to row 1 of a new column one above the current
            // maximum (1 when nothing is assigned). With a column, it gets the next row number
            // after that column's highest, e.g. column 2 holding rows 1 and 2 gives (2, 3).
            int unikalnyNrWierszaWKolumnie;

            if (!numerKolumny.HasValue)
            {
                unikalnyNrWierszaWKolumnie = 1;

                if (bdsPrzydzielone.Count > 0)
                {
                    numerKolumny = bdsPrzydzielone.Cast<DataRowView>()
                        .Select(view => new
                        {
                            view = view,
                            dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)view.Row
                        }).Select(a => a.dane)
                        .Max(r => r.CustNrKol) + 1;
                }
                else
                {
                    numerKolumny = 1;
                }
            }
            else
            {
                if (bdsPrzydzielone.Count > 0)
                {
                    unikalnyNrWierszaWKolumnie = bdsPrzydzielone.Cast<DataRowView>()
                        .Select(view => new
                        {
                            view = view,
                            dane = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)view.Row
                        }).Where(a => a.dane.CustNrKol == numerKolumny.Value)
                        .Select(a => a.dane).Max(r => r.CustNrWiersza) + 1;
                }
                else
                {
                    unikalnyNrWierszaWKolumnie = 1;
                }
            }

            // Set before ImportRow so the copy placed in the assigned table carries the position.
            funkcjaRow.CustNrKol = numerKolumny.Value;
            funkcjaRow.CustNrWiersza = unikalnyNrWierszaWKolumnie;

            dsPrzydzielone.FKRozrachunkiFunkcjeWybor.ImportRow(funkcjaRow);

            if (czyPrzenosic)
            {
                // Delete only marks the available row; it leaves the table when dsDostepne accepts
                // changes in the caller.
                funkcjaRow.Delete();
            }

            // Returns the column and row number actually used.
            return new Tuple<int, int>(numerKolumny.Value, unikalnyNrWierszaWKolumnie);
        }

        /// <summary>
        /// usunięcie wybranych funkcji z określonych kolumn rozrachunków
        /// </summary>
        private void UsunWybraneFunkcje()
        {
            // The guard flag keeps SelChange quiet while rows disappear and the cursor row is
            // reselected.
            C1.Win.C1FlexGrid.Row[] wierszeWybraneZaznaczone = DajZaznaczoneWierszeWybraneFunkcje();
            blokadaZdarzeniaZmianyZaznaczenia = true;
            bool czyPrzenosic = true;

            // Each selected function is copied back to the available list and deleted from the
            // assigned one.
            foreach (var wiersz in wierszeWybraneZaznaczone)
            {
                DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow funkcjaRow = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)wiersz.DataSource).Row;
                this.UsunFunkcje(czyPrzenosic, funkcjaRow);
            }

            // skorygowanie numerów kolumn i wierszy po usunięciu funkcji
            DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow[] pozostaleWiersze = bdsPrzydzielone.Cast<DataRowView>().Select(w => (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)w.Row).ToArray();

            // Renumbers the remaining rows in sorted view order (deleted rows are outside the
            // view) into dense columns from 1 and rows from 1 within each column. E.g. remaining
            // (1,2),(3,1),(3,3) become (1,1),(2,1),(2,2).
            int poprzedniNumerKolumny = 0;
            int poprzedniOryginalnyNumerKolumny = 0;
            int numerWiersza = -1;
            for (int i = 0; i < pozostaleWiersze.Length; i++)
            {
                if (pozostaleWiersze[i].CustNrKol != poprzedniOryginalnyNumerKolumny)
                {
                    poprzedniOryginalnyNumerKolumny = pozostaleWiersze[i].CustNrKol;
                    poprzedniNumerKolumny++;
                    numerWiersza = 1;
                }
                pozostaleWiersze[i].CustNrKol = poprzedniNumerKolumny;
                pozostaleWiersze[i].CustNrWiersza = numerWiersza;
                numerWiersza++;
            }

            dsDostepne.FKRozrachunkiFunkcjeWybor.AcceptChanges();
            dsPrzydzielone.FKRozrachunkiFunkcjeWybor.AcceptChanges();

            // Reselects the cursor row only if it still points at a data row after the deletions.
            if (this.dgKolumny.Row >= this.dgKolumny.Rows.Fixed && this.dgKolumny.Row < this.dgKolumny.Rows.Count)
            {
                this.dgKolumny.Rows[this.dgKolumny.Row].Selected = true;
            }
            blokadaZdarzeniaZmianyZaznaczenia = false;

            WlaczWylaczPrzyciskiPrzesuwania();
        }

        /// <summary>
        /// usuwanie funkcji o określonym numerze
        /// </summary>
        /// <param name="czyPrzenosic">informuje czy funkcja ma zostać przeniesiona czy tylko dodana do kolumn</param>
        private void UsunFunkcje(bool czyPrzenosic, DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow funkcjaRow)
        {
            // With czyPrzenosic the row is first copied back to available, keeping its old column
            // and row values. In either case it is then marked deleted in the assigned table.
            if (czyPrzenosic)
            {
                this.dsDostepne.FKRozrachunkiFunkcjeWybor.ImportRow(funkcjaRow);
            }

            funkcjaRow.Delete();
        }

        /// <summary>
        /// wypełnienie formularza danymi wzorca przy jego załadowaniu
        /// </summary>
        private void FrmWzorceWydrukowRozrDM_Load(object sender, EventArgs e)
		{
            // A missing or empty list of settlement kinds triggers a debugger break; the caller
            // has to provide the kinds before showing the form.
            if (this.DostepneRodzajeRozr == null || this.DostepneRodzajeRozr.Length == 0)
            {
                Debugger.Break();
            }


            // Binding the kinds may already select an item and raise SelectedIndexChanged.
            this.bdsRodzajRozr.DataSource = new ObjectBindingList<KodOpis>(DostepneRodzajeRozr);


			if (this.DaneWprowadzoneWzorzec == null)
			{
				// The title's {0} placeholder receives the mode word.
				this.Text = string.Format(this.Text, "dopisywanie");

                // PobierzDostepneKolumny is called explicitly because assigning an index that is
                // already current raises no change event.
                this.cmbRodzaj.SelectedIndex = 0;
                this.PobierzDostepneKolumny();
            }
			else
			{
				this.Text = string.Format(this.Text, "modyfikajca");

				// Edit mode locks the kind and, below, the symbol; both also key the stored
				// functions in WypelnijDaneWprowadzoneFunkcje.
				this.cmbRodzaj.SelectedValue = this.DaneWprowadzoneWzorzec.wzrRozrRodz;
                this.cmbRodzaj.Enabled = false;

                this.txtSymbolWzorca.Text = this.DaneWprowadzoneWzorzec.wzrRozrSymb;
                this.txtNazwa.Text = this.DaneWprowadzoneWzorzec.wzrRozrNazwa;

                this.opis = this.DaneWprowadzoneWzorzec.wzrRozrOpis;
                this.OdswiezTooltipOpis();


                // wyłączenie możliwości zmiany symbolu
                txtSymbolWzorca.ReadOnly = true;
                txtSymbolWzorca.TabStop = false;

                // The available list must be loaded before WybierzDefinicjeKolumnZDanych, which
                // moves rows out of it.
                PobierzDostepneKolumny();
                WybierzDefinicjeKolumnZDanych();
            }


            // inicjowanie przycisków góra dół
            this.WlaczWylaczPrzyciskiPrzesuwania();
		}

		/// <summary>
		/// zdarzenie po wyświetleniu się okna
		/// </summary>
		private void FrmWzorceWydrukowRozrDM_Shown(object sender, EventArgs e)
		{
			// Focus goes to the first editable field: the symbol when adding, the name when
			// editing, since the symbol is read-only then.
			if (this.DaneWprowadzoneWzorzec == null)
			{
				//ustawienie fokusa od razu gdy wyskakuje okienko na elemnt który będzie na tym skupiony
				this.txtSymbolWzorca.Select();
			}
			else
			{
				this.txtNazwa.Select();
			}
		}

        private void cmbPrezentacjaRozr_Format(object sender, ListControlConvertEventArgs e)
		{
			// Maps the presentation enum to display text; any other value keeps its default
			// formatting.
			switch ((PrezentacjaWartosciEnum)e.ListItem)
			{
				case PrezentacjaWartosciEnum.Wiersze:
					e.Value = "w wierszach";
					break;
				case PrezentacjaWartosciEnum.Kolumny:
					e.Value = "w kolumnach";
					break;
				default:
					break;
			}
		}
		#region zdarzenia komponentów

		private void cmbRodzaj_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The available list is not reloaded while functions are assigned, because they were
			// chosen for the previous kind.
			if (dsPrzydzielone.FKRozrachunkiFunkcjeWybor.Count > 0)
			{
				OknaDialogowe.AsteriskSzablon("Nie można pobrać dostępnych funkcji gdyż są wypełnione kolumny");
			}
			else
			{
                this.PobierzDostepneKolumny();
			}
		}

        /// <summary>
        /// While true, dgKolumny_SelChange does nothing. It is set around programmatic selection
        /// changes and inside the handler itself.
        /// </summary>
        private bool blokadaZdarzeniaZmianyZaznaczenia = false;

        private void dgKolumny_SelChange(object sender, EventArgs e)
        {
            if (!blokadaZdarzeniaZmianyZaznaczenia)
            {
                // Keeping the flag set during the recomputation stops any SelChange raised
                // meanwhile from re-entering.
                blokadaZdarzeniaZmianyZaznaczenia = true;
                WlaczWylaczPrzyciskiPrzesuwania();
                blokadaZdarzeniaZmianyZaznaczenia = false;
            }
        }
        private void dgFunkcje_GetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
        {
            var grid = (Infra.Formy.InfraFlexGrid)sender;

            // For the CustLp column this returns a 1-based ordinal from the grid position. With
            // two fixed rows, grid row 2 shows 1 and row 5 shows 4.
            if (e.Row >= grid.Rows.Fixed)
            {
                var dataRow = ((C1.Win.C1FlexGrid.Row)grid.Rows[e.Row]).DataSource;

                if (dataRow != null)
                {
                    DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow pozycja = (DSWzorceWydrukowRozr.FKRozrachunkiFunkcjeWyborRow)((DataRowView)dataRow).Row;

                    if (e.Col == indexKolumnaLp)
                    {
                        int wartoscDoPodania = e.Row - grid.Rows.Fixed + 1;

                        e.Value = wartoscDoPodania;
                    }
                }
            }

        }

        private void txtSymbolWzorca__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            string symbol = txtSymbolWzorca.Text;
            // The duplicate check runs only when adding; in edit mode the symbol is read-only. The
            // check uses the selected kind and the operator flag.
            if (DaneWprowadzoneWzorzec == null &&  cntrl.CzyIstniejeSymbolWzorcaWydrukowRozr(symbol, (string)cmbRodzaj.SelectedValue, daneOperatora))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Podany symbol już istnieje";
            }
        }



        #region eventy dgDostepneKolumny
        /// <summary>
        /// zmiana opisu wzorca w osobnym oknie
        /// </summary>
        private void lnkOpis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The description is edited in a separate dialog and kept only when that dialog
            // returns OK.
            FrmWzorceWydrukowKartotekOpis frmOpis = new FrmWzorceWydrukowKartotekOpis();
            frmOpis.DaneOpis = this.opis;

            if (frmOpis.ShowDialog(this) == DialogResult.OK)
            {
                this.opis = frmOpis.DaneOpis;
                this.OdswiezTooltipOpis();
            }
        }

        private void btnDodajFunkcje_Click(object sender, EventArgs e)
        {
            this.DodajWybraneFunkcje(true);
            // Re-evaluates whether the kind may change. Adding as a row needs no such step,
            // because it requires an existing assigned function, which has already locked the
            // combo.
            WlaczWylaczZmianeRodzajuRozr();

        }

        private void btnDodajWiersz_Click(object sender, EventArgs e)
        {
            this.DodajWybraneFunkcje(false);
        }

        private void btnUsunFunkcje_Click(object sender, EventArgs e)
        {
            this.UsunWybraneFunkcje();
            // Removing the last assigned function unlocks the kind again in add mode.
            WlaczWylaczZmianeRodzajuRozr();

        }

        #endregion

        #region przyciski przesuniec
        // góra dół kolumna

        private void btnWGore_Click(object sender, EventArgs e)
        {
            this.PrzesunWGoreWybraneFunkcje();
        }

        private void btnWDol_Click(object sender, EventArgs e)
        {
            this.PrzesunWDolWybraneFunkcje();
        }

        // góra dół wiersz
        private void btnWierszWGore_Click(object sender, EventArgs e)
        {
            this.PrzesunWGoreWybraneWierszeKolumn();
        }

        private void btnWierszWDol_Click(object sender, EventArgs e)
        {
            this.PrzesunWDolWybraneWierszeKolumn();
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is written back unless every validated field on the form passes.
            if (InfraFormExtender.Validate(this))
            {
                if (this.dsPrzydzielone.FKRozrachunkiFunkcjeWybor.Count == 0)
                {
                    // With no functions placed, Cancel returns to editing, No closes as cancelled
                    // without writing anything, and Yes saves an empty layout.
                    DialogResult res = MessageBox.Show("Nie dodano żadnej kolumny. Czy zapisać mimo to?", "Definicja wzorca wydruku ewidencji Rozr",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (res == DialogResult.No)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                    }
                }

                if (this.DaneWprowadzoneWzorzec == null)
                {
                    // The new header takes the period from okres, the login only when
                    // daneOperatora is set, the kind from the combo and the character total from
                    // DajIloscZnakowWybranychFunkcji. The remaining constant arguments are passed
                    // exactly as shown.
                    string op = (daneOperatora ? upr.Login : string.Empty);

                    this.DaneWprowadzoneWzorzec = new FKRozrachunkiWzorce(
                        okres.okresO, 
                        op,
                        txtSymbolWzorca.Text,
                        (string)cmbRodzaj.SelectedValue,
                        txtNazwa.Text,
                        this.opis,
                        new char?(' '),
                        new char?(' '),
                        this.DajIloscZnakowWybranychFunkcji(),
                        new bool?(false),
                        upr.Login,
                        DateTime.Now,
                        upr.Login,
                        DateTime.Now);

                    // Called after the header exists, because the function entries copy their keys
                    // from it.
                    this.WypelnijDaneWprowadzoneFunkcje();
                }
                else
                {
                    // In edit mode only the name, description and attribute of the existing header
                    // are changed; the function list is rebuilt below.
                    this.DaneWprowadzoneWzorzec.wzrRozrNazwa = txtNazwa.Text;
                    this.DaneWprowadzoneWzorzec.wzrRozrOpis = this.opis;
                    this.DaneWprowadzoneWzorzec.wzrRozrAtrybut = ' ';

                    this.WypelnijDaneWprowadzoneFunkcje();
                }


                // The caller reads DaneWprowadzoneWzorzec and DaneWprowadzoneFunkcje after the
                // dialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion
    }
}
