/*
 * Copies land-fee charges into the financial-accounting module as additional documents, one per
 * qualifying decision, for a chosen year. On load the form fills its defaults from the first open
 * reporting period and a stored parameter, and fills the classification list. OK validates the
 * inputs, locks the form and starts the background worker. DoWork picks the fees for the chosen
 * option and classification, then rebuilds each matching unbooked document inside its own
 * transaction. Progress and the final count go back to the UI through the worker's ProgressChanged
 * and RunWorkerCompleted events, and the form then closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Grunty;
using Infra.XInfra;


namespace Infra.NFK.Grunty
{
    public partial class FrmPrzekazanieDoIDokDod : Form
    {
        private Uprawnienia upr;
        private CntrlGrunty cntrl;
        /// <summary>
        /// Counts every fetched fee row the loop has gone through, skipped or not, and drives the
        /// progress percentage.
        /// </summary>
        private int ile;
        /// <summary>
        /// Counts only the documents actually written, and is shown in the closing message.
        /// </summary>
        private int ileUtworzono;
        /// <summary>
        /// Set on the UI thread in okButton_Click before the worker starts, then read in DoWork;
        /// "-" means no classification filter.
        /// </summary>
        string vSyKlasyf;
        XOkresy okres;
        
        
        /// <summary>
        /// The period is kept because the Load handler uses it to fetch the open reporting periods.
        /// </summary>
        public FrmPrzekazanieDoIDokDod(Uprawnienia pUpr, CntrlGrunty pCntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            upr = pUpr;
            cntrl = pCntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void FrmPrzekazanieDoIDokDod_Load(object sender, EventArgs e)
        {
            // Shows group and subgroup joined with no separator, e.g. group 5 and subgroup 3 give
            // "53".
            tbxGrupaPodgrupa.Text = cntrl.grupa.ToString() + cntrl.podGrupa.ToString();

            DataSet dsFKOkresySprawozdawcze = new DataSet();
            dsFKOkresySprawozdawcze = FKOkresySprawozdawcze.DajOkresySprawozdawczeOtwarte(dsFKOkresySprawozdawcze, okres, "FKOkresySprawozdawcze");
            // Only the first open period row is used; if the query returns no rows, Rows[0]
            // throws.
            FKOkresySprawozdawcze vFKOkresySprawozdawcze = FKOkresySprawozdawcze.DataRow2FKOkresySprawozdawcze(dsFKOkresySprawozdawcze.Tables["FKOkresySprawozdawcze"].Rows[0]);
            tbxRokTermin.Wartosc = vFKOkresySprawozdawcze.rok;
            try
            {
                // The parameter text is split on '|' and its second part is read as the due month,
                // e.g. "x|6" sets 6. A missing second part or a non-number lands in the empty
                // catch, and the designer default of 1 stays.
                if (FKParGrunty.CzyIstnieje(cntrl.okresO, "50TermOp"))
                {
                    FKParGrunty cParam = FKParGrunty.DajObiekt(cntrl.okresO, "50TermOp");
                    string[] aZaw = cParam.tekstParam.Split('|');
                    tbxMcTerm.Wartosc = int.Parse(aZaw[1]);
                }
            }
            catch
            {}    
            // The booking month is the later of today's month and the open period's month. With
            // today in March and period month 5 the box gets 5; with today in July it gets 7.
            tbxMiesKs.Wartosc = DateTime.Today.Month > vFKOkresySprawozdawcze.mies ? DateTime.Today.Month : vFKOkresySprawozdawcze.mies;
            dsfkGruntyKlasyfikacja.Clear();
            // The "-" row is added before the real rows load, so it heads the list and is selected
            // by default; DoWork reads "-" as "all classifications".
            dsfkGruntyKlasyfikacja.FKGruntyKlasyfikacja.AddFKGruntyKlasyfikacjaRow("-", "Wszystkie rodzaje klasyfikacji", "", DateTime.Today, "", DateTime.Today);
            FKGruntyKlasyfikacja.DajWszystko(dsfkGruntyKlasyfikacja);
            foreach (DSFKGruntyKlasyfikacja.FKGruntyKlasyfikacjaRow row in dsfkGruntyKlasyfikacja.Tables[0].Rows)
            {                
                // Prefixes each display name with its symbol, e.g. symbol "R" with name "Rolne"
                // shows "R-Rolne", and the "-" row becomes "--Wszystkie rodzaje klasyfikacji".
                row.NazwaKlasyfikacji = row.SymbolKlasyfikacji + "-" + row.NazwaKlasyfikacji;
            }            
        }
        
        private void AnulujButton_Click(object sender, EventArgs e)
        {
              this.Close();
        }

        /// <summary>
        /// Range checks run only for option A; option B starts the worker without checking its
        /// month boxes.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {            
                vSyKlasyf = cbSyKlasyf.SelectedValue.ToString();


                if (rbnOpcjaA.Checked)
                {
                    if (tbxRokTermin.Wartosc < tbxRokTermin.Min || tbxRokTermin.Wartosc > tbxRokTermin.Max)
                    {
                        MessageBox.Show(tbxRokTermin.Blad, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (tbxMiesKs.Wartosc < tbxMiesKs.Min || tbxMiesKs.Wartosc > tbxMiesKs.Max)
                    {
                        MessageBox.Show(tbxMiesKs.Blad, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (tbxMcTerm.Wartosc < tbxMcTerm.Min || tbxMcTerm.Wartosc > tbxMcTerm.Max)
                    {
                        MessageBox.Show(tbxMcTerm.Blad, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                pnlOpcjaB.Enabled = false;
                pnlOpcjaA.Enabled = false;

                // Hiding both buttons stops a second OK click while the worker is busy, and stops
                // closing the form mid-run.
                okButton.Visible = false;
                AnulujButton.Visible = false;
                lblKomunikat.Visible = true;
                // Refresh paints the label now, before the handler returns to the message loop.
                lblKomunikat.Refresh();

                pbrWykonano.Minimum = 0;
                pbrWykonano.Maximum = 100;
                pbrWykonano.Value = 0;
                pbrWykonano.Visible = true;
                
                backgroundWorker.RunWorkerAsync();
            
        }

        /// <summary>
        /// Runs on a worker thread but reads the option, year, month and date controls directly.
        /// Any exception leaves the loop, and RunWorkerCompleted receives it as e.Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            

            int vRok;
            int vMcTerm;
            int vMiesDu;
            int vMcKs;

            vRok = int.Parse(tbxRokTermin.Wartosc.ToString());
            vMcTerm = int.Parse(tbxMcTerm.Wartosc.ToString());
            vMiesDu = int.Parse(tbxMiesKs.Wartosc.ToString());
            if (rbnOpcjaB.Checked)
            {
                vMcKs = int.Parse(tbxMcKsOpcjaB.Wartosc.ToString());
            }

            // The register symbol and the register's start date come from the group/subgroup entry
            // and are reused for every document and schema row.
            XIDokObceGrupy cRejestrDok = XIDokObceGrupy.DajObiektGrupaPodgrupa(cntrl.okresO, cntrl.grupa, cntrl.podGrupa);
            String vRejestr = cRejestrDok.syRejestru;
            
            DataSet cs = new DataSet();
            // Fills table "FKGruntyOplaty" in cs for year vRok; the total row count is the 100%
            // base for progress.
            FKGruntyOplaty.DajDecyzjeAAZTerminemZRoku(vRok, cs);
            int vIleWszystkich = cs.Tables["FKGruntyOplaty"].Rows.Count;


            // Today is only a placeholder; the picker's date, with its time cut off, becomes the
            // document date used for every row.
            DateTime vDataDowodu = DateTime.Today;
            vDataDowodu = dtpDataDowodu.Value.Date;

            foreach (DataRow row in cs.Tables["FKGruntyOplaty"].Rows)
            {
                FKGruntyOplaty cOpl = FKGruntyOplaty.DataRow2FKGruntyOplaty(row);
                bool vStan = false;
                FKGruntyRejestr rejDecyzji = FKGruntyRejestr.DajObiekt(cOpl.sySlow, cOpl.syKth, cOpl.numerDecyzji);
                // Option A keeps fees whose due date falls in vRok or later. Option B keeps fees
                // whose decision is dated in vRok and in the month held in tbxMcKsOpcjaB, which
                // tbxMcOpcjaB_Leave copies from the decision-month box.
                if (rbnOpcjaA.Checked)
                {
                    vStan = cOpl.terminZaplaty.Value.Year >= vRok;
                }
                else
                {
                    vStan = rejDecyzji.dataDecyzji.Value.Year == vRok && rejDecyzji.dataDecyzji.Value.Month == tbxMcKsOpcjaB.Wartosc;
                }

                
                if (vStan)
                {
                    // Applied only to rows that passed the option test; "-" lets every
                    // classification through.
                    vStan = vSyKlasyf == "-" || rejDecyzji.symbolKlasyfikacji == vSyKlasyf;
                }

                if (vStan)
                {
                    DostepBd cDostepBd = upr.DajDostepBd();
                    // The document number is the contractor symbol plus the decision's ordinal
                    // padded to two digits, e.g. symbol "K12" with ordinal 3 gives "K12/03".
                    string vLpDecyzjiX = FKGruntyRejestr.DajLpDecyzji(cOpl.sySlow, cOpl.syKth, cOpl.numerDecyzji).ToString("00");
                    string vNrDokX = cOpl.syKth + "/" + vLpDecyzjiX;
                    XIDokDoD cDokDodWFK = XIDokDoD.DajObiekt(
                        vDataDowodu.Year,
                        cntrl.grupa,
                        cntrl.podGrupa,
                        vNrDokX
                    );
                    //Sprawdzenie czy ktoś nie wykorzystał numeru dokumentu do innego celu - w takim przypadku szukamy istniejącego rekordu o dobrym przyporządkowaniu
                    if (cDokDodWFK != null && cDokDodWFK.tresc != cOpl.numerDecyzji)
                        cDokDodWFK = null;
                    // Second lookup by year, contractor and decision number, for when the number
                    // was taken by another document or no document was found under it.
                    if(cDokDodWFK == null)
                        cDokDodWFK = XIDokDoD.DajObiektDlaGruntow(vDataDowodu.Year, cOpl.syKth, cOpl.numerDecyzji);

                    // StanDok true means no document exists. A document already booked in FK
                    // (czyZaksFK true) is left alone and not counted.
                    bool StanDok = cDokDodWFK == null;
                    if (StanDok || !cDokDodWFK.czyZaksFK.Value) //Nie istnieje lub nie zaksięgowany
                    {
                        // One transaction covers the delete, the new document and the optional
                        // schema row, so they are committed or rolled back together.
                        cDostepBd.OtworzPolaczenie();
                        cDostepBd.OtworzTransakcje();

                        try
                        {
                            // An unbooked document is deleted and rebuilt from current data, not
                            // updated in place.
                            if (!StanDok) //Istnieje ale nie zaksięgowany
                            {
                                cDokDodWFK.Usun();
                                StanDok = true;
                            }
                            if(StanDok)
                            {
                                FKGruntyRejestr cDecyzja = FKGruntyRejestr.DajObiekt(cOpl.sySlow, cOpl.syKth, cOpl.numerDecyzji);
                                cDokDodWFK = new XIDokDoD();
                                cDokDodWFK.analityka = cOpl.syKth;
                                cDokDodWFK.bankKursu = "";
                                cDokDodWFK.czyZaksFK = false;
                                cDokDodWFK.dataSprzedazyWplywu = vDataDowodu;
                                cDokDodWFK.dataWystawienia = vDataDowodu;
                                cDokDodWFK.info1 = cDecyzja.symbolKlasyfikacji;
                                cDokDodWFK.info2 = "";
                                cDokDodWFK.info3 = "";
                                // The decision number is split at 15 characters, e.g. a
                                // 20-character number puts its first 15 in info4 and its last 5 in
                                // info5.
                                if (cOpl.numerDecyzji.Length <= 15)
                                {
                                    cDokDodWFK.info4 = cOpl.numerDecyzji;
                                    cDokDodWFK.info5 = "";
                                }
                                else
                                {
                                    cDokDodWFK.info4 = cOpl.numerDecyzji.Substring(0, 15);
                                    cDokDodWFK.info5 = cOpl.numerDecyzji.Substring(15);
                                }
                                cDokDodWFK.info6 = cDecyzja.dataDecyzji.Value.ToString("yyyy-MM-dd");
                                cDokDodWFK.kluczGlowny = "";
                                cDokDodWFK.kontoMA = "";
                                cDokDodWFK.kontoWN = "";
                                cDokDodWFK.kurs = 0.0M;
                                cDokDodWFK.kwota1 = 0.0M;
                                cDokDodWFK.kwota2 = 0.0M;
                                cDokDodWFK.kwota3 = 0.0M;
                                cDokDodWFK.kwota4 = 0.0M;
                                cDokDodWFK.kwota5 = 0.0M;
                                cDokDodWFK.kwota6 = 0.0M;
                                cDokDodWFK.kwota7 = 0.0M;
                                cDokDodWFK.kwota8 = 0.0M;
                                cDokDodWFK.kwota9 = 0.0M;
                                cDokDodWFK.kwotaBrutto = cOpl.kwotaOplaty.Value;
                                cDokDodWFK.kwotaBruttoWal = 0.0M;
                                cDokDodWFK.netto1 = cOpl.kwotaNetto.Value;
                                cDokDodWFK.netto2 = 0.0M;
                                cDokDodWFK.netto3 = 0.0M;
                                cDokDodWFK.netto4 = 0.0M;
                                cDokDodWFK.netto5 = 0.0M;
                                cDokDodWFK.netto6 = 0.0M;
                                cDokDodWFK.netto7 = 0.0M;
                                cDokDodWFK.netto8 = 0.0M;
                                cDokDodWFK.netto9 = 0.0M;
                                cDokDodWFK.nrDokumentu = vNrDokX;
                                cDokDodWFK.nrDowodu = "";
                                cDokDodWFK.nrPartiiFK = 0;
                                // Pairing key is the document year, "/" and the padded ordinal, so
                                // the same decision ordinal gives the same key within a year.
                                cDokDodWFK.nrPary = vDataDowodu.Year.ToString() + "/" + vLpDecyzjiX;
                                cDokDodWFK.nrSystemu = cntrl.podGrupa;
                                cDokDodWFK.procVAT1 = cOpl.procVat;
                                // VAT is gross minus net, e.g. 123.00 − 100.00 gives 23.00.
                                cDokDodWFK.vat1 = cOpl.kwotaOplaty.Value - cOpl.kwotaNetto.Value;
                                cDokDodWFK.vat2 = 0.0M;
                                cDokDodWFK.vat3 = 0.0M;
                                cDokDodWFK.vat4 = 0.0M;
                                cDokDodWFK.vat5 = 0.0M;
                                cDokDodWFK.vat6 = 0.0M;
                                cDokDodWFK.vat7 = 0.0M;
                                cDokDodWFK.vat8 = 0.0M;
                                cDokDodWFK.vat9 = 0.0M;
                                cDokDodWFK.procVAT2 = 0;
                                cDokDodWFK.procVAT3 = 0;
                                cDokDodWFK.procVAT4 = 0;
                                cDokDodWFK.procVAT5 = 0;
                                cDokDodWFK.procVAT6 = 0;
                                cDokDodWFK.procVAT7 = 0;
                                cDokDodWFK.procVAT8 = 0;
                                cDokDodWFK.procVAT9 = 0;
                                cDokDodWFK.przelicznikKursu = 0;
                                cDokDodWFK.rodzajDokumentow = 'G';
                                cDokDodWFK.rok = vDataDowodu.Year;
                                cDokDodWFK.syRejestru = vRejestr;
                                cDokDodWFK.terminZaplaty = cOpl.terminZaplaty.Value;
                                cDokDodWFK.tresc = cOpl.numerDecyzji;
                                // Both branches leave the full decision number in trescDod,
                                // because the second branch joins the two substrings back
                                // together.
                                if (cOpl.numerDecyzji.Length <= 15)
                                {
                                    cDokDodWFK.trescDod = cOpl.numerDecyzji;
                                }
                                else
                                {
                                    cDokDodWFK.trescDod = cOpl.numerDecyzji.Substring(0, 15);
                                    cDokDodWFK.trescDod = cDokDodWFK.trescDod + cOpl.numerDecyzji.Substring(15);
                                }
                                cDokDodWFK.wyekspDoTekstu = 0;

                                cDokDodWFK.syFunKwVAT = "";

                                cDokDodWFK.Dopisz();

                                // A register schema row per period, group, subgroup, register
                                // start date and classification is added only when absent, so
                                // later documents with the same classification reuse it.
                                if(!XIDokObceRejestrySchematy.CzyIstnieje(cntrl.okresO, cntrl.grupa, cntrl.podGrupa, cRejestrDok.odDnia.Value, cDokDodWFK.info1))
                                    new XIDokObceRejestrySchematy()
                                    {
                                        grupaDokRodzSystemu = cntrl.grupa,
                                        info1 = cDokDodWFK.info1,
                                        info2 = cDokDodWFK.info2,
                                        info3 = cDokDodWFK.info3,
                                        odDnia = cRejestrDok.odDnia,
                                        okresO = cntrl.okresO,
                                        podgrupaNrSystemu = cntrl.podGrupa,
                                        syRejestruFK = cRejestrDok.syRejestru,
                                        sySchematu = ""
                                    }.Dopisz();

                                // Counted before the commit; if the commit throws, the catch rolls
                                // back and rethrows, and the count is never shown.
                                ileUtworzono++;
                                cDostepBd.ZamknijTransakcje(true);
                                cDostepBd.ZamknijPolaczenie();
                            }
                        }
                        catch
                        {
                            // Rollback and close come first, then the rethrow ends the whole run;
                            // documents from earlier iterations stay committed.
                            cDostepBd.ZamknijTransakcje(false);
                            cDostepBd.ZamknijPolaczenie();
                            throw;
                        }
                    }
                }
                ile++;
                // Integer percentage of rows processed, e.g. 3 of 8 gives 37. The loop runs only
                // when rows exist, so the divisor is never zero here.
                int proc = ((ile) * 100) / vIleWszystkich;
                backgroundWorker.ReportProgress(proc);
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Raised on the UI thread, so the progress bar can be set directly.
            pbrWykonano.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// This runs on the UI thread after DoWork ends. It reports an error if DoWork failed,
        /// otherwise success with the created count.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
           
            lblKomunikat.Text = "Funkcja zakończyła się poprawnie.";
            MessageBox.Show("Wygenerowano " + ileUtworzono.ToString() + " nowych pozycji w FK", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close(); 
        }

        /// <summary>
        /// Both radio buttons share this handler and it runs for each change, so it reads
        /// rbnOpcjaA.Checked rather than the sender. Setting rbnOpcjaA.Checked back re-enters the
        /// handler, which then shows panel A.
        /// </summary>
        private void rbnOpcjaAB_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnOpcjaA.Checked)
            {
                pnlOpcjaA.Visible = true;
                pnlOpcjaB.Visible = false;
            }
            else
            {
                if (tbxMcOpcjaB.Min > 12)
                {
                    MessageBox.Show("Wybranie opcji jest niemożliwe, popraw parametry - mies ksiegowań musi być < 12", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    rbnOpcjaA.Checked = true;
                    return;
                }
                pnlOpcjaA.Visible = false;
                pnlOpcjaB.Visible = true;
            }
        }

        /// <summary>
        /// Copies the decision month into option B's booking-month box when focus leaves, which
        /// also sets the month option B filters on; the booking month can still be edited
        /// afterwards.
        /// </summary>
        private void tbxMcOpcjaB_Leave(object sender, EventArgs e)
        {
            tbxMcKsOpcjaB.Wartosc = tbxMcOpcjaB.Wartosc;
        }
    }
}
