/*
 * Turns an indicator table into target accounts with multipliers, splitting a target account
 * across analytic codes in proportion to the indicator's values. The main method first gets the
 * indicator's values and symbols. For kinds starting with "F" they are derived from a turnover
 * function's account amounts through a 30-second sliding cache; otherwise they are the stored
 * values for the latest validity date not after the function's date. It then drops values whose
 * symbols conflict with the target account in three passes, groups the survivors by analytic code
 * of the target dictionary and turns each group into a ratio. Each non-zero ratio becomes an
 * account built from the target account plus that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Infra.XInfra;

using Infra.Typy;
using Infra.Bezpieczenstwo;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.Formy;
using System.Runtime.Caching;

namespace Infra.NFK.GeneratorPK {
    public partial class CntrlGeneratorPK {

        /// <summary>
        /// Returns one multiplier per analytic code of the target dictionary found among surviving
        /// values, or an empty array when none survive. jakSlownikiWszystkie supplies the other
        /// mappings of the same indicator table; their dictionaries decide which target-account
        /// segments a value's symbols must match.
        /// </summary>
        private KontoMnoznik[] UstalAnalitykeWgTabWsk(string kontoDocelowe, ZnakiSpecjalneKonta znakiKontaOkresODocelowy, DefinicjaPlanuKont planKontOkresODocelowy, FKEtykietyFunkcjeJakSlowniki jakSlowniki, FKEtykietyFunkcjeJakSlowniki[] jakSlownikiWszystkie) {
            // The indicator is looked up by the target period and the indicator table symbol. Its
            // kind decides both how values are obtained and how ratios are computed below.
            XTabWskWyk wskaznik = DajWskaznikZCache((int)jakSlowniki.okresODocelowy, jakSlowniki.syTabWsk);

            XTabWskWart[] wartosci;
            XTabWskSymbole[] symbole;
            // Function-based kinds have no stored values: values and symbols are derived from the
            // function's account amounts, all dated today, so no validity-date filtering happens
            // in this branch.
            if (wskaznik.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase)) {
                UstalAnalitykiWgFunkcjiTabWskCache(wskaznik, jakSlowniki.sySlowDocelowy, planKontOkresODocelowy, znakiKontaOkresODocelowy,out wartosci, out symbole);
            } else {
                FKEtykietyFunkcjeWyk funkcja= DajFunkcjeZCache((int)jakSlowniki.okresO, jakSlowniki.grupaEtykiet, jakSlowniki.kodFunkcjiEtykiet);
                // The stored branch uses the function for the source period (okresO, not
                // okresODocelowy) only to get the reference date for choosing a value set.
                DateTime dzienObowOd = dzienObowOd = DajDzienObowOdDlaWskaznikaWgFunkcjiEtykiety(funkcja);
                
                // Loads every stored value of the indicator for all validity dates; the date
                // filter follows.
                XTabWskWart[] wszystkieWartosci = XTabWskWart.DajWszystkoDlaWskaznika(wskaznik.okresO.Value, wskaznik.syTabWsk, new System.Data.DataSet()).Tables[0].Rows.Cast<System.Data.DataRow>().Select(wartRow => XTabWskWart.DataRow2XTabWskWart(wartRow)).ToArray();

                // Picks the latest validity date not after the function's date; if no value
                // qualifies, no values are selected and the result is empty.
                DateTime wartObowOd = wszystkieWartosci.Where(wart => wart.obowOd.Value <= dzienObowOd).Select(wart => wart.obowOd.Value).DefaultIfEmpty(DateTime.MinValue).Max();
                wartosci = wszystkieWartosci.Where(wart => wart.obowOd == wartObowOd).ToArray();
                // Symbols are cut to the same validity date so they line up with the chosen values
                // through lpWartWsk.
                symbole = XTabWskSymbole.DajWszystkoDlaWskaznika(wskaznik.okresO.Value, wskaznik.syTabWsk, new System.Data.DataSet()).Tables[0].Rows.Cast<System.Data.DataRow>().Select(wartRow => XTabWskSymbole.DataRow2XTabWskSymbole(wartRow)).ToArray().Where(sym => sym.obowOd == wartObowOd).ToArray();
            }
            //sprawdzenie wskaznikow
            IEnumerable<int> lpWartosciZaliczonePoSpr1 =
                symbole.Where(wartSymbol => 
                    string.Equals(wartSymbol.rodzajSymb, WskaznikRodzajSymboluSlownik, StringComparison.CurrentCultureIgnoreCase) &&
                    string.Equals(wartSymbol.sySlow, jakSlowniki.sySlowDocelowy, StringComparison.CurrentCultureIgnoreCase))
                    .Select(wartSymbol => (int)wartSymbol.lpWartWsk);
            // Pass 1: only values with a dictionary symbol for the target dictionary can yield an
            // analytic code. Distinct collapses values that carry several such symbols.
            int[] lpWartosciZaliczonePoSpr1Arr = lpWartosciZaliczonePoSpr1.Distinct().ToArray();

            // Symbols of values that failed pass 1 are removed, so later passes see only
            // candidates.
            symbole = symbole.Where(wartSymb => lpWartosciZaliczonePoSpr1Arr.Contains(wartSymb.lpWartWsk.Value)).ToArray();//odrzucenie duplikujacych sie

            List<int> lpWartosciZaliczonePoSpr2 = new List<int>(lpWartosciZaliczonePoSpr1Arr);
            // Pass 2: a value with an account symbol stays only if the target account equals that
            // account or lies beneath it, starting with the account plus the separator. With
            // separator '-', symbol 401 keeps target 401-05 but drops 4010-05. One mismatching
            // account symbol is enough to drop the value; values without account symbols are
            // untouched.
            foreach (XTabWskSymbole konto in symbole) {
                if (string.Equals(konto.rodzajSymb, WskaznikRodzajSymboluKonto, StringComparison.CurrentCultureIgnoreCase) && lpWartosciZaliczonePoSpr2.Contains(konto.lpWartWsk.Value)) {
                    if (kontoDocelowe != konto.konto) {
                        if (!kontoDocelowe.StartsWith(konto.konto+ znakiKontaOkresODocelowy.ZnakRozdzielajacy.ToString())) {
                            lpWartosciZaliczonePoSpr2.Remove(konto.lpWartWsk.Value);
                        }
                    }

                }
            }
            symbole = symbole.Where(wartSymb => lpWartosciZaliczonePoSpr2.Contains(wartSymb.lpWartWsk.Value)).ToArray();//odrzucenie konta nadrzednego (wiazacego lub niewiazacego)

            List<int> lpWartosciZaliczonePoSpr3 = new List<int>(lpWartosciZaliczonePoSpr2);
            // Symbols are grouped per value so pass 3 can find each value's symbol for a given
            // dictionary.
            var wartosciIWskazniki = symbole.GroupBy(wartSymb => wartSymb.lpWartWsk.Value).Select(grupa => new { LpWartWsk = grupa.Key, Symbole = grupa.ToArray() }).ToArray();
            // Segments of the target account and the dictionary at each of its levels; the loop
            // below indexes both by level, so they are expected to have equal length.
            var kontoWartoscAnalityka = XTPKOpis.Split(kontoDocelowe, znakiKontaOkresODocelowy, false);
            var slownikiKontaWDocelowym = planKontOkresODocelowy.DajSlownikiKontaNaWszystkichPoziomach(kontoDocelowe);
            // Dictionaries whose segments must match come from every mapping of the same indicator
            // table that uses the Wskaznik algorithm.
            string[] zaznaczoneJakoSlownikiWskUstalAnalityk =
                jakSlownikiWszystkie.Select(js => new { js=js, algorytm=AlgorytmPKEnumParser.Parse (js.algZmian) })
                .Where(a=>a.algorytm == AlgorytmPKEnum.Wskaznik && a.js.syTabWsk == jakSlowniki.syTabWsk)
                .Select(a=>a.js.sySlowDocelowy).ToArray();
                
            if (wskaznik.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase)) {
                // For function-based kinds, the base dictionaries of the function's mappings using
                // WezDoWsk are added to the list as well.
                string[] zaznaczoneJakoSlownikiWskBazy = DajJakSlownikiWykazuKwot(wskaznik.okresO.Value, wskaznik.grupaEtykiet, wskaznik.kodFunkcjiEtykiet, true).Select(js => new { js = js, algorytm = AlgorytmPKEnumParser.Parse(js.algZmian) })
                .Where(a => a.algorytm == AlgorytmPKEnum.WezDoWsk)
                .Select(a => a.js.sySlowPodstawy).ToArray();
                zaznaczoneJakoSlownikiWskUstalAnalityk = zaznaczoneJakoSlownikiWskUstalAnalityk.Union(zaznaczoneJakoSlownikiWskBazy).Distinct().ToArray();
            }
            // Pass 3: at each target level whose dictionary is listed, a value whose symbol for
            // that dictionary has a different analytic code (case-insensitive) is dropped; a value
            // with no symbol for that dictionary is kept. Example: target 401-05-X with dictionary
            // D at the level holding 05 drops a value whose D symbol has code 07.
            for (int i=0;i<kontoWartoscAnalityka.Length;i++){
                if(!string.IsNullOrEmpty(slownikiKontaWDocelowym[i])){
                    string sySlow = slownikiKontaWDocelowym[i];
                    if (zaznaczoneJakoSlownikiWskUstalAnalityk.Contains(sySlow)) {
                        string kontoDocelowyOAnalityce = kontoWartoscAnalityka[i];

                        foreach (var wartIWsk in wartosciIWskazniki) {
                            if (lpWartosciZaliczonePoSpr3.Contains(wartIWsk.LpWartWsk)) {
                                var symWartStowna = wartIWsk.Symbole.Where(wartSymb => string.Equals(wartSymb.rodzajSymb, WskaznikRodzajSymboluSlownik, StringComparison.CurrentCultureIgnoreCase) && wartSymb.sySlow == sySlow).FirstOrDefault();
                                if (symWartStowna != null) {
                                    if (!string.Equals(symWartStowna.analityka, kontoDocelowyOAnalityce, StringComparison.CurrentCultureIgnoreCase)) {
                                        lpWartosciZaliczonePoSpr3.Remove(wartIWsk.LpWartWsk);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // Symbols and values are both cut to the survivors of all three passes.
            symbole = symbole.Where(wartSymb => lpWartosciZaliczonePoSpr3.Contains(wartSymb.lpWartWsk.Value)).ToArray();//odrzucenie analityk
            wartosci = wartosci.Where(wart => lpWartosciZaliczonePoSpr3.Contains(wart.lpWartWsk.Value)).ToArray();//odrzucenie analityk

            // Surviving target-dictionary symbols are grouped by analytic code; a value carrying
            // symbols for several codes counts toward each of them.
            var grupyWedlugAnalityki = symbole.Where(wartSymb => string.Equals(wartSymb.rodzajSymb, WskaznikRodzajSymboluSlownik, StringComparison.CurrentCultureIgnoreCase) && string.Equals(wartSymb.sySlow, jakSlowniki.sySlowDocelowy, StringComparison.CurrentCultureIgnoreCase)).GroupBy(wartSymb => wartSymb.analityka).Select(grupaWgAnalityki => new { Analityka = grupaWgAnalityki.Key, LpWartWskConds = grupaWgAnalityki.Select(g => g.lpWartWsk).Distinct().ToArray() });
           
            // For function-based kinds the divisor is the total of all surviving values, written
            // onto the indicator object. If each value has exactly one code, the ratios therefore
            // add up to 1.
            if (wskaznik.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase)) {
                wskaznik.wartDoPodzialu = wartosci.Sum(w => (decimal)w.wartWsk);
            }
            List<KontoMnoznik> kontaMnoznikiList = new List<KontoMnoznik>();
            foreach (var analitykaIWartosci in grupyWedlugAnalityki) {
                var wartosciAnalityki = wartosci.Where(w => w.lpWartWsk != null && analitykaIWartosci.LpWartWskConds.Contains(w.lpWartWsk.Value));
                decimal stosunek;
                // Example for kind F: survivors 300 under code A and 100 under B give A 0.75 and B
                // 0.25. Otherwise the second character chooses between stored amounts ('W',
                // divided by the indicator's own wartDoPodzialu) and stored percentages ('P', so
                // 40 becomes 0.40). Any other kind throws.
                if (wskaznik.rodzajWsk.StartsWith("F", StringComparison.CurrentCultureIgnoreCase)) { //F-WW-PK; D-WW-PK.
                    stosunek = wartosciAnalityki.Sum(w => (decimal)w.wartWsk) / (decimal)wskaznik.wartDoPodzialu;
                } else if (wskaznik.rodzajWsk.Length>=2 && wskaznik.rodzajWsk[1] == 'W') {//PP-WW-PK; PK-WW-PK
                    stosunek = wartosciAnalityki.Sum(w => (decimal)w.wartWsk) / (decimal)wskaznik.wartDoPodzialu;
                } else if (wskaznik.rodzajWsk.Length>=2 && wskaznik.rodzajWsk[1] == 'P') {//PP-WP-PK; PK-WP-PK
                    stosunek = wartosciAnalityki.Sum(w => (decimal)w.procWsk) / 100M;
                } else {
                    throw new InvalidOperationException("Niepoprawny rodzaj wartości wskaźnika: " + wskaznik.rodzajWsk);
                }
                // Codes with a zero ratio produce no account, so the result can be shorter than
                // the number of groups.
                if (stosunek != 0) {
                    kontaMnoznikiList.Add(new KontoMnoznik(planKontOkresODocelowy.DodajCzlonDoKonta(kontoDocelowe, analitykaIWartosci.Analityka), stosunek));
                }
            }
            return kontaMnoznikiList.ToArray();
        }

        /// <summary>
        /// Caches the derived values and symbols per period, indicator table, target dictionary and
        /// plan period. Each entry expires 30 seconds after its last access, and within that window
        /// every caller gets the same arrays.
        /// </summary>
        private void UstalAnalitykiWgFunkcjiTabWskCache(XTabWskWyk wskaznik, string sySlowDocelowy, DefinicjaPlanuKont planKontOkresOFunkcji, ZnakiSpecjalneKonta znakiKontaOkresOFunkcji, out XTabWskWart[] wartosci, out  XTabWskSymbole[] symbole) {
            // A null target dictionary is keyed as the text "null".
            string kl = "UstalAnalitykiWgFunkcjiTabWsk|" + wskaznik.okresO.Value.ToString() + "|" + wskaznik.syTabWsk + "|" + (sySlowDocelowy ?? "null") + "|" + planKontOkresOFunkcji.OkresO.ToString();

            object[] cachedValue = this.schematGenPKCache[kl] as object[];
            if (cachedValue == null) {
                UstalAnalitykiWgFunkcjiTabWsk(wskaznik, sySlowDocelowy, planKontOkresOFunkcji, znakiKontaOkresOFunkcji, out wartosci, out symbole);
                cachedValue = new object[]{wartosci, symbole};
                CacheItem ci = new CacheItem(kl, cachedValue);
                CacheItemPolicy ip = new CacheItemPolicy();
                ip.SlidingExpiration = TimeSpan.FromSeconds(30);
                this.schematGenPKCache.Set(ci, ip);
                return;
            } else {
                wartosci = (XTabWskWart[]) cachedValue[0];
                symbole = (XTabWskSymbole[]) cachedValue[1];
            }
        }

        /// <summary>
        /// Builds one indicator value per postable account with a non-zero turnover amount,
        /// numbered from 1, dated today, with percentage 100. It also builds symbols describing
        /// each account's segments and linked to that value by its number.
        /// </summary>
        private void UstalAnalitykiWgFunkcjiTabWsk(XTabWskWyk wskaznik, string sySlowDocelowy, DefinicjaPlanuKont planKontOkresOFunkcji, ZnakiSpecjalneKonta znakiKontaOkresOFunkcji, out XTabWskWart[] wartosci, out XTabWskSymbole[] symbole) {
            // The kind is split on '|'. A second part "S-ALL" turns every dictionary segment into
            // a symbol, not only the target dictionary's. A third part "K" adds an account symbol
            // for the account's leading non-dictionary segments. A kind with fewer than three
            // parts fails on this indexing.
            string[] tabelaWskParamModyfik = wskaznik.rodzajWsk.Split(new char[] { '|' });
            bool sAll = string.Equals(tabelaWskParamModyfik[1], "S-ALL", StringComparison.CurrentCultureIgnoreCase);
            bool kontoNadrzedne = string.Equals(tabelaWskParamModyfik[2], "K", StringComparison.CurrentCultureIgnoreCase);

            FKEtykietyFunkcjeWyk funkcja = DajFunkcjeZCache((int)wskaznik.okresO, wskaznik.grupaEtykiet, wskaznik.kodFunkcjiEtykiet);

            KontoKwota[] kontaKwoty;
            switch (funkcja.typFunkcji) {
                // Turnovers: only postable accounts, taking KwotaZest1 of the first amount and
                // skipping zero amounts.
                case 'O': {
                        DSFKDekrety dekrety;
                        kontaKwoty = 
                            UstalObrotyWgFunkcji(funkcja, out dekrety)
                            .Where(o => o.DaneKonta.Ksiegowalny)
                            .Select(o => new { o = o, kwota = o.Kwoty[0].KwotaZest1 })
                            .Where(a => a.kwota != 0.0M)
                            .Select(a => new KontoKwota(a.o.DaneKonta, a.kwota)).ToArray();
                        break;
                    }
                case 'R':
                    throw new NotImplementedException("Typ funkcji Rozrachunek nie jest jeszcze oprogramowany");
                // Any other type throws, naming the type together with its description when
                // DajTypyFunkcji knows it.
                default:
                    KodOpis tf = DajTypyFunkcji().Where(f => f.Kod == funkcja.typFunkcji.ToString()).FirstOrDefault();
                    throw new InvalidOperationException("Nieobsługiwany typ funkcji: " + (tf == null ? funkcja.typFunkcji.ToString() : tf.KodIOpis) + ". Jedynie funkcje typu Obroty i Salda lub Rozrachunki mogą być wykorzystane w wyliczaniu wartości wskaźnika.");
            }
            DateTime dataWartosci = DateTime.Today;
            List<XTabWskSymbole> symbolListTemp = new List<XTabWskSymbole>();
            wartosci = new XTabWskWart[kontaKwoty.Length];
            for (int i = 0; i < kontaKwoty.Length; i++) {
                KontoKwota kontoKwota = kontaKwoty[i];
                XTabWskWart wartoscWsk = new XTabWskWart(wskaznik.okresO, wskaznik.syTabWsk, dataWartosci, i + 1, "", "", "W", kontoKwota.Kwota, 100, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                wartosci[i] = wartoscWsk;
                bool kontoNadrzDodano = false;
                string[] strKonto = XTPKOpis.Split(kontoKwota.Konto.Konto, znakiKontaOkresOFunkcji, false);
                string[] slownikKonta = planKontOkresOFunkcji.DajSlownikiKontaNaWszystkichPoziomach(kontoKwota.Konto.Konto);
                int lpSym = 0;
                // Levels are walked from the last segment to the first, so lpSym numbers the
                // symbols from the deepest level upward.
                for (int j = strKonto.Length - 1; j >= 0; j--) {
                    if (string.IsNullOrEmpty(slownikKonta[j])) {
                        // Once per account, the first level without a dictionary adds the parent
                        // account symbol, joining segments from the start up to the first level
                        // that has a dictionary. Example: segments 401, 01, ABC with a dictionary
                        // only at ABC and separator '-' give 401-01. If the first level has a
                        // dictionary, the parent is empty.
                        if (kontoNadrzedne) {
                            if (!kontoNadrzDodano) {
                                StringBuilder budowaniekontaNadrz = new StringBuilder();
                                for(int k=0;k<slownikKonta.Length;k++){
                                    if(!string.IsNullOrEmpty(slownikKonta[k])){
                                        break;
                                    }
                                    if(budowaniekontaNadrz.Length>0){
                                        budowaniekontaNadrz.Append(znakiKontaOkresOFunkcji.ZnakRozdzielajacy);
                                    }
                                    budowaniekontaNadrz.Append(strKonto[k]);
                                }
                                symbolListTemp.Add(new XTabWskSymbole(wartoscWsk.okresO, wartoscWsk.syTabWsk, wartoscWsk.obowOd, wartoscWsk.lpWartWsk, ++lpSym, "", "", WskaznikRodzajSymboluKonto, budowaniekontaNadrz.ToString(), null, null, null, upr.Login, DateTime.Now, upr.Login, DateTime.Now));
                                kontoNadrzDodano = true;
                            }
                        }
                        continue;
                    }
                    // A dictionary level becomes a symbol that carries the dictionary and the
                    // segment as analytic code when it matches the target dictionary or when S-ALL
                    // is set.
                    if ((!string.IsNullOrEmpty(sySlowDocelowy) && string.Equals(slownikKonta[j], sySlowDocelowy, StringComparison.CurrentCultureIgnoreCase)) ||
                        sAll) {
                        symbolListTemp.Add(new XTabWskSymbole(wartoscWsk.okresO, wartoscWsk.syTabWsk, wartoscWsk.obowOd, wartoscWsk.lpWartWsk, ++lpSym, "", "", WskaznikRodzajSymboluSlownik, null, slownikKonta[j], strKonto[j], null, upr.Login, DateTime.Now, upr.Login, DateTime.Now));
                    }

                }
            }
            symbole = symbolListTemp.ToArray();
        }
    }
    
}
