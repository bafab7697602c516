// Zastępnik: sprawdzanie NIP w zewnętrznym rejestrze podatników (usługa sieciowa, niedostępna tutaj) - tylko typy,
// których używają kontrolki; status zostaje "Nieokreslony".
using System;

namespace Infra.Internet
{
    /// <summary>Wynik sprawdzenia numeru NIP w rejestrze podatników</summary>
    public class NIPCheckEventArgs : EventArgs
    {
        /// <summary>Status podatnika o danym NIP</summary>
        public enum NIPStatus
        {
            Nieokreslony
        }

        public string NIP { get; private set; }
        public NIPStatus Status { get; private set; }

        public NIPCheckEventArgs(string nip, NIPStatus status)
        {
            NIP = nip;
            Status = status;
        }
    }
}
