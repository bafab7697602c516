using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Narzędzia formularzy
    /// </summary>
    public static class Narzedzia
    {

        /// <summary>Pierwsza kontrolka danego typu wśród kontrolek (i ich dzieci) podanej kontrolki, albo null</summary>
        public static T ZnajdzKontrolkeOTypie<T>(Control rodzic) where T : Control
        {
            foreach (Control c in rodzic.Controls)
            {
                if (c is T t) return t;
                T w = ZnajdzKontrolkeOTypie<T>(c);
                if (w != null) return w;
            }
            return null;
        }

        /// <summary>
        /// Układa paski narzędzi panelu kontenera jeden za drugim od lewej w kolejności ich dodania
        /// (paski rozmieszczone przez projektanta mogą nachodzić na siebie albo zostawiać przerwy)
        /// </summary>
        public static void PoprawUlozenieToolStrip(ToolStripPanel panel)
        {
            if (panel == null) return;
            ToolStrip[] paski = new ToolStrip[panel.Controls.Count];
            panel.Controls.CopyTo(paski, 0);
            panel.SuspendLayout();
            try
            {
                int x = 0;
                foreach (ToolStrip t in paski)
                {
                    if (t == null || !t.Visible) continue;
                    panel.Join(t, new System.Drawing.Point(x, 0));
                    x += t.Width;
                }
            }
            finally { panel.ResumeLayout(true); }
        }

        /// <summary>Czy kod działa w projektancie formularzy (nie w programie)</summary>
        public static bool DesignMode
        {
            get { return System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime; }
        }

        /// <summary>Zamienia wartości dwóch kolumn wiersza (np. strony Wn i Ma dekretu)</summary>
        public static void ZamienWartosciWKolumnach(System.Data.DataRow wiersz, string kolumna1, string kolumna2)
        {
            object w = wiersz[kolumna1];
            wiersz[kolumna1] = wiersz[kolumna2];
            wiersz[kolumna2] = w;
        }
    }
}
