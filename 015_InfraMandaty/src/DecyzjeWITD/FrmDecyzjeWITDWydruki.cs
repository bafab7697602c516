/*
 * Two report forms for WITD decisions issued in a date range: one for decisions still unpaid at
 * the end of the range, one for enforcement titles. Each PokazWydruk builds the title from fixed
 * text plus Okres(dataOd, dataDo). It then hands the MDTDecyzjeWITD table of a freshly filled
 * DataSet to the inherited Pokaz.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>Decyzje WITD wystawione w okresie, niezapłacone na jego koniec.</summary>
  public class FrmDecyzjeWITDNiezapOkresWydruk : FrmZestawienieDecyzji
  {
    public FrmDecyzjeWITDNiezapOkresWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      Pokaz(oknoRodzica, "Decyzje WITD niezapłacone" + Okres(dataOd, dataDo), MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeNiezapOkresWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzjeWITD"]);
    }
  }

  /// <summary>Tytuły wykonawcze decyzji WITD wystawionych w okresie.</summary>
  public class FrmTytulyWITDWydruk : FrmZestawienieDecyzji
  {
    public FrmTytulyWITDWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) { }

    public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
    {
      // Same pattern as above, with the rows taken from DajTytulyWydruk.
      Pokaz(oknoRodzica, "Tytuły wykonawcze decyzji WITD" + Okres(dataOd, dataDo), MDTDecyzjeWITD.DajTytulyWydruk(new DataSet(), dataOd, dataDo).Tables["MDTDecyzjeWITD"]);
    }
  }
}
