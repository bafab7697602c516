/*
 * Shows the reporting periods of an accounting period as a tree grid, with log entries in child
 * grids, and lets a user open, close, reopen, deactivate or block a period, or pick one as a
 * lookup result. The constructor loads data through GetData. GetData refills the data set from the
 * controller, restores the grid position and then runs dgMain_RowColChange, which uses the
 * selected row and the module status to enable buttons and fill the status bar. Each action
 * handler rebuilds a period object from the selected row's OkresO, Rok and Mies, runs a controller
 * check, shows a confirmation dialog that calls a controller method, and then reloads and
 * reselects that row. dgMain_SetupColumns formats period grids and log grids differently, telling
 * them apart by a "Tabela" extended property that the constructor sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.NFK.OkresySprawozdawcze
{
    public partial class FrmOkresySprawozdawcze : Form
    {
        /// <summary>
        /// Permission object. CzyUprawniony gates the action buttons, Login fills operator fields
        /// on new period objects, and DajOpisUzytkownika turns operator ids into readable text for
        /// labels, tooltips and the log grid.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Controller that loads the data set and carries out state changes. Several of its methods
        /// are passed as delegates to the confirmation dialogs, which run them.
        /// </summary>
        CntrlOkresySprawozdawcze cntrl;
        /// <summary>
        /// Module period for "NFK" in the current accounting period, read once in the constructor.
        /// GetData does not reload it. Its status decides in dgMain_RowColChange whether any action
        /// button can be enabled.
        /// </summary>
        XOkresyModuly xom;
        /// <summary>
        /// Scratch flag written by dgMain_RowColChange for the current selection. True means the
        /// per-status button rules apply; false leaves the action buttons and OK disabled.
        /// </summary>
        bool przyciski = false;
        /// <summary>
        /// Result of Szukaj. Only btnOK_Click sets it to a period object, so it stays null when the
        /// dialog closes any other way.
        /// </summary>
        FKOkresySprawozdawcze ret;
        /// <summary>
        /// Accounting period the form works in. PonowneOtwarcie reads global parameters through its
        /// okresO, and every confirmation dialog receives it.
        /// </summary>
        XOkresy okres;
        
        public FrmOkresySprawozdawcze(Uprawnienia upr, CntrlOkresySprawozdawcze cntrl, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            // xom must be set before GetData runs, because GetData ends by calling
            // dgMain_RowColChange, which reads xom.status.
            xom = XOkresyModuly.DajOkres(okres.okresO, "NFK");

            // These properties must exist before GetData binds data to the grid.
            // dgMain_SetupColumns and grid_MouseHoverCell read "Tabela" to tell the period table
            // ("TABELA") from the log table; any other value takes the log branch.
            ds.FKOkresySprawozdawcze.ExtendedProperties.Add("Tabela", "TABELA");
            ds.FKOkresySprawozdawcze_LOG.ExtendedProperties.Add("Tabela", "LOG");

            GetData();
            this.Text = this.Text + " w okresie obrachunkowym " + okres.dataOd.ToShortDateString() + " : " + okres.dataDo.ToShortDateString();
            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Wyszukuje obiekt FKOkresySprawozdawcze
        /// </summary>
        internal FKOkresySprawozdawcze Szukaj(IWin32Window oknoRodzica)
        {
            // While hidden, the OK button does nothing, because btnOK_Click returns early; showing
            // it turns the form into a picker. ShowDialog blocks until the form closes, after
            // which ret holds the chosen period, or null if none was confirmed.
            btnOK.Visible = true;
            this.ShowDialog(oknoRodzica);
            return ret;
        }   
        private void GetData()
        {
            // Captures the grid position keyed by OkresO, Rok and Mies before reloading. After
            // cntrl.GetData refills ds, the same period is selected again even if row order
            // changed.
            Formy.PozycjaSiatki ps = dgMain._DajPozycjeSiatki(true, true, new string[] { ds.FKOkresySprawozdawcze.OkresOColumn.ColumnName, ds.FKOkresySprawozdawcze.RokColumn.ColumnName, ds.FKOkresySprawozdawcze.MiesColumn.ColumnName });
            cntrl.GetData(ds);
            dgMain._PrzywrocPozycjeSiatki(ps);
            // Refreshes buttons and status labels for the row now selected, without relying on the
            // grid to raise RowColChange; the handler ignores sender and e, so nulls are fine.
            dgMain_RowColChange(null, null);
        }
        /// <summary>
        /// Formats whichever grid raised the event, the main grid or a child grid, which is why
        /// sender is used rather than dgMain. The source is either a DataTable or an ITypedList
        /// whose list name is looked up as a table in ds; a source of neither kind leaves the grid
        /// as is.
        /// </summary>
        private void dgMain_SetupColumns(object sender, EventArgs e)
        {
            try
            {
                Formy.C1FlexDataTree c1f = sender as Formy.C1FlexDataTree;
                System.Data.DataTable dt = null;
                dt = c1f.DataSource as System.Data.DataTable;
                if (dt == null)
                {
                    ITypedList itl = c1f.DataSource as ITypedList;
                    if (itl == null) return;
                    String tn = itl.GetListName(null);
                    dt = ds.Tables[tn];
                }
                // A table without the "Tabela" property makes ToString throw here, and the outer
                // catch leaves that grid unformatted. Any missing column name below likewise stops
                // formatting at that point.
                if (dt.ExtendedProperties["Tabela"].ToString().ToUpper() == "TABELA")
                {
                    // FKOkresySprawozdawcze
                    c1f.Cols["OkresO"].Visible = false;
                    // The Move targets 1 to 7 give the visible order Rok, Miesiąc, Status, Otwarty
                    // ponownie, Czasowa blokada, Ilość dowodów, Ilość dekretów. Each Move shifts
                    // the columns after it, so the calls depend on this sequence.
                    c1f.Cols["Rok"].Caption = "Rok";
                    c1f.Cols["Rok"].Width = 70;
                    c1f.Cols["Rok"].Move(1);

                    // Raw codes stay hidden while their descriptive counterparts are shown. The
                    // hidden Mies and Status are still read through the typed row in
                    // dgMain_RowColChange.
                    c1f.Cols["Mies"].Visible = false;
                    c1f.Cols["MiesiacOpis"].Caption = "Miesiąc";
                    c1f.Cols["MiesiacOpis"].Width = 158;
                    c1f.Cols["MiesiacOpis"].Move(2);

                    c1f.Cols["Status"].Visible = false;
                    c1f.Cols["StatusOpis"].Caption = "Status";
                    c1f.Cols["StatusOpis"].Width = 110;
                    c1f.Cols["StatusOpis"].Move(3);

                    c1f.Cols["SymbolModulu"].Visible = false;

                    // CzyPonowneOtwarcie and Blokada are hidden but still read by
                    // grid_MouseHoverCell to decide whether the date cells get an operator
                    // tooltip.
                    c1f.Cols["CzyPonowneOtwarcie"].Visible = false;
                    c1f.Cols["DataPonowneOtw"].Width = 100;
                    c1f.Cols["DataPonowneOtw"].Caption = "Otwarty ponownie";
                    c1f.Cols["DataPonowneOtw"].Move(4);

                    c1f.Cols["Blokada"].Visible = false;
                    c1f.Cols["DataBlokada"].Width = 100;
                    c1f.Cols["DataBlokada"].Caption = "Czasowa blokada";
                    c1f.Cols["DataBlokada"].Move(5);

                    c1f.Cols["IloscDowodow"].Width = 80;
                    c1f.Cols["IloscDowodow"].Caption = "Ilość dowodów";
                    c1f.Cols["IloscDowodow"].Move(6);
                    c1f.Cols["IloscDekretow"].Width = 80;
                    c1f.Cols["IloscDekretow"].Caption = "Ilość dekretów";
                    c1f.Cols["IloscDekretow"].Move(7);

                    // Operator and date columns are hidden in the grid. For the selected row, the
                    // opening and closing operator and date appear in the status bar instead.
                    c1f.Cols["OperOtw"].Visible = false;
                    c1f.Cols["DataOtw"].Visible = false;
                    c1f.Cols["DataOstOper"].Visible = false;
                    c1f.Cols["OperZamkn"].Visible = false;
                    c1f.Cols["OperPonowneOtw"].Visible = false;
                    c1f.Cols["DataZamkn"].Visible = false;
                    c1f.Cols["OperBlokada"].Visible = false;

                    c1f.Cols["Oper"].Visible = false;
                    c1f.Cols["DataCzas"].Visible = false;

                    c1f.Styles["Normal"].BackColor = Color.FromArgb(255,248,215);
                    c1f.ShowCellLabels = true;
                    // Tooltips on hover are only wired for the period table; log grids get none.
                    c1f.MouseHoverCell += new EventHandler(grid_MouseHoverCell);
                }
                else
                {
                    // FKOkresySprawozdawcze_LOG
                    c1f.Cols["OkresO"].Visible = false;
                    // Log grids show only DataCzas plus two computed columns. Every bound key and
                    // state column is hidden here but still read from the cells by
                    // gridChild_OwnerDrawCell.
                    c1f.Cols["Rok"].Visible = false;
                    c1f.Cols["Mies"].Visible = false;
                    c1f.Cols["Status"].Visible = false;
                    c1f.Cols["SymbolModulu"].Visible = false;
                    c1f.Cols["CzyPonowneOtwarcie"].Visible = false;
                    c1f.Cols["DataPonowneOtw"].Visible = false;
                    c1f.Cols["Blokada"].Visible = false;
                    c1f.Cols["DataBlokada"].Visible = false;
                    c1f.Cols["OperOtw"].Visible = false;
                    c1f.Cols["DataOtw"].Visible = false;
                    c1f.Cols["DataOstOper"].Visible = false;
                    c1f.Cols["OperZamkn"].Visible = false;
                    c1f.Cols["OperPonowneOtw"].Visible = false;
                    c1f.Cols["DataZamkn"].Visible = false;
                    c1f.Cols["OperBlokada"].Visible = false;

                    c1f.Cols["Oper"].Visible = false;
                    c1f.Cols["Akcja"].Visible = false;

                    c1f.Cols["DataCzas"].Visible = true;
                    c1f.Cols["DataCzas"].Move(1);
                    c1f.Cols["DataCzas"].Caption = "Data wykonania";
                    c1f.Cols["DataCzas"].Width = 122;

                    // TekstAkcja and OperNazwa have no data behind them. Their text is supplied at
                    // draw time by gridChild_OwnerDrawCell, which is why owner draw is switched on
                    // and that handler is attached here.
                    Column colTekstAkcja = c1f.Cols.Add();
                    colTekstAkcja.Name = "TekstAkcja";
                    colTekstAkcja.Caption = "Opis akcji";
                    colTekstAkcja.Width = 270;
                    colTekstAkcja.Move(2);

                    Column colOperNazwa = c1f.Cols.Add();
                    colOperNazwa.Name = "OperNazwa";
                    colOperNazwa.Caption = "Operator";
                    colOperNazwa.Width = 270;
                    colOperNazwa.Move(3);

                    c1f.DrawMode = DrawModeEnum.OwnerDraw;
                    c1f.OwnerDrawCell += new OwnerDrawCellEventHandler(gridChild_OwnerDrawCell);
                    c1f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
                    c1f.Styles["Normal"].BackColor = Color.FromArgb(255, 252, 231);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills the two computed log columns while a cell is drawn. It finds the log entry for the
        /// grid row by matching OkresO, Rok, Mies, Oper and DataCzas against
        /// FKOkresySprawozdawcze_LOG_Full. If several rows match, the last one wins. If none
        /// matches, row stays null: "Opis akcji" then shows "Błąd logu", and "Operator" throws into
        /// the outer catch and keeps its default text.
        /// </summary>
        private void gridChild_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                Formy.C1FlexDataTree c1f = sender as Formy.C1FlexDataTree;
                // Header rows carry captions, not log data, so they are drawn unchanged.
                if (e.Row < c1f.Rows.Fixed) return;
                DSOkresySprawozdawcze.FKOkresySprawozdawcze_LOG_FullRow row = null;
                DSOkresySprawozdawcze.FKOkresySprawozdawcze_LOG_FullRow rowPoprzedni = null;
                // The key is parsed from cell text; empty or non-numeric text throws, and the
                // outer catch leaves the cell text as drawn.
                short okresO = Int16.Parse(c1f[e.Row, "OkresO"].ToString());
                short rok = Int16.Parse(c1f[e.Row, "Rok"].ToString());
                short mies = Int16.Parse(c1f[e.Row, "Mies"].ToString());
                string oper = c1f[e.Row, "Oper"].ToString();
                DateTime dataCzas = (DateTime)c1f[e.Row, "DataCzas"];
                row = null;
                for (int i = 0; i < ds.FKOkresySprawozdawcze_LOG_Full.Rows.Count; i++)
                {
                    if (ds.FKOkresySprawozdawcze_LOG_Full[i].OkresO == okresO && ds.FKOkresySprawozdawcze_LOG_Full[i].Rok == rok && ds.FKOkresySprawozdawcze_LOG_Full[i].Mies == mies && ds.FKOkresySprawozdawcze_LOG_Full[i].Oper == oper && ds.FKOkresySprawozdawcze_LOG_Full[i].DataCzas == dataCzas)
                    {
                        row = ds.FKOkresySprawozdawcze_LOG_Full[i];
                    }
                }
                // Dispatch uses the captions set in dgMain_SetupColumns, so renaming "Opis akcji"
                // or "Operator" there must be matched here.
                string nazwaKolumny = c1f.Cols[e.Col].Caption;
                switch (nazwaKolumny)
                {
                    case "Opis akcji":
                        // bds is cleared of any filter so the view covers the whole log before it
                        // is sorted.
                        bds.Filter = "";
                        // Sorting the full log by period and time places each entry right after
                        // the previous action on the same period. The index is the position of
                        // the row in this sorted view.
                        bds.Sort = "OkresO asc, Rok asc, Mies asc, DataCzas asc";
                        // Stays -1 when row is null or absent from the view; bds[index - 1] then
                        // throws and the text becomes "Błąd logu".
                        int index = -1;
                        for (int j = 0; j < bds.Count; j++)
                        {
                            if (((DataRowView)bds[j]).Row == row)
                            {
                                index = j;
                                break;
                            }
                        }
                        try
                        {
                            // The description comes from comparing this entry with the one just
                            // before it in the sorted view. Example: previous Status "O" and this
                            // one "ZW" gives "Zamknięcie okresu - etap wstępny". Equal statuses
                            // are read as a block change: Blokada true gives "Ustawienie czasowej
                            // blokady". The first entry in the view has no predecessor, so bds[-1]
                            // throws and the text becomes "Błąd logu".
                            rowPoprzedni = (DSOkresySprawozdawcze.FKOkresySprawozdawcze_LOG_FullRow)((DataRowView)bds[index - 1]).Row;
                            if (row.Status != rowPoprzedni.Status)
                            {
                                // When the status changed, a reopening flag takes precedence over
                                // the per-status text.
                                if (row.CzyPonowneOtwarcie)
                                {
                                    e.Text = "Ponowne otwarcie okresu";
                                }
                                else
                                {
                                    switch (row.Status)
                                    {
                                        case "N":
                                            e.Text = "Ustalenie okresu - Nieaktywny";
                                            break;
                                        case "O":
                                            e.Text = "Otwarcie okresu";
                                            break;
                                        case "ZW":
                                            e.Text = "Zamknięcie okresu - etap wstępny";
                                            break;
                                        case "ZK":
                                            e.Text = "Zamknięcie okresu - etap końcowy";
                                            break;
                                        default:
                                            // A status code outside N, O, ZW and ZK gets this
                                            // marker, which is distinct from the "Błąd logu" shown
                                            // when no predecessor can be read.
                                            e.Text = "Błąd logu 2";
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                if (row.Blokada)
                                {
                                    e.Text = "Ustawienie czasowej blokady";
                                }
                                else
                                {
                                    e.Text = "Zniesienie czasowej blokady";
                                }
                            }
                        }
                        catch
                        {
                            e.Text = "Błąd logu";
                        }
                        break;
                    case "Operator":
                        // Shows the operator's description rather than the raw id stored in Oper.
                        e.Text = upr.DajOpisUzytkownika(row.Oper);
                        break;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Sets the balloon tooltip for the hovered cell of a period grid. Over DataPonowneOtw it
        /// shows the reopening operator when CzyPonowneOtwarcie is true; over DataBlokada it shows
        /// the blocking operator when Blokada is true; otherwise it clears the text. One ToolTip
        /// serves the whole grid, so a cleared text is how a stale name is removed.
        /// </summary>
        private void grid_MouseHoverCell(object sender, EventArgs e)
        {
            try
            {
                Formy.C1FlexDataTree c1f = sender as Formy.C1FlexDataTree;
                System.Data.DataTable dt = null;
                dt = c1f.DataSource as System.Data.DataTable;
                if (dt == null)
                {
                    ITypedList itl = c1f.DataSource as ITypedList;
                    if (itl == null) return;
                    String tn = itl.GetListName(null);
                    dt = ds.Tables[tn];
                }
                if (dt.ExtendedProperties["Tabela"].ToString().ToUpper() == "TABELA")
                {
                    // MouseRow is outside this range over headers or empty space; the tooltip is
                    // cleared there.
                    if (c1f.MouseRow >= c1f.Rows.Fixed && c1f.MouseRow < c1f.Rows.Count)
                    {
                        if (c1f.Cols[c1f.MouseCol].Name == "DataPonowneOtw")
                        {
                            // The flag is compared as text, so this matches only when the cell's
                            // bool renders as bool.TrueString.
                            if (c1f[c1f.MouseRow, "CzyPonowneOtwarcie"].ToString() == bool.TrueString)
                                toolTip1.SetToolTip(c1f, upr.DajOpisUzytkownika(c1f[c1f.MouseRow, "OperPonowneOtw"].ToString()));
                            else
                                toolTip1.SetToolTip(c1f, "");
                        }
                        else if (c1f.Cols[c1f.MouseCol].Name == "DataBlokada")
                        {
                            if (c1f[c1f.MouseRow, "Blokada"].ToString() == bool.TrueString)
                                toolTip1.SetToolTip(c1f, upr.DajOpisUzytkownika(c1f[c1f.MouseRow, "OperBlokada"].ToString()));
                            else
                                toolTip1.SetToolTip(c1f, "");
                        }
                    }
                    else
                    {
                        toolTip1.SetToolTip((sender as Formy.C1FlexDataTree), "");
                    }
                }
                else
                {
                    toolTip1.SetToolTip((sender as Formy.C1FlexDataTree), "");
                }
            }
            catch
            {
                // Clearing is guarded as well, so no exception from a hover ever leaves the event.
                try
                {
                    toolTip1.SetToolTip((sender as Formy.C1FlexDataTree), "");
                }
                catch { }
            }
        }
        /// <summary>
        /// Works in three stages: decide przyciski from the kind of selected row and xom.status,
        /// set each button from the row's Status, then fill the status bar. Only a period row
        /// qualifies; a log row or no selection disables everything, OK included. With module
        /// status "O" any period may be acted on; with "Z" only the Mies 91 row may. For example,
        /// with "Z" and Mies 12 selected, all buttons are disabled.
        /// </summary>
        private void dgMain_RowColChange(object sender, EventArgs e)
        {
            if (dgMain._SelectedRow() is DSOkresySprawozdawcze.FKOkresySprawozdawczeRow)
            {
                if (xom.status == "O")
                {
                    przyciski = true;
                }
                else if (xom.status == "Z")
                {
                    if ((dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow).Mies == 91)
                    {
                        przyciski = true;
                    }
                    else
                    {
                        btnOtwarcie.Enabled = false;
                        btnZamkniecie.Enabled = false;
                        btnSpecjalne.Enabled = false;
                        btnRaporty.Enabled = false;

                        przyciski = false;
                    }
                }
                else
                {
                    btnOtwarcie.Enabled = false;
                    btnZamkniecie.Enabled = false;
                    btnSpecjalne.Enabled = false;
                    btnRaporty.Enabled = false;
                    
                    przyciski = false;
                }
            }
            else
            {
                btnOtwarcie.Enabled = false;
                btnZamkniecie.Enabled = false;
                btnSpecjalne.Enabled = false;
                btnRaporty.Enabled = false;

                przyciski = false;
            }
            if (przyciski)
            {
                btnOK.Enabled = true;
                try
                {
                    DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
                    // Menu indexes follow the order of the Commands arrays in the designer: for
                    // Zamknięcie, 0 = wstępne and 1 = końcowe; for Specjalne, 0 = ponowne
                    // otwarcie, 1 = nieaktywny and 2 = blokada. The CommandClick handlers switch
                    // on the same numbers, so reordering the arrays means changing all three
                    // places.
                    switch (row.Status)
                    {
                        case "N":
                            btnOtwarcie.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "OTWARCIE");
                            btnZamkniecie.Enabled = false;
                            btnSpecjalne.Enabled = false;
                            break;
                        case "O":
                            btnOtwarcie.Enabled = false;
                            btnZamkniecie.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "ZAMKNIECIE");
                            btnZamkniecie.SetMenuItemEnabled(0, true);
                            btnZamkniecie.SetMenuItemEnabled(1, true);
                            btnSpecjalne.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "SPECJALNE");
                            btnSpecjalne.SetMenuItemEnabled(2, true);
                            // Status "O" with IloscDowodow 0 enables the nieaktywny item; once the
                            // period holds any document, it stays off.
                            if (row.IloscDowodow == 0)
                            {
                                btnSpecjalne.SetMenuItemEnabled(1, true);
                            }
                            else
                            {
                                btnSpecjalne.SetMenuItemEnabled(1, false);
                            }
                            btnSpecjalne.SetMenuItemEnabled(0, false);
                            break;
                        case "ZW":
                            btnOtwarcie.Enabled = false;
                            btnZamkniecie.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "ZAMKNIECIE");
                            btnZamkniecie.SetMenuItemEnabled(0, false);
                            btnZamkniecie.SetMenuItemEnabled(1, true);
                            btnSpecjalne.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "SPECJALNE");
                            btnSpecjalne.SetMenuItemEnabled(0, true);
                            btnSpecjalne.SetMenuItemEnabled(1, false);
                            btnSpecjalne.SetMenuItemEnabled(2, true);
                            break;
                        case "ZK":
                            btnOtwarcie.Enabled = false;
                            btnZamkniecie.Enabled = false;
                            btnSpecjalne.Enabled = upr.CzyUprawniony("FK", "SLOW", "OKRESY", "SPECJALNE");
                            // Reopening a finally closed period needs the extra
                            // OTWARCIEPOZAMKNIECIU right on top of the SPECJALNE right that
                            // enables the button.
                            btnSpecjalne.SetMenuItemEnabled(0, upr.CzyUprawniony("FK", "SLOW", "OKRESY", "OTWARCIEPOZAMKNIECIU"));
                            btnSpecjalne.SetMenuItemEnabled(1, false);
                            btnSpecjalne.SetMenuItemEnabled(2, false);
                            break;
                        default:
                            btnOtwarcie.Enabled = false;
                            btnZamkniecie.Enabled = false;
                            btnSpecjalne.Enabled = false;
                            break;
                    }
                }
                catch { }
            }
            else
            {
                btnOK.Enabled = false;
            }

            try
            {
                // With no period row selected, row is null and row.Mies throws, so the outer catch
                // blanks every status label. A Mies value outside the listed cases leaves the name
                // empty and the label shows "()".
                DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
                string okres = "";
                switch (row.Mies)
                {
                    case 1:
                        okres = "Styczeń";
                        break;
                    case 2:
                        okres = "Luty";
                        break;
                    case 3:
                        okres = "Marzec";
                        break;
                    case 4:
                        okres = "Kwiecień";
                        break;
                    case 5:
                        okres = "Maj";
                        break;
                    case 6:
                        okres = "Czerwiec";
                        break;
                    case 7:
                        okres = "Lipiec";
                        break;
                    case 8:
                        okres = "Sierpień";
                        break;
                    case 9:
                        okres = "Wrzesień";
                        break;
                    case 10:
                        okres = "Październik";
                        break;
                    case 11:
                        okres = "Listopad";
                        break;
                    case 12:
                        okres = "Grudzień";
                        break;
                    case 0:
                        okres = "Bilans otwarcia";
                        break;
                    case 90:
                        okres = "Bilans zamknięcia";
                        break;
                    case 91:
                        okres = "Korekty do bilansu zamkniecia";
                        break;
                }
                lblOkresRok.Text = row.Rok.ToString();
                lblMies.Text = row.Mies.ToString();
                lblNazwaMies.Text = "(" + okres + ")";
                lblOperOtwDataCzasOtw.Text = "(" + upr.DajOpisUzytkownika(row.OperOtw) + " " + row.DataOtw.ToString() + ")";
                // This sits in its own try because, for a period not yet closed, reading the
                // closing fields can throw. The other labels are still updated, while the closing
                // label keeps its previous text.
                try
                {
                    lblOperZamknDataCzasZamkn.Text = "(" + upr.DajOpisUzytkownika(row.OperZamkn) + " " + row.DataZamkn.ToString() + ")";
                }
                catch { }
            }
            catch
            {
                lblOkresRok.Text = "";
                lblMies.Text = "";
                lblNazwaMies.Text = "";
                lblOperOtwDataCzasOtw.Text = "";
                lblOperZamknDataCzasZamkn.Text = "";
            }
        }
        private void bdsMain_CurrentChanged(object sender, EventArgs e)
        {
        }
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The refresh toolbar button reloads everything while keeping the selected period, as
            // GetData restores the position.
            GetData();
        }
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            dgMain.CollapseAll();
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Wired to the "Rozwiń wszystko" toolbar button; the argument is handed to the grid
            // unchanged.
            dgMain.ExpandAll(1);
        }
        /// <summary>
        /// Opens the selected period. First the controller check and the ZK refusal run, then a
        /// warning if the previous Mies is still "N", then a confirmation. After that it builds the
        /// updated object and calls cntrl.OtworzOkres. Example: opening 2006/3 looks up 2006/2, and
        /// if that period's status is "N" the user must agree to open out of order.
        /// </summary>
        private void btnOtwarcie_Click(object sender, EventArgs e)
        {
            if (!cntrl.SprawdzMozliwoscOtwarcia()) return;
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres2 = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies - 1);

            if (row.Status=="ZK")
            {
                OknaDialogowe.AsteriskSzablon("Miesiąc zamknięty końcowo - nie można otworzyć", "Miesiąc zamknięty");
                return;
            }

            try
            {
                // If the previous period cannot be found and okres2 is null, reading status throws
                // inside this try and the warning is skipped.
                if (okres2.status == "N")
                {
                    DialogResult Result = OknaDialogowe.QuestionSzablon("Występuje wcześniejszy nieaktywny okres - otwarcie okresu nie w kolejności?", "Uwaga!", this);
                    if (DialogResult.No == Result) return;
                }
            }
            catch { }

            // Only months 1 to 12 get a name in this switch.
            string okres = "";
            switch (row.Mies)
            {
                case 1:
                    okres = "Styczeń";
                    break;
                case 2:
                    okres = "Luty";
                    break;
                case 3:
                    okres = "Marzec";
                    break;
                case 4:
                    okres = "Kwiecień";
                    break;
                case 5:
                    okres = "Maj";
                    break;
                case 6:
                    okres = "Czerwiec";
                    break;
                case 7:
                    okres = "Lipiec";
                    break;
                case 8:
                    okres = "Sierpień";
                    break;
                case 9:
                    okres = "Wrzesień";
                    break;
                case 10:
                    okres = "Październik";
                    break;
                case 11:
                    okres = "Listopad";
                    break;
                case 12:
                    okres = "Grudzień";
                    break;
            }
            // Button2 (Cancel) is the default, so pressing Enter does not confirm the opening.
            DialogResult Result2 = MessageBox.Show(this, "Otwarcie okresu sprawozdawczego: " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + okres + ")", "Uwaga!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (DialogResult.OK == Result2)
            {
                // okres2 is reloaded for the selected period itself; until now it held the
                // previous month used for the warning.
                okres2 = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
                okres2.status = "O";
                okres2.operOtw = upr.Login;
                okres2.dataCzas = DateTime.Now;
                okres2.dataOtw = DateTime.Now;
                okres2.oper = upr.Login;
                try
                {
                    cntrl.OtworzOkres(okres2);
                    GetData();
                    // Reselects the opened period by its key after the reload, so the grid returns
                    // to it even when the row has moved.
                    dgMain._UstawNaWierszu(0, new string[] { "OkresO", okres2.okresO.ToString(), "Rok", okres2.rok.ToString(), "Mies", okres2.mies.ToString() });
                }
                catch (Exception ee)
                {
                    // On failure the data is not reloaded, so the grid keeps showing the state
                    // from before the attempt.
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ee);
                }
            }
        }
        /// <summary>
        /// args.Akcja is the index of the chosen menu item. The period key is captured before any
        /// dialog runs, so the same row can be reselected after GetData. The reload also runs after
        /// a cancelled dialog; only the early return in case 0 skips it.
        /// </summary>
        private void btnZamkniecie_CommandClick(object sender, Formy.DropDownClickEventArgs args)
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            switch (args.Akcja)
            {
                case 0:
                    // This repeats the status rule from dgMain_RowColChange at the moment of the
                    // action. Case 1 has no such check here and relies on
                    // KontrolaZamkniecieKoncowe.
                    if (row.Status != "O")
                    {
                        OknaDialogowe.ErrorSzablon("Zamknięcie wstępne możliwe jest tylko dla okresów otwartych");
                        return;
                    }
                    ZamkniecieWstepne();
                    break;
                case 1:
                    ZamkniecieKoncowe();
                    break;
            }
            GetData();
            dgMain._UstawNaWierszu(0, new string[] { "OkresO", okres.okresO.ToString(), "Rok", okres.rok.ToString(), "Mies", okres.mies.ToString() });
        }
        /// <summary>
        /// Reads the selection again and asks the controller whether a preliminary close is
        /// allowed. It then opens a confirmation dialog that receives cntrl.ZamknijWstepnie as the
        /// action to perform. This form does not look at the dialog's result;
        /// btnZamkniecie_CommandClick reloads either way.
        /// </summary>
        private void ZamkniecieWstepne()
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            if (!cntrl.KontrolaZamkniecieWstepne(okres)) 
            {
                OknaDialogowe.ErrorSzablon("Zamknięcie wstępne okresu niemożliwe");
                return;
            }
            string okres2 = "";
            switch (row.Mies)
            {
                case 1:
                    okres2 = "Styczeń";
                    break;
                case 2:
                    okres2 = "Luty";
                    break;
                case 3:
                    okres2 = "Marzec";
                    break;
                case 4:
                    okres2 = "Kwiecień";
                    break;
                case 5:
                    okres2 = "Maj";
                    break;
                case 6:
                    okres2 = "Czerwiec";
                    break;
                case 7:
                    okres2 = "Lipiec";
                    break;
                case 8:
                    okres2 = "Sierpień";
                    break;
                case 9:
                    okres2 = "Wrzesień";
                    break;
                case 10:
                    okres2 = "Październik";
                    break;
                case 11:
                    okres2 = "Listopad";
                    break;
                case 12:
                    okres2 = "Grudzień";
                    break;
                case 0:
                    okres2 = "Bilans otwarcia";
                    break;
                case 90:
                    okres2 = "Bilans zamknięcia";
                    break;
                case 91:
                    okres2 = "Korekty do bilansu zamkniecia";
                    break;
            }
            string pytanie = "";
            pytanie = "Zamknięcie wstępne okresu sprawozdawczego: " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + okres2 + ")";
            pytanie += "\n\n\n";
            pytanie += "Po wykonaniu zamknięcia wstępnego okresu wprowadzać i modyfikować dokumenty mogą operatorzy posiadający specjalne uprawnienia do pracy w okresie wstępnie zamknietym.";
            // The same dialog class serves preliminary close, final close, deactivation and
            // blocking; only the delegate, title and question change. The using block disposes it
            // after the modal call returns.
            using (FrmOkresySprawozdawczeZamkniecieWstepneOkresu f = new FrmOkresySprawozdawczeZamkniecieWstepneOkresu(cntrl.ZamknijWstepnie, "Zamknięcie wstępne okresu", pytanie, okres, this.okres))
            {
                f.ShowDialog(this);
            }
        }
        private void ZamkniecieKoncowe()
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            try
            {
                // A false result returns without a message of its own here. Only an exception from
                // the check is shown to the user.
                if (!cntrl.KontrolaZamkniecieKoncowe(okres)) return;
            }
            catch (Exception e)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił bład podczas kontroli możliwości zamknięcia okresu.", "Zamykanie okresu", e);
                return;
            }
            string okres2 = "";
            switch (row.Mies)
            {
                case 1:
                    okres2 = "Styczeń";
                    break;
                case 2:
                    okres2 = "Luty";
                    break;
                case 3:
                    okres2 = "Marzec";
                    break;
                case 4:
                    okres2 = "Kwiecień";
                    break;
                case 5:
                    okres2 = "Maj";
                    break;
                case 6:
                    okres2 = "Czerwiec";
                    break;
                case 7:
                    okres2 = "Lipiec";
                    break;
                case 8:
                    okres2 = "Sierpień";
                    break;
                case 9:
                    okres2 = "Wrzesień";
                    break;
                case 10:
                    okres2 = "Październik";
                    break;
                case 11:
                    okres2 = "Listopad";
                    break;
                case 12:
                    okres2 = "Grudzień";
                    break;
                case 0:
                    okres2 = "Bilans otwarcia";
                    break;
                case 90:
                    okres2 = "Bilans zamknięcia";
                    break;
                case 91:
                    okres2 = "Korekty do bilansu zamkniecia";
                    break;
            }
            string pytanie = "";
            pytanie = "Zamknięcie końcowe okresu sprawozdawczego: " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + okres2 + ")";
            // The final close passes cntrl.ZamknijKoncowo, and its question carries no extra
            // explanation text.
            using (FrmOkresySprawozdawczeZamkniecieWstepneOkresu f = new FrmOkresySprawozdawczeZamkniecieWstepneOkresu(cntrl.ZamknijKoncowo, "Zamknięcie końcowe okresu", pytanie, okres, this.okres))
            {
                f.ShowDialog(this);
            }
        }
        private void btnSpecjalne_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Dispatches the Specjalne menu by item index. Reopening first runs the same controller
        /// check as normal opening, and a failed check returns before the reload. The other two
        /// items rely on the enabling rules in dgMain_RowColChange.
        /// </summary>
        private void btnSpecjalne_CommandClick(object sender, Formy.DropDownClickEventArgs args)
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            switch (args.Akcja)
            {
                case 0:
                    if (!cntrl.SprawdzMozliwoscOtwarcia()) return;    
                    PonowneOtwarcie();
                    break;
                case 1:
                    Nieaktywny();
                    break;
                case 2:
                    Blokada();
                    break;
            }
            GetData();
            dgMain._UstawNaWierszu(0, new string[] { "OkresO", okres.okresO.ToString(), "Rok", okres.rok.ToString(), "Mies", okres.mies.ToString() });
        }
        /// <summary>
        /// Has no status check of its own; menu item 1 is enabled only for status "O" with no
        /// documents. The dialog runs cntrl.Nieaktywny if confirmed.
        /// </summary>
        private void Nieaktywny()
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            string okres2 = "";
            switch (row.Mies)
            {
                case 1:
                    okres2 = "Styczeń";
                    break;
                case 2:
                    okres2 = "Luty";
                    break;
                case 3:
                    okres2 = "Marzec";
                    break;
                case 4:
                    okres2 = "Kwiecień";
                    break;
                case 5:
                    okres2 = "Maj";
                    break;
                case 6:
                    okres2 = "Czerwiec";
                    break;
                case 7:
                    okres2 = "Lipiec";
                    break;
                case 8:
                    okres2 = "Sierpień";
                    break;
                case 9:
                    okres2 = "Wrzesień";
                    break;
                case 10:
                    okres2 = "Październik";
                    break;
                case 11:
                    okres2 = "Listopad";
                    break;
                case 12:
                    okres2 = "Grudzień";
                    break;
                case 0:
                    okres2 = "Bilans otwarcia";
                    break;
                case 90:
                    okres2 = "Bilans zamknięcia";
                    break;
                case 91:
                    okres2 = "Korekty do bilansu zamkniecia";
                    break;
            }
            string pytanie = "";
            pytanie = "Ustawić status nieaktywny dla okresu sprawozdawczego " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + okres2 + ")?";
            using (FrmOkresySprawozdawczeZamkniecieWstepneOkresu f = new FrmOkresySprawozdawczeZamkniecieWstepneOkresu(cntrl.Nieaktywny, "Nadanie statusu nieaktywny", pytanie, okres, this.okres))
            {
                f.ShowDialog(this);
            }
        }
        /// <summary>
        /// Asks to block document entry for the selected period through the shared dialog, which
        /// runs cntrl.Blokada.
        /// </summary>
        private void Blokada()
        {
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            int i = row.Mies;
            string miesiac = NazwaMiesiaca(i);
            string pytanie = "";
            pytanie = "Blokada wprowadzania dokumentów do okresu sprawozdawczego " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + miesiac + ")?";
            using (FrmOkresySprawozdawczeZamkniecieWstepneOkresu f = new FrmOkresySprawozdawczeZamkniecieWstepneOkresu(cntrl.Blokada, "Nadanie statusu nieaktywny", pytanie, okres, this.okres))
            {
                f.ShowDialog(this);
            }
        }
        /// <summary>
        /// Maps months 1 to 12 to their Polish names and the special values 0, 90 and 91 to balance
        /// labels. Any other value, such as 13, returns an empty string.
        /// </summary>
        private string NazwaMiesiaca(int i)
        {
            string miesiac = "";
            switch (i)
            {
                case 1:
                    miesiac = "Styczeń";
                    break;
                case 2:
                    miesiac = "Luty";
                    break;
                case 3:
                    miesiac = "Marzec";
                    break;
                case 4:
                    miesiac = "Kwiecień";
                    break;
                case 5:
                    miesiac = "Maj";
                    break;
                case 6:
                    miesiac = "Czerwiec";
                    break;
                case 7:
                    miesiac = "Lipiec";
                    break;
                case 8:
                    miesiac = "Sierpień";
                    break;
                case 9:
                    miesiac = "Wrzesień";
                    break;
                case 10:
                    miesiac = "Październik";
                    break;
                case 11:
                    miesiac = "Listopad";
                    break;
                case 12:
                    miesiac = "Grudzień";
                    break;
                case 0:
                    miesiac = "Bilans otwarcia";
                    break;
                case 90:
                    miesiac = "Bilans zamknięcia";
                    break;
                case 91:
                    miesiac = "Korekty do bilansu zamkniecia";
                    break;
            }
            return miesiac;
        }
        private void PonowneOtwarcie()
        {
            // Extra questions appear only when "30OtwarcieMca" exists, is active and its text
            // equals bool.FalseString. An active "20KiedyZatw" then picks the wording: "Z" adds
            // the warning that the closing date of documents cannot be restored, and any other
            // value gives the shorter question. A missing or inactive "20KiedyZatw" adds no
            // question.
            FKParGlob parOtwarcieMca = FKParGlob.DajObiekt(this.okres.okresO, "30OtwarcieMca");
            if (parOtwarcieMca != null && parOtwarcieMca.aktywna && parOtwarcieMca.tekstParam == bool.FalseString)
            {
                FKParGlob par20KiedyZatw = FKParGlob.DajObiekt(this.okres.okresO, "20KiedyZatw");
                if (par20KiedyZatw != null && par20KiedyZatw.aktywna && par20KiedyZatw.tekstParam == "Z")
                {
                    // Answering No returns before the reopening dialog opens, although
                    // btnSpecjalne_CommandClick still reloads the grid afterwards.
                    if (OknaDialogowe.QuestionSzablon("Czy na pewno cofnąć zamknięcie/zatwierdzenie dowodów już istniejących, bez możliwości przywrócenia daty zamknięcia dowodów?", "Uwaga", this) == DialogResult.No) return;
                }
                if (par20KiedyZatw != null && par20KiedyZatw.aktywna && par20KiedyZatw.tekstParam != "Z")
                {
                    if (OknaDialogowe.QuestionSzablon("Czy na pewno cofnąć zamknięcie/zatwierdzenie dowodów już istniejących?", "Uwaga", this) == DialogResult.No) return;
                }
            }
            DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
            int i = row.Mies;
            string miesiac = NazwaMiesiaca(i);
            string pytanie = "";
            pytanie = "Ponowne otwarcie okresu sprawozdawczego " + row.Rok.ToString() + "/" + row.Mies.ToString() + " (" + miesiac + ") do statusu";
            // Reopening uses its own dialog class, which also receives the permission object, with
            // cntrl.PonowneOtwarcie as the action.
            using (FrmOkresySprawozdawczePonowneOtwarcie f = new FrmOkresySprawozdawczePonowneOtwarcie(cntrl.PonowneOtwarcie, "Ponowne otwarcie", pytanie, okres, upr, this.okres))
            {
                f.ShowDialog(this);
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Acts only in picker mode, after Szukaj has made the button visible.
            if (!btnOK.Visible) return;

            try
            {
                DSOkresySprawozdawcze.FKOkresySprawozdawczeRow row = dgMain._SelectedRow() as DSOkresySprawozdawcze.FKOkresySprawozdawczeRow;
                // Stores the chosen period and closes the form, which returns control to
                // ShowDialog in Szukaj. If a log row or nothing is selected, row is null, the
                // exception resets ret to null, and the form stays open.
                ret = FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies);
                this.Close();
            }
            catch
            {
                ret = null;
            }
        }
        private void FrmOkresySprawozdawcze_Shown(object sender, EventArgs e)
        {
            // Puts focus in the grid as soon as the form appears, so arrow keys and Enter work
            // without a click.
            dgMain.Select();
        }
    }
}
