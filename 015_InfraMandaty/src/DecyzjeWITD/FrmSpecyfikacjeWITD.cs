using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Mandaty.Decyzje;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>Specyfikacja kar nałożonych decyzjami WITD w okresie jako arkusz Excel (jak XlsSpecyfikacjaKarNalozonych).</summary>
  public class XlsSpecyfikacjaKarNalozonychWITD
  {
    public XlsSpecyfikacjaKarNalozonychWITD(Uprawnienia upr, CntrlDecyzjeWITD cntrl) { }

    /// <summary>Zapisuje specyfikację do pliku; z dataWprowadzenia okres dotyczy daty wprowadzenia decyzji.</summary>
    public void Export(DateTime dataOd, DateTime dataDo, string plik, bool dataWprowadzenia, XOkresy okres)
    {
      DataSet ds = new DataSet();
      if (dataWprowadzenia)
        MDTDecyzjeWITD.DajWszystkoXlsSpecyfikacjaKarNalozonychDataWpr(dataOd, dataDo, ds);
      else
        MDTDecyzjeWITD.DajWszystkoXlsSpecyfikacjaKarNalozonych(dataOd, dataDo, ds);
      XlsSpecyfikacjaKarNalozonych.ZapiszArkusz(ds.Tables["MDTDecyzjeWITD"], plik);
    }
  }

  /// <summary>Wydruk specyfikacji kar nałożonych decyzjami WITD.</summary>
  public class FrmSpecyfikacjaKarNalozonychWITD : Form
  {
    public FrmSpecyfikacjaKarNalozonychWITD(Uprawnienia upr, XOkresy okres) { }

    public void PokazRaport(DSSpecyfikacjaKarNalozonychWITD ds, IWin32Window oknoRodzica)
    {
      FrmSpecyfikacjaKarNalozonych.PokazSpecyfikacje(ds.Params, ds.MDTDecyzjeWITD, oknoRodzica);
    }
  }

  /// <summary>Wydruk specyfikacji egzekucji decyzji WITD w miesiącu.</summary>
  public class FrmSpecyfikacjaEgzekucjiWITDWydruk : Form
  {
    public void PokazRaport(DateTime miesiac, DSSpecyfikacjaEgzekucjiWITD ds, Uprawnienia upr, IWin32Window oknoRodzica)
    {
      MDTDecyzjeWITD.DajWszystkoSpecyfikacjaEgzekucji(miesiac, miesiac.AddMonths(1).AddDays(-1), ds);
      FrmSpecyfikacjaEgzekucjiWydruk.PokazSpecyfikacje(miesiac, ds.Dane, oknoRodzica);
    }
  }
}
