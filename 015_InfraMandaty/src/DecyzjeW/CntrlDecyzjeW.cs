using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeW
{
  /// <summary>
  /// Kontroler okien decyzji W (lista decyzji, dopisanie i zmiana decyzji, wydruki).
  /// </summary>
  public class CntrlDecyzjeW
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlDecyzjeW(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }
  }
}
