using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infra.Formy;
using C1.Win.C1Preview;
using C1.Win.C1List;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.KP.Dziedzinowa;
using C1.Win.C1TrueDBGrid;
using Infra.Bezpieczenstwo;
using System.Security.Cryptography;
using Infra.KP.Kadry.KPPLA;

using XKP = Infra.XInfra.XKP;

namespace Infra.KP.ExportPIT
{
    public partial class CntrlExpPit
    {

        /// <summary>
        /// Builds the PIT-11 field map for one employee. rw supplies the employee number, while
        /// rekordyPracownika supplies income per form field. Header values come from pitNag, and
        /// the person and address come from the employee record.
        /// </summary>
        Dictionary<string, string> Pit11_19(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika)
        {
            int rok = int.Parse(pitNag.pRok);
            Dictionary<string, string> res = new Dictionary<string, string>();
            XKP.XKOP kop = XKP.XKOP.DajObiekt("XKP", rw.NrEwid);
            PIT_Pozycje pz = new PIT_Pozycje(kop, rok, "PIT-11", this.upr, this.okres);
            try
            {
                res.Add("P001", pitNag.pNIP); // P001 = Identyfikator podatnika : NIP
                res.Add("P004", pitNag.pRok); // P004 = Rok
                try
                {
                    // If the tax office cannot be looked up, P005 is left out and building
                    // continues.
                    res.Add("P005", XSlUS.DajObiekt(kop.nrUS).kodEUS); // P005 = Urząd Skarbowy : kod
                }
                catch
                {
                }
                res.Add("P006", pitNag.pCel); // P006 = Cel złożenia
                res.Add("P007", pitNag.pRodzajPlatn); // P007 = Rodzaj płatnika
                res.Add("P008", pitNag.pDanePl); // P008 = Dane płatnika
                res.Add("P010", pitNag.pKraj); // P010 = Podatnik.Adres.Kraj
                res.Add("P011", pitNag.pWojew); // P011 = Podatnik.Adres.Wojewodztwo
                res.Add("P012", pitNag.pPowiat); // P012 = Podatnik.Adres.Powiat
                res.Add("P013", pitNag.pGmina); // P013 = Podatnik.Adres.Gmina
                res.Add("P014", pitNag.pUlica); // P014 = Podatnik.Adres.Ulica
                res.Add("P015", pitNag.pNrDom); // P015 = Podatnik.Adres.NrDomu
                res.Add("P016", pitNag.pNrLokal); // P016 = Podatnik.Adres.NrLokalu
                res.Add("P017", pitNag.pMiasto); // P017 = Podatnik.Adres.Miejscowosc
                res.Add("P018", pitNag.pKodPoczt); // P018 = Podatnik.Adres.KodPocztowy
                res.Add("P019", pitNag.pPoczta); // P019 = Podatnik.Adres.Poczta
                res.Add("Nazwa", kop.nazwisko + " " + kop.imie1); // Nazwa podatnika
                res.Add("P020", kop.pESEL); // P020 = Numer PESEL
                res.Add("P021", kop.nazwisko.ToUpper()); // P021 = Nazwisko
                res.Add("P022", kop.imie1.ToUpper()); // P022 = Pierwsze imię
                res.Add("P023", PIT_Pozycje.Data2Str(kop.dataUrodz)); // P023 = Data urodzenia
                res.Add("P024", pz.kopKraj); // P024 = Adres.Kraj
                res.Add("P025", pz.kopWojew); // P025 = Adres.Wojewodztwo
                res.Add("P026", pz.kopPowiat); // P026 = Adres.Powiat
                res.Add("P027", pz.kopGmina); // P027 = Adres.Gmina
                res.Add("P028", pz.kopUlica); // P028 = Adres.Ulica
                res.Add("P029", pz.kopNrDom); // P029 = Adres.NrDomu
                res.Add("P030", pz.kopNrLokal); // P030 = Adres.NrLokalu
                res.Add("P031", pz.kopMiasto); // P031 = Adres.Miejscowosc
                res.Add("P032", pz.kopKodPoczt); // P032 = Adres.KodPocztowy
                res.Add("P033", pz.kopPoczta); // P033 = Adres.Poczta
                // Zebranie danych dotyczących przychodówz różnych miejsc (nowy i poprzedni pracodawca)
                bool miejsceZmiany = pitNag.pMiasto != pz.kopMiasto;  // porównać Miejscowosc w tabeli KPO ("Adres zameldowania na pobyt stały") i Miejscowosc z formularza PIT
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                string kodMiejsca = "1";
                // Exactly one inner branch applies. Code 2 is two contracts only, 3 is the payer
                // town differing from the employee's town only, and 4 is both. Code 1 means
                // neither.
                if (miejsceZmiany || zmianaUmowy)
                {
                    if (zmianaUmowy && !miejsceZmiany)
                    {
                        kodMiejsca = "2";
                    }
                    if (!zmianaUmowy && miejsceZmiany)
                    {
                        kodMiejsca = "3";
                    }
                    if (zmianaUmowy && miejsceZmiany)
                    {
                        kodMiejsca = "4";
                    }
                }

                Dictionary<short, PIT_Wartosci_Osoby> wartosci = new Dictionary<short, PIT_Wartosci_Osoby>();
                bool dane2wMiejscu = false;
                foreach (DSExportPit.RobPIT02Row row in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby wo = new PIT_Wartosci_Osoby();
                    // Rows are grouped by NrPolaPrzych. pierwszyKodPrzych comes from the first row
                    // of each group in array order and decides whether costs are written for the
                    // whole group.
                    bool nowy = !(wartosci.TryGetValue(row.NrPolaPrzych, out wo));
                    if (nowy) wo = new PIT_Wartosci_Osoby();
                    wo.AktualizujWartosci(row.NrPolaPrzych, row.Przychod, row.Koszty, row.Przychod - row.Koszty, row.Podatek, row.ZUS, row.NFZ, null);
                    if (nowy)
                    {
                        wo.pierwszyKodPrzych = row.KodPrzych;
                        wartosci.Add(row.NrPolaPrzych, wo);
                    }
                    else wartosci[row.NrPolaPrzych] = wo;
                }

                decimal lacznie_SKZ = 0;
                decimal lacznie_NFZ = 0;
                foreach (KeyValuePair<short, PIT_Wartosci_Osoby> para in wartosci)
                {
                    int inc = 0;
                    int nrPolaPIT = (int)para.Key;
                    if (nrPolaPIT == 35) dane2wMiejscu = true; // Koszty uzyskania pierwszego pracodawcy
                    bool koszty_wg_kodu = true;
                    // TryGetValue sets koszty_wg_kodu to false when the code is not in the
                    // dictionary, so the initial true is lost. An unknown code then writes no
                    // koszty field, and dochod and podatek move down one key.
                    this.dicSlRodzPrzKUPB.TryGetValue(para.Value.pierwszyKodPrzych, out koszty_wg_kodu);
                    // res.Add throws ArgumentException on a key already present, so income fields
                    // whose computed przychod or koszty keys overlap stop the build.
                    res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.przychod.ToString("F2")); // przychod
                    if (koszty_wg_kodu)
                    {
                        inc = inc + 1;
                        res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.koszty.ToString("F2")); // koszty
                    }
                    inc = inc + 1;
                    // For field 40 the dochod and podatek keys are computed from 35, so they land
                    // on the keys field 35 uses. With costs, field 40 gives przychod P040, koszty
                    // P041, dochod P037 and podatek P039, while field 35 gives P035, P036, P037
                    // and P039.
                    if (nrPolaPIT == 40) nrPolaPIT = 35;
                    DodajDecDoDict(res, "P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.dochod, "F2"); // dochod
                    int plus = 0;
                    switch (nrPolaPIT)
                    {
                        case 35:
                            plus = 2;
                            break;
                        case 45:
                            plus = 2;
                            break;
                        case 71:
                            plus = 2;
                            break;
                        default:
                            plus = 1;
                            break;
                    }
                    // Fields 35, 45 and 71 leave one key free between dochod and podatek. Field 45
                    // with costs gives P045, P046, P047 and podatek P049, while field 50 gives
                    // P050 to P053. Halves round away from zero, so 12.5 becomes 13 and 13.5
                    // becomes 14.
                    DodajDecDoDict(res, "P" + (nrPolaPIT + inc + plus).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), ""); // podatek
                    lacznie_SKZ += para.Value.zus;
                    lacznie_NFZ += para.Value.nfz;
                }

