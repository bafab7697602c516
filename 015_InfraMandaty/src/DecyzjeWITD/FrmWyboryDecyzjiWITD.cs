using System;
using System.Data;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>Rodzaj wydruku decyzji WITD przeterminowanych: wymagalne krajowe, wymagalne zagraniczne, zaznaczone upomnienia.</summary>
  public class FrmWydrukWITDWybor : FrmWyborWydruku
  {
    public FrmWydrukWITDWybor(XOkresy okres) : base("Wydruk", "Decyzje wymagalne - dłużnicy krajowi", "Decyzje wymagalne - dłużnicy zagraniczni", "Zaznaczone upomnienia") { }
  }

  /// <summary>Rodzaj wydruku tytułów wykonawczych decyzji WITD: zestawienie tytułów, zaznaczone tytuły.</summary>
  public class FrmWydrukTytulyWITDWybor : FrmWyborWydruku
  {
    public FrmWydrukTytulyWITDWybor(XOkresy okres) : base("Wydruk tytułów", "Zestawienie tytułów wykonawczych", "Zaznaczone tytuły wykonawcze") { }
  }

  /// <summary>Wybór miesiąca (do zestawień miesięcznych decyzji WITD).</summary>
  public class FrmWyborMiesiacaWITD : Decyzje.FrmWyborMiesiaca
  {
    public FrmWyborMiesiacaWITD(DateTime miesiac, XOkresy okres) : base(miesiac, okres) { }
  }

  /// <summary>Harmonogram rat decyzji WITD (tylko do odczytu).</summary>
  public class FrmRatyWITDView : FrmPodgladWydruku
  {
    public FrmRatyWITDView(string nrDec, XOkresy okres)
      : base("Harmonogram rat decyzji " + nrDec, MDTRatyWITD.DajWszystkoDlaDecyzji(new DataSet(), nrDec).Tables["MDTRatyWITD"], "NrRaty", "DataRaty", "KwotaRaty") { }
  }
}
