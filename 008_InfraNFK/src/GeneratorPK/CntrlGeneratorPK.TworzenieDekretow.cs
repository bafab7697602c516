/*
 * Builds the decree rows of a posting schema and saves them to the database, working through the
 * shared DSSchematyGenPKWykonanie data set. UtworzDekretySchematu runs for one side, WN or MA, and
 * adds rows to its FKDekretySchematu table, reading Podstawa, Docelowe and the link tables. When
 * target rows must be tied to existing decrees, it first fills PowiazDocelDekret.
 * CzyTworzycDekretyZPowiazan picks between the plain path and the link-driven path, and
 * DajParametryDomyslneDlaDaty builds the date flags passed into it. WstawFKDekretyDoBazy then
 * reads the finished FKDekretySchematu inside one transaction and writes an FKDekrety row for each
 * entry, plus an FKDekretyWaluta row where a currency is set, adding any missing account first.
 */
using System;  
using System.Collections.Generic;  
using System.Linq;  
using Infra.Bezpieczenstwo;  
using Infra.Standardy;  
using Infra.Formy;  
using Infra.Testy;  
using Infra.XInfra.Wspolne;  
using Infra.XInfra;  
using Infra.XInfra.KontrolkaKonto;  
using Infra.NFK.Pomocnicze;  
  
