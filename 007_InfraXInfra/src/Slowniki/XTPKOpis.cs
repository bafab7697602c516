using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto planu kont (tabela XTPKOpis modułu FK): okres, konto i konto nadrzędne, nazwa, typ konta, poziom,
    /// analityka (słownik SySlow, symbol SyAnal)
    /// </summary>
    [InitDb, InitUpr]
    public class XTPKOpis
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public int? poziom;
        public string sySlow;
        public string konto;
        public string nzKonta;
        public string kontoParent;
        public string syAnal;
        public string tpKonta;

        public static XTPKOpis DajObiekt(int okresO, string konto)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, Poziom, SySlow, Konto, NzKonta, KontoParent, SyAnal, TpKonta from XTPKOpis where OkresO = @0 and Konto = @1", Par.L(Par.I(okresO), Par.T(konto)));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XTPKOpis
            {
                okresO = Kol.I(dr, "OkresO"), poziom = Kol.I(dr, "Poziom"), sySlow = Kol.T(dr, "SySlow"), konto = Kol.T(dr, "Konto"),
                nzKonta = Kol.T(dr, "NzKonta"), kontoParent = Kol.T(dr, "KontoParent"), syAnal = Kol.T(dr, "SyAnal"), tpKonta = Kol.T(dr, "TpKonta")
            };
        }

        /// <summary>
        /// Po zmianie nazwy obiektu słownika: konta analityczne okresu prowadzone dla tego obiektu (SySlow, SyAnal = kod)
        /// dostają jego nazwę
        /// </summary>
        public static void AktualizujNazweAnalityki(int okresO, string sySlow, string kod, string nazwaSkr, string nazwaPelna)
        {
            baza.PolBezW("update XTPKOpis set NzKonta = @3 where OkresO = @0 and SySlow = @1 and SyAnal = @2",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(kod), Par.T(string.IsNullOrEmpty(nazwaPelna) ? nazwaSkr : nazwaPelna)));
        }

        /// <summary>
        /// Uzgadnianie rozrachunków: słowniki (SySlow, NzSlow), do których okres ma konta analityczne, do tabeli dt
        /// </summary>
        public static void DajSySlowUzgadnianieRozrach(int okresO, DataTable dt)
        {
            baza.PolDajDS_DA("select distinct n.SySlow, n.NzSlow from XTPKOpis t inner join XNagObEw n on n.SySlow = t.SySlow " +
                "where t.OkresO = @0 and coalesce(t.Analityka, '') <> '' order by n.SySlow", dt.TableName, dt.DataSet, Par.L(Par.I(okresO)));
        }

        /// <summary>Uzgadnianie rozrachunków: analityki słownika na kontach okresu (SySlow, SyAnal, NzAnal) do tabeli dt</summary>
        public static void DajAnalitykiUzgadnianieRozrach(int okresO, string sySlow, DataTable dt)
        {
            baza.PolDajDS_DA("select t.SySlow, t.Analityka as SyAnal, min(t.NzKonta) as NzAnal from XTPKOpis t where t.OkresO = @0 and t.SySlow = @1 " +
                "and coalesce(t.Analityka, '') <> '' group by t.SySlow, t.Analityka order by t.Analityka", dt.TableName, dt.DataSet, Par.L(Par.I(okresO), Par.T(sySlow)));
        }

        /// <summary>Uzgadnianie rozrachunków: analityki słownika na kontach okresu jako kontrahenci</summary>
        public static Infra.Standardy.KatalogKth.Kontrahent[] DajAnalitykiUzgadnianieRozrachJakoKontrahent(int okresO, string sySlow)
        {
            DataTable dt = baza.PolDajDT_DA("select distinct t.Analityka from XTPKOpis t where t.OkresO = @0 and t.SySlow = @1 and coalesce(t.Analityka, '') <> '' order by t.Analityka",
                Par.L(Par.I(okresO), Par.T(sySlow)));
            Infra.Standardy.KatalogKth.Kontrahent[] wynik = new Infra.Standardy.KatalogKth.Kontrahent[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new Infra.Standardy.KatalogKth.Kontrahent { SySlow = sySlow, SyKth = dt.Rows[i][0].ToString() };
            return wynik;
        }

        /// <summary>
        /// Uzgadnianie rozrachunków: konta analityki kontrahenta (OkresO, Konto, NzKonta, SySlow, SyAnal) z algorytmem i metodą rozliczania
        /// z reguły rozrachunków konta (lub jej grupy), wszystkie wybrane (CustWybor), do tabeli dt
        /// </summary>
        public static void DajKontaAnalitykiUzgadnianieRozrach(int okresO, string sySlow, string analityka, DataTable dt)
        {
            baza.PolDajDS_DA(@"select t.OkresO, t.Konto, t.NzKonta, t.SySlow, t.Analityka as SyAnal,
    coalesce(g.MetRoz, c.MetRoz) as Metoda, coalesce(g.AlgRoz, c.AlgRoz) as Algorytm, cast(1 as bit) as CustWybor
from XTPKOpis t
left outer join FKRozrachunkiCechy c on c.OkresO = t.OkresO and c.NrWyjatku = dbo.NrWyjatkuKonta(t.OkresO, t.Konto)
left outer join FKRozrachunkiGrupy g on g.OkresO = c.OkresO and g.GrupaRoz = c.GrupaRoz
where t.OkresO = @0 and t.SySlow = @1 and t.Analityka = @2 order by t.Konto", dt.TableName, dt.DataSet, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(analityka)));
        }
    }
}
