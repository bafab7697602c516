/*
 * Lets the user pick a counterparty dictionary and analytic, choose which of its accounts to
 * include, and then work on the loaded entries in three tree grids: unsettled, all, and a
 * compensation copy of the unsettled list. Picking in the combos and the account grid leads to
 * PokazDekretyWybranychKont, which reloads ds and dsWszystkie through cntrl and merges
 * ds.FKRdekrety into dsKompensaty. Ticking entries feeds the two pairing grids, whose prepared
 * pairs are saved through cntrl. The shared blokadaZdarzen flag stops handlers from reloading
 * while code changes controls in bulk. SprawdzCzyZamknac asks before any action that would drop
 * prepared, unsaved pairs. When the form is opened for a posting of a document in edit, the
 * counterparty is locked and that posting's entries are preselected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.Kompensaty;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.Rozrachunki
{
    /// <summary>
    /// Formatka do uzgadniania rozrachunków i kompensat.
    /// </summary>
    public partial class FrmUzgadnianieRozrachunkow : Form
    {
        #region Funkcje prywatne

        /// <summary>
        /// Obsługuje zmiany zaznaczenia rekordu w nierozrachowanych dekretach.
        /// </summary>
        /// <param name="daneRow">Wybrany dekret.</param>
        private void PoEdycjiZaznaczeniaRDekretu(DSUzgadnianieRozrachunkow.FKRdekretyRow daneRow)
        {
            //Zaznacza lub odznacza wiersz w zaznaczonych rekordach
            if (!daneRow.IsCustWyborNull() && daneRow.CustWybor)
            {
                // A null CustWybor counts as unticked. Only an explicit true adds the entry to the
                // settlement pairing grid; every other state removes it.
                ucGridUzgadnianieRozrachunkow1.DodajRDekret(daneRow);
            }
            else
            {
                ucGridUzgadnianieRozrachunkow1.UsunRDekret(daneRow);
            }

            //Sprawdza, czy jest co najmniej jeden zaznaczony wiersz
            DSUzgadnianieRozrachunkow.FKRdekretyRow[] zaznaczoneRDekrety = ZaznaczoneRDekrety(dgtreeDekretyNierozrachowane);
            // The count covers every ticked row of the unsettled dataset, not just the edited one,
            // so rows ticked earlier keep the change-pair-number button enabled.
            bool coNajmniejJedenZaznaczony = zaznaczoneRDekrety.Length > 0;
            if (coNajmniejJedenZaznaczony)
            {
                //Zaznacza pierwszy wybrany numer, aby umożliwić dokonanie zmian numerów par
                if (!(pierwszyZaznaczonyNrPary != null && zaznaczoneRDekrety.Any(r => r.NrPary == pierwszyZaznaczonyNrPary)))
                {
                    // The remembered pair number is kept while any ticked row still carries it.
                    // Otherwise it moves to the first ticked row in table order. Example: ticked
                    // rows have pair numbers "1" and "2" and "2" is remembered; unticking the "2"
                    // row switches it to "1". It is the default value offered by the pair-number
                    // dialog.
                    pierwszyZaznaczonyNrPary = zaznaczoneRDekrety.First().NrPary;
                }
            }
            else
            {
                // With nothing ticked the remembered number is cleared, so an old value is not
                // offered later.
                pierwszyZaznaczonyNrPary = null;
            }

            //Włącza/wyłącza przycisk Zmień numery par dla wybranych dekretów
            WlaczWylaczBtnZmienNrPary(coNajmniejJedenZaznaczony);
        }

        /// <summary>
        /// Poobsługuje zmiany zaznaczenia rekordu w nierozrachowanych dekretach dla formularza kompensat.
        /// </summary>
        /// <param name="daneRow">Wybrany dekret.</param>
        private void PoEdycjiZaznaczeniaRDekretuKompensaty(DSUzgadnianieRozrachunkow.FKRdekretyRow daneRow)
        {
            //Zaznacza lub odznacza wiersz w zaznaczonych rekordach
            if (!daneRow.IsCustWyborNull() && daneRow.CustWybor)
            {
                // The compensation variant only keeps the compensation pairing grid in step. It
                // does not track pair numbers or touch the pair-number button.
                ucGridUzgadnianieKompensat.DodajRDekret(daneRow);
            }
            else
            {
                ucGridUzgadnianieKompensat.UsunRDekret(daneRow);
            }
        }

        /// <summary>
        /// Odpowiednio ustawia tryb podzialu klienckiego formatki.
        /// </summary>
        private void UstawTrybOkna()
        {
            // Layout drawing is suspended while the bottom panel is swapped, and the finally block
            // resumes it even if the swap throws.
            RedrawManager redraw = new RedrawManager();
            redraw.SuspendDrawing(pnlGlownyLayout);
            try
            {
                // Whichever panel currently sits in the bottom row of the layout is removed, and
                // its row index is reused for the replacement. When neither of the first two is
                // present, the compensation panel is taken as the occupant.
                int wiersz;
                if (pnlGlownyLayout.Controls.Contains(pnlDol))
                {
                    wiersz = pnlGlownyLayout.GetRow(pnlDol);
                    pnlGlownyLayout.Controls.Remove(pnlDol);
                }
                else if (pnlGlownyLayout.Controls.Contains(pnlRozliczenie))
                {
                    wiersz = pnlGlownyLayout.GetRow(pnlRozliczenie);
                    pnlGlownyLayout.Controls.Remove(pnlRozliczenie);
                }
                else
                {
                    wiersz = pnlGlownyLayout.GetRow(pnlRozlicznieKompensaty);
                    pnlGlownyLayout.Controls.Remove(pnlRozlicznieKompensaty);
                }

                // The unsettled and all tabs share the settlement panel, save button and sums
                // panel. Only the compensation tab switches all three to their compensation
                // counterparts.
                if (tabControl1.SelectedTab != tabKompensaty)
                {
                    pnlRozliczenie.Visible = true;
                    pnlRozlicznieKompensaty.Visible = false;
                    btnZapisz.Visible = true;
                    btnZapiszKompensaty.Visible = false;

                    // The panel is re-added at column 0 and then spans both layout columns,
                    // matching the panel it replaced.
                    pnlGlownyLayout.Controls.Add(pnlRozliczenie, 0, wiersz);
                    pnlGlownyLayout.SetColumnSpan(pnlRozliczenie, 2);
                    pnlSumyRozliczen.Visible = true;
                    pnlSumyKompensat.Visible = false;
                }
                else
                {
                    pnlRozliczenie.Visible = false;
                    pnlRozlicznieKompensaty.Visible = true;
                    btnZapisz.Visible = false;
                    btnZapiszKompensaty.Visible = true;
                    pnlGlownyLayout.Controls.Add(pnlRozlicznieKompensaty, 0, wiersz);
                    pnlGlownyLayout.SetColumnSpan(pnlRozlicznieKompensaty, 2);
                    pnlSumyRozliczen.Visible = false;
                    pnlSumyKompensat.Visible = true;
                }
            }
            finally
            {
                redraw.ResumeDrawing(pnlGlownyLayout);
            }
        }

        /// <summary>
        /// Ustawia scroll we wszystkich wierszach siatki hierarchicznej na podstawie 
        /// wiersza podanego parametrem w grupie danych nierozrachowanych.
        /// </summary>
        /// <param name="tree">Obiekt drzewa,</param>
        private void UstawScroll(C1FlexDataTree tree)
        {
            // The horizontal offset is read from the grid passed in. It is then applied to its
            // parent grid and to every child grid of the parent, so all levels scroll together
            // sideways while each keeps its own vertical position.
            int kolumnaPion = tree.ScrollPosition.X;
            // From here on, tree refers to the parent grid, so the loop walks the parent's rows.
            tree = tree.ParentGrid;
            tree.ScrollPosition = new Point(kolumnaPion, tree.ScrollPosition.Y);
            for (int i = tree.Rows.Fixed; i < tree.Rows.Count; i++)
            {
                C1FlexDataTree tr1 = tree.ChildGrid(i);
                if (tr1 != null)
                {
                    // An exception from one child grid is swallowed so the remaining child grids
                    // are still aligned.
                    try
                    {
                        tr1.ScrollPosition = new Point(kolumnaPion, tr1.ScrollPosition.Y);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia odpowiednio szerokość wybranej kolumny na podstawie kolumny z wiersza podanego parametrem
        /// w grupie danych nierozrachowanych.
        /// </summary>
        /// <param name="tree">Obiekt drzewa,</param>
        /// <param name="indexKolumny">Index kolumny do ustawienia wymiarów.</param>
        private void UstawSzerokoscKolumny(C1FlexDataTree tree, int indexKolumny)
        {
            // The width is read from the given column of the parent grid. The child grids use an
            // index two lower: for example, parent column 5 maps to child column 3.
            int szerokoscKolumny = tree.Cols[indexKolumny].Width;
            int indeksPoprzedniej = -2;
            indexKolumny = indexKolumny + indeksPoprzedniej;
            for (int i = tree.Rows.Fixed; i < tree.Rows.Count; i++)
            {
                C1FlexDataTree tr = tree.ChildGrid(i);
                if (tr != null)
                {
                    try
                    {
                        Column kolumna = tr.Cols[indexKolumny];

                        // The settlement-type column in a child grid is widened to span from the
                        // right edge of parent column 0 to the right edge of the parent's
                        // OstatnieKonto column. Every other mapped column copies the parent
                        // column's width.
                        if (kolumna.Name == ds.FKRDekretyRozliczenia.CustRodzajRozrachColumn.ColumnName)
                        {
                            kolumna.Width = tree.Cols[ds.FKRdekrety.OstatnieKontoColumn.ColumnName].Right - tree.Cols[0].Right;
                        }
                        else
                        {
                            kolumna.Width = szerokoscKolumny;
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Przy ładowaniu formatki ustawia tryb okna i w razie potrzeby otwiera zakładkę kompensat.
        /// </summary>
        private void FrmUzgadnianieRozrachunkow_Load(object sender, EventArgs e)
        {
            // The layout is set for the default tab first. Selecting the compensation tab
            // afterwards raises SelectedIndexChanged, which calls UstawTrybOkna again for that
            // tab.
            UstawTrybOkna();
            PokazInformacjeOParachRozliczanych();
            UstawOpisLnkSzczegolyRozliczeniaPar();
            if (OtworzWZakladceKompensaty)
            {
                tabControl1.SelectedTab = tabKompensaty;
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po pierwszym wyświetleniu formatki.
        /// Wczytuje listy i dekrety oraz zaznacza dekret przekazany parametrami wejściowymi.
        /// </summary>
        private void FrmUzgadnianieRozrachunkow_Shown(object sender, EventArgs e)
        {
            // The flag stays set for the whole initial load. Programmatic changes to combos,
            // radios and the date then do not each reload entries; the single reload happens
            // explicitly near the end of the try block.
            blokadaZdarzen = true;

            //Sprawdza, czy podano parametry wejściowe do uzgadniania rozrachunków
            if (DaneWprowadzoneDSObslugaDowodu != null && DaneWprowadzoneDekret != null && DaneWprowadzoneKonto != null)
            {
                //Jeżeli podano parametry wejściowe, to ustawia słownik i analitykę z podanego konta
                XTPKOpis xtpk = XTPKOpis.DajObiekt(okres.okresO, DaneWprowadzoneKonto);
                // The dictionary and analytic come from the description of the posting's account,
                // and both combos become read-only so the counterparty cannot be changed.
                DaneWprowadzoneSySlow = xtpk.sySlow;
                DaneWprowadzoneKth = xtpk.syAnal;

                cmbLista.ReadOnly = true;
                cmbLista.TabStop = false;
                cmbAnalityka.ReadOnly = true;
                cmbAnalityka.TabStop = false;
            }

            try
            {
                // The given dictionary is selected if it is found. Without one, a single-entry
                // list selects its only item; otherwise the operator's saved settings, when they
                // exist, pick the group to select.
                OdswiezListeSySlow(DaneWprowadzoneSySlow);
                if (DaneWprowadzoneSySlow == null)
                {
                    if (bdsSySlow.Count == 1)
                    {
                        cmbLista.SelectedIndex = 0;
                    }
                    else
                    {
                        FKDowUstawieniaOperator qUste = FKDowUstawieniaOperator.DajObiekt(okres.okresO, this.upr.Login);
                        if (qUste != null)
                        {
                            ZaznaczSySlow(qUste.grupaKth);
                        }
                    }
                }
                OdswiezListeAnalityka(DaneWprowadzoneKth);
                PokazDaneWybranejAnalityki();
                // Passing false only refreshes the accounts; entries are loaded once below, after
                // the state date is known.
                PokazKontaWybranejAnalityki(false);

                // If a later settlement layer exists, the form starts in booking-date state at the
                // end date of the last layer's period. Otherwise it starts in current state with
                // today's date. Checking a radio here still enables or disables the date input,
                // but the flag blocks the reload.
                czyIstniejeWarstwaRoz = FKOkresyWarstwyRoz.CzyIstniejePozniejszaInnaWarstwaRow(okres.okresO);

                if (!czyIstniejeWarstwaRoz)
                {
                    ideDataOperacji.Value = DateTime.Now;
                    rbStanAktualny.Checked = true;
                }
                else
                {
                    XOkresy okresWarstwyRoz = XOkresy.DajXOkres(FKOkresyWarstwyRoz.DajOstatniOkresWarstwyRoz(okres.okresO).okresO);
                    ideDataOperacji.Value = okresWarstwyRoz.dataDo;
                    rbStanWgDatyKsiegowej.Checked = true;
                }
                PokazDekretyWybranychKont();
            }
            finally
            {
                blokadaZdarzen = false;
            }

            // After loading, every row whose posting key (OkresO, Rok, Mies, DowodNr, NrPozycjiKs,
            // NrDekretu) matches the edited posting is ticked and added to the pairing grid. Only
            // the first match becomes the current row. The loop does not stop at the first match.
            if (DaneWprowadzoneDSObslugaDowodu != null && DaneWprowadzoneDekret != null && DaneWprowadzoneKonto != null)
            {
                //Zaznacza odpowiedni dekret w gridzie dekretów

                Row rowToSelect = null;

                for (int i = dgtreeDekretyNierozrachowane.Rows.Fixed; i < dgtreeDekretyNierozrachowane.Rows.Count; i++)
                {
                    Row row = dgtreeDekretyNierozrachowane.Rows[i];
                    // Rows without a data source are skipped because they carry no entry to
                    // compare.
                    if (row.DataSource != null)
                    {
                        DSUzgadnianieRozrachunkow.FKRdekretyRow dekretRow = (DSUzgadnianieRozrachunkow.FKRdekretyRow)((DataRowView)row.DataSource).Row;
                        if (dekretRow.OkresO == DaneWprowadzoneDekret.OkresO && dekretRow.Rok == DaneWprowadzoneDekret.Rok && dekretRow.Mies == DaneWprowadzoneDekret.Mies
                            && dekretRow.DowodNr == DaneWprowadzoneDekret.DowodNr && dekretRow.NrPozycjiKs == DaneWprowadzoneDekret.NrPozycjiKs && dekretRow.NrDekretu == DaneWprowadzoneDekret.NrDekretu)
                        {
                            if (rowToSelect == null)
                            {
                                rowToSelect = row;
                            }

                            // The tick is set directly, so the remembered pair number, the
                            // pair-number button and the sums are not updated by this step.
                            dekretRow.CustWybor = true;
                            ucGridUzgadnianieRozrachunkow1.DodajRDekret(dekretRow);
                        }
                    }
                }

                if (rowToSelect != null)
                {
                    dgtreeDekretyNierozrachowane.Row = rowToSelect.Index;
                }
            }
        }

        /// <summary>
        /// Uaktualnianie Analityki po wybraniu konta.
        /// </summary>
        private void cmbLista_RowChange(object sender, EventArgs e)
        {
            // Changing the dictionary clears the analytic selection, its details and its accounts.
            // Because the flag is set, PokazKontaWybranejAnalityki does not reload entries here
            // even though it is passed true.
            if (!blokadaZdarzen)
            {
                blokadaZdarzen = true;
                try
                {
                    OdswiezListeAnalityka(null);
                    PokazDaneWybranejAnalityki();
                    PokazKontaWybranejAnalityki(true);
                }
                finally
                {
                    blokadaZdarzen = false;
                }
            }
        }

        /// <summary>
        /// Powiadamiamy właściwej obsłudze, jeżeli została zmieniona wartość pola Analityka.
        /// </summary>
        private void cmbAnalityka_ValueChanged(object sender, EventArgs e)
        {
            if (!blokadaZdarzen)
            {
                // The actual handling asks about unsaved pairs first; see CmbAnalitykaWybor.
                CmbAnalitykaWybor();
            }
        }

        /// <summary>
        /// Wywołuje okno wyszukiwania analityki.
        /// </summary>
        private void cmbAnalityka_BtnSzukajClick(object sender, EventArgs e)
        {
            // The search runs only when a dictionary is selected. It starts from the current
            // analytic key. When the search returns nothing, the same key is reselected after the
            // list is refreshed.
            DSUzgadnianieRozrachunkow.XNagObEwRow qSySlow = WybranySySlow;
            if (qSySlow != null)
            {
                Kontrahent qKth = WybranaAnalityka;
                string sy = qKth != null ? qKth.SyKth : null;
                try
                {
                    IKlasaDziedzinowa qSzukanie = new CntrlRefleksja(upr, this.okres).DajObiektSzukanie(qSySlow.SySlow, this, null);
                    if (qSzukanie != null)
                    {
                        sy = qSzukanie.I_DajKlucz();
                    }
                    OdswiezListeAnalityka(sy);
                }
                catch (Exception ex)
                {
                    // Search errors are shown to the user and swallowed, leaving the current
                    // selection in place.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyszukiwaniu analityki", "Błąd", ex);
                }
            }
        }

        /// <summary>
        /// Zdarzenie obsługiwane jest po każdej edycji w siatce kont.
        /// </summary>
        private void dgKonta_AfterEdit(object sender, RowColEventArgs e)
        {
            if (!blokadaZdarzen)
            {
                DataRowView qdrv = dgKonta.Rows[e.Row].DataSource as DataRowView;
                if (qdrv != null)
                {
                    // When pairs are prepared and the user declines to discard them, a tick change
                    // on the account grid is undone by flipping CustWybor back. Edits in other
                    // columns are left as they are.
                    if (SprawdzCzyZamknac())
                    {
                        PokazOpisWybranychKont();
                        PokazDekretyWybranychKont();
                    }
                    else
                    {
                        if (dgKonta.Cols[e.Col].Name == ds.XTPKOpis.CustWyborColumn.ColumnName)
                        {
                            DSUzgadnianieRozrachunkow.XTPKOpisRow qRow = (DSUzgadnianieRozrachunkow.XTPKOpisRow)qdrv.Row;
                            qRow.CustWybor = !qRow.CustWybor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Definiuje zaznaczenie i odznaczenie wszystkich kont.
        /// </summary>
        private void dgKonta_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The header checkbox glyph shows whether every account is ticked. With no accounts at
            // all, All returns true, so the glyph is drawn as checked.
            if (e.Row == 0)
            {
                if (dgKonta.Cols[e.Col].Name == ds.XTPKOpis.CustWyborColumn.ColumnName)
                {
                    if (CzyWszystkieKontaWybrane())
                    {
                        e.Image = dgKonta.Glyphs[GlyphEnum.Checked];
                    }
                    else
                    {
                        e.Image = dgKonta.Glyphs[GlyphEnum.Unchecked];
                    }
                }
            }
        }

        /// <summary>
        /// Obsługuje zaznaczenie i odznaczenie wszystkich kont.
        /// </summary>
        private void dgKonta_Click(object sender, EventArgs e)
        {
            HitTestInfo TestKliknieciaWPolysiatki = dgKonta.HitTest();
            // A click on the header checkbox toggles all accounts, but only after the
            // unsaved-pairs check. Entries are then reloaded for the new account set.
            if (TestKliknieciaWPolysiatki.Row == 0)
            {
                if (dgKonta.Cols[TestKliknieciaWPolysiatki.Column].Name == ds.XTPKOpis.CustWyborColumn.ColumnName)
                {
                    if (SprawdzCzyZamknac())
                    {
                        ZaznaczOdznaczWszystkieKonta();
                        PokazOpisWybranychKont();
                        PokazDekretyWybranychKont();
                    }
                }
            }
        }

        /// <summary>
        /// Uaktualnia stan sald dekretów po zmianie rodzaju stanu.
        /// </summary>
        private void rbStan_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio being unchecked and the one being checked.
            // Acting only on the checked one reloads entries once per switch. The date input state
            // is updated even while the flag is set.
            if (((RadioButton)sender).Checked)
            {
                WlaczWylaczWczytanieDatyOperacji();
                if (!blokadaZdarzen)
                {
                    PokazDekretyWybranychKont();
                }
            }
        }

        /// <summary>
        /// Zmiana daty operacji uaktualnia salda dekretów.
        /// </summary>
        private void ideDataOperacji_ValueChanged(object sender, EventArgs e)
        {
            // Every date change reloads entries unless a bulk update holds the flag.
            if (!blokadaZdarzen)
            {
                PokazDekretyWybranychKont();
            }
        }
        #endregion

        #region Pola, konstruktor i dane wejściowe

        /// <summary>
        /// Permissions passed on to the search, document view and automatic settlement calls.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Controller through which every load, save and undo goes.
        /// </summary>
        private CntrlRozrachunki cntrl;
        private XOkresy okres;
        /// <summary>
        /// Set while code changes controls or data in bulk. Handlers that would reload entries
        /// check it and skip. Each place that sets it clears it again in a finally block.
        /// </summary>
        private bool blokadaZdarzen;
        /// <summary>
        /// Set once when the form is shown; it decides the initial state type and date.
        /// </summary>
        private bool czyIstniejeWarstwaRoz;
        /// <summary>
        /// Pair number offered as the default when renumbering ticked entries. It is kept in
        /// PoEdycjiZaznaczeniaRDekretu and cleared on every reload.
        /// </summary>
        private string pierwszyZaznaczonyNrPary;

        /// <summary>
        /// The pairing grid gets the unsettled dataset and the compensation grid gets its copy, so
        /// pairs prepared on each tab refer to that tab's own entry rows.
        /// </summary>
        public FrmUzgadnianieRozrachunkow(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlRozrachunki cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            // Pary rozliczeń i kolejka kompensat odwołują się do rozrachunków zbioru danych siatek dekretów.
            ucGridUzgadnianieRozrachunkow1.DataSet = ds;
            ucGridUzgadnianieKompensat.DataSet = dsKompensaty;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Słownik kontrahenta wybrany przy otwarciu</summary>
        public string DaneWprowadzoneSySlow { get; set; }
        /// <summary>Kontrahent (analityka) wybrany przy otwarciu</summary>
        public string DaneWprowadzoneKth { get; set; }
        /// <summary>Dowód w edycji, z którego otwarto uzgadnianie dla dekretu</summary>
        public DSFKObslugaDowodu DaneWprowadzoneDSObslugaDowodu { get; set; }
        /// <summary>Dekret dowodu w edycji, którego rozrachunki się uzgadnia</summary>
        public DSFKObslugaDowodu.FKDekretyRow DaneWprowadzoneDekret { get; set; }
        /// <summary>Konto rozrachunku dekretu w edycji</summary>
        public string DaneWprowadzoneKonto { get; set; }
        /// <summary>Czy okno otwiera się na zakładce kompensat</summary>
        public bool OtworzWZakladceKompensaty { get; set; }

        /// <summary>
        /// Null when the combo has no selection or the binding source has no current item.
        /// </summary>
        private DSUzgadnianieRozrachunkow.XNagObEwRow WybranySySlow
        {
            get
            {
                return cmbLista.SelectedIndex >= 0 && bdsSySlow.Current != null
                    ? (DSUzgadnianieRozrachunkow.XNagObEwRow)((DataRowView)bdsSySlow.Current).Row : null;
            }
        }

        /// <summary>
        /// Null when the combo holds DBNull or a value that is not a Kontrahent.
        /// </summary>
        private Kontrahent WybranaAnalityka
        {
            get { return cmbAnalityka.ValueIsDbNull ? null : cmbAnalityka.Value as Kontrahent; }
        }

        /// <summary>
        /// Booking-date state is the fallback when neither the current-state radio nor the
        /// operation-date radio is checked.
        /// </summary>
        private StanNaDzienEnum WybranyStan
        {
            get
            {
                return rbStanAktualny.Checked ? StanNaDzienEnum.StanAktualny
                    : rbStanWgDatyOperacji.Checked ? StanNaDzienEnum.StanNaDzienOperacji : StanNaDzienEnum.StanNaDzienKsiegowy;
            }
        }

        private DateTime? DataStanu
        {
            // Null in current state. Otherwise the date part of the input, so the time of day
            // never affects the loaded balances.
            get { return rbStanAktualny.Checked ? (DateTime?)null : ideDataOperacji.Value.Date; }
        }

        /// <summary>
        /// These four values are the key of the document in edit, or null when the form was not
        /// opened from one. They are passed unchanged to the save and undo calls.
        /// </summary>
        private int? DowodEdytowanyOkresO { get { return DaneWprowadzoneDekret != null ? (int?)DaneWprowadzoneDekret.OkresO : null; } }
        private int? DowodEdytowanyRok { get { return DaneWprowadzoneDekret != null ? (int?)DaneWprowadzoneDekret.Rok : null; } }
        private int? DowodEdytowanyMies { get { return DaneWprowadzoneDekret != null ? (int?)DaneWprowadzoneDekret.Mies : null; } }
        private string DowodEdytowanyNr { get { return DaneWprowadzoneDekret != null ? DaneWprowadzoneDekret.DowodNr : null; } }

        #endregion

        #region Listy słowników, kontrahentów i kont

        private void OdswiezListeSySlow(string doZaznaczenia)
        {
            // The dictionary list is reloaded into ds before selection, so the search below runs
            // against fresh rows.
            cntrl.UzgadnianieRozrachOdswiezListeSySlow(okres.okresO, ds);
            ZaznaczSySlow(doZaznaczenia);
        }

        private void ZaznaczSySlow(string doZaznaczenia)
        {
            if (doZaznaczenia != null)
            {
                // When the dictionary is not found, the previous selection stays as it is.
                int w = bdsSySlow.Find(ds.XNagObEw.SySlowColumn.ColumnName, doZaznaczenia);
                if (w >= 0)
                    cmbLista.SelectedIndex = w;
            }
        }

        private void OdswiezListeAnalityka(string doZaznaczenia)
        {
            // Analytics are loaded for the selected dictionary, or with a null dictionary when
            // none is selected. A null key clears the selected contractor instead of searching for
            // one.
            DSUzgadnianieRozrachunkow.XNagObEwRow d = WybranySySlow;
            string sySlow = d != null ? d.SySlow : null;
            cmbAnalityka.UstawDane(cntrl.UzgadnianieRozrachOdswiezAnalityki2(okres.okresO, sySlow));
            if (doZaznaczenia != null)
                cmbAnalityka.WybierzKth(sySlow, doZaznaczenia);
            else
                cmbAnalityka._WybranyKontrahent = null;
        }

        /// <summary>Dane kontrahenta wybranej analityki (nazwa, adres, NIP, REGON, PESEL)</summary>
        private void PokazDaneWybranejAnalityki()
        {
            // Every field is cleared first, so nothing from the previous contractor remains when
            // the new one has no key or no catalog record.
            foreach (TextBox t in new[] { txtCmbAnalitykaOpis, txtKthNazwaSkr, txtKthNazwa, txtKthNip, txtKthRegon, txtKthPesel, txtKthKraj, txtKthMiejscowosc, txtKthPoczta, txtKthUlicaNumer, txtKthKodPoczt })
                t.Clear();
            Kontrahent k = WybranaAnalityka;
            if (k == null || k.SyKth == null) return;
            XSlKth kth = XSlKth.DajObiekt(k.SySlow, k.SyKth);
            // Without a catalog record, only the short description is filled, from the
            // contractor's own short name, and the method stops.
            txtCmbAnalitykaOpis.Text = kth != null ? kth.naSkrKth : k.NazwaSkr;
            if (kth == null) return;
            txtKthNazwaSkr.Text = kth.naSkrKth;
            // The full name joins up to three name parts and skips empty ones. Example: parts "A",
            // "" and "B" give "A B".
            txtKthNazwa.Text = string.Join(" ", new[] { kth.naKth1, kth.naKth2, kth.naKth3 }.Where(n => !string.IsNullOrEmpty(n)));
            txtKthNip.Text = kth.nIP;
            txtKthRegon.Text = kth.regon;
            txtKthPesel.Text = kth.pesel;
            txtKthKraj.Text = kth.syKraj;
            txtKthKodPoczt.Text = kth.kodPoczt;
            // The street line joins street and house number, plus "/flat" only when a flat number
            // exists, then trims. Example: "Polna", "5", "2" gives "Polna 5/2"; with no street, "
            // 5" trims to "5".
            txtKthUlicaNumer.Text = (kth.ulica + " " + kth.nrDomu + (string.IsNullOrEmpty(kth.nrLokalu) ? "" : "/" + kth.nrLokalu)).Trim();
            // An id of 0 means no town is set, so the town lookup is skipped; the same applies to
            // the post office town below.
            if (kth.idMiejscowosc != 0)
            {
                XSlMiast miasto = XSlMiast.DajObiekt(kth.idMiejscowosc);
                if (miasto != null) txtKthMiejscowosc.Text = miasto.nMiasta;
            }
            if (kth.idPocztaMiejsc != 0)
            {
                XSlMiast poczta = XSlMiast.DajObiekt(kth.idPocztaMiejsc);
                if (poczta != null) txtKthPoczta.Text = poczta.nMiasta;
            }
        }

        private void CmbAnalitykaWybor()
        {
            // If the user keeps the prepared pairs, nothing is refreshed.
            if (!SprawdzCzyZamknac())
                return;
            // Inside the flag, PokazKontaWybranejAnalityki skips its own reload. Entries are then
            // loaded exactly once, after the flag is cleared.
            blokadaZdarzen = true;
            try
            {
                PokazDaneWybranejAnalityki();
                PokazKontaWybranejAnalityki(true);
            }
            finally
            {
                blokadaZdarzen = false;
            }
            PokazDekretyWybranychKont();
        }

        /// <summary>Konta rozrachunkowe wybranej analityki (wszystkie zaznaczone)</summary>
        private void PokazKontaWybranejAnalityki(bool pokazDekrety)
        {
            Kontrahent k = WybranaAnalityka;
            // With no contractor, both keys are passed as null, and the accounts table of ds is
            // refilled from the result.
            cntrl.UzgadnianieRozrachOdswiezKontaAnalityki(okres.okresO, k != null ? k.SySlow : null, k != null ? k.SyKth : null, ds);
            PokazOpisWybranychKont();
            // Entries are reloaded only when the caller asks and no bulk update holds the flag.
            if (pokazDekrety && !blokadaZdarzen)
                PokazDekretyWybranychKont();
        }

        private string[] WybraneKonta()
        {
            // Accounts with a null CustWybor are treated as unticked, so they are left out of the
            // entry query.
            return ds.XTPKOpis.Where(k => !k.IsCustWyborNull() && k.CustWybor).Select(k => k.Konto).ToArray();
        }

        private void PokazOpisWybranychKont()
        {
            txtKontaWybraneLista.Text = string.Join(", ", WybraneKonta());
        }

        private bool CzyWszystkieKontaWybrane()
        {
            // For an empty accounts table this returns true.
            return ds.XTPKOpis.All(k => !k.IsCustWyborNull() && k.CustWybor);
        }

        private void ZaznaczOdznaczWszystkieKonta()
        {
            // If every account is ticked, all are unticked; otherwise all are ticked. Example: 2
            // of 3 ticked leads to all 3 ticked.
            bool wybor = !CzyWszystkieKontaWybrane();
            foreach (DSUzgadnianieRozrachunkow.XTPKOpisRow k in ds.XTPKOpis)
                k.CustWybor = wybor;
        }

        /// <summary>
        /// Rozrachunki wybranych kont kontrahenta na zakładki: nierozrachowane (i kompensaty) oraz wszystkie, w kolejności
        /// rozliczania, z sumami; pary rozliczeń w przygotowaniu są odrzucane
        /// </summary>
        private void PokazDekretyWybranychKont()
        {
            // Full reload of all three tabs. Prepared pairs in both datasets are dropped, which is
            // why callers run SprawdzCzyZamknac first. Child settlement rows are cleared so they
            // are fetched again on expand.
            Kontrahent k = WybranaAnalityka;
            string sySlow = k != null ? k.SySlow : null, analityka = k != null ? k.SyKth : null;
            string[] konta = WybraneKonta();
            ds.Rozliczenia.Clear();
            dsKompensaty.Rozliczenia.Clear();
            ds.FKRDekretyRozliczenia.Clear();
            // The two calls differ only in the boolean and the target: ds gets the unsettled list
            // with true, and dsWszystkie gets the full list with false.
            cntrl.UzgadnianieRozrachOdswiezDaneDekrety(okres.okresO, sySlow, analityka, konta, WybranyStan, DataStanu, true, ds);
            dsWszystkie.FKRDekretyRozliczenia.Clear();
            cntrl.UzgadnianieRozrachOdswiezDaneDekrety(okres.okresO, sySlow, analityka, konta, WybranyStan, DataStanu, false, dsWszystkie);
            // When opened for a posting in edit, that posting's entries are added to ds from the
            // document being edited, using the same state type and date.
            if (DaneWprowadzoneDSObslugaDowodu != null && DaneWprowadzoneDekret != null && DaneWprowadzoneKonto != null)
                cntrl.DodajRDekretyZDSObslugaDowodu(DaneWprowadzoneDekret, DaneWprowadzoneKonto, WybranyStan, DataStanu, true, ds);
            // The queue order is applied to both lists, and only when both the dictionary and the
            // contractor key are known.
            if (sySlow != null && analityka != null)
            {
                cntrl.UstawKolejkeDekretow(sySlow, analityka, ds.XTPKOpis, ds.FKRdekrety);
                cntrl.UstawKolejkeDekretow(sySlow, analityka, ds.XTPKOpis, dsWszystkie.FKRdekrety);
            }
            dsKompensaty.FKRdekrety.Clear();
            dsKompensaty.FKRDekretyRozliczenia.Clear();
            // The compensation tab gets a copy of the unsettled entries after queue ordering.
            // Ticks made there stay separate from the settlement tab.
            dsKompensaty.FKRdekrety.Merge(ds.FKRdekrety);
            UstawKolejnoscDekretow();
            PrzeliczSumy();
            PokazInformacjeOParachRozliczanych();
            // After a reload, the pair-number button is disabled and the remembered number is
            // cleared until the user ticks entries again.
            WlaczWylaczBtnZmienNrPary(false);
            pierwszyZaznaczonyNrPary = null;
        }

        private void UstawKolejnoscDekretow()
        {
            // Each tree is sorted optionally by settlement type first, then by presentation number
            // and the posting key. Column-header sorting is cancelled in BeforeSort, so this is
            // the only ordering the grids show.
            bdsRDekrety.Sort = (chkGrupuRodzajRozrNierozr.Checked ? "CustRodzajRozrach, " : "") + "CustNrPrezentacji, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, NrPozycjiRozr";
            bdsRDekretyWszystkie.Sort = (chkGrupuRodzajRozrWszystkie.Checked ? "CustRodzajRozrach, " : "") + "CustNrPrezentacji, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, NrPozycjiRozr";
            bdsRDekretyKompensaty.Sort = (chkGrupuRodzajRozrKompensaty.Checked ? "CustRodzajRozrach, " : "") + "CustNrPrezentacji, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, NrPozycjiRozr";
        }

        /// <summary>Sumy pozostałych do rozliczenia kwot w walutach: w PLN i w walucie rozrachunku, wszystkich lub zaznaczonych rozrachunków</summary>
        private void PrzeliczSumy()
        {
            // Each tab is summed from its own dataset and honours its own all-or-ticked radio.
            PrzeliczSumy(ds, rbSumaZaznaczonych.Checked);
            PrzeliczSumy(dsKompensaty, rbKompSumaZaznaczonych.Checked);
        }

        private static void PrzeliczSumy(DSUzgadnianieRozrachunkow dane, bool tylkoZaznaczone)
        {
            dane.Podsumowanie.Clear();
            // With tylkoZaznaczone false, every row is summed; with true, only rows whose
            // CustWybor is explicitly true.
            var rDekrety = dane.FKRdekrety.Where(r => !tylkoZaznaczone || (!r.IsCustWyborNull() && r.CustWybor)).ToArray();
            foreach (var grupa in rDekrety.GroupBy(r => r.SyWalRozl).OrderBy(g => g.Key))
            {
                // One row per settlement currency, ordered by currency code, holds the PLN amounts
                // and is flagged 1. Non-PLN currencies get a second row, flagged 0, with amounts
                // in that currency. Null amounts count as 0. Example: EUR entries give "EUR (PLN)"
                // and "EUR"; PLN entries give only "PLN (PLN)".
                dane.Podsumowanie.AddPodsumowanieRow(grupa.Key, grupa.Key + " (PLN)", 1,
                    grupa.Sum(r => r.IsCustPozostaloWNNull() ? 0m : r.CustPozostaloWN), grupa.Sum(r => r.IsCustPozostaloMANull() ? 0m : r.CustPozostaloMA), false);
                if (grupa.Key != "PLN")
                    dane.Podsumowanie.AddPodsumowanieRow(grupa.Key, grupa.Key, 0,
                        grupa.Sum(r => r.IsCustPozostaloWalWNNull() ? 0m : r.CustPozostaloWalWN), grupa.Sum(r => r.IsCustPozostaloWalMANull() ? 0m : r.CustPozostaloWalMA), false);
            }
        }

        /// <summary>Liczba par przygotowanych do rozliczenia i do kompensaty</summary>
        private void PokazInformacjeOParachRozliczanych()
        {
            // The counters come from the controller's view of prepared pairs in ds and
            // dsKompensaty, and they are refreshed whenever a pairing grid reports a change.
            int pary = cntrl.DajWierszeDoRozliczenia(ds).Count();
            lblRozliczenieParyInformacja.Text = pary == 0 ? "Brak par do rozliczenia" : "Pary do rozliczenia: " + pary;
            int kompensaty = cntrl.DajWierszeDoKompensowania(dsKompensaty).Count();
            lblKompensatyParyInformacja.Text = kompensaty == 0 ? "Brak par do kompensaty" : "Pary do kompensaty: " + kompensaty;
        }

        private void UstawOpisLnkSzczegolyRozliczeniaPar()
        {
            lnkRozliczenieSzczegoly.Text = pnlRozliczenie.Rozwiniety ? "Ukryj szczegóły" : "Pokaż szczegóły";
            lnkKompensatySzczegoly.Text = pnlRozlicznieKompensaty.Rozwiniety ? "Ukryj szczegóły" : "Pokaż szczegóły";
        }

        /// <summary>Czy można porzucić przygotowane, niezapisane pary rozliczeń (pyta, gdy są)</summary>
        private bool SprawdzCzyZamknac()
        {
            // With no prepared pairs on either tab, the method returns true without asking.
            // Otherwise only a Yes answer lets the caller continue.
            bool sa = cntrl.DajWierszeDoRozliczenia(ds).Any() || cntrl.DajWierszeDoKompensowania(dsKompensaty).Any();
            return !sa || OknaDialogowe.QuestionSzablon("Przygotowane rozliczenia nie zostały zapisane i zostaną utracone. Czy kontynuować?", "Uwaga", this) == DialogResult.Yes;
        }

        private void WlaczWylaczWczytanieDatyOperacji()
        {
            // The date applies only to the two dated states, so it is disabled in current state,
            // together with its label.
            ideDataOperacji.Enabled = !rbStanAktualny.Checked;
            lblDataOperacji.Enabled = ideDataOperacji.Enabled;
        }

        private void WlaczWylaczBtnZmienNrPary(bool wlacz)
        {
            btnZmienNrPary.Enabled = wlacz;
        }

        /// <summary>Zaznaczone rozrachunki siatki (poziom rozrachunków)</summary>
        private DSUzgadnianieRozrachunkow.FKRdekretyRow[] ZaznaczoneRDekrety(C1FlexDataTree tree)
        {
            // The dataset is found through the tree's BindingSource. If it is not bound that way,
            // an empty array is returned. Otherwise every ticked row of the whole entries table is
            // returned, visible or not.
            BindingSource bds = tree.DataSource as BindingSource;
            DSUzgadnianieRozrachunkow dane = bds != null ? bds.DataSource as DSUzgadnianieRozrachunkow : null;
            if (dane == null) return new DSUzgadnianieRozrachunkow.FKRdekretyRow[0];
            return dane.FKRdekrety.Where(r => !r.IsCustWyborNull() && r.CustWybor).ToArray();
        }

        /// <summary>Rozliczenie wybrane w siatce podrzędnej drzewa (null: wybrano rozrachunek lub nic)</summary>
        private DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow WybraneRozliczenie(C1FlexDataTree tree)
        {
            C1FlexDataTree aktywny = tree._AktywnyGrid;
            // Level 0 is the entries grid itself, so only a selection in a child grid can yield a
            // settlement. A selected row of any other type also gives null.
            if (aktywny == null || aktywny._PoziomGrida == 0) return null;
            return aktywny._SelectedRow() as DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow;
        }

        /// <summary>Rozrachunek wybrany w drzewie (wiersz rozrachunku lub rozrachunek wybranego rozliczenia)</summary>
        private DSUzgadnianieRozrachunkow.FKRdekretyRow WybranyRDekret(C1FlexDataTree tree)
        {
            // Without an active child grid, the tree itself is used. A selected settlement row is
            // mapped to its parent entry.
            C1FlexDataTree aktywny = tree._AktywnyGrid ?? tree;
            DataRow wiersz = aktywny._SelectedRow();
            DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenie = wiersz as DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow;
            return rozliczenie != null ? rozliczenie.FKRdekretyRowParent : wiersz as DSUzgadnianieRozrachunkow.FKRdekretyRow;
        }

        private void CofnijRozliczenie(C1FlexDataTree tree)
        {
            DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenie = WybraneRozliczenie(tree);
            if (rozliczenie == null)
            {
                OknaDialogowe.AsteriskSzablon("Nie wybrano rozliczenia do cofnięcia (rozwiń rozrachunek i wskaż jego rozliczenie)");
                return;
            }
            if (OknaDialogowe.QuestionSzablon("Czy cofnąć wybrane rozliczenie?", "Cofanie rozliczenia", this) != DialogResult.Yes)
                return;
            // The undo goes through the controller with the key of the document in edit, if any.
            // Errors are shown and swallowed.
            try
            {
                cntrl.UsunRozliczenieRozrachunkow(rozliczenie, DowodEdytowanyOkresO, DowodEdytowanyRok, DowodEdytowanyMies, DowodEdytowanyNr, DaneWprowadzoneDSObslugaDowodu, null);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy cofaniu rozliczenia", "Błąd", this, ex);
            }
            // Lists are reloaded whether or not the undo succeeded.
            PokazDekretyWybranychKont();
        }

        private void PokazDowod(C1FlexDataTree tree)
        {
            DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret = WybranyRDekret(tree);
            if (rDekret == null)
            {
                OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
                return;
            }
            // The document is looked up by period, year, month and number. If it is not found,
            // nothing is shown.
            FKDowNag dowod = FKDowNag.DajObiekt(rDekret.OkresO, rDekret.Rok, rDekret.Mies, rDekret.DowodNr);
            if (dowod != null)
                new CntrlObslugaDowodow(upr, okres).WyswietlDowod(dowod, this);
        }

        private void UstawKolumnySiatki(C1FlexDataTree tree)
        {
            foreach (Column kolumna in tree.Cols)
            {
                if (kolumna.Index < tree.Cols.Fixed) continue;
                // Only the tick column of the top-level grid is editable, and not on the
                // all-entries tab. Visible columns are the Cust-prefixed ones except the
                // presentation number, plus the listed account, currency, balance and
                // settled-amount columns.
                kolumna.AllowEditing = kolumna.Name == ds.FKRdekrety.CustWyborColumn.ColumnName && tree._PoziomGrida == 0 && tree != dgtreeDekretyWszystkie;
                kolumna.Visible = kolumna.Name.StartsWith("Cust") && kolumna.Name != ds.FKRdekrety.CustNrPrezentacjiColumn.ColumnName
                    || kolumna.Name == ds.FKRdekrety.OstatnieKontoColumn.ColumnName || kolumna.Name == ds.FKRdekrety.SyWalRozlColumn.ColumnName
                    || kolumna.Name == ds.FKRdekrety.SaldoRozlWNColumn.ColumnName || kolumna.Name == ds.FKRdekrety.SaldoRozlMAColumn.ColumnName
                    || kolumna.Name == ds.FKRDekretyRozliczenia.RozliczonoWNColumn.ColumnName || kolumna.Name == ds.FKRDekretyRozliczenia.RozliczonoMAColumn.ColumnName;
            }
        }

        #endregion

        #region Zdarzenia przycisków, siatek i paneli

        private void FrmUzgadnianieRozrachunkow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closing by the user can be cancelled. Closing for other reasons never asks
            // about unsaved pairs.
            if (e.CloseReason == CloseReason.UserClosing && !SprawdzCzyZamknac())
                e.Cancel = true;
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Zapis przygotowanych par rozliczeń</summary>
        private void btnZapisz_Click(object sender, EventArgs e)
        {
            if (!cntrl.DajWierszeDoRozliczenia(ds).Any())
            {
                OknaDialogowe.AsteriskSzablon("Brak par do rozliczenia");
                return;
            }
            try
            {
                // Save errors are shown and swallowed. The prepared pairs are cleared and the
                // lists reloaded either way.
                cntrl.ZapiszUzgadnianieRozrachunkow(ds, DowodEdytowanyOkresO, DowodEdytowanyRok, DowodEdytowanyMies, DowodEdytowanyNr, DaneWprowadzoneDSObslugaDowodu, null);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy zapisie rozliczeń", "Błąd", this, ex);
            }
            ds.Rozliczenia.Clear();
            PokazDekretyWybranychKont();
        }

        /// <summary>Zapis kompensat: zaznaczone rozrachunki WN i MA rozliczają się parami w kolejności (w walutach)</summary>
        private void btnZapiszKompensaty_Click(object sender, EventArgs e)
        {
            if (!cntrl.DajWierszeDoKompensowania(dsKompensaty).Any())
            {
                OknaDialogowe.AsteriskSzablon("Brak par do kompensaty");
                return;
            }
            try
            {
                // The controller builds a settlement queue from the ticked compensation entries,
                // and that queue is saved through the same method as ordinary pairs.
                DSUzgadnianieRozrachunkow kolejka = cntrl.DajKolejkeRozliczenKompensat(dsKompensaty);
                cntrl.ZapiszUzgadnianieRozrachunkow(kolejka, DowodEdytowanyOkresO, DowodEdytowanyRok, DowodEdytowanyMies, DowodEdytowanyNr, DaneWprowadzoneDSObslugaDowodu, null);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy zapisie kompensat", "Błąd", this, ex);
            }
            dsKompensaty.Rozliczenia.Clear();
            PokazDekretyWybranychKont();
        }

        /// <summary>Automatyczne rozliczenie wybranych kont kontrahenta na dzień stanu (lub dziś)</summary>
        private void btnAutomatycznieRozlicz_Click(object sender, EventArgs e)
        {
            string[] konta = WybraneKonta();
            // Nothing happens when no account is ticked or the user keeps the prepared pairs.
            if (konta.Length == 0 || !SprawdzCzyZamknac())
                return;
            // Currencies are taken from the unsettled entries currently loaded in ds. If none are
            // loaded, an empty array is passed.
            string[] waluty = ds.FKRdekrety.Select(r => r.SyWalRozl).Distinct().ToArray();
            // In current state there is no state date, so today is used as the upper date.
            DateTime dataDo = DataStanu ?? DateTime.Today;
            using (var raport = new RaportPostepuDialog())
            {
                raport.InformacjaFormat = "{0}";
                raport.Text = "Automatyczne rozliczanie";
                raport.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
                raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
                raport.MoznaAnulowac = true;
                // The settlement runs inside the progress dialog. An Abort result reports the
                // dialog's error. Any other result reads the created count from Wynik.
                raport.Logika = reporter => CntrlUzgadnianie.DajUchwyt(upr, okres).AutomatycznieRozlicz(konta, waluty, dataDo, reporter);
                raport.ShowDialog(this);
                if (raport.DialogResult == DialogResult.Abort)
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji.", raport.Blad);
                else
                    MessageBox.Show(String.Format("Automatyczne rozliczanie zakończone. Utworzono: {0} rozliczeń.", (int)raport.Wynik),
                        "Automatyczne rozliczanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Prepared pairs on both tabs are discarded, as confirmed above, and all lists are
            // reloaded.
            ds.Rozliczenia.Clear();
            dsKompensaty.Rozliczenia.Clear();
            PokazDekretyWybranychKont();
        }

        private void btnCofnijRozliczenie_Click(object sender, EventArgs e)
        {
            CofnijRozliczenie(dgtreeDekretyNierozrachowane);
        }

        private void btnCofnijRozliczenieZaklWszystkie_Click(object sender, EventArgs e)
        {
            CofnijRozliczenie(dgtreeDekretyWszystkie);
        }

        private void btnCofnijWieleRozliczen_Click(object sender, EventArgs e)
        {
            if (!SprawdzCzyZamknac())
                return;
            // The dialog is preset to the current contractor when one is chosen, and the lists are
            // reloaded after it closes, whatever happened there.
            using (FrmCofanieWieluRozliczen frm = new FrmCofanieWieluRozliczen(upr, cntrl, okres))
            {
                Kontrahent k = WybranaAnalityka;
                if (k != null)
                {
                    frm.DaneWprowadzoneSySlow = k.SySlow;
                    frm.DaneWprowadzoneKth = k.SyKth;
                }
                frm.ShowDialog(this);
            }
            PokazDekretyWybranychKont();
        }

        /// <summary>Wydruk rozrachunków kontrahenta (siatka bieżącej zakładki)</summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // The printed tree follows the current tab, and the title uses the analytic
            // description shown on the form.
            C1FlexDataTree tree = tabControl1.SelectedTab == tabWszystkie ? dgtreeDekretyWszystkie
                : tabControl1.SelectedTab == tabKompensaty ? dgtreeKompensaty : dgtreeDekretyNierozrachowane;
            tree.PrintGrid("Rozrachunki " + txtCmbAnalitykaOpis.Text, PrintGridFlags.ShowPreviewDialog | PrintGridFlags.FitToPageWidth);
        }

        private void btnPokazDowod_Click(object sender, EventArgs e)
        {
            PokazDowod(dgtreeDekretyNierozrachowane);
        }

        private void btnPokazDowodWszystkie_Click(object sender, EventArgs e)
        {
            PokazDowod(dgtreeDekretyWszystkie);
        }

        private void btnZaznaczOdznacz_Click(object sender, EventArgs e)
        {
            // If every entry is ticked, all are unticked; otherwise all are ticked. Rows already
            // in the target state are skipped, so only real changes go to the pairing grid. With
            // no rows, All is true and nothing changes.
            bool wybor = !ds.FKRdekrety.All(r => !r.IsCustWyborNull() && r.CustWybor);
            foreach (DSUzgadnianieRozrachunkow.FKRdekretyRow r in ds.FKRdekrety)
            {
                if ((!r.IsCustWyborNull() && r.CustWybor) == wybor) continue;
                r.CustWybor = wybor;
                PoEdycjiZaznaczeniaRDekretu(r);
            }
            // Sums are recalculated once after the loop rather than for each row.
            PrzeliczSumy();
        }

        /// <summary>Nowy numer pary dla zaznaczonych rozrachunków</summary>
        private void btnZmienNrPary_Click(object sender, EventArgs e)
        {
            // Only ticked rows of the unsettled dataset are renumbered. The dialog offers the
            // remembered pair number, and a null result means the dialog was cancelled.
            DSUzgadnianieRozrachunkow.FKRdekretyRow[] zaznaczone = ZaznaczoneRDekrety(dgtreeDekretyNierozrachowane);
            if (zaznaczone.Length == 0) return;
            using (FrmTextInputForm f = new FrmTextInputForm("Zmiana numeru pary", "Numer pary dla zaznaczonych rozrachunków:", false, pierwszyZaznaczonyNrPary))
            {
                string nrPary = f.ShowDialog(this);
                if (nrPary != null)
                {
                    // After renumbering, the reload resets the remembered pair number and disables
                    // the button.
                    cntrl.ZmienNrParyRDekretow(zaznaczone, nrPary, DaneWprowadzoneDekret);
                    PokazDekretyWybranychKont();
                }
            }
        }

        private void chkGrupuRodzajRozr_CheckedChanged(object sender, EventArgs e)
        {
            UstawKolejnoscDekretow();
        }

        private void dgSumyZbiorcze_AfterEdit(object sender, RowColEventArgs e)
        {
            PrzeliczSumy();
        }

        private void dgSumyZbiorczeKomp_AfterEdit(object sender, RowColEventArgs e)
        {
            PrzeliczSumy();
        }

        /// <summary>Wiersze sum w PLN pogrubione</summary>
        private void dgSumyZbiorcze_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            PogrubWierszPLN((InfraFlexGrid)sender, e);
        }

        private void dgSumyZbiorczeKomp_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            PogrubWierszPLN((InfraFlexGrid)sender, e);
        }

        private static void PogrubWierszPLN(InfraFlexGrid grid, OwnerDrawCellEventArgs e)
        {
            // Fixed rows and indexes outside the row range have no summary row, so they are left
            // unstyled.
            DataRowView wiersz = e.Row >= grid.Rows.Fixed && e.Row < grid.Rows.Count ? grid.Rows[e.Row].DataSource as DataRowView : null;
            DSUzgadnianieRozrachunkow.PodsumowanieRow suma = wiersz != null ? wiersz.Row as DSUzgadnianieRozrachunkow.PodsumowanieRow : null;
            // Only rows flagged as PLN summaries get the SumaPLN style, added from the cell's
            // current style.
            if (suma != null && suma.CustWierszPLN == 1 && e.Style != null)
                e.Style = grid.Styles.Add("SumaPLN", e.Style);
        }

        private void dgtreeDekretyNierozrachowaneIWszystkie_SetupColumns(object sender, EventArgs e)
        {
            UstawKolumnySiatki((C1FlexDataTree)sender);
        }

        private void dgtreeDekretyNierozrachowaneIWszystkie_BeforeSort(object sender, SortColEventArgs e)
        {
            // Kolejność rozliczania ustala się przyciskiem grupowania i algorytmem rozrachunków, nie sortowaniem kolumn.
            e.Cancel = true;
        }

        /// <summary>Przed rozwinięciem rozrachunku – jego rozliczenia (pobierane raz)</summary>
        private void dgtreeDekretyNierozrachowaneIWszystkie_BeforeExpandRow(object sender, RowColEventArgs e)
        {
            // Settlements of an entry are fetched only when it has none loaded yet. Since every
            // reload clears them, they are fetched again after a refresh. The flag passed is true
            // for the unsettled and compensation trees.
            C1FlexDataTree tree = (C1FlexDataTree)sender;
            DataRowView wiersz = tree.Rows[e.Row].DataSource as DataRowView;
            DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret = wiersz != null ? wiersz.Row as DSUzgadnianieRozrachunkow.FKRdekretyRow : null;
            if (rDekret != null && rDekret.GetFKRDekretyRozliczeniaRows().Length == 0)
                cntrl.DajRozliczeniaDlaRDekretu(rDekret, WybranyStan, DataStanu, tree == dgtreeDekretyNierozrachowane || tree == dgtreeKompensaty);
        }

        private void dgtreeDekretyNierozrachowaneIWszystkie_RowColChange(object sender, EventArgs e)
        {
            // Both undo buttons are updated on any tree change, since the handler is shared. Each
            // is enabled only while a settlement row is selected in its own tree.
            btnCofnijRozliczenie.Enabled = WybraneRozliczenie(dgtreeDekretyNierozrachowane) != null;
            btnCofnijRozliczenieZaklWszystkie.Enabled = WybraneRozliczenie(dgtreeDekretyWszystkie) != null;
        }

        private void dgtreeDekretyNierozrachowane_AfterEdit(object sender, RowColEventArgs e)
        {
            C1FlexDataTree tree = (C1FlexDataTree)sender;
            DataRowView wiersz = tree.Rows[e.Row].DataSource as DataRowView;
            DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret = wiersz != null ? wiersz.Row as DSUzgadnianieRozrachunkow.FKRdekretyRow : null;
            // Only edits of the tick column update the pairing grid and the sums; other columns
            // are ignored here.
            if (rDekret != null && tree.Cols[e.Col].Name == ds.FKRdekrety.CustWyborColumn.ColumnName)
            {
                PoEdycjiZaznaczeniaRDekretu(rDekret);
                PrzeliczSumy();
            }
        }

        private void dgtreeKompensaty_AfterEdit(object sender, RowColEventArgs e)
        {
            C1FlexDataTree tree = (C1FlexDataTree)sender;
            DataRowView wiersz = tree.Rows[e.Row].DataSource as DataRowView;
            DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret = wiersz != null ? wiersz.Row as DSUzgadnianieRozrachunkow.FKRdekretyRow : null;
            // Same as the unsettled tree, but the column is checked against dsKompensaty and the
            // compensation pairing grid is updated.
            if (rDekret != null && tree.Cols[e.Col].Name == dsKompensaty.FKRdekrety.CustWyborColumn.ColumnName)
            {
                PoEdycjiZaznaczeniaRDekretuKompensaty(rDekret);
                PrzeliczSumy();
            }
        }

        private void lnkRozliczenieSzczegoly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggling the panel raises its change event, and that event updates the link text.
            pnlRozliczenie.Rozwiniety = !pnlRozliczenie.Rozwiniety;
        }

        private void lnkKompensatySzczegoly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnlRozlicznieKompensaty.Rozwiniety = !pnlRozlicznieKompensaty.Rozwiniety;
        }

        private void pnlRozliczenie_RozwinietyChaged(object sender, EventArgs e)
        {
            UstawOpisLnkSzczegolyRozliczeniaPar();
        }

        private void pnlRozlicznieKompensaty_RozwinietyChaged(object sender, EventArgs e)
        {
            UstawOpisLnkSzczegolyRozliczeniaPar();
        }

        private void rbSumaRodzaj_CheckedChanged(object sender, EventArgs e)
        {
            // Both the unchecked and the checked radio fire this event; only the checked one
            // recalculates.
            if (((RadioButton)sender).Checked) PrzeliczSumy();
        }

        private void rbSumaKompensatRodzaj_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked) PrzeliczSumy();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab switch swaps the bottom panel, save button and sums panel.
            UstawTrybOkna();
        }

        private void ucGridUzgadnianieRozrachunkow1_ZmianaRozliczenia(object sender, RozliczeniaRowEventArgs e)
        {
            // The pairing grid raises this when a pair changes, so the pair counters stay current.
            PokazInformacjeOParachRozliczanych();
        }

        private void ucGridUzgadnianieKompensat_ZmianaRozliczenia(object sender, RozliczeniaRowEventArgs e)
        {
            PokazInformacjeOParachRozliczanych();
        }

        /// <summary>Pary z zaznaczonym rozliczeniem muszą mieć kwotę</summary>
        private void walRozliczenia__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // The check covers only the settlement pairs in ds. A pair marked for settlement whose
            // amount is null or zero raises a critical error.
            if (ds.Rozliczenia.Any(r => !r.IsRozliczFunNull() && r.RozliczFun && (r.IsKwotaFunNull() || r.KwotaFun == 0m)))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Para zaznaczona do rozliczenia nie ma kwoty rozliczenia";
            }
        }

        #endregion
    }
}
