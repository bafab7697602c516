/*
 * Builds and sends payment reminders to customers for unpaid receivables. Pokaz checks the CRM
 * e-mail permission and opens the main form, handing it this controller. WyborKontrahentow splits
 * each customer's open invoices of one receivable settlement type into overdue and due-soon
 * amounts. It drops customers with nothing due from ds.XSlKth and opens a selection form over
 * DSPrzypomnienia. WysylkaPrzypomnienOZaplacie walks the customers left in ds.XSlKth, fills an
 * e-mail template with HTML invoice tables, sends it or only simulates, and writes a column report
 * to the temp file named in raportTxt. Both methods look up the settlement symbol once and keep
 * it, with the settlement-type data set, in fields they share.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
    /// <summary>
    /// The entry point for payment reminders. WyborKontrahentow works out what each customer owes;
    /// WysylkaPrzypomnienOZaplacie mails the invoice tables and writes a text report.
    /// </summary>
    [InfraExecutable("Infra", "CRM: Przypomnienie o zapłacie")]
    internal class CntrlPrzypomnienieOZaplacie
    {
        /// <summary>
        /// Permission object used by Pokaz's check and passed on to every form and controller this
        /// class creates.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Passed as the sySlow filter to DajRDekretyDoRozliczenMA. WysylkaPrzypomnienOZaplacie
        /// also mails only customers whose SySlow equals it.
        /// </summary>
        public string sySlow = "";
        /// <summary>
        /// Look-ahead window in days for due-soon invoices. With ileDni = 7 and today 10 March, a
        /// term of 17 March counts as due soon, and a term of 18 March is ignored.
        /// </summary>
        public decimal ileDni;
        /// <summary>
        /// Reminder counter. It rises by one per customer who gets a table and falls back by one on
        /// a failed send. The methods here never reset it, so it keeps counting across runs of the
        /// same instance.
        /// </summary>
        public int licznik;
        /// <summary>
        /// Path of the text report written by WysylkaPrzypomnienOZaplacie, kept so the caller can
        /// open the report afterwards.
        /// </summary>
        public string raportTxt = "";
        public bool wyslij = true;
        /// <summary>
        /// When true, no mail is sent. The report is still written, with a header about
        /// calculations instead of sent e-mails.
        /// </summary>
        public bool tylkoSymulacja;
        /// <summary>
        /// When true, only customers marked Wybrane in SumyNaKth are mailed, and dsNal is not
        /// reloaded before sending.
        /// </summary>
        public bool wyborKth;
        /// <summary>
        /// When true, the sender settings' adresZwrotny is passed in the mail call's argument slot
        /// that is otherwise left empty.
        /// </summary>
        public bool kopie;
        /// <summary>
        /// When true, settlement rows are kept only if their Konto matches an entry in
        /// dsWybKont.FKWyborKontRozwiniecie.
        /// </summary>
        public bool wyborKont;
        /// <summary>
        /// Id of the sending mailbox. The value 0, or an id with no matching mailbox, falls back to
        /// the default mailbox.
        /// </summary>
        public int idPocztyNadawcy;
        /// <summary>
        /// Cached settlement-type symbol. Once it is non-empty, both lookup loops skip their scan
        /// on every later call on this instance.
        /// </summary>
        private string symbolNal = "";
        /// <summary>
        /// Id of the e-mail template. The value -1 is what HelpWzorceMaili returns when nothing is
        /// chosen, and sending throws for any negative id.
        /// </summary>
        public int idWzoru = -1;

        /// <summary>
        /// Template loaded from idWzoru at the start of sending. Its tresc holds the body with the
        /// |KONTRAHENT| and |TABELA| placeholders.
        /// </summary>
        private XWzoryMaile xWzoryMaile;
        private XOkresy okres;
        /// <summary>
        /// Settlement types from FKRozrachTran.DajWszystko. Only its first table is scanned for
        /// symbolNal.
        /// </summary>
        DataSet dsNal = new DataSet();
        public DSWybKont dsWybKont = new DSWybKont();

        public CntrlPrzypomnienieOZaplacie(Uprawnienia pUpr, XOkresy okres)
        {
            this.upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that builds a new controller on every call; nothing is cached between calls.
        /// </summary>
        public static CntrlPrzypomnienieOZaplacie DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            CntrlPrzypomnienieOZaplacie ins = new CntrlPrzypomnienieOZaplacie(pUpr, okres);
            return ins;
        }

        /// <summary>
        /// The permission checked here is the same one named in the attribute. The dialog is modal,
        /// and the using block disposes it once it closes.
        /// </summary>
        [InfraExecutable("Infra", "CRM: Przypomnienie o zapłacie")]
        [InfraPerm("CRM", "EMAIL", "WYSYLKA")]
        public void Pokaz()
        {
            if (upr.CzyUprawniony("CRM", "EMAIL", "WYSYLKA"))
            {
                using (FrmPrzypomnienieOZaplacie frm = new FrmPrzypomnienieOZaplacie(upr, this, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Refills the customer data set used by both main methods. XNagObEw (category 'K') and
        /// XSlKth are cleared before loading, so a repeat call replaces their rows instead of
        /// adding to them. XMedia.DajEmaile then adds the e-mail data to the same set.
        /// </summary>
        public DSCRMGrupyProduktow DajXNagObEwKontrah(DSCRMGrupyProduktow ds)
        {
            ds.XNagObEw.Clear();
            XNagObEw.DajWszystkoSingleTableKategoria(ds, 'K');
            ds.XSlKth.Clear();
            XSlKth.DajWszystko(ds);
            XMedia.DajEmaile(ds);
            return ds;
        }

        /// <summary>
        /// Same clear-then-reload pattern for the list of our own mailboxes.
        /// </summary>
        public DSXNaszaPoczta DajXNaszaPoczta(DSXNaszaPoczta dsNaszaPoczta)
        {
            dsNaszaPoczta.XNaszaPoczta.Clear();
            XNaszaPoczta.DajWszystko(dsNaszaPoczta);
            return dsNaszaPoczta;
        }

        /// <summary>
        /// Loads templates limited to module and function symbol "POZ", the same symbols
        /// HelpWzorceMaili sets, so the list and the search work on one set of templates.
        /// </summary>
        public DSXWzoryMaile DajWzorceMaili(DSXWzoryMaile ds)
        {
            CntrlXWzoryMaile cntrlWzory = new CntrlXWzoryMaile(upr, okres);
            cntrlWzory.modulSymbol = "POZ";
            cntrlWzory.funkcjaSymbol = "POZ";
            cntrlWzory.GetData(ds);
            return ds;
        }

        /// <summary>
        /// Opens the template search owned by parent and returns the chosen idWzoru, or -1 when the
        /// result has no id.
        /// </summary>
        public int HelpWzorceMaili(IWin32Window parent)
        {
            XWzoryMaile _xWzoryMaile = new XWzoryMaile();
            _xWzoryMaile.funkcja = "POZ";
            _xWzoryMaile.modul = "POZ";
            CntrlXWzoryMaile cntrlWzory = new CntrlXWzoryMaile(upr, okres);
            cntrlWzory.modulSymbol = "POZ";
            cntrlWzory.funkcjaSymbol = "POZ";
            _xWzoryMaile = cntrlWzory.Szukaj(_xWzoryMaile, parent);
            if (_xWzoryMaile.idWzoru != null)
                return _xWzoryMaile.idWzoru.Value;
            else
                return -1;
        }

        /// <summary>
        /// First stage. It totals due amounts per customer into dsPrzypomnienia.SumyNaKth, removes
        /// customers with nothing due from ds.XSlKth, and then lets the user pick customers in
        /// FrmWyborKth.
        /// </summary>
        public void WyborKontrahentow(IRaportPostepu reporter, DSPrzypomnienia dsPrzypomnienia, DSCRMGrupyProduktow ds)
        {
            try
            {
                // A fresh DataSet on each call, so the settlement types are always reloaded here;
                // sending reloads them only when wyborKth is off.
                dsNal = new DataSet();
                FKRozrachTran.DajWszystko(dsNal);
                // If the load added no table, the user is told and the method returns before any
                // totals or the selection form.
                if (dsNal.Tables.Count <= 0)
                {
                    MessageBox.Show("W podanym okresie brak jest terminowych płatności od faktur naszych należności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The first row with rozrachTran 'N' and rozrachZaplata false supplies symbolNal.
                // The loop condition ends the scan at that match.
                for (int k = 0; k < dsNal.Tables[0].Rows.Count && symbolNal == ""; k++)
                {
                    FKRozrachTran fkRozrachTran = FKRozrachTran.DataRow2FKRozrachTran(dsNal.Tables[0].Rows[k]);
                    if (fkRozrachTran.rozrachTran == 'N' && fkRozrachTran.rozrachZaplata == false)
                    {
                        symbolNal = fkRozrachTran.syRozrachTran;
                    }
                }

                int _r = ds.XSlKth.Rows.Count;
                // Progress is sized to the customer count. Each customer below adds one step, and
                // one extra step follows the loop.
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, _r);
                // Runs backwards because rows are removed inside the loop. Removing row i leaves
                // the indexes of rows 0 to i-1 unchanged.
                for (int i = ds.XSlKth.Rows.Count - 1; i >= 0; i--)
                {
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                    XSlKth slKth = XSlKth.DataRow2XSlKth(ds.XSlKth.Rows[i]);
                    // Settlement rows for the period, the sySlow field and this customer's syKth.
                    // WysylkaPrzypomnienOZaplacie later makes the same call.
                    DataTable dt = FKRDekrety.DajRDekretyDoRozliczenMA(okres.okresO, sySlow, slKth.syKth);

                    decimal _sumaWyRoz = 0;
                    decimal _sumaWyOdst = 0;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        FKRDekrety rdekret = FKRDekrety.DataRow2FKRDekrety(dt.Rows[j]);
                        // Only open balances (saldoRozlWN above zero) of the receivable type
                        // count. Here saldoRozlWN is summed for every currency alike.
                        if (rdekret.syRozrachTran == symbolNal && rdekret.saldoRozlWN > 0)
                        {
                            if (rdekret.dekretTermZapl == null)
                            {
                                // A document without a payment term gets its own error message and
                                // is left out of both sums; the loop moves on to the next row.
                                MessageBox.Show("Dowód " + rdekret.rok.ToString() + "/" + rdekret.mies.ToString() + " " + rdekret.dowodNr + " nie ma wprowadzonego terminu zapłaty." + Environment.NewLine + "Dowód został pominięty", "Błąd.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (rdekret.dekretTermZapl.Value <= DateTime.Today)
                            {
                                FKDekrety dek = FKDekrety.DajObiekt(
                                    rdekret.okresO.Value, rdekret.rok.Value, rdekret.mies.Value, rdekret.dowodNr, rdekret.nrPozycjiKs.Value, rdekret.nrDekretu.Value);

                                // Overdue branch: a term of today or earlier adds to the overdue
                                // sum.
                                _sumaWyOdst = _sumaWyOdst + rdekret.saldoRozlWN.Value;
                            }
                            else if (rdekret.dekretTermZapl.Value <= DateTime.Today.AddDays(double.Parse(ileDni.ToString())))
                            {
                                FKDekrety dek = FKDekrety.DajObiekt(okres.okresO, rdekret.rok.Value, rdekret.mies.Value, rdekret.dowodNr, rdekret.nrPozycjiKs.Value, rdekret.nrDekretu.Value);

                                // Due-soon branch. With ileDni = 7 on 10 March, balances of 100
                                // due 8 March and 200 due 14 March give _sumaWyOdst = 100 and
                                // _sumaWyRoz = 200, while a balance due 20 March adds to neither.
                                _sumaWyRoz += rdekret.saldoRozlWN.Value;
                            }
                        }
                    }
                    // In that example, the SumyNaKth row gets total 300 and overdue 100, with a
                    // final flag of false. A customer whose total is zero is removed from
                    // ds.XSlKth, so later passes over this ds no longer see them.
                    if (_sumaWyRoz + _sumaWyOdst > 0)
                    {
                        dsPrzypomnienia.SumyNaKth.AddSumyNaKthRow(slKth.sySlow, slKth.syKth, slKth.DajNazweSkr(), slKth.DajAdres(), _sumaWyRoz + _sumaWyOdst, _sumaWyOdst, false);
                    }
                    else
                    {
                        ds.XSlKth.RemoveXSlKthRow(ds.XSlKth[i]);
                    }
                }
                // Final progress step after the customer loop.
                RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            }
            catch (Exception e)
            {
                // The error is shown and then rethrown, so the selection form below is never
                // opened after a failure.
                MessageBox.Show("Wystąpił błąd." + Environment.NewLine + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
            // The selection form opens only if at least one customer has something due. It works
            // on dsPrzypomnienia and this controller.
            if (dsPrzypomnienia.SumyNaKth.Rows.Count > 0)
            {
                using (FrmWyborKth frm = new FrmWyborKth(upr, this, dsPrzypomnienia, okres))
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Second stage. For each customer in ds.XSlKth it gathers e-mail addresses, builds
        /// due-soon and overdue invoice tables, and merges them into the template. It then sends
        /// the mail or skips sending in simulation, and writes one report entry per customer plus
        /// run-wide totals at the end.
        /// </summary>
        public void WysylkaPrzypomnienOZaplacie(IRaportPostepu reporter, DSCRMGrupyProduktow ds, DSPrzypomnienia dSPrzypomnienia)
        {
            // Step marker set as the method advances. The final catch puts it into the error
            // message to show how far the run got.
            int k = 0;
            try
            {
                decimal _sumaPoTerPLN = 0;
                decimal _sumaRozPLN = 0;
                ArrayList _sumaRoz = new ArrayList();
                ArrayList _nazWalRoz = new ArrayList();
                ArrayList _sumaPoTer = new ArrayList();
                ArrayList _nazWalPot = new ArrayList();

                k = 1;
                // With the customer selection on, dsNal is left exactly as WyborKontrahentow loaded
                // it. Without it, the settlement types are reloaded here, because this method may
                // be the first one to run.
                if (wyborKth == false)
                {
                    dsNal.Clear();
                    FKRozrachTran.DajWszystko(dsNal);
                }

                k = 3;
                // A negative id or a template that cannot be loaded throws. The outer catch shows
                // the message with k and rethrows, so nothing is sent and no report is started.
                if (idWzoru < 0)
                    throw new Exception("Brak wzorca mail-a (1)");
                xWzoryMaile = XWzoryMaile.DajObiekt(idWzoru);
                if (xWzoryMaile == null)
                    throw new Exception("Brak wzorca mail-a (2)");
                // Checked after the template, so a missing template is reported before missing
                // settlement types.
                if (dsNal.Tables.Count <= 0)
                {
                    MessageBox.Show("W podanym okresie brak jest terminowych płatności od faktur naszych należności", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                k = 4;
                // This is the same one-time lookup as in WyborKontrahentow. If that method already
                // set symbolNal, this loop does not run at all.
                for (int l = 0; l < dsNal.Tables[0].Rows.Count && symbolNal == ""; l++)
                {
                    FKRozrachTran fkRozrachTran = FKRozrachTran.DataRow2FKRozrachTran(dsNal.Tables[0].Rows[l]);
                    k = 5;
                    if (fkRozrachTran.rozrachTran == 'N' && fkRozrachTran.rozrachZaplata == false)
                    {
                        symbolNal = fkRozrachTran.syRozrachTran;
                    }
                    k = 6;
                }

                k = 7;
                int _r = ds.XSlKth.Rows.Count;
                k = 8;
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, _r);
                k = 9;
                // GetTempFileName creates an empty .tmp file. The .txt path derived from it names
                // a separate file, which FileMode.Create creates or overwrites.
                raportTxt = Path.GetTempFileName().Replace(".tmp", ".txt");
                k = 10;
                FileStream _fs = new FileStream(raportTxt, FileMode.Create);
                StreamWriter _w = new StreamWriter(_fs, Encoding.UTF8);
                k = 11;
                // Only the header wording depends on simulation; the table layout is the same in
                // both modes.
                if (tylkoSymulacja)
                    _w.WriteLine("Raport naliczeń do przypomnień o zapłacie.              " + DateTime.Now.ToString("dd-MM-yyyy  HH:mm"));
                else
                    _w.WriteLine("Raport wysłanych emaili z przypomnieniami o zapłacie.              " + DateTime.Now.ToString("dd-MM-yyyy  HH:mm"));
                _w.WriteLine("Przypomnienie o zapłacie dla dokumentów z terminem zapłaty za " + ileDni.ToString() + " dni.");
                _w.WriteLine();
                _w.WriteLine("-----------------------------------------------------------------------------------------------");
                // Column widths used by every later line are a 35-character name, then a 12-digit
                // overdue amount plus currency, then a due-soon amount plus currency, then the
                // addresses.
                _w.WriteLine("|           Kontrahent              |Przeterminowane|    Terminowe  |   e-mail                |");
                _w.WriteLine("-----------------------------------------------------------------------------------------------");
                k = 12;
                // Three global parameters set the recipient media type, the copy media type, and
                // whether to fall back to any address. Their defaults are "", "" and "False".
                // bool.Parse throws on text other than true or false, which ends the run through
                // the outer catch.
                string syMediaOdbiorcy = FKParGlob.DajWartoscParametru(okres.okresO, "122MailUpomn", "");
                string syMediaDW = FKParGlob.DajWartoscParametru(okres.okresO, "123MailUpomnDW", "");
                bool wysylacWgDowolnego = bool.Parse(FKParGlob.DajWartoscParametru(okres.okresO, "124MailUpomnDowolny", "False"));

                foreach (DSCRMGrupyProduktow.XSlKthRow slKth in
                     ds.XSlKth.Rows )
                {
                    k = 13;
                    // Without customer selection every customer is eligible. With it, a customer
                    // with no SumyNaKth row is skipped, as is one whose Wybrane flag is false.
                    bool czyWysylamy = true;
                    if (wyborKth == true)
                    {
                        czyWysylamy = false;
                        DSPrzypomnienia.SumyNaKthRow _snk = dSPrzypomnienia.SumyNaKth.FindBySySlowSyKth(slKth.SySlow,slKth.SyKth);
                        if( _snk != null )
                            czyWysylamy = _snk.Wybrane;
                    }
                    DataSet emaile = new DataSet();
                    // Addresses are read fresh for each customer, and only the first table of the
                    // result is used.
                    XMedia.DajEmaileDlaSySlowSyKth(slKth.SySlow, slKth.SyKth, emaile);
                    k = 14;
                    string _adresyDW = "";
                    string _adresyOdbiorcow = "";
                    // All addresses of the configured media type are joined with "|", so two
                    // matches give "first|second".
                    if (syMediaOdbiorcy != "")
                    {
                        foreach( DataRow media in emaile.Tables[0].Rows)
                        {
                            k = 16;
                            XMedia xmedia = XMedia.DataRow2XMedia(media);
                            k = 17;
                            if (xmedia.syMedia == syMediaOdbiorcy)
                            {
                                _adresyOdbiorcow += (string.IsNullOrEmpty(_adresyOdbiorcow) ? "" : "|") + xmedia.zawartosc;
                            }
                            k = 18;
                        }
                    }
                    // If no media type is set in that parameter, the first e-mail address on record
                    // is used. A customer with no addresses at all keeps an empty recipient and is
                    // skipped below.
                    if (syMediaOdbiorcy == "" && string.IsNullOrEmpty(_adresyOdbiorcow) && emaile.Tables[0].Rows.Count > 0)
                    {
                        _adresyOdbiorcow = XMedia.DataRow2XMedia(emaile.Tables[0].Rows[0]).zawartosc;
                    }
                    // Copy addresses are gathered the same way from the second media type.
                    if (syMediaDW != "")
                    {
                        foreach (DataRow media in emaile.Tables[0].Rows)
                        {
                            XMedia xmedia = XMedia.DataRow2XMedia(media);
                            if (xmedia.syMedia == syMediaDW)
                            {
                                _adresyDW += (string.IsNullOrEmpty(_adresyDW) ? "" : "|") + xmedia.zawartosc;
                            }
                        }
                    }
                    // Covers a media type that is set but matched nothing: with the fallback flag
                    // on, the first address on record is used.
                    if ( wysylacWgDowolnego && string.IsNullOrEmpty(_adresyOdbiorcow) && emaile.Tables[0].Rows.Count > 0)
                    {
                        XMedia xmedia = XMedia.DataRow2XMedia(emaile.Tables[0].Rows[0]);
                        _adresyOdbiorcow += (string.IsNullOrEmpty(_adresyOdbiorcow) ? "" : "|") + xmedia.zawartosc;
                    }
                    k = 19;
                    // Mail goes out only with at least one non-blank address, a SySlow equal to
                    // the sySlow field, and the customer selected or selection off.
                    if ((!string.IsNullOrWhiteSpace(_adresyOdbiorcow) && slKth.SySlow == sySlow) && czyWysylamy)
                    {
                        string _emailZalega = "";
                        k = 20;
                        DataTable dt = FKRDekrety.DajRDekretyDoRozliczenMA(okres.okresO,sySlow,slKth.SyKth);
                        // Rows are removed backwards so the remaining indexes stay valid. The
                        // inner loop stops at the first account whose KontoPrezentacja equals the
                        // row's Konto text.
                        if( wyborKont)
                        {
                            for(int i = dt.Rows.Count-1; i >= 0; i--)
                            {
                                DataRow dr = dt.Rows[i];
                                bool pos = false;
                                for( int j=0;j < dsWybKont.FKWyborKontRozwiniecie.Rows.Count && !pos;j++)
                                {
                                    DSWybKont.FKWyborKontRozwiniecieRow w = (DSWybKont.FKWyborKontRozwiniecieRow)dsWybKont.FKWyborKontRozwiniecie.Rows[j];
                                    pos = (dr["Konto"].ToString() == w.KontoPrezentacja);
                                }
                                if (!pos)
                                    dt.Rows.RemoveAt(i);
                            }
                        }
                        // Due-soon invoices. Every column is a string because cells are written
                        // pre-formatted for the e-mail.
                        DataTable dane = new DataTable("Przypomnienia");
                        dane.Columns.Add("NrDowodu", typeof(System.String));
                        dane.Columns.Add("DataDowodu", typeof(System.String));
                        dane.Columns.Add("DoZaplaty", typeof(System.String));
                        dane.Columns.Add("TerminZaplaty", typeof(System.String));
                        k = 21;
                        // Overdue invoices, with the same columns as the due-soon table.
                        DataTable poTerminie = new DataTable("PoTerminie");
                        poTerminie.Columns.Add("NrDowodu", typeof(System.String));
                        poTerminie.Columns.Add("DataDowodu", typeof(System.String));
                        poTerminie.Columns.Add("DoZaplaty", typeof(System.String));
                        poTerminie.Columns.Add("TerminZaplaty", typeof(System.String));
                        k = 22;

                            // The per-customer, non-PLN totals are kept in pairs of parallel
                            // lists: _nazWalO and _sOwal for overdue, _nazWalW and _sWwal for
                            // due-soon. The currency code and its sum share the same index. For
                            // example, overdue EUR 100 and EUR 50 give _nazWalO = [EUR] and _sOwal
                            // = [150].
                            ArrayList _sWwal = new ArrayList();
                            ArrayList _sOwal = new ArrayList();
                            ArrayList _nazWalW = new ArrayList();
                            ArrayList _nazWalO = new ArrayList();
                            // PLN totals for this customer only: _saldoWyzn for due soon and
                            // _saldoOdst for overdue.
                            decimal _saldoWyzn = 0;
                            decimal _saldoOdst = 0;

                        // Each flag is set by the first row that enters its table. Only flagged
                        // sections are rendered, and a customer with neither flag gets no e-mail
                        // and no report entry.
                        bool wyszczegolnijW = false;
                        bool wyszczegolnijO = false;
                        for ( int n = 0; n < dt.Rows.Count; n++)
                        {
                            FKRDekrety rdekret = FKRDekrety.DataRow2FKRDekrety(dt.Rows[n]);
                            k = 23;
                            // Unlike WyborKontrahentow, a row without a payment term is skipped
                            // here with no message.
                            if (rdekret.syRozrachTran == symbolNal && rdekret.saldoRozlWN > 0 && rdekret.dekretTermZapl != null)
                            {
                                k = 24;
                                // Here overdue means a term strictly before today, so an invoice
                                // due today lands in the due-soon table. WyborKontrahentow, by
                                // contrast, counted a term equal to today as overdue.
                                if (rdekret.dekretTermZapl.Value < DateTime.Today)
                                {
                                    k = 25;
                                    FKDekrety dekretFK = FKDekrety.DajObiekt(
                                            rdekret.okresO.Value, rdekret.rok.Value, rdekret.mies.Value, rdekret.dowodNr, 
                                            rdekret.nrPozycjiKs.Value, rdekret.nrDekretu.Value );
                                    k = 26;
                                    wyszczegolnijO = true;
                                    // PLN rows show and add saldoRozlWN. Other currencies show
                                    // saldoRozlWalWN with the row's currency code and go into the
                                    // currency lists instead of the PLN total.
                                    if (rdekret.syWalRozl == "PLN")
                                    {
                                        // nrPary fills the document-number column, and the
                                        // document's dekretDokDtWys fills the date column.
                                        poTerminie.Rows.Add(rdekret.nrPary, dekretFK.dekretDokDtWys.Value.ToString("dd-MM-yyyy"), rdekret.saldoRozlWN.Value.ToString("n2") + " PLN", rdekret.dekretTermZapl.Value.ToString("dd-MM-yyyy"));
                                        _saldoOdst = _saldoOdst + rdekret.saldoRozlWN.Value;
                                    }
                                    else
                                    {
                                            poTerminie.Rows.Add(rdekret.nrPary, dekretFK.dekretDokDtWys.Value.ToString("dd-MM-yyyy"), rdekret.saldoRozlWalWN.Value.ToString("n2") + " " + rdekret.syWalRozl, rdekret.dekretTermZapl.Value.ToString("dd-MM-yyyy"));
                                        int _indeksWaluty = _nazWalO.IndexOf(rdekret.syWalRozl);
                                        if (_indeksWaluty >= 0)
                                        {
                                            _sOwal[_indeksWaluty] = (decimal)_sOwal[_indeksWaluty] + rdekret.saldoRozlWalWN.Value;
                                        }
                                        else
                                        {
                                            _nazWalO.Add(rdekret.syWalRozl);
                                            _sOwal.Add(rdekret.saldoRozlWalWN.Value);
                                        }
                                        // Run-wide overdue totals per currency are kept in
                                        // _nazWalPot and _sumaPoTer, indexed the same way as the
                                        // per-customer lists.
                                        _indeksWaluty = _nazWalPot.IndexOf(rdekret.syWalRozl);
                                        if (_indeksWaluty >= 0)
                                        {
                                            _sumaPoTer[_indeksWaluty] = (decimal)_sumaPoTer[_indeksWaluty] + rdekret.saldoRozlWalWN.Value;
                                        }
                                        else
                                        {
                                            _nazWalPot.Add(rdekret.syWalRozl);
                                            _sumaPoTer.Add(rdekret.saldoRozlWalWN.Value);
                                        }
                                    }
                                    k = 27;
                                }
                                else if (rdekret.dekretTermZapl.Value <= DateTime.Today.AddDays(double.Parse(ileDni.ToString())))
                                {
                                    k = 29;
                                    FKDekrety dekretFK = FKDekrety.DajObiekt(
                                            rdekret.okresO.Value, rdekret.rok.Value, rdekret.mies.Value, rdekret.dowodNr, 
                                            rdekret.nrPozycjiKs.Value, rdekret.nrDekretu.Value );
                                    wyszczegolnijW = true;
                                    if (rdekret.syWalRozl == "PLN")
                                    {
                                        dane.Rows.Add(rdekret.nrPary, dekretFK.dekretDokDtWys.Value.ToString("dd-MM-yyyy"), rdekret.saldoRozlWN.Value.ToString("n2") + " PLN", rdekret.dekretTermZapl.Value.ToString("dd-MM-yyyy"));
                                        _saldoWyzn += rdekret.saldoRozlWN.Value;
                                    }
                                    else
                                    {
                                            dane.Rows.Add(rdekret.nrPary, dekretFK.dekretDokDtWys.Value.ToString("dd-MM-yyyy"), rdekret.saldoRozlWalWN.Value.ToString("n2") + " " + rdekret.syWalRozl, rdekret.dekretTermZapl.Value.ToString("dd-MM-yyyy"));
                                        int _indeksWaluty = _nazWalW.IndexOf(rdekret.syWalRozl);
                                        if (_indeksWaluty >= 0)
                                        {
                                            _sWwal[_indeksWaluty] = (decimal)_sWwal[_indeksWaluty] + rdekret.saldoRozlWalWN.Value;
                                        }
                                        else
                                        {
                                            _nazWalW.Add(rdekret.syWalRozl);
                                            _sWwal.Add(rdekret.saldoRozlWalWN.Value);
                                        }
                                        // Run-wide due-soon totals per currency are kept in
                                        // _nazWalRoz and _sumaRoz, used only for the report's
                                        // closing lines.
                                        _indeksWaluty = _nazWalRoz.IndexOf(rdekret.syWalRozl);
                                        if (_indeksWaluty >= 0)
                                        {
                                            _sumaRoz[_indeksWaluty] = (decimal)_sumaRoz[_indeksWaluty] + rdekret.saldoRozlWalWN.Value;
                                        }
                                        else
                                        {
                                            _nazWalRoz.Add(rdekret.syWalRozl);
                                            _sumaRoz.Add(rdekret.saldoRozlWalWN.Value);
                                        }
                                    }
                                    k = 30;
                                }
                            }
                        }

                        // The due-soon section is added first and the overdue section second, so
                        // that is their order in the mail.
                        if (wyszczegolnijW)
                        {
                                k = 32;
                                _emailZalega += "<b>Faktury do zaplaty w najblizszych dniach:</b>\r\n" +
                                    "                                    <table border='1'>\r\n" +
                                    "                                      <tr>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Nr dowodu&nbsp;</b></td>       \r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Data dowodu&nbsp;</b></td>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Do zaplaty&nbsp;</b></td>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Termin zaplaty&nbsp;</b ></td>\r\n" +
                                    "                                     </tr>\r\n" +
                                    "                                ";
                                foreach (DataRow dataRow1 in dane.Rows)
                                {
                                    k = 33;
                                    _emailZalega += "<tr>";
                                    _emailZalega += "<td align = 'left'> " + dataRow1["NrDowodu"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'center'> " + dataRow1["DataDowodu"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'right'> " + dataRow1["DoZaplaty"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'center'> " + dataRow1["TerminZaplaty"].ToString() + " </td>";

                                    _emailZalega += "</tr>";
                                }
                                k = 34;
                                // The PLN total row appears only when non-zero, followed by one
                                // row per other currency. For example, PLN 0 with EUR 150 yields a
                                // single EUR row.
                                if (_saldoWyzn != 0)
                                {
                                    _emailZalega = _emailZalega + "  <tr>\r\n" +
                                    "                                <td align='left' colspan='2'> <b>Razem</b> </td>\r\n" +
                                    "                                <td align = 'right'><b> " + _saldoWyzn.ToString("n2") + " PLN</b></td>\r\n" +
                                    "                                <td> &nbsp;</td> \r\n" +
                                    "                                </tr>";

                                }
                                for (int r = 0; r < _sWwal.Count; r++)
                                {
                                    _emailZalega = _emailZalega + "  <tr>\r\n" +
                                        "                                <td align='left' colspan='2'> <b>Razem</b> </td>\r\n" +
                                        "                                <td align = 'right'><b> " + ((decimal)_sWwal[r]).ToString("n2") + " " + _nazWalW[r].ToString() + "</b></td>\r\n" +
                                        "                                <td> &nbsp;</td> \r\n" +
                                        "                                </tr>";
                                }
                                _emailZalega += "</table> ";
                        }
                        if (wyszczegolnijO)
                        {
                                k = 35;
                                _emailZalega += "<b>Faktury przeterminowane:</b>\r\n" +
                                    "                                    <table border='1'>\r\n" +
                                    "                                      <tr>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Nr dowodu&nbsp;</b></td>       \r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Data dowodu&nbsp;</b></td>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Do zaplaty&nbsp;</b></td>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Termin zaplaty&nbsp;</b></td>\r\n" +
                                    "                                         <td align = 'center'><b> &nbsp; Il. dni po term.&nbsp;</b></td>\r\n" +
                                    "                                     </tr>\r\n" +
                                    "                                ";
                                foreach (DataRow dataRow1 in poTerminie.Rows)
                                {
                                    k = 35;
                                    // Days past term come from parsing the formatted term back
                                    // with the same pattern. A term of 01-03-2024 on 05-03-2024
                                    // gives 4, which is always a whole number because both values
                                    // are whole dates.
                                    int DNI = int.Parse((DateTime.Today - DateTime.ParseExact(dataRow1["TerminZaplaty"].ToString(), "dd-MM-yyyy", null)).TotalDays.ToString());
                                    _emailZalega += "<tr>";
                                    _emailZalega += "<td align = 'left'> " + dataRow1["NrDowodu"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'center'> " + dataRow1["DataDowodu"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'right'> " + dataRow1["DoZaplaty"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'center'> " + dataRow1["TerminZaplaty"].ToString() + " </td>";
                                    _emailZalega += "<td align = 'center'> " + DNI.ToString() + " </td>";

                                    _emailZalega += "</tr>";
                                }
                                k = 36;
                                // In the overdue table the PLN total row is written even when it
                                // is 0.00, unlike in the due-soon table.
                                _emailZalega = _emailZalega + "  <tr>\r\n" +
                                    "                                <td align='left' colspan='2'> <b>Razem</b></td>\r\n" +
                                    "                                <td align = 'right'><b> " + _saldoOdst.ToString("n2") + " PLN</b></td>\r\n" +
                                    "                                <td> &nbsp;</td> \r\n" +
                                    "                                <td> &nbsp;</td> \r\n" +
                                    "                                </tr>";
                                    for (int r = 0; r < _sOwal.Count; r++)
                                {
                                    _emailZalega = _emailZalega + "  <tr>\r\n" +
                                        "                                <td align='left' colspan='2'> <b>Razem</b> </td>\r\n" +
                                        "                                <td align = 'right'><b> " + ((decimal)_sOwal[r]).ToString("n2") + " " + _nazWalO[r].ToString() + "</b></td>\r\n" +
                                        "                                <td> &nbsp;</td> \r\n" +
                                        "                                </tr>";
                                }
                                _emailZalega = _emailZalega + "</table>   ";
                        }
                        // The template is filled and a mail prepared only when at least one table
                        // was built.
                        if (wyszczegolnijW | wyszczegolnijO)
                        {
                                k = 37;
                                string naSkrFirmy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC").naSkrFirmy;
                                string _trescWzoru = xWzoryMaile.tresc;
                                if (_trescWzoru.IndexOf("|KONTRAHENT|") >= 0)
                                {
                                    // A symbol of "A " and "B " with short name C gives "A B - C",
                                    // because the symbols are trimmed first.
                                    _trescWzoru = _trescWzoru.Replace("|KONTRAHENT|", slKth.SySlow.Trim() + " " + slKth.SyKth.Trim() + " - " + slKth.NaSkrKth);
                                }
                                k = 38;
                                // The whole table markup replaces |TABELA|. A template without
                                // that placeholder sends no invoice tables.
                                _emailZalega = _trescWzoru.Replace("|TABELA|", _emailZalega);
                                k = 39;
                                DataSet ds1 = new DataSet();
                                k = 40;
                                // Mailboxes are reloaded for every customer that gets a mail.
                                XNaszaPoczta.DajWszystko(ds1);
                                k = 41;
                                XNaszaPoczta nadawca = null;
                                k = 42;
                                XNaszaPoczta domyslny = null;
                                // The default starts as the first mailbox. Any mailbox flagged
                                // domyslny replaces it, and the last flagged one wins.
                                if(ds1.Tables["XNaszaPoczta"].Rows.Count > 0)
                                {
                                    domyslny = XNaszaPoczta.DataRow2XNaszaPoczta(ds1.Tables["XNaszaPoczta"].Rows[0]);
                                }
                                foreach (DataRow dataRow in ds1.Tables["XNaszaPoczta"].Rows)
                                {
                                    k = 43;
                                    XNaszaPoczta poczta = XNaszaPoczta.DataRow2XNaszaPoczta(dataRow);
                                    k = 44;
                                    // The explicit sender is used only if idPocztyNadawcy is
                                    // non-zero and found; otherwise the default chosen above is
                                    // used.
                                    if (idPocztyNadawcy != 0 && poczta.idPoczty == idPocztyNadawcy)
                                        nadawca = poczta;
                                    if (poczta.domyslny.Value)
                                        domyslny = poczta;

                                    k = 45;
                                }
                                if (nadawca == null)
                                    nadawca = domyslny;
                                k = 46;
                                BriveTra.Ustawienia parametry = new BriveTra.Ustawienia();
                                k = 47;
                                CntrlEMail cntrl = new CntrlEMail(upr, slKth.SySlow, slKth.SyKth, okres );
                                k = 48;
                                
                                // Mailer settings come from CntrlEMail for the chosen sender,
                                // built in the context of this customer.
                                parametry = cntrl.DajUstawienia(nadawca);
                                k = 49;
                                BriveTra.Mailer mailer = new BriveTra.Mailer(parametry);
                                k = 50;
                                string status = "";
                                // Counted before sending and taken back on any failure, so at the
                                // end it equals successful sends, or, in simulation, the customers
                                // processed.
                                licznik++;
                                string _adresyDoRaportu = "";
                                if (!tylkoSymulacja)
                                {
                                    try
                                    {
                                        // The report shows addresses separated by "; ". In
                                        // simulation this stays empty, as does status.
                                        _adresyDoRaportu = _adresyOdbiorcow.Replace("|", "; ");
                                        if (kopie)
                                        {
                                            status = mailer.WyslijEMailHTML(_adresyOdbiorcow, "Przypomnienie o zapłacie", _emailZalega, "",
                                                false,
                                                parametry.adresZwrotny, _adresyDW, false);
                                        }
                                        else
                                        {
                                            status = mailer.WyslijEMailHTML(_adresyOdbiorcow, "Przypomnienie o zapłacie", _emailZalega, "",
                                                false,
                                                "", _adresyDW, false);
                                        }
                                        // A non-empty status string from WyslijEMailHTML counts as
                                        // a failure, just like an exception. Both show a message,
                                        // write "Błąd wysyłki" to the report and move on to the
                                        // next customer.
                                        if (status != "")
                                        {
                                            MessageBox.Show("Błąd wysyłki dla kontrahenta " + slKth.SySlow + " " + slKth.SyKth + ". Adres e-mail=" + _adresyOdbiorcow
                                                + Environment.NewLine + Environment.NewLine + "Informacje o błędzie: " + status);
                                            status = "Błąd wysyłki";
                                            licznik--;
                                        }
                                    }
                                    catch (Exception g)
                                    {
                                        MessageBox.Show("Błąd wysyłki dla kontrahenta " + slKth.SySlow + " " + slKth.SyKth + ". Adres e-mail=" + _adresyOdbiorcow 
                                            + Environment.NewLine + Environment.NewLine + "Error: " + g.Message);
                                        status = "Błąd wysyłki";
                                        licznik--;
                                    }
                                }
                                k = 51;
                                // _sumaPoTerPLN collects overdue PLN and _sumaRozPLN collects due-soon
                                // PLN. This matches the report's column order of Przeterminowane,
                                // then Terminowe.
                                _sumaPoTerPLN += _saldoOdst;
                                _sumaRozPLN += _saldoWyzn;
                                k = 52;

                                // The first report line holds the customer symbols and the send
                                // status. The second holds the short name padded to 35, both PLN
                                // sums and the addresses.
                                _w.WriteLine(slKth.SySlow + " - " + slKth.SyKth + "          " + status);
                                k = 53;
                                _w.WriteLine(" " + (slKth.NaSkrKth).PadRight(35) + " " + _saldoOdst.ToString("n2").PadLeft(12) + "PLN " + _saldoWyzn.ToString("n2").PadLeft(12) + "PLN " + _adresyDoRaportu);
                                // Currency lines pair overdue entry i with due-soon entry i,
                                // filling a missing side with 16 spaces (12 for the amount plus 4
                                // for the code). Overdue [EUR, USD] with due-soon [EUR] gives two
                                // lines, the second with a blank due-soon column.
                                for (int i = 0; i < _sWwal.Count || i < _sOwal.Count; i++)
                                {
                                    _w.WriteLine(" ".PadRight(37) + ((i < _sOwal.Count) ? ((decimal)_sOwal[i]).ToString("n2").PadLeft(12) + _nazWalO[i].ToString().PadRight(4) : " ".PadRight(16)) + ((i < _sWwal.Count) ? ((decimal)_sWwal[i]).ToString("n2").PadLeft(12) + _nazWalW[i].ToString().PadRight(4) : " ".PadRight(16)));
                                }
                                k = 54;
                            }
                    }
                    // Progress advances for every customer, including those skipped or with
                    // nothing to send.
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                    k = 55;
                }
                // End of work is reported before the totals are written to the file.
                RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
                k = 56;
                _w.WriteLine("-------------------------------------------------------------------------------------");
                // The summary wording follows the simulation flag, and the PLN totals stay in the
                // overdue-then-due-soon column order.
                if(tylkoSymulacja)
                    _w.WriteLine(" " + ("Razem wykonano " + licznik.ToString() + " naliczeń na kwotę").PadRight(35) + " " + _sumaPoTerPLN.ToString("n2").PadLeft(12) + "PLN " + _sumaRozPLN.ToString("n2").PadLeft(12) + "PLN");
                else
                    _w.WriteLine(" " + ("Razem wysłano " + licznik.ToString() + " emaili na kwotę").PadRight(35) + " " + _sumaPoTerPLN.ToString("n2").PadLeft(12) + "PLN " + _sumaRozPLN.ToString("n2").PadLeft(12) + "PLN");
                // Run-wide currency totals are laid out with the same index pairing as each
                // customer's currency lines.
                for (int i = 0; i < _sumaRoz.Count || i < _sumaPoTer.Count; i++)
                {
                    _w.WriteLine(" ".PadRight(37) + ((i < _sumaPoTer.Count) ? ((decimal)_sumaPoTer[i]).ToString("n2").PadLeft(12) + _nazWalPot[i].ToString().PadRight(4) : " ".PadRight(16)) + ((i < _sumaRoz.Count) ? ((decimal)_sumaRoz[i]).ToString("n2").PadLeft(12) + _nazWalRoz[i].ToString().PadRight(4) : " ".PadRight(16)));
                }
                k = 57;
                // The writer is closed before its underlying stream, which flushes buffered text
                // into the file.
                _w.Close();
                _fs.Close();
                k = 58;
            }
            catch (Exception e)
            {
                // The step number in the message points to where the run stopped, and the rethrow
                // passes the failure to the caller.
                MessageBox.Show("Wystąpił błąd, linia=" + k.ToString()+Environment.NewLine+e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
    }
}
