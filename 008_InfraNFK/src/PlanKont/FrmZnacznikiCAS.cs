/*
 * Shows the rows of the XTPKZnacznikiCAS table in a grid, lets the user change one of three marker
 * columns on the current row, and narrows the list with a DataView filter string. The constructor
 * rebinds the binding source to the caller's dataset, builds the filter and loads data through
 * cntrl. Menu handlers set the dictionary-mode fields and then call UpdateFilter, which rebuilds
 * the whole filter from those fields on each call. Each marker change reloads the data through
 * OdswiezDane, which keeps the grid on the same account. Owner drawing colours rows by level and
 * marks the marker columns with a vertical line.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.PlanKont
{
    public partial class FrmZnacznikiCAS : Form
    {
        CntrlPlanKont cntrl;
        Uprawnienia upr;
        /// <summary>
        /// Names of the three marker columns; each cell in these columns gets a 2-pixel black line
        /// on its left edge.
        /// </summary>
        string[] kolumnyLiniaPionowa;
        ZnakiSpecjalneKonta znakiKonta;
        /// <summary>
        /// Konto, PoziomKonto, Poziom and Definicje are only read by UpdateFilter in this class;
        /// with Poziom at -1 and Definicje true they add no condition.
        /// </summary>
        String Konto = "";
        bool PoziomKonto = false;
        /// <summary>
        /// Dictionary mode: -1 off, 1 current account, 2 selected dictionaries, 3 all dictionaries;
        /// any value other than 1, 2 or 3 takes the default branch of UpdateFilter.
        /// </summary>
        Int32 TrybSlownika = -1;
        bool Definicje = true;
        Int32 Poziom = -1;
        string KontoSlownika = "";
        /// <summary>
        /// A complete "SySlow IN (...)" expression, used as it stands by mode 2.
        /// </summary>
        string SymboleSySlow = "";
        Form parent;
        XOkresy okres;

        #region Konstruktor

        /// <summary>
        /// The dataset passed in replaces the one the designer created, and bds is rebound to its
        /// XTPKZnacznikiCAS table so the grid shows the caller's data.
        /// </summary>
        public FrmZnacznikiCAS( Uprawnienia upr,CntrlPlanKont cntrl, DSPlanKont ds, BindingSource bds, Form parent, XOkresy okres )
        {
            InitializeComponent();
            Narzedzia.PoprawUlozenieToolStrip( toolStripContainer1.TopToolStripPanel );
            this.okres = okres;
            tlt.UseAnimation = true;
            this.parent = parent;
            this.ds = ds;
            this.bds.DataSource = ds;
            this.bds.DataMember = ds.XTPKZnacznikiCAS.TableName;
            this.kolumnyLiniaPionowa = new string[] { ds.XTPKZnacznikiCAS.Znacznik1Column.ColumnName, ds.XTPKZnacznikiCAS.Znacznik2Column.ColumnName, ds.XTPKZnacznikiCAS.Znacznik3Column.ColumnName };
            this.cntrl = cntrl;
            this.upr = upr;

            // The account special characters for the period are needed later to split an account
            // into its analytic segments.
            znakiKonta = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);

            UpdateFilter();
            OdswiezDane();
        }
        #endregion //Konstruktor

        #region Dane

        DSPlanKont.XTPKZnacznikiCASRow WybranyWiersz
        {
            get { return DajDaneZWiersza(bds.Current); }
        }

        /// <summary>
        /// Expects a DataRowView; null gives null, and any other object type makes the cast throw.
        /// </summary>
        DSPlanKont.XTPKZnacznikiCASRow DajDaneZWiersza(Object daneObj)
        {
            DSPlanKont.XTPKZnacznikiCASRow dane = null;

            if (daneObj != null)
            {
                DataRowView drv = (DataRowView)daneObj;

                dane = (DSPlanKont.XTPKZnacznikiCASRow)drv.Row;
            }

            return dane;
        }

        void OdswiezDane()
        {
            // The grid position is saved by the Konto column before reloading and restored in
            // finally, so the cursor goes back to the same account even when loading fails.
            PozycjaSiatki poz = dgMainLista._DajPozycjeSiatki(true, true, ds.XTPKOpis.KontoColumn.ColumnName);
            try
            {
                cntrl.GetDataZnacznikiCAS(ds);
            }
            catch (Exception exc)
            {
                OknaDialogowe.PobranieDanychNiePowiodloSie(this, exc);
            }
            finally
            {
                dgMainLista._PrzywrocPozycjeSiatki(poz);
            }
        }

        #endregion //Dane

        #region Zmiana znacznika

        /// <summary>
        /// nrZnacznika picks the column by name, so 2 reads "Znacznik2"; the "as string" cast turns
        /// DBNull into null.
        /// </summary>
        void ZmienZnacznik(int nrZnacznika)
        {
            try
            {
                DSPlanKont.XTPKZnacznikiCASRow dane = this.WybranyWiersz;

                if (dane == null)
                    return;

                string aktualnyZnacznik = dane[ String.Format("Znacznik{0}", nrZnacznika) ] as string;

                cntrl.ZmienZnacznikCAS(this, nrZnacznika, dane.Konto, aktualnyZnacznik, ds);
            }
            catch (Exception exc)
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exc);
            }
            // Sits outside the try, so the data is reloaded after a failed change as well as after
            // a successful one.
            OdswiezDane();
        }

        #endregion //Zmiana znacznika

        #region Filtr

        /// <summary>
        /// Worked example: Poziom 2, PoziomKonto false, Definicje true, TrybSlownika -1 gives
        /// "Poziom &lt;= 2 AND StatusDopisaniaInt &lt;= 0".
        /// </summary>
        void UpdateFilter()
        {
            bds.Filter = "";
            string filtr = "";
            if (Poziom != -1)
            {
                if (PoziomKonto)
                {
                    filtr += "Konto like '" + Konto + "%'";
                    filtr += " AND ";
                    filtr += "Poziom <= " + Poziom.ToString();
                }
                else
                {
                    filtr += "Poziom <= " + Poziom.ToString();
                }
            }
            if (Definicje == false)
            {
                if (filtr != "")
                {
                    filtr += " AND ";
                }
                filtr += "StatusDopisaniaInt<>-1";
            }
            switch (TrybSlownika)
            {
                case 1:
                    // In mode 1 an empty KontoSlownika adds no condition at all.
                    if (KontoSlownika != "")
                    {
                        if (filtr != "")
                        {
                            filtr += " AND ";
                        }
                        filtr += "Konto like '" + KontoSlownika + "%'";
                        filtr += " AND ";
                        filtr += "Poziom <= 2";
                    }
                    break;
                case 2:
                    if (filtr != "")
                    {
                        filtr += " AND ";
                    }
                    filtr += SymboleSySlow + " AND StatusDopisaniaInt <> -1";
                    break;
                case 3:
                    if (filtr != "")
                    {
                        filtr += " AND ";
                    }
                    filtr += "SySlow IS NOT NULL";
                    break;
                default:
                    if (filtr != "")
                    {
                        filtr += " AND ";
                    }
                    filtr += "StatusDopisaniaInt <= 0";
                    break;
            }
            bds.Filter = filtr;
            dgMainLista.filterRow.originalFilter = filtr;
            dgMainLista.UpdateFilter();
        }

        #endregion //Filtr

        #region Zdarzenia

        /// <summary>
        /// Fixed columns keep default drawing. In data rows, level 0 gets Subtotal0, rows that are
        /// not postable get Subtotal1, and postable rows get Subtotal2.
        /// </summary>
        private void dgMainLista_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Col < dgMainLista.Cols.Fixed)
                return;

            if (e.Row >= dgMainLista.Rows.Fixed)
            {
                Row r = dgMainLista.Rows[e.Row];
                DSPlanKont.XTPKZnacznikiCASRow row = DajDaneZWiersza(r.DataSource);
                if (row != null)
                {
                    if (row.Poziom == 0)
                    {
                        dgMainLista.Rows[e.Row].Style = dgMainLista.Styles["Subtotal0"];
                    }
                    else
                    {
                        if (!row.Ksiegowalny)
                        {
                            dgMainLista.Rows[e.Row].Style = dgMainLista.Styles["Subtotal1"];
                        }
                        else
                        {
                            dgMainLista.Rows[e.Row].Style = dgMainLista.Styles["Subtotal2"];
                        }
                    }
                    e.DrawCell();
                    e.Handled = true;
                }
            }

            // Sits outside the row check, so header rows in the marker columns also get the line.
            Column c = dgMainLista.Cols[e.Col];
            if (c.Name != null && kolumnyLiniaPionowa.Any(k => k == c.Name))
            {
                e.DrawCell(DrawCellFlags.All);
                e.Graphics.FillRectangle(Brushes.Black, e.Bounds.X, e.Bounds.Y, 2, e.Bounds.Height);
                e.Handled = true;
            }
        }

        #endregion //Zdarzenia

        #region Klawisze

        private void btnZmien1_Click(object sender, EventArgs e)
        {
            ZmienZnacznik(1);
        }

        private void btnZmien2_Click(object sender, EventArgs e)
        {
            ZmienZnacznik(2);
        }

        private void btnZmien3_Click(object sender, EventArgs e)
        {
            ZmienZnacznik(3);
        }

        /// <summary>
        /// Returns to mode -1, where the default branch of UpdateFilter keeps only rows with
        /// StatusDopisaniaInt &lt;= 0.
        /// </summary>
        private void btnDictionaryOff_Click(object sender, EventArgs e)
        {
            btnDictionaryOff.Checked = true;
            KontoSlownika = "";
            TrybSlownika = -1;
            UpdateFilter();
            wybraneSłownikiAnalitykToolStripMenuItem.Checked = false;
            wszystkieSłownikiAnalitykToolStripMenuItem.Checked = false;
            aktualneKontoToolStripMenuItem1.Checked = false;
        }

        private void aktualneKontoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DSPlanKont.XTPKZnacznikiCASRow znacznik = this.WybranyWiersz;
            if (znacznik == null)
                return;

            // Only rows with StatusDopisaniaInt -1 have dictionary analytics. For any other row a
            // message is shown, the mode stays unchanged and the filter is rebuilt as before.
            if (znacznik.StatusDopisaniaInt != -1)
            {
                Infra.Standardy.OknaDialogowe.AsteriskSzablon("Konto " + znacznik.Konto + " nie posiada analityk w słownikach");
            }
            else
            {
                // Walks the account level by level and keeps the deepest prefix whose description
                // has statusDopisaniaInt 0, stopping at the first nonzero one. Example: with
                // segments a, b, c where levels 0 and 1 are 0 and level 2 is not, the level-1
                // account is kept. If level 0 is already nonzero, konto stays empty.
                string[] analitykiKonta = XTPKOpis.Split(znacznik.Konto, znakiKonta, false);
                string konto = "";
                XTPKOpis opis = null;

                for (int i=0; i < analitykiKonta.Length; i++)
                {
                    opis = XTPKOpis.DajObiekt(okres.okresO, XTPKOpis.KontoDoPoziomu(analitykiKonta, i, znakiKonta.ZnakRozdzielajacy));
                    if (opis.statusDopisaniaInt != 0)
                    {
                        break;
                    }
                    else
                    {
                        konto = opis.konto;
                    }
                }

                KontoSlownika = konto;

                btnDictionaryOff.Checked = false;
                TrybSlownika = 1;
                wybraneSłownikiAnalitykToolStripMenuItem.Checked = false;
                wszystkieSłownikiAnalitykToolStripMenuItem.Checked = false;
                aktualneKontoToolStripMenuItem1.Checked = true;
            }

            UpdateFilter();
        }

        private void wybraneSłownikiAnalitykToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKObEw cntrlOb = new CntrlFKObEw(upr, okres);
            // A null result means nothing was chosen. The mode then stays as it was, but the
            // filter is still rebuilt.
            string[] wybrane = cntrlOb.SzukajMultiSelect(this);
            if (wybrane != null)
            {
                // Example: selections A and B give "SySlow IN ('A', 'B')".
                SymboleSySlow = "SySlow IN ('" + string.Join("', '", wybrane) + "')";
                btnDictionaryOff.Checked = false;
                TrybSlownika = 2;
                wybraneSłownikiAnalitykToolStripMenuItem.Checked = true;
                wszystkieSłownikiAnalitykToolStripMenuItem.Checked = false;
                aktualneKontoToolStripMenuItem1.Checked = false;
            }
            UpdateFilter();
        }

        /// <summary>
        /// Mode 3 keeps every row that has a SySlow value, together with any level and definition
        /// conditions.
        /// </summary>
        private void wszystkieSłownikiAnalitykToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDictionaryOff.Checked = false;
            TrybSlownika = 3;
            UpdateFilter();
            wybraneSłownikiAnalitykToolStripMenuItem.Checked = false;
            wszystkieSłownikiAnalitykToolStripMenuItem.Checked = true;
            aktualneKontoToolStripMenuItem1.Checked = false;
        }
        #endregion
    }
}
