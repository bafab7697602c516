/*
 * Reads one global parameter row by its SyParam through a static DostepBd set by SetBaza, turning
 * NULL columns into empty strings.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Parametr globalny modułu mandatów: wiersz tabeli MDTParGlob o kluczu SyParam.
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTParGlob
  {
    public string syParam;
    public string typ;
    public string naParam;
    public string syGrupy;
    public string naGrupy;
    public string tekstParam;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Parametr o symbolu; null, gdy go nie ma.</summary>
    public static MDTParGlob DajObiekt(string syParam) {
      // A null symbol is sent as DBNull with size 1; under the standard NULL comparison '='
      // matches no row, so the result is null.
      DataTable dt = baza.PolDajDT_DA("select SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam from MDTParGlob where SyParam=@0",
        (object)syParam ?? DBNull.Value, DbType.AnsiString, (syParam == null ? 1 : syParam.Length));
      if (dt.Rows.Count == 0)
        return null;
      // Only the first row is used if the symbol repeats.
      DataRow dr = dt.Rows[0];
      return new MDTParGlob {
        syParam = dr["SyParam"].ToString(),
        typ = dr.IsNull("Typ") ? "" : dr["Typ"].ToString(),
        naParam = dr.IsNull("NaParam") ? "" : dr["NaParam"].ToString(),
        syGrupy = dr.IsNull("SyGrupy") ? "" : dr["SyGrupy"].ToString(),
        naGrupy = dr.IsNull("NaGrupy") ? "" : dr["NaGrupy"].ToString(),
        tekstParam = dr.IsNull("TekstParam") ? "" : dr["TekstParam"].ToString() }; }

    /// <summary>Tekst parametru albo wartość domyślna, gdy parametru nie ma.</summary>
    public static string DajWartoscParametru(string syParam, string domyslna) {
      // The default applies only when the row is missing; a stored row whose TekstParam is NULL
      // yields an empty string, not domyslna.
      MDTParGlob p = DajObiekt(syParam);
      return p == null ? domyslna : p.tekstParam; }
  }
}
