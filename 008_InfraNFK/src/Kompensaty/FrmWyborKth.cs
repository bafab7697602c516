/*
 * Lists counterparties that are due for compensation as of a date and for chosen currencies, and
 * starts either automatic compensation of the marked counterparties or manual reconciliation of
 * the current one. The constructor loads the active currencies into ds and checks all of them. The
 * first query runs on Shown, and after that every filter change re-queries through GetData, which
 * has cntrl refill ds. The automatic path collects the marked counterparties and hands a save
 * action to a generation dialog. That action loads each counterparty's entries, generates
 * compensation entries into one document, saves it and records the accounts it touched for a later
 * automatic settlement. The shared flag work keeps the select-all checkbox and grid edits from
 * triggering each other.
 */
#region  Delegacje
using Infra.NFK.Rozrachunki;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Standardy;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK.Kompensaty.Generowanie;
using Infra.NFK.Pomocnicze;
#endregion


namespace Infra.NFK.Kompensaty
{
    public partial class FrmWyborKth : Form
    {
        /// <summary>
        /// Controller used by GetData to fill ds and by the automatic path to generate and save
        /// compensation entries.
        /// </summary>
        CntrlKompensaty cntrl;
        /// <summary>
        /// Re-entrancy guard: true when the checkbox and grid handlers may run, false while one of
        /// them is updating the other.
        /// </summary>
        bool work = true;
        Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Splash dialog shown by GetData; it is non-null only while the GetData call that created
        /// it is running.
        /// </summary>
        SplashDialog sd;
        XOkresy okres;

        public FrmWyborKth(CntrlKompensaty cntrl, Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            // InitializeComponent must run first, because it creates ds and the controls that the
            // following lines use.
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            // Currencies are loaded before the checked indices are set, so the range below covers
            // every loaded currency.
            GetWaluty();

            // Setting the date raises ValueChanged, but the form is not yet visible, so that
            // handler does not query.
            dtpDoDaty.Value = DateTime.Today;
            // Checks every currency by index: with 3 loaded currencies the indices are {0, 1, 2}.
            cmbWaluta._CheckedIndices = Enumerable.Range(0, ds.XWykazWalut.Count).ToArray();
        }

        private void GetWaluty()
        { 
            // Clearing first keeps a repeated call from adding the currencies a second time.
            ds.XWykazWalut.Clear();
            XWykazWalut.DajWszystkoAktywne(ds);
        }

        private void GetData(bool refreshDisplay)
        {
            // The caller's Redraw state is saved and restored, so an outer caller that had turned
            // redrawing off keeps it off.
            bool redraw = dg.Redraw;
            dg.Redraw = false;
            bool wSplashScreenem = false;
            // A splash is created only when none is showing, and only the call that created it
            // closes it.
            if (sd == null)
            {
                sd = new SplashDialog("Proszę czekać...", "Pobieranie danych, proszę czekać.");
                sd.Show();
                wSplashScreenem = true;
            }

            List<String> wybraneWaluty = new List<string>();
            // Each checked item is a DataRowView over an XWykazWalut row, and its currency code is
            // passed to the query.
            foreach (var wal in cmbWaluta._CheckedItems)
            {
                DSWyborKth.XWykazWalutRow row = (DSWyborKth.XWykazWalutRow)((DataRowView)wal).Row;
                wybraneWaluty.Add(row.SyWaluty);
            }

            // Only the date part is passed, and the two account checkboxes choose which kinds of
            // settlement cases are listed.
            cntrl.DajKontrahentowDoKompensat(dtpDoDaty.Value.Date, wybraneWaluty.ToArray(), chkJednoKonto.Checked, chkRozneKonta.Checked, ds);

            dg._DopasujWysokoscWierszy();
            dg.Redraw = redraw;
            if (wSplashScreenem)
            {
                sd.Close();
                sd = null;
            }
        }

        private void infraFlexGrid1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the select-all state into column 1 of every data row, starting after the fixed
        /// header rows (2 in the designer).
        /// </summary>
        private void chkRows_CheckedChanged(object sender, EventArgs e)
        {
            if (work == false)
                return;
            // Clearing the flag stops dg_AfterEdit from reacting while the column is rewritten.
            work = false;
            for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
            {
                dg.Rows[i][1] = chkRows.Checked;
            }
            work = true;
        }

