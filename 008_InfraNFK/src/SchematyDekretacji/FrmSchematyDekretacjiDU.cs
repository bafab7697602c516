/*
 * Lets the user edit, in a modal grid, the symbols, definitions, DU symbols and percentage shares
 * for one side (WN or MA) of a posting scheme, working on a private copy of the matching table.
 * The constructor copies the caller's rows into the form's own dataset, and Pokaz shows the dialog
 * and returns that dataset after OK or null after Cancel. The grid handlers keep the last grid row
 * as an entry row: dg_AfterEdit trims the rows below the edited one and appends a new row,
 * prefilled with the remainder to 100 % for the same symbol when there is one. OK accepts only
 * when that last row is empty and the shares for every symbol above it total exactly 100.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;

namespace Infra.NFK.SchematyDekretacji
{
    public partial class FrmSchematyDekretacjiDU : Form
    {

        /// <summary>
        /// Selects which table the form binds and edits: WN uses FKSchematyDefDUWN and MA uses
        /// FKSchematyDefDUMA; every handler branches on it.
        /// </summary>
        public enum Strona { WN = 0, MA }
        private Uprawnienia upr;
        private CntrlSchematyDekretacji cntrl;
        private Strona strona;
        int nrPozycjiKs;
        int nrDekretu;
        string sySchematu = "";
        bool modyfikacja;
        /// <summary>
        /// Result handed back by Pokaz. Only OK sets it, to the form's dataset, and Cancel sets it
        /// to null; the constructor parameter of the same name does not assign it, so it stays null
        /// if the dialog closes any other way.
        /// </summary>
        DSSchematyDekretacji dsRet;
        /// <summary>
        /// Period passed to both lookups and to CntrlXOkresy.ExtendForm.
        /// </summary>
        XOkresy okres;

        public FrmSchematyDekretacjiDU(Uprawnienia upr,
                                       CntrlSchematyDekretacji cntrl,
                                       Strona strona,
                                       string sySchematu, 
                                       int nrPozycjiKs,
                                       int nrDekretu,
                                       bool modyfikacja,
                                       DSSchematyDekretacji dsRet,
                                       XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.strona = strona;
            this.sySchematu = sySchematu;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.modyfikacja = modyfikacja;

            // ImportRow copies each of the caller's rows into this form's dataset, so edits and
            // Cancel work on the copy only.
            if (strona == Strona.WN)
            {
                Text = "Dodatkowe urządzenia powiązane z kontem WN";
                bds.DataMember = "FKSchematyDefDUWN";

                if (dsRet != null)
                {
                    ds.FKSchematyDefDUWN.Clear();
                    foreach (DSSchematyDekretacji.FKSchematyDefDUWNRow row in dsRet.FKSchematyDefDUWN.Rows)
                    {
                        ds.FKSchematyDefDUWN.ImportRow(row);
                    }
                }

                // For a new entry an empty row is appended so the grid opens with an entry row; in
                // modification mode the imported rows are shown as they are.
                if (!modyfikacja)
                {
                    ds.FKSchematyDefDUWN.AddFKSchematyDefDUWNRow(ds.FKSchematyDefDUWN.NewFKSchematyDefDUWNRow());
                }

            }
            else
            {
                Text = "Dodatkowe urządzenia powiązane z kontem MA";
                bds.DataMember = "FKSchematyDefDUMA";

                if (dsRet != null)
                {
                    ds.FKSchematyDefDUMA.Clear();
                    foreach (DSSchematyDekretacji.FKSchematyDefDUMARow row in dsRet.FKSchematyDefDUMA.Rows)
                    {
                        ds.FKSchematyDefDUMA.ImportRow(row);
                    }
                }

                if (!modyfikacja)
                {
                    ds.FKSchematyDefDUMA.AddFKSchematyDefDUMARow(ds.FKSchematyDefDUMA.NewFKSchematyDefDUMARow());
                }
            }
            // Runs after the table is filled, so the selection lands on an existing data row.
            LoadGrid();
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void LoadGrid()
        {
            // ListBox mode selects whole rows; row Rows.Fixed (two header rows per the designer)
            // is the first data row.
            dg.SelectionMode =
              C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            dg.Select(dg.Rows.Fixed, 0);
        }

        /// <summary>
        /// Handles the cell buttons of the Słownik and Symbol DU columns, matched by column
        /// caption: it opens a lookup, writes the choice into the row and then runs dg_AfterEdit as
        /// if the user had typed the value.
        /// </summary>
        private void dg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            InfraFlexGrid grid = sender as InfraFlexGrid;

            string nazwaKolumny = grid.Cols[e.Col].Caption;

            switch (nazwaKolumny)
            {
                case "Słownik":
                    FKObEw ob = CntrlFKObEw.DajUchwyt(upr, okres).Szukaj(this, null);
                    // A symbol whose rows already total exactly 100 % has no share left, so it is
                    // not written into the cell; dg_AfterEdit still runs for the current row.
                    if (ob != null && TestSySlow(ob.sySlow))
                    {
                        e.Cancel = true;
                        dg_AfterEdit(sender, e);
                        return;
                    }
                    if (ob != null)
                    {
                        grid[e.Row, e.Col] = ob.sySlow;

                        dg_AfterEdit(sender, e);

                        // DU ustalony automatycznie z KS na podstawie % kwoty
                        try
                        {
                            string sySlow = ob.sySlow;
                            decimal procent = 0;
                            // Sums the shares this symbol already has in every row except the last
                            // grid row and offers the remainder, e.g. 60 and 25 leave 15. A
                            // percentage that doesn't parse, such as an empty one, throws, and the
                            // catch then skips the four assignments below.
                            for (int i = grid.Rows.Fixed; i < grid.Rows.Count - 1; i++)
                            {
                                if (grid[i, "SySlow"].ToString() == sySlow)
                                    procent += decimal.Parse(grid[i, "ProcKwoty"].ToString());
                            }
                            // Picking a symbol resets the DU part of the row, so its definition
                            // and DU symbol have to be chosen again.
                            grid[e.Row, "DUSymbolObraz"] = "";
                            grid[e.Row, "DUSymbol"] = "";
                            grid[e.Row, "ProcKwoty"]= (100 - procent).ToString();
                            grid[e.Row, "DUSymbolAlg"] = "";
                        }
                        catch
                        {
                        }
                        

                        
                    }

                    break;

                case "Symbol DU":

                    // The lookup is resolved by reflection from the row's SySlow; the chosen
                    // object's key goes into the cell and its short name into DUSymbolObraz.
                    IKlasaDziedzinowa szukaj = new CntrlRefleksja(upr, okres).DajObiektSzukanie(grid[e.Row, "SySlow"].ToString(), this, null);
                    if (szukaj != null)
                    {
                        grid[e.Row, e.Col] = szukaj.I_DajKlucz();
                        grid[e.Row, "DUSymbolObraz"] = (szukaj as INazwaSkr).DajNazweSkr();

                        // dg_AfterEdit runs while the old percentage is still in the row; the
                        // percentage is then cleared so a new share must be entered, and
                        // dg_BeforeEdit prefills 100 when that empty cell is edited.
                        dg_AfterEdit(sender, e);

                        // czyszczenie procentów
                        grid[e.Row, "ProcKwoty"] = "";
                    }

                    break;

                default: 
                    break;
            }


        }

        /// <summary>
        /// Decides by column caption whether a cell may be edited, which enforces the order
        /// Słownik, Definicja, Symbol DU, % kwoty within a row. Any exception while reading the
        /// cells, such as a null value, cancels the edit.
        /// </summary>
        private void dg_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            InfraFlexGrid grid = sender as InfraFlexGrid;

            try
            {
                string nazwaKolumny = grid.Cols[e.Col].Caption;

                switch (nazwaKolumny)
                {
                    case "Słownik":
                        // A row below the first data row can take a symbol only after the row
                        // above it has a percentage; the first data row is always open.
                        if (e.Row != grid.Rows.Fixed && grid[e.Row - 1, "ProcKwoty"].ToString() == "")
                        {
                            e.Cancel = true;
                        }

                        break;

                    case "Definicja":
                        if (grid[e.Row, "SySlow"].ToString() == "")
                        {
                            e.Cancel = true;
                        }

                        break;

                    case "Symbol DU":
                        // Symbol DU can be typed only when the definition is "Symbol DU wybrany z
                        // listy"; for other definitions dg_AfterEdit fills the display with fixed
                        // text.
                        if (grid[e.Row, "DUSymbolAlg"].ToString() == "" || grid[e.Row, "DUSymbolAlg"].ToString() != "Symbol DU wybrany z listy")
                        {
                            e.Cancel = true;
                        }

                        break;

                    case "% kwoty":
                        // With the list-chosen definition the share waits for its DU symbol;
                        // otherwise an empty share is prefilled with 100 before editing starts.
                        if (grid[e.Row, "DUSymbol"].ToString() == "" && grid[e.Row, "DUSymbolAlg"].ToString() == "Symbol DU wybrany z listy")
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            if (grid[e.Row, "ProcKwoty"].ToString() == "")
                                grid[e.Row, "ProcKwoty"] = 100;    // domyślna wartość $ składnika
                        }

                        break;

                    case "Opis":
                        // Opis is read-only in the grid.
                        e.Cancel = true;

                        break;
                }

            }
            catch
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs after each edit and after each cell-button choice, and rebuilds the tail of the
        /// grid so that a complete row is followed by exactly one new entry row.
        /// </summary>
        private void dg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            InfraFlexGrid grid = sender as InfraFlexGrid;

            // Calls made while the form isn't shown have no effect.
            if (!Visible)
                return;

            // usunięcie wierszy znajdujących się ewentualnie pod wierszem bieżącym
            for (int r = grid.Rows.Count - 1; r > e.Row; r--)
            {
                // Rows below the edited one are removed from the bottom up so the remaining
                // indices stay valid; grid row r is table row r minus Rows.Fixed. With Fixed 2,
                // Count 6 and e.Row 3, grid rows 5 and 4 go, which are table rows 3 and 2. A
                // failed removal is ignored.
                if (strona == Strona.WN)
                {
                    try
                    {
                        ds.FKSchematyDefDUWN.Rows.RemoveAt(r - dg.Rows.Fixed);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        ds.FKSchematyDefDUMA.Rows.RemoveAt(r - dg.Rows.Fixed);
                    }
                    catch { }
                }
            }

            

            // czyszczenie DU przy zmianie Definicji
            try
            {
                // A new definition invalidates the DU symbol, its display and the share; for any
                // definition except the list-chosen one the display gets the fixed automatic text.
                if (grid.Cols[e.Col].Caption == "Definicja")
                {
                    grid[e.Row, "DUSymbolObraz"] = "";
                    grid[e.Row, "DUSymbol"] = "";
                    grid[e.Row, "ProcKwoty"] = "";

                    if (grid[e.Row, e.Col].ToString() != "Symbol DU wybrany z listy")
                        grid[e.Row, "DUSymbolObraz"] = "Ustalony automatycznie z NAG";
                }
            }
            catch
            {
            }

            try
            {
                // The row counts as complete only with a share, a symbol, a definition and, for
                // the list-chosen definition, a DU symbol; otherwise, or when a cell can't be
                // read, no row is added.
                if (grid[e.Row, "ProcKwoty"].ToString() == "")
                    return;
                if (grid[e.Row, "SySlow"].ToString() == "")
                    return;
                if (grid[e.Row, "DUSymbolAlg"].ToString() == "")
                    return;
                if (grid[e.Row, "DUSymbol"].ToString() == "" && grid[e.Row, "DUSymbolAlg"].ToString() == "Symbol DU wybrany z listy")
                    return;
            }
            catch
            {
                return;
            }

            
            // The total includes the edited row itself, since every row below it was removed
            // above.
            if (strona == Strona.WN)
            {
                string sySlow = grid[e.Row, "SySlow"].ToString();
                decimal procent = 0;
                for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
                {
                    // A row without a percentage (cleared when its symbol is chosen) counts as 0.
                    decimal procentWiersza;
                    if (grid[i, "SySlow"].ToString() == sySlow && decimal.TryParse(grid[i, "ProcKwoty"].ToString(), out procentWiersza))
                        procent += procentWiersza;
                }
                // Below 100 the new row gets the same symbol and the remainder; it is grid row
                // e.Row + 1 because nothing follows e.Row any more. For example, 30 in a symbol's
                // only row adds a row with that symbol and 70. At 100 or more a blank row is added
                // for the next symbol.
                if (procent < 100)
                {
                    ds.FKSchematyDefDUWN.AddFKSchematyDefDUWNRow(ds.FKSchematyDefDUWN.NewFKSchematyDefDUWNRow());
                    grid[e.Row + 1, "SySlow"] = sySlow;
                    grid[e.Row+1, "ProcKwoty"] = 100 - procent;
                }
                else
                    ds.FKSchematyDefDUWN.AddFKSchematyDefDUWNRow(ds.FKSchematyDefDUWN.NewFKSchematyDefDUWNRow());
            }
            else
            {
                // Same steps as the WN branch, on the MA table.
                string sySlow = grid[e.Row, "SySlow"].ToString();
                decimal procent = 0;
                for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
                {
                    // A row without a percentage (cleared when its symbol is chosen) counts as 0.
                    decimal procentWiersza;
                    if (grid[i, "SySlow"].ToString() == sySlow && decimal.TryParse(grid[i, "ProcKwoty"].ToString(), out procentWiersza))
                        procent += procentWiersza;
                }
                if (procent < 100)
                {
                    ds.FKSchematyDefDUMA.AddFKSchematyDefDUMARow(ds.FKSchematyDefDUMA.NewFKSchematyDefDUMARow());
                    grid[e.Row + 1, "SySlow"] = sySlow;
                    grid[e.Row + 1, "ProcKwoty"] = 100 - procent;
                }
                else
                    ds.FKSchematyDefDUMA.AddFKSchematyDefDUMARow(ds.FKSchematyDefDUMA.NewFKSchematyDefDUMARow());
            }

        }

        /// <summary>
        /// Before a row is deleted, every row below it is removed from the table too, with the same
        /// grid-to-table mapping as dg_AfterEdit; failures are ignored.
        /// </summary>
        private void dg_BeforeDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            InfraFlexGrid grid = sender as InfraFlexGrid;

            try
            {
                // usunięcie wierszy znajdujących się ewentualnie pod wierszem bieżącym
                for (int r = grid.Rows.Count - 1; r > e.Row; r--)
                {
                    if (strona == Strona.WN)
                    {
                        try
                        {
                            ds.FKSchematyDefDUWN.Rows.RemoveAt(r - dg.Rows.Fixed);
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            ds.FKSchematyDefDUMA.Rows.RemoveAt(r - dg.Rows.Fixed);
                        }
                        catch { }
                    }
                }
            }
            catch
            {
            }




        }

        /// <summary>
        /// Accepts the edits only when the trailing row is empty and the shares balance; otherwise
        /// a message is shown and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // test poprawności dla ostatniego wiersza
            try
            {
                // The last grid row is the entry row added by dg_AfterEdit and must be untouched;
                // any value there means an incomplete entry, and a cell that can't be read counts
                // the same way.
                if (dg[dg.Rows.Count - 1, "ProcKwoty"].ToString() != "" ||
                    dg[dg.Rows.Count - 1, "SySlow"].ToString() != "" ||
                    dg[dg.Rows.Count - 1, "DUSymbolAlg"].ToString() != "" ||
                    dg[dg.Rows.Count - 1, "DUSymbol"].ToString() != "")
                {
                    if (strona == Strona.WN)
                    {
                        OknaDialogowe.AsteriskSzablon("Niepełna definicja dodatkowych urządzeń powiązanych z kontem WN. Proszę uzupełnić");
                    }
                    else
                    {
                        OknaDialogowe.AsteriskSzablon("Niepełna definicja dodatkowych urządzeń powiązanych z kontem MA. Proszę uzupełnić");
                    }
                    return;
                }
            }
            catch
            {
                if (strona == Strona.WN)
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja dodatkowych urządzeń powiązanych z kontem WN. Proszę uzupełnić");
                }
                else
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja dodatkowych urządzeń powiązanych z kontem MA. Proszę uzupełnić");
                }
                return;
            }

            // test czy kwoty sumują się do 100
            string wsk = TestProcenty();
            // An empty string means every symbol's shares total 100; otherwise the failing symbol
            // is named in the message.
            if (wsk != "")
            {
                OknaDialogowe.AsteriskSzablon("Procenty dla symbolu " + wsk + " nie sumują się do 100. Proszę poprawić");
                return;
            }

            // The form's dataset becomes the result returned by Pokaz.
            dsRet = ds;
            Close();


        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Cancel empties the edited table and returns null; the caller's rows were only copied
            // in, so they are unchanged.
            if (strona == Strona.WN)
            {
                ds.FKSchematyDefDUWN.Rows.Clear();
            }
            else
            {
                ds.FKSchematyDefDUMA.Rows.Clear();
            }
            dsRet = null;
            Close();
        }

        /// <summary>
        /// Checks the shares of all rows except the last grid row, grouped by SySlow. It returns
        /// the symbol of the first row whose share isn't a number, else a symbol whose total isn't
        /// exactly 100, else an empty string; A 60, A 40, B 50 returns B.
        /// </summary>
        private string TestProcenty()
        {
            Dictionary<string, decimal> dict = new Dictionary<string, decimal>();

            for (int r = dg.Rows.Fixed; r < dg.Rows.Count - 1; r++)
            {
                // A row without a percentage (cleared when its symbol is chosen) fails the test for
                // its dictionary.
                decimal procent;
                if (!decimal.TryParse(dg[r, "ProcKwoty"].ToString(), out procent))
                    return dg[r, "SySlow"].ToString();
                try
                {
                    // For a symbol's first share the indexer throws KeyNotFoundException, and the
                    // catch adds the key instead.
                    dict[dg[r, "SySlow"].ToString()] += procent;
                }
                catch
                {
                    dict.Add(dg[r, "SySlow"].ToString(), procent);
                }
            }
            foreach (string symbol in dict.Keys)
            {
                if (dict[symbol] != 100)
                    return symbol;
            }
            return "";
        }

        /// <summary>
        /// Blocks until the dialog closes; returns the edited dataset after OK and null after
        /// Cancel.
        /// </summary>
        internal DSSchematyDekretacji Pokaz(IWin32Window oknoRodzica)
        {
            ShowDialog(oknoRodzica);
            return dsRet;
        }

        /// <summary>
        /// True when the rows above the last grid row already give this symbol exactly 100 %; 70
        /// and 30 give true, 70 alone gives false.
        /// </summary>
        private bool TestSySlow(string symbol)
        {
            decimal procent = 0;

            for (int r = dg.Rows.Fixed; r < dg.Rows.Count - 1; r++)
            {
                // A row without a percentage counts as 0.
                decimal procentWiersza;
                if (dg[r, "SySlow"].ToString() == symbol && decimal.TryParse(dg[r, "ProcKwoty"].ToString(), out procentWiersza))
                    procent += procentWiersza;
            }

            return procent == 100;
        }

        /// <summary>
        /// When a deletion leaves the table empty, a blank row is added so the grid keeps an entry
        /// row.
        /// </summary>
        private void dg_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // dodajemy standardowy wiersz przy wszystkich usuniętych wierszach
            if (strona == Strona.WN)
            {
                if (ds.FKSchematyDefDUWN.Rows.Count == 0)
                    ds.FKSchematyDefDUWN.AddFKSchematyDefDUWNRow(ds.FKSchematyDefDUWN.NewFKSchematyDefDUWNRow());
            }
            else
            {
                if (ds.FKSchematyDefDUMA.Rows.Count == 0)
                    ds.FKSchematyDefDUMA.AddFKSchematyDefDUMARow(ds.FKSchematyDefDUMA.NewFKSchematyDefDUMARow());
            }
        }

    }
}
