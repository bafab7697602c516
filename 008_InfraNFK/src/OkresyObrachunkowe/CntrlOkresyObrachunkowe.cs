/*
 * Closes and opens accounting periods for the NFK module. Closing first checks that the period's
 * reporting months 0 to 90 all have status ZK. It then runs one database transaction that copies
 * account rows into the next period, rebuilds that period's opening-balance (BO) document and
 * entries from this period's balances, and sets the module period to Z. Opening sets or creates
 * the module period with status O and writes reporting months 0, each calendar month, 90 and 91.
 * When a previous period exists, it also copies parameters, a fixed list of tables and the BO
 * definition from earlier periods. Both methods take a period id, read login and database access
 * from the shared Uprawnienia object, and report through dialogs owned by the given parent window.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using System.Linq;
using System.Collections.Generic;
using Infra.Formy;

namespace Infra.NFK.OkresyObrachunkowe
{
    /// <summary>
    /// Kontroler ustawień okresów modułu NFK
    /// </summary>
    public class CntrlOkresyObrachunkowe
    {
        /// <summary>
        /// Supplies the operator login stamped on written rows and, through DajDostepBd(), the
        /// database access every SQL statement in both methods goes through.
        /// </summary>
        readonly Uprawnienia upr;
        readonly Infra.XInfra.XOkresy okres;

        /// <summary>
        /// Keeps both arguments exactly as given with no checks, so a null upr only fails later,
        /// when a method reads upr.Login or calls DajDostepBd().
        /// </summary>
        public CntrlOkresyObrachunkowe(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Funkcja zwraca uchwyt do kontrolera modułu FK
        /// </summary>
        static public CntrlOkresyObrachunkowe DajUchwyt(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            // Builds a new controller on every call; no instance is cached or shared between
            // callers.
            return new CntrlOkresyObrachunkowe(upr, okres);
        }

        /// <summary>
        /// Funkcja zamyka okres
        /// </summary>
        public void ZamknijOkres(int okres, IWin32Window oknoRodzica)
        {
            // Nothing is read or written unless the user answers Yes; any other answer ends the
            // method with no effect.
            if (Infra.Standardy.OknaDialogowe.QuestionSzablon("Zamknąć okres dla modułu NFK?", "Zamknięcie okresu", oknoRodzica) == System.Windows.Forms.DialogResult.Yes)
            {
                Infra.XInfra.XOkresy okr = Infra.XInfra.XOkresy.DajXOkres(okres);

                // Loads every reporting-month row of the period being closed into a fresh dataset,
                // so open months can be found before anything is written.
                DSZamkniecie dsZamkniecie = new DSZamkniecie();
                FKOkresySprawozdawcze.DajWszystko(dsZamkniecie, okres);

                // sprawdzenie miesięcy sprawozdawczych
                for (int i = 0; i < dsZamkniecie.FKOkresySprawozdawcze.Rows.Count; i++)
                {
                    // Months 0 to 90 must have status ZK, and month 91 lies outside this range and
                    // never blocks closing. Example: month 5 with status N stops the close, while
                    // month 91 with status O does not.
                    if (dsZamkniecie.FKOkresySprawozdawcze[i].Mies >= 0 && dsZamkniecie.FKOkresySprawozdawcze[i].Mies <= 90 && dsZamkniecie.FKOkresySprawozdawcze[i].Status != "ZK")
                    {
                        // The return happens before any connection or transaction is opened, so an
                        // open month leaves the database untouched.
                        Infra.Standardy.OknaDialogowe.AsteriskSzablon("Istnieją miesiące sprawozdawcze niezamknięte w okresie. Zamknij wszystkie miesiące sprawozdawcze", "Uwaga", oknoRodzica);
                        return;
                    }
                }

                // Only the Yes answer leads into the closing steps below; with any other answer
                // the method returns without writing anything.
                if (Infra.Standardy.OknaDialogowe.QuestionSzablon("Czy tworzyć BO bez konwersji z dokładnością do ostatniej analityki do rejestru ‘BO’ czy z konwersją kont?" +
                    "\r\nTAK - tworzy BO bez konwersji" +
                    "\r\nNIE - tworzy BO z konwersją", "Zamknięcie okresu", oknoRodzica) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Connection and transaction are opened before the first statement so steps 1
                    // to 6 share one transaction; the try below ends it on both success and
                    // failure.
                    upr.DajDostepBd().OtworzPolaczenie();
                    upr.DajDostepBd().OtworzTransakcje();

                    // Steps 1 and 2 copy XTPKOpis and FKTPKDefinicjaKonta rows into period okres+1
                    // with the current login and time. They skip any account already present
                    // there, so a repeated close adds only accounts that are new since the last
                    // run. The later BO steps read the next period's DataOd from XOkresy for the
                    // BO dates and the lowest Rok among its reporting months for the year.
                    try
                    {
                        //1
                        upr.DajDostepBd().PolBezW(

    @"INSERT INTO XTPKOpis
SELECT @0+1
      ,[Poziom]
      ,[SySlow]
	  ,Konto	
      ,[NzKonta]
      ,[NzPelnaKonta]
      ,[KontoParent]
      ,[Analityka]
      ,[StatusDopisaniaInt]
      ,[Ksiegowalny]
      ,[TpKonta]
      ,[RdKonta]
      ,[StronaSalda]
      ,[TypSalda]
      ,[JakieSaldo]
      ,[Walutowe]
      ,[KartotekaRozr]
      ,[Rozrachunkowe]
      ,[RodzRozrach]
      ,[Blokada]
      ,[Komentarz512]
      ,[OperZaloz]
      ,[DataCzasZaloz]
      ,[Nieczynne]
      ,@1 as Oper
      ,getdate() as DataCzas
  FROM [XTPKOpis]
  where OkresO=@0 
		and (select COUNT(*) 
			 from XTPKOpis t1 
			 where t1.OkresO=@0+1 
				and t1.Konto = XTPKOpis.Konto
			)= 0", okres, DbType.Int32, 4, upr.Login, DbType.String, upr.Login.Length);

                        //2
                        upr.DajDostepBd().PolBezW(
    @"insert into [FKTPKDefinicjaKonta]
SELECT @0+1
		,[Konto]
      ,[Poziom]
      ,[RodzDefAnal]
      ,[RodzAktWgListy]
      ,[SySlow]
      ,[TypSymb]
      ,[DlSymb]
      ,[Obraz]
      ,[OperZaloz]
      ,[DataCzasZaloz]
      ,@1 as Oper
      ,getdate() as DataCzas
  FROM [FKTPKDefinicjaKonta]
  where OkresO=@0
  and (select COUNT(*) from [FKTPKDefinicjaKonta] k1 
		where k1.OkresO=@0+1 and k1.Konto = [FKTPKDefinicjaKonta].Konto)=0", okres, DbType.Int32, 4, upr.Login, DbType.String, upr.Login.Length);


                        // 3 - usuwa wszystkie dowody BO w następnym okresie
                        upr.DajDostepBd().PolBezW("delete FKDekrety where DowodNr='BO' and OkresO= @0+1", okres, DbType.Int32, 4);
                        // Steps 3 to 5 rebuild the opening balance. First all BO entries and then
                        // the BO header of okres+1 are deleted, so a repeated close replaces them
                        // rather than doubling them. Each account's balance is its summed WN minus
                        // summed MA entries in okres. The header's WN total adds positive balances
                        // and its MA total adds negated negative ones. The entries give one row
                        // per non-zero account, on WN when positive or on MA with the absolute
                        // amount, numbered in account order. Example: WN 500, MA 200 gives WN 300;
                        // WN 100, MA 400 gives MA 300.
                        upr.DajDostepBd().PolBezW("delete FKDowNag where DowodNr='BO' and OkresO= @0+1", okres, DbType.Int32, 4, upr.Login, DbType.String, upr.Login.Length);


                        //4 - dopisanie dowodu bilansu 
                        upr.DajDostepBd().PolBezW(

    @"INSERT INTO FKDowNag 
VALUES (
	@0+1,--OkresO
	(SELECT TOP(1) Rok FROM FKOkresySprawozdawcze WHERE OkresO=@0+1 ORDER BY Rok),--Rok
	0,--Mies
	'BO',--DowodNr
	'NFK-A', --SyDanych
	1, --OkresStatusRej
	'BZ',--DowodStatus
	'BO',--SyRejestru 
	null,--SyDokumentu 
	0,--DowodLpDz
	(SELECT TOP(1) DowodLpDzKolWpr FROM FKDowNag WHERE OkresO=@0+1 ORDER BY DowodLpDzKolWpr desc), --DowodLpDzKolWpr
	(SELECT DataOd FROM XOkresy WHERE OkresO=@0+1),--DowodDtSporzadzenia
	(SELECT DataOd FROM XOkresy WHERE OkresO=@0+1),--DowodDtOperacji
	GETDATE(),--DowodDtWpisuWKsiegach
	'Bilans otwarcia', --DowodTresc
	'', --DowodOpis
	(SELECT SUM(ISNULL(KWN.DekretKwotaWN,0) - ISNULL(KMA.DekretKwotaMA,0) )
	FROM XTPKOpis
		OUTER APPLY 
		(	SELECT 
				KontoWN, 
				SUM(DekretKwotaWN) as DekretKwotaWN
			FROM FKDekrety 
			WHERE OKRESO=@0 AND KontoWN=Konto
			GROUP BY KontoWN
		) KWN
		OUTER APPLY 
		(	SELECT 
				KontoMA, 
				SUM(DekretKwotaMA) as DekretKwotaMA
			FROM FKDekrety 
			WHERE OKRESO=@0 AND KontoMA=Konto
			GROUP BY KontoMA
		) KMA
	WHERE XTPKOpis.OkresO=@0
		AND (ISNULL(KWN.DekretKwotaWN,0)- ISNULL(KMA.DekretKwotaMA,0)) > 0
	),--DowodObWN
	(SELECT SUM( - ISNULL(KWN.DekretKwotaWN,0) + ISNULL(KMA.DekretKwotaMA,0) )
	FROM XTPKOpis
		OUTER APPLY 
		(	SELECT 
				KontoWN, 
				SUM(DekretKwotaWN) as DekretKwotaWN
			FROM FKDekrety 
			WHERE OKRESO=@0 AND KontoWN=Konto
			GROUP BY KontoWN
		) KWN
		OUTER APPLY 
		(	SELECT 
				KontoMA, 
				SUM(DekretKwotaMA) as DekretKwotaMA
			FROM FKDekrety 
			WHERE OKRESO=@0 AND KontoMA=Konto
			GROUP BY KontoMA
		) KMA
	WHERE XTPKOpis.OkresO=@0
		AND (ISNULL(KWN.DekretKwotaWN,0)- ISNULL(KMA.DekretKwotaMA,0)) < 0
	),--DowodObMA
	@1,--OperRejestrujacy
	GETDATE(),--DowodDtrejestracji
	'',--OperZatwierdzajacy
	null, --DowodDtZatwierdzenia
	'', --OperKsiegujacy
	null, --DowodDtKsiegowania
	0, --TrybEdycji
	'',--OperEdycji
	null, --DowodDtEdycji
	0, --Korekta
	null,--DowKorOkresO
	null,--DowKorMies
	null,--DowKorRok
	null,--DowKorDowodNr
	1,--DowodNrStos
	1,--BzBo
	@1, --Oper
    getdate() --DataCzas
	)", okres, DbType.Int32, 4, upr.Login, DbType.String, upr.Login.Length);

                        //5 - dopisywanie dekretów BO
                        upr.DajDostepBd().PolBezW(
    @"INSERT INTO FKDekrety
SELECT 
	@0+1 OkresO,
	Rok.Rok,
	0 Mies,
	'BO' DowodNr,
	1 NrPozycjiKs,
	ROW_NUMBER() OVER (ORDER BY ISNULL(KontoWN, KontoMA)) NrDekretu,
	null DokLp,
	0 AS DekretLpDz,
	'BO' DekretDokNr,
	XOkresy.DataOd  DekretDokDtWys,
	'Bilans otwarcia' DekretTresc,
	'' DekretOpis,
	CASE WHEN (ISNULL(SUM(KWN.DekretKwotaWN),0) - ISNULL(SUM(KMA.DekretKwotaMA),0)) >0 
		THEN KontoWN 
		ELSE NULL END AS KontoWN,
	CASE WHEN (ISNULL(SUM(KWN.DekretKwotaWN),0) - ISNULL(SUM(KMA.DekretKwotaMA),0)) >0 
		THEN ISNULL(SUM(KWN.DekretKwotaWN),0) - ISNULL(SUM(KMA.DekretKwotaMA),0) 
		ELSE 0 END AS KwotaWN,
	CASE WHEN (ISNULL(SUM(KWN.DekretKwotaWN),0) - ISNULL(SUM(KMA.DekretKwotaMA),0)) <0 
		THEN KontoMA 
		ELSE NULL END AS KontoMA,
	CASE WHEN (ISNULL(SUM(KWN.DekretKwotaWN),0) - ISNULL(SUM(KMA.DekretKwotaMA),0)) <0 
		THEN -ISNULL(SUM(KWN.DekretKwotaWN),0) + ISNULL(SUM(KMA.DekretKwotaMA),0) 
		ELSE 0 END AS KwotaMA,
	null DekretySySchematu,
	'' PodatekWN,
	null DataZobPodWN,
	'' PodatekMA,
	null DataZobPodMA,
	'' RKursowaWN,
	'' RKursowaMA,
	@1 OperZaloz,
	GETDATE() DataCzasZaloz,
	@1 Oper,
	GETDATE() DataCzas
FROM XTPKOpis
OUTER APPLY (SELECT TOP(1) Rok FROM FKOkresySprawozdawcze WHERE OkresO=@0+1 ORDER BY Rok) Rok
LEFT OUTER JOIN XOkresy ON XOkresy.OkresO=@0+1
OUTER APPLY 
(	SELECT 
		KontoWN, 
		SUM(DekretKwotaWN) as DekretKwotaWN
	FROM FKDekrety 
	WHERE OKRESO=@0 AND KontoWN=Konto
	GROUP BY KontoWN
) KWN
OUTER APPLY 
(	SELECT 
		KontoMA, 
		SUM(DekretKwotaMA) as DekretKwotaMA
	FROM FKDekrety 
	WHERE OKRESO=@0 AND KontoMA=Konto
	GROUP BY KontoMA
) KMA
WHERE XTPKOpis.OkresO=@0
	AND (ISNULL(KWN.DekretKwotaWN,0)- ISNULL(KMA.DekretKwotaMA,0) <>0)
GROUP BY 
Rok.Rok, XOkresy.DataOd, KWN.KontoWN, KMA.KontoMA",
    okres, DbType.Int32, 4, upr.Login, DbType.String, upr.Login.Length);

                        //6 - zmiana statusu okresu na 'Z'
                        XOkresyModuly xokOp = XOkresyModuly.DajOkres(okres, "NFK");
                        // Records the last operation date of the closed period, read through
                        // FKDowNag, together with who closed it and when.
                        xokOp.dataOstOper = FKDowNag.DajDateOstOper(okres);
                        xokOp.operZamkn = upr.Login;
                        xokOp.dataZamkn = DateTime.Now;
                        // Status Z marks the NFK module period as closed; OtworzOkres sets it back
                        // to O.
                        xokOp.status = "Z";
                        xokOp.oper = upr.Login;
                        xokOp.dataCzas = DateTime.Now;
                        // Saved inside the same try as the SQL steps, so a failure here also
                        // reaches the catch block.
                        xokOp.Modyfikuj(upr);

                        // The transaction is ended with true only after every step ran without an
                        // exception; the catch block passes false instead.
                        upr.DajDostepBd().ZamknijTransakcje(true);
                        upr.DajDostepBd().ZamknijPolaczenie();

                        Infra.Standardy.OknaDialogowe.AsteriskSzablon("Okres zamknięty", "Zamknięcie okresu", oknoRodzica);
                    }

                    catch (Exception e)
                    {
                        // Any exception from steps 1 to 6 lands here. The transaction is ended
                        // with false and the connection closed before the error dialog shows the
                        // exception to the user.
                        upr.DajDostepBd().ZamknijTransakcje(false);
                        upr.DajDostepBd().ZamknijPolaczenie();
                        Infra.Standardy.OknaDialogowe.ErrorSzablon("Okres nie został zamknięty z powodu błędu", "Zamknięcie okresu", oknoRodzica, e);
                    }
                }
            }

        }

        /// <summary>
        /// Opens period okres for NFK without asking for confirmation and without calling
        /// OtworzTransakcje, so each write below stands on its own. Copying from earlier periods
        /// happens only when a previous period id is found, or in the special case for period 0.
        /// </summary>
        public void OtworzOkres(int okres, IWin32Window oknoRodzica)
        {
            // One dataset is reused to load both the global and the color parameters of the
            // previous period.
            var dsparam = new OkresyObrachunkowe.DSOtwarciexsd();
            // -1 means no previous period; every copy step below checks poprzOkr >= 0.
            int poprzOkr = -1;
            try
            {
                // A null result and any exception both leave poprzOkr at -1, so a first period
                // opens without copying from anything.
                int tmpPoprzOkr = XOkresy.DajPoprzedniOkresO(okres) ?? -1;
                poprzOkr = tmpPoprzOkr;


            }
            catch
            {
                //poprzedni okres nie istnieje - brak identyfikatora poprzedniego okresu
            }
            // The period's start and end dates drive the module record's year and month and the
            // range of reporting months written below.
            Infra.XInfra.XOkresy okr = Infra.XInfra.XOkresy.DajXOkres(okres);

            // On reopening, only the opening operator, times and status O are set on the loaded
            // record before it is saved.
            if (XOkresyModuly.CzyIstnieje("NFK", okres))
            {
                XOkresyModuly xok = XOkresyModuly.DajOkres(okres, "NFK");
                xok.operOtw = upr.Login;
                xok.dataOtw = DateTime.Now;
                xok.oper = upr.Login;
                xok.dataCzas = DateTime.Now;
                xok.status = "O";
                xok.Modyfikuj(upr);
            }
            else
            {
                // A new record takes its year and month from the period start and status O, with
                // NullData and empty operator names in the closing-related fields.
                XOkresyModuly xOkresyModuly = new XOkresyModuly("NFK", okres, okr.dataOd.Year, okr.dataOd.Month,
                "O", upr.Login, DateTime.Now, XOkresyModuly.NullData, "", XOkresyModuly.NullData, "", XOkresyModuly.NullData, upr.Login, DateTime.Now);

                xOkresyModuly.DopiszOtworz(upr);
            }

            // dopisanie okresu sprawozdawczego na okres
            DateTime d = okr.dataOd;
            FKOkresySprawozdawcze os;

            // najpierw dopisuje (lub modyfikuje) mies. 0
            os = new FKOkresySprawozdawcze(okres, d.Year, 0, "NFK", "O", false, false, upr.Login, DateTime.Now, Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), upr.Login, DateTime.Now);
            // Each reporting-month row is inserted if missing; otherwise it is passed to Modyfikuj
            // with the freshly built values, so reopening rewrites existing months instead of
            // failing on a duplicate.
            if (!FKOkresySprawozdawcze.CzyIstnieje(os.okresO, os.rok, os.mies)) os.Dopisz();
            else os.Modyfikuj();

            // dopisuje miesiące
            do
            {
                // Calendar months get status N, unlike months 0, 90 and 91, which get O.
                os = new FKOkresySprawozdawcze(okres, d.Year, d.Month, "NFK", "N", false, false, upr.Login, DateTime.Now, Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), upr.Login, DateTime.Now);
                if (!FKOkresySprawozdawcze.CzyIstnieje(os.okresO, os.rok, os.mies)) os.Dopisz();
                else os.Modyfikuj();

                // The do-while writes at least one month even when dataDo is not after dataOd.
                // Example: a period from the first of a month to the last day of the twelfth month
                // writes months 1 to 12, because the next first-of-month is not before dataDo. The
                // year comes from each month's own date, so a period crossing a year end stores
                // the right year per month.
                d = d.AddMonths(1);

            } while (d < okr.dataDo);

            // dopisuje miesiąc 90 pierwsza wersja sprawozdania 
            os = new FKOkresySprawozdawcze(okres, okr.dataDo.Year, 90, "NFK", "O", false, false, upr.Login, DateTime.Now, Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), upr.Login, DateTime.Now);
            // Months 90 and 91 are stored under the year of the period end, not the start.
            if (!FKOkresySprawozdawcze.CzyIstnieje(os.okresO, os.rok, os.mies)) os.Dopisz();
            else os.Modyfikuj();

            // dopisuje miesiąc 91 pierwsza wersja - korygująca
            os = new FKOkresySprawozdawcze(okres, okr.dataDo.Year, 91, "NFK", "O", false, false, upr.Login, DateTime.Now, Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), "", Convert.ToDateTime("1-1-1753"), upr.Login, DateTime.Now);
            if (!FKOkresySprawozdawcze.CzyIstnieje(os.okresO, os.rok, os.mies)) os.Dopisz();
            else os.Modyfikuj();


            //Kopiowanie parametrów globalnych
            if (poprzOkr >= 0)
            {
                // Only parameters whose syParam is not yet defined in the new period are copied,
                // so values already set there are kept. Each copied row gets the new period id,
                // the current time and the login.
                FKParGlob.DajWszystko(poprzOkr, dsparam);
                foreach (DSOtwarciexsd.FKParGlobRow drPG in dsparam.FKParGlob.Rows)
                {
                    FKParGlob par = FKParGlob.DataRow2FKParGlob(drPG);
                    if (!FKParGlob.CzyIstnieje(okres, par.syParam))
                    {
                        par.okresO = okres;
                        par.dataCzas = DateTime.Now;
                        par.oper = upr.Login;
                        par.Dopisz();
                    }
                }
            }

            // zapisywanie parametrów z kolorami
            if (poprzOkr >= 0) // jest poprzedni okres
            {

                // najpierw definicja kolorów
                FKParKolory.DajWszystko(poprzOkr, dsparam);
                // Colors follow the same rule keyed by syParam; without a previous period, the
                // default colors are installed instead.
                foreach (DSOtwarciexsd.FKParKoloryRow drPG in dsparam.FKParKolory.Rows)
                {
                    FKParKolory par = FKParKolory.DataRow2FKParKolory(drPG);
                    if (!FKParKolory.CzyIstnieje(okres, par.syParam))
                    {
                        par.okresO = okres;
                        par.dataCzas = DateTime.Now;
                        par.oper = upr.Login;
                        par.Dopisz();
                    }
                }
            }
            else CntrlFKParKolory.DajUchwyt(upr, XOkresy.DajXOkres(okres)).Install(); // nie ma poprzedniego okresu to dopisywanie domyślnych parametrów

            // Changes poprzOkr only in that one case, which lets the table copy, the BO definition
            // and the FKRdekrety updates below use period 1 as their source.
            if (okres == 0 && poprzOkr == -1) poprzOkr = 1; // okres '2020', a tworzy się pierwszy '0'

            // kopiowanie tabel i sprawdzenie definicji kont bilansu otwarcia
            if (poprzOkr >= 0)
            {

                // The copy form is disposed when the block ends, after the tables are copied and
                // the BO definition step has finished.
                using (FrmNFKOkresyModulyKopiowanieTabel frmNFKOkresyModulyKopiowanieTabel = new FrmNFKOkresyModulyKopiowanieTabel())
                {
                    #region Lista tabel do kopiowania

                    // Each entry names one table to copy from the previous period; the list order
                    // is the order handed to KopiujTabele.
                    List<KlasyUlotne.NFKTabelaDoKopiowania> tabeleDoKopiowania = new List<KlasyUlotne.NFKTabelaDoKopiowania>();
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachTran", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKObEw", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTPKOpis", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachunkiGrupy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachunkiCechy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKTPKDefinicjaKonta", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTPKOpisJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XSlAnal", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTPKPrzeciwstawne", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKObrotySaldaWzorce", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XSlAnalJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestryRodzaje", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKObrotySaldaWzorceSzablony", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKwotyDoDekretacji", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKPozEwidencjiVat", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWskVatOpod", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKSchematyWykaz", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKlasyfikatoryPozDok", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKGrupyDok", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKFormatyNumDok", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabKursowBanki", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestry", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestryRodzajeJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestryObEw", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestryJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKDokumenty", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejestryDokumenty", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabKonwWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabKonwSymbole", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKSchematyDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborDokWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKSchematyDefDU", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKSchematyDefKont", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborDokDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborKontWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborObEwWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborObEwDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZarzadzanieDowGrupy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWyborKontDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZarzadzanieDowGlob", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZarzadzanieDowOper", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZarzadzanieDowOperKlucze", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKartotekiWzorce", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKragKosztowyWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKartotekiWzorceSzablony", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKragKosztowyDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKragKosztowyRejestry", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKOkresyStatusyRejestracji", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKParGrunty", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKEtykietyFunkcjeWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKDokumentyJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKDziennikiWzorce", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKDziennikiWzorceSzablony", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKGeneratorPKAlgorytmy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKGeneratorPKRodzaj", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKGeneratorPKWykaz", upr));    
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKGeneratorPKDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKKontaDU", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKOkresyWarstwyRoz", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKVatSumyWzorzec", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKVatSumy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejVatSumy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRejVatSumyStawki", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachunkiWzorce", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachunkiWzorceJez", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKRozrachunkiWzorceSzablony", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKVatSymbOperacji", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKVatWzorce", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKVatWzorceSzablony", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWartDomObrotyOkresy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWartDomyslneFun", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKObrotySaldaSelekcjaWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKObrotySaldaSelekcjaDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKWartDomyslnePar", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZnacznikiGrupa", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKZnacznikiWykaz", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XIDokObceGrupy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XIDokObceKwoty", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XIDokObceObiekty", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XIDokObceRejestrySchematy", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XRaportySort", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabWskWyk", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabWskWart", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XTabWskSymbole", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKEtykietyFunkcjeGdzie", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKEtykietyFunkcjeJakKonta", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKEtykietyFunkcjeJakSlowniki", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKEtykietyFunkcjeParam", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("FKFormularzePodatkowePozDef", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("HBParGlob", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("HBWBKontoParametr", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("HBWBOperacjaSchemat", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("HBWBKontrahentSchemat", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XSlObiektyDekretacjiKP", upr));
                    tabeleDoKopiowania.Add(new KlasyUlotne.NFKTabelaDoKopiowania("XSlObiektyDekretacjiKP2", upr));
                    #endregion

                    // Passes the list together with two empty arrays, the new period id and the
                    // previous period id.
                    frmNFKOkresyModulyKopiowanieTabel.KopiujTabele(tabeleDoKopiowania.ToArray(), new KlasyUlotne.NFKTabelaDoKopiowania[] { }, new KlasyUlotne.NFKTabelaDoKopiowania[] { }, okres, poprzOkr, oknoRodzica);

                    // The BO definition is taken from the period before poprzOkr, so two earlier
                    // periods are needed; a null result or an exception leaves -1 here.
                    int poprzOkrDoBO = -1;
                    try
                    {
                        poprzOkrDoBO = XOkresy.DajPoprzedniOkresO(poprzOkr) ?? -1;
                    }
                    catch
                    {
                    }

                    if (poprzOkrDoBO >= 0)
                    {
                        RaportPostepuDialog raportPostepuDialog = new RaportPostepuDialog();
                        raportPostepuDialog.Text = "Definicja bilansu otwarcia";
                        raportPostepuDialog.InformacjaPoczatkowa = "Tworzenie definicji bilansu otwarcia wg poprzedniego okresu...";
                        // The dialog shows a marquee bar and offers no cancel button while the
                        // definition is copied.
                        raportPostepuDialog.MoznaAnulowac = false;
                        raportPostepuDialog.StylPaskaPostepu = System.Windows.Forms.ProgressBarStyle.Marquee;
                        // Runs inside the progress dialog. KopiujDefinicjeBO gets the period
                        // before the previous one, the previous one and the new one, and its
                        // return value is read back from the dialog's Wynik.
                        raportPostepuDialog.Logika = (Infra.Standardy.IRaportPostepu reporter) =>
                        {
                            Infra.NFK.GeneratorPK.CntrlGeneratorPK ustawienia = new GeneratorPK.CntrlGeneratorPK(upr, Infra.XInfra.XOkresy.DajXOkres(okres));
                            return ustawienia.KopiujDefinicjeBO(poprzOkrDoBO, poprzOkr, okres);
                        };

                        DialogResult wynikOperacji = raportPostepuDialog.ShowDialog(oknoRodzica);

                        // Abort means the logic failed and Blad holds the error shown to the user;
                        // results other than Abort and OK show nothing.
                        if (wynikOperacji == DialogResult.Abort)
                        {
                            Standardy.OknaDialogowe.ErrorSzablon("Nie udało się utworzyć definicji dla bilansu otwarcia", raportPostepuDialog.Blad);
                        }

                        else if (wynikOperacji == DialogResult.OK)
                        {
                            // Wynik is read as a string array of warnings; any other type gives
                            // null and no message.
                            string[] wynik = raportPostepuDialog.Wynik as string[];

                            // Shows at most five warnings and counts the rest. Example: 8 entries
                            // show the first 5, then a note that 3 more exist.
                            if (wynik != null && wynik.Length > 0)
                            {
                                MessageBox.Show(oknoRodzica, "Definicja została zaktualizowana, ale zgłoszono następujące błedy i / lub uwagi:" +
                                    Environment.NewLine + string.Join(Environment.NewLine, wynik.Take(5)) + (wynik.Length > 5 ? Environment.NewLine + "... istnieje jeszcze " + (wynik.Length - 5) + " wpisów" : ""),
                                    "Aktualizacja definicji BO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }

                    }
                    else
                    {
                        // Reached when no period exists before poprzOkr: the tables were still
                        // copied, but no BO definition is built.
                        MessageBox.Show(oknoRodzica, "Nie istnieje definicja dla bilansu otwarcia", "Otwarcie okresu obrachunkowego FK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }



                    // Runs only when a previous period exists; an error is shown but does not stop
                    // or undo anything done earlier in the method.
                    try
                    {

                // Here @0 is the previous period and @1 the new one. Rows whose OstatniOkresO is
                // the previous period move to the new period, and KontoDataDo is set to the new
                // period's DataOd; rows with other values stay as they are.
                upr.DajDostepBd().PolBezW("update FKRdekrety set OstatniOkresO=@1 , KontoDataDo=(select DataOd from XOkresy where OkresO=@1) where OstatniOkresO=@0", poprzOkr, DbType.Int32, 4, okres, DbType.Int32, 4);
                upr.DajDostepBd().PolBezW("update FKRdekretyRozliczenia set OstatniOkresO=@1 , KontoDataDo=(select DataOd from XOkresy where OkresO=@1) where OstatniOkresO=@0", poprzOkr, DbType.Int32, 4, okres, DbType.Int32, 4);
                    }
                    catch(Exception ex)
                    {
                        OknaDialogowe.ErrorSzablon("Nieudana aktualizacja tabel FKRDekrety i FKRdekretyRozliczenia", "Wystąpił błąd", oknoRodzica, ex);
                    }
            }
        }
    }
}
