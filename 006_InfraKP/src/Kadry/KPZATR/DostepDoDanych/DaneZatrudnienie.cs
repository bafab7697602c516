/*
 * Reads and writes employment contracts and their work-history rows for the IDaneZatrudnienie
 * interface. Most methods pass their arguments on to static members of KPKHP and KPKUPiC. Three
 * contract lookups instead run their own parameterized SQL over table KPKUPiC through the DostepBd
 * handle given to the constructor. OtworzTransakcje opens the connection and then the transaction,
 * and ZamknijTransakcje closes them in reverse order, so callers should pair the two around a unit
 * of work.
 */
using System;
using System.Data;
using Infra.KP.Dziedzinowa;
using Infra.KP.Wspolne.Model;
using Infra.Typy;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.Bazy;

namespace Infra.KP.Kadry.KPZATR.DostepDoDanych
{
    public class DaneZatrudnienie : IDaneZatrudnienie
    {
        #region Private field
        /// <summary>
        /// Database handle set only by the constructor; the transaction methods and the three SQL
        /// lookups all use it.
        /// </summary>
        private DostepBd baza;
        #endregion


        #region Interface IBazaProc methods

        /// <summary>
        /// The connection is opened first and the transaction is then started on it; the returned
        /// flag is whatever DostepBd reports.
        /// </summary>
        public bool OtworzTransakcje()
        {
            baza.OtworzPolaczenie();
            return baza.OtworzTransakcje();
        }

        /// <summary>
        /// Ends the transaction with the caller's zatwierdzic flag before closing the connection,
        /// reversing the order used in OtworzTransakcje.
        /// </summary>
        public void ZamknijTransakcje(bool zatwierdzic)
        {
            baza.ZamknijTransakcje(zatwierdzic);
            baza.ZamknijPolaczenie();
        }

        #endregion


        #region Interface IServiceProc methods


        public KPKHP DajWierszHistoriaPracy(UmowaIdentyfikator umowaId, DateTime dataZmiany)
        {
            // Only the first character of the TypUmowy code is passed, and an empty code would
            // throw IndexOutOfRangeException here.
            return KPKHP.DajObiekt(umowaId.NrEwid, umowaId.TypUmowy.DajKod()[0], umowaId.NrUmowy, dataZmiany);
        }



        public void ZmienHistoriePracy(KPKHP khp)
        {
            // The row is modified under the dataZmiany it already holds, so the caller sets the
            // identifying date on khp itself.
            khp.Modyfikuj(khp.dataZmiany);
        }

        public void DopiszHistoriePracy(KPKHP khp)
        {
            khp.Dopisz();
        }

        public void UsunWierszHistoriiPracy(KPKHP khp)
        {
            khp.Usun();
        }

        public KPKUPiC DajUmowe(UmowaIdentyfikator umowaId)
        {
            // Argument order differs from KPKHP.DajObiekt: the one-character type comes first,
            // then NrEwid and NrUmowy.
            return KPKUPiC.DajObiekt(umowaId.TypUmowy.DajKod()[0], umowaId.NrEwid, umowaId.NrUmowy);
        }

        public KrotkieDaneUmowy DajUmoweKrotkieDane(UmowaIdentyfikator umowaId)
        {
            return KPKUPiC.DajKrotkieDaneUmowy(umowaId);
        }

