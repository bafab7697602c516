using System;
using System.Data;
using Infra.Bazy;
using System.Linq;
using Infra.Typy;

namespace Infra.KP.Dziedzinowa
{
    public partial class KPWyplatySkladniki
    {
        private const string KolumnyWszystkie = Kolumny + ", S.RokNalezny, S.McNalezny, S.KwartalNalezny, S.KursDoWalutyBilansowej, S.KursDoWalutyLP, " +
            "S.KolejnoscObliczania, S.KolejnoscPotracania, S.IloscDniPracy, S.DniRobAbsencji, S.NrDokumZrodlo, S.NrZasilku, S.SymbDokPlac, S.SyWaluty, S.IdPozycjiLP, S.DataCzas";

        private const string PasekOsoby = "S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4 and S.NrEwid=@5";

        private static KPWyplatySkladniki[] DajObiekty(string warunek, params object[][] parametry)
        {
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S where " + warunek + " order by S.NrUmowyWyplaty, S.IdPozycjiLP, S.Lp",
                Par.L(parametry)).AsEnumerable().Select(DataRow2KPWyplatySkladniki).ToArray();
        }

        /// <summary>Pierwsza pozycja składnika na pasku osoby; nrUmowyWyplaty pusty - z dowolnej umowy wypłaty; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiektDlaSkladnika(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string kodSkPl, string nrUmowyWyplaty)
        {
            return DajObiekty(PasekOsoby + " and S.KodSkPl=@6 and (@7='' or S.NrUmowyWyplaty=@7)", Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok),
                Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.I(nrEwid), Par.T(kodSkPl ?? ""), Par.T(nrUmowyWyplaty ?? "")).FirstOrDefault();
        }

        /// <summary>Wszystkie pozycje składnika osoby na liście (ze wszystkich umów wypłaty)</summary>
        public static KPWyplatySkladniki[] DajObiektyDlaSkladnika(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string kodSkPl)
        {
            return DajObiekty(PasekOsoby + " and S.KodSkPl=@6", Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy),
                Par.I(nrEwid), Par.T(kodSkPl ?? ""));
        }

        /// <summary>Pierwsza pozycja składnika na pasku osoby i umowy wypłaty; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiekt(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty, string kodSkPl)
        {
            return DajObiektDlaSkladnika(okresO, rejestrLP, new RokMiesiac(rokObrach, mcObrach), nrListy, nrEwid, kodSkPl, nrUmowyWyplaty ?? "");
        }

        /// <summary>Składniki paska osoby dla umowy wypłaty i typu umowy</summary>
        public static DataTable DajWierszeOkresRejestrRokMiesNrEwidNrListyTypUmowyNrUmowu(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrEwid, int nrListy,
            char typUmowy, string nrUmowyWyplaty)
        {
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S where " + PasekOsoby + " and S.TypUmowy=@6 and S.NrUmowyWyplaty=@7 " +
                "order by S.IdPozycjiLP, S.Lp", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid),
                Par.C(typUmowy), Par.T(nrUmowyWyplaty ?? "")));
        }

        private object[] KluczPozycji()
        {
            return Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                Par.T(nrUmowyWyplaty ?? ""), Par.T(kodSkPl ?? ""), Par.I(idPozycjiLP ?? 0));
        }

        private const string WarunekPozycji = " where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 and NrUmowyWyplaty=@6 " +
            "and KodSkPl=@7 and IdPozycjiLP=@8";

        /// <summary>Zapisuje wartości pozycji składnika (pozycja: pasek osoby, umowa wypłaty, kod, numer pozycji listy IdPozycjiLP)</summary>
        public bool Modyfikuj()
        {
            baza.PolBezW("update KPWyplatySkladniki set TypUmowy=@9, NrUmowy=@10, PodstDodat=@11, IndeksK=@12, WartoscLP=@13, WartoscBilansowa=@14, WartoscWalutyLP=@15, " +
                "KursDoWalutyBilansowej=@16, KursDoWalutyLP=@17, SyWaluty=@18, RokNalezny=@19, McNalezny=@20, OpisPozycji=@21, PochodzenieEtap=@22, SymbDokPlac=@23, " +
                "NrDokumZrodlo=@24" + WarunekPozycji, KluczPozycji().Concat(Par.L(Par.C(typUmowy ?? '1'), Par.T(nrUmowy ?? ""), Par.C(podstDodat ?? 'P'),
                Par.I(indeksK ?? 0), Par.D(wartoscLP ?? 0), Par.D(wartoscBilansowa ?? 0), Par.D(wartoscWalutyLP ?? 0), Par.D(kursDoWalutyBilansowej ?? 0),
                Par.D(kursDoWalutyLP ?? 0), Par.T(syWaluty ?? ""), Par.I(rokNalezny), Par.I(mcNalezny), Par.T(opisPzycji ?? ""), Par.T(pochodzenieEtap ?? ""),
                Par.T(symbDokPlac ?? ""), Par.T(nrDokumZrodlo ?? ""))).ToArray());
            return true;
        }

        /// <summary>Usuwa pozycję składnika</summary>
        public bool Usun()
        {
            baza.PolBezW("delete from KPWyplatySkladniki" + WarunekPozycji, KluczPozycji());
            return true;
        }
    }

    public partial class KPWyplatyRejestr
    {
        /// <summary>Listy rejestru (bez listy 0) z datą wypłaty w przedziale od-do</summary>
        public static DataTable DajListyPlacDlaRejestruDatWyplatyBezListy0(char rejestrLP, DateTime dataOd, DateTime dataDo)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from KPWyplatyRejestr where NrListy<>0 and RejestrLP=@0 and DataWyplaty between @1 and @2 " +
                "order by RokObrach, McObrach, NrListy", Par.L(Par.C(rejestrLP), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date.AddDays(1).AddTicks(-10))));
        }
    }

    public partial class KPWyplatySkladniki
    {
        /// <summary>Składniki paska osoby na liście, których składnik słownika (XSlSkPl) potrąca się w kolejności</summary>
        public static DataTable DajWierszeOkresRejestrRokMiesNrEwidNrListyKolejnoscPotrac(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrEwid, int nrListy,
            int kolejnoscPotrac)
        {
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S join XSlSkPl X on X.KodSkl=S.KodSkPl where " + PasekOsoby +
                " and X.KolejnoscPotrac=@6 order by S.KodSkPl, S.IdPozycjiLP, S.Lp", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach),
                Par.I(nrListy), Par.I(nrEwid), Par.I(kolejnoscPotrac)));
        }
    }

    /// <summary>Kursy walut listy płac (tabela KPWyplatyKursyWalut): kurs waluty do waluty bilansowej ustalony dla listy</summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyKursyWalut
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Kurs waluty do waluty bilansowej na liście; 0, gdy go nie ustalono</summary>
        public static decimal DajKursDoWalutyBilansowej(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, string syWaluty)
        {
            DataTable dt = baza.PolDajDT_DA("select KursDoWalutyBilansowej from KPWyplatyKursyWalut where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 " +
                "and NrListy=@4 and SyWaluty=@5", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.T(syWaluty ?? "")));
            return dt.Rows.Count == 0 ? 0m : Kol.D(dt.Rows[0], "KursDoWalutyBilansowej") ?? 0m;
        }
    }

    /// <summary>Wpis raportu listy płac (tabela KPWyplatyRaport): etap obliczeń lub jego wycofanie, opis, osoba i kwota, operator</summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyRaport
    {
        public char rejestrLP;
        public int rokObrach;
        public int mcObrach;
        public int nrListy;
        public DateTime dataRaportu;
        public int etap;
        public string opis;
        public int nrEwid;
        public decimal kwota;
        public string oper;
        public DateTime dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public KPWyplatyRaport(char rejestrLP, int rokObrach, int mcObrach, int nrListy, DateTime dataRaportu, int etap, string opis, int nrEwid, decimal kwota,
            string oper, DateTime dataCzas)
        {
            this.rejestrLP = rejestrLP; this.rokObrach = rokObrach; this.mcObrach = mcObrach; this.nrListy = nrListy; this.dataRaportu = dataRaportu;
            this.etap = etap; this.opis = opis; this.nrEwid = nrEwid; this.kwota = kwota; this.oper = oper; this.dataCzas = dataCzas;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into KPWyplatyRaport (RejestrLP, RokObrach, McObrach, NrListy, DataRaportu, Etap, Opis, NrEwid, Kwota, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", Par.L(Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.Dt(dataRaportu),
                Par.I(etap), Par.T(opis ?? ""), Par.I(nrEwid), Par.D(kwota), Par.T(oper), Par.Dt(dataCzas)));
            return true;
        }
    }

    public partial class KPWyplatyOsoby
    {
        public string etap;

        /// <summary>Czy osoba z umową wypłaty i typem umowy jest na liście</summary>
        public static bool CzyIstnieje(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty, char typUmowy)
        {
            return baza.PolDajInt("select count(*) from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 " +
                "and NrUmowyWyplaty=@6 and TypUmowy=@7", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid),
                Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy))) > 0;
        }

        /// <summary>Dopisuje osobę (umowę wypłaty) do listy</summary>
        public bool Dopisz()
        {
            baza.PolBezW("insert into KPWyplatyOsoby (" + Kolumny + ", Etap) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                    Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy ?? '1'), Par.C(podsDodat ?? 'P'), Par.Dt(dataWyplaty), Par.T(etap ?? "")));
            return true;
        }
    }
}
