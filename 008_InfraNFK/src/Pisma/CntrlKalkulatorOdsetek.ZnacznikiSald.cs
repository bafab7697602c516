/*
 * Builds the print tags for a settlement letter. It queries the letter's positions in
 * FKDokPismaPoz, joined with their decrees, settlement decrees, vouchers, registers and account
 * descriptions, and hands each result to the Druk object through ZapamietajZnacznik under a fixed
 * tag name. Seven query shapes are used. Six of them run once for every settlement kind and then
 * once each for kinds 'N', 'Z', 'R' and 'K', while the per-currency one runs only for every kind,
 * giving thirty-one fills in a fixed order. Every fill lands in the single KontaSumy table of one
 * DSZnaczniki dataset, which is emptied between fills, and each loop reads only the rows its own
 * query has just loaded. Table tags receive one pipe-joined string per row, and total tags receive
 * single amounts and their wording.
 */
using System;
using System.Data;
using Infra.Bazy;
using ObInfDOK;

namespace Infra.NFK.Pisma
{
    public partial class CntrlKalkulatorOdsetek
    {
        #region Generacja znaczników
        /// <summary>
        /// Requires pismaWyk.typDok, symbDok and nrDok to be non-null, because their Length sizes
        /// the query parameters, while okresO is sent as a four-byte Int32. typDok is compared with
        /// FKDokPismaPoz.GrupaDok, not with a column of its own name. The method returns nothing:
        /// its whole output is the sequence of ZapamietajZnacznik calls on obDruk. A table whose
        /// query finds no rows therefore gets no value at all. No exception is caught here, so a
        /// failing fill ends the method, and the tags already handed to obDruk stay there.
        /// </summary>
        public void GenerujZnacznikiPSald(Druk obDruk, FKDokPismaWyk pismaWyk)
        {

            #region Sumowanie kont

            // One dataset serves every query, so its KontaSumy table must hold every column that
            // any of the SELECT lists returns. Each loop below reads only the columns its own
            // query returns. The dataset is new here, so the first fill needs no Clear.
            DSZnaczniki d = new DSZnaczniki();
            // The same DostepBd is used for all thirty-one fills. Each fill passes the query text,
            // the target table name and the dataset, then a value, DbType and size for each of @0
            // to @4 in that order.
            DostepBd dc = upr.DajDostepBd();
            // Per-account totals. The inner query turns each letter position into one row and puts
            // KwotaPodst on the debit side (saldoWN) when ZStronyPodst is 'WN', or on the credit
            // side (saldoMA) when it is 'MA'. The outer query sums these by account,
            // parent-account name and currency. Only positions with Algorytm 'N' or 'S' are
            // counted. The settlement kind is read first through the decree's period
            // (rozrachTranDek) and then through the letter's period (rozrachTranPisma). A position
            // for which neither join finds a kind has a NULL kind, and NULL never satisfies LIKE,
            // so that position is left out even when @4 is '%'.
            string sel = "select konto, nzKonta, sum(saldoWN) saldoWN, sum(saldoMA) saldoMA, waluta from (SELECT CASE WHEN ZStronyPodst='WN' THEN ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by konto, nzKonta, waluta order by konto";
            // @0..@3 identify the letter. @4 is the settlement-kind pattern: '%' matches every
            // kind, while a single letter without wildcards matches only that kind. Each string
            // parameter is declared with its own value's length as the size.
            dc.PolDajDS_DA(sel, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);

            // Each row becomes "konto|nzKonta|debit currency|credit currency". The template splits
            // the value on '|', so field order and count must stay the same across all
            // FKPSTab010/015 tags.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // A position whose decree account has no XTPKOpis entry in the decree's period, or
                // that has no decree at all, gets konto '' and nzKonta ''. All such positions of
                // one currency are therefore summed into a single row with both leading fields
                // empty. For example, two unmatched 'WN' positions of 100.00 and 50.00 in PLN
                // print as "||150.00 PLN|0.00 PLN" (decimal separator per culture). That row comes
                // first, because '' sorts before any account.
                string s;
                // A NULL sum is printed as 0.00 followed by the currency code, so both amount
                // columns always carry a currency. F2 and the decimal separator follow the current
                // culture. The currency comes from FKRDekrety.SyWalRozl and defaults to 'PLN' when
                // no settlement decree row joins.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta);
                // Called once per result row with the same tag, so FKPSTab010 is handed one value
                // per account, name and currency group, in konto order. An account with both PLN
                // and EUR positions is handed over twice, once per currency. When no position
                // passes the filters, this tag is never set.
                obDruk.ZapamietajZnacznik("FKPSTab010", s);
            }
            //nierozliczone
            d.KontaSumy.Clear();
            // Same per-account totals, limited to settlement kind 'N'. These feed the FKPSTab015_N
            // table.
            dc.PolDajDS_DA(sel, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // Only positions whose kind, resolved as in the first query, equals 'N' are in these
            // rows. A letter without such positions leaves KontaSumy empty after the fill, and
            // FKPSTab015_N is then never set.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Same four-field layout as FKPSTab010. All five per-account loops build this
                // string the same way, so a format change has to be repeated in each of them to
                // keep the FKPSTab010 and FKPSTab015 values in one shape.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta);
                // The sums handed over here cover only the 'N' positions of an account, whereas
                // its FKPSTab010 sums cover every kind.
                obDruk.ZapamietajZnacznik("FKPSTab015_N", s);
            }


