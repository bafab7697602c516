using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra.XKP;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;

namespace Infra.KP.ListaPlac
{
    /// <summary>
    /// Listy płac: naliczanie, sumy składników i kluczy, kontrola wyników algorytmów; tworzy się ją dla operatora i okresu
    /// </summary>
    [Infra.Formy.InitDb()]
    public partial class CntrlListaPlac
    {
        private static DostepBd baza;
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public CntrlListaPlac(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlListaPlac DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlListaPlac(upr, okres);
        }

        /// <summary>Dopisuje osobę (umowę wypłaty) do listy płac z datą wypłaty listy i etapem</summary>
        public void KPWyplaty_Osoby_Dopisz(char rejestr, int okresO, int rok, int miesiac, int nrListy, int nrEwid, char typUmowy, string nrUmowy, char podstDodat, string etap)
        {
            KPWyplatyRejestr lista = KPWyplatyRejestr.DajObiekt(okresO, rejestr, rok, miesiac, nrListy);
            new KPWyplatyOsoby
            {
                okresO = okresO, rejestrLP = rejestr, rokObrach = rok, mcObrach = miesiac, nrListy = nrListy, nrEwid = nrEwid, nrUmowyWyplaty = nrUmowy,
                typUmowy = typUmowy, podsDodat = podstDodat, dataWyplaty = lista?.dataWyplaty, etap = etap
            }.Dopisz();
        }

        /// <summary>Zapisuje wpis raportu listy płac (etap, opis, osoba, kwota) z operatorem</summary>
        public void KPLPRaport_Zapisz(char rejestr, int rok, int miesiac, int nrListy, int etap, string opis, int nrEwid, decimal kwota)
        {
            new KPWyplatyRaport(rejestr, rok, miesiac, nrListy, DateTime.Now, etap, opis, nrEwid, kwota, upr.Login, DateTime.Now).Dopisz();
        }

        /// <summary>
        /// Indeks kosztów umowy: zestawu kosztów (zakład, stanowisko, konto, zlecenie), do którego umowę przydzielono w ostatnim dniu
        /// miesiąca; 0, gdy przydziału albo indeksu nie ma
        /// </summary>
        public int SzukajXIndeksK(int rok, int miesiac, int nrEwid, char typUmowy, string nrUmowy)
        {
            KPKUPiCStKosz kupic = KPKUPiCStKosz.DajObiektNajstarszyDoDaty(nrEwid, typUmowy, nrUmowy, new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1));
            XIndeksKosztow indeks = kupic == null ? null : XIndeksKosztow.DajObiekt(kupic.syZak, kupic.syStan, kupic.kontoKosztow, kupic.syZlec);
            return indeks?.indeksK ?? 0;
        }

        /// <summary>
        /// Suma składników klucza 0000003 (potrącenia za absencje) z miesiąca kalendarzowego wszystkich list osoby; nrListyDoPominiecia
        /// różny od 0 - bez tej listy okresu
        /// </summary>
        private decimal SK3_MK(char rejestr, int okresO, int rok, int miesiac, int nrEwid, int nrListyDoPominiecia, char walutaSumowania)
        {
            KluczPaskaLP pominiecie = nrListyDoPominiecia == 0 ? null
                : new KluczPaskaLP { OkresO = okresO, RejestrLP = rejestr, RokObrach = rok, McObrach = miesiac, NrListy = nrListyDoPominiecia, NrEwid = nrEwid };
            return SK_MK(nrEwid, rejestr, new RokMiesiac(rok, miesiac), "0000003", walutaSumowania, pominiecie, false);
        }

        /// <summary>Odświeża etap osoby (umowy wypłaty) na liście według jej składników i etap listy według osób</summary>
        public void KPLPRejestr_Osoba(char rejestr, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            KPWyplatyOsoby.UstawEtapWgSkladnikow(okres.okresO, rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy, nrEwid, nrUmowyWyplaty);
            KPWyplatyRejestr.UstawEtapWgOsob(okres.okresO, rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy);
        }

