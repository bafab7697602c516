/*
 * Gives the code and Polish label of each SaldaEnum balance mode stored in ParametryRaportu.Salda;
 * the codes equal the member names TPK, TPKi and Persaldo, and unknown values throw
 * ArgumentException.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class SaldaEnumRozszerzenia
    {
        /// <summary>
        /// TPK and TPKi differ only by a trailing letter, so any comparison of these codes must use
        /// the whole string.
        /// </summary>
        public static string DajKod(this SaldaEnum status)
        {
            switch (status)
            {
                case SaldaEnum.TPK: return "TPK";
                case SaldaEnum.TPKi: return "TPKi";
                case SaldaEnum.Persaldo: return "Persaldo";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this SaldaEnum status)
        {
            switch (status)
            {
                case SaldaEnum.TPK: return "Zgodnie z definicją planu kont (per saldo lub saldo dwustronne)";
                case SaldaEnum.TPKi: return "Zgodnie z definicją planu kont (per saldo i saldo dwustronne)";
                case SaldaEnum.Persaldo: return "Per saldo";
                default: throw new System.ArgumentException();
            }
        }

    }
}
