/*
 * Finds, for each account group, one pair of open settlement entries that can be offset against
 * each other and loads it as a row into the given DataSet table. Unless the caller already had the
 * connection open, it is opened with no command time limit. Two ORDER BY clauses are built from
 * the settlement algorithm and method, and the group and account temporary tables are filled. One
 * parameterised query then picks, per group, the first settling entry (FK1) and, for it, the first
 * fitting counter entry (FK2), and works out the amount to settle. Finally the temporary tables
 * are dropped and the connection state is restored.
 */
#region Importy

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.NFK.Pomocnicze;
using Infra.Formy;
using Infra.Narzedzia;

#endregion

namespace Infra.NFK
{
    public partial class FKRDekrety : IKlasaDziedzinowa
    {
            public static void PobierzDoRozliczenAlgorytmNiePara(DataSet ds, string tabela,
            GrupaKontDoRozliczenia[] grupyKont, string algRoz, string metRoz, int okresO, DateTime dataDo,
            string[] waluty, string scenariusz, string rozrachTranFK2, string rozrachTranFK1, string znakRozl, int nrScenariusza)
        {
            // Remember whether the connection was already open, so that only a connection opened
            // here gets closed and has its timeout restored in finally.
            bool czyPolaczenieZostawWOtwartymStanie = baza.CzyOtwarta();
            // The saved timeout is written back in finally, but only on the branch where this
            // method opened the connection itself.
            int nSekundTmp = baza.nSekundNaWykonanie;
            // When the caller's connection is already open, its timeout is left untouched, so the
            // long query runs under whatever limit the caller set.
            if (!czyPolaczenieZostawWOtwartymStanie)
            {
                // A timeout of 0 gives the long query no command time limit.
                baza.nSekundNaWykonanie = 0;
                // The open, close and reopen sequence is needed so that the default timeout is
                // captured before 0 is applied.
                baza.OtworzPolaczenie();
                baza.ZamknijPolaczenie(); // zapamiętuje wartość domyślną
                baza.OtworzPolaczenie(); // ustawia nowy czas
            }
            // Builds a quoted SQL IN list, doubling single quotes and turning null into an empty
            // code. Example: PLN and EUR become 'PLN','EUR'. An empty array yields '' and so
            // matches only empty currency codes.
            string wal=@"'"+string.Join(@"','", waluty.Select(w => (w ?? "").Replace("'", "''")))+@"'";
            // This is spliced into the nested FK2 selection after its filters. FK2 must differ
            // from FK1 in at least one of the eight key columns and have no exchange difference
            // (RKursowa empty). It must use one of the currencies, sit on an account of the same
            // group, match the kind in rozrachTranFK2 and have the sign relation set by znakRozl.
            // Under korPara it must share FK1's NrPary, and under korDok its correction reference
            // must point to FK1's document.
            string orderBykoncowka2 = "";
            // When FK2 items are payments ("R"), they are always taken by earliest due date,
            // whatever the algorithm is. Otherwise the ordering follows algRoz and metRoz.
            if (rozrachTranFK2.Equals("R", StringComparison.CurrentCultureIgnoreCase))
            {
                // Example: of two open payments due on the 10th and the 20th, TOP(1) takes the one
                // due on the 10th. Equal due dates leave the choice among them to the server.
                orderBykoncowka2 = " ORDER BY d2.DekretTermZapl ASC";
            }
            else
            {
                // The algRoz and metRoz combinations map to due date (Termin), document date
                // (Data) or entry time (Kolejność), ascending for FIFO and descending for LIFO. An
                // unknown combination leaves no ORDER BY, so TOP(1) picks an arbitrary row.
                if (algRoz.Equals("Termin", StringComparison.CurrentCultureIgnoreCase)
                    && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                {
                    // This is the same clause as the payment case, so for Termin with FIFO the
                    // payment override makes no difference.
                    orderBykoncowka2 = " ORDER BY d2.DekretTermZapl ASC";
                }
                else
                    if (algRoz.Equals("Termin", StringComparison.CurrentCultureIgnoreCase)
                    && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // SQL Server sorts NULL lowest, so entries without a due date come last
                        // here and first in the ascending variants.
                        orderBykoncowka2 = " ORDER BY d2.DekretTermZapl DESC";
                    }
                    else
                        if (algRoz.Equals("Data", StringComparison.CurrentCultureIgnoreCase)
                        && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Oldest document creation date first.
                            orderBykoncowka2 = " ORDER BY d2.DowodDtSporzadzenia ASC";
                        }
                        else
                            if (algRoz.Equals("Data", StringComparison.CurrentCultureIgnoreCase)
                            && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Newest document creation date first.
                                orderBykoncowka2 = " ORDER BY d2.DowodDtSporzadzenia DESC";
                            }
                            else
                                if (algRoz.Equals("Kolejność", StringComparison.CurrentCultureIgnoreCase)
                                && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // DataCzasZaloz is the row's creation timestamp, so this
                                    // follows the order in which entries were recorded.
                                    orderBykoncowka2 = " ORDER BY d2.DataCzasZaloz ASC";
                                }
                                else
                                    if (algRoz.Equals("Kolejność", StringComparison.CurrentCultureIgnoreCase)
                                    && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Most recently recorded counter entry first.
                                        orderBykoncowka2 = " ORDER BY d2.DataCzasZaloz DESC";
                                    }
            }

            // This is spliced at the end of the outer APPLY, so it decides which FK1 entry of the
            // group TOP(1) returns. FK1 passes the same date, exchange-difference, currency and
            // account filters as FK2, and for kinds N and Z its sign must fit znakRozl; for
            // example, N with ZMNIEJSZ needs a WN balance below zero or an MA balance above zero.
            // Under dekret, pozks and KorDok with ZWIEKSZ, an FK1 without the required FK2 partner
            // is dropped. Under KorDok with ZMNIEJSZ, FK1 needs a matching document header.
            string orderBykoncowka1 = "";
            // The same mapping is applied to FK1, the settling item, with payments likewise forced
            // to ascending due date.
            if (rozrachTranFK1.Equals("R", StringComparison.CurrentCultureIgnoreCase))
            {
                // The two sides are ordered independently, so the pair is the first FK1 in its
                // order together with the first FK2 that fits that particular FK1, not the best
                // pair overall.
                orderBykoncowka1 = " ORDER BY dekFK1.DekretTermZapl ASC";
            }
            else
            {
                // The comparisons use the current culture and ignore case, so "termin" or "fifo"
                // also match. "Kolejność" must keep its Polish letters to match.
                if (algRoz.Equals("Termin", StringComparison.CurrentCultureIgnoreCase)
                    && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Earliest due date of the settling entry first.
                    orderBykoncowka1 = " ORDER BY dekFK1.DekretTermZapl ASC";
                }
                else
                    if (algRoz.Equals("Termin", StringComparison.CurrentCultureIgnoreCase)
                    && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Latest due date of the settling entry first, with entries lacking a due
                        // date at the end.
                        orderBykoncowka1 = " ORDER BY dekFK1.DekretTermZapl DESC";
                    }
                    else
                        if (algRoz.Equals("Data", StringComparison.CurrentCultureIgnoreCase)
                        && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Oldest settling document first.
                            orderBykoncowka1 = " ORDER BY dekFK1.DowodDtSporzadzenia ASC";
                        }
                        else
                            if (algRoz.Equals("Data", StringComparison.CurrentCultureIgnoreCase)
                            && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Newest settling document first.
                                orderBykoncowka1 = " ORDER BY dekFK1.DowodDtSporzadzenia DESC";
                            }
                            else
                                if (algRoz.Equals("Kolejność", StringComparison.CurrentCultureIgnoreCase)
                                && metRoz.Equals("FIFO", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Settling entries in the order they were recorded.
                                    orderBykoncowka1 = " ORDER BY dekFK1.DataCzasZaloz ASC";
                                }
                                else
                                    if (algRoz.Equals("Kolejność", StringComparison.CurrentCultureIgnoreCase)
                                    && metRoz.Equals("LIFO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Most recently recorded settling entry first. Values of
                                        // algRoz or metRoz outside these six pairs also leave
                                        // FK1's choice unordered, unless FK1 is a payment.
                                        orderBykoncowka1 = " ORDER BY dekFK1.DataCzasZaloz DESC";
                                    }
            }
            

            // One row per account group: OUTER APPLY keeps groups with no match as an all-null
            // row, and the outer WHERE on Dane.GrupaKont drops them, so empty groups yield no
            // rows.
            string komenda = $@"SELECT  Dane.*
FROM	#GrupyKontDoRozr Grupa
OUTER APPLY
(
	select top(1) Grupa.Grupa as GrupaKont,
	case when (dekFK1.SyWalRozl = dekFK2.SyWalRozl and dekFK1.OstatnieKonto =dekFK2.OstatnieKonto 
		and dnFK1.TrybEdycji=0 and dekFK2.TrybEdycji=0) then 1
		else 0
	end WskRozliczenia
	,case when (dekFK2.SyWalRozl is null and (@2='KorDok' or @2='KorPara') )then 1
		else 0
	end WskBlokady
	,@6 as NrScenariusza
	--PK
	,case when dekFK1.OkresO >= dekFK2.OkresO then dekFK1.OkresO
		else dekFK2.OkresO end as OkresORozliczenia
	,case when dekFK1.Rok >= dekFK2.rok then dekFK1.Rok
		else dekFK2.Rok end as RokRozliczenia
	,case when dekFK1.Rok*100+dekFK1.Mies >= dekFK2.rok*100+dekFK2.Mies then dekFK1.Mies
		else dekFK2.Mies end as MiesRozliczenia
	,@7+convert(varchar(40),Newid()) as NrRozliczenia 
	--FK1
	,dekFK1.OkresO as OkresO
	,dekFK1.Rok as Rok
	,dekFK1.Mies as Mies
	,dekFK1.DowodNr as DowodNr
	,dekFK1.NrPozycjiKs as NrPozycjiKs
	,dekFK1.NrDekretu as NrDekretu
	,dekFK1.ZStrony as ZStrony
	,dekFK1.NrPozycjiRozr as NrPozycjiRozr
	--FK2
	,dekFK2.OkresO as OkresORozl
	,dekFK2.Rok as RokRozl
	,dekFK2.Mies as MiesRozl
	,dekFK2.DowodNr as DowodNrRozl
	,dekFK2.NrPozycjiKs as NrPozycjiKsRozl
	,dekFK2.NrDekretu as NrDekretuRozl
	,dekFK2.ZStrony as ZStronyRozl
	,dekFK2.NrPozycjiRozr as NrPozycjiRozrRozl
	--Kwoty i STRONY ROZLICZENIA
	,case dekFK2.ZStrony 
		when 'WN' then 0.00 
		when 'MA' then 
			case when dekFK1.SyWalRozl like 'PLN' then 
				  case when ((dekFK1.SaldoRozlWN-dekFK1.SaldoRozlMA)>=(dekFK2.SaldoRozlMA) 
								AND dekFK2.SaldoRozlMA>=0) 
							OR ((dekFK1.SaldoRozlWN-dekFK1.SaldoRozlMA)<(dekFK2.SaldoRozlMA) 
								AND dekFK2.SaldoRozlMA<0) 
						then dekFK2.SaldoRozlMA
					else (dekFK1.SaldoRozlWN-dekFK1.SaldoRozlMA)
				  end
				else 
				  case when ((dekFK1.SaldoRozlWalWN-dekFK1.SaldoRozlWalMA) >= (dekFK2.SaldoRozlWalMA) 
								AND dekFK2.SaldoRozlWalMA >= 0) 
							OR ((dekFK1.SaldoRozlWalWN-dekFK1.SaldoRozlWalMA) < (dekFK2.SaldoRozlWalMA) 
								AND dekFK2.SaldoRozlWalMA < 0) 
						then ROUND((dekFK2.SaldoRozlWalMA)*dekFK1.KursRozl/dekFK1.KursJednPrzelRozl,2)
						else (dekFK1.SaldoRozlWN-dekFK1.SaldoRozlMA)
				  end
			 end
	 end as KwotaRozlWN
	,case dekFK2.ZStrony
		when 'WN' then 
			case when dekFK1.SyWalRozl like 'PLN' then 
				  case when ((dekFK1.SaldoRozlMA-dekFK1.SaldoRozlWN) >= dekFK2.SaldoRozlWN
								AND dekFK2.SaldoRozlWN >= 0)
							OR ((dekFK1.SaldoRozlMA-dekFK1.SaldoRozlWN)< dekFK2.SaldoRozlWN
								AND dekFK2.SaldoRozlWN < 0)
						then dekFK2.SaldoRozlWN 
					else (dekFK1.SaldoRozlMA-dekFK1.SaldoRozlWN)
				  end
				else 
				  case when ((dekFK1.SaldoRozlWalMA-dekFK1.SaldoRozlWalWN) >= dekFK2.SaldoRozlWalWN
								AND dekFK2.SaldoRozlWalWN >= 0)
							OR ((dekFK1.SaldoRozlWalMA-dekFK1.SaldoRozlWalWN)< dekFK2.SaldoRozlWalWN
								AND dekFK2.SaldoRozlwALWN < 0)
						then ROUND(dekFK2.SaldoRozlWalWN*dekFK1.KursRozl/dekFK1.KursJednPrzelRozl,2)
						else (dekFK1.SaldoRozlMA-dekFK1.SaldoRozlWN)
				  end
			 end
		when 'MA' then 0.00 
	 end as KwotaRozlMA 
	,case dekFK2.ZStrony 
		when 'WN' then 0.00 
		when 'MA' then 
            case when ((dekFK1.SaldoRozlWalWN-dekFK1.SaldoRozlWalMA) >= dekFK2.saldoRozlWalMA 
						AND dekFK2.saldoRozlWalMA >= 0)
					   OR ((dekFK1.SaldoRozlWalWN-dekFK1.SaldoRozlWalMA) < dekFK2.saldoRozlWalMA 
						AND dekFK2.saldoRozlWalMA < 0)
			then dekFK2.saldoRozlWalMA else (dekFK1.SaldoRozlWalWN-dekFK1.SaldoRozlWalMA) end
	 end as KwotaRozlWalWN
	,case dekFK2.ZStrony 
		when 'WN' then 
            case when ((dekFK1.SaldoRozlWalMA-dekFK1.SaldoRozlWalWN) >= dekFK2.SaldoRozlWalWN
						AND dekFK2.SaldoRozlWalWN >= 0)
					  OR ((dekFK1.SaldoRozlWalMA-dekFK1.SaldoRozlWalWN) < dekFK2.SaldoRozlWalWN
						AND dekFK2.SaldoRozlWalWN < 0)
			then dekFK2.SaldoRozlWalWN else (dekFK1.SaldoRozlWalMA-dekFK1.SaldoRozlWalWN) end
		when 'MA' then 0.00 
	 end as KwotaRozlWalMA 
	--pozostałe informacje
	,'A'+ rtFK1.RozrachTran + dekFK2.RozrachTran as RodzajRozliczenia
	,case when dnFK1.DowodDtSporzadzenia > dekFK2.DowodDtSporzadzenia
			then dnFK1.DowodDtSporzadzenia
			else dekFK2.DowodDtSporzadzenia
		end RozliczDtSporzadzenia
	,case when dnFK1.DowodDtOperacji > dekFK2.DowodDtOperacji	
			then dnFK1.DowodDtOperacji
			else dekFK2.DowodDtOperacji
		end RozliczDtOperacji
	,1 AS KursWzajemny
	,0 as Archiwum
	,null as ArchiwumDataOd
	,case when dekFK1.OstatniOkresO >= dekFK2.OstatniOkresO then (select o.DataOd from XOkresy o where o.OkresO=dekFK1.OstatniOkresO)
		else (select DataOd from XOkresy o where o.OkresO=dekFK2.OstatniOkresO) end as KontoDataDo
	,case when dekFK1.OstatniOkresO >= dekFK2.OstatniOkresO then dekFK1.OstatniOkresO
		else dekFK2.OstatniOkresO end as OstatniOkresO
	,case when dekFK1.OstatniOkresO >= dekFK2.OstatniOkresO then dekFK1.OstatnieKonto
		else dekFK2.OstatnieKonto end as OstatnieKonto
	,@7 as OperZaloz
	,GetDate() as DataCzasZaloz
	,@7 as Oper
	,GetDate() as DataCzas

	from fkrdekrety dekFK1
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
		AND	FKDekretyKonwersja.OkresO = dekFK1.OkresO
		AND FKDekretyKonwersja.Rok = dekFK1.Rok
		AND FKDekretyKonwersja.Mies = dekFK1.Mies
		AND FKDekretyKonwersja.DowodNr = dekFK1.DowodNr
		AND FKDekretyKonwersja.NrPozycjiKs = dekFK1.NrPozycjiKs
		AND FKDekretyKonwersja.NrDekretu = dekFK1.NrDekretu
		AND FKDekretyKonwersja.ZStrony = dekFK1.ZStrony
	inner join FKDowNag dnFK1 on 
		dekFK1.OkresO=dnFK1.OkresO 
		and dekFK1.Rok=dnFK1.Rok 
		and dekFK1.Mies=dnFK1.Mies 
		and dekFK1.DowodNr=dnFK1.DowodNr
	INNER JOIN FKDekrety d1
		ON	dekFK1.OkresO = d1.OkresO
		AND	dekFK1.Rok = d1.Rok
		AND	dekFK1.Mies = d1.Mies
		AND dekFK1.DowodNr = d1.DowodNr
		AND dekFK1.NrPozycjiKs = d1.NrPozycjiKs
		AND dekFK1.NrDekretu = d1.NrDekretu
	LEFT OUTER JOIN FKDokNag dokFK1 
		ON	dekFK1.OkresO=dokFK1.OkresO 
		and dekFK1.Rok=dokFK1.Rok 
		and dekFK1.Mies=dokFK1.Mies 
		and dekFK1.DowodNr=dokFK1.DowodNr 
		and dokFK1.DokLp = d1.DokLp
	inner join FKRozrachTran rtFK1 on 
		dekFK1.SyRozrachTran=rtFK1.SyRozrachTran 
		and dekFK1.OkresO=rtFK1.OkresO
	outer apply 
	(
		select top(1) 
			d2.OkresO
			,d2.Rok
			,d2.Mies
			,d2.DowodNr
			,d2.NrPozycjiKs
			,d2.NrDekretu
			,d2.ZStrony
			,d2.NrPozycjiRozr
			,d2.SaldoRozlWN
			,d2.SaldoRozlMA
			,d2.SaldoRozlWalWN
			,d2.SaldoRozlWalMA
			,d2.SyWalRozl
			,d2.KursRozl
			,d2.KursJednPrzelRozl
			,d2.NrPary
			,d2.OstatniOkresO
			,d2.OstatnieKonto
			,dn2.DowodDtSporzadzenia 
			,dn2.DowodDtOperacji 
			,dn2.TrybEdycji
			,dok2.DokKorOkresO
			,dok2.DokKorRok
			,dok2.DokKorMies
			,dok2.DokKorDowodNr
			,dok2.DokKorDokLp
			,rt2.RozrachTran
		from FKRdekrety d2 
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
			AND	FKDekretyKonwersja.OkresO = d2.OkresO
			AND FKDekretyKonwersja.Rok = d2.Rok
			AND FKDekretyKonwersja.Mies = d2.Mies
			AND FKDekretyKonwersja.DowodNr = d2.DowodNr
			AND FKDekretyKonwersja.NrPozycjiKs = d2.NrPozycjiKs
			AND FKDekretyKonwersja.NrDekretu = d2.NrDekretu
			AND FKDekretyKonwersja.ZStrony = d2.ZStrony
		left outer join FKDowNag dn2 on 
  			d2.OkresO=dn2.OkresO 
  			and d2.Rok=dn2.Rok 
  			and d2.Mies=dn2.Mies 
  			and d2.DowodNr=dn2.DowodNr
  		INNER JOIN FKDekrety dek2
			ON	d2.OkresO = dek2.OkresO
			AND	d2.Rok = dek2.Rok
			AND	d2.Mies = dek2.Mies
			AND d2.DowodNr = dek2.DowodNr
			AND d2.NrPozycjiKs = dek2.NrPozycjiKs
			AND d2.NrDekretu = dek2.NrDekretu
		LEFT OUTER JOIN FKDokNag dok2 
			ON	dek2.OkresO=dok2.OkresO 
			and dek2.Rok=dok2.Rok 
			and dek2.Mies=dok2.Mies 
			and dek2.DowodNr=dok2.DowodNr 
			and dok2.DokLp = dek2.DokLp
 		left outer join FKRozrachTran rt2 on 
  			d2.SyRozrachTran=rt2.SyRozrachTran 
  			and d2.OkresO=rt2.OkresO 
  		where 
            (dekFK1.OkresO <> d2.OkresO
  			    OR dekFK1.Rok <> d2.Rok
  			    OR dekFK1.Mies <> d2.Mies
  			    OR dekFK1.DowodNr <> d2.DowodNr
  			    OR dekFK1.NrPozycjiKs <> d2.NrPozycjiKs
  			    OR dekFK1.NrDekretu <> d2.NrDekretu
  			    OR dekFK1.ZStrony <> d2.ZStrony
  			    OR dekFK1.NrPozycjiRozr <> d2.NrPozycjiRozr)
		    AND dn2.DowodDtSporzadzenia <= @1
			and d2.RKursowa='' --bez różnic kursowych
			and d2.SyWalRozl IN ({wal})
			--poniższy CASE wybiera konto tpk2 z oryginalnego zapytania
			AND d2.OstatnieKonto IN (	SELECT  KontaGrupy.Konto
								FROM	#KontaWGrupieDoRozr KontaGrupy
								WHERE	KontaGrupy.OkresO = Grupa.OkresO
									AND KontaGrupy.Grupa = Grupa.Grupa)	
			and(
                (@2='korPara' and d2.NrPary=dekFK1.NrPary)
                or (@2='korDok' 
                     and dokFK1.OkresO = dok2.DokKorOkresO 
                     and dokFK1.Rok = dok2.DokKorRok
                     and dokFK1.Mies = dok2.DokKorMies
                     and dokFK1.DowodNr = dok2.DokKorDowodNr
                     and dokFK1.DokLp = dok2.DokKorDokLp)
                OR (@2<>'korPara' and @2<>'korDok') 
            )

			--określenie rodzaju rozliczanego rozrachunku (nal. i zob. dodatnie, zapł. lub wszystkie)
			and((@3='N' and rt2.RozrachTran='N' and (d2.SaldoRozlWalWN>0 or d2.SaldoRozlWalMA<0))
				or (@3='Z' and rt2.RozrachTran='Z' and (d2.SaldoRozlWalMA>0 or d2.SaldoRozlWalWN<0))
				or (@3='R' and rt2.RozrachTran='R')
				or @3='W')  
			--określenie znaków stron
			and (@5 ='ZMNIEJSZ' --różne strony lub znaki (zapłaty, korekty na minus)
					and (
						((dekFK1.SaldoRozlWalWN>0 OR dekFK1.SaldoRozlWalMA<0)
						  and (d2.SaldoRozlWalWN<0 OR d2.SaldoRozlWalMA>0))
						OR 
						((dekFK1.SaldoRozlWalWN<0 OR dekFK1.SaldoRozlWalMA>0)
						and (d2.SaldoRozlWalWN>0 OR d2.SaldoRozlWalMA<0))
						)
				or @5='ZWIEKSZ' --te same strony te same znaki (np. korekty zwiększające)
					and (
						((dekFK1.SaldoRozlWalWN>0 OR dekFK1.SaldoRozlWalMA<0)
						  and (d2.SaldoRozlWalWN>0 OR d2.SaldoRozlWalMA<0))
						OR 
						((dekFK1.SaldoRozlWalWN<0 OR dekFK1.SaldoRozlWalMA>0)
						and (d2.SaldoRozlWalWN<0 OR d2.SaldoRozlWalMA>0))
						)
				)
		{orderBykoncowka2}
	) as dekFK2
	where 
		dnFK1.DowodDtSporzadzenia <= @1
		and dekFK1.RKursowa=''
		and dekFK1.SyWalRozl IN ({wal})
		--poniższy CASE wybiera konto tpk z oryginalnego zapytania
		and dekFK1.OstatnieKonto
			IN		 (		SELECT  KontaGrupy.Konto
								FROM	#KontaWGrupieDoRozr KontaGrupy
								WHERE	KontaGrupy.OkresO = Grupa.OkresO
									AND KontaGrupy.Grupa = Grupa.Grupa)
		--and CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND FKDekretyKonwersja.Konto IS NOT NULL 
		--		THEN FKDekretyKonwersja.Konto
		--		ELSE dekFK1.OstatnieKonto
		--	END IN		 (		SELECT  KontaGrupy.Konto
		--				FROM	#KontaWGrupieDoRozr KontaGrupy
		--				WHERE	KontaGrupy.OkresO = Grupa.OkresO
		--					AND KontaGrupy.Grupa = Grupa.Grupa)
	--określenie rodzaju rozliczającego rozrachunku (nal. i zob. jako korekty ujemne lub dodatnie, zapł. lub wszystkie)
		and((@4='N' and rtFK1.RozrachTran='N' and @5='ZMNIEJSZ' and (dekFK1.SaldoRozlWalWN<0 or dekFK1.SaldoRozlWalMA>0))	
			or (@4='N' and rtFK1.RozrachTran='N' and @5='ZWIEKSZ' and (dekFK1.SaldoRozlWalWN>0 or dekFK1.SaldoRozlWalMA<0))
			or (@4='Z' and rtFK1.RozrachTran='Z' and @5='ZMNIEJSZ' and (dekFK1.SaldoRozlWalWN>0 or dekFK1.SaldoRozlWalMA<0))
			or (@4='Z' and rtFK1.RozrachTran='Z' and @5='ZWIEKSZ' and (dekFK1.SaldoRozlWalWN<0 or dekFK1.SaldoRozlWalMA>0))
			or (@4='R' and rtFK1.RozrachTran='R')
			or @4='W')
	--dodatkowe warunki dla scenariuszy rozliczeń gotówkowych 
		--jeżeli nie znajdzie zgodności to FK1 i FK2 to nulle
		and((@2='dekret' --tylko dla scenariusza 'Dek' - czyli gotówka w ramach dekretu
				and dekFK2.OkresO=dekFK1.OkresO 
				and dekFK2.Rok=dekFK1.Rok 
				and dekFK2.Mies=dekFK1.Mies 
				and dekFK2.DowodNr=dekFK1.DowodNr 
				and dekFK2.NrPozycjiKs=dekFK1.NrPozycjiKs 
				and dekFK2.NrDekretu=dekFK1.NrDekretu)
			or (@2='pozks' --tylko dla scenariusza 'Ks' - czyli gotówka w ramach pozycji księgowej
				and dekFK2.OkresO=dekFK1.OkresO 
				and dekFK2.Rok=dekFK1.Rok 
				and dekFK2.Mies=dekFK1.Mies 
				and dekFK2.DowodNr=dekFK1.DowodNr 
				and dekFK2.NrPozycjiKs=dekFK1.NrPozycjiKs)
			OR (@2<>'dekret' and @2<>'pozKs'))
	--dodatkowe warunki dla scenariusza korekty wg dokumentu
		and (
			--przy korektach zwiększających gdy nie znajdzie zgodności FK1 i FK2 to nulle
			(@2='KorDok' and @5='ZWIEKSZ'
				and dokFK1.OkresO = dekFK2.DokKorOkresO 
				and dokFK1.Rok = dekFK2.DokKorRok
				and dokFK1.Mies = dekFK2.DokKorMies
				and dokFK1.DowodNr = dekFK2.DokKorDowodNr
				and dokFK1.DokLp = dekFK2.DokKorDokLp)
			--przy korektach zmniejszających pokaż FK1 gdy uzupełnione są info w FKDokNag 
			OR (@2='KorDok' and @5='ZMNIEJSZ'
				and dokFK1.OkresO IS NOT NULL
				and dokFK1.Rok IS NOT NULL
				and dokFK1.Mies IS NOT NULL
				and dokFK1.DowodNr IS NOT NULL
				and dokFK1.DokLp IS NOT NULL)
			or @2<>'KorDok')
	{orderBykoncowka1}
) Dane
WHERE	Dane.GrupaKont IS NOT NULL";

            // KwotaRozlWN is filled only when FK2 is on MA, and KwotaRozlMA only when it is on WN.
            // When both balances are positive, each takes the smaller of FK1's opposite net
            // balance and FK2's balance. Example: FK1 net WN 100 with FK2 MA 60 gives 60, and with
            // FK2 MA 150 gives 100. For a currency other than PLN, FK2's currency balance is
            // multiplied by FK1's KursRozl, divided by KursJednPrzelRozl and rounded to 2 places;
            // for example, 50 at 4.30 per 1 unit gives 215.00. WskRozliczenia is 1 only for the
            // same currency and last account with TrybEdycji 0 on both sides.
            try
            {
                // The temporary tables #GrupyKontDoRozr and #KontaWGrupieDoRozr must exist on this
                // same connection before the query runs, which is why the connection is kept open
                // across both calls.
                PobierzDoRozliczenStworzTabeleTymczasowe(okresO, grupyKont);
                // String lengths are taken from the values, so a null scenariusz, rozrachTranFK1,
                // rozrachTranFK2, znakRozl or login throws before the query runs. The temporary
                // tables are still dropped in finally.
                baza.PolDajDS_DA(komenda, tabela, ds,
                    okresO, DbType.Int32, 4, dataDo, DbType.DateTime, 4, scenariusz, DbType.AnsiString, scenariusz.Length
                    , rozrachTranFK2, DbType.String, rozrachTranFK2.Length
                    , rozrachTranFK1, DbType.String, rozrachTranFK1.Length
                    , znakRozl, DbType.String, znakRozl.Length
                    , nrScenariusza, DbType.Int32, 4
                    , upr.Login, DbType.AnsiString, upr.Login.Length
                    );
            }
            finally
            {
                // Dropping runs even if the query fails, so the next call can create the temporary
                // tables again on a connection that stays open.
                PobierzDoRozliczenSkasujTabeleTymczasowe();
                // A connection that was open on entry stays open and keeps its timeout, so a
                // caller running several steps on one session is not disturbed.
                if (!czyPolaczenieZostawWOtwartymStanie)
                {
                    // The timeout is restored before closing, so the object does not keep the
                    // unlimited value of 0 after this method returns.
                    baza.nSekundNaWykonanie = nSekundTmp;
                    // The connection is closed only after the temporary tables are dropped,
                    // because those tables exist on this connection's session.
                    baza.ZamknijPolaczenie();
                    
                }
            }
        }
    }
}
