/*
 * Reads, writes and sums rows of the FKTPKObrotyBiezace table, where each row holds debit
 * (ObrotyWN) and credit (ObrotyMA) turnover keyed by OkresO, Rok, Mies and Konto. Every query goes
 * through the static DostepBd set by SetBaza, and Dopisz, Modyfikuj and Usun also read upr.Login,
 * so SetBaza and SetUprawnienia must run before those members are used. Instance methods insert,
 * update or delete the row matching the object's four key fields. Static methods load rows,
 * rebuild objects through DataRow2FKTPKObrotyBiezace, sum turnover per account for a month or up
 * to a month, delete whole groups of rows and bulk-load a typed table. Every query parameter is
 * passed to DostepBd as a triple of value, DbType and size.
 */
using System;
using System.Data;
using System.Text;
using Infra.Bazy;
using System.Collections.Generic;
using System.Linq;
using Infra.NFK;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK
{
  [Infra.Formy.InitDb, Infra.Formy.InitUpr]
  public class FKTPKObrotyBiezace : Infra.Standardy.IKlasaDziedzinowa
  {
    /// <summary>
    /// okresO, rok, mies and konto together form the key that every single-row where clause and the
    /// DataSet primary key use.
    /// </summary>
    public Int32? okresO; 
    public Int32? rok; 
    public Int32? mies; 
    public String konto; 
    /// <summary>
    /// Written wrapped in Infra.Bazy.Paczka together with 12 and 2, with size 5.
    /// </summary>
    public Decimal? obrotyWN; 
    public Decimal? obrotyMA; 
    /// <summary>
    /// Dopisz ignores this field and dataCzasZaloz and stores upr.Login and the server's GetDate()
    /// instead, but Modyfikuj writes both back as held, so they must carry the loaded values before
    /// an update.
    /// </summary>
    public String operZaloz; 
    public DateTime? dataCzasZaloz; 
    /// <summary>
    /// Neither Dopisz nor Modyfikuj reads this field or dataCzas; both write upr.Login and
    /// GetDate() directly.
    /// </summary>
    public String oper; 
    public DateTime? dataCzas; 
    /// <summary>
    /// Shared by all instances and static methods; stays null until SetBaza is called.
    /// </summary>
    private static DostepBd baza;
    private static Infra.Bezpieczenstwo.Uprawnienia upr;

    public static void SetBaza(DostepBd baza1)
    {
      baza = baza1;
    }

    public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
    {
      upr = upr1;
    }

    /// <summary>
    /// Copies the arguments as given, with no checks; nulls are later sent to the database as
    /// DBNull.
    /// </summary>
    public FKTPKObrotyBiezace(Int32? okresO
      , Int32? rok
      , Int32? mies
      , String konto
      , Decimal? obrotyWN
      , Decimal? obrotyMA
      , String operZaloz
      , DateTime? dataCzasZaloz
      , String oper
      , DateTime? dataCzas)
    {
      this.okresO = okresO;
      this.rok = rok;
      this.mies = mies;
      this.konto = konto;
      this.obrotyWN = obrotyWN;
      this.obrotyMA = obrotyMA;
      this.operZaloz = operZaloz;
      this.dataCzasZaloz = dataCzasZaloz;
      this.oper = oper;
      this.dataCzas = dataCzas;
    }

    /// <summary>
    /// Used by DataRow2FKTPKObrotyBiezace, which fills fields one by one.
    /// </summary>
    public FKTPKObrotyBiezace()
    {
    }

    public static DataSet DajWszystko(DataSet ds)
    {
      // Fills or creates the table named FKTPKObrotyBiezace inside the caller's DataSet, which is
      // also returned.
      baza.PolDajDS_DA(
      "select okresO, rok, mies, konto, obrotyWN, obrotyMA, operZaloz, dataCzasZaloz, oper, dataCzas "+
      "from FKTPKObrotyBiezace",
      "FKTPKObrotyBiezace",
        ds);
      // The composite key lets callers use Rows.Find with the four key values; column lookup by
      // name falls back to a case-insensitive match, so "OkresO" finds the selected "okresO".
      // Setting the key throws if loaded rows repeat a key.
      ds.Tables["FKTPKObrotyBiezace"].PrimaryKey = new DataColumn[]
        {
        ds.Tables["FKTPKObrotyBiezace"].Columns["OkresO"],
        ds.Tables["FKTPKObrotyBiezace"].Columns["Rok"],
        ds.Tables["FKTPKObrotyBiezace"].Columns["Mies"],
        ds.Tables["FKTPKObrotyBiezace"].Columns["Konto"]
        };
      return ds;
    }



    public static FKTPKObrotyBiezace DajObiekt(Int32? okresO,
      Int32? rok,
      Int32? mies,
      String konto)
    {
      DataTable dt;
      // Each parameter is value or DBNull, its DbType and a size: 1 for null, 2 for Int16 and the
      // string length for konto, so konto "abc" is sent with size 3.
      dt = baza.PolDajDT_DA("select okresO, rok, mies, konto, obrotyWN, obrotyMA, operZaloz, dataCzasZaloz, oper, dataCzas from FKTPKObrotyBiezace where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3",
      (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
      (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
      (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
      (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length);

      FKTPKObrotyBiezace ret = null;
      // Only the first matching row is converted; with no match the result is null.
      if (dt.Rows.Count > 0)
        {
        ret = DataRow2FKTPKObrotyBiezace(dt.Rows[0]);
        }
      return ret;
    }


    public static Boolean CzyIstnieje(Int32? okresO,
      Int32? rok,
      Int32? mies,
      String konto)
    {
      // Counts matching rows, so the result is true for one or more rows with this key.
      Int32 i = baza.PolDajInt(
        "select count(*) from FKTPKObrotyBiezace where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3"
        , (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
        (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
        (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
        (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length);
      return i > 0;
    }


    public Boolean Dopisz()
    {
      // @6 and @7 both receive upr.Login, and both timestamps come from the database clock, so the
      // object's own operator and time fields are neither sent nor refreshed.
      baza.PolBezW(
        "insert into FKTPKObrotyBiezace(OkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, OperZaloz"+
        ", DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())",
      (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
      (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
      (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
      (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length, 
      new Infra.Bazy.Paczka((object)obrotyWN ?? DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, 
      new Infra.Bazy.Paczka((object)obrotyMA ?? DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, 
      upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, 
      upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
      
      // The returned value does not depend on the command's outcome.
      return true;
    }

 
    public Boolean Modyfikuj()
    {
      // The key columns are set to the same values they are matched on (@0–@3 equal @9–@12), so
      // this update changes only the non-key columns of the row found by the current key.
      baza.PolBezW(
        "update FKTPKObrotyBiezace set OkresO=@0, Rok=@1, Mies=@2, Konto=@3, ObrotyWN=@4, ObrotyMA=@5,"+
        " OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Rok=@10" +
        " and Mies=@11 and Konto=@12",
      (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
      (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
      (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
      (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length, 
      new Infra.Bazy.Paczka((object)obrotyWN ?? DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, 
      new Infra.Bazy.Paczka((object)obrotyMA ?? DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, 
      (object)operZaloz ?? DBNull.Value, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, 
      (object)dataCzasZaloz ?? DBNull.Value, System.Data.DbType.DateTime, !dataCzasZaloz.HasValue ? 1 : 4, 
      upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, 
      (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
      (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
      (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
      (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length);
      
      // Returns true whatever number of rows the update touched.
      return true;
    }

 
    public Boolean Usun()
    {
      // OtworzTransakcje's result decides whether this method ends the transaction and connection
      // itself; when it is false they are left to the caller that opened them.
      baza.OtworzPolaczenie();
      Boolean transakcja = baza.OtworzTransakcje();
      // These assignments change only the object; Modyfikuj sends upr.Login and GetDate() on its
      // own.
      oper = upr.Login;
      dataCzas = DateTime.Now;
      try
        {
        // The row is updated first, stamping Oper and DataCzas, and then deleted, both inside the
        // same transaction.
        Modyfikuj();
        baza.PolBezW("delete from FKTPKObrotyBiezace where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 ",
          (object)okresO ?? DBNull.Value, System.Data.DbType.Int16, !okresO.HasValue ? 1 : 2, 
          (object)rok ?? DBNull.Value, System.Data.DbType.Int16, !rok.HasValue ? 1 : 2, 
          (object)mies ?? DBNull.Value, System.Data.DbType.Int16, !mies.HasValue ? 1 : 2, 
          (object)konto ?? DBNull.Value, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length);
        if (transakcja)
          {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
          }
        return true;
        }
      catch (Exception e)
        {
        // On any failure the transaction is ended with false before the exception is thrown on to
        // the caller.
        if (transakcja)
          {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
          }
        throw e;
        }
    }

 
    /// <summary>
    /// Converts a row to an object through each value's string form, so decimals and dates are
    /// parsed with the current culture.
    /// </summary>
    public static FKTPKObrotyBiezace DataRow2FKTPKObrotyBiezace(DataRow dr)
    {
      try
        {
        FKTPKObrotyBiezace ret = new FKTPKObrotyBiezace();
        // Each field has its own try, so a missing column or an unparsable value leaves only that
        // field null while the others are still filled.
        try
          {
          ret.okresO = dr.IsNull("OkresO") ? null : (int?)(int.Parse(dr["OkresO"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.rok = dr.IsNull("Rok") ? null : (int?)(int.Parse(dr["Rok"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.mies = dr.IsNull("Mies") ? null : (int?)(int.Parse(dr["Mies"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.konto = dr.IsNull("Konto") ? null : dr["Konto"].ToString();
          }
        catch
          {
          }
        try
          {
          ret.obrotyWN = dr.IsNull("ObrotyWN") ? null : (decimal?)(decimal.Parse(dr["ObrotyWN"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.obrotyMA = dr.IsNull("ObrotyMA") ? null : (decimal?)(decimal.Parse(dr["ObrotyMA"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();
          }
        catch
          {
          }
        try
          {
          ret.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? null : (DateTime?)(DateTime.Parse(dr["DataCzasZaloz"].ToString()));
          }
        catch
          {
          }
        try
          {
          ret.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
          }
        catch
          {
          }
        try
          {
          ret.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)(DateTime.Parse(dr["DataCzas"].ToString()));
          }
        catch
          {
          }
        return ret;
        }
      catch
        {
        // Reached only if something outside the per-field blocks fails.
        return null;
        }
    }


    /// <summary>
    /// Returns the index of the first row whose four key columns match x as strings, or -1 when x
    /// is null or nothing matches. Null fields and DBNull both give "", so a null mies matches a
    /// row whose Mies is NULL.
    /// </summary>
    public static Int32 SzukajPozWDT(FKTPKObrotyBiezace x, DataTable dt)
    {
      if (x != null)
        {
        int i;
        for (i = 0;
           i < dt.Rows.Count && 
           !(dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString()
             && dt.Rows[i]["Rok"].ToString() == x.rok.ToString()
             && dt.Rows[i]["Mies"].ToString() == x.mies.ToString()
             && dt.Rows[i]["Konto"].ToString() == x.konto.ToString()); i++) {}
        return i != dt.Rows.Count ? i : -1;
        }
      return -1;
    }

    public static FKTPKObrotyBiezace SzukajPozWDTPoKolumnie(string nazwaKolumny,string wartKolumny, DataTable dt)
    {
      try
        {
        int i;
        // Compares the column's string form with wartKolumny exactly; an unknown column name
        // throws inside the try and gives null.
        for (i = 0; i < dt.Rows.Count && 
                    dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) {}
        return i != dt.Rows.Count ? DataRow2FKTPKObrotyBiezace(dt.Rows[i]) : null;
        }
      catch
        {
        return null;
        }
    }


    /// <summary>
    /// These four interface members return fixed values and never read klucz.
    /// </summary>
    public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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

    public static bool WyliczObroty(Int32 okresO,Int32 rok,Int32 mies,
      String konto,out decimal obrotyWN,out decimal obrotyMA)
    {
      DataTable dt=baza.PolDajDT_DA(
      "select sum(ObrotyWN) as ObrotyWN, sum(ObrotyMA) as ObrotyMA\r\n"+
      "from\r\n"+
      "FKTpkObrotyBiezace\r\n"+
      "where\r\n"+
      "okreso=@0 and konto=@1 and (rok<@2 or (rok=@3 and mies<=@4))",
            okresO, System.Data.DbType.Int32, 4, konto, System.Data.DbType.String, konto.Length,
              rok, System.Data.DbType.Int32, 4, rok, System.Data.DbType.Int32, 4, mies, System.Data.DbType.Int32, 4);
      // SUM over no rows yields NULL, whose string form "" fails to parse, so an account with no
      // turnover gives 0 instead of an exception.
      try
        {
        obrotyWN = Decimal.Parse(dt.Rows[0]["ObrotyWN"].ToString());
        }
      catch
        {
        obrotyWN = 0m;
        }
      try
        {
        obrotyMA = Decimal.Parse(dt.Rows[0]["ObrotyMA"].ToString());
        }
      catch
        {
        obrotyMA = 0m;
        }

      // Always returns true; the sums arrive through the out parameters.
      return true;
    }


    public static ObrotyKonto[] WyliczObrotyKontZMiesiaca(int okresO,int rok,int mies)
    {
      // Groups one month's rows by account, drops accounts whose debit and credit sums are both
      // zero and orders the result by Konto.
      string sqlSelect =
        @"SELECT	Konto, SUM(ObrotyWN) AS ObrotyWN, SUM(ObrotyMA) AS ObrotyMA
FROM	FKTPKObrotyBiezace
WHERE	OkresO = @0
	AND	Rok = @1
	AND Mies = @2
GROUP BY Konto
HAVING SUM(ObrotyWN) <> 0 OR SUM(ObrotyMA) <> 0
ORDER BY Konto";
      List<ObrotyKonto> obrotyKonta = new List<ObrotyKonto>();
      using (IDataReader dataReader = baza.PolDajDataReader(sqlSelect, 
        okresO, System.Data.DbType.Int16, 2, 
        rok, System.Data.DbType.Int16, 2, 
        mies, System.Data.DbType.Int16, 2))
        {
        // Reads columns by position, so the order Konto, ObrotyWN, ObrotyMA in the select must
        // stay as it is.
        while (dataReader.Read())
          {
          ObrotyKonto obrotyKontoItem = new ObrotyKonto();
          obrotyKontoItem.Konto = dataReader.GetString(0);
          obrotyKontoItem.ObrotyWN = dataReader.GetDecimal(1);
          obrotyKontoItem.ObrotyMA = dataReader.GetDecimal(2);
          obrotyKonta.Add(obrotyKontoItem);
          }
        }
      return obrotyKonta.ToArray();
    }


    /// <summary>
    /// Returns one pair per stored row for the account across all years and months of okresO,
    /// unsummed and in no set order.
    /// </summary>
    public static Obroty[] DajObrotyKontaOkresO(int okresO, string konto)
    {
      string sqlSelect =
        @"SELECT	ObrotyWN, ObrotyMA
FROM	FKTPKObrotyBiezace
WHERE	OkresO = @0
	AND	Konto = @1";
      List<Obroty> obrotyList = new List<Obroty>();
      using (IDataReader dataReader = baza.PolDajDataReader(sqlSelect,
        okresO, System.Data.DbType.Int16, 2, konto, System.Data.DbType.AnsiString, konto.Length))
      {
        while (dataReader.Read())
        {
          Obroty obrotyItem = new Obroty();
          obrotyItem.ObrotyWN = dataReader.GetDecimal(0);
          obrotyItem.ObrotyMA = dataReader.GetDecimal(1);
          obrotyList.Add(obrotyItem);
        }
      }
      return obrotyList.ToArray();
    }


    public static ObrotyKonto[] WyliczObrotyKontNarastDoMiesiaca(int okresO, int rok, int mies)
    {
      // Same grouping as the monthly query, but over every earlier year plus months up to mies of
      // rok; @1 appears twice in the SQL with one supplied value.
      string sqlSelect =
        @"SELECT	Konto, SUM(ObrotyWN) AS ObrotyWN, SUM(ObrotyMA) AS ObrotyMA
FROM	FKTPKObrotyBiezace
WHERE	OkresO = @0
	AND	(Rok < @1
        OR (Rok = @1 AND Mies <= @2)
    )
GROUP BY Konto
HAVING SUM(ObrotyWN) <> 0 OR SUM(ObrotyMA) <> 0
ORDER BY Konto";
      List<ObrotyKonto> obrotyKonta = new List<ObrotyKonto>();
      using (IDataReader dataReader = baza.PolDajDataReader(sqlSelect,
        okresO, System.Data.DbType.Int16, 2,
        rok, System.Data.DbType.Int16, 2,
        mies, System.Data.DbType.Int16, 2))
      {
        while (dataReader.Read())
        {
          ObrotyKonto obrotyKontoItem = new ObrotyKonto();
          obrotyKontoItem.Konto = dataReader.GetString(0);
          obrotyKontoItem.ObrotyWN = dataReader.GetDecimal(1);
          obrotyKontoItem.ObrotyMA = dataReader.GetDecimal(2);
          obrotyKonta.Add(obrotyKontoItem);
        }
      }
      return obrotyKonta.ToArray();
    }

    public static ObrotyKonto[] WyliczObrotyKontZDowodu(int okresO, int rok, int mies, string dowodNr)
    {
      // The CTE gathers, without repeats because of UNION, every account posted on either side of
      // the document in FKDekrety for that month; the main query then totals those accounts' whole
      // turnover for the month, not only what the document contributed.
      string sqlSelect =
@"WITH CTE_Konta
AS
(
		SELECT	Dek.KontoWN Konto
		FROM	FKDekrety Dek
		WHERE	Dek.OkresO=@0 
			AND Dek.Rok=@1 
			AND Dek.Mies=@2 
			AND Dek.DowodNr=@3
			AND KontoWN IS NOT NULL
	UNION
		SELECT	Dek.KontoMA Konto
		FROM	FKDekrety Dek
		WHERE	Dek.OkresO=@0 
			AND Dek.Rok=@1 
			AND Dek.Mies=@2 
			AND Dek.DowodNr=@3
			AND KontoMA IS NOT NULL
) 
SELECT	Konto, SUM(ObrotyWN) AS ObrotyWN, SUM(ObrotyMA) AS ObrotyMA
FROM	FKTPKObrotyBiezace
WHERE	OkresO = @0
	AND	Rok = @1
	AND Mies = @2
	AND Konto IN (SELECT Konto
				  FROM	CTE_Konta)
GROUP BY Konto
HAVING SUM(ObrotyWN) <> 0 OR SUM(ObrotyMA) <> 0";
      List<ObrotyKonto> obrotyKonta = new List<ObrotyKonto>();
      using (IDataReader dataReader = baza.PolDajDataReader(sqlSelect,
        okresO, System.Data.DbType.Int16, 2,
        rok, System.Data.DbType.Int16, 2,
        mies, System.Data.DbType.Int16, 2,
        dowodNr, System.Data.DbType.AnsiString, dowodNr.Length))
      {
        while (dataReader.Read())
        {
          ObrotyKonto obrotyKontoItem = new ObrotyKonto();
          obrotyKontoItem.Konto = dataReader.GetString(0);
          obrotyKontoItem.ObrotyWN = dataReader.GetDecimal(1);
          obrotyKontoItem.ObrotyMA = dataReader.GetDecimal(2);
          obrotyKonta.Add(obrotyKontoItem);
        }
      }
      return obrotyKonta.ToArray();
    }

    public static void UsunWszystkieWOkresie(Int32 okresO)
    {
      string sqlDelete =
        @"DELETE	FROM FKTPKObrotyBiezace
WHERE	OkresO = @0";
      // Removes every row of okresO, all years, months and accounts.
      baza.PolBezW(sqlDelete, okresO, System.Data.DbType.Int32, 4);
    }

    public static void UsunWszystkieWMiesiacu(Int32 okresO, Int32 rok, Int32 miesiac)
    {
      string sqlDelete =
        @"DELETE	FROM FKTPKObrotyBiezace
WHERE	OkresO = @0
AND Rok = @1
AND Mies = @2";
      // Removes every account's rows for one month of okresO.
      baza.PolBezW(sqlDelete,
        okresO, System.Data.DbType.Int32, 4,
        rok, System.Data.DbType.Int32, 4,
        miesiac, System.Data.DbType.Int32, 4);
    }

    public static void UsunObrotyKontaOkresO(Int32 okresO, string konto)
    {
      string sqlDelete =
        @"DELETE FROM	FKTPKObrotyBiezace
WHERE	OkresO = @0
	AND	Konto = @1";
      // Removes every year and month of one account in okresO.
      baza.PolBezW(sqlDelete, 
        okresO, System.Data.DbType.Int32, 4, 
        konto, System.Data.DbType.AnsiString, konto.Length);
    }


    public static void WstawDane(Infra.NFK.DSFKTPKObroty.FKTPKObrotyDataTable dt)
    {
      DataTable dtToUpLoad;
      // Builds an untyped table whose column order matches the positional assignments below.
      dtToUpLoad = new DataTable();
      dtToUpLoad.Columns.Add("OkresO", typeof(Int16));
      dtToUpLoad.Columns.Add("Rok", typeof(Int16));
      dtToUpLoad.Columns.Add("Mies", typeof(Int16));
      dtToUpLoad.Columns.Add("Konto", typeof(String));
      dtToUpLoad.Columns.Add("ObrotyWN", typeof(Decimal));
      dtToUpLoad.Columns.Add("ObrotyMA", typeof(Decimal));
      dtToUpLoad.Columns.Add("OperZaloz", typeof(String));
      dtToUpLoad.Columns.Add("DataCzasZaloz", typeof(DateTime));
      dtToUpLoad.Columns.Add("Oper", typeof(String));
      dtToUpLoad.Columns.Add("DataCzas", typeof(DateTime));

      // OperZaloz and Oper both take pozDk.Oper, and DataCzasZaloz and DataCzas both take
      // pozDk.DataCzas; key and turnover values are copied unchanged.
      foreach (Infra.NFK.DSFKTPKObroty.FKTPKObrotyRow pozDk in dt)
        {
        DataRow drNew = dtToUpLoad.NewRow();
        drNew[0] = pozDk.OkresO;
        drNew[1] = pozDk.Rok;
        drNew[2] = pozDk.Mies;
        drNew[3] = pozDk.Konto;
        drNew[4] = pozDk.ObrotyWN;
        drNew[5] = pozDk.ObrotyMA;
        drNew[6] = pozDk.Oper;
        drNew[7] = pozDk.DataCzas;
        drNew[8] = pozDk.Oper;
        drNew[9] = pozDk.DataCzas;
        dtToUpLoad.Rows.Add(drNew);
        }
       // Sends all collected rows to FKTPKObrotyBiezace in one bulk operation rather than one
       // insert per row.
       baza.PolBulkInsert(dtToUpLoad, "FKTPKObrotyBiezace");
    }
  }
}
