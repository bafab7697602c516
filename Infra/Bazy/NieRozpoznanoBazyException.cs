using System;

namespace Infra.Bazy
{
    /// <summary>Tekst połączenia wskazuje bazę, której FabrykaDostepu nie rozpoznaje</summary>
    public class NieRozpoznanoBazyException : Exception
    {
        public NieRozpoznanoBazyException(string komunikat) : base(komunikat)
        {
        }
    }
}
