/*
 * Posts the decisions stored in MDTDecyzjeWITD for one month as bookkeeping records, using plain
 * SQL through baza.PolBezW and baza.PolDajInt. The single method first makes sure each
 * counterparty of those decisions has its own sub-account under 241-0570 or 241-0580 in XTPKOpis.
 * It does this for the given period and again for the latest period. It then derives a register
 * symbol from the city parameter and finds the last document number used in that register. After
 * that it writes a header to FKDowNag, a debit entry to FKDekrety and an open settlement to
 * FKRDekrety for each decision that is not yet posted. The three inserts run in that order and
 * share one filter and ordering, so a decision's DowodNr lines up across the tables.
 */
using System;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using System.Data;
 
namespace Infra.Mandaty
{
    public partial class MDTDecyzjeWITD : IKlasaDziedzinowa
    {
        #region instrukcja

        /// <summary>
        /// okresO selects the accounting period and miesiac the month. A decision is chosen by the
        /// month and year of Datawystawienia, and the year comes from the NFK row of XOkresyModuly
        /// for okresO. If that row is missing, the year is compared with NULL, nothing matches and
        /// nothing is written for the period. Running the method again after a completed run adds
        /// no duplicates, because every insert skips accounts or decisions it finds already
        /// recorded.
        /// </summary>
        public static void KsiegowanieDecyzjiPo20190717(int okresO, int miesiac)
        {
            // Creates one analytic account per counterparty. Legal form 'FZ' goes under 241-0570;
            // every other form, including NULL, goes under 241-0580. For example, counterparty 123
            // with form 'FZ' gets account 241-0570-123 with parent 241-0570. DISTINCT folds
            // several decisions of the same counterparty into one row, and the COUNT check skips
            // accounts already in XTPKOpis for period @0. This runs first so the accounts exist
            // before the entries below debit them.
            baza.PolBezW(@"
INSERT INTO [XTPKOpis]
SELECT DISTINCT @0 [OkresO]
      ,2 [Poziom]
      ,'KC'[SySlow]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end [Konto]
         ,XSlKth.NaSkrKth [NzKonta]
         ,XSlKth.NaKth1+' '+XSlKth.NaKth2 [NzPelnaKonta]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570' 
             else '241-0580'
             end [KontoParent]
      ,XSlKth.SyKth [Analityka]
      ,2 [StatusDopisaniaInt]
      ,1 [Ksiegowalny]
      ,'P'[TpKonta]
      ,'NN'[RdKonta]
      ,'WM'[StronaSalda]
      ,'B'[TypSalda]
      ,'D'[JakieSaldo]
      ,0 [Walutowe]
      ,'G'[KartotekaRozr]
      ,1 [Rozrachunkowe]
      ,'R' [RodzRozrach]
      ,0 [Blokada]
      ,''[Komentarz512]
      ,@2 [OperZaloz]
      ,GETDATE() [DataCzasZaloz]
      ,''[Nieczynne]
      ,@2 [Oper]
      ,GETDATE() [DataCzas]
  FROM [MDTDecyzjeWITD]
  inner join XSlKth on XSlKth.SySlow=MDTDecyzjeWITD.SySlow and XSlKth.SyKth = MDTDecyzjeWITD.SyKth
  where month(Datawystawienia)=@1 and year(Datawystawienia) = (select top(1) rok from XOkresyModuly where Okreso=@0 and SymbolModulu='NFK')
  and (select COUNT(*) from XTPKOpis where Okreso=@0 and Konto= case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end) =0",
 okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
upr.Login, DbType.String, upr.Login.Length
);

            // Any exception from this second account insert is swallowed, so the posting goes on
            // whether or not it succeeds.
            try
            {
                // Both the target period and the year filter come from MAX(OkresO) in XOkresy, so
                // month @1 is matched within the latest period's year rather than the year of
                // okresO. When okresO is itself the latest period, the COUNT check finds the rows
                // the first insert just added, and nothing more is written.
                baza.PolBezW(@"
INSERT INTO [XTPKOpis]
SELECT DISTINCT (select MAX(OkresO) from XOkresy) [OkresO]
      ,2 [Poziom]
      ,'KC'[SySlow]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end [Konto]
         ,XSlKth.NaSkrKth [NzKonta]
         ,XSlKth.NaKth1+' '+XSlKth.NaKth2 [NzPelnaKonta]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570' 
             else '241-0580'
             end [KontoParent]
      ,XSlKth.SyKth [Analityka]
      ,2 [StatusDopisaniaInt]
      ,1 [Ksiegowalny]
      ,'P'[TpKonta]
      ,'NN'[RdKonta]
      ,'WM'[StronaSalda]
      ,'B'[TypSalda]
      ,'D'[JakieSaldo]
      ,0 [Walutowe]
      ,'G'[KartotekaRozr]
      ,1 [Rozrachunkowe]
      ,'R' [RodzRozrach]
      ,0 [Blokada]
      ,''[Komentarz512]
      ,@2 [OperZaloz]
      ,GETDATE() [DataCzasZaloz]
      ,''[Nieczynne]
      ,@2 [Oper]
      ,GETDATE() [DataCzas]
  FROM [MDTDecyzjeWITD]
  inner join XSlKth on XSlKth.SySlow=MDTDecyzjeWITD.SySlow and XSlKth.SyKth = MDTDecyzjeWITD.SyKth
  where month(Datawystawienia)=@1 and year(Datawystawienia) = (select top(1) rok from XOkresyModuly where Okreso=(select MAX(OkresO) from XOkresy) and SymbolModulu='NFK')
  and (select COUNT(*) from XTPKOpis where Okreso=(select MAX(OkresO) from XOkresy) and Konto= case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end) =0",
okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
upr.Login, DbType.String, upr.Login.Length
);
            }
            catch
            {
            }


            // The city selects both the register symbol and the numbering scheme used below, and
            // it is passed to the SQL as @3.
            string miejscowosc = "";
            // The check ignores case, so any value of parameter 50Miasto containing OPOL, such as
            // 'opole' or 'OPOLSKIE', selects Opole. Every other value, including an empty text,
            // falls back to Olsztyn.
            if (MDTParGlob.DajObiekt("50Miasto").tekstParam.ToUpper().Contains("OPOL"))
            {
                miejscowosc = "Opole";
            }
            else
            {
                miejscowosc = "Olsztyn";
            }

            // The symbol becomes @4. It serves as the FKDowNag register, the FKStosNumDok
            // numbering key and the prefix of every DowodNr, which the skip checks match with LIKE
            // @4+'%'.
            string symbDowodu = miejscowosc == "Opole" ? "RD" : "08";

            int numerZNaglowka = 1;
            // Takes the larger of two values: the highest DowodNrStos already in FKDowNag for this
            // register, period and month, and the Numer stored in FKStosNumDok under the same key.
            // A missing value counts as 0. For example, a last header of 12 and a stored number of
            // 10 give 12, so new documents start at 13; with neither present the result is 0 and
            // numbering starts at 1. The value is passed as @5 and appears only in the Olsztyn
            // numbering branches.
            numerZNaglowka = baza.PolDajInt(@"select (case 
       when convert(int,ISNULL((select top(1) DowodNrStos from FKDowNag where SyRejestru=@4 and OkresO=@0 and Mies=@1 order by DowodNrStos desc),0))
       < ISNULL((SELECT top(1) Numer  FROM FKStosNumDok  where okreso=@0 and miesiac=@1 and klucznumeracji=@4),0)
       then ISNULL((SELECT top(1) Numer  FROM FKStosNumDok  where okreso=@0 and miesiac=@1 and klucznumeracji=@4),0)
       else convert(int,ISNULL((select top(1) DowodNrStos from FKDowNag where SyRejestru=@4 and OkresO=@0 and Mies=@1 order by DowodNrStos desc),0))
       end)", okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
       upr.Login, DbType.String, upr.Login.Length, miejscowosc, DbType.String, miejscowosc.Length, symbDowodu, DbType.String, symbDowodu.Length);



