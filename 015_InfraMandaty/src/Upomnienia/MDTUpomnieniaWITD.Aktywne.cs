using System;
using System.Data;

namespace Infra.Mandaty
{
  public partial class MDTUpomnieniaWITD
  {
    /// <summary>Upomnienia decyzji aktywne na dzień (wystawione nie później) - tabela MDTUpomnieniaWITD zbioru.</summary>
    public static DataSet DajWszystkoAktywne(MDTDecyzjeWITD decyzja, DateTime naDzien, DataSet ds) {
      baza.PolDajDS_DA("select " + Kolumny + Zrodlo + "where u.NrDec=@0 and u.Aktywne=1 and u.DataWyst<=@1 order by u.DataWyst", "MDTUpomnieniaWITD", ds,
        decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length, naDzien, DbType.DateTime, 4);
      return ds; }

    /// <summary>Suma kosztów wszystkich upomnień decyzji (0, gdy nie ma upomnień).</summary>
    public static decimal DajSumeKosztowUpomnienia(string nrDec) {
      DataTable dt = baza.PolDajDT_DA("select sum(Koszt) from MDTUpomnieniaWITD where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]); }
  }
}