            //Zobowiazania 
            d.KontaSumy.Clear();
            // Same per-account totals, limited to settlement kind 'Z', for the FKPSTab015_Z table.
            dc.PolDajDS_DA(sel, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Kind 'Z' rows only. Every position counted here is also inside the FKPSTab010 sums,
            // because '%' there matches every kind.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // The Konto null check guards the typed property, which cannot be read while the
                // column holds DBNull. The query itself already turns a missing account into ''.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta);
                // Values reach FKPSTab015_Z in account order, one per account and currency that
                // has obligations.
                obDruk.ZapamietajZnacznik("FKPSTab015_Z", s);
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Same per-account totals, limited to settlement kind 'R', for the FKPSTab015_R table.
            dc.PolDajDS_DA(sel, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Kind 'R' rows. Debit and credit are summed separately, so a payment account used on
            // both sides shows both amounts rather than their difference. For example, 300.00 on
            // WN and 120.00 on MA print as "300.00 PLN" and "120.00 PLN", not as 180.00.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // nzKonta is the XTPKOpis name of the account's parent in the same period, not the
                // name of the account itself, so accounts that share a parent print the same name.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta);
                // One value per account and currency that has payments.
                obDruk.ZapamietajZnacznik("FKPSTab015_R", s);
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Same per-account totals, limited to settlement kind 'K', for the FKPSTab015_K table.
            dc.PolDajDS_DA(sel, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Kind 'K' rows. The currency suffix comes from FKRDekrety.SyWalRozl, but the printed
            // amounts are the summed KwotaPodst values, not the rate-converted ones that
            // FKPSTab090 uses.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // A NULL sum arises only when every position of the group is on that side and has
                // a NULL KwotaPodst, because a position on the other side contributes 0 rather
                // than NULL. Such a field prints as 0.00 with the currency.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta);
                // Because FKPSTab010 sums every kind, an account's FKPSTab010 debit equals the
                // total of its FKPSTab015 debits whenever its positions carry only the kinds 'N',
                // 'Z', 'R' and 'K'. The same holds for credit.
                obDruk.ZapamietajZnacznik("FKPSTab015_K", s);
            }
            #endregion Sumowanie kont

            #region Rozbicie danych na pozycje

            // Per-account, per-document breakdown. Positions sharing account, document date, kind,
            // document number, due date, register and currency are summed into one line. The
            // one-letter kind code is shown as its abbreviation ('N' as 'Nal.', 'Z' as 'Zob.', 'R'
            // as 'Zapł.', 'K' as 'Komp.'), and any other code gives an empty string. Register
            // fields fall back to '' when the voucher header or register does not join. Ordering
            // by terminPlatnosci descending puts the latest due date first within equal account,
            // date and kind.
            string sel2 = "select konto, nzKonta, dataDokPodst, rozrachTran, nrDokPodst, terminPlatnosci, sum(saldoWN) saldoWN, sum(saldoMA) saldoMA, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, ISNULL(FKRDekrety.DowodNr,'') dowodNr, ISNULL(FKRdekrety.NrPary,'') nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' then ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta, ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1)/ISNULL(FKRDekrety.KursRozl,1) ,2) AS kwotaWal, CASE WHEN ZStronyPodst='WN' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) else 0 end saldoWalWN, CASE WHEN ZStronyPodst='MA' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) else 0 end saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by konto, nzKonta, dataDokPodst, rozrachTran, nrDokPodst, terminPlatnosci, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta order by konto, dataDokPodst, rozrachTran, terminPlatnosci desc";
            // The table is emptied before each fill so that the loop after it sees only rows of
            // the query just run.
            d.KontaSumy.Clear();
            // '%' includes every position that has a settlement kind, for the FKPSTab020 table.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
            // Rows arrive ordered by account, document date, kind abbreviation and due date
            // descending. nrDokPodst is not in the ORDER BY, so two documents that agree on all
            // four keys have no defined order between them. The kind is compared as its
            // abbreviation text, so within one date 'Komp.' comes before 'Nal.', 'Zapł.' and
            // 'Zob.'.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;

                // Fourteen pipe-separated fields in the order konto, nzKonta, document date, kind,
                // document number, due date, debit, credit, register symbol, register name,
                // register kind, register kind name, settlement symbol, settlement name. A NULL
                // date prints as an empty field. ToShortDateString uses the current culture's date
                // pattern.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // One FKPSTab020 value per document group. A document with positions on both sides
                // of the same account yields one row holding both sums, since the side is not a
                // grouping column.
                obDruk.ZapamietajZnacznik("FKPSTab020", s);
            }
            //nierozliczone
            d.KontaSumy.Clear();
            // Same breakdown limited to kind 'N', for FKPSTab025_N.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // Kind 'N' only, so the kind field of every row here reads 'Nal.'.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;

                // Fourteen fields as for FKPSTab020. rdRejestruPodst and nzRodzRejPodst come
                // through ISNULL(...,'') in the query. syRozrachTranPodst is non-null in every
                // row, because a kind is found only when one FKRozrachTran join matched on it.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // One value per document group of kind 'N', in the order account, date, kind and
                // due date.
                obDruk.ZapamietajZnacznik("FKPSTab025_N", s);
            }


            //Zobowiazania
            d.KontaSumy.Clear();
            // Same breakdown limited to kind 'Z', for FKPSTab025_Z.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Kind 'Z' only, so every row's kind field reads 'Zob.'.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;

                // A NULL terminPlatnosci prints as an empty field, and those positions are grouped
                // together with the others that share every other grouped value.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Obligations of the letter, one value per account and document group.
                obDruk.ZapamietajZnacznik("FKPSTab025_Z", s);
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Same breakdown limited to kind 'R', for FKPSTab025_R.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Kind 'R' only, so every row's kind field reads 'Zapł.'.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;

                // dataDokPodst comes straight from FKDokPismaPoz, not from the voucher header.
                // Documents without a date are grouped together and print an empty date field.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Payments of the letter, one value per account and document group.
                obDruk.ZapamietajZnacznik("FKPSTab025_R", s);
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Same breakdown limited to kind 'K', for FKPSTab025_K.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Kind 'K' only, so every row's kind field reads 'Komp.'.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;