            // Headers must be inserted before the ledger entries. The skip check reads FKDekrety,
            // so if the entries were written first, every header would be filtered out. All three
            // inserts need the same parameters, filter and ORDER BY NrPorz so that row_number
            // gives each decision the same DowodNr in every table. row_number counts only
            // decisions that pass the filter, so skipped ones use no number. Example (Olsztyn):
            // numerZNaglowka 12 with three new March decisions gives 08/03/013, 08/03/014 and
            // 08/03/015, with DowodNrStos 13, 14 and 15. In Opole the number is NrPorz padded to 4
            // digits, e.g. RD/03/0007. str(month,2) makes " 3" and the space becomes "0".
            // DowodLpDzKolWpr continues from the highest value in the period; if the period has no
            // header yet, it starts from 1. The text drops the prefix
            // 'WITD.DI.0152.XIV' with or without its trailing dot and keeps at most 30 characters.
            baza.PolBezW(@"

insert into FKDowNag
SELECT @0 [OkresO]
      ,year(Datawystawienia) [Rok]
      ,month(Datawystawienia) [Mies]
      ,@4+'/'+ replace(str(MONTH(DataWystawienia),2),' ','0') +'/'
         + case when @3='Opole' then replace(str(convert(varchar(4),  NrPorz),4),' ','0') 
         else  replace(str(convert(varchar(3), row_number() over(ORDER BY convert(INT, NrPorz))) + @5,3),' ','0')
         end [DowodNr]
         ,'MDT'[SyDanych]
      ,1 [OkresStatusRej]
      ,'B'[DowodStatus]
      ,@4 [SyRejestru]
      ,'DW'[SyDokumentu]
      ,0 [DowodLpDz]
      ,ISNULL((SELECT TOP 1 DowodLpDzKolWpr FROM FKDowNag WHERE OKRESO=@0 ORDER BY CONVERT(INT, DowodLpDzKolWpr) DESC), 0)+
             row_number() over(ORDER BY convert(INT, NrPorz)) [DowodLpDzKolWpr]
      ,DataWystawienia [DowodDtSporzadzenia]
      ,DataWystawienia [DowodDtOperacji]
      ,NULL [DowodDtWpisuWKsiegach]
      ,CASE WHEN SUBSTRING(NrDec,1,17)='WITD.DI.0152.XIV.' then SUBSTRING(NrDec, 18,30)
                    WHEN SUBSTRING(NrDec,1,16)='WITD.DI.0152.XIV' then SUBSTRING(NrDec, 17,30) 
                    else SUBSTRING(NrDec, 1, 30) end [DowodTresc]
      ,NrDec [DowodOpis]
      ,0 [DowodObWN]
      ,0 [DowodObMA]
      ,@2 [OperRejestrujacy]
     ,GETDATE() [DowodDtrejestracji]
      ,'' [OperZatwierdzajacy]
      ,NULL [DowodDtZatwierdzenia]
      ,'' [OperKsiegujacy]
      ,NULL [DowodDtKsiegowania]
      ,0 [TrybEdycji]
      ,''[OperEdycji]
      ,NULL [DowodDtEdycji]
      ,0 [Korekta]
      ,NULL [DowKorOkresO]
      ,NULL [DowKorMies]
      ,NULL [DowKorRok]
      ,NULL [DowKorDowodNr]
      ,case when @3='Opole' then convert(int,  NrPorz)
         else  convert(int, row_number() over(ORDER BY convert(INT, NrPorz)) + @5)
         end [DowodNrStos]
     ,0 [BzBo]
      ,@2 [Oper]
      ,GETDATE()[DataCzas]
   FROM [MDTDecyzjeWITD]
  inner join XSlKth on XSlKth.SySlow=MDTDecyzjeWITD.SySlow and XSlKth.SyKth = MDTDecyzjeWITD.SyKth
  where month(Datawystawienia)=@1 and year(Datawystawienia) = (select top(1) rok from XOkresyModuly where Okreso=@0 and SymbolModulu='NFK')
  and (
        (select count(*) from FKDekrety 
            where FKDekrety.DekretDokNr = NrDec 
            and FKDekrety.KontoWN like '241-05%'
            and FKDekrety.OkresO=@0 
            and FKDekrety.Mies=@1 
            and FKDekrety.DowodNr like @4+'%')=0
    AND
        (select count(*) from FKDekrety 
        where FKDekrety.DekretOpis = NrDec 
        and FKDekrety.KontoWN like '241-05%'
        and FKDekrety.OkresO=@0 
        and FKDekrety.Mies=@1 
        and FKDekrety.DowodNr like @4+'%')=0
  )
  ORDER BY convert(INT, NrPorz)",
            okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
            upr.Login, DbType.String, upr.Login.Length
            , miejscowosc, DbType.String, miejscowosc.Length, symbDowodu, DbType.String, symbDowodu.Length, numerZNaglowka, DbType.Int32, 4);

