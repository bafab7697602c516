/*
 * Shows the dowody waiting for approval, either the operator's own or other operators' depending
 * on the Tryb passed in, together with their dekrety, and approves the rows ticked in the grid.
 * Every reload goes through cntrl into the shared dataset ds: dowody first, then
 * BudujKlauzuleInDowody turns each dowody row into a key condition and KlauzulaIN hands those
 * conditions back to fetch the matching dekrety. The mode combo, the period dates and the register
 * and data-source lists narrow both grids only through their OriginalFilter, because JakieStatusy
 * returns the same status list whatever mode is asked for. The binding sources are detached around
 * each reload, and the zaznaczaj flag stops the select-all checkbox and the grid's Wybrane cells
 * from re-triggering each other's handlers. Ksiegowanie writes the new status of all ticked dowody
 * in one transaction and then reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.OkresySprawozdawcze;
using System.Text;
using Infra.NFK.Pomocnicze;
using System.ComponentModel;
using Infra.Formy.RaportPostepuBGW;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmFKDowDoZatwOper : Form
    {
        private Uprawnienia upr;
        private CntrlObslugaDowodow cntrl;
        /// <summary>
        /// Chooses between the operator's own dowody (Wlasne) and other operators' dowody (Innych)
        /// in every load, and decides in InitWindow whether the colour parameters are applied.
        /// </summary>
        private CntrlObslugaDowodow.Tryb tryb;
        /// <summary>
        /// The Koniec button closes this form, not the current one, so the form is expected to live
        /// inside it.
        /// </summary>
        private Form parent;
        /// <summary>
        /// Supplies okresO for every FKParGlob and FKParKolory lookup, the starting period range,
        /// and the context for the register and data-source lookups.
        /// </summary>
        private XOkresy okres;
        /// <summary>
        /// Holds one key condition per row of DowodyOperatoraDoZatw; it is rebuilt by
        /// BudujKlauzuleInDowody after each dowody load and is read only through KlauzulaIN, so it
        /// must be rebuilt before the dekrety are fetched.
        /// </summary>
        List<string> elementyIN = new List<string>();
        /// <summary>
        /// True in normal operation; code that changes Wybrane cells or the select-all checkbox
        /// sets it to false for that moment so the AfterEdit, AfterDataRefresh and CheckedChanged
        /// handlers skip their own work instead of looping back.
        /// </summary>
        bool zaznaczaj = true;

        public FrmFKDowDoZatwOper(Uprawnienia upr, CntrlObslugaDowodow cntrl, CntrlObslugaDowodow.Tryb tryb, Form parent, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.tryb = tryb;
            this.parent = parent;
            // Detaching the binding sources first keeps the grids from reacting to each row while
            // cntrl refills the dataset; EnableBDS reattaches them afterwards.
            DisableBDS();
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
            {
                // Only the dowody are loaded here; the dekrety arrive when cmbTryb's selection is
                // set further down and its handler runs.
                cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.Wszystkie));
            }
            else
            {
                cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.Wszystkie));
            }

            EnableBDS();

            // The register and data-source lists are filled with every entry checked, so the
            // register and source filters start out covering everything listed.
            PublishRejestry();
            PublishZrodlaDanych();
            BudujKlauzuleInDowody();

            // The period editors start at the range of the okres the form was opened for;
            // FiltrZOkresu reads them when mode 1 is chosen.
            dtpOkresOd.Value = okres.dataOd;
            dtpOkresDo.Value = okres.dataDo;

            // Setting the index raises cmbTryb_SelectedIndexChanged, which reloads the dowody in
            // mode 0 and fetches their dekrety; InitWindow then runs that handler once more after
            // applying the colours.
            cmbTryb.SelectedIndex = 0;
            InitWindow();
            // Ticks every loaded dowod, so the approval button works on all of them unless the
            // user unticks some.
            ZaznaczWszystkie();
            // Runs last so it sees the rows of the final reload.
            FillOperator();
        }

        /// <summary>
        /// Breaks the link between both binding sources and the dataset; it must be paired with
        /// EnableBDS, otherwise the grids stay empty.
        /// </summary>
        private void DisableBDS()
        {
            bdsDowody.DataMember = "";
            bdsDowody.DataSource = null;
            bdsDowody.Filter = "";
            bdsDekrety.DataMember = "";
            bdsDekrety.DataSource = null;
            bdsDekrety.Filter = "";
        }

        private void EnableBDS()
        {
            // The row count is checked before rebinding: more than 500 dekret rows turn the grid's
            // _ZmieniajWysokosc off, 500 or fewer turn it on.
            if (ds.DekretyOperatoraDoZatw.Rows.Count > 500) dgDekrety._ZmieniajWysokosc = false;
            else dgDekrety._ZmieniajWysokosc = true;
            // DataMember and DataSource are set again to the same table names the designer uses,
            // and the filters are cleared, so a rebind never carries an old BindingSource filter.
            bdsDowody.DataMember = "DowodyOperatoraDoZatw";
            bdsDowody.DataSource = ds;
            bdsDowody.Filter = "";
            bdsDekrety.DataMember = "DekretyOperatoraDoZatw";
            bdsDekrety.DataSource = ds;
            bdsDekrety.Filter = "";
        }

        /// <summary>
        /// metoda zmienia kodowe wartości operatorow w kolumnie OperRejestrujacy na 
        /// opisowe
        /// </summary>
        private void FillOperator()
        {
            // Overwrites each non-empty OperRejestrujacy code in the dataset with the description
            // returned by upr; empty values are left as they are.
            foreach (DSObslugaDowodow.DowodyOperatoraDoZatwRow row in ds.DowodyOperatoraDoZatw.Rows)
            {
                if (row.OperRejestrujacy != "")
                    row.OperRejestrujacy = upr.DajOpisUzytkownika(row.OperRejestrujacy);
            }
        }

        /// <summary>
        /// metoda odswieza dane w ds
        /// </summary>
        private void GetData()
        {
            // Used by the refresh button and after approval: it reloads the dowody for the current
            // Tryb, builds the key conditions, fetches the dekrety with the same status list,
            // reattaches the grids and republishes the register and source lists.
            DisableBDS();
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
            {
                cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.Wszystkie));
            }
            else
            {
                cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.Wszystkie));
            }
            BudujKlauzuleInDowody();

            // The dekrety query gets KlauzulaIN, possibly split into several chunks, plus the
            // status list from JakieStatusy.
            cntrl.GetDataFKDowDoZatwOper(ds, KlauzulaIN, "DekretyOperatoraDoZatw", JakieStatusy(JakieDowody.Wszystkie));

            EnableBDS();

            // Republishing clears and refills both list views with every entry checked again, so
            // earlier register or source choices are not kept in the lists.
            PublishRejestry();
            PublishZrodlaDanych();
            BudujKlauzuleInDowody();

            FillOperator();
        }


        //Metoda zaznacza wszystkie dowody
        private void ZaznaczWszystkie()
        {
            // Cell writes raise grid events; with zaznaczaj off the handlers skip them, and the
            // single check afterwards sets the select-all checkbox once.
            zaznaczaj = false;
            // Rows below Rows.Fixed are headers, so the loop starts at the first data row; with no
            // data rows nothing is ticked.
            for (int r = dgDowody.Rows.Fixed; r < dgDowody.Rows.Count; ++r)
            {
                dgDowody[r, "Wybrane"] = true;

            }
            zaznaczaj = true;
            SprawdzCzyWszystkieZaznaczone();

        }

        /// <summary>
        /// metoda zwraca klauzulę in dla dekretów
        /// </summary>
        public string[] KlauzulaIN
        {
            // Splits the conditions into chunks of 500, each an OR of bracketed conditions wrapped
            // in one more pair of brackets.
            get
            {
                // For example 1200 conditions give ile = 2 and three strings covering 0–499,
                // 500–999 and 1000–1199; exactly 1000 conditions also give three strings, the last
                // with no conditions.
                int ile = elementyIN.Count / 500;
                string[] ret = new string[ile + 1];

                for (int i = 0; i <= ile; ++i)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int x = i * 500; x < Math.Min((i + 1) * 500, elementyIN.Count); ++x)
                    {
                        if (sb.ToString() != "")
                            sb.Append(" OR ");
                        sb.Append("(" + elementyIN[x] + ")");
                    }
                    string rr = "";
                    // A chunk without conditions becomes "(0=1)", a condition that matches no row;
                    // with no dowody at all the result is a single "(0=1)".
                    if (sb.ToString() == "")
                        rr = "0=1";
                    else rr = sb.ToString();
                    rr = "(" + rr + ")";
                    ret[i] = rr;
                }                
                return ret;
            }
        }

        /// <summary>
        /// metoda zwraca klauzule in dla dokumenotw
        /// </summary>
        public string KlauzulaINDowodu
        {
            // Builds the key condition for the dowod under the bdsDowody cursor, in the same shape
            // that BudujKlauzuleInDowody produces for each row.
            get
            {
                try
                {
                    DSObslugaDowodow.DowodyOperatoraDoZatwRow dowod = (DSObslugaDowodow.DowodyOperatoraDoZatwRow)(((DataRowView)bdsDowody.Current).Row);

                    StringBuilder sb = new StringBuilder();

                    sb.Append("n.okresO=");
                    sb.Append(dowod.OkresO.ToString());
                    sb.Append(" AND n.Rok=");
                    sb.Append(dowod.Rok.ToString());
                    sb.Append(" AND n.Mies=");
                    sb.Append(dowod.Mies.ToString());
                    sb.Append(" AND n.DowodNr='");
                    // Apostrophes in DowodNr are doubled so the number stays inside its SQL string
                    // literal; a null number becomes an empty string.
                    sb.Append((dowod.DowodNr ?? "").Replace("'", "''"));
                    sb.Append("'");

                    if (sb.ToString() == "")
                        return "''";
                    return sb.ToString();
                }
                catch
                {
                    return "''";
                }
            }
        }

        /// <summary>
        /// metoda dostwaia pola takie jakie zostaly ustalone w parametrach grobalnych
        /// </summary>
        private void InitWindow()
        {
            // In Wlasne mode the OperRejestrujacy column is hidden and both grids take their
            // colours from FKParKolory for okresO; each lookup gets the current colour, which it
            // returns in the ``orLubDomyslny`` sense when no colour is set. Innych leaves the
            // default look.
            switch (tryb)
            {
                case CntrlObslugaDowodow.Tryb.Wlasne:
                    dgDowody.Cols["OperRejestrujacy"].Visible = false;
                     dgDowody.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "10KolZ3T", dgDowody.BackColor);
                    dgDekrety.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "10KolZ3T", dgDekrety.BackColor);
                    // WN columns in both grids use one colour key and MA columns use another, so
                    // the two sides of each entry stay visually apart.
                    dgDowody.Cols["DowodObWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDowody.Cols["DowodObWN"].StyleDisplay.BackColor);
                    dgDowody.Cols["DowodObMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDowody.Cols["DowodObMA"].StyleDisplay.BackColor);

                    dgDekrety.Cols["KontoWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["KontoWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DekretKwotaWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["DekretKwotaWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["RozrachunekWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["RozrachunekWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["NaParyWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["NaParyWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["PlatnoscWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["PlatnoscWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DUWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["DUWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["SymbolWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "11KolZ3WN", dgDekrety.Cols["SymbolWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["KontoMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["KontoMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DekretKwotaMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["DekretKwotaMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["RozrachunekMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["RozrachunekMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["NaParyMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["NaParyMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["PlatnoscMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["PlatnoscMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DUMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["DUMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["SymbolMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny
                            (okres.okresO, "12KolZ3MA", dgDekrety.Cols["SymbolMA"].StyleDisplay.BackColor);
                    break;
                case CntrlObslugaDowodow.Tryb.Innych:
                    break;
            }

            // Both handlers are called directly with null arguments, so the current mode is
            // reapplied (reloading the data) and the toolstrip is pointed at the grid of the open
            // tab.
            cmbTryb_SelectedIndexChanged(null, null);
            tbcDowodyDekrety_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Called after each dowody load so elementyIN matches the current rows; KlauzulaIN is
        /// meaningless until this has run.
        /// </summary>
        private void BudujKlauzuleInDowody()
        {
            elementyIN.Clear();
            foreach (DSObslugaDowodow.DowodyOperatoraDoZatwRow row in ds.DowodyOperatoraDoZatw.Rows)
            {
                StringBuilder sb = new StringBuilder();
                // One condition per row, for example okresO 5, month 3 and number AB'1 give
                // "n.okresO=5 AND n.Rok=… AND n.Mies=3 AND n.DowodNr='AB''1'", with the apostrophe
                // doubled.
                sb.Append("n.okresO=");
                sb.Append(row.OkresO.ToString());
                sb.Append(" AND n.Rok=");
                sb.Append(row.Rok.ToString());
                sb.Append(" AND n.Mies=");
                sb.Append(row.Mies.ToString());
                sb.Append(" AND n.DowodNr='");
                sb.Append((row.DowodNr ?? "").Replace("'", "''"));
                sb.Append("'");
                elementyIN.Add(sb.ToString());
            }
        }

        /// <summary>
        /// metoda zwraca jakie staty
        /// </summary>
        private String JakieStatusy(JakieDowody jakieDowody)
        {
            String ret = "";
            // Every JakieDowody case falls through to break, so the returned status list never
            // depends on the argument, only on the global parameter below.
            switch (jakieDowody)
            {
                case JakieDowody.Wszystkie:
                    break;
                case JakieDowody.ZOkresu:
                    break;
                case JakieDowody.Rejestry:
                    break;
                case JakieDowody.ZrodloDanych:
                    break;
            }
            // Global parameter 20KiedyZatw for the current okres picks the status list: "Z" gives
            // "('BK')", while "K", "B", any other value or a missing parameter give "('B')".
            FKParGlob p = FKParGlob.DajObiekt(okres.okresO, "20KiedyZatw");
            if (p != null)
            {
                switch (p.tekstParam)
                {
                    case "K":
                        ret = "('B')";
                        break;
                    case "Z":
                        ret = "('BK')";
                        break;
                    case "B":
                        ret = "('B')";
                        break;
                    default:
                        ret = "('B')";
                        break;                
                }
            }
            else
                ret = "('B')";
            return ret;
        }

        /// <summary>
        /// jakie dowody
        /// </summary>

        private enum JakieDowody
        {
            Wszystkie,
            ZOkresu,
            Rejestry,
            ZrodloDanych
        };

        /// <summary>
        /// na zmiane zakladki ustawaiane jest grid dla toolstrip
        /// </summary>
        private void tbcDowodyDekrety_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The toolstrip's _Grid follows the visible tab: index 0 is the dowody grid, any other
            // index the dekrety grid.
            if (tbcDowodyDekrety.SelectedIndex == 0)
                iweToolStrip._Grid = dgDowody;
            else
                iweToolStrip._Grid = dgDekrety;
        }


        private void iweToolStrip_RefreshClick(EventArgs args, object sender)
        {
            // The toolstrip's refresh reloads everything through GetData; Ksiegowanie calls this
            // too after approval.
            GetData();
        }


        /// <summary>
        /// zmiana filtrowania dowodow
        /// </summary>
        private void cmbTryb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grids are detached for the whole reload and reattached only at the end, after
            // the dekrety have been fetched.
            DisableBDS();
            try
            {
                // Locks from earlier editing are released before the reload; a failure shows a
                // message and the reload still goes ahead.
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. " +
                    "Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                    "Błąd odblokowania edycji", "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji " +
                    "ponowi próbę odblokowania edytowanych pozycji. " +
                    "Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd", ex);
            }
            switch (tryb)
            {
                case CntrlObslugaDowodow.Tryb.Wlasne:
                    switch (cmbTryb.SelectedIndex)
                    {
                        case 0://wszystkie wlasne
                            // Each branch first clears the previous mode's filter and then applies
                            // its own, so filters from different modes never stack.
                            WyzerujFiltr();
                            iepOkres.Visible = false;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = false;
                            //pobranie wszystkich dowodów wlasnych
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.Wszystkie));
                            break;
                        case 1://z okresu
                            WyzerujFiltr();
                            // Applies the period filter from the date editors and shows the period
                            // panel; the data loaded is the same as in mode 0.
                            FiltrZOkresu();
                            iepOkres.Visible = true;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = false;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.ZOkresu));
                            break;
                        case 2:
                            WyzerujFiltr();
                            // Calling the list handler directly applies the filter for the
                            // currently checked registers without waiting for a check change.
                            lsvSyRejestru_ItemChecked(null, null);
                            iepOkres.Visible = false;
                            iepRejestry.Visible = true;
                            iepZrodlo.Visible = false;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.Rejestry));
                            break;
                        case 3:
                            WyzerujFiltr();
                            lsvZrodlo_ItemChecked(null, null);
                            iepOkres.Visible = false;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = true;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowody(ds, JakieStatusy(JakieDowody.ZrodloDanych));
                            break;
                    }
                    // The key conditions are rebuilt from the rows just loaded before the dekrety
                    // query, so the dekrety always belong to the current dowody.
                    BudujKlauzuleInDowody();
                    cntrl.GetDataFKDowOperDekrety(ds, KlauzulaIN, "DekretyOperatoraDoZatw");
                    break;
                case CntrlObslugaDowodow.Tryb.Innych:
                    switch (cmbTryb.SelectedIndex)
                    {
                        case 0:
                            WyzerujFiltr();
                            iepOkres.Visible = false;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = false;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.Wszystkie));
                            break;
                        case 1:
                            WyzerujFiltr();
                            FiltrZOkresu();
                            iepOkres.Visible = true;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = false;
                            
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.ZOkresu));
                            break;
                        case 2:
                            WyzerujFiltr();
                            lsvSyRejestru_ItemChecked(null, null);
                            iepOkres.Visible = false;
                            iepRejestry.Visible = true;
                            iepZrodlo.Visible = false;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.Rejestry));
                            break;
                        case 3:
                            WyzerujFiltr();
                            lsvZrodlo_ItemChecked(null, null);
                            iepOkres.Visible = false;
                            iepRejestry.Visible = false;
                            iepZrodlo.Visible = true;
                            cntrl.GetDataFirstLoadFKDowDoZatwOperDowodyInnych(ds, JakieStatusy(JakieDowody.ZrodloDanych));
                            break;
                    }
                    BudujKlauzuleInDowody();
                    cntrl.GetDataFKDowOperDekrety(ds, KlauzulaIN, "DekretyOperatoraDoZatw");
                    break;
            }
            EnableBDS();
            
            // After each mode change every dowod is ticked again, so earlier unticking is lost.
            ZaznaczWszystkie();
        }

        private void btnDowodKoniec_Click(object sender, EventArgs e)
        {
            //metoda wywolywana przy kazdym zamknieciu formy pozwala
            //odblokować edytowane dowody
            try
            {
                // Releases the edit locks before the form goes away; if that fails, the user is
                // told and the parent is closed anyway.
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. " +
                    "Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                    "Błąd odblokowania edycji", "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji " +
                    "ponowi próbę odblokowania edytowanych pozycji. " +
                    "Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd", ex);
            }
            parent.Close();
        }

        private void lsvZrodlo_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string wyrazenie = "";
            string nazwa = "";
            // Builds an OR of SyDanych comparisons from the checked items' symbol column (subitem
            // 1) and a comma-separated list of the same symbols for the label.
            foreach (ListViewItem it in lsvZrodlo.Items) {
                if (it.Checked) {
                    if (wyrazenie != "") {
                        wyrazenie += " or ";
                        nazwa += ", ";
                    }
                    wyrazenie += "SyDanych='" + it.SubItems[1].Text + "'";
                    nazwa +=  it.SubItems[1].Text;
                }
            }
            // With nothing checked the filter compares against a fixed literal rather than being
            // left empty, since an empty OriginalFilter is what WyzerujFiltr uses to remove
            // filtering.
            if (nazwa == "") {
                nazwa = "(brak)";
                wyrazenie = "SyDanych='DHDJSHDKJSGFEUFGEDYFGSDGSKDFGSFYSIFGSFBFYERGRFGIVBDYFVGEIUFBYIFC'";
            }
            // The same expression goes to both grids, so the dekrety grid is narrowed on the same
            // SyDanych column as the dowody grid.
            dgDowody.OriginalFilter = wyrazenie;
            dgDowody.UpdateFilter();
            
            dgDekrety.OriginalFilter = wyrazenie;
            dgDekrety.UpdateFilter();
            lblZrodla.Text = "Wybrane źródła danych: " + nazwa;
            // Filtering changes which rows are visible, so the select-all checkbox state is
            // recomputed.
            SprawdzCzyWszystkieZaznaczone();
        }

        private void lsvSyRejestru_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string wyrazenie = "";
            string nazwa = "";
            // Same scheme as the data-source list, but on the SyRejestru column: for example
            // symbols R1 and R2 checked give "SyRejestru='R1' or SyRejestru='R2'" and the label
            // "R1, R2".
            foreach (ListViewItem it in lsvSyRejestru.Items) {
                if (it.Checked) {
                    if (wyrazenie != "") {
                        wyrazenie += " or ";
                        nazwa += ", ";
                    }
                    wyrazenie += "SyRejestru='" + it.SubItems[1].Text + "'";
                    nazwa += it.SubItems[1].Text;
                }
            }
            if (nazwa == "") {
                nazwa = "(brak)";
                wyrazenie = "SyRejestru='DHDJSHDKJSGFEUFGEDYFGSDGSKDFGSFYSIFGSFBFYERGRFGIVBDYFVGEIUFBYIFC'";
            }
            dgDowody.OriginalFilter = wyrazenie;
            dgDowody.UpdateFilter();
            dgDekrety.OriginalFilter = wyrazenie;
            dgDekrety.UpdateFilter();
            lblRejestry.Text = "Wybrane rejestry: " + nazwa;
            SprawdzCzyWszystkieZaznaczone();
        }

        private void dtpOkresOd_TextAlignChanged(object sender, EventArgs e)
        {
            // Fired on every text change of the editor, so the period filter follows typing.
            FiltrZOkresu();
        }

        private void dtpOkresDo_TextAlignChanged(object sender, EventArgs e)
        {
            FiltrZOkresu();
        }

        private void FiltrZOkresu()
        {
            try
            {
                DateTime dtOkresOd = dtpOkresOd.Value;
                DateTime dtOkresDo = dtpOkresDo.Value;
                string wyrazenie = "";
                // Across years the range is split into the start year from its month on, any whole
                // years in between, and the end year up to its month; for example month 11 of year
                // A to month 2 of year A+2 gives (Rok=A and Mies>=11) or (Rok>A and Rok<A+2) or
                // (Rok=A+2 and Mies<=2).
                if (dtOkresOd.Year != dtOkresDo.Year)
                {
                    wyrazenie = "(Rok=" + dtOkresOd.Year.ToString() + " and Mies>=" + dtOkresOd.Month.ToString() + 
                        ") or (Rok>" + dtOkresOd.Year.ToString() + " and Rok<" + dtOkresDo.Year.ToString() + 
                        ") or (Rok=" + dtOkresDo.Year.ToString() + " and Mies<=" + dtOkresDo.Month.ToString() + ")";
                }
                else
                {
                    // Within one year a single month range is enough, for example months 3 to 7
                    // give "Rok=… and Mies>=3 and Mies<=7".
                    wyrazenie = "Rok=" + dtOkresOd.Year.ToString() + " and Mies>=" + dtOkresOd.Month.ToString() +
                        " and Mies<=" + dtOkresDo.Month.ToString();
                }
                dgDowody.OriginalFilter = wyrazenie;
                dgDowody.UpdateFilter();
                dgDekrety.OriginalFilter = wyrazenie;
                dgDekrety.UpdateFilter();
                lblOkres.Text = dtpOkresOd.Value.ToShortDateString() + " do " + dtpOkresDo.Value.ToShortDateString();
            } catch {}
            SprawdzCzyWszystkieZaznaczone();
        }

        private void WyzerujFiltr()
        {
            // An empty OriginalFilter removes the extra filtering on both grids.
            dgDowody.OriginalFilter = "";
            dgDowody.UpdateFilter();
            dgDekrety.OriginalFilter = "";
            dgDekrety.UpdateFilter();
        }

        private void dgDowody_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Only a button in the DowodTresc column with a non-empty DowodOpis opens the
            // description window; other button clicks do nothing.
            if (dgDowody.Cols[dgDowody.Col].Name == "DowodTresc" && dgDowody[dgDowody.Row, "DowodOpis"].ToString() != "")
            {
                new FrmKomentarz(dgDowody[dgDowody.Row, "DowodOpis"].ToString(), "Opis", this);
            }
        }

        private void PublishRejestry()
        {
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
            {
                // The last argument selects own (false) or other operators' (true) registers,
                // matching Tryb; the rows land in ds.RejestryDoZatw and are then copied into the
                // list.
                FKRejestry.DajRejestryFrmFKDowDoZatwOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), false, okres);
            }
            else
            {
                FKRejestry.DajRejestryFrmFKDowDoZatwOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), true, okres);
            }
            lsvSyRejestru.Items.Clear();
            foreach (DSObslugaDowodow.RejestryDoZatwRow row in ds.RejestryDoZatw.Rows)
            {
                // The first column is left blank for the checkbox; subitem 1 holds the symbol read
                // by lsvSyRejestru_ItemChecked and subitem 2 the name.
                lsvSyRejestru.Items.Add(new ListViewItem(new string[] { "", row.SyRejestru, row.NzRejestru })).Checked = true;
            }
            lsvSyRejestru.Columns[0].TextAlign = HorizontalAlignment.Center;
            SprawdzCzyWszystkieZaznaczone();
        }

        private void PublishZrodlaDanych()
        {
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
            {
                // Same scheme as PublishRejestry, filling ds.ZrodlaDanychDoZatw and the
                // data-source list whose subitem 1 feeds the SyDanych filter.
                FKZrodloDanych.DajZrodlaDanychFrmFKDowDoZatwOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), false, okres);
            }
            else
            {
                FKZrodloDanych.DajZrodlaDanychFrmFKDowDoZatwOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), true, okres);
            }
            lsvZrodlo.Items.Clear();
            foreach (DSObslugaDowodow.ZrodlaDanychDoZatwRow row in ds.ZrodlaDanychDoZatw.Rows)
            {
                lsvZrodlo.Items.Add(new ListViewItem(new string[] { "", row.SyDanych, row.NzZrodlaDanych })).Checked = true;
            }
            lsvZrodlo.Columns[0].TextAlign = HorizontalAlignment.Center;
            SprawdzCzyWszystkieZaznaczone();
        }

        //Metoda wywoływana przy księgowaniu.
        void Ksiegowanie(object sender, EventArgs e)
        {
            //Zbiorę najpierw wszystkie dowody do księgowania.
            List<KluczDowodu> wybraneDowody = new List<KluczDowodu>();
            // Collects keys of rows whose Wybrane cell reads "1"; an OkresO, Rok or Mies cell that
            // does not parse as an int throws here, before any database work starts.
            for (int r = dgDowody.Rows.Fixed; r < dgDowody.Rows.Count; ++r)
            {
                if (dgDowody[r, "Wybrane"].ToString() == "1")//Zaznaczony wiersz
                {
                    KluczDowodu d = new KluczDowodu();
                    d.OkresO = int.Parse(dgDowody[r, "OkresO"].ToString());
                    d.Rok = int.Parse(dgDowody[r, "Rok"].ToString());
                    d.Mies = int.Parse(dgDowody[r, "Mies"].ToString());
                    d.DowodNr = dgDowody[r, "DowodNr"].ToString();
                    wybraneDowody.Add(d);
                }
            }

            if (wybraneDowody.Count > 0)
            {
                bool transakcjaZaczeta = false;
                // Nothing is changed unless the user confirms; answering no leaves the grids
                // untouched.
                if (OknaDialogowe.QuestionSzablon("Czy zatwierdzić " + wybraneDowody.Count.ToString() + " dowodów?", "Zatwierdzanie", this) == DialogResult.Yes)
                {
                    SplashDialog sp = new SplashDialog("Zatwierdzanie...", "Zatwierdzanie dowodu");
                    try
                    {
                        upr.DajDostepBd().OtworzPolaczenie();
                        // All status changes run in one transaction; transakcjaZaczeta tells the
                        // error handler whether there is one to roll back.
                        upr.DajDostepBd().OtworzTransakcje();
                        transakcjaZaczeta = true;
                        sp.Show();
                        CntrlOkresySprawozdawcze cntrlOkresy = new CntrlOkresySprawozdawcze(upr, okres);

                        for (int i = 0; i < wybraneDowody.Count; ++i)
                        {
                            KluczDowodu d = wybraneDowody[i];
                            sp.ChangeText("Zatwierdzanie dowodu " + (i + 1).ToString() + " z " + wybraneDowody.Count.ToString());
                            // Each dowod header is fetched and modified separately, so the splash
                            // text shows progress as "i of n".
                            FKDowNag dowod = FKDowNag.DajObiekt(d.OkresO, d.Rok, d.Mies, d.DowodNr);
                            FKParGlob pg = FKParGlob.DajObiekt(okres.okresO, "20KiedyZatw");
                            // The new status depends on the same parameter as JakieStatusy: with
                            // "Z" the dowody loaded as 'BK' become "Z", otherwise the dowody
                            // loaded as 'B' become "BZ".
                            string statusZatw = "BZ";
                            if (pg != null && pg.tekstParam == "Z")
                                statusZatw = "Z";
                            dowod.dowodStatus = statusZatw;
                            dowod.dowodDtZatwierdzenia = DateTime.Now;
                            dowod.operZatwierdzajacy = upr.Login;
                            dowod.oper = upr.Login;
                            dowod.dataCzas = DateTime.Now;
                            dowod.Modyfikuj();
                        }
                        // Committing before the Lp step means a failure there can no longer undo
                        // the approval.
                        upr.DajDostepBd().ZamknijTransakcje(true);
                        transakcjaZaczeta = false;
                        upr.DajDostepBd().ZamknijPolaczenie();
                        sp.Close();
                        try
                        {
                            // Lp numbering is optional and runs after the commit in a progress
                            // dialog; an Abort result rethrows the dialog's error, which the catch
                            // below turns into a message saying the approval itself succeeded.
                            if (cntrl.CzyNadawacDekretLpDziennikaPrzyZatwierdzaniu())
                            {
                                RaportPostepuDialog rpd = new RaportPostepuDialog();
                                rpd.Text = "Nadawanie Lp dziennika w dekretach";
                                rpd.InformacjaFormat = "Nadawanie Lp dziennika, wykonano: {1} z {2}";
                                rpd.Logika += reporter => { cntrl.NadajDekretLpDziennika(wybraneDowody.ToArray(), reporter); return null; };
                                
                                if (rpd.ShowDialog(this) == DialogResult.Abort)
                                {
                                    throw rpd.Blad;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            OknaDialogowe.ErrorSzablon("Dokumenty zostały zatwierdzone, ale wystąpił błąd przy próbie nadawania Lp dziennika dekretów.", "Błąd", exc);
                        }
                        // Reloading drops the approved dowody from the lists, since they no longer
                        // carry the status being loaded.
                        iweToolStrip_RefreshClick(null, null);
                        OknaDialogowe.AsteriskSzablon("Wszystkie dodowy zostały zatwierdzone", "Zakończono", this);
                    }
                    catch (Exception exc)
                    {
                        // If the transaction is open it is rolled back and the connection closed;
                        // the splash is closed and the grids reloaded before the exception goes on
                        // to the caller.
                        if (transakcjaZaczeta)
                        {
                            upr.DajDostepBd().ZamknijTransakcje(false);
                            upr.DajDostepBd().ZamknijPolaczenie();
                        }
                        sp.Close();
                        iweToolStrip_RefreshClick(null, null);
                        throw exc;
                    }
                }
            }
            else
            {
                // Reached when no row is ticked, including when the grid has no data rows.
                OknaDialogowe.WarningSzablon("Nie zaznaczono dowodów do zatwierdzenia", "Uwaga!", this);
            }
        }

        private void tlbUstawieniaWlasneOperatora_Click_1(object sender, EventArgs e)
        {
            CntrlFKDowUstawieniaOperatora cntrlUstawieniaOperatora = new CntrlFKDowUstawieniaOperatora(upr, okres);
            cntrlUstawieniaOperatora.PokazSlownik(true, this);
            // Reapplies the possibly changed colour settings and reloads the data for the current
            // mode.
            InitWindow();
        }

        private void btnDowodKoniec_Click_1(object sender, EventArgs e)
        {
            //metoda wywolywana przy kazdym zamknieciu formy pozwala
            //odblokować edytowane dowody
            try
            {
                // The Koniec button is wired to this handler: it releases edit locks, reports a
                // failure and still closes the parent form.
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. " +
                    "Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                    "Błąd odblokowania edycji", "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji " +
                    "ponowi próbę odblokowania edytowanych pozycji. " +
                    "Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd", ex);
            }            
            parent.Close();
        }

        private void chkZaznaczenie_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state into every data row's Wybrane cell; if zaznaczaj is false
            // on entry, because SprawdzCzyWszystkieZaznaczone set the checkbox, no row is touched.
            for (int r = this.dgDowody.Rows.Fixed; r < this.dgDowody.Rows.Count; ++r)
            {
                if (zaznaczaj)
                {
                    // zaznaczaj is switched off around each cell write so the grid's AfterEdit and
                    // AfterDataRefresh handlers do not recompute the checkbox in the middle of the
                    // loop.
                    zaznaczaj = false;
                    dgDowody[r, "Wybrane"] = chkZaznaczenie.Checked;                    
                    zaznaczaj = true;
                }
            }
        }

        private void SprawdzCzyWszystkieZaznaczone()
        {
            bool wszystkieZaznaczone = true;
            bool jakisWybrany = false;
            // Reads the string form of each data row's Wybrane cell: "0" counts as not ticked and
            // anything else as ticked; rows whose cell throws are skipped.
            for (int r = this.dgDowody.Rows.Fixed; r < this.dgDowody.Rows.Count; ++r)
            {
                try
                {
                    if (dgDowody[r, "Wybrane"].ToString() == "0")
                    {
                        wszystkieZaznaczone = false;
                    }
                    else
                    {
                        jakisWybrany = true;
                    }
                }
                catch { }                
            }
            // With no data rows wszystkieZaznaczone stays true, so an empty grid shows the
            // checkbox ticked.
            if (wszystkieZaznaczone)
            {
                zaznaczaj = false;
                chkZaznaczenie.Checked = true;
                zaznaczaj = true;
                return;
            }
            // A mix of ticked and unticked rows gives the third, indeterminate state.
            if (jakisWybrany)
            {
                zaznaczaj = false;
                chkZaznaczenie.CheckState = CheckState.Indeterminate;
                zaznaczaj = true;
                return;
            }
            zaznaczaj = false;
            chkZaznaczenie.Checked = false;
            zaznaczaj = true;
        }

        private void dgDowody_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
            // Runs only outside the code's own bulk updates, so a refresh during ZaznaczWszystkie
            // does not recompute the checkbox row by row.
            if (zaznaczaj)
            {
                SprawdzCzyWszystkieZaznaczone();
            }
        }

        private void chkFiltrDowody_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dgDowody_AfterEdit(object sender, RowColEventArgs e)
        {
            if (zaznaczaj)
            {
                // Only edits of the Wybrane column change the select-all state; edits in other
                // columns are ignored.
                if (dgDowody.Cols[e.Col].Name == "Wybrane")
                    SprawdzCzyWszystkieZaznaczone();
            }
        }

        private void dgDowody_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                // Only data rows of OperRejestrujacy are changed, and only in the drawn text; the
                // underlying cell value stays as it is.
                if (e.Row >= dgDowody.Rows.Fixed && dgDowody.Cols[e.Col].Name == "OperRejestrujacy")
                {
                    // A failure in the lookup is swallowed, so the cell is drawn with its original
                    // text.
                    e.Text = upr.DajOpisUzytkownika(e.Text);
                }
            }
            catch { }
        }

    }
}
