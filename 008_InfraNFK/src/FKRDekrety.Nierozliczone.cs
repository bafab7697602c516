/*
 * Reads settlement-ledger entries (FKRdekrety) that still carry a nonzero settlement balance, for
 * one accounting period and a cut-off date. Every query resolves each entry's effective account
 * the same way: when some later period has a settlement layer (WarstwaRoz) different from the
 * current period's, and the entry has a conversion record whose account is described in XTPKOpis,
 * the converted account is used; otherwise the entry's last account is used. The summary queries
 * group these balances per resolved account and currency. The per-counterparty and per-document
 * queries pick entries by the sign of their balances. Two helpers create, fill and drop session
 * temporary tables of account groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Infra.NFK
{
    public partial class FKRDekrety : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Stages account groups in two SQL Server local temporary tables. Each group gives one row
        /// in #GrupyKontDoRozr and one row per account in #KontaWGrupieDoRozr, every row stamped
        /// with okresO. Example: groups with 3 and 1 accounts give 2 group rows and 4 account rows.
        /// An empty array still creates both tables, just empty. A null array throws at the foreach
        /// after the tables already exist.
        /// </summary>
        static void PobierzDoRozliczenStworzTabeleTymczasowe(int okresO, Infra.NFK.Pomocnicze.GrupaKontDoRozliczenia[] grupyKont)
        {
            string sql =
@"CREATE TABLE #GrupyKontDoRozr
(
	OkresO INT NOT NULL,
	Grupa VARCHAR(50) NOT NULL,
	AlgRoz VARCHAR(10),
	MetRoz VARCHAR(5)
)

CREATE TABLE #KontaWGrupieDoRozr
(
	OkresO INT NOT NULL,
	Grupa VARCHAR(50) NOT NULL,
	Konto VARCHAR(30) NOT NULL
)";

            // The tables must exist before the bulk inserts below, which target them by name.
            // Running this twice in the same session fails because the names are already taken.
            baza.PolBezW(sql);

            // Cells are filled by index 0..3, so this column order must match both the fill code
            // below and the CREATE TABLE statement above.
            DataTable dtGrupyKont = new DataTable();
            dtGrupyKont.Columns.Add("OkresO", typeof(int));
            dtGrupyKont.Columns.Add("Grupa", typeof(string));
            dtGrupyKont.Columns.Add("AlgRoz", typeof(string));
            dtGrupyKont.Columns.Add("MetRoz", typeof(string));

            DataTable dtKontaWGrupieDoRozr = new DataTable();
            dtKontaWGrupieDoRozr.Columns.Add("OkresO", typeof(int));
            dtKontaWGrupieDoRozr.Columns.Add("Grupa", typeof(string));
            dtKontaWGrupieDoRozr.Columns.Add("Konto", typeof(string));

            // The loop only builds in-memory rows; nothing reaches the database until both bulk
            // inserts run after it.
            foreach (Infra.NFK.Pomocnicze.GrupaKontDoRozliczenia grupaKont in grupyKont)
            {
                DataRow dwGrupaKont = dtGrupyKont.NewRow();
                dwGrupaKont[0] = okresO;
                dwGrupaKont[1] = grupaKont.IdGrupy;
                dwGrupaKont[2] = grupaKont.AlgRozGrupy;
                dwGrupaKont[3] = grupaKont.MetRozGrupy;
                dtGrupyKont.Rows.Add(dwGrupaKont);

                // The group id is repeated on every account row; it is the only link between the
                // two temp tables.
                foreach (string konto in grupaKont.KontaWGrupie)
                {
                    DataRow dwKonta = dtKontaWGrupieDoRozr.NewRow();
                    dwKonta[0] = okresO;
                    dwKonta[1] = grupaKont.IdGrupy;
                    dwKonta[2] = konto;
                    dtKontaWGrupieDoRozr.Rows.Add(dwKonta);
                }
            }

            baza.PolBulkInsert(dtGrupyKont, "#GrupyKontDoRozr");
            baza.PolBulkInsert(dtKontaWGrupieDoRozr, "#KontaWGrupieDoRozr");
        }

        /// <summary>
        /// Drops both staged tables. DROP TABLE fails if either is missing, so call this only after
        /// the create method has run in the same session.
        /// </summary>
        static void PobierzDoRozliczenSkasujTabeleTymczasowe()
        {
            string sql =
@"DROP TABLE #GrupyKontDoRozr
DROP TABLE #KontaWGrupieDoRozr";

            baza.PolBezW(sql);
        }

        /// <summary>
        /// Sums open settlement balances per resolved account (SySlow, Analityka, Konto) and
        /// settlement currency. Entries count only if all of these hold: KontoDataDo is not before
        /// the period start; the entry is not archived, or its archive date is before the period
        /// start; at least one of the four balances is nonzero; the document was prepared on or
        /// before data; and the entry's period is at most okresO. Entries whose resolved account is
        /// null are dropped. For PLN the currency sums repeat the PLN sums. IleWN/IleMA count
        /// entries with a nonzero balance on that side; WN balances 100, 0 and 50 give SaldoRozlWN
        /// 150 and IleWN 2.
        /// </summary>
        public static System.Data.DataSet PobierzDoUzgadnianiaKontarh(DateTime data, int okresO, System.Data.DataSet ds, string tabela)
        {
                    // The OUTER APPLY only tests whether a later period has a different layer;
                    // TOP(1) without ORDER BY is fine because only presence is used. If okresO has
                    // no row in FKOkresyWarstwyRoz, the current layer is null, the <> test is
                    // never true, and every entry falls back to its last account.
                    string sql = @"
SELECT	
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END SySlow,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END Analityka,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END Konto,
		Sum(SaldoRozlWN) SaldoRozlWN,
		Sum(SaldoRozlMA) SaldoRozlMA,
		SyWalRozl,
		Case SyWalRozl 
		when 'PLN' then Sum(SaldoRozlWN)
		else Sum(SaldoRozlWalWN)
		   end as SaldoRozlWalWN,
		Case SyWalRozl 
			when 'PLN' then Sum(SaldoRozlMA)
			else Sum(SaldoRozlWalMA)
		end as SaldoRozlWalMA,
--NOWE 2 kolumny 2016-01-29
		SUM(CASE WHEN SaldoRozlWN<>0 THEN 1 ELSE 0 END) as IleWN,
		SUM(CASE WHEN SaldoRozlMA<>0 THEN 1 ELSE 0 END) as IleMA
		
FROM FKRdekrety  RDekrety
LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
	ON    WarstwaRozBiez.OkresO = @0
OUTER APPLY
(
	SELECT    TOP(1) WarstwaRoz 
	FROM    FKOkresyWarstwyRoz WarstwaRozNastWew
	WHERE    WarstwaRozNastWew.OkresO > @0
	AND    WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
) WarstwaRozNast
LEFT OUTER JOIN FKDekretyKonwersja
	ON    FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
	AND    FKDekretyKonwersja.OkresO = RDekrety.OkresO
	AND FKDekretyKonwersja.Rok = RDekrety.Rok
	AND FKDekretyKonwersja.Mies = RDekrety.Mies
	AND FKDekretyKonwersja.DowodNr = RDekrety.DowodNr
	AND FKDekretyKonwersja.NrPozycjiKs = RDekrety.NrPozycjiKs
	AND FKDekretyKonwersja.NrDekretu = RDekrety.NrDekretu
	AND FKDekretyKonwersja.ZStrony = RDekrety.ZStrony
LEFT OUTER JOIN XTPKOpis tpkOstatnieKonto
	ON	tpkOstatnieKonto.OkresO = @0 
	AND tpkOstatnieKonto.Konto = RDekrety.OstatnieKonto
LEFT OUTER JOIN XTPKOpis tpkKonwersja
	ON	tpkKonwersja.OkresO = @0 
	AND tpkKonwersja.Konto = FKDekretyKonwersja.Konto
INNER JOIN FKDowNag DowNag
	ON    RDekrety.OkresO = DowNag.OkresO
	AND    RDekrety.Rok = DowNag.Rok
	AND    RDekrety.Mies = DowNag.Mies
	AND    RDekrety.DowodNr = DowNag.DowodNr
INNER JOIN XOkresy
	ON    XOkresy.OkresO = @0
WHERE
		RDekrety.KontoDataDo >= XOkresy.DataOd
	AND (RDekrety.Archiwum = 0 
	OR RDekrety.ArchiwumDataOd < XOkresy.DataOd)
	AND (SaldoRozlWN <>0 OR SaldoRozlMA <>0 OR SaldoRozlWalWN <>0 OR SaldoRozlWalMA <>0 )
	AND DowNag.DowodDtSporzadzenia <= @1
	AND RDekrety.OkresO <= @0
	AND CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END IS NOT NULL
group by 
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END,
		SyWalRozl
order by 
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END,
		SyWalRozl";


            // Parameters bind by position: @0 is okresO, @1 is data. The result goes into table
            // tabela of the caller's DataSet, and that same DataSet object is returned.
            baza.PolDajDS_DA(sql, tabela, ds,
                        okresO, DbType.Int32, 4,
                        data, DbType.DateTime, 4

            );
            return ds;
        }
        /// <summary>
        /// Same resolution, filters and grouping as PobierzDoUzgadnianiaKontarh. The difference is
        /// an INNER JOIN to FKRozrachTran, which drops entries with no matching transaction-type
        /// row for their period. So totals here can be lower than in that method. It adds per-group
        /// counts of entries whose transaction type is 'Z' or 'N'.
        /// </summary>
        public static System.Data.DataSet PobierzDoKompensatKontarh(DateTime data, int okresO, System.Data.DataSet ds, string tabela)
        {
            string sql = @"
SELECT	
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END SySlow,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END Analityka,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END Konto,
		Sum(SaldoRozlWN) SaldoRozlWN,
		Sum(SaldoRozlMA) SaldoRozlMA,
		SyWalRozl,
		Case SyWalRozl 
		when 'PLN' then Sum(SaldoRozlWN)
		else Sum(SaldoRozlWalWN)
		   end as SaldoRozlWalWN,
		Case SyWalRozl 
			when 'PLN' then Sum(SaldoRozlMA)
			else Sum(SaldoRozlWalMA)
		end as SaldoRozlWalMA,
		SUM(CASE WHEN SaldoRozlWN<>0 THEN 1 ELSE 0 END) as IleWN,
		SUM(CASE WHEN SaldoRozlMA<>0 THEN 1 ELSE 0 END) as IleMA,
        SUM(CASE WHEN FKRozrachTran.RozrachTran = 'Z' THEN 1 ELSE 0 END) as IleRozrachTranZ,
        SUM(CASE WHEN FKRozrachTran.RozrachTran = 'N' THEN 1 ELSE 0 END) as IleRozrachTranN

FROM FKRdekrety  RDekrety
LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
	ON    WarstwaRozBiez.OkresO = @0
OUTER APPLY
(
	SELECT    TOP(1) WarstwaRoz 
	FROM    FKOkresyWarstwyRoz WarstwaRozNastWew
	WHERE    WarstwaRozNastWew.OkresO > @0
	AND    WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
) WarstwaRozNast
LEFT OUTER JOIN FKDekretyKonwersja
	ON    FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
	AND    FKDekretyKonwersja.OkresO = RDekrety.OkresO
	AND FKDekretyKonwersja.Rok = RDekrety.Rok
	AND FKDekretyKonwersja.Mies = RDekrety.Mies
	AND FKDekretyKonwersja.DowodNr = RDekrety.DowodNr
	AND FKDekretyKonwersja.NrPozycjiKs = RDekrety.NrPozycjiKs
	AND FKDekretyKonwersja.NrDekretu = RDekrety.NrDekretu
	AND FKDekretyKonwersja.ZStrony = RDekrety.ZStrony
LEFT OUTER JOIN XTPKOpis tpkOstatnieKonto
	ON	tpkOstatnieKonto.OkresO = @0 
	AND tpkOstatnieKonto.Konto = RDekrety.OstatnieKonto
LEFT OUTER JOIN XTPKOpis tpkKonwersja
	ON	tpkKonwersja.OkresO = @0 
	AND tpkKonwersja.Konto = FKDekretyKonwersja.Konto
INNER JOIN FKDowNag DowNag
	ON    RDekrety.OkresO = DowNag.OkresO
	AND    RDekrety.Rok = DowNag.Rok
	AND    RDekrety.Mies = DowNag.Mies
	AND    RDekrety.DowodNr = DowNag.DowodNr
INNER JOIN XOkresy
	ON    XOkresy.OkresO = @0
INNER JOIN FKRozrachTran
    ON  RDekrety.OkresO = FKRozrachTran.OkresO
    AND RDekrety.SyRozrachTran = FKRozrachTran.SyRozrachTran
WHERE
		RDekrety.KontoDataDo >= XOkresy.DataOd
	AND (RDekrety.Archiwum = 0 
	OR RDekrety.ArchiwumDataOd < XOkresy.DataOd)
	AND (SaldoRozlWN <>0 OR SaldoRozlMA <>0 OR SaldoRozlWalWN <>0 OR SaldoRozlWalMA <>0 )
	AND DowNag.DowodDtSporzadzenia <= @1
	AND RDekrety.OkresO <= @0
	AND CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END IS NOT NULL
group by 
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END,
		SyWalRozl
order by 
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.SySlow ELSE tpkOstatnieKonto.SySlow END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Analityka ELSE tpkOstatnieKonto.Analityka END,
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END,
		SyWalRozl";


            // Same positional binding as above: @0 okresO, @1 data.
            baza.PolDajDS_DA(sql, tabela, ds,
                        okresO, DbType.Int32, 4,
                        data, DbType.DateTime, 4

            );
            return ds;
        }

        /// <summary>
        /// True when DajRDekretyDoRozliczenWN returns at least one row; the full table is still
        /// loaded just to count it.
        /// </summary>
        public static bool SprawdzRDekretyDoRozliczenWN(int okresO, string sySlow, string analityka)
        {
            return DajRDekretyDoRozliczenWN(okresO, sySlow, analityka).Rows.Count > 0;
        }

        /// <summary>
        /// Returns entries for one counterparty (sySlow, analityka) in okresO whose balance signs
        /// match this side: SaldoRozlMA or SaldoRozlWalMA positive, or SaldoRozlWN or
        /// SaldoRozlWalWN negative. Each row's account is resolved by a correlated subquery matched
        /// on the full entry key, including NrPozycjiRozr. Because the WHERE tests tpk columns,
        /// rows with no matching description are excluded despite the LEFT JOIN. The sySlow.Length
        /// and analityka.Length arguments throw if either string is null.
        /// </summary>
        public static System.Data.DataTable DajRDekretyDoRozliczenWN(int okresO, string sySlow, string analityka)
        {
            // okresO is passed four times because the placeholders @0 to @3 are positional and
            // each needs its own value.
            return baza.PolDajDT_DA
                (
                    @"select *
,tpk.Analityka
,tpk.SySlow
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
		ON	WarstwaRozBiez.OkresO = @1
	OUTER APPLY 
	( 
		SELECT	TOP(1) WarstwaRoz 
		FROM	FKOkresyWarstwyRoz WarstwaRozNastWew
		WHERE	WarstwaRozNastWew.OkresO > @2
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
where 
tpk.OkresO=@3
and tpk.SySlow=@4
and tpk.Analityka = @5
and (SaldoRozlMA>0 or SaldoRozlWN<0 or SaldoRozlWalMA>0 or SaldoRozlWalWN<0)",
                    okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, sySlow, DbType.String, sySlow.Length, analityka, DbType.String, analityka.Length
                );
        }

        /// <summary>
        /// True when DajRDekretyDoRozliczenMA returns at least one row.
        /// </summary>
        public static bool SprawdzRDekretyDoRozliczenMA(int okresO, string sySlow, string analityka)
        {
            return DajRDekretyDoRozliczenMA(okresO, sySlow, analityka).Rows.Count > 0;
        }

        /// <summary>
        /// Mirror of DajRDekretyDoRozliczenWN with every sign test reversed: SaldoRozlMA or
        /// SaldoRozlWalMA negative, or SaldoRozlWN or SaldoRozlWalWN positive. The same account
        /// resolution, parameter order and null-string behaviour apply.
        /// </summary>
        public static System.Data.DataTable DajRDekretyDoRozliczenMA(int okresO, string sySlow, string analityka)
        {
            return baza.PolDajDT_DA
               (
                   @"select *
,tpk.Analityka
,tpk.SySlow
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
		ON	WarstwaRozBiez.OkresO = @1
	OUTER APPLY 
	( 
		SELECT	TOP(1) WarstwaRoz 
		FROM	FKOkresyWarstwyRoz WarstwaRozNastWew
		WHERE	WarstwaRozNastWew.OkresO > @2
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
where 
tpk.OkresO=@3
and tpk.SySlow=@4
and tpk.Analityka = @5
and (SaldoRozlMA<0 or SaldoRozlWN>0 or SaldoRozlWalMA<0 or SaldoRozlWalWN>0)",
                   okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, okresO, DbType.Int16, 4, sySlow, DbType.String, sySlow.Length, analityka, DbType.String, analityka.Length
               );
        }
		
		
		/// <summary>
		/// Lists the accounts a document posts to on each side (KontoWN as 'WN', KontoMA as 'MA').
		/// It keeps only those for which some settlement entry resolving to that account still has
		/// an open balance. The WN side uses the same sign test as DajRDekretyDoRozliczenWN, the MA
		/// side the one from DajRDekretyDoRozliczenMA. Settlement entries are not limited to this
		/// document or period, only matched by resolved account. GROUP BY makes each (Konto,
		/// Strona) pair unique, so one account can appear twice, once per side.
		/// </summary>
		public static Infra.NFK.Pomocnicze.KontoStrona[] DajKontaDowoduNierozliczone(int okresO, int rok, int mies, string dowodNr)
        {
            string sql =
@"WITH CTE_Konta
AS
(
		SELECT	Dek.KontoWN Konto, 'WN' Strona
		FROM	FKDekrety Dek
		WHERE	Dek.OkresO=@0 
			AND Dek.Rok=@1 
			AND Dek.Mies=@2 
			AND Dek.DowodNr=@3
			AND KontoWN IS NOT NULL
	UNION
		SELECT	Dek.KontoMA Konto, 'MA' Strona
		FROM	FKDekrety Dek
		WHERE	Dek.OkresO=@0 
			AND Dek.Rok=@1 
			AND Dek.Mies=@2 
			AND Dek.DowodNr=@3
			AND KontoMA IS NOT NULL
) 
SELECT	CTE_Konta.Konto,
		CTE_Konta.Strona
FROM	FKRDekrety RDek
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
	AND	FKDekretyKonwersja.OkresO = RDek.OkresO
	AND FKDekretyKonwersja.Rok = RDek.Rok
	AND FKDekretyKonwersja.Mies = RDek.Mies
	AND FKDekretyKonwersja.DowodNr = RDek.DowodNr
	AND FKDekretyKonwersja.NrPozycjiKs = RDek.NrPozycjiKs
	AND FKDekretyKonwersja.NrDekretu = RDek.NrDekretu
	AND FKDekretyKonwersja.ZStrony = RDek.ZStrony
LEFT OUTER JOIN XTPKOpis tpkOstatnieKonto
	ON	tpkOstatnieKonto.OkresO = @0 
	AND tpkOstatnieKonto.Konto = RDek.OstatnieKonto
LEFT OUTER JOIN XTPKOpis tpkKonwersja
	ON	tpkKonwersja.OkresO = @0 
	AND tpkKonwersja.Konto = FKDekretyKonwersja.Konto
INNER JOIN	CTE_Konta
	ON	CTE_Konta.Konto = CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END
WHERE	
		--UWAGA: pomono, że poniższy warunek jest zupełnie niepotrzebny (INNER JOIN go realizuje), dodanie go ma OGROMNY, pozytywny wpływ na wydajność
		CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND tpkKonwersja.Konto IS NOT NULL THEN tpkKonwersja.Konto ELSE tpkOstatnieKonto.Konto END IN (SELECT Konto FROM CTE_KONTA)
	AND 
	(	
			(CTE_Konta.Strona = 'WN' 
				AND (RDek.SaldoRozlMA > 0 
					OR	SaldoRozlWN < 0 
					OR	SaldoRozlWalMA > 0 
					OR	SaldoRozlWalWN < 0))
		OR	
			(CTE_Konta.Strona = 'MA' 
				AND (RDek.SaldoRozlMA < 0 
					OR	SaldoRozlWN > 0 
					OR	SaldoRozlWalMA < 0 
					OR	SaldoRozlWalWN > 0))
	)
GROUP BY CTE_Konta.Konto, CTE_Konta.Strona";

            // Collects rows as they are read; the reader is closed by the using block before the
            // array is built.
            System.Collections.Generic.List<Infra.NFK.Pomocnicze.KontoStrona> result = new System.Collections.Generic.List<Infra.NFK.Pomocnicze.KontoStrona>();

            // okresO, rok and mies bind to @0 to @2 as Int16, and dowodNr to @3 as AnsiString
            // sized by its length. A null dowodNr throws here.
            using (IDataReader rdr = baza.PolDajDataReader(sql,
                                                                        okresO, DbType.Int16, 2,
                                                                        rok, DbType.Int16, 2,
                                                                        mies, DbType.Int16, 2,
                                                                        dowodNr, DbType.AnsiString, dowodNr.Length
                                                        )
                  )
            {
                while (rdr.Read())
                {
                    Infra.NFK.Pomocnicze.KontoStrona kontoStrona = new Infra.NFK.Pomocnicze.KontoStrona();
                    // Neither column can be null: the CTE excludes null accounts, the join
                    // requires equality, and Strona is a literal.
                    kontoStrona.Konto = rdr.GetString(0);
                    kontoStrona.Strona = rdr.GetString(1);
                    result.Add(kontoStrona);
                }
            }

            // Returns an empty array when the document has no still-open accounts.
            return result.ToArray();
        }
    }
}
