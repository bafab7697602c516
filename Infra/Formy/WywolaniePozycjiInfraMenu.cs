using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.Formy
{
    /// <summary>Okno, które pozycja menu wywołuje (i przywołuje na wierzch, gdy jest już pokazane)</summary>
    public interface IObslugaWywolaniaInfraMenu
    {
        bool Visible { get; }
        void Activate();
        void WywolanieInfraMenu(IWin32Window oknoRodzica);
    }

    /// <summary>Kontroler pozycji menu: uprawnienia operatora i okno, które pozycja wywołuje</summary>
    public class WywolaniePozycjiInfraMenu<T> where T : class, IObslugaWywolaniaInfraMenu
    {
        private readonly Uprawnienia uprawnieniaOperatora;

        public WywolaniePozycjiInfraMenu(Uprawnienia uprawnienia)
        {
            uprawnieniaOperatora = uprawnienia;
        }

        public Uprawnienia UprawnieniaOperatora
        {
            get { return uprawnieniaOperatora; }
        }

        /// <summary>Okno pozycji menu; null, dopóki go nie utworzono</summary>
        public T ObslugaWywolaniaInfraMenu { get; set; }
    }
}
