/*
 * Maps rows of the FKWskVatOpod table, keyed by the pair OkresO and ProcentR, to objects and back.
 * Every query goes through the static baza, and writes record upr.Login, so SetBaza and
 * SetUprawnienia must be called before any database method. Reads load DataSets or DataTables and
 * turn rows into objects through DataRow2FKWskVatOpod. Writes take both key and values from the
 * instance fields. Usun stamps the row with the current login and then deletes it inside one
 * transaction, and the search helpers scan an already loaded DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
[InitDb]
[InitUpr]
public class FKWskVatOpod: IKlasaDziedzinowa
{
    /// <summary>
    /// Shared by all instances and null until SetBaza runs, so any query made before that throws a
    /// NullReferenceException.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia (Uprawnienia upr1) { upr = upr1; }

    /// <summary>
    /// The parameterless constructor keeps these defaults of 0 and empty, while
    /// DataRow2FKWskVatOpod writes null into a field whose column is NULL.
    /// </summary>
    public Int32? okresO = 0;
    public Double? procentR = 0;
    public String nzProcentR = "";
    public String oper = "";
    public DateTime? dataCzas = DateTime.MinValue;


    public FKWskVatOpod( Int32? okresO,  Double? procentR,  String nzProcentR,  String oper,  DateTime? dataCzas)
    {
        this.okresO = okresO;
        this.procentR = procentR;
        this.nzProcentR = nzProcentR;
        this.oper = oper;
        this.dataCzas = dataCzas;
    }
    public FKWskVatOpod() { }

    public static DataSet DajWszystko(DataSet ds)
    {
        baza.PolDajDS_DA("select okresO, procentR, nzProcentR, oper, dataCzas from FKWskVatOpod", "FKWskVatOpod", ds);
        // Setting this two-column key lets callers use Rows.Find with an (OkresO, ProcentR) pair,
        // and it throws if the loaded rows hold a duplicate pair.
        ds.Tables["FKWskVatOpod"].PrimaryKey = new DataColumn[] { ds.Tables["FKWskVatOpod"].Columns["OkresO"], ds.Tables["FKWskVatOpod"].Columns["ProcentR"] };
        return ds;
    }

    public static FKWskVatOpod DajObiekt (Int32? okresO, Double? procentR)
    {
        // Each parameter is a value, DbType and size triple: a null key becomes DBNull with size
        // 1, an Int32 has size 4, and the double goes inside a Paczka. The method returns null
        // when no row matches and only the first row when several do.
        DataTable dt = baza.PolDajDT_DA("select okresO, procentR, nzProcentR, oper, dataCzas from FKWskVatOpod where OkresO=@0 AND ProcentR=@1",
                                        okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                                        new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5);
        FKWskVatOpod fkWskVatOpod = null;
        if (dt.Rows.Count > 0)
            fkWskVatOpod = DataRow2FKWskVatOpod(dt.Rows[0]);
        return fkWskVatOpod;
    }

    public static Boolean CzyIstnieje(Int32? okresO, Double? procentR)
    {
        // Reports a match when count(*) is above zero.
        int je = baza.PolDajInt("select count(*) from FKWskVatOpod where OkresO=@0 AND ProcentR=@1",
                                  okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                                  new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5);
        return (je > 0);
    }

    public Boolean Dopisz()
    {
        // Oper comes from upr.Login and DataCzas from the server's GetDate(), so the oper and
        // dataCzas fields are not written. A string's size is its length, or 1 when it is null.
        baza.PolBezW("insert into FKWskVatOpod(OkresO, ProcentR, NzProcentR, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())",
                     okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                     new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5,
                     nzProcentR == null ? (Object) System.DBNull.Value: nzProcentR, DbType.AnsiString, nzProcentR == null ? 1 : (nzProcentR.Length),
                     upr.Login, DbType.AnsiString, upr.Login.Length
                    );
        return true;
    }

    public Boolean Modyfikuj()    
    { 
        // The same field values fill both the SET list and the WHERE key, so this changes
        // NzProcentR, Oper and DataCzas but can never move a row to a different key.
        baza.PolBezW("update FKWskVatOpod set OkresO=@0, ProcentR=@1, NzProcentR=@2, Oper=@3, DataCzas=GetDate() where OkresO=@4 and ProcentR=@5",
                     okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                     new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5,
                     nzProcentR == null ? (Object) System.DBNull.Value: nzProcentR, DbType.AnsiString, nzProcentR == null ? 1 : (nzProcentR.Length),
                     upr.Login, DbType.AnsiString, upr.Login.Length,
                     okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                     new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5
                    );
        return true;
    }

 
    public Boolean Usun()
    {
        baza.OtworzPolaczenie();
        // Only when tr is true does this method commit or roll back and close the connection;
        // otherwise it leaves the transaction and connection as they are.
        Boolean tr = baza.OtworzTransakcje();
        oper = upr.Login;
        dataCzas = DateTime.Now;
        try
        {
            // The row is first rewritten with the current login and server time in the same
            // transaction, then deleted.
            Modyfikuj();
            baza.PolBezW("delete from FKWskVatOpod where OkresO=@0 and ProcentR=@1 ",
                       okresO == null ? (Object) System.DBNull.Value : okresO, DbType.Int32, okresO == null ? 1 : 4,
                       new Paczka(procentR == null ? (Object) System.DBNull.Value : procentR, 24, 0), DbType.Double, 5);
            if (tr)
            {
                baza.ZamknijTransakcje(true);
                baza.ZamknijPolaczenie();
            }
        }
        catch (Exception ex)
        {
            if (tr)
            {
                // Rolls back both the update and the delete, then rethrows.
                baza.ZamknijTransakcje(false);
                baza.ZamknijPolaczenie();
            }
            throw ex;
        }
        return true;
    }

    /// <summary>
    /// Each field has its own try, so a missing or unparsable column leaves that field at its
    /// default while the rest are still read. Values pass through ToString and then Parse under the
    /// current culture.
    /// </summary>
    public static FKWskVatOpod DataRow2FKWskVatOpod(DataRow dr)
    {
        try
        {
            FKWskVatOpod fkWskVatOpod = new FKWskVatOpod();
            try { fkWskVatOpod.okresO = (!dr.IsNull("OkresO")) ? Int32.Parse(dr["OkresO"].ToString()) : (Int32?)null; }
            catch { }
            try { fkWskVatOpod.procentR = (!dr.IsNull("ProcentR")) ? Double.Parse(dr["ProcentR"].ToString()) : (Double?)null; }
            catch { }
            try { fkWskVatOpod.nzProcentR = dr.IsNull("NzProcentR") ? null : dr["NzProcentR"].ToString(); }
            catch { }
            try { fkWskVatOpod.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
            catch { }
            try { fkWskVatOpod.dataCzas = (!dr.IsNull("DataCzas")) ? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null; }
            catch { }

            return fkWskVatOpod;
        }
        catch { return null; }
    }

    /// <summary>
    /// Compares key values as strings. For example, okresO 5 and procentR 23 match a row holding
    /// "5" and "23". Returns that row's index, or -1 when x is null or no row matches.
    /// </summary>
    public static int SzukajPozWDT(FKWskVatOpod x, DataTable dt)
    {
        if (x != null)
        {
            int i = 0;
            while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["ProcentR"].ToString() != x.procentR.ToString())) i++; if (i != dt.Rows.Count) return i; else return -1;
        }
        return -1;
    }

    /// <summary>
    /// Returns the first row whose column text equals wartKolumny, or null when none does or an
    /// exception is thrown, such as for an unknown column name.
    /// </summary>
    public static FKWskVatOpod SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
    {
        try
        {
            int i = 0;
            while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++; if (i == dt.Rows.Count) return null;
            return DataRow2FKWskVatOpod(dt.Rows[i]);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// These interface members return fixed values: null, false and empty strings.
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


    /// <summary>
    /// Loads every column for one period, but unlike DajWszystko it sets no primary key on the
    /// table.
    /// </summary>
    public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
    {
        String sql = "SELECT    *\r\nFROM    FKWskVatOpod\r\nWHERE   OkresO = @0";
        baza.PolDajDS_DA(sql, "FKWskVatOpod", ds, okresO, DbType.Int32, 4);
        return ds;
    }
}
}
