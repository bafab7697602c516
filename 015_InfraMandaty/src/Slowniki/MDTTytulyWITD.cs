/*
 * Loads, checks, inserts, updates and deletes the MDTTytulyWITD title row of a WITD decision,
 * keyed by NrDec, through a static connection set by SetBaza. Every write builds its parameters
 * with Wartosci, so inserts and updates share one parameter order.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Tytuł wykonawczy decyzji WITD (tabela MDTTytulyWITD): usuwany, gdy decyzja przestaje być skierowana do egzekucji.
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTTytulyWITD
  {
    public string nrDec;
    public string nrTyt = "";
    public DateTime? dataTytul;
    public decimal? kwotaTytul;
    /// <summary>Zapisany dokument tytułu: PDF albo krótki nagłówek "eTW…" e-formularza TW-1.</summary>
    public byte[] dokument;
    public string oper = "";
    public DateTime? dataCzas;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static bool CzyIstnieje(string nrDec)
    {
      // True when at least one row has this NrDec.
      return baza.PolDajInt("select count(*) from MDTTytulyWITD where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length) > 0;
    }

    public static MDTTytulyWITD DajObiekt(string nrDec)
    {
      // Returns null when the decision has no title; otherwise the first row is mapped.
      DataTable dt = baza.PolDajDT_DA("select NrDec, NrTyt, DataTytul, KwotaTytul, Dokument, Oper, DataCzas from MDTTytulyWITD where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      if (dt.Rows.Count == 0)
        return null;
      DataRow r = dt.Rows[0];
      // DBNull in text columns becomes "". In date, amount and document columns it stays null,
      // because the as-casts yield null for DBNull.
      return new MDTTytulyWITD { nrDec = nrDec, nrTyt = r["NrTyt"] as string ?? "", dataTytul = r["DataTytul"] as DateTime?, kwotaTytul = r["KwotaTytul"] as decimal?,
        dokument = r["Dokument"] as byte[], oper = r["Oper"] as string ?? "", dataCzas = r["DataCzas"] as DateTime? };
    }

    public bool Dopisz()
    {
      baza.PolBezW("insert into MDTTytulyWITD (NrDec, NrTyt, DataTytul, KwotaTytul, Dokument, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)", Wartosci());
      return true;
    }

    public bool Modyfikuj()
    {
      // Reuses the insert parameters. @0, the NrDec, is the key of the where clause and is never
      // changed.
      baza.PolBezW("update MDTTytulyWITD set NrTyt=@1, DataTytul=@2, KwotaTytul=@3, Dokument=@4, Oper=@5, DataCzas=@6 where NrDec=@0", Wartosci());
      return true;
    }

    private object[] Wartosci()
    {
      // Seven parameters @0 to @6 as value, DbType, size triples in column order; null values are
      // sent as DBNull.Value.
      return new object[] { nrDec, DbType.AnsiString, nrDec.Length, nrTyt ?? "", DbType.AnsiString, 0, (object)dataTytul ?? DBNull.Value, DbType.DateTime, 8,
        (object)kwotaTytul ?? DBNull.Value, DbType.Decimal, 9, (object)dokument ?? DBNull.Value, DbType.Binary, dokument == null ? 1 : dokument.Length,
        oper ?? "", DbType.AnsiString, 0, (object)dataCzas ?? DBNull.Value, DbType.DateTime, 8 };
    }

    public bool Usun()
    {
      baza.PolBezW("delete from MDTTytulyWITD where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      return true;
    }
  }
}
