using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik miejscowości (tabela XSlMiast): numer, nazwa, kraj, gmina, kod pocztowy
    /// </summary>
    [InitDb]
    public class XSlMiast
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int nrMiasta;
        public string nMiasta;
        public string syKraj;
        public int? lpGmina;
        public string kodPoczt;
        public string oper;
        public DateTime? dataCzas;

        public static XSlMiast DajObiekt(int? nrMiasta)
        {
            DataTable dt = baza.PolDajDT_DA("select NrMiasta, NMiasta, SyKraj, LpGmina, KodPoczt, Oper, DataCzas from XSlMiast where NrMiasta = @0", Par.I(nrMiasta));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlMiast { nrMiasta = Kol.I(dr, "NrMiasta") ?? 0, nMiasta = Kol.T(dr, "NMiasta"), syKraj = Kol.T(dr, "SyKraj"), lpGmina = Kol.I(dr, "LpGmina"), kodPoczt = Kol.T(dr, "KodPoczt"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }

        /// <summary>Miejscowości kraju dla modułu czynszów (NrMiasta, NMiasta, SyKraj) w tabeli XSlMiast zbioru, po nazwie</summary>
        public static DataSet DajWszystkoDlaCzynsze(DataSet ds, string syKraj)
        {
            return baza.PolDajDS_DA("select NrMiasta, NMiasta, SyKraj from XSlMiast where SyKraj = @0 order by NMiasta", "XSlMiast", ds, Par.T(syKraj));
        }
    }
}
