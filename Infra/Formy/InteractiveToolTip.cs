using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.Formy
{
    /// <summary>Dymek podpowiedzi z treścią zaproszenia (InteractiveToolTipContent)</summary>
    public class InteractiveToolTip : ToolTip
    {
    }
}

namespace Infra.Formy.InteractiveToolTipContent
{
    /// <summary>
    /// Treść dymka zapraszającego do funkcji: tekst zaproszenia i parametr użytkownika, którym ukrywa się je na stałe
    /// </summary>
    public class IntroduceToolTip
    {
        public string ParametrUkrycia { get; }
        public string Tekst { get; }
        readonly Uprawnienia upr;

        public IntroduceToolTip(string parametrUkrycia, Uprawnienia upr, string tekst)
        {
            ParametrUkrycia = parametrUkrycia;
            this.upr = upr;
            Tekst = tekst;
        }
    }
}
