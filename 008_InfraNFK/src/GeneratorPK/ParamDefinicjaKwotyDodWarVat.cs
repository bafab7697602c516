/*
 * Holds the VAT conditions for an amount definition: period kind and range as a quarter or month
 * bounds, document statuses, the sales or purchase register, the print variant for subtotals and
 * VAT statuses. Clone gives a shallow copy.
 */
using System;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;

namespace Infra.NFK.GeneratorPK
{
  public class ParamDefinicjaKwotyDodWarVat : ICloneable
  {
    #region IC: Interfejs cloneable
    /// <summary>
    /// The copy shares the StatusDokumentow and StatusyVAT arrays with the original, so changing an
    /// element affects both.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }
    #endregion

    #region IC: Zakres odnośnie dat
    public OkresVATRodzajEnum OkresRodzaj { get; set; }
    public OkresVATOkresEnum OkresOkres { get; set; }
    public RokKwartal? OkresKwartal { get; set; }
    public RokMiesiac? OkresMiesiacOd { get; set; }
    public RokMiesiac? OkresMiesiacDo { get; set; }
    #endregion

    #region IC: Legalność dokumentów
    public StatusDokumentowEnum[] StatusDokumentow { get; set; }
    #endregion

    #region IC: Rejestry sprzedaży zakupu
    public RejestrSZEnum RejestrSprzedazyZakupu { get; set; }
    #endregion

    #region IC: Wygląd sum pośrednich
    public WariantWydrukuVATEnum WariantWydruku { get; set; }
    #endregion

    #region IC: Statusy VAT-u
    /// <summary>
    /// The StatusyVAT property stores and returns this array reference without copying it.
    /// </summary>
    private StatusVATEnum[] statusyVat;
    public StatusVATEnum[] StatusyVAT
      {
        get { return this.statusyVat; }
        set { this.statusyVat = value; }
      }
    #endregion
  }
}
