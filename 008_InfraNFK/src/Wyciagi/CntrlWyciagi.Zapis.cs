/*
 * Writes imported bank statements from a DSDysponowanieWyciagow data set into the database.
 * Foreign-currency transactions first get a PLN amount, using a rate cached per currency and day.
 * The headers are then saved in statement-number order, all inside one database transaction. Each
 * header's transactions are matched to a contractor and given a ledger account or a posting schema
 * before they are saved. Problems are collected in lstBledy instead of being thrown. After the
 * transaction is committed, each source file whose statements raised no recorded error is renamed
 * with a "._OK" suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Infra.XInfra.XKP;
using Wydruki;
using Infra.Bezpieczenstwo;
using Infra.Formy;


namespace Infra.NFK.Wyciagi

{
    public partial class CntrlWyciagi
    {
        /// <summary>
        /// Errors and notes go to lstBledy, and progress goes to reporter. A per-statement failure
        /// is recorded and the loop goes on. A failure outside the inner catch blocks ends up in
        /// the outer catch.
        /// </summary>
        private void UzupelnijWyciag_ZapiszDS(DSDysponowanieWyciagow dsWROB, List<string> lstBledy, IRaportPostepu reporter)
        {
            // Holds the source files that had at least one failed header or transaction, so that
            // those files are not renamed to "._OK" at the end.
            var lstBledneNazwyPlikow = new List<string>();
            // Holds the last transaction being saved, so the outer catch can say where the failure
            // happened. It stays empty if the failure comes before any transaction is processed.
            var kontekstBledu = "";
            // Runs before any sums are taken, because the header totals and the transaction rows
            // read ImpKwotaPLN, which this step fills in for foreign currencies.
            UzupelnijWyciagODaneWalutowe(dsWROB, lstBledy); //uzupełnienie walutowe

            // All header and transaction inserts run in this transaction. It is committed on
            // dispose only if ZatwierdzPrzyDispose is called below.
            using (var transakcja = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
                try
                {
                    DajParametryIdentyfikacjiKonta(dsWROB);
                    // With no identification parameters, no statement can be matched to an
                    // account. The method reports this and saves nothing.
                    if (dsWROB.HBWBKontoParametr.Count == 0)
                    {
                        lstBledy.Add("Brak parametrów identyfikacji konta - uzupełnij parametry");
                        return;
                    }
                    var lstSySlow = new List<string>();
                    // Joins each parameter's supplier and recipient dictionary lists, both
                    // '|'-separated, and splits them into single codes. For example, "K01|K02" and
                    // "K03" give K01, K02 and K03. Empty parts are dropped.
                    dsWROB.HBWBKontoParametr.ToList().ForEach(w => lstSySlow.AddRange((w.ListaSySlowKthDost + "|" + w.ListaSySlowKthOdb).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)));

                    // Loads the contractors of every dictionary named in the parameters, for
                    // country "PL", once for the whole run. The name matching below searches this
                    // data set.
                    var dsKthTmp = new CntrlXSlKth(upr, okres) { SyKraj = "PL", SySlows = lstSySlow.Distinct().ToArray() }.DajDSXslkth();
                    XTPKOpis pko; //dlakont
                    // One account control is reused to create any ledger account that is missing
                    // from the chart for the period.
                    KontrolkaKonto kk = new KontrolkaKonto();
                    int okO = okres.okresO;
                    int i = 0;
                    bool zatwierdz = false;
                    // zatwierdz becomes true once at least one header in the current period has
                    // been processed.
                    foreach (var rnag in dsWROB.HBWBImpNag.OrderBy(r => r.ImpNrWb)) //dlanagłówków
                    {
                        i++;
                        RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, String.Format("Zapis wyciągu {0} z {1}", i, dsWROB.HBWBImpNag.Count));
                        // The file name links each header to its source file, for the error
                        // messages and for the "._OK" rename. shortName is only the file part, for
                        // display.
                        string fileName = !rnag.IsCustImportPlikNull() ? (rnag.CustImportPlik ?? "") : "";
                        string shortName = !string.IsNullOrEmpty(fileName) ? new FileInfo(fileName).Name : "(brak)";
                        // Headers from any other period are skipped without a message.
                        if (rnag.OkresO == okO)
                        {
                            // Loads the operation schemas and contractor schemas for this account
                            // into dsWROB, so the lookups below can find them.
                            DajHBWBOperacjaSchematDlaKonta(rnag.KontoKlucz, dsWROB);
                            DajHBWBKontrahentSchematDlaKonta(rnag.KontoKlucz, dsWROB);

                            // Parameters are keyed by period and account. Without them the header
                            // and all its transactions are skipped, and the file counts as failed.
                            var kontoParametr = dsWROB.HBWBKontoParametr.FindByOkresOKontoKlucz(rnag.OkresO, rnag.KontoKlucz);
                            if (kontoParametr == null)
                            {
                                if (!lstBledneNazwyPlikow.Contains(fileName)) lstBledneNazwyPlikow.Add(fileName);
                                lstBledy.Add(String.Format("Brak zdefiniowanych parametrów dla konta {0}. Wyciąg {1} nie zostanie zapisany (plik: {2}).", rnag.KontoKlucz, rnag.ImpNrWb, shortName));
                                continue;
                            }
                            var nagRw = dsWROB.HBWBImpNag.NewHBWBImpNagRow();
                            var nagRw2 = dsWROB.HBWBImpNag.NewHBWBImpNagRow();
                            // When the account splits credits from debits, the header is stored as
                            // two statements. Its number plus 80000 holds the credits (side "C"),
                            // and its number plus 90000 holds the debits (side "D"). Statement 12,
                            // for example, becomes 80012 and 90012.
                            var rozdzielUznObc = kontoParametr.WskRozdzielUznObc;
                            if (rozdzielUznObc)
                            {
                                nagRw.ItemArray = (rnag.ItemArray.Clone() as object[]); //uznania
                                nagRw2.ItemArray = (rnag.ItemArray.Clone() as object[]); //obciazenia
                                nagRw.ImpNrWb = 80000 + rnag.ImpNrWb;
                                nagRw2.ImpNrWb = 90000 + rnag.ImpNrWb;
                            }
                            // Transactions of this statement, taken by account and statement
                            // number before any renumbering.
                            var tr = dsWROB.HBWBImpDet.Where(rw => rw.KontoKlucz == rnag.KontoKlucz && rw.ImpNrWB == rnag.ImpNrWb).ToList();
                            reporter.RaportPoczatekPracy(tr.Count);
                            try
                            {
                                if (!rozdzielUznObc)
                                {
                                    // Debits (D) add up to outflows and credits (C) to inflows.
                                    // The PLN amount is summed when the header currency is exactly
                                    // "PLN", and the currency amount otherwise.
                                    rnag.ImpRozchodyWB = tr.Where(r => r.ImpStrona == "D").Sum(r => (rnag.ImpWaluta == "PLN" ? r.ImpKwotaPLN : r.ImpKwotaWAL));
                                    rnag.ImpPrzychodyWB = tr.Where(r => r.ImpStrona == "C").Sum(r => (rnag.ImpWaluta == "PLN" ? r.ImpKwotaPLN : r.ImpKwotaWAL));
                                    rnag.ImpIlTran = tr.Count;
                                    // Marks the row unchanged before it is turned into a business
                                    // object.
                                    rnag.AcceptChanges();
                                    var cwyc = Infra.XInfra.HBWBImpNag.DataRow2HBWBImpNag(rnag);

                                    // A header already stored for the same year, account and
                                    // number is not inserted again. It is reported, and its
                                    // transactions are still processed.
                                    if (!Infra.XInfra.HBWBImpNag.CzyIstnieje(cwyc.rok, cwyc.kontoKlucz, cwyc.impNrWb))
                                    {
                                        cwyc.Dopisz();
                                    }
                                    else
                                    {
                                        lstBledy.Add(String.Format("Wyciąg istnieje w bazie: konto {0} numer {1}", cwyc.kontoKlucz, cwyc.impNrWb.Value.ToString()));
                                    }
                                }
                                else
                                {
                                    // The debit copy carries only the D sums and count, and the
                                    // credit copy only the C sums and count. For example, with 3 D
                                    // and 2 C transactions, 90012 gets 3 and 80012 gets 2.
                                    nagRw2.ImpRozchodyWB = tr.Where(r => r.ImpStrona == "D").Sum(r => (rnag.ImpWaluta == "PLN" ? r.ImpKwotaPLN : r.ImpKwotaWAL));
                                    nagRw2.ImpPrzychodyWB = 0;
                                    nagRw2.ImpIlTran = tr.Where(r => r.ImpStrona == "D").Count();
                                    nagRw.ImpRozchodyWB = 0;
                                    nagRw.ImpPrzychodyWB = tr.Where(r => r.ImpStrona == "C").Sum(r => (rnag.ImpWaluta == "PLN" ? r.ImpKwotaPLN : r.ImpKwotaWAL));
                                    nagRw.ImpIlTran = tr.Where(r => r.ImpStrona == "C").Count();

                                    // Each copy gets its own existence check, so one may be
                                    // inserted while the other is reported as already there.
                                    var cwycP = Infra.XInfra.HBWBImpNag.DataRow2HBWBImpNag(nagRw2);

                                    if (!Infra.XInfra.HBWBImpNag.CzyIstnieje(cwycP.rok, cwycP.kontoKlucz, cwycP.impNrWb))
                                    {
                                        cwycP.Dopisz();
                                    }
                                    else
                                    {
                                        lstBledy.Add(String.Format("Wyciąg istnieje w bazie: konto {0} numer {1}", cwycP.kontoKlucz, cwycP.impNrWb.Value.ToString()));
                                    }

                                    var cwycZ = Infra.XInfra.HBWBImpNag.DataRow2HBWBImpNag(nagRw);

                                    if (!Infra.XInfra.HBWBImpNag.CzyIstnieje(cwycZ.rok, cwycZ.kontoKlucz, cwycZ.impNrWb))
                                    {
                                        cwycZ.Dopisz();
                                    }
                                    else
                                    {
                                        lstBledy.Add(String.Format("Wyciąg istnieje w bazie: konto {0} numer {1}", cwycZ.kontoKlucz, cwycZ.impNrWb.Value.ToString()));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A header save error is reported with its file, and the file is
                                // marked failed. The transactions below are still processed.
                                lstBledy.Add(string.Format("Błąd zapisu:{0} {1}: {2} (plik: {3})", rnag.KontoKlucz, rnag.ImpNrWb, ex.Message, shortName));
                                if (!lstBledneNazwyPlikow.Contains(fileName)) lstBledneNazwyPlikow.Add(fileName);
                            }

                            // Codes of all dictionaries in the period. They are the fallback
                            // search list when the parameter gives no dictionaries for the
                            // contractor's role.
                            var okKods = FKObEw.DajWszystkoSkrot(rnag.OkresO).Select(r => r.Kod).ToArray();
                            foreach (var rdet in tr) //dletransakcji
                            {
                                reporter.RaportPostep(1);
                                kontekstBledu = string.Format("Błąd zapisu:{0} {1} {2} ", rdet.KontoKlucz, rdet.ImpNrWB, rdet.InfraLpWB);
                                // Contractor matching is attempted only when the statement gives a
                                // counterparty account number and no contractor is set yet.
                                if (!string.IsNullOrEmpty(rdet.ImpRachKTH))
                                {
                                    if (rdet.IsSyKthNull() || string.IsNullOrEmpty(rdet.SyKth))
                                    {
                                        //poprawka schamtu
                                        string lt = string.Empty;
                                        // InfraJakKth picks the dictionaries to search: "O" for
                                        // recipients and "D" for suppliers. Any other value leaves
                                        // the list empty, so the fallback of all period
                                        // dictionaries is used.
                                        if (rdet.InfraJakKth == "O") lt = kontoParametr.ListaSySlowKthOdb; //odbiorca
                                        if (rdet.InfraJakKth == "D") lt = kontoParametr.ListaSySlowKthDost; //dostawca
                                        if (string.IsNullOrEmpty(lt)) lt = string.Join("|", okKods);

                                        XSlKth skKnt = null;
                                        // The first attempt looks up a known bank account with
                                        // this number. If it is linked to a contractor, that
                                        // contractor wins and the dictionary search below is
                                        // skipped.
                                        var skKBo = XKontaBankowe.DajDlaNrKonta(rdet.ImpRachKTH);
                                        if (skKBo != null)
                                        {
                                            if (skKBo.syKth != null)
                                            {
                                                skKnt = XSlKth.DajObiekt(skKBo.sySlow, skKBo.syKth);
                                                rdet.InfraAlgKth = AlgKthEnum.KontoBankoweZWyciagu.DajKod();
                                            }
                                            ///XFC
                                            if (skKBo.sySlow == "XFC")
                                            {
                                                // An account from dictionary "XFC" is treated as an
                                                // internal transfer. The operation code becomes "W"
                                                // plus the first two characters of the counterparty
                                                // account number.
                                                rdet.ImpKodOperacjiKlucz = "W" + rdet.ImpRachKTH.Left(2);
                                                rdet.ImpOpisOperacji = "Przelew wewnętrzny";
                                            }
                                        }
                                        // Dictionaries are tried in list order, and the search
                                        // stops at the first match.
                                        var ls = lt.Split('|');
                                        for (int j = 0; j < ls.Length; j++)
                                        {
                                            string nagob = ls[j];
                                            if (skKnt != null) break;
                                            // For dictionaries whose code starts with "K", the
                                            // contractor is found by name. The first contractor
                                            // whose uppercased full name contains ImpNazwaKth1 is
                                            // taken, and the status is set to "9".
                                            if (nagob.StartsWith("K")) //kontrahenci
                                            {
                                                if (!string.IsNullOrEmpty(rdet.ImpNazwaKth1))
                                                {
                                                    //odbiorcy i dostawcy jednakowo
                                                    EnumerableRowCollection<DSXSlKth.XSlKthRow> xslkth = dsKthTmp.XSlKth.Where(rw => rw.SySlow == nagob && rw.NaKthPelna.ToUpper().Contains(rdet.ImpNazwaKth1));
                                                    if (xslkth != null && xslkth.Count() > 0)
                                                    {
                                                        skKnt = XSlKth.DajObiekt(nagob, xslkth.FirstOrDefault().SyKth);
                                                        rdet.InfraStatus = "9";
                                                        rdet.InfraAlgKth = AlgKthEnum.NazwaIAdresZWyciagu.DajKod(); //nazwa i adres
                                                    }
                                                }
                                            }
                                            else if (nagob == "XKP") //xkp
                                            {
                                                // For "XKP", the record is found by account number
                                                // with whitespace removed. Its register number
                                                // becomes SyKth right away, and the loop ends.
                                                var skKP = XKOPBank.DajObiektWgRachunku(nagob, rdet.ImpRachKTH.RemoveWhiteSpace());
                                                if (skKP != null)
                                                {
                                                    rdet.SySlow = nagob;
                                                    rdet.SyKth = skKP.nrEwid.ToString();
                                                    rdet.InfraAlgKth = AlgKthEnum.KontoBankoweZWyciagu.DajKod();
                                                    break;
                                                }
                                            }
                                        }
                                        // Copies the contractor found through the bank account or
                                        // the name match. The XKP branch has already set its own
                                        // values.
                                        if (skKnt != null)
                                        {
                                            rdet.SySlow = skKnt.sySlow;
                                            rdet.SyKth = skKnt.syKth;
                                        }
                                    }
                                }
                                // Each (period, account, side, operation code) needs an operation
                                // schema. A missing one is added with the name code_side, for
                                // example "110_C", and the current login and time, then read back.
                                var bs = dsWROB.HBWBOperacjaSchemat.FindByOkresOKontoKluczStronaKodOperacji(rdet.OkresO, rdet.KontoKlucz, rdet.ImpStrona, rdet.ImpKodOperacjiKlucz);
                                if (bs == null)
                                {
                                    dsWROB.HBWBOperacjaSchemat.AddHBWBOperacjaSchematRow(rdet.OkresO, rdet.KontoKlucz, rdet.ImpStrona, rdet.ImpKodOperacjiKlucz, rdet.ImpKodOperacjiKlucz + "_" + rdet.ImpStrona, "", "", "", upr.Login, DateTime.Now, "");
                                    bs = dsWROB.HBWBOperacjaSchemat.FindByOkresOKontoKluczStronaKodOperacji(rdet.OkresO, rdet.KontoKlucz, rdet.ImpStrona, rdet.ImpKodOperacjiKlucz);
                                }
                                // A contractor schema for this exact contractor and operation
                                // takes priority over the general operation schema.
                                if (!rdet.IsSyKthNull() && !string.IsNullOrEmpty(rdet.SyKth))
                                {
                                    // Leading zeros are stripped from XKP numbers, so "000123"
                                    // becomes "123", to match how the contractor schema stores
                                    // them.
                                    if (rdet.SySlow == "XKP") rdet.SyKth = rdet.SyKth.TrimStart('0');
                                    var ksr = dsWROB.HBWBKontrahentSchemat.FindByOkresOKontoKluczStronaSySlowSyKthKodOperacji(rnag.OkresO, rnag.KontoKlucz, rdet.ImpStrona, rdet.SySlow, rdet.SyKth, rdet.ImpKodOperacjiKlucz);
                                    if (ksr != null) //kontrahenci tylko konto ksiegowe
                                    {
                                        if (!string.IsNullOrEmpty(ksr.KontoKsiegowe))
                                        {
                                            string kontoKsiegowe = ksr.KontoKsiegowe;
                                            // If the ledger account is not in the chart for this
                                            // period, it is created through the account control
                                            // and then read again.
                                            pko = XTPKOpis.DajObiekt((int)rnag.OkresO, kontoKsiegowe);
                                            //kontownie
                                            if (pko == null)
                                            {
                                                kk.Konto = kontoKsiegowe;
                                                kk.ZapiszKonta();
                                                pko = XTPKOpis.DajObiekt((int)rnag.OkresO, kontoKsiegowe);
                                            }
                                            // A contractor schema with a ledger account uses that
                                            // account. If it has no account, its posting schema is
                                            // used. Either case sets status "1".
                                            rdet.KontoKsiegowe = ksr.KontoKsiegowe;
                                            rdet.InfraStatus = "1";
                                        }
                                        else if (!string.IsNullOrEmpty(ksr.Schemat))
                                        {
                                            rdet.InfraSchemat = ksr.Schemat;
                                            rdet.InfraStatus = "1";
                                        }
                                    }
                                }
                                // The operation schema applies only when the contractor schema
                                // gave neither an account nor a schema.
                                if (string.IsNullOrEmpty(rdet.KontoKsiegowe) && string.IsNullOrEmpty(rdet.InfraSchemat))
                                {
                                    if (!string.IsNullOrEmpty(bs.KontoKsiegowe))
                                    {
                                        string kontoOp = bs.KontoKsiegowe;
                                        pko = XTPKOpis.DajObiekt((int)rnag.OkresO, kontoOp);
                                        if (pko == null)
                                        {
                                            kk.Konto = kontoOp;
                                            kk.ZapiszKonta();
                                            pko = XTPKOpis.DajObiekt((int)rnag.OkresO, kontoOp);
                                        }
                                        // For a settlement account with a known contractor, the
                                        // contractor sub-account is used and created. For example,
                                        // account "201" and contractor "55" give "201-55".
                                        if (pko != null && pko.rozrachunkowe && !rdet.IsSyKthNull() && !string.IsNullOrEmpty(rdet.SyKth))
                                        {
                                            kontoOp = kontoOp + "-" + rdet.SyKth;
                                            kk.Konto = kontoOp;
                                            kk.ZapiszKonta();
                                        }
                                        rdet.KontoKsiegowe = kontoOp;
                                        rdet.InfraStatus = "1";
                                    }
                                    else if (string.IsNullOrEmpty(rdet.InfraSchemat) && !string.IsNullOrEmpty(bs.Schemat))
                                    {
                                        rdet.InfraSchemat = bs.Schemat;
                                        rdet.InfraStatus = "1";
                                    }
                                }

                                List<DataRow> dataFk = null;
                                // A missing pair number is taken from the first result of
                                // ZnajdzPare, trimmed.
                                if (string.IsNullOrEmpty(rdet.InfraNrPary))
                                {
                                    ZnajdzPare(rdet, out dataFk);
                                    if (dataFk.Count > 0)
                                    {
                                        var fk = FKRDekrety.DataRow2FKRDekrety(dataFk[0]);
                                        rdet.InfraNrPary = fk.nrPary.Trim();
                                    }
                                }

                                // In split mode each transaction moves to the matching copy of the
                                // header, 80000 plus the number for C and 90000 plus the number
                                // for D.
                                if (rozdzielUznObc)
                                {
                                    if (rdet.ImpStrona == "C")
                                    {
                                        rdet.ImpNrWB = rdet.ImpNrWB + 80000;
                                    }
                                    if (rdet.ImpStrona == "D")
                                    {
                                        rdet.ImpNrWB = rdet.ImpNrWB + 90000;
                                    }
                                    // Renumbers the position within the new statement. Only rows
                                    // already moved carry the new number, so the count runs 1, 2,
                                    // 3… for the first, second and third C transaction.
                                    rdet.InfraLpWB = (short)tr.Count(l => l.ImpNrWB == rdet.ImpNrWB);
                                }
                                rdet.AcceptChanges();
                                var cwyr = Infra.XInfra.HBWBImpDet.DataRow2HBWBImpDet(rdet);
                                try
                                {
                                    if (!Infra.XInfra.HBWBImpDet.CzyIstnieje(cwyr.rok, cwyr.kontoKlucz, cwyr.impNrWB, cwyr.infraLpWB))
                                    {
                                        // Before insert, the counterparty bank code is cut to 8
                                        // characters and the dictionary code to 3.
                                        if (cwyr.impBankKTH.Length > 8)
                                            cwyr.impBankKTH = cwyr.impBankKTH.Left(8);
                                        if (cwyr.sySlow != null)
                                        {
                                            if (cwyr.sySlow.Length > 3)
                                                cwyr.sySlow = cwyr.sySlow.Left(3);

                                            // A dictionary code that has no dictionary header is
                                            // cleared together with its contractor number, so the
                                            // transaction is stored without a contractor.
                                            if (XNagObEw.DajXNagObEw(cwyr.sySlow) == null)
                                            {
                                                cwyr.sySlow = null;
                                                cwyr.syKth = null;
                                            }
                                        }
                                        cwyr.Dopisz();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A duplicate-key error is reported as "Rekord istnieje". Any
                                    // other error keeps its own message, and the file is marked
                                    // failed.
                                    lstBledy.Add(String.Format("Błąd zapisu:{0} {1} {2} {3}", cwyr.kontoKlucz, cwyr.impNrWB, cwyr.infraLpWB, ex.Message.Contains("Cannot insert duplicate key") ? "Rekord istnieje" : ex.Message));
                                    if (!lstBledneNazwyPlikow.Contains(fileName)) lstBledneNazwyPlikow.Add(fileName);
                                }
                            }
                            // Each saved header marks the save for commit, after all its
                            // transactions. Commit is requested only after all headers, so a
                            // failure outside the inner catches skips it, and the whole save then
                            // ends in the outer catch.
                            zatwierdz = true;
                        }
                    }
                    // The commit happens only after every header and transaction has been handled.
                    // Inner errors do not prevent it.
                    if (zatwierdz) transakcja.ZatwierdzPrzyDispose();
                    RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, "Wykonywanie czynności końcowych...");
                    // Runs after the commit was requested, with the final progress message shown
                    // first.
                    HBWB_Auto_Dopisz_KODY_OPERACJI(false);
                    // Every distinct source file that is not in the failed list is renamed to name
                    // + "._OK", and an older "._OK" file is replaced. File errors are ignored, so
                    // a missing file does not stop the others.
                    foreach (var bledneNazwyPlikow in dsWROB.HBWBImpNag.Where(r => !r.IsCustImportPlikNull()).Select(r => r.CustImportPlik).Distinct().Except(lstBledneNazwyPlikow).ToList())
                    {
                        try
                        {
                            if (File.Exists(bledneNazwyPlikow + "._OK"))
                                File.Delete(bledneNazwyPlikow + "._OK");
                            File.Move(bledneNazwyPlikow, bledneNazwyPlikow + "._OK");
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    // Reports the outer failure together with the last transaction context.
                    lstBledy.Add(string.Format("{0} {1}", kontekstBledu, ex.Message));
                }
            reporter.RaportKoniecPracy();
        }

        /// <summary>
        /// Fills in the rate, rate date, conversion unit and PLN amount on each transaction of
        /// every non-PLN statement. The rate date is the calendar day before the statement date.
        /// </summary>
        private void UzupelnijWyciagODaneWalutowe(DSDysponowanieWyciagow dsWROB, List<string> lstBledy)
        {
            // Caches rates by (uppercased currency, date), so each pair is fetched only once per
            // call, even for several statements.
            var dataKurs = new Dictionary<Tuple<string, DateTime>, decimal>();
            var dsWal = new DSXWykazWalut();
            XWykazWalut.DajWszystko(dsWal);

            foreach (var nagRow in dsWROB.HBWBImpNag)
            {
                // Statements with no currency or with PLN in any letter case are skipped, and
                // their PLN amounts stay as imported.
                if (!string.IsNullOrEmpty(nagRow.ImpWaluta) && !string.Equals(nagRow.ImpWaluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Transactions of this statement, matched by year, account and statement
                    // number.
                    var lstDetRow = dsWROB.HBWBImpDet.Where(r => r.Rok == nagRow.Rok && r.KontoKlucz == nagRow.KontoKlucz && r.ImpNrWB == nagRow.ImpNrWb).ToList();
                    var skWaluta = nagRow.ImpWaluta.ToUpper();
                    var dzien = nagRow.ImpDataWB.AddDays(-1);
                    Tuple<string, DateTime> key = new Tuple<string, DateTime>(skWaluta, dzien);
                    decimal waKurs;
                    // A failed fetch is cached as rate 1 too. Its error is therefore reported only
                    // once per currency and day.
                    if (!dataKurs.TryGetValue(key, out waKurs))
                    {
                        CntrlXTabKursowWalut ktw = new CntrlXTabKursowWalut(upr, okres);
                        try
                        {
                            // Asks for the "NBP" table rate for the period. A null result, or a
                            // missing average rate, gives 1.
                            var tmp = ktw.DajKursZBazyLubInternetu((int)nagRow.OkresO, skWaluta, "NBP", dzien);
                            if (tmp != null)
                                waKurs = tmp.kursSredni ?? 1;
                            else
                            {
                                lstBledy.Add("Nie udało się pobrać danych o kursie dla waluty " + skWaluta + " na dzień " + dzien.ToShortDateString() + ".");
                                waKurs = 1;
                            }
                        }
                        catch (Exception e)
                        {
                            lstBledy.Add("Nie udało się pobrać danych o kursie dla waluty " + skWaluta + " na dzień " + dzien.ToShortDateString() + ". Szczegóły: " + e.Message);
                            waKurs = 1;
                        }
                        // Only keys missing from the cache reach this point, so Add never meets a
                        // key that is already there.
                        dataKurs.Add(key, waKurs);
                    }

                    foreach (var rdet in lstDetRow)
                    {
                        var wv = dsWal.XWykazWalut.FindBySyWaluty(skWaluta);
                        // JePrzelicz is how many currency units the rate is quoted for. An unknown
                        // currency uses 1.
                        decimal dJeWaluty = wv != null ? wv.JePrzelicz : 1;
                        // PLN = amount × rate ÷ unit, rounded to 2 places with halves away from
                        // zero. For example, 100 × 4.32125 ÷ 1 = 432.125, which gives 432.13.
                        decimal kwotaPLN = Math.Round((rdet.ImpKwotaWAL * waKurs) / dJeWaluty, 2, MidpointRounding.AwayFromZero);
                        //Wpisz data waluty
                        rdet.ImpDataWaluty = dzien;
                        //Wpisz kurs waluty
                        rdet.ImpKurs = waKurs;
                        //Wpisz jednostke przeliczenia walutowego
                        rdet.ImpJednPrzel = dJeWaluty;
                        //Wpisz wartosc walutowa w PLN
                        rdet.ImpKwotaPLN = kwotaPLN;
                    }
                }
            }
        }
    }
}
