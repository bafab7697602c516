/*
 * Splits free-text counterparty text into two 60-character name lines, a postal code, a street and
 * a city, all inside one constructor that fills nazwaKth1, nazwaKth2, kodPoczt, ulica and miasto.
 * Text starting with a pipe is read as pipe-delimited lines; other text is cut at fixed
 * 60-character boundaries. A code shaped like two digits, hyphen, three digits anchors the search:
 * the city follows it and the street follows UL. before it. Fallbacks look again for a street when
 * the first pass finds none, and the street is finally cut to 20 characters.
 */
namespace Infra.NFK.Wyciagi
{
    using Infra;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Infra.Formy;
    using System.Linq;
    using C1.Win.C1TrueDBGrid;

    public partial class CntrlWyciagi
    {

        // ----------------
        // funkcje pomocnicze
        // ----------------

        /// <summary>
        /// Podział nazwy kontrahenta na dwa wiersze i wyłuskanie kodu pocztowego oraz ulicy
        /// </summary>
        internal partial class ImportKontrahentWyciagu
        {
            /// <summary>
            /// Pipe-form input must hold at least three pipes, as in |A|B|, or a later Substring
            /// throws.
            /// </summary>
            internal ImportKontrahentWyciagu(string pKontrahent)
            {
                if (!pKontrahent.StartsWith("|"))
                {
                    List<int> lIdx = new List<int>();
                    for (int i = 0; i < pKontrahent.Length; i++)
                    {
                        if (pKontrahent[i] == '-') { lIdx.Add(i); }
                    }
                    // Hyphens become spaces from the left until only the last two remain, so
                    // A-B-C-12-345 turns into A B C-12-345; the replacement keeps the length, so
                    // the stored indices stay valid.
                    if (lIdx.Count > 2)
                    {
                        for (int i = 0; i < lIdx.Count - 2; i++)
                        {
                            pKontrahent = pKontrahent.Substring(0, lIdx[i]) + " " +
                                        pKontrahent.Substring(lIdx[i] + 1);
                        }
                    }
                }

                // The padding lets both 60-character Substring calls succeed on short text, while
                // anything past 120 characters is dropped; only the padding is uppercased, so the
                // replacement below matches only text already in upper case.
                string napisNazwy = pKontrahent + "".PadRight(120).ToUpper();
                if (napisNazwy.Contains("IERZYN-KO"))
                {
                    napisNazwy = napisNazwy.Replace("IERZYN-KO", "IERZYN KO");
                }
                nazwaKth1 = napisNazwy.Substring(0, 60);
                nazwaKth2 = napisNazwy.Substring(60, 60);

                kodPoczt = "";
                ulica = "";
                miasto = "";

                Regex rgx = new Regex(@"[0-9]{2}-[0-9]{3}", RegexOptions.IgnoreCase);
                MatchCollection mCol = rgx.Matches(napisNazwy);
                if (mCol.Count > 0)
                {
                    kodPoczt = mCol[0].Value;
                }
                // With two or more matches the second wins, e.g. 12-345 then 67-890 gives 67-890.
                if (mCol.Count > 1)
                {
                    kodPoczt = mCol[1].Value;
                }
                // The first hyphen of a line becomes a space unless a digit precedes it; a hyphen
                // at index 0 makes Substring(-1) throw, and the empty catch leaves the line
                // unchanged.
                if (nazwaKth1.Contains("-"))
                {
                    try
                    {
                        if (!char.IsDigit(nazwaKth1.Substring(nazwaKth1.IndexOf("-") - 1)[0]))
                        {
                            nazwaKth1 = nazwaKth1.Substring(0, nazwaKth1.IndexOf("-")) +
                            " " + nazwaKth1.Substring(nazwaKth1.IndexOf("-") + 1);
                        }
                    }
                    catch { }
                }
                if (nazwaKth2.Contains("-"))
                {
                    try
                    {
                        if (!char.IsDigit(nazwaKth2.Substring(nazwaKth2.IndexOf("-") - 1)[0]))
                        {
                            nazwaKth2 = nazwaKth2.Substring(0, nazwaKth2.IndexOf("-")) +
                            " " + nazwaKth2.Substring(nazwaKth2.IndexOf("-") + 1);
                        }
                    }
                    catch { }
                }

                // The pipe form replaces the fixed-width lines with the first two pipe-delimited
                // fields, uppercased.
                if (pKontrahent.StartsWith("|"))
                {
                    napisNazwy = napisNazwy.Substring(1).ToUpper();
                    nazwaKth1 = napisNazwy.Substring(0, napisNazwy.IndexOf("|"));
                    napisNazwy = napisNazwy.Substring(napisNazwy.IndexOf("|") + 1);
                    nazwaKth2 = napisNazwy.Substring(0, napisNazwy.IndexOf("|"));
                    napisNazwy = "";
                }

                string nazwa1do1 = (nazwaKth1 + nazwaKth2).Replace("|", " ");

                // Walks hyphens left to right, testing the six characters from two before each
                // hyphen for digits at positions 0, 1 and 4; the first hit ends the loop.
                while (nazwa1do1.Contains("-"))
                {
                    int idx = nazwa1do1.IndexOf("-");
                    if (nazwa1do1.Length >= idx + 4 && idx > 1)
                    {
                        napisNazwy = nazwa1do1.Substring(idx - 2, 6);
                        if (char.IsDigit(napisNazwy[0]) && char.IsDigit(napisNazwy[1]) && char.IsDigit(napisNazwy[4]))
                        {
                            int idxUl = nazwa1do1.ToUpper().IndexOf("UL.");

                            miasto = nazwa1do1.Substring(nazwa1do1.IndexOf(napisNazwy) + 6).Trim();
                            if (idxUl >= 0 && idxUl < idx)
                            {
                                // The length stops just before the code: for UL.LIPOWA 5 12-345,
                                // idxUl 0 and idx 14 give start 3, length 9, trimmed to LIPOWA 5.
                                ulica = nazwa1do1.Substring(idxUl + 3, idx - idxUl - 5).Trim();
                                napisNazwy = nazwa1do1.Substring(0, idxUl) + "".PadRight(120);
                                if (!pKontrahent.StartsWith("|"))
                                {
                                    nazwaKth1 = napisNazwy.Substring(0, 60).Trim();
                                    nazwaKth2 = napisNazwy.Substring(60, 60).Trim();
                                }
                                break;
                            }
                            break;
                        }
                    }
                    // Each miss cuts the text after the hyphen, so idx and idxUl in the next pass
                    // are relative to the shorter string.
                    nazwa1do1 = nazwa1do1.Substring(idx + 1);
                }

                if (ulica == "")
                {
                    // A street may trail the city: WARSZAWA UL. LIPOWA 5 splits into city WARSZAWA
                    // and street LIPOWA 5.
                    napisNazwy = " " + miasto.ToUpper() + "  ";
                    if (napisNazwy.Contains("UL."))
                    {
                        ulica = napisNazwy.Substring(napisNazwy.IndexOf("UL.") + 3).Trim();
                        miasto = napisNazwy.Substring(0, napisNazwy.IndexOf("UL.")).Trim();
                    }
                }
                if (ulica == "")
                {
                    if (kodPoczt == "")
                    {
                        // Checks only digits at positions 0, 1 and 4 around the last hyphen, a
                        // looser shape than the regex; the six added spaces keep Substring in
                        // range near the end.
                        int idx = pKontrahent.LastIndexOf("-");
                        if (pKontrahent.Length >= idx + 3 && idx > 1)
                        {
                            napisNazwy = pKontrahent.ToUpper() + "      ";
                            napisNazwy = napisNazwy.Substring(idx - 2, 6);
                            if (char.IsDigit(napisNazwy[0]) && char.IsDigit(napisNazwy[1]) && char.IsDigit(napisNazwy[4]))
                            {
                                kodPoczt = napisNazwy;
                            }
                        }
                    }

                    // Spaces are removed first, so UL. LIPOWA 5 12-345 yields LIPOWA512-345, then
                    // LIPOWA5 after cutting at the code.
                    napisNazwy = pKontrahent.ToUpper().Replace(" ", "");
                    if (napisNazwy.Contains("UL."))
                    {
                        ulica = napisNazwy.Substring(napisNazwy.IndexOf("UL.") + 3).Trim();
                        if (kodPoczt != "" && ulica.Contains(kodPoczt))
                        {
                            ulica = ulica.Substring(0, ulica.IndexOf(kodPoczt));
                        }
                    }
                }
                // usunięcie przedrostka UL. z nazwy ulicy
                napisNazwy = ulica.ToUpper() + "  ";
                // Drops everything up to and including the first UL., uppercasing the rest;
                // without UL. the street is left as is.
                if (napisNazwy.Contains("UL."))
                {
                    ulica = napisNazwy.Substring(napisNazwy.IndexOf("UL.") + 3).Trim();
                }

                // korekta dla Kędzierzyna Koźla
                if (pKontrahent.Replace(" ", "").Contains("DZIERZYN"))
                {
                    if (miasto.ToUpper().Contains("KOŹLE"))
                    {
                        miasto = "KĘDZIERZYN KOŹLE";
                    }
                    else
                    {
                        miasto = "KĘDZIERZYN KOŹLE";
                    }
                }
                // Caps the street at 20 characters, then trims.
                ulica = ulica.PadRight(20).Substring(0, 20).Trim();
            }
        }

    }

}