                // P034 is written only when records for field 35 exist, so kodMiejsca never
                // appears on its own.
                if (dane2wMiejscu) res.Add("P034", kodMiejsca);

                // These totals cover every income field, including those whose keys overlap.
                res.Add("P075", lacznie_SKZ.ToString("F2")); // Składki na ubezpieczenia społeczne
                res.Add("P077", lacznie_NFZ.ToString("F2")); // Składki  na ubezpieczenie zdrowotne

                res.Add("P081", "02"); // sposób obliczenia
            }
            catch
            {
                // As in the PIT-40 builders, any failure here, including a duplicate key,
                // propagates to the caller.
                throw;
            }
            return res;
        }

        /// <summary>
        /// Builds the newer PIT-40 field map, with its settlement computed from the scale tax, the
        /// relief, deductions and the health reduction. Errors raised inside the try are shown
        /// and then rethrown.
        /// </summary>
        Dictionary<string, string> Pit40_21(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika, string pSyForm)
        {
            // pSyForm must contain "_" followed by at least two digits, for example "ABC_21" gives
            // syWzor "ABC" and wersja 21. Without "_", IndexOf returns -1 and Substring throws
            // before the try, so the error reaches the caller.
            string syWzor = pSyForm.Substring(0, pSyForm.IndexOf("_"));
            int wersja = int.Parse(pSyForm.Substring(pSyForm.IndexOf("_") + 1, 2));

            string kodMiejsca = "1"; // jednorazowe zatrudnienie i jednocześnie miejsce innej zmiany nie jest uwzględnione, należy traktować je jako jedno zdarzenie
            bool dane2wMiejscu = false;
            int rok = int.Parse(pitNag.pRok);
            Dictionary<string, string> res = new Dictionary<string, string>();
            XKP.XKOP kop = XKP.XKOP.DajObiekt("XKP", rw.NrEwid);
            PIT_Pozycje pz = new PIT_Pozycje(kop, rok, "PIT-40", this.upr, this.okres);
            try
            {
                res.Add("P001", pitNag.pNIP); // P001 = Identyfikator podatnika : NIP
                res.Add("P004", pitNag.pRok); // P004 = Rok
                try
                {
                    res.Add("P005", XSlUS.DajObiekt(kop.nrUS).kodEUS); // P005 = Urząd Skarbowy : kod
                }
                catch
                {

                }
                res.Add("P006", pitNag.pCel); // P006 = Cel złożenia
                res.Add("P007", pitNag.pRodzajPlatn); // P007 = Rodzaj płatnika

                // pDanePl must split into at least three parts. Fewer parts throw
                // IndexOutOfRangeException, which the catch below shows in a message box and
                // rethrows. Empty parts leave their P008_n key out.
                string[] arDane = pitNag.pDanePl.Split(',');
                if (!string.IsNullOrEmpty(arDane[0])) res.Add("P008_1", arDane[0]);
                if (!string.IsNullOrEmpty(arDane[1])) res.Add("P008_2", arDane[1]);
                if (!string.IsNullOrEmpty(arDane[2])) res.Add("P008_3", arDane[2]);
                res.Add("P009", pz.pZagraniczny); // P009 = 	czy  dochody zagranicą

                // The foreign-identifier fields are written whenever pZagraniczny is anything
                // other than "1", including empty or null.
                bool zagraniczny = pz.pZagraniczny != "1";
                res.Add("Nazwa", kop.nazwisko + " " + kop.imie1); // Nazwa podatnika

                if (zagraniczny)
                {
                    // Only the kind "ZNIP" writes the identifier itself. Any other kind writes the
                    // kind text to P012 and no identifier.
                    if (pz.pRodzajIDZagraniczny == "ZNIP") res.Add("P011", pz.pIDZagraniczny); // NIP UE
                    else res.Add("P012", pz.pRodzajIDZagraniczny); // rodzaj rejestru
                    res.Add("P013", pz.kopKraj); // Kraj rejestracji
                }

                res.Add("P010", kop.pESEL); // P010 = Numer PESEL
                res.Add("P014", kop.nazwisko.ToUpper()); // P014 = Nazwisko
                res.Add("P015", kop.imie1.ToUpper()); // P015 = Pierwsze imię
                res.Add("P016", PIT_Pozycje.Data2Str(kop.dataUrodz)); // P016 = Data urodzenia
                res.Add("P017", pz.kopKraj); // P017 = Adres.Kraj
                res.Add("P018", pz.kopWojew); // P018 = Adres.Wojewodztwo
                res.Add("P019", pz.kopPowiat); // P019 = Adres.Powiat
                res.Add("P020", pz.kopGmina); // P020 = Adres.Gmina
                res.Add("P021", pz.kopUlica); // P021 = Adres.Ulica
                res.Add("P022", pz.kopNrDom); // P022 = Adres.NrDomu
                res.Add("P023", pz.kopNrLokal); // P023 = Adres.NrLokalu
                res.Add("P024", pz.kopMiasto); // P024 = Adres.Miejscowosc
                res.Add("P025", pz.kopKodPoczt); // P025 = Adres.KodPocztowy
                res.Add("P026", pz.kopPoczta); // P026 = Adres.Poczta
                
                // In this form, code 3 means higher costs on field 29 rather than a different
                // town. Code 2 is two contracts only, 3 is costs only and 4 is both.
                bool zmKosztow = WyzszeKosztyUzyskania(rw.NrEwid, rok, syWzor, wersja, 29);
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                if (zmianaUmowy || zmKosztow)
                {
                    if (zmianaUmowy && !zmKosztow)
                    {
                        kodMiejsca = "2";
                    }
                    if (!zmianaUmowy && zmKosztow)
                    {
                        kodMiejsca = "3";
                    }
                    if (zmianaUmowy && zmKosztow)
                    {
                        kodMiejsca = "4";
                    }
                }

                // Zebranie danych dotyczących przychodówz różnych miejsc (nowy i poprzedni pracodawca)

                Dictionary<short, PIT_Wartosci_Osoby> wartosci = new Dictionary<short, PIT_Wartosci_Osoby>();
                foreach (DSExportPit.RobPIT02Row row in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby wo = new PIT_Wartosci_Osoby();
                    bool nowy = !(wartosci.TryGetValue(row.NrPolaPrzych, out wo));
                    if (nowy) wo = new PIT_Wartosci_Osoby();
                    wo.AktualizujWartosci(row.NrPolaPrzych, row.Przychod, row.Koszty, row.Przychod - row.Koszty, row.Podatek, row.ZUS, row.NFZ, null);
                    if (nowy)
                    {
                        wo.pierwszyKodPrzych = row.KodPrzych;
                        wartosci.Add(row.NrPolaPrzych, wo);
                    }
                    else wartosci[row.NrPolaPrzych] = wo;
                }

                decimal lacznie_ZUS = 0;
                decimal lacznie_NFZ = 0;
                decimal lacznie_dochod = 0;
                decimal lacznie_Podatek = 0;

                foreach (KeyValuePair<short, PIT_Wartosci_Osoby> para in wartosci)
                {
                    int inc = 0;
                    int nrPolaPIT = (int)para.Key;
                    if (nrPolaPIT == 29) dane2wMiejscu = true; // Koszty uzyskania pierwszego pracodawcy
                    bool koszty_wg_kodu = true;
                    // A code missing from the dictionary yields false here, so no koszty key is
                    // written and the later keys shift down by one.
                    this.dicSlRodzPrzKUPB.TryGetValue(para.Value.pierwszyKodPrzych, out koszty_wg_kodu);

                    // Field 48 takes a separate layout: dochod P049, podatek P050, przychod P051
                    // and koszty P052. Its dochod and podatek are not added to lacznie_dochod or
                    // lacznie_Podatek, so P059 and P060 leave it out, although its zus and nfz are
                    // still summed.
                    if (nrPolaPIT != 48)
                    {
                        res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.przychod.ToString("F2")); // przychod
                        if (koszty_wg_kodu)
                        {
                            inc = inc + 1;
                            res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.koszty.ToString("F2")); // koszty
                        }
                        inc = inc + 1;
                        // For field 33 the dochod and podatek keys are computed from 29. With
                        // costs, field 33 gives P033, P034, dochod P031 and podatek P032 (plus is
                        // 1 for 29), the same dochod and podatek keys as field 29.
                        if (nrPolaPIT == 33) nrPolaPIT = 29;
                        DodajDecDoDict(res, "P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.dochod, "F2"); // dochod
                        lacznie_dochod += para.Value.dochod;
                        int plus = 0;
                        switch (nrPolaPIT)
                        {
                            case 29:
                                plus = 1;
                                break;
                            case 38:
                                plus = 2;
                                break;
                            case 75:
                                plus = 2;
                                break;
                            default:
                                plus = 1;
                                break;
                        }
                        DodajDecDoDict(res, "P" + (nrPolaPIT + inc + plus).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), ""); // podatek
                        lacznie_Podatek += Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        DodajDecDoDict(res, "P" + (nrPolaPIT + 1).ToString().PadLeft(3, '0'), para.Value.dochod, "F2"); // dochod

                        DodajDecDoDict(res, "P" + (nrPolaPIT + 2).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), ""); // podatek

                        // nowe obliczenia tam gdzie jest PZP
                        decimal przychod = para.Value.przychod;
                        PrzychodyZPrawAutorskich pr = new PrzychodyZPrawAutorskich(przychod, para.Value.pierwszyKodPrzych, rok);
                        // Only income strictly above the limit is split. With przychod 120000 and
                        // a limit of 100000, P048 gets 20000.00, P051 gets 100000.00 and P052 gets
                        // LimitKUPrzychodu instead of the recorded koszty. Income equal to the
                        // limit takes the else branch.
                        if (przychod > pr.LimitPrzychodu)
                        {
                            // PrzekrczenieLimitu
                            DodajDecDoDict(res, "P" + nrPolaPIT.ToString().PadLeft(3, '0'), przychod - pr.LimitPrzychodu, "F2"); // przychod ponad limit
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 3).ToString().PadLeft(3, '0'), pr.LimitPrzychodu, "F2"); // przychod w limicie
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 4).ToString().PadLeft(3, '0'), pr.LimitKUPrzychodu, "F2"); // koszty
                        }
                        else
                        {
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 3).ToString().PadLeft(3, '0'), przychod, "F2"); // przychod
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 4).ToString().PadLeft(3, '0'), para.Value.koszty, "F2"); // koszty
                        }

                    }
                    lacznie_ZUS += para.Value.zus;
                    lacznie_NFZ += para.Value.nfz;
                }
                // P028 is written only when field 29 has records.
                if (dane2wMiejscu) res.Add("P028", kodMiejsca);

                // P059 and P060 sum only fields other than 48, and the tax is summed after
                // rounding each field.
                res.Add("P059", lacznie_dochod.ToString("F2")); // Podstawa obliczenia podatku
                res.Add("P060", lacznie_Podatek.ToString("")); // Podatek
                res.Add("P061", lacznie_ZUS.ToString("F2")); // Składki na ubezpieczenia
                res.Add("P070", lacznie_NFZ.ToString("F2")); // Składki na ubezpieczenie zdrowotne

                decimal podatekNalezParcial = 0;
                decimal podatekUlgiParcial = 0;
                // tylko znak odliczenia i kwota, tylko dwa ze wszystkich
                var oswClaim = KPPodatkiOswiadczRok.DajObiekt(rw.NrEwid, rok);
                // An empty kwotaOdliczOdPrzych or kwotaOdliczOdPodat counts as 0.
                if (oswClaim != null)
                {
                    res.Add("P064", oswClaim.rodzajOdliczOdPrzych);
                    DodajDecDoDict(res, "P065", oswClaim.kwotaOdliczOdPrzych.GetValueOrDefault(), "F2");
                    podatekNalezParcial += oswClaim.kwotaOdliczOdPrzych.GetValueOrDefault();
                    res.Add("P073", oswClaim.rodzajOdliczOdPodatk);
                    DodajDecDoDict(res, "P074", oswClaim.kwotaOdliczOdPodat.GetValueOrDefault(), "F2");
                    podatekUlgiParcial += oswClaim.kwotaOdliczOdPodat.GetValueOrDefault();
                }

                 // This is the tax base rounded to whole units. With dochod 50000.40, ZUS 6000.00
                 // and a deduction of 500.00, it is 43500.40, rounded to 43500. The same rounded
                 // value is passed to the scale call below.
                 DodajDecDoDict(res, "P066", Math.Round((lacznie_dochod - lacznie_ZUS - podatekNalezParcial), 0), ""); // Podstawa obliczenia podatku (zaokrąglone do pełnych złotych)

                 var ulgaBiezacyRok = rw.Ulga;

                decimal r71 = 0;
                decimal r12 = ulgaBiezacyRok;
                decimal? podatekWgProgu;
                decimal? podatekWgProgu2;

                Infra.KP.Kadry.KPPLA.CntrlKPPla pitPla = new Infra.KP.Kadry.KPPLA.CntrlKPPla(this.upr, this.okres);
                // Only the first out value is used, and null counts as 0. The current-year relief
                // is then subtracted and the result floored at zero, so a scale tax of 1500 with a
                // relief of 1800 gives 0 in both P067 and P069.
                pitPla.KPPLA_PODATEK_WgProgu(1, rok, Math.Round(lacznie_dochod - lacznie_ZUS - podatekNalezParcial, 0), out podatekWgProgu, out podatekWgProgu2);
                r71 = podatekWgProgu ?? 0;
                r71 = r71 - r12;

                if (r71 < 0)
                {
                    r71 = 0;
                }

                DodajDecDoDict(res, "P067", r71, "F2"); // Podatek należny (zaokrąglić do pełnych złotych)
                DodajDecDoDict(res, "P069", r71, "F2"); // Podatek należny po odliczeniu ulgi

                decimal podatekPomniejszajacyParcial = 0;

                    // The health-contribution reduction is the smaller of the NFZ total and the
                    // tax due. With NFZ 900 and tax 600 it is 600, so the reduction never goes
                    // above the tax.
                    if (lacznie_NFZ < r71)
                    {
                        podatekPomniejszajacyParcial = lacznie_NFZ;
                    }
                    else
                    {
                        podatekPomniejszajacyParcial = r71;
                    }

                    DodajDecDoDict(res, "P072", podatekPomniejszajacyParcial, "F2");
                    // With r71 2000, NFZ 1500 and reliefs 100 this gives 400. It is floored at
                    // zero, so r71 300, NFZ 300 and reliefs 50 give 0.
                    DodajDecDoDict(res, "P075", Math.Max(0m, Math.Round(r71 - podatekPomniejszajacyParcial - podatekUlgiParcial, 0)), "");


                // Zero goes to P076. A negative settlement goes to P077 as a positive amount.
                if (rw.Rozliczenie >= 0)
                {
                    res.Add("P076", rw.Rozliczenie.ToString("F2")); // Zaliczka pobrana przez płatnika
                }
                else
                {
                    res.Add("P077", Math.Abs(rw.Rozliczenie).ToString("F2")); // Zaliczka do zwrotu
                }
            }
            catch (Exception ee)
            {
                // Any failure in the block is shown to the user and then passed on to the
                // caller.
                MessageBox.Show(ee.Message);
                throw;
            }
            return res;
        }

        /// <summary>
        /// Builds the older PIT-40 field map. It follows the same steps as Pit40_21 with keys
        /// shifted, and takes its location code from the town comparison, as PIT-11 does.
        /// </summary>
        Dictionary<string, string> Pit40_19(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika)
        {
            int rok = int.Parse(pitNag.pRok);
            Dictionary<string, string> res = new Dictionary<string, string>();
            XKP.XKOP kop = XKP.XKOP.DajObiekt("XKP", rw.NrEwid);
            PIT_Pozycje pz = new PIT_Pozycje(kop, rok, "PIT-40", this.upr, this.okres);
            try
            {
                res.Add("P001", pitNag.pNIP); // P001 = Identyfikator podatnika : NIP
                res.Add("P004", pitNag.pRok); // P004 = Rok
                try
                {
                    res.Add("P005", XSlUS.DajObiekt(kop.nrUS).kodEUS); // P005 = Urząd Skarbowy : kod
                }
                catch
                {

                }
                res.Add("P006", pitNag.pCel); // P006 = Cel złożenia
                res.Add("P007", pitNag.pRodzajPlatn); // P007 = Rodzaj płatnika

                // pDanePl must split into at least three parts, and empty parts are skipped, as in
                // the newer PIT-40.
                string[] arDane = pitNag.pDanePl.Split(',');
                if (!string.IsNullOrEmpty(arDane[0])) res.Add("P008_1", arDane[0]);
                if (!string.IsNullOrEmpty(arDane[1])) res.Add("P008_2", arDane[1]);
                if (!string.IsNullOrEmpty(arDane[2])) res.Add("P008_3", arDane[2]);

                res.Add("Nazwa", kop.nazwisko + " " + kop.imie1); // Nazwa podatnika
                res.Add("P009", kop.pESEL); // P009 = Numer PESEL
                res.Add("P010", PIT_Pozycje.Data2Str(kop.dataUrodz)); // P010 = Data urodzenia
                res.Add("P011", kop.nazwisko.ToUpper()); // P011 = Nazwisko
                res.Add("P012", kop.imie1.ToUpper()); // P012 = Pierwsze imię
                res.Add("P013", pz.kopKraj); // P013 = Adres.Kraj
                res.Add("P014", pz.kopWojew); // P014 = Adres.Wojewodztwo
                res.Add("P015", pz.kopPowiat); // P015 = Adres.Powiat
                res.Add("P016", pz.kopGmina); // P016 = Adres.Gmina
                res.Add("P017", pz.kopUlica); // P017 = Adres.Ulica
                res.Add("P018", pz.kopNrDom); // P018 = Adres.NrDomu
                res.Add("P019", pz.kopNrLokal); // P019 = Adres.NrLokalu
                res.Add("P020", pz.kopMiasto); // P020 = Adres.Miejscowosc
                res.Add("P021", pz.kopKodPoczt); // P021 = Adres.KodPocztowy
                res.Add("P022", pz.kopPoczta); // P022 = Adres.Poczta

                // Zebranie danych dotyczących przychodówz różnych miejsc (nowy i poprzedni pracodawca)
                bool miejsceZmiany = pitNag.pMiasto != pz.kopMiasto;  // porównać Miejscowosc w tabeli KPO ("Adres zameldowania na pobyt stały") i Miejscowosc z formularza PIT
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                string kodMiejsca = "1";
                if (miejsceZmiany || zmianaUmowy)
                {
                    if (zmianaUmowy && !miejsceZmiany)
                    {
                        kodMiejsca = "2";
                    }
                    if (!zmianaUmowy && miejsceZmiany)
                    {
                        kodMiejsca = "3";
                    }
                    if (zmianaUmowy && miejsceZmiany)
                    {
                        kodMiejsca = "4";
                    }
                }

                Dictionary<short, PIT_Wartosci_Osoby> wartosci = new Dictionary<short, PIT_Wartosci_Osoby>();
                bool dane2wMiejscu = false;
                foreach (DSExportPit.RobPIT02Row row in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby wo = new PIT_Wartosci_Osoby();
                    bool nowy = !(wartosci.TryGetValue(row.NrPolaPrzych, out wo));
                    if (nowy) wo = new PIT_Wartosci_Osoby();
                    wo.AktualizujWartosci(row.NrPolaPrzych, row.Przychod, row.Koszty, row.Przychod - row.Koszty, row.Podatek, row.ZUS, row.NFZ, null);
                    if (nowy)
                    {
                        wo.pierwszyKodPrzych = row.KodPrzych;
                        wartosci.Add(row.NrPolaPrzych, wo);
                    }
                    else wartosci[row.NrPolaPrzych] = wo;
                }

                decimal lacznie_SKZ = 0;
                decimal lacznie_NFZ = 0;
                decimal lacznie_dochod = 0;
                decimal lacznie_Podatek = 0;
                foreach (KeyValuePair<short, PIT_Wartosci_Osoby> para in wartosci)
                {
                    int inc = 0;
                    int nrPolaPIT = (int)para.Key;
                    if (nrPolaPIT == 25) dane2wMiejscu = true; // Koszty uzyskania pierwszego pracodawcy
                    bool koszty_wg_kodu = true;
                    // A code missing from the dictionary yields false here, so no koszty key is
                    // written and the later keys shift down by one.
                    this.dicSlRodzPrzKUPB.TryGetValue(para.Value.pierwszyKodPrzych, out koszty_wg_kodu);

                    // Field 44 takes a separate layout (dochod P045, podatek P046, przychod P047,
                    // koszty P048) and is left out of P055 and P056.
                    if (nrPolaPIT != 44)
                    {
                        res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.przychod.ToString("F2")); // przychod
                        if (koszty_wg_kodu)
                        {
                            inc = inc + 1;
                            res.Add("P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.koszty.ToString("F2")); // koszty
                        }
                        inc = inc + 1;
                        // For field 29 the dochod and podatek keys are computed from 25. With
                        // costs, field 29 gives P029, P030, dochod P027 and podatek P028, the same
                        // dochod and podatek keys as field 25.
                        if (nrPolaPIT == 29) nrPolaPIT = 25;
                        DodajDecDoDict(res, "P" + (nrPolaPIT + inc).ToString().PadLeft(3, '0'), para.Value.dochod, "F2"); // dochod
                        lacznie_dochod += para.Value.dochod;
                        int plus = 0;
                        switch (nrPolaPIT)
                        {
                            case 25:
                                plus = 1;
                                break;
                            case 34:
                                plus = 2;
                                break;
                            case 71:
                                plus = 2;
                                break;
                            default:
                                plus = 1;
                                break;
                        }
                        DodajDecDoDict(res, "P" + (nrPolaPIT + inc + plus).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), ""); // podatek
                        lacznie_Podatek += Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        DodajDecDoDict(res, "P" + (nrPolaPIT + 1).ToString().PadLeft(3, '0'), para.Value.dochod, "F2"); // dochod
                        DodajDecDoDict(res, "P" + (nrPolaPIT + 2).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), ""); // podatek
                        // nowe obliczenia tam gdzie jest PZP
                        decimal przychod = para.Value.przychod;
                        PrzychodyZPrawAutorskich pr = new PrzychodyZPrawAutorskich(przychod, para.Value.pierwszyKodPrzych, rok);
                        // Same split as in the newer PIT-40: the excess goes to P044, the limit to
                        // P047 and LimitKUPrzychodu to P048.
                        if (przychod > pr.LimitPrzychodu)
                        {
                            // PrzekrczenieLimitu
                            DodajDecDoDict(res, "P" + nrPolaPIT.ToString().PadLeft(3, '0'), przychod - pr.LimitPrzychodu, "F2"); // przychod ponad limit
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 3).ToString().PadLeft(3, '0'), pr.LimitPrzychodu, "F2"); // przychod w limicie
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 4).ToString().PadLeft(3, '0'), pr.LimitKUPrzychodu, "F2"); // koszty
                        }
                        else
                        {
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 3).ToString().PadLeft(3, '0'), przychod, "F2"); // przychod
                            DodajDecDoDict(res, "P" + (nrPolaPIT + 4).ToString().PadLeft(3, '0'), para.Value.koszty, "F2"); // koszty
                        }


                    }
                    lacznie_SKZ += para.Value.zus;
                    lacznie_NFZ += para.Value.nfz;
                }
                // P024 is written only when field 25 has records.
                if (dane2wMiejscu) res.Add("P024", kodMiejsca);

                res.Add("P055", lacznie_dochod.ToString("F2")); // Podstawa obliczenia podatku
                res.Add("P056", lacznie_Podatek.ToString("")); // Podatek
                res.Add("P057", lacznie_SKZ.ToString("F2")); // Składki na ubezpieczenia
                res.Add("P066", lacznie_NFZ.ToString("F2")); // Składki na ubezpieczenie zdrowotne

                decimal  podatekNalezParcial = 0;
                decimal podatekUlgiParcial = 0;
                // tylko znak odliczenia i kwota, tylko dwa ze wszystkich
                var oswClaim = KPPodatkiOswiadczRok.DajObiekt(rw.NrEwid, rok);
                if (oswClaim != null)
                {
                    res.Add("P060", oswClaim.rodzajOdliczOdPrzych);
                    DodajDecDoDict(res, "P061", oswClaim.kwotaOdliczOdPrzych.GetValueOrDefault(), "F2");
                    podatekNalezParcial += oswClaim.kwotaOdliczOdPrzych.GetValueOrDefault();
                    res.Add("P069", oswClaim.rodzajOdliczOdPodatk);
                    DodajDecDoDict(res, "P070", oswClaim.kwotaOdliczOdPodat.GetValueOrDefault(), "F2");
                    podatekUlgiParcial += oswClaim.kwotaOdliczOdPodat.GetValueOrDefault();
                }

                // This is the same rounded base as P066 in the newer PIT-40, fed to the same scale
                // call.
                DodajDecDoDict(res, "P062", Math.Round((lacznie_dochod - lacznie_SKZ - podatekNalezParcial), 0), ""); // Podstawa obliczenia podatku (zaokrąglone do pełnych złotych)

                var ulgaBiezacyRok = rw.Ulga;

                decimal r63 = 0;
                decimal r64 = ulgaBiezacyRok;
                decimal? podatekWgProgu;
                decimal? podatekWgProgu2;

                Infra.KP.Kadry.KPPLA.CntrlKPPla pitPla = new Infra.KP.Kadry.KPPLA.CntrlKPPla(this.upr, this.okres);
                
                pitPla.KPPLA_PODATEK_WgProgu(1, rok, Math.Round(lacznie_dochod - lacznie_SKZ - podatekNalezParcial, 0), out podatekWgProgu, out podatekWgProgu2);

                r63 = podatekWgProgu ?? 0;
                r63 = r63 - r64;

                if (r63 < 0)
                {
                    r63 = 0;
                }
                DodajDecDoDict(res, "P063", r63, "F2"); // Podatek należny (zaokrąglić do pełnych złotych)
                DodajDecDoDict(res, "P065", r63, "F2"); // Podatek należny po odliczeniu  ulgi

                decimal podatekPomniejszajacyParcial = 0;

                if (lacznie_NFZ < r63)
                {
                    podatekPomniejszajacyParcial = lacznie_NFZ;
                }
                else
                {
                    podatekPomniejszajacyParcial = r63;
                }
                 DodajDecDoDict(res, "P068", podatekPomniejszajacyParcial, "F2");

                // This is computed as P075 in the newer PIT-40 and likewise is floored at zero when
                // podatekUlgiParcial is larger than what remains.
                DodajDecDoDict(res, "P071", Math.Max(0m, Math.Round(r63 - podatekPomniejszajacyParcial - podatekUlgiParcial, 0)), "");
                // Zero goes to P072. A negative settlement goes to P073 as a positive amount.
                if (rw.Rozliczenie >= 0)
                {
                    res.Add("P072", rw.Rozliczenie.ToString("F2")); // Zaliczka pobrana przez płatnika
                }
                else
                {
                    res.Add("P073", Math.Abs(rw.Rozliczenie).ToString("F2")); // Zaliczka do zwrotu US
                }
            }
            catch (Exception ee)
            {
                // Any failure is shown and then passed on to the caller.
                MessageBox.Show(ee.Message);
                throw;
            }
            return res;
        }

    }
}
