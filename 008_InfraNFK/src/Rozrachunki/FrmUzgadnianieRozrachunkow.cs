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
                ucGridUzgadnianieRozrachunkow1.DodajRDekret(daneRow);
            }
            else
            {
                ucGridUzgadnianieRozrachunkow1.UsunRDekret(daneRow);
            }

            //Sprawdza, czy jest co najmniej jeden zaznaczony wiersz
            DSUzgadnianieRozrachunkow.FKRdekretyRow[] rdekVysz = ZaznaczoneRDekrety(dgtreeDekretyNierozrachowane);
            bool coNajmniejJedenZaznaczony = rdekVysz.Length > 0;
            if (coNajmniejJedenZaznaczony)
            {
                //Zaznacza pierwszy wybrany numer, aby umożliwić dokonanie zmian numerów par
                if (!(pierwszyZaznaczonyNrPary != null && rdekVysz.Any(r => r.NrPary == pierwszyZaznaczonyNrPary)))
                {
                    pierwszyZaznaczonyNrPary = rdekVysz.First().NrPary;
                }
            }
            else
            {
                // With nothing ticked there is no reference pair number, so the pair-number change
                // button is disabled below.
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
            // Drawing is suspended for the panel swap to avoid flicker; ResumeDrawing sits in
            // finally so the layout is never left frozen if the swap throws.
            RedrawManager redraw = new RedrawManager();
            redraw.SuspendDrawing(pnlGlownyLayout);
            try
            {
                int wiersz;
                // Whichever of the three bottom panels currently sits in the layout is removed
                // first and its row remembered, so the replacement panel lands in the same row and
                // only one bottom panel is ever in the layout.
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

                // Any tab other than compensations shows the settlement panel, its save button and
                // its sums; the compensation tab shows the compensation counterparts.
                if (tabControl1.SelectedTab != tabKompensaty)
                {
                    pnlRozliczenie.Visible = true;
                    pnlRozlicznieKompensaty.Visible = false;
                    btnZapisz.Visible = true;
                    btnZapiszKompensaty.Visible = false;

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
            // The child grids are brought to the horizontal offset of the grid that raised the
            // event, read before switching to the parent so the parent is aligned too.
            int kolumnaPion = tree.ScrollPosition.X;
            tree = tree.ParentGrid;
            tree.ScrollPosition = new Point(kolumnaPion, tree.ScrollPosition.Y);
            for (int i = tree.Rows.Fixed; i < tree.Rows.Count; i++)
            {
                C1FlexDataTree tr1 = tree.ChildGrid(i);
                if (tr1 != null)
                {
                    // A child grid may not yet accept a scroll position or may lack the column;
                    // such failures are swallowed so the remaining children are still aligned.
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
            int szerokoscKolumny = tree.Cols[indexKolumny].Width;
            int indeksPoprzedniej = -2;
            // Child grids carry two fewer leading columns than the parent, so the parent index is
            // shifted by -2; for example parent column 7 maps to child column 5.
            indexKolumny = indexKolumny + indeksPoprzedniej;
            for (int i = tree.Rows.Fixed; i < tree.Rows.Count; i++)
            {
                C1FlexDataTree tr = tree.ChildGrid(i);
                if (tr != null)
                {
                    try
                    {
                        Column kolumna = tr.Cols[indexKolumny];

                        if (kolumna.Name == ds.FKRDekretyRozliczenia.CustRodzajRozrachColumn.ColumnName)
                        {
                            // The settlement-kind column in child rows spans from the right edge
                            // of the parent's first column to the right edge of OstatnieKonto, so
                            // it lines up under that block of parent columns.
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
            UstawTrybOkna();
            PokazInformacjeOParachRozliczanych();
            UstawOpisLnkSzczegolyRozliczeniaPar();
            // The tab is switched after the layout is first arranged.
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
            // Events stay blocked while lists, dates and entries are loaded, so the change
            // handlers do not reload entries repeatedly; the flag is cleared in finally.
            blokadaZdarzen = true;

            //Sprawdza, czy podano parametry wejściowe do uzgadniania rozrachunków
            if (DaneWprowadzoneDSObslugaDowodu != null && DaneWprowadzoneDekret != null && DaneWprowadzoneKonto != null)
            {
                //Jeżeli podano parametry wejściowe, to ustawia słownik i analitykę z podanego konta
                XTPKOpis xtake = XTPKOpis.DajObiekt(okres.okresO, DaneWprowadzoneKonto);
                // When opened for a given document's posting, the dictionary and analytic are
                // taken from that account and both combos are locked so the user cannot switch
                // away.
                DaneWprowadzoneSySlow = xtake.sySlow;
                DaneWprowadzoneKth = xtake.syAnal;

                cmbLista.ReadOnly = true;
                cmbLista.TabStop = false;
                cmbAnalityka.ReadOnly = true;
                cmbAnalityka.TabStop = false;
            }

            try
            {
                OdswiezListeSySlow(DaneWprowadzoneSySlow);
                if (DaneWprowadzoneSySlow == null)
                {
                    // With no preset dictionary, a single available dictionary is chosen outright;
                    // otherwise the operator's saved counterparty group is preselected when
                    // settings exist.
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
                PokazKontaWybranejAnalityki(false);

                czyIstniejeWarstwaRoz = FKOkresyWarstwyRoz.CzyIstniejePozniejszaInnaWarstwaRow(okres.okresO);

                // Without a later settlement layer the state is shown as of now; otherwise the
                // date is set to the end of the last layer's period and the booking-date mode is
                // used.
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

            // Selecting the preset entry happens after the block is lifted and entries are loaded,
            // because the rows exist only then.
            if (DaneWprowadzoneDSObslugaDowodu != null && DaneWprowadzoneDekret != null && DaneWprowadzoneKonto != null)
            {
                //Zaznacza odpowiedni dekret w gridzie dekretów

                Row rowToSelect = null;

                for (int i = dgtreeDekretyNierozrachowane.Rows.Fixed; i < dgtreeDekretyNierozrachowane.Rows.Count; i++)
                {
                    Row row = dgtreeDekretyNierozrachowane.Rows[i];
                    if (row.DataSource != null)
                    {
                        DSUzgadnianieRozrachunkow.FKRdekretyRow dekretRow = (DSUzgadnianieRozrachunkow.FKRdekretyRow)((DataRowView)row.DataSource).Row;
                        if (dekretRow.OkresO == DaneWprowadzoneDekret.OkresO && dekretRow.Rok == DaneWprowadzoneDekret.Rok && dekretRow.Mies == DaneWprowadzoneDekret.Mies
                            && dekretRow.DowodNr == DaneWprowadzoneDekret.DowodNr && dekretRow.NrPozycjiKs == DaneWprowadzoneDekret.NrPozycjiKs && dekretRow.NrDekretu == DaneWprowadzoneDekret.NrDekretu)
                        {
                            // Several grid rows can match the same posting key; all are ticked and
                            // added, but the cursor goes to the first.
                            if (rowToSelect == null)
                            {
                                rowToSelect = row;
                            }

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
            if (!blokadaZdarzen)
            {
                // Reloading the analytic list would otherwise fire cmbAnalityka_ValueChanged and
                // reload entries again; the flag suppresses that nested handling.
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
                CmbAnalitykaWybor();
            }
        }

        /// <summary>
        /// Wywołuje okno wyszukiwania analityki.
        /// </summary>
        private void cmbAnalityka_BtnSzukajClick(object sender, EventArgs e)
        {
            DSUzgadnianieRozrachunkow.XNagObEwRow qSySlow = WybranySySlow;
            if (qSySlow != null)
            {
                Kontrahent qKth = WybranaAnalityka;
                // The current counterparty key is kept so that cancelling the search still
                // refreshes the list to the same analytic.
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
                    // When SprawdzCzyZamknac refuses, the tick just toggled by the edit is flipped
                    // back so the account choice stays unchanged.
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
            // Row 0 is the header; its checkbox glyph reflects whether every account is ticked and
            // clicking it toggles all accounts.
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
            // Both radio buttons share this handler and each change fires it twice; only the
            // button becoming checked acts, so entries reload once.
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
            if (!blokadaZdarzen)
            {
                PokazDekretyWybranychKont();
            }
        }
        #endregion
    }
}
