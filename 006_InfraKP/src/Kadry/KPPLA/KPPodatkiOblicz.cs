/*
 * Corrects a year's tax records of type 'Z' so that deductions, costs (kosztyUzyskania), relief
 * and contribution sums agree with payroll components. The selector picks one correction routine
 * by year. Each routine loads that year's records, changes them in memory and saves each one with
 * Modyfikuj. The 2022 and 2023 routines first set podatekRozliczenie from summed GFSPODODROCZ
 * components, adding missing records with Dopisz. They then spread the DOPIT0 component over each
 * employee's months as sumaOdliczOdPrzych, under a running per-employee cap. The 2023 routine also
 * moves declaration data to the pIT0Senior fields first, and at the end fills ulga and skladkiUZ.
 */
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using Infra.Bazy;
using Infra.Typy;
using Infra.KP.Dziedzinowa;
using Infra.KP.ListaPlac;
using Infra.KP.Slowniki;

namespace Infra.KP.Kadry.KPPLA
{
    /// <summary>
    /// Holds only static methods and keeps no fields, so the routines share nothing in memory;
    /// everything passes through stored records.
    /// </summary>
    class KPPodatkiOblicz
    {
        /// <summary>
        /// The year conditions do not overlap, so at most one routine runs. Years before 2019 do
        /// nothing. Years 2020 and 2021 run the same routine. upr and okres reach only the 2022 and
        /// later routines, and rok reaches only the 2023 routine.
        /// </summary>
        internal static void KPPodatki_Korekta_Koszty_PIT0_Selector(Uprawnienia upr, XOkresy okres, int rok)
        {
            if(rok == 2019)
                KPPodatki_Korekta_Koszty_Ulga_PIT0_2019();

            if(rok == 2020)
                KPPodatki_Korekta_Koszty_PIT0_2020();

            if(rok == 2021)
                KPPodatki_Korekta_Koszty_PIT0_2020();

            if(rok == 2022)
                KPPodatki_Korekta_Koszty_PIT0_2022(upr, okres);

            if(rok >= 2023)
                KPPodatki_Korekta_Koszty_PIT0_2023(upr, okres, rok);

        }

