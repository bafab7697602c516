using System;
using System.Collections.Generic;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.OdsetkiWITD
{
  /// <summary>
  /// Odsetki od należności decyzji WITD (NaliczanieOdsetek).
  /// </summary>
  public class CntrlOdsetkiWITD
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlOdsetkiWITD(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    /// <summary>Termin płatności przesunięty na najbliższy dzień roboczy (bez przesunięcia, gdy bezPrzesuniecia).</summary>
    public DateTime DajDatePlatnosci(DateTime termin, bool bezPrzesuniecia)
    {
      return bezPrzesuniecia ? termin : NaliczanieOdsetek.DzienRoboczy(termin);
    }

    /// <summary>Odsetki od kwoty między dwiema datami, pomniejszone o już naliczone (NaliczanieOdsetek.NaliczOdsetki).</summary>
    public decimal NaliczOdsetki(decimal odsetkiNaliczone, decimal kwota, DateTime data1, DateTime data2, string rodzaj, bool niePrzesuwaj, bool pominProg)
    {
      return NaliczanieOdsetek.NaliczOdsetki(odsetkiNaliczone, kwota, data1, data2, rodzaj, niePrzesuwaj, pominProg);
    }

    public decimal DajNaliczoneOdsetki(MDTDecyzjeWITD decyzja, bool naliczajOdZaplaconych, bool odejmijZaplaconeOdsetki, DateTime naDzien)
    {
      return DajNaliczoneOdsetki(decyzja, naliczajOdZaplaconych, odejmijZaplaconeOdsetki, naDzien, null, false, false);
    }

    /// <summary>
    /// Odsetki decyzji naliczone na dzień (od daty od, gdy podana i późniejsza od terminu); 0 dla decyzji bez odsetek.
    /// </summary>
    public decimal DajNaliczoneOdsetki(MDTDecyzjeWITD decyzja, bool naliczajOdZaplaconych, bool odejmijZaplaconeOdsetki, DateTime? naDzien, DateTime? dataOd, bool niePrzesuwaj, bool pominProg)
    {
      if (decyzja.wskOdsetki != true)
        return 0m;
      List<KeyValuePair<DateTime, decimal>> czesci = decyzja.wskRaty == true ? NaliczanieOdsetek.Raty("MDTRatyWITD", decyzja.nrDec) : new List<KeyValuePair<DateTime, decimal>>();
      if (czesci.Count == 0)
      {
        DateTime? termin = decyzja.TerminPlatnosciPoZmianach(naDzien);
        if (!termin.HasValue)
          return 0m;
        czesci.Add(new KeyValuePair<DateTime, decimal>(termin.Value, decyzja.KwotaDecyzjiPoZmianach()));
      }
      return NaliczanieOdsetek.Nalicz(czesci, NaliczanieOdsetek.Wplaty("MDTWplatyWITD", "MDTWplatySzczegolyWITD", decyzja.nrDec), decyzja.dataKoniecOdsetek,
        naliczajOdZaplaconych, naDzien, dataOd, niePrzesuwaj, pominProg,
        odejmijZaplaconeOdsetki ? NaliczanieOdsetek.ZaplaconeOdsetki("MDTWplatySzczegolyWITD", decyzja.nrDec) : 0m);
    }
  }
}
