using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
  /// <summary>
  /// Słownik miejscowości (tabela XSlMiast). Written here for 015; belongs in Infra.XInfra once that part has it.
  /// </summary>
  [Infra.Formy.InitDb]
  public class XSlMiast
  {
    public int nrMiasta;
    public string nMiasta;
    public string syKraj;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Miejscowość o numerze; null, gdy jej nie ma.</summary>
    public static XSlMiast DajObiekt(int nrMiasta) {
      DataTable dt = baza.PolDajDT_DA("select NrMiasta, NMiasta, SyKraj from XSlMiast where NrMiasta=@0", nrMiasta, DbType.Int32, 4);
      if (dt.Rows.Count == 0)
        return null;
      DataRow dr = dt.Rows[0];
      return new XSlMiast { nrMiasta = nrMiasta, nMiasta = dr.IsNull("NMiasta") ? "" : dr["NMiasta"].ToString(), syKraj = dr.IsNull("SyKraj") ? "" : dr["SyKraj"].ToString() }; }
  }
}
