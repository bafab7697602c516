#region ColumnsInserter
// This part of code is generated. Do not modify or delete this region!
namespace Infra.KP.Integracje.UnisRCP
{
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP;
using Infra.KP.Integracje;

/// <summary>
/// Obsługa logu eksportu rejestratorów (tabela RCPEksportLog)
/// </summary>
[Infra.Formy.InitUpr()]
[Infra.Formy.InitDb]
public class RCPEksportLog : Infra.Standardy.IKlasaDziedzinowa
{
    #region Database
    /// <summary>
    /// Static and shared by every instance, so it must be set before any data method is called.
    /// </summary>
    static DostepBd baza;

    public static void SetBaza(DostepBd baza1)
    {
        baza = baza1;
    }
    #endregion

    #region Uprawnienia
    static Uprawnienia upr;

    public static void SetUprawnienia(Uprawnienia upr1)
    {
        upr = upr1;
    }
    #endregion

    #region Public - Pola
    public String plik = "";
    /// <summary>
    /// Dates other than dataKoniec default to DateTime.MinValue, not null, so an unset date is sent as a real value.
    /// </summary>
    public DateTime? dataStart = new DateTime?(DateTime.MinValue);
    public DateTime? dataKoniec = null;
    public String komunikat = "";
    public String oper = "";
    public DateTime? dataCzas = new DateTime?(DateTime.MinValue);
    #endregion

    #region Public - Konstruktor
    public RCPEksportLog(String plik, DateTime? dataStart, DateTime? dataKoniec, String komunikat, String oper, DateTime? dataCzas)
    {
        this.plik = plik;
        this.dataStart = dataStart;
        this.dataKoniec = dataKoniec;
        this.komunikat = komunikat;
        this.oper = oper;
        this.dataCzas = dataCzas;
    }

    public RCPEksportLog()
    {
    }
    #endregion

    #region Public - Metody - Zapis, modyfikacja
    /// <summary>
    /// Pobiera wszystkie rekordy tabeli RCPEksportLog i wpisuje je do zadanego DataSet.
    /// </summary>
    public static DataSet DajWszystko(DataSet ds)
    {
        baza.PolDajDS_DA("select plik, dataStart, dataKoniec, komunikat, oper, dataCzas from RCPEksportLog", "RCPEksportLog", ds);
        // Setting the key throws if the loaded rows hold duplicate or null (Plik, DataStart)
        // pairs. Column names resolve case-insensitively, so "Plik" finds the selected "plik".
        ds.Tables["RCPEksportLog"].PrimaryKey = new DataColumn[] { ds.Tables["RCPEksportLog"].Columns["Plik"], ds.Tables["RCPEksportLog"].Columns["DataStart"] };
        return ds;
    }

    /// <summary>
    /// Pobiera rekord wskazany w parametrach
    /// </summary>
    public static RCPEksportLog DajObiekt(String plik, DateTime? dataStart)
    {
        DataTable tab;
        RCPEksportLog X=null;
        // Returns null when no row matches; otherwise only the first row is used.
        tab=baza.PolDajDT_DA("select plik, dataStart, dataKoniec, komunikat, oper, dataCzas from RCPEksportLog where Plik=@0 AND DataStart=@1", new object[] { plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4 });
        if (tab.Rows.Count>0)
            {
            X = DataRow2RCPEksportLog(tab.Rows[0]);
        }
        return X;
    }

    /// <summary>
    /// Sprawdza czy istnieje rekord wskazany w parametrach
    /// </summary>
    public static bool CzyIstnieje(String plik, DateTime? dataStart)
    {
        return baza.PolDajInt("select count(*) from RCPEksportLog where Plik=@0 AND DataStart=@1", new object[] { plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4 })>0;
    }

    /// <summary>
    /// Dopisuje nowy rekord tabeli RCPEksportLog.
    /// </summary>
    public Boolean Dopisz()
    {
        // Every parameter is a triple of value, DbType and size. Strings pass their length, dates
        // pass 4, and a null value passes DBNull with size 1. Oper always comes from upr.Login and
        // DataCzas from the server clock, so the oper and dataCzas fields are ignored here.
        baza.PolBezW("insert into RCPEksportLog(Plik, DataStart, DataKoniec, Komunikat, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", new object[] { plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4, dataKoniec==null?(object)DBNull.Value:dataKoniec, DbType.DateTime, dataKoniec==null?1:4, komunikat==null?(object)DBNull.Value:komunikat, DbType.AnsiString, (komunikat==null?1:komunikat.Length), upr.Login, DbType.AnsiString, upr.Login.Length });
        return true;
    }

