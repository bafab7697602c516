/*
 * Turns stored function-parameter records into parameter objects for turnover, settlement and VAT
 * amount definitions, and supplies the code/description lists of function types, kinds and
 * functions. It also narrows, marks and groups account lists for an amount definition. The upr and
 * okres fields set the user and period for the report controller and for global-parameter, account
 * and decree lookups. The account-list methods keep their lists in ascending account order, and
 * several of them need their inputs already sorted so they can walk two lists in step.
 * DajListeKontDoPierwszegoPoziomuNieslownikowego takes a grouped list shaped like the output of
 * DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

using Infra.Typy;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.NFK.GeneratorPK;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.GeneratorPK
{
    [Infra.Formy.InfraExecutable("Infra", "Generator PK")]
    public partial class CntrlGeneratorPK
    {
        /// <summary>
        /// User rights passed to each CntrlZarzadzanieRaportami created here; its Login is the
        /// owner id when a selection symbol starts with 'P'.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Its okresO is the period used for the global parameters, account definitions and decree
        /// queries in this class.
        /// </summary>
        private XOkresy okres;
        #region DajEtykietyFunkcjeParamObroty
        /// <summary>
        /// Builds one turnover parameter object from the records in parametryTab. Records with
        /// symbols not listed here are ignored. If a symbol occurs more than once, the last record
        /// wins, because each case simply overwrites its field. An empty array returns the object
        /// with its defaults.
        /// </summary>
        public ParamDefinicjaKwotyDodWarObr DajEtykietyFunkcjeParamObroty(FKEtykietyFunkcjeParam[] parametryTab)
        {

            ParamDefinicjaKwotyDodWarObr paramDefKwotyDodWarObr = new ParamDefinicjaKwotyDodWarObr();

            for (int i = 0; i < parametryTab.Length; i++)
            {
                FKEtykietyFunkcjeParam rek = parametryTab[i];

                string[] wartosciParTab;
                const char separator = '|';
                switch (rek.symbParam)
                {
                    #region 20EwObr01
                    case "20EwObr01":
                        wartosciParTab = rek.wartParam.Split(separator);
                        // A value with no '|' or with an empty second segment leaves OkresMcOd
                        // untouched.
                        if (wartosciParTab.Length <= 1 || String.IsNullOrEmpty(wartosciParTab[1]))
                            break;
                        // The second segment holds year and month separated by '/'; index 0 is
                        // read as the year and index 1 as the month.
                        string[] wartosc1tab = wartosciParTab[1].Split('/');
                        // A non-numeric year or month raises FormatException, which is swallowed
                        // here, so OkresMcOd keeps its previous value.
                        try
                        {
                            int rok = Int32.Parse(wartosc1tab[0]);
                            int miesiac = Int32.Parse(wartosc1tab[1]);
                            paramDefKwotyDodWarObr.OkresMcOd = new RokMiesiac(miesiac, rok);
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                    #endregion
                    #region 21EwObr01
                    case "21EwObr01":
                        // Same format as 20EwObr01, but the result sets the upper bound OkresMcDo.
                        wartosciParTab = rek.wartParam.Split(separator);
                        if (wartosciParTab.Length <= 1 || String.IsNullOrEmpty(wartosciParTab[1]))
                            break;
                        string[] wartosc2tab = wartosciParTab[1].Split('/');
                        try
                        {
                            int rok = Int32.Parse(wartosc2tab[0]);
                            int miesiac = Int32.Parse(wartosc2tab[1]);
                            paramDefKwotyDodWarObr.OkresMcDo = new RokMiesiac(miesiac, rok);
                        }
                        catch (FormatException)
                        {
                        }
                        break;
                    #endregion
                    #region 30EwObr01
                    case "30EwObr01":
                        // Empty segments are dropped, so "A||B" yields two statuses and an empty
                        // value yields an empty array, which replaces any earlier list.
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        paramDefKwotyDodWarObr.StatusDokumentow = wartosciParTab.Select((wartosc) =>
                        {
                            return StatusDokumentowEnumParser.Parse(wartosc);
                        }).ToArray();
                        break;
                    #endregion
                    #region 90EwObr01
                    case "90EwObr01":
                        // The whole value is one enum code, with no '|' splitting.
                        paramDefKwotyDodWarObr.Salda = SaldaEnumParser.Parse(rek.wartParam);
                        break;
                    #endregion
                    #region 80EwObr01
                    case "80EwObr01":
                        // The first segment is the object-type code and every later segment is a
                        // symbol, so "T|S1|S2" gives type T with symbols S1 and S2.
                        wartosciParTab = rek.wartParam.Split(separator);
                        paramDefKwotyDodWarObr.ObiektyEwidencyjne = ObiektyEwidencyjneEnumParser.Parse(wartosciParTab[0]);
                        paramDefKwotyDodWarObr.ObiektyEwidencyjneSymbole = wartosciParTab.Skip(1).ToArray();
                        break;
                    #endregion
                }
            }

            return paramDefKwotyDodWarObr;
        }
        #endregion
        #region DajEtykietyFunkcjeParamRozr
        /// <summary>
        /// Builds the settlement parameter object in the same way as the turnover method. Unknown
        /// symbols are ignored and a repeated symbol overwrites the earlier result. Several cases
        /// fall back to a default enum value when the stored text is empty.
        /// </summary>
        public ParamDefinicjaKwotyDodWarRozr DajEtykietyFunkcjeParamRozr(FKEtykietyFunkcjeParam[] parametryTab)
        {
            ParamDefinicjaKwotyDodWarRozr paramDefKwotyDodWarRozr = new ParamDefinicjaKwotyDodWarRozr();

            for (int i = 0; i < parametryTab.Length; i++)
            {
                FKEtykietyFunkcjeParam rek = parametryTab[i];

                string[] wartosciParTab;
                const char separator = '|';
                switch (rek.symbParam)
                {
                    #region 200Rozr01
                    case "200Rozr01":
                        // An empty value is replaced by the code of WgDatyKsiegowej, so the parser
                        // always gets a code and the date type defaults to booking date.
                        string kodRodzajDat = (String.IsNullOrEmpty(rek.wartParam)) ? RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyKsiegowej) : rek.wartParam;
                        string rodzajDat = kodRodzajDat;
                        paramDefKwotyDodWarRozr.RodzajDat = RodzajDatRozrEnumParser.Parse(rodzajDat);
                        break;
                    #endregion
                    #region 210Rozr01
                    case "210Rozr01":
                        // The date is parsed with the invariant culture; an empty or unparsable
                        // value leaves StanNaDzien as it was.
                        if (!String.IsNullOrEmpty(rek.wartParam))
                            if (DateTime.TryParse(rek.wartParam, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime result))
                                paramDefKwotyDodWarRozr.StanNaDzien = result;
                        break;
                    #endregion
                    #region 220Rozr01
                    case "220Rozr01":
                        // An empty value defaults to the RozrachunkiZSaldemWOkresie selection
                        // pattern, converted to its code and parsed back.
                        string kodWzorzecSelekcjiRozr = (String.IsNullOrEmpty(rek.wartParam)) ? WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie) : rek.wartParam;
                        string wzorzecSelekcjiRozr = kodWzorzecSelekcjiRozr;
                        paramDefKwotyDodWarRozr.WzorzecSelekcji = WzorzecSelekcjiRozrEnumParser.Parse(wzorzecSelekcjiRozr);
                        break;
                    #endregion
                    #region 230Rozr01
                    case "230Rozr01":
                        // Empty segments are kept so that positions stay fixed; the segment count
                        // picks the format.
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.None);
                        RokMiesiac? rokMiesiacOd = null;
                        RokMiesiac? rokMiesiacDo = null;
                        DateTime? okresOd = null;
                        DateTime? okresDo = null;
                        // Two segments are a date range "from|to"; either date that fails to parse
                        // stays null.
                        if (wartosciParTab.Length == 2)
                        {
                            if (DateTime.TryParse(wartosciParTab[0], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime resultOd))
                                okresOd = resultOd;
                            if (DateTime.TryParse(wartosciParTab[1], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime resultDo))
                                okresDo = resultDo;
                        }
                        else if (wartosciParTab.Length == 4)
                        {
                            // Four segments are "month|year|month|year". Each pair is used only
                            // when both numbers parse and the year is within 1..9999; the month
                            // range is not checked here.
                            int rok = 0;
                            int miesiac = 0;
                            if (Int32.TryParse(wartosciParTab[0], out miesiac) && Int32.TryParse(wartosciParTab[1], out rok) && 1 <= rok && rok <= 9999)
                                rokMiesiacOd = new RokMiesiac(rok, miesiac);
                            if (Int32.TryParse(wartosciParTab[2], out miesiac) && Int32.TryParse(wartosciParTab[3], out rok) && 1 <= rok && rok <= 9999)
                                rokMiesiacDo = new RokMiesiac(rok, miesiac);
                        }
                        // All four fields are written on every path, so a two-segment value clears
                        // the year-month bounds, a four-segment value clears the dates, and any
                        // other count clears all four.
                        paramDefKwotyDodWarRozr.OkresOd = okresOd;
                        paramDefKwotyDodWarRozr.OkresDo = okresDo;
                        paramDefKwotyDodWarRozr.RokMiesiacOd = rokMiesiacOd;
                        paramDefKwotyDodWarRozr.RokMiesiacDo = rokMiesiacDo;
                        break;
                    #endregion
                    #region 300Rozr01
                    case "300Rozr01":
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        paramDefKwotyDodWarRozr.StatusDokumentow = wartosciParTab.Select((wartosc) =>
                        {
                            return StatusDokumentowEnumParser.Parse(wartosc);
                        }).ToArray();
                        break;
                    #endregion
                    #region 400Rozr01
                    case "400Rozr01":
                        // An empty value means every settlement status: unsettled, settled and
                        // partly settled.
                        if (String.IsNullOrEmpty(rek.wartParam))
                        {
                            paramDefKwotyDodWarRozr.StatusRozliczenia = new[] { StatusRozliczeniaEnum.Nierozliczone, StatusRozliczeniaEnum.Rozliczone, StatusRozliczeniaEnum.RozliczoneCzesciowo };
                        }
                        else
                        {
                            wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                            paramDefKwotyDodWarRozr.StatusRozliczenia = wartosciParTab.Select((wartosc) =>
                            {
                                return StatusRozliczeniaEnumParser.Parse(wartosc);
                            }).ToArray();
                        }
                        break;
                        #endregion
                }
            }

            return paramDefKwotyDodWarRozr;
        }
        #endregion
        #region DajEtykietyFunkcjeParamVAT
        /// <summary>
        /// Builds the VAT parameter object from the records. The 200VAT01 case also reads the
        /// global parameter 01OkPod for the current period to decide whether tax periods are months
        /// or another period unit.
        /// </summary>
        public ParamDefinicjaKwotyDodWarVat DajEtykietyFunkcjeParamVAT(FKEtykietyFunkcjeParam[] parametryTab)
        {
            ParamDefinicjaKwotyDodWarVat paramDefKwotyDodWarVat = new ParamDefinicjaKwotyDodWarVat();

            for (int i = 0; i < parametryTab.Length; i++)
            {
                FKEtykietyFunkcjeParam rek = parametryTab[i];

                string[] wartosciParTab;
                const char separator = '|';
                switch (rek.symbParam)
                {
                    #region 200VAT01
                    case "200VAT01":
                        // Empty segments are removed here, so the positions checked below count
                        // only non-empty segments; an empty part in the stored text shifts the
                        // later values left.
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        // At least a period kind and one more segment are needed; otherwise none
                        // of the period fields are set.
                        if (wartosciParTab.Length < 2)
                            break;
                        OkresVATRodzajEnum okresRodzaj = OkresVATRodzajEnumParser.Parse(wartosciParTab[0]);
                        OkresVATOkresEnum okresOkres = OkresVATOkresEnum.Miesiac;
                        // The tax-period unit defaults to month and is overridden only by a
                        // non-empty 01OkPod value for okres.okresO.
                        FKParGlob parPod = FKParGlob.DajObiekt(okres.okresO, "01OkPod");
                        if (parPod != null && !string.IsNullOrEmpty(parPod.tekstParam))
                        {
                            // Any parse failure is swallowed, so the month default stays.
                            try
                            {
                                okresOkres = OkresVATOkresEnumParser.Parse(parPod.tekstParam);
                            }
                            catch
                            {
                                // Nie udało się sparsować wartości parametru OkPod a domyślnie ma to być miesiąc
                            }
                        }
                        paramDefKwotyDodWarVat.OkresRodzaj = okresRodzaj;
                        paramDefKwotyDodWarVat.OkresOkres = okresOkres;
                        int rok;
                        int miesiac;
                        // An accounting period needs exactly six segments, with month/year pairs
                        // at positions 2-3 and 4-5. Each pair is set only if the year is 1..9999
                        // and the month is 1..12.
                        if (okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                        {
                            if (wartosciParTab.Length == 6)
                            {
                                if (Int32.TryParse(wartosciParTab[2], out miesiac) && Int32.TryParse(wartosciParTab[3], out rok) && 1 <= rok && rok <= 9999 && 1 <= miesiac && miesiac <= 12)
                                    paramDefKwotyDodWarVat.OkresMiesiacOd = new RokMiesiac(rok, miesiac);
                                if (Int32.TryParse(wartosciParTab[4], out miesiac) && Int32.TryParse(wartosciParTab[5], out rok) && 1 <= rok && rok <= 9999 && 1 <= miesiac && miesiac <= 12)
                                    paramDefKwotyDodWarVat.OkresMiesiacDo = new RokMiesiac(rok, miesiac);
                            }
                        }
                        else if (okresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
                        {
                            // A tax period needs exactly four segments, with the month/year pair
                            // at positions 2-3. The upper month bound is not checked because the
                            // number may also be a quarter.
                            if (wartosciParTab.Length == 4)
                            {
                                if (Int32.TryParse(wartosciParTab[2], out miesiac) && Int32.TryParse(wartosciParTab[3], out rok) && 1 <= rok && rok <= 9999 && miesiac >= 1)
                                {
                                    // With monthly tax periods the number becomes OkresMiesiacOd.
                                    // Otherwise it goes into RokKwartal as the quarter, so
                                    // "...|2|<year>" means the second quarter.
                                    if (okresOkres == OkresVATOkresEnum.Miesiac)
                                        paramDefKwotyDodWarVat.OkresMiesiacOd = new RokMiesiac(rok, miesiac);
                                    else
                                        paramDefKwotyDodWarVat.OkresKwartal = new RokKwartal(rok, miesiac);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region 300VAT01
                    case "300VAT01":
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        paramDefKwotyDodWarVat.StatusDokumentow = wartosciParTab.Select((wartosc) =>
                        {
                            return StatusDokumentowEnumParser.Parse(wartosc);
                        }).ToArray();
                        break;
                    #endregion
                    #region 310VAT01
                    case "310VAT01":
                        // The register, print variant and VAT status cases leave their field
                        // untouched when the value is empty, except 340VAT01, which splits it into
                        // an empty array.
                        if (!String.IsNullOrEmpty(rek.wartParam))
                        {
                            paramDefKwotyDodWarVat.RejestrSprzedazyZakupu = RejestrSZEnumParser.Parse(rek.wartParam);
                        }
                        break;
                        #endregion
                        #region 330VAT01
                    case "330VAT01":
                        if (!String.IsNullOrEmpty(rek.wartParam))
                        {
                            paramDefKwotyDodWarVat.WariantWydruku = WariantWydrukuVATEnumParser.Parse(rek.wartParam);
                        }
                        break;
                        #endregion
                        #region 340VAT01
                    case "340VAT01":
                        wartosciParTab = rek.wartParam.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        paramDefKwotyDodWarVat.StatusyVAT = wartosciParTab.Select((wartosc) =>
                        {
                            return StatusVATEnumParser.Parse(wartosc);
                        }).ToArray();
                        break;
                        #endregion
                }
            }

            return paramDefKwotyDodWarVat;
        }
        #endregion
        #region DajTypyFunkcji
        /// <summary>
        /// Fixed list of the three function types: O for turnover and balances, R for settlements,
        /// V for VAT registers.
        /// </summary>
        public KodOpis[] DajTypyFunkcji()
        {
            KodOpis[] typFunkcji = new[] {
                new KodOpis("O", "Obroty i salda"),
                new KodOpis("R", "Rozrachunki"),
                new KodOpis("V", "Rejestry VAT") };

            return typFunkcji;
        }
        #endregion
        #region DajRodzajeFunkcji
        /// <summary>
        /// Returns the kinds for a function type code from DajTypyFunkcji. The type 'P' and any
        /// unknown code return null, so callers must handle null.
        /// </summary>
        public KodOpis[] DajRodzajeFunkcji(char typFunkcji)
        {
            KodOpis[] rodzajeFunkcji;

            // The report controller is created for every call, even when the chosen branch does
            // not use it.
            CntrlZarzadzanieRaportami cntrl = new CntrlZarzadzanieRaportami(upr, okres);

            switch (typFunkcji)
            {
                case 'O':
                    // Turnover has a single kind with an empty code.
                    rodzajeFunkcji = new[] { new KodOpis("", "Obroty i salda") };
                    break;
                case 'R':
                    rodzajeFunkcji = cntrl.DajRodzajeRozr("FK-Rozrachunki-01");
                    break;
                case 'V':
                    rodzajeFunkcji = cntrl.DajRodzajeEwVAT();
                    break;
                case 'P':
                    rodzajeFunkcji = null;
                    break;
                default:
                    rodzajeFunkcji = null;
                    break;
            }

            return rodzajeFunkcji;
        }
        #endregion

        #region DefinicjaKwotyDajKontaPodstawy
        /// <summary>
        /// Returns the accounts from wszystkieKonta that pass every selection given as a non-empty
        /// symbol: an account selection, an evidence-object selection and a document selection. A
        /// null or empty symbol applies no restriction. Each symbol must have at least two
        /// characters. Index 0 is 'P' for a personal selection, and the identifier starts at index
        /// 2.
        /// </summary>
        internal XTPKOpisSkrot[] DajKontaPodstawy(XTPKOpisSkrot[] wszystkieKonta, String wyborKontSymbol, String wyborObEwSymbol, String wyborDokSymbol)
        {
            string[] wybraneKonta = null;
            DSWyborObEw dsWybObEw = null;
            string[] kontaWybDok = null;

            // The lookups below run inside the ITransakcjaBD scope resolved from the IoC
            // container, which is disposed when the block ends, before the filtering.
            using (Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                CntrlZarzadzanieRaportami cntrlRap = new CntrlZarzadzanieRaportami(upr, okres);

                //wybrane konta
                if (!String.IsNullOrEmpty(wyborKontSymbol))
                {
                    DSWybKont dsWybKont = new DSWybKont();

                    String identyfikator = wyborKontSymbol.Substring(2);
                    // A personal ('P') account selection is owned by the current login; any other
                    // prefix passes an empty owner.
                    String ownerId = wyborKontSymbol[0] == 'P' ? upr.Login : String.Empty;
                    cntrlRap.DajKontaWgDefinicji(okres.okresO, identyfikator, ownerId, null, dsWybKont.FKWyborKontRozwiniecie);

                    // The selection is expanded into rows, and only rows with a KontoTPK value
                    // become account numbers.
                    wybraneKonta = dsWybKont.FKWyborKontRozwiniecie.Where((k) => !k.IsKontoTPKNull()).Select((k) => k.KontoTPK).ToArray();
                }

                //wybrane obiekty ewidencyjne
                if (!String.IsNullOrEmpty(wyborObEwSymbol))
                {
                    dsWybObEw = new DSWyborObEw();

                    String identyfikator = wyborObEwSymbol.Substring(2);
                    // For evidence objects and documents the owner is passed as a flag rather than
                    // a login.
                    Boolean ownerId = wyborObEwSymbol[0] == 'P';
                    cntrlRap.DajObEwWgDefinicji(identyfikator, ownerId, dsWybObEw.WyborObEw);
                }

                //wybrane dokumenty
                if (!String.IsNullOrEmpty(wyborDokSymbol))
                {
                    DSWybDok dsWybDok = new DSWybDok();

                    String identyfikator = wyborDokSymbol.Substring(2);
                    Boolean ownerId = wyborDokSymbol[0] == 'P';
                    // The order matters here: the temporary table is created, filled with the
                    // selected documents, read for the accounts of their decrees in the period,
                    // and then dropped.
                    cntrlRap.WyborDokumentowTworzTabeleTymczasowa();
                    cntrlRap.DajDokumentyWgDefinicjiDoTabeliTymczasowej(okres.okresO, identyfikator, ownerId, false);
                    kontaWybDok = FKDekrety.DajKontaZDekretowWOkresieWgWyboru(okres.okresO);
                    // Sorted so that the BinarySearch in the filter below can find account numbers
                    // with the same default string comparer.
                    Array.Sort(kontaWybDok);
                    cntrlRap.WyborDokumentowUsunTabeleTymczasowa();
                }
            }

            //Zwróc wyfiltrowany wynik
            return
                wszystkieKonta
                    .Where((k) =>
                    {
                        // An account is kept only if it passes each active filter. BinarySearch
                        // returns a negative index for a missing number, which rejects the
                        // account.
                        if (wybraneKonta != null && Array.BinarySearch(wybraneKonta, k.Konto) < 0)
                            return false;
                        // An evidence-object filter keeps an account only if its SySlow and
                        // Analityka pair is a row of the selection.
                        if (dsWybObEw != null && dsWybObEw.WyborObEw.FindBySySlowAnalityka(k.SySlow, k.Analityka) == null)
                            return false;
                        if (kontaWybDok != null && Array.BinarySearch(kontaWybDok, k.Konto) < 0)
                            return false;

                        return true;
                    })
                    .ToArray();
        }
        #endregion
        #region DajFunkcje
        /// <summary>
        /// Returns the functions for a type and kind. Turnover uses the column report functions,
        /// while settlements and VAT fill a typed table for the kind and map its rows. 'P' and
        /// unknown types return null.
        /// </summary>
        public KodOpis[] DajFunkcje(char typFunkcji, string rodzajFunkcji)
        {
            KodOpis[] funkcje;

            switch (typFunkcji)
            {
                case 'O':
                    funkcje = FKObrotySaldaFunkcje.DajFunkcjeSkrot(RodzajRaportuEnum.Kolumny);
                    break;
                case 'R':
                    Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr dsUpLin = new Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieRozr();
                    FKRozrachunkiFunkcje.DajFunkcjeDoSumowania(rodzajFunkcji, dsUpLin.FKRozrachunkiFunkcje);
                    // Each row's function number becomes the code as text and its name becomes the
                    // description.
                    funkcje = dsUpLin.FKRozrachunkiFunkcje.Select(f => new KodOpis(f.NrFunkcji.ToString(), f.RozrFunFunkcjaNz)).ToArray();
                    break;
                case 'V':
                    Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieEwVAT dsUpVat = new Infra.NFK.ZarzadzanieRaportami.DSUporzadkowanieEwVAT();
                    FKVatFunkcje.DajFunkcjeDoSumowania(rodzajFunkcji, dsUpVat.FKVatFunkcje);
                    funkcje = dsUpVat.FKVatFunkcje.Select(f => new KodOpis(f.NrFunkcji.ToString(), f.VatFunFunkcjaNz)).ToArray();
                    break;
                case 'P':
                    funkcje = null;
                    break;
                default:
                    funkcje = null;
                    break;
            }

            return funkcje;
        }
        #endregion

        #region DefinicjaKwotDajSySlowKontaDocelowe
        /// <summary>
        /// Refills dt with every evidence object of the given target period, with code as SySlow,
        /// description as Analityka and CustDostepne false. Rows already in dt are cleared first,
        /// so repeated calls do not duplicate them.
        /// </summary>
        public void DefinicjaKwotDajSySlowKontaDocelowe(int okresODocelowy, DSDefinicjaKwot.FKObEwDataTable dt)
        {
            dt.Clear();

            KodOpis[] wartosci = FKObEw.DajWszystkoSkrot(okresODocelowy);

            // Bulk loading is wrapped in BeginLoadData/EndLoadData so that notifications, index
            // maintenance and constraints are suspended until all rows are added.
            dt.BeginLoadData();

            foreach (KodOpis ob in wartosci)
            {
                dt.AddFKObEwRow(ob.Kod /*SySlow*/, ob.Opis /*Analityka*/, false /*CustDostepne*/);
            }

            dt.EndLoadData();
        }
        #endregion

        #region DefinicjaKwotPokazUkryjKontaDocelowe
        /// <summary>
        /// Sets CustDostepne on each row of dt to whether its account is in kontaWyfiltrowane. It
        /// does this with one merge pass over the two lists. Both must be sorted ascending by
        /// account with the same string comparison, and every filtered account must also be in dt.
        /// The local okresOd is the cursor into kontaWyfiltrowane and idxEW the cursor into dt. For
        /// example, filtered 100,300 against rows 100,200,300,400 gives true,false,true,false.
        /// </summary>
        public void DefinicjaKwotPokazUkryjKontaDocelowe(
            KontoSlowniki[] kontaWyfiltrowane,
            DSDefinicjaKwot.KontaDoceloweDataTable dt)
        {
            int okresOd = 0;
            int idxEW = 0;

            while (idxEW < dt.Count)
            {
                DSDefinicjaKwot.KontaDoceloweRow ob2 = dt[idxEW];

                Boolean custNowy;

                // Once the filtered accounts run out, every remaining row is marked unavailable.
                if (okresOd < kontaWyfiltrowane.Length)
                {
                    Int32 wynik = kontaWyfiltrowane[okresOd].DaneKonta.Konto.CompareTo(ob2.Konto);
                    // A filtered account below the current row can no longer be matched, which
                    // breaks the sorted-subset precondition. The code signals the debugger and
                    // throws ApplicationException.
                    if (wynik < 0)
                    {
                        System.Diagnostics.Debugger.Break();
                        throw new ApplicationException();
                    }
                    else if (wynik == 0)
                    {
                        // On a match both cursors advance; if dt holds the same account twice, the
                        // second row compares lower than the next filtered account and is set
                        // false.
                        custNowy = true;
                        idxEW++;
                        okresOd++;
                    }
                    else
                    {
                        custNowy = false;
                        idxEW++;
                    }
                }
                else
                {
                    custNowy = false;
                    idxEW++;
                }

                // Writing only on change leaves unchanged rows unmodified, so their row state and
                // change events stay untouched.
                if (ob2.CustDostepne != custNowy)
                    ob2.CustDostepne = custNowy;
            }
        }

        /// <summary>
        /// Thin pass-through to XTPKOpis for all accounts of the given period in short form.
        /// </summary>
        public XTPKOpisSkrot[] DefinicjaKwotyDajWszystkieKontaSkrot(int okresOKont)
        {
            return XTPKOpis.DajWszystkoSkrot(okresOKont);
        }

        /// <summary>
        /// Selects the target accounts that match the chosen dictionary codes, account types and
        /// dictionary-account kinds. Results are de-duplicated and sorted by account number.
        /// Placeholder names for the chosen net-result account are replaced.
        /// </summary>
        public IEnumerable<KontoSlowniki> DefinicjaKwotFiltrujKontaDocelowe(KontoSlowniki[] konta, String[] sySlow, RodzajKontEnum[] rodzajKont, RodzajKontSlownikowychEnum[] rodzajKontSlownik)
        {
            // The local function returns a materialised List, so all filtering and renaming happen
            // during this call, not on enumeration.
            return Funkcje(konta, sySlow, rodzajKont, rodzajKontSlownik);

            // definicja wyrażeń LINQ
            IEnumerable<KontoSlowniki> Funkcje(KontoSlowniki[] konta1, String[] sySlow1, RodzajKontEnum[] rodzajKont1, RodzajKontSlownikowychEnum[] rodzajKontSlownik1)
            {
                // Carried by ref through every call to DajNazweKontaWybWynNetto below, so each
                // call starts from the value the previous call left.
                int okresODS = -2;

                // warunki dla kont z słownikami
                var q11 =
                    from konto in konta1
                    where
                        konto.ListaSySlow.Intersect(sySlow1).Any() &&
                        ((rodzajKont1.Contains(RodzajKontEnum.Bilansowe) && konto.DaneKonta.Bilansowe) ||
                        (rodzajKont1.Any(RodzajeKontWynikowych.Contains) && !konto.DaneKonta.Bilansowe))
                    select konto;

                // warunki dla zwykłych kont
                var q12 =
                    from konto in konta1
                    where
                        konto.ListaSySlow.Count == 0 &&
                        ((rodzajKont1.Contains(RodzajKontEnum.Bilansowe) && konto.DaneKonta.Bilansowe) ||
                        (rodzajKont1.Any(RodzajeKontWynikowych.Contains) && !konto.DaneKonta.Bilansowe))
                    select konto;

                // warunki dla kont z porozdzielanymi słownikami 
                var q13 =
                    from konto in konta1
                    from plg in konto.ListyPodleglychGrup
                    where
                        plg.ListaSySlow.Intersect(sySlow1).Any() &&
                        ((rodzajKont1.Contains(RodzajKontEnum.Bilansowe) && konto.DaneKonta.Bilansowe) ||
                        (rodzajKont1.Any(RodzajeKontWynikowych.Contains) && !konto.DaneKonta.Bilansowe))
                    select plg;

                // warunki dla kont typu Dostępne/Niedostępne
                var q14 =
                    from konto in konta1
                    where
                        ((rodzajKont1.Contains(RodzajKontEnum.Bilansowe) && konto.DaneKonta.Bilansowe) ||
                        (rodzajKont1.Any(RodzajeKontWynikowych.Contains) && !konto.DaneKonta.Bilansowe)) &&
                        ((konto.ListaSySlow.Intersect(sySlow1).Any() && rodzajKontSlownik1.Contains(RodzajKontSlownikowychEnum.DostepneDlaWydruku)) ||
                        (konto.ListaSySlow.Count == 0 && rodzajKontSlownik1.Contains(RodzajKontSlownikowychEnum.NiedostepneDlaWydruku)))
                    select konto;

                // The four queries overlap: an account can match both q11 and q14, or q12 and q14.
                // Distinct keeps such an account once, and the list is then ordered by account
                // number.
                var pierwszaListaWynikowa = q11.Concat(q12).Concat(q13).Concat(q14).Distinct().OrderBy(ks => ks.DaneKonta.Konto).ThenBy(ks => ks.ListaSySlow).ToList();

                foreach (KontoSlowniki ks in pierwszaListaWynikowa)
                {
                    // Only entries whose short name is exactly this marker text are renamed; the
                    // new name is trimmed and written into the account's own DaneKonta.
                    if (ks.DaneKonta.NazwaSkrocona == "**Wynik netto (wybrany)**")
                    {
                        ks.DaneKonta.NazwaSkrocona = DajNazweKontaWybWynNetto(ref okresODS, ks.DaneKonta.Konto).Trim();
                    }
                }

                return pierwszaListaWynikowa;
            }
        }
        #endregion

        #region DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego
        /// <summary>
        /// Reads the special account characters for the current period and delegates to the
        /// overload below.
        /// </summary>
        public KontoSlowniki[] DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego(XTPKOpisSkrot[] konta)
        {
            XInfra.ZnakiSpecjalneKonta znaki = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
            return DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego(konta, znaki);
        }
        /// <summary>
        /// Collapses the accounts so that branches analysed by dictionary entries (SySlow) become
        /// one entry per account from DajKontoNadrzedne. Each entry lists every dictionary code
        /// found below it. Plain accounts outside such branches stay as they are. The input must be
        /// sorted ascending so that children follow their parent. The result is ascending too.
        /// </summary>
        public KontoSlowniki[] DajListeWszystkichKontDoPierwszegoPoziomuNieslownikowego(XTPKOpisSkrot[] konta, XInfra.ZnakiSpecjalneKonta znaki)
        {
            List<KontoSlowniki> kontaSlownikowe = new List<KontoSlowniki>();

            // Walking backwards visits deeper accounts before their ancestors. Each account is
            // compared only with the last entry added, and ancestry is tested as a prefix ending
            // in ZnakRozdzielajacy.
            for (int i = konta.Length - 1; i >= 0; i--)
            {
                XTPKOpisSkrot daneKonto = konta[i];

                KontoSlowniki ostatniaPozycja = null;
                if (kontaSlownikowe.Count > 0)
                    ostatniaPozycja = kontaSlownikowe[kontaSlownikowe.Count - 1];

                // Dictionary-analysed account: it is merged into the last entry or starts a new
                // one under the account DajKontoNadrzedne returns for it.
                if (!string.IsNullOrEmpty(daneKonto.SySlow))
                {
                    if (ostatniaPozycja == null)
                    {
                        //pierwszy wpis nadrzędnego konta do listy
                        XTPKOpisSkrot daneKontoNad = new XTPKOpisSkrot(XTPKOpis.DajKontoNadrzedne(daneKonto.Konto, znaki));

                        KontoSlowniki ks = new KontoSlowniki();
                        ks.DaneKonta = daneKontoNad;
                        ks.ListaSySlow.Add(daneKonto.SySlow);

                        kontaSlownikowe.Add(ks);
                    }
                    else
                    {
                        // The account equals the last entry's account, so that level is
                        // dictionary-analysed too. The entry moves up to that account's
                        // DajKontoNadrzedne result and keeps its codes plus this one, with no
                        // duplicates.
                        if (daneKonto.Konto == ostatniaPozycja.DaneKonta.Konto)
                        {
                            //kolejna pozycja słownika do tego samego konta
                            KontoSlowniki ks = new KontoSlowniki();
                            
                            XTPKOpisSkrot daneKontoNad = new XTPKOpisSkrot(XTPKOpis.DajKontoNadrzedne(daneKonto.Konto, znaki));
                            ostatniaPozycja.DaneKonta = daneKontoNad;

                            if (!ostatniaPozycja.ListaSySlow.Contains(daneKonto.SySlow))
                                ostatniaPozycja.ListaSySlow.Add(daneKonto.SySlow);
                        }
                        else if (daneKonto.Konto.StartsWith(ostatniaPozycja.DaneKonta.Konto + znaki.ZnakRozdzielajacy.ToString()))
                        {
                            //to samo nadrzędne konto, kontynuacja słownika
                            if (!ostatniaPozycja.ListaSySlow.Contains(daneKonto.SySlow))
                                ostatniaPozycja.ListaSySlow.Add(daneKonto.SySlow);
                        }
                        else if (ostatniaPozycja.DaneKonta.Konto.StartsWith(daneKonto.Konto + znaki.ZnakRozdzielajacy.ToString()))
                        {
                            //zmiana nadrzędnego konta, nowy, szerszy zakres słownika
                            String kontoZnakSeparatoraNiżejszegoPoziomu = daneKonto.Konto + znaki.ZnakRozdzielajacy.ToString();
                            // The current account is an ancestor of the last entry. Every trailing
                            // entry below it is removed, and their codes are pooled with this
                            // account's code into one new entry for its DajKontoNadrzedne result.
                            // Codes repeated across merged entries are not de-duplicated here.
                            List<String> slowniki = new List<string>();
                            slowniki.Add(daneKonto.SySlow);
                            // The loop stops at the first entry not below the current account, so
                            // only the contiguous tail is merged.
                            for (int j = kontaSlownikowe.Count - 1; j >= 0; j--)
                            {
                                KontoSlowniki item = kontaSlownikowe[j];
                                if (!item.DaneKonta.Konto.StartsWith(kontoZnakSeparatoraNiżejszegoPoziomu))
                                    break;
                                slowniki.AddRange(item.ListaSySlow);
                                kontaSlownikowe.RemoveAt(j);
                            }

                            KontoSlowniki ks = new KontoSlowniki();
                            XTPKOpisSkrot daneKontoNad = new XTPKOpisSkrot(XTPKOpis.DajKontoNadrzedne(daneKonto.Konto, znaki));
                            ks.DaneKonta = daneKontoNad;
                            ks.ListaSySlow.AddRange(slowniki);
                            kontaSlownikowe.Add(ks);
                        }
                        else
                        {
                            //zmiana nadrzędnego konta, zakres bez zmian
                            XTPKOpisSkrot daneKontoNad = new XTPKOpisSkrot(XTPKOpis.DajKontoNadrzedne(daneKonto.Konto, znaki));

                            KontoSlowniki ks = new KontoSlowniki();
                            ks.DaneKonta = daneKontoNad;
                            ks.ListaSySlow.Add(daneKonto.SySlow);

                            kontaSlownikowe.Add(ks);
                        }
                    }
                }
                else
                {
                    // A plain account is added only if no entry exists yet or it is unrelated to
                    // the last entry: not equal, not a descendant and not an ancestor. Plain
                    // accounts inside a dictionary branch are absorbed.
                    if (ostatniaPozycja == null || (daneKonto.Konto != ostatniaPozycja.DaneKonta.Konto
                            && !daneKonto.Konto.StartsWith(ostatniaPozycja.DaneKonta.Konto + znaki.ZnakRozdzielajacy.ToString())
                            && !ostatniaPozycja.DaneKonta.Konto.StartsWith(daneKonto.Konto + znaki.ZnakRozdzielajacy.ToString())))
                    {
                        KontoSlowniki ks = new KontoSlowniki();
                        ks.DaneKonta = daneKonto;
                        kontaSlownikowe.Add(ks);
                    }
                }
            }

            // An empty input skips this block and returns an empty array.
            if (kontaSlownikowe.Count > 0)
            {
                // przywracanie oryginalnej kolejności danych
                kontaSlownikowe.Reverse();

                // zbieranie brakujących danych po konstruowaniu tablicy z kontami słownikowymi
                int i = 0;
                // Entries built above hold a record made from the account number alone. This
                // forward pass swaps in the full record from konta, matching entries in order as
                // both lists are now ascending.
                String szukaneKonto = kontaSlownikowe[i].DaneKonta.Konto;
                for (int j = 0; j < konta.Length; j++)
                {
                    XTPKOpisSkrot daneKonto = konta[j];
                    if (daneKonto.Konto == szukaneKonto)
                    {
                        // When the searched account never occurs in konta, the cursor does not
                        // advance, so that entry and all later ones keep the number-only record.
                        kontaSlownikowe[i].DaneKonta = daneKonto;

                        if (i < kontaSlownikowe.Count - 1)
                        {
                            i++;
                            szukaneKonto = kontaSlownikowe[i].DaneKonta.Konto;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return kontaSlownikowe.ToArray();
        }
        #endregion

        #region DajListeKontDoPierwszegoPoziomuNieslownikowego
        /// <summary>
        /// Returns the entries of wszystkieKontaKS that cover at least one account in konta, either
        /// as the same account or as an ancestor by separator prefix. Each entry appears at most
        /// once, in ascending order. Both arrays must be ascending in the order String.Compare
        /// gives. wszystkieKontaKS must not be empty, because its last element is read at once.
        /// </summary>
        public KontoSlowniki[] DajListeKontDoPierwszegoPoziomuNieslownikowego(KontoSlowniki[] wszystkieKontaKS, XTPKOpisSkrot[] konta)
        {
            List<KontoSlowniki> kontaSlownikowe = new List<KontoSlowniki>();

            bool nowyPoziom = true;
            
            var znaki = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
            int idx = wszystkieKontaKS.Length - 1;
            // An empty wszystkieKontaKS throws IndexOutOfRangeException here.
            KontoSlowniki pozycjaKS = wszystkieKontaKS[idx];

            for (int i = konta.Length - 1; i >= 0; i--)
            {
                XTPKOpisSkrot daneKonto = konta[i];

                // Culture-sensitive comparison; an entry that sorts at or below the account may be
                // its ancestor or the account itself.
                int wynikPorownania = String.Compare(pozycjaKS.DaneKonta.Konto, daneKonto.Konto);
                if (wynikPorownania <= 0)
                {
                    // nowyPoziom makes sure an entry is added only once, even when several
                    // accounts fall under it. An entry below but not an ancestor is skipped
                    // without moving on.
                    if (nowyPoziom && (wynikPorownania == 0
                            || daneKonto.Konto.StartsWith(pozycjaKS.DaneKonta.Konto + znaki.ZnakRozdzielajacy.ToString())))
                    {
                        kontaSlownikowe.Add(pozycjaKS);
                        nowyPoziom = false;
                    }
                }
                else
                {
                    // The entry sorts above the account, so the walk steps back to the previous
                    // entry and re-examines the same account, because i++ cancels the loop's i--.
                    // For example, with entries 200 and 300 and accounts 200-1 and 300 using '-'
                    // as separator, 300 is added, then 200-1 steps back to 200 and adds it. The
                    // walk stops when no entries remain.
                    idx--;
                    if (idx < 0)
                        break;
                    pozycjaKS = wszystkieKontaKS[idx];
                    nowyPoziom = true;

                    i++;
                }
            }

            // The backward walk collected entries in descending order, so reversing restores
            // ascending order.
            kontaSlownikowe.Reverse();
            return kontaSlownikowe.ToArray();
        }
        #endregion
    }
}
