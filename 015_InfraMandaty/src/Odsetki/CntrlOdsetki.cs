using System;
using System.Collections.Generic;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.Odsetki
{
  /// <summary>
  /// Odsetki od należności decyzji (NaliczanieOdsetek).
  /// </summary>
  public class CntrlOdsetki
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlOdsetki(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    /// <summary>Termin płatności przesunięty na najbliższy dzień roboczy (bez przesunięcia, gdy bezPrzesuniecia).</summary>
    public DateTime DajDatePlatnosci(DateTime termin, bool bezPrzesuniecia)
    {
      return bezPrzesuniecia ? termin : NaliczanieOdsetek.DzienRoboczy(termin);
    }
  }
}
