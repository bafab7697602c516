/*
 * Holds the shared database access and permission objects for the person disability-period record;
 * SetBaza and SetUprawnienia only store the passed instances in static fields.
 */
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Okresy niepełnosprawności osoby (kartoteka osobowa KP)
    /// </summary>
    [Infra.Formy.InitDb]
    [Infra.Formy.InitUpr]
    public class KPKOPInwal
    {
        static DostepBd baza;
        static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }
    }
}
