using System;

namespace Infra.Typy
{
    /// <summary>Przerwanie czynności na żądanie użytkownika (RaportPostepuRozszerzenia)</summary>
    public class AnulujException : Exception
    {
        public AnulujException() : base("Anulowano") { }
        public AnulujException(string komunikat) : base(komunikat) { }
    }
}
