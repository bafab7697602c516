/*
 * Reads the settlement entries of a chosen set of documents and passes settlement-card report
 * requests on to a single full overload. FrmFKDowOperWyborDokumentow builds one SQL query over
 * FKRdekrety and inner-joins it to the temporary table #WybraneDokumenty. That table must
 * therefore already hold the period, year, month and document number of each chosen document in
 * the database session where the query runs; entries of other documents are not returned. The
 * resulting rows carry labels, formatted dates, zero-padded numbers and settled and remaining
 * amounts, and are loaded into the named table of the given DataSet. Each of the three
 * DajRDekretyDoKartotekiRozr methods shown makes one call to the full overload, filling in null or
 * false for the arguments its case does not use.
 */
using System.Data;
using System.Linq;
using Infra.Standardy;
using Infra.Bazy;
using System;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK.Rozrachunki.Kartoteki;

namespace Infra.NFK {
    public partial class FKRDekrety : Infra.Standardy.IKlasaDziedzinowa {

        /// <summary>
        /// RozlPLN and RozlWal are the amounts settled so far, taken from both
        /// FKRDekretyRozliczenia and FKRDekretyRozliczeniaTemp. They count links where this entry
        /// is the source (rdr1, rdrt1) and links where it is the target (rdr2, rdrt2), with the
        /// signs reversed between the two. For WN entries the sign is negated, so that KwotaPln =
        /// saldo + RozlPln gives the remaining balance on the entry's own side. The WN and MA
        /// column pairs carry the same figures split by side, with 0 on the side the entry is not
        /// on. Source-side currency amounts are multiplied by KursWzajemny before summing;
        /// target-side ones are not. Each of the four settlement joins gets its own copy of the entry
        /// row (Tabela.Nr), so matches in one table are not multiplied by those in another before SUM.
        /// </summary>
        public static void FrmFKDowOperWyborDokumentow(DataSet ds, string tabela, XOkresy okres) {
            // The text value of the 10NrPoz parameter for this period is written into the SQL as
            // the STR width for NrPozycjiKs, and the spaces STR pads with are then replaced by
            // '0'. With a width of 4, NrPozycjiKs 12 becomes '  12' and then '0012'. A number
            // wider than the width comes back from STR as asterisks. Because the value is placed
            // in the query text, it must be something SQL Server accepts as a length.
            FKParGlob par10 = FKParGlob.DajObiekt(okres.okresO, "10NrPoz");
            // The 20NrDek parameter gives the width for NrDekretu in the same way. NrPozycjiRozr
            // always has width 3, so 5 becomes '005'. The three parts are joined with '/', so
            // widths 4 and 2 give, for example, '0012/03/005'.
            FKParGlob par20 = FKParGlob.DajObiekt(okres.okresO, "20NrDek");

            // Each row is one entry rd. Its account is looked up in XTPKOpis for period @0. If a
            // later period in FKOkresyWarstwyRoz has a layer different from @0's, and
            // FKDekretyKonwersja holds a row for this entry under @0's layer, that converted
            // account is used; otherwise OstatnieKonto is used. FKDekrety and FKDekretyWaluta are
            // each joined twice with a ZStrony test, so only the copy for the entry's own side
            // matches. A ZStrony other than WN or MA falls into the MA branch of most CASEs, but
            // SyWalDekretu and KursDekretu become NULL for it.
            string sql = @"select 
rd.okresO,
rd.rok,
rd.mies,

str(rd.rok) + '/' + case rd.mies
                        when 0 then 'BO'
                        when 1 then '01'
                        when 2 then '02'
                        when 3 then '03'
                        when 4 then '04'
                        when 5 then '05'
                        when 6 then '06'
                        when 7 then '07'
                        when 8 then '08'
                        when 9 then '09'
                        when 10 then '10'
                        when 11 then '11'
                        when 12 then '12'
                        when 90 then 'BZ'
                        when 91 then 'BK'
                  end as OkresOpis,
n.SyRejestru,
rd.DowodNr,
convert(varchar,n.DowodDtSporzadzenia,102) as DowodDtSporzadzenia,

rd.NrPozycjiKs,
rd.NrDekretu,

REPLACE(STR(rd.NrPozycjiKs, " + par10.tekstParam + @"), ' ', '0')+'/'
 +REPLACE(STR(rd.NrDekretu, " + par20.tekstParam + @"), ' ', '0')+'/'
 +REPLACE(STR(rd.NrPozycjiRozr, 3), ' ', '0') as NrRDekretuOpis,
rd.ZStrony,

rd.NrPozycjiRozr,

case FKTran.RozrachTran
      when 'N' then 'N - Należność'
      when 'Z' then 'Z - Zobowiązanie'
      when 'R' then 'R - Zapłata'
      when 'K' then 'K - Kompensata'
      else ''
end as Rozrachunek,
FKTran.SyRozrachTran+' - '+FKTran.NzRozrachTran as SyRozrachTran,
tpk.Konto,
(select top(1) case tpk2.NzPelnaKonta when '' then tpk2.NzKonta	else NzPelnaKonta end 
	from XTPKOpis tpk2 where tpk.OkresO=tpk2.OkresO and tpk.kontoparent=tpk2.Konto)as NzKontaParent,
tpk.SySlow + ' - ' + tpk.Analityka as Kth,
case tpk.NzPelnaKonta when '' then tpk.NzKonta else tpk.NzPelnaKonta end as NzKth,
case rd.RozlZatwierdzone
 when 1 then 'Tak'
 else 'Nie'
end RozlZatwierdzone,
case rd.StatusR
 when 'N' then 'N - Nierozliczone'
 when 'R' then 'R - Rozliczone'
 when 'Z' then 'Z - Zatwierdzone'
 when 'C' then 'C - Częściowo rozl.'
 when 'B' then 'B - Błąd'
 else ''
end StatusR,
case rd.StatusWalR
 when 'N' then 'N - Nierozliczone'
 when 'R' then 'R - Rozliczone'
 when 'Z' then 'Z - Zatwierdzone'
 when 'C' then 'C - Częściowo rozl.'
 when 'B' then 'B - Błąd'
 else ''
end StatusWalR,

case rd.ZStrony
 when 'WN' then convert(varchar,dwn.DekretDokDTWys,102)
 else convert(varchar,dma.DekretDokDTWys,102)
end as DekretDokDTWys,
convert(varchar,rd.DekretTermZapl,102) as DekretTermZapl,

case rd.ZStrony
 when 'WN' then dwn.DekretDokNr
 else dma.DekretDokNr
end as DekretDokNr,
rd.NrPary,

case rd.ZStrony
 when 'WN' then rd.SaldoRozlWN
 else rd.SaldoRozlMA
end as SaldoPln,
case rd.ZStrony
 when 'WN' then -Rozliczono.RozlPLN
 else Rozliczono.RozlPLN
end RozlPln,
case rd.ZStrony
 when 'WN' then rd.SaldoRozlWN + (-Rozliczono.RozlPLN)
 else rd.SaldoRozlMA + Rozliczono.RozlPLN
end as KwotaPln,

rd.SyWalRozl,
case rd.ZStrony
 when 'WN' then rd.SaldoRozlWalWN
 else rd.SaldoRozlWalMA
end SaldoWal,
case rd.ZStrony
 when 'WN' then -Rozliczono.RozlWal
 else Rozliczono.RozlWal
end RozlWal,
case rd.ZStrony
 when 'WN' then rd.SaldoRozlWalWN + (-Rozliczono.RozlWal)
 else rd.SaldoRozlWalMA + Rozliczono.RozlWal
end KwotaWal,

rd.SaldoRozlWN SaldoPlnWN,
case rd.ZStrony
 when 'WN' then -Rozliczono.RozlPLN
 else 0
end RozlPlnWN,
case rd.ZStrony
 when 'WN' then rd.SaldoRozlWN+(-Rozliczono.RozlPLN)
 else 0
end KwotaPlnWN,

rd.SaldoRozlMA SaldoPlnMA,
case rd.ZStrony
 when 'MA' then Rozliczono.RozlPLN
 else 0
end RozlPlnMA,
case rd.ZStrony
 when 'MA' then rd.SaldoRozlMA+Rozliczono.RozlPLN
 else 0
end KwotaPlnMA,

rd.SaldoRozlWalWN SaldoWalWN,
case rd.ZStrony
 when 'WN' then -Rozliczono.RozlWal
 else 0
end RozlWalWN,
case rd.ZStrony
 when 'WN' then rd.SaldoRozlWalWN+(-Rozliczono.RozlWal)
 else 0
end KwotaWalWN,

rd.SaldoRozlWalMA SaldoWalMA,
case rd.ZStrony
 when 'MA' then Rozliczono.RozlWal
 else 0
end RozlWalMA,
case rd.ZStrony
 when 'MA' then rd.SaldoRozlWalMA+Rozliczono.RozlWal
 else 0
end KwotaWalMA,


rd.KursRozl,
convert(varchar,rd.DataKursuRozl,102) as DataKursuRozl,
rd.TKursuBank,
rd.TKursuNz,
case rd.RKursowa
 when 'B' then 'B - Bilansowa'
 when 'Z' then 'Z - Zrealizowana'
 when 'R' then 'R - Rozl. PLN-wal'
 else ''
end as RKursowa,

convert(varchar,rd.DekretDtZaplaty,102) as DekretDtZaplaty,
convert(varchar,n.DowodDtOperacji,102) as DowodDtOperacji,
rd.DekretIloscDniZapl,
convert(varchar,n.DowodDtKsiegowania,102) as DowodDtKsiegowania,
case rd.ZStrony
 when 'WN' then dwn.DekretTresc
 else dma.DekretTresc
end as DekretTresc,

case rd.ZStrony
 when 'WN' then 
	case (dwwn.SyWalWN)
	 when dwwn.SyWalRozlWN then dwwn.SyWalWN 
	 else dwwn.SyWalWN +dwwn.SyWalRozlWN --dwa wiersze?
	end
 when 'MA'then
	case (dwma.SyWalMA)
	 when dwma.SyWalRozlMA then dwma.SyWalMA 
	 else dwma.SyWalMA +dwma.SyWalRozlMA --dwa wiersze?
	end 
end as SyWalDekretu,

case rd.ZStrony
 when 'WN' then 
	case (dwwn.SyWalWN)
	 when dwwn.SyWalRozlWN then dwwn.KursWN 
	 else dwwn.KursWN
	end
 when 'MA'then
	case (dwma.SyWalMA)
	 when dwma.SyWalRozlMA then dwma.KursMA 
	 else dwma.KursMA
	end 
end as KursDekretu,

case rd.ZStrony
 when 'WN' then convert(varchar,dwwn.DekretDataKursuWN,102)
 else convert(varchar,dwma.DekretDataKursuMA,102)
end as DekretDataKursuDekretu,

case rd.ZStrony
 when 'WN' then dwwn.TKursuBankWN
 else dwma.TKursuBankMA
end as TKursuBankDekretu,

case rd.ZStrony
 when 'WN' then dwwn.TKursuNzWN
 else dwma.TKursuNzMA
end as TKursuNzDekretu,
tpk.KontoParent,

rd.NrNoty,
rd.NrPrzelewu,
rd.RodzOperRozr

FROM FKRdekrety rd
LEFT OUTER JOIN FKRozrachTran FKTran
	ON	FKTran.OkresO = rd.OkresO
	AND	FKTran.SyRozrachTran = rd.SyRozrachTran
	
LEFT OUTER JOIN XTPKOpis tpk
	ON tpk.OkresO=@0 
	AND tpk.Konto=(select top(1) 
	case when WarstwaRozNast.WarstwaRoz IS NOT NULL AND FKDekretyKonwersja.Konto IS NOT NULL 
		then FKDekretyKonwersja.Konto
		else rdw.OstatnieKonto
	end Konto
	from FKRdekrety rdw
	LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
		ON	WarstwaRozBiez.OkresO = @0
	OUTER APPLY 
	( 
		SELECT	TOP(1) WarstwaRoz 
		FROM	FKOkresyWarstwyRoz WarstwaRozNastWew
		WHERE	WarstwaRozNastWew.OkresO > @0
			AND	WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
	) WarstwaRozNast
	LEFT OUTER JOIN FKDekretyKonwersja
		ON	FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
		AND	FKDekretyKonwersja.OkresO = rdw.OkresO
		AND FKDekretyKonwersja.Rok = rdw.Rok
		AND FKDekretyKonwersja.Mies = rdw.Mies
		AND FKDekretyKonwersja.DowodNr = rdw.DowodNr
		AND FKDekretyKonwersja.NrPozycjiKs = rdw.NrPozycjiKs
		AND FKDekretyKonwersja.NrDekretu = rdw.NrDekretu
		AND FKDekretyKonwersja.ZStrony = rdw.ZStrony
	where
		rdw.OkresO=rd.OkresO
		and rdw.Rok=rd.Rok
		and rdw.Mies=rd.Mies
		and rdw.DowodNr=rd.DowodNr
		and rdw.NrPozycjiKs=rd.NrPozycjiKs
		and rdw.NrDekretu=rd.NrDekretu
		and rdw.ZStrony=rd.ZStrony
		and rdw.NrPozycjiRozr=rd.NrPozycjiRozr)
	

OUTER APPLY (select top(1)
	-((ISNULL(SUM(rdr1.KwotaRozlWN),0) - ISNULL(SUM(rdr1.KwotaRozlMA),0) 
	- ISNULL(SUM(rdr2.KwotaRozlWN),0) + ISNULL(SUM(rdr2.KwotaRozlMA),0)) 
	+ (ISNULL(SUM(rdrt1.KwotaRozlWN),0)- ISNULL(SUM(rdrt1.KwotaRozlMA),0) 
	- ISNULL(SUM(rdrt2.KwotaRozlWN),0) + ISNULL(SUM(rdrt2.KwotaRozlMA),0))) as RozlPLN

	,-((ISNULL(SUM(rdr1.KwotaRozlWalWN * rdr1.KursWzajemny),0) - ISNULL(SUM(rdr1.KwotaRozlWalMA * rdr1.KursWzajemny),0) 
	- ISNULL(SUM(rdr2.KwotaRozlWalWN),0) + ISNULL(SUM(rdr2.KwotaRozlWalMA),0)) 
	+ (ISNULL(SUM(rdrt1.KwotaRozlWalWN * rdrt1.KursWzajemny),0)- ISNULL(SUM(rdrt1.KwotaRozlWalMA * rdrt1.KursWzajemny),0) 
	- ISNULL(SUM(rdrt2.KwotaRozlWalWN),0) + ISNULL(SUM(rdrt2.KwotaRozlWalMA),0))) as RozlWal

	from FKRdekrety rdw 
	CROSS JOIN (values (1), (2), (3), (4)) Tabela(Nr)
	LEFT OUTER JOIN 
		FKRDekretyRozliczenia rdr1 on Tabela.Nr=1 and 
		rdw.OkresO=rdr1.OkresO and rdw.Rok=rdr1.Rok 
		and rdw.Mies=rdr1.Mies and rdw.DowodNr=rdr1.DowodNr 
		and rdw.NrPozycjiKs=rdr1.NrPozycjiKs and rdw.NrDekretu=rdr1.NrDekretu 
		and rdw.ZStrony=rdr1.ZStrony and rdw.NrPozycjiRozr=rdr1.NrPozycjiRozr
	LEFT OUTER JOIN 
		FKRDekretyRozliczenia rdr2 on Tabela.Nr=2 and rdw.OkresO=rdr2.OkresORozl and rdw.Rok=rdr2.RokRozl 
		and rdw.Mies=rdr2.MiesRozl and rdw.DowodNr=rdr2.DowodNrRozl 
		and rdw.NrPozycjiKs=rdr2.NrPozycjiKsRozl and rdw.NrDekretu=rdr2.NrDekretuRozl 
		and rdw.ZStrony=rdr2.ZStronyRozl and rdw.NrPozycjiRozr=rdr2.NrPozycjiRozrRozl
	LEFT OUTER JOIN 
		FKRDekretyRozliczeniaTemp rdrt1 on Tabela.Nr=3 and rdw.OkresO=rdrt1.OkresO and rdw.Rok=rdrt1.Rok 
		and rdw.Mies=rdrt1.Mies and rdw.DowodNr=rdrt1.DowodNr 
		and rdw.NrPozycjiKs=rdrt1.NrPozycjiKs and rdw.NrDekretu=rdrt1.NrDekretu 
		and rdw.ZStrony=rdrt1.ZStrony and rdw.NrPozycjiRozr=rdrt1.NrPozycjiRozr
	LEFT OUTER JOIN 
		FKRDekretyRozliczeniaTemp rdrt2 on Tabela.Nr=4 and rdw.OkresO=rdrt2.OkresORozl and rdw.Rok=rdrt2.RokRozl 
		and rdw.Mies=rdrt2.MiesRozl and rdw.DowodNr=rdrt2.DowodNrRozl 
		and rdw.NrPozycjiKs=rdrt2.NrPozycjiKsRozl and rdw.NrDekretu=rdrt2.NrDekretuRozl 
		and rdw.ZStrony=rdrt2.ZStronyRozl and rdw.NrPozycjiRozr=rdrt2.NrPozycjiRozrRozl
	where 
		rdw.OkresO=rd.OkresO
		and rdw.Rok=rd.Rok
		and rdw.Mies=rd.Mies
		and rdw.DowodNr=rd.DowodNr
		and rdw.NrPozycjiKs=rd.NrPozycjiKs
		and rdw.NrDekretu=rd.NrDekretu
		and rdw.ZStrony=rd.ZStrony
		and rdw.NrPozycjiRozr=rd.NrPozycjiRozr) Rozliczono

LEFT OUTER JOIN  FKDekretyWaluta dwwn
	on dwwn.OkresO=rd.OkresO 
		and dwwn.Rok=rd.Rok 
		and dwwn.Mies=rd.Mies 
		and dwwn.DowodNr=rd.DowodNr 
		and dwwn.NrPozycjiKs=rd.NrPozycjiKs 
		and dwwn.NrDekretu=rd.NrDekretu 
		and rd.ZStrony='WN'
LEFT OUTER JOIN  FKDekretyWaluta dwma
	on dwma.OkresO=rd.OkresO 
		and dwma.Rok=rd.Rok 
		and dwma.Mies=rd.Mies 
		and dwma.DowodNr=rd.DowodNr 
		and dwma.NrPozycjiKs=rd.NrPozycjiKs 
		and dwma.NrDekretu=rd.NrDekretu 
		and rd.ZStrony='MA'
LEFT OUTER JOIN  FKDekrety dwn 
	on rd.OkresO=dwn.OkresO
		and rd.Rok=dwn.Rok
		and rd.Mies=dwn.Mies
		and rd.DowodNr=dwn.DowodNr
		and rd.NrPozycjiKs=dwn.NrPozycjiKs
		and rd.NrDekretu=dwn.NrDekretu
		and rd.ZStrony='WN'
LEFT OUTER JOIN  FKDekrety dma 
	on rd.OkresO=dma.OkresO
		and rd.Rok=dma.Rok
		and rd.Mies=dma.Mies
		and rd.DowodNr=dma.DowodNr
		and rd.NrPozycjiKs=dma.NrPozycjiKs
		and rd.NrDekretu=dma.NrDekretu
		and rd.ZStrony='MA'
INNER JOIN FKDowNag n
    ON  rd.OkresO=n.OkresO
    AND rd.Rok=n.Rok
    AND rd.Mies=n.Mies
    AND rd.DowodNr=n.DowodNr
INNER JOIN #WybraneDokumenty Wyb
    ON  Wyb.OkresO = n.OkresO
    AND Wyb.Rok = n.Rok
    AND Wyb.Mies = n.Mies
    AND Wyb.DowodNr = n.DowodNr
where 
    rd.KontoDataDo>= (SELECT DataOd FROM XOkresy WHERE OkresO = @0)
and (rd.Archiwum = 0 
	OR rd.ArchiwumDataOd < (SELECT DataOd FROM XOkresy WHERE OkresO = @1))
order by rd.OkresO desc";

            // Runs the query and fills table tabela of ds with its rows. Both @0 and @1 receive
            // okres.okresO, each followed by DbType.Int16 and size 2. @0 sets the accounts, the
            // layer and the KontoDataDo limit; @1 sets the date before which archived entries
            // still count. Since both get the same period, the two date limits are the same
            // DataOd. The rows come ordered only by OkresO descending, so order within one period
            // is not fixed.
            baza.PolDajDS_DA(sql, tabela, ds, okres.okresO, DbType.Int16, 2,okres.okresO, DbType.Int16, 2);
        }
    