            // Writes one debit entry per decision, always position 1 and decree 1. It debits the
            // counterparty account created above with KwotaDecyzji and leaves the credit side
            // empty. Its filter, ordering and DowodNr expression match the header insert, and no
            // entry for these decisions exists yet, so it selects the same decisions with the same
            // numbers. DekretOpis holds the full NrDec while DekretDokNr holds the shortened text.
            // For a decision whose prefix was removed, only the DekretOpis check recognises the
            // entry on a later run.
            baza.PolBezW(@"
insert into FKDekrety
SELECT @0 [OkresO]
      ,year(Datawystawienia) [Rok]
      ,month(Datawystawienia) [Mies]
      ,@4+'/'+ replace(str(MONTH(DataWystawienia),2),' ','0') +'/'
         + case when @3='Opole' then replace(str(convert(varchar(4),  NrPorz),4),' ','0') 
         else  replace(str(convert(varchar(3), row_number() over(ORDER BY convert(INT, NrPorz))) + @5,3),' ','0')
         end [DowodNr]
         ,1 [NrPozycjiKs]
      ,1 [NrDekretu]
      ,null [DokLp]
      ,0 [DekretLpDz]
      ,CASE WHEN SUBSTRING(NrDec,1,17)='WITD.DI.0152.XIV.' then SUBSTRING(NrDec, 18,30)
                    WHEN SUBSTRING(NrDec,1,16)='WITD.DI.0152.XIV' then SUBSTRING(NrDec, 17,30) 
                    else SUBSTRING(NrDec, 1, 30) end [DekretDokNr]
      ,'' [NrKsef]
      ,DataWystawienia [DekretDokDtWys]
      ,'Decyzja WITD'[DekretTresc]
      ,NrDec [DekretOpis]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end [KontoWN]
      ,KwotaDecyzji [DekretKwotaWN]
      ,null [KontoMA]
      ,0 [DekretKwotaMA]
      ,null [DekretySySchematu]
      ,''[PodatekWN]
      ,null [DataZobPodWN]
      ,'' [PodatekMA]
      ,null [DataZobPodMA]
      ,''[RKursowaWN]
      ,''[RKursowaMA]
      ,@2 [OperZaloz]
      ,getdate()[DataCzasZaloz]
      ,@2 [Oper]
      ,getdate()[DataCzas]
  FROM [MDTDecyzjeWITD]
    inner join XSlKth on XSlKth.SySlow=MDTDecyzjeWITD.SySlow and XSlKth.SyKth = MDTDecyzjeWITD.SyKth
  where month(Datawystawienia)=@1 and year(Datawystawienia) = (select top(1) rok from XOkresyModuly where Okreso=@0 and SymbolModulu='NFK')
  and ((select count(*) from FKDekrety 
where FKDekrety.DekretDokNr = NrDec 
and FKDekrety.KontoWN like '241-05%'
and FKDekrety.OkresO=@0 
and FKDekrety.Mies=@1 
and FKDekrety.DowodNr like @4+'%')=0
             AND
             (select count(*) from FKDekrety 
where FKDekrety.DekretOpis = NrDec 
and FKDekrety.KontoWN like '241-05%'
and FKDekrety.OkresO=@0 
and FKDekrety.Mies=@1 
and FKDekrety.DowodNr like @4+'%')=0)
  ORDER BY convert(INT, NrPorz)",
            okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
            upr.Login, DbType.String, upr.Login.Length,
            miejscowosc, DbType.String, miejscowosc.Length, symbDowodu, DbType.String, symbDowodu.Length,
             numerZNaglowka, DbType.Int32, 4);

