using System;
using System.Data;
using System.Linq;
using Infra.KP.Dziedzinowa;
using Infra.KP.Slowniki;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;

namespace Infra.KP.ListaPlac
{
    /// <summary>Etap 10 listy płac: zbieranie danych osoby na listę (składniki umowy, stałe, staż, składki, zasiłki, ekwiwalent)</summary>
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Nowa pozycja składnika z etapu 10 na pasku osoby (umowa wypłaty, umowa, indeks kosztów umowy wypłaty) w walucie składnika
        /// (bez niej - bilansowej); kwotę przelicza na walutę listy i bilansową. Nie zapisuje jej.
        /// </summary>
        private KPWyplatySkladniki KPLPEtap10_Skladnik(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy,
            string pNrUmowyWyplaty, string pNrUmowy, int pRokNalezny, int pMiesNalezny, string kodSkPl, decimal wartosc)
        {
            string walutaBilansowa = XFirmaCechy.DajWaluteBilansowa(pOkres);
            XSlSkPl slownik = XSlSkPl.DajObiekt(kodSkPl);
            KPKUPiC umowa = KPKUPiC.DajObiekt(pTypUmowy, pNrEwid, pNrUmowy);
            KPWyplatySkladniki skladnik = new KPWyplatySkladniki(pOkres, pRejestr, pRok, pMiesiac, pNrListy, 0, pNrEwid, pNrUmowyWyplaty, pTypUmowy, pNrUmowy,
                umowa?.podstDodat ?? 'P', kodSkPl, "", wartosc, null, null, null, null, pRokNalezny, pMiesNalezny, 0,
                string.IsNullOrEmpty(slownik?.syWaluty) ? walutaBilansowa : slownik.syWaluty, 0, 0, 0, 0, "", "", "10", 0, 0, 0, 0, 0,
                SzukajXIndeksK(pRok, pMiesiac, pNrEwid, pTypUmowy, pNrUmowyWyplaty), upr.Login, DateTime.Now);
            // Only amounts have currency values; hours and days stay in WartoscLP.
            if (slownik == null || slownik.rodzMiEw == 'W')
                KPLPOblicz_WyplatyWaluty(walutaBilansowa, skladnik, KPWyplatyRejestr.DajObiekt(pOkres, pRejestr, pRok, pMiesiac, pNrListy).syWaluty);
            return skladnik;
        }