        /// <summary>
        /// Variant for the settlement card. It filters by date kind and range, months, selection
        /// pattern, settlement statuses and document statuses, and lets the caller choose
        /// wyborKontPrzezTabeleTym.
        /// </summary>
        public static void DajRDekretyDoKartotekiRozr(int okresO, DateTime? dataOd, DateTime stanNaDzien, ZarzadzanieRaportami.RodzajDatRozrEnum rodzajDat, DateTime? dataDo, RokMiesiac? miesiacOd, RokMiesiac? miesiacDo, ZarzadzanieRaportami.WzorzecSelekcjiRozrEnum selekcja, ZarzadzanieRaportami.StatusRozliczeniaEnum[] statusRozliczenia, string[] statusyDowodow, bool wyborKontPrzezTabeleTym, DSKartotekiRozr.DaneDoKartotekiDataTable dt)
        {
            // Passes null for the settlement currency, the transaction codes and all seven parts
            // of the single-entry key, forwards the caller's account-table switch, and hands dt
            // through to be filled.
            DajRDekretyDoKartotekiRozr(okresO, dataOd, stanNaDzien, rodzajDat, dataDo, miesiacOd, miesiacDo, selekcja, statusRozliczenia, statusyDowodow, null, null, wyborKontPrzezTabeleTym, null, null, null, null, null, null, null, dt);
        }

