/*
 * Shows the lists of document-selection definitions in a two-level grid: each list row from
 * ds.FKWyborDokWyk can be expanded to show its definition rows from ds.FKWyborDokDef. The
 * controller cntrl does all loading and saving. OdswiezDane refills ds through it and rebinds the
 * grid, and the add, change, copy and delete buttons each call cntrl, refresh, and then reselect
 * and expand the affected list. flexTree_RowColChange keeps the status bar and the button states
 * in step with the current row, and blokadaZdarzeniaRowColChange mutes it while the tree is
 * expanded or collapsed. A caller sets PozwolNaObsluge and PozwolNaWybor before showing the form,
 * and after an OK close reads WybranyWyborDok.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK;
using Infra.XInfra;

#endregion // Using directives

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Form wyboru dokumentów wg definicji.
    /// </summary>
    public partial class FrmWybDok : Form
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="cntrl"></param>
        /// <param name="upr"></param>
        /// <param name="daneOperatora"></param>
        /// <param name="okres"></param>
        public FrmWybDok(CntrlZarzadzanieRaportami cntrl, Bezpieczenstwo.Uprawnienia upr, bool daneOperatora, XOkresy okres)
        {
            InitializeComponent();
            // The period is kept for Load, which puts its dates in the title and extends the form
            // with it, and for every dialog the buttons open.
            this.okres = okres;
            //    Parametry:
            if (!upr.CzyUprawniony("FK", "ZARZADZRAPORTAMI", "OBROTYSALDA") ||
                !upr.CzyUprawniony("FK", "ZARZADZRAPORTAMI", "SELEKCJA", "EDYCJA"))
            {
                // The form cannot be built unless the user holds both rights: OBROTYSALDA and
                // SELEKCJA with EDYCJA. Callers must expect BrakUprawnienException from the
                // constructor.
                throw new BrakUprawnienException();
            }
            // Kept for the login used in ZaznaczWybDokWykaz, for DajOpisUzytkownika in the status
            // bar, and to pass on to the add, change and copy dialogs.
            this.upr = upr;
            // Every read and write of lists and definitions goes through this controller; the form
            // itself only binds and displays ds.
            this.cntrl = cntrl;
            // Operator
            this.daneOperatora = daneOperatora;
        }
        // komponent sterujący
        private CntrlZarzadzanieRaportami cntrl;
        /// <summary>
        /// Besides checking rights, this object supplies Login and user descriptions.
        /// </summary>
        private Bezpieczenstwo.Uprawnienia upr;
        //
        private bool daneOperatora;
        /// <summary>
        /// Set to true only by RozwinGrid and ZwinGrid while ExpandAll or CollapseAll runs, so the
        /// many row changes they cause do not reach flexTree_RowColChange; they then call the
        /// handler once themselves.
        /// </summary>
        private bool blokadaZdarzeniaRowColChange;
        //
        private XOkresy okres;

        #region public

        /// <summary>
        /// Czy udostępnia obsługę definicji wyboru (dopisywanie; zmiana; usuwanie).
        /// </summary>
        public bool PozwolNaObsluge
        {
            // Reports only btnDopisz, which stands for all four maintenance buttons because the
            // setter always sets them together.
            get { return btnDopisz.Visible; }
            set
            {
                btnDopisz.Visible = value;
                btnZmien.Visible = value;
                btnUsun.Visible = value;
                btnKopia.Visible = value;
                //
                if (!value)
                {
                    // Sets the single row of the button panel to a percentage height of 0 when
                    // maintenance is off, and back to 50, the designer value, when it is on.
                    tblPrzyciski.RowStyles[0].Height = 0;
                }
                else
                {
                    tblPrzyciski.RowStyles[0].Height = 50;
                }
            }
        }

        /// <summary>
        /// Czy udostępnia możliwość wyboru definicji.
        /// </summary>
        public bool PozwolNaWybor
        {
            get
            {
                // Off by default, because the designer creates btnOK as not visible, so the form
                // only browses until a caller enables choosing.
                return btnOK.Visible;
            }
            set
            {
                btnOK.Visible = value;
            }
        }

        /// <summary>
        /// Wybrany wykaz definicji wyboru dokumentów.
        /// </summary>
        public FKWyborDokWyk WybranyWyborDok 
        {
            get
            {
                // Null when the current row is not a list row, for example a header row or a
                // definition row in a child grid.
                FKWyborDokWyk dokWyk = null;
                DSWybDok.FKWyborDokWykRow row = WybranyWykaz;
                if (row != null)
                {
                    // Builds the result by asking the controller for the list by its symbol, so
                    // the returned object comes from cntrl and not from the grid row's fields.
                    dokWyk = cntrl.DajWybDokWykaz(row.WyborDokSymbDef, daneOperatora);
                }
                //
                return dokWyk;
            }
            set
            {
                if (value != null)
                {
                    // Only moves the grid to the matching row, and a null value is ignored. It
                    // only has an effect once data is loaded, that is after Load has run
                    // OdswiezDane.
                    ZaznaczWybDokWykaz(value.wyborDokSymbDef);
                }
            }
        }
        #endregion // public

        #region Metody prywatne

        /// <summary>
        /// Odświezenie danych o wyborze dokumentów.
        /// </summary>
        private void OdswiezDane()
        {
           
            //    Wybrany wiersz w gridzie - pierwotny.
            Infra.Formy.PozycjaSiatki posPocz = flexTree._DajPozycjeSiatki(ds.FKWyborDokWyk.OkresOColumn.ColumnName, 
                ds.FKWyborDokWyk.OperatorColumn.ColumnName, ds.FKWyborDokWyk.WyborDokSymbDefColumn.ColumnName);
            //
            bool redraw = flexTree.Redraw;
            // Unbinding before the refill keeps the grid from reacting to each change in ds, and
            // Redraw false stops painting in the meantime. The finally block restores the earlier
            // Redraw value even if the controller throws, but then the grid stays unbound.
            flexTree.DataSource = null;
            flexTree.Redraw = false;
            try
            {
                // Fills both tables of ds for either the user's own lists or the shared ones, as
                // chosen by daneOperatora.
                cntrl.DajWyborDokWykazIDef(ds, daneOperatora);
                //
                flexTree.DataSource = bds;
                // Reselects the row captured before the refill by its period, operator and symbol,
                // so refreshing keeps the user on the same list if it still exists.
                flexTree._PrzywrocPozycjeSiatki(posPocz);
            }
            finally
            {
                flexTree.Redraw = redraw;
            }
        }

        /// <summary>
        /// Dajemy bitmapę z zasobów
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private System.Drawing.Bitmap DajObrazekZZasobow(string strName)
        {
            // Reads a bitmap from a resource embedded in this assembly, looked up by its full
            // manifest name.
            return new System.Drawing.Bitmap(
                        System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strName) );
        }

        /// <summary>
        /// Rozwinięcie gridu
        /// </summary>
        private void RozwinGrid()
        {
            // Muted first so that expanding every row does not run the status and button update
            // for each row it passes.
            blokadaZdarzeniaRowColChange = true;
            //    Wybrany wiersz w gridzie - pierwotny.
            Infra.Formy.PozycjaSiatki posPocz = flexTree._DajPozycjeSiatki(ds.FKWyborDokWyk.OkresOColumn.ColumnName,
                ds.FKWyborDokWyk.OperatorColumn.ColumnName, ds.FKWyborDokWyk.WyborDokSymbDefColumn.ColumnName);
            //
            flexTree.ExpandAll(1);
            // Cleared before the position is restored. Depending on the row it lands on, the
            // status bar and buttons are then refreshed by one of the explicit calls below.
            blokadaZdarzeniaRowColChange = false;
            flexTree._PrzywrocPozycjeSiatki(posPocz);
            //
            if (WybranaDefinicja != null)
            {
                // For a selected definition, the handler is given the child grid of the current
                // master row, because only that grid's DataSource holds the definition row. For a
                // list row, it is given the master grid. When neither is selected, the status bar
                // keeps its previous text.
                flexTree_RowColChange(flexTree.ChildGrid(flexTree.Row), EventArgs.Empty);
            }
            else
            {
                if (WybranyWykaz != null)
                {
                    flexTree_RowColChange(flexTree, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Zwinięcie gridu.
        /// </summary>
        private void ZwinGrid()
        {
            // Same order as in RozwinGrid: mute the handler, save the position, collapse, unmute,
            // restore, then update once.
            blokadaZdarzeniaRowColChange = true;
            //    Wybrany wiersz w gridzie - pierwotny.
            Infra.Formy.PozycjaSiatki posPocz = flexTree._DajPozycjeSiatki(ds.FKWyborDokWyk.OkresOColumn.ColumnName,
                ds.FKWyborDokWyk.OperatorColumn.ColumnName, ds.FKWyborDokWyk.WyborDokSymbDefColumn.ColumnName);
            //
            flexTree.CollapseAll();
            blokadaZdarzeniaRowColChange = false;
            flexTree._PrzywrocPozycjeSiatki(posPocz);
            //
            if (WybranaDefinicja != null)
            {
                flexTree_RowColChange(flexTree.ChildGrid(flexTree.Row), EventArgs.Empty);
            }
            else
            {
                if (WybranyWykaz != null)
                {
                    flexTree_RowColChange(flexTree, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Wybrany wpis wykazu definicji wyboru dokumentów.
        /// </summary>
        private DSWybDok.FKWyborDokWykRow WybranyWykaz
        {
            get 
            {
                // Stays null for fixed header rows (index below Rows.Fixed) and for rows marked
                // IsNode, so only true data rows of the master grid count.
                DSWybDok.FKWyborDokWykRow row = null;
                //
                if (flexTree.Row >= flexTree.Rows.Fixed && !flexTree.Rows[flexTree.Row].IsNode)
                {
                    // A master grid row's DataSource is a DataRowView over ds.FKWyborDokWyk, and
                    // its Row is the typed list row.
                    row = (DSWybDok.FKWyborDokWykRow)((System.Data.DataRowView)flexTree.Rows[flexTree.Row].DataSource).Row;
                }
                return row;
            }
        }

        /// <summary>
        /// Wybrany wpis definicji wyboru dokumentów.
        /// </summary>
        private DSWybDok.FKWyborDokDefRow WybranaDefinicja
        {
            get 
            {
                // Returns null whenever the selected row is not a definition row, so callers use
                // it to tell a definition row from a list row.
                return flexTree._SelectedRow() as DSWybDok.FKWyborDokDefRow;
            }
        }

        /// <summary>
        /// Wyłącza (w zasadzie ustawia na początkowy stan) 
        /// przyciski dla wyboru dokumentów.
        ///   (poza button "Dopisz")
        /// </summary>
        private void WylaczPrzyciski()
        {
            // The starting state: only Dopisz is enabled. Load applies it, and so does the
            // row-change handler when the current row is outside the data rows.
            btnOK.Enabled = false;
            btnKopia.Enabled = false;
            btnDopisz.Enabled = true;
            btnZmien.Enabled = false;
            btnUsun.Enabled = false;
        }

        /// <summary>
        /// Włącza przyciski odpowiednie dla wykazu definicja wyboru dokumentów.
        /// </summary>
        private void WlaczPrzyciskiWykaz()
        {
            // Resets first, so Zmien and Usun stay disabled unless the checks below allow them.
            WylaczPrzyciski();
            //
            btnOK.Enabled = true;
            btnKopia.Enabled = true;
            btnDopisz.Enabled = true;
            DSWybDok.FKWyborDokWykRow row = WybranyWykaz;
            // Installation entries (CzyWpisInstalacyjny) can be chosen and copied but not changed
            // or deleted. For example, a list with CzyWpisInstalacyjny true leaves only OK, Kopia
            // and Dopisz enabled.
            if (row != null && !row.CzyWpisInstalacyjny)
            {
                btnZmien.Enabled = true;
                btnUsun.Enabled = true;
            }
        }

        /// <summary>
        /// Zaznaczenie wybranych dokumentów.
        /// </summary>
        /// <param name="symbDef">Symbol definicji.</param>
        private void ZaznaczWybDokWykaz(string symbDef)
        {
            // The operator key is the user's login when daneOperatora is set, and String.Empty
            // otherwise. A row matches only when its Operator column text equals this key exactly.
            string oper = daneOperatora ? upr.Login : String.Empty;
            //
            int idxWyborDokSymbDef = flexTree.Cols[ds.FKWyborDokWyk.WyborDokSymbDefColumn.ColumnName].Index;
            int idxOperator = flexTree.Cols[ds.FKWyborDokWyk.OperatorColumn.ColumnName].Index;
            //
            foreach (C1.Win.C1FlexGrid.Row row in flexTree.Rows)
            {
                // Rows with no DataSource, such as headers, are skipped. The first row that
                // matches on both symbol and operator becomes current. If none matches, the
                // current row stays as it was.
                if (row.DataSource != null)
                {
                    if (row[idxWyborDokSymbDef].ToString() == symbDef && row[idxOperator].ToString() == oper)
                    {
                        flexTree.Row = row.Index;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Zaznaczenie wybranych definicji.
        /// </summary>
        /// <param name="symbDef">Symbol definicji.</param>
        /// <param name="wybDokWg">Typ wyboru dokumentów.</param>
        /// <param name="lpDef">Numer definicji.</param>
        private void ZaznaczWybDokDef(string symbDef, string wybDokWg, int lpDef)
        {
            // Same operator key as in ZaznaczWybDokWykaz. Here the key also includes the selection
            // type and the item number, and lpDef is turned into text because the cells are
            // compared as text.
            string oper = daneOperatora ? upr.Login : String.Empty;
            //
            flexTree._UstawNaWierszu(1, ds.FKWyborDokDef.WyborDokSymbDefColumn.ColumnName, symbDef,
                ds.FKWyborDokDef.WyborDokWgColumn.ColumnName, wybDokWg,
                ds.FKWyborDokDef.WyborDokLpDefColumn.ColumnName, lpDef.ToString(),
                ds.FKWyborDokDef.OperatorColumn.ColumnName, oper);
        }
        #endregion // Metody prywatne

        #region Zdarzenia okna

        private void FrmZarzadzRaportWybDok_Load(object sender, EventArgs e)
        {
            // The extender and the period extension are added only when the form runs as its own
            // window, not when it is embedded as a child control.
            if (TopLevel)
            {
                InfraFormExtender ife = new InfraFormExtender(this.components);
                this.Controls.Add(ife);
                //
                CntrlXOkresy.ExtendForm(this, okres, false);
            }
            // Fills the {0} and {1} placeholders of the designer title with the short start and
            // end dates of the period.
            this.Text = String.Format(this.Text, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());
            //
            WylaczPrzyciski();
            // The buttons are reset before the first load, so only Dopisz works until a row
            // becomes current.
            OdswiezDane();
        }

        #endregion // Zdarzenia okna

        #region Flextree

        private void flexTree_SetupColumns(object sender, EventArgs e)
        {
            try
            {
                // Runs for the master grid and again for each child grid it creates, so the table
                // behind the sender decides which layout applies.
                Infra.Formy.C1FlexDataTree flex = sender as Infra.Formy.C1FlexDataTree;
                DataTable dt = null;

                //    Pobieramy uzytą w repozytorium danych tabelę
                dt = flex.DataSource as DataTable;
                if (dt == null)
                {
                    System.ComponentModel.ITypedList txl = flex.DataSource as System.ComponentModel.ITypedList;
                    if (txl == null)
                        return;
                    string pnam = txl.GetListName(null);
                    dt = ds.Tables[pnam];
                }

                if (dt == ds.FKWyborDokWyk)
                {
                    //    Wykaz definicji wyboru dokumentów.
                    DSWybDok.FKWyborDokWykDataTable tabWyb = ((DSWybDok.FKWyborDokWykDataTable)(dt));
                    // Dla mastra;
                    flex.Cols[tabWyb.OkresOColumn.ColumnName].Visible = false;
                    flex.Cols[tabWyb.OperatorColumn.ColumnName].Visible = false; // użytkownik założący wpis instalacyjny
                    flex.Cols[tabWyb.WyborDokWgJakieColumn.ColumnName].Visible = false;
                    flex.Cols[tabWyb.OperZalozColumn.ColumnName].Visible = false;
                    flex.Cols[tabWyb.DataCzasZalozColumn.ColumnName].Visible = false;
                    flex.Cols[tabWyb.OperColumn.ColumnName].Visible = false;
                    flex.Cols[tabWyb.DataCzasColumn.ColumnName].Visible = false;
                    // Opis
                    flex.Cols[tabWyb.WyborDokDefOpisColumn.ColumnName].Visible = false;
                    // CustOpis is an unbound column. The check stops it from being added again,
                    // because SetupColumns runs again on every rebind.
                    if (flex.Cols["CustOpis"] == null)
                        flex.Cols.Add().Name = "CustOpis";
                    // Symbol wyboru dokumentu
                    C1.Win.C1FlexGrid.Column colWyborDokSymbDef = flex.Cols[tabWyb.WyborDokSymbDefColumn.ColumnName];
                    colWyborDokSymbDef.Caption = "Symbol definicji";
                    colWyborDokSymbDef.Width = 120;
                    colWyborDokSymbDef.AllowEditing = false;
                    // The Move calls set the visible order: symbol, name, description icon,
                    // installation flag, at positions 2 to 5.
                    colWyborDokSymbDef.Move(2);
                    // Nazwa
                    C1.Win.C1FlexGrid.Column colWyborDokNzDef = flex.Cols[tabWyb.WyborDokNzDefColumn.ColumnName];
                    colWyborDokNzDef.Caption = "Nazwa";
                    colWyborDokNzDef.Width = 480;
                    colWyborDokNzDef.AllowEditing = false;
                    colWyborDokNzDef.Move(3);
                    // Opis dokumentu
                    C1.Win.C1FlexGrid.Column colOpis = flex.Cols["CustOpis"];
                    colOpis.Caption = "Opis";
                    colOpis.Width = 50;
                    colOpis.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
                    // The icon stored in UserData also marks this as the description column: the
                    // draw and click handlers below act only on columns whose UserData is not
                    // null.
                    colOpis.UserData = DajObrazekZZasobow("Infra.NFK.Ikony.GridButton.bmp");
                    colOpis.AllowEditing = false;
                    colOpis.Move(4);
                    // Czy wpis instalacyjny
                    C1.Win.C1FlexGrid.Column colDefInstal = flex.Cols[tabWyb.CzyWpisInstalacyjnyColumn.ColumnName];
                    colDefInstal.Caption = "Def. instalacyjna";
                    colDefInstal.AllowEditing = false;
                    colDefInstal.Move(5);
                    //
                    flex.ExtendLastColEx = true;
                    flex.Styles["Normal"].BackColor = System.Drawing.Color.FromArgb(255, 248, 215); // jak master
                    // Removing before adding keeps exactly one subscription, even though this
                    // branch runs after every refresh.
                    flex.OwnerDrawCell -= new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.gridWykaz_OwnerDrawCell);
                    flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.gridWykaz_OwnerDrawCell);
                    flex.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.gridWykaz_MouseClick);
                    flex.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridWykaz_MouseClick);
                }
                else if (dt == ds.FKWyborDokDef)
                {
                    //    Definicja wyboru dokumentów.
                    DSWybDok.FKWyborDokDefDataTable tab = ((DSWybDok.FKWyborDokDefDataTable)(dt));
                    // Dla mastra
                    flex.Cols[tab.OkresOColumn.ColumnName].Visible = false;
                    flex.Cols[tab.OperatorColumn.ColumnName].Visible = false; // użytkownik założący wpis instalacyjny
                    flex.Cols[tab.WyborDokSymbDefColumn.ColumnName].Visible = false;
                    flex.Cols[tab.WyborDokWgColumn.ColumnName].Visible = false; // do określenia kolumn klucz, klucz od; klucz do, maska.
                    flex.Cols[tab.WyborDokRodzDefColumn.ColumnName].Visible = false;
                    flex.Cols[tab.WyborDokKluczColumn.ColumnName].Visible = false;
                    flex.Cols[tab.WyborDokKluczOdColumn.ColumnName].Visible = false;
                    flex.Cols[tab.WyborDokKluczDoColumn.ColumnName].Visible = false;
                    flex.Cols[tab.WyborDokKluczMaskaColumn.ColumnName].Visible = false;
                    flex.Cols[tab.OperZalozColumn.ColumnName].Visible = false;
                    flex.Cols[tab.DataCzasZalozColumn.ColumnName].Visible = false;
                    flex.Cols[tab.OperColumn.ColumnName].Visible = false;
                    flex.Cols[tab.DataCzasColumn.ColumnName].Visible = false;
                    flex.Cols[tab.FKDokumentyNzDokumentuColumn.ColumnName].Visible = false;
                    flex.Cols[tab.FKRejestryNzRejestruColumn.ColumnName].Visible = false;
                    flex.Cols[tab.FKRejestryRodzajeNzRodzRejColumn.ColumnName].Visible = false;
                    // Lp definicji
                    C1.Win.C1FlexGrid.Column colWyborDokLpDef = flex.Cols[tab.WyborDokLpDefColumn.ColumnName];
                    colWyborDokLpDef.Caption = "Lp";
                    colWyborDokLpDef.Width = 40;
                    colWyborDokLpDef.Move(2);
                    colWyborDokLpDef.AllowEditing = false;
                    // Wybór dokumentów wg.
                    C1.Win.C1FlexGrid.Column colWyborDokWg = flex.Cols[tab.CustWyborDokWgOpisColumn.ColumnName];
                    colWyborDokWg.Caption = "Wybór według";
                    colWyborDokWg.Width = 160;
                    colWyborDokWg.Move(3);
                    colWyborDokWg.AllowEditing = false;
                    // Rodzaj definicji
                    C1.Win.C1FlexGrid.Column colWyborDokRodzDef = flex.Cols[tab.CustWyborDokRodzDefOpisColumn.ColumnName];
                    colWyborDokRodzDef.Caption = "Rodzaj definicji";
                    colWyborDokRodzDef.Width = 160;
                    colWyborDokRodzDef.Move(4);
                    colWyborDokRodzDef.AllowEditing = false;
                    // Czy działanie?
                    C1.Win.C1FlexGrid.Column colWyborDokDzialanie = flex.Cols[tab.WyborDokDzialanieColumn.ColumnName];
                    colWyborDokDzialanie.Caption = "Działanie";
                    colWyborDokDzialanie.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    colWyborDokDzialanie.Width = 60;
                    colWyborDokDzialanie.Move(5);
                    colWyborDokDzialanie.AllowEditing = false;
                    // kolumna klucza;
                    C1.Win.C1FlexGrid.Column colWyborDokKlucz= flex.Cols[tab.CustWyborDokKluczOpisColumn.ColumnName];
                    colWyborDokKlucz.Caption = "Klucz";
                    colWyborDokKlucz.Move(6);
                    colWyborDokKlucz.AllowEditing = false;
                    //
                    flex.ExtendLastColEx = true;
                    flex.Styles["Normal"].BackColor = System.Drawing.Color.FromArgb(255, 254, 251); // jak tabela detail dla mastra;
                    // A definition grid selects whole rows. Its RowColChange goes to the same
                    // handler, with the child grid as sender, so choosing a definition updates the
                    // status bar.
                    flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
                    flex.RowColChange -= new EventHandler(flexTree_RowColChange);
                    flex.RowColChange += new EventHandler(flexTree_RowColChange);
                }
            }
            catch { }
        }

        private void gridWykaz_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            Infra.Formy.C1FlexDataTree flex = sender as Infra.Formy.C1FlexDataTree;
            //
            if (e.Row >= flex.Rows.Fixed && e.Col >= flex.Cols.Fixed)
            {
                C1.Win.C1FlexGrid.Column col = flex.Cols[e.Col];
                if (col.UserData != null)
                {
                    C1.Win.C1FlexGrid.Row row = flex.Rows[e.Row];
                    if (row.DataSource != null)
                    {
                        DSWybDok.FKWyborDokWykRow wykRow = (DSWybDok.FKWyborDokWykRow)((row.DataSource as DataRowView).Row);
                        // The icon is drawn only for lists whose description is not blank after
                        // trimming, so an empty icon cell means the list has no description.
                        if (wykRow.WyborDokDefOpis.Trim() != String.Empty)
                        {
                            e.Image = (col.UserData as Image);
                        }
                    }
                }
            }
        }

        private void gridWykaz_MouseClick(object sender, MouseEventArgs e)
        {
            Infra.Formy.C1FlexDataTree flex = sender as Infra.Formy.C1FlexDataTree;
            // trafienie w komórkę
            C1.Win.C1FlexGrid.HitTestInfo hit = flex.HitTest(e.X, e.Y);
            // trafienie w wiersz z danymi
            if (hit.Row >= flex.Rows.Fixed && hit.Column > flex.Cols.Fixed)
            {
                if (flex.Cols[hit.Column].UserData != null && flex.Rows[hit.Row].DataSource != null)
                {
                    DSWybDok.FKWyborDokWykRow wykRow = (DSWybDok.FKWyborDokWykRow)((flex.Rows[hit.Row].DataSource as DataRowView).Row);
                    if (wykRow.WyborDokDefOpis.Trim() != String.Empty)
                    {
                        // Shows the full description text of the clicked list in a plain message
                        // box.
                        MessageBox.Show(wykRow.WyborDokDefOpis);
                    }
                }
            }
        }

        /// <summary>
        /// Zmiana aktywnego wiersza
        /// </summary>
        private void flexTree_RowColChange(object sender, EventArgs e)
        {
            // Returns at once while RozwinGrid or ZwinGrid is expanding or collapsing the tree.
            if (blokadaZdarzeniaRowColChange)
                return;
            //
            string oper = "(brak)";
            string operZal = "(brak)";
            //
            Infra.Formy.C1FlexDataTree flex = sender as Infra.Formy.C1FlexDataTree;
            int row = flex.Row;
            // sender may be the master grid or a child grid, and its own Row and Rows are used, so
            // the handler reads whichever level raised the event.
            if (row >= flex.Rows.Fixed && row < flex.Rows.Count)
            {
                DataRowView rowview = flex.Rows[row].DataSource as DataRowView;
                if (rowview != null)
                {
                    // A list row updates the status bar and the list buttons. A definition row
                    // below only updates the status bar and leaves the buttons as they were.
                    if (rowview.Row is DSWybDok.FKWyborDokWykRow)
                    {
                        DSWybDok.FKWyborDokWykRow dokwykRow = (DSWybDok.FKWyborDokWykRow)(rowview.Row);
                        //
                        oper = upr.DajOpisUzytkownika(dokwykRow.Oper) + " " + dokwykRow.DataCzas.ToString();
                        operZal = upr.DajOpisUzytkownika(dokwykRow.OperZaloz) + " "
                            + dokwykRow.DataCzasZaloz.ToString();
                        //
                        WlaczPrzyciskiWykaz();
                    }
                    //
                    if (rowview.Row is DSWybDok.FKWyborDokDefRow)
                    {
                        DSWybDok.FKWyborDokDefRow dokdefRow = (DSWybDok.FKWyborDokDefRow)(rowview.Row);
                        oper = upr.DajOpisUzytkownika(dokdefRow.Oper) + " " + dokdefRow.DataCzas.ToString();
                        operZal = upr.DajOpisUzytkownika(dokdefRow.OperZaloz) + " " 
                            + dokdefRow.DataCzasZaloz.ToString();
                    }
                }
            }
            else
            {
                // Reached only when the row is outside the data rows. A data row whose DataSource
                // is not a DataRowView keeps both the placeholders and the current buttons.
                WylaczPrzyciski();
            }
            //
            lblOperDataCzas.Text = oper;
            lblOperZalDataCzasZal.Text = operZal;
        }
        #endregion // Flextree

        #region Zdarzenia gridu

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            OdswiezDane();
        }

        private void btnRozwin_Click(object sender, EventArgs e)
        {
            RozwinGrid();
        }

        private void btnZwin_Click(object sender, EventArgs e)
        {
            ZwinGrid();
        }

        #endregion // Zdarzenia gridu

        #region Z mastra

        private void btnDopisz_Click(object sender, EventArgs e)
        {
            // No Dane is set on the dialog before it opens, so it starts an empty new list.
            FrmWybDokDM form = new FrmWybDokDM(upr, cntrl, daneOperatora, okres);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // The new list is saved, the data refreshed, the list found by the symbol of
                    // the first row in the dialog's data, and its row expanded to show its
                    // definitions. Any failure in these steps shows the add-failed dialog.
                    cntrl.DopiszWybDokWykazIDef(form.Dane);
                    OdswiezDane();
                    ZaznaczWybDokWykaz(form.Dane.FKWyborDokWyk[0].WyborDokSymbDef);
                    flexTree.ExpandRow(flexTree.Row);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            DSWybDok.FKWyborDokWykRow row = WybranyWykaz;
            if (row != null)
            {
                FrmWybDokDM form = new FrmWybDokDM(upr, cntrl, daneOperatora, okres);
                // Przyszykowanie przekazania danych.
                DSWybDok dane = new DSWybDok();
                dane.FKWyborDokWyk.ImportRow(row);
                foreach (DSWybDok.FKWyborDokDefRow defRow in row.GetFKWyborDokDefRows())
                {
                    dane.FKWyborDokDef.ImportRow(defRow);
                }
                //
                form.Dane = dane;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // Saves the edited copy, refreshes, then reselects and expands the list.
                        // The symbol is read from the edited data, so a changed symbol is followed
                        // as well.
                        cntrl.ZmienWybDokWykazIDef(form.Dane);
                        OdswiezDane();
                        ZaznaczWybDokWykaz(form.Dane.FKWyborDokWyk[0].WyborDokSymbDef);
                        flexTree.ExpandRow(flexTree.Row);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            DSWybDok.FKWyborDokWykRow row = WybranyWykaz;
            if (row != null)
            {
                // Only a Yes answer deletes; any other answer leaves everything unchanged.
                if (MessageBox.Show("Usunąć wybrany wykaz definicji?", "Usuwanie wykazu definicji", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // The grid row is turned into the business object the controller expects,
                        // and after deletion the grid is reloaded from cntrl.
                        FKWyborDokWyk dokWyk = FKWyborDokWyk.DataRow2FKWyborDokWyk(row);
                        cntrl.UsunWybDokWykaz(dokWyk);
                        OdswiezDane();
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        private void btnKopia_Click(object sender, EventArgs e)
        {
            DSWybDok.FKWyborDokWykRow row = WybranyWykaz;
            if (row != null)
            {
                // The selected list is the source for both the copy dialog and KopiujWybDokWykaz.
                // form.Dane describes the new list, whose symbol is used to select it after the
                // refresh.
                FKWyborDokWyk dokWyk = FKWyborDokWyk.DataRow2FKWyborDokWyk(row);
                FrmWybDokWykazKopia form = new FrmWybDokWykazKopia(upr, cntrl, dokWyk, okres);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        cntrl.KopiujWybDokWykaz(dokWyk, form.Dane);
                        OdswiezDane();
                        ZaznaczWybDokWykaz(form.Dane.wyborDokSymbDef);
                        flexTree.ExpandRow(flexTree.Row);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closes with OK only when a list row is current; a selected definition row gives the
            // warning instead. The caller then reads WybranyWyborDok, which uses this same row.
            if (WybranyWykaz != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Proszę najpierw wybrać definicję wyboru dokumentów", "Wybór definicji wyboru dokumentów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion // Z mastra
    }
}