namespace Infra.NFK.GeneratorPK  
{  
    public partial class CntrlGeneratorPK  
    {  
        /// <summary>
        /// Returns how many FKDekretySchematu rows were written, counting one for each row whether
        /// or not a currency row was also added; an empty table returns 0 and opens no transaction.
        /// The first failing account or insert throws out of the loop, so the count is never
        /// returned partially.
        /// </summary>
        int WstawFKDekretyDoBazy(FKDowNag dowodDlaDekretow, DSSchematyGenPKWykonanie dsWykonanie, IRaportPostepu reporter)  
        {  
            int iloscZapisanych = 0;  
  
            if (dsWykonanie.FKDekretySchematu.Count > 0)  
            {  
                reporter.RaportPoczatekPracyEx(dsWykonanie.FKDekretySchematu.Count);  
                reporter.RaportWiadomoscEx("Wprowadzenie dekretów do bazy danych");  
  
                // Nullable .Value throws InvalidOperationException when the document header has no
                // period, before any progress or database work starts.
                int okresO = dowodDlaDekretow.okresO.Value;  
  
                KontrolkaKonto kontoEdit = new KontrolkaKonto(okresO);  
                // A local, sorted copy of the account codes known for the period, used only as a
                // lookup cache so each account missing from it is saved at most once for each
                // call.
                List<string> planKontObcy = XTPKOpis.DajWszystkoSkrotStatusNieMinusJeden(okresO).Select(k => k.Konto).ToList();  
                planKontObcy.Sort();  
  
                // ZatwierdzPrzyDispose is called only after every row has been processed, so an
                // exception from the header, an account save or any insert leaves this scope
                // before that call is reached.
                using (ITransakcjaBD trans = IoC.DajObiekt<ITransakcjaBD>())  
                {  
                    // The header is inserted only when no document with the same period, year,
                    // month and number exists, so the decrees are appended to an existing document
                    // of that key instead of failing on a duplicate header.
                    if (!FKDowNag.CzyIstnieje(dowodDlaDekretow.okresO, dowodDlaDekretow.rok, dowodDlaDekretow.mies, dowodDlaDekretow.dowodNr))  
                    {  
                        dowodDlaDekretow.DopiszNowy();  
                    }  
  
                    // Each schema row maps one-to-one onto an FKDekrety record; the key fields and
                    // position numbers come straight from the schema row, so nrDekretu is the
                    // sequential Lp given when the row was created.
                    foreach (DSSchematyGenPKWykonanie.FKDekretySchematuRow dekret in dsWykonanie.FKDekretySchematu)  
                    {  
                        //Dekret System  
                        FKDekrety dekretSys = new FKDekrety();  
                        dekretSys.okresO = dekret.OkresO;  
                        dekretSys.rok = dekret.Rok;  
                        dekretSys.mies = dekret.Mies;  
                        dekretSys.dowodNr = dekret.DowodNr;  
  
                        dekretSys.nrPozycjiKs = dekret.NrPozycjiSchematu;  
                        dekretSys.nrDekretu = dekret.Lp;  
                        // Nullable columns are copied only when set; otherwise the FKDekrety
                        // property keeps whatever value its constructor gives it.
                        if (!dekret.IsDokLpNull())  
                            dekretSys.dokLp = dekret.DokLp;  
                        dekretSys.dekretLpDz = dekret.DekretLpDz;  
                        dekretSys.dekretDokNr = dekret.DekretDokNr;  
                        dekretSys.dekretDokDtWys = dekret.DekretDokDtWys;  
                        dekretSys.dekretTresc = dekret.DekretTresc;  
                        dekretSys.dekretOpis = dekret.DekretOpis;  
                        if (!dekret.IsKontoWNNull())  
                            dekretSys.kontoWN = dekret.KontoWN;  
                        dekretSys.dekretKwotaWN = dekret.DekretKwotaWN;  
                        if (!dekret.IsKontoMANull())  
                            dekretSys.kontoMA = dekret.KontoMA;  
                        dekretSys.dekretKwotaMA = dekret.DekretKwotaMA;  
                        if (!dekret.IsDekretySySchematuNull())  
                            dekretSys.dekretySySchematu = dekret.DekretySySchematu;  
                        // Only the first element of each tax and exchange-difference column is
                        // stored, so these columns must be non-empty on every row or indexing
                        // throws.
                        dekretSys.podatekWN = dekret.PodatekWN[0];  
                        if (!dekret.IsDataZobPodWNNull())  
                            dekretSys.dataZobPodWN = dekret.DataZobPodWN;  
                        dekretSys.podatekMA = dekret.PodatekMA[0];  
                        if (!dekret.IsDataZobPodMANull())  
                            dekretSys.dataZobPodMA = dekret.DataZobPodMA;  
                        dekretSys.rKursowaWN = dekret.RKursowaWN[0];  
                        dekretSys.rKursowaMA = dekret.RKursowaMA[0];  
  
                        //konta spoza planu kont  
                        if (!string.IsNullOrEmpty(dekretSys.kontoWN))  
                        {  
                            // BinarySearch only gives a meaningful answer if planKontObcy stays
                            // sorted in the list's default string order; the list is sorted once
                            // after it is read, and later inserts keep that order only
                            // because they go at the position the search reports.
                            int kontoSearch = planKontObcy.BinarySearch(dekretSys.kontoWN);  
                            // A negative result means the code is not in the cache, so the account
                            // is written through the account control before the decree that uses
                            // it.
                            if (kontoSearch < 0)  
                            {  
                                kontoEdit.Text = "";  
                                kontoEdit.Text = dekretSys.kontoWN;  
                                Exception ex = null;  
                                bool zapisOk;  
                                // Both a thrown exception and a false return end in the same
                                // InvalidOperationException naming the account; the original
                                // exception, if any, is kept as the inner exception.
                                try  
                                {  
                                    zapisOk = kontoEdit.ZapiszKonta();  
                                }  
                                catch (Exception e)  
                                {  
                                    zapisOk = false;  
                                    ex = e;  
                                }  
                                if (!zapisOk)  
                                {  
                                    throw new InvalidOperationException("Nie udało się dopisać konta: " + dekretSys.kontoWN, ex);  
                                }  
                                // The negative search result is the bitwise complement of the
                                // insertion point. For example, searching ["100","200"] for "150"
                                // returns -2, and -(-2)-1 gives index 1, which keeps the list
                                // sorted.
                                kontoSearch = -kontoSearch - 1;  
                                planKontObcy.Insert(kontoSearch, dekretSys.kontoWN);  
                            }  
                        }  
                        // Same check for the MA account. When both sides use one new account, the
                        // WN pass has already inserted it, so it is not saved twice.
                        if (!string.IsNullOrEmpty(dekretSys.kontoMA))  
                        {  
                            int kontoSearch = planKontObcy.BinarySearch(dekretSys.kontoMA);  
                            if (kontoSearch < 0)  
                            {  
                                kontoEdit.Text = "";  
                                kontoEdit.Text = dekretSys.kontoMA;  
                                Exception ex = null;  
                                bool zapisOk;  
                                try  
                                {  
                                    zapisOk = kontoEdit.ZapiszKonta();  
                                }  
                                catch (Exception e)  
                                {  
                                    zapisOk = false;  
                                    ex = e;  
                                }  
                                if (!zapisOk)  
                                {  
                                    throw new InvalidOperationException("Nie udało się dopisać konta: " + dekretSys.kontoMA, ex);  
                                }  
                                kontoSearch = -kontoSearch - 1;  
                                planKontObcy.Insert(kontoSearch, dekretSys.kontoMA);  
                            }  
                        }  
  
                        // The decree is inserted before its currency row, which reuses the
                        // decree's key fields copied just below.
                        dekretSys.Dopisz();  
  
                        //Waluta  
                        if (!dekret.IsSyWalWNNull() || !dekret.IsSyWalMANull())  
                        {  
                            FKDekretyWaluta dekretWalSys = new FKDekretyWaluta();  
                            dekretWalSys.okresO = dekretSys.okresO;  
                            dekretWalSys.rok = dekretSys.rok;  
                            dekretWalSys.mies = dekretSys.mies;  
                            dekretWalSys.dowodNr = dekretSys.dowodNr;  
  
                            dekretWalSys.nrPozycjiKs = dekretSys.nrPozycjiKs;  
                            dekretWalSys.nrDekretu = dekretSys.nrDekretu;  
  
                            // A missing foreign amount becomes 0, which makes the rate branch
                            // below fall to its else case even if a symbol is present.
                            dekretWalSys.dekretKwotaWalWN = dekret.IsKwotaWalWNNull() == false ? dekret.KwotaWalWN : 0;  
                            dekretWalSys.syWalWN = dekret.IsSyWalWNNull() == false ? dekret.SyWalWN : null;  
                            // The rate is derived only when there is a symbol and a non-zero
                            // foreign amount, so the division never has a zero divisor. Example:
                            // 1000.00 / 230.00 = 4.3478260…, rounded away from zero to 4 decimals
                            // gives 4.3478. The rate date is the document's preparation date with
                            // the time removed.
                            if (dekretWalSys.syWalWN != null && dekretWalSys.dekretKwotaWalWN.Value != Decimal.Zero)  
                            {  
                                dekretWalSys.dekretDataKursuWN = Convert.ToDateTime(dowodDlaDekretow.dowodDtSporzadzenia.Value.Date);  
                                dekretWalSys.kursWN = Convert.ToDouble(Math.Round(dekretSys.dekretKwotaWN.Value / dekretWalSys.dekretKwotaWalWN.Value, 4, MidpointRounding.AwayFromZero));  
                                dekretWalSys.kursJednPrzelWN = 1;  
                            }  
                            else  
                            {  
                                dekretWalSys.dekretDataKursuWN = null;  
                                dekretWalSys.kursWN = 0;  
                                dekretWalSys.kursJednPrzelWN = 0;  
                            }  
                            // The bank table is left null and its name empty on both sides, since
                            // the rate comes from the amounts rather than from a rate table.
                            dekretWalSys.tKursuBankWN = null;  
                            dekretWalSys.tKursuNzWN = "";  
                            dekretWalSys.dekretKwotaWalMA = dekret.IsKwotaWalMANull() == false ? dekret.KwotaWalMA : 0;  
                            dekretWalSys.syWalMA = dekret.IsSyWalMANull() == false ? dekret.SyWalMA : null;  
                            if (dekretWalSys.syWalMA != null && dekretWalSys.dekretKwotaWalMA.Value != Decimal.Zero)  
                            {  
                                dekretWalSys.dekretDataKursuMA = Convert.ToDateTime(dowodDlaDekretow.dowodDtSporzadzenia.Value.Date);  
                                dekretWalSys.kursMA = Convert.ToDouble(Math.Round(dekretSys.dekretKwotaMA.Value / dekretWalSys.dekretKwotaWalMA.Value, 4, MidpointRounding.AwayFromZero));  
                                dekretWalSys.kursJednPrzelMA = 1;  
                            }  
                            else  
                            {  
                                dekretWalSys.dekretDataKursuMA = null;  
                                dekretWalSys.kursMA = 0;  
                                dekretWalSys.kursJednPrzelMA = 0;  
                            }  
                            dekretWalSys.tKursuBankMA = null;  
                            dekretWalSys.tKursuNzMA = "";  
                            // The settlement (Rozl) fields start as exact copies of the booking
                            // amounts, symbols and rates for both sides.
                            dekretWalSys.dekretKwotaWalRozlWN = dekretWalSys.dekretKwotaWalWN;  
                            dekretWalSys.syWalRozlWN = dekretWalSys.syWalWN;  
                            dekretWalSys.kursRozlWN = dekretWalSys.kursWN;  
                            dekretWalSys.kursJednPrzelRozlWN = dekretWalSys.kursJednPrzelWN;  
                            dekretWalSys.dekretKwotaWalRozlMA = dekretWalSys.dekretKwotaWalMA;  
                            dekretWalSys.syWalRozlMA = dekretWalSys.syWalMA;  
                            dekretWalSys.kursRozlMA = dekretWalSys.kursMA;  
                            dekretWalSys.kursJednPrzelRozlMA = dekretWalSys.kursJednPrzelMA;  
                            dekretWalSys.operZaloz = upr.Login;  
                            dekretWalSys.dataCzasZaloz = DateTime.Now;  
  
                            dekretWalSys.Dopisz();  
                        }  
  
                        iloscZapisanych++;  
                        // Progress advances by one per schema row, matching the total passed to
                        // RaportPoczatekPracyEx.
                        reporter.RaportPostepEx(1);  
                    }  //foreach (DSSchematyGenPKWykonanie.FKDekretySchematuRow dekret in dsWykonanie.FKDekretySchematu)  
  
                    trans.ZatwierdzPrzyDispose();  
                }  
            }  //if (dsWykonanie.FKDekretySchematu.Count > 0)  
  
            return iloscZapisanych;  
        }  
  
