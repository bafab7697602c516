using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
    /// <summary>
    /// Indeks kosztów (tabela XIndeksKosztow): numer nadany zestawowi zakład, stanowisko kosztów, konto kosztów i zlecenie;
    /// składniki list płac niosą ten numer (IndeksK)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class XIndeksKosztow
    {
        public int? indeksK;
        public string syZak;
        public string syStan;
        public string kontoKosztow;
        public string syZlec;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Indeks zestawu kosztów (puste pole to ''); null, gdy takiego zestawu nie ma</summary>
        public static XIndeksKosztow DajObiekt(string syZak, string syStan, string kontoKosztow, string syZlec)
        {
            DataTable dt = baza.PolDajDT_DA("select IndeksK, SyZak, SyStan, KontoKosztow, SyZlec from XIndeksKosztow where SyZak=@0 and SyStan=@1 and KontoKosztow=@2 and SyZlec=@3",
                Par.L(Par.T(syZak ?? ""), Par.T(syStan ?? ""), Par.T(kontoKosztow ?? ""), Par.T(syZlec ?? "")));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new XIndeksKosztow { indeksK = Kol.I(r, "IndeksK"), syZak = Kol.T(r, "SyZak"), syStan = Kol.T(r, "SyStan"), kontoKosztow = Kol.T(r, "KontoKosztow"), syZlec = Kol.T(r, "SyZlec") };
        }
    }
}
