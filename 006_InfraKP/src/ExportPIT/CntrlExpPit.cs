/*
 * Builds the field map for one employee's PIT-11 return: a dictionary from field codes such as
 * "P001" or "P029" to the text each field should carry. Pit11_27 takes a header shared by the
 * export, one row identifying the employee, all of that employee's rows and a form key. It fills
 * the identification and taxpayer fields from the header and the employee's record, then groups
 * the rows by income field number and sums each group. Each group is written to income, cost,
 * income-after-costs and tax fields whose numbers are derived from its field number, and the
 * contribution and tax totals come last. Apart from the tax office code lookup, any exception
 * raised on the way reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.XInfra.XKP;
using Infra.Formy;
using C1.Win.C1List;
using Infra.KP.Slowniki;
using Infra.XInfra;


namespace Infra.KP.ExportPIT
{
    public partial class CntrlExpPit
    {
        #region PIT-11

        /// <summary>
        /// Returns a new dictionary for each call. rw supplies the register number used to load the
        /// employee, rekordyPracownika holds every row that is summed, and pSyForm must contain an
        /// underscore followed by at least two digits.
        /// </summary>
        private Dictionary<string, string> Pit11_27(DSExportPit.RobPIT02Row rw, PIT_Naglowek pitNag, 
                                            DSExportPit.RobPIT02Row[] rekordyPracownika, string pSyForm)
        {
            //Zmienne pomocnicze metody Pit11_27
            string nrUrzSkarbowego = pSyForm.Substring(0, pSyForm.IndexOf("_"));
            int miesiacNaglowka = int.Parse(pSyForm.Substring(pSyForm.IndexOf("_") + 1, 2));
            // Starts at "1" and is only changed by the city, contracts and higher-costs checks
            // below. It is only written to the map when an income row for field 29 exists.
            string p028 = "1";
            bool p029isPresent = false;
            // The header year must be numeric, otherwise int.Parse throws before anything else is
            // built.
            int pRok = Int32.Parse(pitNag.pRok);

            Dictionary<string, string> hash = new Dictionary<string, string>();


            // Daje obiekt według Ewidencji KP Ewidencja
            XKOP kopObj = XKOP.DajObiekt("XKP", rw.NrEwid);
            
            // Supplies the taxpayer's foreign-status, country and address values for the chosen
            // year and the form name "PIT-11".
            PIT_Pozycje pitPoz = new PIT_Pozycje(kopObj, pRok, "PIT-11", upr, okres);


            #region dane identyfikujące

            try
            {
                hash.Add("P001", pitNag.pNIP);
                hash.Add("P004", pitNag.pRok);
   
                // If the tax office lookup throws, the exception is swallowed and P006 is simply
                // left out, while all other fields are still built.
                try
                {
                    hash.Add("P006", XSlUS.DajObiekt(kopObj.nrUS).kodEUS);
                }
                catch { }

                hash.Add("P007", pitNag.pCel);
                hash.Add("P008", pitNag.pRodzajPlatn);
                // The payer data is a comma-separated list. For payer type "2" three entries are
                // read into P010_1 to P010_3, and for any other type two entries go to P009_1 and
                // P009_2. Empty entries are skipped, but a list with fewer entries than are read
                // throws IndexOutOfRangeException.
                string[] dany_platn = pitNag.pDanePl.Split(',');
                if (pitNag.pRodzajPlatn != "2")
                {
                    if (!string.IsNullOrEmpty(dany_platn[0]))
                    {
                        hash.Add("P009_1", dany_platn[0]);
                    }
                    if (!string.IsNullOrEmpty(dany_platn[1]))
                    {
                        hash.Add("P009_2", dany_platn[1]);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(dany_platn[0]))
                    {
                        hash.Add("P010_1", dany_platn[0]);
                    }
                    if (!string.IsNullOrEmpty(dany_platn[1]))
                    {
                        hash.Add("P010_2", dany_platn[1]);
                    }
                    if (!string.IsNullOrEmpty(dany_platn[2]))
                    {
                        hash.Add("P010_3", dany_platn[2]);
                    }
                }
                #endregion

                #region dane podatnika
                hash.Add("P011", pitPoz.pZagraniczny);
                // True whenever P011 is anything other than "1". Only then are the foreign ID
                // fields P013 or P014 and the country field P015 written.
                bool jestZagraniczny = pitPoz.pZagraniczny != "1";
                hash.Add("Nazwa", kopObj.nazwisko + " " + kopObj.imie1);
                hash.Add("P012", kopObj.pESEL);
                if (jestZagraniczny)
                {
                    // With type "ZNIP" the foreign ID value goes to P013. With any other type,
                    // P014 receives the type itself.
                    if (pitPoz.pRodzajIDZagraniczny == "ZNIP")
                    {
                        hash.Add("P013", pitPoz.pIDZagraniczny);
                    }
                    else
                    {
                        hash.Add("P014", pitPoz.pRodzajIDZagraniczny);
                    }
                    hash.Add("P015", pitPoz.kopKraj);
                }
                hash.Add("P016", kopObj.nazwisko.ToUpper());
                hash.Add("P017", kopObj.imie1.ToUpper());
                hash.Add("P018", PIT_Pozycje.Data2Str(kopObj.dataUrodz));
                hash.Add("P019", pitPoz.kopKraj);
                hash.Add("P020", pitPoz.kopWojew);
                hash.Add("P021", pitPoz.kopPowiat);
                hash.Add("P022", pitPoz.kopGmina);
                hash.Add("P023", pitPoz.kopUlica);
                hash.Add("P024", pitPoz.kopNrDom);
                hash.Add("P025", pitPoz.kopNrLokal);
                hash.Add("P026", pitPoz.kopMiasto);
                hash.Add("P027", pitPoz.kopKodPoczt);
                #endregion
                
                #region Sprawdzanie zoznoci dla danych wg kp, PIT-11 i DSExportPit.RobPIT02Row
                // True when the header city and the employee's city differ, compared after
                // trimming and without regard to case.
                bool miastoPIT11ZMiastemKP = string.Compare(pitNag.pMiasto.Trim(), pitPoz.kopMiasto.Trim(), StringComparison.OrdinalIgnoreCase) != 0;

                bool kosztyWyzsze = WyzszeKosztyUzyskania(rw.NrEwid, pRok, nrUrzSkarbowego, miesiacNaglowka, 29);
                bool dwieUmowy = DwieUmowy(rw.NrEwid, pRok);
                if (miastoPIT11ZMiastemKP || dwieUmowy || kosztyWyzsze)
                {
                    if (dwieUmowy)
                    {
                        if (!miastoPIT11ZMiastemKP || !kosztyWyzsze)
                            p028 = "2";
                    }
                    if (!dwieUmowy && miastoPIT11ZMiastemKP | kosztyWyzsze)
                        p028 = "3";
                    if (dwieUmowy && miastoPIT11ZMiastemKP | kosztyWyzsze)
                        p028 = "4";
                }
                #endregion

                #region Iniclalizacja slownikow dla PIT_POZYCJI i DSExportPit.RobPIT02Row
                // dict accumulates the summed amounts per income field number. kodyPrzych collects
                // the income codes seen for field numbers above 74.
                Dictionary<short, PIT_Wartosci_Osoby> dict = new Dictionary<short, PIT_Wartosci_Osoby>();
                Dictionary<short, string> kodyPrzych = new Dictionary<short, string>();
                #endregion

                #region Sumy poszczególnych pól w PIT_POZYCJI
                foreach (DSExportPit.RobPIT02Row row in rekordyPracownika)
                {
                    PIT_Wartosci_Osoby dictWartoscPitPozycje = new PIT_Wartosci_Osoby();
                    // A row whose field number has not been seen yet starts a fresh accumulator.
                    // Otherwise the running one is updated and written back under the same key.
                    bool wartoscNIEbyla = !(dict.TryGetValue(row.NrPolaPrzych, out dictWartoscPitPozycje));
                    if (wartoscNIEbyla)
                    {
                        dictWartoscPitPozycje = new PIT_Wartosci_Osoby();
                    }
                    dictWartoscPitPozycje.AktualizujWartosci(row.NrPolaPrzych, row.Przychod, row.Koszty, row.Przychod - row.Koszty, row.Podatek, row.ZUS, row.NFZ, row);
                    if (wartoscNIEbyla)
                    {
                        dictWartoscPitPozycje.pierwszyKodPrzych = row.KodPrzych;
                        dict.Add(row.NrPolaPrzych, dictWartoscPitPozycje);
                    }
                    else
                    {
                        dict[row.NrPolaPrzych] = dictWartoscPitPozycje;
                    }

                    if (row.NrPolaPrzych > 74)
                    {
                        string kodPrzyc = row.KodPrzych;
                        string str;
                        bool czyBylWpisana = kodyPrzych.TryGetValue(row.NrPolaPrzych, out str);
                        str = str + '|' + kodPrzyc;
                        if (!czyBylWpisana)
                        {
                            kodyPrzych.Add(row.NrPolaPrzych, str);
                        }
                        else
                        {
                            kodyPrzych[row.NrPolaPrzych] = str;
                        }

                    }
                }

                decimal sumaZUS = 0;
                decimal sumaNFZ = 0;
                decimal sumaPodatek = 0;
                foreach (KeyValuePair<short, PIT_Wartosci_Osoby> w in dict)
                {
                    int offset = 0;
                    short KeyPola = w.Key;
                    if (KeyPola == 29)
                        p029isPresent = true;
                    if (KeyPola < 81)
                    {

                        if (KeyPola != 62 && KeyPola != 59)
                        {
                            //Jeżeli istnieją koszty to trzeba wprowadzić pole 30 i przesunąć o 1 wszystkie sumy
                            bool wystepujace_koszty = w.Value.koszty > 0.0M;
                            // offset is 0 here, so income goes straight into field KeyPola. For
                            // example, key 29 gives "P029".
                            string dictPitPozKey = $"P{KeyPola + offset:D3}";
                            // Income is formatted with two decimals, and every field is always
                            // written at its own number.
                            hash.Add(dictPitPozKey, w.Value.przychod.ToString("F2"));
                            if (KeyPola == 29)
                            {
                                // Only field 29 contributes to sumaPodatek, and it does so through
                                // its podatekZasZus amount, not through the tax it writes.
                                sumaPodatek += w.Value.podatekZasZus;
                                // When field 29 has zero-rate income, those amounts go to P036,
                                // P037 and P040, and P032 is set to zero. Benefits go to P070 and
                                // P072 in both branches. The zero-rate branch also zeroes P073,
                                // while P074 is zeroed in both.
                                if (w.Value.przychodPit0 > 0.0M)
                                {
                                    DodajDecDoDict(hash, "P032", 0.0M, "F2");
                                    DodajDecDoDict(hash, "P036", w.Value.przychodPit0, "F2");
                                    DodajDecDoDict(hash, "P037", w.Value.kosztyPit0, "F2");
                                    DodajDecDoDict(hash, "P040", w.Value.podatekPit0, "F2");
                                    if (Math.Abs(w.Value.zasilkiZus) > 0.0M)
                                    {
                                        DodajDecDoDict(hash, "P070", w.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(hash, "P072", w.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(hash, "P073", 0.0M, "F2");
                                        DodajDecDoDict(hash, "P074", 0.0M, "F2");
                                    }
                                }
                                else
                                {
                                    if (Math.Abs(w.Value.zasilkiZus) > 0.0M)
                                    {
                                        DodajDecDoDict(hash, "P070", w.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(hash, "P072", w.Value.zasilkiZus, "F2");
                                        DodajDecDoDict(hash, "P074", 0.0M, "F2");
                                    }
                                }
                            }
                            if (KeyPola == 34 && w.Value.przychodPit0 > 0.0M)
                            {

                                DodajDecDoDict(hash, "P041", w.Value.przychodPit0, "F2");
                                DodajDecDoDict(hash, "P042", w.Value.kosztyPit0, "F2");
                                DodajDecDoDict(hash, "P040", w.Value.podatekPit0, "F2");
                            }
                            if (KeyPola == 51 && w.Value.przychodPit0 > 0.0M)
                            {

                                DodajDecDoDict(hash, "P055", w.Value.przychodPit0, "F2");
                                DodajDecDoDict(hash, "P056", w.Value.kosztyPit0, "F2");
                                DodajDecDoDict(hash, "P058", w.Value.podatekPit0, "F2");
                            }
                            // Fields 29 and 51 always get a costs field, even when the costs are
                            // zero. Other fields get one only when the summed costs are positive.
                            if (wystepujace_koszty || KeyPola == 29 || KeyPola == 51)
                            {
                                offset++;
                                string str = $"P{KeyPola + offset:D3}";
                                DodajDecDoDict(hash, str, w.Value.koszty, "F2");
                            }
                            offset++;
                            // The remap changes KeyPola for the rest of this iteration. Field 34
                            // therefore writes its income-after-costs, tax and other-deduction
                            // fields at positions computed from 29.
                            if (KeyPola == 34)
                                KeyPola = 29;
                            if (KeyPola == 62)
                                KeyPola = 59;

                            // For key 29 with costs, offset is 2, giving income P029, costs P030,
                            // and income-after-costs P031. The tax then goes to P033 (29 + 2 + 2).
                            string dictNrJestDochod = $"P{KeyPola + offset:D3}";
                            DodajDecDoDict(hash, dictNrJestDochod, w.Value.dochod, "F2");
                            // The tax lands pp places after income-after-costs. For example, field
                            // 45 with costs puts income in P045, costs in P046, income-after-costs
                            // in P047 and tax in P048. Without costs the same fields move up by
                            // one: P045, P046 and P047.
                            int pp = 0;
                            switch (KeyPola)
                            {
                                case 29:
                                    pp = 2;
                                    break;
                                case 39:
                                    pp = 2;
                                    break;
                                case 66:
                                    pp = 2;
                                    break;
                                default:
                                    pp = 1;
                                    break;
                            }
                            dictNrJestDochod = $"P{KeyPola + offset + pp:D3}";
                            // Tax is rounded to whole units and written without decimals.
                            // Halves round away from zero, so 12.5 becomes 13 and 13.5
                            // becomes 14.
                            DodajDecDoDict(hash, dictNrJestDochod, Math.Round(w.Value.podatek, MidpointRounding.AwayFromZero), "");
                        }
                        else
                        {
                            //Specjalne przyadki z prawem autorskim
                            string dictStr = $"P{KeyPola + 1:D3}";
                            DodajDecDoDict(hash, dictStr, w.Value.dochod, "F2");

                            dictStr = $"P{KeyPola + 2:D3}";
                            DodajDecDoDict(hash, dictStr, Math.Round(w.Value.podatek, MidpointRounding.AwayFromZero), "");

                            decimal przychRobotyAutor = w.Value.przychod;

                            PrzychodyZPrawAutorskich przychZPrawaAutor = new PrzychodyZPrawAutorskich(przychRobotyAutor, w.Value.pierwszyKodPrzych, pRok);

                            // With income above the limit, the excess is written to P059, the
                            // limit to P062 and the limit's costs to P063. Otherwise the full
                            // income goes to P062, the actual costs to P063, and P059 is set to
                            // zero. Field 62 uses the same offsets (P062 to P066) and also zeroes
                            // P059.
                            if (przychRobotyAutor > przychZPrawaAutor.LimitPrzychodu)
                            {
                                dictStr = "P" + KeyPola.ToString().PadLeft(3, '0');
                                DodajDecDoDict(hash, dictStr, przychRobotyAutor - przychZPrawaAutor.LimitPrzychodu, "F2");

                                dictStr = $"P{KeyPola + 3:D3}";
                                DodajDecDoDict(hash, dictStr, przychZPrawaAutor.LimitPrzychodu, "F2");

                                dictStr = $"P{KeyPola + 4:D3}";
                                DodajDecDoDict(hash, dictStr, przychZPrawaAutor.LimitKUPrzychodu, "F2");
                            }
                            else
                            {
                                dictStr = $"P{KeyPola + 3:D3}";
                                DodajDecDoDict(hash, dictStr, przychRobotyAutor, "F2");

                                dictStr = $"P{KeyPola + 4:D3}";
                                DodajDecDoDict(hash, dictStr, w.Value.koszty, "F2");

                                DodajDecDoDict(hash, "P059", 0.0M, "F2");

                            }
                        }
                        //Pobierz dane przechowane dotychczas
                        sumaZUS += w.Value.zus;
                        sumaNFZ += w.Value.nfz;
                        // Each field with other deductions writes P092, and fields 29 (including
                        // remapped 34), 51 and 64 also write P093, P094 or P095.
                        if (Math.Abs(w.Value.inneOdliczenia) > 0.0M)
                        {
                            DodajDecDoDict(hash, "P092", w.Value.inneOdliczenia, "F2");

                            if (KeyPola == 29)
                            {
                                DodajDecDoDict(hash, "P093", w.Value.inneOdliczenia, "F2");
                            }
                            if (KeyPola == 51)
                            {
                                DodajDecDoDict(hash, "P094", w.Value.inneOdliczenia, "F2");
                            }
                            if (KeyPola == 64)
                            {
                                DodajDecDoDict(hash, "P095", w.Value.inneOdliczenia, "F2");
                            }

                        }
                    }
                    else
                    {
                        //Laczy kody podatkow do podanego pola, przorzadkowuje je i zamienia w ciag na podstawie slownika KOD_PRZYCH
                        string[] kods = kodyPrzych[(short)KeyPola].Split('|').Distinct().ToArray();
                        StringBuilder kodyPrzychoduOut = new StringBuilder();
                        foreach (string item in kods)
                        {
                            kodyPrzychoduOut.Append(KPSlRodzPrzy.DajObiekt(item).nazwa.Trim());
                        }
                        //Zmiana wartosci pola
                        string dictNrKodPrzyc = "P" + KeyPola.ToString().PadLeft(3, '0');
                        hash.Add(dictNrKodPrzyc, kodyPrzychoduOut.ToString());
                        string dictNrPrzychod = $"P{KeyPola + 1:D3}";
                        DodajDecDoDict(hash, dictNrPrzychod, w.Value.przychod, "F2");
                    }
                }
                if (p029isPresent)
                    hash.Add("P028", p028);

                #endregion
                // The collected field-29 tax goes to P033 when any of P029, P034, P036 or P041
                // sums to a positive value, and to P074 otherwise. Nothing is written when the
                // total is zero.
                if (Math.Abs(sumaPodatek) > 0.0M)
                {
                    if (DajDecZDict(hash, "P029") + DajDecZDict(hash, "P034") + DajDecZDict(hash, "P036") + DajDecZDict(hash, "P041") > 0.0M)
                    {
                        DodajDecDoDict(hash, "P033", sumaPodatek, "F2");
                    }
                    else
                    {
                        DodajDecDoDict(hash, "P074", sumaPodatek, "F2");
                    }
                }
                
                // P075 and P078 are always written, even as "0.00", whereas the zero-rate totals
                // below are summed over all fields and written only when they are non-zero.
                hash.Add("P075", sumaZUS.ToString("F2"));
                hash.Add("P078", sumaNFZ.ToString("F2"));

                decimal sumaWarto = dict.Values.Sum(w => w.zusPit0);
                if ((Math.Abs(sumaWarto) > 0.0M))
                {

                    hash.Add("P076", sumaWarto.ToString("F2"));
                }
                sumaWarto = dict.Values.Sum(w => w.zusPit0DoOdlicz);
                if ((Math.Abs(sumaWarto) > 0.0M))
                {

                    hash.Add("P077", sumaWarto.ToString("F2"));
                }
                sumaWarto = dict.Values.Sum(w => w.nfzPit0);
                if ((Math.Abs(sumaWarto) > 0.0M))
                {

                    hash.Add("P079", sumaWarto.ToString("F2"));
                }
                sumaWarto = dict.Values.Sum(w => w.nfzPit0DoOdlicz);
                if ((Math.Abs(sumaWarto) > 0.0M))
                {

                    hash.Add("P080", sumaWarto.ToString("F2"));
                }
                // P096 is always set to "2".
                hash.Add("P096", "2");

                return hash;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
