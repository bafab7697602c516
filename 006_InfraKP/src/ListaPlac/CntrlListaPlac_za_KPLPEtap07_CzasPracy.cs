/*
 * Adds payroll-list components tagged with stage "10" from three sources: loan instalments and
 * interest, hours per pay component taken from the work-time register, and remote-work amounts.
 * The loan methods each pick a database connection in the same way. They use the "ProgPS_ConnStr"
 * global parameter if it is present, otherwise the user's own database access. They hand that
 * connection and the user's rights to the static RdPotrPM and KdPotrPM types before calling any of
 * their queries. The work-time method clears its own earlier stage-"10" entries before writing new
 * ones. The remote-work loop runs only for register 'P'.
 */
using System;
using System.Data;
using C1.Win.C1TrueDBGrid;
using Infra;
using Infra.Formy;

namespace Infra.KP.ListaPlac
{
    using Infra.KP.Dziedzinowa;
    using Infra.Standardy;
    using Infra.KP.Kadry.KPEKP.Model;
    using Infra.KP.Kadry.KPEKP.Logika;
    using Infra.Typy;
    using Infra.XInfra.XKP.StrukturyDanychKP;
    using Infra.XInfra.XKP;
    using Infra.XInfra;
    using Infra.Narzedzia;
    using C1.C1Report;

    using KPEnumRozszerzenia = Infra.XInfra.XKP.StrukturyDanychKP.KPEnumRozszerzenia;


    public partial class CntrlListaPlac
    {
        /// <summary>
        /// For the calendar month of the list's payout date, finds RdPotrPM records with a
        /// repayment date in that month. For each one, it fetches the matching KdPotrPM rows for
        /// this employee. Each row becomes two list components, instalment and interest, and is
        /// then stamped with this list's identity.
        /// </summary>
        private void KPLPEtap10_pozyczki(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, string pNrUmowyWyplaty, int pIndeksK)
        {
            String connStrPS = "";
            // A failed parameter lookup is treated the same as an empty value and is not reported,
            // so the code falls back to the user's database.
            try
            {
                connStrPS = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "ProgPS_ConnStr").tekstParam;
            }
            catch { connStrPS = ""; }
            Infra.Bazy.DostepBd BazaPS = null;

