/*
 * Exception for refusing a function to a user who lacks the rights, with a default message when
 * none is given.
 */
using System;

namespace Infra.Bezpieczenstwo
{
    /// <summary>Odmowa wykonania funkcji z braku uprawnień</summary>
    public class BrakUprawnienException : Exception
    {
        public BrakUprawnienException(string komunikat) : base(komunikat)
        {
        }

        public BrakUprawnienException() : base("Brak uprawnień do funkcji")
        {
        }
    }
}
