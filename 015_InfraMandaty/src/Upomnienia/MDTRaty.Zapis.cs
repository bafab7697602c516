/*
 * Writes the instalment rows of a decision to MDTRaty, using the static baza field declared in the
 * other part of MDTRaty, which SetBaza must have set. To replace a schedule, call UsunRatyDecyzji
 * for the decision and then Dopisz once per instalment. Without the delete, rows of the previous
 * schedule stay next to the new ones.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Mandaty
{
  /// <summary>Rata decyzji (tabela MDTRaty): zapis rat z harmonogramu.</summary>
  public partial class MDTRaty
  {
    public string nrDec;
    public int nrRaty;
    public DateTime dataRaty;
    public decimal kwotaRaty;
    public string oper = "";
    public DateTime? dataCzas;

    /// <summary>
    /// Maps a row read from MDTRaty. A null Oper becomes an empty string and a null DataCzas
    /// becomes null. NrRaty, DataRaty and KwotaRaty must not be DBNull, because Convert throws on
    /// it.
    /// </summary>
    public static MDTRaty DataRow2MDTRaty(DataRow dr) {
      return new MDTRaty { nrDec = dr["NrDec"].ToString(), nrRaty = Convert.ToInt32(dr["NrRaty"]), dataRaty = Convert.ToDateTime(dr["DataRaty"]),
        kwotaRaty = Convert.ToDecimal(dr["KwotaRaty"]), oper = dr.IsNull("Oper") ? "" : dr["Oper"].ToString(),
        dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]) }; }

    public bool Dopisz() {
      // DataCzas comes from the server's GetDate(), so the dataCzas field is never written. nrDec
      // must not be null, because its Length sizes the parameter. The method returns true whenever
      // the call does not throw.
      baza.PolBezW("insert into MDTRaty (NrDec, NrRaty, DataRaty, KwotaRaty, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
        nrDec, DbType.AnsiString, nrDec.Length, nrRaty, DbType.Int32, 4, dataRaty, DbType.DateTime, 4,
        new Paczka(kwotaRaty, 10, 2), DbType.Decimal, 5, (object)oper ?? DBNull.Value, DbType.AnsiString, 0);
      return true; }

    /// <summary>Usuwa wszystkie raty decyzji (przed zapisaniem nowego harmonogramu).</summary>
    public static void UsunRatyDecyzji(string nrDec) {
      baza.PolBezW("delete from MDTRaty where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length); }
  }
}
