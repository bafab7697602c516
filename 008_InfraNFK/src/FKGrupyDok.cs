/*
 * Maps rows of the FKGrupyDok table, keyed by OkresO and GrupaDok, to objects of this class and
 * back. Every query goes through one static DostepBd that SetBaza must supply first, and Usun also
 * reads the login from the Uprawnienia given to SetUprawnienia. Read methods either fill a
 * caller's DataSet, usually marking the two key columns as primary key, or turn a single row into
 * an object through DataRow2FKGrupyDok. Dopisz, Update and Usun write the object's own fields
 * back.
 */
using System;
using System.Windows.Forms;

using Infra.Bazy;
using System.Data;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
  [InitDb][InitUpr]
  public class FKGrupyDok : IKlasaDziedzinowa
  {
    public Int32 okresO, lpPrezentacji;
    public string grupaDok = "", GroupName = "", komentarz512 = "", operZaloz = "";
    /// <summary>
    /// Both timestamps hold 1 January 1753 until the full constructor or DataRow2FKGrupyDok sets
    /// them.
    /// </summary>
    public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
    public string oper = "";
    public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

    /// <summary>
    /// Shared by all instances and static methods; stays null until SetBaza is called.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1)
    {
      baza = baza1;
    }

    public static void SetUprawnienia(Uprawnienia upr1)
    {
      upr = upr1;
    }

    /// <summary>
    /// The nzGrupyDok argument is stored in GroupName, which every query here maps to the
    /// NzGrupyDok column.
    /// </summary>
    public FKGrupyDok(Int32 okresO, string grupaDok, Int32 lpPrezentacji, string nzGrupyDok, string komentarz512, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
    {
      this.okresO = okresO;
      this.grupaDok = grupaDok;
      this.lpPrezentacji = lpPrezentacji;
      this.GroupName = nzGrupyDok;
      this.komentarz512 = komentarz512;
      this.operZaloz = operZaloz;
      this.dataCzasZaloz = dataCzasZaloz;
      this.oper = oper;
      this.dataCzas = dataCzas;
    }

    public FKGrupyDok()
    {
    }

    public static DataSet GetAll(DataSet ds)
    {
      baza.PolDajDS_DA("select okresO, grupaDok, lpPrezentacji, nzGrupyDok, komentarz512, operZaloz, dataCzasZaloz, oper, dataCzas from FKGrupyDok", "FKGrupyDok", ds);
      // DataTable column lookup ignores case when the name is unambiguous, so "OkresO" finds the
      // selected okresO column.
      ds.Tables["FKGrupyDok"].PrimaryKey = new DataColumn[] { ds.Tables["FKGrupyDok"].Columns["OkresO"], ds.Tables["FKGrupyDok"].Columns["GrupaDok"] };
      return ds;
    }

    public static FKGrupyDok GetByKey(Int32 okresO, string grupaDok)
    {
      // Parameters go in triples of value, DbType and size; the text size is the string's current
      // length. If no row matches, null is returned.
      DataTable dt = baza.PolDajDT_DA("select okresO, grupaDok, lpPrezentacji, nzGrupyDok, komentarz512, operZaloz, dataCzasZaloz, oper, dataCzas from FKGrupyDok where OkresO=@0 AND GrupaDok=@1", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);
      FKGrupyDok rec = null;
      if (dt.Rows.Count > 0)
      {
        rec = DataRow2FKGrupyDok(dt.Rows[0]);
      }

      return rec;
    }

    public static bool CzyIstnieje(Int32 okresO, string grupaDok)
    {
      // The group exists when at least one row has this period and code.
      return baza.PolDajInt("select count(*) from FKGrupyDok where OkresO=@0 AND GrupaDok=@1", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length) > 0;
    }

    public bool Dopisz()
    {
      // Parameters @0 to @8 follow the column list in order. Returns true whenever PolBezW
      // returns.
      baza.PolBezW("insert into FKGrupyDok(OkresO, GrupaDok, LpPrezentacji, NzGrupyDok, Komentarz512, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8)", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, lpPrezentacji, DbType.Int16, 2, GroupName, DbType.AnsiString, GroupName.Length, komentarz512, DbType.AnsiString, komentarz512.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
      return true;
    }

    public bool Update()
    {
      // The key fields fill both the SET part and @9/@10 in WHERE, so a row is rewritten in place
      // with its own key. Changing okresO or grupaDok on the object targets a different row rather
      // than renaming this one.
      baza.PolBezW("update FKGrupyDok set OkresO=@0, GrupaDok=@1, LpPrezentacji=@2, NzGrupyDok=@3, Komentarz512=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=@8 where OkresO=@9 and GrupaDok=@10", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, lpPrezentacji, DbType.Int16, 2, GroupName, DbType.AnsiString, GroupName.Length, komentarz512, DbType.AnsiString, komentarz512.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);
      return true;
    }

    public bool Usun()
    {
      baza.OtworzPolaczenie();
      // A true result means this call opened the transaction and must close it. Otherwise an
      // enclosing transaction stays open for its owner to finish.
      bool TransLokalna = baza.OtworzTransakcje();
      // The deleting user and time are stamped first, so Update stores them in the row just before
      // it is deleted, inside the same transaction.
      oper = upr.Login;
      dataCzas = DateTime.Now;
      try
      {
        Update();

        baza.PolBezW("delete from FKGrupyDok where OkresO=@0 and GrupaDok=@1 ", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);

        if (TransLokalna == true)
        {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
        }
      }
      catch (Exception e)
      {
        if (TransLokalna == true)
        {
          // Rolls back only a transaction this call opened, then rethrows so the caller sees the
          // failure.
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
        }

        throw e;
      }
      return true;
    }

    /// <summary>
    /// Each column is read in its own try, so a missing column or unparsable value keeps that
    /// field's default. For example, a DBNull DataCzas gives "" from ToString, DateTime.Parse
    /// throws, and dataCzas stays at 1753.
    /// </summary>
    public static FKGrupyDok DataRow2FKGrupyDok(DataRow dr)
    {
      try
      {
        FKGrupyDok rv = new FKGrupyDok();
        try { rv.okresO = Int32.Parse(dr["OkresO"].ToString()); }
        catch { }
        try { rv.grupaDok = dr["GrupaDok"].ToString(); }
        catch { }
        try { rv.lpPrezentacji = Int32.Parse(dr["LpPrezentacji"].ToString()); }
        catch { }
        try { rv.GroupName = dr["NzGrupyDok"].ToString(); }
        catch { }
        try { rv.komentarz512 = dr["Komentarz512"].ToString(); }
        catch { }
        try { rv.operZaloz = dr["OperZaloz"].ToString(); }
        catch { }
        try { rv.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
        catch { }
        try { rv.oper = dr["Oper"].ToString(); }
        catch { }
        try { rv.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
        catch { }

        return rv;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Linear search comparing text forms. For okresO 5 it matches a row whose OkresO prints as "5"
    /// and whose GrupaDok text is equal. Returns that row's index, or -1 when x is null or nothing
    /// matches.
    /// </summary>
    public static Int32 FindPositionInTable(FKGrupyDok x, DataTable dt)
    {
      if (x == null) return -1;
      int i;
      i = 0;
      while (i < dt.Rows.Count &&
        (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
        dt.Rows[i]["GrupaDok"].ToString() != x.grupaDok.ToString())) i++;
      if (i != dt.Rows.Count)
      {
        return i;
      }

      return -1;
    }

    /// <summary>
    /// Returns the first row whose column text equals wartKolumny, converted to an object. An
    /// unknown column name throws inside the try and yields null, as does no match.
    /// </summary>
    public static FKGrupyDok FindByColumn(String nazwaKolumny, String wartKolumny, DataTable dt)
    {
      try
      {
        int i;
        i = 0;
        while (i < dt.Rows.Count && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)) i++;
        if (i == dt.Rows.Count) return null;
        return DataRow2FKGrupyDok(dt.Rows[i]);
      }
      catch { return null; }
    }


    #region Metody Interfejsu IKlasaDziedzinowa
    /// <summary>
    /// Each interface member returns a fixed value and ignores klucz.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
    {
      return null;
    }
    public bool I_SprawdzPoprawnosc(string klucz)
    {
      return false;
    }
    public string I_PobierzOpis(string klucz)
    {
      return "";
    }
    public string I_DajKlucz()
    {
      return "";
    }
    #endregion

    public static DataSet DajWszystkoOkresO(DataSet ds, Int32 okresO)
    {
      // Reads only the given period, ordered by LpPrezentacji.
      baza.PolDajDS_DA("select okresO, grupaDok, lpPrezentacji, nzGrupyDok, komentarz512, operZaloz, dataCzasZaloz, oper, dataCzas from FKGrupyDok WHERE OkresO=@0 ORDER BY LpPrezentacji", "FKGrupyDok", ds, okresO, DbType.Int32, 4);
      ds.Tables["FKGrupyDok"].PrimaryKey = new DataColumn[] { ds.Tables["FKGrupyDok"].Columns["OkresO"], ds.Tables["FKGrupyDok"].Columns["GrupaDok"] };
      return ds;
    }

    public static DataSet DajWszystkoOkresOGrupaDok(DataSet ds, Int32 okresO, string grupaDok)
    {
      // The period and code are bound here, and grupaDok is sent as DbType.String.
      baza.PolDajDS_DA("select okresO, grupaDok, lpPrezentacji, nzGrupyDok, komentarz512, operZaloz, dataCzasZaloz, oper, dataCzas from FKGrupyDok WHERE OkresO=@0 AND GrupaDok=@1 ORDER BY LpPrezentacji", "FKGrupyDok", ds, okresO, DbType.Int16, 2, grupaDok, DbType.String, grupaDok.Length);
      ds.Tables["FKGrupyDok"].PrimaryKey = new DataColumn[] { ds.Tables["FKGrupyDok"].Columns["OkresO"], ds.Tables["FKGrupyDok"].Columns["GrupaDok"] };
      return ds;
    }

    public static DataSet DajWszystkoFrmDokumenty(DataSet ds, Int32 okresO)
    {
      // Fills a table named "GrupaDok" with just code and name, skips group 'DOW', and sets no
      // primary key.
      baza.PolDajDS_DA("select GrupaDok, NzGrupyDok from FKGrupyDok where GrupaDok<>'DOW' and OkresO=@0 ORDER BY LpPrezentacji", "GrupaDok", ds, okresO, DbType.Int16, 2);
      return ds;
    }

    public static DataSet DajWszystkoFrmFKDokumentyNum(DataSet ds, XOkresy okres)
    {
      // Column aliases give a register view. JakNumeracja is always 'Automatyczna' and
      // SyFormatuNum is always empty. Only groups that have a row in FKFormatyNumDok for the same
      // period appear, and the single supplied value feeds both uses of @0.
      baza.PolDajDS_DA(@"SELECT
g.GrupaDok SyRejestru,
g.NzGrupyDok NzRejestru,
'Automatyczna' JakNumeracja,
'' SyFormatuNum,
g.Oper,
g.DataCzas, 
g.OperZaloz,
g.DataCzasZaloz
FROM
FKGrupyDok g
WHERE
g.OkresO=@0
and GrupaDok in (SELECT GrupaDok FROM FKFormatyNumDok WHERE OkresO=@0 AND GrupaDok<>'DOW')", "FKRejestryMaster", ds,
okres.okresO, DbType.Int16, 2);
      return ds;
    }

  }
}
