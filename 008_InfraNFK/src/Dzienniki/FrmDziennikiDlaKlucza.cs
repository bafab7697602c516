/*
 * Shows the journal rows that make up one chosen key (a register kind, a register or a document)
 * in separate tabs for postings, documents and registers, plus a per-account turnover and balance
 * summary. On load it builds the selection parameters, copies the rows tied to the key from the
 * caller's dataset into a private clone by matching period, year, month and identifier columns,
 * and starts a background computation of the account summary. Ordering, extra sums, the sums-only
 * flag and the account level are kept per tab slot in arrays cloned from the caller. Every change
 * goes through UstawParametry, which rebuilds ParametryDziennikow and the parameter panel before
 * the grids are refreshed. A guard flag turns nested UstawParametry calls into no-ops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.NFK;
using Infra.NFK.PlanKont;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.Pomocnicze;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Testy;
using System.Linq;

namespace Infra.NFK.Dzienniki
{
    /// <summary>
    /// Form that holds the key row, the caller's dataset and the parameter state, and drives the
    /// grids, the popups and the background summary worker.
    /// </summary>
    public class FrmDziennikiDlaKlucza : Form
    {
        Uprawnienia upr;
        KodOpis funkcja;
        /// <summary>
        /// One of "RDREJESTRU", "REJESTRY" or "DOWODY"; UstawDane and PrzepiszParametryWyboru cast
        /// obiektDziennikaKlucz to the matching typed row, and any other value makes UstawDane
        /// throw.
        /// </summary>
        string rodzajDziennikaKlucz;
        DataRow obiektDziennikaKlucz;
        /// <summary>
        /// Private clone filled only with the rows that belong to the key; all three grids and the
        /// summary computation are bound to it, never to dsKlucza.
        /// </summary>
        DSDzienniki ds;
        /// <summary>
        /// Caller's full dataset; only read, as the source for the row lookups and for the default
        /// sort orders.
        /// </summary>
        DSDzienniki dsKlucza;
        ParametryDziennikow parametry;
        /// <summary>
        /// Current parameter list; replaced as a whole in UstawParametry, so any code that read the
        /// old array keeps its own reference.
        /// </summary>
        FKWartDomyslnePar[] parametryTab;
        CntrlZarzadzanieRaportami cZarzadzanie;
        CntrlDzienniki cntrl;
        /// <summary>
        /// The per-tab arrays below are indexed by tcDzienniki.SelectedIndex; the constructor
        /// replaces these initial 4-element arrays with clones of the caller's arrays.
        /// </summary>
        XRaportySort[] zastosowanaDefinicjaUporzadkownia = new XRaportySort[4];
        /// <summary>
        /// Sort string in dataset column names for each tab slot; slots 0, 1 and 2 are also copied
        /// into the Dekrety, Dowody and Rejestry definitions in UstawParametry.
        /// </summary>
        string[] zastosowaneUporzadkowanieDefinicja = new string[4];
        string[] zastosowaneUporzadkowanieOpis = new string[4];
        /// <summary>
        /// Column names chosen for extra sums per slot; a null or empty entry means no extra sums,
        /// and UstawParametry then forces sums-only off.
        /// </summary>
        string[][] zastosowaneDodatkoweSumy = new string[4][];
        bool[] zastosowaneTylkoSumy = new bool[4];
        /// <summary>
        /// Re-entry guard for UstawParametry; while true, any call, including the ones made from
        /// ZastosujTylkoSumy and ZastosujDodatkoweSumy, returns at once.
        /// </summary>
        bool blokadaZmianyParametrow = false;

        /// <summary>
        /// Summary rows for every account, filled on the worker thread; the filtered array is
        /// derived from it so changing the account level does not need a full recalculation.
        /// </summary>
        private KontaDoZestObrotySalda[] daneObrotyISalda;
        private KontaDoZestObrotySalda[] daneObrotyISaldaPrzefiltrowane;
        
        XOkresy okres;
        private Infra.Formy.RedrawManager redrawManager;

        /// <summary>
        /// Takes the key row and the caller's dataset and parameters; the heavy work is deferred to
        /// the Load handler.
        /// </summary>
        public FrmDziennikiDlaKlucza(Uprawnienia upr, KodOpis funkcja, 
            string rodzajDziennikaKlucz, DataRow obiektDziennikaKlucz, DSDzienniki ds, ParametryDziennikow parametry, FKWartDomyslnePar[] parametryTab,
            XRaportySort[] zastosowanaDefinicjaUporzadkownia, string[] zastosowaneUporzadkowanieDefinicja, string[] zastosowaneUporzadkowanieOpis, string[][] zastosowaneDodatkoweSumy, bool[] zastosowaneTylkoSumy, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            // The grids need the period before UstawDane binds data to them on Load.
            dgDekrety.Okres = okres;
            dgDowody.Okres = okres;
            dgRejestry.Okres = okres;

            this.upr = upr;
            this.funkcja = funkcja;
            this.rodzajDziennikaKlucz = rodzajDziennikaKlucz;
            this.obiektDziennikaKlucz = obiektDziennikaKlucz;
            this.dsKlucza = ds;
            this.parametry = parametry;
            this.parametryTab = parametryTab;

            // The arrays are cloned so that sorting and sum choices made in this form never change
            // the caller's arrays.
            this.zastosowanaDefinicjaUporzadkownia = (XRaportySort[])zastosowanaDefinicjaUporzadkownia.Clone();
            this.zastosowaneUporzadkowanieDefinicja = (string[])zastosowaneUporzadkowanieDefinicja.Clone();
            this.zastosowaneUporzadkowanieOpis = (string[])zastosowaneUporzadkowanieOpis.Clone();
            // Clone of a jagged array copies only the outer array, so the loop below clones each
            // inner array; null entries stay null.
            this.zastosowaneDodatkoweSumy = (string[][])zastosowaneDodatkoweSumy.Clone();
            for (int i = 0; i < zastosowaneDodatkoweSumy.Length; i++)
            {
                if (zastosowaneDodatkoweSumy[i] != null)
                {
                    this.zastosowaneDodatkoweSumy[i] = (string[])zastosowaneDodatkoweSumy[i].Clone();
                }
            }
            this.zastosowaneTylkoSumy = (bool[])zastosowaneTylkoSumy.Clone();

            // Both controllers are created after InitializeComponent, and every method that uses
            // them runs only from Load or later events.
            cntrl = new CntrlDzienniki(upr, okres);
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            lblKlucz.Font = new System.Drawing.Font(lblKlucz.Font, System.Drawing.FontStyle.Bold);

            gridObrotySalda.Init(upr, okres);
        }

        #region Właściwości

        /// <summary>
        /// Journal kind of the selected tab, read from its Tag: "DEKRETY", "DOWODY" or "REJESTRY";
        /// the summary tab has no Tag, so the result is null there.
        /// </summary>
        private string RodzajDziennika
        {
            get
            {
                return tcDzienniki.SelectedTab.Tag as string;
            }
        }

        /// <summary>
        /// True only on the three journal tabs; false on the account summary tab, which switches
        /// the parameter panel to the account-level controls.
        /// </summary>
        private bool CzyDzienniki
        {
            get
            {
                return !string.IsNullOrEmpty(RodzajDziennika);
            }
        }

        /// <summary>
        /// Maps the selected tab to its grid; returns null on the summary tab, so callers must only
        /// use it while CzyDzienniki is true.
        /// </summary>
        private UCGridDzienniki GridRodzajuDziennika
        {
            get
            {
                switch (RodzajDziennika)
                {
                    case "DEKRETY":
                        return dgDekrety;
                    case "DOWODY":
                        return dgDowody;
                    case "REJESTRY":
                        return dgRejestry;
                    default:
                        return null;
                }
            }
        }

        #endregion Właściwości

        #region Dane siatki

        /// <summary>
        /// Fills the private dataset with the key's rows, removes the tabs of levels above the key,
        /// binds the remaining grids and then starts the summary worker.
        /// </summary>
        private void UstawDane()
        {
            // DataSet.Clone copies the schema but no rows, so ds starts empty; the default-view
            // sorts are not part of the schema and are copied by hand so the grids keep the
            // caller's ordering.
            this.ds = (DSDzienniki)dsKlucza.Clone();
            ds.Dekrety.DefaultView.Sort = dsKlucza.Dekrety.DefaultView.Sort;
            ds.Dowody.DefaultView.Sort = dsKlucza.Dowody.DefaultView.Sort;
            ds.Rejestry.DefaultView.Sort = dsKlucza.Rejestry.DefaultView.Sort;
            ds.RdRejestru.DefaultView.Sort = dsKlucza.RdRejestru.DefaultView.Sort;
            
            // A register kind walks three levels: each matching register, each document of that
            // register and each posting of that document is imported.
            if (this.rodzajDziennikaKlucz == "RDREJESTRU")
            {
                DSDzienniki.RdRejestruRow rdRejestruRow = (DSDzienniki.RdRejestruRow)this.obiektDziennikaKlucz;
                
                DSDzienniki.RejestryRow[] rejestry = this.DajRejestryZRdRejestru(rdRejestruRow);
                foreach (DSDzienniki.RejestryRow rejestryRow in rejestry)
                {
                    // ImportRow copies the row values and state into ds; the rows of dsKlucza
                    // themselves are not moved.
                    ds.Rejestry.ImportRow(rejestryRow);
                    DSDzienniki.DowodyRow[] dowody = this.DajDowodyZRejestru(rejestryRow);
                    foreach (DSDzienniki.DowodyRow dowodyRow in dowody)
                    {
                        ds.Dowody.ImportRow(dowodyRow);
                        DSDzienniki.DekretyRow[] dekrety = this.DajDekretyZDowodu(dowodyRow);
                        foreach (DSDzienniki.DekretyRow dekretyRow in dekrety)
                        {
                            ds.Dekrety.ImportRow(dekretyRow);
                        }
                    }
                }

                this.dgDekrety.UstawDane(ds, parametry, "DEKRETY", new BindingSource(ds, ds.Dekrety.TableName));
                this.dgDowody.UstawDane(ds, parametry, "DOWODY", new BindingSource(ds, ds.Dowody.TableName));
                this.dgRejestry.UstawDane(ds, parametry, "REJESTRY", new BindingSource(ds, ds.Rejestry.TableName));
            }
            else if (this.rodzajDziennikaKlucz == "REJESTRY")
            {
                // A single register is the key, so the registers tab is removed and only documents
                // and postings are loaded.
                tcDzienniki.TabPages.Remove(tabRejestry);

                DSDzienniki.RejestryRow rejestryRow = (DSDzienniki.RejestryRow)this.obiektDziennikaKlucz;
                DSDzienniki.DowodyRow[] dowody = this.DajDowodyZRejestru(rejestryRow);
                foreach (DSDzienniki.DowodyRow dowodyRow in dowody)
                {
                    ds.Dowody.ImportRow(dowodyRow);
                    DSDzienniki.DekretyRow[] dekrety = this.DajDekretyZDowodu(dowodyRow);
                    foreach (DSDzienniki.DekretyRow dekretyRow in dekrety)
                    {
                        ds.Dekrety.ImportRow(dekretyRow);
                    }
                }

                this.dgDekrety.UstawDane(ds, parametry, "DEKRETY", new BindingSource(ds, ds.Dekrety.TableName));
                this.dgDowody.UstawDane(ds, parametry, "DOWODY", new BindingSource(ds, ds.Dowody.TableName));
            }
            else if (this.rodzajDziennikaKlucz == "DOWODY")
            {
                // A single document is the key, so only the postings tab and the summary tab stay.
                tcDzienniki.TabPages.Remove(tabRejestry);
                tcDzienniki.TabPages.Remove(tabDowody);

                DSDzienniki.DowodyRow dowodyRow = (DSDzienniki.DowodyRow)this.obiektDziennikaKlucz;
                DSDzienniki.DekretyRow[] dekrety = this.DajDekretyZDowodu(dowodyRow);
                foreach (DSDzienniki.DekretyRow dekretyRow in dekrety)
                {
                    ds.Dekrety.ImportRow(dekretyRow);
                }

                this.dgDekrety.UstawDane(ds, parametry, "DEKRETY", new BindingSource(ds, ds.Dekrety.TableName));
            }
            else
            {
                // An unknown key kind removes all journal tabs before the exception, so only the
                // summary tab would remain.
                tcDzienniki.TabPages.Remove(tabRejestry);
                tcDzienniki.TabPages.Remove(tabDowody);
                tcDzienniki.TabPages.Remove(tabDekrety);
                throw new ArgumentException("rodzajDziennikaKlucz");
            }

            // Runs last so the worker reads a fully filled ds and the parameters set earlier in
            // Load.
            PrzeliczObortySalda();
        }
                
        #endregion Dane siatki

        #region Rodzaj dziennika klucza

        /// <summary>
        /// Z datasetu dla klucza.
        /// </summary>
        private DSDzienniki.RejestryRow[] DajRejestryZRdRejestru(DSDzienniki.RdRejestruRow kluczRow)
        {
            var retList = new List<DSDzienniki.RejestryRow>();
            List<int> kluczRng = new List<int>();
            List<int> listaRng = new List<int>();
            // Column positions are collected in pairs: kluczRng[i] in the key table is compared
            // with listaRng[i] in the searched table.
            kluczRng.Add(dsKlucza.RdRejestru.Columns.IndexOf(dsKlucza.RdRejestru.OkresOColumn));
            listaRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.OkresOColumn));
            kluczRng.Add(dsKlucza.RdRejestru.Columns.IndexOf(dsKlucza.RdRejestru.RdRejestruColumn));
            listaRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.RdRejestruColumn));
            kluczRng.Add(dsKlucza.RdRejestru.Columns.IndexOf(dsKlucza.RdRejestru.RokColumn));
            listaRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.RokColumn));
            kluczRng.Add(dsKlucza.RdRejestru.Columns.IndexOf(dsKlucza.RdRejestru.MiesColumn));
            listaRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.MiesColumn));
            foreach (DSDzienniki.RejestryRow rejestryRow in dsKlucza.Rejestry)
            {
                bool czyDoListy = true;
                for (int i = 0; i < kluczRng.Count; i++)
                {
                    // Object.Equals on the boxed cell values; for example a register whose Mies
                    // differs from the key's fails here and the rest of the columns are not
                    // checked.
                    if (!rejestryRow.ItemArray[listaRng[i]].Equals(kluczRow.ItemArray[kluczRng[i]]))
                    {
                        czyDoListy = false;
                        break;
                    }
                }
                if (czyDoListy)
                {
                    retList.Add(rejestryRow);
                }
            }
            return retList.ToArray();
        }

        /// <summary>
        /// Z datasetu dla klucza.
        /// </summary>
        private DSDzienniki.DowodyRow[] DajDowodyZRejestru(DSDzienniki.RejestryRow kluczRow)
        {
            var retList = new List<DSDzienniki.DowodyRow>();
            List<int> kluczRng = new List<int>();
            List<int> listaRng = new List<int>();
            kluczRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.OkresOColumn));
            listaRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.OkresOColumn));
            kluczRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.SyRejestruColumn));
            listaRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.SyRejestruColumn));
            kluczRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.RokColumn));
            listaRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.RokColumn));
            kluczRng.Add(dsKlucza.Rejestry.Columns.IndexOf(dsKlucza.Rejestry.MiesColumn));
            listaRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.MiesColumn));
            foreach (DSDzienniki.DowodyRow dowodyRow in dsKlucza.Dowody)
            {
                bool czyDoListy = true;
                for (int i = 0; i < kluczRng.Count; i++)
                {
                    if (!dowodyRow.ItemArray[listaRng[i]].Equals(kluczRow.ItemArray[kluczRng[i]]))
                    {
                        czyDoListy = false;
                        break;
                    }
                }
                if (czyDoListy)
                {
                    retList.Add(dowodyRow);
                }
            }
            return retList.ToArray();
        }

        /// <summary>
        /// Z datasetu dla klucza.
        /// </summary>
        private DSDzienniki.DekretyRow[] DajDekretyZDowodu(DSDzienniki.DowodyRow kluczRow)
        {
            var retList = new List<DSDzienniki.DekretyRow>();
            List<int> kluczRng = new List<int>();
            List<int> listaRng = new List<int>();
            kluczRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.OkresOColumn));
            listaRng.Add(dsKlucza.Dekrety.Columns.IndexOf(dsKlucza.Dekrety.OkresOColumn));
            kluczRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.RokColumn));
            listaRng.Add(dsKlucza.Dekrety.Columns.IndexOf(dsKlucza.Dekrety.RokColumn));
            kluczRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.MiesColumn));
            listaRng.Add(dsKlucza.Dekrety.Columns.IndexOf(dsKlucza.Dekrety.MiesColumn));
            kluczRng.Add(dsKlucza.Dowody.Columns.IndexOf(dsKlucza.Dowody.DowodNrColumn));
            listaRng.Add(dsKlucza.Dekrety.Columns.IndexOf(dsKlucza.Dekrety.DowodNrColumn));
            foreach (DSDzienniki.DekretyRow dekretyRow in dsKlucza.Dekrety)
            {
                bool czyDoListy = true;
                for (int i = 0; i < kluczRng.Count; i++)
                {
                    if (!dekretyRow.ItemArray[listaRng[i]].Equals(kluczRow.ItemArray[kluczRng[i]]))
                    {
                        czyDoListy = false;
                    }
                }
                if (czyDoListy)
                {
                    retList.Add(dekretyRow);
                }
            }
            return retList.ToArray();
        }

        #endregion Rodzaj dziennika klucza

        #region Parametry

        /// <summary>
        /// Re-applies ordering and extra sums to ds for the current journal kind and rebinds the
        /// grid through a new BindingSource, with drawing off during the work.
        /// </summary>
        private void OdswiezSiatkeZmianaUporzadkowanieSumy()
        {
            UCGridDzienniki grid = GridRodzajuDziennika;
            grid.Redraw = false;
            // The final null means no extra grid filter, unlike the filter-change path, which
            // passes the grid's filter.
            cntrl.ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, RodzajDziennika, true, null);
            grid.UstawDane(ds, parametry, RodzajDziennika, new BindingSource(ds, ds.DajTabeleDlaRodzajuDziennika(RodzajDziennika).TableName));

            grid.Redraw = true;
        }

        /// <summary>
        /// Przeliczenie sum po zmianie filtru w tabeli.</br>
        /// Filtrowanie zostało juz zaaplikowane.
        /// </summary>
        private void OdswiezSumyNaGridziePoZmianieFiltra()
        {
            GridRodzajuDziennika.Redraw = false;
            cntrl.ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, RodzajDziennika, true, GridRodzajuDziennika.DodatkowyFiltr);
            GridRodzajuDziennika.OdswiezSumyPoZmianieFiltra();
            GridRodzajuDziennika.Redraw = true;

            OdswiezOpisDekretuDgDekrety();
            OdswiezOpisDowoduDgDowody();
        }

        /// <summary>
        /// Reapplies the account-level filter to the cached full summary and redraws, with no new
        /// calculation.
        /// </summary>
        private void OdswiezObrotowkeZminaPoziomKont()
        {
            this.daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(parametry, this.daneObrotyISalda);
            OdswiezGridObrotow();
        }

        /// <summary>
        /// Builds a temporary report pattern, derives the report parameters from it, loads the grid
        /// and deletes the pattern, all inside one transaction scope.
        /// </summary>
        private void OdswiezGridObrotow()
        {
            using (IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                FKObrotySaldaWzorce obrotySaldaWzorce;
                FKObrotySaldaWzorceSzablony[] obrotySaldaWzorceSzablony;
                cntrl.StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out obrotySaldaWzorce, out obrotySaldaWzorceSzablony);
                ParametryRaportu parametryRaportu = cntrl.DajParametryDlaObrotowkiZDziennikow(parametry,
                    obrotySaldaWzorce, obrotySaldaWzorceSzablony);

                // Before the worker finishes the filtered array is still null, so an empty array
                // is passed instead.
                gridObrotySalda.UstawDane(parametryRaportu, daneObrotyISaldaPrzefiltrowane ?? new KontaDoZestObrotySalda[0]);

                cntrl.UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(obrotySaldaWzorce);
            }
        }

        /// <summary>
        /// Shows the fill-docked progress overlay over the summary tab and starts the worker;
        /// BackgroundWorker throws if it is started again while still busy.
        /// </summary>
        private void PrzeliczObortySalda()
        {
            pnlNaliczanieObrotowki.Dock = DockStyle.Fill;
            pnlNaliczanieObrotowki.Visible = true;
            bgwObrotyISalda.RunWorkerAsync();
        }

        #endregion Parametry
        
        #region Parametry wyboru

        /// <summary>
        /// Writes the parameter list, sorted by symbol, as name and value label pairs and sets the
        /// key caption from the key row.
        /// </summary>
        private void PrzepiszParametryWyboru()
        {
            CntrlZarzadzanieRaportami cntrlZarz = new CntrlZarzadzanieRaportami(upr, okres);
            var sorted = parametryTab.OrderBy(p => p.wDomSymbPar);
            foreach (FKWartDomyslnePar parametr in sorted)
            {
                // A parameter without a name is shown as "Błąd" rather than as an empty label.
                var nazwa = String.IsNullOrEmpty(parametr.wDomNzPar) ? "Błąd" : parametr.wDomNzPar;
                var wartosc = cntrlZarz.DajOpisWartosciDomyslnejDziennikaGrid(parametr.wDomSymbPar, parametr.wDomWartPar, parametr.wDomSymbFun);

                this.DodajParametrWyboruDoOpisu(nazwa, wartosc);
            }

            if (this.rodzajDziennikaKlucz == "RDREJESTRU")
            {
                DSDzienniki.RdRejestruRow row = (DSDzienniki.RdRejestruRow)this.obiektDziennikaKlucz;
                this.lblKluczOpis.Text = "Wiersze składające się na klucz - rodzaj rejestru:";
                // The key is shown as year/month/identifier, where the identifier is the register
                // kind, register symbol or document number.
                this.lblKlucz.Text = row.Rok.ToString() + "/" + row.Mies.ToString() + "/" + row.RdRejestru;
            }
            else if (this.rodzajDziennikaKlucz == "REJESTRY")
            {
                DSDzienniki.RejestryRow row = (DSDzienniki.RejestryRow)this.obiektDziennikaKlucz;
                this.lblKluczOpis.Text = "Wiersze składające się na klucz - rejestr:";
                this.lblKlucz.Text = row.Rok.ToString() + "/" + row.Mies.ToString() + "/" + row.SyRejestru;
            }
            else if (this.rodzajDziennikaKlucz == "DOWODY")
            {
                DSDzienniki.DowodyRow row = (DSDzienniki.DowodyRow)this.obiektDziennikaKlucz;
                this.lblKluczOpis.Text = "Wiersze składające się na klucz - dowód:";
                this.lblKlucz.Text = row.Rok.ToString() + "/" + row.Mies.ToString() + "/" + row.DowodNr;
            }
        }

        /// <summary>
        /// Adds two labels to the flow panel; an empty value is shown as "(brak)" in bold.
        /// </summary>
        private void DodajParametrWyboruDoOpisu(string nazwa, string wartosc)
        {
            Label lblNazwa = new Label();
            lblNazwa.Anchor = AnchorStyles.Left;
            lblNazwa.AutoSize = true;
            lblNazwa.Text = nazwa + ": ";

            Label lblWartosc = new Label();
            lblWartosc.Anchor = AnchorStyles.Left;
            lblWartosc.Text = string.IsNullOrEmpty(wartosc) ? "(brak)" : wartosc;
            lblWartosc.Font = new System.Drawing.Font(lblNazwa.Font, System.Drawing.FontStyle.Bold);
            lblWartosc.AutoSize = true;

            pnlParametry.Controls.Add(lblNazwa);
            pnlParametry.Controls.Add(lblWartosc);
        }

        /// <summary>
        /// Copies the posting and document descriptions of the selected posting into the read-only
        /// boxes; a null selection or null column clears the box.
        /// </summary>
        private void OdswiezOpisDekretuDgDekrety()
        {
            DSDzienniki.DekretyRow wybranyDekret = (DSDzienniki.DekretyRow)this.dgDekrety.WybranyWiersz;
            if (wybranyDekret != null)
            {
                if (!wybranyDekret.IsDekretOpisNull())
                {
                    txtOpisDekretuDekerty.Text = wybranyDekret.DekretOpis;
                }
                else
                {
                    txtOpisDekretuDekerty.Text = "";
                }
                if (!wybranyDekret.IsDowodOpisNull())
                {
                    txtOpisDowoduDekrety.Text = wybranyDekret.DowodOpis;
                }
                else
                {
                    txtOpisDowoduDekrety.Text = "";
                }
            }
            else
            {
                txtOpisDekretuDekerty.Text = "";
                txtOpisDowoduDekrety.Text = "";
            }
        }

        /// <summary>
        /// Same for the documents tab, using the selected document's description.
        /// </summary>
        private void OdswiezOpisDowoduDgDowody()
        {
            DSDzienniki.DowodyRow wybranyDowod = (DSDzienniki.DowodyRow)this.dgDowody.WybranyWiersz;
            if (wybranyDowod != null && !wybranyDowod.IsDowodOpisNull())
            {
                txtOpisDowoduDowody.Text = wybranyDowod.DowodOpis;
            }
            else
            {
                txtOpisDowoduDowody.Text = "";
            }
        }

        /// <summary>
        /// Returns the current pattern's columns for the journal kind as sortable columns; the flag
        /// is passed on to the controller unchanged.
        /// </summary>
        private KolumnaSortowania[] DajKolumnyDoSortowania(bool nazwaJakoPierwszaFunkcja)
        {
            KolumnaSortowania[] retTab = this.cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry, RodzajDziennika, nazwaJakoPierwszaFunkcja);
            
            return retTab;
        }

        /// <summary>
        /// Returns the columns that are both sorted under the stored sort string and listed for
        /// extra sums; for example sort "A asc, B desc" with sums [B, C] gives only B.
        /// </summary>
        private KolumnaSortowania[] DajKolumnDoDodatkowychSum()
        {
            List<KolumnaSortowania> kolumnyGotowe = new List<KolumnaSortowania>();
            if (parametry.DodatkoweSumyNrKolumn(RodzajDziennika) != null && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Length > 0)
            {
                KolumnaSortowania[] aktualneKolumny = DajKolumnyDoSortowania(false);

                // Sets the sort direction of each column from the stored definition of the
                // selected tab, so unsorted columns keep SortEnum.Brak.
                SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex], aktualneKolumny);
                foreach (KolumnaSortowania kol in aktualneKolumny)
                {
                    if (kol.KierunekSortowania != SortEnum.Brak && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Contains(kol.Nazwa))
                    {
                        kolumnyGotowe.Add(kol);
                    }
                }
            }

            return kolumnyGotowe.ToArray();
        }

        /// <summary>
        /// Gdy zakładka niekoniecznie na widoku, ale ma nie być widać jak się aktualizuje.
        /// </summary>
        private void PokazDaneDlaZakladki()
        {
            bool wasDrawingSuspended = redrawManager.IsDrawingSuspended(panel1);
            redrawManager.SuspendDrawing(panel1);
            try
            {
                UstawParametry(parametryTab);
            }
            finally
            {
                if (!wasDrawingSuspended)
                {
                    redrawManager.ResumeDrawing(panel1);
                }
            }
        }

        /// <summary>
        /// Builds ParametryDziennikow from the given list, merges in the per-tab ordering and sum
        /// choices, stores the list and refreshes the parameter panel.
        /// </summary>
        private void UstawParametry(FKWartDomyslnePar[] noweParametryTab)
        {
            if (blokadaZmianyParametrow)
            {
                return;
            }
            this.blokadaZmianyParametrow = true;
            try
            {
            // Read once up front; the kind must stay the same for the whole update even though
            // later calls re-read the selected tab.
            bool czyDzienniki = CzyDzienniki;
            string rodzajDziennika = RodzajDziennika;

            ParametryDziennikow parametry = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
            this.parametry = parametry;
            if (czyDzienniki)
            {
                // With the by-definition method the stored definition is applied first, then the
                // ordering parameter is set to the entered method and the parameters are built
                // again from the list.
                if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).HasValue)
                {
                    if (parametry.DajUporzadkowanieMetoda(rodzajDziennika).Value == UporzadkowanieMetodaEnum.WgDefinicji)
                    {
                        this.ZastosujUporzadkowanie(parametry.DajUporzadkowanieSymbol(rodzajDziennika), parametry.DajUporzadkowanieSymbolPrywatny(rodzajDziennika));
                        // First throws if the list has no ordering parameter for this journal
                        // kind.
                        var p = noweParametryTab.First(p_ => p_.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(rodzajDziennika));
                        p.wDomWartPar = Infra.NFK.ZarzadzanieRaportami.UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                        parametry = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
                    }
                }
                // The per-tab sum columns overwrite whatever the parameter list produced for extra
                // sums.
                parametry.UstawDodatkoweSumyNrKolumn(rodzajDziennika, zastosowaneDodatkoweSumy[tcDzienniki.SelectedIndex]);
                if (this.zastosowaneDodatkoweSumy[tcDzienniki.SelectedIndex] == null || this.zastosowaneDodatkoweSumy[tcDzienniki.SelectedIndex].Length == 0)
                {
                    // No sum columns means sums-only makes no sense; the nested UstawParametry
                    // call inside ZastosujTylkoSumy returns at once because of the guard.
                    this.ZastosujTylkoSumy(false);
                }
                parametry.UstawPokazTylkoSumy(rodzajDziennika, zastosowaneTylkoSumy[tcDzienniki.SelectedIndex]);

                
            }

            parametryTab = noweParametryTab;
            this.parametry = parametry;

            // Each journal's entered sort is taken from a fixed slot: 0 for postings, 1 for
            // documents, 2 for registers.
            parametry.UporzadkowanieDekretyWprowadzanyDefinicja = this.zastosowaneUporzadkowanieDefinicja[0];
            parametry.UporzadkowanieDowodyWprowadzanyDefinicja = this.zastosowaneUporzadkowanieDefinicja[1];
            parametry.UporzadkowanieRejestryWprowadzanyDefinicja = this.zastosowaneUporzadkowanieDefinicja[2];
            

            OdswiezPanelParametrow();
            }
            finally
            {
                // The guard is released in a finally block, so an exception in an earlier step
                // does not leave parameter changes blocked.
                this.blokadaZmianyParametrow = false;
            }
        }

        /// <summary>
        /// Replaces the parameter with the same symbol or appends it, then applies the new list;
        /// for example 3 parameters and an unknown symbol give a 4-element list with the new one
        /// last.
        /// </summary>
        private void UstawParametr(FKWartDomyslnePar parametr)
        {
            int index = ZnajdzIndexParametru(parametr.wDomSymbPar);
            FKWartDomyslnePar[] noweParametryTab;
            if (index >= 0)
            {
                // A new array is built so parametryTab itself changes only when UstawParametry
                // assigns it.
                noweParametryTab = new FKWartDomyslnePar[parametryTab.Length];
                Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
                noweParametryTab[index] = parametr;
            }
            else
            {
                noweParametryTab = new FKWartDomyslnePar[parametryTab.Length + 1];
                Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
                noweParametryTab[noweParametryTab.Length - 1] = parametr;
            }
            UstawParametry(noweParametryTab);
        }

        /// <summary>
        /// Updates visibility and labels of the ordering, sums and account-level controls from the
        /// current parameters and the per-tab arrays.
        /// </summary>
        private void OdswiezPanelParametrow()
        {
            // Ordering and sums controls appear only on a journal tab and only for function
            // "FK-EWDziennik-01"; the account-level row appears only on the summary tab.
            pnlDodatkoweUporzadkowanie.Visible = CzyDzienniki && funkcja.Kod == "FK-EWDziennik-01";
            pnlDodatkowePoziomKont.Visible = !CzyDzienniki;

            if (CzyDzienniki)
            {
                if (!string.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex]))
                {
                    lblUporzadkowanie.Text = zastosowaneUporzadkowanieOpis[tcDzienniki.SelectedIndex];
                }
                else
                {
                    lblUporzadkowanie.Text = "(brak)";
                }

                KolumnaSortowania[] kolumnyDodatkowychSum = null;
                if (parametry.DodatkoweSumyNrKolumn(RodzajDziennika) != null && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Length > 0)
                {
                    kolumnyDodatkowychSum = DajKolumnDoDodatkowychSum();
                }
                if (kolumnyDodatkowychSum == null || kolumnyDodatkowychSum.Length == 0)
                {
                    lblDodatkoweSumy.Text = "(brak)";
                    // Sums-only can be switched only while at least one extra-sum column is also
                    // sorted.
                    chkTylkoSumy.Enabled = false;
                }
                else
                {
                    lblDodatkoweSumy.Text = string.Join(", ", kolumnyDodatkowychSum.Select(k => k.WyswietlanaNazwa));
                    chkTylkoSumy.Enabled = true;
                }
            }

            // The account-level caption is built from parametry on every tab, including the
            // summary tab.
            lblPoziomKont.Text = PoziomKontEnumRozszerzenia.DajOpis(parametry.PoziomKontRodzaj) + " " + cZarzadzanie.DajOpisPoziomKont(parametry.PoziomKontPoziom).ToLower();
        }

        // Efektywne ustawienie uporządkowania - sortowanie
        private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny)
        {
            // Loads the saved ordering under the key "<function code>/<journal kind>"; when none
            // is found, the ordering is cleared through the string overload.
            XRaportySort zastosowanaDefinicjaUporzadkowania = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/" + RodzajDziennika, lpUporzadkowania, symbolPrywatny);
            if (zastosowanaDefinicjaUporzadkowania != null)
            {
                string sortString = cntrl.KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(parametry, zastosowanaDefinicjaUporzadkowania.keySortZlozony, RodzajDziennika);
                KolumnaSortowania[] kolumnySortowania = DajKolumnyDoSortowania(false);
                KolumnaSortowania[] starteKolumny = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(zastosowanaDefinicjaUporzadkowania.keySortZlozony);
                KolumnaSortowania[] noweKolumny = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString);
                // The definition is stored as such only if its converted sort applies and no
                // column was lost in conversion; for example 3 columns in the definition and 2
                // after conversion make it fall back to a plain entered sort.
                if (SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnySortowania))
                {
                    if (starteKolumny.Length == noweKolumny.Length)
                    {
                        zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex] = cntrl.DajSortowanieDoZastosowania(sortString);
                        zastosowaneUporzadkowanieOpis[tcDzienniki.SelectedIndex] = zastosowanaDefinicjaUporzadkowania.keyPrezentacja;
                        zastosowanaDefinicjaUporzadkownia[tcDzienniki.SelectedIndex] = zastosowanaDefinicjaUporzadkowania;
                    }
                    else
                    {
                        ZastosujUporzadkowanie(sortString);
                    }
                }
                else
                {
                    ZastosujUporzadkowanie(sortString);
                }
            }
            else
            {
                ZastosujUporzadkowanie(string.Empty);
            }
        }

        // Efektywne ustawienie uporządkowania - sortowanie
        private void ZastosujUporzadkowanie(string sortString)
        {
            KolumnaSortowania[] kolumnySortowania = DajKolumnyDoSortowania(false);
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnySortowania);
            // Rebuilding from the columns keeps only what was applied, so unknown names in
            // sortString are dropped from the stored definition.
            zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex] = cntrl.DajSortowanieDoZastosowania(SortZlozonyNarzedzia.DajSortStringBindingSource(kolumnySortowania));
            zastosowaneUporzadkowanieOpis[tcDzienniki.SelectedIndex] = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumnySortowania);
            zastosowanaDefinicjaUporzadkownia[tcDzienniki.SelectedIndex] = null;
        }

        // Efektywne ustawienie dodatkowych sum
        private void ZastosujDodatkoweSumy(string[] kolumnySum)
        {
            zastosowaneDodatkoweSumy[tcDzienniki.SelectedIndex] = kolumnySum;
            UstawParametry(this.parametryTab);
        }

        /// <summary>
        /// Stores the flag for the selected slot and mirrors it on the checkbox; changing Checked
        /// raises chkTylkoSumy_CheckedChanged, which calls back here and refreshes the grid.
        /// </summary>
        private void ZastosujTylkoSumy(bool tylkoSumy)
        {
            zastosowaneTylkoSumy[tcDzienniki.SelectedIndex] = tylkoSumy;
            chkTylkoSumy.Checked = tylkoSumy;
            UstawParametry(this.parametryTab);
        }

        /// <summary>
        /// Linear search for the first parameter with the given symbol; returns -1 for a null list
        /// or when no parameter matches.
        /// </summary>
        private int ZnajdzIndexParametru(string symbolParametru)
        {
            int index = -1;
            if (parametryTab != null)
            {
                for (int i = 0; i < parametryTab.Length; i++)
                {
                    if (parametryTab[i].wDomSymbPar == symbolParametru)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }
        #endregion Parametry wyboru
        
        #region Zdarzenia

        /// <summary>
        /// The order matters: parameters first (all tabs still exist, so the postings tab is
        /// selected), then data, which removes tabs and starts the worker, then the captions and
        /// descriptions.
        /// </summary>
        private void FrmDziennikiDlaKlucza_Load(object sender, EventArgs e)
        {
            UstawParametry(parametryTab);
            UstawDane();
            PrzepiszParametryWyboru();

            OdswiezOpisDekretuDgDekrety();
            OdswiezOpisDowoduDgDowody();
        }

        #region Zbiorówka na konta

        /// <summary>
        /// Runs on the worker thread and reads parametry and ds, so neither should be replaced
        /// while the worker runs.
        /// </summary>
        private void bgwObrotyISalda_DoWork(object sender, DoWorkEventArgs e)
        {
            this.daneObrotyISalda = cntrl.DajDaneObrotyISalda(this.parametry, this.ds);
            this.daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(this.parametry, this.daneObrotyISalda);
        }

        /// <summary>
        /// Hides the overlay and shows the results; the grid method also handles a null filtered
        /// array, for example after a failed DoWork.
        /// </summary>
        private void bgwObrotyISalda_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pnlNaliczanieObrotowki.Visible = false;
            OdswiezGridObrotow();
        }

        #endregion Zbiorówka na konta

        #region Dekrety

        private void dgDekrety_WybranyWierszChanged(object sender, EventArgs e)
        {
            OdswiezOpisDekretuDgDekrety();
        }

        #endregion Dekrety

        #region Dowody

        private void dgDowody_WybranyWierszChanged(object sender, EventArgs e)
        {
            OdswiezOpisDowoduDgDowody();
        }
        #endregion Dowody

        #region Komponenty ekranu

        /// <summary>
        /// Switching tabs applies that tab's stored ordering and sum choices and redraws the panel.
        /// </summary>
        private void tcDzienniki_SelectedIndexChanged(object sender, EventArgs e)
        {
            PokazDaneDlaZakladki();
        }

        #region Parametry

        /// <summary>
        /// Zmiana sortowania i przeliczenie tablicy.
        /// </summary>
        private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(RodzajDziennika);
            FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);

            PopUporzadkowanie autoPopup = new PopUporzadkowanie(okres);
            autoPopup.UstawDaneZapisOdczyt(funkcja.Kod + "/" + RodzajDziennika, okres.okresO, upr);
            // The popup works with function names (flag true), so the stored sort is converted
            // from dataset column names on the way in and back on the way out.
            autoPopup._Kolumny = DajKolumnyDoSortowania(true);
            autoPopup._WybranaDefinicja = this.zastosowanaDefinicjaUporzadkownia[tcDzienniki.SelectedIndex];
            // parametr comes from FirstOrDefault; when no ordering parameter exists for the
            // journal kind, the popup opens with its own default.
            if (parametr != null)
            {
                autoPopup.WartoscParametru = parametr.wDomWartPar;
            }
            autoPopup.UporzadkowanieWprowadzaneDefinicja = cntrl.KonwersjaSortStringZNazwyKolumnWDataSetNaNazwyFunkcji(parametry, this.zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex], RodzajDziennika);

            autoPopup.PokazPopup(upr, (Control)sender, (s, args) =>
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    // A fresh parameter template is taken for saving; the closure reassigns the
                    // captured local, not parametryTab.
                    parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
                    parametr.wDomWartPar = autoPopup.WartoscParametru;
                    if (autoPopup._WybranaDefinicja == null)
                    {
                        // A sort typed in the popup has no stored definition, so it is applied
                        // directly; a chosen definition is applied later by UstawParametr through
                        // the by-definition branch.
                        ZastosujUporzadkowanie(cntrl.KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(parametry, autoPopup.UporzadkowanieWprowadzaneDefinicja, RodzajDziennika));
                    }
                    UstawParametr(parametr);
                    OdswiezSiatkeZmianaUporzadkowanieSumy();
                }
            });
        }

        /// <summary>
        /// Zmiana dodatkowych sum i przeliczenie tablicy.
        /// </summary>
        private void lnkDodatkoweSumy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            KolumnaSortowania[] kolumnySortowania = DajKolumnyDoSortowania(false);
            Infra.Formy.SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[tcDzienniki.SelectedIndex], kolumnySortowania);
            string[] kolumnyWykluczone = new string[] { };

            PopDodatkoweSumy autoPopup = new PopDodatkoweSumy(okres);
            
            autoPopup.KolumnySortowania = kolumnySortowania
                .Where(k => k.KierunekSortowania != SortEnum.Brak && !kolumnyWykluczone.Contains(k.Nazwa))
                .Select(k => new KodOpis(k.Nazwa, k.WyswietlanaNazwa)).ToArray();
            autoPopup.DaneWprowadzone = parametry.DodatkoweSumyNrKolumn(RodzajDziennika);
            
            autoPopup.PokazPopup(upr, (Control)sender, (s, args) =>
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    this.ZastosujDodatkoweSumy(autoPopup.DaneWprowadzone);
                    OdswiezSiatkeZmianaUporzadkowanieSumy();
                }
            });
        }

        /// <summary>
        /// Also fires when ZastosujTylkoSumy changes Checked, so the grid is refreshed from that
        /// path as well.
        /// </summary>
        private void chkTylkoSumy_CheckedChanged(object sender, EventArgs e)
        {
            ZastosujTylkoSumy(chkTylkoSumy.Checked);
            OdswiezSiatkeZmianaUporzadkowanieSumy();
        }

        /// <summary>
        /// Zmiana parametrów i przeliczenie tablicy obrotów i sald.
        /// </summary>
        private void lnkPoziomKont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "600EwDz01");
            
            Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopPoziomKont autoPopup = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopPoziomKont(okres);
            if (parametr != null)
            {
                autoPopup.WartoscParametru = parametr.wDomWartPar;
            }
            
            autoPopup.PokazPopup(upr, (Control)sender, (s, args) =>
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    parametr = cZarzadzanie.DajSzablonParametruDoZapisu("600EwDz01", funkcja.Kod, true, parametryTab);
                    parametr.wDomWartPar = autoPopup.WartoscParametru;
                    this.UstawParametr(parametr);
                    // Uses this.parametry, which UstawParametr has just rebuilt with the new
                    // level.
                    this.daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(this.parametry, this.daneObrotyISalda);
                    OdswiezGridObrotow();
                }
            });
        }

        /// <summary>
        /// Zmiana definicji sortowania w tablicy dziennika przez kliknięcie w nagłówek siatki i przeliczenie tablicy.
        /// </summary>
        private void dgDzienniki_SortPrzezNaglowek(object sender, Infra.NFK.Pomocnicze.SortEventArgs e)
        {
            if (parametry.FunkcjaSymbol == "FK-EWDziennik-01" && e.Kolumna != null)
            {
                string sortString = e.Kolumna + (e.CzyRosnaco ? " asc" : " desc");
                string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(RodzajDziennika);
                FKWartDomyslnePar parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
                parametr.wDomWartPar = UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                ZastosujUporzadkowanie(sortString);
                UstawParametr(parametr);
                OdswiezSiatkeZmianaUporzadkowanieSumy();

                // Tells the grid through the event arguments that the sort was applied by the
                // form.
                e.Ustawiono = true;
            }
        }

        /// <summary>
        /// Zmiana filtru w siatce i przeliczenie tablicy.
        /// </summary>
        private void dgDzienniki_FiltrChanged(object sender, EventArgs e)
        {
            BeginInvoke(new Action(OdswiezSumyNaGridziePoZmianieFiltra));
        }

        #endregion Parametry
        #endregion Komponenty ekranu
        #endregion Zdarzenia

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container and then the form's controls through the base class.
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
        /// Builds the layout: a parameter area above a tab control whose tab Tags give the journal
        /// kinds, plus the summary tab with its progress overlay and the background worker.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDodatkowePoziomKont = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkPoziomKont = new System.Windows.Forms.LinkLabel();
            this.lblPoziomKont = new System.Windows.Forms.Label();
            this.pnlDodatkoweUporzadkowanie = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkUporzadkowanie = new System.Windows.Forms.LinkLabel();
            this.lblUporzadkowanie = new System.Windows.Forms.Label();
            this.lnkDodatkoweSumy = new System.Windows.Forms.LinkLabel();
            this.lblDodatkoweSumy = new System.Windows.Forms.Label();
            this.chkTylkoSumy = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tcDzienniki = new System.Windows.Forms.TabControl();
            this.tabDekrety = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgDekrety = new UCGridDzienniki();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtOpisDowoduDekrety = new System.Windows.Forms.TextBox();
            this.txtOpisDekretuDekerty = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabDowody = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgDowody = new UCGridDzienniki();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtOpisDowoduDowody = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabRejestry = new System.Windows.Forms.TabPage();
            this.dgRejestry = new UCGridDzienniki();
            this.tabZbiorowka = new System.Windows.Forms.TabPage();
            this.pnlNaliczanieObrotowki = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.gridObrotySalda = new Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda();
            this.lblKlucz = new System.Windows.Forms.Label();
            this.pnlParametry = new System.Windows.Forms.FlowLayoutPanel();
            this.lblKluczOpis = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bgwObrotyISalda = new System.ComponentModel.BackgroundWorker();
            this.redrawManager = new Infra.Formy.RedrawManager();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDodatkowePoziomKont.SuspendLayout();
            this.pnlDodatkoweUporzadkowanie.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tcDzienniki.SuspendLayout();
            this.tabDekrety.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabDowody.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tabRejestry.SuspendLayout();
            this.tabZbiorowka.SuspendLayout();
            this.pnlNaliczanieObrotowki.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1022, 578);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlDodatkowePoziomKont, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlDodatkoweUporzadkowanie, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblKlucz, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlParametry, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblKluczOpis, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1022, 578);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // pnlDodatkowePoziomKont
            // 
            this.pnlDodatkowePoziomKont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkowePoziomKont.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlDodatkowePoziomKont, 2);
            this.pnlDodatkowePoziomKont.Controls.Add(this.lnkPoziomKont);
            this.pnlDodatkowePoziomKont.Controls.Add(this.lblPoziomKont);
            this.pnlDodatkowePoziomKont.Location = new System.Drawing.Point(0, 63);
            this.pnlDodatkowePoziomKont.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkowePoziomKont.Name = "pnlDodatkowePoziomKont";
            this.pnlDodatkowePoziomKont.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDodatkowePoziomKont.Size = new System.Drawing.Size(1022, 22);
            this.pnlDodatkowePoziomKont.TabIndex = 37;
            // 
            // lnkPoziomKont
            // 
            this.lnkPoziomKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkPoziomKont.AutoSize = true;
            this.lnkPoziomKont.Location = new System.Drawing.Point(3, 6);
            this.lnkPoziomKont.Margin = new System.Windows.Forms.Padding(3);
            this.lnkPoziomKont.Name = "lnkPoziomKont";
            this.lnkPoziomKont.Size = new System.Drawing.Size(68, 13);
            this.lnkPoziomKont.TabIndex = 1;
            this.lnkPoziomKont.TabStop = true;
            this.lnkPoziomKont.Text = "Poziom kont:";
            this.lnkPoziomKont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPoziomKont_LinkClicked);
            // 
            // lblPoziomKont
            // 
            this.lblPoziomKont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPoziomKont.AutoSize = true;
            this.lblPoziomKont.Location = new System.Drawing.Point(77, 6);
            this.lblPoziomKont.Margin = new System.Windows.Forms.Padding(3);
            this.lblPoziomKont.Name = "lblPoziomKont";
            this.lblPoziomKont.Size = new System.Drawing.Size(34, 13);
            this.lblPoziomKont.TabIndex = 2;
            this.lblPoziomKont.Text = "(brak)";
            // 
            // pnlDodatkoweUporzadkowanie
            // 
            this.pnlDodatkoweUporzadkowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDodatkoweUporzadkowanie.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlDodatkoweUporzadkowanie, 2);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblUporzadkowanie);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lnkDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.lblDodatkoweSumy);
            this.pnlDodatkoweUporzadkowanie.Controls.Add(this.chkTylkoSumy);
            this.pnlDodatkoweUporzadkowanie.Location = new System.Drawing.Point(0, 40);
            this.pnlDodatkoweUporzadkowanie.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDodatkoweUporzadkowanie.Name = "pnlDodatkoweUporzadkowanie";
            this.pnlDodatkoweUporzadkowanie.Size = new System.Drawing.Size(1022, 23);
            this.pnlDodatkoweUporzadkowanie.TabIndex = 25;
            // 
            // lnkUporzadkowanie
            // 
            this.lnkUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkUporzadkowanie.AutoSize = true;
            this.lnkUporzadkowanie.Location = new System.Drawing.Point(3, 5);
            this.lnkUporzadkowanie.Name = "lnkUporzadkowanie";
            this.lnkUporzadkowanie.Size = new System.Drawing.Size(87, 13);
            this.lnkUporzadkowanie.TabIndex = 8;
            this.lnkUporzadkowanie.TabStop = true;
            this.lnkUporzadkowanie.Text = "Uporządkowanie";
            this.lnkUporzadkowanie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUporzadkowanie_LinkClicked);
            // 
            // lblUporzadkowanie
            // 
            this.lblUporzadkowanie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUporzadkowanie.AutoSize = true;
            this.lblUporzadkowanie.Location = new System.Drawing.Point(96, 5);
            this.lblUporzadkowanie.Name = "lblUporzadkowanie";
            this.lblUporzadkowanie.Size = new System.Drawing.Size(34, 13);
            this.lblUporzadkowanie.TabIndex = 9;
            this.lblUporzadkowanie.Text = "(brak)";
            // 
            // lnkDodatkoweSumy
            // 
            this.lnkDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkDodatkoweSumy.AutoSize = true;
            this.lnkDodatkoweSumy.Location = new System.Drawing.Point(136, 5);
            this.lnkDodatkoweSumy.Name = "lnkDodatkoweSumy";
            this.lnkDodatkoweSumy.Size = new System.Drawing.Size(155, 13);
            this.lnkDodatkoweSumy.TabIndex = 5;
            this.lnkDodatkoweSumy.TabStop = true;
            this.lnkDodatkoweSumy.Text = "Dodatkowe sumy na kartotece:";
            this.lnkDodatkoweSumy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDodatkoweSumy_LinkClicked);
            // 
            // lblDodatkoweSumy
            // 
            this.lblDodatkoweSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDodatkoweSumy.AutoSize = true;
            this.lblDodatkoweSumy.Location = new System.Drawing.Point(297, 5);
            this.lblDodatkoweSumy.Name = "lblDodatkoweSumy";
            this.lblDodatkoweSumy.Size = new System.Drawing.Size(34, 13);
            this.lblDodatkoweSumy.TabIndex = 6;
            this.lblDodatkoweSumy.Text = "(brak)";
            // 
            // chkTylkoSumy
            // 
            this.chkTylkoSumy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTylkoSumy.AutoSize = true;
            this.chkTylkoSumy.Enabled = false;
            this.chkTylkoSumy.Location = new System.Drawing.Point(337, 3);
            this.chkTylkoSumy.Name = "chkTylkoSumy";
            this.chkTylkoSumy.Size = new System.Drawing.Size(108, 17);
            this.chkTylkoSumy.TabIndex = 10;
            this.chkTylkoSumy.Text = "Pokaż tylko sumy";
            this.chkTylkoSumy.UseVisualStyleBackColor = true;
            this.chkTylkoSumy.CheckedChanged += new System.EventHandler(this.chkTylkoSumy_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.tcDzienniki);
            this.panel2.Location = new System.Drawing.Point(3, 88);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(4);
            this.panel2.Size = new System.Drawing.Size(1016, 487);
            this.panel2.TabIndex = 1;
            // 
            // tcDzienniki
            // 
            this.tcDzienniki.Controls.Add(this.tabDekrety);
            this.tcDzienniki.Controls.Add(this.tabDowody);
            this.tcDzienniki.Controls.Add(this.tabRejestry);
            this.tcDzienniki.Controls.Add(this.tabZbiorowka);
            this.tcDzienniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDzienniki.Location = new System.Drawing.Point(4, 4);
            this.tcDzienniki.Name = "tcDzienniki";
            this.tcDzienniki.SelectedIndex = 0;
            this.tcDzienniki.Size = new System.Drawing.Size(1008, 479);
            this.tcDzienniki.TabIndex = 0;
            this.tcDzienniki.SelectedIndexChanged += new System.EventHandler(this.tcDzienniki_SelectedIndexChanged);
            // 
            // tabDekrety
            // 
            this.tabDekrety.Controls.Add(this.panel4);
            this.tabDekrety.Controls.Add(this.panel5);
            this.tabDekrety.Location = new System.Drawing.Point(4, 22);
            this.tabDekrety.Name = "tabDekrety";
            this.tabDekrety.Size = new System.Drawing.Size(1000, 453);
            this.tabDekrety.TabIndex = 0;
            this.tabDekrety.Tag = "DEKRETY";
            this.tabDekrety.Text = "Dekrety";
            this.tabDekrety.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgDekrety);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panel4.Size = new System.Drawing.Size(1000, 392);
            this.panel4.TabIndex = 2;
            // 
            // dgDekrety
            // 
            this.dgDekrety.AutoSize = true;
            this.dgDekrety.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDekrety.Location = new System.Drawing.Point(3, 3);
            this.dgDekrety.Name = "dgDekrety";
            this.dgDekrety.PokazKolumneAkcjaNaKluczu = false;
            this.dgDekrety.Size = new System.Drawing.Size(994, 389);
            this.dgDekrety.TabIndex = 1;
            this.dgDekrety.WybranyWierszChanged += new System.EventHandler(this.dgDekrety_WybranyWierszChanged);
            this.dgDekrety.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgDekrety.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtOpisDowoduDekrety);
            this.panel5.Controls.Add(this.txtOpisDekretuDekerty);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 392);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1000, 61);
            this.panel5.TabIndex = 3;
            // 
            // txtOpisDowoduDekrety
            // 
            this.txtOpisDowoduDekrety.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDowoduDekrety.Location = new System.Drawing.Point(84, 32);
            this.txtOpisDowoduDekrety.Name = "txtOpisDowoduDekrety";
            this.txtOpisDowoduDekrety.ReadOnly = true;
            this.txtOpisDowoduDekrety.Size = new System.Drawing.Size(907, 20);
            this.txtOpisDowoduDekrety.TabIndex = 7;
            // 
            // txtOpisDekretuDekerty
            // 
            this.txtOpisDekretuDekerty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDekretuDekerty.Location = new System.Drawing.Point(84, 6);
            this.txtOpisDekretuDekerty.Name = "txtOpisDekretuDekerty";
            this.txtOpisDekretuDekerty.ReadOnly = true;
            this.txtOpisDekretuDekerty.Size = new System.Drawing.Size(907, 20);
            this.txtOpisDekretuDekerty.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Opis dowodu:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Opis dekretu:";
            // 
            // tabDowody
            // 
            this.tabDowody.Controls.Add(this.panel6);
            this.tabDowody.Controls.Add(this.panel7);
            this.tabDowody.Location = new System.Drawing.Point(4, 22);
            this.tabDowody.Name = "tabDowody";
            this.tabDowody.Size = new System.Drawing.Size(1000, 453);
            this.tabDowody.TabIndex = 1;
            this.tabDowody.Tag = "DOWODY";
            this.tabDowody.Text = "Dowody";
            this.tabDowody.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgDowody);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panel6.Size = new System.Drawing.Size(1000, 417);
            this.panel6.TabIndex = 3;
            // 
            // dgDowody
            // 
            this.dgDowody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDowody.Location = new System.Drawing.Point(3, 3);
            this.dgDowody.Name = "dgDowody";
            this.dgDowody.PokazKolumneAkcjaNaKluczu = false;
            this.dgDowody.Size = new System.Drawing.Size(994, 414);
            this.dgDowody.TabIndex = 2;
            this.dgDowody.WybranyWierszChanged += new System.EventHandler(this.dgDowody_WybranyWierszChanged);
            this.dgDowody.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgDowody.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txtOpisDowoduDowody);
            this.panel7.Controls.Add(this.label13);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 417);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1000, 36);
            this.panel7.TabIndex = 4;
            // 
            // txtOpisDowoduDowody
            // 
            this.txtOpisDowoduDowody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpisDowoduDowody.Location = new System.Drawing.Point(84, 7);
            this.txtOpisDowoduDowody.Name = "txtOpisDowoduDowody";
            this.txtOpisDowoduDowody.ReadOnly = true;
            this.txtOpisDowoduDowody.Size = new System.Drawing.Size(907, 20);
            this.txtOpisDowoduDowody.TabIndex = 7;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Opis dowodu:";
            // 
            // tabRejestry
            // 
            this.tabRejestry.Controls.Add(this.dgRejestry);
            this.tabRejestry.Location = new System.Drawing.Point(4, 22);
            this.tabRejestry.Name = "tabRejestry";
            this.tabRejestry.Padding = new System.Windows.Forms.Padding(3);
            this.tabRejestry.Size = new System.Drawing.Size(1000, 453);
            this.tabRejestry.TabIndex = 2;
            this.tabRejestry.Tag = "REJESTRY";
            this.tabRejestry.Text = "Rejestry";
            this.tabRejestry.UseVisualStyleBackColor = true;
            // 
            // dgRejestry
            // 
            this.dgRejestry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRejestry.Location = new System.Drawing.Point(3, 3);
            this.dgRejestry.Name = "dgRejestry";
            this.dgRejestry.PokazKolumneAkcjaNaKluczu = false;
            this.dgRejestry.Size = new System.Drawing.Size(994, 447);
            this.dgRejestry.TabIndex = 2;
            this.dgRejestry.UkryjPrzyciskPokazDowod = true;
            this.dgRejestry.FiltrChanged += new System.EventHandler(this.dgDzienniki_FiltrChanged);
            this.dgRejestry.SortPrzezNaglowek += new System.EventHandler<Infra.NFK.Pomocnicze.SortEventArgs>(this.dgDzienniki_SortPrzezNaglowek);
            // 
            // tabZbiorowka
            // 
            this.tabZbiorowka.Controls.Add(this.pnlNaliczanieObrotowki);
            this.tabZbiorowka.Controls.Add(this.gridObrotySalda);
            this.tabZbiorowka.Location = new System.Drawing.Point(4, 22);
            this.tabZbiorowka.Name = "tabZbiorowka";
            this.tabZbiorowka.Size = new System.Drawing.Size(1000, 453);
            this.tabZbiorowka.TabIndex = 3;
            this.tabZbiorowka.Text = "Zbiorówka na konta";
            this.tabZbiorowka.UseVisualStyleBackColor = true;
            // 
            // pnlNaliczanieObrotowki
            // 
            this.pnlNaliczanieObrotowki.ColumnCount = 1;
            this.pnlNaliczanieObrotowki.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlNaliczanieObrotowki.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlNaliczanieObrotowki.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.pnlNaliczanieObrotowki.Location = new System.Drawing.Point(301, 143);
            this.pnlNaliczanieObrotowki.Name = "pnlNaliczanieObrotowki";
            this.pnlNaliczanieObrotowki.RowCount = 1;
            this.pnlNaliczanieObrotowki.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlNaliczanieObrotowki.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.pnlNaliczanieObrotowki.Size = new System.Drawing.Size(317, 199);
            this.pnlNaliczanieObrotowki.TabIndex = 2;
            this.pnlNaliczanieObrotowki.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(58, 49);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.progressBar1.Location = new System.Drawing.Point(27, 53);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(145, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Naliczanie, proszę czekać...";
            // 
            // gridObrotySalda
            // 
            this.gridObrotySalda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridObrotySalda.Location = new System.Drawing.Point(0, 0);
            this.gridObrotySalda.Name = "gridObrotySalda";
            this.gridObrotySalda.Size = new System.Drawing.Size(1000, 453);
            this.gridObrotySalda.TabIndex = 1;
            // 
            // lblKlucz
            // 
            this.lblKlucz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKlucz.AutoSize = true;
            this.lblKlucz.Location = new System.Drawing.Point(172, 27);
            this.lblKlucz.Name = "lblKlucz";
            this.lblKlucz.Size = new System.Drawing.Size(32, 13);
            this.lblKlucz.TabIndex = 3;
            this.lblKlucz.Text = "klucz";
            // 
            // pnlParametry
            // 
            this.pnlParametry.AutoSize = true;
            this.pnlParametry.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlParametry, 2);
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParametry.Location = new System.Drawing.Point(3, 16);
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Size = new System.Drawing.Size(1016, 1);
            this.pnlParametry.TabIndex = 1;
            // 
            // lblKluczOpis
            // 
            this.lblKluczOpis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKluczOpis.AutoSize = true;
            this.lblKluczOpis.Location = new System.Drawing.Point(3, 27);
            this.lblKluczOpis.Name = "lblKluczOpis";
            this.lblKluczOpis.Size = new System.Drawing.Size(163, 13);
            this.lblKluczOpis.TabIndex = 1;
            this.lblKluczOpis.Text = "Wiersze składające się na klucz:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Parametry wyboru danych:";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
            this.panel3.Location = new System.Drawing.Point(3, 22);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1016, 2);
            this.panel3.TabIndex = 4;
            // 
            // bgwObrotyISalda
            // 
            this.bgwObrotyISalda.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwObrotyISalda_DoWork);
            this.bgwObrotyISalda.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwObrotyISalda_RunWorkerCompleted);
            // 
            // FrmDziennikiDlaKlucza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 584);
            this.Controls.Add(this.panel1);
            this.Name = "FrmDziennikiDlaKlucza";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Dziennik dla klucza";
            this.Load += new System.EventHandler(this.FrmDziennikiDlaKlucza_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlDodatkowePoziomKont.ResumeLayout(false);
            this.pnlDodatkowePoziomKont.PerformLayout();
            this.pnlDodatkoweUporzadkowanie.ResumeLayout(false);
            this.pnlDodatkoweUporzadkowanie.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tcDzienniki.ResumeLayout(false);
            this.tabDekrety.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabDowody.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tabRejestry.ResumeLayout(false);
            this.tabZbiorowka.ResumeLayout(false);
            this.pnlNaliczanieObrotowki.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblKluczOpis;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Its tab order and the Tag values of the journal tabs define the slot indexes and journal
        /// kinds used by the per-tab arrays.
        /// </summary>
        private System.Windows.Forms.TabControl tcDzienniki;
        private System.Windows.Forms.TabPage tabDekrety;
        private System.Windows.Forms.TabPage tabDowody;
        private System.Windows.Forms.TabPage tabRejestry;
        private UCGridDzienniki dgDekrety;
        private UCGridDzienniki dgDowody;
        private UCGridDzienniki dgRejestry;
        private System.Windows.Forms.Label lblKlucz;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel pnlParametry;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox txtOpisDowoduDekrety;
        private System.Windows.Forms.TextBox txtOpisDekretuDekerty;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox txtOpisDowoduDowody;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkoweUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkUporzadkowanie;
        private System.Windows.Forms.Label lblUporzadkowanie;
        private System.Windows.Forms.LinkLabel lnkDodatkoweSumy;
        private System.Windows.Forms.Label lblDodatkoweSumy;
        private System.Windows.Forms.CheckBox chkTylkoSumy;
        private System.Windows.Forms.TabPage tabZbiorowka;
        private Infra.NFK.PlanKont.ObrotySalda.UCGridObrotySalda gridObrotySalda;
        /// <summary>
        /// Computes the account summary off the UI thread; started only from PrzeliczObortySalda.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwObrotyISalda;
        private System.Windows.Forms.TableLayoutPanel pnlNaliczanieObrotowki;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel pnlDodatkowePoziomKont;
        private System.Windows.Forms.LinkLabel lnkPoziomKont;
        private System.Windows.Forms.Label lblPoziomKont;

        #endregion
    }
}
