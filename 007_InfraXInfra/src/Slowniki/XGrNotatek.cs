using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Grupy notatek kontrahenta (XNotatnik.GrNotatek): klasa dostaje bazę i operatora jak inne słowniki kontrahenta</summary>
    [InitDb, InitUpr]
    public class XGrNotatek
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
    }
}
