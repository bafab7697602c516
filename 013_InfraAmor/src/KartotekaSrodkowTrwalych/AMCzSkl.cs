using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Amor.KartotekaSrodkowTrwalych
{
    /// <summary>
    /// Części składowe środka trwałego (tabela AMCzSkl), prowadzone na rok
    /// </summary>
    [InitDb]
    public class AMCzSkl
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wczytuje części środka (rok, grupa KŚT, numer inwentarzowy) do tabeli AMCzSkl zbioru danych</summary>
        public static void DajWszystko(int rok, int krst, string nrInw, DataSet ds)
        {
            baza.PolDajDS_DA("select Rok, KRST, NrInw, Lp, Nazwa, Wartosc from AMCzSkl where Rok=@0 and KRST=@1 and NrInw=@2 order by Lp",
                "AMCzSkl", ds, rok, DbType.Int32, 4, krst, DbType.Int32, 4, nrInw, DbType.AnsiString, 20);
        }
    }
}
