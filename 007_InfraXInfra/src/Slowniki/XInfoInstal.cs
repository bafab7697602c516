using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Rodzaje informacji o kontrahencie w instalacji (XSlKthInfo): klasa dostaje bazę i operatora jak inne słowniki kontrahenta</summary>
    [InitDb, InitUpr]
    public class XInfoInstal
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
    }
}
