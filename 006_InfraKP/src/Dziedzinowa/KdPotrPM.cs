using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Dyspozycja spłat pożyczek z listy płac (program pożyczek, parametr KP "ProgPS"; tabela RdPotrPM): rok i numer dyspozycji,
    /// data, od której spłaty przypadają; baza programu pożyczek (parametr "ProgPS_ConnStr") albo baza programu
    /// </summary>
    public class RdPotrPM
    {
        public int? rok;
        public int? nrDyspozycji;
        public DateTime? dataSplatyOd;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Dyspozycje, których data spłat przypada w okresie od - do; null, gdy ich nie ma</summary>
        public static RdPotrPM[] DajDataSplatyOdWPrzedziale(DateTime dataOd, DateTime dataDo)
        {
            DataTable dt = baza.PolDajDT_DA("select Rok, NrDyspozycji, DataSplatyOd from RdPotrPM where DataSplatyOd between @0 and @1 order by Rok, NrDyspozycji",
                Par.L(Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
            if (dt.Rows.Count == 0)
                return null;
            return dt.AsEnumerable().Select(r => new RdPotrPM { rok = Kol.I(r, "Rok"), nrDyspozycji = Kol.I(r, "NrDyspozycji"), dataSplatyOd = Kol.Dt(r, "DataSplatyOd") })
                .ToArray();
        }
    }

    /// <summary>
    /// Rata pożyczki osoby w dyspozycji spłat (tabela KdPotrPM): kwota raty i odsetek ze składnikami płacowymi, na które idą, numer pary FK;
    /// lista płac (rok i miesiąc obrachunkowy, numer, data listy "rrrrMMdd", operator), na której ratę pobrano
    /// </summary>
    public class KdPotrPM
    {
        public int? rok;
        public int? nrDyspozycji;
        public int? nrEwid;
        public int? lp;
        public string skl_KwotaRaty;
        public string skl_KwotaOdsetek;
        public string nrParyFK;
        public decimal? kwotaRaty;
        public decimal? kwotaOdsetek;
        public int? rokObrach;
        public int? miesiacObrach;
        public int? nrListy;
        public string dataListyPlac;
        public string operatorPlac;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Raty osoby z dyspozycji, których jeszcze nie pobrano na listę; null, gdy ich nie ma</summary>
        public static KdPotrPM[] DajObiektyRokNrDyspNrEwidBezNrListy(int rok, int nrDyspozycji, int nrEwid)
        {
            DataTable dt = baza.PolDajDT_DA("select Rok, NrDyspozycji, NrEwid, Lp, Skl_KwotaRaty, Skl_KwotaOdsetek, NrParyFK, KwotaRaty, KwotaOdsetek, RokObrach, " +
                "MiesiacObrach, NrListy, DataListyPlac, OperatorPlac from KdPotrPM where Rok=@0 and NrDyspozycji=@1 and NrEwid=@2 and NrListy is null order by Lp",
                Par.L(Par.I(rok), Par.I(nrDyspozycji), Par.I(nrEwid)));
            if (dt.Rows.Count == 0)
                return null;
            return dt.AsEnumerable().Select(r => new KdPotrPM
            {
                rok = Kol.I(r, "Rok"), nrDyspozycji = Kol.I(r, "NrDyspozycji"), nrEwid = Kol.I(r, "NrEwid"), lp = Kol.I(r, "Lp"), skl_KwotaRaty = Kol.T(r, "Skl_KwotaRaty"),
                skl_KwotaOdsetek = Kol.T(r, "Skl_KwotaOdsetek"), nrParyFK = Kol.T(r, "NrParyFK"), kwotaRaty = Kol.D(r, "KwotaRaty"), kwotaOdsetek = Kol.D(r, "KwotaOdsetek"),
                rokObrach = Kol.I(r, "RokObrach"), miesiacObrach = Kol.I(r, "MiesiacObrach"), nrListy = Kol.I(r, "NrListy"), dataListyPlac = Kol.T(r, "DataListyPlac"),
                operatorPlac = Kol.T(r, "OperatorPlac")
            }).ToArray();
        }

        /// <summary>Zapisuje listę płac, na której ratę pobrano</summary>
        public bool Modyfikuj()
        {
            baza.PolBezW("update KdPotrPM set RokObrach=@4, MiesiacObrach=@5, NrListy=@6, DataListyPlac=@7, OperatorPlac=@8 where Rok=@0 and NrDyspozycji=@1 and NrEwid=@2 " +
                "and Lp=@3", Par.L(Par.I(rok), Par.I(nrDyspozycji), Par.I(nrEwid), Par.I(lp), Par.I(rokObrach), Par.I(miesiacObrach), Par.I(nrListy), Par.T(dataListyPlac),
                Par.T(operatorPlac)));
            return true;
        }

        private const string Wycofanie = "update KdPotrPM set RokObrach=null, MiesiacObrach=null, NrListy=null, DataListyPlac=null, OperatorPlac=null " +
            "where RokObrach=@0 and MiesiacObrach=@1 and NrListy=@2";

        /// <summary>Wycofuje pobranie na listę płac rat wszystkich osób</summary>
        public static void WycofajWyplateWszystkich(int rokObrach, int miesiacObrach, int nrListy)
        {
            baza.PolBezW(Wycofanie, Par.L(Par.I(rokObrach), Par.I(miesiacObrach), Par.I(nrListy)));
        }

        /// <summary>Wycofuje pobranie na listę płac rat osoby</summary>
        public static void WycofajWyplateNrEwid(int rokObrach, int miesiacObrach, int nrListy, int nrEwid)
        {
            baza.PolBezW(Wycofanie + " and NrEwid=@3", Par.L(Par.I(rokObrach), Par.I(miesiacObrach), Par.I(nrListy), Par.I(nrEwid)));
        }
    }
}
