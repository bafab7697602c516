/*
 * Computes the interest owed on a decision. The decision is split into dated amounts: its
 * installments, or else one amount due on its deadline after changes. These amounts and the
 * payments recorded for the decision are passed to NaliczanieOdsetek.Nalicz. DajDatePlatnosci
 * separately moves a deadline to a working day unless told not to.
 */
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

    /// <summary>
    /// Short form for callers with a definite date: it passes no dataOd and false for both
    /// niePrzesuwaj and pominProg.
    /// </summary>
    public decimal DajNaliczoneOdsetki(MDTDecyzje decyzja, bool naliczajOdZaplaconych, bool odejmijZaplaconeOdsetki, DateTime naDzien)
    {
      return DajNaliczoneOdsetki(decyzja, naliczajOdZaplaconych, odejmijZaplaconeOdsetki, naDzien, null, false, false);
    }

    /// <summary>
    /// Odsetki decyzji naliczone na dzień (od daty od, gdy podana i późniejsza od terminu); 0 dla decyzji bez odsetek.
    /// </summary>
    public decimal DajNaliczoneOdsetki(MDTDecyzje decyzja, bool naliczajOdZaplaconych, bool odejmijZaplaconeOdsetki, DateTime? naDzien, DateTime? dataOd, bool niePrzesuwaj, bool pominProg)
    {
      if (decyzja.wskOdsetki != true)
        return 0m;
      // Installments are read only when wskRaty is true. If that gives no parts, the code falls
      // back to a single amount below.
      List<KeyValuePair<DateTime, decimal>> czesci = decyzja.wskRaty == true ? NaliczanieOdsetek.Raty("MDTRaty", decyzja.nrDec) : new List<KeyValuePair<DateTime, decimal>>();
      if (czesci.Count == 0)
      {
        // With no deadline for naDzien there is nothing to count interest from, so the result is
        // 0.
        DateTime? termin = decyzja.TerminPlatnosciPoZmianach(naDzien);
        if (!termin.HasValue)
          return 0m;
        czesci.Add(new KeyValuePair<DateTime, decimal>(termin.Value, decyzja.KwotaDecyzjiPoZmianach()));
      }
      // Interest already paid, read from MDTWplatySzczegoly, is passed for subtraction only when
      // odejmijZaplaconeOdsetki is set; otherwise 0 is passed.
      return NaliczanieOdsetek.Nalicz(czesci, NaliczanieOdsetek.Wplaty("MDTWplaty", "MDTWplatySzczegoly", decyzja.nrDec), decyzja.dataKoniecOdsetek,
        naliczajOdZaplaconych, naDzien, dataOd, niePrzesuwaj, pominProg,
        odejmijZaplaconeOdsetki ? NaliczanieOdsetek.ZaplaconeOdsetki("MDTWplatySzczegoly", decyzja.nrDec) : 0m);
    }
  }
}