            // Opens a debit-side settlement for the full amount in PLN at rate 1, paired by the
            // shortened decision number. The skip check here only counts FKRDekrety rows joined to
            // matching entries, so the entries written just before do not exclude these decisions.
            // When every earlier decision has both records, row_number yields the same DowodNr as
            // in the other tables. Without TerminPlatnosci, the due date is DataWystawienia plus
            // the day count from MDTParGlob: '10TermPlatDec_' applies when the counterparty has no
            // city, no country or country PL, otherwise '20TermPlatZagr_', and an empty text
            // counts as 0 days.
            baza.PolBezW(@"
insert into FKRDekrety
SELECT @0 [OkresO]
      ,year(Datawystawienia) [Rok]
      ,month(Datawystawienia) [Mies]
      ,@4+'/'+ replace(str(MONTH(DataWystawienia),2),' ','0') +'/'
         + case when @3='Opole' then replace(str(convert(varchar(4),  NrPorz),4),' ','0') 
         else  replace(str(convert(varchar(3), row_number() over(ORDER BY convert(INT, NrPorz))) + @5,3),' ','0')
         end [DowodNr]
      ,1[NrPozycjiKs]
      ,1[NrDekretu]
      ,'WN'[ZStrony]
      ,1 [NrPozycjiRozr]
      ,''[RodzOperRozr]
      ,'N'[StatusR]
      ,KwotaDecyzji [SaldoRozlWN]
      ,0 [SaldoRozlMA]
      ,KwotaDecyzji [SaldoRozlWalWN]
      ,0 [SaldoRozlWalMA]
      ,'N'[StatusWalR]
      ,'PLN'[SyWalRozl]
      ,1 [KursRozl]
      ,1 [KursJednPrzelRozl]
      ,null [DataKursuRozl]
      ,null [TKursuOkresO]
      ,null [TKursuBank]
      ,'' [TKursuNz]
      ,case when TerminPlatnosci is null then 'DN' else 'DO' end [SyRozrachTran]
      ,CASE WHEN SUBSTRING(NrDec,1,17)='WITD.DI.0152.XIV.' then SUBSTRING(NrDec, 18,30)
                    WHEN SUBSTRING(NrDec,1,16)='WITD.DI.0152.XIV' then SUBSTRING(NrDec, 17,30) 
                    else SUBSTRING(NrDec, 1, 30) end [NrPary]
      ,0 [NrParyArchiwum]
      ,0 [RozlZatwierdzone]
      ,ISNULL(TerminPlatnosci, DATEADD(DAY,  
           case when (XSlMiast.SyKraj ='PL' OR XSlMiast.SyKraj IS NULL) 
                    then (SELECT CASE WHEN TEKSTPARAM='' THEN 0 ELSE [TekstParam] END
                             FROM [MDTParGlob]  where [SyParam]='10TermPlatDec_')--44 DNI
                    else (SELECT CASE WHEN TEKSTPARAM='' THEN 0 ELSE [TekstParam] END
                             FROM [MDTParGlob]  where [SyParam]='20TermPlatZagr_') --37 DNI
             end, DataWystawienia)) [DekretTermZapl]
      ,case when (XSlMiast.SyKraj ='PL' OR XSlMiast.SyKraj IS NULL) 
                    then (SELECT CASE WHEN TEKSTPARAM='' THEN 0 ELSE [TekstParam] END
                             FROM [MDTParGlob]  where [SyParam]='10TermPlatDec_')--44 DNI
                    else (SELECT CASE WHEN TEKSTPARAM='' THEN 0 ELSE [TekstParam] END
                             FROM [MDTParGlob]  where [SyParam]='20TermPlatZagr_') --37 DNI
             end [DekretIloscDniZapl]
      ,null [DekretDtZaplaty]
      ,'' [RKursowa]
      ,0 [WskNotyOds]
      ,''[NrNoty]
      ,0 [WskPrzelewu]
      ,''[NrPrzelewu]
      ,0 [Archiwum]
      ,case XSlKth.SyFormyPraw when 'FZ'
             then '241-0570-'+MDTDecyzjeWITD.[SyKth] 
             else '241-0580-'+MDTDecyzjeWITD.[SyKth] 
             end [OstatnieKonto]
      ,null [ArchiwumDataOd]
      ,(select MAX(OkresO) from XOkresy) [OstatniOkresO]
      ,ISNULL((Select top(1)DataOtw FROM XOkresyModuly where XOkresyModuly.OkresO=(select MAX(OkresO) from XOkresy) and XOkresyModuly.SymbolModulu='NFK')
                           ,(Select DataOd from XOKresy where XOkresy.OkresO=(select MAX(OkresO) from XOkresy))) [KontoDataDo]
      ,@2 [OperZaloz]
      ,getdate()[DataCzasZaloz]
      ,@2 [Oper]
      ,getdate()[DataCzas]
  FROM [MDTDecyzjeWITD]
  inner join XSlKth on XSlKth.SySlow=MDTDecyzjeWITD.SySlow and XSlKth.SyKth = MDTDecyzjeWITD.SyKth
  left outer join XSlMiast on XSlMiast.NrMiasta=XSlKth.IdMiejscowosc
  where month(Datawystawienia)=@1 and year(Datawystawienia) = (select top(1) rok from XOkresyModuly where Okreso=@0 and SymbolModulu='NFK')
  and ((select count(*) from FKRDekrety rdek 
                    inner join FKDekrety dek 
                                  on dek.OkresO=rdek.OkresO 
                                        and dek.Rok=rdek.Rok 
                                        and dek.Mies=rdek.Mies 
                                        and dek.DowodNr=rdek.DowodNr 
                                        and dek.NrPozycjiKs=rdek.NrPozycjiKs 
                                        and dek.NrDekretu=rdek.NrDekretu
                                        and dek.OkresO=@0 
                                  and dek.mies=@1 
                                  and dek.DowodNr like @4 +'%' 
                                  and dek.DekretDokNr = NrDec 
                                  and dek.KontoWN like '241-05%' 

                                  )=0
                           AND
                    (select count(*) from FKRDekrety rdek 
                    inner join FKDekrety dek 
                                  on dek.OkresO=rdek.OkresO 
                                        and dek.Rok=rdek.Rok 
                                        and dek.Mies=rdek.Mies 
                                        and dek.DowodNr=rdek.DowodNr 
                                        and dek.NrPozycjiKs=rdek.NrPozycjiKs 
                                        and dek.NrDekretu=rdek.NrDekretu
                                        and dek.OkresO=@0 
                                  and dek.mies=@1 
                                  and dek.DowodNr like @4 +'%' 
                                  and dek.DekretOpis = NrDec
                                  and dek.KontoWN like '241-05%'
                                  )=0)
  ORDER BY convert(INT, NrPorz)",
           okresO, DbType.Int32, 4, miesiac, DbType.Int32, 4,
           upr.Login, DbType.String, upr.Login.Length,
            miejscowosc, DbType.String, miejscowosc.Length, symbDowodu, DbType.String, symbDowodu.Length,
             numerZNaglowka, DbType.Int32, 4);
        }



        #endregion
    }
}
