using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
  /// <summary>
  /// Cechy (dane adresowe) firmy w okresie: tabela XFirmaCechy, wiersz aktywny danej cechy.
  /// Written here for 015; belongs in Infra.XInfra once that part has it.
  /// </summary>
  [Infra.Formy.InitDb]
  public class XFirmaCechy
  {
    public int okresO;
    public string syCechy;
    public string nazwa;
    public string ulica;
    public string nrDomu;
    public string nrLokalu;
    public string kodPoczt;
    public int? idMiejscowosc;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Aktywny wiersz cechy firmy w okresie; null, gdy go nie ma.</summary>
    public static XFirmaCechy DajObiektAktywny(int okresO, string syCechy) {
      DataTable dt = baza.PolDajDT_DA("select top(1) OkresO, SyCechy, Nazwa, Ulica, NrDomu, NrLokalu, KodPoczt, IdMiejscowosc from XFirmaCechy where OkresO=@0 and SyCechy=@1 and Aktywna=1",
        okresO, DbType.Int32, 4, (object)syCechy ?? DBNull.Value, DbType.AnsiString, (syCechy == null ? 1 : syCechy.Length));
      if (dt.Rows.Count == 0)
        return null;
      DataRow dr = dt.Rows[0];
      return new XFirmaCechy {
        okresO = okresO, syCechy = syCechy,
        nazwa = dr.IsNull("Nazwa") ? "" : dr["Nazwa"].ToString(),
        ulica = dr.IsNull("Ulica") ? "" : dr["Ulica"].ToString(),
        nrDomu = dr.IsNull("NrDomu") ? "" : dr["NrDomu"].ToString(),
        nrLokalu = dr.IsNull("NrLokalu") ? "" : dr["NrLokalu"].ToString(),
        kodPoczt = dr.IsNull("KodPoczt") ? "" : dr["KodPoczt"].ToString(),
        idMiejscowosc = dr.IsNull("IdMiejscowosc") ? (int?)null : Convert.ToInt32(dr["IdMiejscowosc"]) }; }
  }
}