        /// <summary>
        /// Looks up eight global document settings for the period by their fixed codes; each one
        /// found sets its matching flag from aktywny. Settings not found leave that flag at the
        /// value ParametryWDomDaty starts with, and a found setting with a null aktywny makes
        /// .Value throw.
        /// </summary>
        private ParametryWDomDaty DajParametryDomyslneDlaDaty(int okresO)  
        {  
            ParametryWDomDaty parametryWDom = new ParametryWDomDaty();  
  
            FKZarzadzanieDowGlob zarzadzanieDowGlob200 = FKZarzadzanieDowGlob.DajObiekt(okresO, "200WDOM(D)");  
            if (zarzadzanieDowGlob200 != null)  
                parametryWDom.Par200WDom = zarzadzanieDowGlob200.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob210 = FKZarzadzanieDowGlob.DajObiekt(okresO, "210WDOM(D)");  
            if (zarzadzanieDowGlob210 != null)  
                parametryWDom.Par210WDom = zarzadzanieDowGlob210.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob220 = FKZarzadzanieDowGlob.DajObiekt(okresO, "220WDOM(D)");  
            if (zarzadzanieDowGlob220 != null)  
                parametryWDom.Par220WDom = zarzadzanieDowGlob220.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob230 = FKZarzadzanieDowGlob.DajObiekt(okresO, "230WDOM(D)");  
            if (zarzadzanieDowGlob230 != null)  
                parametryWDom.Par230WDom = zarzadzanieDowGlob230.aktywny.Value;  
  
            FKZarzadzanieDowGlob zarzadzanieDowGlob300 = FKZarzadzanieDowGlob.DajObiekt(okresO, "300WDOM(D)");  
            if (zarzadzanieDowGlob300 != null)  
                parametryWDom.Par300WDom = zarzadzanieDowGlob300.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob310 = FKZarzadzanieDowGlob.DajObiekt(okresO, "310WDOM(D)");  
            if (zarzadzanieDowGlob310 != null)  
                parametryWDom.Par310WDom = zarzadzanieDowGlob310.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob320 = FKZarzadzanieDowGlob.DajObiekt(okresO, "320WDOM(D)");  
            if (zarzadzanieDowGlob320 != null)  
                parametryWDom.Par320WDom = zarzadzanieDowGlob320.aktywny.Value;  
            FKZarzadzanieDowGlob zarzadzanieDowGlob330 = FKZarzadzanieDowGlob.DajObiekt(okresO, "330WDOM(D)");  
            if (zarzadzanieDowGlob330 != null)  
                parametryWDom.Par330WDom = zarzadzanieDowGlob330.aktywny.Value;  
  
            return parametryWDom;  
        }  
  
