/*
 * Bundles the introductory tooltip for the bank-account white list. The constructor builds the
 * tooltip content from the hide-parameter name, the caller's permissions and the fixed explanatory
 * text, and creates a separate, empty InteractiveToolTip control to show it.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK.BialeKontaBankowe
{
    public class BialeKontaIntroduce
    {
        public static readonly string ParamPokazZaproszenie = "BKInvitationHide";
        public static readonly string TextIntroduceToolTipContent = "Biała lista pozwala sprawdzić, czy konto kontrahenta zostało zgłoszone. Wykonanie przelewu na konto spoza Białej Listy może skutkować niemożnością zaliczenia wydatku w koszty";

        public Formy.InteractiveToolTipContent.IntroduceToolTip content;
        public InteractiveToolTip tltInv;

        public BialeKontaIntroduce(Uprawnienia upr)
        {
            content = new Formy.InteractiveToolTipContent.IntroduceToolTip(ParamPokazZaproszenie, upr, TextIntroduceToolTipContent);
            tltInv = new Formy.InteractiveToolTip();
        }
    }
}
