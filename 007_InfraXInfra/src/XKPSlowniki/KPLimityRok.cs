using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>Limit kadr i płac od dnia: pozycja limitu, data obowiązywania, kwota i stopa</summary>
    public class KPLimityBase
    {
        public int lposL;
        public DateTime dataOd;
        public decimal kwota;
        public decimal stopa;
    }

    /// <summary>Limity roczne kadr i płac od dnia (tabela KPLimityRok), np. pozycja 1 - próg podatkowy: kwota progu i stopa podatku</summary>
    [Infra.Formy.InitDb()]
    public class KPLimityRok : KPLimityBase
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Limit pozycji obowiązujący w dniu (najpóźniej zmieniony do tego dnia, najniższy numer w pozycji); null, gdy go nie ma</summary>
        public static KPLimityRok DajObiektNajnowszyDoDatyMinLP(int lposL, DateTime data)
        {
            return Daj("DataOd<=@1 order by DataOd desc, Lp", Par.I(lposL), Par.Dt(data));
        }

        /// <summary>Limit pozycji o numerze lp (np. kolejny próg podatkowy) obowiązujący w dniu; null, gdy go nie ma</summary>
        public static KPLimityRok DajObiektNajstarszyDoDaty(int lposL, DateTime data, int lp)
        {
            return Daj("Lp=@2 and DataOd<=@1 order by DataOd desc", Par.I(lposL), Par.Dt(data), Par.I(lp));
        }

        private static KPLimityRok Daj(string warunek, params object[][] parametry)
        {
            DataTable dt = baza.PolDajDT_DA("select LposL, DataOd, Kwota, Stopa from KPLimityRok where LposL=@0 and " + warunek, Par.L(parametry));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPLimityRok { lposL = Kol.I(r, "LposL").Value, dataOd = Kol.Dt(r, "DataOd").Value, kwota = Kol.D(r, "Kwota") ?? 0, stopa = Kol.D(r, "Stopa") ?? 0 };
        }
    }
}