                // Both amount fields carry the row's currency code, so a document settled in EUR
                // prints, for example, "250.00 EUR|0.00 EUR" in those two positions.
                s = (wiersz.IsKontoNull() ? "" : wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Offsets of the letter, one value per account and document group.
                obDruk.ZapamietajZnacznik("FKPSTab025_K", s);
            }


            // Per-document breakdown without the account, so positions of one document booked to
            // different accounts add up into one line. This variant joins FKRDekrety twice, once
            // fixed to the 'WN' side and once to the 'MA' side, and for each position picks the
            // currency and rate from the join matching ZStronyPodst. Only currency is a grouping
            // column here, so the rate choice affects nothing printed by this query.
            sel2 = "select dataDokPodst, rozrachTran, nrDokPodst, terminPlatnosci, sum(saldoWN) saldoWN, sum(saldoMA) saldoMA, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, CASE WHEN ZStronyPodst='WN' THEN ISNULL(FKRDekretyWN.DowodNr,'') ELSE ISNULL(FKRDekretyMA.DowodNr,'') END dowodNr, CASE WHEN ZStronyPodst='WN' THEN ISNULL(FKRdekretyWN.NrPary,'') ELSE ISNULL(FKRdekretyMA.NrPary,'') END nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' THEN ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, CASE WHEN ZStronyPodst='WN' THEN ISNULL(FKRDekretyWN.SyWalRozl,'PLN') ELSE ISNULL(FKRDekretyMA.SyWalRozl,'PLN') END AS waluta, CASE WHEN ZStronyPodst='WN' THEN ROUND(KwotaPodst * ISNULL(FKRDekretyWN.KursJednPrzelRozl,1)/ISNULL(FKRDekretyWN.KursRozl,1) ,2) ELSE ROUND(KwotaPodst * ISNULL(FKRDekretyMA.KursJednPrzelRozl,1)/ISNULL(FKRDekretyMA.KursRozl,1) ,2) END AS kwotaWal, CASE WHEN ZStronyPodst='WN' then ROUND(KwotaPodst * ISNULL(FKRDekretyWN.KursJednPrzelRozl,1) / ISNULL(FKRDekretyWN.KursRozl,1) ,2) else 0 end saldoWalWN, CASE WHEN ZStronyPodst='MA' then ROUND(KwotaPodst * ISNULL(FKRDekretyMA.KursJednPrzelRozl,1) / ISNULL(FKRDekretyMA.KursRozl,1) ,2) else 0 end saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKRDekrety FKRDekretyWN ON FKRDekretyWN.OkresO=fkdk.OkresO AND FKRDekretyWN.Rok=fkdk.Rok AND FKRDekretyWN.Mies=fkdk.Mies AND FKRDekretyWN.DowodNr=fkdk.DowodNr AND FKRDekretyWN.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekretyWN.NrDekretu=fkdk.NrDekretu AND FKRDekretyWN.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst AND FKRdekretyWN.ZStrony='WN' LEFT JOIN FKRDekrety FKRDekretyMA ON FKRDekretyMA.OkresO=fkdk.OkresO AND FKRDekretyMA.Rok=fkdk.Rok AND FKRDekretyMA.Mies=fkdk.Mies AND FKRDekretyMA.DowodNr=fkdk.DowodNr AND FKRDekretyMA.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekretyMA.NrDekretu=fkdk.NrDekretu AND FKRDekretyMA.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst AND FKRdekretyMA.ZStrony='MA' LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by dataDokPodst, rozrachTran, nrDokPodst, terminPlatnosci, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta order by dataDokPodst, rozrachTran, nrDokPodst, terminPlatnosci desc";
            // Emptied before the per-document query, which returns no konto or nzKonta. Its loops
            // never read those two columns.
            d.KontaSumy.Clear();
            // '%' again covers every position with a settlement kind, for FKPSTab030.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
            // Ordered by document date, kind, document number and due date descending. A document
            // posted to three accounts as 100.00, 40.00 and 60.00 on WN appears here once with
            // 200.00, where FKPSTab020 shows three lines, provided its other grouped fields agree.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Twelve fields: the FKPSTab020 layout without the two leading account fields.
                s = (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // One value per document group across all kinds.
                obDruk.ZapamietajZnacznik("FKPSTab030", s);
            }

            //nierozliczone
            d.KontaSumy.Clear();
            // Per-document breakdown limited to kind 'N', for FKPSTab035_N.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // Per-document rows of kind 'N' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // The currency of each position comes from the settlement-decree row of its own
                // side. Two positions of one document on different sides therefore land in
                // separate rows if their decree rows differ in SyWalRozl. A side that has no
                // matching row falls back to 'PLN'.
                s = (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Receivables per document, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab035_N", s);
            }


