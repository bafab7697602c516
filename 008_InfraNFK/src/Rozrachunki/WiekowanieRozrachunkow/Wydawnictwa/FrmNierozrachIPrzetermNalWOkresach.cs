/*
 * Collects the parameters for an aging report of unsettled and overdue receivables, builds the
 * report data and either prints it or writes it to a text file. The user picks a reporting period,
 * an as-of date, document statuses and a split into day ranges, and edits ad-hoc selections of
 * accounts, documents and registry objects. The document and registry-object selections live in
 * dsWybDok and dsWybObEw; each change to them fires ListChanged, which recomputes the status label
 * by comparing the rows with the stored definition. The print and TXT buttons set gridPokazany and
 * call OdswiezGrid(true), which fills ds inside a progress dialog. Selection edits call
 * OdswiezGrid(false), which only rebuilds the parameters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1List;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydruk;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK.Rozrachunki.Kartoteki;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydawnictwa
{
    public partial class FrmNierozrachIPrzetermNalWOkresach : Form
    {
        Uprawnienia upr;
        /// <summary>
        /// Aging controller: builds the parameters, creates the report columns and fetches and
        /// computes the data in OdswiezGrid; also passed to the print object.
        /// </summary>
        CntrlWiekowanieRozrachunkow cntrl;
        /// <summary>
        /// Created in the constructor from upr and okres; loads and looks up selection definitions,
        /// fills descriptive columns and loads the reporting periods in the Load handler.
        /// </summary>
        CntrlZarzadzanieRaportami cZarzadzanie;
        KodOpis funkcja;
        /// <summary>
        /// Stays false until the print or TXT button is clicked and is never reset, so before that
        /// first click OdswiezGrid does nothing and returns false.
        /// </summary>
        bool gridPokazany;

        #region dane

        /// <summary>
        /// Result dataset, replaced by a new instance on every OdswiezGrid call made while
        /// gridPokazany is true; read by the print call and by ZapiszDoCSV.
        /// </summary>
        DSWiekowanieRozrachunkow ds;
        /// <summary>
        /// Parameters from the last OdswiezGrid run; the fetch delegate uses them, and so does the
        /// print call.
        /// </summary>
        ParametryWiekowanieRozr parametryWiekowania;

        XOkresy okres;

        

        #region Wybory na ekranie

        /// <summary>
        /// Header of the document selection; the constructor sets a working one with an empty
        /// symbol, and ZastosujWyborDok replaces it with the header of the applied stored
        /// definition. PokazStatusWyborDokumentow compares the rows against its symbol.
        /// </summary>
        FKWyborDokWyk wyborDokWykaz;
        /// <summary>
        /// Code of the last applied stored definition in the form "P|symbol" or "G|symbol", handed
        /// back to the popup as its preselection; null until a definition is applied.
        /// </summary>
        string zastosowanyWyborDok;
        
        /// <summary>
        /// Same role as wyborDokWykaz for registry-object selections; it is also passed to the
        /// group and definition editors.
        /// </summary>
        FKWyborObEwWyk wyborObEwWykaz;
        /// <summary>
        /// Registry-object counterpart of zastosowanyWyborDok, in the same "P|" or "G|" form.
        /// </summary>
        string zastosowanyWyborObEw;


        #endregion

        #endregion

        #region Konstruktor i inicjaliztory


        /// <summary>
        /// The designer controls must exist before the fields and datasets below are set, so
        /// InitializeComponent runs first.
        /// </summary>
        public FrmNierozrachIPrzetermNalWOkresach(Uprawnienia upr, CntrlWiekowanieRozrachunkow cntrl, KodOpis funkcja, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            // The designer turns AutoScroll on; it is switched back on only by
            // pnlWybor_RozwinietyChaged when an expander panel changes state.
            tableLayoutPanel2.AutoScroll = false;
            this.upr = upr;
            this.cntrl = cntrl;
            this.funkcja = funkcja;
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            ucWyborKontPanel1.Init(upr, okres);

            // The working header has an empty symbol, so once rows exist the status label shows
            // "(robocza definicja)" until a stored definition is applied.
            wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, string.Empty, "Wybór kont", "Wybór kont",
                String.Empty, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            wyborObEwWykaz = new FKWyborObEwWyk(okres.okresO, upr.Login, String.Empty, "Wybór ob. ewid.", "Wybór ob. ewid.", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);

            // Adds the single header row. ZastosujWyborDok writes to FKWyborDokWyk[0], so this row
            // must exist before a definition is applied.
            dsWybDok.FKWyborDokWyk.
                AddFKWyborDokWykRow((short)okres.okresO, upr.Login, funkcja.Kod,funkcja.Opis,
                String.Empty, String.Empty, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);

            XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
        }
        #endregion

        /// <summary>
        /// Returns true only when gridPokazany and wymusOdswiezenieDanych are both true and the
        /// progress dialog did not end with Abort. With false it rebuilds parametryWiekowania,
        /// replaces ds with an empty dataset and returns false.
        /// </summary>
        Boolean OdswiezGrid(Boolean wymusOdswiezenieDanych)
        {
            bool result = false;
            if (gridPokazany)
            {
                #region parametry do tworzenia raportu
                // Needs a selected period row in bdsOkresyMcDo. The period's year and month become
                // the RokMiesiac passed to the controller below.
                DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow okSpr = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo.Current).Row;

                //przygotuj opcje dla zrobienia zestawienia
              

                IEnumerable<StatusDokumentowEnum> wybraneStatusyHelper = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>();

                // Each checked combo entry stands for a pair of statuses. For example, checking
                // Zaksiegowany and Niezbilansowany gives [Zaksiegowany, ZaksiegowanyMcZamkniety,
                // Niezbilansowany]. With nothing checked the array is empty.
                List<StatusDokumentowEnum> wybraneStatusyDokumentow = new List<StatusDokumentowEnum>();
                if (wybraneStatusyHelper.Contains(StatusDokumentowEnum.Zaksiegowany))
                {
                    wybraneStatusyDokumentow.Add(StatusDokumentowEnum.Zaksiegowany);// "Zaksiegowany";
                    wybraneStatusyDokumentow.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);// "ZaksiegowanyMcZamkniety";
                }
                if (wybraneStatusyHelper.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
                {
                    wybraneStatusyDokumentow.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);// "ZbilansowanyNiezatwierdzony";
                    wybraneStatusyDokumentow.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);// "ZbilansowanyZatwierdzony";
                }
                if (wybraneStatusyHelper.Contains(StatusDokumentowEnum.Niezbilansowany))
                {
                    wybraneStatusyDokumentow.Add(StatusDokumentowEnum.Niezbilansowany);// "Niezbilansowany";
                }

                // Day ranges entered in the split control; they go to the controller unchanged.
                WiekowanieOdDo[] podzialOkresy = ucPodzialNaOkresyPrzeterminowane.DaneWprowadzone;

                // The controller combines the period, the as-of date from ideStanNaDzien, the
                // expanded statuses and the day ranges into one parameter object.
                parametryWiekowania = cntrl.DajParametryWiekowanieNierozrachIPrzetermNalWOkresach(new RokMiesiac(okSpr.Rok, okSpr.Mies), ideStanNaDzien.Value, wybraneStatusyDokumentow.ToArray(), podzialOkresy);
                
                // The three selections below are written into parametry, which the fetch delegate
                // passes to DajDaneWiekowanieRozrachunkow and OdswiezWartosciZDanych.
                ParametryRozr parametry = parametryWiekowania.ParametryRozr;

                #region przepisz wybór kont + dokumentów

                DSWybKont dsWybKont = ucWyborKontPanel1.WybraneKonta;

                // Each account-selection row is converted in table order. Method Wprowadzany makes
                // this array the account selection; an empty table gives an empty array.
                FKWyborKontDef[] wyborKontK = new FKWyborKontDef[dsWybKont.FKWyborKontDef.Count];
                int i = 0;
                foreach (DSWybKont.FKWyborKontDefRow def in dsWybKont.FKWyborKontDef)
                {
                    wyborKontK[i] = FKWyborKontDef.DataRow2FKWyborKontDef(def);
                    i++;
                }
                parametry.WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
                parametry.WyborKontWprowadzanyDefinicja = wyborKontK;

                // Document-selection rows are converted in the same way, in table order.
                FKWyborDokDef[] wyborDokD = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
                i = 0;
                foreach (DSWybDok.FKWyborDokDefRow def in dsWybDok.FKWyborDokDef)
                {
                    wyborDokD[i] = FKWyborDokDef.DataRow2FKWyborDokDef(def);
                    i++;
                }
                parametry.WyborDokMetoda = WyborDokumentowMetodaEnum.Wprowadzany;
                parametry.WyborDokWprowadzanyDefinicja = wyborDokD;

                // Registry-object rows are converted in the same way, in table order, keeping
                // their group and definition numbers.
                FKWyborObEwDef[] wyborObEwWprow = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];
                i = 0;
                foreach (DSWyborObEw.FKWyborObEwDefRow def in dsWybObEw.FKWyborObEwDef)
                {
                    wyborObEwWprow[i] = FKWyborObEwDef.DataRow2FKWyborObEwDef(def);
                    i++;
                }
                parametry.WyborObEwMetoda = WyborObEwMetodaEnum.Wprowadzany;
                parametry.WyborObEwWprowadzanyDefinicja = wyborObEwWprow;
                #endregion

                #endregion parametry do tworzenia raportu

                #region utwórz DS

                // A fresh dataset on every call, so results from a previous run are dropped even
                // when no data are fetched below.
                ds = new DSWiekowanieRozrachunkow();



                #endregion
                // Only a forced refresh fetches data; selection edits pass false and skip this
                // block.
                if (wymusOdswiezenieDanych)
                {
                    using (var dlg = new RaportPostepuDialog())
                    {

                        dlg.InformacjaFormat = "Pobieranie danych, proszę czekać...";
                        dlg.Text = "Nierozrachowane i przeterminowane należności w okresach";
                        dlg.InformacjaPoczatkowa = "Pobieranie danych, proszę czekać...";
                        dlg.StylPaskaPostepu = ProgressBarStyle.Marquee;
                        // The marquee bar and the disabled cancel mean the fetch runs to
                        // completion or fails.
                        dlg.MoznaAnulowac = false;
                        // Runs inside the dialog; an exception here ends the dialog with Abort and
                        // leaves it in dlg.Blad, which the check below reports.
                        dlg.Logika = delegate(IRaportPostepu reporter)
                            {

                                #region pobierz dane

                                // Holds the raw settlement data; DajDaneWiekowanieRozrachunkow
                                // fills it, and OdswiezWartosciZDanych computes the aging values
                                // from it into ds.
                                Infra.NFK.Rozrachunki.Kartoteki.DSKartotekiRozr ds2 = new Infra.NFK.Rozrachunki.Kartoteki.DSKartotekiRozr();

                                // The temporary template is disposed when the using block ends,
                                // after the values are computed.
                                using (TymczasowyWzorzecRozr wzorzec = cntrl.StworzTymczasowyWzorzecNierozrachIPrzetermNalWOkresach())
                                {

                                    // Columns for the report functions and for the template's
                                    // aging ranges are added to ds before the data are fetched and
                                    // the values computed into it.
                                    cntrl.UtworzKolumnyFunkcji(ds,
                                        parametryWiekowania.PodzialNaOkresy,
                                        parametryWiekowania.OkresyNieterminowe,
                                        parametryWiekowania.OkresyTerminowe);

                                    cntrl.UtworzKolumnyWiekowaniaWgWzorca(wzorzec.Symbol, wzorzec.CzyWzorzecPrywatny, ds,
                                        parametryWiekowania.PodzialNaOkresy,
                                        parametryWiekowania.OkresyNieterminowe,
                                        parametryWiekowania.OkresyTerminowe);

                                    // A null currency symbol is passed when every currency is
                                    // taken as the PLN conversion currency; otherwise the
                                    // settlement currency from the parameters is used.
                                    String syWalRozl = parametryWiekowania.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa ? null : parametryWiekowania.SyWalRozl;

                                    cntrl.DajDaneWiekowanieRozrachunkow(parametry, syWalRozl, parametryWiekowania.RodzajeRozrach, ds2);

                                    cntrl.OdswiezWartosciZDanych(parametry, null,
                                        parametryWiekowania.WiekowanieNaDzien,
                                        parametryWiekowania.PodzialNaOkresy,
                                        parametryWiekowania.OkresyNieterminowe,
                                        parametryWiekowania.OkresyTerminowe,
                                        ds2, ds,
                                        parametryWiekowania.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa, true);

                                    #endregion

                                    return null;
                                }



                            };


                        dlg.ShowDialog(this.FindForm());
                        // Abort signals a failure in the delegate. Any other result counts as
                        // success and makes the method return true.
                        if (dlg.DialogResult  == DialogResult.Abort)
                        {
                            OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", dlg.Blad);
                        }
                        else
                            result = true;
                    }
                }
                
            }
            return result;
        }

        /// <summary>
        /// Copies a definition into a row. Nullable fields are read with .Value, and enum-like
        /// fields are stored as their ToString text. First throws if no question has the
        /// definition's number; the callers catch that and report a failed addition.
        /// </summary>
        void PrzepiszFKWyborObEwDefDoDataRow(FKWyborObEwDef def, DSWyborObEw.FKWyborObEwDefRow defRow)
        {
            DSWyborObEw.FKWyborObEwPytaniaRow pytanieRow = dsWybObEw.FKWyborObEwPytania.First(p => p.NrPytania == (short)def.nrPytania.Value);
            defRow.OkresO = (short)def.okresO.Value;
            defRow.OperDef = def.operDef;
            defRow.WyborObEwSymbDef = def.wyborObEwSymbDef;
            defRow.WyborObEwLpGrupy = (short)def.wyborObEwLpGrupy.Value;
            defRow.NrPytania = (short)def.nrPytania.Value;
            defRow.WyborObEwLpDef = (short)def.wyborObEwLpDef.Value;
            defRow.WyborObEwDzialanie = def.wyborObEwDzialanie.Value.ToString();
            defRow.WyborObEwRodzDef = def.wyborObEwRodzDef.Value.ToString();
            defRow.WyborObEwKlucz = def.wyborObEwKlucz;
            defRow.WyborObEwKluczOd = def.wyborObEwKluczOd;
            defRow.WyborObEwKluczDo = def.wyborObEwKluczDo;
            defRow.WyborObEwKluczMaska = def.wyborObEwKluczMaska;
            defRow.OperZaloz = def.operZaloz;
            defRow.DataCzasZaloz = def.dataCzasZaloz.Value;
            defRow.Oper = def.oper;
            defRow.DataCzas = def.dataCzas.Value;

            // The two selection keys come from the question row; PokazStatusWyborObEw compares
            // them against the stored definition.
            defRow.FKWyborObEwPytaniaWyborWg1 = pytanieRow.WyborWg1;
            defRow.FKWyborObEwPytaniaWyborWg2 = pytanieRow.WyborWg2;
            cZarzadzanie.WybObEwUzupelnijKolumnyOpisowe(defRow);
        }

        /// <summary>
        /// Splits a "P|symbol" or "G|symbol" code: "P|ABC" gives symbol "ABC" and private true, and
        /// any other prefix means shared. Only the text between the first and second '|' is used as
        /// the symbol; a code without '|' throws IndexOutOfRangeException.
        /// </summary>
        void ZastosujWyborDok(string wyborDokKod)
        {
            string[] czesci = wyborDokKod.Split('|');
            ZastosujWyborDok(czesci[1], czesci[0]== "P");
        }
        void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny)
        {
            // Rebuilds the code from the symbol and flag, so zastosowanyWyborDok always has the
            // same form the popup returns.
            string wyborDokKod = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;
            zastosowanyWyborDok = wyborDokKod;
            // Clearing fires ListChanged, which refreshes the status label before the new rows
            // arrive.
            dsWybDok.FKWyborDokDef.Clear();
            // Any failure while loading is ignored; the status label is then refreshed from
            // whatever rows the table holds.
            try
            {
                cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
                this.wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
                // Copies WyborDokWgJakie into the header row added by the constructor, at index 0.
                dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = this.wyborDokWykaz.wyborDokWgJakie;
            }
            catch
            {
            }

            PokazStatusWyborDokumentow();            
        }
        void ZastosujWyborObEw(string wyborObEwKod)
        {
            string[] czesci = wyborObEwKod.Split('|');
            ZastosujWyborObEw(czesci[1], czesci[0] == "P");
        }
        void ZastosujWyborObEw(string wyborObEwSymbol, bool symbolPrywatny)
        {
            string wyborObEwKod = (symbolPrywatny ? "P" : "G") + "|" + wyborObEwSymbol;
            zastosowanyWyborObEw = wyborObEwKod;
            // Clearing fires ListChanged on bdsWybObEw before the new rows are loaded.
            dsWybObEw.FKWyborObEwDef.Clear();
            // Failures are ignored here too, and the status label is refreshed from whatever rows
            // were loaded.
            try
            {
                cZarzadzanie.DajWyborObEwDefinicje(dsWybObEw, wyborObEwSymbol, symbolPrywatny);
                this.wyborObEwWykaz = cZarzadzanie.DajWyborObEwWykaz(wyborObEwSymbol, symbolPrywatny);
            }
            catch
            {
            }

            PokazStatusWyborObEw();
        }
        /// <summary>
        /// Shows "all documents" when there are no rows. Otherwise it shows "(robocza definicja)"
        /// unless the header has a symbol and the stored definition, reloaded fresh, matches the
        /// on-screen rows one to one; then it shows the definition's name.
        /// </summary>
        void PokazStatusWyborDokumentow()
        {
            if (bdsWybDok.Count == 0)
            {
                lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
                return;
            }

            string status = "(robocza definicja)";
            if (!String.IsNullOrEmpty(this.wyborDokWykaz.wyborDokSymbDef))
            {
                try
                {
                    DSWybDok dsHelper = new DSWybDok();
                    // The definition is treated as private when the header's operator_ is not an
                    // empty string.
                    cZarzadzanie.DajWyborDokDefinicje(dsHelper, this.wyborDokWykaz.wyborDokSymbDef, this.wyborDokWykaz.operator_ != "");
                    // A different row count already means a working definition. For example, a
                    // stored definition with 2 rows after the user added a third gives 2 ≠ 3.
                    if (dsHelper.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count)
                    {
                        // Both sides are sorted by WyborDokLpDef, so rows are paired by position
                        // no matter the table order.
                        DSWybDok.FKWyborDokDefRow[] kontWybraneH = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
                        DSWybDok.FKWyborDokDefRow[] kontH = dsHelper.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
                        bool definicjaPasuje = true;
                        for (int i = 0; i < kontWybraneH.Length; i++)
                        {
                            DSWybDok.FKWyborDokDefRow wyborR = kontWybraneH[i];
                            DSWybDok.FKWyborDokDefRow defR = kontH[i];
                            // Every field that defines the selection must match; audit columns
                            // such as operator and timestamps are not compared.
                            if (wyborR.WyborDokWg != defR.WyborDokWg
                                || wyborR.WyborDokDzialanie != defR.WyborDokDzialanie
                                || wyborR.WyborDokRodzDef != defR.WyborDokRodzDef
                                || wyborR.WyborDokKluczMaska != defR.WyborDokKluczMaska
                                || wyborR.WyborDokKlucz != defR.WyborDokKlucz
                                || wyborR.WyborDokKluczDo != defR.WyborDokKluczDo
                                || wyborR.WyborDokKluczOd != defR.WyborDokKluczOd
                                )
                            {
                                definicjaPasuje = false;
                                break;
                            }
                        }
                        if (definicjaPasuje)
                        {
                            status = this.wyborDokWykaz.wyborDokNzDef;
                        }
                    }
                }
                catch
                {
                }
            }
            lblWyborDokStatus.Text = status;
        }
        /// <summary>
        /// Registry-object version of the document status check, with the same three outcomes: no
        /// rows, working definition, or the stored definition's name.
        /// </summary>
        void PokazStatusWyborObEw()
        {
            if (bdsWybObEw.Count == 0)
            {
                lblWyborObEwStatus.Text = "Brak definicji (wszystkie obiekty)";
                return;
            }

            string status = "(robocza definicja)";
            if (!String.IsNullOrEmpty(this.wyborObEwWykaz.wyborObEwSymbDef))
            {
                try
                {
                    DSWyborObEw dsHelper = new DSWyborObEw();
                    // The definition is treated as private when the header's operDef is not an
                    // empty string.
                    cZarzadzanie.DajWyborObEwDefinicje(dsHelper, this.wyborObEwWykaz.wyborObEwSymbDef, this.wyborObEwWykaz.operDef != "");
                    if (dsHelper.FKWyborObEwDef.Count == dsWybObEw.FKWyborObEwDef.Count)
                    {
                        // Sorts by group and then by definition number, so rows from different
                        // groups that share a definition number still pair correctly.
                        DSWyborObEw.FKWyborObEwDefRow[] obEwWybraneH = dsWybObEw.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        DSWyborObEw.FKWyborObEwDefRow[] obEwH = dsHelper.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        bool definicjaPasuje = true;
                        for (int i = 0; i < obEwWybraneH.Length; i++)
                        {
                            DSWyborObEw.FKWyborObEwDefRow wyborR = obEwWybraneH[i];
                            DSWyborObEw.FKWyborObEwDefRow defR = obEwH[i];
                            if (wyborR.FKWyborObEwPytaniaWyborWg1 != defR.FKWyborObEwPytaniaWyborWg1
                                || wyborR.FKWyborObEwPytaniaWyborWg2 != defR.FKWyborObEwPytaniaWyborWg2
                                || wyborR.WyborObEwDzialanie != defR.WyborObEwDzialanie
                                || wyborR.WyborObEwRodzDef != defR.WyborObEwRodzDef
                                || wyborR.WyborObEwKluczMaska != defR.WyborObEwKluczMaska
                                || wyborR.WyborObEwKlucz != defR.WyborObEwKlucz
                                || wyborR.WyborObEwKluczDo != defR.WyborObEwKluczDo
                                || wyborR.WyborObEwKluczOd != defR.WyborObEwKluczOd
                                )
                            {
                                definicjaPasuje = false;
                                break;
                            }
                        }
                        if (definicjaPasuje)
                        {
                            status = this.wyborObEwWykaz.wyborObEwNzDef;
                        }
                    }
                }
                catch 
                {
                }
            }
            lblWyborObEwStatus.Text = status;
        }


        #region events
        private void btnWybDokDopisz_Click(object sender, EventArgs e)
        {
            // Opens the document-selection editor in ad-hoc mode on dsWybDok. On OK the header row
            // and the definition rows are replaced with those of frmDef.Dane.
            using (var frmDef = new FrmWybDokDM(this.upr, cZarzadzanie, true, okres))
            {
                frmDef.DefinicjaAdHoc = true;
                frmDef.Dane = dsWybDok;
                if (frmDef.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Both tables are cleared before importing, so exactly one header row
                        // remains, as ZastosujWyborDok expects with index 0.
                        dsWybDok.FKWyborDokDef.Clear();
                        dsWybDok.FKWyborDokWyk.Clear();

                        dsWybDok.FKWyborDokWyk.ImportRow(frmDef.Dane.FKWyborDokWyk[0]);

                        DSWybDok.FKWyborDokDefDataTable tblWybDefy = frmDef.Dane.FKWyborDokDef;
                        foreach (DSWybDok.FKWyborDokDefRow defRow in tblWybDefy)
                        {
                            // Fills descriptive columns on each row before ImportRow copies it
                            // into dsWybDok.
                            cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(defRow);
                            dsWybDok.FKWyborDokDef.ImportRow(defRow);
                        }

                        OdswiezGrid(false);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Fires once for every added, removed or changed row, so during imports the status is
        /// recomputed once per row.
        /// </summary>
        private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e)
        {
            PokazStatusWyborDokumentow();
        }
        private void btnWybObEwDopiszGrupe_Click(object sender, EventArgs e)
        {
            int lp;
            // A new group gets the highest existing group number plus one. For example, groups 1,
            // 2, 2 give 3; an empty table gives 1.
            if (dsWybObEw.FKWyborObEwDef.Count > 0)
            {
                lp = dsWybObEw.FKWyborObEwDef.Select(d => d.WyborObEwLpGrupy).Max() + 1;
            }
            else
            {
                lp = 1;
            }
            // The editor gets the new group number, and each definition it returns carries that
            // group into PrzepiszFKWyborObEwDefDoDataRow.
            using (var frmDef = new FrmWyborObEwDefDM(this.upr, cZarzadzanie, this.wyborObEwWykaz, lp, false, okres))
            {
                if (frmDef.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // dodaj nowe definicje
                        foreach (FKWyborObEwDef def in frmDef.DaneWprowadzone)
                        {
                            DSWyborObEw.FKWyborObEwDefRow defRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();

                            PrzepiszFKWyborObEwDefDoDataRow(def, defRow);

                            dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRow);
                        }
                        OdswiezGrid(false);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }
        private void btnWybObEwDopiszDefinicje_Click(object sender, EventArgs e)
        {
            // A definition is added to the group of the current row, so with no current row the
            // user is asked to pick or add a group first.
            if (bdsWybObEw.Current != null)
            {
                DSWyborObEw.FKWyborObEwDefRow bdsCurrent = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
                DSWyborObEw.FKWyborObEwPytaniaRow bdsPytanieCurrent = bdsCurrent.FKWyborObEwPytaniaRow;
                using (var frm = new FrmWyborObEwDefDM(this.upr, cZarzadzanie,
                    this.wyborObEwWykaz, (int)bdsCurrent.WyborObEwLpGrupy, false, okres))
                {
                    // Presets the editor's category to that of the current row's question.
                    frm.DaneWprowadzoneKateria = bdsPytanieCurrent.Grupa1Pytania;
                    if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            // dodaj nowe definicje
                            foreach (FKWyborObEwDef def in frm.DaneWprowadzone)
                            {
                                DSWyborObEw.FKWyborObEwDefRow defRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();

                                PrzepiszFKWyborObEwDefDoDataRow(def, defRow);

                                // Recomputed for each definition, so several definitions get
                                // consecutive numbers. For example, a group holding 1 and 2
                                // receives 3, then 4.
                                int lp2 = dsWybObEw.FKWyborObEwDef.Where(d => d.WyborObEwLpGrupy == defRow.WyborObEwLpGrupy).Select(d => d.WyborObEwLpDef).Max() + 1;
                                defRow.WyborObEwLpDef = (short)lp2;

                                dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRow);
                            }

                            OdswiezGrid(false);
                        }
                        catch (Exception ex)
                        {
                            OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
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
                DSWyborObEw.FKWyborObEwDefRow bdsCurrent = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
                // The current row is turned into a definition, edited in the dialog, and written
                // back over the same row, so its group and number come from the edited definition.
                FKWyborObEwDef wybranaDef = FKWyborObEwDef.DataRow2FKWyborObEwDef(bdsCurrent);
                using (var frm = new FrmWyborObEwDefDM(this.upr, cZarzadzanie,
                    this.wyborObEwWykaz, (int)bdsCurrent.WyborObEwLpGrupy, false, okres))
                {
                    frm.DaneWprowadzone = new FKWyborObEwDef[] { wybranaDef };
                    if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            PrzepiszFKWyborObEwDefDoDataRow(frm.DaneWprowadzone[0], bdsCurrent);

                            OdswiezGrid(false);
                        }
                        catch (Exception ex)
                        {
                            OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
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
            // Akcja is the index into Commands: 0 is "Usuń wiersz"; any other value clears the
            // whole table.
            if (args.Akcja == 0)
            {
                // usuń rekord
                if (bdsWybObEw.Current != null)
                {
                    DSWyborObEw.FKWyborObEwDefRow bdsCurrent = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
                    // The group number is read before removal, because the removed row cannot be
                    // read afterwards.
                    int lp = bdsCurrent.WyborObEwLpGrupy;
                    dsWybObEw.FKWyborObEwDef.RemoveFKWyborObEwDefRow(bdsCurrent);

                    // przenumeruj pozostałe grupy
                    short lpDef = 1;
                    // Renumbers definitions from 1 only within the group of the removed row, in
                    // table order. For example, deleting number 2 from 1, 2, 3 leaves 1 and 2.
                    // Other groups keep their numbers, so removing a group's last row leaves a gap
                    // in group numbers.
                    foreach (DSWyborObEw.FKWyborObEwDefRow def in dsWybObEw.FKWyborObEwDef)
                    {
                        if (def.WyborObEwLpGrupy == lp)
                        {
                            def.WyborObEwLpDef = lpDef;
                            lpDef++;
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
            PokazStatusWyborObEw();
        }
        /// <summary>
        /// Only the account part of the parameters changes, so no data are fetched.
        /// </summary>
        private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e)
        {
            this.OdswiezGrid(false);
        }
        private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the popup with the current code preselected. The callback runs when the popup
            // closes and applies the choice only if it was neither cancelled nor failed.
            var pop = new PopWyborDok(this.okres);
            pop.WyborDok = zastosowanyWyborDok;
            pop.PokazPopup(upr, (Control)sender, (s, args) =>
                {
                    if (!args.CzyAnulowano && args.Blad == null)
                    {
                        ZastosujWyborDok(pop.WyborDok);
                        OdswiezGrid(false);
                    }
                });
        }
        private void lnkWyborObEw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Registry-object version of the popup flow above.
            var pop = new PopWyborObEw(this.okres);
            pop.WyborObEw = zastosowanyWyborObEw;
            pop.PokazPopup(upr, (Control)sender, (s, args) =>
                {
                    if (!args.CzyAnulowano && args.Blad == null)
                    {
                        ZastosujWyborObEw(pop.WyborObEw);
                        OdswiezGrid(false);
                    }
                });
        }

        #endregion

        private void FrmNierozrachIPrzetermNalWOkresach_Load(object sender, EventArgs e)
        {
            try
            {
                //Dodaj wszystkie możliwe statusy dokumentów dozwolone w tym zestawieniu
                BindingSource bdsStatusDoc = new BindingSource();
                // Only three statuses are offered; OdswiezGrid adds the paired statuses
                // ZaksiegowanyMcZamkniety and ZbilansowanyZatwierdzony itself.
                bdsStatusDoc.DataSource = new ObjectBindingList<StatusDokumentowEnum>(new StatusDokumentowEnum[] 
                { 
                    StatusDokumentowEnum.Zaksiegowany, 
                    StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, 
                    StatusDokumentowEnum.Niezbilansowany 
                
                });
                cmbStatusDokumentow.DataSource = bdsStatusDoc;

                // Fills the period table behind bdsOkresyMcDo, from which cmbOkresDo and
                // OdswiezGrid take the period.
                cZarzadzanie.DajOkresySprawDlaWartosciDomyslnychRozr(this.dsWartDomyslne.FKOkresySprawozdawcze, false);
            }
            catch (Exception ex)
            {
                // A load failure is reported and the form stays open, possibly with no periods to
                // choose.
                OknaDialogowe.ErrorWLoad(ex);
            }
            
        }

        /// <summary>
        /// Statuses that OdswiezGrid treats as a pair share a label. Any value not listed gives an
        /// empty string.
        /// </summary>
        private String DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status)
        {
            String result = String.Empty;
            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany:
                    result = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
                    result = "Zaksięgowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
                    result = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
                    result = "Robocze zbilansowane";
                    break;
                case StatusDokumentowEnum.Niezbilansowany:
                    result = "Robocze niezbilansowane";
                    break;
            }

            return result;
        }

        private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            StatusDokumentowEnum status = (StatusDokumentowEnum)e.ListItem;
            e.Value = DajOpisDlaStatusuDokumentu(status);
        }

        private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // Shows the checked entries as one text. For example, Zaksiegowany and Niezbilansowany
            // become "Zaksięgowane, Robocze niezbilansowane".
            IEnumerable<StatusDokumentowEnum> wybraneStatusy = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>();
            String[] tabWybraneOpisy = wybraneStatusy.Select(status =>DajOpisDlaStatusuDokumentu(status)).ToArray();
            e.Value = string.Join(", ",tabWybraneOpisy);
        }

        private void pnlWybor_RozwinietyChaged(object sender, EventArgs e)
        {
            // Switches AutoScroll off and on again so the table lays out its scroll area anew
            // after an expander panel grows or shrinks.
            tableLayoutPanel2.AutoScroll = false;
            tableLayoutPanel2.AutoScroll = true;
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Stops when the form's required fields, such as the as-of date, are not filled in.
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }

            try
            {
                using (RptWiekowanieRozrachunkow drukuj = new RptWiekowanieRozrachunkow(upr, cntrl, okres))
                {
                    // Data are built only after the print parameters are confirmed; gridPokazany
                    // then stays true, so later selection edits rebuild the parameters.
                    if (drukuj.PokazWyborParametrow(this))
                    {
                        gridPokazany = true;
                        // A false result here means the fetch ended with Abort, because
                        // gridPokazany and the forced flag are both true at this point.
                        if (!OdswiezGrid(true))
                        {
                            System.Windows.Forms.MessageBox.Show("Wydruk przerwany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // Prints the parameters and dataset that the successful refresh just
                            // produced.
                            drukuj.PokazWydruk(parametryWiekowania, ds, null, this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wydruku wiekowania rozrachunków","Błąd",this,ex);
            }
        }

        #region Utwórz plik TXT

        /// <summary>
        /// Zapisuje dataset do pliku csv z ';' jako separatorem pól.
        /// </summary>
        /// <param name="nazwaPliku">Ścieżka oraz nazwa pliku</param>
        private void ZapiszDoCSV(string nazwaPliku)
        {
            // The exported file has no header line; the fields of each row are separated by this
            // character.
            const char separatorPol = ';';

            // File.OpenWrite does not truncate an existing file, so deleting it first keeps bytes
            // from a longer old file from remaining at its end.
            if (File.Exists(nazwaPliku))
                File.Delete(nazwaPliku);

            // Only columns marked as dynamic are exported, in the table's column order.
            var kolumnyDyn = new List<DataColumn>();
            foreach (DataColumn col in ds.WIEKOWANIE.Columns)
                if (col.ExtendedProperties.ContainsKey(DSWiekowanieRozrachunkow.KluczKolumnaDynamiczna))
                    kolumnyDyn.Add(col);


            Type typeDecimal = typeof(decimal);
            Type typeDateTime = typeof(DateTime);


            var wartDlaKolumny = new StringBuilder();

            // Text is written in the system's default encoding.
            using (var plik = new StreamWriter(File.OpenWrite(nazwaPliku), Encoding.Default))
            {
                foreach (DSWiekowanieRozrachunkow.WIEKOWANIERow wiekR in ds.WIEKOWANIE)
                {
                    if (wiekR.CustPoziomSumy == 0) continue;  //wykorzystane jako kosx do wykreślenia nadmiarowych drukowanych rekordów/wierszy

                    for (int i = 0; i < kolumnyDyn.Count; i++)
                    {
                        DataColumn col = kolumnyDyn[i];

                        // The list of functions may be null; only a column with the single
                        // function 111 gets special handling.
                        var funkcje = (short[])col.ExtendedProperties[DSWiekowanieRozrachunkow.KluczFunkcje];

                        // A separator goes before every field except the first, so n columns
                        // always give n-1 separators, even when fields are empty.
                        if (i > 0)
                            wartDlaKolumny.Append(separatorPol);

                        // A null value leaves the field empty. A non-null value that is not
                        // function 111, decimal or DateTime is written as its plain text.
                        if (!wiekR.IsNull(col))
                        {
                            // The value's text is written with leading zeros removed. For example,
                            // "000123" becomes "123", and "000" becomes an empty field.
                            if ((funkcje != null) && (funkcje.Length == 1) && (funkcje[0] == 111))
                                wartDlaKolumny.Append(wiekR[col].ToString().TrimStart('0'));
                            else if (col.DataType == typeDecimal)
                            {
                                var wart = (decimal)wiekR[col];
                                // Two decimals with a dot, regardless of the user's locale. For
                                // example, 1234.5 becomes "1234.50".
                                wartDlaKolumny.Append(wart.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
                            }
                            else if (col.DataType == typeDateTime)
                            {
                                var wart = (DateTime)wiekR[col];
                                // The year/month/day pattern keeps '/' as a literal separator
                                // under the invariant culture.
                                wartDlaKolumny.Append(wart.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
                            }
                            else
                                wartDlaKolumny.Append(Convert.ToString(wiekR[col], System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }

                    // The builder is reused for every row, so it must be cleared after each line
                    // is written.
                    plik.WriteLine(wartDlaKolumny);
                    wartDlaKolumny.Clear();
                }
            }
        }

        private void btnPlikTXT_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }

            try
            {
                // Set before the save dialog, so gridPokazany stays true even when the user
                // cancels it.
                gridPokazany = true;

                if (dlgZapiszTXT.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // The data are fetched only after a file name is chosen; a failed fetch leaves any
                // existing file untouched.
                if (!OdswiezGrid(true))
                {
                    MessageBox.Show("Generowanie pliku przerwane", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    ZapiszDoCSV(dlgZapiszTXT.FileName);
                }
            }
            catch (Exception ex)
            {
                // Errors from the fetch and from writing the file are both reported here.
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy generowaniu lub zapisywaniu zestawienia", "Błąd", this, ex);
            }
        }
        #endregion
    }
}
