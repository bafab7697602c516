using System;
using System.Data;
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
