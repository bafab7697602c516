using System;

namespace Infra.NFK.FormularzePodatkowe.DaneDeklaracja
{
    /// <summary>
    /// Kontrahent wiersza informacji VAT-UE: kod kraju i numer identyfikacyjny VAT (bez prefiksu kraju). Dwa klucze
    /// są równe, gdy obie części są równe.
    /// </summary>
    public class KluczKontrahenta : Tuple<string, string>
    {
        public KluczKontrahenta(string kodKraju, string identyfikatorVAT)
            : base(kodKraju, identyfikatorVAT)
        {
        }

        public string KodKraju => Item1;
        public string IdentyfikatorVAT => Item2;
    }

    /// <summary>Wiersz informacji VAT-UE: kontrahent, suma wartości jego transakcji, czy transakcja trójstronna</summary>
    public class VatUEWartoscWiersz
    {
        public KluczKontrahenta KluczKontrahenta { get; set; }
        public decimal Wartosc { get; set; }
        public bool CzyTrojstronna { get; set; }
    }
}
