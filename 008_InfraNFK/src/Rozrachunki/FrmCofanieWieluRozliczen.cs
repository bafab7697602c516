/*
 * A form that lists the settlement entries of one counterparty and reverses the ones the user
 * ticks. When it is first shown it fills the list of settlement types for the period, picks one,
 * fills the counterparty combo for that type and sets the date range, with change events held off
 * meanwhile by blokadaZdarzen. The show button loads the entries for the chosen counterparty and
 * dates through a progress dialog, merges them into the bound table and colours rows by entry
 * kind. The reverse button deletes every ticked entry one by one through the controller, then
 * reloads the grid using whatever criteria the controls hold at that moment.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.Rozrachunki
{
    public partial class FrmCofanieWieluRozliczen : Form
    {
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private CntrlRozrachunki cntrl;
        /// <summary>
        /// Set while the form itself changes the combos, so that their change handlers do not
        /// rebuild the counterparty list or overwrite the description halfway through.
        /// </summary>
        private bool blokadaZdarzen;
        /// <summary>
        /// Row styles for receivables, liabilities and payments; each is derived from the grid's
        /// Normal style, so only the background colour differs.
        /// </summary>
        private CellStyle stylNaleznosci;
        private CellStyle stylZobowiazania;
        private CellStyle stylZaplaty;
        private XOkresy okres;

        /// <param name="upr">Uprawnienia aktualnie zalogowanego użytkownika</param>
        public FrmCofanieWieluRozliczen(Uprawnienia upr, CntrlRozrachunki cntrl, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

            // The captions use a line break to split them over two lines, which relies on the grid
            // having two fixed header rows; the header heights are then sized to fit in the Shown
            // handler.
            DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaDataTable tabDekRozl = ds.FKRDekretyRozliczenia;
            dgRozliczenia.Cols[tabDekRozl.CustStatusRejestColumn.ColumnName].Caption = "Status" + Environment.NewLine + "Rejestr";
            dgRozliczenia.Cols[tabDekRozl.CustNrDowNrPozNrDekNrRozColumn.ColumnName].Caption = "Nr dow" + Environment.NewLine + "Poz/Dek/Rozr";
            dgRozliczenia.Cols[tabDekRozl.CustNrParyNrDokColumn.ColumnName].Caption = "Nr pary" + Environment.NewLine + "Nr dok";
            dgRozliczenia.Cols[tabDekRozl.RozliczonoWalWNColumn.ColumnName].Caption = "Rozliczono WN" + Environment.NewLine + "w walucie";
            dgRozliczenia.Cols[tabDekRozl.RozliczonoWalMAColumn.ColumnName].Caption = "Rozliczono MA" + Environment.NewLine + "w walucie";

            stylNaleznosci = dgRozliczenia.Styles.Add("Naleznosci", dgRozliczenia.Styles.Normal);
            stylNaleznosci.BackColor = Color.LightGreen;

            stylZobowiazania = dgRozliczenia.Styles.Add("Zobowiazania", dgRozliczenia.Styles.Normal);
            stylZobowiazania.BackColor = Color.LightSalmon;

            stylZaplaty = dgRozliczenia.Styles.Add("Zaplaty", dgRozliczenia.Styles.Normal);
            stylZaplaty.BackColor = Color.LightBlue;

            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Typ rozrachunków do okineczkowania. </summary>
        public string DaneWprowadzoneSySlow { private get; set; }
        /// <summary>
        /// These values can only be set from outside and are read once, in the Shown handler, so
        /// the caller must assign them before the form is shown; a null leaves the form to choose
        /// its own default.
        /// </summary>
        public string DaneWprowadzoneKth { private get; set; }
        public DateTime? DaneWprowadzoneDataOd { private get; set; }
        public DateTime? DaneWprowadzoneDataDo { private get; set; }

        /// <summary>
        /// Returns null when nothing is selected in the list combo or the binding has no current
        /// row, so callers must check it before reading SySlow.
        /// </summary>
        private DSUzgadnianieRozrachunkow.XNagObEwRow WybranySySlow
        {
            get
            {
                DSUzgadnianieRozrachunkow.XNagObEwRow d = null;
                if (cmbLista.SelectedIndex >= 0 && bdsSySlow.Current != null)
                {
                    d = (DSUzgadnianieRozrachunkow.XNagObEwRow)((DataRowView)bdsSySlow.Current).Row;
                }
                return d;
            }
        }

        /// <summary>
        /// Returns null when the combo is empty or holds a value that is not a Kontrahent.
        /// </summary>
        private Kontrahent WybranaAnalityka
        {
            get
            {
                Kontrahent s = null;
                if (!cmbAnalityka.ValueIsDbNull)
                {
                    s = cmbAnalityka.Value as Kontrahent;
                }
                return s;
            }
        }

        private void PokazDaneWybranejAnalityki()
        {
            // The box is cleared first, so a missing selection or a counterparty without a SyKth
            // leaves it empty rather than showing the previous name.
            txtCmbAnalitykaOpis.Clear();
            Kontrahent s = WybranaAnalityka;
            if ((s != null ? s.SyKth : null) != null)
            {
                txtCmbAnalitykaOpis.Text = s.NazwaSkr;
            }
        }

        private void CmbAnalitykaWybor()
        {
            PokazDaneWybranejAnalityki();
        }


        private void OdswiezListeSySlow(string doZaznaczenia)
        {
            Int32 okresO = okres.okresO;
            // The controller reloads the list into ds, which replaces the rows behind bdsSySlow;
            // the selection is restored afterwards by key, not by position.
            cntrl.UzgadnianieRozrachOdswiezListeSySlow(okresO, ds);
            ZaznaczSySlow(doZaznaczenia);
        }

        private void ZaznaczSySlow(String doZaznaczenia)
        {
            if (doZaznaczenia != null)
            {
                // Only the column name is taken from XTPKOpis, and the search runs on bdsSySlow,
                // which is bound to XNagObEw, so both tables must use the same column name; a
                // value that is not found leaves the current selection unchanged.
                int w = bdsSySlow.Find(ds.XTPKOpis.SySlowColumn.ColumnName, doZaznaczenia);
                if (w >= 0)
                {
                    cmbLista.SelectedIndex = w;
                }
            }
        }

        private void OdswiezListeAnalityka(String doZanaczenia)
        {
            // When no settlement type is selected, sySlow stays null and is still passed to the
            // controller and to WybierzKth.
            String sySlow = null;
            DSUzgadnianieRozrachunkow.XNagObEwRow d = this.WybranySySlow;
            if (d != null)
            {
                sySlow = d.SySlow;
            }
            int okresO = okres.okresO;
            // analityki rozrachunków z podzialem na okres
            Kontrahent[] kth = cntrl.UzgadnianieRozrachOdswiezAnalityki2(okresO, sySlow);
            // The combo is given new data before any reselection; when no key is supplied, no
            // counterparty is reselected.
            cmbAnalityka.UstawDane(kth);
            if (doZanaczenia != null)
            {
                cmbAnalityka.WybierzKth(sySlow, doZanaczenia);
            }
        }

        private void PokazRoliczenia()
        {
            String sySlow = WybranaAnalityka.SySlow;
            String syAnal = WybranaAnalityka.SyKth;
            DateTime? dataOd = !ideDataOd.ValueIsDbNull ? ideDataOd.Value : (DateTime?)null;
            DateTime? dataDo = !ideDataDo.ValueIsDbNull ? ideDataDo.Value : (DateTime?)null;
            RaportPostepuDialog d = new RaportPostepuDialog();
            d.Text = "Pobieranie danych";
            d.InformacjaPoczatkowa = "Pobieranie danych o rozliczeniach";
            d.MoznaAnulowac = false;
            d.StylPaskaPostepu = ProgressBarStyle.Marquee;
            d.Logika = delegate(Infra.Standardy.IRaportPostepu reporter)
            {
                // The data is fetched into a new dataset inside the dialog's work delegate, and
                // the form's own table is changed only after the dialog closes, in Clear followed
                // by Merge on the form's thread.
                DSUzgadnianieRozrachunkow dsTemp = new DSUzgadnianieRozrachunkow();
                cntrl.DajRozliczeniaDlaKontrahenta(dsTemp, sySlow, syAnal, dataOd, dataDo);
                return dsTemp;
            };

            // An Abort result means the work delegate failed; the stored exception is thrown again
            // to the button handler instead of being shown here.
            if (d.ShowDialog(this) == DialogResult.Abort)
            {
                throw d.Blad;
            }
            DSUzgadnianieRozrachunkow dsResult = (DSUzgadnianieRozrachunkow)d.Wynik;
            ds.FKRDekretyRozliczenia.Clear();
            ds.FKRDekretyRozliczenia.Merge(dsResult.FKRDekretyRozliczenia);
            // Styles depend on the grid rows produced by the merge, so they must be set again
            // after every reload.
            UstalStylWierszy();
        }

        private void UstalStylWierszy()
        {
            // The loop starts after the fixed header rows; with the two fixed rows of this grid
            // and 5 data rows it visits rows 2 to 6. A row whose type is null or not N, Z or R
            // keeps the default style.
            for (Int32 i = dgRozliczenia.Rows.Fixed; i < dgRozliczenia.Rows.Count; i++)
            {
                Row wiersz = dgRozliczenia.Rows[i];
                if (wiersz.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow r = (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow)((DataRowView)wiersz.DataSource).Row;
                    if (!r.IsFKRozrachTranRozrachTranNull())
                    {
                        //RozrachTran = N - należność, Z - zobowiązanie, R - rozliczenie
                        if (r.FKRozrachTranRozrachTran == "N")
                        {
                            wiersz.StyleFixed = stylNaleznosci;
                        }
                        else if (r.FKRozrachTranRozrachTran == "Z")
                        {
                            wiersz.StyleFixed = stylZobowiazania;
                        }
                        else if (r.FKRozrachTranRozrachTran == "R")
                        {
                            wiersz.StyleFixed = stylZaplaty;
                        }
                    }
                }
            }
        }

        private void WycofajWybraneRozliczenia()
        {
            // The ticked rows are taken before the dialog opens, so the work delegate works only
            // on this fixed array; for example, 3 ticked rows out of 10 give a progress total of
            // 3.
            DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow[] wybraneRozliczenia =
                ds.FKRDekretyRozliczenia.Where(r => r.CustWybor).ToArray();
            // Captured by the work delegate and read again after the dialog closes, so the
            // cancellation message can report how many rows were processed.
            Int32 ileWycofano = 0;

            RaportPostepuDialog d = new RaportPostepuDialog();
            d.Text = "Wycofywanie rozliczeń";
            d.InformacjaPoczatkowa = "Wycofywanie rozliczeń";
            d.InformacjaFormat = "Wycofywanie rozliczeń ({1} z {2})";
            d.MoznaAnulowac = true;
            d.StylPaskaPostepu = ProgressBarStyle.Continuous;

            d.Logika = delegate(Infra.Standardy.IRaportPostepu reporter)
            {
                try
                {
                    Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, wybraneRozliczenia.Length);

                    foreach (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow r in wybraneRozliczenia)
                    {
                        // A null TabelaTemp counts as false, so such a row is read by DajObiekt
                        // rather than DajObiektZTemp, and the same flag is passed on to the delete
                        // call.
                        Boolean tabTemp = (!r.IsTabelaTempNull() && r.TabelaTemp);
                        FKRDekretyRozliczenia rozl;
                        if (tabTemp)
                        {
                            rozl = FKRDekretyRozliczenia.DajObiektZTemp(r.OkresORozliczenia, r.RokRozliczenia, r.MiesRozliczenia, r.NrRozliczenia);
                        }
                        else
                        {
                            rozl = FKRDekretyRozliczenia.DajObiekt(r.OkresORozliczenia, r.RokRozliczenia, r.MiesRozliczenia, r.NrRozliczenia);
                        }
                        // When no object is found nothing is deleted, but the row still advances
                        // the progress bar and is added to the count.
                        if (rozl != null)
                        {
                            cntrl.UsunRozliczenieRozrachunkow(rozl, tabTemp, null, null, null, null, null, null, false);
                        }

                        RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                        ileWycofano++;
                    }
                }
                catch (AnulujException)
                {
                    // Cancellation ends the loop without an error; the delegate still returns the
                    // count reached so far, which the dialog reports back as Cancel.
                    reporter.AnulowaniePrzetworzone = true;
                }
                return ileWycofano;
            };

            d.ShowDialog(this);
            // Abort means an exception other than cancellation, Cancel means the user stopped the
            // run, and any other result is treated as complete success.
            if (d.DialogResult == DialogResult.Abort)
            {
                // w przypadku błędu - wyświetlamy komunikat
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", d.Blad);
            }
            else if (d.DialogResult == DialogResult.Cancel)
            {
                // anulowane działanie - informujemy
                MessageBox.Show("Akcja przerwana, nie wszystkie rozliczenia zostały wycofane." +
                    Environment.NewLine + Environment.NewLine +
                    $"Wyfocano: {ileWycofano} rozliczeń z " + wybraneRozliczenia.Length.ToString() + " przeznaczonych do wycofania.",
                    "Cofanie rozliczeń", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Poprawnie wycofano wszytskie " + wybraneRozliczenia.Length.ToString() +
                    " rozliczeń.",
                    "Cofanie rozliczeń", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The grid is reloaded whatever the outcome, reading the current controls; if that
            // reload fails, its exception reaches the button handler.
            PokazRoliczenia();
        }

        /// <summary>Sprawdza czy wszystkie rozliczenia są wybrane - do znacznika w nagłówku kolumny.</summary>
        /// <returns><b>true</b> jeżeli wszystkie wybrane, <b>false</b> jeżeli nie</returns>
        private Boolean CzyWszystkieRozliczeniaWybrane()
        {
            // An empty table returns true, so the header box is drawn ticked when there are no
            // rows at all.
            Boolean wszystkieWybrane = true;
            foreach (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow r in ds.FKRDekretyRozliczenia)
            {
                if (!r.CustWybor)
                {
                    wszystkieWybrane = false;
                    break;
                }
            }
            return wszystkieWybrane;
        }


        /// <summary>Zaznacza i odznacza wszystkie rozliczenia.</summary>
        private void ZaznaczOdznaczWszystkieRozliczenia()
        {
            // The new state is the opposite of all-ticked: with 4 rows of which 3 are ticked,
            // every row becomes ticked; a second click then clears all 4.
            Boolean noweZaznaczenie = !CzyWszystkieRozliczeniaWybrane();
            foreach (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow r in ds.FKRDekretyRozliczenia)
            {
                r.CustWybor = noweZaznaczenie;
            }
            // Refresh makes the grid redraw, so the header glyph is drawn again from the new
            // state.
            dgRozliczenia.Refresh();
        }

        #region Zdarzenia na kontrolkach
        /// <summary>
        /// Zdarzenie załóżeniu formularza.
        /// </summary>
        private void FrmCofanieWieluRozliczen_Load(object sender, EventArgs e)
        {
        }

        private void FrmCofanieWieluRozliczen_Shown(object sender, EventArgs e)
        {
            // Held for the whole setup so that setting the list selection below does not fire
            // cmbLista_RowChange, which would reload the counterparties and drop the value passed
            // in DaneWprowadzoneKth.
            blokadaZdarzen = true;
            try
            {
                // The fixed header rows are sized to fit their two-line captions, and the height
                // of the first row becomes the default height for all rows.
                dgRozliczenia.AutoSizeRows(0, 0, dgRozliczenia.Rows.Fixed - 1, dgRozliczenia.Cols.Count - 1, 0,
                            C1.Win.C1FlexGrid.AutoSizeFlags.IgnoreMerged);
                dgRozliczenia.Rows.DefaultSize = dgRozliczenia.Rows[0].Height;

                OdswiezListeSySlow(DaneWprowadzoneSySlow);
                if (DaneWprowadzoneSySlow == null)
                {   // wybierany jest typ rozrachunków, jak jest tylko jeden.
                    // When the caller supplied no type, a single entry is chosen automatically;
                    // with more entries the operator's saved group for this period is used, and if
                    // none is stored the list stays unselected.
                    if (bdsSySlow.Count == 1)
                    {
                        cmbLista.SelectedIndex = 0;
                    }
                    else
                    {   // sprawdzenie w ustawieniach użytkownika czy jest wybrany typ rozrachunków
                        FKDowUstawieniaOperator ustawienia = FKDowUstawieniaOperator.DajObiekt(okres.okresO, upr.Login);
                        if (ustawienia != null)
                        {
                            this.ZaznaczSySlow(ustawienia.grupaKth);
                        }
                    }
                }
                OdswiezListeAnalityka(DaneWprowadzoneKth);

                // The start date defaults to today when none was supplied; the end date is left
                // empty, and an empty value reaches the query as null.
                if (DaneWprowadzoneDataOd != null)
                {
                    ideDataOd.Value = DaneWprowadzoneDataOd.Value;
                }
                else
                {
                    ideDataOd.Value = DateTime.Today;
                }
                if (DaneWprowadzoneDataDo != null)
                {
                    ideDataDo.Value = DaneWprowadzoneDataDo.Value;
                }

                PokazDaneWybranejAnalityki();
            }
            finally
            {
                blokadaZdarzen = false;
            }
        }

        private void cmbLista_RowChange(object sender, EventArgs e)
        {
            if (!blokadaZdarzen)
            {
                // The flag is raised here as well, so changes to the counterparty combo made by
                // this reload do not also run its own handler.
                blokadaZdarzen = true;
                try
                {
                    // A change of settlement type drops the previous counterparty, because the
                    // list is rebuilt with no key to reselect.
                    OdswiezListeAnalityka(null);
                    PokazDaneWybranejAnalityki();
                }
                finally
                {
                    blokadaZdarzen = false;
                }
            }
        }

        private void cmbAnalityka_ValueChanged(object sender, EventArgs e)
        {
            if (!blokadaZdarzen)
            {
                CmbAnalitykaWybor();
            }
        }


        private void cmbAnalityka_BtnSzukajClick(object sender, EventArgs e)
        {
            DSUzgadnianieRozrachunkow.XNagObEwRow xNag = this.WybranySySlow;
            if (xNag != null)
            {
                Kontrahent wybranoKth = this.WybranaAnalityka;
                // The current key is kept in case the search returns nothing, so the rebuilt list
                // reselects the counterparty that was chosen before.
                String wartoscKlucza = wybranoKth?.SyKth;
                try
                {
                    IKlasaDziedzinowa obiToEdit = new CntrlRefleksja(upr, okres).DajObiektSzukanie(xNag.SySlow, this, null);
                    if (obiToEdit != null)
                    {
                        wartoscKlucza = obiToEdit.I_DajKlucz();
                    }
                    OdswiezListeAnalityka(wartoscKlucza);
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu analityki", "Błąd", ex);
                }
            }
        }

        private void dgRozliczenia_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only the first header row of the selection column gets a glyph, and it shows whether
            // every row is ticked; the check scans the whole table on each redraw.
            if (e.Row == 0 && dgRozliczenia.Cols[e.Col].Name == ds.FKRDekretyRozliczenia.CustWyborColumn.ColumnName)
            {
                if (CzyWszystkieRozliczeniaWybrane())
                {
                    e.Image = dgRozliczenia.Glyphs[GlyphEnum.Checked];
                }
                else
                {
                    e.Image = dgRozliczenia.Glyphs[GlyphEnum.Unchecked];
                }
            }
        }
        #endregion

        private void dgRozliczenia_Click(object sender, EventArgs e)
        {
            HitTestInfo htInfo = dgRozliczenia.HitTest();
            // Clicks on the first header row of the selection column tick or clear all rows;
            // clicks on other cells are left to the grid's own editing.
            if (htInfo.Row == 0 && dgRozliczenia.Cols[htInfo.Column].Name == ds.FKRDekretyRozliczenia.CustWyborColumn.ColumnName)
            {
                ZaznaczOdznaczWszystkieRozliczenia();
            }
        }

        private void btnPokazRozliczenia_Click(object sender, EventArgs e)
        {
            // Entries are loaded only when validation of the form's fields passes.
            if (InfraFormExtender.Validate(this))
            {
                this.PokazRoliczenia();
            }
        }

        private void btnWycofajRozliczenia_Click(object sender, EventArgs e)
        {
            // Uses the same validation as the show button, so the reload after the reversal runs
            // with criteria that passed this check.
            if (InfraFormExtender.Validate(this))
            {
                WycofajWybraneRozliczenia();
            }
        }
    }
}
