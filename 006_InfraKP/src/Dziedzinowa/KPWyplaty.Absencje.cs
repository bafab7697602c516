using System;
using System.Data;
using System.Linq;

namespace Infra.KP.Dziedzinowa
{
    // Składniki absencji i zasiłków na listach płac (CntrlListaPlac.Etap10Absencje) i składniki czasu pracy (CntrlListaPlac_za_KPLPEtap07_CzasPracy)
    public partial class KPWyplatySkladniki
    {
        /// <summary>Pozycje absencji (numer, kod) osoby w rejestrze, typie umowy i rodzaju (podstawowa/dodatkowa) ze wszystkich list, w kolejności okresów</summary>
        public static DataTable DajWierszeRejestrNrEwidTypUmowyPodstDodatKodSklNrAbsencji(char rejestrLP, int nrEwid, char typUmowy, char podstDodat, string kodSkl, int nrAbsencji)
        {
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S where S.RejestrLP=@0 and S.NrEwid=@1 and S.TypUmowy=@2 and S.PodstDodat=@3 " +
                "and S.KodSkPl=@4 and S.NrAbsencji=@5 order by S.OkresAbsOd, S.RokObrach, S.McObrach, S.NrListy", Par.L(Par.C(rejestrLP), Par.I(nrEwid), Par.C(typUmowy),
                Par.C(podstDodat), Par.T(kodSkl ?? ""), Par.I(nrAbsencji)));
        }

        /// <summary>Najwyższy numer pozycji (IdPozycjiLP) na liście; 0 - lista bez składników</summary>
        public static int DajMaxIdPozycjiLP(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy)
        {
            return baza.PolDajInt("select isnull(max(S.IdPozycjiLP), 0) from KPWyplatySkladniki S where S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 " +
                "and S.NrListy=@4", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
        }

        private const string Absencja = "S.NrEwid=@0 and S.TypUmowy=@1 and S.NrAbsencji=@2 and S.KodSkPl=@3";

        /// <summary>Czy na którejś liście jest pozycja absencji (kod) z zasiłkiem o numerze</summary>
        public static bool CzyIstniejeAbsencja(int nrEwid, char typUmowy, int nrAbsencji, int nrZasilku, string kodSkl)
        {
            return baza.PolDajInt("select count(*) from KPWyplatySkladniki S where " + Absencja + " and S.NrZasilku=@4", Par.L(Par.I(nrEwid), Par.C(typUmowy),
                Par.I(nrAbsencji), Par.T(kodSkl ?? ""), Par.I(nrZasilku))) > 0;
        }

        /// <summary>Czy na którejś liście jest pozycja absencji (kod) za dokładnie ten okres</summary>
        public static bool CzyIstniejeAbsencja(int nrEwid, char typUmowy, int nrAbsencji, string kodSkl, DateTime okresAbsOd, DateTime okresAbsDo)
        {
            return DajObiektDlaZasilku(nrEwid, typUmowy, nrAbsencji, kodSkl, okresAbsOd, okresAbsDo) != null;
        }

        /// <summary>Pozycja absencji (kod) za dokładnie ten okres (z listą, na której jest); null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiektDlaZasilku(int nrEwid, char typUmowy, int nrAbsencji, string kodSkl, DateTime okresAbsOd, DateTime okresAbsDo)
        {
            return DajObiekty(Absencja + " and S.OkresAbsOd=@4 and S.OkresAbsDo=@5", Par.I(nrEwid), Par.C(typUmowy), Par.I(nrAbsencji), Par.T(kodSkl ?? ""),
                Par.Dt(okresAbsOd), Par.Dt(okresAbsDo)).FirstOrDefault();
        }

        /// <summary>Pierwsza pozycja składnika osoby na liście z indeksem kosztów i umową wypłaty; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajDlaNrEwidKodSkladnikaIndeksK(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string kodSkPl,
            int indeksK, string nrUmowyWyplaty)
        {
            return DajObiekty(PasekOsoby + " and S.KodSkPl=@6 and S.IndeksK=@7 and S.NrUmowyWyplaty=@8", Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach),
                Par.I(nrListy), Par.I(nrEwid), Par.T(kodSkPl ?? ""), Par.I(indeksK), Par.T(nrUmowyWyplaty ?? "")).FirstOrDefault();
        }
    }
}
