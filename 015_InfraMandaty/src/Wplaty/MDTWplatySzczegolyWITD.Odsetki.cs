using System;
using System.Data;

namespace Infra.Mandaty
{
  public partial class MDTWplatySzczegolyWITD
  {
    /// <summary>Odsetki zapłacone wpłatami decyzji do dnia (wszystkie części wpłat).</summary>
    public static decimal DajSumeOdsetek(MDTDecyzjeWITD decyzja, DateTime naDzien) {
      return Suma("sum(ws.Odsetki)", "", decyzja, naDzien); }

    /// <summary>Odsetki zapłacone wpłatami decyzji do dnia w częściach na raty (rodzaje R i 1).</summary>
    public static decimal DajSumeOdsetekRat(MDTDecyzjeWITD decyzja, DateTime naDzien) {
      return Suma("sum(ws.Odsetki)", " and ws.RodzWplaty in ('R', '1')", decyzja, naDzien); }

    /// <summary>
    /// Kwota zaległa decyzji na dzień: kwota po zmianach na ten dzień i koszty upomnień minus wszystko, co zapłacono do
    /// tego dnia (dbo.MDTDecAktualnaKwotaNaDzienWITD, dbo.MDTDecZaplaconoNaDzienWITD).
    /// </summary>
    public static decimal DajKwoteZaleglaNaDzien(MDTDecyzjeWITD decyzja, DateTime naDzien) {
      DataTable dt = baza.PolDajDT_DA("select dbo.MDTDecAktualnaKwotaNaDzienWITD(@0, @1) - dbo.MDTDecZaplaconoNaDzienWITD(@0, @1) " +
        "+ COALESCE((select sum(u.Koszt) from MDTUpomnieniaWITD u where u.NrDec=@0 and u.DataWyst<=@1), 0)",
        decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length, naDzien, DbType.DateTime, 4);
      return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]); }

    private static decimal Suma(string wyrazenie, string warunek, MDTDecyzjeWITD decyzja, DateTime naDzien) {
      DataTable dt = baza.PolDajDT_DA("select " + wyrazenie + " from MDTWplatySzczegolyWITD ws join MDTWplatyWITD w on w.NrDec=ws.NrDec and w.NrKol=ws.NrWplaty " +
        "where ws.NrDec=@0 and w.Data<=@1" + warunek, decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length, naDzien, DbType.DateTime, 4);
      return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]); }
  }
}
