/*
 * Works out, for one employee and one payroll list, how much of the month's pay must stay free of
 * deductions, and lowers deductions that go beyond it. A first pass builds contribution and tax
 * amounts on the monthly minimum from limit table 17, scaled by the job fraction, and turns the
 * result into protected floors for each deduction order. A second pass repeats the same sums on
 * the month's actual components to get the free amount. Then, for deduction orders one to six in
 * turn, it gathers the employee's deduction rows from the register's lists paid that month and
 * writes negative corrections on the current list, logging each one.
 */
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Slowniki;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infra.KP.ListaPlac
{
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Returns true when no deduction had to be cut and false once any correction is written.
        /// Corrections are saved at once through DopiszAutoLP or Modyfikuj, so a false result means
        /// stored data has already changed. pRokO, pMiesiacO and pNrListy address the list that
        /// receives corrections, while pDataWyplaty picks the month whose lists and components are
        /// read.
        /// </summary>
        public Boolean KPLPEtap30_KwotyWolneOdPotr(
                   Char pRejestr,
                   Int32 pOkres,
                   Int32 pRokO,
                   Int32 pMiesiacO,
                   Int32 pNrListy,
                   Int32 pNrEwid,
                   Char pTypUmowy,
                   Char pPodstawowaDodatkowa,
                   DateTime pDataWyplaty,
                   String pNrUmowy)
        {
            // Exchange rate used when a currency is PLN, so such amounts pass through unchanged.
            Int32 stalePW = 1;
            Int32 rokWyplaty = pDataWyplaty.Year;
            Int32 miesiacOstWyplaty = pDataWyplaty.Month;
            // Last day of the payment month: a payment on the 10th of February in a leap year
            // gives the 1st of March minus one day, the 29th. Every dated limit lookup below uses
            // this day.
            DateTime dtOstWyplaty = new DateTime(rokWyplaty, miesiacOstWyplaty, 1).AddMonths(1).AddDays(-1);
            // Used only as the table number for the per-order percentages read into dsx.
            Int32 dniPracy = 19;
            // -1-
            decimal minMcLimSkl = KPLimityMc.DajObiektNajstarszyDoDatyMinLp(17, dtOstWyplaty).minMc;
            KPKHP plKHP = KPKHP.DajObiektOstatniPrzedDataTylkoUA(pNrEwid, pTypUmowy, pNrUmowy, dtOstWyplaty);
            WymiarEtatu weEtat = new WymiarEtatu().FromString00L00M(plKHP.etat);
            // Scales the minimum by the job fraction from the latest contract history record and
            // rounds to a whole amount with the default banker's rounding. For example, a minimum
            // of 4000 at half time gives 2000.
            minMcLimSkl = Math.Round(minMcLimSkl * weEtat.DecimalEtat);
            // -2-
            String zusPlatn = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("GFKZUSCW");
            // Adds two component values of the current list. Later this sum is applied as a
            // percentage of the scaled minimum to give spp_bp.
            Decimal SuD_PPK = SS_LP(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), pNrListy, "S0PPK1", 'B') +
                SS_LP(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), pNrListy, "S0PPK3", 'B');

            // -3-
            //uzyskanie składników ZUSowych
            var slSSDef = KPSlTytUZUSDef.DajObiekty("011000");
            //szukanie maxMc dla poszczególnych składek i ich typów 
            Decimal s_OE_MaxW = 0;
            String s_OE_SkUb = "";
            Decimal s_OR_MaxW = 0;
            String s_OR_SkUb = "";
            Decimal s_OC_MaxW = 0;
            String s_OC_SkUb = "";
            Decimal s_OZ_MaxW = 0;
            Decimal s_O3_MaxW = 0;
            Decimal s_OE = 0;
            Decimal s_OR = 0;
            Decimal s_OC = 0;
            Decimal s_OZ = 0;
            Decimal s_O3 = 0;
            Decimal s_119 = 0;
            Decimal s_119L = 0;
            Decimal s_219 = 0;
            Decimal s_219L = 0;
            Decimal s_519 = 0;
            Decimal s_519L = 0;
            Decimal[] dsx = new Decimal[7];
            Decimal sp_M = 0;
            Decimal sp = 0;
            String spp = "";
            // For each definition in set "011000", the contribution type decides which maximum
            // rate is kept, so a later definition of the same type overwrites an earlier one. OE
            // and OR also keep their insured component code, and OC keeps its base key spp, for
            // the share sp computed further down.
            foreach (var ss in slSSDef)
            {
                //składki basowe ZUS - wyznaczenie maxMcLimSkl 
                if (ss.typSkladki == "OE")
                {
                    s_OE_MaxW = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklUbezp).nrTablicyKP, dtOstWyplaty).maxMc;
                    Decimal pomOE1 = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklPlatnik).nrTablicyKP, dtOstWyplaty).maxMc;
                    s_OE_SkUb = ss.kodSklUbezp;
                    // The rate is multiplied by the weight of algorithm 14 only when the insured
                    // and payer percentage codes match. If no such algorithm exists, the plain
                    // rate stays.
                    if (ss.kodProcSklUbezp == ss.kodProcSklPlatnik)
                    {
                        KPAlgorytmy tmp = KPAlgorytmy.DajAlgorytmDlaNrAlgKodSklKodSklPodstawy(14, ss.kodSklUbezp, ss.kodProcSklUbezp);
                        if (tmp != null)
                        {
                            Decimal sWyr = KPObliczWyrazenie(tmp.wagaWyrazenie, null);
                            s_OE_MaxW = s_OE_MaxW * sWyr;
                        }
                    }
                }
                else if (ss.typSkladki == "OR")
                {
                    s_OR_MaxW = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklUbezp).nrTablicyKP, dtOstWyplaty).maxMc;
                    Decimal pomOR1 = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklPlatnik).nrTablicyKP, dtOstWyplaty).maxMc;
                    s_OR_SkUb = ss.kodSklUbezp;
                    if (ss.kodProcSklUbezp == ss.kodProcSklPlatnik)
                    {
                        KPAlgorytmy tmp = KPAlgorytmy.DajAlgorytmDlaNrAlgKodSklKodSklPodstawy(14, ss.kodSklUbezp, ss.kodProcSklUbezp);
                        if (tmp != null)
                        {
                            Decimal sWyr = KPObliczWyrazenie(tmp.wagaWyrazenie, null);
                            s_OR_MaxW = s_OR_MaxW * sWyr;
                        }
                    }
                }
                else if (ss.typSkladki == "OC")
                {
                    s_OC_MaxW = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklUbezp).nrTablicyKP, dtOstWyplaty).maxMc;
                    s_OC_SkUb = ss.kodSklUbezp;
                    spp = ss.kluczPodstawy;
                }
                else if (ss.typSkladki == "OZ")
                {
                    s_OZ_MaxW = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklUbezp).nrTablicyKP, dtOstWyplaty).maxMc;
                }
                else if (ss.typSkladki == "O3")
                {
                    s_O3_MaxW = KPLimityMc.DajObiektNajstarszyDoDatyMinLp((Int32)XSlSkPl.DajObiekt(ss.kodProcSklUbezp).nrTablicyKP, dtOstWyplaty).maxMc;
                }

            }
            // Składnik:119 [Składka bazowa a1]
            KPStaleSkladniki ssk = null;
            // The first fixed component of table 2 found for the contract sets s_119L from its
            // category. Setting i past the end leaves the loop, so later matches are ignored. If
            // none is found, s_119L stays 0.
            String[] ps = XSlSkPl.DajSkladnikiDlaTypNrTablicy(2, "S");
            for (Int32 i = 0; i < ps.Length; ++i)
            {
                ssk = KPStaleSkladniki.DajSkladnikDlaNrEwidTypUmowyNrUmowyData(pNrEwid, pTypUmowy, pNrUmowy, ps[i], dtOstWyplaty);
                if (ssk != null)
                {
                    s_119L = KPLimityMc.DajObiekt(2, ssk.kategor, dtOstWyplaty).maxMc;
                    i = ps.Length + 1;
                }
            }

            // Składnik:219 [Składka bazowa a2]
            String ulgaSkl = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "GFSULGA");

            // A failing lookup of table 3 leaves s_219L at 0 rather than stopping the calculation.
            try
            {
                s_219L = KPLimityMc.DajObiektNajstarszyDoDatyMinLp(3, dtOstWyplaty).maxMc;
            }
            catch
            {
                s_219L = 0;
            }



            // Each of the two components is expressed as a percentage of the zusPlatn base,
            // rounded to two places away from zero: 20 against a base of 1000 gives 2.00. Unlike
            // sp below, an exception here, such as one caused by a zero base, leaves the method.
            Decimal PPK_OS = SS_MK(pNrEwid,pRejestr,new RokMiesiac( pRokO,pMiesiacO),"S3PPK2",'B',null,false) /
                                    SK_MK(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), zusPlatn, 'B', null, false) * 100.0M;

            PPK_OS = Math.Round(PPK_OS,2,MidpointRounding.AwayFromZero);

            Decimal PPK_OP = SS_MK(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), "S3PPK4", 'B', null, false) /
                                    SK_MK(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), zusPlatn, 'B', null, false) * 100.0M;
            PPK_OP = Math.Round(PPK_OP,2,MidpointRounding.AwayFromZero);

            Decimal spp_bp = Math.Round(minMcLimSkl * SuD_PPK / 100,2,MidpointRounding.AwayFromZero);


           

            // Składnik:DOPIT1 [Dodatek do pensji trzynastki]
            Decimal s_DOPIT1 = SK_MK(pNrEwid, pRejestr, new RokMiesiac(pRokO, pMiesiacO), "DOPIT1", 'B', null, false);

            // Adds the three contribution amounts on the scaled minimum, each rounded to two
            // places. For example, 2000 at rates 9.76, 1.5 and 2.45 gives 195.20 + 30.00 + 49.00 =
            // 274.20. s_OZ and s_O3 are then taken on what remains after this sum.
            s_OE = Math.Round(minMcLimSkl * s_OE_MaxW / 100, 2) +
                        Math.Round(minMcLimSkl * s_OR_MaxW / 100, 2) +
                        Math.Round(minMcLimSkl * s_OC_MaxW / 100, 2);
            Decimal s_OS = Math.Round(minMcLimSkl * PPK_OS /100,2,MidpointRounding.AwayFromZero);
            Decimal s_OP = Math.Round(minMcLimSkl * PPK_OP / 100, 2, MidpointRounding.AwayFromZero);
            s_OZ = Math.Round((minMcLimSkl - s_OE) * s_OZ_MaxW / 100, 2);
            s_O3 = Math.Round((minMcLimSkl - s_OE) * s_O3_MaxW / 100, 2);



            // The rate comes from yearly table 1, read for January of the payment year. A positive
            // DOPIT1 amount in the month sets it to zero, which drops the rate-based part of
            // s_219.
            Decimal wagaWyrazenia1 = ((KPLimityBase)KPLimityRok.DajObiektNajstarszyDoDaty(1, new DateTime(rokWyplaty, 1, 1), 1)).stopa;
            if (s_DOPIT1 > 0)
            {
                wagaWyrazenia1 = 0;
            }
            // The base is rounded to whole units before the rate is applied, and Math.Max keeps
            // this first s_219 from going below zero.
            s_219 = Math.Max(wagaWyrazenia1 * Math.Round(minMcLimSkl - s_OE - s_119L + spp_bp, 0,
                                    MidpointRounding.AwayFromZero) / 100 - s_219L - s_O3, 0);
            // This first s_519 is the free amount at the scaled minimum. It only feeds the floors
            // in dsx, because s_519 is recomputed from actual amounts before the deduction loop.
            s_519 = minMcLimSkl - s_OE - s_OZ - s_219 -s_OS-s_OP;
            // dsx[1] to dsx[6] hold the floor for each deduction order, each a percentage of that
            // s_519 taken from table 19 and keyed by the order number. A missing row gives a floor
            // of 0, and index 0 is never used.
            for (Int32 i = 1; i <= 6; i++)
            {
                var slmc = KPLimityMc.DajObiekt(dniPracy, i.ToString(), dtOstWyplaty);
                if (slmc == null)
                {
                    dsx[i] = 0;
                }
                else
                {
                    dsx[i] = s_519 * slmc.maxMc / 100;
                }
            }
            //sp_M, suma remuneracji - absencji
            sp_M = SK_MK(pNrEwid,pRejestr,new RokMiesiac(rokWyplaty,miesiacOstWyplaty),"0000002",'B',null,false) +
                                    SK_MK(pNrEwid,pRejestr,new RokMiesiac(rokWyplaty,miesiacOstWyplaty),"0000004",'B',null,false) -
                                SK3_MK(pRejestr,pOkres, rokWyplaty, miesiacOstWyplaty, pNrEwid,0,'B');


            //sp -  procentowy udział składników składek bazowych i dobrowolnych w remuneracji
            try
            {
                // Share, in percent to two places, of the OC, OR and OE components within the spp
                // base. Any exception, including one from a zero base, sets it to 0.
                sp = Math.Round((SS_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty), s_OC_SkUb, 'B', null, false) +
                                        SS_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty), s_OR_SkUb, 'B', null, false) +
                                        SS_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty),s_OE_SkUb,'B',null,false)) * 100 /
                                    SK_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty), spp, 'B', null, false), 2);
            }
            catch
            {
                sp = 0;
            }
            //s_OP -kwota składników powiększających podstawę zasadniczą
            s_OP =0;
            s_OS = 0;
            foreach (var xG in KPOpisKlZal.DajKodySkladnikowDlaKlZal(Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0,"GFKBEZLIMPOT")))
            {
                if (KPOpisKlZal.CzyIstnieje(spp, xG))
                {
                    s_OP = s_OP + SS_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty), xG, 'B', null, false);
                }
                else
                {
                    s_OS = s_OS + SS_MK(pNrEwid, pRejestr, new RokMiesiac(rokWyplaty, miesiacOstWyplaty), xG, 'B', null, false);
                }

            }



            //s_119+s_219 - Składniki składek bazowych
            s_119 = Math.Round(sp * s_OP / 100, 2);
            s_OZ = Math.Round(s_OZ_MaxW * (s_OP - s_119) / 100, 2);
            s_O3 = Math.Round(s_O3_MaxW * (s_OP - s_119) / 100, 2);
            s_219 = wagaWyrazenia1 * (s_OP+s_OS - s_119) / 100 - s_O3;
            // Wyliczenie składnika 519
            s_519 = s_OP +s_OS- s_119 - s_OZ - s_219;






            Boolean result = true;
            // Only indices 1 to 6, one per deduction order, are used. ko[u] is the free amount
            // still left before order u, mc[u] the deductions of order u, and kp[u] the pay left
            // after the free amounts of orders 1 to u.
            Decimal[] ko = new Decimal[8];
            Decimal[] kp = new Decimal[8];
            Decimal[] mc = new Decimal[8];
            Decimal cz = 0;
            Decimal pwk = 0;
            DataTable vListyPlacRejestrNrewidIstotnepozycje =new DataTable();

            // The loop runs once, for pRejestr only.
            foreach (Char c in new Char[]{ pRejestr })
            {
                DateTime dtWyplatyOd = new DateTime(rokWyplaty, miesiacOstWyplaty, 1);
                DateTime dtWyplatyDo = new DateTime(rokWyplaty, miesiacOstWyplaty, 1).AddMonths(1).AddDays(-1);
                //listy płac dla rejestru
                vListyPlacRejestrNrewidIstotnepozycje = KPWyplatyRejestr.DajListyPlacDlaRejestruDatWyplatyBezListy0(c,
                    dtWyplatyOd,dtWyplatyDo);

                // Orders run from 1 to 6 in sequence because each order's free amount depends on
                // the corrected deductions of the order before it.
                for(Int32 u = 1;u < 7; u++)
                {
                    DataTable vWyplatySkladniki = new DataTable();

                    // Rows of order u from every list are merged. The first non-empty result is
                    // adopted as is, and later rows are inserted before its last row, so row
                    // position is not by list; the sorted view below sets the order that matters.
                    foreach (Object row in vListyPlacRejestrNrewidIstotnepozycje.Rows)
                    {
                        KPWyplatyRejestr pLP = KPWyplatyRejestr.DataRow2KPWyplatyRejestr((DataRow)row);
                        DataTable pomocnicza = KPWyplatySkladniki.DajWierszeOkresRejestrRokMiesNrEwidNrListyKolejnoscPotrac(
                                pLP.okresO.Value, pRejestr, pLP.rokObrach.Value,
                                pLP.mcObrach.Value, pNrEwid, pLP.nrListy.Value, u);
                        if(vWyplatySkladniki.Rows.Count == 0)
                            vWyplatySkladniki = pomocnicza;
                        else
                        {
                            foreach (DataRow item in pomocnicza.Rows)
                            {
                                DataRow newItem = vWyplatySkladniki.NewRow();
                                newItem.ItemArray = item.ItemArray;
                                vWyplatySkladniki.Rows.InsertAt(newItem, vWyplatySkladniki.Rows.Count - 1);
                            }
                        }

                    }

                    // ko[u] is computed even when order u has no rows, so the free amount carries
                    // on. With s_519 3000 and mc[1] 1200 after correction, ko[2] is 1800; if mc[1]
                    // exceeded ko[1], ko[2] would be 0.
                    if (u == 1)
                        ko[u] = s_519;
                    else
                        ko[u] = ko[u - 1] - Math.Min(mc[u - 1], ko[u - 1]);

                    if (vWyplatySkladniki.Rows.Count != 0)
                    {
                        // cz is the part of the remaining pay that order u may take. It is 0.6 for
                        // order 1 and 0.5 for order 2. For order 3 it is 0.6 if order 1 had
                        // deductions, else 0.5 if order 2 had, else 1. Orders 4 to 6 use 1.
                        if (u == 1)
                            cz = (Decimal)0.6;
                        else if (u == 2)
                            cz = (Decimal)0.5;
                        else if (u == 3)
                        {
                            if (mc[1] > 0)
                            {
                                cz = 0.6M;
                            }
                            else
                            {
                                if (mc[2] > 0)
                                {
                                    cz = 0.5M;
                                }
                                else
                                {
                                    cz = 1;
                                }
                            }
                        }
                        else
                        {
                            cz = 1;
                        }

                        // mc[u] adds the balance value of the rows whose component is defined with
                        // deduction order u.
                        foreach (Object row in vWyplatySkladniki.Rows)
                        {
                            KPWyplatySkladniki pWyplSkl = KPWyplatySkladniki.DataRow2KPWyplatySkladniki((DataRow)row);
                            if (XSlSkPl.DajObiekt(pWyplSkl.kodSkPl).kolejnoscPotrac == u)
                                mc[u] = mc[u] + (Decimal)pWyplSkl.wartoscBilansowa;
                        }
                        // pwk starts as the excess of order u deductions over the free amount
                        // left.
                        if (ko[u] < mc[u])
                            pwk = mc[u] - ko[u];
                        else
                            pwk = 0;
                        // Vx is the part of kp[u] that cz allows, and sm the deductions of orders
                        // 1 to u, already reduced for earlier orders. The cut becomes the excess
                        // capped at sm, less Vx, and never negative.
                        kp[u] = sp_M;
                        for (Int32 i = 1; i <= u; i++)
                        {
                            kp[u] = kp[u] - ko[i];
                        }
                        Decimal Vx = kp[u] * cz;
                        Decimal sm = 0;

                        for (Int32 ui = 1; ui <= u; ui++)
                        {
                            sm = sm + mc[ui];
                        }
                        Decimal Vy = Math.Min(sm, pwk);

                        if (Vx >= Vy)
                            pwk = 0;
                        else
                            pwk = Vy - Vx;

                        // If the pay left after deductions would fall under the floor dsx[u], pwk
                        // is raised so that exactly dsx[u] remains. For example, sp_M 5000, sm
                        // 4200, pwk 0 and dsx 1000 leave 800, which is under 1000, so pwk becomes
                        // 200.
                        if (sp_M - sm + pwk < dsx[u])
                            pwk = pwk + (dsx[u] - sp_M + sm - pwk);


                        Decimal Vz = 0;
                        // Rows are sorted by component code and list number and walked from the
                        // end. Higher codes and later lists are cut first, each by at most its own
                        // value, until Vz reaches pwk.
                        DataView pomWidok = new DataView(vWyplatySkladniki);
                        pomWidok.Sort = "KodSkPl,NrListy";

                        for (Int32 i = pomWidok.Count - 1; i >= 0 && Vz < pwk; i--)
                        {
                            DataRow pomRow= pomWidok[i].Row;
                            KPWyplatySkladniki skl = KPWyplatySkladniki.DataRow2KPWyplatySkladniki(pomRow);
                            if (Vz < pwk)
                            {
                                String kodSkPl = skl.kodSkPl;
                                Decimal WartBil = Math.Min(skl.wartoscBilansowa.Value, pwk - Vz);
                                // The correction always goes on the current list, whichever list
                                // the row came from. An existing entry for that code is reduced;
                                // otherwise a new entry is built.
                                KPWyplatySkladniki skl1 = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkres, pRejestr,
                                    new RokMiesiac(pRokO, pMiesiacO), pNrListy, pNrEwid, kodSkPl, "");
                                if (skl1 == null)
                                {
                                    skl1 = new KPWyplatySkladniki();
                                    skl1.dataCzas = DateTime.Today;
                                    skl1.dniRobAbsencji = 0;
                                    skl1.godzRobAbsencji = 0;
                                    skl1.idPozycjiLP = 0;
                                    skl1.iloscDniPracy = 0;
                                    skl1.indeksK = SzukajXIndeksK(pRokO, pMiesiacO, pNrEwid, pTypUmowy, pNrUmowy);
                                    skl1.kodSkPl = skl.kodSkPl;
                                    skl1.kolejnoscObliczania = 0;
                                    skl1.kolejnoscPotracania = u;
                                    // The balance rate follows the component's currency and the
                                    // list rate follows the list's currency. Both are fetched with
                                    // DajKursDoWalutyBilansowej, and PLN uses stalePW.
                                    String vA = XSlSkPl.DajObiekt(skl.kodSkPl).syWaluty;
                                    if (vA == "PLN")
                                    {
                                        skl1.kursDoWalutyBilansowej = stalePW;
                                    }
                                    else
                                    {
                                        skl1.kursDoWalutyBilansowej = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej(pOkres,
                                                                pRejestr, new RokMiesiac(pRokO, pMiesiacO), pNrListy, vA);
                                    }
                                    vA = KPWyplatyRejestr.DajObiekt(pOkres, pRejestr, pRokO, pMiesiacO, pNrListy).syWaluty;
                                    if (vA == "PLN")
                                    {
                                        skl1.kursDoWalutyLP = (Decimal)stalePW;
                                    }
                                    else
                                    {
                                        skl1.kursDoWalutyLP = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej(pOkres,
                                                                pRejestr, new RokMiesiac(pRokO, pMiesiacO), pNrListy, vA);
                                    }

                                    skl1.kwartalNalezny = (Int32)0;
                                    skl1.mcNalezny = pMiesiacO;
                                    skl1.mcObrach = pMiesiacO;
                                    skl1.nrAbsencji = null;
                                    skl1.nrDokumZrodlo = "";
                                    skl1.nrEwid = pNrEwid;
                                    skl1.nrListy = pNrListy;
                                    skl1.nrUmowy = pNrUmowy;
                                    skl1.nrUmowyWyplaty = pNrUmowy;
                                    skl1.nrZasilku =null;
                                    skl1.okresAbsDo = null;
                                    skl1.okresAbsOd = null;
                                    skl1.okresO = pOkres;
                                    skl1.opisPozycji = "";
                                    skl1.pochodzenieEtap = "20";
                                    skl1.podstDodat = pPodstawowaDodatkowa;
                                    skl1.rejestrLP = pRejestr;
                                    skl1.rokNalezny = pRokO;
                                    skl1.rokObrach = pRokO;
                                    skl1.symbDokPlac = "";
                                    skl1.syWaluty = XSlSkPl.DajObiekt(skl.kodSkPl).syWaluty;
                                    skl1.typUmowy = pTypUmowy;
                                    Vz = Vz + WartBil;
                                    // The new entry holds the cut as a negative value. Its list
                                    // and currency values are the balance value divided by the two
                                    // rates.
                                    skl1.wartoscBilansowa = -WartBil;
                                    skl1.wartoscWalutyLP = skl1.wartoscBilansowa / skl1.kursDoWalutyLP;
                                    skl1.wartoscLP = skl1.wartoscBilansowa / skl1.kursDoWalutyBilansowej;
                                    skl1.DopiszAutoLP();
                                }
                                else
                                {
                                    // The existing entry is lowered by the cut, and its derived
                                    // values are recomputed with its stored rates before saving.
                                    Vz = Vz + WartBil;
                                    skl1.wartoscBilansowa = skl1.wartoscBilansowa - WartBil;
                                    skl1.wartoscWalutyLP = skl1.wartoscBilansowa / skl1.kursDoWalutyLP;
                                    skl1.wartoscLP = skl1.wartoscBilansowa / skl1.kursDoWalutyBilansowej;
                                    skl1.Modyfikuj();
                                }

                                // Each cut is logged for stage 30 with the order, component code
                                // and amount, and turns the result false.
                                KPLPRaport_Zapisz(pRejestr, pRokO, pMiesiacO,pNrListy, 30,
                                    "Przekroczony limit potrąceń w kolejności=" + u.ToString() +
                                    ", Korekta " + skl.kodSkPl + " o kwotę ", pNrEwid, WartBil);
                                result = false;
                            }
                        }

                        // Lowering mc[u] by pwk makes ko of the next order count only the
                        // deductions left after the cut.
                        mc[u] = mc[u] - pwk;

                    }
                }
            }
            return result;
        }
    }
}