        /// <summary>
        /// True when any one of six algorithm settings (decree text, description, WN tax, MA tax,
        /// document number, issue date) is set to the Dekret code, meaning at least one field must
        /// be read from an existing decree, so rows are built from the link tables.
        /// </summary>
        bool CzyTworzycDekretyZPowiazan(FKGeneratorPKDef pkDef)  
        {  
            bool tworzycDekretyZPowiazan;  
  
            if (pkDef.pKAlgTrescdekret == PKAlgTrescOpisTranEnumRozszerzenia.DajKod(PKAlgTrescOpisTranEnum.Dekret) ||  
                pkDef.pKAlgOpisDekret == PKAlgTrescOpisTranEnumRozszerzenia.DajKod(PKAlgTrescOpisTranEnum.Dekret) ||  
                pkDef.pKPodatekAlgWN == PKPodatekAlgWMEnumRozszerzenia.DajKod(PKPodatekAlgWMEnum.Dekret) ||  
                pkDef.pKPodatekAlgMA == PKPodatekAlgWMEnumRozszerzenia.DajKod(PKPodatekAlgWMEnum.Dekret) ||  
                pkDef.pKAlgDokNr == PKAlgDokNrEnumRozszerzenia.DajKod(PKAlgDokNrEnum.Dekret) ||  
                pkDef.pKAlgDokDtWys == PKAlgDokDtWysEnumRozszerzenia.DajKod(PKAlgDokDtWysEnum.Dekret))  
            {  
                tworzycDekretyZPowiazan = true;  
            }  
            else  
            {  
                tworzycDekretyZPowiazan = false;  
            }  
  
            return tworzycDekretyZPowiazan;  
        }  //private bool CzyTworzycDekretyZPowiazan(FKGeneratorPKDef pkDef)  
  