        public UmowaIdentyfikator DajUmoweWaznaNaDzien(UmowaIdentyfikator umowaZrodlowa, DateTime dzien)
        {
            // Stara finds the source contract by its key. Nowa is left-joined to any contract of
            // the same person, type and PodstDodat whose period covers @3, with a missing
            // DataZakoncz treated as open-ended. Unlike the other overload, DataUmowyDo is not
            // used as an end date here. An unknown source contract gives no rows, while a known
            // one with no covering contract gives one row of NULLs.
            const string sqlPattern = @"SELECT	Nowa.NrEwid, Nowa.TypUmowy, Nowa.NrUmowy
FROM	KPKUPiC Stara
LEFT OUTER JOIN	KPKUPiC Nowa
	ON	Nowa.NrEwid = Stara.NrEwid
	AND	Nowa.TypUmowy = Stara.TypUmowy
	AND	Nowa.PodstDodat = Stara.PodstDodat
	AND @3 BETWEEN Nowa.DataUmowyOd AND COALESCE(Nowa.DataZakoncz, CONVERT(datetime, '9999-01-01', 120))
WHERE	Stara.NrEwid = @0
	AND	Stara.TypUmowy = @1
	AND	Stara.NrUmowy = @2";

            // Parameters are passed as value, DbType and size triples, bound in order to @0
            // through @3.
            DataTable result = baza.PolDajDT_DA(sqlPattern,
                umowaZrodlowa.NrEwid, DbType.Int32, 4,
                umowaZrodlowa.TypUmowy.DajKod(), DbType.AnsiStringFixedLength, umowaZrodlowa.TypUmowy.DajKod().Length,
                umowaZrodlowa.NrUmowy, DbType.AnsiString, umowaZrodlowa.NrUmowy.Length,
                dzien, DbType.DateTime, 4);


            UmowaIdentyfikator umowa = null;
            // A NULL first column comes from the outer join and means no contract covers the day.
            // More than one covering contract yields several rows, and that case also returns
            // null.
            if (result.Rows.Count == 1 && result.Rows[0][0] != DBNull.Value)
            {
                DataRow row = result.Rows[0];
                umowa = new UmowaIdentyfikator();
                // The cast requires the NrEwid column to come back as Int32.
                umowa.NrEwid = (int)row[0];
                umowa.TypUmowy = KPEnumParser.DajTypUmowy(row[1].ToString());
                umowa.NrUmowy = row[2].ToString();
            }

            return umowa;
        }

        public UmowaIdentyfikator DajPoprzedniaUmowe(UmowaIdentyfikator umowaWzorcowa)
        {
            return KPKUPiC.DajPoprzedniaUmowe(umowaWzorcowa);
        }

        public UmowaIdentyfikator DajNastepnaUmowe(UmowaIdentyfikator umowaWzorcowa)
        {
            return KPKUPiC.DajNastepnaUmowe(umowaWzorcowa);
        }

        public UmowaIdentyfikator DajPierwszaUmoweWCiaglosci(UmowaIdentyfikator umowaWzorcowa)
        {
            return KPKUPiC.DajPierwszaUmoweWCiaglosci(umowaWzorcowa);
        }

        public UmowaIdentyfikator DajUmoweWaznaNaDzien(int nrEwid, TypUmowyEnum typUmowy, TypUmowyOPraceEnum podstDodat, DateTime dzien)
        {
            // Takes the contract with the latest DataUmowyOd among those of the same person, type
            // and PodstDodat that started on or before @3 and had not ended before it. The end
            // date is DataZakoncz, then DataUmowyDo, and otherwise the contract is treated as
            // open. Example: one contract ran from day 1 to day 30 and another started on day 31
            // with no end. Asking for day 40 matches only the second, so it is returned.
            const string sqlPattern = @"SELECT	Kupic.NrEwid, Kupic.TypUmowy, Kupic.NrUmowy
FROM	KPKUPiC Kupic
WHERE	Kupic.NrEwid = @0
	AND	Kupic.TypUmowy = @1
	AND	Kupic.PodstDodat = @2
	AND Kupic.DataUmowyOd =	(SELECT	MAX(DataUmowyOd)
							FROM	KPKUPiC kupicWew
							WHERE	kupicWew.NrEwid = Kupic.NrEwid
								AND	KupicWew.TypUmowy = Kupic.TypUmowy
								AND	KupicWew.PodstDodat = Kupic.PodstDodat
								AND	KupicWew.DataUmowyOd <= @3
	                            AND	@3 <= COALESCE(KupicWew.DataZakoncz, KupicWew.DataUmowyDo, CONVERT(datetime, '9999-01-01', 120)))";

            DataTable result = baza.PolDajDT_DA(sqlPattern, 
                nrEwid, DbType.Int32, 4,
                typUmowy.DajKod(), DbType.AnsiStringFixedLength, typUmowy.DajKod().Length,
                podstDodat.DajKod(), DbType.AnsiStringFixedLength, podstDodat.DajKod().Length,
                dzien, DbType.DateTime, 4);


            UmowaIdentyfikator umowa = null;
            // Ties on the maximal DataUmowyOd give several rows and therefore null. No NULL check
            // is needed because there is no outer join.
            if (result.Rows.Count == 1)
            {
                DataRow row = result.Rows[0];
                umowa = new UmowaIdentyfikator();
                umowa.NrEwid = (int)row[0];
                umowa.TypUmowy = KPEnumParser.DajTypUmowy(row[1].ToString());
                umowa.NrUmowy = row[2].ToString();
            }

            return umowa;
        }

