/*
 * Loads settlement rows for interest calculation into a table of a caller-supplied DataSet. One
 * static method reads the period's '100Odsetki' setting, then runs a single SQL query. The query
 * pairs each FKRDekretyRozliczenia row with the base entry it settles (RDekret2) and the settling
 * entry (RDekret1) through two OUTER APPLY blocks. It adds account, counterparty, rate-kind and
 * amount columns, with Wybrane, OdsetkiP and OdsetkiW returned as 0. Rows are kept only when
 * neither document is in edit mode (TrybEdycji = 0), the account is valid at or after the period
 * start, the row is not archived before that start, and its period is not later than okresO.
 */
using System;
using System.Data;
using Infra.Standardy;
using Infra.Bazy;
using System.Windows.Forms;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    public partial class FKRDekretyRozliczenia : IKlasaDziedzinowa
    {

        #region Metody wyluskujace rozliczenia

        /// <summary>
        /// okresO drives every lookup: account descriptions, settlement layers, the interest
        /// parameter and the period start date. rodzajDat selects one filter. Code 'K' checks
        /// RozliczDtSporzadzenia and code 'O' checks RozliczDtOperacji, each against dataOd..dataDo
        /// inclusive. Code 'M' checks Rok * 100 + Mies against miesOd..miesDo, so month 7 of year Y
        /// must be passed as Y*100+7. Any other code satisfies none of the three ORed conditions,
        /// which yields an empty table. DniPoTerm counts days from the base entry's due date to the
        /// settling entry's accrual date: due on day 10 and paid on day 25 gives 15, and early
        /// payment gives a negative number.
        /// </summary>
        public static void DajRozliczeniaDoKalkulatoraOdsetek(Int32 okresO, RodzajDatRozrEnum rodzajDat, DateTime stanNaDzien, DateTime dataOd, DateTime dataDo, Int32 miesOd, Int32 miesDo, Int32 dniPoTermOd, Int32 dniPoTermDo, DataSet ds, string tabela)
        {
            //uwzględnia konwersję konta

            FKParGlob param = FKParGlob.DajObiekt(okresO, "100Odsetki");
            // Default settlement-layer letter, kept when the '100Odsetki' parameter of the period
            // is not active.
            Char domyslnaWarstwaRoz = 'P';

            // An active parameter replaces the default with the first character of its text.
            // Separately, the SQL reads TekstParam of this same parameter as the last fallback for
            // RodzajOdsetek, and it does so regardless of the aktywna flag.
            if (param.aktywna) domyslnaWarstwaRoz = param.tekstParam[0];

            // Counterparty columns (SySlow, Analityka, NrKth, NazwaKth) come from the converted
            // account in FKDekretyKonwersja only when some later period has a settlement layer
            // different from the current one. Otherwise they come from Rozl.OstatnieKonto.
            // RodzajOdsetek is chosen in order. First, a positive '301OdsetkiUmown' value with no
            // default, or a default of 'W', gives contractual rates. Next, a default rate kind
            // present in XSlOdsetek gives its label. Anything else gives the parameter text.
            // KwotaPodst is signed by the third character of RodzajRozliczenia: 'N' gives MA − WN,
            // 'Z' gives WN − MA, and other codes give the absolute difference. For example, WN 100
            // and MA 150 yields 50 under 'N' and -50 under 'Z'.
            string srcRozliczeniaOdsetki = @"SELECT 
    0 Wybrane,
    CASE WHEN WarstwaRozNast.WarstwaRoz IS NULL 
             THEN TPKOpis.SySlow 
             ELSE TPKOpisKonwersja.SySlow 
       END AS SySlow,
    CASE WHEN WarstwaRozNast.WarstwaRoz IS NULL 
             THEN TPKOpis.Analityka 
             ELSE TPKOpisKonwersja.Analityka 
       END AS Analityka,
       CASE WHEN WarstwaRozNast.WarstwaRoz IS NULL 
             THEN TPKOpis.SySlow + ' - ' + TPKOpis.Analityka 
             ELSE TPKOpisKonwersja.SySlow + ' - ' + TPKOpisKonwersja.Analityka 
       END AS NrKth,
       
       CASE WHEN WarstwaRozNast.WarstwaRoz IS NULL 
             THEN TPKOpis.NzKonta 
             ELSE TPKOpisKonwersja.NzKonta 
       END AS NazwaKth,
    CASE 
             WHEN (
                        (kthInfo1.Info1War IS NULL 
                        OR  kthInfo1.Info1War = 'W') 
                  AND kthInfo2.Info1War > 0) THEN 'W - stawki umowne'
        WHEN IlekthInfo1.Ile  > 0 THEN
            CASE kthInfo1.Info1War
                WHEN 'P' THEN 'P - stawki podatkowe'
                WHEN 'O' THEN 'O - stawki podatk. obniżone'
                WHEN 'U' THEN 'U - stawki ustawowe'
                WHEN 'M' THEN 'M - stawki maksymalne'
                WHEN 'W' THEN 'W - stawki umowne'
                WHEN 'H' THEN 'H - stawki handlowe'
                    END
        ELSE (SELECT TekstParam FROM FKParGlob WHERE SyParam='100Odsetki' AND OkresO=@0)
       END AS RodzajOdsetek,
       --@7 AS RodzajOdsetek,
       CASE  SUBSTRING(Rozl.RodzajRozliczenia,3,1)
             WHEN 'N' THEN Rozl.KwotaRozlMA - Rozl.KwotaRozlWN
             WHEN 'Z' THEN Rozl.KwotaRozlWN - Rozl.KwotaRozlMA
             ELSE CASE  
                           WHEN KwotaRozlMA-KwotaRozlWN > 0  THEN Rozl.KwotaRozlMA - Rozl.KwotaRozlWN
                           ELSE Rozl.KwotaRozlWN - Rozl.KwotaRozlMA
                      END
       END AS KwotaPodst,
       CASE  SUBSTRING(Rozl.RodzajRozliczenia,3,1)
             WHEN 'N' THEN Rozl.KwotaRozlWalMA - Rozl.KwotaRozlWalWN
             WHEN 'Z' THEN Rozl.KwotaRozlWalWN - Rozl.KwotaRozlWalMA
             ELSE CASE  
                           WHEN KwotaRozlWalMA-KwotaRozlWalWN > 0  THEN Rozl.KwotaRozlWalMA - Rozl.KwotaRozlWalWN
                           ELSE Rozl.KwotaRozlWalWN - Rozl.KwotaRozlWalMA
                      END
       END AS KwotaPodstWal,

       CASE RDekret1.RozrachTran1 + RDekret2.SyRozrachTranPodst
             WHEN 'RN+' THEN 'RN+ Zapł. nal.'
             WHEN 'RN-' THEN 'RN- Zwrot korekty nal.'
             WHEN 'RZ+' THEN 'RZ+ Zapł. zob.'
             WHEN 'RZ-' THEN 'RZ- Zwrot korekty zob.'
             WHEN 'RR+' THEN 'RR+ Zwrot nadpłaty (+)'
             WHEN 'RR-' THEN 'RR- Zwrot nadpłaty (-)'
             WHEN 'NN+' THEN 'NN+ Korekta nal.(+)'
             WHEN 'NN-' THEN 'NN- Korekta nal.(-)'
             WHEN 'ZZ+' THEN 'ZZ+ Korekta zob.(+)'
             WHEN 'ZZ-' THEN 'ZZ- Korekta zob.(-)'
             ELSE RDekret1.RozrachTran1 + RDekret2.SyRozrachTranPodst
       END AS RodzajRozliczen,
       RDekret2.*, 
       RDekret1.*,
       DATEDIFF (day, RDekret2.TerminPlatnosci, RDekret1.DataNalicz) AS DniPoTerm,
       TPKOpis.Konto AS Konto,
       TPKOpis.KontoParent AS KontoNadrzedne,
       TPKOpis.NzKonta AS NazwaKonta,    
       --do FKDekretKluczPodst
       Rozl.OkresORozl,
       Rozl.RokRozl,
       Rozl.MiesRozl,
       Rozl.DowodNrRozl,
       Rozl.NrPozycjiKsRozl,
       Rozl.NrDekretuRozl,
       --do Rdekretu Podst
       Rozl.ZStronyRozl AS ZStronyPodst,
       Rozl.NrPozycjiRozrRozl AS NrPozycjiRozrPodst,
       --do klucza z Rozliczenia
       Rozl.OkresORozliczenia AS OkresORozlicz,
       Rozl.RokRozliczenia AS RokRozlicz,
       Rozl.MiesRozliczenia AS MiesRozlicz,
       Rozl.NrRozliczenia AS NrRozlicz,
    0 OdsetkiP,
    0 OdsetkiW
FROM FKRDekretyRozliczenia Rozl

LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
       ON     WarstwaRozBiez.OkresO = @0

OUTER APPLY 
( 
       SELECT TOP(1) WarstwaRoz 
       FROM   FKOkresyWarstwyRoz WarstwaRozNastWew
       WHERE  WarstwaRozNastWew.OkresO > @0
             AND    WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
) WarstwaRozNast

LEFT OUTER JOIN FKDekretyKonwersja
       ON     FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
       AND    FKDekretyKonwersja.OkresO = Rozl.OkresO
       AND FKDekretyKonwersja.Rok = Rozl.Rok
       AND FKDekretyKonwersja.Mies = Rozl.Mies
       AND FKDekretyKonwersja.DowodNr = Rozl.DowodNr
       AND FKDekretyKonwersja.NrPozycjiKs = Rozl.NrPozycjiKs
       AND FKDekretyKonwersja.NrDekretu = Rozl.NrDekretu
       AND FKDekretyKonwersja.ZStrony = Rozl.ZStrony

LEFT OUTER JOIN XTPKOpis TPKOpis
             ON TPKOpis.OkresO = @0
              AND TPKOpis.Konto = Rozl.OstatnieKonto

LEFT OUTER JOIN XTPKOpis TPKOpisKonwersja 
             ON TPKOpisKonwersja.OkresO = @0
             AND TPKOpisKonwersja.Konto = FKDekretyKonwersja.Konto
--bez uwzględnienia konwersji konta kontrahenta
LEFT JOIN XSlKthInfo kthInfo1
       ON     kthInfo1.SySlow = TPKOpis.SySlow 
       AND kthInfo1.SyKth = TPKOpis.Analityka 
       AND kthInfo1.SyInfo = '300OdsetkiDomys'
LEFT JOIN XSlKthInfo kthInfo2
       ON     kthInfo2.SySlow = TPKOpis.SySlow 
       AND    kthInfo2.SyKth = TPKOpis.Analityka 
       AND kthInfo2.SyInfo='301OdsetkiUmown'
OUTER APPLY
(
      SELECT      COUNT(*) Ile
      FROM  XSlOdsetek
      WHERE RodzajStawek = kthInfo1.Info1War
) AS IlekthInfo1

OUTER APPLY 
       (SELECT 
             FKDekrety.DekretDokDtWys AS DataDokPodst,
             ISNULL(DekretTermZapl, DekretDtZaplaty) AS TerminPlatnosci,
             FKDekrety.DekretDokNr AS NrDokPodst,
             CASE 
                    WHEN FKRozrachTran.RozrachTran='N' AND KwotaRozlMA-KwotaRozlWN > 0 THEN 'N+'
                    WHEN FKRozrachTran.RozrachTran='N' AND KwotaRozlMA-KwotaRozlWN < 0 THEN 'N-'  
                    WHEN FKRozrachTran.RozrachTran='Z' AND KwotaRozlWN-KwotaRozlMA > 0 THEN 'Z+'
                    WHEN FKRozrachTran.RozrachTran='Z' AND KwotaRozlWN-KwotaRozlMA < 0 THEN 'Z-'  
                    WHEN FKRozrachTran.RozrachTran<>'N' AND FKRozrachTran.RozrachTran <> 'Z'
                           AND KwotaRozlMA-KwotaRozlWN < 0 THEN FKRozrachTran.RozrachTran + '-'
                    ELSE FKRozrachTran.RozrachTran + '+'
               END
             AS SyRozrachTranPodst,
             CASE RDekrety.ZStrony 
                    WHEN 'WN' THEN 
                           SaldoRozlWN --+ RozliczeniaDo - by uzyskać stan na dzień
                    ELSE 
                           SaldoRozlMA --+ RozliczeniaDo - by uzyskać stan na dzień
             END DoZaplaty, 
             CASE RDekrety.ZStrony 
                    WHEN 'WN' THEN 
                           SaldoRozlWalWN --+ RozliczeniaDo - by uzyskać stan na dzień
                    ELSE 
                           SaldoRozlWalMA --+ RozliczeniaDo - by uzyskać stan na dzień
             END DoZaplatyWal, 
             FKDowNag.DowodStatus DowodStatus2,
             FKDowNag.TrybEdycji TrybEdycji2,
             FKRozrachTran.RozrachTran AS RozrachTran2,
             FKDekrety.DekretTresc AS Tresc2,
             NrPary AS NrPary2,
             RKursowa AS RKursowa2,
             SyWalRozl,
             NrNoty AS NrNoty2,
             NrPrzelewu   AS NrPrzelewu2      
       FROM FKRdekrety RDekrety 
        INNER JOIN FKRozrachTran
             ON RDekrety.OkresO = FKRozrachTran.OkresO 
             AND RDekrety.SyRozrachTran = FKRozrachTran.SyRozrachTran
       INNER JOIN FKDekrety 
             ON RDekrety.OkresO             = FKDekrety.OkresO
             AND RDekrety.Rok                  = FKDekrety.Rok
             AND RDekrety.Mies                 = FKDekrety.Mies
             AND RDekrety.DowodNr       = FKDekrety.DowodNr
             AND RDekrety.NrPozycjiKs   = FKDekrety.NrPozycjiKs
             AND RDekrety.NrDekretu         = FKDekrety.NrDekretu
       INNER JOIN FKDowNag 
             ON RDekrety.OkresO             = FKDowNag.OkresO
             AND RDekrety.Rok                  = FKDowNag.Rok
             AND RDekrety.Mies                 = FKDowNag.Mies
             AND RDekrety.DowodNr       = FKDowNag.DowodNr
       WHERE 
             RDekrety.OkresO                       = Rozl.OkresORozl
             AND RDekrety.Rok                  = Rozl.RokRozl
             AND RDekrety.Mies                 = Rozl.MiesRozl
             AND RDekrety.DowodNr       = Rozl.DowodNrRozl
             AND RDekrety.NrPozycjiKs   = Rozl.NrPozycjiKsRozl
             AND RDekrety.NrDekretu         = Rozl.NrDekretuRozl
             AND RDekrety.ZStrony       = Rozl.ZStronyRozl
             AND RDekrety.NrPozycjiRozr  = Rozl.NrPozycjiRozrRozl
       ) AS RDekret2


OUTER APPLY 
       (SELECT 
             ISNULL(DekretDtZaplaty, DekretDokDtWys) AS DataNalicz,
             DekretDokNr AS NrDokRozliczenia,
             FKDowNag.DowodStatus DowodStatus1,
             FKDowNag.TrybEdycji TrybEdycji1,
             FKRozrachTran.RozrachTran AS RozrachTran1,
             FKDekrety.DekretTresc AS Tresc1,
             NrPary NrPary1,
             RKursowa RKursowa1
       FROM FKRdekrety RDekrety 
        INNER JOIN FKRozrachTran
             ON RDekrety.OkresO = FKRozrachTran.OkresO 
             AND RDekrety.SyRozrachTran = FKRozrachTran.SyRozrachTran
       INNER JOIN FKDekrety 
             ON RDekrety.OkresO             = FKDekrety.OkresO
             AND RDekrety.Rok                  = FKDekrety.Rok
             AND RDekrety.Mies                 = FKDekrety.Mies
             AND RDekrety.DowodNr       = FKDekrety.DowodNr
             AND RDekrety.NrPozycjiKs   = FKDekrety.NrPozycjiKs
             AND RDekrety.NrDekretu         = FKDekrety.NrDekretu
       INNER JOIN FKDowNag 
             ON RDekrety.OkresO             = FKDowNag.OkresO
             AND RDekrety.Rok                  = FKDowNag.Rok
             AND RDekrety.Mies                 = FKDowNag.Mies
             AND RDekrety.DowodNr       = FKDowNag.DowodNr
       WHERE 
             RDekrety.OkresO                       = Rozl.OkresO
             AND RDekrety.Rok                  = Rozl.Rok
             AND RDekrety.Mies                 = Rozl.Mies
             AND RDekrety.DowodNr       = Rozl.DowodNr
             AND RDekrety.NrPozycjiKs   = Rozl.NrPozycjiKs
             AND RDekrety.NrDekretu         = Rozl.NrDekretu
             AND RDekrety.ZStrony       = Rozl.ZStrony
             AND RDekrety.NrPozycjiRozr  = Rozl.NrPozycjiRozr
       ) AS RDekret1
WHERE
       --oba dowody nie mogą być w edycji
       RDekret1.TrybEdycji1 = 0 AND RDekret2.TrybEdycji2 = 0 
       --zapisy nie mogą być 'w archiwum'

    AND Rozl.KontoDataDo >= (SELECT DataOd FROM XOkresy WHERE OkresO = @0)
       AND (Rozl.Archiwum = 0

        OR Rozl.ArchiwumDataOd >= (SELECT DataOd FROM XOkresy WHERE OkresO = @0))
       --bez okresów późniejszych niż @0

    AND Rozl.OkresO <= @0

    AND
      ('K' = @1 AND Rozl.RozliczDtSporzadzenia >= @3 AND Rozl.RozliczDtSporzadzenia <= @4

      OR

       'O' = @1 AND Rozl.RozliczDtOperacji >= @3 AND Rozl.RozliczDtOperacji <= @4

      OR

       'M' = @1 AND Rozl.Rok * 100 + Rozl.Mies >= @5 AND Rozl.Rok * 100 + Rozl.Mies <= @6)

     --AND DATEDIFF (day, RDekret2.TerminPlatnosci, RDekret1.DataNalicz) >= @8

     --AND DATEDIFF(day, RDekret2.TerminPlatnosci, RDekret1.DataNalicz) <= @9
     --AND RDekret1.RozrachTran + RDekret2.RozrachTran IN @11
     --AND RDekret2.DowodStatus IN @12
     --AND RDekret1.DowodStatus IN @13";

            // Arguments are passed as value, DbType, size triples, in the order of the @0 to @9
            // placeholders. okresO is @0, the date-kind code is @1, dataOd and dataDo are @3 and
            // @4, and miesOd and miesDo are @5 and @6. The code from DajKod is computed twice:
            // once as the value and once for its length as the size. In the returned rows,
            // RodzajRozliczen joins the settling entry's RozrachTran1 with the base entry's
            // SyRozrachTranPodst. For example, 'R' plus 'N+' (type N with MA − WN above zero)
            // gives 'RN+ Zapł. nal.', and unlisted pairs keep the bare three-character code.
            baza.PolDajDS_DA(srcRozliczeniaOdsetki, tabela, ds, true
                , okresO, DbType.Int32, 4
                , RodzajDatRozrEnumRozszerzenia.DajKod(rodzajDat), DbType.AnsiString, RodzajDatRozrEnumRozszerzenia.DajKod(rodzajDat).Length
                , stanNaDzien, DbType.DateTime, 4
                , dataOd, DbType.DateTime, 4
                , dataDo, DbType.DateTime, 4
                , miesOd, DbType.Int32, 4
                , miesDo, DbType.Int32, 4
                , domyslnaWarstwaRoz, DbType.String, 1
                , dniPoTermOd, DbType.Int32, 4
                , dniPoTermDo, DbType.Int32, 4
                );
        }

        #endregion
    }
}
