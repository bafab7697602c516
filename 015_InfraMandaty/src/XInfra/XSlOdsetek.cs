using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
  /// <summary>
  /// Słownik stawek odsetek (tabela XSlOdsetek): stawka danego rodzaju (P, O, U, M, W, H) obowiązująca od DataOd.
  /// Written here for 015; belongs in Infra.XInfra once that part has it.
  /// </summary>
  [Infra.Formy.InitDb]
  public class XSlOdsetek
  {
    public string rodzajStawek;
    public DateTime? dataOd;
    public decimal? stawka;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Stawka danego rodzaju obowiązująca w dniu (ostatnia z DataOd nie późniejszą); null, gdy brak.</summary>
    public static XSlOdsetek DajObiekt(char rodzajStawek, DateTime naDzien) {
      DataTable dt = baza.PolDajDT_DA("select top(1) RodzajStawek, DataOd, Stawka from XSlOdsetek where RodzajStawek=@0 and DataOd<=@1 order by DataOd desc",
        rodzajStawek.ToString(), DbType.AnsiString, 1, naDzien, DbType.DateTime, 4);
      if (dt.Rows.Count == 0)
        return null;
      DataRow dr = dt.Rows[0];
      return new XSlOdsetek { rodzajStawek = dr["RodzajStawek"].ToString(), dataOd = (DateTime)dr["DataOd"], stawka = dr.IsNull("Stawka") ? (decimal?)null : Convert.ToDecimal(dr["Stawka"]) }; }
  }
}
