/*
 * Resolves where an amount is posted for the partial CntrlGeneratorPK class: the target analytic
 * symbol for a dictionary, and a set of target accounts with multipliers taken from an indicator
 * table. The analytic symbol comes from the basis row's own symbols, from a conversion table for
 * the target period, or straight from the definition. The account split loads the indicator
 * through a cache and gathers its value and symbol rows, either by a function-based calculation or
 * from the rows effective on the label function's date. It then groups account symbols by account
 * and turns each account's values into a fraction. Missing definitions or rows raise
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.GeneratorPK;
using Infra.NFK.Rejestry;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {

        /// <summary>
        /// Parses algZmian and branches on it; every branch either returns an analytic value or
        /// throws, so callers never get an unchecked empty result except in the Wskazanie branch,
        /// which returns jakSlowniki.analityka as stored.
        /// </summary>
        private string UstalAnalitykeWgTlumaczen(DSSchematyGenPKWykonanie.PodstawaRow podstawa, FKEtykietyFunkcjeJakSlowniki jakSlowniki)
        {
            string wynik;
            var algorytmSlownikow = AlgorytmPKEnumParser.Parse(jakSlowniki.algZmian);
            switch (algorytmSlownikow)
            {
                case AlgorytmPKEnum.Podstawa:
                    var sym = podstawa.GetPodstawaSymboleRows().FirstOrDefault(s => s.SySlow == jakSlowniki.sySlowDocelowy);
                    if (sym == null)
                    {
                        throw new InvalidOperationException("Nie odnaleziono symbolu słownika: " + jakSlowniki.sySlowDocelowy + " w definicji konta (podstawy): " + podstawa.Konto);
                    }
                    wynik =sym.Analityka;
                    break;
                case AlgorytmPKEnum.Konwersja:
                    // Konwersja needs okresODocelowy set, since .Value on an empty nullable throws
                    // before any lookup.
                    XTabKonwWyk xTabKonw = XTabKonwWyk.DajObiekt(jakSlowniki.okresODocelowy.Value, jakSlowniki.syTabKonw);
                    if (xTabKonw == null)
                    {
                        throw new InvalidOperationException("Bład tabeli konwersji dla kwoty: " + podstawa.KodFunkcjiEtykiet + " - " +
                            "Nie odnaleziono tabeli konwersji w okresie: " + jakSlowniki.okresODocelowy.Value.ToString() + " i symbolu: " + jakSlowniki.syTabKonw +
                            ", tabela ta została użyta w definicji schematu dla słowników: " + jakSlowniki.sySlowPodstawy + " -> " + jakSlowniki.sySlowDocelowy);
                    }
                    // The table must map exactly from the basis dictionary to the target
                    // dictionary; both sides are checked before the symbol lookup so a mismatched
                    // table cannot yield a value from the wrong dictionary.
                    if (xTabKonw.sySlowAnal != jakSlowniki.sySlowDocelowy)
                    {
                        throw new InvalidOperationException("Bład tabeli konwersji dla kwoty: " + podstawa.KodFunkcjiEtykiet + " i słownika docelowego: " + jakSlowniki.sySlowDocelowy);
                    }

                    if (xTabKonw.sySlow != jakSlowniki.sySlowPodstawy)
                    {
                        throw new InvalidOperationException("Bład tabeli konwersji dla kwoty: " + podstawa.KodFunkcjiEtykiet + " i słownika podstawy: " + jakSlowniki.sySlowPodstawy);
                    }

                    var symPodstawa = podstawa.GetPodstawaSymboleRows().FirstOrDefault(s => s.SySlow == jakSlowniki.sySlowPodstawy);
                    if (symPodstawa == null)
                    {
                        throw new InvalidOperationException("Nie odnaleziono symbolu słownika: " + jakSlowniki.sySlowPodstawy + " w definicji konta (podstawy): " + podstawa.Konto);
                    }

                    // The lookup key is the target period, the table symbol and the analytic value
                    // the basis row holds for the basis dictionary.
                    var anal = XTabKonwSymbole.DajObiekt(jakSlowniki.okresODocelowy, jakSlowniki.syTabKonw, symPodstawa.Analityka);
                    if (anal == null || string.IsNullOrEmpty(anal.analityka))
                    {
                        throw new InvalidOperationException("Nie odnaleziono analityki: " + symPodstawa.Analityka + " w tabeli konwersji: " + xTabKonw.syTabKonw);
                    }
                    wynik = anal.analityka;
                    
                    break;
                case AlgorytmPKEnum.Wskazanie:
                    wynik = jakSlowniki.analityka;
                    break;
                case AlgorytmPKEnum.Wskaznik:
                    // Indicator-driven definitions are not resolved by this method and always
                    // throw here.
                    throw new InvalidOperationException("Dla algorytmu typu wskaźnik należy ustalić analitykę inną metodą");
                default:
                    throw new InvalidOperationException("Nieznany algorytm: " + algorytmSlownikow);
            }
            return wynik;
        }


        /// <summary>
        /// Returns one KontoMnoznik per account that receives a non-zero share of the indicator;
        /// jakKonta must carry a non-blank wskaznik and a syTabWsk, and okresO must be set.
        /// </summary>
        private KontoMnoznik[] UstalPoczatkoweKontaDoceloweWgTabWsk(FKEtykietyFunkcjeJakKonta jakKonta, ZnakiSpecjalneKonta znakiKontaOkresO, DefinicjaPlanuKont planKontOkresO)
        {
            if (!jakKonta.wskaznik.HasValue || jakKonta.wskaznik.Value==' ' || string.IsNullOrEmpty(jakKonta.syTabWsk))
            {
                throw new InvalidOperationException("Ta metoda służy do wyliczenia kont docelowych wg wskaźnika. Przekazana definicja nie ma zdefiniowanego wskaźnika. Konto podstawy: " + jakKonta.kontoPodstawy);
            }
            var wskWyk = DajWskaznikZCache(jakKonta.okresO.Value, jakKonta.syTabWsk);
            XTabWskWart[] wartsWsk;
            XTabWskSymbole[] symbWsk;
            //Zgodnie z ustaleniami relizujemy oblicznia dla funkcji postaci: FWS, FWP oraz FW a także WS, WP
            if (wskWyk.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase))
            {
                // Function-based kinds fill both out arrays from the calculation; the total to
                // divide is computed below from these values rather than read from the indicator.
                UstalAnalitykiWgFunkcjiTabWskCache(
                    wskWyk,
                    null,
                    planKontOkresO,
                    znakiKontaOkresO,
                    out wartsWsk,
                    out symbWsk);
            }
            else
            {
                // For WS and WP kinds the effective date comes from the label function, so the
                // rows used match that function's validity.
                var funkJakWskaznik = DajFunkcjeZCache(jakKonta.okresO.Value, jakKonta.grupaEtykiet, jakKonta.kodFunkcjiEtykiet);
                var dzienObowOd = DajDzienObowOdDlaWskaznikaWgFunkcjiEtykiety(funkJakWskaznik);
                wartsWsk = XTabWskWart.DajWszystkoDlaWskaznika(wskWyk.okresO.Value, wskWyk.syTabWsk, new DataSet()).Tables[0].Rows.Cast<DataRow>().Select(wartRow => XTabWskWart.DataRow2XTabWskWart(wartRow)).ToArray();
                // Only value rows whose obowOd is on or before the label function's effective day
                // are considered, and the latest such date is taken. If no row qualifies, no
                // values are selected and the result is empty.
                var wartObowOd = wartsWsk.Where(wart => wart.obowOd.Value <= dzienObowOd).Select(wart => wart.obowOd.Value).DefaultIfEmpty(DateTime.MinValue).Max();
                wartsWsk = wartsWsk.Where(wart => wart.obowOd == wartObowOd).ToArray();
                // Symbols are filtered by the same obowOd as the values, keeping both arrays from
                // one version of the table.
                symbWsk = XTabWskSymbole.DajWszystkoDlaWskaznika(wskWyk.okresO.Value, wskWyk.syTabWsk, new DataSet()).Tables[0].Rows.Cast<DataRow>().Select(wartRow => XTabWskSymbole.DataRow2XTabWskSymbole(wartRow)).ToArray().
                    Where(sym => sym.obowOd == wartObowOd).ToArray();
            }
            // Only symbols of the account kind count; each account gets the distinct lpWartWsk
            // numbers linked to it, so a value linked twice to one account is counted once.
            var konta = symbWsk.Where(wartSymb => string.Equals(wartSymb.rodzajSymb, WskaznikRodzajSymboluKonto, StringComparison.CurrentCultureIgnoreCase)).GroupBy(wartSymb => wartSymb.konto).Select(grupaWgKonta => new { Konto = grupaWgKonta.Key, LpWartosci = grupaWgKonta.Select(g => g.lpWartWsk).Distinct().ToArray() });
            if (wskWyk.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase))
            {
                // Values 30 and 70 give a total of 100 here, so accounts linked to them get 0.3
                // and 0.7.
                wskWyk.wartDoPodzialu = wartsWsk.Sum(w => w.wartWsk.Value);
            }

            //ustalam nalenienia do poszczególnych kont
            var wynik = new List<KontoMnoznik>();
            foreach (var kontaIWartosci in konta)
            {
                var wartosciDlaKonta = wartsWsk.Where(w => kontaIWartosci.LpWartosci.Contains(w.lpWartWsk)).ToArray();
                decimal mnoznik;
                if (wskWyk.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase))
                {
                    mnoznik = wartosciDlaKonta.Sum(w => w.wartWsk.Value) / wskWyk.wartDoPodzialu.Value;
                }
                else if (wskWyk.rodzajWsk.Length >= 2 && wskWyk.rodzajWsk[1] == 'W')
                {
                    // Second letter W divides by the wartDoPodzialu stored on the indicator; a
                    // null value throws, and a zero total raises DivideByZeroException.
                    mnoznik = wartosciDlaKonta.Sum(w => w.wartWsk.Value) / wskWyk.wartDoPodzialu.Value;
                }
                else if (wskWyk.rodzajWsk.Length >= 2 && wskWyk.rodzajWsk[1] == 'P')
                {
                    // Second letter P treats values as percentages: procWsk 25 and 15 on one
                    // account give 0.4.
                    mnoznik = wartosciDlaKonta.Sum(w => w.procWsk.Value) / 100;
                }
                else
                {
                    throw new InvalidOperationException("Niepoprawny rodzaj wartości wskaźnika: " + wskWyk.rodzajWsk);
                }
                // Accounts whose share works out to zero are left out of the result.
                if (mnoznik != 0)
                {
                    wynik.Add(new KontoMnoznik(kontaIWartosci.Konto, mnoznik));
                }
            }
            return wynik.ToArray();
        }

    }
}
