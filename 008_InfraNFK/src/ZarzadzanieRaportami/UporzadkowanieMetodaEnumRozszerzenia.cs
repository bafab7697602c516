namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class UporzadkowanieMetodaEnumRozszerzenia
    {
        /// <summary>
        /// Wartość parametru uporządkowania dla metody: wprowadzane uporządkowanie to jedna część ("W"),
        /// uporządkowanie wg definicji ma postać "G|nr" albo "P|nr" (definicja globalna / prywatna) i kodu nie ma.
        /// </summary>
        public static string DajKod(this UporzadkowanieMetodaEnum metoda)
        {
            switch (metoda)
            {
                case UporzadkowanieMetodaEnum.Wprowadzany: return "W";
                default: throw new System.ArgumentException();
            }
        }
    }
}
