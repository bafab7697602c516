using System;
using System.Data;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik miejscowości (tabela XSlMiast): numer, nazwa, klucz nazwy (do szukania), kraj, gmina, kod pocztowy,
    /// miasto/wieś, komentarze (kod pocztowy, województwo)
    /// </summary>
    [InitDb, InitUpr]
    public partial class XSlMiast
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int nrMiasta;
        public string nMiasta;
        public string syKraj;
        public int? lpGmina;
        public string kodPoczt;
        public string oper;
        public DateTime? dataCzas;
        public string nazwaKlucz;
        public string komentarzKodPoczt;
        public string komentarzSyWoj;
        public char miastoWies = ' ';

        const string Kolumny = "select NrMiasta, NMiasta, SyKraj, LpGmina, KodPoczt, Oper, DataCzas, NazwaKlucz, KomentarzKodPoczt, KomentarzSyWoj, MiastoWies from XSlMiast";

        public static XSlMiast DajObiekt(int? nrMiasta)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where NrMiasta = @0", Par.I(nrMiasta)));
        }

        static XSlMiast Pierwszy(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlMiast { nrMiasta = Kol.I(dr, "NrMiasta") ?? 0, nMiasta = Kol.T(dr, "NMiasta"), syKraj = Kol.T(dr, "SyKraj"), lpGmina = Kol.I(dr, "LpGmina"), kodPoczt = Kol.T(dr, "KodPoczt"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas"),
                nazwaKlucz = Kol.T(dr, "NazwaKlucz"), komentarzKodPoczt = Kol.T(dr, "KomentarzKodPoczt"), komentarzSyWoj = Kol.T(dr, "KomentarzSyWoj"), miastoWies = Kol.C(dr, "MiastoWies") ?? ' ' };
        }

        /// <summary>Miejscowości (wszystkie kolumny) w tabeli XSlMiast zbioru, po nazwie</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " order by NMiasta", "XSlMiast", ds);
        }

        /// <summary>Klucz nazwy miejscowości do szukania: wielkie litery bez polskich znaków, tylko litery i cyfry ("Nowy Sącz" - "NOWYSACZ")</summary>
        public static string ObliczNazwaKlucz(string nazwa)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char z in (nazwa ?? "").ToUpperInvariant())
            {
                int i = "ĄĆĘŁŃÓŚŹŻ".IndexOf(z);
                char c = i >= 0 ? "ACELNOSZZ"[i] : z;
                if (char.IsLetterOrDigit(c)) sb.Append(c);
            }
            return sb.ToString();
        }

        public static bool CzyIstniejeNazwaKluczWKraju(string nazwaKlucz, string syKraj)
        {
            return SzukajNMiastaWKraj(nazwaKlucz, syKraj) > 0;
        }

        /// <summary>Numer miejscowości kraju o kluczu nazwy (podanej nazwy albo jej klucza; pierwszej wg numeru); -1, gdy jej nie ma</summary>
        public static int SzukajNMiastaWKraj(string nazwa, string syKraj)
        {
            DataTable dt = baza.PolDajDT_DA("select NrMiasta from XSlMiast where NazwaKlucz = @0 and SyKraj = @1 order by NrMiasta", Par.L(Par.T(ObliczNazwaKlucz(nazwa)), Par.T(syKraj)));
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["NrMiasta"]) : -1;
        }

        /// <summary>Numer polskiej miejscowości o nazwie (wg klucza nazwy); -1, gdy jej nie ma</summary>
        public static int SzukajNMiastaPLpoKluczu(string nazwa)
        {
            return SzukajNMiastaWKraj(nazwa, "PL");
        }

        /// <summary>Numer miejscowości o dokładnie tej nazwie (dowolnego kraju, pierwszej wg numeru); -1, gdy jej nie ma</summary>
        public static int SzukajNrMiastaDokladnie(string nMiasta)
        {
            DataTable dt = baza.PolDajDT_DA("select NrMiasta from XSlMiast where NMiasta = @0 order by NrMiasta", Par.T(nMiasta));
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["NrMiasta"]) : -1;
        }

        /// <summary>Miejscowość z komentarzem (kodem pocztowym) albo null</summary>
        public static XSlMiast DajObiektPoKomentarzKodPoczt(string komentarzKodPoczt)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where KomentarzKodPoczt = @0 order by NrMiasta", Par.T(komentarzKodPoczt)));
        }

        /// <summary>Następny wolny numer miejscowości</summary>
        public int DajNumerKolejny()
        {
            return baza.PolDajInt("select coalesce(max(NrMiasta), 0) + 1 from XSlMiast");
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlMiast (NrMiasta, NMiasta, SyKraj, LpGmina, KodPoczt, NazwaKlucz, KomentarzKodPoczt, KomentarzSyWoj, MiastoWies, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                Par.L(Par.I(nrMiasta), Par.T(nMiasta), Par.T(syKraj), Par.I(lpGmina), Par.T(kodPoczt), Par.T(nazwaKlucz), Par.T(komentarzKodPoczt), Par.T(komentarzSyWoj),
                    Par.C(miastoWies), Par.T(oper ?? upr.Login), Par.Dt(dataCzas ?? DateTime.Now)));
            return true;
        }

        /// <summary>Miejscowości kraju dla modułu czynszów (NrMiasta, NMiasta, SyKraj) w tabeli XSlMiast zbioru, po nazwie</summary>
        public static DataSet DajWszystkoDlaCzynsze(DataSet ds, string syKraj)
        {
            return baza.PolDajDS_DA("select NrMiasta, NMiasta, SyKraj from XSlMiast where SyKraj = @0 order by NMiasta", "XSlMiast", ds, Par.T(syKraj));
        }
    }
}
