using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa/tabela: FKKartotekiFunkcje – funkcje kolumn wydruków kartotek kont (kolumna KartKol, wiersz KartWiersz).
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKKartotekiFunkcje
    {
        private static DostepBd baza;
        private static Uprawnienia upr;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Funkcje do wyboru w kolumnie wzorca kartoteki (z liczbą znaków kolumny na wydruku).</summary>
        public static void DajFunkcjeDoWyboru(DataTable dt)
        {
            baza.PolDajDS_DA("SELECT KartKol, KartWiersz, KartKolNz, IloscZnakow FROM FKKartotekiFunkcje ORDER BY KartKol, KartWiersz", dt.TableName, dt.DataSet);
        }

        /// <summary>Funkcje, wg których można uporządkować kartotekę.</summary>
        public static void DajFunkcjeDoUporzadkowania(DataTable dt)
        {
            baza.PolDajDS_DA("SELECT KartKol, KartWiersz, KartKolNz FROM FKKartotekiFunkcje ORDER BY KartKol, KartWiersz", dt.TableName, dt.DataSet);
        }
    }
}
