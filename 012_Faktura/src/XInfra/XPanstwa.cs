using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Państwo (tabela XPanstwa): symbol i przynależność do Unii Europejskiej
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XPanstwa
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syKraj = "";
        public string nazwa = "";
        public bool czyUE;

        public static XPanstwa DajObiekt(string syKraj)
        {
            return RekordFA.Pierwszy<XPanstwa>(baza.PolDajDT_DA("select * from XPanstwa where SyKraj=@0", syKraj, DbType.AnsiString, syKraj == null ? 1 : syKraj.Length));
        }
    }
}