        /// <summary>
        /// Reads records from August to December 2019 that have a positive sumaOdliczOdPrzych.
        /// Costs are removed when the deduction covers all income, or all income less the abatement
        /// components. Otherwise costs are cut to what income leaves after the deduction.
        /// </summary>
        internal static void KPPodatki_Korekta_Koszty_Ulga_PIT0_2019()
        {
            // Codes of the components found under key "0000004" in dictionary "Z"; each one is
            // summed per record below as the abatement.
            var listaSkl = XSlSkPl.DajSkladnikiDlaSySlowKluczaZal("Z", "0000004").ToList();
            var ds = new DataSet();
            KPPodatki.DajWszystkoTypPodatkuOkresOdOkresDo(ds, 'Z', new DateTime(2019, 8, 1), new DateTime(2019, 12, 31));
            decimal suma = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
                {
                KPPodatki p = KPPodatki.DataRow2KPPodatki(dr);

                // suma is overwritten for each record rather than accumulated. A null deduction
                // becomes 0, and that record is skipped.
                suma = p.sumaOdliczOdPrzych ?? 0;
                if(suma <= 0) continue;

                // Throws if rokObrach or mcObrach is null; the same holds for later .Value reads
                // of nrEwid, rejestrLp and przychod.
                RokMiesiac rokmc = new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value);
                // When the deduction equals the whole income, costs and ulga are cleared only if
                // no tax was taken. The record is saved either way, and the abatement path is
                // skipped.
                if(suma == p.przychod.Value)
                {
                    if((p.podatekPobrany ?? 0) == 0)
                    {
                        if((p.kosztyUzyskania ?? 0) > 0)
                        {
                            // The removed amount is kept negated in kosztyKorekta, so costs of 250
                            // become kosztyKorekta -250 and kosztyUzyskania 0.
                            p.kosztyKorekta = -p.kosztyUzyskania.Value;
                            p.kosztyUzyskania = 0;
                        }
                        if((p.ulga ?? 0) > 0)
                        {
                            p.ulga = 0;
                        }
                    }
                    p.Modyfikuj();
                    continue;
                    }
                string skl = "";
                decimal sumaAbatement = 0;
                foreach(var k in listaSkl)
                {
                    skl = k.Kod;
                    // Adds this component's total for the record's employee, register and month.
                    // The arguments 'B' and -1 are passed through unchanged.
                    sumaAbatement += KPWyplatySkladniki.SumujSkladnikZMcaObrach_SS_MO(p.nrEwid.Value, p.rejestrLp.Value, rokmc, skl, 'B', -1);
                }
                decimal przychodpomniejszonyoabatement = p.przychod.Value - sumaAbatement;
                // Example: przychod 5000 and abatement 1000 leave 4000, so a suma of 4000 clears
                // the costs. With a suma of 3800, 200 remains; costs of 250 give kosztyKorekta -50
                // and kosztyUzyskania 200. Costs of 150 stay as they are, but the record is still
                // saved.
                if(suma == przychodpomniejszonyoabatement)
                {
                    if((p.kosztyUzyskania ?? 0) > 0)
                    {
                        p.kosztyKorekta = -p.kosztyUzyskania.Value;
                        p.kosztyUzyskania = 0;
                    }
                }
                else if((p.kosztyUzyskania ?? 0) > przychodpomniejszonyoabatement - suma)
                    {
                    p.kosztyKorekta = przychodpomniejszonyoabatement - suma - p.kosztyUzyskania.Value;
                    p.kosztyUzyskania = przychodpomniejszonyoabatement - suma;
                }

                p.Modyfikuj();
                }
        }
        /// <summary>
        /// Clears costs on 2020 records that have a positive deduction and a podatekPobrany of
        /// exactly 0. A null podatekPobrany does not compare equal to 0, so those costs stay. Every
        /// record with a positive deduction is saved, changed or not.
        /// </summary>
        internal static void KPPodatki_Korekta_Koszty_PIT0_2020()
        {
            var listaSkl = XSlSkPl.DajSkladnikiDlaSySlowKluczaZal("Z", "0000004").ToList();
            var ds = new DataSet();
            KPPodatki.DajWszystkoTypPodatkuOkresOdOkresDo(ds, 'Z', new DateTime(2020, 1, 1), new DateTime(2020, 12, 31));
            foreach (DataRow dr in ds.Tables[0].Rows)
                {
                KPPodatki p = KPPodatki.DataRow2KPPodatki(dr);
                if((p.sumaOdliczOdPrzych ?? 0) <= 0) continue;

                if((p.kosztyUzyskania ?? 0) > 0 && p.podatekPobrany == 0)
                {
                    p.kosztyKorekta = -p.kosztyUzyskania.Value;
                    p.kosztyUzyskania = 0;
                }
                p.Modyfikuj();
                }
        }

        internal static void KPPodatki_Korekta_Koszty_PIT0_2022(Uprawnienia upr, XOkresy okres)
        {
            // The controller serves only the SK_LP component lookups in the deduction pass.
            var cntrlKPListaPlac = new CntrlListaPlac(upr, okres);

            var dsPodatki = new DataSet();
            KPPodatki.DajWszystkoTypPodatkuOkresOdOkresDo(dsPodatki, 'Z', new DateTime(2022, 1, 1), new DateTime(2022, 12, 31));
            // These objects are the ones edited and saved below. Records added with Dopisz are not
            // put into this collection, so the deduction pass never sees them.
            var podatki = dsPodatki.Tables[0].DataTable2Obiekt(KPPodatki.DataRow2KPPodatki);

            // Groups the records by employee and orders each group by year and month through
            // RokMiesiac's default ordering, so that earlier months use up the cap first. The
            // query is deferred and runs when the deduction loop enumerates it.
            var podatkiGrupa = podatki.GroupBy(p => new { nrEwid = p.nrEwid.Value })
                .Select(grupa => new { Key = grupa.Key, Podatki = grupa.OrderBy(p => new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value)).ToArray() }
                );

