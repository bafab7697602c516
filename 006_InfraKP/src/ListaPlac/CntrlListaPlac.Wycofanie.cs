using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPPLA;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra.Wspolne;

namespace Infra.KP.ListaPlac
{
    // Etapy wycofywane przez KPLPRejestr_Cofnij (CntrlListaPlac.CofanieEtapu): każdy usuwa to, co zapisał jego etap, i odświeża etap osoby i listy
    public partial class CntrlListaPlac
    {
        /// <summary>Najwyższy etap, z którego pochodzą składniki listy ("" - lista bez składników)</summary>
        private string DajMaksymalnyEtapKPWyplatySkladniki(char rejestr, RokMiesiac rokMiesiac, int nrListy)
        {
            return KPWyplatySkladniki.DajMaksymalnyEtapListy(okres.okresO, rejestr, rokMiesiac, nrListy);
        }

        /// <summary>Ponowne otwarcie listy po stronie podatków: usuwa zapisy podatkowe, które zapisano z listy</summary>
        private void KPPodatekListaOtworz(char rejestr, RokMiesiac rokMiesiac, int nrListy)
        {
            KPPodatki.UsunDlaListy(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy);
        }

        /// <summary>Wycofuje wyniki automatycznych obliczeń (etapy 20 - 30) dla danej osoby.</summary>
        private void KPLPEtap2x_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby)
        {
            using (var trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                KPWyplatySkladniki.WycofajEtapListyPlac2x(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>Wycofuje poprawki wyników algorytmów (etapy 31 - 39) dla danej osoby: zostają wyniki z algorytmów wyliczenia.</summary>
        private void KPLPEtap3x_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby)
        {
            using (var trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                KPWyplatySkladniki.WycofajEtapListyPlac3x(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>Wycofuje przelewy (etap 40) osoby: wszystkie jej przelewy z listy.</summary>
        private void KPLPEtap40_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby)
        {
            using (var trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                KPWyplatyPrzelewy.UsunOsoby(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, kPWyplatyOsoby.nrEwid.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrUmowyWyplaty, kPWyplatyOsoby.typUmowy ?? '1');
                KPLPPrzelewySkladniki_Wycofaj(kPWyplatyOsoby);
                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>Wycofuje dopuszczenie przelewów do HB (etap 41) osoby: jej przelewy nieprzekazane do HB.</summary>
        private void KPLPEtap41_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby)
        {
            using (var trans = IoC.DajObiekt<ITransakcjaBD>())
            {
                KPWyplatyPrzelewy.UsunNieprzekazaneOsoby(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, kPWyplatyOsoby.nrEwid.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrUmowyWyplaty, kPWyplatyOsoby.typUmowy ?? '1');
                KPLPPrzelewySkladniki_Wycofaj(kPWyplatyOsoby);
                trans.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Składniki zapisane przez etap przelewów: usuwa składnik przelewu (X3P, etap 40 i dalsze), a wypłacie gotówkowej (X2G) przywraca całe netto (X1N)
        /// </summary>
        private void KPLPPrzelewySkladniki_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby)
        {
            var rokMiesiac = new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value);
            KPWyplatySkladniki.WycofajEtapListyPlac4x(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, rokMiesiac, kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
            var gotowka = KPWyplatySkladniki.DajObiektDlaSkladnika(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, rokMiesiac, kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, "X2G", kPWyplatyOsoby.nrUmowyWyplaty);
            var netto = KPWyplatySkladniki.DajObiektDlaSkladnika(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, rokMiesiac, kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, "X1N", kPWyplatyOsoby.nrUmowyWyplaty);
            if (gotowka != null && netto != null)
            {
                gotowka.wartoscWalutyLP = netto.wartoscWalutyLP;
                gotowka.wartoscBilansowa = netto.wartoscBilansowa;
                gotowka.wartoscLP = gotowka.wartoscBilansowa;
                gotowka.Modyfikuj();
            }
            KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, rokMiesiac, kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
        }
    }
}
