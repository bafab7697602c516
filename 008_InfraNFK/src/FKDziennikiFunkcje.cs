using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa/tabela: FKDziennikiFunkcje – funkcje kolumn wydruków dzienników danego rodzaju (DEKRETY, DOWODY, REJESTRY,
    /// RDREJESTRU), numerowane; TypKol: N liczba, D data, T tekst.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKDziennikiFunkcje
    {
        private static DostepBd baza;
        private static Uprawnienia upr;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Funkcje rodzaju dziennika (null: wszystkich) do wyboru w kolumnie wzorca.
        /// </summary>
        public static void DajFunkcjeDoWyboru(string wzrDzRodz, DataTable dt)
        {
            DajFunkcje(wzrDzRodz, dt);
        }

        /// <summary>
        /// Funkcje rodzaju dziennika (null: wszystkich), wg których można uporządkować wydruk.
        /// </summary>
        public static void DajFunkcjeDoUporzadkowania(string wzrDzRodz, DataTable dt)
        {
            DajFunkcje(wzrDzRodz, dt);
        }

        private static void DajFunkcje(string wzrDzRodz, DataTable dt)
        {
            baza.PolDajDS_DA(@"SELECT WzrDzRodz, NrFunkcji, DzFunFunkcjaNz, TypKol
FROM FKDziennikiFunkcje
WHERE @0 IS NULL OR WzrDzRodz = @0
ORDER BY WzrDzRodz, NrFunkcji", dt.TableName, dt.DataSet,
                wzrDzRodz == null ? System.DBNull.Value : (object)wzrDzRodz, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length);
        }
    }
}