            if (connStrPS == null || connStrPS.Length==0)
            {
                BazaPS = upr.DajDostepBd();
            }
            else
            {
                BazaPS = Infra.Bazy.FabrykaDostepu.DajDostepBd(connStrPS);
            }
            // Both static types must receive the connection and rights before the queries below,
            // because those queries run against whatever was set last.
            RdPotrPM.SetBaza(BazaPS);
            RdPotrPM.SetUprawnienia(upr);
            KdPotrPM.SetBaza(BazaPS);
            KdPotrPM.SetUprawnienia(upr);
            // Requires the list register to exist and to carry a payout date; otherwise the
            // `.Value` access throws.
            DateTime DataWyplaty =  KPWyplatyRejestr.DajObiekt(pOkres, pRejestr, pRok, pMiesiac, pNrListy).dataWyplaty.Value;
            // First and last day of the payout month: a payout on the 15th of a 30-day month gives
            // the 1st to the 30th. AddMonths(1).AddDays(-1) also handles 28- and 29-day months.
            DateTime datapocz =new DateTime( DataWyplaty.Year, DataWyplaty.Month, 1);
            DateTime dataKonc = datapocz.AddMonths(1).AddDays(-1);
            RdPotrPM[] RdPotrPMs = RdPotrPM.DajDataSplatyOdWPrzedziale(datapocz, dataKonc);
            //Pętla po dyspozycjach obowiązujących w miesiącu.
            if (RdPotrPMs == null)
                return;
            // A null array ends the method above; an empty array simply skips the loop.
            for (int j = 0; j < RdPotrPMs.Length; j++)
            {
                KdPotrPM[] umorzeniaRata = KdPotrPM.DajObiektyRokNrDyspNrEwidBezNrListy(RdPotrPMs[j].rok.Value, RdPotrPMs[j].nrDyspozycji.Value, pNrEwid);
                if (umorzeniaRata != null)
                {
                    for (int i = 0; i < umorzeniaRata.Length; i++)
                    {
                        // Source document number in the form year, slash, disposition number
                        // padded to five digits; disposition 42 gives ".../00042".
                        String nrListy = umorzeniaRata[i].rok.Value.ToString() + "/" + umorzeniaRata[i].nrDyspozycji.Value.ToString("00000");
                       
                        // The due year and month come from the payout date, not from
                        // pRok/pMiesiac, so the two can differ from the settlement period.
                        DopiszWyplatyPM(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pNrUmowyWyplaty, pIndeksK,
                        umorzeniaRata[i].skl_KwotaRaty, nrListy, umorzeniaRata[i].nrParyFK, "10", umorzeniaRata[i].kwotaRaty.Value,datapocz.Year,datapocz.Month);

                        // Same call for the interest component; a zero instalment or zero interest
                        // is skipped inside DopiszWyplatyPM.
                        DopiszWyplatyPM(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pNrUmowyWyplaty, pIndeksK,
                        umorzeniaRata[i].skl_KwotaOdsetek, nrListy, umorzeniaRata[i].nrParyFK, "10", umorzeniaRata[i].kwotaOdsetek.Value, datapocz.Year, datapocz.Month);

                        // These fields are set only after both components are written. If a write
                        // throws, the row is left unstamped.
                        umorzeniaRata[i].rokObrach = pRok;
                        umorzeniaRata[i].miesiacObrach = pMiesiac;
                        umorzeniaRata[i].nrListy = pNrListy;
                        // The payout date is stored as text in yyyyMMdd form, with the operator
                        // login upper-cased below.
                        umorzeniaRata[i].dataListyPlac = DataWyplaty.ToString("yyyyMMdd");
                        umorzeniaRata[i].operatorPlac = upr.Login.ToUpper();
                        umorzeniaRata[i].Modyfikuj();

                    }
                }
            }
        }
        /// <summary>
        /// Inserts one list component of a fixed kind: base 'P', contract type '1', payment
        /// document "PP". The same value goes into the list, currency and balance amounts. A zero
        /// value writes nothing.
        /// </summary>
        private void DopiszWyplatyPM(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, string pNrUmowyWyplaty,
                                int pIndeksK, string pKodSkPl, string pNrDokum, string pOpisPozycji, string pEtap, decimal pWartosc
                                ,int pRokNalezny,int pMiesNalezny)
        {
            // Used as the exchange rate to the balance currency. A rate of 1 matches copying
            // pWartosc unchanged into wartoscBilansowa.
            int BasePos = 1;
            if (pWartosc == 0)
                return;
            string waluta;
            // A missing component definition, or any other failure while reading it, falls back to
            // "PLN".
            try
            {
                waluta = XInfra.XSlSkPl.DajObiekt(pKodSkPl).syWaluty;
            }
            catch { waluta = "PLN"; }
            KPWyplatySkladniki sIns = new KPWyplatySkladniki()
            {
                dataCzas = DateTime.Now,
                dniRobAbsencji = 0,
                godzRobAbsencji = 0,
                idPozycjiLP = 0,
                iloscDniPracy = 0,
                indeksK = pIndeksK,
                kodSkPl = pKodSkPl,
                kolejnoscObliczania = 0,
                kolejnoscPotracania = 0,
                kursDoWalutyBilansowej = BasePos,
                kursDoWalutyLP = 0,
                kwartalNalezny =0,
                mcNalezny =pMiesNalezny,
                mcObrach =pMiesiac,
                nrAbsencji = null,
                nrDokumZrodlo = pNrDokum,
                nrEwid =pNrEwid,
                nrListy =pNrListy,
                nrUmowy =pNrUmowyWyplaty,
                nrUmowyWyplaty =pNrUmowyWyplaty,
                nrZasilku =null,
                okresAbsDo =null,
                okresAbsOd =null,
                okresO =pOkres,
                opisPozycji=pOpisPozycji,
                pochodzenieEtap=pEtap,
                podstDodat ='P',
                rejestrLP =pRejestr,
                rokNalezny =pRokNalezny,
                rokObrach =pRok,
                symbDokPlac ="PP",
                syWaluty = waluta,
                typUmowy ='1',
                wartoscBilansowa =pWartosc,
                wartoscLP =pWartosc,
                wartoscWalutyLP =pWartosc
            };
            // The id returned by DopiszAutoLP is not kept here, unlike in KPLPEtap10_CzasPracy,
            // because the object is not modified afterwards.
            sIns.DopiszAutoLP();
        }

        /// <summary>
        /// Withdraws the loan payouts for every employee on the given list, using the same
        /// connection choice as KPLPEtap10_pozyczki.
        /// </summary>
        private void KPLPEtap10_pozyczkiWycofajWszystko( int pRok, int pMiesiac, int pNrListy)
        {
            String connStrPS = "";
            try
            {
                connStrPS = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "ProgPS_ConnStr").tekstParam;
            }
            catch { connStrPS = ""; }
            Infra.Bazy.DostepBd BazaPS = null;

