using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
  /// <summary>
  /// Parametr globalny systemu w okresie (tabela XParGlob; okres -1: parametr wszystkich okresów).
  /// Written here for 015; belongs in Infra.XInfra once that part has it.
  /// </summary>
  [Infra.Formy.InitDb]
  public class XParGlob
  {
    public int okresO;
    public string syParam;
    public string tekstParam;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Parametr okresu (albo, gdy go tam nie ma, wspólny z okresu -1); null, gdy go nie ma.</summary>
    public static XParGlob DajObiekt(int okresO, string syParam) {
      DataTable dt = baza.PolDajDT_DA("select OkresO, SyParam, TekstParam from XParGlob where SyParam=@0 and (OkresO=@1 or OkresO=-1) order by OkresO desc",
        (object)syParam ?? DBNull.Value, DbType.AnsiString, (syParam == null ? 1 : syParam.Length),
        okresO, DbType.Int32, 4);
      if (dt.Rows.Count == 0)
        return null;
      DataRow dr = dt.Rows[0];
      return new XParGlob { okresO = Convert.ToInt32(dr["OkresO"]), syParam = dr["SyParam"].ToString(), tekstParam = dr.IsNull("TekstParam") ? "" : dr["TekstParam"].ToString() }; }
  }
}
