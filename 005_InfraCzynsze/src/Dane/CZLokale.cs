using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Lokal (tabela CZLokale), klucz: budynek, numer domu, numer lokalu; z powierzchnią i liczbą osób, od których
    /// nalicza się składniki; zmiany lokali (CZLokaleZmiany) z datą i opisem
    /// </summary>
    [InitDb]
    public class CZLokale
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Pola = "select KodBudynku, NrDomu, NrLokalu, Powierzchnia, LiczbaOsob from CZLokale";

        /// <summary>Wszystkie lokale (tabela CZLokale zbioru)</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " order by KodBudynku, NrDomu, NrLokalu", "CZLokale", ds);
        }

        /// <summary>Lokale budynku pod numerem domu (tabela CZLokale zbioru)</summary>
        public static DataSet DajWszystkoBudynekNrDomu(string kodBudynku, string nrDomu, DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " where KodBudynku=@0 and NrDomu=@1 order by NrLokalu", "CZLokale", ds, CZPola.Par(kodBudynku, nrDomu));
        }

        /// <summary>
        /// Zmiany lokali z okresu (tabela CZLokaleZmiany zbioru, po dacie) i zmienione lokale z ich bieżącymi danymi
        /// (tabela CZLokale zbioru)
        /// </summary>
        public static DataSet DajDaneWydrukZmiany(DataSet ds, DateTime dataOd, DateTime dataDo)
        {
            object[] okres = CZPola.Par(dataOd.Date, dataDo.Date.AddDays(1));
            baza.PolDajDS_DA("select KodBudynku, NrDomu, NrLokalu, DataZmiany, OpisZmiany, Oper from CZLokaleZmiany where DataZmiany>=@0 and DataZmiany<@1 order by DataZmiany, KodBudynku, NrDomu, NrLokalu",
                "CZLokaleZmiany", ds, okres);
            return baza.PolDajDS_DA(Pola + " l where exists (select 1 from CZLokaleZmiany z where z.KodBudynku = l.KodBudynku and z.NrDomu = l.NrDomu"
                + " and z.NrLokalu = l.NrLokalu and z.DataZmiany>=@0 and z.DataZmiany<@1) order by KodBudynku, NrDomu, NrLokalu", "CZLokale", ds, okres);
        }
    }
}