        /// <summary>
        /// Adds rows for one side to dsWykonanie.FKDekretySchematu and returns nothing. Rows from
        /// earlier calls on the same data set stay, so calling it for WN and then MA adds both
        /// sides to one table, and rows are matched to this schema line by nrPozycjiKs and
        /// nrDekretu.
        /// </summary>
        void UtworzDekretySchematu(FKGeneratorPKDef pkDef, FKDowNag dowodDlaDekretow, StronaEnum strona,  
            DefinicjaPlanuKont planKontOkresO, ParametryWDomDaty parametryWDomDaty, DSSchematyGenPKWykonanie dsWykonanie)  
        {  
            // When the side has no position type configured, no rows are added for it and no other
            // work is done.
            if (strona == StronaEnum.WN && String.IsNullOrEmpty(pkDef.pKPozycjaWN) ||  
                strona == StronaEnum.MA && String.IsNullOrEmpty(pkDef.pKPozycjaMA))  
            {  
                //nie będziemy tworzyć dekretów dla tej strony  
                return;  
            }  
  
            string bazaWgKonta;  
  
            PKPozycjaWMEnum pkPozycjaEWM;  
            if (strona == StronaEnum.WN)  
            {  
                pkPozycjaEWM = PKPozycjaWMEnumParser.Parse(pkDef.pKPozycjaWN);  
            }  
            else  
            {  
                pkPozycjaEWM = PKPozycjaWMEnumParser.Parse(pkDef.pKPozycjaMA);  
            }  
            // The position type picks the source table. Wyksiegowanie, Techniczny and Korekta use
            // base rows with their own accounts; Przeksiegowanie and Doksiegowanie use target
            // rows; DaneKonto uses base rows with the account from the definition. Any other value
            // throws ArgumentException.
            switch (pkPozycjaEWM)  
            {  
                case PKPozycjaWMEnum.Wyksiegowanie:  
                case PKPozycjaWMEnum.Techniczny:  
                case PKPozycjaWMEnum.Korekta:  
                    bazaWgKonta = "Podstawa";  
                    break;  
                case PKPozycjaWMEnum.Przeksiegowanie:  
                case PKPozycjaWMEnum.Doksiegowanie:  
                    bazaWgKonta = "Docelowe";  
                    break;  
                case PKPozycjaWMEnum.DaneKonto:  
                    bazaWgKonta = "Wskazane";  
                    break;  
                default:  
                    throw new ArgumentException("Nieznana wartość PK Pozycja");  
            }  
  
            bool tworzycDekretyZPowiazan = CzyTworzycDekretyZPowiazan(pkDef);  
  
            // In link mode with target rows, the target-to-decree links must exist before the loop
            // at the end reads PowiazDocelDekret, so they are derived here from the base links of
            // the matching base row.
            if (tworzycDekretyZPowiazan && bazaWgKonta == "Docelowe")  
            {  
                bool kopiujCalosc = false;  
                bool podzielStosunkiem = false;  
  
                // The label function's type picks the split: 'O' copies every link in
                // PowiazPodstDekret, while 'R' uses PowiazPodstRDekret. No function, no type or
                // any other type adds no links here.
                if (!String.IsNullOrEmpty(pkDef.kodFunkcjiEtykiet))  
                {  
                    // The label function is found by its period, group and code.
                    FKEtykietyFunkcjeWyk etykietaFWyk = FKEtykietyFunkcjeWyk.DajObiekt(pkDef.okresOEtykiety.Value, pkDef.grupaEtykiet, pkDef.kodFunkcjiEtykiet);  
                    if (etykietaFWyk.typFunkcji.HasValue)  
                    {  
                        switch (etykietaFWyk.typFunkcji.Value)  
                        {  
                            case 'O':  
                                kopiujCalosc = true;  
                                break;  
                            case 'R':  
                                podzielStosunkiem = true;  
                                break;  
                        }  
                    }  
                }  
  
                if (kopiujCalosc || podzielStosunkiem)  
                {  
                    foreach (DSSchematyGenPKWykonanie.DoceloweRow doc in dsWykonanie.Docelowe)  
                    {  
                        DSSchematyGenPKWykonanie.PodstawaRow pods = dsWykonanie.Podstawa.FindByIdPodstawy(doc.IdPodstawy);  
  
                        // A target row belongs to this schema line only through its base row,
                        // since the target row itself does not carry the position and decree
                        // numbers.
                        if (pods.NrPozycjiKsSchematu == pkDef.nrPozycjiKs &&  
                            pods.NrDekretuSchematu == pkDef.nrDekretu)  
                        {  
                            if (kopiujCalosc)  
                            {  
                                foreach (DSSchematyGenPKWykonanie.PowiazPodstDekretRow podDekr in pods.GetPowiazPodstDekretRows())  
                                {  
                                    DSSchematyGenPKWykonanie.PowiazDocelDekretRow paDek = dsWykonanie.PowiazDocelDekret.NewPowiazDocelDekretRow();  
                                    paDek.IdPodstawy = doc.IdPodstawy;  
                                    paDek.IdDocelowe = doc.IdDocelowe;  
                                    paDek.Lp = podDekr.Lp;  
                                    if (!podDekr.IsSyWalNull())  
                                    {  
                                        paDek.SyWal = podDekr.SyWal;  
                                    }  
                                    // Each decree's share of the base amount is carried over to
                                    // the target in proportion, multiplying before dividing and
                                    // rounding to 3 decimals. Example: decree 300 of a base of
                                    // 1000 moved to a target of 400 gives 300*400/1000 = 120.000.
                                    paDek.KwotaDocelowa = Math.Round(podDekr.Kwota * doc.Kwota / pods.Kwota, 3, MidpointRounding.AwayFromZero);  
                                    if (!podDekr.IsKwotaWalNull())  
                                    {  
                                        // The foreign amount is split the same way but only when
                                        // the link has one.
                                        paDek.KwotaWalDocelowa = Math.Round(podDekr.KwotaWal * doc.KwotaWal / pods.KwotaWal, 3, MidpointRounding.AwayFromZero);  
                                    }  
  
                                    dsWykonanie.PowiazDocelDekret.AddPowiazDocelDekretRow(paDek);  
                                }  
                            }  
                            else if (podzielStosunkiem)  
                            {  
                                foreach (DSSchematyGenPKWykonanie.PowiazPodstRDekretRow podDekR in pods.GetPowiazPodstRDekretRows())  
                                {  
                                    DSSchematyGenPKWykonanie.PowiazDocelDekretRow paDek = dsWykonanie.PowiazDocelDekret.NewPowiazDocelDekretRow();  
                                    paDek.IdPodstawy = doc.IdPodstawy;  
                                    paDek.IdDocelowe = doc.IdDocelowe;  
                                    paDek.Lp = podDekR.Lp;  
                                    if (!podDekR.IsSyWalNull())  
                                    {  
                                        paDek.SyWal = podDekR.SyWal;  
                                    }  
                                    // Same proportional split as the copy branch, but taken from
                                    // the PowiazPodstRDekret link rows.
                                    paDek.KwotaDocelowa = Math.Round(podDekR.Kwota * doc.Kwota / pods.Kwota, 3, MidpointRounding.AwayFromZero);  
                                    if (!podDekR.IsKwotaWalNull())  
                                    {  
                                        paDek.KwotaWalDocelowa = Math.Round(podDekR.KwotaWal * doc.KwotaWal / pods.KwotaWal, 3, MidpointRounding.AwayFromZero);  
                                    }  
  
                                    dsWykonanie.PowiazDocelDekret.AddPowiazDocelDekretRow(paDek);  
                                }  
                            }  
                            else  
                            {  
                                throw new InvalidOperationException();  
                            }  
                        }  
                    }  
                }  
            }  //if (tworzycDekretyZPowiazan && bazaWgKonta == "Docelowe")  
  
            // Plain path: one row for each matching base or target row, with no existing decree
            // passed in.
            if (!tworzycDekretyZPowiazan)  
            {  
                if (bazaWgKonta != "Docelowe")  
                {  
                    //Podstawa, Wskazane - tabela DSSchematyGenPK.Podstawa  
                    foreach (DSSchematyGenPKWykonanie.PodstawaRow pods in dsWykonanie.Podstawa)  
                    {  
                        if (pods.NrPozycjiKsSchematu == pkDef.nrPozycjiKs &&  
                            pods.NrDekretuSchematu == pkDef.nrDekretu)  
                        {  
                            DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretSchematu = dsWykonanie.FKDekretySchematu.NewFKDekretySchematuRow();  
  
                            // Lp is the table's row count plus one, taken before the Add below, so
                            // rows are numbered 1, 2, 3… across every call sharing this data set;
                            // the first row gets 1 and later WstawFKDekretyDoBazy stores it as
                            // nrDekretu.
                            int lp = dsWykonanie.FKDekretySchematu.Count + 1;  
                            string konto;  
                            if (bazaWgKonta == "Wskazane")  
                            {  
                                // Wskazane takes the account configured for this side of the
                                // definition; Podstawa takes the base row's own account.
                                konto = strona == StronaEnum.WN ? pkDef.pKKontoWN : pkDef.pKKontoMA;  
                            }  
                            else  
                            {  
                                konto = pods.Konto;  
                            }  
                            // Null currency columns become a null symbol, a null foreign amount
                            // and a false exchange-difference flag.
                            string syWal = pods.IsSyWalNull() ? null : pods.SyWal;  
                            decimal? kwotaWal = pods.IsKwotaWalNull() == false ? pods.KwotaWal : (decimal?)null;  
                            bool rKursowa = pods.IsRKursowaNull() == false && pods.RKursowa;  
  
                            // The same account, amount, currency, foreign amount and flag are
                            // passed in both parameter groups, and the side in strona tells the
                            // call which one applies; IdDocelowe and the existing decree are both
                            // null here.
                            UzupelnijFKDekretSchematu(pkDef, dowodDlaDekretow, strona,  
                                lp, pods.IdPodstawy, null,  
                                konto, pods.Kwota, syWal, kwotaWal, rKursowa,  
                                konto, pods.Kwota, syWal, kwotaWal, rKursowa,  
                                dekretSchematu, null, parametryWDomDaty, planKontOkresO);  
  
                            dsWykonanie.FKDekretySchematu.AddFKDekretySchematuRow(dekretSchematu);  
                        }  
                    }  
                }  
                else  
                {  
                    //Docelowe - tabela DSSchematyGenPK.Docelowe  
                    foreach (DSSchematyGenPKWykonanie.DoceloweRow doc in dsWykonanie.Docelowe)  
                    {  
                        // The base row gives the schema line to match and the currency data, while
                        // the account and amount come from the target row.
                        DSSchematyGenPKWykonanie.PodstawaRow pods = dsWykonanie.Podstawa.FindByIdPodstawy(doc.IdPodstawy);  
  
                        if (pods.NrPozycjiKsSchematu == pkDef.nrPozycjiKs &&  
                            pods.NrDekretuSchematu == pkDef.nrDekretu)  
                        {  
                            DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretSchematu = dsWykonanie.FKDekretySchematu.NewFKDekretySchematuRow();  
  
                            int lp = dsWykonanie.FKDekretySchematu.Count + 1;  
                            string syWal = pods.IsSyWalNull() ? null : pods.SyWal;  
                            decimal? kwotaWal = pods.IsKwotaWalNull() == false ? pods.KwotaWal : (decimal?)null;  
                            bool rKursowa = pods.IsRKursowaNull() == false && pods.RKursowa;  
  
                            // The target row's account and amount are used, together with the base
                            // row's currency symbol, foreign amount and flag.
                            UzupelnijFKDekretSchematu(pkDef, dowodDlaDekretow, strona,  
                                lp, doc.IdPodstawy, doc.IdDocelowe,  
                                doc.Konto, doc.Kwota, syWal, kwotaWal, rKursowa,  
                                doc.Konto, doc.Kwota, syWal, kwotaWal, rKursowa,  
                                dekretSchematu, null, parametryWDomDaty, planKontOkresO);  
  
                            dsWykonanie.FKDekretySchematu.AddFKDekretySchematuRow(dekretSchematu);  
                        }  
                    }  
                }  
            }  //if (!tworzycDekretyZPowiazan)  
            else  
            {  
                //tworzycDekretyZPowiazan  
                //dekrety pierwotne  
                if (bazaWgKonta != "Docelowe")  
                {  
                    //Podstawa, Wskazane - tabela DSSchematyGenPK.PowiazPodstDekret  
                    foreach (DSSchematyGenPKWykonanie.PowiazPodstDekretRow podDekr in dsWykonanie.PowiazPodstDekret)  
                    {  
                        // The link reaches its base row through the typed data set's relation, not
                        // through a search by id.
                        DSSchematyGenPKWykonanie.PodstawaRow pods = podDekr.PodstawaRow;  
                        if (pods.NrPozycjiKsSchematu == pkDef.nrPozycjiKs &&  
                            pods.NrDekretuSchematu == pkDef.nrDekretu)  
                        {  
                            //sprawdz czy powiazanie z faktycznym dekretem  
                            DSSchematyGenPKWykonanie.FKDekretyDaneRow dekretFaktyczny = dsWykonanie.FKDekretyDane.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu((short)podDekr.OkresO, podDekr.Rok, podDekr.Mies, podDekr.DowodNr, (short)podDekr.NrPozycjiKs, (short)podDekr.NrDekretu);  
  
                            DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretSchematu = dsWykonanie.FKDekretySchematu.NewFKDekretySchematuRow();  
  
                            int lp = dsWykonanie.FKDekretySchematu.Count + 1;  
                            string konto;  
                            if (bazaWgKonta == "Wskazane")  
                            {  
                                konto = strona == StronaEnum.WN ? pkDef.pKKontoWN : pkDef.pKKontoMA;  
                            }  
                            else  
                            {  
                                konto = pods.Konto;  
                            }  
                            string syWal = pods.IsSyWalNull() ? null : pods.SyWal;  
                            decimal? kwotaWal = pods.IsKwotaWalNull() == false ? pods.KwotaWal : (decimal?)null;  
                            bool rKursowa = pods.IsRKursowaNull() == false && pods.RKursowa;  
  
                            // The link's amount replaces the base amount, so a base row tied to
                            // several decrees gives several schema rows whose amounts come from
                            // those links.
                            UzupelnijFKDekretSchematu(pkDef, dowodDlaDekretow, strona,  
                                lp, podDekr.IdPodstawy, null,  
                                konto, podDekr.Kwota, syWal, kwotaWal, rKursowa,  
                                konto, podDekr.Kwota, syWal, kwotaWal, rKursowa,  
                                dekretSchematu, dekretFaktyczny, parametryWDomDaty, planKontOkresO);  
  
                            dsWykonanie.FKDekretySchematu.AddFKDekretySchematuRow(dekretSchematu);  
                        }  
                    }  
                }  
                else  
                {  
                    //dekrety docelowe  
                    //Docelowe - tabela DSSchematyGenPK.PowiazDocelDekret  
                    foreach (DSSchematyGenPKWykonanie.PowiazDocelDekretRow poDoDek in dsWykonanie.PowiazDocelDekret)  
                    {  
                        DSSchematyGenPKWykonanie.DoceloweRow doc = poDoDek.DoceloweRow;  
                        DSSchematyGenPKWykonanie.PodstawaRow pods = dsWykonanie.Podstawa.FindByIdPodstawy(doc.IdPodstawy);  
  
                        if (pods.NrPozycjiKsSchematu == pkDef.nrPozycjiKs &&  
                            pods.NrDekretuSchematu == pkDef.nrDekretu)  
                        {  
                            // The target link shares IdPodstawy and Lp with the base link it came
                            // from, so this finds the base link and, through its key fields, the
                            // existing decree.
                            DSSchematyGenPKWykonanie.PowiazPodstDekretRow powPodDekr = dsWykonanie.PowiazPodstDekret.FindByIdPodstawyLp(poDoDek.IdPodstawy, poDoDek.Lp);  
                            //szuka istniejacego dekretu  
                            DSSchematyGenPKWykonanie.FKDekretyDaneRow dekretFaktyczny = dsWykonanie.FKDekretyDane.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu((short)powPodDekr.OkresO, powPodDekr.Rok, powPodDekr.Mies, powPodDekr.DowodNr, (short)powPodDekr.NrPozycjiKs, (short)powPodDekr.NrDekretu);  
  
                            DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretSchematu = dsWykonanie.FKDekretySchematu.NewFKDekretySchematuRow();  
  
                            int lp = dsWykonanie.FKDekretySchematu.Count + 1;  
                            string syWal = pods.IsSyWalNull() ? null : pods.SyWal;  
                            decimal? kwotaWal = pods.IsKwotaWalNull() == false ? pods.KwotaWal : (decimal?)null;  
                            bool rKursowa = pods.IsRKursowaNull() == false && pods.RKursowa;  
  
                            // The amount is the proportional KwotaDocelowa worked out when the
                            // link was built, with the target row's account and the base row's
                            // currency data.
                            UzupelnijFKDekretSchematu(pkDef, dowodDlaDekretow, strona,  
                                lp, poDoDek.IdPodstawy, poDoDek.IdDocelowe,  
                                doc.Konto, poDoDek.KwotaDocelowa, syWal, kwotaWal, rKursowa,  
                                doc.Konto, poDoDek.KwotaDocelowa, syWal, kwotaWal, rKursowa,  
                                dekretSchematu, dekretFaktyczny, parametryWDomDaty, planKontOkresO);  
  
                            dsWykonanie.FKDekretySchematu.AddFKDekretySchematuRow(dekretSchematu);  
                        }  
                    }  
                }  
            }  
        }  
    }  
}  