        /// <summary>
        /// Wylicza przelewy osoby z listy płac na jej rachunki (XKOPBank, wg Lp) w walucie listy, czynne w dniu wypłaty listy, z kwotą stałą albo
        /// procentem: z wypłaty netto (X1N umowy wypłaty) kolejno kwota stała albo procent netto, nie więcej niż zostało; przelewy osoby
        /// nieprzekazane do HB wylicza się od nowa. Zwraca, czy zapisano choć jeden przelew.
        /// </summary>
        public bool KPLP_Przelew_Wylicz(int okresO, char rejestr, int rok, int miesiac, int nrListy, int nrEwid, string typUmowy, string nrUmowyWyplaty,
            string podsDodat, string rachunekPlatnika, string bankPlatnika, string tytul, DateTime dataPrzelewu, string klasyfBudzet, string waluta,
            DSKPLpPrzelewy przelewy)
        {
            RokMiesiac rokMiesiac = new RokMiesiac(rok, miesiac);
            KPWyplatySkladniki netto = KPWyplatySkladniki.DajObiektDlaSkladnika(okresO, rejestr, rokMiesiac, nrListy, nrEwid, "X1N", nrUmowyWyplaty);
            if (netto == null || (netto.wartoscWalutyLP ?? 0) <= 0)
                return false;
            DateTime dzien = KPWyplatyRejestr.DajObiekt(okresO, rejestr, rok, miesiac, nrListy)?.dataWyplaty ?? dataPrzelewu;
            XKOPBank[] rachunki = XKOPBank.DajZapisyOsoby(XKPConst.SymbolXNagObEw, nrEwid).AsEnumerable().Select(XKOPBank.DataRow2XKOPBank)
                .Where(b => b.syWaluty == waluta && (b.zlStKwota > 0 || b.zlStProc > 0) && (b.odDnia == null || b.odDnia <= dzien) && (b.doDnia == null || b.doDnia >= dzien))
                .OrderBy(b => b.lp).ToArray();
            XKOP osoba = XKOP.DajObiekt(XKPConst.SymbolXNagObEw, nrEwid);
            char typ = string.IsNullOrEmpty(typUmowy) ? '1' : typUmowy[0];
            KPWyplatyPrzelewy.UsunNieprzekazaneOsoby(okresO, rejestr, nrEwid, rokMiesiac, nrListy, nrUmowyWyplaty, typ);
            decimal zostalo = netto.wartoscWalutyLP.Value - KPWyplatyPrzelewy.DajSumeKwotPrzelewowDlaListyPlacOsobySkladnik(okresO, rejestr, nrEwid, rokMiesiac,
                nrListy, nrUmowyWyplaty, typ, "");
            bool zapisano = false;
            foreach (XKOPBank rachunek in rachunki)
            {
                decimal kwota = Math.Min(rachunek.zlStKwota > 0 ? rachunek.zlStKwota : Math.Round(netto.wartoscWalutyLP.Value * rachunek.zlStProc / 100, 2), zostalo);
                if (kwota <= 0)
                    continue;
                new KPWyplatyPrzelewy
                {
                    okresO = okresO, rejestrLP = rejestr, rokObrach = rok, mcObrach = miesiac, nrListy = nrListy, nrEwid = nrEwid, nrUmowyWyplaty = nrUmowyWyplaty,
                    typUmowy = typ, kodSkPl = "", rachunekOdbiorcy = rachunek.rachunek, bankOdbiorcy = rachunek.nrBanku,
                    nazwaOdbiorcy = osoba == null ? "" : (osoba.nazwisko + " " + osoba.imie1).Trim(), kwota = kwota, syWaluty = waluta, dataPrzelewu = dataPrzelewu,
                    tytulPrzelewu = tytul, rachunekPlatnika = rachunekPlatnika, bankPlatnika = bankPlatnika, klasyfBudzet = klasyfBudzet, przekazanyDoHB = false
                }.Dopisz();
                zostalo -= kwota;
                zapisano = true;
            }
            return zapisano;
        }

        /// <summary>Pokazuje przelewy listy płac</summary>
        public void KPLP_Przelew_View(int okresO, char rejestr, RokMiesiac rokMiesiac, int nrListy, DSKPLpPrzelewy przelewy, string tytul, DateTime dataPrzelewu,
            string rachunekPlatnika, IWin32Window oknoRodzica)
        {
            przelewy.KPWyplatyPrzelewy.Clear();
            KPWyplatyPrzelewy.DajPrzelewyDlaListyPlac(okresO, rejestr, rokMiesiac, nrListy, przelewy);
            using (FrmKPLpPrzelewy frm = new FrmKPLpPrzelewy($"Przelewy: {tytul}, {dataPrzelewu:d}, z rachunku {rachunekPlatnika}", przelewy))
                frm.ShowDialog(oknoRodzica);
        }

        /// <summary>Usuwa pozycję składnika z paska listy płac</summary>
        public void KPWyplatyUsunSkl(KPWyplatySkladniki skladnik)
        {
            skladnik.Usun();
        }

        /// <summary>
        /// Kontrola wyniku w okresie kontrolnym ('M' miesiąc wypłaty, 'O' miesiąc obrachunkowy, 'R' rok wypłaty): wynik
        /// pomniejszony o to, co ze składnika wypłacono w tym okresie na innych listach, nie mniej niż zero
        /// </summary>
        private void KPAlg_KontrolujWynik_T(int nrEwid, char rejestr, RokMiesiac rokMiesiac, DateTime dataWyplaty, string kodSkladn, char okresKontrolny, int nrListy, ref decimal wynik)
        {
            decimal wyplacono;
            switch (okresKontrolny)
            {
                case 'M':
                    wyplacono = SS_MK(nrEwid, rejestr, new RokMiesiac(dataWyplaty), kodSkladn, 'B') - SS_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodSkladn, 'B');
                    break;
                case 'O':
                    wyplacono = SS_MO(nrEwid, rejestr, rokMiesiac, kodSkladn, 'B', nrListy);
                    break;
                case 'R':
                    wyplacono = SS_RK(nrEwid, rejestr, dataWyplaty.Year, kodSkladn, 'B') - SS_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodSkladn, 'B');
                    break;
                default:
                    return;
            }
            wynik = Math.Max(0, wynik - wyplacono);
        }

        /// <summary>Kontrola zakresu wyniku: wynik nie większy niż wartość składnika zakresu na tej liście (gdy składnik podany)</summary>
        private void KPAlg_KontrolujWynik_S(string sklZakresuWyniku, int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, ref decimal wynik, DataTable robSkladniki)
        {
            if (string.IsNullOrWhiteSpace(sklZakresuWyniku))
                return;
            decimal zakres = SS_OB(sklZakresuWyniku.Trim(), 'B', robSkladniki);
            if (wynik > zakres)
                wynik = zakres;
        }
    }
}