        /// <summary>
        /// Variant for ageing reports. Besides the card filters it takes one settlement currency
        /// code and an array of settlement transaction codes, and it offers no account-table
        /// switch.
        /// </summary>
        public static void DajRDekretyDoKartotekiRozrDlaWiekowania(int okresO, DateTime? dataOd, DateTime stanNaDzien, ZarzadzanieRaportami.RodzajDatRozrEnum rodzajDat, DateTime? dataDo, RokMiesiac? miesiacOd, RokMiesiac? miesiacDo, ZarzadzanieRaportami.WzorzecSelekcjiRozrEnum selekcja, ZarzadzanieRaportami.StatusRozliczeniaEnum[] statusRozliczenia, string[] statusyDowodow, string syWalRozl, string[] syRozrachTran, DSKartotekiRozr.DaneDoKartotekiDataTable dt)
        {
            // Forwards syWalRozl and syRozrachTran, fixes wyborKontPrzezTabeleTym to false, and
            // leaves the seven key arguments null.
            DajRDekretyDoKartotekiRozr(okresO, dataOd, stanNaDzien, rodzajDat, dataDo, miesiacOd, miesiacDo, selekcja, statusRozliczenia, statusyDowodow, syWalRozl, syRozrachTran, false, null, null, null, null, null, null, null, dt);
        }