            //Zobowiazania
            d.KontaSumy.Clear();
            // Per-document breakdown limited to kind 'Z', for FKPSTab035_Z.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Per-document rows of kind 'Z' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Same twelve-field layout. Register fields are empty when the voucher header or
                // its register does not join.
                s = (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Obligations per document, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab035_Z", s);
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Per-document breakdown limited to kind 'R', for FKPSTab035_R.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Per-document rows of kind 'R' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Debit and credit here are the raw KwotaPodst sums. The side choice between
                // FKRDekretyWN and FKRDekretyMA changes only the currency code that is printed.
                s = (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Payments per document, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab035_R", s);
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Per-document breakdown limited to kind 'K', for FKPSTab035_K.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Per-document rows of kind 'K' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // For an offset that has positions on both sides within one document group, both
                // sums appear in the same value, for example "0.00 PLN" on neither side only when
                // both sums are zero.
                s = (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.rozrachTran + "|" + wiersz.nrDokPodst + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Offsets per document, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab035_K", s);
            }


            // Per-account breakdown by voucher. It adds the voucher date (DowodDtSporzadzenia, or
            // the document date when the voucher header is missing), the voucher number and the
            // pair number from FKRDekrety, with '' when absent. Rows are ordered by account,
            // voucher date, voucher number, document date and document number.
            sel2 = "select konto, nzKonta, dowodDtSporzadzenia, dowodNr, dataDokPodst, nrPary, rozrachTran, nrDokPodst, terminPlatnosci, sum(saldoWN) saldoWN, sum(saldoMA) saldoMA, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, ISNULL(FKRDekrety.DowodNr,'') dowodNr, ISNULL(FKRdekrety.NrPary,'') nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' THEN ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta, ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1)/ISNULL(FKRDekrety.KursRozl,1) ,2) AS kwotaWal, CASE WHEN ZStronyPodst='WN' THEN ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) ELSE 0 END saldoWalWN, CASE WHEN ZStronyPodst='MA' THEN ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) ELSE 0 END saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by konto, nzKonta, dowodDtSporzadzenia, dowodNr, dataDokPodst, nrPary, rozrachTran, nrDokPodst, terminPlatnosci, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta order by konto, dowodDtSporzadzenia, dowodNr, DataDokPodst, NrDokPodst";
            // Emptied before the voucher-level query, which again returns konto and nzKonta
            // together with the voucher columns.
            d.KontaSumy.Clear();
            // Every settlement kind, for FKPSTab040.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
            // Ordered by account, voucher date, voucher number, document date and document number.
            // dowodDtSporzadzenia falls back to dataDokPodst, so a position without a voucher
            // header sorts by its document date among the voucher dates of the same account.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // Konto is read here without the null check the earlier loops use. The query's
                // ISNULL makes it '' at worst.
                string s;
                // Seventeen fields: konto, nzKonta, voucher date, voucher number, document date,
                // document number, pair number, kind, due date, debit, credit, then the six
                // register and settlement fields. Document number comes before pair number and
                // kind here, which differs from the FKPSTab020 order.
                s = (wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Positions of one voucher spread over several document numbers or pair numbers
                // give separate values, because both are grouping columns.
                obDruk.ZapamietajZnacznik("FKPSTab040", s);
            }

            //nierozliczone
            d.KontaSumy.Clear();
            // Voucher breakdown limited to kind 'N', for FKPSTab045_N.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // Voucher-level rows of kind 'N' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // nrPary comes from the settlement-decree row matched on side and settlement
                // position. A position without such a row prints an empty pair number and groups
                // with the other such positions of the same voucher and document.
                s = (wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Receivables by voucher, one value per account and voucher group.
                obDruk.ZapamietajZnacznik("FKPSTab045_N", s);
            }


            //Zobowiazania
            d.KontaSumy.Clear();
            // Voucher breakdown limited to kind 'Z', for FKPSTab045_Z.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Voucher-level rows of kind 'Z' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // dowodNr is the settlement decree's voucher number, or '' when no
                // settlement-decree row joins. It is not taken from the voucher header.
                s = (wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Obligations by voucher, one value per account and voucher group.
                obDruk.ZapamietajZnacznik("FKPSTab045_Z", s);
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Voucher breakdown limited to kind 'R', for FKPSTab045_R.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Voucher-level rows of kind 'R' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // The voucher date field is never empty while dataDokPodst is set, because of the
                // fallback in the query. It is empty only when both dates are NULL.
                s = (wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Payments by voucher, one value per account and voucher group.
                obDruk.ZapamietajZnacznik("FKPSTab045_R", s);
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Voucher breakdown limited to kind 'K', for FKPSTab045_K.
            dc.PolDajDS_DA(sel2, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Voucher-level rows of kind 'K' only.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Seventeen fields in the same order as FKPSTab040, so the _K values split the
                // same way.
                s = (wiersz.Konto) + "|" + wiersz.nzKonta + "|" + (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Offsets by voucher, one value per account and voucher group.
                obDruk.ZapamietajZnacznik("FKPSTab045_K", s);
            }


            // Voucher breakdown without the account. Positions of one voucher and document posted
            // to different accounts are summed into one line.
            sel2 = "select dowodDtSporzadzenia, dowodNr, dataDokPodst, NrDokPodst, nrPary, rozrachTran, terminPlatnosci, sum(saldoWN) saldoWN, sum(saldoMA) saldoMA, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, ISNULL(FKRDekrety.DowodNr,'') dowodNr, ISNULL(FKRdekrety.NrPary,'') nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' THEN ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta, ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1)/ISNULL(FKRDekrety.KursRozl,1) ,2) AS kwotaWal, CASE WHEN ZStronyPodst='WN' THEN ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) ELSE 0 END saldoWalWN, CASE WHEN ZStronyPodst='MA' THEN ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) ELSE 0 END saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by dowodDtSporzadzenia, dowodNr, dataDokPodst, NrDokPodst, nrPary, rozrachTran, terminPlatnosci, syRejesrtuPodst, nzRejestruPodst, rdRejestruPodst, nzRodzRejPodst, syRozrachTranPodst, nzRozrachTran, waluta order by dowodDtSporzadzenia, dowodNr, DataDokPodst, NrDokPodst";
            // Emptied before the last breakdown query, the voucher-level one without account
            // columns.
            d.KontaSumy.Clear();
            // The target table name is taken from the typed table itself. It must still equal the
            // name filled and read by the other queries, because every loop reads d.KontaSumy.
            dc.PolDajDS_DA(sel2, d.KontaSumy.TableName, d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
            // Ordered by voucher date, voucher number, document date and document number, with no
            // account in the key.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Fifteen fields: the FKPSTab040 layout without konto and nzKonta.
                s = (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // A voucher whose positions went to accounts 201 and 202 as 70.00 and 30.00 on MA
                // gives one value here with 100.00 on the credit side, provided the other grouped
                // fields agree.
                obDruk.ZapamietajZnacznik("FKPSTab050", s);
            }

            //nierozliczone
            d.KontaSumy.Clear();
            // Limited to kind 'N', for FKPSTab055_N.
            dc.PolDajDS_DA(sel2, d.KontaSumy.TableName, d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // Rows of kind 'N' only, grouped by voucher and document without the account.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Same fifteen-field layout as FKPSTab050.
                s = (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Receivables by voucher, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab055_N", s);
            }

            //Zobowiazania
            d.KontaSumy.Clear();
            // Limited to kind 'Z', for FKPSTab055_Z.
            dc.PolDajDS_DA(sel2, d.KontaSumy.TableName, d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Rows of kind 'Z' only, grouped by voucher and document without the account.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // The kind field here is always 'Zob.', because the filter admits only 'Z' and the
                // query maps that code to the abbreviation.
                s = (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Obligations by voucher, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab055_Z", s);
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Limited to kind 'R', for FKPSTab055_R.
            dc.PolDajDS_DA(sel2, d.KontaSumy.TableName, d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Rows of kind 'R' only, grouped by voucher and document without the account.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // The due date prints empty when terminPlatnosci is NULL, and it keeps such
                // positions in a group apart from dated ones.
                s = (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Payments by voucher, without the account split.
                obDruk.ZapamietajZnacznik("FKPSTab055_R", s);
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Limited to kind 'K', for FKPSTab055_K.
            dc.PolDajDS_DA(sel2, d.KontaSumy.TableName, d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Rows of kind 'K' only, grouped by voucher and document without the account.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // Register fields come from the voucher header's register and register kind, and
                // print empty when those do not join.
                s = (wiersz.IsdowodDtSporzadzeniaNull() ? "" : wiersz.dowodDtSporzadzenia.ToShortDateString()) + "|" + wiersz.dowodNr + "|" + (wiersz.IsdataDokPodstNull() ? "" : wiersz.dataDokPodst.ToShortDateString()) + "|" + wiersz.nrDokPodst + "|" + wiersz.nrPary + "|" + wiersz.rozrachTran + "|" + (wiersz.IsterminPlatnosciNull() ? "" : wiersz.terminPlatnosci.ToShortDateString()) + "|" + (!wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (!wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") + " " + wiersz.Waluta : 0.ToString("F2") + " " + wiersz.Waluta) + "|" + (wiersz.IssyRejestruPodstNull() ? "" : wiersz.syRejestruPodst) + "|" + (wiersz.IsnzRejestruPodstNull() ? "" : wiersz.nzRejestruPodst) + "|" + (wiersz.rdRejestruPodst) + "|" + (wiersz.nzRodzRejPodst) + "|" + (wiersz.syRozrachTranPodst) + "|" + (wiersz.nzRozrachTran);
                // Offsets by voucher, without the account split. This ends the table tags built
                // from single positions.
                obDruk.ZapamietajZnacznik("FKPSTab055_K", s);
            }

            #endregion  Rozbicie danych na pozycje

            #region Rozbicie na waluty

            // Per-currency totals in settlement currency. Each position's amount is converted as
            // ROUND(KwotaPodst * KursJednPrzelRozl / KursRozl, 2) and placed on the side given by
            // ZStronyPodst. For example, 430.00 * 1 / 4.30 gives 100.00. Rounding happens per
            // position before summing, so the total can differ by cents from converting the summed
            // amount. Without a settlement decree row both rates default to 1 and the amount is
            // kept unchanged under 'PLN'.
            string sel3 = "select waluta, SUM(SaldoWalWN) SaldoWalWN, SUM(SaldoWalMA) SaldoWalMA from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, ISNULL(FKRDekrety.DowodNr,'') dowodNr, ISNULL(FKRdekrety.NrPary,'') nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' then ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta, ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1)/ISNULL(FKRDekrety.KursRozl,1) ,2) AS kwotaWal, CASE WHEN ZStronyPodst='WN' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) else 0 end saldoWalWN, CASE WHEN ZStronyPodst='MA' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) else 0 end saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s group by waluta order by waluta";
            // Emptied before the per-currency query. Its rows fill only Waluta, SaldoWalWN and
            // SaldoWalMA, and the loop reads nothing else.
            d.KontaSumy.Clear();
            // All settlement kinds. Rows come out one per currency, ordered by currency code.
            dc.PolDajDS_DA(sel3, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
            // One row per settlement currency. This query runs only with '%', so there are no
            // per-kind currency tags.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                string s;
                // "currency|debit|credit" without a currency suffix on the amounts. A NULL sum
                // prints as 0.00.
                s = wiersz.Waluta + "|" + (!wiersz.IsSaldoWalWNNull() ? wiersz.SaldoWalWN.ToString("F2") : 0.ToString("F2")) + "|" + (!wiersz.IsSaldoWalMANull() ? wiersz.SaldoWalMA.ToString("F2") : 0.ToString("F2"));
                // FKPSTab090 receives the converted debit and credit sums of each currency. Two
                // EUR positions converted to 100.00 and 50.00 on WN give "EUR|150.00|0.00".
                obDruk.ZapamietajZnacznik("FKPSTab090", s);

                // Net debit balance: debit minus credit when debit is larger, otherwise 0. For
                // example, WN 150.00 and MA 100.00 give 50.00 here.
                Decimal r = (wiersz.IsSaldoWalWNNull() ? 0 : wiersz.SaldoWalWN) > (wiersz.IsSaldoWalMANull() ? 0 : wiersz.SaldoWalMA) ? (wiersz.IsSaldoWalWNNull() ? 0 : wiersz.SaldoWalWN) - (wiersz.IsSaldoWalMANull() ? 0 : wiersz.SaldoWalMA) : 0;
                // Net credit balance, the mirror of r. With WN 150.00 and MA 100.00 it is 0. When
                // both sides are equal, r and r2 are both 0.
                Decimal r2 = (wiersz.IsSaldoWalWNNull() ? 0 : wiersz.SaldoWalWN) < (wiersz.IsSaldoWalMANull() ? 0 : wiersz.SaldoWalMA) ? (wiersz.IsSaldoWalMANull() ? 0 : wiersz.SaldoWalMA) - (wiersz.IsSaldoWalWNNull() ? 0 : wiersz.SaldoWalWN) : 0;
                // s is reassigned only after its FKPSTab090 value has been handed over. With WN
                // 80.00 and MA 200.00 this gives "EUR|0.00|120.00".
                s = wiersz.Waluta + "|" + r.ToString("F2") + "|" + r2.ToString("F2");
                // At most one of the two amounts in this row is non-zero.
                obDruk.ZapamietajZnacznik("FKPSTab091", s);

            }

            // Grand totals over the letter. With no GROUP BY the aggregate always returns exactly
            // one row, even when no position matches. In that case every SUM is NULL, and the
            // Is...Null checks below turn it into 0. The FKPSUM and FKPSAL tags are therefore
            // always set.
            string sel35 = "select SUM(s.saldoWN) saldoWN, SUM(s.saldoMA) saldoMA, SUM(s.saldoWalWN) SaldoWalWN, SUM(s.saldoWalMA) SaldoWalMA from (select FKDokPismaPoz.okresO, FKDokPismaPoz.grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst, syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci, dataNalicz, czyZaksieg, okresOKsieg, FKDokPismaPoz.rdRejestru, kwotaKod, syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, FKDokPismaPoz.operZaloz, FKDokPismaPoz.dataCzasZaloz, FKDokPismaPoz.oper, FKDokPismaPoz.dataCzas, ISNULL(FKDowNag.DowodDtSporzadzenia,dataDokPodst) dowodDtSporzadzenia, ISNULL(FKDowNag.DowodDtOperacji,dataDokPodst) dowodDtOperacji, ISNULL(FKDowNag.SyRejestru,'') syRejesrtuPodst, ISNULL(FKRejestry.NzRejestru,'') nzRejestruPodst, ISNULL(FKRejestry.RdRejestru,'') rdRejestruPodst, ISNULL(FKRejestryRodzaje.NzRodzRej,'') nzRodzRejPodst, ISNULL(FKRDekrety.DowodNr,'') dowodNr, ISNULL(FKRdekrety.NrPary,'') nrPary, CASE ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) WHEN 'N' then 'Nal.' WHEN 'Z' then 'Zob.' WHEN 'R' then 'Zapł.' WHEN 'K' then 'Komp.' ELSE'' END rozrachTran, ISNULL(rozrachTranDek.NzRozrachTran, rozrachTranPisma.NzRozrachTran) nzRozrachTran, CASE WHEN ZStronyPodst='WN' then ISNULL(tpkWN.Konto,'') ELSE ISNULL(tpkMA.Konto,'') END konto, CASE WHEN ZStronyPodst='WN' THEN ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkWN.KontoParent AND tpk.OkresO=tpkWN.OkresO),'') ELSE ISNULL((SELECT NzKonta FROM XTPKOpis tpk WHERE tpk.Konto=tpkMA.KontoParent AND tpk.OkresO=tpkMA.OkresO),'') END nzKonta, CASE WHEN ZStronyPodst='WN' THEN KwotaPodst ELSE 0 END saldoWN, CASE WHEN ZStronyPodst='MA' THEN KwotaPodst ELSE 0 END saldoMA, ISNULL(FKRDekrety.SyWalRozl,'PLN') waluta, ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1)/ISNULL(FKRDekrety.KursRozl,1) ,2) AS kwotaWal, CASE WHEN ZStronyPodst='WN' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) ELSE 0 END saldoWalWN, CASE WHEN ZStronyPodst='MA' then ROUND(KwotaPodst * ISNULL(FKRDekrety.KursJednPrzelRozl,1) / ISNULL(FKRDekrety.KursRozl,1) ,2) else 0 end saldoWalMA FROM FKDokPismaPoz LEFT JOIN FKDekretyKlucz fkdk ON FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz LEFT JOIN FKDekrety ON FKDekrety.OkresO=fkdk.OkresO AND FKDekrety.Rok=fkdk.Rok AND FKDekrety.Mies=fkdk.Mies AND FKDekrety.DowodNr=fkdk.DowodNr AND FKDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKDekrety.NrDekretu=fkdk.NrDekretu LEFT JOIN FKDowNag ON FKDowNag.OkresO=fkdk.OkresO AND FKDowNag.Rok=fkdk.Rok AND FKDowNag.Mies=fkdk.Mies AND FKDowNag.DowodNr=fkdk.DowodNr LEFT JOIN FKRDekrety ON FKRDekrety.OkresO=fkdk.OkresO AND FKRDekrety.Rok=fkdk.Rok AND FKRDekrety.Mies=fkdk.Mies AND FKRDekrety.DowodNr=fkdk.DowodNr AND FKRDekrety.NrPozycjiKs=fkdk.NrPozycjiKs AND FKRDekrety.NrDekretu=fkdk.NrDekretu AND FKRdekrety.ZStrony=FKDokPismaPoz.ZStronyPodst AND FKRDekrety.NrPozycjiRozr=FKDokPismaPoz.NrPozycjiRozrPodst LEFT JOIN FKRozrachTran rozrachTranDek ON rozrachTranDek.SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranDek.OkresO =FKDekrety.Okreso LEFT JOIN FKRozrachTran rozrachTranPisma ON rozrachTranPisma .SyRozrachTran = FKDokPismaPoz.SyRozrachTranPodst AND rozrachTranPisma .OkresO = FKDokPismaPoz.OkresO LEFT JOIN FKRejestry ON FKRejestry.OkresO=FKDowNag.OkresO AND FKRejestry.SyRejestru=FKDowNag.SyRejestru LEFT JOIN FKRejestryRodzaje ON FKRejestryRodzaje.OkresO=FKRejestry.OkresO AND FKRejestryRodzaje.RdRejestru=FKRejestry.RdRejestru LEFT JOIN XTPKOpis tpkWN ON tpkWN.OkresO=FKDekrety.OkresO AND tpkWN.Konto = FKDekrety.KontoWN AND ZStronyPodst='WN' LEFT JOIN XTPKOpis tpkMA ON tpkMA.OkresO=FKDekrety.OkresO AND tpkMA.Konto = FKDekrety.KontoMA AND ZStronyPodst='MA' WHERE FKDokPismaPoz.OkresO=@0 AND FKDokPismaPoz.GrupaDok=@1 AND FKDokPismaPoz.SymbDok=@2 AND FKDokPismaPoz.NrDok=@3 AND (FKDokPismaPoz.Algorytm = 'N'  OR FKDokPismaPoz.Algorytm = 'S') AND ISNULL(rozrachTranDek.RozrachTran, rozrachTranPisma.RozrachTran) LIKE @4) s";
            // Emptied before the grand-total query, whose single row fills saldoWN, saldoMA,
            // SaldoWalWN and SaldoWalMA.
            d.KontaSumy.Clear();
            // Every settlement kind feeds the overall totals and balance.
            dc.PolDajDS_DA(sel35, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "%", DbType.String, "%".Length);
			// These totals count the same positions as FKPSTab010, so decWN equals the sum of the
			// debit amounts handed to FKPSTab010 across all its rows, whatever their currencies.
			foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows) {
				// saldoWN and saldoMA sum the raw KwotaPodst, not the converted amount, and are
				// passed as 'PLN'.
				Decimal decWN = wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN;
				// Both totals are kept as decimals so that the balance below works on the
				// unformatted values.
				Decimal decMA = wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA;
				// FKPSUMWNK and FKPSUMMAK carry the numbers only, with no currency suffix, for
				// example 1200.00.
				obDruk.ZapamietajZnacznik ("FKPSUMWNK", decWN.ToString ("F2"));
				obDruk.ZapamietajZnacznik ("FKPSUMMAK", decMA.ToString ("F2"));
				// Amount in words for the same totals. The null check is repeated inline and
				// yields the same value as decWN.
				obDruk.ZapamietajZnacznik ("FKPSUMWNS", Konwersje.KwotaSlownie.DajKwoteSlownie (wiersz.IssaldoWNNull () ? 0 : wiersz.saldoWN, "PLN"));
				// The credit total in words. DajKwoteSlownie receives the decimal itself, not the
				// F2 string.
				obDruk.ZapamietajZnacznik ("FKPSUMMAS", Konwersje.KwotaSlownie.DajKwoteSlownie (wiersz.IssaldoMANull () ? 0 : wiersz.saldoMA, "PLN"));
				// Net balance in the letter's amount: only the larger side keeps a non-zero
				// difference. For example, WN 1200.00 and MA 800.00 give FKPSALWNK 400.00 and
				// FKPSALMAK 0.00. Equal sides give 0.00 for both.
				Decimal decKwWN = (decWN - decMA) >= 0 ? (decWN - decMA) : 0;
				// The same rule holds for negative totals. WN -50.00 and MA 0.00 give decKwWN 0.00
				// and decKwMA 50.00.
				Decimal decKwMA = (decMA - decWN) >= 0 ? (decMA - decWN) : 0;
				// The debit-side balance as an F2 number without currency.
				obDruk.ZapamietajZnacznik ("FKPSALWNK", decKwWN.ToString ("F2"));
				obDruk.ZapamietajZnacznik ("FKPSALMAK", decKwMA.ToString ("F2"));
				// Net balances in words, again stated in 'PLN'.
				obDruk.ZapamietajZnacznik ("FKPSALWNS", Konwersje.KwotaSlownie.DajKwoteSlownie (decKwWN, "PLN"));
				// When the sides are equal, both wording tags receive the wording of 0.
				obDruk.ZapamietajZnacznik ("FKPSALMAS", Konwersje.KwotaSlownie.DajKwoteSlownie (decKwMA, "PLN"));
			}

            //nierozliczone
            d.KontaSumy.Clear();
            // Totals limited to kind 'N'. These tags carry the _N suffix. The query again always
            // yields one row.
            dc.PolDajDS_DA(sel35, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "N", DbType.String, "N".Length);
            // This loop also runs exactly once: the kind-limited total query still has no GROUP
            // BY.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // Debit and credit totals of the raw amounts. 0.00 is used when no position of
                // this kind exists.
                obDruk.ZapamietajZnacznik("FKPSUMWNKP_N", !wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") : 0.ToString("F2"));
                // Unlike the overall block, these tag names carry 'P' before the kind suffix, for
                // example FKPSUMWNKP_N rather than FKPSUMWNK.
                obDruk.ZapamietajZnacznik("FKPSUMMAKP_N", !wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") : 0.ToString("F2"));
                // The wording repeats the same null check as the number above, so both tags
                // describe the same value.
                obDruk.ZapamietajZnacznik("FKPSUMWNSP_N", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoWNNull() ? wiersz.saldoWN : 0), "PLN"));
                obDruk.ZapamietajZnacznik("FKPSUMMASP_N", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoMANull() ? wiersz.saldoMA : 0), "PLN"));
                // Net balances here are taken from the same raw saldoWN and saldoMA sums as the
                // totals above, and are worded as 'PLN' like them.
                Decimal r = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) > (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) - (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) : 0;
                // r2 uses a strict comparison like r, so equal sums leave both at 0. WN 500.00 and
                // MA 500.00 give 0.00 and 0.00.
                Decimal r2 = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) < (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) - (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) : 0;
                // Net balances of kind 'N' as F2 numbers without currency.
                obDruk.ZapamietajZnacznik("FKPSALWNKP_N", r.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSALMAKP_N", r2.ToString("F2"));
                // The same balances in words, stated in 'PLN'.
                obDruk.ZapamietajZnacznik("FKPSALWNSP_N", Konwersje.KwotaSlownie.DajKwoteSlownie(r, "PLN"));
                obDruk.ZapamietajZnacznik("FKPSALMASP_N", Konwersje.KwotaSlownie.DajKwoteSlownie(r2, "PLN"));
            }


            //Zobowiazania
            d.KontaSumy.Clear();
            // Totals limited to kind 'Z', tags suffixed _Z. The same one-row behaviour applies.
            dc.PolDajDS_DA(sel35, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "Z", DbType.String, "Z".Length);
            // Same shape as the _N block, for kind 'Z'. The one row arrives even for a letter with
            // no obligations, and every tag then gets 0.00 or the wording of 0.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // Only the _Z suffix tells these tags apart from the other kind blocks.
                obDruk.ZapamietajZnacznik("FKPSUMWNKP_Z", !wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMMAKP_Z", !wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMWNSP_Z", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoWNNull() ? wiersz.saldoWN : 0), "PLN"));
                obDruk.ZapamietajZnacznik("FKPSUMMASP_Z", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoMANull() ? wiersz.saldoMA : 0), "PLN"));
                // Same net-balance rule as the _N block: the larger raw side minus the
                // smaller, otherwise 0.
                Decimal r = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) > (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) - (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) : 0;
                // WN 0.00 and MA 730.00 give r 0.00 and r2 730.00.
                Decimal r2 = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) < (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) - (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) : 0;
                // Net balances of kind 'Z' as F2 numbers.
                obDruk.ZapamietajZnacznik("FKPSALWNKP_Z", r.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSALMAKP_Z", r2.ToString("F2"));
                // Balances of kind 'Z' in words.
                obDruk.ZapamietajZnacznik("FKPSALWNSP_Z", Konwersje.KwotaSlownie.DajKwoteSlownie(r, "PLN"));
                obDruk.ZapamietajZnacznik("FKPSALMASP_Z", Konwersje.KwotaSlownie.DajKwoteSlownie(r2, "PLN"));
            }

            //Zaplata
            d.KontaSumy.Clear();
            // Totals limited to kind 'R', tags suffixed _R.
            dc.PolDajDS_DA(sel35, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "R", DbType.String, "R".Length);
            // Same shape for kind 'R'. One row, so each _R tag is set exactly once.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // Raw payment totals. A letter without payments still gets 0.00 here.
                obDruk.ZapamietajZnacznik("FKPSUMWNKP_R", !wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMMAKP_R", !wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMWNSP_R", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoWNNull() ? wiersz.saldoWN : 0), "PLN"));
                obDruk.ZapamietajZnacznik("FKPSUMMASP_R", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoMANull() ? wiersz.saldoMA : 0), "PLN"));
                // Same net-balance rule on the raw sums for payments.
                Decimal r = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) > (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) - (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) : 0;
                // WN 120.00 and MA 20.00 give r 100.00 and r2 0.00.
                Decimal r2 = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) < (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) - (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) : 0;
                // Net balances of kind 'R' as F2 numbers.
                obDruk.ZapamietajZnacznik("FKPSALWNKP_R", r.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSALMAKP_R", r2.ToString("F2"));
                // Balances of kind 'R' in words.
                obDruk.ZapamietajZnacznik("FKPSALWNSP_R", Konwersje.KwotaSlownie.DajKwoteSlownie(r, "PLN"));
                obDruk.ZapamietajZnacznik("FKPSALMASP_R", Konwersje.KwotaSlownie.DajKwoteSlownie(r2, "PLN"));
            }

            //Kompensaty
            d.KontaSumy.Clear();
            // Totals limited to kind 'K', tags suffixed _K.
            dc.PolDajDS_DA(sel35, "KontaSumy", d, pismaWyk.okresO, DbType.Int32, 4, pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length, pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length, pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length, "K", DbType.String, "K".Length);
            // Same shape for kind 'K'. One row, so each _K tag is set exactly once.
            foreach (DSZnaczniki.KontaSumyRow wiersz in d.KontaSumy.Rows)
            {
                // Raw offset totals, 0.00 when the letter has no offsets.
                obDruk.ZapamietajZnacznik("FKPSUMWNKP_K", !wiersz.IssaldoWNNull() ? wiersz.saldoWN.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMMAKP_K", !wiersz.IssaldoMANull() ? wiersz.saldoMA.ToString("F2") : 0.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSUMWNSP_K", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoWNNull() ? wiersz.saldoWN : 0), "PLN"));
                obDruk.ZapamietajZnacznik("FKPSUMMASP_K", Konwersje.KwotaSlownie.DajKwoteSlownie((!wiersz.IssaldoMANull() ? wiersz.saldoMA : 0), "PLN"));
                // Same net-balance rule on the raw sums for offsets.
                Decimal r = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) > (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) - (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) : 0;
                // WN 45.50 and MA 45.50 give r 0.00 and r2 0.00.
                Decimal r2 = (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) < (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) ? (wiersz.IssaldoMANull() ? 0 : wiersz.saldoMA) - (wiersz.IssaldoWNNull() ? 0 : wiersz.saldoWN) : 0;
                // Net balances of kind 'K' as F2 numbers.
                obDruk.ZapamietajZnacznik("FKPSALWNKP_K", r.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSALMAKP_K", r2.ToString("F2"));
                obDruk.ZapamietajZnacznik("FKPSALWNSP_K", Konwersje.KwotaSlownie.DajKwoteSlownie(r, "PLN"));
                // The last tag the method sets. All tags reach obDruk in the order the blocks
                // above run.
                obDruk.ZapamietajZnacznik("FKPSALMASP_K", Konwersje.KwotaSlownie.DajKwoteSlownie(r2, "PLN"));
            }

            #endregion Rozbicie na waluty


        }
        #endregion Generacja znaczników
    }
}
