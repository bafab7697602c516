/*
 * Matches receivable and payable postings (rozrachunki) for the FK module. Entry points check the
 * FK/ROZRACH/UZG permission and then open modal forms or run a bulk undo; the forms call back into
 * this controller to reload DSUzgadnianieRozrachunkow tables, compute Cust… display columns, order
 * postings, pair compensations, save settlements and delete them. Saving and deleting both end in
 * AktualizujRDekretyWgRozliczenia, which moves the balances and statuses of the two linked
 * postings in the database and, when a posting belongs to the document open in the editor, in its
 * DSFKObslugaDowodu row too. Settlements that touch that edited document go to a temporary table,
 * and renumbering lists translate between original and current item and decree numbers. The
 * permission object and period from the constructor are shared by every method: the period
 * supplies okresO, the permission object supplies the login stamped on saved rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Infra.NFK.Rozrachunki;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.Obliczenia;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Testy;
using Infra.NFK.Integracje;

namespace Infra.NFK.Rozrachunki
{
    [InfraExecutable("Infra", "Rozrachunki")]
    [DbVersion(2, 99)]
    public class CntrlRozrachunki
    {
        /// <summary>
        /// Permission context: it is queried at each entry point, and its Login is written as
        /// creator and modifier of saved settlements and used as the prefix of new pair numbers.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Working period. okres.okresO is passed to most loaders and lookups, and the bulk undo
        /// removes exactly the settlements of this period.
        /// </summary>
        XOkresy okres;

        public CntrlRozrachunki(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that always builds a new controller; nothing is cached, so each caller gets its
        /// own upr and okres pair.
        /// </summary>
        public static CntrlRozrachunki DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlRozrachunki(upr, okres);
        }

        #region Wywołanie funkcji
        /// <summary>
        /// Opens the matching form modally. The form receives this controller, so every load and
        /// save it triggers runs through the methods below with the same upr and okres.
        /// </summary>
        [InfraExecutable("NFK", "Rozrachunki - uzgadnianie kontrahenta")]
        [InfraPerm("FK", "ROZRACH", "UZG")]
        public void PokazTestRozrachunkiUzgadnianie()
        {
            // The run-time check repeats the attribute's triple; when it fails, a standard dialog
            // is shown and no form is created.
            if (!upr.CzyUprawniony("FK", "ROZRACH", "UZG"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // The using block disposes the form as soon as ShowDialog returns, whatever the dialog
            // result.
            using(FrmUzgadnianieRozrachunkow frm = new FrmUzgadnianieRozrachunkow(upr, this, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Same permission guard as the matching form, then opens the form for undoing many
        /// settlements of one counterparty, again passing this controller and the period.
        /// </summary>
        [InfraExecutable("NFK", "Rozrachunki - cofanie wielu rozliczeń kontrahenta")]
        [InfraPerm("FK", "ROZRACH", "UZG")]
        public void PokazCofnijWieluRozliczenKontrahenta()
        {
            if (!upr.CzyUprawniony("FK", "ROZRACH", "UZG"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            using (FrmCofanieWieluRozliczen frm = new FrmCofanieWieluRozliczen(upr, this, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Undoes every settlement of the current period after two confirmations. The work runs
        /// inside a cancellable progress dialog, and the outcome message is chosen from the dialog
        /// result.
        /// </summary>
        [InfraExecutable("NFK", "Rozrachunki - wycofanie rozliczeń z okresu obrachunkowego")]
        [InfraPerm("FK", "ROZRACH", "UZG")]
        public void PokazCofnijRozliczeniaZOkresuO()
        {
            if (!upr.CzyUprawniony("FK", "ROZRACH", "UZG"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // Both prompts make the second button (Cancel) the default, so pressing Enter does not
            // start the undo; only OK on both prompts proceeds.
            if (MessageBox.Show("Czy wycofać wszystkie rozliczenia z aktualnie wybranego okresu obrachunkowego?",
                "Cofanie rozliczeń", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                if (MessageBox.Show("Akcja wymaga powtórnego potwierdzenia." + Environment.NewLine + Environment.NewLine
                    + "Czy wycofać wszystkie rozliczenia z aktualnie wybranego okresu obrachunkowego?",
                    "Cofanie rozliczeń", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    // The progress dialog is set up before Logika is assigned: {1} and {2} in the
                    // format are filled by the dialog from the reported progress, a continuous bar
                    // is used and cancelling is allowed.
                    RaportPostepuDialog f = new RaportPostepuDialog();
                    f.InformacjaFormat = "Wycofywanie rozliczeń... ({1}/{2})";
                    f.Text = "Wycofywanie rozliczeń";
                    f.InformacjaPoczatkowa = "Pobieranie danych, proszę czekać...";
                    f.StylPaskaPostepu = ProgressBarStyle.Continuous;
                    f.MoznaAnulowac = true;
                    // Worker body run by the progress dialog. Its return value is what f.Wynik
                    // holds after ShowDialog, and it is read there as int[].
                    f.Logika = (reporter) =>
                    {
                        // Slot 0 holds how many settlements were found, slot 1 how many were
                        // removed. For example, 40 found and a cancel after 15 leaves {40, 15},
                        // which the cancel message prints as 15 of 40.
                        int[] zwracaneWartosci = new int[2];
                        try
                        {
                            DataSet ds = new DataSet();
                            // Loads every settlement of okres.okresO into the first table of a
                            // plain, untyped DataSet. Rows are then converted one by one to
                            // FKRDekretyRozliczenia objects.
                            FKRDekretyRozliczenia.DajWszystkoOkresORozliczenia(this.okres.okresO, ds);
                            zwracaneWartosci[0] = ds.Tables[0].Rows.Count;

                            // The total is announced before the loop, so the bar's maximum equals
                            // the number of rows loaded.
                            reporter.RaportPoczatekPracyEx(ds.Tables[0].Rows.Count);

                            foreach (DataRow wierszRozliczenia in ds.Tables[0].Rows)
                            {
                                FKRDekretyRozliczenia rozliczenie = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(wierszRozliczenia);

                                // No edited document and no document dataset are passed, so both
                                // linked postings are updated only in the database. Since
                                // pomijajBrakiDataSet stays false, a posting missing from the
                                // database throws here. Each call runs its own transaction and
                                // calls ZatwierdzPrzyDispose, so a later cancel or error leaves
                                // earlier removals in place.
                                UsunRozliczenieRozrachunkow(rozliczenie, false, null, null, null, null, null, null);

                                // Progress is reported only after the removal has returned, so the
                                // bar and slot 1 count completed rows only.
                                reporter.RaportPostepEx(1);
                                zwracaneWartosci[1] += 1;
                            }

                            reporter.RaportKoniecPracyEx();
                        }
                        catch (AnulujException)
                        {
                            // The loop ends on AnulujException. The flag is set, and the partly
                            // filled array is still returned below; other exceptions are not
                            // caught here.
                            reporter.AnulowaniePrzetworzone = true;
                        }
                        return zwracaneWartosci;
                    };

                    f.ShowDialog();

                    // Abort is handled as a failure and f.Blad is shown. Cancel reports the
                    // partial counts from f.Wynik, and any other result reports success with the
                    // removed count from slot 1.
                    if (f.DialogResult == DialogResult.Abort)
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", f.Blad);
                    }
                    else if (f.DialogResult == DialogResult.Cancel)
                    {
                        int[] wynik = (int[])(f.Wynik);

                        MessageBox.Show("Akcja przerwana, nie wszystkie rozliczenia zostały wycofane."
                            + Environment.NewLine + Environment.NewLine + "Wyfocano: " + wynik[1].ToString()
                            + " rozliczeń z " + wynik[0].ToString() + " przeznaczonych do wycofania.",
                            "Cofanie rozliczeń", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        int[] wynik = (int[])(f.Wynik);

                        MessageBox.Show("Poprawnie wycofano wszytskie " + wynik[1].ToString() + " rozliczeń.",
                            "Cofanie rozliczeń", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        #endregion

        #region Uzgadnianie rozrachunków - Odświeżanie list w dostawcach danych

        /// <summary>
        /// Empties ds.XNagObEw and refills it with the dictionary symbols offered for matching in
        /// period okresO.
        /// </summary>
        public void UzgadnianieRozrachOdswiezListeSySlow(int okresO, DSUzgadnianieRozrachunkow ds)
        {
            ds.XNagObEw.Clear(); //Czyszczenie - usuwanie wierszy
            XTPKOpis.DajSySlowUzgadnianieRozrach(okresO, ds.XNagObEw);
        }

        /// <summary>
        /// Finds the WN-side posting of a settlement row in that row's own
        /// DSUzgadnianieRozrachunkow by its eight-part key. It returns null when the row is null,
        /// when OkresOWN is null, or when no loaded FKRdekrety row has that key.
        /// </summary>
        public static DSUzgadnianieRozrachunkow.FKRdekretyRow DajRDekretWN(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            DSUzgadnianieRozrachunkow.FKRdekretyRow wartoscZwracana = null;

            if ((row != null) && (!row.IsOkresOWNNull()))
            {
                // The row must belong to a DSUzgadnianieRozrachunkow, because its DataSet is cast
                // to that type to reach FKRdekrety.
                wartoscZwracana = ((DSUzgadnianieRozrachunkow)row.Table.DataSet).FKRdekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(
                    row.OkresOWN, row.RokWN, row.MiesWN, row.DowodNrWN, row.NrPozycjiKsWN, row.NrDekretuWN, row.ZStronyWN, row.NrPozycjiRozrWN);
            }

            return wartoscZwracana;
        }

        /// <summary>
        /// Mirror of DajRDekretWN for the MA side, keyed by the …MA columns, with the same null
        /// rules.
        /// </summary>
        public static DSUzgadnianieRozrachunkow.FKRdekretyRow DajRDekretMA(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            DSUzgadnianieRozrachunkow.FKRdekretyRow wartoscZwracana = null;

            if ((row != null) && (!row.IsOkresOMANull()))
            {
                wartoscZwracana = ((DSUzgadnianieRozrachunkow)row.Table.DataSet).FKRdekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(
                    row.OkresOMA, row.RokMA, row.MiesMA, row.DowodNrMA, row.NrPozycjiKsMA, row.NrDekretuMA, row.ZStronyMA, row.NrPozycjiRozrMA);
            }

            return wartoscZwracana;
        }

        internal void UzgadnianieRozrachOdswiezAnalityki(int okresO, string sySlow, DSUzgadnianieRozrachunkow ds) 
        {
            // The table is cleared before the null check, so a null sySlow leaves ds.Analityka
            // empty instead of keeping rows from an earlier selection.
            ds.Analityka.Clear(); //Czyszczenie - usuwanie wierszy

            if(sySlow != null)
            {
                XTPKOpis.DajAnalitykiUzgadnianieRozrach(okresO, sySlow, ds.Analityka);
            }
        }

        /// <summary>
        /// Returns the analytics of a symbol as Kontrahent objects. A null symbol yields an empty
        /// array, never null, so callers can enumerate the result directly.
        /// </summary>
        internal Kontrahent[] UzgadnianieRozrachOdswiezAnalityki2(int okresO, string sySlow)
        {            
            DSUzgadnianieRozrachunkow ds = new DSUzgadnianieRozrachunkow();

            Kontrahent[] dane;

            if (sySlow != null)
            {
                dane = XTPKOpis.DajAnalitykiUzgadnianieRozrachJakoKontrahent(okresO, sySlow);
            }
            else
            {
                dane = new Kontrahent[0];
            }
            return dane;
        }

        internal void UzgadnianieRozrachOdswiezKontaAnalityki(int okresO, string sySlow, string analityka, DSUzgadnianieRozrachunkow ds)
        {
            // Cleared first; the accounts of one analytic under one symbol are loaded only when
            // both keys are non-null, so either key null leaves ds.XTPKOpis empty.
            ds.XTPKOpis.Clear(); //Czyszczenie - usuwanie wierszy

            if((sySlow != null) && (analityka != null))
            {
                XTPKOpis.DajKontaAnalitykiUzgadnianieRozrach(okresO, sySlow, analityka, ds.XTPKOpis);
            }
        }

        internal void UzgadnianieRozrachOdswiezDaneDekrety(int okresO, string sySlow, string analityka, string[] konta, 
            StanNaDzienEnum stan, DateTime? dataStanu, bool tylkoNierozliczone, DSUzgadnianieRozrachunkow ds)
        {
            // The postings table is emptied first and stays empty unless a symbol, an analytic and
            // a non-empty account list are all given.
            ds.FKRdekrety.Clear(); //Czyszczenie - usuwanie wierszy

            if ((sySlow != null) && (analityka != null) && (konta != null) && (konta.Length > 0))
            {
                ds.FKRdekrety.BeginLoadData();

                FKRDekrety.DajRDekretyDoUzgadnianiaRozrachunkow(okresO, sySlow, analityka, konta, stan, dataStanu, tylkoNierozliczone, ds.FKRdekrety);
                
                ds.FKRdekrety.BeginLoadData();
                // Every loaded row then gets its display columns computed with the same state
                // mode. For a state on a day this also rewrites the balance columns, so this pass
                // must run exactly once per load.
                foreach(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret in ds.FKRdekrety)
                {
                    WypelnijKolumnyPrezentacyjneDlaRDekretu(stan, rDekret);
                }
                ds.FKRdekrety.EndLoadData();
            }
        }

        /// <summary>
        /// Builds matching rows from a document still open in the editor instead of from the
        /// database. Only the decree's sub-postings whose OstatnieKonto equals konto are copied
        /// into ds.FKRdekrety, and nothing happens when dekret or konto is null.
        /// </summary>
        public void DodajRDekretyZDSObslugaDowodu(DSFKObslugaDowodu.FKDekretyRow dekret, string konto,
            StanNaDzienEnum stan, DateTime? dataStanu, bool tylkoNierozliczone, DSUzgadnianieRozrachunkow ds)
        {
            if ((dekret != null) && (konto != null))
            {
                // Per-call cache from SyRozrachTran to the settlement type code, so FKRozrachTran
                // is read once per symbol even when several sub-postings share it.
                Dictionary<string, string> syRozrachTran_rozrachTran = new Dictionary<string,string>();

                foreach(DSFKObslugaDowodu.FKRDekretyRow zrodloRDekret in dekret.GetFKRDekretyRows())
                {
                    if (zrodloRDekret.OstatnieKonto == konto)
                    {
                        // Document and decree fields (dates, status, register, text, document
                        // number) are taken from the parent rows through the dataset relations,
                        // then written onto the copied row below.
                        DSFKObslugaDowodu.FKDekretyRow zrodloDekret = zrodloRDekret.FKDekretyRowParent;
                        DSFKObslugaDowodu.FKDowNagRow zrodloDowod = zrodloDekret.FKDowNagRowParent;

                        if (!syRozrachTran_rozrachTran.ContainsKey(zrodloRDekret.SyRozrachTran))
                        {
                            FKRozrachTran rozrachTran = FKRozrachTran.DajObiekt(okres.okresO, zrodloRDekret.SyRozrachTran);
                            syRozrachTran_rozrachTran.Add(zrodloRDekret.SyRozrachTran, rozrachTran.rozrachTran.ToString());
                        }

                        DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret = ds.FKRdekrety.NewFKRdekretyRow();

                        // Narzedzia.KopiujWiersz copies from a DSFKObslugaDowodu row into a
                        // DSUzgadnianieRozrachunkow row. The assignments after it overwrite or add
                        // fields on top of what it copied.
                        Narzedzia.KopiujWiersz(zrodloRDekret, rDekret);

                        //zaktualizowanie pól wafutowych gdy rsrodłowa wartość walutowa była wypełniona
                        //błędnie - użyta inna waluta od PLN z parametrem systemu
                        if (rDekret.SyWalRozl == "PLN")
                        {
                            rDekret.SaldoRozlWalMA = rDekret.SaldoRozlMA;
                            rDekret.SaldoRozlWalWN = rDekret.SaldoRozlWN;
                        }

                        rDekret.FKDowNagDowodDtOperacji = zrodloDowod.DowodDtOperacji;
                        rDekret.FKDowNagDowodDtSporzadzenia = zrodloDowod.DowodDtSporzadzenia;
                        rDekret.FKDowNagDowodStatus = zrodloDowod.DowodStatus;
                        rDekret.FKDowNagSyRejestru = zrodloDowod.SyRejestru;

                        rDekret.FKDekretyDekretTresc = zrodloDekret.DekretTresc;
                        rDekret.FKDekretyDekretDokNr = zrodloDekret.DekretDokNr;

                        // The cache filled above always holds this key at this point, so the
                        // indexer cannot miss.
                        rDekret.FKRozrachTranRozrachTran = syRozrachTran_rozrachTran[zrodloRDekret.SyRozrachTran];

                        // Loads this row's settlements from the database for the chosen state,
                        // which also fills their display columns. The sum columns below are then
                        // rebuilt from those child rows.
                        DajRozliczeniaDlaRDekretu(rDekret, stan, dataStanu, tylkoNierozliczone);

                        //czyszczenie wartości kwot (ze wszystkich włącznie tabener walutowych)
                        rDekret.Rozl1KwotaRozlWN = 0m;
                        rDekret.Rozl1KwotaRozlMA = 0m;
                        rDekret.Rozl2KwotaRozlWN = 0m;
                        rDekret.Rozl2KwotaRozlMA = 0m;
                        rDekret.RozlTemp1KwotaRozlWN = 0m;
                        rDekret.RozlTemp1KwotaRozlMA = 0m;
                        rDekret.RozlTemp2KwotaRozlWN = 0m;
                        rDekret.RozlTemp2KwotaRozlMA = 0m;

                        rDekret.Rozl1KwotaRozlWalWN = 0m;
                        rDekret.Rozl1KwotaRozlWalMA = 0m;
                        rDekret.Rozl2KwotaRozlWalWN = 0m;
                        rDekret.Rozl2KwotaRozlWalMA = 0m;
                        rDekret.RozlTemp1KwotaRozlWalWN = 0m;
                        rDekret.RozlTemp1KwotaRozlWalMA = 0m;
                        rDekret.RozlTemp2KwotaRozlWalWN = 0m;
                        rDekret.RozlTemp2KwotaRozlWalMA = 0m;
                        // Rebuilds the eight PLN and eight currency sums. StronaRozl false feeds
                        // Rozl1/RozlTemp1 and true feeds Rozl2/RozlTemp2; TabelaTemp selects the
                        // temporary variants. Currency amounts are multiplied by KursWzajemny, so
                        // KwotaRozlWalWN 100 at KursWzajemny 4.2 adds 420 to the matching WalWN
                        // sum.
                        foreach(DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenie in rDekret.GetFKRDekretyRozliczeniaRows())
                        {
                            if (!rozliczenie.StronaRozl)
                            {
                                if (!rozliczenie.TabelaTemp)
                                {
                                    rDekret.Rozl1KwotaRozlWN += rozliczenie.KwotaRozlWN;
                                    rDekret.Rozl1KwotaRozlMA += rozliczenie.KwotaRozlMA;
                                    rDekret.Rozl1KwotaRozlWalWN += rozliczenie.KwotaRozlWalWN * rozliczenie.KursWzajemny;
                                    rDekret.Rozl1KwotaRozlWalMA += rozliczenie.KwotaRozlWalMA * rozliczenie.KursWzajemny;
                                }
                                else
                                {
                                    rDekret.RozlTemp1KwotaRozlWN += rozliczenie.KwotaRozlWN;
                                    rDekret.RozlTemp1KwotaRozlMA += rozliczenie.KwotaRozlMA;
                                    rDekret.RozlTemp1KwotaRozlWalWN += rozliczenie.KwotaRozlWalWN * rozliczenie.KursWzajemny;
                                    rDekret.RozlTemp1KwotaRozlWalMA += rozliczenie.KwotaRozlWalMA * rozliczenie.KursWzajemny;
                                }
                            }
                            else
                            {
                                if (!rozliczenie.TabelaTemp)
                                {
                                    rDekret.Rozl2KwotaRozlWN += rozliczenie.KwotaRozlWN;
                                    rDekret.Rozl2KwotaRozlMA += rozliczenie.KwotaRozlMA;
                                    rDekret.Rozl2KwotaRozlWalWN += rozliczenie.KwotaRozlWalWN * rozliczenie.KursWzajemny;
                                    rDekret.Rozl2KwotaRozlWalMA += rozliczenie.KwotaRozlWalMA * rozliczenie.KursWzajemny;
                                }
                                else
                                {
                                    rDekret.RozlTemp2KwotaRozlWN += rozliczenie.KwotaRozlWN;
                                    rDekret.RozlTemp2KwotaRozlMA += rozliczenie.KwotaRozlMA;
                                    rDekret.RozlTemp2KwotaRozlWalWN += rozliczenie.KwotaRozlWalWN * rozliczenie.KursWzajemny;
                                    rDekret.RozlTemp2KwotaRozlWalMA += rozliczenie.KwotaRozlWalMA * rozliczenie.KursWzajemny;
                                }
                            }
                        }

                        // Display columns are computed after the sums, because the state-on-a-day
                        // balance adjustment reads them. The row is added to the table only after
                        // that.
                        WypelnijKolumnyPrezentacyjneDlaRDekretu(stan, rDekret);

                        ds.FKRdekrety.AddFKRdekretyRow(rDekret);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills the Cust… display columns of one posting row. With a state on a day it also
        /// rewrites the SaldoRozl columns; a second call on the same row would add the settlement
        /// sums a second time.
        /// </summary>
        private void WypelnijKolumnyPrezentacyjneDlaRDekretu(StanNaDzienEnum stan, DSUzgadnianieRozrachunkow.FKRdekretyRow dekret)
        {
            //Skopiowanie wartości pozostałę do rozliczenia z oryginalnego pola
            dekret.CustPozostaloWN = dekret.SaldoRozlWN;
            dekret.CustPozostaloMA = dekret.SaldoRozlMA;
            dekret.CustPozostaloWalWN = dekret.SaldoRozlWalWN;
            dekret.CustPozostaloWalMA = dekret.SaldoRozlWalMA;
            // For a state on a day (book or operation date), the settlements the query summed (those
            // after the day, regular and temp, both sides) are added back to the stored balance. Only
            // the posting's own side stays non-zero. CustPozostalo keeps the value from before this adjustment.
            if(stan != StanNaDzienEnum.StanAktualny) //gdy stan na dzień to obliczenia
            {
                // Worked example for a WN posting: SaldoRozlWN 100, Rozl1KwotaRozlWN 30,
                // Rozl2KwotaRozlMA 20 and all other sums 0 give 100 + 30 + 20 = 150, and
                // SaldoRozlMA is forced to 0. The currency columns use the same formula on the Wal
                // sums.
                if (dekret.ZStrony == "WN")
                {
                    dekret.SaldoRozlWN += (dekret.Rozl1KwotaRozlWN - dekret.Rozl1KwotaRozlMA - dekret.Rozl2KwotaRozlWN + dekret.Rozl2KwotaRozlMA
                        + dekret.RozlTemp1KwotaRozlWN - dekret.RozlTemp1KwotaRozlMA - dekret.RozlTemp2KwotaRozlWN + dekret.RozlTemp2KwotaRozlMA);
                    dekret.SaldoRozlMA = 0m;
                    dekret.SaldoRozlWalWN += (dekret.Rozl1KwotaRozlWalWN - dekret.Rozl1KwotaRozlWalMA - dekret.Rozl2KwotaRozlWalWN + dekret.Rozl2KwotaRozlWalMA
                        + dekret.RozlTemp1KwotaRozlWalWN - dekret.RozlTemp1KwotaRozlWalMA - dekret.RozlTemp2KwotaRozlWalWN + dekret.RozlTemp2KwotaRozlWalMA);
                    dekret.SaldoRozlWalMA = 0m;
                }
                else
                {
                    // The MA side mirrors the WN formula with every sign flipped. For example,
                    // SaldoRozlMA 80 with Rozl1KwotaRozlMA 10 gives 90, while both WN balances are
                    // forced to 0.
                    dekret.SaldoRozlWN = 0m;
                    dekret.SaldoRozlMA = dekret.SaldoRozlMA - dekret.Rozl1KwotaRozlWN + dekret.Rozl1KwotaRozlMA + dekret.Rozl2KwotaRozlWN - dekret.Rozl2KwotaRozlMA
                        - dekret.RozlTemp1KwotaRozlWN + dekret.RozlTemp1KwotaRozlMA + dekret.RozlTemp2KwotaRozlWN - dekret.RozlTemp2KwotaRozlMA;
                    dekret.SaldoRozlWalWN = 0m;
                    dekret.SaldoRozlWalMA = dekret.SaldoRozlWalMA - dekret.Rozl1KwotaRozlWalWN + dekret.Rozl1KwotaRozlWalMA + dekret.Rozl2KwotaRozlWalWN - dekret.Rozl2KwotaRozlWalMA
                        - dekret.RozlTemp1KwotaRozlWalWN + dekret.RozlTemp1KwotaRozlWalMA + dekret.RozlTemp2KwotaRozlWalWN - dekret.RozlTemp2KwotaRozlWalMA;
                }
            }

            // Status codes N, BW, B, BZ and BK become short Polish labels; any other code is shown
            // as is. The register symbol always goes on a second line.
            switch (dekret.FKDowNagDowodStatus)
            {
                case "N": dekret.CustStatusRodzDek = "niezbil." + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
                case "BW": dekret.CustStatusRodzDek = "wstrz." + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
                case "B": dekret.CustStatusRodzDek = "do zatw." + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
                case "BZ": dekret.CustStatusRodzDek = "do zaks." + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
                case "BK": dekret.CustStatusRodzDek = "zaks." + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
                default: dekret.CustStatusRodzDek = dekret.FKDowNagDowodStatus + Environment.NewLine + dekret.FKDowNagSyRejestru; break;
            }

            // The numbers are zero-padded to three digits under the document number. Item 7,
            // decree 12 and sub-posting 1 give "007/012/001".
            dekret.CustNrDowNrPozNrDekNrRoz = dekret.DowodNr + Environment.NewLine
                + string.Format("{0:000}/{1:000}/{2:000}", dekret.NrPozycjiKs, dekret.NrDekretu, dekret.NrPozycjiRozr);

            // The pair number and the decree's document number are stacked on two lines in one
            // cell.
            dekret.CustNrParyNrDok = dekret.NrPary + Environment.NewLine + dekret.FKDekretyDekretDokNr;

            // The settlement type labels N, Z and R, and any other code is shown raw. A null type
            // leaves both CustRodzajRozrach and CustTerminZaplaty untouched.
            if (!dekret.IsFKRozrachTranRozrachTranNull())
            {
                if (dekret.FKRozrachTranRozrachTran == "N")
                {
                    dekret.CustRodzajRozrach = "Należności";
                }
                else if (dekret.FKRozrachTranRozrachTran == "Z")
                {
                    dekret.CustRodzajRozrach = "Zobowiązania";
                }
                else if (dekret.FKRozrachTranRozrachTran == "R")
                {
                    dekret.CustRodzajRozrach = "Zapłaty";
                }
                else
                {
                    dekret.CustRodzajRozrach = dekret.FKRozrachTranRozrachTran;
                }

                // For N and Z the date column shows DekretTermZapl, for R it shows
                // DekretDtZaplaty. A null source date leaves the column as it was.
                if ((dekret.FKRozrachTranRozrachTran == "N") || (dekret.FKRozrachTranRozrachTran == "Z"))
                {
                    if (!dekret.IsDekretTermZaplNull())
                    {
                        dekret.CustTerminZaplaty = dekret.DekretTermZapl;
                    }
                }
                else if (dekret.FKRozrachTranRozrachTran == "R")
                {
                    if (!dekret.IsDekretDtZaplatyNull())
                    {
                        dekret.CustTerminZaplaty = dekret.DekretDtZaplaty;
                    }
                }
            }

            
            // Each two-line cell follows the label's order, the CustPozostalo value first and then
            // SaldoRozl. Both are formatted N2 under the current culture, so 1234.5 prints as
            // "1,234.50" under an en-US culture.
            dekret.CustOpisDanych = "Pozostało" + Environment.NewLine + "Saldo";
            dekret.CustSaldoPozostaloWN = dekret.CustPozostaloWN.ToString("N2") + Environment.NewLine + dekret.SaldoRozlWN.ToString("N2");
            dekret.CustSaldoPozostaloMA = dekret.CustPozostaloMA.ToString("N2") + Environment.NewLine + dekret.SaldoRozlMA.ToString("N2");
            dekret.CustSaldoPozostaloWalWN = dekret.CustPozostaloWalWN.ToString("N2") + Environment.NewLine + dekret.SaldoRozlWalWN.ToString("N2");
            dekret.CustSaldoPozostaloWalMA = dekret.CustPozostaloWalMA.ToString("N2") + Environment.NewLine + dekret.SaldoRozlWalMA.ToString("N2");

            // Rows always come out unselected after this recompute, so any earlier tick on the row
            // is dropped.
            dekret.CustWybor = false; 
        }


        #region [przygotowanie rozliczeń dla RDekretów]

        /// <summary>
        /// Loads the settlements linked to one posting, by its eight-part key and the chosen state,
        /// into the FKRDekretyRozliczenia table of the posting's own dataset.
        /// </summary>
        public void DajRozliczeniaDlaRDekretu(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret, StanNaDzienEnum stan, DateTime? dataStanu, bool tylkoNierozliczone)
        {
            DSUzgadnianieRozrachunkow ds = (DSUzgadnianieRozrachunkow)rDekret.Table.DataSet;
            FKRDekretyRozliczenia.DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(rDekret.OkresO,
                rDekret.Rok, rDekret.Mies, rDekret.DowodNr, rDekret.NrPozycjiKs, rDekret.NrDekretu,
                rDekret.ZStrony, rDekret.NrPozycjiRozr, stan, dataStanu, tylkoNierozliczone, ds.FKRDekretyRozliczenia);

            // Only the child rows reachable from this posting through the dataset relation get
            // their display columns filled, not every row in the table.
            foreach(DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenie in rDekret.GetFKRDekretyRozliczeniaRows())
            {
                WypelnijKolumnyPrezentacyjneRozliczenia(rozliczenie);
            }

        }

        #endregion

        #region [przygotowanie rozliczeń dla kontrahenta lub analityki]

        /// <summary>
        /// Loads every settlement for the accounts of one symbol and analytic into
        /// ds.FKRDekretyRozliczenia, across all their postings rather than for a single posting.
        /// </summary>
        public void DajRozliczeniaDlaKontrahenta(DSUzgadnianieRozrachunkow ds, string sySlow, string syAnal,  DateTime? dataOd, DateTime? dataDo)
        {
            // A separate dataset is used to fetch the account list, so the caller's ds.XTPKOpis is
            // left untouched.
            DSUzgadnianieRozrachunkow bazaDanychAnal = new DSUzgadnianieRozrachunkow();

            UzgadnianieRozrachOdswiezKontaAnalityki(okres.okresO, sySlow, syAnal, bazaDanychAnal);
            
            string[] konta = bazaDanychAnal.XTPKOpis.Select(x => x.Konto).ToArray();

            ds.FKRDekretyRozliczenia.Clear(); //Czyszczenie - usuwanie wierszy

            // The book-date state mode is fixed here; dataOd and dataDo are passed straight
            // through and may be null. An empty account list is still passed to the loader.
            FKRDekretyRozliczenia.DajRDekretyRozliczeniaDlaKont(konta,
                StanNaDzienEnum.StanNaDzienKsiegowy, dataOd, dataDo, ds.FKRDekretyRozliczenia);

            foreach (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenie in ds.FKRDekretyRozliczenia)
            {
                WypelnijKolumnyPrezentacyjneRozliczenia(rozliczenie);
            }
        }


        #endregion

        #region [wypełnienia pól prezentacyjnych]

        /// <summary>
        /// Each block writes its display column only when every source field it reads is non-null;
        /// otherwise the column keeps its previous value.
        /// </summary>
        private static void WypelnijKolumnyPrezentacyjneRozliczenia(DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenieRow)
        {
            if (!rozliczenieRow.IsFKDowNagDowodStatusNull() && !rozliczenieRow.IsFKDowNagSyRejestruNull())
            {
                string status = "";

                // Same status labels as for postings, with the register symbol on a second line.
                switch (rozliczenieRow.FKDowNagDowodStatus)
                {
                    case "N": status = "niezbil."; break;
                    case "BW": status = "wstrz."; break;
                    case "B": status = "do zatw."; break;
                    case "BZ": status = "do zaks."; break;
                    case "BK": status = "zaks."; break;
                    default: status = rozliczenieRow.FKDowNagDowodStatus; break;
                }

                rozliczenieRow.CustStatusRejest = status + Environment.NewLine + rozliczenieRow.FKDowNagSyRejestru;
                    
            }

            // Built like the posting's number cell, so item 7, decree 12 and sub-posting 1 again
            // print as "007/012/001".
            if (!rozliczenieRow.IsFKRdekretyDowodNrNull() && !rozliczenieRow.IsFKRdekretyNrPozycjiKsNull()
                && !rozliczenieRow.IsFKRdekretyNrDekretuNull() && !rozliczenieRow.IsFKRdekretyNrPozycjiRozrNull())
            {
                rozliczenieRow.CustNrDowNrPozNrDekNrRoz = rozliczenieRow.FKRdekretyDowodNr + Environment.NewLine
                    + string.Format("{0:000}/{1:000}/{2:000}", rozliczenieRow.FKRdekretyNrPozycjiKs,
                        rozliczenieRow.FKRdekretyNrDekretu, rozliczenieRow.FKRdekretyNrPozycjiRozr);
            }

            if (!rozliczenieRow.IsFKDekretyDekretDokNrNull() && !rozliczenieRow.IsFKRdekretyNrParyNull())
            {
                rozliczenieRow.CustNrParyNrDok = rozliczenieRow.FKRdekretyNrPary + Environment.NewLine + rozliczenieRow.FKDekretyDekretDokNr;
            }
            
            if (!rozliczenieRow.IsFKRozrachTranRozrachTranNull())
            {
                if (rozliczenieRow.FKRozrachTranRozrachTran == "N")
                {
                    rozliczenieRow.CustRodzajRozrach = "Należności";
                }
                else if (rozliczenieRow.FKRozrachTranRozrachTran == "Z")
                {
                    rozliczenieRow.CustRodzajRozrach = "Zobowiązania";
                }
                else if (rozliczenieRow.FKRozrachTranRozrachTran == "R")
                {
                    rozliczenieRow.CustRodzajRozrach = "Zapłaty";
                }
                else
                {
                    rozliczenieRow.CustRodzajRozrach = rozliczenieRow.FKRozrachTranRozrachTran;
                }

                // N and Z show the due date and R shows the payment date, both read from the
                // linked posting's columns.
                if ((rozliczenieRow.FKRozrachTranRozrachTran == "N") || (rozliczenieRow.FKRozrachTranRozrachTran == "Z"))
                {
                    if (!rozliczenieRow.IsFKRdekretyDekretTerminZaplNull())
                    {
                        rozliczenieRow.CustTerminZaplaty = rozliczenieRow.FKRdekretyDekretTerminZapl;
                    }
                }
                else if (rozliczenieRow.FKRozrachTranRozrachTran == "R")
                {
                    if (!rozliczenieRow.IsFKRdekretyDekretDtZaplatyNull())
                    {
                        rozliczenieRow.CustTerminZaplaty = rozliczenieRow.FKRdekretyDekretDtZaplaty;
                    }
                }
            }
        }
        #endregion

        #region [sprawdzanie zmian dekretów i dok źródłowego]

        /// <summary>
        /// Overload that takes the edited document from a decree row. A null decree means no edited
        /// document, so a posting whose document is in edit mode comes back as BlokadaDowodu, and a
        /// posting missing from the database comes back as BrakDanych.
        /// </summary>
        public RodzajZmianyRDekretuEnum CzyRDekretUleglZmianie(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretRow,
            DSFKObslugaDowodu.FKDekretyRow dekretWEdycji)
        {
            int? okresO = null;
            int? rok = null;
            int? mies = null;
            string dowodNr = null;
            if(dekretWEdycji != null)
            {
                okresO = dekretWEdycji.OkresO;
                rok = dekretWEdycji.Rok;
                mies = dekretWEdycji.Mies;
                dowodNr = dekretWEdycji.DowodNr;
            }

            return CzyRDekretUleglZmianie(rDekretRow, okresO, rok, mies, dowodNr);
        }

        /// <summary>
        /// Compares a displayed posting with its current database state before a settlement is
        /// written against it. The results are BrakDanych, BezZmiany, ZmianaDanych or
        /// BlokadaDowodu.
        /// </summary>
        public RodzajZmianyRDekretuEnum CzyRDekretUleglZmianie(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretRow,
            int? okresODowodu, int? rokDowodu, int? miesDowodu, string nrDowodu)
        {
            RodzajZmianyRDekretuEnum wynik;

            DSRozrachunkiZmiany ds = new DSRozrachunkiZmiany();

            // The first argument is the working period okres.okresO, which is separate from the
            // posting's own OkresO.
            FKRDekrety.DajRDekretDoSprawdzeniaZmian(okres.okresO, rDekretRow.OkresO, rDekretRow.Rok, rDekretRow.Mies, rDekretRow.DowodNr,
                rDekretRow.NrPozycjiKs, rDekretRow.NrDekretu, rDekretRow.ZStrony, rDekretRow.NrPozycjiRozr,
                ds.FKRdekrety);

            // A posting missing from the database counts as unchanged only when its document key
            // equals the edited document key, so it exists only in the editor; otherwise the
            // result is BrakDanych.
            if (ds.FKRdekrety.Count == 0)
            {
                if ((okresODowodu != null) && (rokDowodu != null) && (miesDowodu != null) && (!string.IsNullOrEmpty(nrDowodu)) &&
                    (okresODowodu == rDekretRow.OkresO) && (rokDowodu == rDekretRow.Rok) && (miesDowodu == rDekretRow.Mies) && (nrDowodu == rDekretRow.DowodNr))
                {
                    wynik = RodzajZmianyRDekretuEnum.BezZmiany;
                }
                else
                {
                    wynik = RodzajZmianyRDekretuEnum.BrakDanych;
                }
            }
            else
            {
                DSRozrachunkiZmiany.FKRdekretyRow dbRDekret = ds.FKRdekrety[0];
                // A difference in any balance, the currency, the settlement type symbol, the pair
                // number, the last account, the due date or either document date marks the row as
                // changed. Dates are compared null-aware: null against null is equal, and null
                // against a value counts as a change.
                if((rDekretRow.SaldoRozlWN != dbRDekret.SaldoRozlWN) 
                    || (rDekretRow.SaldoRozlMA != dbRDekret.SaldoRozlMA) 
                    || (rDekretRow.SaldoRozlWalWN != dbRDekret.SaldoRozlWalWN) 
                    || (rDekretRow.SaldoRozlWalMA != dbRDekret.SaldoRozlWalMA) 
                    || (rDekretRow.SyWalRozl != dbRDekret.SyWalRozl) 
                    || (rDekretRow.SyRozrachTran != dbRDekret.SyRozrachTran) 
                    || (rDekretRow.NrPary != dbRDekret.NrPary) 
                    || ((rDekretRow.IsDekretTermZaplNull() && !dbRDekret.IsDekretTermZaplNull())
                        || (!rDekretRow.IsDekretTermZaplNull() && dbRDekret.IsDekretTermZaplNull())
                        || (!rDekretRow.IsDekretTermZaplNull() && !dbRDekret.IsDekretTermZaplNull() && rDekretRow.DekretTermZapl != dbRDekret.DekretTermZapl)) 
                    || (rDekretRow.OstatnieKonto != dbRDekret.OstatnieKonto) 
                    || ((rDekretRow.IsFKDowNagDowodDtOperacjiNull() && !dbRDekret.IsFKDowNagDowodDtOperacjiNull())
                        || (!rDekretRow.IsFKDowNagDowodDtOperacjiNull() && dbRDekret.IsFKDowNagDowodDtOperacjiNull())
                        || (!rDekretRow.IsFKDowNagDowodDtOperacjiNull() && !dbRDekret.IsFKDowNagDowodDtOperacjiNull() && rDekretRow.FKDowNagDowodDtOperacji != dbRDekret.FKDowNagDowodDtOperacji))
                    || ((rDekretRow.IsFKDowNagDowodDtSporzadzeniaNull() && !dbRDekret.IsFKDowNagDowodDtSporzadzeniaNull())
                        || (!rDekretRow.IsFKDowNagDowodDtSporzadzeniaNull() && dbRDekret.IsFKDowNagDowodDtSporzadzeniaNull())
                        || (!rDekretRow.IsFKDowNagDowodDtSporzadzeniaNull() && !dbRDekret.IsFKDowNagDowodDtSporzadzeniaNull() && rDekretRow.FKDowNagDowodDtSporzadzenia != dbRDekret.FKDowNagDowodDtSporzadzenia))
                    )
                {
                    wynik = RodzajZmianyRDekretuEnum.ZmianaDanych;
                }
                else if ((!dbRDekret.IsFKDowNagTrybEdycjiNull()) && (dbRDekret.FKDowNagTrybEdycji))
                {
                    // An unchanged posting whose document is flagged in edit mode is blocked,
                    // unless that document is exactly the one passed as edited.
                    if ((okresODowodu != null) && (rokDowodu != null) && (miesDowodu != null) && (!string.IsNullOrEmpty(nrDowodu)) &&
                    (dbRDekret.OkresO == okresODowodu) && (dbRDekret.Rok == rokDowodu) && (dbRDekret.Mies == miesDowodu) && (dbRDekret.DowodNr == nrDowodu))
                    {
                        wynik = RodzajZmianyRDekretuEnum.BezZmiany;
                    }
                    else
                    {
                        wynik = RodzajZmianyRDekretuEnum.BlokadaDowodu;
                    }
                }
                else
                {
                    wynik = RodzajZmianyRDekretuEnum.BezZmiany;
                }
            }

            return wynik;
        }

        /// <summary>
        /// Returns the operator recorded as editing the posting's document. It returns null when
        /// the loader does not return exactly one row, or when that document is not in edit mode.
        /// </summary>
        public string DajOperatoraBlokujacegoDowod(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretRow)
        {
            string operBlokujacy = null;

            DSRozrachunkiZmiany ds = new DSRozrachunkiZmiany();

            FKRDekrety.DajRDekretDoSprawdzeniaZmian(okres.okresO, rDekretRow.OkresO, rDekretRow.Rok, rDekretRow.Mies, rDekretRow.DowodNr,
                rDekretRow.NrPozycjiKs, rDekretRow.NrDekretu, rDekretRow.ZStrony, rDekretRow.NrPozycjiRozr,
                ds.FKRdekrety);

            // Uses the same loader as CzyRDekretUleglZmianie, so the two methods agree about which
            // database row they inspect.
            if (ds.FKRdekrety.Count == 1)
            {
                DSRozrachunkiZmiany.FKRdekretyRow dbRDekret = ds.FKRdekrety[0];
                if ((!dbRDekret.IsFKDowNagTrybEdycjiNull()) && (dbRDekret.FKDowNagTrybEdycji))
                {
                    operBlokujacy = dbRDekret.FKDowNagOperEdycji;
                }
            }

            return operBlokujacy;
        }
        #endregion


        /// <summary>
        /// Lazily yields the settlement rows ready to save: both WN and MA keys set, RozliczFun
        /// ticked and KwotaFun non-zero. A negative KwotaFun passes the filter, and the filter is
        /// applied while the caller enumerates.
        /// </summary>
        public IEnumerable<DSUzgadnianieRozrachunkow.RozliczeniaRow> DajWierszeDoRozliczenia(DSUzgadnianieRozrachunkow ds)
        {
            foreach(DSUzgadnianieRozrachunkow.RozliczeniaRow r in ds.Rozliczenia)
            {
                if (!r.IsOkresOWNNull() && !r.IsOkresOMANull()
                    && !r.IsRozliczFunNull() && r.RozliczFun && !r.IsKwotaFunNull() && r.KwotaFun != 0m)
                {
                    yield return r;
                }
            }
        }

        /// <summary>
        /// Builds a new dataset of proposed compensations. Within each currency, WN rows are paired
        /// with MA rows in table order, and the smaller remaining balance of each pair becomes that
        /// pair's KwotaFun.
        /// </summary>
        public DSUzgadnianieRozrachunkow DajKolejkeRozliczenKompensat(DSUzgadnianieRozrachunkow ds)
        {
            DSUzgadnianieRozrachunkow dk = new DSUzgadnianieRozrachunkow();

            //zachowanie RDekretów
            dk.FKRdekrety.Merge(ds.FKRdekrety);

            // Currencies come from both sides. A row with a WN currency joins the WN list of that
            // currency and, if it also has an MA currency, the MA list of that one.
            var uwzglednianeWalutyRozliczen = ds.Rozliczenia.Where(r => !r.IsSyWalRozlWNNull()).Select(r => r.SyWalRozlWN)
                .Union(ds.Rozliczenia.Where(r => !r.IsSyWalRozlMANull()).Select(r => r.SyWalRozlMA)).Distinct().ToArray();

            for (int gw = 0; gw < uwzglednianeWalutyRozliczen.Length; gw++)
            {
                string uwzgledniaWalute = uwzglednianeWalutyRozliczen[gw];

                var rozliczeniaWN = ds.Rozliczenia.Where(r => !r.IsSyWalRozlWNNull() && (r.SyWalRozlWN == uwzgledniaWalute)).ToArray();
                var rozliczeniaMA = ds.Rozliczenia.Where(r => !r.IsSyWalRozlMANull() && (r.SyWalRozlMA == uwzgledniaWalute)).ToArray();

                // A currency with rows on only one side produces no pairs at all.
                if(rozliczeniaWN.Length > 0 && rozliczeniaMA.Length > 0)
                {
                    int iWN = 0; //indeks rozliczenia WN
                    int iMA = 0; //indeks rozliczenia MA
                    var rWN = rozliczeniaWN[iWN];
                    var rMA = rozliczeniaMA[iMA];

                    decimal saldoWN = rWN.SaldoWN;
                    decimal saldoMA = rMA.SaldoMA;

                    // Two-pointer walk. WN balances 100 and 50 against one MA balance 120 give a
                    // first pair of 100 (WN row used up, 20 left on MA) and a second pair of 20
                    // (MA list exhausted); the loop then stops with 30 of WN unpaired.
                    while ((rWN != null) && (rMA != null))
                    {
                        decimal suma = Math.Min(saldoWN, saldoMA);

                        //rozliczenia
                        DSUzgadnianieRozrachunkow.RozliczeniaRow rozliczenie = dk.Rozliczenia.NewRozliczeniaRow();

                        rozliczenie.NrParyWN = rWN.NrParyWN;
                        rozliczenie.OkresOWN = rWN.OkresOWN;
                        rozliczenie.RokWN = rWN.RokWN;
                        rozliczenie.MiesWN = rWN.MiesWN;
                        rozliczenie.DowodNrWN = rWN.DowodNrWN;
                        rozliczenie.NrPozycjiKsWN = rWN.NrPozycjiKsWN;
                        rozliczenie.NrDekretuWN = rWN.NrDekretuWN;
                        rozliczenie.ZStronyWN = rWN.ZStronyWN;
                        rozliczenie.NrPozycjiRozrWN = rWN.NrPozycjiRozrWN;
                        if (!rWN.IsCustKontoRodzWNNull())
                        {
                            rozliczenie.CustKontoRodzWN = rWN.CustKontoRodzWN;
                        }
                        if (!rWN.IsCustNrDowNrPozNrDekNrRozWNNull())
                        {
                            rozliczenie.CustNrDowNrPozNrDekNrRozWN = rWN.CustNrDowNrPozNrDekNrRozWN;
                        }
                        if (!rWN.IsSyWalRozlWNNull())
                        {
                            rozliczenie.SyWalRozlWN = rWN.SyWalRozlWN;
                        }
                        if (!rWN.IsCustWalutaWNNull())
                        {
                            rozliczenie.CustWalutaWN = rWN.CustWalutaWN;
                        }
                        // SaldoWN and SaldoMA copied into a pair are the full balances of the
                        // source rows, not what is left after earlier pairs; only KwotaFun carries
                        // the running remainder.
                        rozliczenie.SaldoWN = rWN.SaldoWN;
                        if (!rWN.IsCustSaldoWalPlnWNNull())
                        {
                            rozliczenie.CustSaldoWalPlnWN = rWN.CustSaldoWalPlnWN;
                        }

                        rozliczenie.NrParyMA = rMA.NrParyMA;
                        rozliczenie.OkresOMA = rMA.OkresOMA;
                        rozliczenie.RokMA = rMA.RokMA;
                        rozliczenie.MiesMA = rMA.MiesMA;
                        rozliczenie.DowodNrMA = rMA.DowodNrMA;
                        rozliczenie.NrPozycjiKsMA = rMA.NrPozycjiKsMA;
                        rozliczenie.NrDekretuMA = rMA.NrDekretuMA;
                        rozliczenie.ZStronyMA = rMA.ZStronyMA;
                        rozliczenie.NrPozycjiRozrMA = rMA.NrPozycjiRozrMA;
                        if (!rMA.IsCustKontoRodzMANull())
                        {
                            rozliczenie.CustKontoRodzMA = rMA.CustKontoRodzMA;
                        }
                        if (!rMA.IsCustNrDowNrPozNrDekNrRozMANull())
                        {
                            rozliczenie.CustNrDowNrPozNrDekNrRozMA = rMA.CustNrDowNrPozNrDekNrRozMA;
                        }
                        if (!rMA.IsSyWalRozlMANull())
                        {
                            rozliczenie.SyWalRozlMA = rMA.SyWalRozlMA;
                        }
                        if (!rMA.IsCustWalutaMANull())
                        {
                            rozliczenie.CustWalutaMA = rMA.CustWalutaMA;
                        }
                        rozliczenie.SaldoMA = rMA.SaldoMA;
                        if (!rMA.IsCustSaldoWalPlnMANull())
                        {
                            rozliczenie.CustSaldoWalPlnMA = rMA.CustSaldoWalPlnMA;
                        }

                        // Each pair is pre-ticked, so DajWierszeDoKompensowania and
                        // DajWierszeDoRozliczenia pick it up whenever its KwotaFun is non-zero.
                        rozliczenie.RozliczFun = true;
                        rozliczenie.KwotaFun = suma;

                        saldoWN -= suma;
                        saldoMA -= suma;

                        // A side moves on once its remainder reaches zero or less. When both reach
                        // zero in the same step, both sides advance.
                        if (saldoWN <= 0m)
                        {
                            iWN++;
                            if (iWN < rozliczeniaWN.Length)
                            {
                                rWN = rozliczeniaWN[iWN];
                                saldoWN = rWN.SaldoWN;
                            }
                            else
                            {
                                rWN = null;
                            }
                        }

                        if (saldoMA <= 0m)
                        {
                            iMA++;
                            if (iMA < rozliczeniaMA.Length)
                            {
                                rMA = rozliczeniaMA[iMA];
                                saldoMA = rMA.SaldoMA;
                            }
                            else
                            {
                                rMA = null;
                            }
                        }

                        dk.Rozliczenia.AddRozliczeniaRow(rozliczenie);
                    }
                }
            }

            return dk;
        }

        /// <summary>
        /// Applies the same filter as DajWierszeDoRozliczenia, here to the rows of a compensation
        /// dataset built by DajKolejkeRozliczenKompensat.
        /// </summary>
        public IEnumerable<DSUzgadnianieRozrachunkow.RozliczeniaRow> DajWierszeDoKompensowania(DSUzgadnianieRozrachunkow ds)
        {
            foreach (DSUzgadnianieRozrachunkow.RozliczeniaRow r in ds.Rozliczenia)
            {
                if (!r.IsOkresOWNNull() && !r.IsOkresOMANull()
                    && !r.IsRozliczFunNull() && r.RozliczFun && !r.IsKwotaFunNull() && r.KwotaFun != 0m)
                {
                    yield return r;
                }
            }
        }

        /// <summary>
        /// Sets CustNrPrezentacji on each posting to its 0-based position inside its
        /// settlement-type group, in the order given by the settlement algorithm and payment
        /// method. When no usable algorithm is found, nothing is numbered.
        /// </summary>
        public void UstawKolejkeDekretow(string sySlow, string analityka, DSUzgadnianieRozrachunkow.XTPKOpisDataTable tabelaKont, DSUzgadnianieRozrachunkow.FKRdekretyDataTable tabelaDekretow)
        {
            var grupyRozrachTran = tabelaDekretow.GroupBy(d => d.FKRozrachTranRozrachTran).Select(grupa =>  new
            {
                RozrachTran = grupa.Key,
                Dekrety = grupa.ToArray()
            }).ToArray();

            // ToDictionary throws on a duplicate Konto in tabelaKont, and the lookups below throw
            // when a posting's OstatnieKonto is missing from it. A null Metoda or Algorytm is
            // mapped to an empty string.
            var kontoMetodaDict = tabelaKont.ToDictionary(k => k.Konto, k => k.IsMetodaNull() ? "" : k.Metoda);
            var kontoAlgorytmDict = tabelaKont.ToDictionary(k => k.Konto, k => k.IsAlgorytmNull() ? "" : k.Algorytm);

            //potrzebne w przypadku gdy mamy rozlicznie Nale i Zoba i kolejnośc się liczy z algorytmu
            int iloscAlgorytmow = grupyRozrachTran.SelectMany(grupa => grupa.Dekrety).Select(d => kontoAlgorytmDict[d.OstatnieKonto]).Distinct().Count();
            // Algorithms are counted over all postings, methods only over N and Z postings. An
            // empty string counts as one distinct value.
            int iloscMetod = grupyRozrachTran.Where(grupa => grupa.RozrachTran == "N" || grupa.RozrachTran == "Z")
                .SelectMany(grupa => grupa.Dekrety).Select(d => kontoMetodaDict[d.OstatnieKonto]).Distinct().Count();

            string algorytm;
            string metodaZaplat;
            if (iloscAlgorytmow > 1 && iloscMetod > 1) //oba warunki spełnione gdy rozliczenie jest należności i zob
            {
                // When the accounts disagree on both counts, the settings are read for the
                // analytic with a null account. If grupaRoz is set, the group's settings are used
                // instead; a missing record or group leaves the algorithm empty, so nothing is
                // numbered.
                FKRozrachunkiCechy cecha = FKRozrachunkiCechy.DajObiektDlaKontoIAnalityka(okres.okresO, null, analityka);

                if (cecha != null)
                {

                    if (!cecha.grupaRoz.HasValue)
                    {
                        algorytm = cecha.algRoz;
                        metodaZaplat = cecha.metRoz;
                    }
                    else
                    {
                        FKRozrachunkiGrupy grupaRozrach = FKRozrachunkiGrupy.DajObiekt(okres.okresO, cecha.grupaRoz.Value);

                        if (grupaRozrach != null)
                        {
                            algorytm = grupaRozrach.algRoz;
                            metodaZaplat = grupaRozrach.metRoz;
                        }
                        else
                        {
                            algorytm = "";
                            metodaZaplat = "";
                        }
                    }
                }
                else
                {
                    algorytm = "";
                    metodaZaplat = "";
                }
            }
            else
            {
                // Otherwise the first posting's algorithm and the first N or Z posting's method
                // apply. With no postings the algorithm is null and nothing is numbered; with no N
                // or Z posting the method is null, which is not "FIFO".
                algorytm = (from grupa in grupyRozrachTran
                           from d in grupa.Dekrety
                           select kontoAlgorytmDict[d.OstatnieKonto]).FirstOrDefault();

                metodaZaplat = (from grupa in grupyRozrachTran
                               where grupa.RozrachTran == "N" || grupa.RozrachTran == "Z"
                               from d in grupa.Dekrety
                               select kontoMetodaDict[d.OstatnieKonto]).FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(algorytm))
            {
                foreach (var grupa in grupyRozrachTran)
                {
                    bool czyFIFO;

                    // Payments (R) are always sorted ascending. N and Z are sorted ascending only
                    // when the method is exactly "FIFO" (case-sensitive), and descending for any
                    // other method.
                    if (grupa.RozrachTran == "R")
                    {
                        czyFIFO = true;
                    }
                    else
                    {
                        if (metodaZaplat == "FIFO")
                        {
                            czyFIFO = true;
                        }
                        else
                        {
                            czyFIFO = false;
                        }
                    }

                    DSUzgadnianieRozrachunkow.FKRdekretyRow[] niePrzenumerowane = null;

                    // Algorithm names are compared case-insensitively under the current culture.
                    // Para sorts by NrPary in string order, Data by operation date, Termin by
                    // DekretDtZaplaty for R and DekretTermZapl otherwise, Kolejność by preparation
                    // date. An unknown name leaves the group unnumbered.
                    if (string.Equals(algorytm, "Para", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (czyFIFO)
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderBy(d => d.NrPary).ToArray();
                        }
                        else
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderByDescending(d => d.NrPary).ToArray();
                        }
                    }
                    else if (string.Equals(algorytm, "Data", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if(czyFIFO)
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderBy(d => d.FKDowNagDowodDtOperacji).ToArray();
                        }
                        else
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderByDescending(d => d.FKDowNagDowodDtOperacji).ToArray();
                        }
                    }
                    else if (string.Equals(algorytm, "Termin", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (grupa.RozrachTran == "R")
                        {
                            if(czyFIFO)
                            {
                                // A missing date is replaced by DateTime.MaxValue, so such
                                // postings sort last when ascending and first when descending.
                                niePrzenumerowane = grupa.Dekrety.OrderBy(d => d.IsDekretDtZaplatyNull() ? DateTime.MaxValue : d.DekretDtZaplaty).ToArray();
                            }
                            else
                            {
                                niePrzenumerowane = grupa.Dekrety.OrderByDescending(d => d.IsDekretDtZaplatyNull() ? DateTime.MaxValue : d.DekretDtZaplaty).ToArray();
                            }
                        }
                        else
                        {
                            if (czyFIFO)
                            {
                                niePrzenumerowane = grupa.Dekrety.OrderBy(d => d.IsDekretTermZaplNull() ? DateTime.MaxValue : d.DekretTermZapl).ToArray();
                            }
                            else
                            {
                                niePrzenumerowane = grupa.Dekrety.OrderByDescending(d => d.IsDekretTermZaplNull() ? DateTime.MaxValue : d.DekretTermZapl).ToArray();
                            }
                        }
                    }
                    else if (string.Equals(algorytm, "Kolejność", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (czyFIFO)
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderBy(d => d.FKDowNagDowodDtSporzadzenia).ToArray();
                        }
                        else
                        {
                            niePrzenumerowane = grupa.Dekrety.OrderByDescending(d => d.FKDowNagDowodDtSporzadzenia).ToArray();
                        }
                    }

                    if(niePrzenumerowane != null)
                    {
                        // Numbering restarts at 0 in every group, so a group of three postings
                        // gets 0, 1 and 2 regardless of other groups.
                        for (int i = 0; i < niePrzenumerowane.Length; i++)
                        {
                            niePrzenumerowane[i].CustNrPrezentacji = i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one pair number on all selected postings inside one transaction. The database row
        /// is updated when it exists, a matching sub-posting of the edited document when one is
        /// found, and the displayed row in every case.
        /// </summary>
        internal void ZmienNrParyRDekretow(DSUzgadnianieRozrachunkow.FKRdekretyRow[] zaznaczoneRDekrety, string nrPary, DSFKObslugaDowodu.FKDekretyRow dekretWEdycji = null)
        {
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                foreach (DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretRow in zaznaczoneRDekrety)
                {
                    FKRDekrety rDekret = FKRDekrety.DajObiekt(rDekretRow.OkresO, rDekretRow.Rok, rDekretRow.Mies, rDekretRow.DowodNr,
                        rDekretRow.NrPozycjiKs, rDekretRow.NrDekretu, rDekretRow.ZStrony, rDekretRow.NrPozycjiRozr);
                    if(rDekret != null)
                    {
                        rDekret.nrPary = nrPary;
                        rDekret.Modyfikuj();
                    }
                    if(dekretWEdycji != null)
                    {
                        // The sub-posting in the edited document is matched on period, year,
                        // month, document number, decree number, side and sub-posting number.
                        var rdekretWEdycji = dekretWEdycji.GetFKRDekretyRows().FirstOrDefault(r => r.OkresO == rDekretRow.OkresO && r.Rok == rDekretRow.Rok && r.Mies == rDekretRow.Mies
                            && r.DowodNr == rDekretRow.DowodNr && r.NrDekretu == rDekretRow.NrDekretu && r.ZStrony == rDekretRow.ZStrony
                            && r.NrPozycjiRozr == rDekretRow.NrPozycjiRozr);
                        if(rdekretWEdycji != null)
                        {
                            rdekretWEdycji.NrPary = nrPary;
                        }
                    }

                    // The displayed row is updated even when no database row was found, so the
                    // grid always shows the new pair number.
                    rDekretRow.NrPary = nrPary; //aktualizować także widok RDekretów z poziomu edytowania
                }

                // Reached only when every iteration finished; an exception in any of them skips
                // this call for the whole batch.
                tran.ZatwierdzPrzyDispose();
            }
        }

        #region [zapis rozliczenia w bazie]
        /// <summary>
        /// Saves each ticked settlement row in its own transaction. Per row it picks dekretGestsza
        /// and dekretRzadsza, computes signed amounts, checks that both postings are unchanged and
        /// unblocked, writes to the main or temporary table, calls RSAquaIntegration when enabled,
        /// and then updates both postings.
        /// </summary>
        public void ZapiszUzgadnianieRozrachunkow(DSUzgadnianieRozrachunkow ds, 
            int? dowodEdytowanyOkresO, int? dowodEdytowanyRok, int? dowodEdytowanyMies, string dowodEdytowanyNr, DSFKObslugaDowodu dsObslugaDowodu,
            List<PrzenumerowanieDekretu> przenumerowanieWDataSet)
        {
            int rw = 1;//1 gdy rozliczenie; -1 gdy anulujemy
            
            //pobranie informacji czy należy integrować z systemem RS Aqua przy rozliczaniu dokumentów
            UtilParams up = UtilParams.DajObiekt("RSAQUA_PAR", "Konto1");

            // Integration is enabled whenever the RSAQUA_PAR/Konto1 parameter exists with a
            // non-empty value; the value itself is not used otherwise here.
            bool czyIntegrowacZRSAqua = up != null && up.wartosc != null && up.wartosc != "";

            foreach (DSUzgadnianieRozrachunkow.RozliczeniaRow rozliczenie in DajWierszeDoRozliczenia(ds))
            {
                // One transaction per row, so rows before a failing one have already passed
                // ZatwierdzPrzyDispose in their own transactions.
                using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
                {
                    DSUzgadnianieRozrachunkow.FKRdekretyRow dekretWN = DajRDekretWN(rozliczenie);
                    DSUzgadnianieRozrachunkow.FKRdekretyRow dekretMA = DajRDekretMA(rozliczenie);

                    // A row whose WN or MA posting is not loaded in ds.FKRdekrety is skipped
                    // silently, with no write and no error.
                    if (dekretWN != null && dekretMA != null)
                    {
                        //gęstsza
                        DSUzgadnianieRozrachunkow.FKRdekretyRow dekretGestsza, dekretRzadsza;
                        // For equal settlement types, dekretGestsza is the posting with the later
                        // preparation date, and WN wins ties. For different types it is WN when WN
                        // is a payment (R), otherwise MA.
                        if (dekretWN.FKRozrachTranRozrachTran == dekretMA.FKRozrachTranRozrachTran)
                        {
                            if (dekretWN.FKDowNagDowodDtSporzadzenia >= dekretMA.FKDowNagDowodDtSporzadzenia)
                            {
                                dekretGestsza = dekretWN;
                                dekretRzadsza = dekretMA;
                            }
                            else
                            {
                                dekretGestsza = dekretMA;
                                dekretRzadsza = dekretWN;
                            }
                        }
                        else if (dekretWN.FKRozrachTranRozrachTran == "R")
                        {
                            dekretGestsza = dekretWN;
                            dekretRzadsza = dekretMA;
                        }
                        else
                        {
                            dekretGestsza = dekretMA;
                            dekretRzadsza = dekretWN;
                        }

                        int okresO, rok, mies, ostatniOkresO;
                        string ostatnieKonto;

                        // Packs period, year and month into one number for comparison. OkresO 2,
                        // Rok 30, Mies 4 gives 2003004, which beats 2002912 from Rok 29, Mies 12;
                        // the later posting supplies the settlement's period, last period and last
                        // account.
                        if ((dekretGestsza.OkresO * 1000000 + dekretGestsza.Rok * 100 + dekretGestsza.Mies)
                            >= (dekretRzadsza.OkresO * 1000000 + dekretRzadsza.Rok * 100 + dekretRzadsza.Mies))
                        {
                            okresO = dekretGestsza.OkresO;
                            rok = dekretGestsza.Rok;
                            mies = dekretGestsza.Mies;
                            ostatniOkresO = dekretGestsza.OstatniOkresO;
                            ostatnieKonto = dekretGestsza.OstatnieKonto;
                        }
                        else
                        {
                            okresO = dekretRzadsza.OkresO;
                            rok = dekretRzadsza.Rok;
                            mies = dekretRzadsza.Mies;
                            ostatniOkresO = dekretRzadsza.OstatniOkresO;
                            ostatnieKonto = dekretRzadsza.OstatnieKonto;
                        }

                        // dataOd of the last period is passed into the new settlement record
                        // below.
                        XOkresy okresRozliczenia = XOkresy.DajXOkres(ostatniOkresO);

                        // The pair number is the login followed by a new GUID in D format (36
                        // characters with hyphens), so every saved settlement gets a distinct
                        // NrPary.
                        string nrPary = upr.Login + Guid.NewGuid().ToString("D"); //dodanie prefiksu dla wierszy tymczasowych ależy koniecznie doklejać prefix do NrPary

                        // The settlement takes Math2.Max of the two preparation dates and
                        // Math2.Max of the two operation dates.
                        DateTime dataSporzadzenia = Math2.Max(dekretWN.FKDowNagDowodDtSporzadzenia, dekretMA.FKDowNagDowodDtSporzadzenia);
                        DateTime dataOperacji = Math2.Max(dekretWN.FKDowNagDowodDtOperacji, dekretMA.FKDowNagDowodDtOperacji);

                        decimal kwotaRozlWN, kwotaRozlWalWN, kwotaRozlMA, kwotaRozlWalMA;
                        bool rKursowa;
                        // If either posting has RKursowa B, Z or R, the currency amount is left at
                        // zero and only the PLN amount is settled.
                        if(dekretWN.RKursowa == "B" || dekretWN.RKursowa == "Z" 
                            || dekretWN.RKursowa == "R" || dekretMA.RKursowa == "B"
                            || dekretMA.RKursowa == "Z" || dekretMA.RKursowa == "R")
                        {
                            rKursowa = true;
                        }
                        else
                        {
                            rKursowa = false;
                        }

                        // The amount goes on the side opposite to dekretRzadsza. PLN settlements
                        // use KwotaFun for the PLN column; other currencies use CustKwotaPlnFun
                        // there, while the currency column takes KwotaFun. Example: dekretRzadsza
                        // on MA, WalutaFun EUR, KwotaFun 100, CustKwotaPlnFun 430, no RKursowa
                        // flag gives WN 430, WalWN 100, MA 0, WalMA 0.
                        if (dekretRzadsza.ZStrony == "MA")
                        {
                            if (rozliczenie.WalutaFun == "PLN")
                            {
                                kwotaRozlWN = rozliczenie.IsKwotaFunNull() ? 0m : rozliczenie.KwotaFun;
                            }
                            else
                            {
                                kwotaRozlWN = rozliczenie.IsCustKwotaPlnFunNull() ? 0m : rozliczenie.CustKwotaPlnFun;
                            }

                            kwotaRozlMA = 0m;

                            if(rKursowa)
                            {
                                kwotaRozlWalWN = 0m;
                            }
                            else
                            {
                                kwotaRozlWalWN = (rozliczenie.IsKwotaFunNull() ? 0m : rozliczenie.KwotaFun);
                            }

                            kwotaRozlWalMA = 0m;
                        }
                        else
                        {
                            if (rozliczenie.WalutaFun == "PLN")
                            {
                                kwotaRozlMA = rozliczenie.IsKwotaFunNull() ? 0m : rozliczenie.KwotaFun;
                            }
                            else
                            {
                                kwotaRozlMA = rozliczenie.IsCustKwotaPlnFunNull() ? 0m : rozliczenie.CustKwotaPlnFun;
                            }

                            kwotaRozlWN = 0m;

                            if (rKursowa)
                            {
                                kwotaRozlWalMA = 0m;
                            }
                            else
                            {
                                kwotaRozlWalMA = (rozliczenie.IsKwotaFunNull() ? 0m : rozliczenie.KwotaFun);
                            }

                            kwotaRozlWalWN = 0m;
                        }

                        // When dekretRzadsza's WN and MA balances sum to less than zero, all four
                        // amounts flip sign, so the WN 430 of the example above becomes -430.
                        if((dekretRzadsza.SaldoRozlWN + dekretRzadsza.SaldoRozlMA) < 0m)
                        {
                            kwotaRozlWN = -kwotaRozlWN;
                            kwotaRozlMA = -kwotaRozlMA;
                            kwotaRozlWalWN = -kwotaRozlWalWN;
                            kwotaRozlWalMA = -kwotaRozlWalMA;
                        }

                        // The type code is "R" followed by the two postings' settlement types,
                        // dekretGestsza first. A payment settled against a receivable gives "RRN".
                        // Creation and modification are both stamped with the login and the local
                        // time.
                        FKRDekretyRozliczenia rozliczenieRow = new FKRDekretyRozliczenia(okresO, rok, mies,
                            nrPary, dekretGestsza.OkresO, dekretGestsza.Rok, dekretGestsza.Mies, dekretGestsza.DowodNr, dekretGestsza.NrPozycjiKs, dekretGestsza.NrDekretu, dekretGestsza.ZStrony, dekretGestsza.NrPozycjiRozr,
                            dekretRzadsza.OkresO, dekretRzadsza.Rok, dekretRzadsza.Mies, dekretRzadsza.DowodNr, dekretRzadsza.NrPozycjiKs, dekretRzadsza.NrDekretu, dekretRzadsza.ZStrony, dekretRzadsza.NrPozycjiRozr,
                            kwotaRozlWN, kwotaRozlMA,
                            kwotaRozlWalWN, kwotaRozlWalMA,
                            "R" + dekretGestsza.FKRozrachTranRozrachTran + dekretRzadsza.FKRozrachTranRozrachTran,
                            dataSporzadzenia, dataOperacji, rw, 
                            false, null, okresRozliczenia.dataOd, ostatniOkresO, ostatnieKonto, upr.Login, DateTime.Now, upr.Login, DateTime.Now);

                        // Both postings are checked against the database just before writing. The
                        // edited document key lets postings of that document pass even while their
                        // document is in edit mode.
                        RodzajZmianyRDekretuEnum zmWN = CzyRDekretUleglZmianie(dekretWN, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr);
                        RodzajZmianyRDekretuEnum zmMA = CzyRDekretUleglZmianie(dekretMA, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr);

                        if (zmWN == RodzajZmianyRDekretuEnum.BlokadaDowodu || zmWN == RodzajZmianyRDekretuEnum.ZmianaDanych 
                            || zmMA == RodzajZmianyRDekretuEnum.BlokadaDowodu || zmMA == RodzajZmianyRDekretuEnum.ZmianaDanych)
                        {
                            // Throwing here skips ZatwierdzPrzyDispose for this row only; the rows
                            // of earlier iterations are not affected.
                            throw new System.Data.ConstraintException("Dekret uległ zmianie lub dowód zablokowany. Nr pary: " + rozliczenie.NrParyWN
                                +", zmiana WN: "+zmWN.ToString() + ", zmiana MA: " + zmMA.ToString());
                        }

                        // When all four parts of an edited document key are given and either
                        // posting belongs to that document, the settlement goes to the temporary
                        // table under the user's login. Every other settlement is written to the
                        // main table.
                        if(dowodEdytowanyOkresO != null && dowodEdytowanyRok != null && dowodEdytowanyMies != null && dowodEdytowanyNr != null)
                        {
                            if((dekretWN.OkresO == dowodEdytowanyOkresO && dekretWN.Rok == dowodEdytowanyRok && dekretWN.Mies == dowodEdytowanyMies && dekretWN.DowodNr == dowodEdytowanyNr)
                                || (dekretMA.OkresO == dowodEdytowanyOkresO && dekretMA.Rok == dowodEdytowanyRok && dekretMA.Mies == dowodEdytowanyMies && dekretMA.DowodNr == dowodEdytowanyNr))
                            {
                                //gdy jedno z rozliczeń dotyczy edytowanych dekretów to do tabeli tymczasowej

                                FKRDekretyRozliczenia.DopiszDoTemp(rozliczenieRow, upr.Login);
                            }
                            else
                            {
                                rozliczenieRow.Dopisz();
                            }
                        }
                        else
                        {
                            rozliczenieRow.Dopisz();
                        }

                        // The integration call runs inside the same transaction as the write,
                        // before the postings' balances are updated.
                        if (czyIntegrowacZRSAqua)
                        {
                            RSAquaIntegration.PrzetwarzajFKRDekretyRozliczenia(rozliczenieRow, upr, okres);
                        }

                        // Direction false means saving, so the first posting's balance is reduced
                        // and the second's raised. Edited-document rows in dsObslugaDowodu are
                        // updated as well.
                        AktualizujRDekretyWgRozliczenia(rozliczenieRow, false, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr, dsObslugaDowodu, przenumerowanieWDataSet);

                        tran.ZatwierdzPrzyDispose();
                    }
                }
            }
        }
        #endregion

        #region [zapis kasowania rozliczenia w bazie]

        /// <summary>
        /// Removes every temporary settlement of one document in a single transaction. The document
        /// is passed as the edited one with no dataset, so its own postings are updated only where
        /// they exist in the database; a missing posting of another document still throws.
        /// </summary>
        public void UsunRozliczeniaDowoduTymczasowe(int okresO, int rok, int mies, string dowodNr)
        {
            DataSet ds = new DataSet();
            // Loads from the temporary table only; main-table settlements of the document are not
            // touched.
            FKRDekretyRozliczenia.DajWszystkoDlaDowoduZTabeliTemp(okresO, rok, mies, dowodNr, ds);

            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                foreach (DataRow wierszRozliczenia in ds.Tables[0].Rows)
                {
                    FKRDekretyRozliczenia rozliczenie = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(wierszRozliczenia);

                    UsunRozliczenieRozrachunkow(rozliczenie, true, okresO, rok, mies, dowodNr, null, null);
                }

                tran.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Usunięcie rozliczenia, w którym występuje rozliczany dekret
        /// </summary>
        public void UsunRozliczeniaDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            ,bool pomijajBrakiDataSet = true)
        {
            // Delegates with neither a side nor a sub-posting number, only the decree key.
            this.UsunRozliczeniaDekretuLubRDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, null, null, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
        }

        /// <summary>
        /// Usunięcie rozliczenia, w którym występuje rozliczany dekret
        /// </summary>
        public void UsunRozliczeniaDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet = true)
        {
            // Delegates with the side given and no sub-posting number.
            this.UsunRozliczeniaDekretuLubRDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, null, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
        }
        
        /// <summary>
        /// Usunięcie rozliczenia, w którym występuje rozliczany dekret
        /// </summary>
        public void UsunRozliczeniaRDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int nrPoyzcjiRozr
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet = true)
        {
            // Delegates with the full sub-posting key.
            this.UsunRozliczeniaDekretuLubRDekretu(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPoyzcjiRozr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
        }

        /// <summary>
        /// Usunięcie rozliczenia, w którym występuje rozliczany dekret
        /// </summary>
        private void UsunRozliczeniaDekretuLubRDekretu(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int? nrPozycjiRozr
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet)
        {
            // Removes the main-table and then the temporary-table settlements of a decree or
            // sub-posting inside one outer transaction. Each single removal opens its own
            // transaction through UsunRozliczenieRozrachunkow.
            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())
            {
                int nrPozycji = nrPozycjiKs;
                // The current numbers are passed to the query. They are replaced only when the
                // renumbering list maps the current numbers back to the original ones.
                int nrDekretuX = nrDekretu; //w przypadku gdy pozycja lub nr dekretu o wartości -1 zostanie przekazana do funkcji wyboru to zostaną zwrócone wszystkie wiersze

                // The match needs both current numbers. For example, an entry with current item 3
                // and decree 2 that was originally item 5 and decree 1 makes the main-table query
                // use 5 and 1.
                var przenumerowanie = przenumerowanieWDataSet == null ? null 
                    : przenumerowanieWDataSet.FirstOrDefault(p => p.aktualnyNrPozycji == nrPozycjiKs && p.aktualnyNrDekretu == nrDekretu);
                
                if (przenumerowanie != null)
                {
                    nrPozycji = przenumerowanie.pierwotnyNrPozycji;
                    nrDekretuX = przenumerowanie.pierwotnyNrDekretu;
                }

                DataSet ds = new DataSet();
                FKRDekretyRozliczenia.DajWszystkoDlaDekretuLubRDekretu(okresO, rok, mies, dowodNr, nrPozycji, nrDekretuX, zStrony, nrPozycjiRozr, ds);

                foreach (DataRow wierszRozliczenia in ds.Tables[0].Rows)
                {
                    FKRDekretyRozliczenia rozliczenie = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(wierszRozliczenia);

                    // Main-table rows are removed with the temporary flag false. The document is
                    // passed as the edited key, so its postings can also be updated in
                    // dsObslugaDowodu.
                    UsunRozliczenieRozrachunkow(rozliczenie, false, okresO, rok, mies, dowodNr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
                }

                // Clear keeps the table schema. The temporary-table loader receives nrPozycjiKs
                // and nrDekretu as passed, not the renumbered values.
                ds.Clear();
                FKRDekretyRozliczenia.DajWszystkoDlaDekretuLubRDekretuZTabeliTemp(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, ds);

                foreach (DataRow wierszRozliczenia in ds.Tables[0].Rows)
                {
                    FKRDekretyRozliczenia rozliczenie = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia(wierszRozliczenia);

                    // Temporary rows go through the same balance update, with the delete aimed at
                    // the temporary table.
                    UsunRozliczenieRozrachunkow(rozliczenie, true, okresO, rok, mies, dowodNr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
                }

                tran.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Reloads the stored settlement behind a displayed row, from the temporary or main table
        /// depending on TabelaTemp, and removes it through the overload below with the same flag.
        /// </summary>
        public void UsunRozliczenieRozrachunkow(DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow rozliczenieRow
            , int? dowodEdytowanyOkresO, int? dowodEdytowanyRok, int? dowodEdytowanyMies, string dowodEdytowanyNr
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet = false)
        {
            FKRDekretyRozliczenia rozliczenie;

            if(rozliczenieRow.TabelaTemp)
            {
                rozliczenie = FKRDekretyRozliczenia.DajObiektZTemp(rozliczenieRow.OkresORozliczenia, rozliczenieRow.RokRozliczenia
                    , rozliczenieRow.MiesRozliczenia, rozliczenieRow.NrRozliczenia);

                this.UsunRozliczenieRozrachunkow(rozliczenie, true, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
            }
            else
            {
                rozliczenie = FKRDekretyRozliczenia.DajObiekt(rozliczenieRow.OkresORozliczenia, rozliczenieRow.RokRozliczenia
                    , rozliczenieRow.MiesRozliczenia, rozliczenieRow.NrRozliczenia);

                this.UsunRozliczenieRozrachunkow(rozliczenie, false, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
            }
        }

        /// <summary>
        /// Deletes one settlement and reverses its effect on both postings inside one transaction.
        /// The RSAquaIntegration removal runs only after that transaction block has been disposed.
        /// </summary>
        public void UsunRozliczenieRozrachunkow(FKRDekretyRozliczenia rozliczenie, bool czyRozliczenieZTabeliTemp
            , int? dowodEdytowanyOkresO, int? dowodEdytowanyRok, int? dowodEdytowanyMies, string dowodEdytowanyNr
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet = false)
        {
            // The integration switch is read before the delete with the same rule used when
            // saving.
            UtilParams up = UtilParams.DajObiekt("RSAQUA_PAR", "Konto1");
            bool czyIntegrowacZRSAqua = up != null && up.wartosc != null && up.wartosc != "";

            using (ITransakcjaBD tran = IoC.DajObiekt<ITransakcjaBD>())            
            {
                if (czyRozliczenieZTabeliTemp)
                {
                    FKRDekretyRozliczenia.UsunZTemp(rozliczenie);
                }
                else
                {
                    rozliczenie.Usun();
                }

                // Called with czyRozliczenieUsuwane true, so amounts are applied with direction -1
                // and statuses come from the settlements that are still left.
                AktualizujRDekretyWgRozliczenia(rozliczenie, true, dowodEdytowanyOkresO, dowodEdytowanyRok, dowodEdytowanyMies, dowodEdytowanyNr, dsObslugaDowodu, przenumerowanieWDataSet, pomijajBrakiDataSet);
                
                tran.ZatwierdzPrzyDispose();
            }

            if (czyIntegrowacZRSAqua)
            {
                RSAquaIntegration.UsunFKRDekretyRozliczenia(rozliczenie, upr, okres);
            }

        }

        /// <summary>
        /// Salda i statusy rozrachunków obu stron rozliczenia (dowód w edycji wskazany kluczem; null – żaden)
        /// </summary>
        public void AktualizujRDekretyWgRozliczenia(FKRDekretyRozliczenia rozliczenie, bool czyRozliczenieUsuwane
            , Pomocnicze.KluczDowodu dowodEdytowany, DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet)
        {
            // Unpacks the key into four nullable parts; a null key means no edited document. It
            // calls the main overload with pomijajBrakiDataSet false, so missing postings throw.
            AktualizujRDekretyWgRozliczenia(rozliczenie, czyRozliczenieUsuwane, dowodEdytowany != null ? (int?)dowodEdytowany.OkresO : null,
                dowodEdytowany != null ? (int?)dowodEdytowany.Rok : null, dowodEdytowany != null ? (int?)dowodEdytowany.Mies : null,
                dowodEdytowany != null ? dowodEdytowany.DowodNr : null, dsObslugaDowodu, przenumerowanieWDataSet);
        }

        /// <summary>
        /// Applies a settlement (direction 1) or its removal (-1) to the two postings it links. The
        /// posting under the plain key fields has the amount difference subtracted, the one under
        /// the …Rozl fields has it added, and each gets status R, C or N.
        /// </summary>
        public void AktualizujRDekretyWgRozliczenia(FKRDekretyRozliczenia rozliczenie, bool czyRozliczenieUsuwane
            , int? dowodEdytowanyOkresO, int? dowodEdytowanyRok, int? dowodEdytowanyMies, string dowodEdytowanyNr
            , DSFKObslugaDowodu dsObslugaDowodu, List<PrzenumerowanieDekretu> przenumerowanieWDataSet
            , bool pomijajBrakiDataSet = false)
        {
            int rw = (czyRozliczenieUsuwane ? -1 : 1);
            
            // The first posting counts as part of the edited document only when all four key parts
            // are given and equal its period, year, month and document number.
            bool rozliczenieDotyczyDowoduEdytowanego = dowodEdytowanyOkresO != null && dowodEdytowanyRok != null && dowodEdytowanyMies != null && !string.IsNullOrEmpty(dowodEdytowanyNr)
                && dowodEdytowanyOkresO == rozliczenie.okresO && dowodEdytowanyRok == rozliczenie.rok && dowodEdytowanyMies == rozliczenie.mies && dowodEdytowanyNr == rozliczenie.dowodNr;
            
            DSFKObslugaDowodu.FKRDekretyRow rdekretWEdycji = null;
            if((dsObslugaDowodu != null) && rozliczenieDotyczyDowoduEdytowanego)
            {
                // Here the renumbering list is searched by original numbers, the opposite of the
                // delete path, so that the row can be found under its current numbers in
                // dsObslugaDowodu.
                int nrDekretu = rozliczenie.nrDekretu.Value;
                int nrPozycji = rozliczenie.nrPozycjiKs.Value;
                var przenumerowanie = przenumerowanieWDataSet == null ? null 
                    : przenumerowanieWDataSet.FirstOrDefault(p => p.pierwotnyNrDekretu == nrDekretu && p.pierwotnyNrPozycji == nrPozycji);
                
                if (przenumerowanie != null)
                {
                    nrDekretu = przenumerowanie.aktualnyNrDekretu;
                    nrPozycji = przenumerowanie.aktualnyNrPozycji;
                }
                // The dataset key columns are Int16, so every numeric key part is narrowed with a
                // cast.
                rdekretWEdycji = dsObslugaDowodu.FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO((Int16)rozliczenie.nrPozycjiRozr, rozliczenie.zStrony, (Int16)nrDekretu, (Int16)nrPozycji
                    , rozliczenie.dowodNr, (Int16)rozliczenie.mies, (Int16)rozliczenie.rok, (Int16)rozliczenie.okresO);
            }

            

            //aktualizacja salda
            FKRDekrety dekretWN = FKRDekrety.DajObiekt(rozliczenie.okresO.Value, rozliczenie.rok.Value,
                        rozliczenie.mies.Value, rozliczenie.dowodNr, rozliczenie.nrPozycjiKs.Value,
                        rozliczenie.nrDekretu.Value, rozliczenie.zStrony, rozliczenie.nrPozycjiRozr.Value);

            // Unless pomijajBrakiDataSet is set, this throws when the posting is missing from the
            // database and not part of the edited document, or when it is part of it but missing
            // from the supplied dataset.
            if ((dekretWN == null && !rozliczenieDotyczyDowoduEdytowanego) || (rozliczenieDotyczyDowoduEdytowanego && dsObslugaDowodu != null && rdekretWEdycji == null))
            {
                if (!pomijajBrakiDataSet)
                {
                    throw new ApplicationException("RDekret nie istnieje (B/R)");
                }
            }

            // The database row is preferred as the source of balances; the dataset row is read
            // only when no database row exists. Both rows get the same result.
            if (dekretWN != null || rdekretWEdycji != null)
            {
                string zStrony = dekretWN != null ? dekretWN.zStrony : rdekretWEdycji.ZStrony;
                decimal saldoRozlWN = dekretWN != null ? dekretWN.saldoRozlWN.Value : rdekretWEdycji.SaldoRozlWN;
                decimal saldoRozlWalWN = dekretWN != null ? dekretWN.saldoRozlWalWN.Value : rdekretWEdycji.SaldoRozlWalWN;
                decimal saldoRozlMA = dekretWN != null ? dekretWN.saldoRozlMA.Value : rdekretWEdycji.SaldoRozlMA;
                decimal saldoRozlWalMA = dekretWN != null ? dekretWN.saldoRozlWalMA.Value : rdekretWEdycji.SaldoRozlWalMA;

                // Example: a first posting on WN with balance 300 and a settlement with
                // kwotaRozlWN 200 and kwotaRozlMA 0. Saving gives 300 - 200 = 100, and removal
                // gives 100 - (-1 × 200) = 300 again.
                if (zStrony == "WN")
                {
                    saldoRozlWN -= ((decimal)rw * (rozliczenie.kwotaRozlWN.Value - rozliczenie.kwotaRozlMA.Value));
                    saldoRozlWalWN -= ((decimal)rw * (rozliczenie.kwotaRozlWalWN.Value - rozliczenie.kwotaRozlWalMA.Value));
                }
                else
                {
                    saldoRozlMA -= ((decimal)rw * (rozliczenie.kwotaRozlMA.Value - rozliczenie.kwotaRozlWN.Value));
                    saldoRozlWalMA -= ((decimal)rw * (rozliczenie.kwotaRozlWalMA.Value - rozliczenie.kwotaRozlWalWN.Value));
                }

                //aktualizacja statusW i statusR - po usunięciu zapisu          
                string dbStatusR, dbStatusWalR;

                // After saving, status R needs all four balances at zero, otherwise C. The
                // currency status looks only at the two currency balances, so a row can be R in
                // currency while C overall.
                if (rw == 1)
                {
                    if (saldoRozlWN == 0m && saldoRozlWalWN == 0m && saldoRozlMA == 0m && saldoRozlWalMA == 0m)
                    {
                        dbStatusR = "R";
                    }
                    else
                    {
                        dbStatusR = "C";
                    }

                    if (saldoRozlWalWN == 0m && saldoRozlWalMA == 0m)
                    {
                        dbStatusWalR = "R";
                    }
                    else
                    {
                        dbStatusWalR = "C";
                    }
                }
                else
                {
                    // On removal, the posting's remaining settlements are read in the current
                    // state. When called from UsunRozliczenieRozrachunkow the settlement has
                    // already been deleted, so zero rows sets both statuses to N whatever the
                    // balances are.
                    DSUzgadnianieRozrachunkow ds = new DSUzgadnianieRozrachunkow();
                    FKRDekretyRozliczenia.DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(rozliczenie.okresO.Value,
                        rozliczenie.rok.Value, rozliczenie.mies.Value, rozliczenie.dowodNr, rozliczenie.nrPozycjiKs.Value, rozliczenie.nrDekretu.Value,
                        rozliczenie.zStrony, rozliczenie.nrPozycjiRozr.Value, StanNaDzienEnum.StanAktualny, null, null, false, ds.FKRDekretyRozliczenia);

                    if (ds.FKRDekretyRozliczenia.Count == 0)
                    {
                        dbStatusR = "N";
                        dbStatusWalR = "N";
                    }
                    else
                    {
                        if (saldoRozlWN == 0m && saldoRozlWalWN == 0m && saldoRozlMA == 0m && saldoRozlWalMA == 0m)
                        {
                            dbStatusR = "R";
                        }
                        else
                        {
                            dbStatusR = "C";
                        }

                        if (saldoRozlWalWN == 0m && saldoRozlWalMA == 0m)
                        {
                            dbStatusWalR = "R";
                        }
                        else
                        {
                            dbStatusWalR = "C";
                        }
                    }
                }

                if (dekretWN != null)
                {
                    dekretWN.saldoRozlWN = saldoRozlWN;
                    dekretWN.saldoRozlWalWN = saldoRozlWalWN;
                    dekretWN.saldoRozlMA = saldoRozlMA;
                    dekretWN.saldoRozlWalMA = saldoRozlWalMA;
                    // The database object stores only the first character of each status, the
                    // dataset row the full string; every status set here is a single letter.
                    dekretWN.statusR = dbStatusR[0];
                    dekretWN.statusWalR = dbStatusWalR[0];

                    dekretWN.Modyfikuj();
                }

                if(rdekretWEdycji != null)
                {
                    rdekretWEdycji.SaldoRozlWN = saldoRozlWN;
                    rdekretWEdycji.SaldoRozlWalWN = saldoRozlWalWN;
                    rdekretWEdycji.SaldoRozlMA = saldoRozlMA;
                    rdekretWEdycji.SaldoRozlWalMA = saldoRozlWalMA;
                    rdekretWEdycji.StatusR = dbStatusR;
                    rdekretWEdycji.StatusWalR = dbStatusWalR;
                }
            }

            // The second posting goes through the same steps as the first, keyed by the …Rozl
            // fields and with the amount difference added instead of subtracted.
            bool rozliczenieRozlDotyczyDowoduEdytowanego = dowodEdytowanyOkresO != null && dowodEdytowanyRok != null && dowodEdytowanyMies != null && !string.IsNullOrEmpty(dowodEdytowanyNr)
                && dowodEdytowanyOkresO == rozliczenie.okresORozl && dowodEdytowanyRok == rozliczenie.rokRozl && dowodEdytowanyMies == rozliczenie.miesRozl && dowodEdytowanyNr == rozliczenie.dowodNrRozl;

            DSFKObslugaDowodu.FKRDekretyRow rdekretWEdycji2 = null;
            if ((dsObslugaDowodu != null) && rozliczenieRozlDotyczyDowoduEdytowanego)
            {
                int nrDekretu = rozliczenie.nrDekretuRozl.Value;
                int nrPozycji = rozliczenie.nrPozycjiKsRozl.Value;
                var przenumerowanie = przenumerowanieWDataSet == null ? null
                    : przenumerowanieWDataSet.FirstOrDefault(p => p.pierwotnyNrDekretu == nrDekretu && p.pierwotnyNrPozycji == nrPozycji);

                if (przenumerowanie != null)
                {
                    nrDekretu = przenumerowanie.aktualnyNrDekretu;
                    nrPozycji = przenumerowanie.aktualnyNrPozycji;
                }
                rdekretWEdycji2 = dsObslugaDowodu.FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO((Int16)rozliczenie.nrPozycjiRozrRozl, rozliczenie.zStronyRozl, (Int16)nrDekretu, (Int16)nrPozycji
                    , rozliczenie.dowodNrRozl, (Int16)rozliczenie.miesRozl, (Int16)rozliczenie.rokRozl, (Int16)rozliczenie.okresORozl);
            }


            //aktualizacja salda rozToEdit
            FKRDekrety dekretMA = FKRDekrety.DajObiekt(rozliczenie.okresORozl.Value, rozliczenie.rokRozl.Value,
                        rozliczenie.miesRozl.Value, rozliczenie.dowodNrRozl, rozliczenie.nrPozycjiKsRozl.Value,
                        rozliczenie.nrDekretuRozl.Value, rozliczenie.zStronyRozl, rozliczenie.nrPozycjiRozrRozl.Value);

            // Same missing-row rule as for the first posting, with "(R)" in the message.
            if ((dekretMA == null && !rozliczenieRozlDotyczyDowoduEdytowanego) || (rozliczenieRozlDotyczyDowoduEdytowanego && dsObslugaDowodu != null && rdekretWEdycji2 == null))
            {
                if (!pomijajBrakiDataSet)
                {
                    throw new ApplicationException("RDekret nie istnieje (R)");
                }
            }

            if (dekretMA != null || rdekretWEdycji2 != null)
            {
                string zStrony = dekretMA != null ? dekretMA.zStrony : rdekretWEdycji2.ZStrony;
                decimal saldoRozlWN = dekretMA != null ? dekretMA.saldoRozlWN.Value : rdekretWEdycji2.SaldoRozlWN;
                decimal saldoRozlWalWN = dekretMA != null ? dekretMA.saldoRozlWalWN.Value : rdekretWEdycji2.SaldoRozlWalWN;
                decimal saldoRozlMA = dekretMA != null ? dekretMA.saldoRozlMA.Value : rdekretWEdycji2.SaldoRozlMA;
                decimal saldoRozlWalMA = dekretMA != null ? dekretMA.saldoRozlWalMA.Value : rdekretWEdycji2.SaldoRozlWalMA;

                // Example: a second posting on MA with balance 200 and a settlement with
                // kwotaRozlWN 200 and kwotaRozlMA 0. Saving (rw 1) gives 200 + (0 - 200) = 0; with
                // its other balances at zero it becomes R.
                if (zStrony == "WN")
                {
                    saldoRozlWN += ((decimal)rw * (rozliczenie.kwotaRozlWN.Value - rozliczenie.kwotaRozlMA.Value));
                    saldoRozlWalWN += ((decimal)rw * (rozliczenie.kwotaRozlWalWN.Value - rozliczenie.kwotaRozlWalMA.Value));
                }
                else
                {
                    saldoRozlMA += ((decimal)rw * (rozliczenie.kwotaRozlMA.Value - rozliczenie.kwotaRozlWN.Value));
                    saldoRozlWalMA += ((decimal)rw * (rozliczenie.kwotaRozlWalMA.Value - rozliczenie.kwotaRozlWalWN.Value));
                }


                //aktualizacja statusW i statusR - po usunięciu zapisu          
                string dbStatusR, dbStatusWalR;

                if (rw == 1)
                {
                    if (saldoRozlWN == 0m && saldoRozlWalWN == 0m && saldoRozlMA == 0m && saldoRozlWalMA == 0m)
                    {
                        dbStatusR = "R";
                    }
                    else
                    {
                        dbStatusR = "C";
                    }

                    if (saldoRozlWalWN == 0m && saldoRozlWalMA == 0m)
                    {
                        dbStatusWalR = "R";
                    }
                    else
                    {
                        dbStatusWalR = "C";
                    }
                }
                else
                {
                     // Same status rule as the first posting, queried with the second posting's
                     // key.
                     DSUzgadnianieRozrachunkow ds = new DSUzgadnianieRozrachunkow();
                    FKRDekretyRozliczenia.DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(rozliczenie.okresORozl.Value,
                        rozliczenie.rokRozl.Value, rozliczenie.miesRozl.Value, rozliczenie.dowodNrRozl, rozliczenie.nrPozycjiKsRozl.Value, rozliczenie.nrDekretuRozl.Value,
                        rozliczenie.zStronyRozl, rozliczenie.nrPozycjiRozrRozl.Value, StanNaDzienEnum.StanAktualny, null, null, false, ds.FKRDekretyRozliczenia);

                    if (ds.FKRDekretyRozliczenia.Count == 0)
                    {
                        dbStatusR = "N";
                        dbStatusWalR = "N";
                    }
                    else
                    {
                        if (saldoRozlWN == 0m && saldoRozlWalWN == 0m && saldoRozlMA == 0m && saldoRozlWalMA == 0m)
                        {
                            dbStatusR = "R";
                        }
                        else
                        {
                            dbStatusR = "C";
                        }

                        if (saldoRozlWalWN == 0m && saldoRozlWalMA == 0m)
                        {
                            dbStatusWalR = "R";
                        }
                        else
                        {
                            dbStatusWalR = "C";
                        }
                    }
                }

                if (dekretMA != null)
                {
                    dekretMA.saldoRozlWN = saldoRozlWN;
                    dekretMA.saldoRozlWalWN = saldoRozlWalWN;
                    dekretMA.saldoRozlMA = saldoRozlMA;
                    dekretMA.saldoRozlWalMA = saldoRozlWalMA;
                    dekretMA.statusR = dbStatusR[0];
                    dekretMA.statusWalR = dbStatusWalR[0];

                    dekretMA.Modyfikuj();
                }

                // The edited document's row gets the same balances and statuses as the database
                // row, so the editor and the database stay in step.
                if (rdekretWEdycji2 != null)
                {
                    rdekretWEdycji2.SaldoRozlWN = saldoRozlWN;
                    rdekretWEdycji2.SaldoRozlWalWN = saldoRozlWalWN;
                    rdekretWEdycji2.SaldoRozlMA = saldoRozlMA;
                    rdekretWEdycji2.SaldoRozlWalMA = saldoRozlWalMA;
                    rdekretWEdycji2.StatusR = dbStatusR;
                    rdekretWEdycji2.StatusWalR = dbStatusWalR;
                }
            }
        }

        #endregion
    }
}
