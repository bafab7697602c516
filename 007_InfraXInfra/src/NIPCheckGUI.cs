// Zastępnik: kontrolka stanu NIP (obok pola NIP kontrahenta). Rejestr podatników, o który pyta, jest usługą sieciową
// niedostępną tutaj: SprawdzNIP zapamiętuje numer i zostawia status "Nieokreslony".
using System.Windows.Forms;

using Infra.Internet;

namespace Infra.XInfra
{
    /// <summary>Ikona stanu numeru NIP w rejestrze podatników</summary>
    public class NIPCheckGUI : UserControl
    {
        private NIPCheckEventArgs.NIPStatus status = NIPCheckEventArgs.NIPStatus.Nieokreslony;

        /// <summary>Sprawdzany numer NIP (null: brak)</summary>
        public string NIP { get; private set; }

        public NIPCheckEventArgs.NIPStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>Sprawdza numer w rejestrze podatników (tu niedostępnym: status nieokreślony)</summary>
        public void SprawdzNIP(string nip)
        {
            NIP = nip;
            Status = NIPCheckEventArgs.NIPStatus.Nieokreslony;
        }

        /// <summary>Czyści numer i status</summary>
        public void Reset()
        {
            NIP = null;
            Status = NIPCheckEventArgs.NIPStatus.Nieokreslony;
        }
    }
}