        /// <summary>
        /// Składniki umowne (słownik 'S', typ 'U') z płacy umowy (KPKUPlace: stawki ostatniej zmiany do końca okresu umowy w miesiącu),
        /// według wzorca (JakZSS_typU). Umowa przez część miesiąca dostaje część stawki w dniach kalendarzowych okresu umowy w miesiącu,
        /// np. 6000 od 11 do 30 czerwca (20 z 30 dni) to 4000.
        /// </summary>
        private void KPLPEtap10_SkPlacNowa(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            int pRokNalezny, int pMiesNalezny, DateTime pDataOd, DateTime pDataDo, string pWzorzecLP, string pNrUmowy, bool pWieleUmow, DniGodzRobocze pDniGodzRobocze)
        {
            KPWyplatyWzorce wzorzec = KPWyplatyWzorce.DajObiekt(pWzorzecLP);
            string[] umowne = XSlSkPl.DajSkladnikiPlacODanymTypie(new TypSkladnikaPlacy("S", "U"));
            int dniMiesiaca = DateTime.DaysInMonth(pRok, pMiesiac);
            int dniUmowy = (pDataDo.Date - pDataOd.Date).Days + 1;
            foreach (DataRow r in KPKUPlace.DajSkladnikiNaDzien(pNrEwid, pTypUmowy, pNrUmowy, pDataDo).Rows)
            {
                string kod = r["KodSkladn"].ToString().Trim();
                if (!umowne.Contains(kod) || !KPWyplatyWzorce.CzyBrac(wzorzec.jakZSS_typU, pWzorzecLP, kod))
                    continue;
                decimal stawka = Convert.ToDecimal(r["Wartosc"]);
                decimal wartosc = dniUmowy >= dniMiesiaca ? stawka : Math.Round(stawka * dniUmowy / dniMiesiaca, 2, MidpointRounding.AwayFromZero);
                if (wartosc != 0)
                    KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowy, pRokNalezny, pMiesNalezny, kod,
                        wartosc).DopiszAutoLP();
            }
        }

        /// <summary>
        /// Rachunki umowy cywilnoprawnej wypłaty (KPUCRachunki) wystawione do końca miesiąca i jeszcze niewypłacone: kwota rachunku
        /// składnikiem rachunku, dokumentem źródłowym jest numer rachunku; rachunek dostaje wskaźnik wypłaty (zdejmuje go wycofanie etapu 10)
        /// </summary>
        private void KPLPEtap10_Rachunki(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            char pPodstDodat, string pWzorzecLP)
        {
            foreach (KPUCRachunki rachunek in KPUCRachunki.DajNiewyplacone(pNrEwid, pTypUmowy, pNrUmowyWyplaty, new DateTime(pRok, pMiesiac, 1).AddMonths(1).AddDays(-1)))
            {
                if (rachunek.kodSkPl == "" || rachunek.kwota == 0)
                    continue;
                KPWyplatySkladniki skladnik = KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowyWyplaty,
                    pRok, pMiesiac, rachunek.kodSkPl, rachunek.kwota);
                skladnik.nrDokumZrodlo = rachunek.nrRachunku.ToString();
                skladnik.DopiszAutoLP();
                rachunek.wskWyplaty = true;
                rachunek.Modyfikuj(rachunek.nrRachunku.Value, rachunek.dataRachunku.Value);
            }
        }

        /// <summary>
        /// Stałe składniki umowy wypłaty (KPStaleSkladniki ważne w ostatnim dniu miesiąca, typ 'S'), według wzorca (JakZSS_typS; lista
        /// umów cywilnoprawnych 'C' - wszystkie). Zastępuje to, co dopisał tu wcześniej etap 10.
        /// </summary>
        private void KPLPEtap10_Stale(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            char pPodstDodat, int pRokNalezny, int pMiesNalezny, string pWzorzecLP)
        {
            char jak = pRejestr == 'C' ? '1' : KPWyplatyWzorce.DajObiekt(pWzorzecLP).jakZSS_typS;
            DateTime koniecMiesiaca = new DateTime(pRok, pMiesiac, 1).AddMonths(1).AddDays(-1);
            KPStaleSkladniki[] stale = KPStaleSkladniki.DajSkladnikiNaDzien(pNrEwid, pTypUmowy, pNrUmowyWyplaty, koniecMiesiaca)
                .Where(s => XSlSkPl.DajObiekt(s.kodSkPl)?.typSkPl == "S" && KPWyplatyWzorce.CzyBrac(jak, pWzorzecLP, s.kodSkPl)).ToArray();
            KPWyplatySkladniki.UsunListeSkladnikowZEtapu(pNrEwid, pOkres, pRejestr, new RokMiesiac(pRok, pMiesiac), pNrListy, 'W', "10", stale.Select(s => s.kodSkPl).ToArray());
            foreach (KPStaleSkladniki s in stale.Where(s => (s.wartosc ?? 0) != 0))
                KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowyWyplaty, pRokNalezny, pMiesNalezny,
                    s.kodSkPl, s.wartosc.Value).DopiszAutoLP();
        }

        /// <summary>
        /// Dodatek za staż: dla każdego stażu umowy wypłaty z tablicą stażową (KPUPStaz) staż na ostatni dzień miesiąca (lata.miesiące od
        /// daty ciągłości) daje z tablicy (KPStazTWymiary) procent, liczony od składnika podstawy rodzaju stażu na tej liście, do składnika
        /// dodatku (KPStazNaglowki); np. 10% od 5000 to 500. Zastępuje dodatek dopisany tu wcześniej przez etap 10.
        /// </summary>
        private void KPLPEtap10_Staz(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            int pRokNalezny, int pMiesNalezny, char pPodstDodat)
        {
            RokMiesiac rokMiesiac = new RokMiesiac(pRok, pMiesiac);
            DateTime koniecMiesiaca = new DateTime(pRok, pMiesiac, 1).AddMonths(1).AddDays(-1);
            foreach (KPUPStaz staz in KPUPStaz.DajObiektyUmowy(pNrEwid, pTypUmowy, pNrUmowyWyplaty))
            {
                KPStazNaglowki rodzaj = KPStazNaglowki.DajObiekt(staz.rodzStazu.Value);
                if (rodzaj == null || rodzaj.kodSkPl == "" || rodzaj.kodSklPodstawy == "")
                    continue;
                KPWyplatySkladniki.UsunListeSkladnikowZEtapu(pNrEwid, pOkres, pRejestr, rokMiesiac, pNrListy, 'W', "10", new[] { rodzaj.kodSkPl });
                KPStazTWymiary wymiar = KPStazTWymiary.DajObiektDlaStazu(staz.rodzStazu.Value, staz.nrTablicySt.Value, KPUPStaz.LICZSTAZ(staz, koniecMiesiaca), koniecMiesiaca);
                decimal dodatek = wymiar == null ? 0
                    : Math.Round(SS_LP(pNrEwid, pRejestr, rokMiesiac, pNrListy, rodzaj.kodSklPodstawy, 'B') * wymiar.wymiar / 100, 2, MidpointRounding.AwayFromZero);
                if (dodatek != 0)
                    KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowyWyplaty, pRokNalezny, pMiesNalezny,
                        rodzaj.kodSkPl, dodatek).DopiszAutoLP();
            }
        }

        /// <summary>
        /// Składki ZUS z tytułu ubezpieczenia umowy wypłaty (podstawowego 'P' albo dodatkowego 'D': pTytul) obowiązującego w miesiącu: dla
        /// każdej składki z definicji tytułu (KPSlTytUZUSDef, ostatnia od dnia do końca miesiąca; bez niej - wspólna "300000") podstawa to suma klucza podstawy na liście
        /// (pZaCalyMiesiac: na listach miesiąca), składka ubezpieczonego i płatnika obowiązkowa w słowniku składek (KPSlSklZUS) - procent
        /// (miesięczny limit tablicy składnika procentu) od podstawy; zdrowotna (OZ) od podstawy bez składek społecznych ubezpieczonego.
        /// Np. 5000: emerytalna 9,76% to 488,00. Zastępuje składki dopisane tu wcześniej przez etap 10.
        /// </summary>
        private void KPLPEtap10_Ubezp(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            char pTytul, bool pZaCalyMiesiac)
        {
            RokMiesiac rokMiesiac = new RokMiesiac(pRok, pMiesiac);
            DateTime poczatekMiesiaca = new DateTime(pRok, pMiesiac, 1), koniecMiesiaca = poczatekMiesiaca.AddMonths(1).AddDays(-1);
            KPKUPiCUZUS tytul = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(pTypUmowy, pNrEwid, pNrUmowyWyplaty, pTytul.ToString(), koniecMiesiaca);
            if (tytul == null || string.IsNullOrEmpty(tytul.kodUbZUS) || tytul.okresDo < poczatekMiesiaca)
                return;
            // The title's own definition of a contribution wins over the common one ("300000").
            KPSlTytUZUSDef[] definicje = KPSlTytUZUSDef.DajObiekty(tytul.kodUbZUS).Concat(KPSlTytUZUSDef.DajObiekty("300000")).Where(d => d.dataOd <= koniecMiesiaca)
                .GroupBy(d => d.typSkladki).Select(g => g.OrderBy(d => d.kodUbZUS == tytul.kodUbZUS ? 0 : 1).ThenByDescending(d => d.dataOd).First())
                .OrderBy(d => d.typSkladki == "OZ" ? 1 : 0).ThenBy(d => d.typSkladki).ToArray();
            KPWyplatySkladniki.UsunListeSkladnikowZEtapu(pNrEwid, pOkres, pRejestr, rokMiesiac, pNrListy, 'W', "10",
                definicje.SelectMany(d => new[] { d.kodSklUbezp, d.kodSklPlatnik }).Where(k => k != "").Distinct().ToArray());
            decimal spoleczneUbezpieczonego = 0;
            foreach (KPSlTytUZUSDef d in definicje)
            {
                decimal podstawa = pZaCalyMiesiac ? SK_MO(pNrEwid, pRejestr, rokMiesiac, d.kluczPodstawy, 'B') : SK_LP(pNrEwid, pRejestr, rokMiesiac, pNrListy, d.kluczPodstawy, 'B', pNrUmowyWyplaty);
                if (d.typSkladki == "OZ")
                    podstawa -= spoleczneUbezpieczonego;
                KPSlSklZUS obowiazek = KPSlSklZUS.DajObiektDataZmianyMax(tytul.kodUbZUS, tytul.statusUb ?? '0', d.typSkladki, koniecMiesiaca);
                if (obowiazek == null || podstawa <= 0)
                    continue;
                foreach (var (ubezpieczony, obow, kodSkl, kodProc) in new[] { (true, obowiazek.obowUbezp, d.kodSklUbezp, d.kodProcSklUbezp),
                    (false, obowiazek.obowPlatnik, d.kodSklPlatnik, d.kodProcSklPlatnik) })
                {
                    XSlSkPl procent = obow == 'O' && kodSkl != "" ? XSlSkPl.DajObiekt(kodProc) : null;
                    KPLimityMc stopa = procent == null ? null : KPLimityMc.DajObiektNajstarszyDoDatyMinLp(procent.nrTablicyKP, koniecMiesiaca);
                    decimal skladka = stopa == null ? 0 : Math.Round(podstawa * stopa.maxMc / 100, 2, MidpointRounding.AwayFromZero);
                    if (skladka == 0)
                        continue;
                    if (ubezpieczony && (d.typSkladki == "OE" || d.typSkladki == "OR" || d.typSkladki == "OC"))
                        spoleczneUbezpieczonego += skladka;
                    KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowyWyplaty, pRok, pMiesiac,
                        kodSkl, skladka).DopiszAutoLP();
                }
            }
        }

        /// <summary>
        /// Zasiłki chorobowe umowy (KPZasChor) w miesiącu należnym: dzienny zasiłek (podstawa / 30 * procent, do groszy) razy dni zasiłku w
        /// tym miesiącu (korekta: dni korekty), składnikiem zasiłku; bez zasiłków rozliczonych na innej liście, spoza rejestru ('P' - umowy
        /// o pracę) i - na liście 'P' - spoza wzorca (JakZSZ). Np. podstawa 6000 i 80% przez 10 dni: 160 * 10 = 1600.
        /// </summary>
        private void KPLPEtap10_Zasilki(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            int pRokNalezny, int pMiesNalezny, string pWzorzecLP, string pNrUmowy)
        {
            DateTime naleznyOd = new DateTime(pRokNalezny, pMiesNalezny, 1), naleznyDo = naleznyOd.AddMonths(1).AddDays(-1);
            KPWyplatyWzorce wzorzec = pRejestr == 'P' ? KPWyplatyWzorce.DajObiekt(pWzorzecLP) : null;
            string rokMcListy = (pRok * 100 + pMiesiac).ToString();
            foreach (DataRow r in KPZasChor.DajWierszeWOkresie(pNrEwid, naleznyOd, naleznyDo).Rows)
            {
                KPZasChor zasilek = KPZasChor.DataRow2KPZasChor(r);
                if (zasilek.nrUmowy != pNrUmowy || zasilek.typUmowy != pTypUmowy || (pRejestr == 'P') != (zasilek.typUmowy == '1') || zasilek.kodSkPl == ""
                    || (zasilek.nrListyAbs != 0 && (zasilek.nrListyAbs != pNrListy || zasilek.rokMcLPAbs != rokMcListy))
                    || (wzorzec != null && !KPWyplatyWzorce.CzyBrac(wzorzec.jakZSZ, pWzorzecLP, zasilek.kodSkPl)))
                    continue;
                DateTime od = zasilek.okrZasOd.Value < naleznyOd ? naleznyOd : zasilek.okrZasOd.Value;
                DateTime @do = zasilek.okrZasDo.Value > naleznyDo ? naleznyDo : zasilek.okrZasDo.Value;
                int dni = zasilek.czyKorekta ? zasilek.dniKorekty : (@do - od).Days + 1;
                decimal dzienny = Math.Round(zasilek.podstawaZas / 30 * zasilek.procentZas / 100, 2, MidpointRounding.AwayFromZero);
                KPWyplatySkladniki.UsunZasilekZEtapu10(pOkres, pRejestr, new RokMiesiac(pRok, pMiesiac), pNrListy, pNrEwid, zasilek.kodSkPl, zasilek.nrAbsencji.Value,
                    zasilek.nrZasilku.Value, od);
                if (dni * dzienny == 0)
                    continue;
                KPWyplatySkladniki skladnik = KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowy,
                    pRokNalezny, pMiesNalezny, zasilek.kodSkPl, dni * dzienny);
                skladnik.nrAbsencji = zasilek.nrAbsencji;
                skladnik.nrZasilku = zasilek.nrZasilku;
                skladnik.okresAbsOd = od;
                skladnik.okresAbsDo = @do;
                skladnik.DopiszAutoLP();
            }
        }

        /// <summary>
        /// Dni ekwiwalentu za niewykorzystany urlop (składnik pKodSkladnika, parametr GFSDNI_EKU), gdy umowa wypłaty kończy się w miesiącu:
        /// roczny wymiar urlopu (stały składnik umowy o tym kodzie) w części za miesiące roku do końca umowy (niepełny miesiąc jak pełny,
        /// dni w górę), bez dni urlopów (absencje typu 'GO' słownika 'A') wykorzystanych w roku; np. 26 dni, umowa do 30 czerwca, 5 dni
        /// urlopu: 13 - 5 = 8. Zastępuje dni dopisane tu wcześniej przez etap 10.
        /// </summary>
        private void KPLPEtap10_EkwiwalentUrlop(char pRejestr, int pOkres, int pRok, int pMiesiac, int pNrListy, int pNrEwid, char pTypUmowy, string pNrUmowyWyplaty,
            int pRokNalezny, int pMiesNalezny, string pKodSkladnika)
        {
            string kod = pKodSkladnika.Trim();
            KPKUPiC umowa = KPKUPiC.DajObiekt(pTypUmowy, pNrEwid, pNrUmowyWyplaty);
            DateTime poczatekMiesiaca = new DateTime(pRok, pMiesiac, 1), poczatekRoku = new DateTime(pRok, 1, 1);
            if (umowa?.DataKonca == null || umowa.DataKonca < poczatekMiesiaca || umowa.DataKonca >= poczatekMiesiaca.AddMonths(1))
                return;
            KPWyplatySkladniki.UsunListeSkladnikowZEtapu(pNrEwid, pOkres, pRejestr, new RokMiesiac(pRok, pMiesiac), pNrListy, 'W', "10", new[] { kod });
            DateTime koniec = umowa.DataKonca.Value;
            KPStaleSkladniki wymiar = KPStaleSkladniki.DajSkladnikDlaNrEwidTypUmowyNrUmowyData(pNrEwid, pTypUmowy, pNrUmowyWyplaty, kod, koniec);
            if (wymiar == null)
                return;
            DateTime od = umowa.dataUmowyOd > poczatekRoku ? umowa.dataUmowyOd : poczatekRoku;
            int miesiecy = (koniec.Year - od.Year) * 12 + koniec.Month - od.Month + 1;
            decimal dni = Math.Ceiling((wymiar.wartosc ?? 0) * miesiecy / 12)
                - KPAbsenc.SumaDniRoboczych(pNrEwid, pTypUmowy, pNrUmowyWyplaty, XSlSkPl.DajSkladnikiPlacODanymTypie(new TypSkladnikaPlacy("A", "GO")), poczatekRoku, koniec);
            if (dni > 0)
                KPLPEtap10_Skladnik(pRejestr, pOkres, pRok, pMiesiac, pNrListy, pNrEwid, pTypUmowy, pNrUmowyWyplaty, pNrUmowyWyplaty, pRokNalezny, pMiesNalezny, kod,
                    dni).DopiszAutoLP();
        }
    }
}