        /// <summary>
        /// Variant for one settlement entry, identified by year, month, document number, ledger
        /// item number, entry number, side and settlement item number. From the selection arguments
        /// it accepts only dataOd, stanNaDzien, rodzajDat and miesiacOd.
        /// </summary>
        public static void DajRDekretyDoKartotekiRozr(int okresO, DateTime? dataOd, DateTime stanNaDzien, ZarzadzanieRaportami.RodzajDatRozrEnum rodzajDat, RokMiesiac? miesiacOd, int rokRDekretu, int miesRDekretu, string dowodNrRDekretu, int nrPozycjiKsRDekretu, int nrDekretuRDekretu, string zStronyRDekretu, int nrPozycjiRozrRDekretu, DSKartotekiRozr.DaneDoKartotekiDataTable dt)
        {
            // Passes null for dataDo, miesiacDo, selekcja, statusRozliczenia, statusyDowodow, the
            // currency and the transaction codes, and false for wyborKontPrzezTabeleTym. Only the
            // entry key and the accepted bounds go on, and dt is filled as in the other overloads.
            DajRDekretyDoKartotekiRozr(okresO, dataOd, stanNaDzien, rodzajDat, null, miesiacOd, null, null, null, null, null, null, false, rokRDekretu, miesRDekretu, dowodNrRDekretu, nrPozycjiKsRDekretu, nrDekretuRDekretu, zStronyRDekretu, nrPozycjiRozrRDekretu, dt);
        }
    }
}
