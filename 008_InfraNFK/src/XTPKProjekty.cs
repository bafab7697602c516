using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Konta projektów planu kont (TPK): plan kont przygotowywany w projekcie, zanim trafi do okresu
    /// </summary>
    [InitDb]
    public class XTPKProjekty
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Liczba kont wprowadzonych w projekcie</summary>
        public static int IleKontWProjekcie(int symbolProjektu)
        {
            return baza.PolDajInt("select count(*) from XTPKProjekty where SymbolProjektu=@0", symbolProjektu, DbType.Int16, 2);
        }

        /// <summary>Usuwa wszystkie konta projektu</summary>
        public static void UsunKontaProjektu(int symbolProjektu)
        {
            baza.PolBezW("delete from XTPKProjekty where SymbolProjektu=@0", symbolProjektu, DbType.Int16, 2);
        }
    }
}