        public UmowaIdentyfikator DajOstatniaUmoweWRoku(int nrEwid, TypUmowyEnum typUmowy, TypUmowyOPraceEnum podstDodat, int rok)
        {
            // Chooses the latest-starting contract that began in year @3 or earlier and either has
            // no DataZakoncz or ended by the last day of that year (@4). DataUmowyDo is ignored.
            // For rok R, a contract ending in R+1 is excluded even though it ran through all of R.
            const string sqlPattern = @"SELECT	Kupic.NrEwid, Kupic.TypUmowy, Kupic.NrUmowy
FROM	KPKUPiC Kupic
WHERE	Kupic.NrEwid = @0
	AND	Kupic.TypUmowy = @1
	AND	Kupic.PodstDodat = @2
	AND Kupic.DataUmowyOd =	(SELECT	MAX(DataUmowyOd)
							FROM	KPKUPiC kupicWew
							WHERE	kupicWew.NrEwid = Kupic.NrEwid
								AND	KupicWew.TypUmowy = Kupic.TypUmowy
								AND	KupicWew.PodstDodat = Kupic.PodstDodat
								AND	DATEPART(YEAR, KupicWew.DataUmowyOd) <= @3
								AND	(KupicWew.DataZakoncz IS NULL
									OR	KupicWew.DataZakoncz <= @4))";

            // rok is bound twice: as an int for the DATEPART comparison (@3) and as the last day
            // of that year for the end-date bound (@4).
            DataTable result = baza.PolDajDT_DA(sqlPattern,
                nrEwid, DbType.Int32, 4,
                typUmowy.DajKod(), DbType.AnsiStringFixedLength, typUmowy.DajKod().Length,
                podstDodat.DajKod(), DbType.AnsiStringFixedLength, podstDodat.DajKod().Length,
                rok, DbType.Int32, 4,
                new DateTime(rok, 12, 31), DbType.DateTime, 4);


            UmowaIdentyfikator umowa = null;
            if (result.Rows.Count == 1)
            {
                DataRow row = result.Rows[0];
                umowa = new UmowaIdentyfikator();
                umowa.NrEwid = (int)row[0];
                umowa.TypUmowy = KPEnumParser.DajTypUmowy(row[1].ToString());
                umowa.NrUmowy = row[2].ToString();
            }

            return umowa;
        }

        public KrotkieDaneUmowy DajPropozycjeUmowy(WarunkiPropozycjiUmowy warunki)
        {
            return KPKUPiC.DajDomyslnaUmowe(warunki.NrEwid, warunki.TypUmowy, warunki.TypUmowyOPrace, warunki.PrzedzialCzasu);
        }


        public KrotkieDaneUmowy[] DajDomyslneUmowy(TypUmowyEnum? typUmowyFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, PrzedzialCzasu przedzialCzasuFiltr)
        {
            return KPKUPiC.DajDomyslneUmowy(typUmowyFiltr, typUmowyOPraceFiltr, przedzialCzasuFiltr);
        }

        public KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(int nrEwid, PrzedzialCzasu przedzialCzasuFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, TypUmowyEnum? typUmowyFiltr)
        {
            return KPKUPiC.DajWykazUmowKrotkieDane(nrEwid, przedzialCzasuFiltr, typUmowyOPraceFiltr, typUmowyFiltr);
        }

        public KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(PrzedzialCzasu przedzialCzasuFiltr, TypUmowyOPraceEnum? typUmowyOPraceFiltr, TypUmowyEnum? typUmowyFiltr)
        {
            return KPKUPiC.DajWykazUmowKrotkieDane(przedzialCzasuFiltr, typUmowyOPraceFiltr, typUmowyFiltr);
        }

        public bool CzyOsobaMaUmowe(int nrEwid)
        {
            return KPKUPiC.CzyJestUmowa(nrEwid);
        }

        public UmowaIdentyfikator[] DajUmowyOplacajaceSkladkiEmerytalne(PrzedzialCzasu okresWaznosciUmow)
        {
            return KPKUPiC.DajUmowyOplacajaceSkladkiEmerytalne(okresWaznosciUmow);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// baza is stored without a null check; every transaction and SQL method dereferences it.
        /// </summary>
        public DaneZatrudnienie(DostepBd baza)
        {
            this.baza = baza;
        }

        #endregion

    }
}
