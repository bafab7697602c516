using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Kontroler okien decyzji (lista decyzji, dopisanie i zmiana decyzji, wydruki).
  /// </summary>
  public class CntrlDecyzje
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlDecyzje(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }
  }
}
