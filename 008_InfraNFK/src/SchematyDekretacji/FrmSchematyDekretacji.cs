/*
 * Shows posting schemes in a hierarchical C1FlexDataTree grid and lets the user maintain them.
 * Each scheme row (FKSchematyWykaz) has definition rows (FKSchematyDef) beneath it, and those have
 * per-level account rows (FKSchematyDefKont). SetData fills the screen dataset through the
 * controller cntrl, and the grid is bound to the scheme table; SetupColumns then lays out each
 * grid level by its table name, and dg_AfterRowColChange enables buttons from the selected row's
 * type and the user's permissions. Every add, change, copy and delete goes through cntrl, followed
 * by a reload and reselection. Szukaj turns the window into a modal picker that returns the chosen
 * scheme in ret. Two printouts, a scheme list and full scheme definitions, load report layouts
 * from resources and use subreport events that share the Linia, index and f fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using C1.Win.C1FlexGrid;
using System.Reflection;
using Wydruki;
using Wydruki.Prezentacja;
using Infra.Formy;
using C1.Win.C1Report;
using Infra.NFK.PlanKont;
using Infra.NFK.Rejestry;
using Infra.XInfra.TabKonwObKonto;

namespace Infra.NFK.SchematyDekretacji
{
    /// <summary>
    /// Designer-generated members sit in the region at the end of this class and wire the main
    /// grid, the buttons and the definitions print's detail report. Child-grid and subreport
    /// handlers are attached at runtime in SetupColumns and PrzygotujWydrukS.
    /// </summary>
    public class FrmSchematyDekretacji : Form
    {
        /// <summary>
        /// Permission source: every button state is derived from CzyUprawniony calls with "FK",
        /// "DEF", "SCHEMWYK" and an action name. It also turns operator ids into descriptions and
        /// is handed to each dictionary opened from the menu.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Controller that loads ds and the print datasets and performs every add, modify, copy and
        /// delete; the form itself never writes rows.
        /// </summary>
        private CntrlSchematyDekretacji cntrl;
        /// <summary>
        /// Filter row attached to dg, hidden until chkFiltr is checked; its Filter string is also
        /// copied to the print binding sources, so printouts follow the on-screen filter.
        /// </summary>
        private OriginalFilterRow fr;
        /// <summary>
        /// Picker result, assigned only by btnsWykaz_OkClick and returned by Szukaj after the
        /// dialog closes; it stays null when the window is closed any other way.
        /// </summary>
        private FKSchematyWykaz ret;
        /// <summary>
        /// Cursor into bdsWydrukS used by repSDetale_StartSection to load detail data for the row
        /// being printed; PrzygotujWydrukS resets it to 0 and each detail section advances it by
        /// one.
        /// </summary>
        private int index;
        /// <summary>
        /// Set to true by the four subreport detail handlers whenever they meet a non-empty account
        /// or dictionary value; repSDetale_StartSection reads it to show or hide the "Line" field.
        /// </summary>
        private Boolean Linia;
        /// <summary>
        /// The print options window in use; kept in a field because repSDetale_StartSection reads
        /// its "10KlNStr" parameter while a report is being rendered.
        /// </summary>
        private FrmWydruk f;
        /// <summary>
        /// Subreports nested in repSDetale, fetched by PrzygotujWydrukS after the layouts are
        /// loaded; WN and MA of each pair share one binding source.
        /// </summary>
        private C1Report repDefKontWN, repDefKontMA, repDefDUWN, repDefDUMA;
        /// <summary>
        /// Column-name to caption map for the definitions printout, rebuilt by every
        /// PrzygotujWydrukS call.
        /// </summary>
        private Dictionary<string, string> tab;
        /// <summary>
        /// Optional register-kind filter passed to cntrl.GetData; null means all kinds.
        /// </summary>
        private string[] tabRdRejestru;
        /// <summary>
        /// Accounting period: okresO is the key used in every DajObiekt lookup, and dataOd/dataDo
        /// go into report headers.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// The fields must be set before SetData, which calls cntrl. The grid is rebound to the
        /// scheme table only after the first load, replacing the designer's binding to the whole
        /// dataset.
        /// </summary>
        public FrmSchematyDekretacji(Uprawnienia upr, CntrlSchematyDekretacji cntrl, bool menu, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            // Passing false hides the menu, so the related dictionaries cannot be opened from this
            // window.
            mnuMenu.Visible = menu;

            // The filter row is created hidden; chkFiltr_CheckedChanged is the only place that
            // shows it.
            fr = new OriginalFilterRow(dg);
            fr.Visible = false;
            SetData();
            // Binding to FKSchematyWykaz makes schemes the top level; deeper levels come from the
            // dataset's child relations, which SetupColumns tells apart by table name.
            dg.DataSource = ds.FKSchematyWykaz;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Symbol of a scheme to select when the form loads; Szukaj sets it and
        /// FrmSchematyDekretacji_Load consumes it when non-empty.
        /// </summary>
        public String SySchematuDoZaznaczenia { get; set; }

        /// <summary>
        /// Copies the given register kinds into tabRdRejestru. SetData reads that array, so the
        /// filter applies from the next reload, such as a refresh or an edit, because the
        /// constructor has already loaded the data. Calling with no arguments leaves the previous
        /// value unchanged, which is null (all kinds) if it was never set.
        /// </summary>
        public void UstawRdRejestru(params string[] rdRejestru)
        {
            if (rdRejestru.Length > 0)
            {
                tabRdRejestru = new string[rdRejestru.Length];
                for (int i = 0; i < rdRejestru.Length; i++)
                {
                    tabRdRejestru[i] = rdRejestru[i];
                }
            }
         }
        /// <summary>
        /// Picker mode without preselection; same as passing a null symbol.
        /// </summary>
        internal FKSchematyWykaz Szukaj(IWin32Window oknoRodzica)
        {
            return Szukaj(null, oknoRodzica);
        }

        /// <summary>
        /// Runs the form as a modal picker: it stores the symbol to preselect, shows the OK button
        /// and marks the title with " - szukanie". After the dialog closes it returns whatever
        /// btnsWykaz_OkClick stored in ret.
        /// </summary>
        internal FKSchematyWykaz Szukaj(string sySchematu, IWin32Window oknoRodzica)
        {
            SySchematuDoZaznaczenia = sySchematu;
            // The designer starts with BtnOkVisible false and btnAccept_Click returns early while
            // it is false, so Enter and double-click selection depend on this call.
            btnsWykaz._PokazOK();

            this.Text = this.Text + " - szukanie";

            // Blocks until the form closes; btnsWykaz_OkClick sets ret before calling Close.
            ShowDialog(oknoRodzica);

            return ret;
        }

        /// <summary>
        /// Loads a bitmap from a manifest resource of the executing assembly, using the full
        /// resource name. A new Bitmap is created on each call. An unknown name yields a null
        /// stream, which the Bitmap constructor rejects with an exception.
        /// </summary>
        private Bitmap GetEmbeddedIcon(string strName)
        {
            Stream myStream;

            myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strName);

            return new Bitmap(myStream);
        }

        /// <summary>
        /// Reloads ds through cntrl while keeping the user's place in the tree. Drawing is switched
        /// off, the current position is captured by key columns, the data is refilled and the
        /// position is restored before drawing resumes.
        /// </summary>
        private void SetData()
        {
            dg.Redraw = false;

            // The position is identified by period, scheme symbol, position number and decree
            // number, the four key columns of a definition row, so the selection can be restored
            // on any level after the reload.
            var poz = dg._DajPozycjeSiatki(ds.FKSchematyDef.OkresOColumn.ColumnName, 
                                           ds.FKSchematyDef.SySchematuColumn.ColumnName, 
                                           ds.FKSchematyDef.NrPozycjiKsColumn.ColumnName, 
                                           ds.FKSchematyDef.NrDekretuColumn.ColumnName);

            // Without a register-kind filter the controller loads all schemes; otherwise it
            // receives the array set by UstawRdRejestru.
            if (tabRdRejestru == null)
            {
                cntrl.GetData(ds);
            }
            else
            {
                cntrl.GetData(ds, tabRdRejestru);
            }

            dg._PrzywrocPozycjeSiatki(poz);

            dg.Redraw = true;
        }

        /// <summary>
        /// Each menu handler creates the matching controller with the same permissions and period
        /// and opens its dictionary with false as the first argument. Some pass this window as
        /// owner and others pass null.
        /// </summary>
        private void mitPlanKont_Click(object sender, EventArgs e)
        {
            var cs = new CntrlPlanKont(upr, okres);
            cs.PokazSlownikXTPKOpis(false, null);
        }

        private void mitFKObEw_Click(object sender, EventArgs e)
        {
            CntrlFKObEw cfk = new CntrlFKObEw(upr, okres);
            cfk.PokazSlownik(false, null);
        }

        private void mitXNagObEw_Click(object sender, EventArgs e)
        {
            CntrlXNagObEw cfk = new CntrlXNagObEw(upr, okres);
            cfk.PokazSlownik(false, this);
        }

        private void mitXTabVAT_Click(object sender, EventArgs e)
        {
            CntrlXTabVat cfk = new CntrlXTabVat(upr, okres);
            cfk.PokazSlownik(false, this);
        }

        private void mitKwotyDoDekretacji_Click(object sender, EventArgs e)
        {
            CntrlFKKwotyDoDekretacji cfk = new CntrlFKKwotyDoDekretacji(upr, okres);
            cfk.PokazSlownik(false, this);
        }

        private void mitKlasyfikacjaPozycjiDokumentu_Click(object sender, EventArgs e)
        {
            CntrlFKKlasyfikatoryPozDok cfk = new CntrlFKKlasyfikatoryPozDok(upr, okres);
            cfk.PokazSlownik(false, null);
        }

        /// <summary>
        /// This entry opens the register-to-account relation view through a dedicated method of the
        /// registers controller rather than PokazSlownik.
        /// </summary>
        private void mitRelacjaRejestrKonto_Click(object sender, EventArgs e)
        {
            CntrlRejestry cr = new CntrlRejestry(upr, okres);
            cr.PokazSlownikRejestryKonta(false, null);
        }

        private void mitKonwersjaObiektKontoAnal_Click(object sender, EventArgs e)
        {
            var cs = new CntrlTabKonwObKonto(upr, okres);
            cs.PokazSlownik(false, null);
        }

        private void mitRodzTranRozrach_Click(object sender, EventArgs e)
        {
            CntrlFKRozrachTran cfc = new CntrlFKRozrachTran(upr, okres);
            cfc.PokazSlownik(false, null);
        }

        /// <summary>
        /// Runs once for each grid level the tree creates, for the top grid and for each child
        /// grid. A DataSource that implements ITypedList reports its list name, and a plain
        /// DataTable reports its TableName; the resulting table name selects the layout. Move calls
        /// run in sequence, so each can shift columns placed by an earlier one, and the final order
        /// depends on keeping that sequence. Background colours grow paler with depth, which
        /// visually separates schemes, definitions and account levels.
        /// </summary>
        private void c1FlexDataTree1_SetupColumns(object sender, EventArgs e)
        {
            C1FlexDataTree gr = sender as C1FlexDataTree;
            ITypedList olvl = (gr.DataSource as ITypedList);
            DataTable dt = (gr.DataSource as DataTable);

            string tName = "";
            if (olvl == null) { tName = dt.TableName; } else { tName = olvl.GetListName(null); }
            switch (tName)
            {
                // Top level: this branch configures dg directly, the grid the form binds to
                // FKSchematyWykaz.
                case "FKSchematyWykaz":                    
                    dg.Cols["OkresO"].Visible = false;

                    dg.Cols["SySchematu"].Visible = true;
                    dg.Cols["SySchematu"].Move(2);
                    dg.Cols["SySchematu"].Caption = "Symbol";
                    dg.Cols["SySchematu"].Width = 90;

                    dg.Cols["RdRejestru"].Visible = true;
                    dg.Cols["RdRejestru"].Move(1);
                    dg.Cols["RdRejestru"].Caption = "Rodz.";
                    dg.Cols["RdRejestru"].Width = 60;
                    
                    dg.Cols["NzSchematu"].Visible = true;
                    dg.Cols["NzSchematu"].Move(3);
                    dg.Cols["NzSchematu"].Caption = "Nazwa";
                    dg.Cols["NzSchematu"].Width = 270;

                    dg.Cols["CzyOkresWaz"].Visible = true;
                    dg.Cols["CzyOkresWaz"].Move(7);
                    dg.Cols["CzyOkresWaz"].Caption = "Okres";
                    dg.Cols["CzyOkresWaz"].Width = 90;
                    
                    // Validity type and dates are hidden here but shown in the status line by
                    // dg_AfterRowColChange when the scheme-level validity applies.
                    dg.Cols["JakiOkresWaz"].Visible = false;
                    dg.Cols["DataWaznOd"].Visible = false;
                    dg.Cols["DataWaznDo"].Visible = false;

                    dg.Cols["SyRozrachTran"].Visible = true;
                    dg.Cols["SyRozrachTran"].Move(4);
                    dg.Cols["SyRozrachTran"].Caption = "Rodzaj rozrachunku";
                    dg.Cols["SyRozrachTran"].Width = 160;

                    dg.Cols["CzySumaKonto"].Visible = true;
                    dg.Cols["CzySumaKonto"].Move(5);
                    dg.Cols["CzySumaKonto"].Caption = "Suma";
                    dg.Cols["CzySumaKonto"].Width = 50;
                    
                    dg.Cols["TrescSAlg"].Visible = true;
                    dg.Cols["TrescSAlg"].Move(6);
                    dg.Cols["TrescSAlg"].Caption = "Treść";
                    dg.Cols["TrescSAlg"].Width = 150;

                    dg.Cols["TrescDoDekretu"].Visible = false;

                    dg.Cols["Opis255"].Visible = false;
                    
                    dg.Cols["OperZaloz"].Visible = false;
                    dg.Cols["DataCzasZaloz"].Visible = false;
                    dg.Cols["Oper"].Visible = false;                    
                    dg.Cols["DataCzas"].Visible = false;
                    
                    gr.ShowCellLabels = true;
                    gr.Styles["Normal"].BackColor = Color.FromArgb(255, 248, 215);
                    break;

                case "FKSchematyDef":
                    // Child grids do not get the designer's event wiring, so drawing, selection
                    // tracking and clicks for definition rows are attached to each child grid as
                    // it is set up.
                    gr.OwnerDrawCell += new OwnerDrawCellEventHandler(grid_OwnerDrawCell);
                    gr.AfterRowColChange += new RangeEventHandler(dg_AfterRowColChange);
                    gr.Click += new EventHandler(dg_Click);

                    gr.Cols["OkresO"].Visible = false;
                    gr.Cols["SySchematu"].Visible = false;

                    // Combined position/decree column shown in place of the hidden NrPozycjiKs and
                    // NrDekretu key columns.
                    gr.Cols["PozDek"].Visible = true;
                    gr.Cols["PozDek"].Move(1);
                    gr.Cols["PozDek"].Caption = "Poz./Dekret";
                    gr.Cols["PozDek"].Width = 99;

                    gr.Cols["NrPozycjiKs"].Visible = false;
                    gr.Cols["NrDekretu"].Visible = false;
                    gr.Cols["RdRejestru"].Visible = false;
                    gr.Cols["DataWaznOd"].Visible = false;
                    gr.Cols["DataWaznDo"].Visible = false; 
                    gr.Cols["KsRownolegle"].Visible = false;

                    gr.Cols["KontoWN"].Visible = true;
                    gr.Cols["KontoWN"].Move(2);
                    gr.Cols["KontoWN"].Caption = "Konto WN";
                    gr.Cols["KontoWN"].Width = 85;

                    // The captions "DU WN" and "DU MA" set here are what grid_OwnerDrawCell and
                    // dg_Click match on, so changing them changes which cells draw an icon and
                    // open the detail window.
                    gr.Cols["DUWN"].Visible = true;
                    gr.Cols["DUWN"].Move(3);
                    gr.Cols["DUWN"].Caption = "DU WN";
                    gr.Cols["DUWN"].Width = 50;

                    gr.Cols["KontoMA"].Visible = true;
                    gr.Cols["KontoMA"].Move(4);
                    gr.Cols["KontoMA"].Caption = "Konto MA";
                    gr.Cols["KontoMA"].Width = 85;

                    gr.Cols["DUMA"].Visible = true;
                    gr.Cols["DUMA"].Move(5);
                    gr.Cols["DUMA"].Caption = "DU MA";
                    gr.Cols["DUMA"].Width = 50;
                           
                    gr.Cols["KwotaAlg"].Visible = true;
                    gr.Cols["KwotaAlg"].Move(6);
                    gr.Cols["KwotaAlg"].Caption = "Kwota wyliczana";
                    gr.Cols["KwotaAlg"].Width = 115;

                    gr.Cols["NzKwoty"].Visible = true;
                    gr.Cols["NzKwoty"].Move(7);
                    gr.Cols["NzKwoty"].Caption = "Wartość";
                    gr.Cols["NzKwoty"].Width = 50;

                    gr.Cols["PozVat"].Visible = true;
                    gr.Cols["PozVat"].Move(8);
                    gr.Cols["PozVat"].Caption = "Stawka VAT";
                    gr.Cols["PozVat"].Width = 70;

                    gr.Cols["ProcKwoty"].Visible = true;
                    gr.Cols["ProcKwoty"].Move(9);
                    gr.Cols["ProcKwoty"].Caption = "% kwoty";
                    gr.Cols["ProcKwoty"].Width = 50;

                    gr.Cols["PozEwVat"].Visible = true;
                    gr.Cols["PozEwVat"].Move(10);
                    gr.Cols["PozEwVat"].Caption = "Pozycja ew VAT";
                    gr.Cols["PozEwVat"].Width = 90;


                    gr.Cols["SyKlasyfPoz"].Visible = true;
                    gr.Cols["SyKlasyfPoz"].Move(11);
                    gr.Cols["SyKlasyfPoz"].Caption = "Pozycja dok";
                    gr.Cols["SyKlasyfPoz"].Width = 90;

                    gr.Cols["NzPozDok"].Visible = false;
                    gr.Cols["KwotaKod"].Visible = false;
                    gr.Cols["KwotaStala"].Visible = false;
                    gr.Cols["KwotaZPozycji"].Visible = false;
                    gr.Cols["KwotaZDekretu"].Visible = false;
                    gr.Cols["KwotaZStrony"].Visible = false;

                    gr.Cols["ZnakWN"].Visible = false;
                    gr.Cols["KontoAlgWN"].Visible = false;
                    gr.Cols["KontoObrazWN"].Visible = false;
                    gr.Cols["SyTabKonwWN"].Visible = false;
                    gr.Cols["CzyDefDUWN"].Visible = false;
                    gr.Cols["ZnakMA"].Visible = false;
                    gr.Cols["KontoAlgMA"].Visible = false;
                    gr.Cols["KontoObrazMA"].Visible = false;
                    gr.Cols["SyTabKonwMA"].Visible = false;
                    gr.Cols["CzyDefDUMA"].Visible = false;
                    gr.Cols["TrescDAlg"].Visible = false;
                    gr.Cols["TrescDekretu"].Visible = false;
                    gr.Cols["OperZaloz"].Visible = false;
                    gr.Cols["DataCzasZaloz"].Visible = false;
                    gr.Cols["Oper"].Visible = false;                    
                    gr.Cols["DataCzas"].Visible = false;
                    
                    gr.ShowCellLabels = true;
                    gr.Styles["Normal"].BackColor = Color.FromArgb(255, 252, 231);
                    break;

                // Account-level rows only need selection tracking, which fills the status line;
                // they get no owner drawing or click handling.
                case "FKSchematyDefKont":
                    gr.AfterRowColChange += new RangeEventHandler(dg_AfterRowColChange);

                    gr.Cols["OkresO"].Visible = false;
                    gr.Cols["SySchematu"].Visible = false;
                    gr.Cols["NrPozycjiKs"].Visible = false;
                    gr.Cols["NrDekretu"].Visible = false;

                    gr.Cols["Poziom"].Visible = true;
                    gr.Cols["Poziom"].Move(1);
                    gr.Cols["Poziom"].Caption = "Poziom";
                    gr.Cols["Poziom"].Width = 80;

                    gr.Cols["RdRejestru"].Visible = false;
                    gr.Cols["SySlowWN"].Visible = false;
                    gr.Cols["SySlowMA"].Visible = false;
                    gr.Cols["OperZaloz"].Visible = false;
                    gr.Cols["DataCzasZaloz"].Visible = false;
                    gr.Cols["Oper"].Visible = false;
                    gr.Cols["DataCzas"].Visible = false;                     

                    gr.Cols["PoziomAlgWN"].Visible = true;
                    gr.Cols["PoziomAlgWN"].Move(2);
                    gr.Cols["PoziomAlgWN"].Caption = "Definicja WN";
                    gr.Cols["PoziomAlgWN"].Width = 89;

                    gr.Cols["PoziomKontoWN"].Visible = true;
                    gr.Cols["PoziomKontoWN"].Move(3);
                    gr.Cols["PoziomKontoWN"].Caption = "Konto WN";
                    gr.Cols["PoziomKontoWN"].Width = 89;

                    gr.Cols["SyTabKonwWN"].Visible = true;
                    gr.Cols["SyTabKonwWN"].Move(4);
                    gr.Cols["SyTabKonwWN"].Caption = "Konwersja WN";
                    gr.Cols["SyTabKonwWN"].Width = 90;

                    gr.Cols["PoziomKontoObrazWN"].Visible = true;
                    gr.Cols["PoziomKontoObrazWN"].Move(5);
                    gr.Cols["PoziomKontoObrazWN"].Caption = "Opis WN";
                    gr.Cols["PoziomKontoObrazWN"].Width = 90;
                        
                    gr.Cols["PoziomAlgMA"].Visible = true;
                    gr.Cols["PoziomAlgMA"].Move(6);
                    gr.Cols["PoziomAlgMA"].Caption = "Definicja MA";
                    gr.Cols["PoziomAlgMA"].Width = 90;

                    gr.Cols["PoziomKontoMA"].Visible = true;
                    gr.Cols["PoziomKontoMA"].Move(7);
                    gr.Cols["PoziomKontoMA"].Caption = "Konto MA";
                    gr.Cols["PoziomKontoMA"].Width = 90;

                    gr.Cols["SyTabKonwMA"].Visible = true;
                    gr.Cols["SyTabKonwMA"].Move(8);
                    gr.Cols["SyTabKonwMA"].Caption = "Konwersja MA";
                    gr.Cols["SyTabKonwMA"].Width = 90;

                    gr.Cols["PoziomKontoObrazMA"].Visible = true;
                    gr.Cols["PoziomKontoObrazMA"].Move(9);
                    gr.Cols["PoziomKontoObrazMA"].Caption = "Opis MA";
                    gr.Cols["PoziomKontoObrazMA"].Width = 90;

                    gr.ShowCellLabels = true;
                    gr.Styles["Normal"].BackColor = Color.FromArgb(255, 254, 251);
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// Owner drawing for the definition level. In the two columns captioned "DU WN" and "DU
        /// MA", any value whose text is not exactly "False" is drawn as the grid-button icon, and
        /// "False" leaves the cell empty. In both cases the text is suppressed. dg_Click uses the
        /// same test to decide whether a click opens the detail window.
        /// </summary>
        private void grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            C1FlexDataTree gr = sender as C1FlexDataTree;
            ITypedList olvl = (gr.DataSource as ITypedList);
            DataTable dt = (gr.DataSource as DataTable);

            string tName = "";
            if (olvl == null) { tName = dt.TableName; } else { tName = olvl.GetListName(null); }
            // The table name is resolved the same way as in SetupColumns; only definition grids
            // have this handler attached, but the top grid uses owner draw mode too.
            switch (tName)
            {
                case "FKSchematyWykaz":
                    break;

                case "FKSchematyDef":
                    string s = gr.Cols[e.Col].Caption;
                    switch (s)
                    {
                        case "DU WN":
                            if (gr[e.Row, e.Col].ToString() != "False")
                            {
                                e.Image = GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp");
                                e.Text = "";
                            }
                            else
                            {
                                e.Image = null;
                                e.Text = "";
                            }
                            break;

                        case "DU MA":
                            if (gr[e.Row, e.Col].ToString() != "False")
                            {
                                e.Image = GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp");
                                e.Text = "";
                            }
                            else
                            {
                                e.Image = null;
                                e.Text = "";
                            }
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Sets every button and the status lines from the selected row. The row's type is
        /// recognised by its ToString text, which for these typed rows is the full nested type
        /// name. Renaming the dataset, its tables or the namespace sends every row to the default
        /// branch. Load calls this with null arguments, and nothing here reads them. The empty
        /// selection, the default branch and the catch all leave only scheme adding enabled,
        /// subject to permission.
        /// </summary>
        private void dg_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (dg._SelectedRow() != null)
            {
                try
                {
                    string s = dg._SelectedRow().ToString();
                    switch (s)
                    {
                        case "Infra.NFK.SchematyDekretacji.DSSchematyDekretacji+FKSchematyWykazRow":
                            // Scheme row: list actions follow the EDYCJA and DRUKUJ permissions.
                            // Of the definition actions only adding a position can be enabled, and
                            // only when the scheme has no definitions yet. Later positions are
                            // added from a definition row.
                            btnsWykaz.BtnDopisz.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDrukuj.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "DRUKUJ");
                            btnsWykaz.BtnUsun.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnsWykaz.BtnZmien.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnWykazKopia.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");

                            btnDefinicjaDopiszDekret.Enabled = false;
                            btnDefinicjaDopiszPozycje.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDefinicjaKolejnosc.Enabled = false;
                            btnDefinicjaUsun.Enabled = false;
                            btnDefinicjaZmien.Enabled = false;

                            DSSchematyDekretacji.FKSchematyWykazRow frw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyWykazRow;
                            if (frw.GetFKSchematyDefRows().Length > 0)
                            {
                                btnDefinicjaDopiszPozycje.Enabled = false;
                            }
                            // Who last changed and who created the scheme are shown only for
                            // scheme rows; the other branches leave these labels as they were.
                            lblOper.Text = upr.DajOpisUzytkownika(frw.Oper);
                            lblDataCzas.Text = frw.DataCzas.ToString();
                            lblOperZaloz.Text = upr.DajOpisUzytkownika(frw.OperZaloz);
                            lblDataCzasZaloz.Text = frw.DataCzasZaloz.ToString();
                            // Typed-row getters throw on null column values; the empty catch keeps
                            // whatever label text was set before the failure.
                            try
                            {
                                lblWykazTekst1.Text = "";
                                lblDefinicjaTekst1.Text = "";
                                lblDefKontTekst1.Text = "";

                                lblDefinicjaTekst1.Text = "Opis: " + frw.Opis255;

                                // The fixed decree text is shown only for the "TR-S(ST)" text
                                // algorithm. Validity type "S" appends the scheme-wide date range,
                                // for example "01.01 - 31.12".
                                if (frw.TrescSAlg == "TR-S(ST)")
                                {
                                    lblWykazTekst1.Text = "Treść dekretu: " + frw.TrescDoDekretu;
                                }
                                if (frw.JakiOkresWaz == "S")
                                {
                                    lblWykazTekst1.Text = lblWykazTekst1.Text + " Okres ważności schematu " + frw.DataWaznOd.ToShortDateString() + " - " + frw.DataWaznDo.ToShortDateString();
                                }
                            }
                            catch
                            {
                            }
                            break;

                        // Definition row: list actions are disabled and all definition actions
                        // follow the EDYCJA permission.
                        case "Infra.NFK.SchematyDekretacji.DSSchematyDekretacji+FKSchematyDefRow":
                            btnsWykaz.BtnDopisz.Enabled = false;
                            btnDrukuj.Enabled = false;
                            btnsWykaz.BtnUsun.Enabled = false;
                            btnsWykaz.BtnZmien.Enabled = false;
                            btnWykazKopia.Enabled = false;

                            btnDefinicjaDopiszDekret.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDefinicjaDopiszPozycje.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDefinicjaKolejnosc.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDefinicjaUsun.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDefinicjaZmien.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");

                            DSSchematyDekretacji.FKSchematyDefRow frd = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefRow;
                            lblDefinicjaTekst1.Text = "";
                            lblDefKontTekst1.Text = "";

                            try
                            {
                                if (frd.TrescDekretu != "")
                                {
                                    lblDefinicjaTekst1.Text = "Treść dekretu: " + frd.TrescDekretu;
                                }
                                // The validity range is taken from the position itself only when
                                // the parent scheme's validity type is "P", the per-position
                                // counterpart of the scheme-level "S".
                                if (frd.FKSchematyWykazRowParent.JakiOkresWaz == "P")
                                {
                                    lblDefinicjaTekst1.Text = lblDefinicjaTekst1.Text + " Okres ważności pozycji " + frd.DataWaznOd.ToShortDateString() + " - " + frd.DataWaznDo.ToShortDateString();
                                }
                            }
                            catch
                            {
                                lblDefinicjaTekst1.Text = "";
                            }
                            break;

                        // Account-level row: no action applies, and only the status line
                        // describing how the WN and MA analytics are filled is updated.
                        case "Infra.NFK.SchematyDekretacji.DSSchematyDekretacji+FKSchematyDefKontRow":
                            btnsWykaz.BtnDopisz.Enabled = false;
                            btnDrukuj.Enabled = false;
                            btnsWykaz.BtnUsun.Enabled = false;
                            btnsWykaz.BtnZmien.Enabled = false;
                            btnWykazKopia.Enabled = false;

                            btnDefinicjaDopiszDekret.Enabled = false;
                            btnDefinicjaDopiszPozycje.Enabled = false;
                            btnDefinicjaKolejnosc.Enabled = false;
                            btnDefinicjaUsun.Enabled = false;
                            btnDefinicjaZmien.Enabled = false;

                            lblDefKontTekst1.Text = "";

                            DSSchematyDekretacji.FKSchematyDefKontRow frk = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefKontRow;
                            try
                            {
                                // The WN text replaces the label and the MA text is appended after
                                // it; a code not listed here adds nothing, so the line can hold
                                // one side, both or neither.
                                switch (frk.PoziomAlgWN)
                                { 
                                
                                    case "A(ZNAG)":
                                        lblDefKontTekst1.Text = "WN: Analityka automatycznie uzupełniana z nagłówka dokumentu ";
                                        break;

                                    case "A(SYSLOW)":
                                        lblDefKontTekst1.Text = "WN: Wybrana analityka z wykazu analityk ";
                                        break;

                                    case "A(UZUP)":
                                        lblDefKontTekst1.Text = "WN: Analityka uzupełniana przy księgowaniu ";
                                        break;

                                    case "A(PLKONT)":
                                        lblDefKontTekst1.Text = "WN: Wybrana analityka z planu kont ";
                                        break;

                                    case "A(KONW)":
                                        lblDefKontTekst1.Text = "WN: Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji ";
                                        break;
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                switch (frk.PoziomAlgMA)
                                {

                                    case "A(ZNAG)":
                                        lblDefKontTekst1.Text = lblDefKontTekst1.Text + "MA: Analityka automatycznie uzupełniana z nagłówka dokumentu ";
                                        break;

                                    case "A(SYSLOW)":
                                        lblDefKontTekst1.Text = lblDefKontTekst1.Text + "MA: Wybrana analityka z wykazu analityk ";
                                        break;

                                    case "A(UZUP)":
                                        lblDefKontTekst1.Text = lblDefKontTekst1.Text + "MA: Analityka uzupełniana przy księgowaniu ";
                                        break;

                                    case "A(PLKONT)":
                                        lblDefKontTekst1.Text = lblDefKontTekst1.Text + "MA: Wybrana analityka z planu kont ";
                                        break;

                                    case "A(KONW)":
                                        lblDefKontTekst1.Text = lblDefKontTekst1.Text + "MA: Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji ";
                                        break;
                                }
                            }
                            catch
                            {
                            }

                            break;

                        // A row of any other type leaves only scheme adding available.
                        default:
                            btnDefinicjaDopiszDekret.Enabled= false;
                            btnDefinicjaDopiszPozycje.Enabled = false;
                            btnDefinicjaKolejnosc.Enabled= false;
                            btnDefinicjaUsun.Enabled= false;
                            btnDefinicjaZmien.Enabled= false;
                            btnWykazKopia.Enabled = false;
                        
                            btnsWykaz.BtnDopisz.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                            btnDrukuj.Enabled = false;
                            btnsWykaz.BtnUsun.Enabled = false;
                            btnsWykaz.BtnZmien.Enabled = false;

                            break;
                    }
                }
                catch
                {
                    btnsWykaz.BtnDopisz.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                    btnDrukuj.Enabled = false;
                    btnsWykaz.BtnUsun.Enabled = false;
                    btnsWykaz.BtnZmien.Enabled = false;
                    btnDefinicjaDopiszDekret.Enabled = false;
                    btnDefinicjaDopiszPozycje.Enabled = false;
                    btnDefinicjaKolejnosc.Enabled = false;
                    btnDefinicjaUsun.Enabled = false;
                    btnDefinicjaZmien.Enabled = false;
                    btnWykazKopia.Enabled = false;
                }

            }
            else
            {
                btnsWykaz.BtnDopisz.Enabled = upr.CzyUprawniony("FK", "DEF", "SCHEMWYK", "EDYCJA");
                btnDrukuj.Enabled = false;
                btnsWykaz.BtnUsun.Enabled = false;
                btnsWykaz.BtnZmien.Enabled = false;
                btnDefinicjaDopiszDekret.Enabled = false;
                btnDefinicjaDopiszPozycje.Enabled = false;
                btnDefinicjaKolejnosc.Enabled = false;
                btnDefinicjaUsun.Enabled = false;
                btnDefinicjaZmien.Enabled = false;
                btnWykazKopia.Enabled = false;
            }
        }

        /// <summary>
        /// The controller returns the new scheme, or null when the user cancels; after a reload the
        /// grid selects it by symbol at level 0, the scheme level. Level 1 with three key pairs is
        /// used for definitions throughout this form.
        /// </summary>
        private void btnsWykaz_DopiszClick(object sender, EventArgs e)
        {
            var sch = cntrl.DopiszWykaz(ds, this);
            if (sch != null)
            {
                SetData();
                dg._UstawNaWierszu(0, "SySchematu", sch.sySchematu);
            }
        }

        private void btnsWykaz_DrukujClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also reached by a double-click on the grid in picker mode. If nothing usable is selected, the form stays
        /// open and the result is null.
        /// </summary>
        private void btnsWykaz_OkClick(object sender, EventArgs e)
        {
            // Every grid level carries a SySchematu column, so accepting on a definition or
            // account row returns the scheme that row belongs to.
            try
            {
                var s = FKSchematyWykaz.DajObiekt(okres.okresO, dg._SelectedRow()["SySchematu"].ToString());
                ret = s;
                
                Close();
            }
            catch
            {
                // With no selected row the indexer throws, so ret is cleared and Close is skipped.
                ret = null;
            }
        }

        /// <summary>
        /// Resolves the scheme from the selected row at any level, because each level has
        /// SySchematu. It reports "Nie zaznaczono pozycji" when nothing is selected and hands the
        /// deletion to cntrl, showing the deletion-failure dialog if it throws.
        /// </summary>
        private void btnsWykaz_UsunClick(object sender, EventArgs e)
        {
            FKSchematyWykaz sch = null;
            try
            {
                sch = FKSchematyWykaz.DajObiekt(okres.okresO, dg._SelectedRow()["SySchematu"].ToString());
            }
            catch { }
            if (sch == null)
            {
                Standardy.OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji");
                return;
            }

            try
            {
                cntrl.UsunWykaz(sch);
                if (sch != null)
                {
                    SetData();
                }
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
            }
        }

        /// <summary>
        /// Same lookup as deletion; ModyfikujWykaz returns the saved scheme, or null on cancel. The
        /// reselection uses the returned symbol, so it still finds the row if the symbol was
        /// changed.
        /// </summary>
        private void btnsWykaz_ZmienClick(object sender, EventArgs e)
        {
            FKSchematyWykaz sch = null;
            try
            {
                sch = FKSchematyWykaz.DajObiekt(okres.okresO, dg._SelectedRow()["SySchematu"].ToString());
            }
            catch { }
            if (sch == null)
            {
                Standardy.OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji");
                return;
            }
            
            sch = cntrl.ModyfikujWykaz(sch, ds, this);
            if (sch != null)
            {
                SetData();
                dg._UstawNaWierszu(0, "SySchematu", sch.sySchematu);
            }
        }

        /// <summary>
        /// Akcja is the index into the button's Commands: 0 "Dopisz pozycję poniżej" and 1 "Dopisz
        /// pozycję powyżej". The button is enabled only on scheme and definition rows, and those
        /// are the two cases the lookups below handle.
        /// </summary>
        private void btnDefinicjaDopiszPozycje_CommandClick(object sender, DropDownClickEventArgs args)
        {
            // On a scheme row this stays null, and npoz stays 0 because the property access throws
            // into the empty catch.
            DSSchematyDekretacji.FKSchematyDefRow drw = null;
            try
            {
                drw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefRow;
            }
            catch { }
            int npoz = 0;
            try
            {
                npoz = drw.NrPozycjiKs;
            }
            catch { }
            FKSchematyWykaz wykaz = null;
            try
            {
                // The scheme comes from the definition row; on a scheme row the null reference
                // lands in the catch, which reads the scheme row instead.
                wykaz = FKSchematyWykaz.DajObiekt(okres.okresO, drw.SySchematu);                
            }
            catch 
            {
                DSSchematyDekretacji.FKSchematyWykazRow wrw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyWykazRow;
                wykaz = FKSchematyWykaz.DajObiekt(okres.okresO, wrw.SySchematu);   
            }

            FKSchematyDef definicja = null;

            switch (args.Akcja)
            {
                // Below: the new position takes the next number. From definition position 3 this
                // passes 4; from a scheme row, 0 becomes 1. New positions always start with decree
                // number 1.
                case 0:
                    npoz++;
                    definicja = cntrl.DopiszPozycje(npoz, 1, upr, cntrl, wykaz, FrmSchematyDekretacjiOkno2DM.Tryb.Pozycja, this);
                    if (definicja != null)
                    {
                        SetData();
                        dg._UstawNaWierszu(1, "SySchematu", definicja.sySchematu, "NrDekretu", definicja.nrDekretu.ToString(), "NrPozycjiKs", definicja.nrPozycjiKs.ToString());
                    }
                    break;
                // Above: the current number is passed unchanged, so position 3 passes 3. From a
                // scheme row the 0 is raised to 1, making both commands equal there.
                case 1:
                    if (npoz == 0)
                    {
                        npoz = 1;
                    }
                    definicja = cntrl.DopiszPozycje(npoz, 1, upr, cntrl, wykaz, FrmSchematyDekretacjiOkno2DM.Tryb.Pozycja, this);
                    if (definicja != null)
                    {
                        SetData();
                        dg._UstawNaWierszu(1, "SySchematu", definicja.sySchematu, "NrDekretu", definicja.nrDekretu.ToString(), "NrPozycjiKs", definicja.nrPozycjiKs.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Unchecking also clears the filter row, so a hidden filter neither limits the grid nor
        /// reaches the printouts through fr.Filter.
        /// </summary>
        private void chkFiltr_CheckedChanged(object sender, EventArgs e)
        {
            fr.Visible = chkFiltr.Checked;
            if (!chkFiltr.Checked)
            {
                fr.Clear();
            }
        }

        /// <summary>
        /// Adds a decree within the selected position using Tryb.Dekret. The button is enabled only
        /// on definition rows, so drw is expected to be set. Command 0 places the decree below, and
        /// command 1 places it above.
        /// </summary>
        private void btnDefinicjaDopiszDekret_CommandClick(object sender, DropDownClickEventArgs args)
        {
            DSSchematyDekretacji.FKSchematyDefRow drw = null;
            try
            {
                drw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefRow;
            }
            catch { }

            int ndek = 0;
            try
            {
                ndek = drw.NrDekretu;
            }
            catch { }
            FKSchematyWykaz wykaz = null;
            try
            {
                wykaz = FKSchematyWykaz.DajObiekt(okres.okresO, drw.SySchematu);
            }
            catch
            {
                DSSchematyDekretacji.FKSchematyWykazRow wrw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyWykazRow;
                wykaz = FKSchematyWykaz.DajObiekt(okres.okresO, wrw.SySchematu);
            }

            FKSchematyDef definicja = null;
            
            switch (args.Akcja)
            {
                // Below: with NrDekretu 2 the new decree gets 3, in the same position.
                case 0:
                    ndek++;
                    definicja = cntrl.DopiszPozycje(drw.NrPozycjiKs, ndek, upr, cntrl, wykaz, FrmSchematyDekretacjiOkno2DM.Tryb.Dekret, this);
                    if (definicja != null)
                    {
                        SetData();
                        dg._UstawNaWierszu(1, "SySchematu", definicja.sySchematu, "NrDekretu", definicja.nrDekretu.ToString(), "NrPozycjiKs", definicja.nrPozycjiKs.ToString());
                    }
                    break;
                // Above: with NrDekretu 2 the value 2 is passed unchanged; a 0 is raised to 1.
                case 1:
                    if (ndek == 0)
                    {
                        ndek = 1;
                    }
                    definicja = cntrl.DopiszPozycje(drw.NrPozycjiKs, ndek, upr, cntrl, wykaz, FrmSchematyDekretacjiOkno2DM.Tryb.Dekret, this);
                    if (definicja != null)
                    {
                        SetData();
                        dg._UstawNaWierszu(1, "SySchematu", definicja.sySchematu, "NrDekretu", definicja.nrDekretu.ToString(), "NrPozycjiKs", definicja.nrPozycjiKs.ToString());
                    }
                    break;
            }            
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            dg.CollapseAll();
        }

        /// <summary>
        /// Reloads the definition object from its four keys taken from the selected row and opens
        /// the editor through cntrl. The grid is then reloaded and reselected with the keys of the
        /// object loaded before editing. Any failure, including having no definition row selected,
        /// is reported as a failed modification.
        /// </summary>
        private void btnDefinicjaZmien_Click(object sender, EventArgs e)
        {
            DSSchematyDekretacji.FKSchematyDefRow drw = null;
            try
            {
                drw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefRow;
            }
            catch { }

            try
            {
                // The key columns are round-tripped through their text to int.Parse to get plain
                // ints.
                FKSchematyDef definicja = FKSchematyDef.DajObiekt((int)drw.OkresO, drw.SySchematu, int.Parse(drw.NrPozycjiKs.ToString()), int.Parse(drw.NrDekretu.ToString()));
                cntrl.ModyfikujDefinicje(definicja, this);
                if (definicja != null)
                {
                    SetData();
                    dg._UstawNaWierszu(1, "SySchematu", definicja.sySchematu, "NrDekretu", definicja.nrDekretu.ToString(), "NrPozycjiKs", definicja.nrPozycjiKs.ToString());
                }
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
            }
        }

        /// <summary>
        /// Deletes only after the user answers Yes to the confirmation. Errors in loading or
        /// deleting the definition, including a missing selection, go to the deletion-failure
        /// dialog; the outer empty catch absorbs anything else.
        /// </summary>
        private void btnDefinicjaUsun_Click(object sender, EventArgs e)
        {
            DSSchematyDekretacji.FKSchematyDefRow drw = null;
            try
            {
                drw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyDefRow;

                DialogResult res = OknaDialogowe.Usunac(this);
                if (DialogResult.Yes == res)
                {
                    try
                    {
                        FKSchematyDef definicja = FKSchematyDef.DajObiekt((int)drw.OkresO, drw.SySchematu, int.Parse(drw.NrPozycjiKs.ToString()), int.Parse(drw.NrDekretu.ToString()));
                        cntrl.UsunDefInternal(definicja);
                        SetData();
                    }
                    catch (Exception ex)
                    {
                        Standardy.OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
                    }
                }
            }
            catch { }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            dg.ExpandAll(1);
        }

        /// <summary>
        /// The button is enabled only on scheme rows. The controller returns the created copy, or
        /// null on cancel, and the copy is selected after the reload.
        /// </summary>
        private void btnWykazKopia_Click(object sender, EventArgs e)
        {
            DSSchematyDekretacji.FKSchematyWykazRow wrw = dg._SelectedRow() as DSSchematyDekretacji.FKSchematyWykazRow;
            var wyk = cntrl.Kopia(FKSchematyWykaz.DajObiekt((int)wrw.OkresO, wrw.SySchematu), this);
            if (wyk != null)
            {
                SetData();
                dg._UstawNaWierszu(0, "SySchematu", wyk.sySchematu);
            }
        }

        /// <summary>
        /// The selected row's scheme symbol is captured first so the same scheme can be reselected
        /// after the reload. With no selected row the indexer throws before SetData runs, and the
        /// empty catch ends the handler without reloading.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                string sySchematu = dg._SelectedRow()["SySchematu"].ToString();
                SetData();
                dg._UstawNaWierszu(0, "SySchematu", sySchematu);
            }
            catch
            {
            }
        }

        #region Wydruk

        /// <summary>
        /// Akcja indexes btnDrukuj's Commands: 0 "Wykaz schematów" prints the scheme list and 1
        /// "Schematy dekretacji" prints the full definitions.
        /// </summary>
        private void btnDrukuj_CommandClick(object sender, DropDownClickEventArgs args)
        {
            switch (args.Akcja)
            {
                case 0:
                    WydrukW();
                    break;
                case 1:
                    WydrukS();
                    break;
            }
        }

        /// <summary>
        /// Prints the scheme list. The report layouts are reloaded from the form's resources, so
        /// each print starts from the stored definitions. The print dataset is emptied and the
        /// on-screen filter is applied to its binding source. The print options window receives the
        /// report parts, a column-to-caption map and four default columns. Data is loaded only
        /// after f.Anuluj is found false, and PokazSlownik then shows the result.
        /// </summary>
        private void WydrukW()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSchematyDekretacji));
            this.repWDetale.ReportDefinition = resources.GetString("repWDetale.ReportDefinition");
            this.repWRaportWyboru.ReportDefinition = resources.GetString("repWRaportWyboru.ReportDefinition");
            this.repWTabelaNazw.ReportDefinition = resources.GetString("repWTabelaNazw.ReportDefinition");
            this.repWTabelaNumerow.ReportDefinition = resources.GetString("repWTabelaNumerow.ReportDefinition");
            this.repWTabelaFiltra.ReportDefinition = resources.GetString("repWTabelaFiltra.ReportDefinition");
            this.repWLegenda.ReportDefinition = resources.GetString("repWLegenda.ReportDefinition");
            #region kol
            dsWydrukW.FKSchematyWykaz.Clear();
            this.bdsWydrukW.Filter = this.fr.Filter;
            // Keys are the upper-case column names of the scheme table and values are the captions
            // offered in the print options window.
            Dictionary<string, string> kol = new Dictionary<string, string>();
            kol.Add("RDREJESTRU", "Rodzaj");
            kol.Add("SYSCHEMATU", "Symbol");
            kol.Add("NZSCHEMATU", "Nazwa");
            kol.Add("CZYSUMAKONTO", "Suma");
            kol.Add("SYROZRACHTRAN", "Rodzaj rozrachunku");
            kol.Add("CZYOKRESWAZ", "Okres");
            kol.Add("TRESCSALG", "Treść");
            #endregion
            using (f = new FrmWydruk(this, upr, "NFK", "FK-SL-SCHEM-DEK", repWRaportWyboru, repWLegenda, repWTabelaNazw, repWTabelaNumerow, repWDetale, repWTabelaFiltra, bdsWydrukW, kol, okres, "RDREJESTRU", "SYSCHEMATU", "NZSCHEMATU", "CZYSUMAKONTO"))
            {
                // When the options window was cancelled nothing is loaded or shown; the using
                // block still disposes f.
                if (f.Anuluj)
                {
                    return;
                }
                #region shared
                cntrl.GetDataWydrukW(dsWydrukW);
                repWDetale.DataSource.Recordset = bdsWydrukW;
                
                // Header lines are built from texts supplied by f and from the period's start and
                // end dates.
                repWRaportWyboru.Fields["Linia1"].Text = f.DajTekst(30003) + " : SCH-WYK " + f.DajTekst(380);
                repWRaportWyboru.Fields["Linia2"].Text = f.DajTekst(10) + " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();

                f.PokazSlownik();
                #endregion
            }
        }

        /// <summary>
        /// Prepares the definitions printout: index is reset, layouts are reloaded from resources,
        /// the caption map is rebuilt and the on-screen filter is applied. The four nested
        /// subreports are then fetched from the fresh layout through field paths that must exist in
        /// the layout, and their handlers and binding sources are set. Each subreport pair, WN and
        /// MA, shares one binding source, and their StartSection handlers read its current row.
        /// </summary>
        private void PrzygotujWydrukS()
        {
            index = 0;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSchematyDekretacji));
            this.repSDetale.ReportDefinition = resources.GetString("repSDetale.ReportDefinition");
            this.repSRaportWyboru.ReportDefinition = resources.GetString("repSRaportWyboru.ReportDefinition");
            this.repSTabelaNazw.ReportDefinition = resources.GetString("repSTabelaNazw.ReportDefinition");
            this.repSTabelaNumerow.ReportDefinition = resources.GetString("repSTabelaNumerow.ReportDefinition");
            this.repSTabelaFiltra.ReportDefinition = resources.GetString("repSTabelaFiltra.ReportDefinition");
            #region kol
            tab = new Dictionary<string, string>();
            tab.Add("RDREJESTRU", "Rodzaj");
            tab.Add("SYSCHEMATU", "Symbol");
            tab.Add("NZSCHEMATU", "Nazwa");
            tab.Add("CZYSUMAKONTO", "Suma");
            tab.Add("SYROZRACHTRAN", "Rodzaj rozrachunku");
            tab.Add("CZYOKRESWAZ", "Okres");
            tab.Add("TRESCSALG", "Treść");
            #endregion
            this.bdsWydrukS.Filter = this.fr.Filter;
            #region CreateSubreport
            // Each subreport sits two field levels deep, inside a grouping subreport, for example
            // FKSchematyDefKontSubreport then FKSchematyDefKontWNSubreport.
            this.repDefKontWN = this.repSDetale.Fields["FKSchematyDefKontSubreport"].Subreport.Fields["FKSchematyDefKontWNSubreport"].Subreport;
            this.repDefKontMA = this.repSDetale.Fields["FKSchematyDefKontSubreport"].Subreport.Fields["FKSchematyDefKontMASubreport"].Subreport;
            this.repDefDUWN = this.repSDetale.Fields["FKSchematyDefDUSubreport"].Subreport.Fields["FKSchematyDefDUWNSubreport"].Subreport;
            this.repDefDUMA = this.repSDetale.Fields["FKSchematyDefDUSubreport"].Subreport.Fields["FKSchematyDefDUMASubreport"].Subreport;
            this.repDefDUWN.StartReport += new EventHandler(this.repDefDUWN_StartReport);
            this.repDefDUWN.StartSection += new ReportEventHandler(this.repDefDUWN_StartSection);
            this.repDefDUMA.StartReport += new EventHandler(this.repDefDUMA_StartReport);
            this.repDefDUMA.StartSection += new ReportEventHandler(this.repDefDUMA_StartSection);
            this.repDefKontWN.StartReport += new EventHandler(this.repDefKontWN_StartReport);
            this.repDefKontWN.StartSection += new ReportEventHandler(this.repDefKontWN_StartSection);
            this.repDefKontMA.StartReport += new EventHandler(this.repDefKontMA_StartReport);
            this.repDefKontMA.StartSection += new ReportEventHandler(this.repDefKontMA_StartSection);
            #endregion
            repSDetale.DataSource.Recordset = bdsWydrukS;
            repDefKontWN.DataSource.Recordset = bdsWydrukSDefKont;
            repDefKontMA.DataSource.Recordset = bdsWydrukSDefKont;
            repDefDUWN.DataSource.Recordset = bdsWydrukSDefDU;
            repDefDUMA.DataSource.Recordset = bdsWydrukSDefDU;
        }

        /// <summary>
        /// Prints full scheme definitions. After the options window, the child tables are cleared
        /// before FKSchematyDef, so no account or dictionary row remains for a cleared definition.
        /// The definitions are then loaded; account and dictionary detail is fetched per printed
        /// row by repSDetale_StartSection. Parameter "20KlNWyd" equal to "False" gives one printout
        /// for all schemes; any other value prints each scheme separately.
        /// </summary>
        private void WydrukS()
        {
            PrzygotujWydrukS();
            using (f = new FrmWydruk(this, upr, "NFK", "FK-SL-SCHEM-DEK", repSRaportWyboru, null, repSTabelaNazw, repSTabelaNumerow, repSDetale, repSTabelaFiltra, bdsWydrukS, tab, okres, ""))
            {
                if (f.Anuluj)
                {
                    return;
                }
                dsWydrukS.FKSchematyDefKont.Clear();
                dsWydrukS.FKSchematyDefDU.Clear();
                dsWydrukS.FKSchematyDef.Clear();
                cntrl.GetDataWydrukS(dsWydrukS);
                if (f.DajWartoscParametru("20KlNWyd") == bool.FalseString)
                {
                    repSRaportWyboru.Fields["Linia1"].Text = f.DajTekst(30003) + " : SCH-DEK " + f.DajTekst(380);
                    repSRaportWyboru.Fields["Linia2"].Text = f.DajTekst(10) + " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();
                    f.PokazSlownik();
                }
                else
                {
                    // The scheme list is loaded and filtered like the screen, and one printout is
                    // shown for each remaining scheme.
                    dsWydrukS.FKSchematyWykaz.Clear();
                    cntrl.GetWykazDataWydrukS(dsWydrukS);
                    bdsWydrukSWykaz.Filter = this.fr.Filter;
                    for (int i = 0; i < bdsWydrukSWykaz.Count; i++)
                    {
                        // PrzygotujWydrukS runs again for every scheme so index restarts at 0. It
                        // also resets bdsWydrukS.Filter to the screen filter, which the next line
                        // replaces, so the screen filter acts here only through the scheme list.
                        PrzygotujWydrukS();
                        DSSchematyDekretacjiWydrukS.FKSchematyWykazRow wrw = (DSSchematyDekretacjiWydrukS.FKSchematyWykazRow)((DataRowView)bdsWydrukSWykaz[i]).Row;
                        // Single quotes are doubled, as DataColumn expressions require; a symbol
                        // A'B becomes the filter SySchematu='A''B'.
                        bdsWydrukS.Filter = "SySchematu='" + wrw.SySchematu.Replace("'", "''") + "'";

                        repSRaportWyboru.Fields["Linia1"].Text = f.DajTekst(30003) + " : SCH-DEK " + f.DajTekst(380);
                        repSRaportWyboru.Fields["Linia2"].Text = f.DajTekst(10) + " " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();
                        f.PokazSlownik();
                    }
                }
            }
        }

        /// <summary>
        /// For each MA account-level detail it reads the row at the binding source's current
        /// position. An empty PoziomKontoMA hides the detail section; otherwise Linia is set for
        /// the main report's separator line.
        /// </summary>
        private void repDefKontMA_StartSection(object sender, ReportEventArgs e)
        {
            C1Report r = sender as C1Report;

            if (e.Section == SectionTypeEnum.Detail)
            {
                // Sprawdzanie konta, czy jest puste
                string cell = ((DataRowView)this.bdsWydrukSDefKont.Current).Row["PoziomKontoMA"].ToString();
                if (cell == "")
                {
                    r.Sections[SectionTypeEnum.Detail].Visible = false;
                }
                else
                {
                    Linia = true;
                }
            }
        }

        /// <summary>
        /// StartSection only ever hides the detail section, so each run of this subreport begins by
        /// making it visible again.
        /// </summary>
        private void repDefKontMA_StartReport(object sender, EventArgs e)
        {
            C1Report r = sender as C1Report;

            {
                r.Sections[SectionTypeEnum.Detail].Visible = true;
            }
        }

        /// <summary>
        /// WN counterpart of the MA handler: an empty PoziomKontoWN hides the detail, and any other
        /// value sets Linia.
        /// </summary>
        private void repDefKontWN_StartSection(object sender, ReportEventArgs e)
        {
            C1Report r = sender as C1Report;

            if (e.Section == SectionTypeEnum.Detail)
            {
                // Sprawdzanie konta, czy jest puste
                string cell = ((DataRowView)this.bdsWydrukSDefKont.Current).Row["PoziomKontoWN"].ToString();
                if (cell == "")
                {
                    r.Sections[SectionTypeEnum.Detail].Visible = false;
                }
                else
                {
                    Linia = true;
                }
            }
        }

        /// <summary>
        /// Restores detail visibility at the start of each WN subreport run, since StartSection can
        /// only hide it.
        /// </summary>
        private void repDefKontWN_StartReport(object sender, EventArgs e)
        {
            C1Report r = sender as C1Report;

            {
                r.Sections[SectionTypeEnum.Detail].Visible = true;
            }
        }

        /// <summary>
        /// For each detail section the "Line" field follows Linia as set by subreport detail that
        /// has run so far. Then the account and dictionary data for the definition at index are
        /// loaded by its scheme, position and decree, and index advances. index must therefore stay
        /// in step with the order in which bdsWydrukS rows are printed, and bdsWydrukS[index]
        /// addresses the filtered view.
        /// </summary>
        private void repSDetale_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                if (this.Linia == true)
                {
                    repSDetale.Fields["Line"].Visible = true;
                }
                else
                {
                    repSDetale.Fields["Line"].Visible = false;
                }

                {
                    DSSchematyDekretacjiWydrukS.FKSchematyDefRow dr = (DSSchematyDekretacjiWydrukS.FKSchematyDefRow)((DataRowView)bdsWydrukS[index]).Row;
                    cntrl.GetDetailDataWydrukS(dsWydrukS, dr.SySchematu.ToString(), int.Parse(dr.NrPozycjiKs.ToString()),
                                               int.Parse(dr.NrDekretu.ToString()));
                    index++;
                }
            }
            // With parameter "10KlNStr" equal to "True", each group footer forces a page break
            // before its PageBreak field, except after the last row. For example, with 3 rows
            // index reaches 3 after the third detail, equals Count, and no trailing break is
            // added.
            if (e.Section == SectionTypeEnum.GroupFooter1)
            {
                if (f.DajWartoscParametru("10KlNStr") == bool.TrueString)
                {
                    if (index == bdsWydrukS.Count)
                    {
                        repSDetale.Fields["PageBreak"].ForcePageBreak = ForcePageBreakEnum.None;
                    }
                    else 
                    {
                        repSDetale.Fields["PageBreak"].ForcePageBreak = ForcePageBreakEnum.Before;
                    }                    
                }
                else
                {
                    repSDetale.Fields["PageBreak"].ForcePageBreak = ForcePageBreakEnum.None;
                }
            }
        }

        /// <summary>
        /// Dictionary-value subreport, MA side: an empty SySlowMA in the current row of
        /// bdsWydrukSDefDU hides the detail; any other value sets Linia.
        /// </summary>
        private void repDefDUMA_StartSection(object sender, ReportEventArgs e)
        {
            C1Report r = sender as C1Report;

            if (e.Section == SectionTypeEnum.Detail)
            {
                // Sprawdzanie konta, czy jest puste
                string cell = ((DataRowView)this.bdsWydrukSDefDU.Current).Row["SySlowMA"].ToString();
                if (cell == "")
                {
                    r.Sections[SectionTypeEnum.Detail].Visible = false;
                }
                else
                {
                    Linia = true;
                }
            }
        }

        /// <summary>
        /// Makes the MA dictionary detail visible again at the start of each run.
        /// </summary>
        private void repDefDUMA_StartReport(object sender, EventArgs e)
        {
            C1Report r = sender as C1Report;

            {
                r.Sections[SectionTypeEnum.Detail].Visible = true;
            }
        }

        /// <summary>
        /// WN side of the dictionary-value subreport, keyed on SySlowWN.
        /// </summary>
        private void repDefDUWN_StartSection(object sender, ReportEventArgs e)
        {
            C1Report r = sender as C1Report;

            if (e.Section == SectionTypeEnum.Detail)
            {
                // Sprawdzanie konta, czy jest puste
                string cell = ((DataRowView)this.bdsWydrukSDefDU.Current).Row["SySlowWN"].ToString();
                if (cell == "")
                {
                    r.Sections[SectionTypeEnum.Detail].Visible = false;
                }
                else
                {
                    Linia = true;
                }
            }
        }

        /// <summary>
        /// Makes the WN dictionary detail visible again at the start of each run.
        /// </summary>
        private void repDefDUWN_StartReport(object sender, EventArgs e)
        {
            C1Report r = sender as C1Report;

            {
                r.Sections[SectionTypeEnum.Detail].Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Attached to dg by the designer and to each definition grid in SetupColumns; only
        /// definition grids react. A click on a "DU WN" or "DU MA" cell whose value is not "False",
        /// the cells drawn with an icon, opens FrmSchematyDekretacjiOkno4 modally for that row's
        /// scheme, position and decree in the current period. Any error is silently ignored.
        /// </summary>
        private void dg_Click(object sender, EventArgs e)
        {
            try
            {
                C1FlexDataTree gr = sender as C1FlexDataTree;
                ITypedList olvl = (gr.DataSource as ITypedList);
                DataTable dt = (gr.DataSource as DataTable);

                string tName = "";
                if (olvl == null) { tName = dt.TableName; } else { tName = olvl.GetListName(null); }
                switch (tName)
                {
                    case "FKSchematyWykaz":
                        break;

                    case "FKSchematyDef":
                        string s = gr.Cols[gr.Col].Caption;
                        switch (s)
                        {
                            case "DU WN":
                                if (gr[gr.Row, gr.Col].ToString() != "False")
                                {
                                    // The keys come from the clicked row of the same grid; the
                                    // using block disposes the window after it closes.
                                    using (FrmSchematyDekretacjiOkno4 fs = new FrmSchematyDekretacjiOkno4(gr[gr.Row, "SySchematu"].ToString(), int.Parse(gr[gr.Row, "NrPozycjiKs"].ToString()), int.Parse(gr[gr.Row, "NrDekretu"].ToString()), okres))
                                    {
                                        fs.ShowDialog(this);
                                    }
                                }
                                break;

                            case "DU MA":
                                if (gr[gr.Row, gr.Col].ToString() != "False")
                                {
                                    using (FrmSchematyDekretacjiOkno4 fs = new FrmSchematyDekretacjiOkno4(gr[gr.Row, "SySchematu"].ToString(), int.Parse(gr[gr.Row, "NrPozycjiKs"].ToString()), int.Parse(gr[gr.Row, "NrDekretu"].ToString()), okres))
                                    {
                                        fs.ShowDialog(this);
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The hidden Accept button is the form's AcceptButton and also handles dg.DoubleClick, so
        /// Enter and double-click both end here. Outside picker mode, when OK is not visible, they
        /// do nothing.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (!btnsWykaz.BtnOkVisible)
            {
                return;
            }
            // Null arguments are passed because btnsWykaz_OkClick does not read them.
            btnsWykaz_OkClick(null, null);
        }

        /// <summary>
        /// The button state is initialised through the selection handler before the status labels
        /// are blanked, so those labels start empty even if a row is already selected. The optional
        /// preselection from Szukaj runs last.
        /// </summary>
        private void FrmSchematyDekretacji_Load(object sender, EventArgs e)
        {
            dg_AfterRowColChange(null, null);
            lblOper.Text = "";
            lblDataCzas.Text = "";
            lblOperZaloz.Text = "";
            lblDataCzasZaloz.Text = "";
            if (!string.IsNullOrEmpty(SySchematuDoZaznaczenia))
            {
                dg._UstawNaWierszu2(0, "SySchematu", SySchematuDoZaznaczenia);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for non-control components such as the binding sources and the form extender;
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip mnuMenu;
        private System.Windows.Forms.ToolStripMenuItem schematyDekretacjiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitSchematyDekretacji;
        private System.Windows.Forms.ToolStripMenuItem planKontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitPlanKont;
        private System.Windows.Forms.ToolStripMenuItem obiektyEwidencyjneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitFKObEw;
        private System.Windows.Forms.ToolStripMenuItem mitXNagObEw;
        private System.Windows.Forms.ToolStripMenuItem słownikiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mitXTabVAT;
        private System.Windows.Forms.ToolStripMenuItem mitKwotyDoDekretacji;
        private System.Windows.Forms.ToolStripMenuItem mitKlasyfikacjaPozycjiDokumentu;
        private System.Windows.Forms.ToolStripMenuItem mitRelacjaRejestrKonto;
        private System.Windows.Forms.ToolStripMenuItem mitKonwersjaObiektKontoAnal;
        private System.Windows.Forms.ToolStripMenuItem mitRodzTranRozrach;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCollapse;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private InfraFormExtender infraFormExtender1;
        /// <summary>
        /// The schemes tree; the designer sets DrawMode to OwnerDraw, which C1FlexGrid needs before
        /// OwnerDrawCell is raised.
        /// </summary>
        private C1FlexDataTree dg;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private InfraForm5Buttons btnsWykaz;
        private System.Windows.Forms.Button btnDefinicjaUsun;
        private System.Windows.Forms.Button btnDefinicjaKolejnosc;
        private System.Windows.Forms.Button btnDefinicjaZmien;
        private System.Windows.Forms.Button btnWykazKopia;
        private System.Windows.Forms.CheckBox chkFiltr;
        /// <summary>
        /// Screen dataset filled by cntrl.GetData; its relations give the grid its scheme,
        /// definition and account levels.
        /// </summary>
        private DSSchematyDekretacji ds;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.StatusStrip statusStrip3;
        private System.Windows.Forms.StatusStrip statusStrip4;
        /// <summary>
        /// Drop-down buttons report the index of the chosen entry in their Commands array as
        /// args.Akcja.
        /// </summary>
        private DropDownButton btnDefinicjaDopiszPozycje;
        private DropDownButton btnDefinicjaDopiszDekret;
        private System.Windows.Forms.ToolStripButton btnExpand;
        private DropDownButton btnDrukuj;
        /// <summary>
        /// Report parts prefixed repW build the scheme-list printout, and those prefixed repS build
        /// the definitions printout.
        /// </summary>
        private C1Report repWRaportWyboru;
        private C1Report repWTabelaNazw;
        private C1Report repWTabelaNumerow;
        private C1Report repWTabelaFiltra;
        private C1Report repWDetale;
        private C1Report repWLegenda;
        /// <summary>
        /// Print dataset for the scheme list, reached through bdsWydrukW on its FKSchematyWykaz
        /// table.
        /// </summary>
        private DSSchematyDekretacjiWydrukW dsWydrukW;
        private System.Windows.Forms.BindingSource bdsWydrukW;
        private C1Report repSRaportWyboru;
        private C1Report repSTabelaNazw;
        private C1Report repSTabelaNumerow;
        private C1Report repSTabelaFiltra;
        private C1Report repSDetale;
        /// <summary>
        /// Print dataset for definitions; the binding sources below expose its definition,
        /// account-level, dictionary-value and scheme tables to the reports and the per-scheme
        /// loop.
        /// </summary>
        private DSSchematyDekretacjiWydrukS dsWydrukS;
        private System.Windows.Forms.BindingSource bdsWydrukS;
        private System.Windows.Forms.BindingSource bdsWydrukSDefKont;
        private System.Windows.Forms.BindingSource bdsWydrukSDefDU;
        private System.Windows.Forms.BindingSource bdsWydrukSWykaz;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblOper;
        private System.Windows.Forms.ToolStripStatusLabel lblDataCzas;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel lblOperZaloz;
        private System.Windows.Forms.ToolStripStatusLabel lblDataCzasZaloz;
        /// <summary>
        /// Three status lines, one for scheme, definition and account-level information, filled by
        /// dg_AfterRowColChange.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblWykazTekst1;
        private System.Windows.Forms.ToolStripStatusLabel lblDefinicjaTekst1;
        private System.Windows.Forms.ToolStripStatusLabel lblDefKontTekst1;
        /// <summary>
        /// Invisible button used only as AcceptButton; its handler forwards to the OK action in
        /// picker mode.
        /// </summary>
        private System.Windows.Forms.Button btnAccept;

        /// <summary>
        /// Standard designer disposal: components releases the container members, and the base
        /// class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It binds dg to the whole dataset, which the constructor
        /// replaces with the scheme table. It wires the main grid's SetupColumns,
        /// AfterRowColChange, Click and DoubleClick events, the button events and repSDetale's
        /// StartSection. The OK button starts hidden, report layouts are loaded from resources, and
        /// each binding source is tied to its print table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchematyDekretacji));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.lblWykazTekst1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip3 = new System.Windows.Forms.StatusStrip();
            this.lblDefinicjaTekst1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip4 = new System.Windows.Forms.StatusStrip();
            this.lblDefKontTekst1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOper = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDataCzas = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperZaloz = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDataCzasZaloz = new System.Windows.Forms.ToolStripStatusLabel();
            this.dg = new C1FlexDataTree();
            this.ds = new DSSchematyDekretacji();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDefinicjaDopiszDekret = new DropDownButton();
            this.btnDefinicjaDopiszPozycje = new DropDownButton();
            this.btnDefinicjaUsun = new System.Windows.Forms.Button();
            this.btnDefinicjaKolejnosc = new System.Windows.Forms.Button();
            this.btnDefinicjaZmien = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnDrukuj = new DropDownButton();
            this.chkFiltr = new System.Windows.Forms.CheckBox();
            this.btnWykazKopia = new System.Windows.Forms.Button();
            this.btnsWykaz = new InfraForm5Buttons();
            this.infraFormExtender1 = new InfraFormExtender(this.components);
            this.mnuMenu = new System.Windows.Forms.MenuStrip();
            this.schematyDekretacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitSchematyDekretacji = new System.Windows.Forms.ToolStripMenuItem();
            this.planKontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitPlanKont = new System.Windows.Forms.ToolStripMenuItem();
            this.obiektyEwidencyjneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitFKObEw = new System.Windows.Forms.ToolStripMenuItem();
            this.mitXNagObEw = new System.Windows.Forms.ToolStripMenuItem();
            this.słownikiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mitXTabVAT = new System.Windows.Forms.ToolStripMenuItem();
            this.mitKwotyDoDekretacji = new System.Windows.Forms.ToolStripMenuItem();
            this.mitKlasyfikacjaPozycjiDokumentu = new System.Windows.Forms.ToolStripMenuItem();
            this.mitRelacjaRejestrKonto = new System.Windows.Forms.ToolStripMenuItem();
            this.mitKonwersjaObiektKontoAnal = new System.Windows.Forms.ToolStripMenuItem();
            this.mitRodzTranRozrach = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnExpand = new System.Windows.Forms.ToolStripButton();
            this.btnCollapse = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.repWRaportWyboru = new C1Report();
            this.repWTabelaNazw = new C1Report();
            this.repWTabelaNumerow = new C1Report();
            this.repWTabelaFiltra = new C1Report();
            this.repWDetale = new C1Report();
            this.dsWydrukW = new DSSchematyDekretacjiWydrukW();
            this.repWLegenda = new C1Report();
            this.bdsWydrukW = new System.Windows.Forms.BindingSource(this.components);
            this.repSRaportWyboru = new C1Report();
            this.repSTabelaNazw = new C1Report();
            this.repSTabelaNumerow = new C1Report();
            this.repSTabelaFiltra = new C1Report();
            this.repSDetale = new C1Report();
            this.dsWydrukS = new DSSchematyDekretacjiWydrukS();
            this.bdsWydrukS = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWydrukSDefKont = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWydrukSDefDU = new System.Windows.Forms.BindingSource(this.components);
            this.bdsWydrukSWykaz = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            this.statusStrip3.SuspendLayout();
            this.statusStrip4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mnuMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repWRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaNazw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaFiltra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydrukW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWLegenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSRaportWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaNazw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaNumerow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaFiltra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydrukS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSDefKont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSDefDU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSWykaz)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip2);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip3);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip4);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dg);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFormExtender1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(927, 479);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(927, 616);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMenu);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip2
            // 
            this.statusStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblWykazTekst1});
            this.statusStrip2.Location = new System.Drawing.Point(0, 0);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(927, 22);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 1;
            // 
            // lblWykazTekst1
            // 
            this.lblWykazTekst1.Name = "lblWykazTekst1";
            this.lblWykazTekst1.Size = new System.Drawing.Size(38, 17);
            this.lblWykazTekst1.Text = "(brak)";
            // 
            // statusStrip3
            // 
            this.statusStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDefinicjaTekst1});
            this.statusStrip3.Location = new System.Drawing.Point(0, 22);
            this.statusStrip3.Name = "statusStrip3";
            this.statusStrip3.Size = new System.Drawing.Size(927, 22);
            this.statusStrip3.SizingGrip = false;
            this.statusStrip3.TabIndex = 2;
            // 
            // lblDefinicjaTekst1
            // 
            this.lblDefinicjaTekst1.Name = "lblDefinicjaTekst1";
            this.lblDefinicjaTekst1.Size = new System.Drawing.Size(38, 17);
            this.lblDefinicjaTekst1.Text = "(brak)";
            // 
            // statusStrip4
            // 
            this.statusStrip4.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDefKontTekst1});
            this.statusStrip4.Location = new System.Drawing.Point(0, 44);
            this.statusStrip4.Name = "statusStrip4";
            this.statusStrip4.Size = new System.Drawing.Size(927, 22);
            this.statusStrip4.SizingGrip = false;
            this.statusStrip4.TabIndex = 3;
            // 
            // lblDefKontTekst1
            // 
            this.lblDefKontTekst1.Name = "lblDefKontTekst1";
            this.lblDefKontTekst1.Size = new System.Drawing.Size(38, 17);
            this.lblDefKontTekst1.Text = "(brak)";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblOper,
            this.lblDataCzas,
            this.toolStripStatusLabel4,
            this.lblOperZaloz,
            this.lblDataCzasZaloz});
            this.statusStrip1.Location = new System.Drawing.Point(0, 66);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(927, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "Ostatnia aktualizacja:";
            // 
            // lblOper
            // 
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(33, 17);
            this.lblOper.Text = "Oper";
            // 
            // lblDataCzas
            // 
            this.lblDataCzas.Name = "lblDataCzas";
            this.lblDataCzas.Size = new System.Drawing.Size(55, 17);
            this.lblDataCzas.Text = "DataCzas";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel4.Text = "Założenie";
            // 
            // lblOperZaloz
            // 
            this.lblOperZaloz.Name = "lblOperZaloz";
            this.lblOperZaloz.Size = new System.Drawing.Size(61, 17);
            this.lblOperZaloz.Text = "OperZaloz";
            // 
            // lblDataCzasZaloz
            // 
            this.lblDataCzasZaloz.Name = "lblDataCzasZaloz";
            this.lblDataCzasZaloz.Size = new System.Drawing.Size(83, 17);
            this.lblDataCzasZaloz.Text = "DataCzasZaloz";
            // 
            // dg
            // 
            this.dg.AllowEditing = false;
            this.dg.CellNoteManager = null;
            this.dg.ColumnInfo = resources.GetString("dg.ColumnInfo");
            this.dg.DataSource = this.ds;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dg.ExtendLastColEx = false;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.Name = "dg";
            this.dg.Rows.Count = 2;
            this.dg.Rows.DefaultSize = 17;
            this.dg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.dg.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.None;
            this.dg.Size = new System.Drawing.Size(927, 394);
            this.dg.StyleInfo = resources.GetString("dg.StyleInfo");
            this.dg.TabIndex = 3;
            this.dg.SetupColumns += new System.EventHandler(this.c1FlexDataTree1_SetupColumns);
            this.dg.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dg_AfterRowColChange);
            this.dg.Click += new System.EventHandler(this.dg_Click);
            this.dg.DoubleClick += new System.EventHandler(this.btnAccept_Click);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSSchematyDekretacji";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDefinicjaDopiszDekret);
            this.groupBox2.Controls.Add(this.btnDefinicjaDopiszPozycje);
            this.groupBox2.Controls.Add(this.btnDefinicjaUsun);
            this.groupBox2.Controls.Add(this.btnDefinicjaKolejnosc);
            this.groupBox2.Controls.Add(this.btnDefinicjaZmien);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 394);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(927, 43);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definicja";
            // 
            // btnDefinicjaDopiszDekret
            // 
            this.btnDefinicjaDopiszDekret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefinicjaDopiszDekret.ButtonText = "Do&pisz dekret";
            this.btnDefinicjaDopiszDekret.Commands = new string[] {
        "Dopisz dekret poniżej",
        "Dopisz dekret powyżej"};
            this.btnDefinicjaDopiszDekret.Location = new System.Drawing.Point(578, 14);
            this.btnDefinicjaDopiszDekret.Name = "btnDefinicjaDopiszDekret";
            this.btnDefinicjaDopiszDekret.Size = new System.Drawing.Size(100, 24);
            this.btnDefinicjaDopiszDekret.TabIndex = 6;
            this.btnDefinicjaDopiszDekret.Text = "Do&pisz dekret";
            this.btnDefinicjaDopiszDekret.CommandClick += new DropDownButton.DropDownClick(this.btnDefinicjaDopiszDekret_CommandClick);
            // 
            // btnDefinicjaDopiszPozycje
            // 
            this.btnDefinicjaDopiszPozycje.ButtonText = "D&opisz pozycję";
            this.btnDefinicjaDopiszPozycje.Commands = new string[] {
        "Dopisz pozycję poniżej",
        "Dopisz pozycję powyżej"};
            this.btnDefinicjaDopiszPozycje.Location = new System.Drawing.Point(12, 14);
            this.btnDefinicjaDopiszPozycje.Name = "btnDefinicjaDopiszPozycje";
            this.btnDefinicjaDopiszPozycje.Size = new System.Drawing.Size(100, 24);
            this.btnDefinicjaDopiszPozycje.TabIndex = 5;
            this.btnDefinicjaDopiszPozycje.Text = "D&opisz pozycję";
            this.btnDefinicjaDopiszPozycje.CommandClick += new DropDownButton.DropDownClick(this.btnDefinicjaDopiszPozycje_CommandClick);
            // 
            // btnDefinicjaUsun
            // 
            this.btnDefinicjaUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefinicjaUsun.Location = new System.Drawing.Point(846, 14);
            this.btnDefinicjaUsun.Name = "btnDefinicjaUsun";
            this.btnDefinicjaUsun.Size = new System.Drawing.Size(75, 23);
            this.btnDefinicjaUsun.TabIndex = 4;
            this.btnDefinicjaUsun.Text = "U&suń";
            this.btnDefinicjaUsun.UseVisualStyleBackColor = true;
            this.btnDefinicjaUsun.Click += new System.EventHandler(this.btnDefinicjaUsun_Click);
            // 
            // btnDefinicjaKolejnosc
            // 
            this.btnDefinicjaKolejnosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefinicjaKolejnosc.Location = new System.Drawing.Point(765, 14);
            this.btnDefinicjaKolejnosc.Name = "btnDefinicjaKolejnosc";
            this.btnDefinicjaKolejnosc.Size = new System.Drawing.Size(75, 23);
            this.btnDefinicjaKolejnosc.TabIndex = 3;
            this.btnDefinicjaKolejnosc.Text = "Ko&lejność";
            this.btnDefinicjaKolejnosc.UseVisualStyleBackColor = true;
            this.btnDefinicjaKolejnosc.Visible = false;
            // 
            // btnDefinicjaZmien
            // 
            this.btnDefinicjaZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefinicjaZmien.Location = new System.Drawing.Point(684, 14);
            this.btnDefinicjaZmien.Name = "btnDefinicjaZmien";
            this.btnDefinicjaZmien.Size = new System.Drawing.Size(75, 23);
            this.btnDefinicjaZmien.TabIndex = 2;
            this.btnDefinicjaZmien.Text = "Z&mień";
            this.btnDefinicjaZmien.UseVisualStyleBackColor = true;
            this.btnDefinicjaZmien.Click += new System.EventHandler(this.btnDefinicjaZmien_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAccept);
            this.groupBox1.Controls.Add(this.btnDrukuj);
            this.groupBox1.Controls.Add(this.chkFiltr);
            this.groupBox1.Controls.Add(this.btnWykazKopia);
            this.groupBox1.Controls.Add(this.btnsWykaz);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 437);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(927, 42);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wykaz";
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.Location = new System.Drawing.Point(441, 14);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 4;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.ButtonText = "D&rukuj";
            this.btnDrukuj.Commands = new string[] {
        "Wykaz schematów",
        "Schematy dekretacji"};
            this.btnDrukuj.Location = new System.Drawing.Point(765, 13);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(75, 24);
            this.btnDrukuj.TabIndex = 3;
            this.btnDrukuj.Text = "D&rukuj";
            this.btnDrukuj.CommandClick += new DropDownButton.DropDownClick(this.btnDrukuj_CommandClick);
            // 
            // chkFiltr
            // 
            this.chkFiltr.AutoSize = true;
            this.chkFiltr.Location = new System.Drawing.Point(6, 17);
            this.chkFiltr.Name = "chkFiltr";
            this.chkFiltr.Size = new System.Drawing.Size(42, 17);
            this.chkFiltr.TabIndex = 2;
            this.chkFiltr.Text = "&Filtr";
            this.chkFiltr.UseVisualStyleBackColor = true;
            this.chkFiltr.CheckedChanged += new System.EventHandler(this.chkFiltr_CheckedChanged);
            // 
            // btnWykazKopia
            // 
            this.btnWykazKopia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWykazKopia.Location = new System.Drawing.Point(846, 13);
            this.btnWykazKopia.Name = "btnWykazKopia";
            this.btnWykazKopia.Size = new System.Drawing.Size(75, 23);
            this.btnWykazKopia.TabIndex = 1;
            this.btnWykazKopia.Text = "&Kopia";
            this.btnWykazKopia.UseVisualStyleBackColor = true;
            this.btnWykazKopia.Click += new System.EventHandler(this.btnWykazKopia_Click);
            // 
            // btnsWykaz
            // 
            this.btnsWykaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.btnsWykaz.BtnDopisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsWykaz.BtnDopisz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnsWykaz.BtnDopisz.Location = new System.Drawing.Point(81, 0);
            this.btnsWykaz.BtnDopisz.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.btnsWykaz.BtnDopisz.Name = "btnDopisz";
            this.btnsWykaz.BtnDopisz.TabIndex = 2;
            this.btnsWykaz.BtnDopisz.Text = "&Dopisz";
            this.btnsWykaz.BtnDopisz.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.btnsWykaz.BtnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsWykaz.BtnDrukuj.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnsWykaz.BtnDrukuj.Location = new System.Drawing.Point(324, 0);
            this.btnsWykaz.BtnDrukuj.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.btnsWykaz.BtnDrukuj.Name = "btnDrukuj";
            this.btnsWykaz.BtnDrukuj.TabIndex = 5;
            this.btnsWykaz.BtnDrukuj.Text = "D&rukuj";
            this.btnsWykaz.BtnDrukuj.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.btnsWykaz.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsWykaz.BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnsWykaz.BtnOk.Location = new System.Drawing.Point(323, 29);
            this.btnsWykaz.BtnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnsWykaz.BtnOk.Name = "btnOk";
            this.btnsWykaz.BtnOk.TabIndex = 1;
            this.btnsWykaz.BtnOk.Text = "&OK";
            this.btnsWykaz.BtnOk.UseVisualStyleBackColor = true;
            this.btnsWykaz.BtnOk.Visible = false;
            this.btnsWykaz.BtnOkVisible = false;
            // 
            // 
            // 
            this.btnsWykaz.BtnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsWykaz.BtnUsun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnsWykaz.BtnUsun.Location = new System.Drawing.Point(243, 0);
            this.btnsWykaz.BtnUsun.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.btnsWykaz.BtnUsun.Name = "btnUsun";
            this.btnsWykaz.BtnUsun.TabIndex = 4;
            this.btnsWykaz.BtnUsun.Text = "&Usuń";
            this.btnsWykaz.BtnUsun.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.btnsWykaz.BtnZmien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsWykaz.BtnZmien.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnsWykaz.BtnZmien.Location = new System.Drawing.Point(162, 0);
            this.btnsWykaz.BtnZmien.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.btnsWykaz.BtnZmien.Name = "btnZmien";
            this.btnsWykaz.BtnZmien.TabIndex = 3;
            this.btnsWykaz.BtnZmien.Text = "&Zmień";
            this.btnsWykaz.BtnZmien.UseVisualStyleBackColor = true;
            this.btnsWykaz.Location = new System.Drawing.Point(441, 13);
            this.btnsWykaz.Margin = new System.Windows.Forms.Padding(0);
            this.btnsWykaz.Name = "btnsWykaz";
            this.btnsWykaz.Size = new System.Drawing.Size(399, 23);
            this.btnsWykaz.TabIndex = 0;
            this.btnsWykaz.OkClick += new System.EventHandler(this.btnsWykaz_OkClick);
            this.btnsWykaz.DopiszClick += new System.EventHandler(this.btnsWykaz_DopiszClick);
            this.btnsWykaz.ZmienClick += new System.EventHandler(this.btnsWykaz_ZmienClick);
            this.btnsWykaz.UsunClick += new System.EventHandler(this.btnsWykaz_UsunClick);
            this.btnsWykaz.DrukujClick += new System.EventHandler(this.btnsWykaz_DrukujClick);
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(356, 91);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            this.infraFormExtender1.TabStop = false;
            // 
            // mnuMenu
            // 
            this.mnuMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.mnuMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schematyDekretacjiToolStripMenuItem,
            this.planKontToolStripMenuItem,
            this.obiektyEwidencyjneToolStripMenuItem,
            this.słownikiToolStripMenuItem});
            this.mnuMenu.Location = new System.Drawing.Point(0, 0);
            this.mnuMenu.Name = "mnuMenu";
            this.mnuMenu.Size = new System.Drawing.Size(927, 24);
            this.mnuMenu.TabIndex = 0;
            this.mnuMenu.Text = "mnuMenu";
            // 
            // schematyDekretacjiToolStripMenuItem
            // 
            this.schematyDekretacjiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitSchematyDekretacji});
            this.schematyDekretacjiToolStripMenuItem.Name = "schematyDekretacjiToolStripMenuItem";
            this.schematyDekretacjiToolStripMenuItem.Size = new System.Drawing.Size(125, 20);
            this.schematyDekretacjiToolStripMenuItem.Text = "Schematy dekretacji";
            // 
            // mitSchematyDekretacji
            // 
            this.mitSchematyDekretacji.Name = "mitSchematyDekretacji";
            this.mitSchematyDekretacji.Size = new System.Drawing.Size(180, 22);
            this.mitSchematyDekretacji.Text = "Schematy dekretacji";
            // 
            // planKontToolStripMenuItem
            // 
            this.planKontToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitPlanKont});
            this.planKontToolStripMenuItem.Name = "planKontToolStripMenuItem";
            this.planKontToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.planKontToolStripMenuItem.Text = "Plan kont";
            // 
            // mitPlanKont
            // 
            this.mitPlanKont.Name = "mitPlanKont";
            this.mitPlanKont.Size = new System.Drawing.Size(124, 22);
            this.mitPlanKont.Text = "Plan kont";
            this.mitPlanKont.Click += new System.EventHandler(this.mitPlanKont_Click);
            // 
            // obiektyEwidencyjneToolStripMenuItem
            // 
            this.obiektyEwidencyjneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitFKObEw,
            this.mitXNagObEw});
            this.obiektyEwidencyjneToolStripMenuItem.Name = "obiektyEwidencyjneToolStripMenuItem";
            this.obiektyEwidencyjneToolStripMenuItem.Size = new System.Drawing.Size(129, 20);
            this.obiektyEwidencyjneToolStripMenuItem.Text = "Obiekty ewidencyjne";
            // 
            // mitFKObEw
            // 
            this.mitFKObEw.Name = "mitFKObEw";
            this.mitFKObEw.Size = new System.Drawing.Size(267, 22);
            this.mitFKObEw.Text = "Obiekty ewidencyjne FK";
            this.mitFKObEw.Click += new System.EventHandler(this.mitFKObEw_Click);
            // 
            // mitXNagObEw
            // 
            this.mitXNagObEw.Name = "mitXNagObEw";
            this.mitXNagObEw.Size = new System.Drawing.Size(267, 22);
            this.mitXNagObEw.Text = "Obiekty ewidencyjne systemu INFRA";
            this.mitXNagObEw.Click += new System.EventHandler(this.mitXNagObEw_Click);
            // 
            // słownikiToolStripMenuItem
            // 
            this.słownikiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitXTabVAT,
            this.mitKwotyDoDekretacji,
            this.mitKlasyfikacjaPozycjiDokumentu,
            this.mitRelacjaRejestrKonto,
            this.mitKonwersjaObiektKontoAnal,
            this.mitRodzTranRozrach});
            this.słownikiToolStripMenuItem.Name = "słownikiToolStripMenuItem";
            this.słownikiToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.słownikiToolStripMenuItem.Text = "Słowniki";
            // 
            // mitXTabVAT
            // 
            this.mitXTabVAT.Name = "mitXTabVAT";
            this.mitXTabVAT.Size = new System.Drawing.Size(303, 22);
            this.mitXTabVAT.Text = "Tabela VAT";
            this.mitXTabVAT.Click += new System.EventHandler(this.mitXTabVAT_Click);
            // 
            // mitKwotyDoDekretacji
            // 
            this.mitKwotyDoDekretacji.Name = "mitKwotyDoDekretacji";
            this.mitKwotyDoDekretacji.Size = new System.Drawing.Size(303, 22);
            this.mitKwotyDoDekretacji.Text = "Kwoty do dekretacji";
            this.mitKwotyDoDekretacji.Click += new System.EventHandler(this.mitKwotyDoDekretacji_Click);
            // 
            // mitKlasyfikacjaPozycjiDokumentu
            // 
            this.mitKlasyfikacjaPozycjiDokumentu.Name = "mitKlasyfikacjaPozycjiDokumentu";
            this.mitKlasyfikacjaPozycjiDokumentu.Size = new System.Drawing.Size(303, 22);
            this.mitKlasyfikacjaPozycjiDokumentu.Text = "Klasyfikacja pozycji dokumentu";
            this.mitKlasyfikacjaPozycjiDokumentu.Click += new System.EventHandler(this.mitKlasyfikacjaPozycjiDokumentu_Click);
            // 
            // mitRelacjaRejestrKonto
            // 
            this.mitRelacjaRejestrKonto.Name = "mitRelacjaRejestrKonto";
            this.mitRelacjaRejestrKonto.Size = new System.Drawing.Size(303, 22);
            this.mitRelacjaRejestrKonto.Text = "Relacja Rejestr - Konto";
            this.mitRelacjaRejestrKonto.Click += new System.EventHandler(this.mitRelacjaRejestrKonto_Click);
            // 
            // mitKonwersjaObiektKontoAnal
            // 
            this.mitKonwersjaObiektKontoAnal.Name = "mitKonwersjaObiektKontoAnal";
            this.mitKonwersjaObiektKontoAnal.Size = new System.Drawing.Size(303, 22);
            this.mitKonwersjaObiektKontoAnal.Text = "Tabele konwersji Obiekt - Konto - Analityka";
            this.mitKonwersjaObiektKontoAnal.Click += new System.EventHandler(this.mitKonwersjaObiektKontoAnal_Click);
            // 
            // mitRodzTranRozrach
            // 
            this.mitRodzTranRozrach.Name = "mitRodzTranRozrach";
            this.mitRodzTranRozrach.Size = new System.Drawing.Size(303, 22);
            this.mitRodzTranRozrach.Text = "Rodzaje transakcji rozrachunkowych";
            this.mitRodzTranRozrach.Click += new System.EventHandler(this.mitRodzTranRozrach_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExpand,
            this.btnCollapse,
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(81, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnExpand
            // 
            this.btnExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExpand.Image = ((System.Drawing.Image)(resources.GetObject("btnExpand.Image")));
            this.btnExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(23, 22);
            this.btnExpand.Text = "toolStripButton1";
            this.btnExpand.ToolTipText = "Rozwiń wszystko";
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // btnCollapse
            // 
            this.btnCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCollapse.Image = ((System.Drawing.Image)(resources.GetObject("btnCollapse.Image")));
            this.btnCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new System.Drawing.Size(23, 22);
            this.btnCollapse.Text = "toolStripButton2";
            this.btnCollapse.ToolTipText = "Zwiń";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "toolStripButton3";
            this.btnRefresh.ToolTipText = "Odśwież";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // repWRaportWyboru
            // 
            this.repWRaportWyboru.DataSource.DataObject = this.ds;
            this.repWRaportWyboru.ReportDefinition = resources.GetString("repWRaportWyboru.ReportDefinition");
            this.repWRaportWyboru.ReportName = "FKSchematyWykaz Report";
            // 
            // repWTabelaNazw
            // 
            this.repWTabelaNazw.DataSource.DataObject = this.ds;
            this.repWTabelaNazw.ReportDefinition = resources.GetString("repWTabelaNazw.ReportDefinition");
            this.repWTabelaNazw.ReportName = "FKSchematyWykaz Report";
            // 
            // repWTabelaNumerow
            // 
            this.repWTabelaNumerow.DataSource.DataObject = this.ds;
            this.repWTabelaNumerow.ReportDefinition = resources.GetString("repWTabelaNumerow.ReportDefinition");
            this.repWTabelaNumerow.ReportName = "FKSchematyWykaz Report";
            // 
            // repWTabelaFiltra
            // 
            this.repWTabelaFiltra.DataSource.DataObject = this.ds;
            this.repWTabelaFiltra.ReportDefinition = resources.GetString("repWTabelaFiltra.ReportDefinition");
            this.repWTabelaFiltra.ReportName = "FKSchematyWykaz Report";
            // 
            // repWDetale
            // 
            this.repWDetale.DataSource.DataObject = this.dsWydrukW;
            this.repWDetale.ReportDefinition = resources.GetString("repWDetale.ReportDefinition");
            this.repWDetale.ReportName = "FKSchematyWykaz Report";
            // 
            // dsWydrukW
            // 
            this.dsWydrukW.DataSetName = "DSSchematyDekretacjiWydrukW";
            this.dsWydrukW.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // repWLegenda
            // 
            this.repWLegenda.DataSource.DataObject = this.ds;
            this.repWLegenda.ReportDefinition = resources.GetString("repWLegenda.ReportDefinition");
            this.repWLegenda.ReportName = "FKSchematyWykaz Report";
            // 
            // bdsWydrukW
            // 
            this.bdsWydrukW.DataMember = "FKSchematyWykaz";
            this.bdsWydrukW.DataSource = this.dsWydrukW;
            // 
            // repSRaportWyboru
            // 
            this.repSRaportWyboru.DataSource.DataObject = this.ds;
            this.repSRaportWyboru.ReportDefinition = resources.GetString("repSRaportWyboru.ReportDefinition");
            this.repSRaportWyboru.ReportName = "FKSchematyWykaz Report";
            // 
            // repSTabelaNazw
            // 
            this.repSTabelaNazw.DataSource.DataObject = this.ds;
            this.repSTabelaNazw.ReportDefinition = resources.GetString("repSTabelaNazw.ReportDefinition");
            this.repSTabelaNazw.ReportName = "FKSchematyWykaz Report";
            // 
            // repSTabelaNumerow
            // 
            this.repSTabelaNumerow.DataSource.DataObject = this.ds;
            this.repSTabelaNumerow.ReportDefinition = resources.GetString("repSTabelaNumerow.ReportDefinition");
            this.repSTabelaNumerow.ReportName = "FKSchematyWykaz Report";
            // 
            // repSTabelaFiltra
            // 
            this.repSTabelaFiltra.DataSource.DataObject = this.ds;
            this.repSTabelaFiltra.ReportDefinition = resources.GetString("repSTabelaFiltra.ReportDefinition");
            this.repSTabelaFiltra.ReportName = "FKSchematyWykaz Report";
            // 
            // repSDetale
            // 
            this.repSDetale.DataSource.DataObject = this.dsWydrukS;
            this.repSDetale.ReportDefinition = resources.GetString("repSDetale.ReportDefinition");
            this.repSDetale.ReportName = "FKSchematyWykaz Report";
            this.repSDetale.StartSection += new ReportEventHandler(this.repSDetale_StartSection);
            // 
            // dsWydrukS
            // 
            this.dsWydrukS.DataSetName = "DSSchematyDekretacjiWydrukS";
            this.dsWydrukS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsWydrukS
            // 
            this.bdsWydrukS.DataMember = "FKSchematyDef";
            this.bdsWydrukS.DataSource = this.dsWydrukS;
            // 
            // bdsWydrukSDefKont
            // 
            this.bdsWydrukSDefKont.DataMember = "FKSchematyDefKont";
            this.bdsWydrukSDefKont.DataSource = this.dsWydrukS;
            // 
            // bdsWydrukSDefDU
            // 
            this.bdsWydrukSDefDU.DataMember = "FKSchematyDefDU";
            this.bdsWydrukSDefDU.DataSource = this.dsWydrukS;
            // 
            // bdsWydrukSWykaz
            // 
            this.bdsWydrukSWykaz.DataMember = "FKSchematyWykaz";
            this.bdsWydrukSWykaz.DataSource = this.dsWydrukS;
            // 
            // FrmSchematyDekretacji
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 616);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.mnuMenu;
            this.Name = "FrmSchematyDekretacji";
            this.Text = "FK - Schematy dekretacji";
            this.Load += new System.EventHandler(this.FrmSchematyDekretacji_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.statusStrip3.ResumeLayout(false);
            this.statusStrip3.PerformLayout();
            this.statusStrip4.ResumeLayout(false);
            this.statusStrip4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mnuMenu.ResumeLayout(false);
            this.mnuMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repWRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaNazw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWTabelaFiltra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydrukW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repWLegenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSRaportWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaNazw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaNumerow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSTabelaFiltra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repSDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWydrukS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSDefKont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSDefDU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsWydrukSWykaz)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