    /// <summary>
    /// Modyfikuje istniejący rekord tabeli RCPEksportLog.
    /// </summary>
    public Boolean Modyfikuj()
    {
        // The row is found by the same plik and dataStart that are written, so only a row already
        // holding these key values is changed.
        baza.PolBezW("update RCPEksportLog set Plik=@0, DataStart=@1, DataKoniec=@2, Komunikat=@3, Oper=@4, DataCzas=GetDate() where Plik=@5 and DataStart=@6", new object[] { plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4, dataKoniec==null?(object)DBNull.Value:dataKoniec, DbType.DateTime, dataKoniec==null?1:4, komunikat==null?(object)DBNull.Value:komunikat, DbType.AnsiString, (komunikat==null?1:komunikat.Length), upr.Login, DbType.AnsiString, upr.Login.Length, plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4 });
        return true;
    }

    /// <summary>
    /// Usuwa rekord odpowiadający obiektowi, zapisując wcześniej operatora i czas zmiany.
    /// </summary>
    public Boolean Usun()
    {
        // The delete runs in one transaction with a prior update, so Oper and DataCzas are stamped
        // on the row just before it is removed. The transaction is committed or rolled back here
        // only when this call opened it (ot); otherwise the outer caller decides.
        baza.OtworzPolaczenie();
        bool ot = baza.OtworzTransakcje();
        oper = upr.Login;
        dataCzas = DateTime.Now;
        try
        {
            // Modyfikuj writes upr.Login and the server's GetDate(), so the values set just above
            // only update this object.
            this.Modyfikuj();
            baza.PolBezW("delete from RCPEksportLog where Plik=@0 and DataStart=@1 ", new object[] { plik==null?(object)DBNull.Value:plik, DbType.AnsiString, (plik==null?1:plik.Length), dataStart==null?(object)DBNull.Value:dataStart, DbType.DateTime, dataStart==null?1:4 });
            if (ot)
            {
                baza.ZamknijTransakcje(true);
                baza.ZamknijPolaczenie();
            }
        }
        catch (Exception ex)
        {
            if (ot)
            {
                baza.ZamknijTransakcje(false);
                baza.ZamknijPolaczenie();
            }
            throw ex;
        }
        return true;
    }
    #endregion

    #region Public - Metody - Konwersja
    public static RCPEksportLog DataRow2RCPEksportLog(DataRow dr)
    {
        try
        {
            RCPEksportLog X = new RCPEksportLog();
            // Each column is read in its own try, so a failing column keeps the field default ("",
            // DateTime.MinValue or null) while the rest still load. DB nulls become null.
            try { X.plik = dr.IsNull("Plik") ? null : dr["Plik"].ToString(); }
            catch {}
            // DataKoniec and DataCzas make a round trip through ToString and DateTime.Parse, so both
            // depend on the current culture.
            try { X.dataStart = dr.IsNull("DataStart") ? (DateTime?)null : Convert.ToDateTime(dr["DataStart"]); }
            catch {}
            try { X.dataKoniec = dr.IsNull("DataKoniec") ? (DateTime?)null : DateTime.Parse(dr["DataKoniec"].ToString()); }
            catch {}
            try { X.komunikat = dr.IsNull("Komunikat") ? null : dr["Komunikat"].ToString(); }
            catch {}
            try { X.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
            catch {}
            try { X.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
            catch {}

            return X;
        }
        catch 
        {
            return null;
        }
    }
    #endregion

    #region Public - Metody - Dostęp do danych
    /// <summary>
    /// Szuka obiektu <paramref name="x"/> w wierszach tabeli <paramref name="dt"/> i zwraca jego indeks.
    /// Zwraca -1, jeśli <paramref name="x"/> nie występuje w <paramref name="dt"/>.
    /// </summary>
    public static int SzukajPozWDT(RCPEksportLog x, DataTable dt)
    {
        if (x != null)
        {
            // Rows are compared by the string form of Plik and DataStart. A null dataStart gives
            // "", which matches a DBNull cell.
            int i = 0;
            while (i < dt.Rows.Count && (dt.Rows[i]["Plik"].ToString() != x.plik.ToString() || dt.Rows[i]["DataStart"].ToString() != x.dataStart.ToString())) i++;
            if (i != dt.Rows.Count) return i; else return -1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Szuka w tablicy <paramref name="dt"/> pierwszego wiersza, w którym kolumna
    /// <paramref name="nazwaKolumny"/> ma wartość <paramref name="wartKolumny"/>, i zwraca go jako obiekt.
    /// </summary>
    public static RCPEksportLog SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
    {
        try
        {
            int i = 0;
            while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
            if (i == dt.Rows.Count) return null;
            return DataRow2RCPEksportLog(dt.Rows[i]);
        }
        catch
        {
            return null;
        }
    }
    #endregion

    #region IKlasaDziedzinowa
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
    #endregion
}
}
#endregion
