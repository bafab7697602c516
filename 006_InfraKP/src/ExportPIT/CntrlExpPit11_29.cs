/*
 * Builds the field map for one person's PIT-11 export. Keys are "P" plus a three-digit number,
 * plus one "Nazwa" key. Header data comes from pitNag, and personal and address data from the XKOP
 * record found by rw.NrEwid. The amounts come from rekordyPracownika, grouped by NrPolaPrzych, and
 * each group is written to fields numbered from its own key. Later steps read fields written by
 * earlier ones: the P033/P094 split reads P029 and related fields, and P028 depends on whether a
 * group 29 existed. Many writes go through dic.Add, so a key written twice that way throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Infra.XInfra;
using Infra.XInfra.XKP;
using XOkresy = Infra.XInfra.XOkresy;
using Infra.Formy;

using Infra.KP.ListaPlac;
using Infra.KP.Slowniki;
using Infra.Bezpieczenstwo;



namespace Infra.KP.ExportPIT
{
    /// <summary>
    /// Contoler eksportu danych PIT. 
    /// </summary>
    public partial class CntrlExpPit
    {
        /// <summary>
        /// pSyForm must contain "_" followed by at least two digits. For "ABC_29x", poz is "ABC"
        /// and nrWyd is 29. Without "_", IndexOf returns -1 and Substring(0, -1) throws. rw
        /// supplies only NrEwid; every amount comes from rekordyPracownika.
        /// </summary>
        private Dictionary<string, string> Pit11_29(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika, string pSyForm)
        {
            string poz = pSyForm.Substring(0, pSyForm.IndexOf("_"));

            int nrWyd = int.Parse(pSyForm.Substring(pSyForm.IndexOf("_") + 1, 2));

            // Default value of P028. It is recomputed from the three conditions below and written
            // only if a group with key 29 exists.
            string nzi = "1";
            bool PIT_0 = false;

            // Built from the class's upr and okres. It is used only at the end, for the P122 and
            // P123 contribution totals.
            CntrlListaPlac cListaPlac = new CntrlListaPlac(upr, okres);

            // pRok must parse as an integer, or int.Parse throws before any field is built. The
            // same text is written unchanged to P004.
            int rok = int.Parse(pitNag.pRok);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            XKOP xkop = XKOP.DajObiekt("XKP", rw.NrEwid);
            // Supplies the derived values for "PIT-11" in this year: foreign-ID data, the address
            // fields and the foreign flag.
            PIT_Pozycje pitPozycje = new PIT_Pozycje(xkop, rok, "PIT-11", upr, okres);

            // Every exception is rethrown unchanged, so a caller gets no partial dictionary.
            try
            {
                dic.Add("P001", pitNag.pNIP);

                dic.Add("P004", pitNag.pRok);
                // Any failure while looking up the tax office by xkop.nrUS is swallowed. P006 is
                // then simply absent and the export continues.
                try
                {
                    dic.Add("P006", XSlUS.DajObiekt(xkop.nrUS).kodEUS);
                }
                catch
                {
                }

                dic.Add("P007", pitNag.pCel);
                dic.Add("P008", pitNag.pRodzajPlatn);

                // pDanePl is comma-separated. It needs at least two parts, or three when
                // pRodzajPlatn is "2", or indexing throws IndexOutOfRangeException. Empty parts
                // are skipped. So "A,,C" with type "2" gives only P010_1 and P010_3.
                string[] danePl = pitNag.pDanePl.Split(',');
                if (pitNag.pRodzajPlatn != "2")
                {
                    if (!String.IsNullOrEmpty(danePl[0]))
                    { dic.Add("P009_1", danePl[0]); }
                    if (!String.IsNullOrEmpty(danePl[1]))
                    { dic.Add("P009_2", danePl[1]); }
                }
                else
                {
                    if (!String.IsNullOrEmpty(danePl[0]))
                    { dic.Add("P010_1", danePl[0]); }
                    if (!String.IsNullOrEmpty(danePl[1]))
                    { dic.Add("P010_2", danePl[1]); }
                    if (!String.IsNullOrEmpty(danePl[2]))
                    { dic.Add("P010_3", danePl[2]); }
                }

                dic.Add("P011", pitPozycje.pZagraniczny);
                // The local flag is true whenever pitPozycje.pZagraniczny is anything other than
                // "1", and only then are P013 to P015 written.
                bool pZagraniczny = pitPozycje.pZagraniczny != "1";

                dic.Add("Nazwa", xkop.nazwisko + " " + xkop.imie1);
                dic.Add("P012", xkop.pESEL);

                if (pZagraniczny)
                {
                    // With ID type "ZNIP", the foreign ID value goes to P013. Otherwise the type
                    // text itself, not the ID, goes to P014.
                    if (pitPozycje.pRodzajIDZagraniczny == "ZNIP")
                        dic.Add("P013", pitPozycje.pIDZagraniczny);
                    else
                        dic.Add("P014", pitPozycje.pRodzajIDZagraniczny);

                    dic.Add("P015", pitPozycje.kopKraj);
                }

                dic.Add("P016", xkop.nazwisko.ToUpper());
                dic.Add("P017", xkop.imie1.ToUpper());
                dic.Add("P018", PIT_Pozycje.Data2Str(xkop.dataUrodz));

                dic.Add("P019", pitPozycje.kopKraj);
                dic.Add("P020", pitPozycje.kopWojew);
                dic.Add("P021", pitPozycje.kopPowiat);
                dic.Add("P022", pitPozycje.kopGmina);
                dic.Add("P023", pitPozycje.kopUlica);
                dic.Add("P024", pitPozycje.kopNrDom);
                dic.Add("P025", pitPozycje.kopNrLokal);
                dic.Add("P026", pitPozycje.kopMiasto);
                dic.Add("P027", pitPozycje.kopKodPoczt);

                // Header city and person's city are compared trimmed and ignoring case, so "
                // Lublin" and "LUBLIN" count as equal. A null on either side throws.
                bool przeniesienie = string.Compare(pitNag.pMiasto.Trim(), pitPozycje.kopMiasto.Trim(), StringComparison.OrdinalIgnoreCase) != 0;

                bool wyzsze_koszty = WyzszeKosztyUzyskania(rw.NrEwid, rok, poz, nrWyd, 29);

                bool dwie_umowy = DwieUmowy(rw.NrEwid, rok);

                if (przeniesienie | dwie_umowy | wyzsze_koszty)
                {
                    if (dwie_umowy)
                    {
                        if (!przeniesienie || !wyzsze_koszty)
                            nzi = "2";
                    }
                    if (!dwie_umowy && (przeniesienie | wyzsze_koszty))
                        nzi = "3";
                    if (dwie_umowy && (przeniesienie | wyzsze_koszty))
                        nzi = "4";
                }

                // wart holds one aggregate per NrPolaPrzych. wart_kody holds, for keys above 94, a
                // "|"-joined list of the income codes seen under that key.
                Dictionary<short, PIT_Wartosci_Osoby> wart = new Dictionary<short, PIT_Wartosci_Osoby>();
                Dictionary<short, string> wart_kody = new Dictionary<short, string>();

                foreach (DSExportPit.RobPIT02Row rekord in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby pom = new PIT_Wartosci_Osoby();
                    // TryGetValue returns false for a key not yet seen, and a fresh aggregate is
                    // then created and registered. Later records with the same key update the
                    // stored one.
                    bool nowy_rekord = !wart.TryGetValue(rekord.NrPolaPrzych, out pom);
                    if (nowy_rekord)
                        pom = new PIT_Wartosci_Osoby();

                    pom.AktualizujWartosci(rekord.NrPolaPrzych, rekord.Przychod, rekord.Koszty, rekord.Przychod - rekord.Koszty, rekord.Podatek, rekord.ZUS, rekord.NFZ, rekord);
                    if (nowy_rekord)
                    {
                        pom.pierwszyKodPrzych = rekord.KodPrzych;
                        wart.Add(rekord.NrPolaPrzych, pom);
                    }
                    else
                        wart[rekord.NrPolaPrzych] = pom;

                    if (rekord.NrPolaPrzych > 94)
                    {
                        string kod = rekord.KodPrzych;
                        string s = "";
                        // For an unseen key, TryGetValue sets s to null, and null + "|" + kod
                        // gives "|kod". Codes "A" then "B" build "|A|B". The leading empty entry
                        // is filtered out when the list is read back.
                        bool nowy = wart_kody.TryGetValue(rekord.NrPolaPrzych, out s);
                        s = s + "|" + kod;
                        if (!nowy)
                            wart_kody.Add(rekord.NrPolaPrzych, s);
                        else
                            wart_kody[rekord.NrPolaPrzych] = s;
                    }
                }

                // sumaZUS collects zus over every group below 98 and ends in P095. podSumaZus
                // collects podatekZasZus from group 29 only and goes to P033 or P094 after the
                // loop.
                decimal sumaZUS = 0, podSumaZus = 0;

                foreach (KeyValuePair<short, PIT_Wartosci_Osoby> para in wart)
                {
                    // jj is the offset from the group key to the next field. Income sits at key+0,
                    // costs at the next offset when written, then income minus costs, then tax.
                    int jj = 0;
                    int istotne_wiersze_kopiuj = para.Key;
                    if (istotne_wiersze_kopiuj == 29)
                        PIT_0 = true;
                    if (istotne_wiersze_kopiuj < 98)
                    {
                        if (istotne_wiersze_kopiuj != 73 && istotne_wiersze_kopiuj != 70)
                        {
                            bool koszty = para.Value.koszty > 0;
                            // Uses dic.Add, so two groups mapping to the same number would throw.
                            // For key 29 this writes P029 before any allowance corrections below.
                            dic.Add("P" + (istotne_wiersze_kopiuj + jj).ToString().PadLeft(3, '0'), para.Value.przychod.ToString("F2"));
                            if (istotne_wiersze_kopiuj == 29)
                            {
                                podSumaZus += para.Value.podatekZasZus;
                                // Allowance amounts are subtracted from P029, P031 and P033 and
                                // shown in P081 to P083 instead. DodajDecDoDict is called on keys
                                // that may already hold a value.
                                if (para.Value.zasilkiMacierz != 0)
                                {
                                    DodajDecDoDict(dic, "P029", -para.Value.zasilkiMacierz, "F2");
                                    DodajDecDoDict(dic, "P031", -para.Value.zasilkiMacierz, "F2");
                                    DodajDecDoDict(dic, "P033", -para.Value.podatekZasMacierz, "F2");

                                    DodajDecDoDict(dic, "P081", para.Value.zasilkiMacierz, "F2");
                                    DodajDecDoDict(dic, "P082", para.Value.zasilkiMacierz, "F2");
                                    DodajDecDoDict(dic, "P083", para.Value.podatekZasMacierz, "F2");
                                }

                                // Same pattern for the second allowance amount. Its P084–P086 or
                                // P087–P089 target depends on rodzajPIT0 being "148" or "154".
                                // Other codes only get the subtractions.
                                if (para.Value.zasilkiMacierzPit0 != 0)
                                {
                                    DodajDecDoDict(dic, "P029", -para.Value.zasilkiMacierzPit0, "F2");
                                    DodajDecDoDict(dic, "P031", -para.Value.zasilkiMacierzPit0, "F2");
                                    DodajDecDoDict(dic, "P033", -para.Value.podatekZasMacierzPit0, "F2");

                                    if (para.Value.rodzajPIT0 == "148" && para.Value.zasilkiMacierzPit0 != 0)
                                    {
                                        DodajDecDoDict(dic, "P084", para.Value.zasilkiMacierzPit0, "F2");
                                        DodajDecDoDict(dic, "P085", para.Value.zasilkiMacierzPit0, "F2");
                                        DodajDecDoDict(dic, "P086", para.Value.podatekZasMacierzPit0, "F2");
                                    }
                                    else if (para.Value.rodzajPIT0 == "154" && para.Value.zasilkiMacierzPit0 != 0)
                                    {
                                        DodajDecDoDict(dic, "P087", para.Value.zasilkiMacierzPit0, "F2");
                                        DodajDecDoDict(dic, "P088", para.Value.zasilkiMacierzPit0, "F2");
                                        DodajDecDoDict(dic, "P089", para.Value.podatekZasMacierzPit0, "F2");
                                    }
                                }

                                // When this group has przychodPit0, the amounts are written to the
                                // field block chosen by rodzajPIT0. "148" and "154" also zero
                                // P032. "152" and "153" add to the P029/P030/P033 fields already
                                // in use.
                                if (para.Value.przychodPit0 > 0)
                                {
                                    if (para.Value.rodzajPIT0 == "148")
                                    {
                                        DodajDecDoDict(dic, "P032", decimal.Zero, "F2");
                                        DodajDecDoDict(dic, "P036", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P037", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P040", para.Value.podatekPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "154")
                                    {
                                        DodajDecDoDict(dic, "P032", decimal.Zero, "F2");
                                        DodajDecDoDict(dic, "P043", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P044", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P045", para.Value.przychodPit0 - para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P047", para.Value.podatekPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "152" || para.Value.rodzajPIT0 == "153")
                                    {
                                        DodajDecDoDict(dic, "P029", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P030", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P033", para.Value.podatekPit0, "F2");
                                    }

                                    // Here P093 is zeroed as well as P094. The branch without
                                    // przychodPit0 below zeroes only P094.
                                    if (Math.Abs(para.Value.zasilkiZus) > 0)
                                    {
                                        DodajDecDoDict(dic, "P090", para.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(dic, "P092", para.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(dic, "P093", decimal.Zero, "F2");
                                        DodajDecDoDict(dic, "P094", decimal.Zero, "F2");
                                    }

                                    if (para.Value.zwolnieniaZasMacierz != 0)
                                    {
                                        if (para.Value.rodzajPIT0 == "148")
                                        {
                                            DodajDecDoDict(dic, "P113", para.Value.podatekZasMacierzPit0, "F2");
                                        }
                                        else if (para.Value.rodzajPIT0 == "154")
                                        {
                                            DodajDecDoDict(dic, "P117", para.Value.podatekZasMacierzPit0, "F2");
                                            dic["P120"] = "1";
                                        }
                                    }
                                }
                                else if (Math.Abs(para.Value.zasilkiZus) > 0)
                                {
                                    DodajDecDoDict(dic, "P090", para.Value.zasilkiZus, "F2");
                                    DodajDecDoDict(dic, "P092", para.Value.zasilkiZus, "F2");
                                    DodajDecDoDict(dic, "P094", decimal.Zero, "F2");
                                }

                            }

                            // Group 34 takes the same rodzajPIT0 split as group 29, into P041/P042
                            // or P048/P049 or P034/P035. It shares P040, P047 and P033 for tax
                            // with group 29.
                            if (istotne_wiersze_kopiuj == 34)
                            {
                                if (para.Value.przychodPit0 > 0)
                                {
                                    if (para.Value.rodzajPIT0 == "148")
                                    {
                                        DodajDecDoDict(dic, "P041", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P042", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P040", para.Value.podatekPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "154")
                                    {
                                        DodajDecDoDict(dic, "P048", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P049", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P047", para.Value.podatekPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "152" || para.Value.rodzajPIT0 == "153")
                                    {
                                        DodajDecDoDict(dic, "P034", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P035", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P033", para.Value.podatekPit0, "F2");
                                    }
                                }
                            }

                            // Group 58 writes income, costs, income minus costs and tax for each
                            // rodzajPIT0. "148" uses P062–P065, "154" uses P066–P069, and
                            // "152"/"153" use P058–P061.
                            if (istotne_wiersze_kopiuj == 58)
                            {
                                if (para.Value.przychodPit0 > 0)
                                {
                                    if (para.Value.rodzajPIT0 == "148")
                                    {
                                        DodajDecDoDict(dic, "P062", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P063", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P065", para.Value.podatekPit0, "F2");
                                        DodajDecDoDict(dic, "P064", para.Value.przychodPit0 - para.Value.kosztyPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "154")
                                    {
                                        DodajDecDoDict(dic, "P066", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P067", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P069", para.Value.podatekPit0, "F2");
                                        DodajDecDoDict(dic, "P068", para.Value.przychodPit0 - para.Value.kosztyPit0, "F2");
                                    }
                                    if (para.Value.rodzajPIT0 == "152" || para.Value.rodzajPIT0 == "153")
                                    {
                                        DodajDecDoDict(dic, "P058", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P059", para.Value.kosztyPit0, "F2");
                                        DodajDecDoDict(dic, "P061", para.Value.podatekPit0, "F2");
                                        DodajDecDoDict(dic, "P060", para.Value.przychodPit0 - para.Value.kosztyPit0, "F2");
                                    }
                                }
                            }

                            // Only rodzajPIT0 "148" is handled for group 75. Income is written to
                            // both P078 and P079.
                            if (istotne_wiersze_kopiuj == 75)
                            {
                                if (para.Value.przychodPit0 > 0)
                                {
                                    if (para.Value.rodzajPIT0 == "148")
                                    {

                                        DodajDecDoDict(dic, "P078", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P079", para.Value.przychodPit0, "F2");
                                        DodajDecDoDict(dic, "P080", para.Value.podatekPit0, "F2");
                                    }
                                }
                            }

                            // The | binds tighter than ||, so this reads (koszty | key 29) || key
                            // 58. Groups 29 and 58 always get a costs field. Other groups get one
                            // only when koszty is positive. Example: key 58 with zero costs still
                            // writes P059 as 0.00.
                            if (koszty | istotne_wiersze_kopiuj == 29 || istotne_wiersze_kopiuj == 58)
                            {
                                jj++;
                                DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + jj).ToString().PadLeft(3, '0'), para.Value.koszty, "F2");
                            }
                            // jj now points one past the last written field. For key 58 that is 2,
                            // so income minus costs lands on P060.
                            jj++;

                            // Group 34 reuses group 29's income-minus-costs and tax positions. The
                            // key becomes 29 and jj 2, so its dochod goes to P031 and its tax to
                            // P033. The reassigned key also steers the deduction branches further
                            // down.
                            if (istotne_wiersze_kopiuj == 34)
                            {
                                istotne_wiersze_kopiuj = 29;
                                jj = 2;
                            }
                            if (istotne_wiersze_kopiuj == 73)
                                istotne_wiersze_kopiuj = 70;

                            DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + jj).ToString().PadLeft(3, '0'), para.Value.dochod, "F2");

                            // pp is the gap from the income-minus-costs field to the tax field.
                            // Keys 29 and 90 skip one field. Example: key 29 gives dochod at P031
                            // and tax at P033, while key 58 gives P060 and P061.
                            int pp = 0;
                            switch (istotne_wiersze_kopiuj)
                            {
                                case 29:
                                    pp = 2;
                                    break;
                                case 90:
                                    pp = 2;
                                    break;
                                default:
                                    pp = 1;
                                    break;
                            }

                            // Tax is rounded to whole units with midpoints away from zero, so
                            // 12.50 becomes 13 and -12.50 becomes -13. It is passed with an empty
                            // format instead of "F2".
                            DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + jj + pp).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                        }
                        else
                        {
                            DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 1).ToString().PadLeft(3, '0'), para.Value.dochod, "F2");
                            DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 2).ToString().PadLeft(3, '0'), Math.Round(para.Value.podatek, 0, MidpointRounding.AwayFromZero), "");

                            decimal limitPrzychodu = para.Value.przychod;
                            // The limit object is built from the group's total income, its first
                            // income code and the year. Both the income limit and the cost limit
                            // are read from it.
                            PrzychodyZPrawAutorskich pAutorskie = new PrzychodyZPrawAutorskich(limitPrzychodu, para.Value.pierwszyKodPrzych, rok);

                            // Above the limit, only the excess goes in the key field, and the
                            // limit and its costs go in key+3 and key+4. Otherwise the whole
                            // income and actual costs go there, and P070 is given zero. Example
                            // with key 70, income 150 and limit 100: P070 gets 50.00, P073 gets
                            // 100.00 and P074 gets the cost limit.
                            if (limitPrzychodu > pAutorskie.LimitPrzychodu)
                            {
                                DodajDecDoDict(dic, "P" + istotne_wiersze_kopiuj.ToString().PadLeft(3, '0'), limitPrzychodu - pAutorskie.LimitPrzychodu, "F2");
                                DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 3).ToString().PadLeft(3, '0'), pAutorskie.LimitPrzychodu, "F2");
                                DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 4).ToString().PadLeft(3, '0'), pAutorskie.LimitKUPrzychodu, "F2");
                            }
                            else
                            {
                                DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 3).ToString().PadLeft(3, '0'), limitPrzychodu, "F2");
                                DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 4).ToString().PadLeft(3, '0'), para.Value.koszty, "F2");

                                DodajDecDoDict(dic, "P070", decimal.Zero, "F2");
                            }
                        }
                        sumaZUS += para.Value.zus;
                        if (Math.Abs(para.Value.inneOdliczenia) > 0)
                        {
                            // String.Compare is culture-sensitive here. Codes sorting below "152",
                            // such as "148", go to the first branch and the rest to the second. A
                            // null rodzajPIT0 sorts before any string and so takes the first
                            // branch. The key tested below may already have been changed from 34
                            // to 29.
                            if (String.Compare(para.Value.rodzajPIT0, "152") < 0)
                            {
                                DodajDecDoDict(dic, "P109", para.Value.inneOdliczenia, "F2");
                                if (istotne_wiersze_kopiuj == 29)
                                    DodajDecDoDict(dic, "P110", para.Value.inneOdliczenia, "F2");
                                if (istotne_wiersze_kopiuj == 58)
                                    DodajDecDoDict(dic, "P111", para.Value.inneOdliczenia, "F2");
                                if (istotne_wiersze_kopiuj == 75)
                                    DodajDecDoDict(dic, "P112", para.Value.inneOdliczenia, "F2");
                                if (istotne_wiersze_kopiuj == 81)
                                    DodajDecDoDict(dic, "P113", para.Value.inneOdliczenia, "F2");
                            }
                            // For "152" and above, the total goes to P114, plus a per-group field.
                            // P119 or P120 is set to "1" for "153" or "154", overwriting any
                            // earlier value through the indexer.
                            if (String.Compare(para.Value.rodzajPIT0, "152") >= 0)
                            {
                                DodajDecDoDict(dic, "P114", para.Value.inneOdliczenia, "F2");
                                if (istotne_wiersze_kopiuj == 29)
                                {
                                    DodajDecDoDict(dic, "P115", para.Value.inneOdliczenia, "F2");
                                    if (para.Value.rodzajPIT0 == "153")
                                        dic["P119"] = "1";
                                    else if (para.Value.rodzajPIT0 == "154")
                                        dic["P120"] = "1";
                                }
                                if (istotne_wiersze_kopiuj == 58)
                                {
                                    DodajDecDoDict(dic, "P116", para.Value.inneOdliczenia, "F2");
                                    if (para.Value.rodzajPIT0 == "153")
                                        dic["P119"] = "1";
                                    else if (para.Value.rodzajPIT0 == "154")
                                        dic["P120"] = "1";
                                }
                                if (istotne_wiersze_kopiuj == 81)
                                {
                                    DodajDecDoDict(dic, "P117", para.Value.inneOdliczenia, "F2");
                                    if (para.Value.rodzajPIT0 == "153")
                                        dic["P119"] = "1";
                                    else if (para.Value.rodzajPIT0 == "154")
                                        dic["P120"] = "1";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Distinct drops repeated codes, and the filter drops the empty entry from
                        // the leading "|". The names of the remaining codes are concatenated with
                        // no separator into the key field, and the group's income goes to key+1.
                        string[] kody = wart_kody[para.Key].Split('|').Distinct().ToArray();
                        StringBuilder sb = new StringBuilder();
                        foreach (string s in kody.Where(k => !k.IsNullOrWhiteSpace()))
                            sb.Append(KPSlRodzPrzy.DajObiekt(s).nazwa.Trim());
                        dic.Add("P" + istotne_wiersze_kopiuj.ToString().PadLeft(3, '0'), sb.ToString());
                        DodajDecDoDict(dic, "P" + (istotne_wiersze_kopiuj + 1).ToString().PadLeft(3, '0'), para.Value.przychod, "F2");
                    }
                }

                // P028 is emitted only when a group with key 29 was found.
                if (PIT_0)
                    dic.Add("P028", nzi);

                // The group 29 deduction is put in P033 when the income fields sum above zero and
                // P029 itself is positive. Otherwise it goes to P094. The test reads values
                // already written above, so it must stay after the loop.
                if (Math.Abs(podSumaZus) > decimal.Zero)
                {
                    if (DajDecZDict(dic, "P029") + DajDecZDict(dic, "P034") + DajDecZDict(dic, "P036") + DajDecZDict(dic, "P041") + DajDecZDict(dic, "P043") + DajDecZDict(dic, "P048") > decimal.Zero
                        && DajDecZDict(dic, "P029") > decimal.Zero)
                    {
                        DodajDecDoDict(dic, "P033", podSumaZus, "F2");
                    }
                    else
                    {
                        DodajDecDoDict(dic, "P094", podSumaZus, "F2");
                    }
                }
                
                // Added with dic.Add, so P095 must not have been written before. The next line may
                // add the zusPit0 total of "152"/"153" groups to it through DodajDecDoDict.
                dic.Add("P095", sumaZUS.ToString("F2"));

                decimal r = wart.Values.Where(w => w.rodzajPIT0 == "152" || w.rodzajPIT0 == "153").Sum(w => w.zusPit0);
                if (Math.Abs(r) > decimal.Zero) DodajDecDoDict(dic, "P095", r, "F2");

                r = wart.Values.Where(w => w.rodzajPIT0 == "148" || w.rodzajPIT0 == "154").Sum(w => w.zusPit0);
                // P096 and P097 are written only when their sums are non-zero, so zero totals
                // leave the fields absent rather than "0.00".
                if (Math.Abs(r) > decimal.Zero) dic.Add("P096", r.ToString("F2"));

                r = wart.Values.Sum(w => w.zusPit0DoOdlicz);
                if (Math.Abs(r) > decimal.Zero) dic.Add("P097", r.ToString("F2"));


                // P121 is always set to the fixed value "2".
                dic.Add("P121", "2");

                // Distinct, non-empty contribution codes from the definitions of type "OZ". For
                // each code, the yearly sums for 'P' and 'C' are added together. DefaultIfEmpty
                // makes the total 0 when there are no codes.
                string[] skladki = KPSlTytUZUSDef.DajObiektyDlaTypuSkladki("OZ").Where(t => !String.IsNullOrEmpty(t.kodSklUbezp)).Select(t => t.kodSklUbezp).Distinct().ToArray();

                decimal skladkaZUS = skladki.Select(kod => cListaPlac.SS_RK(rw.NrEwid, 'P', rok, kod, 'B') + cListaPlac.SS_RK(rw.NrEwid, 'C', rok, kod, 'B')).DefaultIfEmpty().Sum();
                // Capped at 840 through Math.Min, so 900 becomes 840 and 500 stays 500. A negative
                // value is not capped. It is turned positive by Math.Abs just below, as is the
                // contribution total.
                decimal limitSkladki = Math.Min((cListaPlac.SK_RK(rw.NrEwid, 'P', rok, "P11ZZ", 'B', null)), 840);

                DodajDecDoDict(dic, "P122", Math.Abs(skladkaZUS), "F2");
                DodajDecDoDict(dic, "P123", Math.Abs(limitSkladki), "F2");
            }
            catch (Exception)
            {
                throw;
            }

            return dic;
        }
    }
}
