using System.Collections.Generic;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Wstrzymuje odświeżanie kontrolki na czas wielu zmian (układ i rysowanie) i wznawia je jednym
    /// przerysowaniem. Stan wstrzymania należy do kontrolki: ponowne wstrzymanie nic nie zmienia,
    /// wznowienie wznawia.
    /// </summary>
    public class RedrawManager
    {
        static readonly HashSet<Control> wstrzymane = new HashSet<Control>();

        /// <summary>Czy odświeżanie kontrolki jest wstrzymane</summary>
        public bool IsDrawingSuspended(Control kontrolka)
        {
            lock (wstrzymane) return wstrzymane.Contains(kontrolka);
        }

        /// <summary>Wstrzymuje odświeżanie kontrolki</summary>
        public void SuspendDrawing(Control kontrolka)
        {
            lock (wstrzymane)
                if (!wstrzymane.Add(kontrolka)) return;
            kontrolka.SuspendLayout();
        }

        /// <summary>Wznawia odświeżanie kontrolki i przerysowuje ją</summary>
        public void ResumeDrawing(Control kontrolka)
        {
            lock (wstrzymane)
                if (!wstrzymane.Remove(kontrolka)) return;
            kontrolka.ResumeLayout(true);
            kontrolka.Invalidate(true);
        }
    }
}
