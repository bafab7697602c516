using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Rachunek bankowy osoby kartoteki (tabela XKOPBank), klucz SySlow, NrEwid, Lp: numer rachunku, nazwa właściciela rachunku,
    /// waluta, stała kwota lub procent wypłaty przelewem i okres ważności (OdDnia–DoDnia). W kontrolkach wyboru kluczem jest
    /// "SySlow|NrEwid|" (I_DajKlucz, człon przed) i numer rachunku.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XKOPBank : IKlasaDziedzinowa
    {
        public string sySlow;
        public int nrEwid;
        public int lp;
        public string rachunek = "";
        public string nazwaRach = "";
        public string nrBanku = "";
        public string syWaluty = "";
        public decimal zlStKwota;
        public decimal zlStProc;
        public DateTime? odDnia;
        public DateTime? doDnia;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        private const string Kolumny = "select SySlow, NrEwid, Lp, Rachunek, NazwaRach, NrBanku, SyWaluty, ZlStKwota, ZlStProc, OdDnia, DoDnia from XKOPBank";

        public static XKOPBank DataRow2XKOPBank(DataRow r)
        {
            return new XKOPBank
            {
                sySlow = Kol.T(r, "SySlow"), nrEwid = Kol.I(r, "NrEwid") ?? 0, lp = Kol.I(r, "Lp") ?? 0, rachunek = (Kol.T(r, "Rachunek") ?? "").Trim(),
                nazwaRach = (Kol.T(r, "NazwaRach") ?? "").Trim(), nrBanku = (Kol.T(r, "NrBanku") ?? "").Trim(), syWaluty = (Kol.T(r, "SyWaluty") ?? "").Trim(),
                zlStKwota = Kol.D(r, "ZlStKwota") ?? 0m, zlStProc = Kol.D(r, "ZlStProc") ?? 0m, odDnia = Kol.Dt(r, "OdDnia"), doDnia = Kol.Dt(r, "DoDnia")
            };
        }

        /// <summary>Rachunki osoby (wg Lp)</summary>
        public static DataTable DajZapisyOsoby(string sySlow, int nrEwid)
        {
            return baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and NrEwid = @1 order by Lp", Par.L(Par.T(sySlow), Par.I(nrEwid)));
        }

        public static DataTable DajObiekty(int nrEwid, string sySlow) => DajZapisyOsoby(sySlow, nrEwid);

        public static int DajIleRachunkow(int nrEwid, string sySlow) => DajZapisyOsoby(sySlow, nrEwid).Rows.Count;

        /// <summary>Rachunek osoby o numerze (spacje pomijane); null, gdy osoba go nie ma</summary>
        public static XKOPBank DajObiektBezSpacji(int nrEwid, string sySlow, string rachunek)
        {
            string nr = (rachunek ?? "").Replace(" ", "");
            return DajZapisyOsoby(sySlow, nrEwid).Rows.Cast<DataRow>().Select(DataRow2XKOPBank).FirstOrDefault(k => k.rachunek.Replace(" ", "") == nr);
        }

        /// <summary>Rachunek osoby kartoteki (słownika nagOb) o numerze (spacje pomijane); null, gdy żadna osoba go nie ma</summary>
        public static XKOPBank DajObiektWgRachunku(XNagObEw nagOb, string rachunek) => DajObiektWgRachunku(nagOb.sySlow, rachunek);

        /// <summary>Rachunek osoby kartoteki (słownika sySlow) o numerze (spacje pomijane); null, gdy żadna osoba go nie ma</summary>
        public static XKOPBank DajObiektWgRachunku(string sySlow, string rachunek)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and replace(Rachunek, ' ', '') = @1 order by NrEwid, Lp",
                Par.L(Par.T(sySlow), Par.T((rachunek ?? "").Replace(" ", ""))));
            return dt.Rows.Count == 0 ? null : DataRow2XKOPBank(dt.Rows[0]);
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            string[] cz = (klucz ?? "").Split('|');
            int nr;
            if (cz.Length < 3 || !int.TryParse(cz[1], out nr)) return null;
            return DajObiektBezSpacji(nr, cz[0], cz[2]);
        }

        public bool I_SprawdzPoprawnosc(string klucz) => I_PobierzObiekt(klucz) != null;

        public string I_PobierzOpis(string klucz)
        {
            XKOPBank k = I_PobierzObiekt(klucz) as XKOPBank;
            return k == null ? "" : k.nazwaRach;
        }

        public string I_DajKlucz() => sySlow + "|" + nrEwid + "|";
    }
}