            // Both parameters are read once per run. PrzychWynag falls back to an empty string for
            // new records.
            var GFSPODODROCZ = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("GFSPODODROCZ");
            var PrzychWynag = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("PrzychWynag") ?? "";

            // Sums wartoscBilansowa of the year's GFSPODODROCZ components per payroll list key; a
            // null value throws inside the sum.
            foreach(var skladnik in from s in KPWyplatySkladniki.DajWszystkoRokWyplatyKodSkl(new DataSet(), 2022, GFSPODODROCZ).DataTable2Obiekt(
                KPWyplatySkladniki.DataRow2KPWyplatySkladniki)
                                    group s by new
                                        {
                                        s.okresO, s.rejestrLP, s.rokObrach, s.mcObrach, s.nrListy, s.nrEwid
                                        }
                into grupa select new
                                        {
                                        Key = grupa.Key, WartoscBilansowa = grupa.Sum(ss => { return ss.wartoscBilansowa.Value; })
                                        })
                {
                // Matches by employee, register, year, month and list number; okresO is not
                // compared. The first match is taken.
                var pod = podatki.FirstOrDefault(p => p.nrEwid == skladnik.Key.nrEwid && p.rejestrLp == skladnik.Key.rejestrLP && p.rokObrach == skladnik.Key.rokObrach && p.mcObrach == skladnik.Key.mcObrach && p.nrListy == skladnik.Key.nrListy);

                if(pod != null)
                    {
                    // The record is saved only when the stored value differs from the new sum.
                    if(pod.podatekRozliczenie != skladnik.WartoscBilansowa)
                        {
                        pod.podatekRozliczenie = skladnik.WartoscBilansowa;
                        pod.Modyfikuj();
                        }
                    }
                else
                    {
                    // The register entry is used only for its dataWyplaty, which becomes the new
                    // record's dataPrzychodu.
                    var lista = KPWyplatyRejestr.DajObiekt(skladnik.Key.okresO, skladnik.Key.rejestrLP, skladnik.Key.rokObrach, skladnik.Key.mcObrach, skladnik.Key.nrListy);
                    // Every amount starts at 0 and every text field at an empty string, so later
                    // .Value reads on this record cannot hit null. lpZapisu takes the employee's
                    // next free number.
                    pod =
                        new KPPodatki
                            {
                            nrEwid = skladnik.Key.nrEwid,
                            lpZapisu = KPPodatki.DajKolejneLpZapisu(skladnik.Key.nrEwid.Value),
                            rejestrLp = skladnik.Key.rejestrLP,
                            rokObrach = skladnik.Key.rokObrach,
                            mcObrach = skladnik.Key.mcObrach,
                            nrListy = skladnik.Key.nrListy,
                            podatekRozliczenie = skladnik.WartoscBilansowa,
                            typPodatku = 'Z',
                            dataPrzychodu = lista.dataWyplaty,
                            kodPrzych = PrzychWynag,
                            typZapisu = 'S',
                            kosztyKategoria = "",
                            kosztyKorekta = 0m,
                            kosztyUzyskania = 0m,
                            skladkiUZ = 0m,
                            skladkiUZOdlicz = 0m,
                            skladkiZUS = 0m,
                            stopaPodatku = 0m,
                            sumaOdliczOdPodat = 0m,
                            podatekPobrany = 0m,
                            podatekZaniechany = 0m,
                            przychod = 0m,
                            sumaOdliczOdPrzych = 0m,
                            syZak = "",
                            ulga = 0m,
                            ulgaKategoria = "",
                            ulgaKorekta = 0m
                            };
                    pod.Dopisz();
                    }
                }
            foreach(var ew in podatkiGrupa)
                {
                // Starts from the deductions already stored for the whole year, so earlier amounts
                // count against the cap; a null deduction throws here.
                decimal czlonkowskieRazem = ew.Podatki.Sum(p => { return p.sumaOdliczOdPrzych.Value; });
                foreach(var p in ew.Podatki)
                    {
                    // Only records with no deduction yet and a non-zero podatekZaniechany take
                    // part.
                    if(p.sumaOdliczOdPrzych.Value != 0 || p.podatekZaniechany.Value == 0)
                        continue;

                    var skladkidlaelewu = cntrlKPListaPlac.SK_LP(p.nrEwid.Value, p.rejestrLp.Value, new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value), p.nrListy.Value, "DOPIT0", 'B');

                    // Example: 80000 already used and a component of 7000 give Math.Min(7000,
                    // 5528) = 5528, which brings the total to 85528. A later month then gets
                    // Math.Min(x, 0) = 0 and nothing is set. Once the total passes the cap, the
                    // result is negative and is also skipped.
                    var doOdpisania = Math.Min(skladkidlaelewu, 85528m - czlonkowskieRazem);

                    if(doOdpisania > 0)
                        {
                        p.sumaOdliczOdPrzych = doOdpisania;
                        czlonkowskieRazem += doOdpisania;
                        }
                    // Costs are cleared only when the whole component fitted under the cap and the
                    // taken and waived tax add up to 0. A component of 0 also passes the first
                    // test, because Math.Min then returns 0.
                    if(doOdpisania == skladkidlaelewu && p.kosztyUzyskania.Value != 0 && p.podatekPobrany.Value + p.podatekZaniechany.Value == 0)
                        {
                        p.kosztyKorekta = p.kosztyUzyskania.Value * -1;
                        p.kosztyUzyskania = 0;
                        }
                    // Each record that reaches this point is saved, even if nothing changed.
                    p.Modyfikuj();
                    }
                }
        }
        /// <summary>
        /// Follows the 2022 flow for the given year. Before it, declarations are moved to the
        /// pIT0Senior fields; after it, ulga and skladkiUZ are filled.
        /// </summary>
        internal static void KPPodatki_Korekta_Koszty_PIT0_2023(Uprawnienia upr, XOkresy okres, int rok)
        {
            var cntrlKPListaPlac = new CntrlListaPlac(upr, okres);

            var dsOswiadczenia = new DSKPPLA_Podatki_DRUK_01();
            // Loads the declarations for rok into the typed dataset that the loop below walks.
            KPPodatkiOswiadczRok.DajWszystkoRok(rok, dsOswiadczenia);
            foreach(var wiersz in dsOswiadczenia.KPPodatkiOswiadczRok)
                {
                // A waiver start date after 1900 is taken as set. The date range is copied to the
                // pIT0Senior fields and the waiver fields are cleared. Example with rok 2023: a
                // start of 2023-03-01 and no end date give a senior range from 2023-03-01 to
                // 2023-12-31.
                if(!wiersz.IsDataOdZaniechaniaPodatkuNull() && wiersz.DataOdZaniechaniaPodatku.Year > 1900)
                    {
                        var oswiadczenie = KPPodatkiOswiadczRok.DataRow2KPPodatkiOswiadczRok(wiersz);
                    oswiadczenie.pIT0Senior = true;
                    oswiadczenie.pIT0SeniorOdDnia = oswiadczenie.dataOdZaniechaniaPodatku;
                    oswiadczenie.pIT0SeniorDoDnia = oswiadczenie.dataDoZaniechaniaPodatku != null 
                        && oswiadczenie.dataDoZaniechaniaPodatku.Value.Year > 1900 
                        ? oswiadczenie.dataDoZaniechaniaPodatku : new DateTime(rok, 12, 31);
                    oswiadczenie.kwotaZaniechaniaPodatku = 0;
                    oswiadczenie.dataOdZaniechaniaPodatku = null;
                    oswiadczenie.dataDoZaniechaniaPodatku = null;
                    // A failed save is ignored, so the loop goes on and that declaration keeps its
                    // stored values.
                    try
                        {
                        oswiadczenie.Modyfikuj();
                        }
                    catch(Exception)
                        { }
                    }
                }

                var ds = new DataSet();
                // The same record load as in 2022, but for the rok given by the caller.
                KPPodatki.DajWszystkoTypPodatkuOkresOdOkresDo(ds, 'Z', new DateTime(rok, 1, 1), new DateTime(rok, 12, 31));
                var podatki = ds.Tables[0].DataTable2Obiekt(KPPodatki.DataRow2KPPodatki);

                var podatkiGrupa = podatki.GroupBy(p => new { nrEwid = p.nrEwid.Value })
                    .Select(grupa => new { Key = grupa.Key, Podatki = grupa.OrderBy(p => new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value)).ToArray() }
                                        );

                var GFSPODODROCZ = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("GFSPODODROCZ");
                var PrzychWynag = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("PrzychWynag") ?? "";

                // Groups and sums the components for rok the same way as in 2022, and adds missing
                // records the same way.
                foreach(var skladnik in from s in KPWyplatySkladniki.DajWszystkoRokWyplatyKodSkl(new DataSet(), rok, GFSPODODROCZ).DataTable2Obiekt(
                    KPWyplatySkladniki.DataRow2KPWyplatySkladniki)
                                        group s by new
                                            {
                                            s.okresO, s.rejestrLP, s.rokObrach, s.mcObrach, s.nrListy, s.nrEwid
                                            }
                    into grupa select new
                                            {
                                            Key = grupa.Key, WartoscBilansowa = grupa.Sum(ss => { return ss.wartoscBilansowa.Value; })
                                            })
                    {
                    var pod = podatki.FirstOrDefault(p => p.nrEwid == skladnik.Key.nrEwid && p.rejestrLp == skladnik.Key.rejestrLP && p.rokObrach == skladnik.Key.rokObrach && p.mcObrach == skladnik.Key.mcObrach && p.nrListy == skladnik.Key.nrListy);

                    if(pod != null)
                        {
                        if(pod.podatekRozliczenie != skladnik.WartoscBilansowa)
                            {
                            pod.podatekRozliczenie = skladnik.WartoscBilansowa;
                            pod.Modyfikuj();
                            }
                        }
                    else
                        {
                        var lista = KPWyplatyRejestr.DajObiekt(skladnik.Key.okresO, skladnik.Key.rejestrLP, skladnik.Key.rokObrach, skladnik.Key.mcObrach, skladnik.Key.nrListy);
                        pod =
                            new KPPodatki
                                {
                                nrEwid = skladnik.Key.nrEwid,
                                lpZapisu = KPPodatki.DajKolejneLpZapisu(skladnik.Key.nrEwid.Value),
                                rejestrLp = skladnik.Key.rejestrLP,
                                rokObrach = skladnik.Key.rokObrach,
                                mcObrach = skladnik.Key.mcObrach,
                                nrListy = skladnik.Key.nrListy,
                                podatekRozliczenie = skladnik.WartoscBilansowa,
                                typPodatku = 'Z',
                                dataPrzychodu = lista.dataWyplaty,
                                kodPrzych = PrzychWynag,
                                typZapisu = 'S',
                                kosztyKategoria = "",
                                kosztyKorekta = 0m,
                                kosztyUzyskania = 0m,
                                skladkiUZ = 0m,
                                skladkiUZOdlicz = 0m,
                                skladkiZUS = 0m,
                                stopaPodatku = 0m,
                                sumaOdliczOdPodat = 0m,
                                podatekPobrany = 0m,
                                podatekZaniechany = 0m,
                                przychod = 0m,
                                sumaOdliczOdPrzych = 0m,
                                syZak = "",
                                ulga = 0m,
                                ulgaKategoria = "",
                                ulgaKorekta = 0m
                                };
                        pod.Dopisz();
                        }
                    }
                foreach(var ew in podatkiGrupa)
                    {
                    // A stored deduction of 1 is already in this total when the cap is computed,
                    // and it is then overwritten by the amount found below.
                    decimal czlonkowskieRazem = ew.Podatki.Sum(p => { return p.sumaOdliczOdPrzych.Value; });
                    foreach(var p in ew.Podatki)
                        {
                        // Records marked with a deduction of 1 take part, and so do records with no deduction
                        // yet and some waived tax. A stored deduction is not counted again.
                        if(p.sumaOdliczOdPrzych.Value != 1 && (p.sumaOdliczOdPrzych.Value != 0 || p.podatekZaniechany.Value == 0))
                            continue;

                        var skladkidlaelewu = cntrlKPListaPlac.SK_LP(p.nrEwid.Value, p.rejestrLp.Value, new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value), p.nrListy.Value, "DOPIT0", 'B');

                        // The same cap and worked example as in 2022 apply.
                        var doOdpisania = Math.Min(skladkidlaelewu, 85528m - czlonkowskieRazem);

                        if(doOdpisania > 0)
                            {
                            p.sumaOdliczOdPrzych = doOdpisania;
                            czlonkowskieRazem += doOdpisania;
                            }
                        if(doOdpisania == skladkidlaelewu && p.kosztyUzyskania.Value != 0 && p.podatekPobrany.Value + p.podatekZaniechany.Value == 0)
                            {
                            p.kosztyKorekta = p.kosztyUzyskania.Value * -1;
                            p.kosztyUzyskania = 0;
                            }
                        p.Modyfikuj();
                        }
                    }


                // Contribution codes of type "OZ" whose kodUbZUS does not begin with "12", without
                // duplicates; a null kodUbZUS would throw.
                var SKIUZUS = KPSlTytUZUSDef.DajObiektyDlaTypuSkladki("OZ").Where(s => !s.kodUbZUS.StartsWith("12")).Select(s => s.kodSklUbezp).Distinct().ToArray();

                // The relief component code is read from the GFSULGA parameter's text and trimmed.
                // If the lookup returns null, this line throws.
                string UlgaSkl = XInfra.XKP.Dziedzinowa.KPParGlob.DajObiekt(0, "GFSULGA").tekstParam.Trim();

                // Employees are handled in nrEwid order. Records are sorted by year, month, list
                // and kodPrzych, so records from the same list sit next to each other.
                foreach(var ew in podatkiGrupa.OrderBy(po => po.Key.nrEwid))
                    {
                    int nrListyONN = -1, mcONN = -1, rokONN = -1;
                    char rejONN = ' ';

                    foreach(var p in ew.Podatki.OrderBy(o => o.rokObrach).ThenBy(o => o.mcObrach).ThenBy(o => o.nrListy).ThenBy(o => o.kodPrzych))
                        { // korekta ulga
                        // Only for records in register 'C' with an income date in rok, a positive
                        // sumaOdliczOdPodat and a ulga of 0. The relief amount moves out of
                        // sumaOdliczOdPodat into ulga: 300 with a relief of 46 becomes 254 and
                        // ulga 46.
                        if(p.dataPrzychodu.HasValue && p.dataPrzychodu.Value.Year == rok && p.rejestrLp.Value == 'C')
                            {
                            if(p.sumaOdliczOdPodat.HasValue && p.sumaOdliczOdPodat.Value > 0 && p.ulga.HasValue && p.ulga.Value == 0)
                                {
                                var ulg = cntrlKPListaPlac.SS_LP(p.nrEwid.Value, p.rejestrLp.Value, new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value), p.nrListy.Value, UlgaSkl, 'B' );
                                p.sumaOdliczOdPodat -= ulg;
                                p.ulga = ulg;
                                p.Modyfikuj();
                                }
                            }
                        //korekta skladek
                        var pomin = p.skladkiUZ != 0 || (p.nrListy == nrListyONN && p.mcObrach == mcONN && p.rokObrach == rokONN && p.rejestrLp.Value == rejONN);
                        // The previous record's list key is stored before the skip test, so in a
                        // run of records from one list only the first one gets contributions.
                        nrListyONN = p.nrListy.Value; mcONN = p.mcObrach.Value; rokONN = p.rokObrach.Value; rejONN = p.rejestrLp.Value;
                        // Skips records whose skladkiUZ is already non-zero; a null skladkiUZ also
                        // counts as non-zero here and is skipped.
                        if(pomin)
                            continue;
                        // Adds each selected code's amount for this record's list to skladkiUZ.
                        foreach(var skl in SKIUZUS)
                            p.skladkiUZ += cntrlKPListaPlac.SS_LP(p.nrEwid.Value, p.rejestrLp.Value, new RokMiesiac(p.rokObrach.Value, p.mcObrach.Value), p.nrListy.Value, skl, 'B');
                        // Saved here only when not skipped. A record whose relief was corrected
                        // above is saved a second time.
                        p.Modyfikuj();
                        }
                    }
            }
        }
}
