/*
 * Turns one business-partner record into named text values on a print object, so a letter template
 * can show the partner's names, identifiers, addresses, countries, extra information and several
 * lists. The single method runs top to bottom. It builds the names and picks a correspondence
 * record. It then walks the locality, commune, county and voivodeship dictionaries for four
 * address variants, and after that fills the country and extra-information tags. The
 * correspondence record is chosen once near the start and steers every later correspondence tag;
 * when it is absent, most of those tags are filled from the main address instead. Locals such as
 * miasto and wartoscZnacznika are reused across sections, so each section resets or reloads them
 * before use, and the closing regions fill one shared DSZnaczniki dataset table by table.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    public partial class CntrlKalkulatorOdsetek
    {
        /// <summary>
        /// Fills the print template with placeholder tags that describe one business partner. Every
        /// single-value tag below gets a value on every run except XKTH1000, and the currency tags
        /// XKTH1206 and XKTH1207. Where a lookup fails, the text "(brak informacji)" or an empty
        /// string is written instead, so the template never shows a raw tag. List tags (XKTH1300
        /// and up) are stored once per row under the same key. Their fields are joined with "|".
        /// </summary>
        public void GenerujZnacznikiXKTH(ObInfDOK.Druk obDruk, XSlKth kth, FKDokPismaWyk pismaWyk)
        {
            // Scratch buffer for joined values. Each join below sets it back to "" before
            // appending, so text from the previous tag never leaks into the next one.
            string wartoscZnacznika = "";

            // These lookup holders start as null and are reassigned section by section. miasto is
            // overwritten by every locality lookup, which is why later sections fetch the city
            // again instead of relying on the value left by an earlier block.
            XSlMiast miasto = null;
            XSlGmin gmina = null;
            XSlPow powiat = null;
            XSlWoj wojewodztwo = null;
            XPanstwa panstwo = null;
            XWykazWalut waluty = null;
            // korespKth is set once, a few lines below, and then decides the source of every
            // correspondence-side tag that follows. infoKth is reused for the two
            // extra-information lookups near the end.
            XSlKthKoresp korespKth = null;
            XSlKthInfo infoKth = null;

            // XKTH1000 is written only for dictionaries other than "KWO". For "KWO" partners this
            // method leaves that tag unset.
            if(kth.sySlow != "KWO")
            {
                // The short name is written as stored, with no missing-data text when it is empty.
                obDruk.ZapamietajZnacznik("XKTH1000", kth.naSkrKth);
            }
            wartoscZnacznika = "";
            // Builds the full name from up to six parts separated by single spaces, skipping parts
            // equal to "". For example, "Firma", "", "Sp. z o.o." gives "Firma Sp. z o.o.".
            wartoscZnacznika += kth.naKth1;

            // The first part is appended without a check, so an empty naKth1 followed by "Firma"
            // gives " Firma" with a leading space. The tests compare only with "". A null part
            // passes the test, and because concatenating null adds nothing, it leaves a lone extra
            // space.
            if (kth.naKth2 != "")
            {
                wartoscZnacznika += " " + kth.naKth2;
            }
            if (kth.naKth3 != "")
            {
                wartoscZnacznika += " " + kth.naKth3;
            }
            if (kth.naKth4 != "")
            {
                wartoscZnacznika += " " + kth.naKth4;
            }
            if (kth.naKth5 != "")
            {
                wartoscZnacznika += " " + kth.naKth5;
            }
            if (kth.naKth6 != "")
            {
                wartoscZnacznika += " " + kth.naKth6;
            }
            // Written unconditionally. If all six parts are empty, the tag holds an empty string.
            obDruk.ZapamietajZnacznik("XKTH1001", wartoscZnacznika);

            // A correspondence record index of zero or more selects that specific record. No
            // writer object, no index, or a negative index falls back to the partner's default
            // correspondence record. Either way korespKth may stay null. Every later
            // correspondence tag tests for that.
            if(pismaWyk != null && pismaWyk.korespNrKol.HasValue && pismaWyk.korespNrKol.Value >= 0)
            {
                // A specific record is fetched by the pair sySlow and syKth plus the chosen index,
                // so korespNrKol 0 asks for record 0 and 2 asks for record 2. The result is tested
                // for null just below.
                korespKth = XSlKthKoresp.DajObiekt(kth.sySlow, kth.syKth, pismaWyk.korespNrKol.Value);
            }
            else
            {
                // This fallback is also reached when pismaWyk is null, so a caller can pass null
                // to get the partner's default correspondence record.
                korespKth = XSlKthKoresp.DajObiektDomyslny(kth.sySlow, kth.syKth);
            }

            if (korespKth != null)
            {
                // The short correspondence name is written as stored. An empty value is not
                // replaced by the missing-data text.
                obDruk.ZapamietajZnacznik("XKTH1002", korespKth.naSkrKth);

                // Same joining rule as the main name: non-empty parts are separated by one space.
                wartoscZnacznika = "";
                wartoscZnacznika += korespKth.naKth1;

                // The second part is read from nakth2 on this record. As with the main name, an
                // empty naKth1 leaves a leading space in the result.
                if (korespKth.nakth2 != "")
                {
                    wartoscZnacznika += " " + korespKth.nakth2;
                }
                if (korespKth.naKth3 != "")
                {
                    wartoscZnacznika += " " + korespKth.naKth3;
                }
                if (korespKth.naKth4 != "")
                {
                    wartoscZnacznika += " " + korespKth.naKth4;
                }
                if (korespKth.naKth5 != "")
                {
                    wartoscZnacznika += " " + korespKth.naKth5;
                }
                if (korespKth.naKth6 != "")
                {
                    wartoscZnacznika += " " + korespKth.naKth6;
                }
                obDruk.ZapamietajZnacznik("XKTH1003", wartoscZnacznika);
            }
            else 
            {
                // Without a correspondence record, the short and full correspondence names are
                // printed as "(brak informacji)". They are not copied from the main name.
                obDruk.ZapamietajZnacznik("XKTH1002", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1003", "(brak informacji)");
            }
            // Combined key, e.g. dictionary "ABC" and partner "123" give "ABC - 123". XKTH1005 and
            // XKTH1006 hold the two halves separately.
            obDruk.ZapamietajZnacznik("XKTH1004", kth.sySlow + " - " + kth.syKth);
            // The halves are written raw. With an empty syKth, XKTH1004 still ends in the
            // separator: "ABC" and "" give "ABC - ".
            obDruk.ZapamietajZnacznik("XKTH1005", kth.sySlow);
            obDruk.ZapamietajZnacznik("XKTH1006", kth.syKth);
            // The identifiers in tags 1007 to 1011 are copied without any check, so empty or null
            // values reach the print object as they are, not as the missing-data text.
            obDruk.ZapamietajZnacznik("XKTH1007", kth.nIP);
            obDruk.ZapamietajZnacznik("XKTH1008", kth.nIPKlucz);
            obDruk.ZapamietajZnacznik("XKTH1009", kth.nIPUE);
            obDruk.ZapamietajZnacznik("XKTH1010", kth.pesel);
            obDruk.ZapamietajZnacznik("XKTH1011", kth.regon);
            // Partner type is a single character: 'D' supplier, 'O' customer, 'W' both. Any other
            // character prints an empty string, not the missing-data text.
            switch (kth.typKth)
            {
                // Matching is on the exact character, so a lowercase 'd' falls to the default case
                // and prints an empty string.
                case 'D':
                    obDruk.ZapamietajZnacznik("XKTH1012", "Dostawca");
                    break;
                case 'O':
                    obDruk.ZapamietajZnacznik("XKTH1012", "Odbiorca");
                    break;
                case 'W':
                    obDruk.ZapamietajZnacznik("XKTH1012", "Odbiorca i dostawca");
                    break;
                default:
                    obDruk.ZapamietajZnacznik("XKTH1012", "");
                    break;
            }
            // placiVAT is a plain bool, so this tag has exactly two outcomes and no missing-data
            // case.
            if (kth.placiVAT)
            {
                obDruk.ZapamietajZnacznik("XKTH1013", "płaci VAT");
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1013", "nie płaci VAT");
            }
            // A null or empty legal-form symbol prints the missing-data text for both the form
            // name and the legal-personality tag.
            if(kth.syFormyPraw != null && kth.syFormyPraw != "")
            {
                // The dictionary result is used without a null check, so for this block to run
                // through, a non-empty symbol must exist in XFormyPrawne.
                XFormyPrawne formaPraw = XFormyPrawne.DajXFormyPrawne(kth.syFormyPraw);

                obDruk.ZapamietajZnacznik("XKTH1014", formaPraw.nazwa);
                if (formaPraw.osobaPrawna)
                {
                    obDruk.ZapamietajZnacznik("XKTH1015", "osoba prawna");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1015", "bez osobowości prawnej");
                }
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1014", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1015", "(brak informacji)");
            }
            //---------------------------------------------------------
            miasto = XSlMiast.DajObiekt(kth.idMiejscowosc);

            // Main seat address. The chain goes locality, then commune through lpGmina, county
            // through lpPow and voivodeship through syWoj. Each level writes a name, and below the
            // locality also a kodGus code. Tags step by four: locality 1100, commune 1106 and
            // 1110, county 1114 and 1118, voivodeship 1122 and 1126. The postal variant uses the
            // same numbers plus two, the correspondence seat plus one, and the correspondence
            // postal town plus three.
            if (miasto != null)
            {
                obDruk.ZapamietajZnacznik("XKTH1100", miasto.nMiasta);

                gmina = XSlGmin.DajObiekt(miasto.lpGmina);

                // When a level is missing, its own tags and every deeper tag get the missing-data
                // text, because the keys for the deeper levels are read from the missing record.
                // Each path through this nest therefore writes all seven seat tags exactly once.
                if (gmina != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1106", gmina.nGmina);
                    obDruk.ZapamietajZnacznik("XKTH1110", gmina.kodGus);

                    powiat = XSlPow.DajObiekt(gmina.lpPow);
                    if (powiat != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1114", powiat.nPowiat);
                        obDruk.ZapamietajZnacznik("XKTH1118", powiat.kodGus);

                        // syWoj comes from the county record. A county found with an unknown
                        // voivodeship symbol still prints its own name and code, and only the last
                        // two tags fall back.
                        wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                        if (wojewodztwo != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1122", wojewodztwo.nWojew);
                            obDruk.ZapamietajZnacznik("XKTH1126", wojewodztwo.kodGus);
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1122", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1126", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1114", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1118", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1122", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1126", "(brak informacji)");
                    }
                }
                else
                {
                    // Without the commune there is no lpPow to follow, so the county and
                    // voivodeship tags are filled here together with the commune's own two.
                    obDruk.ZapamietajZnacznik("XKTH1106", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1110", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1114", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1118", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1122", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1126", "(brak informacji)");
                }
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1100", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1106", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1110", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1114", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1118", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1122", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1126", "(brak informacji)");
            }
            //---------------------------------------------------------
            miasto = XSlMiast.DajObiekt(kth.idPocztaMiejsc);

            // Postal-town chain, driven by idPocztaMiejsc instead of idMiejscowosc, so the postal
            // town can differ from the seat. It fills XKTH1102, XKTH1104 and the 1108 to 1128
            // series the same way the seat chain does.
            if (miasto != null)
            {
                obDruk.ZapamietajZnacznik("XKTH1102", miasto.nMiasta);
                // The postal code tag XKTH1104 gets the partner's code only when the postal city
                // is found. Otherwise it prints the missing-data text, even if a code is stored.
                obDruk.ZapamietajZnacznik("XKTH1104", kth.kodPoczt);

                // lpGmina is taken from the postal city record here, so commune, county and
                // voivodeship describe the postal town, not the seat.
                gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                if (gmina != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1108", gmina.nGmina);
                    obDruk.ZapamietajZnacznik("XKTH1112", gmina.kodGus);

                    powiat = XSlPow.DajObiekt(gmina.lpPow);
                    if (powiat != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1116", powiat.nPowiat);
                        obDruk.ZapamietajZnacznik("XKTH1120", powiat.kodGus);

                        wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                        if (wojewodztwo != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1124", wojewodztwo.nWojew);
                            obDruk.ZapamietajZnacznik("XKTH1128", wojewodztwo.kodGus);
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1124", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1128", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1116", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1120", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1124", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1128", "(brak informacji)");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1108", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1112", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1116", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1120", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1124", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1128", "(brak informacji)");
                }
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1102", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1104", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1108", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1112", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1116", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1120", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1124", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1128", "(brak informacji)");
            }
            //--------------------------------------
            if (korespKth != null)
            {
                // Correspondence seat: tags 1101 and 1107 to 1127 in steps of four. idMiejscowosc
                // is nullable on this record and .Value is read without a HasValue check, so a
                // correspondence record that reaches this point needs its locality id set.
                miasto = XSlMiast.DajObiekt(korespKth.idMiejscowosc.Value);

                if (miasto != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1101", miasto.nMiasta);

                    gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1107", gmina.nGmina);
                        obDruk.ZapamietajZnacznik("XKTH1111", gmina.kodGus);

                        powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1115", powiat.nPowiat);
                            obDruk.ZapamietajZnacznik("XKTH1119", powiat.kodGus);

                            wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo != null)
                            {
                                obDruk.ZapamietajZnacznik("XKTH1123", wojewodztwo.nWojew);
                                obDruk.ZapamietajZnacznik("XKTH1127", wojewodztwo.kodGus);
                            }
                            else
                            {
                                obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                                obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                            }
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1107", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1111", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1101", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1107", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1111", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                }

                // Correspondence postal town: tags 1103 and 1109 to 1129. The same .Value
                // precondition applies to idPocztaMiejsc.
                miasto = XSlMiast.DajObiekt(korespKth.idPocztaMiejsc.Value);

                if (miasto != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1103", miasto.nMiasta);

                    gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1109", gmina.nGmina);
                        obDruk.ZapamietajZnacznik("XKTH1113", gmina.kodGus);

                        powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1117", powiat.nPowiat);
                            obDruk.ZapamietajZnacznik("XKTH1121", powiat.kodGus);

                            wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo != null)
                            {
                                obDruk.ZapamietajZnacznik("XKTH1125", wojewodztwo.nWojew);
                                obDruk.ZapamietajZnacznik("XKTH1129", wojewodztwo.kodGus);
                            }
                            else
                            {
                                obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                                obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                            }
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1109", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1113", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1103", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1109", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1113", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                }
            }
            else
            {
                // Without a correspondence record, the correspondence seat tags are filled by
                // repeating the main seat lookups. XKTH1101 then carries the same source data as
                // XKTH1100, XKTH1107 the same as XKTH1106, and so on down the series.
                miasto = XSlMiast.DajObiekt(kth.idMiejscowosc);

                if (miasto != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1101", miasto.nMiasta);

                    gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1107", gmina.nGmina);
                        obDruk.ZapamietajZnacznik("XKTH1111", gmina.kodGus);

                        powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1115", powiat.nPowiat);
                            obDruk.ZapamietajZnacznik("XKTH1119", powiat.kodGus);

                            wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo != null)
                            {
                                obDruk.ZapamietajZnacznik("XKTH1123", wojewodztwo.nWojew);
                                obDruk.ZapamietajZnacznik("XKTH1127", wojewodztwo.kodGus);
                            }
                            else
                            {
                                obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                                obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                            }
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1107", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1111", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1101", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1107", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1111", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1115", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1119", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1123", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1127", "(brak informacji)");
                }
                // Likewise, the correspondence postal tags repeat the main postal chain, so
                // XKTH1103 mirrors XKTH1102 and XKTH1129 mirrors XKTH1128.
                miasto = XSlMiast.DajObiekt(kth.idPocztaMiejsc);

                if (miasto != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1103", miasto.nMiasta);

                    gmina = XSlGmin.DajObiekt(miasto.lpGmina);
                    if (gmina != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1109", gmina.nGmina);
                        obDruk.ZapamietajZnacznik("XKTH1113", gmina.kodGus);

                        powiat = XSlPow.DajObiekt(gmina.lpPow);
                        if (powiat != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1117", powiat.nPowiat);
                            obDruk.ZapamietajZnacznik("XKTH1121", powiat.kodGus);

                            wojewodztwo = XSlWoj.DajObiekt(powiat.syWoj);
                            if (wojewodztwo != null)
                            {
                                obDruk.ZapamietajZnacznik("XKTH1125", wojewodztwo.nWojew);
                                obDruk.ZapamietajZnacznik("XKTH1129", wojewodztwo.kodGus);
                            }
                            else
                            {
                                obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                                obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                            }
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                            obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                        }
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1109", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1113", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                        obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1103", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1109", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1113", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1117", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1121", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1125", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1129", "(brak informacji)");
                }

            }
            //--------------------------------------
            miasto = XSlMiast.DajObiekt(kth.idPocztaMiejsc);
            // The postal city is fetched again because miasto was overwritten by the
            // correspondence lookups above. XKTH1104a joins code and city with one space, so code
            // "K1" and city "M" give "K1 M". When the city is not found, this tag is an empty
            // string, unlike XKTH1104, which gets the missing-data text.
            if (miasto != null)
            {

                obDruk.ZapamietajZnacznik("XKTH1104a", kth.kodPoczt + " " + miasto.nMiasta);
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1104a", "");
            }
            // XKTH1105 and XKTH1105a describe the correspondence postal line, with the same "code
            // city" format as XKTH1104a.
            if (korespKth != null)
            {
                // XKTH1105 is the correspondence postal code. It is written even when the matching
                // city lookup below fails.
                obDruk.ZapamietajZnacznik("XKTH1105", korespKth.kodPoczt);

                // .Value on idPocztaMiejsc is read directly here as well, so the correspondence
                // postal locality id has to be set.
                miasto = XSlMiast.DajObiekt(korespKth.idPocztaMiejsc.Value);
                if (miasto != null)
                {

                    obDruk.ZapamietajZnacznik("XKTH1105a", korespKth.kodPoczt + " " + miasto.nMiasta);
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1105a", "");
                }
            }
            else
            {
                // With no correspondence record, the main postal code is reused for XKTH1105.
                obDruk.ZapamietajZnacznik("XKTH1105", kth.kodPoczt);

                // Without a correspondence record, the city is found by the postal code itself
                // rather than by id. XKTH1105a then holds only the city name, without the code in
                // front, unlike the other branch.
                miasto = XSlMiast.DajObiektPoKomentarzKodPoczt(kth.kodPoczt);
                if (miasto != null)
                {

                    obDruk.ZapamietajZnacznik("XKTH1105a", miasto.nMiasta);
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1105a", "");
                }
            }
            //-------------------------------------
            obDruk.ZapamietajZnacznik("XKTH1135", kth.ulica);
            // The correspondence street falls back to the main street when there is no
            // correspondence record.
            if (korespKth != null)
            {
                // The correspondence street is written as stored. Neither branch uses the
                // missing-data text for an empty street.
                obDruk.ZapamietajZnacznik("XKTH1136", korespKth.ulica);
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1136", kth.ulica);
            }
            // House and flat number joined as "12/3". The flat is appended only when the house
            // number is not empty and the flat is not blank, so "" with "3" gives "", and "12"
            // with " " gives "12". XKTH1138 and XKTH1139 still carry both raw values.
            wartoscZnacznika = "";
            wartoscZnacznika += kth.nrDomu;

            // The house test compares only with "". A null house number becomes "" after the +=
            // and so suppresses the flat, while a house number of " " passes, so " " with "3"
            // gives " /3".
            if ((wartoscZnacznika != "") && (!String.IsNullOrWhiteSpace(kth.nrLokalu)))
            {
                wartoscZnacznika += "/" + kth.nrLokalu;
            }
            obDruk.ZapamietajZnacznik("XKTH1137", wartoscZnacznika);
            // The raw parts are written without trimming or any fallback text.
            obDruk.ZapamietajZnacznik("XKTH1138", kth.nrDomu);
            obDruk.ZapamietajZnacznik("XKTH1139", kth.nrLokalu);

            // Correspondence house and flat follow the same rule, taken from the main address when
            // there is no correspondence record.
            if(korespKth != null)
            {
                // Same assembly as XKTH1137, but reading korespKth.nrDomu and nrLokalu. For
                // example, "7" with "" gives "7".
                wartoscZnacznika = "";
                wartoscZnacznika += korespKth.nrDomu;

                if ((wartoscZnacznika != "") && (!String.IsNullOrWhiteSpace(korespKth.nrLokalu)))
                {
                    wartoscZnacznika += "/" + korespKth.nrLokalu;
                }
                obDruk.ZapamietajZnacznik("XKTH1140", wartoscZnacznika);
                obDruk.ZapamietajZnacznik("XKTH1141", korespKth.nrDomu);
                obDruk.ZapamietajZnacznik("XKTH1142", korespKth.nrLokalu);
            }
            else 
            {
                // This branch reads the main record, so without a correspondence record XKTH1140
                // to XKTH1142 equal XKTH1137 to XKTH1139.
                wartoscZnacznika = "";
                wartoscZnacznika += kth.nrDomu;

                if ((wartoscZnacznika != "") && (!String.IsNullOrWhiteSpace(kth.nrLokalu)))
                {
                    wartoscZnacznika += "/" + kth.nrLokalu;
                }
                obDruk.ZapamietajZnacznik("XKTH1140", wartoscZnacznika);
                obDruk.ZapamietajZnacznik("XKTH1141", kth.nrDomu);
                obDruk.ZapamietajZnacznik("XKTH1142", kth.nrLokalu);
            }

            // Country of the main address. When the country is not found, all nine country tags
            // print the missing-data text.
            panstwo = XPanstwa.DajObiekt(kth.syKraj);
            // Main-country tags use the even numbers from 1200 to 1216. The lookup key is syKraj
            // of the main record.
            if (panstwo != null)
            {
                obDruk.ZapamietajZnacznik("XKTH1200", panstwo.naPL);
                // Continent codes map to Polish names. An unknown or empty code prints the
                // missing-data text.
                switch (panstwo.kontynent)
                {
                    // String switch matching is exact and case-sensitive, so "eur" or a null
                    // continent goes to the default case.
                    case "EUR":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Europa");
                        break;
                    case "AFR":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Afryka");
                        break;
                    case "APD":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Ameryka Południowa");
                        break;
                    case "APN":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Ameryka Północna");
                        break;
                    case "ANT":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Antarktyda");
                        break;
                    case "AUS":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Australia z Oceanią");
                        break;
                    case "ASI":
                        obDruk.ZapamietajZnacznik("XKTH1202", "Azja");
                        break;
                    default:
                        obDruk.ZapamietajZnacznik("XKTH1202", "(brak informacji)");
                        break;
                }
                // czyUE, wTO, eFTA, lDC and dEV are bools, so once the country is found, tags 1204
                // and 1210 to 1216 always get one of their two texts.
                if (panstwo.czyUE)
                {
                    obDruk.ZapamietajZnacznik("XKTH1204", "członek UE");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1204", "poza UE");
                }
                // The currency tag is written only when the country has a non-empty currency
                // symbol. With no symbol, XKTH1206 is not set by this method, unlike the other
                // country tags.
                if(panstwo.syWaluty != null && panstwo.syWaluty != "")
                {
                    waluty = XWykazWalut.DajObiekt(panstwo.syWaluty);

                    // A symbol with no matching currency record prints the missing-data text
                    // instead of leaving the tag unset.
                    if (waluty != null)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1206", waluty.naWaluty);
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1206", "(brak informacji)");
                    }
                }
                // A numeric ISO code of zero or less is treated as absent.
                if (panstwo.iSO > 0)
                {
                    // The int code is written with ToString, so 4 becomes "4", not "004"; no
                    // padding is added.
                    obDruk.ZapamietajZnacznik("XKTH1208", panstwo.iSO.ToString());
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1208", "(brak informacji)");
                }
                if (panstwo.wTO)
                {
                    obDruk.ZapamietajZnacznik("XKTH1210", "członek WTO");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1210", "poza WTO");
                }
                if (panstwo.eFTA)
                {
                    obDruk.ZapamietajZnacznik("XKTH1212", "członek EFTA");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1212", "poza EFTA");
                }
                if (panstwo.lDC)
                {
                    obDruk.ZapamietajZnacznik("XKTH1214", "członek LDC");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1214", "poza LDC");
                }
                if (panstwo.dEV)
                {
                    obDruk.ZapamietajZnacznik("XKTH1216", "członek DEV");
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1216", "poza DEV");
                }
            }
            else 
            {
                // This branch does write XKTH1206. The currency tag is therefore left unset only
                // when the country is found but has no currency symbol.
                obDruk.ZapamietajZnacznik("XKTH1200", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1202", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1204", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1206", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1208", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1210", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1212", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1214", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1216", "(brak informacji)");
            }

            // Correspondence country, using the odd tags 1201 to 1217 with the same rules. Without
            // a correspondence record, the main country is repeated here so the correspondence
            // tags stay filled.
            if (korespKth != null)
            {
                // The lookup uses the correspondence record's own syKraj, which can name a
                // different country than the main address.
                panstwo = XPanstwa.DajObiekt(korespKth.syKraj);
                if (panstwo != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1201", panstwo.naPL);
                    switch (panstwo.kontynent)
                    {
                        case "EUR":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Europa");
                            break;
                        case "AFR":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Afryka");
                            break;
                        case "APD":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Ameryka Południowa");
                            break;
                        case "APN":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Ameryka Północna");
                            break;
                        case "ANT":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Antarktyda");
                            break;
                        case "AUS":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Australia z Oceanią");
                            break;
                        case "ASI":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Azja");
                            break;
                        default:
                            obDruk.ZapamietajZnacznik("XKTH1203", "(brak informacji)");
                            break;
                    }
                    if (panstwo.czyUE)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1205", "członek UE");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1205", "poza UE");
                    }
                    // As for the main country, XKTH1207 is left unset when the country has no
                    // currency symbol.
                    if (panstwo.syWaluty != null && panstwo.syWaluty != "")
                    {
                        waluty = XWykazWalut.DajObiekt(panstwo.syWaluty);

                        if (waluty != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1207", waluty.naWaluty);
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1207", "(brak informacji)");
                        }
                    }
                    // Same rule as XKTH1208: an ISO value of 0 or below prints the missing-data
                    // text.
                    if (panstwo.iSO > 0)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1209", panstwo.iSO.ToString());
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1209", "(brak informacji)");
                    }
                    if (panstwo.wTO)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1211", "członek WTO");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1211", "poza WTO");
                    }
                    if (panstwo.eFTA)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1213", "członek EFTA");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1213", "poza EFTA");
                    }
                    if (panstwo.lDC)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1215", "członek LDC");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1215", "poza LDC");
                    }
                    if (panstwo.dEV)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1217", "członek DEV");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1217", "poza DEV");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1201", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1203", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1205", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1207", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1209", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1211", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1213", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1215", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1217", "(brak informacji)");
                }
            }
            else
            {
                // Without a correspondence record, the main syKraj is looked up again, so tags
                // 1201 to 1217 repeat the main-country results.
                panstwo = XPanstwa.DajObiekt(kth.syKraj);
                if (panstwo != null)
                {
                    obDruk.ZapamietajZnacznik("XKTH1201", panstwo.naPL);
                    switch (panstwo.kontynent)
                    {
                        case "EUR":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Europa");
                            break;
                        case "AFR":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Afryka");
                            break;
                        case "APD":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Ameryka Południowa");
                            break;
                        case "APN":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Ameryka Północna");
                            break;
                        case "ANT":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Antarktyda");
                            break;
                        case "AUS":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Australia z Oceanią");
                            break;
                        case "ASI":
                            obDruk.ZapamietajZnacznik("XKTH1203", "Azja");
                            break;
                        default:
                            obDruk.ZapamietajZnacznik("XKTH1203", "(brak informacji)");
                            break;
                    }
                    if (panstwo.czyUE)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1205", "członek UE");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1205", "poza UE");
                    }
                    if (panstwo.syWaluty != null && panstwo.syWaluty != "")
                    {
                        waluty = XWykazWalut.DajObiekt(panstwo.syWaluty);

                        if (waluty != null)
                        {
                            obDruk.ZapamietajZnacznik("XKTH1207", waluty.naWaluty);
                        }
                        else
                        {
                            obDruk.ZapamietajZnacznik("XKTH1207", "(brak informacji)");
                        }
                    }
                    if (panstwo.iSO > 0)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1209", panstwo.iSO.ToString());
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1209", "(brak informacji)");
                    }
                    if (panstwo.wTO)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1211", "członek WTO");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1211", "poza WTO");
                    }
                    if (panstwo.eFTA)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1213", "członek EFTA");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1213", "poza EFTA");
                    }
                    if (panstwo.lDC)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1215", "członek LDC");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1215", "poza LDC");
                    }
                    if (panstwo.dEV)
                    {
                        obDruk.ZapamietajZnacznik("XKTH1217", "członek DEV");
                    }
                    else
                    {
                        obDruk.ZapamietajZnacznik("XKTH1217", "poza DEV");
                    }
                }
                else
                {
                    obDruk.ZapamietajZnacznik("XKTH1201", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1203", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1205", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1207", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1209", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1211", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1213", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1215", "(brak informacji)");
                    obDruk.ZapamietajZnacznik("XKTH1217", "(brak informacji)");
                }
            }

            // Extra partner information is looked up by fixed keys: "100TerminZaplat" gives
            // payment terms and "200LimitKredytu" gives the credit limit. Each record supplies two
            // values. A missing record fills both tags with the missing-data text.
            infoKth = XSlKthInfo.DajObiekt(kth.sySlow, kth.syKth, "100TerminZaplat");
            // The lookup key is the partner pair plus the fixed info key. info1War goes to the
            // first tag and info2War to the second, both as stored.
            if (infoKth != null)
            {
                obDruk.ZapamietajZnacznik("XKTH1801", infoKth.info1War);
                obDruk.ZapamietajZnacznik("XKTH1802", infoKth.info2War);
            }
            else 
            {
                obDruk.ZapamietajZnacznik("XKTH1801", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1802", "(brak informacji)");
            }

            // Credit-limit values use tags 1804 and 1805. This method does not write tag 1803.
            infoKth = XSlKthInfo.DajObiekt(kth.sySlow, kth.syKth, "200LimitKredytu");
            if (infoKth != null)
            {
                obDruk.ZapamietajZnacznik("XKTH1804", infoKth.info1War);
                obDruk.ZapamietajZnacznik("XKTH1805", infoKth.info2War);
            }
            else
            {
                obDruk.ZapamietajZnacznik("XKTH1804", "(brak informacji)");
                obDruk.ZapamietajZnacznik("XKTH1805", "(brak informacji)");
            }

            #region //GRUPY KTH

            // One dataset is shared by all the list sections below. Each section reads only its
            // own table, filled by the call just before it.
            DSZnaczniki dsPom = new DSZnaczniki();

            // Fills dsPom.XGrSyKth with the group rows of this partner. The loop below walks those
            // rows in table order.
            XGrSyKth.DajWszystkoSySlowSyKth(dsPom, kth.sySlow, kth.syKth);

            // For every list tag, an empty table still stores exactly one row made of
            // placeholders, with the same field count as a real row. Template rows therefore keep
            // their column layout.
            if (dsPom.XGrSyKth.Rows.Count == 0) 
            {
                // Group rows have four fields: symbol 1, symbol 2, name 1, name 2. The empty case
                // leaves both names blank.
                obDruk.ZapamietajZnacznik("XKTH1300", "(brak informacji)|(brak informacji)||");
            }
            else 
            {
                // One XKTH1300 entry is stored per row. For example, symbols "A" and "B", with
                // only the first header found under the name "Grupa A", give "A|B|Grupa A|".
                foreach(DSZnaczniki.XGrSyKthRow wKTH in dsPom.XGrSyKth.Rows)
                {
                    // The first group header is looked up with SyGrKth as both arguments, and the
                    // second with SyGrKth and SyGrKth2.
                    XGrKthNag grupaKTH = XGrKthNag.DajObiekt(wKTH.SyGrKth, wKTH.SyGrKth);
                    XGrKthNag grupaKTH2 = XGrKthNag.DajObiekt(wKTH.SyGrKth, wKTH.SyGrKth2);

                    // The placeholder symbols are always overwritten by the row's symbols just
                    // below. Only a missing group name falls back, and it falls back to an empty
                    // string.
                    string grupa1 = "(brak informacji)";
                    string grupa2 = "(brak informacji)";
                    string grupa1Naz = "";
                    string grupa2Naz = "";

                    grupa1 = wKTH.SyGrKth;
                    grupa2 = wKTH.SyGrKth2;
                    if (grupaKTH != null)
                    {
                        grupa1Naz = grupaKTH.nzGrKth;
                    }
                    if (grupaKTH2 != null)
                    {
                        grupa2Naz = grupaKTH2.nzGrKth;
                    }
                    obDruk.ZapamietajZnacznik("XKTH1300", grupa1 + "|" + grupa2 + "|" + grupa1Naz + "|" + grupa2Naz);
                }
            }

            #endregion

            #region //PKD

            // Reuses dsPom. This call fills its XPKDPodmiot table for the partner pair.
            XPKDPodmiot.DajWszystkoXSlKth(dsPom, kth.sySlow, kth.syKth);

            if (dsPom.XPKDPodmiot.Rows.Count == 0)
            {
                // Five placeholders, matching the five fields of a real row.
                obDruk.ZapamietajZnacznik("XKTH1400", "(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)");
            }
            else 
            {
                // Rok is written with ToString, and Aktywna maps true to "Aktywne" and false to
                // "Nieaktywne". Code, name and description are copied untrimmed.
                foreach (DSZnaczniki.XPKDPodmiotRow wPKD in dsPom.XPKDPodmiot.Rows)
                {
                    // Activity code rows have five fields: code, name, description, year, and
                    // "Aktywne"/"Nieaktywne".
                    obDruk.ZapamietajZnacznik("XKTH1400", wPKD.SyPKD + "|" + wPKD.NaPKD + "|" + wPKD.OpisPKD + "|" + wPKD.Rok.ToString() + "|" + (wPKD.Aktywna ? "Aktywne" : "Nieaktywne"));
                }
            }
            #endregion

            #region //MEDIA

            // Fills dsPom.XMedia with the partner's contact rows.
            XMedia.DajWszystkoSySlowSyKth(dsPom, kth.sySlow, kth.syKth);

            if (dsPom.XMedia.Rows.Count == 0)
            {
                // Ten placeholders, one per field of a real contact row.
                obDruk.ZapamietajZnacznik("XKTH1500", "(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)");
            }
            else
            {
                // Contact rows have ten fields: position, "first last" name, surname, first name,
                // description, content, medium name, group, category and type. The three
                // dictionary names each fall back to the missing-data text on their own.
                foreach (DSZnaczniki.XMediaRow wMedia in dsPom.XMedia.Rows)
                {
                    #region //pobranie lacznie informacji


                    // GrMedia, KategoriaM and SyMedia are the keys for the three lookups. Their
                    // results feed the last three fields: group from naGrMedia, category from opis
                    // and type from naMedia.
                    XMediaInstal infoMediaInstal = XMediaInstal.DajObiekt(wMedia.GrMedia);
                    string grupaMedia = "(brak informacji)";

                    if (infoMediaInstal != null)
                    {
                        grupaMedia = infoMediaInstal.naGrMedia;
                    }

                    XMediaKategorie infoMediaKate = XMediaKategorie.DajObiekt(wMedia.KategoriaM);
                    string kategoriaMedia = "(brak informacji)";

                    if (infoMediaKate != null)
                    {
                        kategoriaMedia = infoMediaKate.opis;
                    }

                    // When the entry is built below, Trim is called on Imie and Nazwisko, so both
                    // columns need values. Stanowisko, Opis, Zawartosc and NaMedia are copied as
                    // stored.
                    XSlMedia infoTypy = XSlMedia.DajObiekt(wMedia.SyMedia);
                    string opcjaMedia = "(brak informacji)";

                    if (infoTypy != null)
                    {
                        opcjaMedia = infoTypy.naMedia;
                    }
                    #endregion
                    // First name and surname are trimmed before joining, so padded values such as
                    // "Jan   " with "Kowalski " give "Jan Kowalski".
                    obDruk.ZapamietajZnacznik("XKTH1500", wMedia.Stanowisko + "|" + wMedia.Imie.Trim() + " " + wMedia.Nazwisko.Trim() + "|" + wMedia.Nazwisko.Trim() + "|" + wMedia.Imie.Trim() + "|" + wMedia.Opis + "|" + wMedia.Zawartosc + "|" + wMedia.NaMedia + "|" + grupaMedia + "|" + kategoriaMedia + "|" + opcjaMedia);
                }
            }

            #endregion

            #region //KONTA

            // Fills dsPom.XKontaBankowe with the partner's bank accounts.
            XKontaBankowe.DajWszystkoSySlowSyKth(dsPom, kth.sySlow, kth.syKth);

            if (dsPom.XKontaBankowe.Rows.Count == 0)
            {
                // Twelve placeholders, one per account field.
                obDruk.ZapamietajZnacznik("XKTH1600", "(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)");
            }
            else
            {
                // Bank account rows have twelve fields, in the order written below. Each
                // dictionary name that is not found is replaced by the missing-data text
                // independently.
                foreach (DSZnaczniki.XKontaBankoweRow wKonto in dsPom.XKontaBankowe.Rows)
                {
                    // Field order: NrBanku, bank name, currency name, country name, NrKonta, and
                    // the account title description. Then "konto główne" or "konto nie główne"
                    // from CzyGlowne, "Aktywne" or "Nieaktywne" from Aktywny, and DataCzas as a
                    // short date. Last come the end date, "tak" or "nie" from KontoIBAN, and the
                    // home-banking program description. The bank itself is looked up by NrBanku.
                    XSlBank zlBank = XSlBank.DajObiekt(wKonto.NrBanku);
                    string nazwaBanku = "(brak informacji)";

                    // The space is added even when a part is empty, so "Bank " with "" gives "Bank
                    // " with a trailing space, and two empty parts give " ".
                    if (zlBank != null)
                    {
                        // Bank name is the two trimmed name parts joined with one space.
                        nazwaBanku = zlBank.nzBank1.Trim() + " " + zlBank.nzBank2.Trim();
                    }

                    // The currency and country lookups use the account's own SyWaluty and SyKraj,
                    // not the partner's country.
                    XWykazWalut infoWal = XWykazWalut.DajObiekt(wKonto.SyWaluty);
                    string nazwaWaluty = "(brak informacji)";

                    if (infoWal != null)
                    {
                        nazwaWaluty = infoWal.naWaluty;
                    }

                    XPanstwa infoKraje = XPanstwa.DajObiekt(wKonto.SyKraj);
                    string nazwaKraju = "(brak informacji)";

                    if (infoKraje != null)
                    {
                        nazwaKraju = infoKraje.naPL;
                    }

                    // The title is keyed by KodTytuluKonta and printed through its opis.
                    XTytulKonta tytulKonta = XTytulKonta.DajObiekt(wKonto.KodTytuluKonta);
                    string nazwaKodTytul = "(brak informacji)";

                    if (tytulKonta != null)
                    {
                        nazwaKodTytul = tytulKonta.opis;
                    }

                    string nazwaProgram = "(brak informacji)";
                    // The home-banking program column can be null. It is checked before the
                    // lookup, and a null value keeps the missing-data text.
                    if(!wKonto.IsHBProgramNull())
                    {
                        // In a typed dataset, reading a null column through its property throws.
                        // HBProgram is therefore read only after IsHBProgramNull returns false,
                        // and IsDoDniaNull guards DoDnia the same way.
                        XSlHBProgram infoProgram = XSlHBProgram.DajObiekt(wKonto.HBProgram);
                        if(infoProgram != null)
                        {
                            nazwaProgram = infoProgram.opis;
                        }
                    }

                    // A null end date prints an empty string. Other dates use the short date
                    // format of the current culture.
                    obDruk.ZapamietajZnacznik("XKTH1600", wKonto.NrBanku + "|" + nazwaBanku + "|" + nazwaWaluty + "|" + nazwaKraju + "|" + wKonto.NrKonta + "|" + nazwaKodTytul + "|" + (wKonto.CzyGlowne ? "konto główne" : "konto nie główne") + "|" + (wKonto.Aktywny ? "Aktywne" : "Nieaktywne") + "|" + wKonto.DataCzas.ToShortDateString() + "|" + (wKonto.IsDoDniaNull() ? "" : wKonto.DoDnia.ToShortDateString()) + "|" + (wKonto.KontoIBAN ? "tak" : "nie") + "|" + nazwaProgram);
                }
            }
            
            #endregion

            #region //NOTATKI

            // Fills dsPom.XNotatnik with the partner's notes.
            XNotatnik.DajWszystkoSySlowSyKth(dsPom, kth.sySlow, kth.syKth);

            if (dsPom.XNotatnik.Rows.Count == 0)
            {
                // Eight placeholders, one per note field.
                obDruk.ZapamietajZnacznik("XKTH1700", "(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)");
            }
            else
            {
                // Note rows have eight fields: the three trimmed note lines joined with spaces,
                // the three lines separately, group, symbol, opening date and
                // "Aktywna"/"Nieaktywna".
                foreach (DSZnaczniki.XNotatnikRow wNotatnik in dsPom.XNotatnik.Rows)
                {
                    // The first field joins the trimmed lines with single spaces even when a line
                    // is empty, so "A ", "" and "C" give "A  C" with two spaces. Trim needs all
                    // three lines to be non-null. DataOtw uses the current culture's short date.
                    obDruk.ZapamietajZnacznik("XKTH1700", wNotatnik.Notatka1.Trim() + " " + wNotatnik.Notatka2.Trim() + " " + wNotatnik.Notatka3.Trim() + "|" + wNotatnik.Notatka1.Trim() + "|" + wNotatnik.Notatka2.Trim() + "|" + wNotatnik.Notatka3.Trim() + "|" + wNotatnik.GrNotatek + "|" + wNotatnik.SyNotatki + "|" + wNotatnik.DataOtw.ToShortDateString() + "|" + (wNotatnik.Aktywna ? "Aktywna" : "Nieaktywna"));
                }
            }

            #endregion

            #region //ZLECENIA

            // Fills dsPom.XSZlec with the partner's orders.
            XSZlec.DajWszystkoSySlowSyKth(dsPom, kth.sySlow, kth.syKth);

            if (dsPom.XSZlec.Rows.Count == 0)
            {
                // Eighteen placeholders match the row layout: SyZlec, NaZlec, period description,
                // NaZlec again, SyGrZlec, group name, the giver text, Opis, SyZak and the plant
                // name. The layout continues with SyStan, state name, DzOtw, DzZam, DzTerminWyk,
                // Status, the OperOtw text from upr.DajOpisUzytkownika, and DataOtw.
                obDruk.ZapamietajZnacznik("XKTH1900", "(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)|(brak informacji)");
            }
            else
            {
                // Cost order rows have eighteen fields. The period, group, plant and cost state
                // are all looked up with the order's period converted to int.
                foreach (DSZnaczniki.XSZlecRow wZlec in dsPom.XSZlec.Rows)
                {
                    // The period description is read without a null check, so every order's period
                    // must exist in the period dictionary.
                    XInfra.XOkresy informacjeOkres = XInfra.XOkresy.DajXOkres(wZlec.OkresO);
                    // The group, plant and state dictionaries are each keyed by the order's period
                    // OkresO together with a symbol, so each symbol is resolved within that
                    // period.
                    XSZlecGrupy infoGrpZlec = XSZlecGrupy.DajObiekt(wZlec.OkresO, wZlec.SyGrZlec);
                    string grupaZlec = "(brak informacji)";

                    if (infoGrpZlec != null)
                    {
                        grupaZlec = infoGrpZlec.naGrZlec;
                    }

                    XZaklady zakladNFK = XZaklady.DajObiekt(wZlec.OkresO, wZlec.SyZak);
                    string nazwaZakladu = "(brak informacji)";

                    if (zakladNFK != null)
                    {
                        nazwaZakladu = zakladNFK.naZak;
                    }

                    XStanKosz stanKoszty = XStanKosz.DajObiekt(wZlec.OkresO, wZlec.SyStan);

                    string stanKoszt = "(brak informacji)";

                    // Dawca true gives "Zleceniodawca zewnętrzny" and false gives "Zleceniodawca
                    // wewnętrzny". DzOtw and DataOtw are always printed through ToShortDateString,
                    // while the two nullable dates are tested first.
                    if (stanKoszty != null)
                    {
                        stanKoszt = stanKoszty.naStan;
                    }
                    // Null closing and deadline dates print the missing-data text rather than an
                    // empty string, unlike the bank account end date.
                    obDruk.ZapamietajZnacznik("XKTH1900", wZlec.SyZlec + "|" + wZlec.NaZlec + "|" + informacjeOkres.opis + "|" + wZlec.NaZlec + "|" + wZlec.SyGrZlec + "|" + grupaZlec + "|" + (wZlec.Dawca ? "Zleceniodawca zewnętrzny" : "Zleceniodawca wewnętrzny") + "|" + wZlec.Opis + "|" + wZlec.SyZak + "|" + nazwaZakladu + "|" + wZlec.SyStan + "|" + stanKoszt + "|" + wZlec.DzOtw.ToShortDateString() + "|" + (wZlec.IsDzZamNull() ? "(brak informacji)" : wZlec.DzZam.ToShortDateString()) + "|" + (wZlec.IsDzTerminWykNull() ? "(brak informacji)" : wZlec.DzTerminWyk.ToShortDateString()) + "|" + wZlec.Status + "|" + upr.DajOpisUzytkownika(wZlec.OperOtw) + "|" + wZlec.DataOtw.ToShortDateString());
                }
            }

            #endregion
        }
    }
}
