/*
 * Builds target accounts and posting rows for an automatic posting schema from a
 * DSSchematyGenPKWykonanie dataset. UstalKontaDoceloweZKont walks the base rows, matches each base
 * account to label-function account definitions (optionally expanded through an indicator table),
 * and splits the row amount by percentage. It then calls UstalAnalitykiDocelowe, which recurses
 * one dictionary level at a time until a postable account is reached, and writes Docelowe and
 * DoceloweSymbole rows. Indicator weights are carried down unchanged and applied only at the
 * postable account. UzupelnijFKDekretSchematu separately fills one one-sided schema decree row,
 * taking each field from the schema definition, the proof header or the source decree, and uses
 * the two date helpers for the tax obligation date. Indicator tables and label functions are read
 * through the shared schematGenPKCache with a 30-second sliding expiration.
 */
using System;
using System.Data;
using Infra.Obliczenia;
using System.Collections.Generic;
using Infra.Standardy;
using System.Linq;
using System.Runtime.Caching;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        /// <summary>
        /// Fills dekretDoUzup as a one-sided posting. For the side named in strona it sets the
        /// account, amount, currency and tax fields. The other side gets a null account, a zero
        /// amount, tax "0" and a null obligation date. The pKAlg codes in pkDef decide whether each
        /// field comes from pkDef, the proof header dowodDlaDekretow or the source decree
        /// dekretZrodlowy. The exchange-difference flags are written for both sides regardless of
        /// strona.
        /// </summary>
        private void UzupelnijFKDekretSchematu(FKGeneratorPKDef pkDef, FKDowNag dowodDlaDekretow, StronaEnum strona, Int32 lp, Int32 idPodstawy, Int32? idDocelowe
            , String kontoWN, Decimal dekretKwotaWN, String syWalWN, Decimal? kwotaWalWN
            , Boolean rKursowaWN, String kontoMa, decimal dekretKwotaMA, String syWalMA, Decimal? kwotaWalMA
            , Boolean rKursowaMA
            , DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretDoUzup, DSSchematyGenPKWykonanie.FKDekretyDaneRow dekretZrodlowy, ParametryWDomDaty parametryDaty
            , DefinicjaPlanuKont planKontOkresO
            )
        {
            // The .Value reads on okresO, nrPozycjiKs and nrDekretu throw if those are null, so
            // the proof header and schema definition must already be complete when this is called.
            dekretDoUzup.OkresO = dowodDlaDekretow.okresO.Value;
            dekretDoUzup.Rok = (Int16)dowodDlaDekretow.rok;
            dekretDoUzup.Mies = (Int16)dowodDlaDekretow.mies;
            dekretDoUzup.DowodNr = dowodDlaDekretow.dowodNr;
            dekretDoUzup.PKSymbol = pkDef.pKSymbol;
            dekretDoUzup.NrPozycjiSchematu = pkDef.nrPozycjiKs.Value;
            dekretDoUzup.NrDekretuSchematu = pkDef.nrDekretu.Value;

            dekretDoUzup.Lp = lp;
            dekretDoUzup.IdPodstawy = idPodstawy;


            // A null idDocelowe is stored as a database null, not as zero, so the row stays
            // unlinked to any generated target row.
            if (idDocelowe != null)
            {
                dekretDoUzup.IdDocelowe = idDocelowe.Value;
            }
            else
            {
                dekretDoUzup.SetIdDoceloweNull();
            }

            dekretDoUzup.SetDokLpNull();
            dekretDoUzup.DekretLpDz = 0;

            //dekret_dok_nr
            {
                PKAlgDokNrEnum pKAlgDokNr;
                // An empty algorithm code falls back to PKSymbol, which makes the schema symbol
                // the document number. Any other parsed value copies the number from the source
                // decree.
                if (String.IsNullOrEmpty(pkDef.pKAlgDokNr))
                {
                    pKAlgDokNr = PKAlgDokNrEnum.PKSymbol;
                }
                else
                {
                    pKAlgDokNr = PKAlgDokNrEnumParser.Parse(pkDef.pKAlgDokNr);
                }
                switch (pKAlgDokNr)
                {
                    case PKAlgDokNrEnum.PKSymbol:
                        dekretDoUzup.DekretDokNr = pkDef.pKSymbol;
                        break;
                    default:
                        dekretDoUzup.DekretDokNr = dekretZrodlowy.DekretDokNr;
                        break;
                }
            }
            //dekret_dok_dt_wys
            {
                PKAlgDokDtWysEnum pkAlgDokDtWys;
                // An empty code defaults to the proof's operation date. Aktualny keeps whatever
                // DekretDokDtWys the row already holds. The switch has no default, so any value
                // without a case also leaves the field untouched.
                if (String.IsNullOrEmpty(pkDef.pKAlgDokDtWys))
                {
                    pkAlgDokDtWys = PKAlgDokDtWysEnum.WgDatyOperacji;
                }
                else
                {
                    pkAlgDokDtWys = PKAlgDokDtWysEnumParser.Parse(pkDef.pKAlgDokDtWys);
                }

                switch (pkAlgDokDtWys)
                {
                    case PKAlgDokDtWysEnum.Aktualny:
                        //dekret_dok_dt_wys joest juz ustalona
                        break;
                    case PKAlgDokDtWysEnum.WgDatyOperacji:
                        dekretDoUzup.DekretDokDtWys = dowodDlaDekretow.dowodDtOperacji.Value;
                        break;
                    case PKAlgDokDtWysEnum.WgDatySporzadzenia:
                        dekretDoUzup.DekretDokDtWys = dowodDlaDekretow.dowodDtSporzadzenia.Value;
                        break;
                    case PKAlgDokDtWysEnum.Dekret:
                        dekretDoUzup.DekretDokDtWys = dekretZrodlowy.DekretDokDtWys;
                        break;
                }
            }

            {
                //opis i tresc (trans_dekr_tresc i op) - nie uwzględnia przeksięgowań
                if (PKAlgTrescOpisTranEnumParser.Parse(pkDef.pKAlgTrescdekret) == PKAlgTrescOpisTranEnum.Nowy)
                {
                    dekretDoUzup.DekretTresc = pkDef.pKTrescDekret;
                }
                else
                {
                    dekretDoUzup.DekretTresc = dekretZrodlowy.DekretTresc;
                }
            }
            {
                //opis i tresc (trans_dekr_op i op) - nie uwzględnia przeksięgowań
                if (PKAlgTrescOpisTranEnumParser.Parse(pkDef.pKAlgOpisDekret) == PKAlgTrescOpisTranEnum.Nowy)
                {
                    dekretDoUzup.DekretOpis = pkDef.pKOpisDekret;
                }
                else
                {
                    dekretDoUzup.DekretOpis = dekretZrodlowy.DekretOpis;
                }
            }

            // KontoWN must be assigned before the tax block below, because its NowyRodz branch
            // looks the account definition up by reading dekretDoUzup.KontoWN back.
            if (strona == StronaEnum.WN)
            {
                dekretDoUzup.KontoWN = kontoWN;
            }
            else
            {
                dekretDoUzup.SetKontoWNNull();
            }

            //kwoty 
            {
                if (strona == StronaEnum.WN)
                {
                    // A '-' sign in the schema negates the amount, and any other character keeps
                    // it. For example, 120.50 with znakWN '-' is stored as -120.50. znakWN.Value
                    // throws if the schema has no WN sign, but it is read only when strona is WN.
                    if (pkDef.znakWN.Value == '-')
                    {
                        dekretDoUzup.DekretKwotaWN = -dekretKwotaWN;
                    }
                    else
                    {
                        dekretDoUzup.DekretKwotaWN = dekretKwotaWN;
                    }
                }
                else
                {
                    dekretDoUzup.DekretKwotaWN = Decimal.Zero;
                }
            }
            // A null currency symbol or a null currency amount leaves the existing column value in
            // place instead of clearing it.
            if (strona == StronaEnum.WN && syWalWN != null)
            {
                dekretDoUzup.SyWalWN = syWalWN;
            }

            // The currency amount follows the same sign rule as the base amount.
            if (strona == StronaEnum.WN && kwotaWalWN != null)
            {
                if (pkDef.znakWN.Value == '-')
                {
                    dekretDoUzup.KwotaWalWN = -kwotaWalWN.Value;
                }
                else
                {
                    dekretDoUzup.KwotaWalWN = kwotaWalWN.Value;
                }
            }


            // This mirrors the WN block: KontoMA must be set before the MA tax block reads it
            // back.
            if (strona == StronaEnum.MA)
            {
                dekretDoUzup.KontoMA = kontoMa;
            }
            else
            {
                dekretDoUzup.SetKontoMANull();
            }

            {
                // The MA sign comes from znakMA, so WN and MA signs are configured independently
                // in the schema.
                if (strona == StronaEnum.MA)
                {
                    if (pkDef.znakMA.Value == '-')
                    {
                        dekretDoUzup.DekretKwotaMA = -dekretKwotaMA;
                    }
                    else
                    {
                        dekretDoUzup.DekretKwotaMA = dekretKwotaMA;
                    }
                }
                else
                {
                    dekretDoUzup.DekretKwotaMA = Decimal.Zero;
                }
            }

            // The same null rule applies as on the WN side: null currency values leave the columns
            // untouched.
            if (strona == StronaEnum.MA && syWalMA != null)
            {
                dekretDoUzup.SyWalMA = syWalMA;
            }

            if (strona == StronaEnum.MA && kwotaWalMA != null)
            {
                if (pkDef.znakMA.Value == '-')
                {
                    dekretDoUzup.KwotaWalMA = -kwotaWalMA.Value;
                }
                else
                {
                    dekretDoUzup.KwotaWalMA = kwotaWalMA.Value;
                }
            }

            dekretDoUzup.DekretySySchematu = null;

            //podatek 
            if (strona == StronaEnum.WN)
            {
                // NowaData and NowyRodz both take the tax code from the schema through ToString,
                // and Dekret copies it from the source decree. Every other code stores "0", as
                // does the side that is not being filled.
                switch (PKPodatekAlgWMEnumParser.Parse(pkDef.pKPodatekAlgWN))
                {
                    case PKPodatekAlgWMEnum.NowaData:
                    case PKPodatekAlgWMEnum.NowyRodz:
                        dekretDoUzup.PodatekWN = pkDef.pKPodatekWN.ToString();
                        break;
                    case PKPodatekAlgWMEnum.Dekret:
                        dekretDoUzup.PodatekWN = dekretZrodlowy.PodatekWN;
                        break;
                    default:
                        dekretDoUzup.PodatekWN = "0";
                        break;
                }
            }
            else
            {
                dekretDoUzup.PodatekWN = "0";
            }
          
            if (strona == StronaEnum.WN)
            {
                // The WN obligation date works as follows. NowaData uses the fixed schema date and
                // Dekret copies the source decree's date. NowyRodz derives the date from the
                // account type in the chart for the decree's period. Any other code leaves it
                // null.
                switch (PKPodatekAlgWMEnumParser.Parse(pkDef.pKPodatekAlgWN))
                {
                    case PKPodatekAlgWMEnum.NowaData:
                        dekretDoUzup.DataZobPodWN = pkDef.pKDataZobPodWN.Value;
                        break;
                    case PKPodatekAlgWMEnum.Dekret:
                        dekretDoUzup.DataZobPodWN = dekretZrodlowy.DataZobPodWN;
                        break;
                    case PKPodatekAlgWMEnum.NowyRodz:
                        // An account whose RdKonta is not "W" (compared case-insensitively in the
                        // current culture) gets the cost rule on the WN side, and "W" gets the
                        // revenue rule. An account missing from the chart gives a null date
                        // instead of an error.
                        Infra.XInfra.XTPKOpisSkrot kontoWnDef = planKontOkresO.DajKontoDefinicyjne(dekretDoUzup.KontoWN);
                        if (kontoWnDef != null)
                        {
                            if (!String.Equals(kontoWnDef.RdKonta, "W", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dekretDoUzup.DataZobPodWN = WyznaczDateObowiazkuDlaKosztu(parametryDaty, dowodDlaDekretow.dowodDtSporzadzenia.Value, dowodDlaDekretow.dowodDtOperacji.Value);
                            }
                            else
                            {
                                dekretDoUzup.DataZobPodWN = WyznaczDateObowiazkuDlaPrzychodu(parametryDaty, dowodDlaDekretow.dowodDtSporzadzenia.Value, dowodDlaDekretow.dowodDtOperacji.Value);
                            }
                        }
                        else
                        {
                            dekretDoUzup.SetDataZobPodWNNull();
                        }
                        break;
                    default:
                        //pozostale dataZobpod wn i ma są nullami
                        dekretDoUzup.SetDataZobPodWNNull();
                        break;
                }
            }
            else
            {
                dekretDoUzup.SetDataZobPodWNNull();
            }

            if (strona == StronaEnum.MA)
            {
                // The MA tax code is driven by pKPodatekAlgMA, with the same cases as on the WN
                // side.
                switch (PKPodatekAlgWMEnumParser.Parse(pkDef.pKPodatekAlgMA))
                {
                    case PKPodatekAlgWMEnum.NowaData:
                    case PKPodatekAlgWMEnum.NowyRodz:
                        dekretDoUzup.PodatekMA = pkDef.pKPodatekMA.ToString();
                        break;
                    case PKPodatekAlgWMEnum.Dekret:
                        dekretDoUzup.PodatekMA = dekretZrodlowy.PodatekMA;
                        break;
                    default:
                        dekretDoUzup.PodatekMA = "0";
                        break;
                }
            }
            else
            {
                dekretDoUzup.PodatekMA = "0";
            }

            // The MA obligation date follows the WN rules but uses pKDataZobPodMA and the MA
            // account.
            if (strona == StronaEnum.MA)
            {
                switch (PKPodatekAlgWMEnumParser.Parse(pkDef.pKPodatekAlgMA))
                {
                    case PKPodatekAlgWMEnum.NowaData:
                        dekretDoUzup.DataZobPodMA = pkDef.pKDataZobPodMA.Value;
                        break;
                    case PKPodatekAlgWMEnum.Dekret:
                        dekretDoUzup.DataZobPodMA = dekretZrodlowy.DataZobPodMA;
                        break;
                    case PKPodatekAlgWMEnum.NowyRodz:
                        // On the MA side the mapping is reversed relative to WN: a non-"W" account
                        // takes the revenue rule and a "W" account takes the cost rule.
                        Infra.XInfra.XTPKOpisSkrot kontoMaDef = planKontOkresO.DajKontoDefinicyjne(dekretDoUzup.KontoMA);
                        if (kontoMaDef != null)
                        {
                            if (!String.Equals(kontoMaDef.RdKonta, "W", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dekretDoUzup.DataZobPodMA = WyznaczDateObowiazkuDlaPrzychodu(parametryDaty, dowodDlaDekretow.dowodDtSporzadzenia.Value, dowodDlaDekretow.dowodDtOperacji.Value);
                            }
                            else
                            {
                                dekretDoUzup.DataZobPodMA = WyznaczDateObowiazkuDlaKosztu(parametryDaty, dowodDlaDekretow.dowodDtSporzadzenia.Value, dowodDlaDekretow.dowodDtOperacji.Value);
                            }
                        }
                        else
                        {
                            dekretDoUzup.SetDataZobPodMANull();
                        }
                        break;
                    default:
                        //pozostale dataZobpod wn i ma są nullami
                        dekretDoUzup.SetDataZobPodMANull();
                        break;
                }
            }
            else
            {
                dekretDoUzup.SetDataZobPodMANull();
            }

            // The exchange-difference flags are stored as the text "Z" or "0" in both columns,
            // whichever side is filled.
            if (rKursowaWN)
            {
                dekretDoUzup.RKursowaWN = "Z";
            }
            else
            {
                dekretDoUzup.RKursowaWN = "0";
            }

            if (rKursowaMA)
            {
                dekretDoUzup.RKursowaMA = "Z";
            }
            else
            {
                dekretDoUzup.RKursowaMA = "0";
            }
        }

        /// <summary>
        /// Chooses the revenue tax obligation date from the proof's operation and preparation
        /// dates, depending on which parameter flag is set. Flags are tested in a fixed order
        /// starting with Par230, so when several are set the first one tested wins. Example with
        /// operation on the 10th and preparation on the 15th: Par230 gives the 15th, Par200 the
        /// 10th, Par210 the 15th, Par220 the 10th, and with no flag the later date, the 15th.
        /// </summary>
        private DateTime WyznaczDateObowiazkuDlaPrzychodu(ParametryWDomDaty parametry, DateTime dowodDtSporzadzenia, DateTime dowodDtOperacji)
        {
            DateTime wynik;
            if (parametry.Par230WDom)
            {
                wynik = Math2.Max(dowodDtOperacji, dowodDtSporzadzenia);
            }
            else
                if (parametry.Par200WDom)
                {
                    wynik = dowodDtOperacji;
                }
                else
                    if (parametry.Par210WDom)
                    {
                        wynik = dowodDtSporzadzenia;
                    }
                    else
                        if (parametry.Par220WDom)
                        {
                            wynik = Math2.Min(dowodDtOperacji, dowodDtSporzadzenia);
                        }
                        else
                        {
                            //<brak zdefiniowania konta w poz 200 -300>
                            wynik = Math2.Max(dowodDtOperacji, dowodDtSporzadzenia);
                        }
            return wynik;
        }

        /// <summary>
        /// This is the cost counterpart, tested in the order Par320 (earlier date), Par310
        /// (preparation), Par300 (operation), Par330 (later date), with the earlier date as the
        /// fallback. Example with operation on the 10th and preparation on the 15th: Par320, Par300
        /// and the fallback give the 10th, while Par310 and Par330 give the 15th.
        /// </summary>
        private DateTime WyznaczDateObowiazkuDlaKosztu(ParametryWDomDaty parametry, DateTime dowodDtSporzadzenia, DateTime dowodDtOperacji)
        {
            DateTime wynik;
            if (parametry.Par320WDom)
            {
                wynik = Math2.Min(dowodDtOperacji, dowodDtSporzadzenia);
            }
            else
                if (parametry.Par310WDom)
                {
                    wynik = dowodDtSporzadzenia;
                }
                else
                    if (parametry.Par300WDom)
                    {
                        wynik = dowodDtOperacji;
                    }
                    else
                        if (parametry.Par330WDom)
                        {
                            wynik = Math2.Max(dowodDtOperacji, dowodDtSporzadzenia);
                        }
                        else
                        {
                            //<brak zdefiniowania konta w poz 300 -320>
                            wynik = Math2.Min(dowodDtOperacji, dowodDtSporzadzenia);
                        }

            return wynik;
        }

        /// <summary>
        /// Processes every base row from indexPodstawyPoczatkowy to the end of Podstawa; rows
        /// before that index are not touched. For each row it finds the definitions whose
        /// kontoPodstawy equals the row's non-dictionary account and splits the amount across their
        /// target accounts by percentage. Each target is expanded to postable accounts, and every
        /// result gets one Docelowe row plus its DoceloweSymbole rows.
        /// </summary>
        private void UstalKontaDoceloweZKont(FKGeneratorPKDef pkDef, DSSchematyGenPKWykonanie dsWykonanie, Int32 indexPodstawyPoczatkowy, Infra.Standardy.IRaportPostepu reporter)
        {
            // The precyzja of this label function sets the decimal places used when splitting
            // amounts below.
            FKEtykietyFunkcjeWyk bazaEtykFunk = FKEtykietyFunkcjeWyk.DajObiekt(pkDef.okresOEtykiety.Value, pkDef.grupaEtykiet, pkDef.kodFunkcjiEtykiet);

            FKEtykietyFunkcjeJakKonta[] wszelkieJakKontoDlaEtykietyDocelowych = DajJakKontaWykazuKwot(bazaEtykFunk.okresO.Value, bazaEtykFunk.grupaEtykiet, bazaEtykFunk.kodFunkcjiEtykiet);
            // The dictionary translations are loaded once, with usunZDefinicjiKillery set, and
            // every base row shares them in UstalAnalitykiDocelowe.
            FKEtykietyFunkcjeJakSlowniki[] jakSlownikiDlaEtykietyDocelowych = DajJakSlownikiWykazuKwot(bazaEtykFunk.okresO.Value, bazaEtykFunk.grupaEtykiet, bazaEtykFunk.kodFunkcjiEtykiet, usunZDefinicjiKillery: true);

            // These per-call dictionaries are keyed by period number, so each period's chart and
            // special account characters are built at most once in this run. This holds whether
            // the period is reached as a source period or a target period.
            Dictionary<int, DefinicjaPlanuKont> pkOkresowy = new Dictionary<int, DefinicjaPlanuKont>();
            Dictionary<int, ZnakiSpecjalneKonta> znakiKonta = new Dictionary<int, ZnakiSpecjalneKonta>();
            
            // The progress total is the number of base rows to process, and one step is reported
            // after each row, including rows that match no definition.
            Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, dsWykonanie.Podstawa.Count - indexPodstawyPoczatkowy);
            for (Int32 idxDs = indexPodstawyPoczatkowy; idxDs < dsWykonanie.Podstawa.Count; idxDs++)
            {
                DSSchematyGenPKWykonanie.PodstawaRow podstawa = dsWykonanie.Podstawa[idxDs];

                //ustalanie stosownego jakKonta
                var jakNizejWsk = wszelkieJakKontoDlaEtykietyDocelowych.Where(jk => jk.kontoPodstawy == podstawa.KontoDoOstPozNieslownikowego).ToArray();
                // The indicator path is taken only when exactly one definition matches and its
                // wskaznik is neither null nor a space. With several matches, each one is used as
                // a plain percentage entry.
                if (jakNizejWsk.Length == 1 && jakNizejWsk[0].wskaznik != null &&
                     (int?)jakNizejWsk[0].wskaznik != (int?)' '
                    )
                {
                    FKEtykietyFunkcjeJakKonta jakKontoWgWskaznika = jakNizejWsk[0];

                    //uweryfikowanie poprawności wskaźnika
                    try
                    {
                        // The parsed value is discarded. Parsing only serves to turn an
                        // unrecognised indicator into an error that names the label function and
                        // the base account.
                        WskaznikKontoDocEnumParser.Parse(jakKontoWgWskaznika.wskaznik.ToString());
                    }
                    catch
                    {
                        throw new InvalidOperationException("Błąd definicji kwoty " + podstawa.KodFunkcjiEtykiet + " przy ustalaniu kont docelowych - dla konta podstawy: " + podstawa.KontoDoOstPozNieslownikowego + " wprowadzono będny wskaźnik");
                    }

                    //to idziemy dalej,, ..ale inaczej..
                    //Definicja do tablicy wskaznikowej

                    if (DajWskaznikZCache(jakKontoWgWskaznika.okresO.Value, jakKontoWgWskaznika.syTabWsk) == null)
                    {
                        throw new InvalidOperationException("Błąd definicji kwoty " + podstawa.KodFunkcjiEtykiet + " przy ustalaniu kont docelowych - dla konta podstawy: " + podstawa.KontoDoOstPozNieslownikowego + " wprowadzono będny wskaźnik");
                    }

                    ZnakiSpecjalneKonta znakiSpecjalneKonta;
                    if (!znakiKonta.TryGetValue(jakKontoWgWskaznika.okresO.Value, out znakiSpecjalneKonta))
                    {
                        znakiSpecjalneKonta = FKParGlob.DajZnakiSpecjalneKonta(jakKontoWgWskaznika.okresO.Value);
                        znakiKonta.Add(jakKontoWgWskaznika.okresO.Value, znakiSpecjalneKonta);
                    }

                    DefinicjaPlanuKont pkOkresOW;
                    if (!pkOkresowy.TryGetValue(jakKontoWgWskaznika.okresO.Value, out pkOkresOW))
                    {
                        // This chart is built for the definition's period okresO rather than
                        // okresODocelowy. It goes into the same dictionary, so a later target
                        // period with the same number reuses it.
                        pkOkresOW = new DefinicjaPlanuKont(jakKontoWgWskaznika.okresO.Value, znakiSpecjalneKonta); //nowy dump z defem okresOEtyetyFun, a nie docelowego
                        pkOkresowy.Add(jakKontoWgWskaznika.okresO.Value, pkOkresOW);
                    }

                    // The single definition is replaced by one derived definition per account the
                    // indicator table returns. Every other field is kept; the account is swapped,
                    // the indicator and table symbol are cleared, and the multiplier becomes a
                    // percentage. For example, multipliers 0.6 and 0.4 become procKwoty 60 and 40,
                    // which the split below divides by 100 again.
                    jakNizejWsk =
                        UstalPoczatkoweKontaDoceloweWgTabWsk(jakKontoWgWskaznika, znakiSpecjalneKonta, pkOkresOW)
                        .Select(km => new FKEtykietyFunkcjeJakKonta(
                            jakKontoWgWskaznika.okresO, //diff
                            jakKontoWgWskaznika.grupaEtykiet,
                            jakKontoWgWskaznika.kodFunkcjiEtykiet,
                            jakKontoWgWskaznika.lp,
                            jakKontoWgWskaznika.kontoPodstawy,
                            jakKontoWgWskaznika.okresODocelowy,
                            km.Konto,//diff,
                            km.Mnoznik * 100, //x 100 bo w ustalaniu kwot znów ten sam mnożnik (100) jest dzielony. Nim było wskaźnik, a teraz patrz jak wyżej stawiamy!
                            jakKontoWgWskaznika.opis,
                            ' ', //diff, zapisaliśmy w tablicy, tutaj nie ma,
                            null, //syTabWsk
                            jakKontoWgWskaznika.operZaloz,
                            jakKontoWgWskaznika.dataCzasZaloz,
                            jakKontoWgWskaznika.oper,
                            jakKontoWgWskaznika.dataCzas
                            )).ToArray();
                }

                // Each definition resolves the chart and special characters for its target period,
                // loading each period only once.
                foreach (FKEtykietyFunkcjeJakKonta etykFunkJakKonto in jakNizejWsk)
                {
                    ZnakiSpecjalneKonta znakiSpecjalneKonta;
                    if (!znakiKonta.TryGetValue(etykFunkJakKonto.okresODocelowy.Value, out znakiSpecjalneKonta))
                    {
                        znakiSpecjalneKonta = FKParGlob.DajZnakiSpecjalneKonta(etykFunkJakKonto.okresODocelowy.Value);
                        znakiKonta.Add(etykFunkJakKonto.okresODocelowy.Value, znakiSpecjalneKonta);
                    }

                    DefinicjaPlanuKont pkOkresOW;
                    if (!pkOkresowy.TryGetValue(etykFunkJakKonto.okresODocelowy.Value, out pkOkresOW))
                    {
                        pkOkresOW = new DefinicjaPlanuKont(etykFunkJakKonto.okresODocelowy.Value, znakiSpecjalneKonta);
                        pkOkresowy.Add(etykFunkJakKonto.okresODocelowy.Value, pkOkresOW);
                    }
                    XTPKOpisSkrot kontoDefDocelowe = pkOkresOW.DajKontoDefinicyjne(etykFunkJakKonto.kontoDocelowe);

                    //z podstawy ustalamy kwotę 
                    Decimal procKwoty = etykFunkJakKonto.procKwoty.Value;
                    // The amount is split by percentage and rounded away from zero to the label
                    // function's precision. For example, Kwota 10.05 with procKwoty 50 and
                    // precyzja 2 gives 5.025, which rounds to 5.03.
                    Decimal kwota = Math.Round(podstawa.Kwota * procKwoty / 100, bazaEtykFunk.precyzja.Value, MidpointRounding.AwayFromZero);
                    Decimal? kwotaWal = null;
                    // The currency amount is split the same way only when the base row has one;
                    // otherwise it stays null.
                    if (podstawa.IsKwotaWalNull() == false)
                    {
                        kwotaWal = Math.Round(podstawa.KwotaWal * procKwoty / 100, bazaEtykFunk.precyzja.Value, MidpointRounding.AwayFromZero);
                    }

                    // The expansion starts with no weights (null) and collects every postable
                    // account reached from this target account, each with its amount.
                    List<KontoKwota> ustalAnalitykiStart = new List<KontoKwota>();
                    UstalAnalitykiDocelowe(new KontoKwotaMnozniki(kontoDefDocelowe, kwota, kwotaWal, null), jakSlownikiDlaEtykietyDocelowych, pkOkresOW, znakiSpecjalneKonta, podstawa, ustalAnalitykiStart);

                    foreach (KontoKwota dokoncowe in ustalAnalitykiStart)
                    {
                        DSSchematyGenPKWykonanie.DoceloweRow wiersz = dsWykonanie.Docelowe.NewDoceloweRow();
                        // IdDocelowe is the row count before insertion, so ids run 0, 1, 2… when
                        // the table starts empty. The DoceloweSymbole rows below link back through
                        // this id.
                        wiersz.IdDocelowe = dsWykonanie.Docelowe.Count;
                        wiersz.IdPodstawy = podstawa.IdPodstawy;
                        wiersz.OkresODocelowy = etykFunkJakKonto.okresODocelowy.Value;
                        // KontoNieslownikowe keeps the definition's account, while Konto holds the
                        // full account with the analytic segments added during expansion.
                        wiersz.KontoNieslownikowe = etykFunkJakKonto.kontoDocelowe;
                        wiersz.Konto = dokoncowe.Konto.Konto;
                        wiersz.Kwota = dokoncowe.Kwota;
                        wiersz.SyWal = podstawa.SyWal;
                        // KwotaWal is written only when the base row has a currency symbol and a
                        // currency amount was computed; otherwise the column keeps its default.
                        if (podstawa.SyWal != null)
                        {
                            if (dokoncowe.KwotaWaluta != null)
                            {
                                wiersz.KwotaWal = dokoncowe.KwotaWaluta.Value;
                            }
                        }
                        wiersz.CzyUzup = false;
                        dsWykonanie.Docelowe.AddDoceloweRow(wiersz);

                        //generowanie słowników
                        String[] slownikiKonta = pkOkresOW.DajSlownikiKontaNaWszystkichPoziomach(dokoncowe.Konto.Konto);
                        String[] analitykiDoMultiSlownika = XTPKOpis.Split(dokoncowe.Konto.Konto, znakiSpecjalneKonta, false);
                        for (Int32 idxSlownikaKonta = 0; idxSlownikaKonta < slownikiKonta.Length; idxSlownikaKonta++)
                        {
                            String symbolSlownika = slownikiKonta[idxSlownikaKonta];
                            if (String.IsNullOrEmpty(symbolSlownika) == false)
                            {
                                String dokAnalityka = analitykiDoMultiSlownika[idxSlownikaKonta];

                                DSSchematyGenPKWykonanie.DoceloweSymboleRow slowRow = dsWykonanie.DoceloweSymbole.NewDoceloweSymboleRow();
                                slowRow.IdDocelowe = wiersz.IdDocelowe;
                                slowRow.SySlow = symbolSlownika;
                                slowRow.OkresODocelowy = wiersz.OkresODocelowy;
                                slowRow.Analityka = dokAnalityka;
                                dsWykonanie.DoceloweSymbole.AddDoceloweSymboleRow(slowRow);
                            }
                        }
                    }
                }
                Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
            }
        }

        /// <summary>
        /// Recursively extends the account by one dictionary level per call until a postable
        /// account is reached, then adds that account to wynikowaLista. Amounts are passed down
        /// unchanged. Indicator weights collect in Mnozniki, keyed by indicator table symbol, and
        /// are applied only at the postable account.
        /// </summary>
        private void UstalAnalitykiDocelowe(KontoKwotaMnozniki kontoDocelowe, FKEtykietyFunkcjeJakSlowniki[] jakSlowniki, DefinicjaPlanuKont planKontDefOkresODocelowe, ZnakiSpecjalneKonta znakiKonta, DSSchematyGenPKWykonanie.PodstawaRow podstawa, List<KontoKwota> wynikowaLista)
        {


            // A postable account ends the recursion. Its amount is multiplied by every collected
            // weight and rounded to two places away from zero; for example, 100.00 with weights
            // 0.5 and 0.3 gives 15.00. The currency amount goes through the same weights without
            // this rounding.
            if (kontoDocelowe.Konto.Ksiegowalny == true)
            {
                decimal kwota = kontoDocelowe.Kwota;
                foreach (KeyValuePair<string, decimal> m in kontoDocelowe.Mnozniki)
                {
                    kwota = kwota * m.Value;
                }
                kwota = Math.Round(kwota, 2, MidpointRounding.AwayFromZero);

                decimal? kwotaWaluta = kontoDocelowe.KwotaWaluta;
                if (kontoDocelowe.KwotaWaluta != null)
                {
                    foreach (KeyValuePair<string, decimal> m in kontoDocelowe.Mnozniki)
                    {
                        kwotaWaluta = kwotaWaluta * m.Value;
                    }
                }

                wynikowaLista.Add(new KontoKwota(kontoDocelowe.Konto, kwota, kwotaWaluta));
            }
            else
            {
                // A non-postable account must have a dictionary at the next level. If none is
                // defined, the schema no longer matches the chart, and the error names the
                // next-level account.
                String slownikKontaNast = planKontDefOkresODocelowe.DajSySlowNastepnegoPoziomu(kontoDocelowe.Konto.Konto);
                if (String.IsNullOrEmpty(slownikKontaNast))
                {
                    XTPKOpisSkrot pkNast = planKontDefOkresODocelowe.DajKontoDefinicyjneNastepnegoPoziomu(kontoDocelowe.Konto.Konto);
                    throw new InvalidOperationException("Błąd definicji kwoty " + podstawa.KodFunkcjiEtykiet + ". Najprawdopodobniej zmieniono definicję konta w planie kont i należy powtórnie zdefiniować schemat automatycznego księgowania dla konta " + pkNast.Konto);

                }
                // Only the first translation for that dictionary is used, and a missing
                // translation is an error that names the dictionary.
                FKEtykietyFunkcjeJakSlowniki jakSlPierwszy = jakSlowniki.FirstOrDefault(js => js.sySlowDocelowy == slownikKontaNast);
                if (jakSlPierwszy == null)
                {
                    throw new InvalidOperationException("Błąd definicji kwoty " + podstawa.KodFunkcjiEtykiet + ". Nie zdefiniowano tłumaczenia dla słownika " + slownikKontaNast);
                }

                AlgorytmPKEnum algPk = AlgorytmPKEnumParser.Parse(jakSlPierwszy.algZmian);

                KontoKwotaMnozniki[] przydatne;
                switch (algPk)
                {
                    case AlgorytmPKEnum.Podstawa:
                    case AlgorytmPKEnum.Konwersja:
                    case AlgorytmPKEnum.Wskazanie:
                        // Each of the three single-value algorithms derives exactly one analytic
                        // from the base row and appends it as a segment. The chart definition for
                        // the extended account is cloned before Konto is overwritten, so the
                        // chart's own entry is left unchanged.
                        String analitykaKon = UstalAnalitykeWgTlumaczen(podstawa, jakSlPierwszy);
                        String konDoc = planKontDefOkresODocelowe.DodajCzlonDoKonta(kontoDocelowe.Konto.Konto, analitykaKon);
                        XTPKOpisSkrot kontoWzor = planKontDefOkresODocelowe.DajKontoDefinicyjne(konDoc);
                        kontoWzor = kontoWzor.Clone();
                        kontoWzor.Konto = konDoc;
                        przydatne =
                            new KontoKwotaMnozniki[]{
                            new KontoKwotaMnozniki(kontoWzor, kontoDocelowe.Kwota, kontoDocelowe.KwotaWaluta, kontoDocelowe.Mnozniki)
                        };
                        break;
                    case AlgorytmPKEnum.Wskaznik:
                        // The indicator algorithm can yield several analytics, each with its own
                        // weight. Each one becomes a separate branch carrying the same unsplit
                        // amount.
                        KontoMnoznik[] analitykiKon = UstalAnalitykeWgTabWsk(kontoDocelowe.Konto.Konto, znakiKonta, planKontDefOkresODocelowe, jakSlPierwszy, jakSlowniki);
                        przydatne = new KontoKwotaMnozniki[analitykiKon.Length];
                        for (Int32 i = 0; i < przydatne.Length; i++)
                        {
                            KontoMnoznik analKon = analitykiKon[i];
                            XTPKOpisSkrot pkDefOkresODocelowe = planKontDefOkresODocelowe.DajKontoDefinicyjne(analKon.Konto).Clone();
                            pkDefOkresODocelowe.Konto = analKon.Konto;
                            KontoKwotaMnozniki kon = new KontoKwotaMnozniki(pkDefOkresODocelowe, kontoDocelowe.Kwota, kontoDocelowe.KwotaWaluta, kontoDocelowe.Mnozniki);
                            przydatne[i] = kon;
                            //kilka tab wsk - coby to jakoś zadziałało poprawnie trzeba czasem pomnożyć wagi tutaj, czasem nadpisać
                            if (DajWskaznikZCache(jakSlPierwszy.okresODocelowy.Value, jakSlPierwszy.syTabWsk).rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase)) //wskaźnik funkcjonalny
                            {
                                //algorytm z F - wstawiamy i mnożymy
                                if (kon.Mnozniki.ContainsKey(jakSlPierwszy.syTabWsk))
                                {
                                    Decimal nowaWaga = kon.Mnozniki[jakSlPierwszy.syTabWsk];
                                    nowaWaga = nowaWaga * analKon.Mnoznik;
                                    kon.Mnozniki[jakSlPierwszy.syTabWsk] = nowaWaga;
                                }
                                else
                                {
                                    kon.Mnozniki[jakSlPierwszy.syTabWsk] = analKon.Mnoznik;
                                }
                            }
                            else
                            {
                                //algorytm ZAM - wstawiamy (może biec po romowych) 
                                kon.Mnozniki[jakSlPierwszy.syTabWsk] = analKon.Mnoznik;
                            }
                        }
                        break;
                    default:
                        throw new ArgumentException("Nieznany algorytm: : " + algPk.ToString());
                }

                // Each branch recurses with the same translations and chart and ends in one or
                // more postable accounts, all added to the same result list.
                if (przydatne != null)
                {
                    foreach (KontoKwotaMnozniki d in przydatne)
                    {
                        UstalAnalitykiDocelowe(d, jakSlowniki, planKontDefOkresODocelowe, znakiKonta, podstawa, wynikowaLista);
                    }
                }
            }
        }

        /// <summary>
        /// The key combines the period and the table symbol, so the same table in different periods
        /// is cached separately. On a miss the table is loaded and stored with a 30-second sliding
        /// expiration, so the entry is evicted once it goes unread for 30 seconds.
        /// </summary>
        private Infra.XInfra.XTabWskWyk DajWskaznikZCache(int okresO, String syTabWsk)
        {
            String cacheKey = "XTabWskWyk|" + okresO +  "|" + syTabWsk;
            XTabWskWyk wynik = schematGenPKCache[cacheKey] as XTabWskWyk;

            if (wynik == null)
            {
                wynik = XTabWskWyk.DajObiekt(okresO, syTabWsk);

                CacheItem newItem = new CacheItem(cacheKey, wynik);
                CacheItemPolicy policy = new CacheItemPolicy();
                policy.SlidingExpiration = TimeSpan.FromSeconds(30);
                schematGenPKCache.Set(newItem, policy);
            }

            return wynik;
        }

        /// <summary>
        /// Label-function definitions use the same cache pattern, keyed by period, label group and
        /// function code.
        /// </summary>
        private FKEtykietyFunkcjeWyk DajFunkcjeZCache(int okresO, String grupaEtykiet, String kodFunkcjiEtykiet)
        {
            String cacheKey = "FKEtykietyFunkcjeWyk|" + okresO + "|" + grupaEtykiet + "|" + kodFunkcjiEtykiet;
            FKEtykietyFunkcjeWyk wynik = schematGenPKCache[cacheKey] as FKEtykietyFunkcjeWyk;

            if (wynik == null)
            {
                wynik = FKEtykietyFunkcjeWyk.DajObiekt(okresO, grupaEtykiet, kodFunkcjiEtykiet);

                CacheItem newItem = new CacheItem(cacheKey, wynik);
                CacheItemPolicy policy = new CacheItemPolicy();
                policy.SlidingExpiration = TimeSpan.FromSeconds(30);
                schematGenPKCache.Set(newItem, policy);
            }

            return wynik;
        }
    }
}
