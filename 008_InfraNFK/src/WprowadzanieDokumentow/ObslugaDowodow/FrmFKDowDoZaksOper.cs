/*
 * Lists balanced documents (dowody) that are waiting to be posted, either for the current operator
 * or for other operators depending on tryb. A second tab shows their decree lines, and the user
 * can tick documents and post them. GetData has cntrl fill the DSObslugaDowodow tables while the
 * binding sources are detached. It also records one predicate per loaded document in elementyIN,
 * which KlauzulaIN later splits into chunks so decrees can be fetched lazily when the Dekrety tab
 * is opened. cmbTryb chooses an all, month-range, register or data-source view, each applied as
 * the same row filter on both grids. The shared zaznaczaj flag keeps the header checkbox, grid
 * edits and refresh events from re-entering one another while checkmarks are set in bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.PlanKont;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.Formy.RaportPostepuBGW;
using Infra.Konwersje;
using Infra.Standardy;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmFKDowDoZaksOper : Form
    {
        /// <summary>
        /// Supplies user descriptions for operator columns and the login passed when registers and
        /// data sources are listed.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Loads documents and decrees into ds, unlocks edited items and performs the posting.
        /// </summary>
        private CntrlObslugaDowodow cntrl;
        /// <summary>
        /// Wlasne selects the current operator's documents and the colour setup in InitWindow; any
        /// other value takes the "Innych" loading paths and a true flag in PublishRejestry and
        /// PublishZrodlaDanych.
        /// </summary>
        private CntrlObslugaDowodow.Tryb tryb;
        /// <summary>
        /// Stays false until the constructor has finished InitWindow, so that GetData and
        /// GetDataDekrety do nothing when handlers fire during construction.
        /// </summary>
        private bool formaZaladowana;
        /// <summary>
        /// Reset by every GetData, so decrees are fetched once per reload and only when the Dekrety
        /// tab is shown.
        /// </summary>
        private bool dekretyPobrane;
        /// <summary>
        /// Form closed by the Koniec button; this form closes together with it rather than by
        /// itself.
        /// </summary>
        private Form parent;
        /// <summary>
        /// Supplies okresO for parameter, colour and chart-of-accounts lookups, and the initial
        /// dates of the period filter.
        /// </summary>
        private XOkresy okres;

        #region Kolekcja elementow klauzuli
        /// <summary>
        /// One SQL predicate per loaded document, rebuilt by BudujKlauzuleInDowody and consumed by
        /// KlauzulaIN.
        /// </summary>
        List<string> elementyIN = new List<string>();
        #endregion
        #region Zaznaczanie
        /// <summary>
        /// While false, chkZaznaczenie_CheckedChanged writes nothing to rows, and AfterEdit and
        /// AfterDataRefresh skip resyncing the header checkbox; every bulk write sets it false and
        /// restores it to true.
        /// </summary>
        bool zaznaczaj = true; 
        #endregion

        #region Konstruktory
        /// <summary>
        /// Order matters here. Setting cmbTryb.SelectedIndex and calling InitWindow both run the
        /// mode handler while formaZaladowana is still false, so only panels and filters are
        /// prepared. Data is loaded once, by the explicit GetData after the flag is set, and then
        /// every row is ticked.
        /// </summary>
        public FrmFKDowDoZaksOper(Uprawnienia upr, CntrlObslugaDowodow cntrl, CntrlObslugaDowodow.Tryb tryb, Form parent, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.tryb = tryb;
            this.parent = parent;

            dtpOkresOd.Value = okres.dataOd;
            dtpOkresDo.Value = okres.dataDo;
            this.cmbTryb.SelectedIndex = 0;
            InitWindow();
            formaZaladowana = true;
            GetData();
            ZaznaczWszystkie();
        } 
        #endregion
        #region Gettery
        /// <summary>
        /// Detaching both binding sources lets ds tables be cleared and refilled without the bound
        /// grids reacting to each change; EnableBDS must follow, or the grids stay empty.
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

        /// <summary>
        /// Restores the same data members the designer assigns, and clears the binding-source
        /// filters.
        /// </summary>
        private void EnableBDS()
        {
            bdsDowody.DataMember = "DowodyOperatoraDoZaks";
            bdsDowody.DataSource = ds;
            bdsDowody.Filter = "";

            bdsDekrety.DataMember = "DekretyOperatoraDoZaks";
            bdsDekrety.DataSource = ds;
            bdsDekrety.Filter = "";
        }

        /// <summary>
        /// Reload sequence: statuses for the chosen view, grids frozen, sources detached, documents
        /// loaded, decree clause rebuilt, decrees fetched only if their tab is visible, operator
        /// logins replaced by descriptions, sources reattached, register and source lists rebuilt,
        /// grids redrawn.
        /// </summary>
        private void GetData()
        {
            // Calls made before the constructor finishes return here without loading anything.
            if (!formaZaladowana) return;
            string jakieStatusy;
            // Each index matches a JakieDowody value, which matches the order of the cmbTryb
            // items; an unset index (-1) falls into the default branch.
            switch (cmbTryb.SelectedIndex)
            {
                case (int)JakieDowody.Wszystkie:
                    jakieStatusy = JakieStatusy(JakieDowody.Wszystkie);
                    break;
                case (int)JakieDowody.ZOkresu:
                    jakieStatusy = JakieStatusy(JakieDowody.ZOkresu);
                    break;
                case (int)JakieDowody.Rejestry:
                    jakieStatusy = JakieStatusy(JakieDowody.Rejestry);
                    break;
                case (int)JakieDowody.ZrodloDanych:
                    jakieStatusy = JakieStatusy(JakieDowody.ZrodloDanych);
                    break;
                default:
                    jakieStatusy = JakieStatusy(JakieDowody.Wszystkie);
                    break;
            }

            dgDowody.Redraw = false;
            dgDekrety.Redraw = false;

            DisableBDS();

            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
            {
                
                // The status list is passed as text in the form "('B', 'BZ')" produced by
                // JakieStatusy.
                cntrl.GetDataFirstLoadFKDowDoZaksOperDowody(ds, jakieStatusy);
            }
            else
            {                
                cntrl.GetDataFirstLoadFKDowDoZaksOperDowodyInnych(ds, jakieStatusy);
            }

            // Must be cleared before GetDataDekrety, otherwise decrees from the previous load
            // would be kept after the documents change.
            dekretyPobrane = false;
            BudujKlauzuleInDowody();
            GetDataDekrety();

            FillOperator();

            EnableBDS();

            PublishRejestry();
            PublishZrodlaDanych();

            dgDowody.Redraw = true;
            dgDekrety.Redraw = true;
        }

        /// <summary>
        /// Fetches decrees only when the form is loaded, they are not yet fetched for this load and
        /// the Dekrety tab is selected; otherwise it returns silently, and the tab handler calls it
        /// again later.
        /// </summary>
        private void GetDataDekrety()
        {
            if (formaZaladowana && !dekretyPobrane && tbcDowodyDekrety.SelectedTab == tbpDekrety)
            {
                // Read once before the progress window starts, so the worker uses a fixed copy of
                // the chunked clauses.
                string[] klauzulaIn = KlauzulaIN;
                this.WykonajZOknemPostepu(() =>
                {
                    if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
                    {
                        cntrl.GetDataFKDowOperDekretyInnych(ds, klauzulaIn, "DekretyOperatoraDoZaks");
                    }
                    else
                    {
                        cntrl.GetDataFKDowOperDekretyInnych(ds, klauzulaIn, "DekretyOperatoraDoZaks");
                    }
                }, false, false, "Pobieranie dekretów, proszę czekać", "Praca w toku, proszę czekać...", "{0} (wykonano kroków: {1} z {2})", true);

                // Set after the progress call returns, so a later tab switch does not fetch again
                // until GetData resets it.
                dekretyPobrane = true;
            }
        }

        /// <summary>
        /// Overwrites the login stored in both operator columns with the description from upr;
        /// empty values are left empty.
        /// </summary>
        private void FillOperator()
        {
            foreach (DSObslugaDowodow.DowodyOperatoraDoZaksRow row in ds.DowodyOperatoraDoZaks.Rows)
            {
                if (row.OperRejestrujacy != "")
                    row.OperRejestrujacy = upr.DajOpisUzytkownika(row.OperRejestrujacy);

                if (row.OperZatwierdzajacy != "")
                    row.OperZatwierdzajacy = upr.DajOpisUzytkownika(row.OperZatwierdzajacy);
            }
        }

        /// <summary>
        /// Ticks every data row, starting after the fixed header rows. zaznaczaj is false during
        /// the loop so the per-row edit and refresh events do not resync the header each time; one
        /// final sync sets it once.
        /// </summary>
        private void ZaznaczWszystkie()
        {
            zaznaczaj = false;
            for (int i = dgDowody.Rows.Fixed; i < dgDowody.Rows.Count; i++)
            {
                dgDowody[i, "Wybrane"] = true;
            }

            zaznaczaj = true;

            SprawdzCzyWszystkieZaznaczone();
        }
        #endregion

        #region Klauzula IN
        /// <summary>
        /// Splits the predicates into groups of 500 joined with OR, each group wrapped in
        /// parentheses. For example, 1200 predicates give parts = 2 and three strings of 500, 500
        /// and 200 predicates. With exactly 1000, the third group is empty and becomes "(0=1)".
        /// With none at all, the single result is "(0=1)", which matches no rows.
        /// </summary>
        public string[] KlauzulaIN
        {
            get
            {
                int parts = (elementyIN.Count / 500);
                string[] retVal = new string[parts + 1];

                for (int i = 0; i <= parts; i++)
                {
                    StringBuilder s = new StringBuilder();
                    for (int j = i * 500; j < Math.Min((i + 1) * 500, elementyIN.Count); j++)
                    {
                        // An OR is added only before the second and later predicates of a group.
                        if (s.ToString() != "")
                            s.Append(" OR ");

                        s.Append("(" + elementyIN[j] + ")");
                    }

                    string administracje = "";
                    if (s.ToString() == "")
                        administracje = "0=1";
                    else
                        administracje = s.ToString();

                    administracje = "(" + administracje + ")";
                    retVal[i] = administracje;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Builds the same predicate as BudujKlauzuleInDowody, for the grid's current row only. Any
        /// exception, such as having no current row to cast, returns the literal "''".
        /// </summary>
        public string KlauzulaINDowodu
        {
            get
            {
                try
                {
                    StringBuilder s = new StringBuilder();
                    DSObslugaDowodow.DowodyOperatoraDoZaksRow row;
                    row = (DSObslugaDowodow.DowodyOperatoraDoZaksRow)((DataRowView)bdsDowody.Current).Row;
                    s.Append("n.okresO=");
                    s.Append(row.OkresO.ToString());
                    s.Append(" AND n.Rok=");
                    s.Append(row.Rok.ToString());
                    s.Append(" AND n.Mies=");
                    s.Append(row.Mies.ToString());
                    s.Append(" AND n.DowodNr='");
                    // Single quotes in the number are doubled, so O'X becomes 'O''X' inside the
                    // SQL literal.
                    s.Append(row.DowodNr == null ? null : row.DowodNr.Replace("'", "''"));
                    s.Append("'");
                    if (s.ToString() == "")
                        return "''";
                    else
                        return s.ToString();
                }
                catch
                {
                    return "''";
                }
            }
        } 
        #endregion

        #region Funkcjonalnosci
        /// <summary>
        /// In Wlasne mode, the grids take colours from FKParKolory for this period, keyed by
        /// parameter code and falling back to the colour already set. The registering-operator
        /// column is also hidden. The handler calls at the end sync panel visibility, filters and
        /// the export toolbar target; they are also rerun after the operator settings dialog.
        /// </summary>
        private void InitWindow()
        {
            switch (tryb)
            {
                case CntrlObslugaDowodow.Tryb.Wlasne:
                    // Background colour key 10KolZ3T; WN-side columns use 11KolZ3WN and MA-side
                    // columns 12KolZ3MA, both here and in the decree grid.
                    dgDowody.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "10KolZ3T", dgDowody.BackColor);
                    dgDowody.Cols["OperRejestrujacy"].Visible = false;
                    dgDowody.Cols["DowodObWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDowody.Cols["DowodObWN"].StyleDisplay.BackColor);
                    dgDowody.Cols["DowodObMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDowody.Cols["DowodObMA"].StyleDisplay.BackColor);
                    dgDekrety.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "10KolZ3T", dgDekrety.BackColor);
                    dgDekrety.Cols["KontoWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["KontoWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DekretKwotaWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["DekretKwotaWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["RozrachunekWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["RozrachunekWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["NaParyWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["NaParyWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["PlatnoscWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["PlatnoscWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DUWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["DUWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["SymbolWN"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "11KolZ3WN", dgDekrety.Cols["SymbolWN"].StyleDisplay.BackColor);
                    dgDekrety.Cols["KontoMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["KontoMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DekretKwotaMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["DekretKwotaMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["RozrachunekMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["RozrachunekMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["NaParyMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["NaParyMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["PlatnoscMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["PlatnoscMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["DUMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["DUMA"].StyleDisplay.BackColor);
                    dgDekrety.Cols["SymbolMA"].StyleDisplay.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "12KolZ3MA", dgDekrety.Cols["SymbolMA"].StyleDisplay.BackColor);
                    break;
                case CntrlObslugaDowodow.Tryb.Innych:
                    break;
            }

            // Re-applies the current view and filter; once the form is loaded, this also reloads
            // data through GetData.
            cmbTryb_SelectedIndexChanged(null, null);
            tbcDowodyDekrety_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Produces one predicate per document row on n.okresO, n.Rok, n.Mies and n.DowodNr, for
        /// example "n.okresO=5 AND n.Rok=2024 AND n.Mies=3 AND n.DowodNr='A/1'".
        /// </summary>
        private void BudujKlauzuleInDowody()
        {
            // Cleared first, so the clause reflects only the rows of the latest load.
            elementyIN.Clear();
            foreach (DSObslugaDowodow.DowodyOperatoraDoZaksRow row in ds.DowodyOperatoraDoZaks.Rows)
            {
                StringBuilder s = new StringBuilder();

                s.Append("n.okresO=");
                s.Append(row.OkresO.ToString());
                s.Append(" AND n.Rok=");
                s.Append(row.Rok.ToString());
                s.Append(" AND n.Mies=");
                s.Append(row.Mies.ToString());
                s.Append(" AND n.DowodNr='");
                s.Append(row.DowodNr == null ? null : row.DowodNr.Replace("'", "''"));
                s.Append("'");

                elementyIN.Add(s.ToString());
            }
        }

        /// <summary>
        /// Values equal the item indexes of cmbTryb, and the handlers compare SelectedIndex against
        /// them.
        /// </summary>
        private enum JakieDowody
        {
            Wszystkie = 0,
            ZOkresu = 1,
            Rejestry = 2,
            ZrodloDanych = 3
        }

        /// <summary>
        /// The result depends on the period parameter 20KiedyZatw. K gives ('BZ'); Z or B give
        /// ('B', 'BZ'); any other value, or a missing parameter, gives ('BZ').
        /// </summary>
        private string JakieStatusy(JakieDowody jakieDowody)
        {
            string jakieStatusy = "";
            FKParGlob p = FKParGlob.DajObiekt(okres.okresO, "20KiedyZatw");
            if (p != null)
            {
                switch (p.tekstParam)
                {
                    case "K":
                        jakieStatusy = "('BZ')";
                        break;
                    case "Z":
                        jakieStatusy = "('B', 'BZ')";
                        break;
                    case "B":
                        jakieStatusy = "('B', 'BZ')";
                        break;
                    default:
                        jakieStatusy = "('BZ')";
                        break;
                }
            }
            else
            {
                jakieStatusy = "('BZ')";
            }
            return jakieStatusy;
        }
        #endregion

        #region Eventy
        /// <summary>
        /// Points the Word/Excel toolbar at whichever grid is visible. Switching to the Dekrety tab
        /// triggers the lazy decree fetch.
        /// </summary>
        private void tbcDowodyDekrety_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcDowodyDekrety.SelectedIndex == 0)
                iweToolStrip._Grid = dgDowody;
            else
            {
                iweToolStrip._Grid = dgDekrety;
                GetDataDekrety();
            }
        }

        /// <summary>
        /// Refresh reloads everything but keeps the current filter and does not re-tick rows.
        /// </summary>
        private void iweToolStrip_RefreshClick(EventArgs args, object sender)
        {
            GetData();
        }

        /// <summary>
        /// Switching view detaches the sources, tries to release edit locks, clears the old filter,
        /// shows only the panel for the chosen view and applies that view's filter from the current
        /// dates or list ticks. GetData then reloads, and every row is ticked again.
        /// </summary>
        private void cmbTryb_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisableBDS();
            try
            {
                // A failed unlock is reported but does not stop the view change.
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                                           "Błąd odblokowania edycji",
                                           "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji ponowi próbę odblokowania edytowanych pozycji. Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd",
                                           ex);
            }
            WyzerujFiltr();
            iepOkres.Visible = cmbTryb.SelectedIndex == ((int)JakieDowody.ZOkresu);
            iepRejestry.Visible = cmbTryb.SelectedIndex == ((int)JakieDowody.Rejestry);
            iepZrodlo.Visible = cmbTryb.SelectedIndex == ((int)JakieDowody.ZrodloDanych);

            switch (cmbTryb.SelectedIndex)
            {
                case (int)JakieDowody.Wszystkie:
                    break;
                case (int)JakieDowody.ZOkresu:
                    FiltrZOkresu();
                    break;
                case (int)JakieDowody.Rejestry:
                    // Called with nulls only to rebuild the filter from the ticks currently in the
                    // list.
                    lsvSyRejestru_ItemChecked(null, null);
                    break;
                case (int)JakieDowody.ZrodloDanych:
                    lsvZrodlo_ItemChecked(null, null);
                    break;
                default:
                    break;
            }

            GetData();
            ZaznaczWszystkie();
        }

        /// <summary>
        /// Same unlock-then-close sequence as btnDowodKoniec_Click_1.
        /// </summary>
        private void btnDowodKoniec_Click(object sender, EventArgs e)
        {
            try
            {
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                                           "Błąd odblokowania edycji",
                                           "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji ponowi próbę odblokowania edytowanych pozycji. Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd",
                                           ex);
            }
            parent.Close();
        }

        /// <summary>
        /// Builds an OR filter from the ticked data-source symbols and applies it to both grids.
        /// For example, ticking A and B gives "SyDanych='A' or SyDanych='B'" and the label text
        /// "Wybrane źródła danych: A, B".
        /// </summary>
        private void lsvZrodlo_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string q = "";
            string wybrane = "";
            foreach (ListViewItem item in lsvZrodlo.Items)
            {
                if (item.Checked)
                {
                    if (q != "")
                    {
                        q += " or ";
                        wybrane += ", ";
                    }
                    q += "SyDanych='" + item.SubItems[1].Text + "'";
                    wybrane += item.SubItems[1].Text;
                }
            }
            // With nothing ticked, the filter becomes an equality against a fixed literal rather
            // than "", because "" is what WyzerujFiltr uses to remove filtering.
            if (wybrane == "")
            {
                wybrane = "(brak)";
                q = "SyDanych='DHDJSHDKJSGFEUFGEDYFGSDGSKDFGSFYSIFGSFBFYERGRFGIVBDYFVGEIUFBYIFC'";
            }
            // OriginalFilter is set and then UpdateFilter is called; both grids get the same
            // expression, so their columns must carry the same field name.
            dgDowody.OriginalFilter = q;
            dgDowody.UpdateFilter();
            dgDekrety.OriginalFilter = q;
            dgDekrety.UpdateFilter();
            lblZrodla.Text = "Wybrane źródła danych: " + wybrane;
            SprawdzCzyWszystkieZaznaczone();
        }

        /// <summary>
        /// Same scheme as lsvZrodlo_ItemChecked, matched on SyRejestru; for example, ticking R1
        /// gives "SyRejestru='R1'".
        /// </summary>
        private void lsvSyRejestru_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string q = "";
            string wybrane = "";
            foreach (ListViewItem item in lsvSyRejestru.Items)
            {
                if (item.Checked)
                {
                    if (q != "")
                    {
                        q += " or ";
                        wybrane += ", ";
                    }
                    q += "SyRejestru='" + item.SubItems[1].Text + "'";
                    wybrane += item.SubItems[1].Text;
                }
            }
            if (wybrane == "")
            {
                wybrane = "(brak)";
                q = "SyRejestru='DHDJSHDKJSGFEUFGEDYFGSDGSKDFGSFYSIFGSFBFYERGRFGIVBDYFVGEIUFBYIFC'";
            }
            dgDowody.OriginalFilter = q;
            dgDowody.UpdateFilter();
            dgDekrety.OriginalFilter = q;
            dgDekrety.UpdateFilter();
            lblRejestry.Text = "Wybrane rejestry: " + wybrane;
            SprawdzCzyWszystkieZaznaczone();
        }

        private void dtpOkresOd_TextChanged(object sender, EventArgs e)
        {
            // Commits the typed text to Value before FiltrZOkresu reads it; otherwise the filter
            // would use the previous date.
            dtpOkresOd.UpdateValueWithCurrentText();
            FiltrZOkresu();
        }

        private void dtpOkresDo_TextChanged(object sender, EventArgs e)
        {
            dtpOkresDo.UpdateValueWithCurrentText();
            FiltrZOkresu();
        }

        /// <summary>
        /// Filters by year and month only; the day part is ignored. Across years, 2023-11-15 to
        /// 2024-02-10 gives "(Rok=2023 and Mies&gt;=11) or (Rok&gt;2023 and Rok&lt;2024) or
        /// (Rok=2024 and Mies&lt;=2)". Within one year, March to May 2024 gives "Rok=2024 and
        /// Mies&gt;=3 and Mies&lt;=5".
        /// </summary>
        private void FiltrZOkresu()
        {
            try
            {
                DateTime dataOd = dtpOkresOd.Value;
                DateTime dataDo = dtpOkresDo.Value;

                string q = "";
                if (dataOd.Year != dataDo.Year)
                {
                    q = "(Rok=" + dataOd.Year + " and Mies>=" + dataOd.Month + ") or (Rok>" + dataOd.Year + " and Rok<" + dataDo.Year + ") or (Rok=" + dataDo.Year + " and Mies<=" + dataDo.Month + ")";
                }
                else
                {
                    q = "Rok=" + dataOd.Year + " and Mies>=" + dataOd.Month + " and Mies<=" + dataDo.Month;
                }
                dgDowody.OriginalFilter = q;
                dgDowody.UpdateFilter();
                dgDekrety.OriginalFilter = q;
                dgDekrety.UpdateFilter();
                // The label shows both ends as year-month values, replacing the designer's
                // placeholder text.
                lblOkres.Text = new Typy.RokMiesiac(dtpOkresOd.Value).ToString() + " do " + new Typy.RokMiesiac(dtpOkresDo.Value).ToString();
            }
            catch { }

            SprawdzCzyWszystkieZaznaczone();
        }

        /// <summary>
        /// An empty OriginalFilter on both grids is the "no filter" state used by the Wszystkie
        /// view.
        /// </summary>
        private void WyzerujFiltr()
        {
            dgDowody.OriginalFilter = "";
            dgDowody.UpdateFilter();
            dgDekrety.OriginalFilter = "";
            dgDekrety.UpdateFilter();
        }
        #endregion

        #region Eventy grida
        /// <summary>
        /// The button in the DowodTresc column opens the full DowodOpis text in a comment window;
        /// nothing happens when the description is empty.
        /// </summary>
        private void dgDowody_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (dgDowody.Cols[dgDowody.Col].Name == "DowodTresc" && dgDowody[dgDowody.Row, "DowodOpis"].ToString() != "")
            {
                new PlanKont.FrmKomentarz(dgDowody[dgDowody.Row, "DowodOpis"].ToString(), "Opis", this);
            }
        }
        #endregion

        /// <summary>
        /// Has FKRejestry fill ds.RejestryDoZaks for this login and period, with the flag true in
        /// Innych mode. It then rebuilds the list with every register ticked, so each reload resets
        /// the register selection.
        /// </summary>
        private void PublishRejestry()
        {
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
                FKRejestry.DajRejestryFrmFKDowDoZaksOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), false, okres);
            else
                FKRejestry.DajRejestryFrmFKDowDoZaksOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), true, okres);

            lsvSyRejestru.Items.Clear();
            foreach (DSObslugaDowodow.RejestryDoZaksRow item in ds.RejestryDoZaks.Rows)
            {
                // The first column is left blank because it only carries the checkbox; SubItems[1]
                // holds the symbol that the filter handler reads.
                ListViewItem l = new ListViewItem(new string[] { "", item.SyRejestru, item.NzRejestru });
                l.Checked = true;
                lsvSyRejestru.Items.Add(l);
            }
            lsvSyRejestru.Columns[0].TextAlign = HorizontalAlignment.Center;

            SprawdzCzyWszystkieZaznaczone();
        }

        /// <summary>
        /// Same as PublishRejestry for data sources, filling ds.ZrodlaDanychDoZaks; SubItems[1]
        /// carries SyDanych.
        /// </summary>
        private void PublishZrodlaDanych()
        {
            if (tryb == CntrlObslugaDowodow.Tryb.Wlasne)
                FKZrodloDanych.DajZrodlaDanychFrmFKDowDoZaksOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), false, okres);
            else
                FKZrodloDanych.DajZrodlaDanychFrmFKDowDoZaksOper(ds, upr.Login, JakieStatusy(JakieDowody.Wszystkie), true, okres);

            lsvZrodlo.Items.Clear();
            foreach (DSObslugaDowodow.ZrodlaDanychDoZaksRow item in ds.ZrodlaDanychDoZaks.Rows)
            {
                ListViewItem l = new ListViewItem(new string[] { "", item.SyDanych, item.NzZrodlaDanych });
                l.Checked = true;
                lsvZrodlo.Items.Add(l);
            }
            lsvZrodlo.Columns[0].TextAlign = HorizontalAlignment.Center;

            SprawdzCzyWszystkieZaznaczone();
        }

        /// <summary>
        /// Posting flow: collect ticked keys, validate them with a cancellable progress window, ask
        /// for confirmation, post with progress, then optionally assign journal numbers. The final
        /// GetData runs in every case that gets past the two early returns, including failed
        /// posting.
        /// </summary>
        private void btnKsiegowanie_Click(object sender, EventArgs e)
        {
            var wybraneDowody = DajWybraneDowody();
            if (!wybraneDowody.Any())
            {
                OknaDialogowe.WarningSzablon("Nie zaznaczono dokumentów do księgowania", "Uwaga!", this);
                return;
            }

            var wynikWalidacji = this.WykonajZOknemPostepu(reporter => SprawdzDowody(wybraneDowody, reporter), true, true, "Sprawdzanie dowodów", "Praca w toku, proszę czekać...", "Sprawdzanie dowodu {1} z {2}", true);
            // Errors are shown, and posting stopped, only when validation itself succeeded; if it
            // did not succeed, the flow continues to the confirmation question.
            if (wynikWalidacji.CzySukces)
            {
                string[] bledy = (string[])wynikWalidacji.Wynik;
                if (bledy != null && bledy.Any())
                {
                    OknaDialogowe.AsteriskSzablon("Anlowano księgowanie z następujących powodów: " + Environment.NewLine + String.Join(Environment.NewLine, bledy));
                    return;
                }
            }

            if (OknaDialogowe.QuestionSzablon("Czy zaksięgować " + wybraneDowody.Length.ToStringLiczebnik("dow", "ód", "ody", "odów") + "?", "Zatwierdzanie", this) != DialogResult.Yes)
                return;

            var wynik = this.WykonajZOknemPostepu(reporter =>
            {
                cntrl.KsiegujDowody(wybraneDowody, reporter);
                return null;
            }, true, true, "Księgowanie dowodów", "Praca w toku, proszę czekać...", "{0} (dowód {1} z {2})", true);

            // Lp numbering runs only after successful posting and only when the controller says it
            // is enabled.
            if (wynik.CzySukces)
            {
                try
                {
                    if (cntrl.CzyNadawacDekretLpDziennikaPrzyKsiegowaniu())
                    {
                        var dialog = new RaportPostepuDialog();
                        dialog.Text = "Nadawanie Lp dziennika w dekretach";
                        dialog.InformacjaFormat = "Nadawanie Lp dziennika, wykonano: {1} z {2}";
                        dialog.Logika += reporter =>
                        {
                            cntrl.NadajDekretLpDziennika(wybraneDowody.ToArray(), reporter);
                            return null;
                        };
                        // Abort from the dialog carries the worker's exception in Blad; it is
                        // rethrown so the catch below reports it while posting is kept.
                        if (dialog.ShowDialog(this) == DialogResult.Abort)
                        {
                            throw dialog.Blad;
                        }
                    }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Dokumenty zostały zaksięgowane, ale wystąpił błąd przy próbie nadawania Lp dziennika dekretów.", "Błąd", ex);
                }
                // Shown even after the Lp error message, because that failure is caught above.
                OknaDialogowe.AsteriskSzablon("Wszystkie dokumenty zostały zaksięgowane", "Zakończono", this);
            }           

            GetData();
        }

        /// <summary>
        /// Loads each document's header and decrees into a fresh DSFKObslugaDowodu. A decree side
        /// with a non-empty account is an error when the account is not postable or its amount is
        /// zero. For example, Rok 2024, Mies 3, DowodNr X, positions 1/2 on the MA side give "Dowód
        /// 2024/03 X wymaga uzupełnienia (strona MA dekret 001/002)".
        /// </summary>
        private string[] SprawdzDowody(KluczDowodu[] wybraneDowody, Standardy.IRaportPostepu reporter = null)
        {
            var bledy = new List<String>();
            if (!wybraneDowody.Any())
            {
                return bledy.ToArray();
            }
            try
            {
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, wybraneDowody.Length);

                // Created once for the period and reused for every account lookup in the loop.
                PlanKontSzukanie planKontSzukanie = new PlanKontSzukanie(okres.okresO);
                foreach (KluczDowodu item in wybraneDowody)
                {
                    // Progress advances before each document, so with 10 keys the dialog reaches
                    // 10 of 10 on the last one.
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);

                    DSFKObslugaDowodu d = new DSFKObslugaDowodu();

                    FKDowNag.DajObiektDoDataTable(d.FKDowNag, item.OkresO, item.Rok, item.Mies, item.DowodNr);
                    FKDekrety.DajDekretyDowodu(item.OkresO, item.Rok, item.Mies, item.DowodNr, d);

                    foreach (DSFKObslugaDowodu.FKDekretyRow dRow in d.FKDekrety.Rows)
                    {
                        if (!dRow.IsKontoMANull() && dRow.KontoMA != "")
                        {
                            if (!planKontSzukanie.DajKonto(dRow.KontoMA).Ksiegowalny ||
                                dRow.DekretKwotaMA == 0)
                            {
                                bledy.Add($"Dowód {item.Rok}/{item.Mies:00} {item.DowodNr} wymaga uzupełnienia (strona MA dekret {dRow.NrPozycjiKs:000}/{dRow.NrDekretu:000})");
                            }
                        }
                        if (!dRow.IsKontoWNNull() && dRow.KontoWN != "")
                        {
                            if (!planKontSzukanie.DajKonto(dRow.KontoWN).Ksiegowalny ||
                                dRow.DekretKwotaWN == 0)
                            {
                                bledy.Add($"Dowód {item.Rok}/{item.Mies:00} {item.DowodNr} wymaga uzupełnienia (strona WN dekret {dRow.NrPozycjiKs:000}/{dRow.NrDekretu:000})");
                            }
                        }
                    }

                }

                RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
            }
            catch (Typy.AnulujException)
            {
                reporter.AnulowaniePrzetworzone = true;
            }
            return bledy.ToArray();
        }

        /// <summary>
        /// After the operator settings dialog closes, InitWindow reapplies colours and runs the
        /// view handler again, which reloads the data.
        /// </summary>
        private void tlbUstawieniaWlasneOperatora_Click_1(object sender, EventArgs e)
        {
            CntrlFKDowUstawieniaOperatora c = new CntrlFKDowUstawieniaOperatora(upr, okres);
            c.PokazSlownik(true, this);
            InitWindow();
        }

        /// <summary>
        /// Releases edit locks before closing the parent; an unlock failure is reported, but the
        /// close still happens.
        /// </summary>
        private void btnDowodKoniec_Click_1(object sender, EventArgs e)
        {
            try
            {
                cntrl.OdblokujEdycje();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji",
                                           "Błąd odblokowania edycji",
                                           "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji ponowi próbę odblokowania edytowanych pozycji. Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd",
                                           ex);
            }
            parent.Close();
        }

        /// <summary>
        /// Copies the header state to every data row. The guard skips all writes when
        /// SprawdzCzyWszystkieZaznaczone changed the checkbox itself. Each write is wrapped in
        /// zaznaczaj = false so row events do not resync the header midway.
        /// </summary>
        private void chkZaznaczenie_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = dgDowody.Rows.Fixed; i < dgDowody.Rows.Count; i++)
            {
                if (zaznaczaj)
                {
                    zaznaczaj = false;
                    dgDowody[i, "Wybrane"] = chkZaznaczenie.Checked;
                    zaznaczaj = true;
                }
            }
        }

        /// <summary>
        /// A row counts as chosen when its Wybrane cell text is "1". Keys are parsed back from the
        /// grid's OkresO, Rok, Mies and DowodNr cells.
        /// </summary>
        private KluczDowodu[] DajWybraneDowody()
        {
            List<KluczDowodu> wybraneDowody = new List<KluczDowodu>();
            for (int i = dgDowody.Rows.Fixed; i < dgDowody.Rows.Count; i++)
            {
                if (dgDowody[i, "Wybrane"].ToString() == "1")
                {
                    KluczDowodu item = new KluczDowodu();
                    item.OkresO = int.Parse(dgDowody[i, "OkresO"].ToString());
                    item.Rok = int.Parse(dgDowody[i, "Rok"].ToString());
                    item.Mies = int.Parse(dgDowody[i, "Mies"].ToString());
                    item.DowodNr = dgDowody[i, "DowodNr"].ToString();
                    wybraneDowody.Add(item);
                }
            }
            return wybraneDowody.ToArray();
        }

        /// <summary>
        /// Sets the header checkbox to three states. With cells 1, 0, 1, czyWszystkie becomes false
        /// and czyJakisJest true, giving Indeterminate. Cells that are all non-"0" give Checked,
        /// and all "0" give unchecked. Null cells are skipped, so an empty grid leaves czyWszystkie
        /// true and shows Checked.
        /// </summary>
        private void SprawdzCzyWszystkieZaznaczone()
        {
            bool czyWszystkie = true;
            bool czyJakisJest = false;
            for (int i = dgDowody.Rows.Fixed; i < dgDowody.Rows.Count; i++)
            {
                object obj = dgDowody[i, "Wybrane"];
                if (obj != null)
                {
                    if (obj.ToString() == "0")
                    {
                        czyWszystkie = false;
                    }
                    else
                    {
                        czyJakisJest = true;
                    }
                }
            }

            if (czyWszystkie)
            {
                // Guarded so that setting Checked does not push the value back onto every row
                // through chkZaznaczenie_CheckedChanged.
                zaznaczaj = false;
                chkZaznaczenie.Checked = true;
                zaznaczaj = true;
                return;
            }

            if (czyJakisJest)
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

        /// <summary>
        /// Resyncs the header after the grid refreshes, unless a bulk tick is in progress.
        /// </summary>
        private void dgDowody_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
            if (zaznaczaj)
                SprawdzCzyWszystkieZaznaczone();
        }

        private void chkFiltrDowody_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only edits in the Wybrane column affect the header state.
        /// </summary>
        private void dgDowody_AfterEdit(object sender, RowColEventArgs e)
        {
            if (zaznaczaj && dgDowody.Cols[e.Col].Name == "Wybrane")
                SprawdzCzyWszystkieZaznaczone();
        }

        /// <summary>
        /// Registering-operator cells in data rows are drawn through DajOpisUzytkownika; any
        /// exception is ignored, so drawing continues with the original text.
        /// </summary>
        private void dgDowody_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                if (e.Row >= dgDowody.Rows.Fixed && dgDowody.Cols[e.Col].Name == "OperRejestrujacy")
                {
                    e.Text = upr.DajOpisUzytkownika(e.Text);
                }
            }
            catch { }
        }
    }
}
