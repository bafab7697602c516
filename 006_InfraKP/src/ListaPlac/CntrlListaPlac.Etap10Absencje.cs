/*
 * Builds the absence and sickness-benefit items of one payroll list for one employee contract in a
 * due month. It works in two passes over the same register. The first pass reads the employee's
 * absences in the due month and, for each one that fits the register and template rules, writes
 * new items for any part not yet in the register. Day absences are split into uncovered date
 * ranges, and hourly absences are turned into a weight of the day's working hours. The second pass
 * filters the sickness benefits of the due month down to this register and contract. It then
 * writes an item for each benefit with no matching item, and stamps the benefit with the list that
 * carries it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using System.Collections.Generic;
using System.Data;
using Infra.Narzedzia;

namespace Infra.KP.ListaPlac
{
    public partial class CntrlListaPlac 
    {
        #region KPLPEtap10_Absencje
        /// <summary>
        /// pRokNalezny and pMiesiacNalezny set the due month that selects absences and benefits,
        /// while pRok and pMiesiac set the list's own month. pNrUmowyWyplaty goes into the written
        /// items, and pNrUmowyUmowy is used to look up the contract and to match benefits. When
        /// pPoprzedniMies is true, the working-time report checks are skipped but items are still
        /// written.
        /// </summary>
        void KPLPEtap10_Absencje(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid,
            char pTypUmowy, string pNrUmowyWyplaty, int pRokNalezny, int pMiesiacNalezny,
            string pWzorzec, bool pPoprzedniMies, string pNrUmowyUmowy, char pPodstDodat)
        {
            // This one instance serves only the report check for day absences; the gap and hourly
            // paths create their own instances.
            CntrlAbsencje absencje = new CntrlAbsencje(upr);

            // okresListyDo ends up as the last day of the list month: the first day plus one month
            // minus one day, so month 2 gives day 28 or 29.
            DateTime okresListy = new DateTime(pRok, pMiesiac, 1);
            DateTime okresListyDo = new DateTime(pRok, pMiesiac, 1).AddMonths(1);
            okresListyDo = okresListyDo.AddDays(-1);

            // The due period covers the due month from its first to its last day, built the same
            // way, so due month 4 gives the 1st to the 30th. Absences and benefits are selected
            // against this range.
            DateTime pNaleznyOd = new DateTime(pRokNalezny, pMiesiacNalezny, 1);
            DateTime pNaleznyDo = new DateTime(pRokNalezny, pMiesiacNalezny, 1).AddMonths(1).AddDays(-1);

            KPKHP kadrokress= KPKHP.DajObiektOstatniPrzedDataTylkoUA(pNrEwid, pTypUmowy, pNrUmowyUmowy, okresListyDo);

            KPWyplatyRejestr rejestr = KPWyplatyRejestr.DajObiekt(pOkres, pRejestr, pRok, pMiesiac, pNrListy);

            // The template's jakZSA value, and for value 50 its list of components, decide which
            // absences and benefits register 'P' takes.
            KPWyplatyWzorce wzorecSkladnikow = KPWyplatyWzorce.DajObiekt(pWzorzec);

            // This employee index is passed unchanged into every item written below.
            int nrPracownikaIndeks = SzukajXIndeksK(pRok, pMiesiac, pNrEwid, pTypUmowy, pNrUmowyWyplaty);

            UmowaIdentyfikator umowaS = new UmowaIdentyfikator(pNrEwid, (TypUmowyEnum)int.Parse(pTypUmowy.ToString()), pNrUmowyUmowy);

            //wszystkie absencje tego pracownika o charakterze danej umowy, dlugosci wiekszej niz zero dni zawierajace sie w okresie naleznym
            KPAbsenc[] absencjePrac = KPAbsenc.DajAbsencjeWOkresie(pNrEwid, pTypUmowy, pPodstDodat, pNaleznyOd, pNaleznyDo, false);

            // wartoscLPSuma and ileDni are reset for each absence before use. They only carry
            // values within one loop pass.
            decimal wartoscLPSuma = 0;
            decimal ileDni = 0;
            for (int k = 0; k < absencjePrac.Length; k++)
            {
                // Register 'P' takes only absences whose contract type is '1', and every other
                // register takes only the other types. The benefit filter applies the same rule.
                char typUmowyAbs = (char)absencjePrac[k].typUmowy;
                if ((pRejestr == 'P' && typUmowyAbs == '1') ||
                    (pRejestr != 'P' && typUmowyAbs != '1'))
                {
                    // The component is looked up by the absence code. A null result means no items
                    // are written for this absence, because the test further down requires a
                    // component.
                    XSlSkPl skladnik = XSlSkPl.DajObiekt(absencjePrac[k].kodAbsencji);

                    // Register 'C' always goes on to the component test. Register 'P' goes on only
                    // when jakZSA is 49, or when it is 50 and the template lists this absence
                    // code. Any other register skips the absence.
                    if (pRejestr == 'C')
                    {
                        //bezswtw nie może być niczego w rejestrze, a wynika co najmniej zmniejszenie wynagr chorobowego za loteryjne l4
                    }
                    else if (pRejestr != 'P' || !(wzorecSkladnikow.jakZSA == 49 || (wzorecSkladnikow.jakZSA == 50 && KPWyplatyWzorceSkladniki.CzyIstnieje(pWzorzec, absencjePrac[k].kodAbsencji))))//2018-05-08 testowany warunek innego zapisu w dokumentacji
                    {
                        continue;
                    }
                    // Only components whose type does not begin with "C" are written here. Inside
                    // this block skladnik is known to be non-null, so the later reads of
                    // zaliczacSwieta are reached only with a component.
                    if (skladnik != null && skladnik.typSkPl.Substring(0, 1) != "C")
                    {//jesli jest to skladnik, a nie wynagrodzenie (wynagrodzenie zostanie przeliczone odpowiednim algorytmem UTO lub pracy).
                        // Day absences are compared and filled by date ranges. Hourly absences, in
                        // the else branch, become one weighted item.
                        if (absencjePrac[k].godzinowa.Value == false)
                        {
                            // The report check runs only for the current month and only for
                            // absences that are not cancellations.
                            if ((!pPoprzedniMies) && (absencjePrac[k].anulowanie.Value == false))
                            {
                                UmowaIdentyfikator umowaAbs = new UmowaIdentyfikator(absencjePrac[k].nrEwid.Value, absencjePrac[k].typUmowy.Value, absencjePrac[k].nrUmowy);
                                DniGodzRobocze kalendarzDatyAbs;
                                // The working days and hours are recalculated from the calendar
                                // for the whole absence and compared with the values stored on the
                                // absence. A mismatch only writes a report line (level 5) and does
                                // not stop the item from being written.
                                absencje.KPKalCzasRob(absencjePrac[k].dataOd.Value, absencjePrac[k].dataDo.Value, umowaAbs, out kalendarzDatyAbs);
                                if (kalendarzDatyAbs.DniRobocze != absencjePrac[k].dniRobocze || 
                                    kalendarzDatyAbs.GodzinyRobocze != WymiarCzasuHMS.FromInfraSqlHM(absencjePrac[k].godzRobocze.Value))
                                {
                                    // Zero calendar hours mean the absence falls on a day off, so
                                    // the date is reported. Otherwise the working hours are
                                    // flagged for checking.
                                    if (kalendarzDatyAbs.GodzinyRobocze == WymiarCzasuHMS.Zero)
                                    {
                                        KPLPRaport_Zapisz(pRejestr, pRok, pMiesiac, pNrListy, 5, "Wystąpiła absencja w dniu wolnym: " + absencjePrac[k].dataOd.Value.ToShortDateString(), pNrEwid, kalendarzDatyAbs.GodzinyRobocze.InfraSqlHM);
                                    }
                                    else
                                    {
                                        KPLPRaport_Zapisz(pRejestr, pRok, pMiesiac, pNrListy, 5, "Absencja w dniu " + absencjePrac[k].dataOd.Value.ToShortDateString() + ": sprawdź godz.robocze", pNrEwid, kalendarzDatyAbs.DniRobocze);
                                    }
                                }
                            }
                            //2017/07/25 wymyslono absencje niecie, ktore moga ciagnac sie przez kilka okresów rozliczeniowych. Tak wiec przeliczanie musi być przeprowadzone dla dat absencji wspolnych z pNaleznyOd, pNaleznyDo

                            Typy.PrzedzialCzasu absencjaNaOkres = new Typy.PrzedzialCzasu(absencjePrac[k].dataOd, absencjePrac[k].dataDo);
                            // The absence is clipped to the due period, so an absence running into
                            // the next month only adds items for the days inside this due month.
                            absencjaNaOkres = absencjaNaOkres.CzescWspolna(new Typy.PrzedzialCzasu(pNaleznyOd, pNaleznyDo));

                            wartoscLPSuma = 0;
                            // ileDni takes the total stored on the absence, calendar days or
                            // working days depending on the component. It is not clipped to the
                            // due period.
                            if (skladnik.zaliczacSwieta.Value)
                            {//kiedy skladnik wplywa na oswiadczenie o swietach, to bierzemy dni kalendarzowe. Algorytm takiego lp z danego skl nie powinien wyliczyc na dni wolne a na szablonie nie powinno widniec s jako rodzaj przych do oswiadczenia.
                                ileDni = absencjePrac[k].dniKalend.Value;
                            }
                            else
                            {
                                ileDni = absencjePrac[k].dniRobocze.Value;
                            }
                            //podzielenie tej absencji z miesiecami na miesiace
                            System.Data.DataTable dtAbs = KPWyplatySkladniki.DajWierszeRejestrNrEwidTypUmowyPodstDodatKodSklNrAbsencji(pRejestr, pNrEwid, pTypUmowy, absencjePrac[k].podstDodat.Value, absencjePrac[k].kodAbsencji, absencjePrac[k].nrAbsencji.Value);

                            wartoscLPSuma = 0;
                            List<Typy.PrzedzialCzasu> dtAbsPrzedzialy = new List<Typy.PrzedzialCzasu>();
                            // The existing items' values are summed, and their date ranges are
                            // collected as the parts already covered.
                            for (int i = 0; i < dtAbs.Rows.Count; i++)
                            {
                                wartoscLPSuma += (decimal)dtAbs.Rows[i]["WartoscLP"];
                                dtAbsPrzedzialy.Add(new Typy.PrzedzialCzasu((DateTime)dtAbs.Rows[i]["OkresAbsOd"], (DateTime)dtAbs.Rows[i]["OkresAbsDo"]));
                            }

                            // Items are added only when the stored total and the register sum
                            // differ. For example, an absence of 10 working days with 6 already
                            // entered gives 10 versus 6, so the uncovered ranges are written; with
                            // 10 already entered, nothing is written.
                            if (ileDni != wartoscLPSuma)
                            {
                                // The uncovered parts are the clipped absence minus the collected
                                // ranges, as RoznicaBezBrzeguDni computes them. Each part becomes
                                // its own item.
                                Typy.PrzedzialCzasu[] absencjaRoznicowa = absencjaNaOkres.RoznicaBezBrzeguDni(dtAbsPrzedzialy.ToArray());

                                for (int i = 0; i < absencjaRoznicowa.Length; i++)
                                {//stworzenie nowych obiektow - rekordow KPWyplatySkladniki dla absencji poza czasem istnienia ich w rejestrze. Wykorzystuje sie lokalne zmienne do kalendarza daty absencji, iteracyjne sprawdzenie dopasowania do okresu rozliczeniowego

                                    Typy.PrzedzialCzasu kalendarzDaty = absencjaRoznicowa[i];

                                    //ponowne wywolanie tego samego procesu jak wyzej dla kalendarzDaty.
                                    CntrlAbsencje absencje2 = new CntrlAbsencje(upr);

                                    DniGodzRobocze kalendarzDatyAbs;
                                    // Working days and hours are recalculated for just this
                                    // uncovered range. They go into the item whether or not the
                                    // component counts calendar days.
                                    absencje2.KPKalCzasRob(kalendarzDaty.DataOd.Value, kalendarzDaty.DataDo.Value, pNrEwid, absencjePrac[k].typUmowy.Value.ToString(), absencjePrac[k].nrUmowy, out kalendarzDatyAbs);

                                    decimal wartoscLP;

                                    if (skladnik.zaliczacSwieta.Value)
                                    {//kiedy skladnik wplywa na oswiadczenie o swietach, to bierzemy dni kalendarzowe. Algorytm takiego lp z danego skl nie powinien wyliczyc na dni wolne a na szablonie nie powinno widniec s jako rodzaj przych do oswiadczenia.
                                        // The +1 counts both end dates, so a range whose length is
                                        // 5 days yields a value of 6.
                                        wartoscLP = kalendarzDaty.WyliczDlugosc().Days + 1;
                                    }
                                    else
                                    {
                                        wartoscLP = kalendarzDatyAbs.DniRobocze;
                                    }

                                    // A cancelling absence produces a negative value, so its item
                                    // offsets the value of the item it cancels.
                                    if (absencjePrac[k].anulowanie.Value)
                                    {
                                        wartoscLP = -wartoscLP;
                                    }

                                    // The contract record is read only for its podstDodat, which
                                    // the new item carries instead of the absence's own
                                    // podstDodat.
                                    KPKUPiC umowaUMPiC = KPKUPiC.DajObiekt(pTypUmowy, pNrEwid, pNrUmowyUmowy);

                                    // The highest position on this list is re-read for each new
                                    // item, so positions stay distinct only if each DopiszAutoLP
                                    // has stored its row before the next read.
                                    int nrPozycjiDoZapisu = KPWyplatySkladniki.DajMaxIdPozycjiLP(pOkres, pRejestr, pRok, pMiesiac, pNrListy) + 1;

                                    // The item holds the absence's code, number and document, the
                                    // uncovered range as its dates, and the due year and month. It
                                    // also holds the recalculated working days and hours.
                                    new KPWyplatySkladniki(pOkres,
                                                                            pRejestr,
                                                                            pRok,
                                                                            pMiesiac,
                                                                            pNrListy,
                                                                            nrPozycjiDoZapisu,
                                                                            pNrEwid,
                                                                            pNrUmowyWyplaty,
                                                                            absencjePrac[k].typUmowy,
                                                                            pNrUmowyUmowy,//proba nazwac nrUmowy
                                                                            umowaUMPiC.podstDodat,
                                                                            absencjePrac[k].kodAbsencji,
                                                                            absencjePrac[k].anulowanie.Value ? "Anulowany" : "",
                                                                            wartoscLP,
                                                                            absencjePrac[k].nrAbsencji,
                                                                            null,
                                                                            kalendarzDaty.DataOd.Value,
                                                                            kalendarzDaty.DataDo.Value,
                                                                            pRokNalezny,
                                                                            pMiesiacNalezny,
                                                                            0,
                                                                            null,
                                                                            0,
                                                                            0,
                                                                            0,
                                                                            0,
                                                                            absencjePrac[k].syDokumentu,
                                                                            absencjePrac[k].nrDokumentu,
                                                                            "10",
                                                                            0,
                                                                            0,
                                                                            0,
                                                                            kalendarzDatyAbs.DniRobocze,
                                                                            kalendarzDatyAbs.GodzinyRobocze.DecimalHM,
                                                                            nrPracownikaIndeks, 
                                                                            this.upr.Login, 
                                                                            DateTime.Now).DopiszAutoLP();
                                }
                            }
                        }
                        else
                        {
                            // Hourly absences use the same register-wide query, but only the sum
                            // of values is needed here.
                            DataTable dtGodz = KPWyplatySkladniki.DajWierszeRejestrNrEwidTypUmowyPodstDodatKodSklNrAbsencji(pRejestr, pNrEwid, pTypUmowy, absencjePrac[k].podstDodat.Value, absencjePrac[k].kodAbsencji, absencjePrac[k].nrAbsencji.Value);

                            wartoscLPSuma = 0;
                            for (int i = 0; i < dtGodz.Rows.Count; i++)
                            {
                                wartoscLPSuma += (decimal)dtGodz.Rows[i]["WartoscLP"];
                            }

                            DniGodzRobocze kalendarzGodz;
                            CntrlAbsencje absencjeDzien = new CntrlAbsencje( upr);
                            // The calendar is read for the absence's start date only, since an
                            // hourly absence is treated as part of a single day.
                            absencjeDzien.KPKalCzasRob(absencjePrac[k].dataOd.Value, absencjePrac[k].dataOd.Value, pNrEwid, absencjePrac[k].typUmowy.Value.ToString(), absencjePrac[k].nrUmowy, out kalendarzGodz);

                            // The absence's stored hours are converted to the same time type as
                            // the calendar hours, so the two can be compared and divided.
                            WymiarCzasuHMS godzAbs = WymiarCzasuHMS.FromInfraSqlHM(absencjePrac[k].godzRobocze.Value);

                            if ((!pPoprzedniMies) && (absencjePrac[k].anulowanie.Value == false))
                            {
                                // Here a day off is reported only if the absence itself records
                                // some hours.
                                if ((kalendarzGodz.GodzinyRobocze == WymiarCzasuHMS.Zero) && (godzAbs != WymiarCzasuHMS.Zero))
                                {
                                    KPLPRaport_Zapisz(pRejestr, pRok, pMiesiac, pNrListy, 5, "Wystąpiła absencja w dniu wolnym: " + absencjePrac[k].dataOd.Value.ToShortDateString(), pNrEwid, kalendarzGodz.GodzinyRobocze.InfraSqlHM);
                                }
                            }

                            // The weight is absence hours divided by the day's working hours,
                            // rounded to 4 places away from zero. For example, 2 of 8 gives 0.25
                            // and 1 of 3 gives 0.3333. A day with zero working hours gives 0 and
                            // avoids dividing by zero.
                            decimal wartoscLP = (kalendarzGodz.GodzinyRobocze.DecimalHM == decimal.Zero) ? 0 : Math.Round(godzAbs.DecimalHM / kalendarzGodz.GodzinyRobocze.DecimalHM, 4, MidpointRounding.AwayFromZero);//2018-02-12 decimal.Parse przerobony na WymiarCzasu H.M //2018-03-17 dodanie matematycznego zaokraglenia do rozsadnych wag.

                            // A cancellation negates the weight, the same way as in the day path.
                            if (absencjePrac[k].anulowanie.Value)
                            {
                                wartoscLP = -wartoscLP;
                            }

                            // A new item is written only when the register sum differs from the
                            // weight just computed, so rerunning the stage with an equal sum adds
                            // nothing.
                            if (wartoscLPSuma != wartoscLP)
                            {

                                KPKUPiC umowaUMPiC = KPKUPiC.DajObiekt(pTypUmowy, pNrEwid, pNrUmowyUmowy);

                                int nrPozycjiDoZapisu = KPWyplatySkladniki.DajMaxIdPozycjiLP(pOkres, pRejestr, pRok, pMiesiac, pNrListy) + 1;

                                // For an hourly item, the start and end times fill the date
                                // fields. The weight is stored as the working-days value, and the
                                // absence's own hours as the hours value.
                                new KPWyplatySkladniki(pOkres,
                                                                        pRejestr,
                                                                        pRok,
                                                                        pMiesiac,
                                                                        pNrListy,
                                                                        nrPozycjiDoZapisu,
                                                                        pNrEwid,
                                                                        pNrUmowyWyplaty,
                                                                        absencjePrac[k].typUmowy,
                                                                        pNrUmowyUmowy,//proba nazwac nrUmowy
                                                                        umowaUMPiC.podstDodat,
                                                                        absencjePrac[k].kodAbsencji,
                                                                        absencjePrac[k].anulowanie.Value ? "Anulowany" : "",
                                                            wartoscLP,
                                                                        absencjePrac[k].nrAbsencji,
                                                                        null,
                    //dla godzinowej pole nie wymagane ale jest not null
                                                                        absencjePrac[k].godzRozpocz.Value,
                                                                        absencjePrac[k].godzZakoncz.Value,
                                                                        pRokNalezny,
                                                                        pMiesiacNalezny,
                                                                        0,
                                                                        null,
                                                                        0,
                                                                        0,
                                                                        0,
                                                                        0,
                                                                        absencjePrac[k].syDokumentu,
                                                                        absencjePrac[k].nrDokumentu,
                                                                        "10",
                                                                        0,
                                                                        0,
                                                                        0,
                                                                        wartoscLP,
                                                                        WymiarCzasuHMS.FromInfraSqlHM(absencjePrac[k].godzRobocze.Value).DecimalHM,
                                                                        nrPracownikaIndeks,
                                                                        this.upr.Login,
                                                                        DateTime.Now).DopiszAutoLP();
                            }
                        }
                    }
                }
            }

            // The second pass starts from every sickness-benefit row of the employee in the due
            // period. The loop below removes the rows this list must not handle.
            System.Data.DataTable dtZasChorNew = KPZasChor.DajWierszeWOkresie(pNrEwid, pNaleznyOd, pNaleznyDo);

            //usuwanie z datatable zasilkow, ktore nie naleza do rozliczanej umowy, rejestru i pozostaly
            for (int c = dtZasChorNew.Rows.Count - 1; c >= 0; c--)//od konca
            {
                // Rows are visited from the last index down, so removing row c only shifts rows
                // already visited and no row is skipped.
                DataRow dtZasChorRow = dtZasChorNew.Rows[c];

                int lc_NrListyRokMcAbs = 0;
                // A benefit without a numeric list year-month is dropped. A parsed value is kept
                // for the test that keeps rows stamped with this list's month.
                if (!int.TryParse(dtZasChorRow["RokMcLPAbs"].ToString(), out lc_NrListyRokMcAbs))
                {//usun wiersze bez numeru list i roku mca.
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                    continue;
                }

                // Correction rows are dropped, so every row reaching the writing loop has
                // CzyKorekta false.
                if ((bool)dtZasChorRow["CzyKorekta"])
                {//usuwam korekty
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                    continue;
                }

                // This is the same contract-type rule as for absences. The empty branch keeps the
                // row, and the else branch drops it.
                if ((pRejestr == 'P' && dtZasChorRow["TypUmowy"].ToString()[0] == '1') ||
                    (pRejestr != 'P' && dtZasChorRow["TypUmowy"].ToString()[0] != '1'))
                {
                }
                else
                {
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                    continue;
                }
                // A row is kept if its benefit period overlaps the due period; for example, a due
                // month of Jan 1–31 and a benefit of Dec 20–Jan 5 overlap. It is also kept if it
                // is already stamped with this list's year-month (year*100+month, so month 3 of
                // year Y gives Y03) and list number 0. Any other row is dropped.
                if ((pNaleznyDo >= (DateTime)dtZasChorRow["OkrZasOd"]) && (pNaleznyOd <= (DateTime)dtZasChorRow["OkrZasDo"]))
                {//usuwam kody spoza okresu naleznego
                }
                else if ((pRok * 100 + pMiesiac) == lc_NrListyRokMcAbs && int.Parse(dtZasChorRow["NrListyAbs"].ToString()) == 0)
                {
                    //wesprzec poprawianie lp dla poprzednich miesiecy poprzez naliczenie zasilkow z podwojnej weryfikacji - jak dajobiektdlazasilku
                }
                else
                {
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                    continue;
                }

                // Register 'C' keeps every remaining row, and register 'P' applies the template
                // rule. Any other register drops all benefit rows.
                if (pRejestr == 'C')
                {
                }
                else if (pRejestr == 'P')
                {
                    // Under jakZSA 50, the benefit's absence is loaded to get its code, and the
                    // row is kept only if the template lists that code.
                    if ((wzorecSkladnikow.jakZSA == 49 || (wzorecSkladnikow.jakZSA == 50 && KPWyplatyWzorceSkladniki.CzyIstnieje(pWzorzec, KPAbsenc.DajObiekt(dtZasChorRow["TypUmowy"].ToString()[0], pNrEwid, int.Parse(dtZasChorRow["NrAbsencji"].ToString())).kodAbsencji))))//2018-05-08 testowany warunek innego zapisu w dokumentacji
                    {
                    }
                    else
                    {
                        dtZasChorNew.Rows.Remove(dtZasChorRow);
                        continue;
                    }
                }
                else
                {
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                    continue;
                }
                //zasilki przeniesione do rejestru od nas, 
                if (dtZasChorRow["NrUmowy"].ToString() != pNrUmowyUmowy || ((string)dtZasChorRow["TypUmowy"])[0] != pTypUmowy)
                {//jezeli zasiłek nie dotyczy naszej umowy
                    // This is the last filter, dropping benefits recorded for another contract
                    // number or type. That is why no continue is needed here.
                    dtZasChorNew.Rows.Remove(dtZasChorRow);
                }
            }

            // Rows left after filtering belong to this register, this contract and the due period,
            // and none is a correction.
            for (int t = 0; t < dtZasChorNew.Rows.Count; t++)
            {
                DataRow dtZasChorRow = dtZasChorNew.Rows[t];

                // The absence behind the benefit supplies the code and document number for the
                // item. It also supplies a second contract-number check.
                KPAbsenc absencjaZasilku = KPAbsenc.DajObiekt(dtZasChorRow["TypUmowy"].ToString()[0], pNrEwid, int.Parse(dtZasChorRow["NrAbsencji"].ToString()));
                string kodAbs = absencjaZasilku.kodAbsencji;

                if (absencjaZasilku.nrUmowy == pNrUmowyUmowy)
                {
                    // The first check looks for an item by benefit number, and the second looks
                    // for one by absence code and benefit period. Together they decide whether to
                    // write a new item, only restamp the benefit, or do nothing.
                    bool czyIstniejeAbsencja = KPWyplatySkladniki.CzyIstniejeAbsencja(pNrEwid, dtZasChorRow["TypUmowy"].ToString()[0], int.Parse(dtZasChorRow["NrAbsencji"].ToString()), int.Parse(dtZasChorRow["NrZasilku"].ToString()), kodAbs);

                    bool czyIstniejeAbsencjaOkr = KPWyplatySkladniki.CzyIstniejeAbsencja(pNrEwid, dtZasChorRow["TypUmowy"].ToString()[0], int.Parse(dtZasChorRow["NrAbsencji"].ToString()), kodAbs, (DateTime)dtZasChorRow["OkrZasOd"], (DateTime)dtZasChorRow["OkrZasDo"]);

                    // If neither check finds an item, a new item is written to this list's register
                    // for this benefit, and the benefit is stamped with this list.
                    if (czyIstniejeAbsencja == false && czyIstniejeAbsencjaOkr == false)
                    {
                        int nrPozycjiDoZapisu = KPWyplatySkladniki.DajMaxIdPozycjiLP(pOkres, pRejestr, pRok, pMiesiac, pNrListy) + 1;

                        WymiarCzasuHMS godzAbs = WymiarCzasuHMS.FromInfraSqlHM(absencjaZasilku.godzRobocze.Value);

                        CntrlAbsencje absencje2 = new CntrlAbsencje(upr);

                        DniGodzRobocze dniGodzRobocze;
                        // The working days and hours cover the whole benefit period, read for the
                        // rolled-up contract number.
                        absencje2.KPKalCzasRob((DateTime)dtZasChorRow["OkrZasOd"], (DateTime)dtZasChorRow["OkrZasDo"], pNrEwid, dtZasChorRow["TypUmowy"].ToString(), pNrUmowyUmowy, out dniGodzRobocze);

                        // The value is the inclusive day count of the benefit period, end minus
                        // start plus 1, so the 5th to the 9th gives 5. The correction branch of
                        // the expression applies only to correction rows, which the filter has
                        // already removed.
                        new KPWyplatySkladniki(pOkres,
                                                                pRejestr,
                                                                pRok,
                                                                pMiesiac,
                                                                pNrListy,
                                                                nrPozycjiDoZapisu,
                                                                pNrEwid,
                                                                pNrUmowyWyplaty,
                                                                dtZasChorRow["TypUmowy"].ToString()[0],
                                                                pNrUmowyUmowy,
                                                                dtZasChorRow["PodstDodat"].ToString()[0],
                                                                kodAbs,
                                                                "",
                                                                dtZasChorRow["CzyKorekta"].Equals(true) ? int.Parse(dtZasChorRow["DniKorekty"].ToString()) : ((DateTime)dtZasChorRow["OkrZasDo"] - (DateTime)dtZasChorRow["OkrZasOd"]).Days + 1,
                                                                int.Parse(dtZasChorRow["NrAbsencji"].ToString()),
                                                                int.Parse(dtZasChorRow["NrZasilku"].ToString()),
                                                                (DateTime)dtZasChorRow["OkrZasOd"],
                                                                (DateTime)dtZasChorRow["OkrZasDo"],
                                                                pRokNalezny,
                                                                pMiesiacNalezny,
                                                                0,
                                                                null,
                                                                0,
                                                                0,
                                                                0,
                                                                0,
                                                                "",
                                                                absencjaZasilku.nrDokumentu,
                                                                "10",
                                                                0,
                                                                0,
                                                                0,
                                                                dniGodzRobocze.DniRobocze,
                                                                dniGodzRobocze.GodzinyRobocze.DecimalHM,
                                                                nrPracownikaIndeks,
                                                                this.upr.Login,
                                                                DateTime.Now).DopiszAutoLP();

                        // After the item is written, the benefit is saved with this list number
                        // and year-month. On a later run the first existence check then finds the
                        // item.
                        KPZasChor zasChorObj = KPZasChor.DataRow2KPZasChor(dtZasChorRow);
                        zasChorObj.nrListyAbs = pNrListy;
                        zasChorObj.rokMcLPAbs = (pRok * 100 + pMiesiac).ToString();
                        zasChorObj.Modyfikuj();
                    }
                    else if (czyIstniejeAbsencja == false && czyIstniejeAbsencjaOkr == true)
                    {
                        // An item already covers the benefit's period but under no benefit number.
                        // The benefit is stamped with that item's list instead of a new item being
                        // written.
                        KPZasChor zasChorObj = KPZasChor.DataRow2KPZasChor(dtZasChorRow);
                        KPWyplatySkladniki wyplatyZasChor = KPWyplatySkladniki.DajObiektDlaZasilku(pNrEwid, dtZasChorRow["TypUmowy"].ToString()[0], int.Parse(dtZasChorRow["NrAbsencji"].ToString()), kodAbs, (DateTime)dtZasChorRow["OkrZasOd"], (DateTime)dtZasChorRow["OkrZasDo"]);
                        zasChorObj.nrListyAbs = (int)wyplatyZasChor.nrListy;

                        int? i_rokObrachmcObrach = wyplatyZasChor.rokObrach;
                        // If rokObrach is null, the lifted arithmetic gives null, and its ToString
                        // gives an empty year-month.
                        zasChorObj.rokMcLPAbs = (i_rokObrachmcObrach * 100 + wyplatyZasChor.mcObrach).ToString();

                        zasChorObj.Modyfikuj();
                    }
                }
            }
        }
        #endregion
    }
}
