using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>
  /// Kontroler okien decyzji WITD (lista decyzji, dopisanie i zmiana decyzji, wydruki).
  /// </summary>
  public class CntrlDecyzjeWITD
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlDecyzjeWITD(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }
  }
}