            if (connStrPS == null || connStrPS.Length == 0)
            {
                BazaPS = upr.DajDostepBd();
            }
            else
            {
                BazaPS = Infra.Bazy.FabrykaDostepu.DajDostepBd(connStrPS);
            }
            KdPotrPM.SetBaza(BazaPS);
            KdPotrPM.SetUprawnienia(upr);
            KdPotrPM.WycofajWyplateWszystkich(pRok, pMiesiac, pNrListy);
        }
        /// <summary>
        /// Same as KPLPEtap10_pozyczkiWycofajWszystko, but limited to one employee number.
        /// </summary>
        private void KPLPEtap10_pozyczkiWycofajNrEwid(int pRok, int pMiesiac, int pNrListy, int pNrEwid)
        {
            String connStrPS = "";
            try
            {
                connStrPS = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "ProgPS_ConnStr").tekstParam;
            }
            catch { connStrPS = ""; }
            Infra.Bazy.DostepBd BazaPS = null;

            if (connStrPS == null || connStrPS.Length == 0)
            {
                BazaPS = upr.DajDostepBd();
            }
            else
            {
                BazaPS = Infra.Bazy.FabrykaDostepu.DajDostepBd(connStrPS);
            }
            KdPotrPM.SetBaza(BazaPS);
            KdPotrPM.SetUprawnienia(upr);
            KdPotrPM.WycofajWyplateNrEwid(pRok, pMiesiac, pNrListy,pNrEwid);
        }

          /// <summary>
          /// Rebuilds hour entries for one contract and month. It loads the work-time register into
          /// a schedules dataset, turns it into print rows, and sums the hours per pay component.
          /// It then replaces the stage-"10" list entries for those components.
          /// </summary>
          private void KPLPEtap10_CzasPracy(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy,int pNrEwid, string pNrUmowyWyplaty, char pPodstDodat, int pIndeksK,string pnrUmowyUmowy="")
        {
            char TypUmowy = '1';
            // An empty contract number means the contract whose register is read is the payout
            // contract itself.
            if (pnrUmowyUmowy == "")
                pnrUmowyUmowy = pNrUmowyWyplaty;
            CntrlHarmonogramy ch = new CntrlHarmonogramy(upr, okres);
            DSHarmonogramy Harmonogram = new DSHarmonogramy();
            
            Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator UmowaVal = new Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator(pNrEwid, TypUmowy, pnrUmowyUmowy);
            RokMiesiac Okres = new RokMiesiac(pRok, pMiesiac);
            // Fills Harmonogram.KPCzPEwid, which the next call reads; the order of these two calls
            // matters.
            ch.DajDaneEwidencjaCzasuPracy(Harmonogram.KPCzPEwid, UmowaVal, Okres);

            KPCzPEwidWydrukDanePracy[] skladniki= ch.DajDaneDoWydrukuKPCzPEwid(UmowaVal, Okres, Harmonogram.KPCzPEwid );
            KPCzPEwidWydrukZestawienieWgSklanikow zkpr= ch.WyliczGodzinyPracySkladnikowKPCzpEwidWydruk(skladniki);

            // usun poprzedni automat 
            for (int i = 0; i < zkpr.SkladnikiPracy.Length; i++)
            {
                // The first pass only deletes. Entries from any stage other than "10" are left in
                // place.
                KPWyplatySkladniki sWyplaty = KPWyplatySkladniki.DajDlaNrEwidKodSkladnikaIndeksK(pOkres, pRejestr, pRok, pMiesiac, pNrListy, pNrEwid,
                    zkpr.SkladnikiPracy[i].KodSkladnika, pIndeksK, pNrUmowyWyplaty);
                if (sWyplaty != null && sWyplaty.pochodzenieEtap == "10")
                    sWyplaty.Usun();
            }
            // Deleting everything first lets a component code that occurs twice accumulate. The
            // first occurrence creates the entry, and the second finds it with stage "10" and adds
            // to it. A single delete-and-insert pass would instead wipe the first occurrence.
            for (int i = 0; i < zkpr.SkladnikiPracy.Length; i++)
            {
                KPWyplatySkladniki sWyplaty = KPWyplatySkladniki.DajDlaNrEwidKodSkladnikaIndeksK(pOkres, pRejestr, pRok, pMiesiac, pNrListy, pNrEwid,
                    zkpr.SkladnikiPracy[i].KodSkladnika, pIndeksK, pNrUmowyWyplaty);
                // After the first pass, a non-null entry with stage "10" can only be one created
                // earlier in this loop. An entry from another stage is skipped, so its value is
                // not overwritten.
                if (sWyplaty == null || sWyplaty.pochodzenieEtap == "10")
                {
                    // Godziny is read as hours per the existing note, and DecimalHM below is the
                    // amount that gets stored.
                    WymiarCzasuHMS wymiarCzasuHMS = WymiarCzasuHMS.FromInfraSqlHM(zkpr.SkladnikiPracy[i].Godziny); // przyjmuje wejściowo wartość jako godziny
                    if (sWyplaty == null)
                    {
                        // A new entry starts at zero value, with no currency and no document. Only
                        // the hours added below give it a value.
                        sWyplaty = new KPWyplatySkladniki
                        {
                            dataCzas = DateTime.Now,
                            dniRobAbsencji = 0,
                            godzRobAbsencji = 0,
                            idPozycjiLP = 0,
                            iloscDniPracy = 0,
                            indeksK = pIndeksK,
                            kodSkPl = zkpr.SkladnikiPracy[i].KodSkladnika,
                            kolejnoscObliczania = 0,
                            kolejnoscPotracania = 0,
                            kursDoWalutyBilansowej = 0,
                            kursDoWalutyLP = 0,
                            kwartalNalezny = 0,
                            mcNalezny = pMiesiac,
                            mcObrach = pMiesiac,
                            nrAbsencji = null,
                            nrDokumZrodlo = "",
                            nrEwid = pNrEwid,
                            nrListy = pNrListy,
                            nrUmowy = pNrUmowyWyplaty,
                            nrUmowyWyplaty = pNrUmowyWyplaty,
                            nrZasilku = null,
                            okresAbsDo = null,
                            okresAbsOd = null,
                            okresO = pOkres,
                            opisPozycji = "",
                            pochodzenieEtap = "10",
                            podstDodat = pPodstDodat,
                            rejestrLP = pRejestr,
                            rokNalezny = pRok,
                            rokObrach = pRok,
                            symbDokPlac = "",
                            syWaluty = null,
                            typUmowy = TypUmowy,
                            wartoscBilansowa = 0,
                            wartoscLP = 0,
                            wartoscWalutyLP = 0

                        };
                        // The id assigned on insert is stored on the object before the Modyfikuj
                        // call that follows.
                        int NewIdPozycjiLP = sWyplaty.DopiszAutoLP();
                        sWyplaty.idPozycjiLP = NewIdPozycjiLP;
                    }
                    // Accumulates rather than assigns, so repeated component codes sum. For
                    // example, two rows of 4 and 3 hours end as the DecimalHM total for both.
                    sWyplaty.wartoscLP += wymiarCzasuHMS.DecimalHM;
                    sWyplaty.Modyfikuj();
                }
            }
        }

          /// <summary>
          /// Only register 'P' is handled; any other register returns without doing anything. For
          /// each contract valid between the two dates, it looks up the component index and adds
          /// the remote-work components.
          /// </summary>
          public void KPLPEtap10Petla_Zdalne(DateTime vDataOd, DateTime vDataDo, char pRejestr, int pRok, int pMiesiac, int pNrListy,int pOkres, char pPodstDodat, IRaportPostepu raporter)
          {
              if (pRejestr == 'P')
              {
                  foreach (DataRow row in KPKUPiC.DajWazneUmowyWOkresie(vDataOd, vDataDo, pPodstDodat, null, "").Rows)
                  {
                      KPKUPiC umowa = KPKUPiC.DataRow2KPKUPiC(row);
                      // Contract type '1' is passed to the index lookup, matching the type used in
                      // KPLPEtap10_Zdalne.
                      int vIndeksK = SzukajXIndeksK(pRok, pMiesiac, umowa.nrEwid, '1', umowa.nrUmowy);
                      KPLPEtap10_Zdalne(pRejestr, pOkres, pRok, pMiesiac, pNrListy, umowa.nrEwid, umowa.nrUmowy, pPodstDodat, vIndeksK, vDataOd, vDataDo, umowa.nrUmowy);
                  }
              }
          }

        /// <summary>
        /// KPCzasZdalny returns four quantities for the date range. Each positive one becomes its
        /// own stage-"10" component: EZD, EZDO, EZG or EZGO. The due year and month come from
        /// dataOd.
        /// </summary>
        private void KPLPEtap10_Zdalne(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, string pNrUmowyWyplaty, char pPodstDodat, int pIndeksK, DateTime dataOd, DateTime dataDo, string pnrUmowyUmowy = "")
        {
            char TypUmowy = '1';

            Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator UmowaVal = new Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator(pNrEwid, TypUmowy, pnrUmowyUmowy);

            decimal decCzZdalnWszystk;
            decimal decCzZdalnFunkDelegat;
            WymiarCzasuHMS decCzZdalnOchrona;
            WymiarCzasuHMS decCzZdalnAdwokatRodz;

            DSPracaZdalna PracaZdalna;
            // The contract type code is the first character of the code that DajKod returns for
            // the type.
            KPCzasZdalny(UmowaVal.NrEwid,KPEnumRozszerzenia.DajKod(UmowaVal.TypUmowy)[0],UmowaVal.NrUmowy, dataOd, dataDo, out decCzZdalnWszystk, out decCzZdalnOchrona, out decCzZdalnFunkDelegat, out decCzZdalnAdwokatRodz, out PracaZdalna);

            if (decCzZdalnWszystk > 0) // 010
            {
                KPWyplatySkladniki sZd = new KPWyplatySkladniki(pOkres, pRejestr, pRok, pMiesiac, pNrListy, 0, pNrEwid,
                  pNrUmowyWyplaty, KPEnumRozszerzenia.DajKod(UmowaVal.TypUmowy)[0], UmowaVal.NrUmowy, pPodstDodat, "EZD", "", decCzZdalnWszystk, null, null, null, null,
                  dataOd.Year, dataOd.Month, 0, null, 0, 0, 0, 0, "", "", "10", 0, 0, 0, 0, 0, pIndeksK, this.upr.Login, DateTime.Now);
                DopiszNowySkladnikWprowadzonyAutoLP(sZd);
            }

            if (decCzZdalnFunkDelegat > 0) // 010
            {
                KPWyplatySkladniki sZd = new KPWyplatySkladniki(pOkres, pRejestr, pRok, pMiesiac, pNrListy, 0, pNrEwid,
                  pNrUmowyWyplaty, KPEnumRozszerzenia.DajKod(UmowaVal.TypUmowy)[0], UmowaVal.NrUmowy, pPodstDodat, "EZDO", "", decCzZdalnFunkDelegat, null, null, null, null,
                  dataOd.Year, dataOd.Month, 0, null, 0, 0, 0, 0, "", "", "10", 0, 0, 0, 0, 0, pIndeksK, this.upr.Login, DateTime.Now);
                DopiszNowySkladnikWprowadzonyAutoLP(sZd);
            }

            // The two WymiarCzasuHMS results are compared and stored through InfraSqlHM. The other
            // two are plain decimals and are used directly.
            if (decCzZdalnOchrona.InfraSqlHM > 0) // 010
            {
                KPWyplatySkladniki sZd = new KPWyplatySkladniki(pOkres, pRejestr, pRok, pMiesiac, pNrListy, 0, pNrEwid,
                  pNrUmowyWyplaty, KPEnumRozszerzenia.DajKod(UmowaVal.TypUmowy)[0], UmowaVal.NrUmowy, pPodstDodat, "EZG", "", decCzZdalnOchrona.InfraSqlHM, null, null, null, null,
                  dataOd.Year, dataOd.Month, 0, null, 0, 0, 0, 0, "", "", "10", 0, 0, 0, 0, 0, pIndeksK, this.upr.Login, DateTime.Now);
                DopiszNowySkladnikWprowadzonyAutoLP(sZd);
            }

            if (decCzZdalnAdwokatRodz.InfraSqlHM > 0) // 010
            {
                KPWyplatySkladniki sZd = new KPWyplatySkladniki(pOkres, pRejestr, pRok, pMiesiac, pNrListy, 0, pNrEwid,
                  pNrUmowyWyplaty, KPEnumRozszerzenia.DajKod(UmowaVal.TypUmowy)[0], UmowaVal.NrUmowy, pPodstDodat, "EZGO", "", decCzZdalnAdwokatRodz.InfraSqlHM, null, null, null, null,
                  dataOd.Year, dataOd.Month, 0, null, 0, 0, 0, 0, "", "", "10", 0, 0, 0, 0, 0, pIndeksK, this.upr.Login, DateTime.Now);
                DopiszNowySkladnikWprowadzonyAutoLP(sZd);
            }
        }

        /// <summary>
        /// On equal dates this returns d2, which is the same value as d1.
        /// </summary>
        public DateTime Max(DateTime d1, DateTime d2)
        {
            if (d1 > d2)
                return d1;
            else return d2;
        }
        /// <summary>
        /// On equal dates this returns d1, so Min and Max agree when both dates match.
        /// </summary>
        public DateTime Min(DateTime d1, DateTime d2)
        {
            if (d1 > d2)
                return d2;
            else return d1;
        }
      
        
    }
}
