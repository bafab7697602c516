/*
 * Does the database side of plain payments through the static DostepBd and Uprawnienia. SetBaza
 * and SetUprawnienia must run before any other member is called. Every query passes its parameters
 * as triples of value, DbType and size, bound in order to @0, @1 and so on.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.Mandaty
{
  [Infra.Formy.InitDb, Infra.Formy.InitUpr]
  public partial class MDTWplaty
  {
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    /// <summary>Wpłaty decyzji w kolejności (tabela MDTWplaty zbioru).</summary>
    public static DataSet DajWszystko(MDTDecyzje decyzja, DataSet ds) {
      // Rows go into the MDTWplaty table of the given set, sorted by NrKol, and the same set is
      // returned.
      baza.PolDajDS_DA("select NrDec, NrKol, Data, Kwota, OplataKomornicza, ProwizjaBankowa, Oper, DataCzas from MDTWplaty where NrDec=@0 order by NrKol", "MDTWplaty", ds,
        decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length);
      return ds; }

    /// <summary>Dopisuje wpłatę jako kolejną wpłatę decyzji (nrKol: jej numer).</summary>
    public bool Dopisz() {
      // Any nrKol set by the caller is overwritten. The first payment of a decision gets 1
      // (coalesce of a null max gives 0). With numbers 1, 2 and 5 taken, the next is 6, so gaps
      // are not filled.
      nrKol = baza.PolDajInt("select coalesce(max(NrKol), 0) + 1 from MDTWplaty where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      // DataCzas comes from the server's GetDate(). The operator is the current login, and null
      // amounts are stored as 0.
      baza.PolBezW("insert into MDTWplaty (NrDec, NrKol, Data, Kwota, OplataKomornicza, ProwizjaBankowa, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())",
        nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4, (object)data ?? DBNull.Value, DbType.DateTime, 8,
        kwota ?? 0, DbType.Decimal, 9, oplataKomornicza ?? 0, DbType.Decimal, 9, prowizjaBankowa ?? 0, DbType.Decimal, 9, upr.Login, DbType.AnsiString, upr.Login.Length);
      return true; }

    /// <summary>Usuwa wpłatę z jej rozbiciem na należności.</summary>
    public bool Usun() {
      // The payment's detail rows are removed first, so none is left pointing at a payment that no
      // longer exists.
      baza.PolBezW("delete from MDTWplatySzczegoly where NrDec=@0 and NrWplaty=@1", nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4);
      baza.PolBezW("delete from MDTWplaty where NrDec=@0 and NrKol=@1", nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4);
      return true; }
  }
}
