using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Słownik kalendarzy pracy (KP); klasa dostaje bazę jak inne klasy słowników
    /// </summary>
    [Infra.Formy.InitDb]
    public class KPSlKalen
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }
    }
}
