/*
 * Maps rows of the FKDokZnaczniki table to objects of this class and back; each row is identified
 * by a seven-column key of okresO, rok, mies, dowodNr, dokLp, znacznikiGrupa and znacznikiSymb.
 * The static baza and upr must be set through SetBaza and SetUprawnienia before any database
 * method runs, because every query goes through baza and every write puts upr.Login into Oper.
 * Static methods load rows into a DataSet or DataTable, and DataRow2FKDokZnaczniki turns one row
 * into an object. Instance methods Dopisz, Modyfikuj and Usun write the object's own field values
 * back. Each query passes its arguments as a flat array of value, DbType and size triples, which
 * match @0, @1 and so on in order.
 */
using System;
using System.Linq;
using System.Data;

using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    [InitDb]
    [InitUpr]
    public class FKDokZnaczniki : IKlasaDziedzinowa
    {
        #region Statyczne Inicjowanie Dostepu Do Bazy

        /// <summary>
        /// Shared by all instances and all static methods. It is null until SetBaza runs, so any
        /// query made before that throws NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Only its Login is read, and Dopisz, Modyfikuj and Usun write it into Oper. It is null
        /// until SetUprawnienia runs.
        /// </summary>
        static Uprawnienia upr;

        /// <summary>
        /// Inicjuje static baza za pomoca przekazanego parametru. Potrzebne do metody static.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Inicjuje static upr za pomoca przekazanego parametru. Potrzebne do metody static.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }
        #endregion
        #region Pola

        /// <summary>
        /// These defaults (0, empty string, DateTime.MinValue) stay in place when
        /// DataRow2FKDokZnaczniki fails to convert a column, while a database null becomes null.
        /// </summary>
        public int? okresO = 0;
        public int? rok = 0;
        public int? mies = 0;
        public string dowodNr = "";
        public int? dokLp = 0;
        public string znacznikiGrupa = "";
        public string znacznikiSymb = "";
        public string oper = "";
        public DateTime? dataCzas = DateTime.MinValue;

        #endregion
        #region Konstruktory

        /// <summary>
        /// Konstruktor obiektu z wypelnieniem wlasciwosci.
        /// </summary>
        public FKDokZnaczniki(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string znacznikiGrupa, string znacznikiSymb, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.znacznikiGrupa = znacznikiGrupa;
            this.znacznikiSymb = znacznikiSymb;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        /// <summary>
        /// Konstruktor bezparametryczny.
        /// </summary>
        public FKDokZnaczniki()
        {
        }

        #endregion
        #region Metody wlasne klasy.

        /// <summary>
        /// Metoda dajaca wszystko.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row into the ds table named FKDokZnaczniki, then declares the seven key
            // columns as its primary key so rows can be found with Rows.Find.
            baza.PolDajDS_DA("select okresO, rok, mies, dowodNr, dokLp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FKDokZnaczniki", "FKDokZnaczniki", ds);
            // The columns are named here with a capital first letter while the query selects them
            // in lower camel case. DataColumnCollection falls back to a case-insensitive name
            // match, so both spellings resolve to the same column.
            ds.Tables["FKDokZnaczniki"].PrimaryKey = new DataColumn[] { ds.Tables["FKDokZnaczniki"].Columns["OkresO"], ds.Tables["FKDokZnaczniki"].Columns["Rok"], ds.Tables["FKDokZnaczniki"].Columns["Mies"], ds.Tables["FKDokZnaczniki"].Columns["DowodNr"], ds.Tables["FKDokZnaczniki"].Columns["DokLp"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiGrupa"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiSymb"] };
            return ds;
        }

        /// <summary>
        /// Metoda pobierajaca obiekt na podstawie klucza.
        /// </summary>
        public static FKDokZnaczniki DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string znacznikiGrupa, string znacznikiSymb)
        {
            DostepBd Baza = baza;
            string zapytanie = "select okresO, rok, mies, dowodNr, dokLp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FKDokZnaczniki where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND DokLp=@4 AND ZnacznikiGrupa=@5 AND ZnacznikiSymb=@6";
            // Each key field becomes a triple of value, DbType and size. A null goes in as
            // DBNull.Value with size 1, an int as Int16 with size 2, and a string as AnsiString
            // sized by its length. For example, dowodNr "FV/12" gives ("FV/12", AnsiString, 5),
            // and a null dokLp gives (DBNull.Value, Int16, 1).
            object[] tab = new object[]{(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length};
            DataTable tb = Baza.PolDajDT_DA(zapytanie, tab);
            FKDokZnaczniki q = null;
            // Only the first returned row is used. With no matching row q stays null.
            if (tb.Rows.Count > 0) q = DataRow2FKDokZnaczniki(tb.Rows[0]);

            return q;

        }

        /// <summary>
        /// Metoda sprawdzajaca czy istnieje w bazie.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string znacznikiGrupa, string znacznikiSymb)
        {
            DostepBd Baza = baza;
            string zapytanie = "select count(*) from FKDokZnaczniki where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND DokLp=@4 AND ZnacznikiGrupa=@5 AND ZnacznikiSymb=@6";
            object[] tab = new object[]{(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length};
            // Uses the same seven key triples as DajObiekt, and any count above zero means the key
            // exists.
            if (Baza.PolDajInt(zapytanie, tab) > 0)return true;
            return false;
        }

        /// <summary>
        /// Metoda dopisujaca do bazy.
        /// </summary>
        public  bool Dopisz()
        {
            DostepBd Baza = baza;
            // DataCzas comes from the server's GetDate() and Oper from upr.Login, so the object's
            // own oper and dataCzas values are not written.
            string zapytanie = "insert into FKDokZnaczniki(OkresO, Rok, Mies, DowodNr, DokLp, ZnacznikiGrupa, ZnacznikiSymb, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())";
            // Eight triples for @0 to @7. The last one binds upr.Login, and its Length is read
            // directly, so a null Login throws before the query runs.
            object[] tab = new object[] {(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length,upr.Login ,DbType.AnsiString, upr.Login.Length};
            // Returns true whenever PolBezW returns without throwing.
            Baza.PolBezW(zapytanie, tab);
            return true;
        }
        /// <summary>
        /// Metoda modyfikujaca rekord w bazie.
        /// </summary>
        public  bool Modyfikuj()
        {
            DostepBd Baza = baza;
            // The set part (@0 to @7) and the where part (@8 to @14) bind the same current field
            // values. The row is therefore found by the object's present key, its key columns are
            // rewritten with the values they already have, and only Oper and DataCzas change.
            string zapytanie = "update FKDokZnaczniki set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, ZnacznikiGrupa=@5, ZnacznikiSymb=@6, Oper=@7, DataCzas=GetDate() where OkresO=@8 and Rok=@9 and Mies=@10 and DowodNr=@11 and DokLp=@12 and ZnacznikiGrupa=@13 and ZnacznikiSymb=@14";
            // Fifteen triples in placeholder order: the seven key fields, then upr.Login, then the
            // seven key fields again for the where clause.
            object[] tab = new object[] {(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length,upr.Login ,DbType.AnsiString, upr.Login.Length, (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length};
            Baza.PolBezW(zapytanie, tab);
            return true;
        }
        /// <summary>
        /// Metoda usuwajaca rekord w bazie.
        /// </summary>
        public  bool Usun()
        {
             // Opens a connection and a transaction around the update and the delete below.
             baza.OtworzPolaczenie();
             // czytran records whether OtworzTransakcje returned true. Only in that case does this
             // method commit or roll back and close the connection; otherwise it leaves both as
             // they were.
             bool czytran = baza.OtworzTransakcje();
             // These assignments change only the object in memory. Modyfikuj writes upr.Login and
             // the server's GetDate() regardless of them.
             oper = upr.Login;
             dataCzas = DateTime.Now;
            try
           {
            // Updates Oper and DataCzas on the row before deleting it. When czytran is true, the
            // update and the delete share one transaction.
            this.Modyfikuj();
            DostepBd Baza = baza;
            string zapytanie = "delete from FKDokZnaczniki where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and ZnacznikiGrupa=@5 and ZnacznikiSymb=@6 ";
            object[] tab = new object[] {(object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2,(object)rok ?? DBNull.Value, DbType.Int16, rok == null ? 1 : 2,(object)mies ?? DBNull.Value, DbType.Int16, mies == null ? 1 : 2,(object)dowodNr ?? DBNull.Value ,DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length,(object)dokLp ?? DBNull.Value, DbType.Int16, dokLp == null ? 1 : 2,(object)znacznikiGrupa ?? DBNull.Value ,DbType.AnsiString, znacznikiGrupa == null ? 1 : znacznikiGrupa.Length,(object)znacznikiSymb ?? DBNull.Value ,DbType.AnsiString, znacznikiSymb == null ? 1 : znacznikiSymb.Length};
            Baza.PolBezW(zapytanie, tab);
            // Commits with true and then closes the connection. The catch below rolls back with
            // false and rethrows, so when this method owns the transaction a failed delete also
            // undoes the Modyfikuj update.
            if (czytran) {baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
             }
   catch (Exception ex) { if (czytran) {baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie();} throw ex;}
         // Reached only when no exception escaped, so true means both statements ran.
         return true;
        }

        /// <summary>
        /// Metoda konwertujaca wiersz danych do obiektu.
        /// </summary>
        public static FKDokZnaczniki DataRow2FKDokZnaczniki(DataRow dr)
        {
            try
            {
                FKDokZnaczniki q = new FKDokZnaczniki();
                // Each column is read in its own try block, so a failed parse of one column leaves
                // that field at its initial value and the other columns still load. Values pass
                // through ToString and int.Parse, so any cell whose text form is an integer, such
                // as 12, is read as that integer.
                try { q.okresO = dr.IsNull("OkresO") ? new Nullable<int>() : int.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { q.rok = dr.IsNull("Rok") ? new Nullable<int>() : int.Parse(dr["Rok"].ToString()); }
                catch { }
                try { q.mies = dr.IsNull("Mies") ? new Nullable<int>() : int.Parse(dr["Mies"].ToString()); }
                catch { }
                try { q.dowodNr = dr.IsNull("DowodNr") ? null : dr["DowodNr"].ToString(); }
                catch { }
                try { q.dokLp = dr.IsNull("DokLp") ? new Nullable<int>() : int.Parse(dr["DokLp"].ToString()); }
                catch { }
                try { q.znacznikiGrupa = dr.IsNull("ZnacznikiGrupa") ? null : dr["ZnacznikiGrupa"].ToString(); }
                catch { }
                try { q.znacznikiSymb = dr.IsNull("ZnacznikiSymb") ? null : dr["ZnacznikiSymb"].ToString(); }
                catch { }
                try { q.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
                catch { }
                // The DateTime is turned into text and parsed back, both under the current
                // culture. If parsing fails, dataCzas stays DateTime.MinValue.
                try { q.dataCzas = dr.IsNull("DataCzas") ? new Nullable<DateTime>() : DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }

                return q;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Metoda szukajaca pozycji w przekazanym DataTable na podstawie wlasciwosci klasy.
        /// </summary>
        public static int SzukajPozWDT(FKDokZnaczniki x, DataTable dt)
        {
            if (x != null)
            {
                // Scans the rows in order and stops at the first one whose seven key columns all
                // match x by their text forms. A null nullable field and a DBNull cell both give
                // an empty string, so they match each other.
                int i = 0;
                while (i < dt.Rows.Count && !(dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["Rok"].ToString() == x.rok.ToString() && dt.Rows[i]["Mies"].ToString() == x.mies.ToString() && dt.Rows[i]["DowodNr"].ToString() == x.dowodNr.ToString() && dt.Rows[i]["DokLp"].ToString() == x.dokLp.ToString() && dt.Rows[i]["ZnacznikiGrupa"].ToString() == x.znacznikiGrupa.ToString() && dt.Rows[i]["ZnacznikiSymb"].ToString() == x.znacznikiSymb.ToString())) i++;
                // If i equals the row count, the scan ran past the end without a match, which is
                // reported as -1. A null x is also reported as -1.
                if (i != dt.Rows.Count) return i;
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Metoda zwracajaca obiekt przechowywany w przekazanym DataTable na podstawie nazwy kolumny i kryterium wyboru obiektu.
        /// </summary>
        public static FKDokZnaczniki SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try 
            {
                // Compares each row's cell in nazwaKolumny, as text, with wartKolumny and converts
                // the first match. An unknown column name throws inside the try and gives null,
                // the same result as no match.
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
                if (i == dt.Rows.Count) return null;
                return DataRow2FKDokZnaczniki(dt.Rows[i]);
            }
            catch
            {
                return null;
            }
        }



        #endregion

        #region interfejs IKlasaDziedzinowa



        /// <summary>
        /// Metoda sluzy do pobierania obiektu - tutaj zawsze zwraca null.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        /// <summary>
        /// Metoda sprawdzajaca poprawnosc pol - tutaj zawsze zwraca false.
        /// </summary>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        /// <summary>
        /// Metoda zwraca informacje dotyczaca obiektu
        /// </summary>
        public string I_PobierzOpis(string klucz)
        {
           // Returns an empty description for any klucz.
           return "";
        }

        /// <summary>
        /// Metoda zwraca klucz obiektu jako ciag znakow - tutaj zawsze pusty.
        /// </summary>
        public string I_DajKlucz()
        {
            return "";
        }
        #endregion

        #region Zaklad

        /// <summary>
        /// Loads only the marker rows of one document, matched on modyfikowany's okresO, rok, mies
        /// and dowodNr, and sets the same seven-column primary key as DajWszystko. Because .Value
        /// is read on the three nullable fields, each must have a value, or
        /// InvalidOperationException is thrown before the query runs.
        /// </summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag modyfikowany)
        {
            // Here the int parameters carry size 4, and dowodNr is bound as String rather than
            // AnsiString as in the key lookups.
            baza.PolDajDS_DA("SELECT okresO, rok, mies, dowodNr, dokLp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FKDokZnaczniki where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokZnaczniki", ds, new Object[] {modyfikowany.okresO.Value, System.Data.DbType.Int16, 4, modyfikowany.rok.Value, System.Data.DbType.Int16, 4,modyfikowany.mies.Value,System.Data.DbType.Int16,4,modyfikowany.dowodNr,System.Data.DbType.String,modyfikowany.dowodNr.Length });
            ds.Tables["FKDokZnaczniki"].PrimaryKey = new DataColumn[] {ds.Tables["FKDokZnaczniki"].Columns["OkresO"],ds.Tables["FKDokZnaczniki"].Columns["Rok"],ds.Tables["FKDokZnaczniki"].Columns["Mies"],ds.Tables["FKDokZnaczniki"].Columns["DowodNr"],ds.Tables["FKDokZnaczniki"].Columns["DokLp"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiGrupa"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiSymb"]};
            return ds;
        }


        /// <summary>
        /// Metoda dajaca wszystkie rekordy danej grupy znacznikow.
        /// </summary>
        public static DataSet DajWszystkoGrupa(string znacznikiGrupa, DataSet ds)
        {
            // Returns the rows of every document that carry the given marker group. znacznikiGrupa
            // must not be null, because its Length is read while the parameters are built.
            baza.PolDajDS_DA("SELECT okresO, rok, mies, dowodNr, dokLp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FKDokZnaczniki where ZnacznikiGrupa=@0", "FKDokZnaczniki", ds,
                new object[] { znacznikiGrupa, System.Data.DbType.String, znacznikiGrupa.Length });
            ds.Tables["FKDokZnaczniki"].PrimaryKey = new DataColumn[] { ds.Tables["FKDokZnaczniki"].Columns["OkresO"], ds.Tables["FKDokZnaczniki"].Columns["Rok"], ds.Tables["FKDokZnaczniki"].Columns["Mies"], ds.Tables["FKDokZnaczniki"].Columns["DowodNr"], ds.Tables["FKDokZnaczniki"].Columns["DokLp"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiGrupa"], ds.Tables["FKDokZnaczniki"].Columns["ZnacznikiSymb"] };
            return ds;
        }
        #endregion
    }
}
