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
    }
}