        /// <summary>
        /// Keeps the select-all checkbox consistent with column 1: it stays checked only while
        /// every data row is checked.
        /// </summary>
        private void dg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (work == false)
                return;
            // Setting chkRows.Checked below raises CheckedChanged, which returns early while work
            // is false, so the other rows are not overwritten.
            work = false;
            if (e.Col == 1 && e.Row >= dg.Rows.Fixed)
            {
                // zaznaczenie lub odznaczenie wiersza
                bool zazn = true;
                // Example: with three data rows and one of them false, zazn ends false and the
                // header checkbox is unchecked.
                for (int i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
                {
                    if (((bool)dg.Rows[i][1]) == false)
                        zazn = false;
                }
                if (zazn)
                    chkRows.Checked = true;
                else
                    chkRows.Checked = false;

            }
            work = true;
        }

        /// <summary>
        /// Text of a drop-down entry is the code and the name joined by " - ".
        /// </summary>
        private void infraCheckBoxComboBox1__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            var wi= e.ListItem as DataRowView;
            var w = (DSWyborKth.XWykazWalutRow)wi.Row;
            e.Value = w.SyWaluty + " - " + w.NaWaluty;
        }

        /// <summary>
        /// e.ListItem holds the checked items. When all currencies are checked the box shows
        /// "Wszystkie"; otherwise it shows the checked codes joined by ", ", so two checked out of
        /// five gives something like "PLN, EUR".
        /// </summary>
        private void infraCheckBoxComboBox1__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            object[] l = (e.ListItem as object[]);
            if (ds.XWykazWalut.Count == l.Length)
            {
                e.Value = "Wszystkie";
            }
            else
            {
                string wal = "";
                for (int i = 0; i < l.Length; i++)
                {
                    var wi = l[i] as DataRowView;
                    var w = (DSWyborKth.XWykazWalutRow)wi.Row;
                    if (wal != "")
                        wal += ", ";
                    wal += w.SyWaluty;
                }
                e.Value = wal;
            }
        }

        /// <summary>
        /// Attaches the accounting period to the form through CntrlXOkresy, without the option
        /// passed as false.
        /// </summary>
        private void FrmWyborKth_Load(object sender, EventArgs e)
        {
            CntrlXOkresy.ExtendForm(this, okres, false);           
        }

        /// <summary>
        /// The first load happens here, once the form is visible, which also lets the filter
        /// handlers' Visible checks pass from now on.
        /// </summary>
        private void FrmWyborKth_Shown(object sender, EventArgs e)
        {
            GetData(true);
        }

        /// <summary>
        /// Each filter handler re-queries only when visible, which skips the values set in the
        /// constructor and InitializeComponent.
        /// </summary>
        private void chkJednoKonto_CheckedChanged(object sender, EventArgs e)
        {
            if (Visible)
                GetData(true);
        }

        private void chkRozneKonta_CheckedChanged(object sender, EventArgs e)
        {
            if (Visible)
                GetData(true);
        }

        private void chkRozlAutomat_CheckedChanged(object sender, EventArgs e)
        {
            if (Visible)
                GetData(true);
        }

        /// <summary>
        /// Reloads the list when the cut-off date changes, but only once the form is showing.
        /// </summary>
        private void dtpDoDaty_ValueChanged(object sender, EventArgs e)
        {
            if (Visible)
                GetData(true);
        }

        /// <summary>
        /// Reloads the list when the currency selection, and with it the box text, changes.
        /// </summary>
        private void cmbWaluta_TextChanged(object sender, EventArgs e)
        {
            if (Visible)
                GetData(true);
        }

        /// <summary>
        /// Automatyczna kompensata
        /// </summary>
        private void btnAutoRozl_Click(object sender, EventArgs e)
        {
            //0) pobranie zaznaczonych kontrahentów z listy
            var wybraniKth = ds.WyborKth
                .Select(w=> new { w = w, wPrezentacja = ds.WyborKthPrezentacja.FindBySySlowAnalityka(w.SySlow, w.Analityka)})
                .Where(a => a.wPrezentacja != null && a.wPrezentacja.ph)
                .Select(a=> new KluczKth(a.w.SySlow, a.w.Analityka))
                .Distinct()
                .ToArray();
            // With no marked counterparty the button does nothing.
            if (wybraniKth.Any())
            {
                try
                {
                    // Filled inside the save action and read after the dialog closes by the
                    // automatic settlement. Accounts are appended for every counterparty, so the
                    // list can repeat an account.
                    List<string> wszystkieKonta = new List<string>();  //wszystkie konta rozrachunkowe danego kontrahenta 
                    // Entries are taken in the book state as of the chosen date.
                    var stanNaDzien = StanNaDzienEnum.StanNaDzienKsiegowy;
                    var dataStanu = dtpDoDaty.Value.Date;
                    // The generation dialog gets its own new controller and is disposed when the
                    // using block ends.
                    using (var frm = new FrmGenerowanieDowoduKomp(upr, new CntrlKompensaty(upr, okres), okres))
                    {
                        /* 1-wsze okno zapis dowodu */
                        frm.AkcjaZapiszDowod = reporter =>
                        {
                            // The dialog invokes this action. Cancelling through AnulujException
                            // marks the reporter and returns 0 before ZapiszDowodKompensaty is
                            // reached.
                            try
                            {
                                int liczbaOperacji = 0;
                                // Progress total is the number of counterparties, and one step is
                                // reported after each one.
                                reporter.RaportPoczatekPracyEx(wybraniKth.Length);
                                for (int runda = 0; runda < wybraniKth.Length; runda++)
                                {
                                    var wybKth = wybraniKth[runda];
                                    //0.1.1 informacja o postępie
                                    reporter.RaportWiadomoscEx("Kompensowanie kontrahenta " + wybKth.SySlow + "-" + wybKth.SyKth);
                                    //1) pobieranie dekretów dla poszczególnego kontrahenta (z max. parametrów)
                                    string[] kontaKontrahenta;
                                    // Returns this counterparty's entries in presentation order
                                    // and its settlement accounts.
                                    var kolejkaDekretow = DajRDekretyDoKompensatKontrahenta(wybKth.SySlow, wybKth.SyKth, stanNaDzien, dataStanu, out kontaKontrahenta);
                                    wszystkieKonta.AddRange(kontaKontrahenta); //na potrzeby rozliczeń zapisujemy konta
                                    //2) proces generowania dekretów
                                    short numerDowodu = (short)(runda + 1);
                                    // Each counterparty gets its own document number, runda + 1,
                                    // so the third one gets 3. The counts of generated operations
                                    // are summed across counterparties.
                                    liczbaOperacji += cntrl.GenerujDekretyDoDowoduKompensaty(frm.DaneWprowadzoneDSObslugaDowodu, kolejkaDekretow, frm.DaneWprowadzoneTresc, frm.DaneWprowadzoneOpis, frm.DaneWprowadzoneDataZaplaty, frm.DaneWprowadzoneSyRozrachTran, numerDowodu, reporter);
                                    //. Informacja o tym, że zakończyliśmy 1 proces, czyli dla jednego Kontrahenta
                                    reporter.RaportPostepEx(1);
                                }

                                //3) zapis dowodu i zatwierdzenie operacji
                                cntrl.ZapiszDowodKompensaty(frm.DaneWprowadzoneDSObslugaDowodu);

                                reporter.RaportKoniecPracyEx();
                                // The operation count is returned to the generation dialog.
                                return liczbaOperacji;
                            }
                            catch (Typy.AnulujException)
                            {
                                reporter.AnulowaniePrzetworzone = true;
                                return 0;
                            }
                        };
                        // Automatic settlement runs only when the document was saved and the
                        // dialog did not already settle automatically.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (frm.CzyZapisanoDowod && !frm.CzyRozliczonoAutomatycznie)
                            {
                                using (var fAutomatRozliczen = new RaportPostepuDialog())
                                {
                                    fAutomatRozliczen.InformacjaFormat = "{0}";
                                    fAutomatRozliczen.Text = "Automatyczne rozliczanie";
                                    fAutomatRozliczen.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
                                    fAutomatRozliczen.StylPaskaPostepu = ProgressBarStyle.Marquee;
                                    fAutomatRozliczen.MoznaAnulowac = true;
                                    // Settles the collected accounts across all active currencies,
                                    // not only the ones checked in cmbWaluta, at the current time.
                                    fAutomatRozliczen.Logika = reporter =>
                                    {
                                        CntrlUzgadnianie cnUzgad = new CntrlUzgadnianie(upr, okres);
                                        var waluty = XWykazWalut.DajWszystkoAktywneSkrot();
                                        return cnUzgad.AutomatycznieRozlicz(wszystkieKonta.ToArray(), waluty.Select(w=>w.Kod).ToArray(), DateTime.Now, reporter);
                                    };
                                    fAutomatRozliczen.ShowDialog(this);
                                    // Abort marks a failure, and the error held in Blad is shown.
                                    if (fAutomatRozliczen.DialogResult == DialogResult.Abort)
                                    {
                                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie automatycznego rozliczania.", "Błąd rozliczeń", fAutomatRozliczen.Blad);
                                    }
                                    else
                                    {
                                        // Wynik holds the number of settlements. Cancel means the
                                        // run was interrupted and that number is partial.
                                        int res = (int)fAutomatRozliczen.Wynik;
                                        if (fAutomatRozliczen.DialogResult == DialogResult.Cancel)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Automatyczne rozliczanie zostało przerwane." +
                                                                                 " Utworzono: " + res.ToString() + " rozliczeń.",
                                                                                 "Automatyczne rozliczanie",
                                                                                 MessageBoxButtons.OK,
                                                                                 MessageBoxIcon.Asterisk);
                                        }
                                        else
                                        {
                                            System.Windows.Forms.MessageBox.Show("Automatyczne rozliczanie zakończone." +
                                                                                 " Utworzono: " + res.ToString() + " rozliczeń.",
                                                                                 "Automatyczne rozliczanie",
                                                                                 MessageBoxButtons.OK,
                                                                                 MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }
                            //ponowne pobranie danych
                            GetData(true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the dialogs or generation ends up here, and the list is
                    // then not reloaded.
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
                }
            }
        }

        /// <summary>
        /// The order of calls matters. The counterparty's accounts are loaded first, entries are
        /// then fetched for exactly those accounts, and finally the settlement queue is set. The
        /// result is sorted by CustNrPrezentacji.
        /// </summary>
        private DSUzgadnianieRozrachunkow.FKRdekretyRow[] DajRDekretyDoKompensatKontrahenta(string sySlow, string syAnal, StanNaDzienEnum stanNaDzien, DateTime? dataStanu, 
            out string[] kontaKontrahenta)
        {
            CntrlRozrachunki cntrlUhwytW = new CntrlRozrachunki(upr, okres);
            DSUzgadnianieRozrachunkow dsUzgUchwyt = new DSUzgadnianieRozrachunkow();
            // All three queries use the okresO value of the form's period.
            int r = okres.okresO;
            cntrlUhwytW.UzgadnianieRozrachOdswiezKontaAnalityki(r, sySlow, syAnal, dsUzgUchwyt);                       
            kontaKontrahenta = dsUzgUchwyt.XTPKOpis.Select(k => k.Konto).ToArray();
            cntrlUhwytW.UzgadnianieRozrachOdswiezDaneDekrety(r, sySlow, syAnal, kontaKontrahenta, stanNaDzien, dataStanu, true, dsUzgUchwyt);
            cntrlUhwytW.UstawKolejkeDekretow(sySlow, syAnal, dsUzgUchwyt.XTPKOpis, dsUzgUchwyt.FKRdekrety);
            return dsUzgUchwyt.FKRdekrety.OrderBy(d=> d.CustNrPrezentacji).ToArray();
        }

        /// <summary>
        /// Ręczne wybranie z listy gdzie chcemy porobić kompensaty
        /// </summary>
        private void btnUzgadnianie_Click(object sender, EventArgs e)
        {
            // Needs a loaded list and a current data row; with rows but the cursor on a header
            // row, the user is told nothing was chosen.
            if (ds.WyborKthPrezentacja.Rows.Count > 0)
                if (dg.Row >= dg.Rows.Fixed)
                {
                    // The current row's keys are trimmed, so they can be compared with the rows
                    // after the reload.
                    string sySlow = dg[dg.Row, "SySlow"].ToString().Trim();
                    string kth = dg[dg.Row, "Analityka"].ToString().Trim();

                    // Opens reconciliation for the chosen counterparty directly on its
                    // compensation tab.
                    using (FrmUzgadnianieRozrachunkow frm = new FrmUzgadnianieRozrachunkow(upr, CntrlRozrachunki.DajUchwyt(upr, okres), okres))
                    {
                        frm.DaneWprowadzoneSySlow = sySlow;
                        frm.DaneWprowadzoneKth = kth;
                        frm.OtworzWZakladceKompensaty = true;
                        try
                        {
                            // Errors in the dialog are shown, and the list is reloaded in either
                            // case.
                            frm.ShowDialog(this);
                        }
                        catch (Exception exc)
                        {
                            Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", exc);
                        }
                        //ponowne pobranie danych
                        GetData(true);

                        //ponowne zaznaczenie pozycji
                        for (int i = dg.Rows.Fixed; i < dg.Rows.Count - 1; i++)
                        {
                            // After the reload the cursor is moved to the row that has the same
                            // keys as the one chosen before.
                            string so = dg[i, "SySlow"].ToString().Trim();
                            string an = dg[i, "Analityka"].ToString().Trim();
                            if (sySlow == so && kth == an)
                                dg.Row = i;
                        }
                    }
                }
                else
                    Standardy.OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
        }

        /// <summary>
        /// Pomocnicza metoda do operacji na parametrach wyszukiwania dekretów
        /// </summary>
        private GrupaKontDoRozliczenia[] DajKontaDoAnalizyPogrupowaneWgGrupyRoz()
        {
            // Account settlement features for the period are reloaded into ds before grouping.
            ds.FKRozrachunkiCechyKont.Clear();
            FKRozrachunkiCechy.DajRozrachunkiCechyKont(okres.okresO, ds.FKRozrachunkiCechyKont);

            //zbieramy konta do analizy
            var kontaAnal = ds.WyborKth.Select(w => new { w = w, wPrezentacja = ds.WyborKthPrezentacja.FindBySySlowAnalityka(w.SySlow, w.Analityka)})
                                        .Where(a => a.wPrezentacja != null && a.wPrezentacja.ph)
                                        .Select(a => a.w.Konto).ToArray();


            //ustalenie kont wchodzących w skład grup
            var idGruprKont = ds.FKRozrachunkiCechyKont.Select(cechyRozrach => new { cechyRozrach = cechyRozrach, kluczGrupy = cechyRozrach.IsGrupaRozNull() ? cechyRozrach.Konto : cechyRozrach.GrupaRoz.ToString() })
                    .Select(a => new { a = a, algRozGrupy = a.cechyRozrach.IsGrupaRozNull() ? a.cechyRozrach.AlgRoz : a.cechyRozrach.GrupaAlgRoz })
                    .Select(a => new { a = a, metRozGrupy = a.a.cechyRozrach.IsGrupaRozNull() ? a.a.cechyRozrach.MetRoz : a.a.cechyRozrach.GrupaMetRoz })
                    .GroupBy(a => a.a.a.kluczGrupy, a => a.a.a.cechyRozrach)
                    .Select(grupa => new { grupa = grupa, pierwszeKonto = grupa.First()})
                    .Select(a => new { azd = a, algRozGrupy = a.pierwszeKonto.IsGrupaRozNull() ? a.pierwszeKonto.AlgRoz : a.pierwszeKonto.GrupaAlgRoz })
                    .Select(a => new { azg = a, metRozGrupy = a.azd.pierwszeKonto.IsGrupaRozNull() ? a.azd.pierwszeKonto.MetRoz : a.azd.pierwszeKonto.GrupaMetRoz })
                    .Select(a => new GrupaKontDoRozliczenia
                    {
                        IdGrupy = a.azg.azd.grupa.Key,                  
                        AlgRozGrupy = a.azg.algRozGrupy,
                        MetRozGrupy = a.metRozGrupy,
                        KontaWGrupie = a.azg.azd.grupa.Select(k => k.Konto).ToArray()
                    }).ToArray();            

            // Accounts with no GrupaRoz form a group of their own keyed by the account, and the
            // others are grouped by the GrupaRoz number. Each group takes its algorithm and method
            // from its first row: AlgRoz and MetRoz when there is no group, GrupaAlgRoz and
            // GrupaMetRoz otherwise. For example, A and B in group 5 and C with none give "5" with
            // [A, B] and "C" with [C].
            return idGruprKont;
        }
    }
}
