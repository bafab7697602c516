/*
 * Holds the settlement conditions for an amount definition: the date range (as dates or as
 * year-month bounds), document statuses and settlement statuses. Clone gives a shallow copy.
 */
using System;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;

namespace Infra.NFK.GeneratorPK
{
  public class ParamDefinicjaKwotyDodWarRozr : ICloneable
  {

    #region IC: Interfejs cloneable
    /// <summary>
    /// MemberwiseClone copies the nullable dates and enums by value. The copy still shares the
    /// StatusDokumentow and StatusRozliczenia arrays, so editing an element in one changes the
    /// other.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }
    #endregion

    #region IC: Zakres odnośnie dat
    public RodzajDatRozrEnum RodzajDat { get; set; }
    public DateTime? StanNaDzien { get; set; }
    public WzorzecSelekcjiRozrEnum WzorzecSelekcji { get; set; }
    public DateTime? OkresOd { get; set; }
    public DateTime? OkresDo { get; set; }
    public RokMiesiac? RokMiesiacOd { get; set; }
    public RokMiesiac? RokMiesiacDo { get; set; }
    #endregion

    #region IC: Legalność dokumentów
    public StatusDokumentowEnum[] StatusDokumentow { get; set; }
    #endregion

    #region IC: Statusy rozliczenia
    public StatusRozliczeniaEnum[] StatusRozliczenia { get; set; }
    #endregion
  }
}
