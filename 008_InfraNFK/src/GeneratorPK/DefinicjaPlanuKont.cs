using System;
using System.Collections.Generic;
using System.Linq;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Definicja planu kont okresu: jak zbudowane są konta - które poziomy są analitykami stałymi (konta planu), a które
    /// analitykami słowników (konta definicyjne: status -1, np. 201-KA - analityki słownika KA pod kontem 201).
    /// Daje konto definicyjne konta, definicję kolejnego poziomu, słowniki poziomów konta, dopisuje człon do konta.
    /// </summary>
    public class DefinicjaPlanuKont
    {
        readonly ZnakiSpecjalneKonta znaki;
        readonly XTPKOpisSkrot[] konta;
        readonly Dictionary<string, XTPKOpisSkrot> wgKonta = new Dictionary<string, XTPKOpisSkrot>();
        readonly Dictionary<string, List<XTPKOpisSkrot>> definicjePodrzedne = new Dictionary<string, List<XTPKOpisSkrot>>();

        const int StatusKontaDefinicyjnego = -1;

        /// <summary>Okres obrachunkowy planu kont</summary>
        public int OkresO { get; }

        public DefinicjaPlanuKont(int okresO, ZnakiSpecjalneKonta znaki)
        {
            OkresO = okresO;
            this.znaki = znaki;
            konta = XTPKOpis.DajWszystkoSkrot(okresO);
            foreach (XTPKOpisSkrot k in konta)
            {
                wgKonta[k.Konto] = k;
                if (k.StatusDopisaniaInt == StatusKontaDefinicyjnego)
                {
                    string nad = XTPKOpis.DajKontoNadrzedne(k.Konto, znaki);
                    if (!definicjePodrzedne.TryGetValue(nad, out List<XTPKOpisSkrot> l))
                        definicjePodrzedne[nad] = l = new List<XTPKOpisSkrot>();
                    l.Add(k);
                }
            }
        }

        /// <summary>
        /// Konta definicyjne kolejnych poziomów konta (poziom 0 - syntetyka); null, gdy konto nie pasuje do planu.
        /// Człon, który jest kontem planu bez słownika, jest analityką stałą; pozostałe są analitykami słownika konta
        /// definicyjnego tego poziomu (o słowniku konta planu, gdy takie jest).
        /// </summary>
        XTPKOpisSkrot[] Sciezka(string konto)
        {
            string[] czlony = XTPKOpis.Split(konto ?? "", znaki, false);
            if (czlony.Length == 0 || !wgKonta.TryGetValue(czlony[0], out XTPKOpisSkrot biezace)) return null;
            List<XTPKOpisSkrot> sciezka = new List<XTPKOpisSkrot> { biezace };
            for (int i = 1; i < czlony.Length; i++)
            {
                string kandydat = biezace.Konto + znaki.ZnakRozdzielajacy + czlony[i];
                wgKonta.TryGetValue(kandydat, out XTPKOpisSkrot planu);
                if (planu != null && (planu.StatusDopisaniaInt == StatusKontaDefinicyjnego || string.IsNullOrEmpty(planu.SySlow)))
                    biezace = planu;
                else
                {
                    definicjePodrzedne.TryGetValue(biezace.Konto, out List<XTPKOpisSkrot> definicje);
                    XTPKOpisSkrot def = definicje?.FirstOrDefault(d => planu == null || d.SySlow == planu.SySlow) ?? definicje?.FirstOrDefault();
                    if (def == null) return null;
                    biezace = def;
                }
                sciezka.Add(biezace);
            }
            return sciezka.ToArray();
        }

        /// <summary>Konto definicyjne konta (konto planu, gdy wszystkie człony są analitykami stałymi); null, gdy konto nie pasuje do planu</summary>
        public XTPKOpisSkrot DajKontoDefinicyjne(string konto)
        {
            XTPKOpisSkrot[] s = Sciezka(konto);
            return s == null ? null : s[s.Length - 1];
        }

        /// <summary>Konto definicyjne (słownikowe) poziomu pod kontem; null, gdy pod kontem nie ma analityk słownika</summary>
        public XTPKOpisSkrot DajKontoDefinicyjneNastepnegoPoziomu(string konto)
        {
            XTPKOpisSkrot def = DajKontoDefinicyjne(konto);
            if (def == null || !definicjePodrzedne.TryGetValue(def.Konto, out List<XTPKOpisSkrot> l)) return null;
            return l[0];
        }

        /// <summary>Słownik analityk poziomu pod kontem; null, gdy go nie ma</summary>
        public string DajSySlowNastepnegoPoziomu(string konto)
        {
            return DajKontoDefinicyjneNastepnegoPoziomu(konto)?.SySlow;
        }

        /// <summary>Słowniki kolejnych poziomów konta ("" dla syntetyki i analityk stałych)</summary>
        public string[] DajSlownikiKontaNaWszystkichPoziomach(string konto)
        {
            XTPKOpisSkrot[] s = Sciezka(konto);
            if (s == null) return new string[XTPKOpis.Split(konto ?? "", znaki, false).Length];
            return s.Select((k, i) => i > 0 && k.StatusDopisaniaInt == StatusKontaDefinicyjnego ? k.SySlow ?? "" : "").ToArray();
        }

        /// <summary>
        /// Dopisuje do konta człon kolejnego poziomu; analityka słownika, którego konto definicyjne ma człon w znakach
        /// otwierającym i zamykającym, dostaje je także
        /// </summary>
        public string DodajCzlonDoKonta(string konto, string czlon)
        {
            XTPKOpisSkrot nast = DajKontoDefinicyjneNastepnegoPoziomu(konto);
            if (nast != null && !czlon.StartsWith(znaki.ZnakOtwierajacy.ToString()))
            {
                string[] cz = XTPKOpis.Split(nast.Konto, znaki, false);
                if (cz[cz.Length - 1].StartsWith(znaki.ZnakOtwierajacy.ToString()))
                    czlon = znaki.ZnakOtwierajacy + czlon + znaki.ZnakZamykajacy;
            }
            return konto + znaki.ZnakRozdzielajacy + czlon;
        }

        /// <summary>Dopisuje człon, gdy konto ma kolejny poziom (analityki stałe albo słownika) i człon jest podany; inaczej konto bez zmian</summary>
        public string TryDodajCzlonDoKonta(string konto, string czlon)
        {
            if (string.IsNullOrEmpty(czlon) || DajKontoDefinicyjne(konto) == null) return konto;
            XTPKOpisSkrot def = DajKontoDefinicyjne(konto);
            string prefiks = def.Konto + znaki.ZnakRozdzielajacy;
            bool maPoziom = definicjePodrzedne.ContainsKey(def.Konto) || konta.Any(k => k.Konto.StartsWith(prefiks));
            return maPoziom ? DodajCzlonDoKonta(konto, czlon) : konto;
        }

        /// <summary>
        /// Konta planu do pierwszego poziomu słownikowego: konta bez słownika, pod którymi nie ma już kont bez słownika,
        /// ze słownikami analityk pod nimi (lista pusta, gdy ich nie ma)
        /// </summary>
        public KontoSlowniki[] DajPlanKontPoziomNieslownikowy()
        {
            string sep = znaki.ZnakRozdzielajacy.ToString();
            XTPKOpisSkrot[] planu = konta.Where(k => k.StatusDopisaniaInt != StatusKontaDefinicyjnego && string.IsNullOrEmpty(k.SySlow)).ToArray();
            List<KontoSlowniki> wynik = new List<KontoSlowniki>();
            foreach (XTPKOpisSkrot k in planu)
            {
                string prefiks = k.Konto + sep;
                if (planu.Any(p => p.Konto.StartsWith(prefiks))) continue;
                KontoSlowniki ks = new KontoSlowniki { DaneKonta = k };
                ks.ListaSySlow.AddRange(konta.Where(d => d.StatusDopisaniaInt == StatusKontaDefinicyjnego && d.Konto.StartsWith(prefiks) && !string.IsNullOrEmpty(d.SySlow))
                    .Select(d => d.SySlow).Distinct());
                wynik.Add(ks);
            }
            return wynik.ToArray();
        }
    }
}
