using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Moduły biznesowe systemu (tabela XModuly)
    /// </summary>
    [InitDb]
    public class XModuly
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wczytuje wszystkie moduły do zbioru danych</summary>
        public static void DajWszystko(DSXOkresy ds)
        {
            baza.PolDajDS_DA("select SymbolModulu, Nazwa from XModuly order by SymbolModulu", "XModuly", ds);
        }
    }
}
