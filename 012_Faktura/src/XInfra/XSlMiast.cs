using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Miejscowość (tabela XSlMiast) z gminą. Napisana tu dla 012 (Faktura), bo FakturaIntegration wiąże ją także
    /// z uprawnieniami (SetUprawnienia), czego XSlMiast Infra.XInfra nie ma; wewnętrzna, by nie zasłaniać innym
    /// częściom klasy Infra.XInfra o tej nazwie; do usunięcia, gdy tamta będzie mieć SetUprawnienia.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XSlMiast
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int nrMiasta;
        public string nMiasta = "";
        public string syKraj = "";
        public int? lpGmina;

        /// <summary>Miejscowość o numerze albo null</summary>
        public static XSlMiast DajObiekt(int? nrMiasta)
        {
            return RekordFA.Pierwszy<XSlMiast>(baza.PolDajDT_DA("select NrMiasta, NMiasta, SyKraj, LpGmina from XSlMiast where NrMiasta=@0",
                nrMiasta, DbType.Int32, 4));
        }
    }
}
