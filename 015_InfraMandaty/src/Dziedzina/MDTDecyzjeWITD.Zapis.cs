/*
 * Saves a decision with an UPDATE built from its public fields by reflection. Wartosci makes a
 * value, DbType and size triple for each column from KolumnyZapisu, plus one for the operator
 * login. Modyfikuj adds the old number and numbers the placeholders in that same order, so the
 * columns and the triples must stay aligned.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Infra.Bazy;

namespace Infra.Mandaty
{
  public partial class MDTDecyzjeWITD
  {
    /// <summary>Kolumny zapisywane (bez Oper i DataCzas, które daje zalogowany operator i zegar serwera) i ich wartości @0, @1, …</summary>
    private string[] KolumnyZapisu() { return KolumnyDecyzji.Split(',').Select(k => k.Trim()).Where(k => k != "Oper" && k != "DataCzas").ToArray(); }

    /// <summary>
    /// Each column needs a public field of the same name with a lowercase first letter; field types
    /// other than string, int?, bool? and decimal? are sent as DateTime.
    /// </summary>
    private object[] Wartosci(string[] kolumny) {
      object[] p = new object[(kolumny.Length + 1) * 3];
      for (int i = 0; i < kolumny.Length; i++) {
        FieldInfo f = GetType().GetField(char.ToLower(kolumny[i][0]) + kolumny[i].Substring(1));
        object w = f.GetValue(this) ?? DBNull.Value;
        p[i * 3] = w is decimal ? new Paczka(w, 10, 2) : w;
        p[i * 3 + 1] = f.FieldType == typeof(string) ? DbType.AnsiString : f.FieldType == typeof(int?) ? DbType.Int32 : f.FieldType == typeof(bool?) ? DbType.Boolean
          : f.FieldType == typeof(decimal?) ? DbType.Decimal : DbType.DateTime;
        p[i * 3 + 2] = 0;
      }
      p[kolumny.Length * 3] = upr.Login; p[kolumny.Length * 3 + 1] = DbType.AnsiString; p[kolumny.Length * 3 + 2] = upr.Login.Length;
      return p; }

    /// <summary>Zapisuje decyzję w miejsce decyzji o numerze staryNrDec (numer może się zmienić).</summary>
    public bool Modyfikuj(string staryNrDec) {
      string[] k = KolumnyZapisu();
      object[] p = Wartosci(k);
      Array.Resize(ref p, p.Length + 3);
      p[p.Length - 3] = staryNrDec; p[p.Length - 2] = DbType.AnsiString; p[p.Length - 1] = staryNrDec.Length;
      // With three columns this gives c0=@0, c1=@1, c2=@2, Oper=@3, DataCzas=GetDate() where
      // NrDec=@4.
      baza.PolBezW("update MDTDecyzjeWITD set " + string.Join(", ", k.Select((x, i) => x + "=@" + i)) + ", Oper=@" + k.Length + ", DataCzas=GetDate() where NrDec=@" + (k.Length + 1), p);
      return true; }
  }
}
