/*
 * Event handlers for a VAT register form: they turn control changes, dialogs and popups into saved
 * default-parameter values and grid refreshes. Most option controls follow one pattern. They get a
 * parameter record from cZarzadzanie.DajSzablonParametruDoZapisu by symbol and function code,
 * store a string code in wDomWartPar, and pass it to UstawParametr; other handlers re-apply the
 * whole parametryTab through UstawParametry. Popup callbacks act only when the popup was not
 * cancelled and reported no error. Ordering state is kept in arrays indexed by the active tab
 * (ucEwidencjaVAT.AktywnaZakladkaIndex). The Show, print and export paths share gridPokazany and
 * WymaganeOdswiezenie to decide whether OdswiezGrid(true) must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK.ZarzadzanieRaportami;
using WartosciDomyslne = Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;

namespace Infra.NFK.EwidencjaVAT
{
    public partial class FrmEwidencjaVAT : Form
    {
        private void cmbStatusDokumentow_ValueChanged(object sender, EventArgs e)
        {
            // The status parameter is written only when the checked-list combo is not dropping
            // down.
            if (!cmbStatusDokumentow.DroppingDown)
            {
                FKWartDomyslnePar par;
                par = cZarzadzanie.DajSzablonParametruDoZapisu("300VAT01",
                    funkcja.Kod, true, parametryTab);
                IEnumerable<StatusDokumentowEnum> v = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>();
                List<StatusDokumentowEnum> ps = new List<StatusDokumentowEnum>();
                // Each checked status is saved as one or more codes: Zaksiegowany also adds
                // ZaksiegowanyMcZamkniety, ZbilansowanyNiezatwierdzony also adds
                // ZbilansowanyZatwierdzony, and Niezbilansowany adds only itself. For example,
                // checking Zaksiegowany and Niezbilansowany gives three codes.
                if (v.Contains(StatusDokumentowEnum.Zaksiegowany))
                {
                    ps.Add(StatusDokumentowEnum.Zaksiegowany);
                    ps.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
                }

                if (v.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
                {
                    ps.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
                    ps.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
                }

                if (v.Contains(StatusDokumentowEnum.Niezbilansowany))
                {
                    ps.Add(StatusDokumentowEnum.Niezbilansowany);
                }

                // The codes are joined with "|" in the order of the if blocks above, not the order
                // they were checked, and nothing checked gives an empty string.
                par.wDomWartPar = String.Join("|", ps.Select(status => status.DajKod()).ToArray());
                UstawParametr(par);
            }
        }

        private void cmbWzorzecKartoteki_SelectedValueChanged(object sender, EventArgs e)
        {
            // The flag is raised by cmbWzorzecKartoteki_BtnSzukajClick while it reloads the
            // template list, so value changes caused by the reload are not saved as the user's
            // choice.
            if (!blokadaZmianyWzorzecDziennikaCmb)
            {
                // The parameter symbol depends on RodzajEwVAT, so each register kind keeps its own
                // template parameter.
                string symbolParametru = cZarzadzanie.DajSymbolParametruWzorzecPrezentacjiEwVAT(RodzajEwVAT);
                FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru,
                        funkcja.Kod, true, parametryTab);
                // The saved value has the "G|symbol" or "P|symbol" form that the search handler
                // assigns; no selection is saved as an empty string.
                par.wDomWartPar = (cmbWzorzecKartoteki.SelectedValue != null) ? cmbWzorzecKartoteki.SelectedValue.ToString() : String.Empty;
                UstawParametr(par);
            }
        }

        private void btnWybDokDopisz_Click(object sender, EventArgs e)
        {
            // The dialog edits the form's dsWybDok. Only on OK are the local tables cleared and
            // refilled from the dialog's data.
            using (FrmWybDokDM okno = new FrmWybDokDM(upr, cZarzadzanie, true, okres))
            {
                okno.DefinicjaAdHoc = true;
                okno.Dane = this.dsWybDok;
                if (okno.ShowDialog(this) == DialogResult.OK)
                {
					try
					{
                        dsWybDok.FKWyborDokDef.Clear();
                        dsWybDok.FKWyborDokWyk.Clear();
						
						// Only the first FKWyborDokWyk row is copied. Any exception during the
						// clear-and-import sequence is shown through the add-failed dialog.
						dsWybDok.FKWyborDokWyk.ImportRow(okno.Dane.FKWyborDokWyk[0]);
						foreach(DSWybDok.FKWyborDokDefRow r in okno.Dane.FKWyborDokDef)
						{
							// Descriptive columns are filled on the dialog's row before ImportRow,
							// so the imported copy already carries them.
							cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(r);
							dsWybDok.FKWyborDokDef.ImportRow(r);
						}

                        // Unlike the Show and Refresh buttons, this refresh passes false and does
                        // not set gridPokazany.
                        this.OdswiezGrid(false);
					}
					catch(Exception ex)
					{
						OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
                }
            }
        }

        private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any change to the document-selection binding list updates the selection status
            // display.
            PokazStatusWyborDokumentow();
        }

        private void cmbWzorzecKartoteki_BtnSzukajClick(object sender, EventArgs e)
        {
           
            try
            {
                // With no selection, the template symbol stays null and the presentation flag
                // stays false when they are passed to DajWzorzecWydrukowEwVAT.
                String wzorzec = null;
                Boolean wzorPrezentacji = false;
                if(cmbWzorzecKartoteki.SelectedValue!=null)
                {
                    // The combo value has the form "P|symbol" or "G|symbol". Element 0 selects the
                    // presentation flag and element 1 is the template symbol, so a value without
                    // '|' would throw on czesciWzorca[1].
                    String[] czesciWzorca = cmbWzorzecKartoteki.SelectedValue.ToString().Split(new Char[]{'|'});
                    wzorPrezentacji = czesciWzorca[0] == "P";
                    wzorzec = czesciWzorca[1];
                }
                FKVATWzorce wzorzecD = cZarzadzanie.DajWzorzecWydrukowEwVAT(wzorzec,
                        RodzajEwVAT, wzorPrezentacji);

                FKVATWzorce wzorecWyb = cZarzadzanie.WyszukajWzorzecWydrukowEwVAT(wzorzecD, true, RodzajEwVAT, this);
                // The flag stays raised during OdswiezWzorceWydrukow so that
                // cmbWzorzecKartoteki_SelectedValueChanged does not save the values the list
                // passes through while it is rebuilt. The catch block also lowers it, so saving is
                // not left blocked after an error.
                blokadaZmianyWzorzecDziennikaCmb = true;

                this.OdswiezWzorceWydrukow();

                blokadaZmianyWzorzecDziennikaCmb = false;
                wzorecWyb = wzorecWyb ?? wzorzecD;
                if (wzorecWyb != null)
                {
                    // Templates with an empty operat are prefixed "G" and others "P". For example,
                    // symbol "A1" with operat set becomes "P|A1". The flag is already lowered, so
                    // this assignment can trigger the normal saving handler.
                    string pre = String.IsNullOrEmpty(wzorecWyb.operat) ? "G" : "P";
                        
                    cmbWzorzecKartoteki.SelectedValue = pre + "|" + wzorecWyb.wzrVatSymb;
                }
            }
            catch (Exception er)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca", "Wybór wzorca", er);
                blokadaZmianyWzorzecDziennikaCmb = false;
            }
        }

        private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The popup starts from the currently applied document selection. On confirmation, its
            // result is applied and the grid is refreshed.
            WartosciDomyslne.PopWyborDok popWyborDok = new WartosciDomyslne.PopWyborDok(okres);
            popWyborDok.WyborDok = zastosowanyWyborDok;
            popWyborDok.PokazPopup(upr, (Control)sender,
                delegate(Object s, PopupEventArgs args)
                {
                    if (!args.CzyAnulowano && args.Blad == null)
                    {
                        ZastosujWyborDok(popWyborDok.WyborDok);
                        this.OdswiezGrid(false);
                    }
                }
            );
        }

        /// <summary>
        /// Pokazuje okno z możliwościami uporządkowania sprawozdawczego lub porządkowania definicji niezależnym sortowaniem
        /// </summary>
        private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieEwVAT(this.RodzajEwVAT);
            FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);
            PopUporzadkowanieSprawozdawcze popUporzadkowanie = new PopUporzadkowanieSprawozdawcze(okres);
            // Saved orderings are stored under a key built from the function code and register
            // kind, separated by "/".
            popUporzadkowanie.UstawDaneZapisOdczyt(funkcja.Kod + "/" + this.RodzajEwVAT, this.okres.okresO, this.upr);
            popUporzadkowanie._Kolumny = DajKolumnyDoSortowania();
            // The saved definition, entered ordering and reporting-order flag are taken from the
            // per-tab arrays for the active tab.
            popUporzadkowanie._WybranaDefinicja = zastosowanaDefinicjaUporzadkownia[ucEwidencjaVAT.AktywnaZakladkaIndex];
            popUporzadkowanie.WartoscParametru = parametr.wDomWartPar;
            popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja = zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex];
            popUporzadkowanie.UporzadkowanieSprawozdawcze = uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex];

            // The reporting ordering string comes from the controller for the active tab's
            // register kind and the current print variant.
            String us =cntrl.DajUporzadkowanieSprawozdawcze(ucEwidencjaVAT.DajRodzajEwVATZakladki(ucEwidencjaVAT.AktywnaZakladkaIndex),
                parametry.WariantWydruku);
            popUporzadkowanie.UporzadkowanieSprawozdawczeDefinicja = us;

            popUporzadkowanie.PokazPopup(upr, (Control)sender,
                delegate(Object s, PopupEventArgs args)
                {
                    if (!args.CzyAnulowano && args.Blad == null)
                    {
                        // Changes are applied when the reporting-order flag changed, or whenever
                        // it is off. If reporting order was on and stays on, nothing is done.
                        if (uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] != popUporzadkowanie.UporzadkowanieSprawozdawcze || !popUporzadkowanie.UporzadkowanieSprawozdawcze)
                        {
                            uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] =
                                popUporzadkowanie.UporzadkowanieSprawozdawcze;
                            // With reporting order off, the popup's parameter value is stored. If
                            // no saved definition was chosen, the entered ordering is first
                            // applied directly for the current register kind.
                            if (!popUporzadkowanie.UporzadkowanieSprawozdawcze)
                            {
                                parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru,
                                    funkcja.Kod, true, parametryTab);
                                parametr.wDomWartPar = popUporzadkowanie.WartoscParametru;
                                if (popUporzadkowanie._WybranaDefinicja == null)
                                {
                                    ZastosujUporzadkowanie(popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja, this.RodzajEwVAT);
                                }
                                UstawParametr(parametr, true);
                            }
                            else
                            {
                                // When reporting order is switched on, the whole parameter set is
                                // re-applied with the second argument true.
                                UstawParametry(parametryTab, true);
                            }
                        }
                    }
                }
            );
        }

        private void lnkDodatkoweSumy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            KolumnaSortowania[] kolumny = this.DajKolumnyDoSortowania();
            // The active tab's current sort string is applied to the column descriptors, so each
            // column's KierunekSortowania reflects the applied ordering.
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(this.zastosowaneUporzadkowanieDefinicja[this.ucEwidencjaVAT.AktywnaZakladkaIndex], kolumny);

            // The exclusion list is empty, so no sorted column is filtered out by name.
            string[] kolumnyWykluczone = new string[0];

            PopDodatkoweSumy popSumy = new PopDodatkoweSumy(okres);
            // Only columns that currently have a sort direction are offered as break points for
            // extra sums, as code and display-name pairs.
            popSumy.KolumnySortowania = (from k in kolumny
                                         where k.KierunekSortowania != SortOrder.None && !kolumnyWykluczone.Contains(k.Nazwa)
                                         select new KodOpis(k.Nazwa, k.WyswietlanaNazwa)).ToArray();
            // The popup starts from the extra-sum column numbers saved in parametry for the
            // current register kind, and confirmed values go to ZastosujDodatkoweSumy.
            popSumy.DaneWprowadzone = this.parametry.DodatkoweSumyNrKolumn(RodzajEwVAT);
            popSumy.PokazPopup(upr, (Control)sender, delegate(Object s, PopupEventArgs args)
                {
                    if (!args.CzyAnulowano && args.Blad == null)
                    {
                        this.ZastosujDodatkoweSumy(popSumy.DaneWprowadzone);
                    }
                });
        }

        private void chkTylkoSumy_CheckedChanged(object sender, EventArgs e)
        {
            this.ZastosujTylkoSumy(chkTylkoSumy.Checked);
        }

        private void cmbRodzajRejestru_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected register kind is saved as its enum code under parameter "310VAT01".
            RejestrSZEnum rodRej = (RejestrSZEnum)cmbRodzajRejestru.SelectedItem;
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("310VAT01",
                    funkcja.Kod, true, parametryTab);
            par.wDomWartPar = RejestrSZEnumRozszerzenia.DajKod(rodRej);
            UstawParametr(par);
        }

        private void cmbRodzajRejestru_Format(object sender, ListControlConvertEventArgs e)
        {
            // Like the other Format handlers here, this shows each enum item by its DajOpis
            // description instead of its enum name.
            RejestrSZEnum rr = (RejestrSZEnum)e.ListItem;
            e.Value = rr.DajOpis();
        }

        private void cmbOkresRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All period controls, including the text-changed handlers of the from/to combos,
            // funnel into UstawParametrOkres with the sender, which tells which control changed.
            UstawParametrOkres(sender);
        }

        private void cmbOkresRodzaj_Format(object sender, ListControlConvertEventArgs e)
        {
            OkresVATRodzajEnum r = (OkresVATRodzajEnum)e.ListItem;
            e.Value = r.DajOpis();
        }

        private void cmbOkresOkres_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawParametrOkres(sender);
        }

        private void cmbOkresOkres_Format(object sender, ListControlConvertEventArgs e)
        {
            OkresVATOkresEnum r = (OkresVATOkresEnum)e.ListItem;
            e.Value = r.DajOpis();
        }

        /// <summary>
        /// These current-item handlers of the month binding sources do nothing.
        /// </summary>
        private void bdsOkresyMcOd_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void bdsOkresyMcDo_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void cmbOkresOd_TextChanged(object sender, EventArgs e)
        {
            UstawParametrOkres(sender);
        }

        private void cmbOkresDo_TextChanged(object sender, EventArgs e)
        {
            UstawParametrOkres(sender);
        }

        private void cmbWariantRaportu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen print variant is saved as its enum code under parameter "330VAT01".
            WariantWydrukuVATEnum wariant = (WariantWydrukuVATEnum)cmbWariantRaportu.SelectedItem;
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("330VAT01",
                    funkcja.Kod, true, parametryTab);
            par.wDomWartPar = WariantWydrukuVATEnumRozszerzenia.DajKod(wariant);
            UstawParametr(par);
        }

        private void cmbWariantRaportu_Format(object sender, ListControlConvertEventArgs e)
        {
            WariantWydrukuVATEnum ww = (WariantWydrukuVATEnum)e.ListItem;
            e.Value = ww.DajOpis();
        }

        private void cmbWyborStatusVAT_ValueChanged(object sender, EventArgs e)
        {
            StatusVATEnum[] nowyWybor = this.cmbWyborStatusVAT._CheckedItems.Cast<StatusVATEnum>().ToArray();
            // The parameter set is re-applied only when ArrayEquals reports that the checked VAT
            // statuses differ from the stored selection, so an unchanged selection causes no
            // refresh.
            if (!this.ArrayEquals(this.wybraneStatusyVAT, nowyWybor))
            {
                this.wybraneStatusyVAT = nowyWybor;
                this.UstawParametry(this.parametryTab);
            }
        }

        private void cmbWyborStatusVAT__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            StatusVATEnum sv = (StatusVATEnum)e.ListItem;
            e.Value = sv.DajOpis();
        }

        private void cmbWyborStatusVAT__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // The closed combo shows the checked statuses' descriptions joined by ", ", or "Bez
            // wyboru" when none are checked.
            if (cmbWyborStatusVAT._CheckedItems.Length != 0)
            {
                string[] wybory = cmbWyborStatusVAT._CheckedItems.Cast<StatusVATEnum>().Select(status => status.DajOpis()).ToArray();
                e.Value = String.Join(", ", wybory);
            }
            else
            {
                e.Value = "Bez wyboru";
            }
        }

        private void cmbWyborOperacjeVAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's Kod is kept in a field, and the whole parameter set is
            // re-applied so that field takes effect.
            KodOpis wybrany = (KodOpis)cmbWyborOperacjeVAT.SelectedItem;
            this.wybranyStatusOperacjiKod = wybrany.Kod;
            this.UstawParametry(this.parametryTab);
        }

        private void cmbWyborOperacjeVAT_Format(object sender, ListControlConvertEventArgs e)
        {
            KodOpis v = (KodOpis)e.ListItem;
            e.Value = v.Opis;
        }

        private void chkSumyZbiorcze_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox change runs through the normal parameter update: "T" shows the collective sums.
            FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("400VAT01",
                    funkcja.Kod, true, parametryTab);
            // An unchecked box saves "N".
            par.wDomWartPar = chkSumyZbiorcze.Checked ? "T" : "N";
            UstawParametr(par);
        }

        private void rbFakturaDoParagonu_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button change re-applies the whole parameter set.
            UstawParametry(parametryTab);
        }

        private void ucEwidencjaVAT_AkcjaNaKluczClicked(object sender, EventArgs e)
        {
            PokazOknoAkcjaNaKluczu();
        }

        private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
        {
            // Marking the grid as shown stops later export and print calls from refreshing it
            // again unless WymaganeOdswiezenie is set.
            gridPokazany = true;
            OdswiezGrid(true);
        }

        private void infraWordExcelToolStrip1_ExcelClick(EventArgs args, Object sender)
        {
            // CzyEwidencja selects between exporting the active register grid and the collective
            // sums grid. It sets the default file name and which dataset is captured for the
            // export.
            bool czyEwidencja = this.CzyEwidencja;
            DSEwidencjaVAT dsEwVat = null;
            DSSumyZbiorczeVAT dsSumyZbiorcze = null;
            string rodzajEwVat = null;
            if (czyEwidencja)
            {
                
                dlgZapiszExcel.FileName = "Ewidencja VAT.xls";
                UCGridEwidencjaVAT grid = ucEwidencjaVAT.DajGridZakladki(this.RodzajEwVAT);
                dsEwVat = grid.DataSet;
                rodzajEwVat = this.RodzajEwVAT;
            }
            else
            {
                dlgZapiszExcel.FileName = "Sumy zbiorcze.xls";
                UCGridSumyZbiorczeVAT grid = ucEwidencjaVAT.DajGridSumyZbiorczeVAT();
                dsSumyZbiorcze = grid.DataSet;
            }
            if (dlgZapiszExcel.ShowDialog(this) == DialogResult.OK)
            {
                // The grid is refreshed after a file is chosen and before export if it was never
                // shown or needs a refresh, so the exported data follows the current parameters.
                if (!gridPokazany || ucEwidencjaVAT.WymaganeOdswiezenie)
                {
                    gridPokazany = true;
                    this.OdswiezGrid(true);
                }
                RaportPostepuDialog raport = new RaportPostepuDialog();
                raport.Text = "Eksport do Excela";
                raport.InformacjaPoczatkowa = "Eksport do Excela, proszę czekać...";
                raport.MoznaAnulowac = false;
                // The export runs as the progress dialog's logic and cannot be cancelled. A
                // DialogResult.Abort result shows the error stored in raport.Blad.
                raport.Logika = delegate(Infra.Standardy.IRaportPostepu reporter)
                {
                        if (czyEwidencja)
                        {
                            this.cntrl.ZapiszDoExcela(dlgZapiszExcel.FileName, this.parametry, this.parametryTab,
                                dsEwVat, rodzajEwVat, reporter);
                        }
                        else
                        {
                            // A local controller instance converts the register parameters into
                            // collective-sums parameters for that export.
                            CntrlZarzadzanieRaportami cZarzadzanie = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                            ParametrySumyZbiorczeVAT parametrySumyZbiorcze = cZarzadzanie.DajParametrySumyZbiorczeZParametrowEwVAT(parametry);
                            this.cntrl.ZapiszDoExcelaSumyZbiorcze(dlgZapiszExcel.FileName, parametrySumyZbiorcze, this.parametryTab,
                                dsSumyZbiorcze, reporter);
                        }
                    return null;
                };
                if (raport.ShowDialog(this) == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie eksportu danych do Excela", raport.Blad);
                }
            }
        }

        private void btnPokaz_Click(object sender, EventArgs e)
        {
            gridPokazany = true;
            this.OdswiezGrid(true);
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            try
            {
                if (CzyEwidencja)
                {
                    using (Wydruk.RptEwidencjaVAT rewvat = new Wydruk.RptEwidencjaVAT(upr, cntrl, okres))
                    {
                        UCGridEwidencjaVAT uca = ucEwidencjaVAT.DajGridZakladki(this.RodzajEwVAT);
                        // The grid's extra filter and its translation table are passed to the
                        // print-parameter dialog. A false return ends printing without refreshing.
                        String arg = uca.DodatkowyFiltr;
                        Dictionary<String, String> tabTran = uca.DajTabliceTranslacjiDoFiltra();
                        if (!rewvat.PokazWyborParametrowRejestry01(arg, tabTran, this))
                        {
                            return;
                        }
                        if (!gridPokazany || ucEwidencjaVAT.WymaganeOdswiezenie)
                        {
                            gridPokazany = true;
                            this.OdswiezGrid(true);
                        }
                        // The print gets the active tab's reporting-order flag, the grid's dataset
                        // and its column widths.
                        rewvat.PokazWydruk(parametry, uporzadkowanieSprawozdawcze[this.ucEwidencjaVAT.AktywnaZakladkaIndex],
                            this.RodzajEwVAT, uca.DataSet, uca.DajSzerokosciKolumn(), this);
                    }
                }
                else
                {
                    using (WydrukSumyZbiorcze.RptSumyZbiorczeVAT rewvat = new WydrukSumyZbiorcze.RptSumyZbiorczeVAT(upr, cntrl, okres))
                    {
                        // The collective sums print passes an empty extra filter and an empty
                        // translation table to its parameter dialog.
                        String filtrDod = "";
                        Dictionary<String, String> tabTran = new Dictionary<String, String>();
                        if (!rewvat.PokazWyborParametrowSumyZbiorcze(filtrDod, tabTran, this))
                        {
                            return;
                        }

                        if (!gridPokazany || ucEwidencjaVAT.WymaganeOdswiezenie)
                        {
                            gridPokazany = true;
                            this.OdswiezGrid(true);
                        }
                        UCGridSumyZbiorczeVAT uca = ucEwidencjaVAT.DajGridSumyZbiorczeVAT();
                        rewvat.PokazWydruk(parametry, uca.DataSet, uca.WybranyWzorzec, this);
                    }
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, ex);
            }
        }

        private void btnWyborOpcji_Click(object sender, EventArgs e)
        {
            //zastosuj sortowanie
            FKWartDomyslnePar[] par = (FKWartDomyslnePar[])parametryTab.Clone();
            for (int i = 0; i < zastosowanaDefinicjaUporzadkownia.Length; i++)
            {
                if (zastosowanaDefinicjaUporzadkownia[i] != null)
                {
                    // Each tab with an applied ordering definition updates the ordering parameter
                    // of that tab's register kind.
                    String rodzaj = ucEwidencjaVAT.DajRodzajEwVATZakladki(i);
                    String symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieEwVAT(rodzaj);
                    int di = par.FirstIndexOf((p) => p.wDomSymbPar == symbolParametru);
                    FKWartDomyslnePar parUp = par[di];
                    parUp = (FKWartDomyslnePar)parUp.Clone();
                    // The value is "G" or "P" (depending on whether operator_ is empty) followed
                    // by "|" and the set number. For example, lpZestawu 7 with operator_ set gives
                    // "P|7".
                    parUp.wDomWartPar = (String.IsNullOrEmpty(zastosowanaDefinicjaUporzadkownia[i].operator_) ? "G" : "P") + "|" + zastosowanaDefinicjaUporzadkownia[i].lpZestawu.Value.ToString();
                    par[di] = parUp;
                }
            }
           
            try
            {
                CntrlZarzadzanieRaportami cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
                // A separate controller instance is passed to the defaults dialog. The parameters
                // it returns on OK are applied to the form.
                using (FrmWartosciDomyslneEwVATDM formaWartosciDomyslne = new FrmWartosciDomyslneEwVATDM(upr, cZarzadzanie, funkcja, true, okres))
                {
                    formaWartosciDomyslne.DaneWprowadzone = par;
                    if (formaWartosciDomyslne.ShowDialog(this) == DialogResult.OK)
                    {
                        UstawParametry(formaWartosciDomyslne.DaneWprowadzone);
                    }
                }
            }
            catch (Exception es)
            {
                OknaDialogowe.ErrorSzablon("Wystapił błąd podczas zmiany wartości parametrów.", "Zmiana parametrów", es);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal, before the
            // base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
