using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Typy;

namespace Infra.KP.Dziedzinowa
{
    // Odczyty i zapisy etapu 10 listy płac (zbieranie danych na listę)

    public partial class KPKUPiC
    {
        /// <summary>
        /// Umowy trwające choć jeden dzień okresu od - do: podstawowe albo dodatkowe (podstDodat; 'W' - wszystkie), osoby (nrEwid; null -
        /// wszystkich), typu (typUmowy; pusty - każdego)
        /// </summary>
        public static DataTable DajWazneUmowyWOkresie(DateTime dataOd, DateTime dataDo, char podstDodat, int? nrEwid, string typUmowy)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where (@2='W' or PodstDodat=@2) and (@3 is null or NrEwid=@3) and (@4='' or TypUmowy=@4) " +
                "and DataUmowyOd<=@1 and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@0) order by NrEwid, DataUmowyOd",
                Par.L(Par.Dt(dataOd), Par.Dt(dataDo), Par.C(podstDodat), Par.I(nrEwid), Par.T(typUmowy ?? "")));
        }

        /// <summary>Umowy osoby typu innego niż umowa o pracę ('1') w grupie (podstawowe/dodatkowe) trwające choć jeden dzień okresu od - do</summary>
        public static DataTable DajWazneUmowyPracownikaWOkresieTypUmowyInnyNiz1(int nrEwid, DateTime dataOd, DateTime dataDo, char podstDodat)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and TypUmowy<>'1' and PodstDodat=@1 and DataUmowyOd<=@3 " +
                "and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@2) order by DataUmowyOd",
                Par.L(Par.I(nrEwid), Par.C(podstDodat), Par.Dt(dataOd), Par.Dt(dataDo)));
        }
    }

    public partial class KPWyplatyOsoby
    {
        /// <summary>Najwyższy etap osób listy ("" - lista bez osób)</summary>
        public static string DajMaksymalnyEtapDlaRejestru(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            DataTable dt = baza.PolDajDT_DA("select max(Etap) from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy)));
            return dt.Rows[0].IsNull(0) ? "" : dt.Rows[0][0].ToString().Trim();
        }

        /// <summary>Osoby (umowy wypłaty) listy</summary>
        public static DataTable DajWiersze(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy)
        {
            return baza.PolDajDT_DA("select " + Kolumny + ", Etap from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 " +
                "order by NrEwid, NrUmowyWyplaty", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
        }
    }

    public partial class KPWyplatyPrzelewy
    {
        /// <summary>Czy lista ma przelewy</summary>
        public static bool CzyIstnieje(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy)
        {
            return baza.PolDajInt("select count(*) from KPWyplatyPrzelewy where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy))) > 0;
        }
    }

    public partial class KPWyplatySkladniki
    {
        /// <summary>
        /// Usuwa z listy składniki osoby o kodach z tablicy, które dopisał etap (PochodzenieEtap), podstawowe albo dodatkowe
        /// (podstDodat; 'W' - wszystkie)
        /// </summary>
        public static void UsunListeSkladnikowZEtapu(int nrEwid, int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, char podstDodat, string etap, string[] kody)
        {
            foreach (string kod in kody)
                baza.PolBezW("delete from KPWyplatySkladniki where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 " +
                    "and (@6='W' or PodstDodat=@6) and PochodzenieEtap=@7 and KodSkPl=@8", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok),
                    Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.I(nrEwid), Par.C(podstDodat), Par.T(etap), Par.T(kod)));
        }

        /// <summary>Czy osoba ma na liście składniki (podstawowe albo dodatkowe: podstDodat; 'W' - jakiekolwiek)</summary>
        public static bool CzyIstniejeNrEwidNaLiscie(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, char podstDodat, int nrEwid)
        {
            return baza.PolDajInt("select count(*) from KPWyplatySkladniki where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 " +
                "and NrEwid=@5 and (@6='W' or PodstDodat=@6)", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy),
                Par.I(nrEwid), Par.C(podstDodat))) > 0;
        }
    }

    public partial class KPWyplatySkladniki
    {
        /// <summary>Usuwa z listy pozycję składnika zasiłku (absencja, zasiłek, początek okresu), którą dopisał etap 10</summary>
        public static void UsunZasilekZEtapu10(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string kodSkPl, int nrAbsencji, int nrZasilku,
            DateTime okresAbsOd)
        {
            baza.PolBezW("delete from KPWyplatySkladniki where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 and KodSkPl=@6 " +
                "and NrAbsencji=@7 and NrZasilku=@8 and OkresAbsOd=@9 and PochodzenieEtap='10'", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok),
                Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.I(nrEwid), Par.T(kodSkPl), Par.I(nrAbsencji), Par.I(nrZasilku), Par.Dt(okresAbsOd)));
        }
    }

    public partial class KPKUPlace
    {
        /// <summary>Składniki płacowe umowy (KodSkladn, Wartosc) z ostatniej zmiany do dnia, ważne w tym dniu</summary>
        public static DataTable DajSkladnikiNaDzien(int nrEwid, char typUmowy, string nrUmowy, DateTime dzien)
        {
            return baza.PolDajDT_DA("select KodSkladn, Wartosc from KPKUPlace P where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and (DataWazn is null or DataWazn>=@3) " +
                "and DataZmiany=(select max(DataZmiany) from KPKUPlace where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany<=@3) order by KodSkladn",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""), Par.Dt(dzien)));
        }
    }

    public partial class KPStaleSkladniki
    {
        /// <summary>Stałe składniki umowy ważne w dniu (każdy kod z najpóźniejszej zmiany do dnia)</summary>
        public static KPStaleSkladniki[] DajSkladnikiNaDzien(int nrEwid, char typUmowy, string nrUmowy, DateTime dzien)
        {
            return baza.PolDajDT_DA("select distinct KodSkPl from KPStaleSkladniki where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 order by KodSkPl",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""))).AsEnumerable()
                .Select(r => DajSkladnikDlaNrEwidTypUmowyNrUmowyData(nrEwid, typUmowy, nrUmowy, r[0].ToString().Trim(), dzien)).Where(s => s != null).ToArray();
        }
    }

    public partial class KPUPStaz
    {
        /// <summary>Staże umowy z tablicą stażową i datą ciągłości</summary>
        public static KPUPStaz[] DajObiektyUmowy(int nrEwid, char typUmowy, string nrUmowy)
        {
            return baza.PolDajDT_DA("select RodzStazu from KPUPStaz where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and NrTablicySt>0 and DataCiagl is not null order by RodzStazu",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""))).AsEnumerable().Select(r => DajObiekt(nrEwid, typUmowy, nrUmowy, Convert.ToInt32(r[0]))).ToArray();
        }
    }

    public partial class KPAbsenc
    {
        /// <summary>Dni robocze nieanulowanych absencji umowy o kodach z tablicy, zaczętych w okresie od - do</summary>
        public static decimal SumaDniRoboczych(int nrEwid, char typUmowy, string nrUmowy, string[] kody, DateTime dataOd, DateTime dataDo)
        {
            return kody.Sum(kod => Convert.ToDecimal(baza.PolDajDT_DA("select isnull(sum(DniRobocze), 0) from KPAbsenc where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 " +
                "and KodAbsencji=@3 and DataOd between @4 and @5 and isnull(Anulowanie, 'N')<>'T'", Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""),
                Par.T(kod), Par.Dt(dataOd), Par.Dt(dataDo))).Rows[0][0]));
        }
    }

    public partial class KPUCRachunki
    {
        public decimal kwota;
        public string kodSkPl;

        /// <summary>Niewypłacone rachunki umowy wystawione do dnia, w kolejności dat i numerów, z kwotą i składnikiem wypłaty</summary>
        public static KPUCRachunki[] DajNiewyplacone(int nrEwid, char typUmowy, string nrUmowy, DateTime doDnia)
        {
            return baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku, Kwota, KodSkPl from KPUCRachunki where NrEwid=@0 and TypUmowy=@1 " +
                "and NrUmowy=@2 and DataRachunku<=@3 and WskWyplaty=false order by DataRachunku, NrRachunku", Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""),
                Par.Dt(doDnia))).AsEnumerable().Select(r => new KPUCRachunki
                {
                    nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), nrRachunku = Kol.I(r, "NrRachunku"),
                    dataRachunku = Kol.Dt(r, "DataRachunku"), kwota = Kol.D(r, "Kwota") ?? 0, kodSkPl = Kol.T(r, "KodSkPl") ?? ""
                }).ToArray();
        }
    }
}
