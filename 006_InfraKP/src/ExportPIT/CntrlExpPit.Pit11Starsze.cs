/*
 * Builds the field map for one worker's PIT-11 form, keyed by names such as "P001" and "Nazwa", in
 * three layouts: Pit11_25, Pit11_22 and Pit11_20. Each method first writes the payer header from
 * PIT_Naglowek and the personal and address fields from the XKOP record and the PIT_Pozycje built
 * on it. It then folds the worker's rows into one PIT_Wartosci_Osoby per NrPolaPrzych. Finally it
 * walks those groups and places income, costs, income after costs and tax at field numbers
 * computed as offsets from the group number. Many fields are written with Dictionary.Add, which
 * throws ArgumentException if the same key is written twice.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infra.XInfra;
using System.Runtime.Caching;
using Infra.KP.Slowniki;
using Infra.XInfra.XKP;

namespace Infra.KP.ExportPIT
{
    public partial class CntrlExpPit
    {
        /// <summary>
        /// Builds the layout in which group 29 decides P028. When wersja26 is set, numerPIT is
        /// forced to 26 before it is passed to WyzszeKosztyUzyskania. Groups below 74 are amount
        /// groups. The other groups produce a text field of income-type names followed by an
        /// amount.
        /// </summary>
        private Dictionary<string, string> Pit11_25(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika, string pSyForm, bool wersja26)
        {
            // pSyForm must contain "_" followed by at least two digits. For example, "ABC_25x"
            // gives scFirmy "ABC" and numerPIT 25. Without "_", Substring throws
            // ArgumentOutOfRangeException, and non-digits make int.Parse throw.
            string scFirmy = pSyForm.Substring(0, pSyForm.IndexOf("_"));
            int numerPIT = int.Parse(pSyForm.Substring(pSyForm.IndexOf("_") + 1, 2));
            if (wersja26 == true)
                numerPIT = 26; //z uwagi na 2 wersje 11 stron...

            // The default is 1. It becomes 2 with two contracts only, 3 with zlokPIT only, and 4
            // with both. It is written to P028.
            string P028 = "1";
            bool czyP029 = false;

            // pRok must parse as an integer. The same year feeds the worker data, the contract
            // check and the limits of PrzychodyZPrawAutorskich.
            int rok = int.Parse(pitNag.pRok);

            Dictionary<string, string> rekord = new Dictionary<string, string>();
            // Every personal and address field below comes from this record, looked up by
            // rw.NrEwid, or from pitPoz built on it.
            XKOP Pracownik = XKOP.DajObiekt("XKP", rw.NrEwid);
            //zwalidowany zestaw danych o pracowniku
            PIT_Pozycje pitPoz = new PIT_Pozycje(Pracownik, rok, "PIT-11", upr, okres);

            try
            {
                rekord.Add("P001", pitNag.pNIP);
                rekord.Add("P004", pitNag.pRok);

                // Any exception from the XSlUS lookup or from reading kodEUS is swallowed, so P006
                // is left out and the build goes on.
                try
                {
                    rekord.Add("P006", XSlUS.DajObiekt(Pracownik.nrUS).kodEUS);
                }
                catch { }

                rekord.Add("P007", pitNag.pCel);
                rekord.Add("P008", pitNag.pRodzajPlatn);
                // Index 1 is read in both branches, and index 2 is read when pRodzajPlatn is "2".
                // A pDanePl with fewer comma-separated parts therefore throws
                // IndexOutOfRangeException. Empty parts are skipped: "A,,C" with type "2" writes
                // only P010_1 and P010_3.
                string[] danePlatn = pitNag.pDanePl.Split(',');

                // Any type other than "2" fills the two P009 subfields. Type "2" fills the three
                // P010 subfields instead.
                if (pitNag.pRodzajPlatn != "2")
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P009_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P009_2", danePlatn[1]);
                }
                else
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P010_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P010_2", danePlatn[1]);

                    if (!String.IsNullOrEmpty(danePlatn[2]))
                        rekord.Add("P010_3", danePlatn[2]);
                }

                rekord.Add("P011", pitPoz.pZagraniczny);
                // zgr is true for every pZagraniczny value except "1". Only then are P013 or P014
                // and the country in P015 written.
                bool zgr = pitPoz.pZagraniczny != "1"; //czy podatnik z zagranicy
                rekord.Add("Nazwa", Pracownik.nazwisko + " " + Pracownik.imie1);
                rekord.Add("P012", Pracownik.pESEL);

                if (zgr) //podatnik z zagranicy
                {
                    // Only one of the two is written. P013 gets pIDZagraniczny when the kind is
                    // "ZNIP"; otherwise P014 gets pRodzajIDZagraniczny itself.
                    if (pitPoz.pRodzajIDZagraniczny == "ZNIP")
                        rekord.Add("P013", pitPoz.pIDZagraniczny);
                    else
                        rekord.Add("P014", pitPoz.pRodzajIDZagraniczny);

                    rekord.Add("P015", pitPoz.kopKraj);
                }
                
                // P016 and P017 hold upper-case names, while "Nazwa" above keeps the stored case.
                rekord.Add("P016", Pracownik.nazwisko.ToUpper());
                rekord.Add("P017", Pracownik.imie1.ToUpper());
                rekord.Add("P018", PIT_Pozycje.Data2Str(Pracownik.dataUrodz));
                rekord.Add("P019", pitPoz.kopKraj);
                rekord.Add("P020", pitPoz.kopWojew);
                rekord.Add("P021", pitPoz.kopPowiat);
                rekord.Add("P022", pitPoz.kopGmina);
                rekord.Add("P023", pitPoz.kopUlica);
                rekord.Add("P024", pitPoz.kopNrDom);
                rekord.Add("P025", pitPoz.kopNrLokal);
                rekord.Add("P026", pitPoz.kopMiasto);
                rekord.Add("P027", pitPoz.kopKodPoczt);

                //końcowe parametry PIT
                bool zlokPIT = String.Compare(pitNag.pMiasto.Trim(), pitPoz.kopMiasto.Trim(), StringComparison.OrdinalIgnoreCase) != 0;
                // The cities are compared after Trim and ignoring case, so " Abc" and "ABC" count
                // as equal; both must be non-null for Trim. When they differ,
                // WyzszeKosztyUzyskania decides. zlokPIT therefore ends true only if the cities
                // differ and that call also returns true.
                if (zlokPIT) //sprawdź czy u innego płatnika pracował dłuższy okres, niż w tej firmie
                {
                    // The literal 29 is the same group number whose presence later causes P028 to
                    // be written.
                    zlokPIT = WyzszeKosztyUzyskania(rw.NrEwid, rok, scFirmy, numerPIT, 29);
                }
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                if (zlokPIT || zmianaUmowy)
                {
                    if (zmianaUmowy && !zlokPIT)
                        P028 = "2";
                    if (!zmianaUmowy && zlokPIT)
                        P028 = "3";
                    if (zmianaUmowy && zlokPIT)
                        P028 = "4";
                }

                // wartPrac keeps one PIT_Wartosci_Osoby per NrPolaPrzych. dictInnePrze keeps, for
                // groups above 74, the income codes seen, joined with "|".
                Dictionary<short, PIT_Wartosci_Osoby> wartPrac = new Dictionary<short, PIT_Wartosci_Osoby>();
                Dictionary<short, string> dictInnePrze = new Dictionary<short, string>();
                PIT_Wartosci_Osoby wrtPk;
                foreach (DSExportPit.RobPIT02Row rr in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby perPoz = new PIT_Wartosci_Osoby();
                    // The object created on the previous line is discarded. When the group is
                    // missing, TryGetValue sets perPoz to its default, so a new instance is made
                    // for the first row of each group.
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out perPoz))
                        perPoz = new PIT_Wartosci_Osoby();
                    // Income after costs is passed per row as Przychod - Koszty; for example, 5000
                    // and 1250 give 3750. Only this layout passes the row itself as the last
                    // argument; the other two pass null.
                    perPoz.AktualizujWartosci(rr.NrPolaPrzych, rr.Przychod, rr.Koszty, rr.Przychod - rr.Koszty, rr.Podatek, rr.ZUS, rr.NFZ, rr);
                    // The first row of a group stores pierwszyKodPrzych, which later selects the
                    // limits in PrzychodyZPrawAutorskich. Later rows only store the updated object
                    // back under the same key.
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out wrtPk)) //nie znaleziono
                    {
                        perPoz.pierwszyKodPrzych = rr.KodPrzych;
                        wartPrac.Add(rr.NrPolaPrzych, perPoz);
                    }
                    else
                        wartPrac[rr.NrPolaPrzych] = perPoz;

                    // A missing key leaves val null, and null + "|" + code gives "|code". Codes A,
                    // B, A therefore build "|A|B|A".
                    if (rr.NrPolaPrzych > 74)
                    {
                        string ksl
                            = rr.KodPrzych;
                        string val = "";
                        var ichUzyskano = dictInnePrze.TryGetValue(rr.NrPolaPrzych, out val);
                        val = val + "|" + ksl;
                        if (!ichUzyskano)
                            dictInnePrze.Add(rr.NrPolaPrzych, val);                        
                        else
                            dictInnePrze[rr.NrPolaPrzych] = val;
                    }
                }
                // zusPit and nfzPit sum only groups below 74, because they are added inside that
                // branch. podatekZasilki sums podatekZasZus of group 29 and is placed after the
                // loop, once the fields it tests exist.
                decimal zusPit = 0.00M;
                decimal nfzPit = 0.00M;
                decimal podatekZasilki = 0.00M;
                foreach (var item in wartPrac)
                {
                    int iter = 0;
                    int nrP = item.Key;
                    // Group 29 being present is the only condition for writing P028 after the
                    // loop. Without it, P028 is left out even when 2, 3 or 4 was computed.
                    if (nrP == 29)
                    {
                        czyP029 = true;
                    }
                    string keyVal;

                    // Groups 59 and 62 take the limit split. All other groups below 74 use the
                    // running offset iter.
                    if (nrP < 74)
                    {
                        // Group 59 writes income after costs to P060 and tax to P061; group 62
                        // writes them to P063 and P064.
                        if (nrP == 62 || nrP == 59)
                        {
                            keyVal = "P" + (nrP + 1).ToString().PadLeft(3, '0'); ;
                            DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");
                            keyVal = "P" + (nrP + 2).ToString().PadLeft(3, '0'); ;
                            // Math.Round(x, 0, MidpointRounding.AwayFromZero) rounds halves up, so
                            // 1234.5 becomes 1235 and 1235.5 becomes 1236.
                            DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                            //podatek....

                            decimal przychod = item.Value.przychod;

                            // The limits depend on the amount, the group's first income code and
                            // the year. Above LimitPrzychodu, the excess goes to the group's own
                            // field, and the limit and LimitKUPrzychodu go to +3 and +4. For
                            // example, group 59 with 120000 and a limit of 100000 writes P059
                            // 20000, P062 100000 and P063 the cost limit.
                            PrzychodyZPrawAutorskich okrPraw = new PrzychodyZPrawAutorskich(przychod, item.Value.pierwszyKodPrzych, rok);

                            if (przychod > okrPraw.LimitPrzychodu)
                            {
                                keyVal = "P" + nrP.ToString().PadLeft(3, '0'); ;
                                DodajDecDoDict(rekord, keyVal, przychod - okrPraw.LimitPrzychodu, "F2");
                                keyVal = "P" + (nrP + 3).ToString().PadLeft(3, '0'); ;
                                DodajDecDoDict(rekord, keyVal, okrPraw.LimitPrzychodu, "F2");
                                keyVal = "P" + (nrP + 4).ToString().PadLeft(3, '0'); ;
                                DodajDecDoDict(rekord, keyVal, okrPraw.LimitKUPrzychodu, "F2");
                            }
                            else
                            {
                                // At or below the limit, the full income and the actual costs go
                                // to +3 and +4. P059 is zeroed for either group, 59 or 62.
                                keyVal = "P" + (nrP + 3).ToString().PadLeft(3, '0'); ;
                                DodajDecDoDict(rekord, keyVal, przychod, "F2");
                                keyVal = "P" + (nrP + 4).ToString().PadLeft(3, '0'); ;
                                DodajDecDoDict(rekord, keyVal, item.Value.koszty, "F2");

                                DodajDecDoDict(rekord, "P059", decimal.Zero, "F2");
                            }
                        }
                        else
                        {
                            // Costs are shown only when positive, except for groups 29 and 51,
                            // which always get a cost field below.
                            bool czyKoszt = item.Value.koszty > decimal.Zero;

                            // iter is 0 here, so income goes to the group's own field. Add throws
                            // if that key already exists.
                            keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                            rekord.Add(keyVal, item.Value.przychod.ToString("F2"));

                            // Group 29 places its PIT0 amounts. When przychodPit0 is above zero,
                            // P032 is zeroed and P036, P037 and P040 are filled. A nonzero
                            // zasilkiZus, negative included, goes to P064 and P066.
                            if (nrP == 29)
                            {
                                podatekZasilki += item.Value.podatekZasZus;
                                if (item.Value.przychodPit0 > decimal.Zero)
                                {
                                    DodajDecDoDict(rekord, "P032", decimal.Zero, "F2");
                                    DodajDecDoDict(rekord, "P036", item.Value.przychodPit0, "F2");
                                    DodajDecDoDict(rekord, "P037", item.Value.kosztyPit0, "F2");
                                    DodajDecDoDict(rekord, "P040", item.Value.podatekPit0, "F2");
                                    if (Math.Abs(item.Value.zasilkiZus) > decimal.Zero)
                                    {
                                        DodajDecDoDict(rekord, "P064", item.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(rekord, "P066", item.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(rekord, "P067", decimal.Zero, "F2");
                                        DodajDecDoDict(rekord, "P068", decimal.Zero, "F2");
                                    }
                                }
                                else if (Math.Abs(item.Value.zasilkiZus) > decimal.Zero)
                                {
                                    DodajDecDoDict(rekord, "P064", item.Value.zasilkiZus, "F2");
                                    DodajDecDoDict(rekord, "P066", item.Value.zasilkiZus, "F2");
                                    DodajDecDoDict(rekord, "P068", decimal.Zero, "F2");
                                }
                            }

                            // Group 34 puts its PIT0 amounts in P041, P042 and P040, the same tax
                            // field group 29 uses. Group 51 uses P055, P056 and P058.
                            if (nrP == 34 && item.Value.przychodPit0 > decimal.Zero)
                            {
                                DodajDecDoDict(rekord, "P041", item.Value.przychodPit0, "F2");
                                DodajDecDoDict(rekord, "P042", item.Value.kosztyPit0, "F2");
                                DodajDecDoDict(rekord, "P040", item.Value.podatekPit0, "F2");
                            }

                            if (nrP == 51 && item.Value.przychodPit0 > decimal.Zero)
                            {
                                DodajDecDoDict(rekord, "P055", item.Value.przychodPit0, "F2");
                                DodajDecDoDict(rekord, "P056", item.Value.kosztyPit0, "F2");
                                DodajDecDoDict(rekord, "P058", item.Value.podatekPit0, "F2");
                            }

                            // For example, group 29 gives income P029, costs P030, income after
                            // costs P031 and tax P033. Group 39 with costs gives P039, P040, P041
                            // and P043. Group 51 fills P051 to P054.
                            if (czyKoszt || nrP == 29 || nrP == 51) //czy należy drukować koszty
                            {
                                iter++;
                                keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                                DodajDecDoDict(rekord, keyVal, item.Value.koszty, "F2");
                            }
                            // iter is now 1 without a cost field or 2 with one, so income after
                            // costs follows directly after the last field written.
                            iter++;

                            // Group 34 takes its later fields from base 29. With costs it writes
                            // P034, P035, then P031 and P033; without costs, P034, then P030 and
                            // P032. nrP stays 29 for the rest of this pass, so the P087 check
                            // below also applies to group 34.
                            if (nrP == 34)
                                nrP = 29;

                            keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");

                            int iter1 = 0;
                            // Groups 29, 39 and 66 leave one field between income after costs and
                            // tax. Every other group puts tax right after.
                            switch (nrP)
                            {
                                case 29: iter1 = 2; break;
                                case 39: iter1 = 2; break;
                                case 66: iter1 = 2; break;
                                default: iter1 = 1; break;
                            }

                            keyVal = "P" + (nrP + iter + iter1).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                        }

                        // This runs for every group below 74, including 59 and 62.
                        zusPit += item.Value.zus;
                        nfzPit += item.Value.nfz;

                        // A nonzero inneOdliczenia always writes P086. It also writes P087 when
                        // nrP is 29 (group 34 included after the remap) and P088 for group 51.
                        if (Math.Abs(item.Value.inneOdliczenia) > decimal.Zero)
                        {
                            DodajDecDoDict(rekord, "P086", item.Value.inneOdliczenia, "F2");

                            if (nrP == 29)
                                DodajDecDoDict(rekord, "P087", item.Value.inneOdliczenia, "F2");

                            if (nrP == 51)
                                DodajDecDoDict(rekord, "P088", item.Value.inneOdliczenia, "F2");
                        }
                    }
                    else //Inne przychody
                    {
                        // Distinct keeps each code once, in first-seen order. The trimmed nazwa of
                        // each code from KPSlRodzPrzy is appended with no separator between names.
                        string[] kody = dictInnePrze[(short)nrP].Split('|').Distinct().ToArray();
                        StringBuilder kslKod = new StringBuilder();
                        foreach (var itemList in kody)
                        {
                            kslKod.Append(KPSlRodzPrzy.DajObiekt(itemList).nazwa.Trim());
                        }

                        // The names go to the group's own field and przychod to the next one; for
                        // example, group 75 fills P075 and P076.
                        keyVal = "P" + nrP.ToString().PadLeft(3, '0');
                        rekord.Add(keyVal, kslKod.ToString());

                        keyVal = "P" + (nrP + 1).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, item.Value.przychod, "F2");
                    }
                }

                if (czyP029)
                    rekord.Add("P028", P028);

                // podatekZasilki goes to P033 when the DajDecZDict sum of P029, P034, P036 and
                // P041 is positive, and otherwise to P068. A nonzero value of either sign is
                // placed.
                if (Math.Abs(podatekZasilki) > decimal.Zero)
                {
                    if (DajDecZDict(rekord, "P029") + DajDecZDict(rekord, "P034") + DajDecZDict(rekord, "P036") + DajDecZDict(rekord, "P041") > decimal.Zero)
                        DodajDecDoDict(rekord, "P033", podatekZasilki, "F2");
                    else
                        DodajDecDoDict(rekord, "P068", podatekZasilki, "F2");
                }

                // P069 and P072 are always written, as zero when no group below 74 exists.
                rekord.Add("P069", zusPit.ToString("F2"));
                rekord.Add("P072", nfzPit.ToString("F2"));

                // These PIT0 totals run over every group, those from 74 up included. Each of P070,
                // P071, P073 and P074 is written only when its sum is nonzero.
                decimal suma = wartPrac.Values.Sum(w => w.zusPit0);
                if (Math.Abs(suma) > decimal.Zero)
                    rekord.Add("P070", suma.ToString("F2"));

                suma = wartPrac.Values.Sum(w => w.zusPit0DoOdlicz);
                if (Math.Abs(suma) > decimal.Zero)
                    rekord.Add("P071", suma.ToString("F2"));

                suma = wartPrac.Values.Sum(w => w.nfzPit0);
                if (Math.Abs(suma) > decimal.Zero)
                    rekord.Add("P073", suma.ToString("F2"));

                suma = wartPrac.Values.Sum(w => w.nfzPit0DoOdlicz);
                if (Math.Abs(suma) > decimal.Zero)
                    rekord.Add("P074", suma.ToString("F2"));

                // P089 is always "2" in this layout.
                rekord.Add("P089", "2");
            }
            catch
            {
                // The bare rethrow keeps the original stack trace. On any exception the caller
                // gets no partly filled dictionary.
                throw;
            }
            return rekord;
        }

        /// <summary>
        /// Builds version 22. The czyconajmniej24 argument only chooses between P076 and P085. P028
        /// depends on the local czyP029, which is set by group 29.
        /// </summary>
        private Dictionary<string, string> Pit11_22(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika, string pSyForm, bool czyconajmniej24 = false)
        {
            // pSyForm is split the same way as in Pit11_25: "ABC_22" gives "ABC" and 22. A value
            // without "_" makes Substring throw.
            string scFirmy = pSyForm.Substring(0, pSyForm.IndexOf("_"));
            int numerPIT = int.Parse(pSyForm.Substring(pSyForm.IndexOf("_") + 1, 2));

            string P028 = "1";
            bool czyP029 = false;

            int rok = int.Parse(pitNag.pRok);

            Dictionary<string, string> rekord = new Dictionary<string, string>();
            XKOP Pracownik = XKOP.DajObiekt("XKP", rw.NrEwid);
            //zwalidowany zestaw danych o pracowniku
            PIT_Pozycje pitPoz = new PIT_Pozycje(Pracownik, rok, "PIT-11", upr, okres);

            try
            {
                rekord.Add("P001", pitNag.pNIP);
                rekord.Add("P004", pitNag.pRok);

                try
                {
                    // P005 is left out on any failure of the XSlUS lookup.
                    rekord.Add("P005", XSlUS.DajObiekt(Pracownik.nrUS).kodEUS);
                }
                catch { }

                rekord.Add("P006", pitNag.pCel);
                rekord.Add("P007", pitNag.pRodzajPlatn);
                // The same pDanePl rules apply as in Pit11_25, one field lower: P008_1 and P008_2,
                // or P009_1 to P009_3 for type "2".
                string[] danePlatn = pitNag.pDanePl.Split(',');

                if (pitNag.pRodzajPlatn != "2")
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P008_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P008_2", danePlatn[1]);
                }
                else
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P009_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P009_2", danePlatn[1]);

                    if (!String.IsNullOrEmpty(danePlatn[2]))
                        rekord.Add("P009_3", danePlatn[2]);
                }

                // P012 or P013, plus the country in P014, are written only when pZagraniczny is
                // not "1".
                rekord.Add("P010", pitPoz.pZagraniczny);
                bool zgr = pitPoz.pZagraniczny != "1"; //czy podatnik z zagranicy
                rekord.Add("Nazwa", Pracownik.nazwisko + " " + Pracownik.imie1);
                rekord.Add("P011", Pracownik.pESEL);

                if (zgr) //podatnik z zagranicy
                {
                    if (pitPoz.pRodzajIDZagraniczny == "ZNIP")
                        rekord.Add("P012", pitPoz.pIDZagraniczny);
                    else
                        rekord.Add("P013", pitPoz.pRodzajIDZagraniczny);

                    rekord.Add("P014", pitPoz.kopKraj);
                }

                rekord.Add("P015", Pracownik.nazwisko.ToUpper());
                rekord.Add("P016", Pracownik.imie1.ToUpper());
                rekord.Add("P017", PIT_Pozycje.Data2Str(Pracownik.dataUrodz));
                rekord.Add("P018", pitPoz.kopKraj);
                rekord.Add("P019", pitPoz.kopWojew);
                rekord.Add("P020", pitPoz.kopPowiat);
                rekord.Add("P021", pitPoz.kopGmina);
                rekord.Add("P022", pitPoz.kopUlica);
                rekord.Add("P023", pitPoz.kopNrDom);
                rekord.Add("P024", pitPoz.kopNrLokal);
                rekord.Add("P025", pitPoz.kopMiasto);
                rekord.Add("P026", pitPoz.kopKodPoczt);
                // This layout also writes kopPoczta, to P027.
                rekord.Add("P027", pitPoz.kopPoczta);

                //końcowe parametry PIT
                bool zlokPIT = WyzszeKosztyUzyskania(rw.NrEwid, rok, scFirmy, numerPIT, 29);
                // Here zlokPIT comes from WyzszeKosztyUzyskania alone, with no city comparison,
                // using numerPIT exactly as parsed.
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                if (zlokPIT || zmianaUmowy)
                {
                    if (zmianaUmowy && !zlokPIT)
                        P028 = "2";
                    if (!zmianaUmowy && zlokPIT)
                        P028 = "3";
                    if (zmianaUmowy && zlokPIT)
                        P028 = "4";
                }

                Dictionary<short, PIT_Wartosci_Osoby> wartPrac = new Dictionary<short, PIT_Wartosci_Osoby>();
                PIT_Wartosci_Osoby wrtPk;
                foreach (DSExportPit.RobPIT02Row rr in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby perPoz = new PIT_Wartosci_Osoby();
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out perPoz))
                        perPoz = new PIT_Wartosci_Osoby();
                    // No row object is passed to AktualizujWartosci in this layout.
                    perPoz.AktualizujWartosci(rr.NrPolaPrzych, rr.Przychod, rr.Koszty, rr.Przychod - rr.Koszty, rr.Podatek, rr.ZUS, rr.NFZ, null);
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out wrtPk)) //nie znaleziono
                    {
                        perPoz.pierwszyKodPrzych = rr.KodPrzych;
                        wartPrac.Add(rr.NrPolaPrzych, perPoz);
                    }
                    else
                        wartPrac[rr.NrPolaPrzych] = perPoz;
                }

                decimal zusPit = 0.00M;
                decimal nfzPit = 0.00M;
                foreach (var item in wartPrac)
                {
                    int iter = 0;
                    int nPrzychodu = item.Key;
                    if (nPrzychodu == 29)
                    {
                        czyP029 = true;
                    }
                    string keyVal;

                    // Groups 60 and 57 take the limit split. Every other group, whatever its
                    // number, uses the offset layout.
                    if (nPrzychodu != 60 && nPrzychodu != 57)
                    {
                        keyVal = "P" + (nPrzychodu + iter).ToString().PadLeft(3, '0');
                        rekord.Add(keyVal, item.Value.przychod.ToString("F2"));

                        // Costs appear only when positive, with no exception for groups 29 or 51.
                        // Group 29 without costs therefore gives P029, P030 and P032; with costs
                        // it gives P029 to P031 and P033.
                        bool czyKoszt = item.Value.koszty > 0; //czy należy drukować koszty

                        if (czyKoszt == true)
                        {
                            iter++;
                            keyVal = "P" + (nPrzychodu + iter).ToString().PadLeft(3, '0');
                            rekord.Add(keyVal, item.Value.koszty.ToString("F2"));
                        }

                        iter++;

                        // Group 34 moves to base 29 as in Pit11_25: without costs it writes P034,
                        // P030 and P032.
                        if (nPrzychodu == 34)
                            nPrzychodu = 29;

                        keyVal = "P" + (nPrzychodu + iter).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");

                        int iter1 = 0;
                        switch (nPrzychodu)
                        {
                            case 29: iter1 = 2; break;
                            case 39: iter1 = 2; break;
                            case 66: iter1 = 2; break;
                            default: iter1 = 1; break;
                        }

                        keyVal = "P" + (nPrzychodu + iter + iter1).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                    }
                    else
                    {
                        // Group 60 writes P061 and P062, and group 57 writes P058 and P059. The
                        // split below works as in Pit11_25, and the at-or-below-limit case zeroes
                        // P057.
                        keyVal = "P" + (nPrzychodu + 1).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");
                        keyVal = "P" + (nPrzychodu + 2).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                        //podatek...

                        decimal przychod = item.Value.przychod;

                        PrzychodyZPrawAutorskich okrPraw = new PrzychodyZPrawAutorskich(przychod, item.Value.pierwszyKodPrzych, rok);

                        if (przychod > okrPraw.LimitPrzychodu)
                        {
                            keyVal = "P" + nPrzychodu.ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, przychod - okrPraw.LimitPrzychodu, "F2");
                            keyVal = "P" + (nPrzychodu + 3).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, okrPraw.LimitPrzychodu, "F2");
                            keyVal = "P" + (nPrzychodu + 4).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, okrPraw.LimitKUPrzychodu, "F2");
                        }
                        else
                        {
                            keyVal = "P" + (nPrzychodu + 3).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, przychod, "F2");
                            keyVal = "P" + (nPrzychodu + 4).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, item.Value.koszty, "F2");

                            DodajDecDoDict(rekord, "P057", decimal.Zero, "F2");
                        }
                    }

                    // ZUS and NFZ are summed over every group in this layout.
                    zusPit += item.Value.zus;
                    nfzPit += item.Value.nfz;
                }

                // P028 is written only when group 29 exists; see the summary above.
                if (czyP029)
                    rekord.Add("P028", P028);

                // P070 and P072 are always written, as zero when there are no rows.
                rekord.Add("P070", zusPit.ToString("F2"));
                rekord.Add("P072", nfzPit.ToString("F2"));

                if (!czyconajmniej24)
                {
                    rekord.Add("P076", "2");
                }
                else
                {
                    rekord.Add("P085", "2");
                }

            }
            catch
            {
                throw;
            }
            return rekord;
        }

        /// <summary>
        /// Builds the layout whose first income group is 25 and whose summary field is P024. It
        /// takes no pSyForm, never calls WyzszeKosztyUzyskania, and has no foreign-taxpayer fields.
        /// </summary>
        private Dictionary<string, string> Pit11_20(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, DSExportPit.RobPIT02Row[] rekordyPracownika)
        {
            int rok = int.Parse(pitNag.pRok);

            Dictionary<string, string> rekord = new Dictionary<string, string>();
            XKOP Pracownik = XKOP.DajObiekt("XKP", rw.NrEwid);
            //zwalidowany zestaw danych o pracowniku
            PIT_Pozycje pitPoz = new PIT_Pozycje(Pracownik, rok, "PIT-11", upr, okres);

            try
            {
                rekord.Add("P001", pitNag.pNIP);
                rekord.Add("P004", pitNag.pRok);

                try
                {
                    // P005 is left out on any failure of the XSlUS lookup.
                    rekord.Add("P005", XSlUS.DajObiekt(Pracownik.nrUS).kodEUS);
                }
                catch { }

                rekord.Add("P006", pitNag.pCel);
                rekord.Add("P007", pitNag.pRodzajPlatn);
                string[] danePlatn = pitNag.pDanePl.Split(',');

                if (pitNag.pRodzajPlatn != "2")
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P008_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P008_2", danePlatn[1]);
                }
                else
                {
                    if (!String.IsNullOrEmpty(danePlatn[0]))
                        rekord.Add("P009_1", danePlatn[0]);

                    if (!String.IsNullOrEmpty(danePlatn[1]))
                        rekord.Add("P009_2", danePlatn[1]);

                    if (!String.IsNullOrEmpty(danePlatn[2]))
                        rekord.Add("P009_3", danePlatn[2]);
                }

                // Personal data start at P010 here, with the address running up to kopPoczta in
                // P023.
                rekord.Add("Nazwa", Pracownik.nazwisko + " " + Pracownik.imie1);
                rekord.Add("P010", Pracownik.pESEL);
                rekord.Add("P011", Pracownik.nazwisko.ToUpper());
                rekord.Add("P012", Pracownik.imie1.ToUpper());
                rekord.Add("P013", PIT_Pozycje.Data2Str(Pracownik.dataUrodz));
                rekord.Add("P014", pitPoz.kopKraj);
                rekord.Add("P015", pitPoz.kopWojew);
                rekord.Add("P016", pitPoz.kopPowiat);
                rekord.Add("P017", pitPoz.kopGmina);
                rekord.Add("P018", pitPoz.kopUlica);
                rekord.Add("P019", pitPoz.kopNrDom);
                rekord.Add("P020", pitPoz.kopNrLokal);
                rekord.Add("P021", pitPoz.kopMiasto);
                rekord.Add("P022", pitPoz.kopKodPoczt);
                rekord.Add("P023", pitPoz.kopPoczta);

                //końcowe parametry PIT
                bool zlokPIT = pitNag.pMiasto != pitPoz.kopMiasto;
                // zlokPIT above uses plain string inequality: case-sensitive and without Trim.
                // "Abc" and "abc " therefore differ and lead to 3 or 4.
                bool zmianaUmowy = DwieUmowy(rw.NrEwid, rok);
                // P024 follows the same 1-to-4 rule that P028 follows in the other layouts. It is
                // written only when group 25 exists.
                string P024 = "1";
                if (zlokPIT || zmianaUmowy)
                {
                    if (zmianaUmowy && !zlokPIT)
                        P024 = "2";
                    if (!zmianaUmowy && zlokPIT)
                        P024 = "3";
                    if (zmianaUmowy && zlokPIT)
                        P024 = "4";
                }

                Dictionary<short, PIT_Wartosci_Osoby> wartPrac = new Dictionary<short, PIT_Wartosci_Osoby>();
                bool czyP025 = false;
                foreach (DSExportPit.RobPIT02Row rr in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby perPoz = new PIT_Wartosci_Osoby();
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out perPoz))
                        perPoz = new PIT_Wartosci_Osoby();
                    perPoz.AktualizujWartosci(rr.NrPolaPrzych, rr.Przychod, rr.Koszty, rr.Przychod - rr.Koszty, rr.Podatek, rr.ZUS, rr.NFZ, null);
                    if (!wartPrac.TryGetValue(rr.NrPolaPrzych, out PIT_Wartosci_Osoby wrtPk)) //nie znaleziono
                    {
                        perPoz.pierwszyKodPrzych = rr.KodPrzych;
                        wartPrac.Add(rr.NrPolaPrzych, perPoz);
                    }
                    else
                        wartPrac[rr.NrPolaPrzych] = perPoz;
                }

                decimal zusPit = 0.00M;
                decimal nfzPit = 0.00M;
                foreach (var item in wartPrac)
                {
                    int iter = 0;
                    int nrP = item.Key;
                    if (nrP == 25)
                    {
                        czyP025 = true;
                    }
                    string keyVal;

                    // Groups 56 and 53 take the limit split; all others use the offset layout.
                    if (nrP != 56 && nrP != 53)
                    {
                        bool czyKoszSLS = true;
                        // When pierwszyKodPrzych is not in dicSlRodzPrzKUPB, TryGetValue sets
                        // czyKoszSLS to false, overriding the true above. Whether costs are
                        // printed depends on the income code, not on the amount.
                        dicSlRodzPrzKUPB.TryGetValue(item.Value.pierwszyKodPrzych, out czyKoszSLS);

                        keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                        rekord.Add(keyVal, item.Value.przychod.ToString("F2"));
                        // iter advances whether or not costs are printed, so income after costs
                        // always sits two fields after income. For example, group 25 gives P025,
                        // P026 when costs are printed, P027, and tax at P029.
                        iter++;

                        if (czyKoszSLS) //czy należy drukować koszty
                        {
                            keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                            rekord.Add(keyVal, item.Value.koszty.ToString("F2"));
                        }

                        iter++;

                        // Group 30 moves to base 25, so its income after costs and tax land in
                        // P027 and P029.
                        if (nrP == 30)
                            nrP = 25;

                        keyVal = "P" + (nrP + iter).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");

                        int iter1 = 0;
                        // In this layout, groups 25, 35 and 62 leave one field between income
                        // after costs and tax.
                        switch (nrP)
                        {
                            case 25: iter1 = 2; break;
                            case 35: iter1 = 2; break;
                            case 62: iter1 = 2; break;
                            default: iter1 = 1; break;
                        }

                        keyVal = "P" + (nrP + iter + iter1).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                    }
                    else //dodatkowe...
                    {
                        // Group 56 writes P057 and P058, and group 53 writes P054 and P055. At or
                        // below the limit, P053 is zeroed.
                        keyVal = "P" + (nrP + 1).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, item.Value.dochod, "F2");
                        keyVal = "P" + (nrP + 2).ToString().PadLeft(3, '0');
                        DodajDecDoDict(rekord, keyVal, Math.Round(item.Value.podatek, 0, MidpointRounding.AwayFromZero), "");
                        //podatek....

                        decimal przychod = item.Value.przychod;
                        PrzychodyZPrawAutorskich okrPraw = new PrzychodyZPrawAutorskich(przychod, item.Value.pierwszyKodPrzych, rok);

                        if (przychod > okrPraw.LimitPrzychodu)
                        {
                            keyVal = "P" + nrP.ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, przychod - okrPraw.LimitPrzychodu, "F2");
                            keyVal = "P" + (nrP + 3).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, okrPraw.LimitPrzychodu, "F2");
                            keyVal = "P" + (nrP + 4).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, okrPraw.LimitKUPrzychodu, "F2");
                        }
                        else
                        {
                            keyVal = "P" + (nrP + 3).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, przychod, "F2");
                            keyVal = "P" + (nrP + 4).ToString().PadLeft(3, '0');
                            DodajDecDoDict(rekord, keyVal, item.Value.koszty, "F2");

                            DodajDecDoDict(rekord, "P053", decimal.Zero, "F2");
                        }
                    }

                    // ZUS and NFZ are summed over every group.
                    zusPit += item.Value.zus;
                    nfzPit += item.Value.nfz;
                }

                if (czyP025)
                    rekord.Add("P024", P024);

                // P066, P068 and P072 are always written. P072 is fixed at "2".
                rekord.Add("P066", zusPit.ToString("F2"));
                rekord.Add("P068", nfzPit.ToString("F2"));

                rekord.Add("P072", "2");
            }
            catch
            {
                // The rethrow keeps the stack trace and returns nothing partial.
                throw;
            }
            return rekord;
        }
    }
}
