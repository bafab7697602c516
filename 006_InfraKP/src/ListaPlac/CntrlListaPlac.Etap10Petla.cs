/*
 * Runs calculation stage "10" of a payroll list for every worker row of one payer. For each row it
 * loads the list's wage template and the worker's contracts valid in the period. Register 'P' uses
 * contracts of type '1' and register 'C' uses all other types. It then sets czyRacVsSkl when one
 * of those contracts matches the row's contract number and the list's basic/additional flag. That
 * flag and the template's jakZ* settings decide which component routines run, in a fixed order:
 * salary, bills, fixed components, absences, holiday equivalent, allowances, work time, two
 * insurance passes, seniority and loans. Each row ends with KPLPRejestr_Osoba and one progress
 * tick.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Data;


using Infra;

using Infra.Bezpieczenstwo;
using Infra.Formy;

using Infra.Obliczenia;

using Infra.KP.Dziedzinowa;

using Infra.KP.Kadry.KPEKP.Logika;





using Infra.Standardy;

using Infra.Typy;

using System.Linq;

using Infra.XInfra;
using Infra.XInfra.XKP.Dziedzinowa;

using Infra.XInfra.XKP.StrukturyDanychKP;
using Dziedzinowa = Infra.KP.Dziedzinowa;

using static Infra.XInfra.XKP.XKPConst;
using System.Data.Common;

namespace Infra.KP.ListaPlac
{
    /// <summary>
    /// Definicja klasy kontrolnej modułu listy płac
    /// </summary>
    public partial class CntrlListaPlac
    {
        #region LiczenieList

        /// <summary>
        /// Subprocedura służąca do liczenia / przeliczania danego etapu dla pracowników danego płatnika.
        /// </summary>
        /// <param name="kpWyplatyOsoby">Parametr służy do przekazania wykazu pracowników danego płatnika.</param>
        /// <param name="vDataOd">Początek okresu płatniczego.</param>
        /// <param name="vDataDo">Koniec okresu płatniczego.</param>
        /// <param name="pWzorzecLP">Symbol wzorca na liście.</param>
        /// <param name="pRejestr">Rejestr listy.</param>
        /// <param name="pRok">Rok księgi.</param>
        /// <param name="pMiesiac">Miesiąc księgi.</param>
        /// <param name="pNrListy">Numer listy.</param>
        /// <param name="pOkres">Numer kolejny listy w danym miesiącu.</param>
        /// <param name="pRokNalezny">Rok należności.</param>
        /// <param name="pMiesNalezny">Miesiąc należności.</param>
        /// <param name="pPodstDodat">Flaga określająca czy etap ma nastąpić na podstawowej, czy na dodatkowej liście</param>
        /// <param name="raporter">Raportowanie postępu liczenia.</param>
        public void KPLPEtap10Petla(DataTable kpWyplatyOsoby, DateTime vDataOd, DateTime vDataDo, string pWzorzecLP, char pRejestr, int pRok, int pMiesiac, int pNrListy, int pOkres, int pRokNalezny, int pMiesNalezny, char pPodstDodat, Standardy.IRaportPostepu raporter)
        {
            // Read once, before the loop, from the global parameter "ProgPS". Only the exact text
            // "T" enables the loans section at the end of each row; any other value skips it for
            // all rows.
            bool czyProgramPozyczek = XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "ProgPS").tekstParam == "T";


            #region GmPetla for
            // Each row must hold a non-empty TypUmowy (only its first character is used), an
            // NrEwid that int.Parse accepts, and an NrUmowyWyplaty. An empty table runs nothing
            // and reports no progress.
            for (int wiersz = 0; wiersz < kpWyplatyOsoby.Rows.Count; wiersz++)
            {
                // The working end date starts at the period end for each row and is recomputed
                // separately for each contract further down.
                DateTime vDataDo1; // poniżej znajduję właściwy okres
                vDataDo1 = vDataDo;

                #region VarStat
                Infra.KP.Dziedzinowa.KPKUPiC.DajObiekt
                    (kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0], int.Parse(kpWyplatyOsoby.Rows[wiersz]["NrEwid"].ToString()), kpWyplatyOsoby.Rows[wiersz]["NrUmowyWyplaty"].ToString());
                #endregion

                // UMOWY (KUPiPC)
                #region UmowyDanegoPracownika

                int nrEwidDane = int.Parse(kpWyplatyOsoby.Rows[wiersz]["NrEwid"].ToString());
                // The contract number from the payment row. It is compared with every valid
                // contract below and is also passed to the stage routines as the row's own
                // contract.
                string nrUmowyWWylacznejPracyDana = kpWyplatyOsoby.Rows[wiersz]["NrUmowyWyplaty"].ToString();
                #endregion

                #region Wzorce wypłat


                // The template is looked up by the list's symbol, which is the same for every row.
                // Its jakZ* fields act as switches: the value '0' turns the matching stage off for
                // register 'P'.
                Infra.KP.Dziedzinowa.KPWyplatyWzorce listaWzorcow = Infra.KP.Dziedzinowa.KPWyplatyWzorce.DajObiekt(pWzorzecLP);

                #endregion

                #region ZamianaNaUmowyPracy

                // wyciąganie umowy z UmPodmOdb               
                DataTable umowyPodmiot = new DataTable();


                // Only registers 'P' and 'C' fill the contract table. Any other register leaves it
                // empty, so czyRacVsSkl stays false and every contract loop below runs zero times.
                if (pRejestr == 'P')
                {
                    umowyPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DajWazneUmowyPracownikaWOkresie(
                        nrEwidDane, vDataOd, vDataDo, pPodstDodat,
                        '1');
                }

                else if (pRejestr == 'C')
                {
                    umowyPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DajWazneUmowyPracownikaWOkresieTypUmowyInnyNiz1(nrEwidDane, vDataOd, vDataDo, pPodstDodat);
                }
                // The flag becomes true as soon as any valid contract has the same number as the
                // row and the same podstDodat as pPodstDodat. A contract with the right number but
                // the other list flag does not count. It is never reset inside the loop.
                bool czyRacVsSkl = false;
                foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                {
                    Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);
                    czyRacVsSkl = czyRacVsSkl || (umowaPodmiot.nrUmowy == nrUmowyWWylacznejPracyDana && umowaPodmiot.podstDodat == pPodstDodat);
                }


                #endregion

                #region Definicja wewnetrznego if 1

                // The salary block needs register 'P', a template that does not switch off S/U
                // salary components (jakZSS_typU not '0'), and a matching contract.
                if (pRejestr == 'P' && listaWzorcow.jakZSS_typU != '0' && czyRacVsSkl)
                {
                    // Working hours and days are totalled over all contracts that cover only part
                    // of the booking month. Contracts that cover the whole month add nothing, so
                    // the total can stay at its default.
                    Infra.XInfra.XKP.StrukturyDanychKP.DniGodzRobocze dniGodzRobocze = new Infra.XInfra.XKP.StrukturyDanychKP.DniGodzRobocze();
                    foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                    {
                        Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);
                        // The month bounds come from the booking year and month, not from the due
                        // ones. For pMiesiac 2 in a leap year, the first of March minus one day
                        // gives the 29th.
                        DateTime koniecMiesiaca = new DateTime(pRok, pMiesiac, 1).AddMonths(1).AddDays(-1);
                        DateTime poczatekMiesiaca = new DateTime(pRok, pMiesiac, 1);

                        // koniec umowy w okresie listy
                        vDataDo1 = vDataDo;
                        // Effective end of the contract inside the list period. If neither the
                        // termination date nor the contract end date is set, it is the period end.
                        // If there is no termination and the contract ends before the period end,
                        // it is the contract end. An earlier termination wins. A termination on or
                        // after vDataDo leaves vDataDo unchanged.
                        if (umowaPodmiot.dataZakoncz == XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataUmowyDo == XInfra.XKP.XKPConst.DataZerowa)
                        {
                            vDataDo1 = vDataDo;
                        }
                        else if (umowaPodmiot.dataZakoncz == XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataUmowyDo < vDataDo)
                        {
                            vDataDo1 = umowaPodmiot.dataUmowyDo;
                        }
                        else if (umowaPodmiot.dataZakoncz != XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataZakoncz < vDataDo)
                        {
                            vDataDo1 = umowaPodmiot.dataZakoncz;
                        }

                        Infra.KP.Dziedzinowa.KPKHP.DajObiektOstatniPrzedDataTylkoUA(nrEwidDane, kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0], umowaPodmiot.nrUmowy, koniecMiesiaca);
                        Infra.XInfra.XKP.StrukturyDanychKP.DniGodzRobocze dniGodzUmowy = default(Infra.XInfra.XKP.StrukturyDanychKP.DniGodzRobocze);
                        new Infra.KP.Kadry.KPEKP.Logika.CntrlAbsencje(upr);

                        // umowa nie obejmuje całego miesiąca
                        if (umowaPodmiot.dataUmowyOd > poczatekMiesiaca || vDataDo1 < koniecMiesiaca)
                        {
                            // Reached only when the contract starts after the month's first day or
                            // ends before its last day. The range is clipped to the booking month
                            // and its hours come from the absence controller's working-time
                            // calendar.
                            Infra.KP.Kadry.KPEKP.Logika.CntrlAbsencje cntrlAbsencje = new Infra.KP.Kadry.KPEKP.Logika.CntrlAbsencje(upr);
                            DateTime dataOd = Infra.Obliczenia.Math2.Max(umowaPodmiot.dataUmowyOd, poczatekMiesiaca);
                            DateTime dataDo = Infra.Obliczenia.Math2.Min(vDataDo1, koniecMiesiaca);
                            cntrlAbsencje.KPKalCzasRob(dataOd, dataDo, nrEwidDane, umowaPodmiot.typUmowy.ToString(), umowaPodmiot.nrUmowy, out dniGodzUmowy);
                            dniGodzRobocze.GodzinyRobocze.DecimalHM += dniGodzUmowy.GodzinyRobocze.DecimalHM;
                            // Days are counted as inclusive calendar days, not working days. A
                            // range from the 10th to the 20th adds 11, while the hours added just
                            // above come from the calendar.
                            dniGodzRobocze.DniRobocze += (dataDo - dataOd).Days + 1;
                        }
                    }

                    if (listaWzorcow != null)
                    {
                        // Collects the salary components of type ("S", "U"). With jakZSS_typU '1'
                        // every such component is taken. With '2' only those listed for this
                        // template are taken. Any other value takes none, and the removal below
                        // then receives an empty array.
                        List<string> skladnikiDoUsuniecia = new List<string>();
                        foreach (string skladnik in Infra.XInfra.XSlSkPl.DajSkladnikiPlacODanymTypie(new Infra.XInfra.XKP.StrukturyDanychKP.TypSkladnikaPlacy("S", "U")))
                        {
                            if (listaWzorcow.jakZSS_typU == '1'
                                || (listaWzorcow.jakZSS_typU == '2' && Infra.KP.Dziedzinowa.KPWyplatyWzorceSkladniki.CzyIstnieje(listaWzorcow.wzorzecLP, skladnik)))
                            {
                                skladnikiDoUsuniecia.Add(skladnik);
                            }
                        }
                        // Deletes the chosen components from stage "10" of this list for this
                        // worker before the loop below calls KPLPEtap10_SkPlacNowa again for each
                        // contract.
                        Infra.KP.Dziedzinowa.KPWyplatySkladniki.UsunListeSkladnikowZEtapu(nrEwidDane, pOkres, pRejestr, new Infra.Typy.RokMiesiac(pRok, pMiesiac), pNrListy, pPodstDodat, "10", skladnikiDoUsuniecia.ToArray());
                    }

                    // Second pass over the same contracts. The end date is recomputed with the
                    // same three rules, because the first pass left vDataDo1 at the last
                    // contract's value.
                    foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                    {
                        Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);

                        vDataDo1 = vDataDo;
                        if (umowaPodmiot.dataZakoncz == XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataUmowyDo == XInfra.XKP.XKPConst.DataZerowa)
                        {
                            vDataDo1 = vDataDo;
                        }
                        else if (umowaPodmiot.dataZakoncz == XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataUmowyDo < vDataDo)
                        {
                            vDataDo1 = umowaPodmiot.dataUmowyDo;
                        }
                        else if (umowaPodmiot.dataZakoncz != XInfra.XKP.XKPConst.DataZerowa && umowaPodmiot.dataZakoncz < vDataDo)
                        {
                            vDataDo1 = umowaPodmiot.dataZakoncz;
                        }

                        // The start is the later of the contract start and the period start, and
                        // the end is the clipped date from above. The row's contract number and
                        // this contract's own number are passed separately. The flag tells the
                        // routine whether the worker has more than one valid contract, and the
                        // month totals gathered in the first pass go to every call.
                        KPLPEtap10_SkPlacNowa(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                            nrEwidDane,
                            kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                            nrUmowyWWylacznejPracyDana,
                            pRokNalezny, pMiesNalezny,
                            Infra.Obliczenia.Math2.Max(umowaPodmiot.dataUmowyOd, vDataOd), vDataDo1,
                            pWzorzecLP,
                            umowaPodmiot.nrUmowy,
                            umowyPodmiot.Rows.Count > 1,
                            dniGodzRobocze);
                    }
                }


                #endregion

                #region Definicja wewnetrznego if 3

                // Bills are computed once per row for register 'C' whenever that register is used,
                // with no check of czyRacVsSkl or of the template.
                if (pRejestr == 'C')
                {
                    KPLPEtap10_Rachunki(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                      nrEwidDane, kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                    nrUmowyWWylacznejPracyDana
                        , pPodstDodat
                        , pWzorzecLP //wzorzec z zakladu
                        );
                }


                #endregion

                #region Definicja wewnetrznego if 4

                // Fixed components need a matching contract. Register 'P' also needs the template
                // switch jakZSS_typS not '0', while register 'C' always proceeds. They are
                // computed once per row, not once per contract.
                if (czyRacVsSkl == true)
                {
                    if ((pRejestr == 'P' && listaWzorcow.jakZSS_typS != '0') || pRejestr == 'C')
                    {
                        if (umowyPodmiot.Rows.Count > 0)
                        {
                            KPLPEtap10_Stale(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                                 nrEwidDane,
                                 kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                                 nrUmowyWWylacznejPracyDana,
                                 pPodstDodat,
                                    pRokNalezny, pMiesNalezny,
                                 pWzorzecLP);
                        }
                    }
                }

                // Absences are computed per valid contract, with no czyRacVsSkl check. Register
                // 'P' depends on the template switch jakZSA; register 'C' always runs. Each
                // contract's own podstDodat must have a value, since .Value is read.
                if ((pRejestr == 'P' && listaWzorcow.jakZSA != '0') || pRejestr == 'C')
                {
                    foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                    {
                        Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);

                        // When the due month equals the booking month, the three previous months
                        // are processed first with the flag true, and then the due month with the
                        // flag false. Year and month come from a shifted date, so for pMiesiac 1
                        // the first call gets month 10 of pRok - 1.
                        if (pRokNalezny == pRok && pMiesNalezny == pMiesiac)
                        {
                            #region Absencje do 3 miesięcy wstecz

                            DateTime d_data = new DateTime(pRok, pMiesiac, 1);

                            KPLPEtap10_Absencje(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                                nrEwidDane,
                                kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                                nrUmowyWWylacznejPracyDana,
                                d_data.AddMonths(-3).Year,
                                d_data.AddMonths(-3).Month,
                                pWzorzecLP,
                                true,
                                umowaPodmiot.nrUmowy,
                                umowaPodmiot.podstDodat.Value
                                );
                            KPLPEtap10_Absencje(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                                nrEwidDane,
                                kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                                nrUmowyWWylacznejPracyDana,
                                d_data.AddMonths(-2).Year,
                                d_data.AddMonths(-2).Month,
                                pWzorzecLP,
                                true,
                                umowaPodmiot.nrUmowy,
                                umowaPodmiot.podstDodat.Value
                                );
                            //poprzedni miesiac
                            KPLPEtap10_Absencje(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                                nrEwidDane,
                                kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                                nrUmowyWWylacznejPracyDana,
                                d_data.AddMonths(-1).Year,
                                d_data.AddMonths(-1).Month,
                                pWzorzecLP,
                                true,
                                umowaPodmiot.nrUmowy,
                                umowaPodmiot.podstDodat.Value
                                );

                            #endregion
                        }

                        KPLPEtap10_Absencje(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                           nrEwidDane,
                           kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                           nrUmowyWWylacznejPracyDana,
                           pRokNalezny, pMiesNalezny,
                           pWzorzecLP,
                           false,
                           umowaPodmiot.nrUmowy,
                           umowaPodmiot.podstDodat.Value
                           );
                    }
                }
                #endregion // Definicja wewnetrznego if 4

                #region Ekwiwalent za urlop

                // The parameter "GFSDNI_EKU" is read again for every row. Any non-empty text
                // enables the holiday-equivalent stage, and the text itself is passed on to it.
                string parEkwiwalent = XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "GFSDNI_EKU").tekstParam;
                if (parEkwiwalent.Length > 0 && pRejestr == 'P' && listaWzorcow.jakZSA != '0')
                {
                    // It uses the booking year and month for both the list and the period being
                    // settled, and runs once per row, not per contract.
                    KPLPEtap10_EkwiwalentUrlop(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                        nrEwidDane,
                        kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                        nrUmowyWWylacznejPracyDana,
                        pRok, pMiesiac,
                        parEkwiwalent);
                }

                #endregion

                #region Definicja wewnetrznego if 5

                // Allowances follow the same pattern as absences: per contract, three earlier
                // months and then the due month when due equals booking. They are gated by the
                // template switch jakZSZ. The month argument passed here is pMiesNalezny.
                if ((pRejestr == 'P' && listaWzorcow.jakZSZ != '0') || pRejestr == 'C')
                {
                    foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                    {
                        Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);
                        if (pRokNalezny == pRok && pMiesNalezny == pMiesiac)
                        {
                            DateTime d_data = new DateTime(pRok, pMiesiac, 1);

                            KPLPEtap10_Zasilki(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                             nrEwidDane,
                             kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                             nrUmowyWWylacznejPracyDana,
                             d_data.AddMonths(-3).Year,
                             d_data.AddMonths(-3).Month
                            , pWzorzecLP
                            , umowaPodmiot.nrUmowy);

                            KPLPEtap10_Zasilki(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                             nrEwidDane,
                             kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                             nrUmowyWWylacznejPracyDana,
                             d_data.AddMonths(-2).Year,
                             d_data.AddMonths(-2).Month
                            , pWzorzecLP
                            , umowaPodmiot.nrUmowy);

                            KPLPEtap10_Zasilki(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                              nrEwidDane,
                              kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                              nrUmowyWWylacznejPracyDana,
                              d_data.AddMonths(-1).Year,
                              d_data.AddMonths(-1).Month
                             , pWzorzecLP
                             , umowaPodmiot.nrUmowy);
                        }

                        KPLPEtap10_Zasilki(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                     nrEwidDane,
                     kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                     nrUmowyWWylacznejPracyDana,
                     pRokNalezny, pMiesNalezny, pWzorzecLP, umowaPodmiot.nrUmowy);
                    }
                }
                #endregion // Definicja wewnetrznego if 5

                #region Definicja wewnetrznego if 7

                // Work time is computed per contract only for register 'P' with a matching
                // contract and jakZSE not '0'. The index lookup always uses contract type '1' and
                // the row's contract number, so it gives the same result for every contract.
                if (czyRacVsSkl && pRejestr == 'P' && listaWzorcow.jakZSE != '0')
                {
                    foreach (DataRow wierszUmowy in umowyPodmiot.Rows)
                    {
                        Infra.KP.Dziedzinowa.KPKUPiC umowaPodmiot = Infra.KP.Dziedzinowa.KPKUPiC.DataRow2KPKUPiC(wierszUmowy);
                        KPLPEtap10_CzasPracy(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                              nrEwidDane,
                           nrUmowyWWylacznejPracyDana,
                           pPodstDodat,
                           SzukajXIndeksK(pRok, pMiesiac, nrEwidDane, '1', nrUmowyWWylacznejPracyDana)
                           , umowaPodmiot.nrUmowy
                           );
                    }
                }

                #endregion // Definicja wewnetrznego if 7

                #region Definicja wewnetrznego if 8

                // skladki ubezpieczeniowe ZUS i FP i FG
                if (pRejestr == 'P' && listaWzorcow.jakZSU != '0' && czyRacVsSkl
                    && Infra.KP.Dziedzinowa.KPWyplatySkladniki.CzyIstniejeNrEwidNaLiscie(pOkres, pRejestr, pRok, pMiesiac, pNrListy, pPodstDodat, nrEwidDane))
                {
                    // First insurance pass, with mode 'D'. It also requires that the worker
                    // already has entries on this list, and that check is made at this point,
                    // after the earlier stages for this row were called.
                    KPLPEtap10_Ubezp(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                           nrEwidDane,
                           kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                           nrUmowyWWylacznejPracyDana, 'D', false);
                }

                #endregion

                #region Definicja wewnetrznego if 9

                if (Infra.KP.Dziedzinowa.KPWyplatySkladniki.CzyIstniejeNrEwidNaLiscie(pOkres, pRejestr, pRok, pMiesiac, pNrListy, pPodstDodat, nrEwidDane) && czyRacVsSkl)
                {
                    // Second insurance pass, with mode 'P'. It runs for either register whenever
                    // the worker is on the list and has a matching contract, with no template
                    // switch.
                    KPLPEtap10_Ubezp(pRejestr, pOkres, pRok, pMiesNalezny, pNrListy,
                           nrEwidDane,
                           kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                           nrUmowyWWylacznejPracyDana, 'P', false);
                }
                #endregion

                #region Definicja wewnetrznego if 11
                if (czyRacVsSkl && pRejestr == 'P')
                {
                    // Seniority is computed once per row. It reuses the S/U salary switch
                    // jakZSS_typU rather than a switch of its own.
                    if (listaWzorcow.jakZSS_typU != '0' && umowyPodmiot.Rows.Count > 0)
                    {
                        KPLPEtap10_Staz(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                            nrEwidDane,
                            kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0],
                            nrUmowyWWylacznejPracyDana,
                            pRokNalezny, pMiesNalezny,
                        pPodstDodat);
                    }
                }
                #endregion

                #region Pozyczki
                if (czyProgramPozyczek)
                {
                    if (pRejestr == 'P' && listaWzorcow.jakZSP != '0' && czyRacVsSkl)
                    {
                        // Loans use the same contract-index lookup as work time, but with the
                        // row's actual contract type instead of '1'.
                        KPLPEtap10_pozyczki(pRejestr, pOkres, pRok, pMiesiac, pNrListy,
                                          nrEwidDane,
                                          nrUmowyWWylacznejPracyDana,
                                          SzukajXIndeksK(pRok, pMiesiac, nrEwidDane,
                                kpWyplatyOsoby.Rows[wiersz]["TypUmowy"].ToString()[0], nrUmowyWWylacznejPracyDana)
                                          );
                    }
                }
                #endregion

                // Runs for every row, whatever the gates above decided. It uses the booking year
                // combined with the due month.
                KPLPRejestr_Osoba(pRejestr,
                new RokMiesiac(pRok, pMiesNalezny),
                pNrListy,
                nrEwidDane,
                nrUmowyWWylacznejPracyDana);


                // Progress advances by one unit per row, and a null reporter is allowed.
                if (raporter != null)
                    raporter.RaportPostep(1);
            }
            #endregion
        }

        #endregion
    }
}
