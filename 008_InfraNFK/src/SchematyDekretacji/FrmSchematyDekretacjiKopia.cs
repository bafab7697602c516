/*
 * Copies one posting-scheme definition under a new symbol and name, within the period given to the
 * constructor. Pokaz fills in the source scheme and shows the form modally. btnOK_Click validates
 * the input, copies the control values into fields and starts bgwKopia. Its DoWork loads the
 * source rows of four tables into dsKopia, then writes a new record for each row inside one
 * database transaction, reporting progress to the status bar through a small value protocol. The
 * praca flag marks a running copy, and ret carries the last saved header back to Pokaz;
 * RunWorkerCompleted closes the form only when ret is set.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK.SchematyDekretacji
{
    public partial class FrmSchematyDekretacjiKopia : Form
    {
        CntrlSchematyDekretacji cntrl;
        Uprawnienia upr;
        /// <summary>
        /// Result returned by Pokaz: the last header record written by the copy, or null after
        /// cancel, failed validation or an error.
        /// </summary>
        FKSchematyWykaz ret;
        /// <summary>
        /// True from the moment OK starts the worker until RunWorkerCompleted runs; while set, the
        /// OK and cancel handlers return at once.
        /// </summary>
        bool praca;
        /// <summary>
        /// Snapshot taken on the UI thread in btnOK_Click, so the worker reads these fields instead
        /// of the controls.
        /// </summary>
        FKSchematyWykaz staryWz;
        string nowySySchematu;
        string nowyNzSchematu;
        XOkresy okres;
        bool rozruch = true;  // Zmienna mówi czy pierwsze wywołanie po zmianie progrssbara

        public FrmSchematyDekretacjiKopia(CntrlSchematyDekretacji cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Opens the scheme search, starting from the symbol typed so far; a null result (nothing
        /// chosen) leaves the field unchanged.
        /// </summary>
        private void pskStarySySchematu_OnSzukajClick(object sender, EventArgs args)
        {
            string sySchematu = pskStarySySchematu.Text;
            CntrlSchematyDekretacji c = new CntrlSchematyDekretacji(upr, okres);
            FKSchematyWykaz wyn = c.Szukaj(sySchematu, false, this, new string[0]);
            if (wyn != null)
            {
                pskStarySySchematu.Text = wyn.I_DajKlucz();
            }
        }

        /// <summary>
        /// Shows the form with ent's key as the source scheme and blocks until the form closes,
        /// then returns ret, which is non-null only after a completed copy.
        /// </summary>
        internal FKSchematyWykaz Pokaz(FKSchematyWykaz ent, IWin32Window oknoRodzica)
        {
            pskStarySySchematu.Text = ent.I_DajKlucz();
            this.ShowDialog(oknoRodzica);
            return this.ret;
        }

        /// <summary>
        /// Clears ret so that Pokaz returns null when the user backs out.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            if (praca) return;
            ret = null;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (praca) return;
            // Both new-symbol and name boxes are marked required, so an empty value stops here and
            // no copy starts.
            if (!InfraFormExtender.Validate(this))
            {
                ret = null;
                return;
            }
            staryWz = pskStarySySchematu.Wartosc as FKSchematyWykaz;
            nowySySchematu = this.txtNowySySchematu.Text;
            nowyNzSchematu = this.txtNowyNzSchematu.Text;
            // Set before RunWorkerAsync so a second OK click during the copy is ignored instead of
            // making RunWorkerAsync throw because the worker is busy.
            praca = true;
            this.bgwKopia.RunWorkerAsync();
            return;
        }

        /// <summary>
        /// Runs on the UI thread; a value of 1 means "one step done", and any other value sets a
        /// new maximum and also counts as one step.
        /// </summary>
        private void bgwKopia_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // rozruch is set again at the start of each DoWork, so a retry after a failed copy
            // restarts the bar from 1.
            if (rozruch)
            {
                this.prgProgress.Minimum = 1;
                this.prgProgress.Step = 1;
                this.prgProgress.Value = 1;
                rozruch = false;
            }
            // The maximum sent by DoWork is at least 5, so it can never be mistaken for a single
            // step.
            if (e.ProgressPercentage == 1)   // Zwiększenie aktualizacji o 1
            {
                this.prgProgress.Increment(1);
            }
            else  // Ustawienie maksimum 
            {
                this.prgProgress.Maximum = e.ProgressPercentage;
                this.prgProgress.Increment(1);
            }
        }

        // Przypisanie pojedynczego pola; błąd przy jednym polu nie przerywa kopiowania pozostałych
        private static void Probuj(Action akcja)
        {
            try
            {
                akcja();
            }
            catch { }
        }

        private void bgwKopia_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reset before the first ReportProgress so the progress handler sees it when that
            // first report arrives.
            this.rozruch = true;
            FKSchematyWykaz sta = this.staryWz;
            this.bgwKopia.ReportProgress(1);
            // Fills the four dsKopia tables with the rows of the source symbol in the chosen
            // period, one report per load step.
            FKSchematyWykaz.DajWszystkoFrmSchematyDekretacjiKopia(this.dsKopia, sta.sySchematu, this.okres);
            this.bgwKopia.ReportProgress(1);
            FKSchematyDef.DajWszystkoFrmSchematyDekretacjiKopia(this.dsKopia, sta.sySchematu, this.okres);
            this.bgwKopia.ReportProgress(1);
            FKSchematyDefKont.DajWszystkoFrmSchematyDekretacjiKopia(this.dsKopia, sta.sySchematu, this.okres);
            this.bgwKopia.ReportProgress(1);
            FKSchematyDefDU.DajWszystkoFrmSchematyDekretacjiKopia(this.dsKopia, sta.sySchematu, this.okres);
            // Example: 1 header row, 3 definition rows, 2 account rows and no DU rows give max 5 +
            // 3 + 0 + 2 + 1 = 11. The four load reports and this report move the bar from 1 to 6,
            // and each saved row adds one more step.
            int max = 5 + this.dsKopia.FKSchematyDef.Rows.Count +
                this.dsKopia.FKSchematyDefDU.Rows.Count +
                this.dsKopia.FKSchematyDefKont.Rows.Count +
                this.dsKopia.FKSchematyWykaz.Rows.Count;
            this.bgwKopia.ReportProgress(max);
            // All four tables are written between the opening of this transaction and the commit
            // at the end, so either the whole copy is kept or none of it.
            Infra.Bazy.DostepBd d = this.upr.DajDostepBd();
            d.OtworzPolaczenie();
            d.OtworzTransakcje();
            try
            {
                // Zachowania tablicy FKSchematyWykaz

                foreach (DSSchematyDekretacjiKopia.FKSchematyWykazRow i in this.dsKopia.FKSchematyWykaz.Rows)
                {
                    FKSchematyWykaz nowy = new FKSchematyWykaz();
                    // The copy goes into the current period under the new symbol and name. The
                    // creator and timestamps come from the current login and clock, and every
                    // other field comes from the source row.
                    Probuj(() => nowy.okresO = okres.okresO);  // (0)
                    Probuj(() => nowy.sySchematu = this.nowySySchematu);  // (1)
                    Probuj(() => nowy.rdRejestru = i.RdRejestru);  // (2)
                    Probuj(() => nowy.nzSchematu = this.nowyNzSchematu);  // (3)
                    Probuj(() => nowy.czyOkresWaz = i.CzyOkresWaz);   // (8)
                    Probuj(() => nowy.jakiOkresWaz = i.JakiOkresWaz[0]);  // (9)
                    Probuj(() => nowy.dataWaznOd = i.DataWaznOd);   // (10)
                    Probuj(() => nowy.dataWaznDo = i.DataWaznDo);   // (11)
                    Probuj(() => nowy.syRozrachTran = i.SyRozrachTran);  // (12)
                    // An empty source value is stored as null rather than as an empty string.
                    if (nowy.syRozrachTran == "") nowy.syRozrachTran = null;
                    Probuj(() => nowy.czySumaKonto = i.CzySumaKonto);  // (21)
                    Probuj(() => nowy.trescSAlg = i.TrescSAlg);  // (26)
                    Probuj(() => nowy.trescDoDekretu = i.TrescDoDekretu);  // (27)
                    Probuj(() => nowy.opis255 = i.Opis255);  // (28)
                    Probuj(() => nowy.operZaloz = this.upr.Login);  // (35)
                    Probuj(() => nowy.dataCzasZaloz = DateTime.Now);  // (36)
                    Probuj(() => nowy.operZaloz = this.upr.Login);  // (37)
                    Probuj(() => nowy.dataCzas = DateTime.Now); // (38)
                    // The header save is not wrapped, like the saves of the other tables, so an
                    // error here goes to the catch below and rolls back the whole transaction.
                    nowy.Dopisz();
                    // A set ret is what later tells RunWorkerCompleted to close the form; if the
                    // source has no header row, ret stays null and the form stays open.
                    this.ret = nowy;
                    this.bgwKopia.ReportProgress(1);
                }

                // Zachowania tablicy FKSchematyDef

                foreach (DSSchematyDekretacjiKopia.FKSchematyDefRow i in this.dsKopia.FKSchematyDef.Rows)
                {
                    // Definition rows keep their position and decree numbers from the source and
                    // take only the new symbol, the period, the login and the time, so they still
                    // line up with the account and DU rows copied below.
                    FKSchematyDef nowy = new FKSchematyDef();
                    Probuj(() => nowy.okresO = okres.okresO);   // (0)
                    Probuj(() => nowy.sySchematu = this.nowySySchematu);   // (1)
                    Probuj(() => nowy.nrPozycjiKs = (int)i.NrPozycjiKs); // (2)
                    Probuj(() => nowy.nrDekretu = (int)i.NrDekretu);  // (3)
                    Probuj(() => nowy.rdRejestru = i.RdRejestru);  // (4)
                    Probuj(() => nowy.dataWaznOd = i.DataWaznOd);   // (5)
                    Probuj(() => nowy.dataWaznDo = i.DataWaznDo);   // (6)
                    Probuj(() => nowy.ksRownolegle = i.KsRownolegle);   // (7)
                    Probuj(() => nowy.kwotaAlg = i.KwotaAlg);  // (8)
                    Probuj(() => nowy.syKlasyfPoz = i.SyKlasyfPoz);  // (9)
                    Probuj(() => nowy.pozEwVat = i.PozEwVat);  // (10)
                    Probuj(() => nowy.pozVat = i.PozVat);  // (11)
                    Probuj(() => nowy.kwotaKod = i.KwotaKod);  // (12)
                    Probuj(() => nowy.nzKwoty = i.NzKwoty);  // (13)
                    Probuj(() => nowy.kwotaStala = i.KwotaStala);  // (14)
                    Probuj(() => nowy.procKwoty = i.ProcKwoty);  // (15)
                    Probuj(() => nowy.kwotaZPozycji = (int)i.KwotaZPozycji);  // (16)
                    Probuj(() => nowy.kwotaZDekretu = (int)i.KwotaZDekretu);  // (17)
                    Probuj(() => nowy.kwotaZStrony = i.KwotaZStrony);  // (18)
                    Probuj(() => nowy.znakWN = i.ZnakWN[0]);  // (19)
                    Probuj(() => nowy.kontoAlgWN = i.KontoAlgWN);  // (20)
                    Probuj(() => nowy.kontoWN = i.KontoWN);  // (21)
                    Probuj(() => nowy.kontoObrazWN = i.KontoObrazWN);  // (22)
                    Probuj(() => nowy.syTabKonwWN = i.SyTabKonwWN);  // (23)
                    Probuj(() => nowy.czyDefDUWN = i.CzyDefDUWN);  // (24)
                    Probuj(() => nowy.znakMA = i.ZnakMA[0]);  // (25)
                    Probuj(() => nowy.kontoAlgMA = i.KontoAlgMA);  // (26)
                    Probuj(() => nowy.kontoMA = i.KontoMA);  // (27)
                    Probuj(() => nowy.kontoObrazMA = i.KontoObrazMA);  // (28)
                    Probuj(() => nowy.syTabKonwMA = i.SyTabKonwMA);  // (29)
                    Probuj(() => nowy.czyDefDUMA = i.CzyDefDUMA);  // (30)
                    Probuj(() => nowy.trescDAlg = i.TrescDAlg);  // (31)
                    Probuj(() => nowy.trescDekretu = i.TrescDekretu);  // (32)
                    Probuj(() => nowy.operZaloz = this.upr.Login);  // (33)
                    Probuj(() => nowy.dataCzasZaloz = DateTime.Now);  // (34)
                    Probuj(() => nowy.oper = this.upr.Login);  // (35)
                    Probuj(() => nowy.dataCzas = DateTime.Now);  // (36)
                    Probuj(() => nowy.jakKwotaOpiNie = i.jakKwotaOpiNie); // (50)
                    nowy.Dopisz();
                    this.bgwKopia.ReportProgress(1);
                }

                // Zachowania tablicy FKSchematyDefKont

                foreach (DSSchematyDekretacjiKopia.FKSchematyDefKontRow i in this.dsKopia.FKSchematyDefKont.Rows)
                {
                    // Account-level rows are copied the same way, keeping the position, decree and
                    // level numbers of the source.
                    FKSchematyDefKont nowy = new FKSchematyDefKont();
                    Probuj(() => nowy.okresO = okres.okresO);  // (0)
                    Probuj(() => nowy.sySchematu = this.nowySySchematu);  // (1)
                    Probuj(() => nowy.nrPozycjiKs = (int)i.NrPozycjiKs);  // (2)
                    Probuj(() => nowy.nrDekretu = (int)i.NrDekretu);  // (3)
                    Probuj(() => nowy.poziom = (int)i.Poziom);  // (4)
                    Probuj(() => nowy.rdRejestru = i.RdRejestru);  // (5)
                    Probuj(() => nowy.poziomAlgWN = i.PoziomAlgWN);  // (6)
                    Probuj(() => nowy.poziomKontoWN = i.PoziomKontoWN);  // (7)
                    Probuj(() => nowy.poziomKontoObrazWN = i.PoziomKontoObrazWN);  // (8)
                    Probuj(() => nowy.sySlowWN = i.SySlowWN);  // (9)
                    Probuj(() => nowy.syTabKonwWN = i.SyTabKonwWN);  // (10)
                    Probuj(() => nowy.poziomAlgMA = i.PoziomAlgMA);  // (11)
                    Probuj(() => nowy.poziomKontoMA = i.PoziomKontoMA);  // (12)
                    Probuj(() => nowy.poziomKontoObrazMA = i.PoziomKontoObrazMA);  // (13)
                    Probuj(() => nowy.sySlowMA = i.SySlowMA);  // (14)
                    Probuj(() => nowy.syTabKonwMA = i.SyTabKonwMA);  // (15)
                    Probuj(() => nowy.operZaloz = this.upr.Login);  // (16)
                    Probuj(() => nowy.dataCzasZaloz = DateTime.Now);  // (17)
                    Probuj(() => nowy.oper = this.upr.Login);  // (18)
                    Probuj(() => nowy.dataCzas = DateTime.Now); // (19) 
                    nowy.Dopisz();
                    this.bgwKopia.ReportProgress(1);
                }

                // Zachowania tablicy FKSchematyDefDU

                foreach (DSSchematyDekretacjiKopia.FKSchematyDefDURow i in this.dsKopia.FKSchematyDefDU.Rows)
                {
                    // DU rows are copied the same way, keeping the position, decree and ordinal
                    // numbers of the source.
                    FKSchematyDefDU nowy = new FKSchematyDefDU();
                    Probuj(() => nowy.okresO = okres.okresO);   // (0)
                    Probuj(() => nowy.sySchematu = this.nowySySchematu);   // (1)
                    Probuj(() => nowy.nrPozycjiKs = (int)i.NrPozycjiKs);   // (2)
                    Probuj(() => nowy.nrDekretu = (int)i.NrDekretu);   // (3)
                    Probuj(() => nowy.lpDUSymbol = (int)i.LpDUSymbol);   // (4)
                    Probuj(() => nowy.sySlowWN = i.SySlowWN);  // (5)
                    Probuj(() => nowy.sySlowMA = i.SySlowMA);  // (6)
                    Probuj(() => nowy.rdRejestru = i.RdRejestru);   // (7)
                    Probuj(() => nowy.dUSymbolWN = i.DUSymbolWN);   // (8)
                    Probuj(() => nowy.dUSymbolAlgWN = i.DUSymbolAlgWN);   // (9)
                    Probuj(() => nowy.dUSymbolObrazWN = i.DUSymbolObrazWN);   // (10)
                    Probuj(() => nowy.procKwotyWN = i.ProcKwotyWN);   // (11)
                    Probuj(() => nowy.dUSymbolMA = i.DUSymbolMA);   // (12)
                    Probuj(() => nowy.dUSymbolAlgMA = i.DUSymbolAlgMA);   // (13)
                    Probuj(() => nowy.dUSymbolObrazMA = i.DUSymbolObrazMA);   // (14)
                    Probuj(() => nowy.procKwotyMA = i.ProcKwotyMA);   // (15)
                    Probuj(() => nowy.operZaloz = this.upr.Login);   // (16)
                    Probuj(() => nowy.dataCzasZaloz = DateTime.Now);   // (17)
                    Probuj(() => nowy.oper = this.upr.Login);   // (18)
                    Probuj(() => nowy.dataCzas = DateTime.Now);  // (19)
                    nowy.Dopisz();
                    this.bgwKopia.ReportProgress(1);
                }
                // Reached only after all four tables are saved; this commits the whole copy in one
                // step.
                d.ZamknijTransakcje(true);
                d.ZamknijPolaczenie();
            }
            catch (Exception ex)
            {
                // The extra step moves the bar once more so the failure is visible before the
                // error dialog appears.
                this.bgwKopia.ReportProgress(1);
                d.ZamknijTransakcje(false);
                d.ZamknijPolaczenie();
                OknaDialogowe.DodawanieNiePowiodloSie(null, ex);
                this.bgwKopia.CancelAsync();
                // With ret null, RunWorkerCompleted leaves the form open, so the user can change
                // the input and press OK again.
                ret = null;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether the copy succeeded or failed; clearing
        /// praca lets OK and cancel work again.
        /// </summary>
        private void bgwKopia_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            praca = false;
            if (this.ret != null) Close();
        }
    }
}
