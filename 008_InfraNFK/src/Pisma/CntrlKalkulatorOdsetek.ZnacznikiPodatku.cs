/*
 * Builds print markers for a letter document identified by the period, type, symbol and number in
 * pismaWyk, and stores them in the Druk object. First a SQL query loads the letter's positions
 * with algorithm 'Z', each with the open balance of its linked settlement. These rows are grouped
 * and written as pipe-separated FKRNa01 row markers, and their interest is totalled. Then the
 * letter's positions are loaded into the same DSZnaczniki set and summed by side, and position 0
 * supplies the payment-tax amount and description. Last come the summary markers with amounts and
 * their wording in PLN.
 */
using System;
using System.Linq;
using System.Data;
using Infra.Bazy;
using Infra.Konwersje;
using Infra.Bezpieczenstwo;
using System.Data.SqlClient;
using ObInfDOK;
using Infra.Formy;

namespace Infra.NFK.Pisma
{
    public partial class CntrlKalkulatorOdsetek
    {
        /// <summary>
        /// Writes one FKRNa01 marker for each grouped interest row, then the FKRNa54, FKRNa53,
        /// FKRNa51 and FKSNa51 summary markers. The parameter setup reads typDok, symbDok and
        /// nrDok's Length, so all three must be non-null or the call throws before any marker is
        /// stored.
        /// </summary>
        public void GenerujZnacznikiPWplaty(ObInfDOK.Druk obDruk, FKDokPismaWyk pismaWyk)
        {
            // One typed DataSet holds two tables: the ZnacznikiPWplaty query result and the
            // FKDokPismaPoz rows loaded later. Both sections of the method read from this shared
            // set.
            var ds = new DSZnaczniki();

            var dbSel = upr.DajDostepBd();
            decimal kwotaRozrachunku = 0;//suma rozrachunków bez podatku wpłat w podsumowaniu odsetków
            decimal kwotaRozrachunkuPwplat = 0;//suma rozrachunków tylko podatku wpłat w podsumowaniu odsetków
            DateTime? dataNaliczenia = null;
            decimal kwotaPodatkuWPlat = 0;
            string dokumentPWplat = "";
            decimal kwotaUPWplat = 0;//kwota RK na Podatek od wpłat
            string opisUPWplat = "";
            decimal kwotaODsetki = 0;
            string slownieODsetki = "";
            decimal kwotaUPWraziSOds = 0;//kwota UPwplat razem z Odsetkami
            string slownieUPWraziSOdsetki = "";

            #region dane_odsetek
            // Selects the letter's positions whose base amount is on the debit side: WN with a
            // positive amount, or MA with a negative one. KwotaRozrachunku is the remaining
            // balance of the decree that the position's settlement points to. Settlements are
            // summed from the permanent and Temp tables, negated where the decree is the source
            // and kept where it is the target, and kinds matching '_NN%' or '_ZZ%' are skipped.
            // Example: on WN, SaldoRozlWN 1000 with a RozlPLN of 200 gives 800.
            string sql = @"SELECT DataDokPodst
            ,NrDokPodst
			,(SELECT 
				CASE ZSTRONY 
					WHEN 'WN' THEN FKRDekrety.SaldoRozlWN - RozliczonoOdSuma.RozlPLN
					ELSE FKRDekrety.SaldoRozlMA + RozliczonoOdSuma.RozlPLN
				END KwotaRozrachunku
      
			FROM FKRDekrety
			OUTER APPLY
			(
					SELECT 
						ISNULL(SUM(Rozliczenia.Rozl),0) AS RozlPLN,
						ISNULL(SUM(Rozliczenia.RozlWal),0) AS RozlWal,
						COUNT(*) as IleRozlOd
				    FROM
					(
						SELECT      OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
                        -(KwotaRozlWN - KwotaRozlMA) as Rozl, 
                        -(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal 
                        
						FROM  FKRDekretyRozliczenia
						WHERE      OkresO = FKRDekrety.OkresO
							AND Rok = FKRDekrety.Rok
							AND Mies = FKRDekrety.Mies
							AND DowodNr = FKRDekrety.DowodNr
							AND NrPozycjiKs = FKRDekrety.NrPozycjiKs
							AND NrDekretu = FKRDekrety.NrDekretu
							AND ZStrony = FKRDekrety.ZStrony
							AND NrPozycjiRozr = FKRDekrety.NrPozycjiRozr
							AND (RodzajRozliczenia not like '_NN%' AND RodzajRozliczenia not like '_ZZ%')
			            UNION ALL
						SELECT      OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
                        -(KwotaRozlWN - KwotaRozlMA) as Rozl, 
                        -(KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny as RozlWal 
                        
						FROM  FKRDekretyRozliczeniaTemp
						WHERE      OkresO = FKRDekrety.OkresO
							AND Rok = FKRDekrety.Rok
							AND Mies = FKRDekrety.Mies
							AND DowodNr = FKRDekrety.DowodNr
							AND NrPozycjiKs = FKRDekrety.NrPozycjiKs
							AND NrDekretu = FKRDekrety.NrDekretu
							AND ZStrony = FKRDekrety.ZStrony
							AND NrPozycjiRozr = FKRDekrety.NrPozycjiRozr
							AND (RodzajRozliczenia not like '_NN%' AND RodzajRozliczenia not like '_ZZ%')
						UNION ALL         
					    SELECT      OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
                        (KwotaRozlWN - KwotaRozlMA) as Rozl, 
                        (KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal 
		
					    FROM  FKRDekretyRozliczenia
						WHERE OkresORozl = FKRDekrety.OkresO
							AND RokRozl = FKRDekrety.Rok
							AND MiesRozl = FKRDekrety.Mies
							AND DowodNrRozl = FKRDekrety.DowodNr
							AND NrPozycjiKsRozl = FKRDekrety.NrPozycjiKs
							AND NrDekretuRozl = FKRDekrety.NrDekretu
							AND ZStronyRozl = FKRDekrety.ZStrony
							AND NrPozycjiRozrRozl = FKRDekrety.NrPozycjiRozr
							AND (RodzajRozliczenia not like '_NN%' AND RodzajRozliczenia not like '_ZZ%')

						UNION ALL
						SELECT      OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, 
	                    (KwotaRozlWN - KwotaRozlMA) as Rozl, 
                        (KwotaRozlWalWN - KwotaRozlWalMA) * KursWzajemny  as RozlWal 

				        FROM  FKRDekretyRozliczeniaTemp
						WHERE OkresORozl = FKRDekrety.OkresO
							AND RokRozl = FKRDekrety.Rok
							AND MiesRozl = FKRDekrety.Mies
							AND DowodNrRozl = FKRDekrety.DowodNr
							AND NrPozycjiKsRozl = FKRDekrety.NrPozycjiKs
							AND NrDekretuRozl = FKRDekrety.NrDekretu
							AND ZStronyRozl = FKRDekrety.ZStrony
							AND NrPozycjiRozrRozl = FKRDekrety.NrPozycjiRozr
							AND (RodzajRozliczenia not like '_NN%' AND RodzajRozliczenia not like '_ZZ%')

					  ) as Rozliczenia 
				) RozliczonoOdSuma
			WHERE
				FKRDekrety.OkresO = rozl.OkresORozl
				AND FKRDekrety.Rok = rozl.RokRozl
				AND FKRDekrety.Mies = rozl.MiesRozl
				AND FKRDekrety.DowodNr  = rozl.DowodNrRozl
				AND FKRDekrety.NrPozycjiKs = rozl.NrPozycjiKsRozl
				AND FKRDekrety.NrDekretu = rozl.NrDekretuRozl
				AND FKRDekrety.ZStrony  = rozl.ZStronyRozl
				AND FKRDekrety.NrPozycjiRozr = rozl.NrPozycjiRozrRozl) as KwotaRozrachunku
            ,TerminPlatnosci
            ,KwotaPodst
            ,DataNalicz
            ,ISNULL(FKDekrety.DekretDokNr,'') NumDokZapl
            ,DATEDIFF(DAY, TerminPlatnosci, DataNalicz) AS IloscDni
            ,RodzajInf
            ,KwotaDok
				
from FKDokPismaPoz  
left join FKDekretyKlucz fkdk on 
      FKDokPismaPoz.FKDekretKluczPodst=fkdk.FKDekretKlucz 
LEFT OUTER JOIN FKRDekretyRozliczenia rozl
      ON    FKDokPismaPoz.OkresORozlicz = rozl.OkresORozliczenia
      AND FKDokPismaPoz.RokRozlicz = rozl.RokRozliczenia
      AND FKDokPismaPoz.MiesRozlicz = rozl.MiesRozliczenia
      AND FKDokPismaPoz.NrRozlicz = rozl.NrRozliczenia
LEFT OUTER JOIN FKDekrety 
      ON    FKDekrety.OkresO=rozl.OkresO
      and FKDekrety.Rok=rozl.Rok
      and FKDekrety.Mies=rozl.Mies
      and FKDekrety.DowodNr=rozl.DowodNr
      and FKDekrety.NrPozycjiKs=rozl.NrPozycjiKs
      and FKDekrety.NrDekretu=rozl.NrDekretu 
where FKDokPismaPoz.OkresO=@0 AND GrupaDok=@1 AND SymbDok=@2 AND NrDok=@3
AND ((ZStronyPodst='WN' AND KwotaPodst>0) OR (ZStronyPodst='MA' AND KwotaPodst<0))
AND Algorytm = 'Z'
ORDER BY DataDokPodst DESC, NrDokPodst ASC";

            // Parameters bind to @0..@3 in this order. The period is sent as a 4-byte Int32, and
            // each string's size is taken from the value's own length.
            dbSel.PolDajDS_DA(sql, "ZnacznikiPWplaty", ds
                            , pismaWyk.okresO, DbType.Int32, 4
                            , pismaWyk.typDok, DbType.String, pismaWyk.typDok.Length
                            , pismaWyk.symbDok, DbType.String, pismaWyk.symbDok.Length
                            , pismaWyk.nrDok, DbType.String, pismaWyk.nrDok.Length);


            // Turns each row into display values. Null dates and a null day count become empty
            // strings, and the settlement amount is formatted as currency in the current culture.
            var query1 = from row in ds.ZnacznikiPWplaty
                         select new
                         {
                             dataDokumentu = row.IsDataDokPodstNull() ? "" : row.DataDokPodst.ToShortDateString(),
                             dokRozrach = row.NrDokPodst,
                             kwotaRozrach = row.KwotaRozrachunku.ToString("C2"),
                             termZapl = row.IsTerminPlatnosciNull() ? "" : row.TerminPlatnosci.ToShortDateString(),
                             podstOds = row.KwotaPodst,
                             dataZap = row.IsDataNaliczNull() ? "" : row.DataNalicz.ToShortDateString(),
                             numDokZap = row.NumDokZapl,
                             ilDni = row.IsIloscDniNull() ? "" : row.IloscDni.ToString(),
                             rodzOds = row.RodzajInf,
                             odsetki = row.KwotaDok,

                         };

            // Rows that match on every display field, including the formatted settlement amount,
            // merge into one. Their base amounts and interest are added together. Example: two
            // rows for the same document and dates with bases 100 and 50 become one row with 150.
            var query3 = from r in query1
                         group r by new
                         {
                             r.dataDokumentu,
                             r.dokRozrach,
                             r.kwotaRozrach,
                             r.termZapl,
                             r.dataZap,
                             r.numDokZap,
                             r.ilDni,
                             r.rodzOds
                         } into g
                         select new
                         {
                             dataDokumentu = g.Key.dataDokumentu,
                             dokRozrach = g.Key.dokRozrach,
                             kwotaRozrach = g.Key.kwotaRozrach,
                             termZapl = g.Key.termZapl,
                             podstOds = g.Sum(g1 => g1.podstOds),
                             dataZap = g.Key.dataZap,
                             numDokZap = g.Key.numDokZap,
                             ilDni = g.Key.ilDni,
                             rodzOds = g.Key.rodzOds,
                             odsetki = g.Sum(g1 => g1.odsetki)
                         };

            // ToList runs the grouping once. GroupBy keeps the order in which each key first
            // appears, so the SQL order (newest document date first) carries through.
            foreach (var rozrZap in query3.ToList())
            {
                // Ten fields in a fixed order, separated by '|'. The print side splits the marker
                // by this order, so reordering or adding a field shifts every later column.
                var znacznik = rozrZap.dataDokumentu + "|"
                             + rozrZap.dokRozrach + "|"
                             + rozrZap.kwotaRozrach + "|"
                             + rozrZap.termZapl + "|"
                             + rozrZap.podstOds.ToString("C2") + "|"
                             + rozrZap.dataZap + "|"
                             + rozrZap.numDokZap + "|"
                             + rozrZap.ilDni + "|"
                             + rozrZap.rodzOds + "|"
                             + rozrZap.odsetki.ToString("C2")
                             ;
                // Every group is stored under the same key FKRNa01, one call per row, in loop
                // order.
                obDruk.ZapamietajZnacznik("FKRNa01", znacznik);



                // After grouping, this total equals the sum of KwotaDok over all query rows,
                // because grouping only regroups the amounts and loses none.
                kwotaODsetki += rozrZap.odsetki;

            }

            #endregion
            // Fills ds.FKDokPismaPoz with the positions of the same letter. The loop below
            // iterates that table, so this call must come first.
            FKDokPismaPoz.DajPozWWykDoZnacznikow(pismaWyk.okresO, pismaWyk.typDok, pismaWyk.symbDok, pismaWyk.nrDok, ds);
            #region Dane dodatkowe

            foreach (DSZnaczniki.FKDokPismaPozRow pozycja in ds.FKDokPismaPoz.Rows)
            {
                FKDokPismaPoz pismaPoz = FKDokPismaPoz.DataRow2FKDokPismaPoz(pozycja);
                FKDekretyKlucz kluczPodst = FKDekretyKlucz.DajObiekt(pismaPoz.fKDekretKluczPodst);
                DataSet ds2 = new DataSet();
                ds2.Tables.Add("Wartosci");
                if (kluczPodst != null)
                {
                    ds2 = FKRDekrety.DajKwotyDekretuZKorektami(kluczPodst.okresO.Value, kluczPodst.rok.Value, kluczPodst.mies.Value,
                                kluczPodst.dowodNr, kluczPodst.nrPozycjiKs.Value, kluczPodst.nrDekretu.Value,
                                pismaPoz.zStronyPodst, pismaPoz.nrPozycjiRozrPodst.Value, ds2, "Wartosci");
                    if (ds2.Tables.Count > 0)
                    {
                        var dt = ds2.Tables[0];
                    }
                }

                // WN positions add and any other side subtracts. Example: WN base 500 and MA base
                // 200 give kwotaRozrachunku 300, and their KwotaDok values are netted the same way
                // into the payment-tax sum.
                if (pozycja.ZStronyPodst == "WN")
                {
                    kwotaRozrachunku += pozycja.KwotaPodst;
                    kwotaRozrachunkuPwplat += pozycja.KwotaDok;
                }
                else
                {
                    kwotaRozrachunku -= pozycja.KwotaPodst;
                    kwotaRozrachunkuPwplat -= pozycja.KwotaDok;
                }

                // Reading a null DataNalicz through a typed row property throws. The empty catch
                // lets such positions be skipped while the earliest accrual date is tracked.
                try
                {
                    if (dataNaliczenia == null
                       || (dataNaliczenia != null && pozycja.DataNalicz < dataNaliczenia.Value))
                        dataNaliczenia = pozycja.DataNalicz;

                }
                catch (Exception)
                {

                }
            }

            // Position number 0 of the letter holds the payment-tax item. If it is missing, the
            // amount stays 0 and the description stays empty.
            var pozycjaUPWplat = FKDokPismaPoz.DajObiekt(pismaWyk.okresO, pismaWyk.typDok, pismaWyk.symbDok, pismaWyk.nrDok, 0);

            if (pozycjaUPWplat != null)
            {
                // A null kwotaDok leaves kwotaUPWplat at 0, while the description is still taken.
                if (pozycjaUPWplat.kwotaDok.HasValue)
                {
                    decimal kwotaDok = pozycjaUPWplat.kwotaDok.Value;
                    kwotaUPWplat = pozycjaUPWplat.kwotaDok.Value;
                }
                opisUPWplat = pozycjaUPWplat.opis;

                string opisDok = pozycjaUPWplat.opis;
            }

            decimal kwotaOgolemZPWplatami = kwotaRozrachunku + kwotaRozrachunkuPwplat;
            decimal kwotaDoZaplaty = kwotaRozrachunku + kwotaUPWplat;
            // Example: balance 300, payment-tax settlements 20 and tax item 50 give 370.
            decimal kwotaOgolem = kwotaRozrachunku + kwotaRozrachunkuPwplat + kwotaUPWplat;
            string kwotaOgolemSlownie = KwotaSlownie.DajKwoteSlownie(kwotaOgolem, "PLN");

            kwotaPodatkuWPlat = kwotaUPWplat;
            dokumentPWplat = opisUPWplat;
            // Interest in words, in PLN. Its figure is the interest total summed over every
            // FKRNa01 row.
            slownieODsetki = KwotaSlownie.DajKwoteSlownie(kwotaODsetki, "PLN");

            // Payment tax plus interest. Example: 50 plus 12.30 gives 62.30, which is stored below
            // under both the FKRNa51 and FKSNa51 key pairs.
            kwotaUPWraziSOds = kwotaUPWplat + kwotaODsetki;
            slownieUPWraziSOdsetki = KwotaSlownie.DajKwoteSlownie(kwotaUPWraziSOds, "PLN");
            string slownieKwotaOgolemDoZaplaty = KwotaSlownie.DajKwoteSlownie(kwotaOgolem + kwotaODsetki, "PLN");

            // Each pair stores an amount formatted as currency in the current culture, together
            // with its matching text: a description or the amount in words.
            obDruk.ZapamietajZnacznik("FKRNa54UPK", kwotaPodatkuWPlat.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKRNa54UPO", dokumentPWplat);

            obDruk.ZapamietajZnacznik("FKRNa53ODK", kwotaODsetki.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKRNa53ODS", slownieODsetki);

            obDruk.ZapamietajZnacznik("FKRNa51SAK", kwotaUPWraziSOds.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKRNa51SAS", slownieUPWraziSOdsetki);

            obDruk.ZapamietajZnacznik("FKSNa51SAK", kwotaUPWraziSOds.ToString("C2"));
            obDruk.ZapamietajZnacznik("FKSNa51SAS", slownieUPWraziSOdsetki);
            #endregion
        }


    }
}
