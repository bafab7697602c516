// Stand-in for the licence module (a sign-in service of the maker that grants the licensed systems, such as
// "Biała lista kont bankowych"): it is not rebuilt. Its login provider refuses every login, so every licence
// check of the program ends in its own "no licence" answer.
using System;

namespace Infra.Bezpieczenstwo
{
    /// <summary>Logowanie do systemu licencjonowanego (symbol modułu): obiekt sesji albo null, gdy licencji brak</summary>
    public interface IApplicationLoginProvider
    {
        object Zaloguj(string symbolModulu);
        void Wyloguj(string symbolModulu);
    }

    /// <summary>Moduł licencji programu: dostawca logowania do systemów licencjonowanych</summary>
    public static class Licencje
    {
        public static IApplicationLoginProvider loginProvider = new BrakLicencjiLoginProvider();

        private class BrakLicencjiLoginProvider : IApplicationLoginProvider
        {
            public object Zaloguj(string symbolModulu) => null;
            public void Wyloguj(string symbolModulu) { }
        }
    }

    /// <summary>Brak aktywnej licencji na system (albo wyczerpana liczba licencji)</summary>
    public class BrakLicencjiNaSystemException : Exception
    {
        public BrakLicencjiNaSystemException(string komunikat) : base(komunikat) { }
    }
}
