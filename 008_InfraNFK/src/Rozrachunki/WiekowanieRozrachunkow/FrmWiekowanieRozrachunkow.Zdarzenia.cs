/*
 * Event handlers for the ageing form. Filter choices (date range, period range, kind of dates,
 * ordering) are saved as default-parameter records: each handler takes a template from
 * cZarzadzanie, sets wDomWartPar and passes it to UstawParametr. Document and register-object
 * selections are edited through modal dialogs or popups, written into the dsWybDok and dsWybObEw
 * datasets, and then shown by calling OdswiezGrid(false). Refresh, Excel export and printing each
 * run only after WalidacjaDanych succeeds. The flags blokadaZdarzeniaTrvRodzajRozrach,
 * blokadaZmianyWzorzecDziennikaCmb and blokadaZmianyParametrow are shared state that hold back
 * event handling while the code is changing controls itself.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Management.Instrumentation;
using System.Globalization;

using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    using WiekowanieRozrachunkow = Infra.NFK.Rozrachunki.WiekowanieRozrachunkow;
    using WartosciDomyslne = Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
    using PopupEventArgs = Infra.NFK.PopupEventArgs;
    using DS = Infra.NFK.ZarzadzanieRaportami.DSWartosciDomyslneRozr;
    using DSWyborObEw = Infra.NFK.ZarzadzanieRaportami.DSWyborObEw;
    /// <summary>
    /// Klasa odpowiada za operowanie na formatce wiekowania
    /// </summary>
    public partial class FrmWiekowanieRozrachunkow : Form
    {
        /// <summary>
        /// Zmiana parametrów zakresu na wykazie wyborów 
        /// </summary>
        private void ideZakresOdDo_ValueChanged(object sender, EventArgs e)
        {
            #region zakres dat
            // The symbol "230Rozr01" is also written by cmbOkresOdDo_TextChanged, so the
            // date-range and period-range handlers store into the same parameter and the handler
            // that runs last sets its value.
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("230Rozr01", funkcjaKartotekiRozr, true, parametryTab);
            string dataOd = "";
            string dataDo = "";
            // An empty date editor leaves its side as an empty string. For example, with only the
            // To date set, the stored value is "|" followed by that date.
            if (!ideZakresOd.ValueIsDbNull)
            {
                // The time part is dropped and the invariant culture is used, so the stored text
                // does not depend on the user's regional settings.
                dataOd = ideZakresOd.Value.Date.ToString(CultureInfo.InvariantCulture);
            }
            if (!ideZakresDo.ValueIsDbNull)
            {
                dataDo = ideZakresDo.Value.Date.ToString(CultureInfo.InvariantCulture);
            }
            // The stored value always has exactly one separator between the From and To parts,
            // even when both are empty.
            par.wDomWartPar = dataOd + "|" + dataDo;
            UstawParametr(par, false, false);
            #endregion
        }

        private void cmbOkresOdDo_TextChanged(object sender, EventArgs e)
        {
            #region Okres od,do
            // Same parameter symbol as the date-range handler. Here the value has four
            // pipe-separated fields: Mies|Rok for From, then Mies|Rok for To.
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("230Rozr01", funkcjaKartotekiRozr, true, parametryTab);

            string okresOd = "";
            string okresDo = "";
            // A SelectedIndex of -1 means nothing is chosen. Month and year are then read from the
            // binding source's current row, which this code expects to match the combo's
            // selection.
            if (cmbOkresOd.SelectedIndex >= 0)
            {
                DS.FKOkresySprawozdawczeRow dataRow = (DS.FKOkresySprawozdawczeRow)((System.Data.DataRowView)bdsOkresyMcOd.Current).Row;
                okresOd = string.Format("{0}|{1}", dataRow.Mies, dataRow.Rok);
            }
            else
            {
                // A lone "|" keeps the field count at two for an unselected side. For example,
                // with no To period the value is "Mies|Rok||", so readers can split it by
                // position.
                okresOd = "|";
            }

            if (cmbOkresDo.SelectedIndex >= 0)
            {
                DS.FKOkresySprawozdawczeRow dataRow = (DS.FKOkresySprawozdawczeRow)((System.Data.DataRowView)bdsOkresyMcDo.Current).Row;
                okresDo = string.Format("{0}|{1}", dataRow.Mies, dataRow.Rok);
            }
            else
            {
                okresDo = "|";
            }
            par.wDomWartPar = okresOd + "|" + okresDo;
            UstawParametr(par, false, false);
            #endregion            
        }

        /// <summary>
        /// Obsługa zdarzenia wyboru dokumentów do selekcji danych
        /// </summary>
        private void btnWybDokDopisz_Click(object sender, EventArgs e)
        {
            // The dialog works as an ad-hoc definition editor and is given dsWybDok as its data.
            // On OK, its result is copied back into dsWybDok.
            using (Infra.NFK.ZarzadzanieRaportami.FrmWybDokDM frm = new Infra.NFK.ZarzadzanieRaportami.FrmWybDokDM(upr, cZarzadzanie, true, okres))
            {
                frm.DefinicjaAdHoc = true;
                frm.Dane = dsWybDok;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // Both tables are cleared first, so the dialog's result replaces the
                        // previous document selection instead of adding to it.
                        dsWybDok.FKWyborDokDef.Clear();
                        dsWybDok.FKWyborDokWyk.Clear();
                        // Only the first FKWyborDokWyk row is taken. If the dialog returns none,
                        // the indexer throws and the catch below shows the add-failed message.
                        dsWybDok.FKWyborDokWyk.ImportRow(frm.Dane.FKWyborDokWyk[0]);
                        foreach (var wyborDokDefRow in frm.Dane.FKWyborDokDef)
                        {
                            // Descriptive columns are filled in before each row is imported, so
                            // the grid can display them.
                            cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(wyborDokDefRow);
                            dsWybDok.FKWyborDokDef.ImportRow(wyborDokDefRow);
                        }
                        OdswiezGrid(false);
                    }
                    catch (Exception ex)
                    {
                        Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e)
        {
            // ListChanged is raised for every add, remove or edit in the bound list, so the status
            // text stays current after any change.
            PokazStatusWyborDokumentow();
        }

        private void btnWybObEwDopiszGrupe_Click(object sender, EventArgs e)
        {
            int lp;
            // The new group number is one more than the highest existing one. For example, groups
            // 1 and 3 give 4. The count check is needed because Max throws on an empty sequence,
            // and an empty table starts at 1.
            if (dsWybObEw.FKWyborObEwDef.Count > 0)
            {
                lp = dsWybObEw.FKWyborObEwDef.Select(d => d.WyborObEwLpGrupy).Max() + 1;
            }
            else
            {
                lp = 1;
            }
            // The dialog receives the new group number lp. Each definition it returns becomes a
            // new row.
            using (Infra.NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM frm = new NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, lp, false, okres))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        foreach (var def in frm.DaneWprowadzone)
                        {
                            var dataRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
                            // PrzepiszFKWyborObEwDefDoDataRow copies the definition's fields into
                            // the typed row before it is added to the table.
                            PrzepiszFKWyborObEwDefDoDataRow(def, dataRow);
                            dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(dataRow);
                        }
                        OdswiezGrid(false);
                    }
                    catch (Exception ex)
                    {
                        Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        private void btnWybObEwDopiszDefinicje_Click(object sender, EventArgs e)
        {
            // Adding a definition needs a selected row, because the group number and the question
            // category are taken from it.
            if (bdsWybObEw.Current != null)
            {
                var row = (DSWyborObEw.FKWyborObEwDefRow)((System.Data.DataRowView)bdsWybObEw.Current).Row;
                var pytanie = row.FKWyborObEwPytaniaRow;
                using (Infra.NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM frm = new NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, row.WyborObEwLpGrupy, false, okres))
                {
                    // The category of the current row's question is passed in, so the dialog opens
                    // on the same category.
                    frm.DaneWprowadzoneKateria = pytanie.Grupa1Pytania;
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            foreach (var def in frm.DaneWprowadzone)
                            {                               
                                var dataRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
                                PrzepiszFKWyborObEwDefDoDataRow(def, dataRow);
                                // The definition number is the highest number in the new row's
                                // group plus one. It is computed after each add, so several
                                // definitions from one dialog get consecutive numbers: a group
                                // holding 1 and 2 receives 3, then 4. If no row in the table has
                                // that group, Max throws and the catch reports it.
                                int max = dsWybObEw.FKWyborObEwDef.Where(
                                    d => d.WyborObEwLpGrupy == dataRow.WyborObEwLpGrupy).Select(
                                    db => db.WyborObEwLpDef).Max() + 1;
                                // The cast to Int16 matches the short type of the WyborObEwLpDef
                                // column.
                                dataRow.WyborObEwLpDef = (Int16)max;
                                dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(dataRow);
                            }
                            OdswiezGrid(false);
                        }
                        catch (Exception ex)
                        {
                            Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Proszę wskazać lub dopisać grupę", "Dopisywanie definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnWybObEwZmien_Click(object sender, EventArgs e)
        {            
            if (bdsWybObEw.Current != null)
            {
                var row = (DSWyborObEw.FKWyborObEwDefRow)((System.Data.DataRowView)bdsWybObEw.Current).Row;
                // The current row is converted to a definition object so the dialog opens
                // prefilled with its values.
                var def = FKWyborObEwDef.DataRow2FKWyborObEwDef(row);
                using (Infra.NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM frm = new NFK.ZarzadzanieRaportami.FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, row.WyborObEwLpGrupy, false, okres))
                {
                    frm.DaneWprowadzone = new FKWyborObEwDef[] { def };
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            // The edited values are written back into the same row. Its position
                            // and numbering therefore stay the same, and only the first returned
                            // definition is used.
                            PrzepiszFKWyborObEwDefDoDataRow(frm.DaneWprowadzone[0], row);
                            OdswiezGrid(false);
                        }
                        catch (Exception ex)
                        {
                            Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Proszę wskazać definicję", "Zmiana definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }            
        }

        private void btnWybObEwUsun_CommandClick(object sender, DropDownClickEventArgs args)
        {            
            // The Usun action removes only the current definition. Any other drop-down action
            // clears every definition.
            if (args.Akcja == DropDownClickAkcja.Usun)
            {
                if (bdsWybObEw.Current != null)
                {
                    var row = (DSWyborObEw.FKWyborObEwDefRow)((System.Data.DataRowView)bdsWybObEw.Current).Row;
                    // The group number is taken while the row is still in the table.
                    var grupa = row.WyborObEwLpGrupy;
                    dsWybObEw.FKWyborObEwDef.RemoveFKWyborObEwDefRow(row);
                    // The remaining definitions of that group are renumbered 1..n in table order.
                    // For example, removing 2 from 1,2,3 leaves 1,2. Other groups and the group
                    // numbers themselves are not changed.
                    short ii = 1;
                    foreach (var w in dsWybObEw.FKWyborObEwDef)
                    {
                        if (w.WyborObEwLpGrupy == grupa)
                        {
                            w.WyborObEwLpDef = ii;
                            ii++;
                        }
                    }

                    OdswiezGrid(false);
                }
            }
            else
            {
                dsWybObEw.FKWyborObEwDef.Clear();
                OdswiezGrid(false);
            }
        }

        private void bdsWybObEw_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Keeps the register-object selection status in line with every change to the bound
            // list.
            PokazStatusWyborObEw();
        }

        private void cmbWzorzecKartoteki_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, the lookup below runs with a null symbol and czyOperat
                // set to false.
                string symbolWzorca = null;
                bool czyOperat = false;
                if (cmbWzorzecKartoteki.SelectedValue != null)
                {
                    // SelectedValue has the form prefix|symbol, the same format built further
                    // down. The prefix "P" sets czyOperat.
                    var s = cmbWzorzecKartoteki.SelectedValue.ToString().Split('|');
                    czyOperat = s[0] == "P";
                    symbolWzorca = s[1];
                }
                // The currently chosen template is looked up and passed to a search dialog that is
                // limited to "WIEKOWANIE" templates.
                FKRozrachunkiWzorce szukanyWzorzec = cZarzadzanie.DajWzorzecWydrukowRozr(symbolWzorca, "WIEKOWANIE", czyOperat);
                FKRozrachunkiWzorce wybranyWzorzec = cZarzadzanie.WyszukajWzorzecWydrukowRozr(szukanyWzorzec, true, new string[] { "WIEKOWANIE" }, this);

                // The flag stays raised only while OdswiezWzorceWydrukow rebuilds the template
                // list. The catch also clears it, so an exception during the reload does not leave
                // it set.
                blokadaZmianyWzorzecDziennikaCmb = true;
                OdswiezWzorceWydrukow();
                blokadaZmianyWzorzecDziennikaCmb = false;

                // When the search returns null, the template that was selected before is selected
                // again.
                wybranyWzorzec = wybranyWzorzec ?? szukanyWzorzec;
                if (wybranyWzorzec != null)
                {
                    // An empty operat gives prefix "G" and any other value gives "P". This mirrors
                    // the parsing above, so the value matches an item in the rebuilt list.
                    var prefiks = string.IsNullOrEmpty(wybranyWzorzec.operat) ? "G" : "P";
                    cmbWzorzecKartoteki.SelectedValue = prefiks + "|" + wybranyWzorzec.wzrRozrSymb;
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca", "Wybór wzorca", ex);
                blokadaZmianyWzorzecDziennikaCmb = false;
            }
        }

        private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e)
        {
            // Changes to the account selection refresh the grid only while blokadaZmianyParametrow
            // is not set.
            if (!blokadaZmianyParametrow)
            {
                OdswiezGrid(false);
            }
        }

        private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The popup starts from the document selection currently applied. Its callback applies
            // the new selection and refreshes only when the popup was neither cancelled nor
            // failed.
            WartosciDomyslne.PopWyborDok popWyborDok = new WartosciDomyslne.PopWyborDok(okres);
            popWyborDok.WyborDok = zastosowanyWyborDok;
            popWyborDok.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    ZastosujWyborDok(popWyborDok.WyborDok);
                    OdswiezGrid(false);
                }
            });
        }

        private void lnkWyborObEw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same pattern as the document-selection popup, but for the register-object selection.
            WartosciDomyslne.PopWyborObEw popWyborObEw = new WartosciDomyslne.PopWyborObEw(okres);
            popWyborObEw.WyborObEw = zastosowanyWyborObEw;
            popWyborObEw.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    ZastosujWyborObEw(popWyborObEw.WyborObEw);
                    OdswiezGrid(false);
                }
            });
        }

        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            if (WalidacjaDanych())
            {
                // gridPokazany is set before OdswiezGrid(true) is called with true, unlike the
                // false used after selection edits elsewhere in this file.
                gridPokazany = true;
                OdswiezGrid(true);
            }
        }

        private void infraWordExcelToolStrip1_ExcelClick(EventArgs args, object sender)
        {
            // The toolbar Excel button and btnExcel_Click below lead to the same validated export.
            if (WalidacjaDanych())
            {
                EksportujDoExcela();
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (WalidacjaDanych())
            {
                EksportujDoExcela();
            }
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            #region Drukowanie wydruku
            // Printing goes through these steps in order: validate, let the user choose report
            // parameters, refresh the grid with true, and only then build the report. If the
            // refresh returns false, a warning is shown and no report is produced.
            if (WalidacjaDanych())
            {
                try
                {
                    using (Wydruk.RptWiekowanieRozrachunkow raport = new Wydruk.RptWiekowanieRozrachunkow(upr, cntrl, okres))
                    {
                        if (raport.PokazWyborParametrow(this))
                        {
                            gridPokazany = true;
                            if (!OdswiezGrid(true))
                            {
                                MessageBox.Show("Wydruk przerwany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                DateTime wiekowanieNaDzien = ideWiekowanieNaDzien.Value;
                                // A null currency code in the current KodOpis item means all
                                // currencies, which wszystkieWaluty passes to the report.
                                string walutaRozr = ((KodOpis)bdsWaluta.Current).Kod;
                                bool wszystkieWaluty = walutaRozr == null;
                                string[] wybraneRodzajeRozrach = WybraneRodzajeRozrach;
                                // The overdue and not-yet-due period splits are read from their
                                // two editor controls exactly as entered.
                                WiekowanieOdDo[] przeterminowane = ucPodzialNaOkresyPrzeterminowane.DaneWprowadzone;
                                WiekowanieOdDo[] wTerminie = ucPodzialNaOkresyWTerminie.DaneWprowadzone;

                                string symbolWzorca;
                                bool czyOperat;
                                // The selected presentation template is read as a symbol and a
                                // czyOperat flag. The template record is then fetched through a
                                // controller created here for this lookup.
                                DajWybranyWzorzecPrezentacji(out symbolWzorca, out czyOperat);
                                var cz = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
                                FKRozrachunkiWzorce wzorzec = cz.DajWzorzecWydrukowRozr(symbolWzorca, "WIEKOWANIE", czyOperat);                                
                                // The report receives the form's parameters and dataset ds
                                // together with the values gathered above, and is shown with this
                                // form as owner.
                                raport.PokazWydruk(parametry, walutaRozr, wszystkieWaluty, wiekowanieNaDzien,
                                    wybraneRodzajeRozrach, przeterminowane, wTerminie, ds, wzorzec,
                                    this);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wydruku wiekowania rozrachunków", "Błąd", this, ex);
                }
            }
            #endregion
        }        

        private void btnWyborOpcji_Click(object sender, EventArgs e)
        {
            
        }

        private void cmbRodzajDat_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region zmiana wyboru rodzaju dat

            // The combo items are enum values, so SelectedItem is cast directly. The code returned
            // by DajKod is stored under the parameter symbol "200Rozr01".
            var enumRodzDat = (Infra.NFK.ZarzadzanieRaportami.RodzajDatRozrEnum)cmbRodzajDat.SelectedItem;

            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("200Rozr01", funkcjaKartotekiRozr, true, parametryTab);
            par.wDomWartPar = Infra.NFK.ZarzadzanieRaportami.RodzajDatRozrEnumRozszerzenia.DajKod(enumRodzDat);
            UstawParametr(par, false, false);
            #endregion                   
        }

        private void cmbRodzajDat_Format(object sender, ListControlConvertEventArgs e)
        {
            var enumRodzDat = (Infra.NFK.ZarzadzanieRaportami.RodzajDatRozrEnum)e.ListItem;
            // Supplies the display text for each enum item while the combo's own items stay as
            // enum values.
            e.Value = Infra.NFK.ZarzadzanieRaportami.RodzajDatRozrEnumRozszerzenia.DajOpis(enumRodzDat);
        }

        private void chkcmbStatusRozliczenia__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            var enumStRozl = (Infra.NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum)e.ListItem;
            e.Value = Infra.NFK.ZarzadzanieRaportami.StatusRozliczeniaEnumRozszerzenia.DajOpis(enumStRozl);
        }

        private void chkcmbStatusRozliczenia__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // The selection text is built from an array of the chosen enum values, for example two
            // statuses shown as "A, B". A null or empty array shows an empty string.
            var enumStRozlTab = (Object[])e.ListItem;
            if (enumStRozlTab != null && enumStRozlTab.Length > 0)
            {
                var opisy = enumStRozlTab.Cast<Infra.NFK.ZarzadzanieRaportami.StatusRozliczeniaEnum>()
                                         .Select(w => Infra.NFK.ZarzadzanieRaportami.StatusRozliczeniaEnumRozszerzenia.DajOpis(w));
                e.Value = String.Join(", ", opisy);
            }
            else
            {
                e.Value = String.Empty;
            }
        }

        private void cmbSelekcjaDanych_Format(object sender, ListControlConvertEventArgs e)
        {
            var enumSelekcjaDanych = (Infra.NFK.ZarzadzanieRaportami.WzorzecSelekcjiRozrEnum)e.ListItem;
            // Display text for the data-selection enum items, built the same way as for the kind
            // of dates.
            e.Value = Infra.NFK.ZarzadzanieRaportami.WzorzecSelekcjiRozrEnumRozszerzenia.DajOpis(enumSelekcjaDanych);
        }

        #region obsługa trvRodzRozr
        /// <summary>
        /// Obsługa zdarzenia klikania na checkboxa w trvRodzRozr
        /// </summary>
        private void trvRodzRozr_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code raises AfterCheck again. The flag makes those nested calls
            // return at once, so only the user's click is handled.
            if (blokadaZdarzeniaTrvRodzajRozrach) return;

            blokadaZdarzeniaTrvRodzajRozrach = true;

            // Checking or unchecking a top-level node sets all of its children to the same state.
            if (e.Node.Level == 0)
            {                
                foreach (var child in e.Node.Nodes)
                {
                    ((TreeNode)child).Checked = e.Node.Checked;
                }
            }
            else
            {
                // When a child node changes, every top-level node is recomputed, not only the
                // parent of the changed node. A parent is checked only when all of its children
                // are checked. For example, 2 of 3 checked leaves it unchecked, and a parent with
                // no children ends up unchecked.
                foreach (TreeNode parent in trvRodzRozr.Nodes)
                {
                    bool allSubNodesChecked = true;
                    bool anyChecked = false;
                    foreach (var child in parent.Nodes)
                    {
                        if (((TreeNode)child).Checked)
                        {
                            anyChecked = true;
                        }
                        else
                        {
                            allSubNodesChecked = false;
                        }
                    }

                    if (anyChecked)
                    {
                        if (allSubNodesChecked)
                            parent.Checked = true;
                        else
                            parent.Checked = false;
                    }
                    else
                    {
                        parent.Checked = false;
                    }
                }
            }
            // The flag is cleared before the description refresh, so later user clicks are handled
            // again.
            blokadaZdarzeniaTrvRodzajRozrach = false;
            OdswiezOpisRodzajRozrach();
        }
        #endregion

        private void cmbPodzialNaOkresy_Format(object sender, ListControlConvertEventArgs e)
        {
            // The two known split units get Polish labels. Any other value shows its enum name.
            var podzial = (PodzialNaOkresyWiekowaniaEnum)e.ListItem;
            switch (podzial)
            {
                case PodzialNaOkresyWiekowaniaEnum.Dni:
                    e.Value = "w dniach";
                    break;
                case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                    e.Value = "w miesiącach";
                    break;
                default:
                    e.Value = podzial.ToString();
                    break;
            }
        }

        private void cmbPodzialNaOkresy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One choice sets the split unit for both the overdue and the not-yet-due period
            // editors.
            PodzialNaOkresyWiekowaniaEnum podzial = (PodzialNaOkresyWiekowaniaEnum)cmbPodzialNaOkresy.SelectedItem;
            ucPodzialNaOkresyPrzeterminowane.PodzialNaOkresy = podzial;
            ucPodzialNaOkresyWTerminie.PodzialNaOkresy = podzial;
        }

        private void ideWiekowanieNaDzien_ValueChanged(object sender, EventArgs e)
        {
            // When the date is cleared, the field is set back to today. In this call the two
            // period editors are updated only in the else branch.
            if (ideWiekowanieNaDzien.ValueIsDbNull)
            {
                ideWiekowanieNaDzien.Value = DateTime.Today;
            }
            else
            {
                // Only the date part is passed on, so both period editors measure from midnight of
                // the ageing date.
                ucPodzialNaOkresyPrzeterminowane.WiekowanieNaDzien = ideWiekowanieNaDzien.Value.Date;
                ucPodzialNaOkresyWTerminie.WiekowanieNaDzien = ideWiekowanieNaDzien.Value.Date;
            }
        }

        private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The parameter symbol depends on RodzajRozrUporzadkowanieParametry. The par found
            // here is dereferenced below, so a parameter with that symbol must already exist in
            // parametryTab.
            string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieRozr(RodzajRozrUporzadkowanieParametry);
            FKWartDomyslnePar par = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);            

            Infra.NFK.ZarzadzanieRaportami.PopUporzadkowanie popUporzadkowanie = new Infra.NFK.ZarzadzanieRaportami.PopUporzadkowanie(okres);
            // Ordering definitions are saved and read under the function code followed by
            // "/WIEKOWANIE" for the period's okresO.
            popUporzadkowanie.UstawDaneZapisOdczyt(funkcja.Kod + "/WIEKOWANIE", okres.okresO, upr);
            popUporzadkowanie._Kolumny = DajKolumnyDoSortowania();
            popUporzadkowanie._WybranaDefinicja = zastosowanaDefinicjaUporzadkownia;
            popUporzadkowanie.WartoscParametru = par.wDomWartPar;
            popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja = zastosowaneUporzadkowanieDefinicja;
            popUporzadkowanie.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    // The captured par is replaced by a fresh save template under the function
                    // code funkcja.Kod, and it takes the popup's new value.
                    par = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
                    par.wDomWartPar = popUporzadkowanie.WartoscParametru;
                    // When no saved definition was picked, the ad-hoc ordering is applied directly
                    // before the parameter is stored.
                    if (popUporzadkowanie._WybranaDefinicja == null)
                    {
                        ZastosujUporzadkowanie(popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja);
                    }
                    UstawParametr(par, true, false);
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only on explicit disposal, then lets the
            // base form release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
