using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Podstawa klas dziedzinowych kadr i płac: wspólny dostęp do bazy
    /// </summary>
    [Infra.Formy.InitDb]
    public abstract class KlasaDziedzinowa
    {
        protected static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }
    }
}
