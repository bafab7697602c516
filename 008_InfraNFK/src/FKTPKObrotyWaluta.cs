using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Obroty kont w walutach dla celów sprawozdawczości (tabela FKTPKObrotyWaluta) zamkniętych miesięcy</summary>
    [InitDb]
    public class FKTPKObrotyWaluta
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Przepisuje obroty walutowe miesiąca do obrotów bieżących w walutach (FKTPKObrotyBiezaceWaluta)</summary>
        public static void PrzepiszDoObrotowBiezacychWaluta(int okresO, int rok, int miesiac)
        {
            baza.PolBezW("INSERT INTO FKTPKObrotyBiezaceWaluta (OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " SELECT OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, Oper, GETDATE(), Oper, GETDATE() FROM FKTPKObrotyWaluta" +
                " WHERE OkresO = @0 AND Rok = @1 AND Mies = @2",
                okresO, DbType.Int32, 4, rok, DbType.Int16, 2, miesiac, DbType.Int16, 2);
        }
    }
}
