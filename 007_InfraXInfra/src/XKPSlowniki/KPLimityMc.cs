using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Limity miesięczne kadr i płac od dnia (tabela KPLimityMc): pozycja limitu (LposL, np. 12 - składka minimalna na Fundusz
    /// Pracy, 13 - na FGŚP), data obowiązywania, kwota minimalna i maksymalna
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPLimityMc
    {
        public int lposL;
        public DateTime dataOd;
        public decimal minMc;
        public decimal maxMc;
        public string kategor = "";

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Limit pozycji obowiązujący w dniu (najpóźniej zmieniony do tego dnia); null, gdy go nie ma</summary>
        public static KPLimityMc DajObiektNajstarszyDoDatyMinLp(int lposL, DateTime data)
        {
            return Daj("DataOd<=@1 order by DataOd desc, Kategor", Par.I(lposL), Par.Dt(data));
        }

        /// <summary>Limit pozycji dla kategorii obowiązujący w dniu (najpóźniej zmieniony do tego dnia); null, gdy go nie ma</summary>
        public static KPLimityMc DajObiekt(int lposL, string kategor, DateTime data)
        {
            return Daj("Kategor=@2 and DataOd<=@1 order by DataOd desc", Par.I(lposL), Par.Dt(data), Par.T((kategor ?? "").Trim()));
        }

        private static KPLimityMc Daj(string warunek, params object[][] parametry)
        {
            DataTable dt = baza.PolDajDT_DA("select LposL, DataOd, MinMc, MaxMc, Kategor from KPLimityMc where LposL=@0 and " + warunek, Par.L(parametry));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPLimityMc { lposL = Kol.I(r, "LposL").Value, dataOd = Kol.Dt(r, "DataOd").Value, minMc = Kol.D(r, "MinMc") ?? 0, maxMc = Kol.D(r, "MaxMc") ?? 0,
                kategor = Kol.T(r, "Kategor") ?? "" };
        }
    }
}
