/*
 * Maps rows of the FKRozrachunkiWzorceJez table to objects of this class and back, through a
 * database gateway and a permissions object held in static fields. SetBaza and SetUprawnienia must
 * run before any query or write. Reads either fill a DataSet (the whole table, or one OkresO
 * value) and give the filled table a five-column primary key, or load a single object by those
 * five key values; DataRow2FKRozrachunkiWzorceJez turns a row into an object. Writes are instance
 * methods that send the object's own fields as parameters: Dopisz inserts, Modyfikuj updates the
 * row matched by the key, and Usun runs Modyfikuj and then deletes. Two helpers search a DataTable
 * already in memory.
 */
#pragma warning disable 1591 // Brak XML comments
namespace Infra.NFK
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Infra.Bazy;
    using Infra.Bezpieczenstwo;
    using Infra.Formy;
    using Infra.Standardy;

    /// <summary><p>Klasa (tabela): FKRozrachunkiWzorceJez</br>
    /// </p></summary>
    [InitDb()]
    [InitUpr()]
    public class FKRozrachunkiWzorceJez : IKlasaDziedzinowa
    {
        /// <summary>
        /// okresO, operat, wzrRozrSymb, wzrRozrRodz and syJezyka together form the key that every
        /// lookup, update and delete matches on, and that the filled DataTable uses as its primary
        /// key.
        /// </summary>
        public Int32? okresO;
        public string operat;
        public string wzrRozrSymb;
        public string wzrRozrRodz;
        public string syJezyka;
        public string wzrRozrNazwaJez;
        /// <summary>
        /// Record who created the row and when; Dopisz fills the matching columns from upr.Login
        /// and the server's GetDate(), not from these fields.
        /// </summary>
        public string operZaloz;
        public System.DateTime? dataCzasZaloz;
        /// <summary>
        /// Record the last change; Modyfikuj writes upr.Login and GetDate() to these columns
        /// whatever the fields hold.
        /// </summary>
        public string oper;
        public System.DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and static method; each method dereferences it, so it must be
        /// set through SetBaza first.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Dopisz, Modyfikuj and Usun read upr.Login and its Length, so SetUprawnienia must have
        /// supplied an object whose Login is not null.
        /// </summary>
        private static Uprawnienia upr;

        /// <exclude/>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <exclude/>
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Konstruktor inicjacyjny</summary>
        public FKRozrachunkiWzorceJez (
                    Int32? okresO,
                    string operat,
                    string wzrRozrSymb,
                    string wzrRozrRodz,
                    string syJezyka,
                    string wzrRozrNazwaJez,
                    string operZaloz,
                    System.DateTime? dataCzasZaloz,
                    string oper,
                    System.DateTime? dataCzas
        )
        {
            this.okresO = okresO;
            this.operat = operat;
            this.wzrRozrSymb = wzrRozrSymb;
            this.wzrRozrRodz = wzrRozrRodz;
            this.syJezyka = syJezyka;
            this.wzrRozrNazwaJez = wzrRozrNazwaJez;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>Konstruktor pusty</summary>
        public FKRozrachunkiWzorceJez()
        {

        }

        /// <exclude/>
        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row into a table named FKRozrachunkiWzorceJez inside the caller's
            // DataSet, which is also the object returned.
            baza.PolDajDS_DA("select okresO, operat, wzrRozrSymb, wzrRozrRodz, syJezyka, wzrRozrNazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceJez", "FKRozrachunkiWzorceJez", ds);
            // DataColumnCollection falls back to a case-insensitive name match, so "OkresO" finds
            // the okresO column selected above. With this key set, callers can use Rows.Find with
            // five values, and the table refuses a second row with the same key.
            ds.Tables["FKRozrachunkiWzorceJez"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachunkiWzorceJez"].Columns["OkresO"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["Operat"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["WzrRozrSymb"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["WzrRozrRodz"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["SyJezyka"] };
            return ds;
        }

        /// <summary>
        /// <para>Dostarcza obiekt wypelniony na podstawie wiersza (row), kolumny tabeli bazy:
        /// FKRozrachunkiWzorceJez</para>
        /// </summary>
        public static FKRozrachunkiWzorceJez DajObiekt(Int32? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, string syJezyka)
        {
            DostepBd baza1 = baza;
            string s = "select okresO, operat, wzrRozrSymb, wzrRozrRodz, syJezyka, wzrRozrNazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceJez where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3 AND SyJezyka=@4";
            // Each parameter is passed as a triple of value, DbType and size. A null becomes
            // DBNull with size 1, a string is sized by its length, and okresO is sized 2. For
            // example, operat "AB" is sent as "AB", AnsiString, 2.
            DataTable dt = baza1.PolDajDT_DA(s, okresO==null ? (Object)System.DBNull.Value: okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length);
            FKRozrachunkiWzorceJez x = null;
            // Only the first returned row is used; when no row matches, null is returned.
            if (dt.Rows.Count > 0) x = DataRow2FKRozrachunkiWzorceJez(dt.Rows[0]);
            return x;
        }

        /// <summary>
        /// <para>Sprawdza czy istnieje wiersz (row), kolumny tabeli bazy:
        /// FKRozrachunkiWzorceJez</para>
        /// </summary>
        public static bool CzyIstnieje(Int32? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, string syJezyka)
        {
            DostepBd baza1 = baza;
            string s = "select count(*) from FKRozrachunkiWzorceJez where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3 AND SyJezyka=@4";
            // Uses the same parameter triples as DajObiekt, but only counts the matches; any count
            // above zero gives true.
            int n = baza1.PolDajInt(s, okresO==null ? (Object)System.DBNull.Value: okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length);
            bool wynik;
            wynik = (n>0);
            return wynik;
        }

        /// <summary>
        /// <para>Wstawia wiersz (row) do bazy, kolumny tabeli: FKRozrachunkiWzorceJez</para>
        /// </summary>
        public  bool Dopisz()
        {
            DostepBd baza1 = baza;
            // GetDate() fills both the creation and the change time from the database server's
            // clock, so the two start equal.
            String s = "insert into FKRozrachunkiWzorceJez(OkresO, Operat, WzrRozrSymb, WzrRozrRodz, SyJezyka, WzrRozrNazwaJez, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())";
            // @0 to @5 come from the object's fields. Both @6 and @7 receive upr.Login, so creator
            // and last operator begin as the same login.
            baza1.PolBezW(s, okresO==null ? (Object)System.DBNull.Value: okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length, wzrRozrNazwaJez==null ? (Object)System.DBNull.Value : wzrRozrNazwaJez, System.Data.DbType.AnsiString, wzrRozrNazwaJez==null?1:wzrRozrNazwaJez.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
            // The method has no path that returns false.
            return true;
        }

        /// <summary>
        /// <para>Aktualizuje wiersz (row) bazy, kolumny tabeli: FKRozrachunkiWzorceJez</para>
        /// </summary>
        public  bool Modyfikuj()
        {
            DostepBd baza1 = baza;
            // The key columns are set to the same values they are matched on, so the key cannot be
            // changed here. Editing a key field makes the where clause look for the new key
            // instead. DataCzasZaloz comes from the field, so a null field writes NULL there.
            String s = "update FKRozrachunkiWzorceJez set OkresO=@0, Operat=@1, WzrRozrSymb=@2, WzrRozrRodz=@3, SyJezyka=@4, WzrRozrNazwaJez=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Operat=@10 and WzrRozrSymb=@11 and WzrRozrRodz=@12 and SyJezyka=@13";
            // Fourteen triples in placeholder order: @0 to @7 come from the fields, @8 is
            // upr.Login, and @9 to @13 repeat the five key values for the where clause.
            baza1.PolBezW(s, okresO==null ? (Object)System.DBNull.Value: okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length, wzrRozrNazwaJez==null ? (Object)System.DBNull.Value : wzrRozrNazwaJez, System.Data.DbType.AnsiString, wzrRozrNazwaJez==null?1:wzrRozrNazwaJez.Length, operZaloz==null ? (Object)System.DBNull.Value : operZaloz, System.Data.DbType.AnsiString, operZaloz==null?1:operZaloz.Length, dataCzasZaloz==null ? (Object)System.DBNull.Value : dataCzasZaloz, System.Data.DbType.DateTime, dataCzasZaloz==null?1:4, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, okresO==null ? (Object)System.DBNull.Value : okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length);
            return true;
        }

        /// <summary>
        /// <para>Usuwa wiersz (lub wiersze) z bazy, kolumny tabeli: FKRozrachunkiWzorceJez</para>
        /// </summary>
        public  bool Usun()
        {
            baza.OtworzPolaczenie();
            // trans decides whether this method later commits or rolls back and closes the
            // connection. When it is false, Usun does neither and leaves the connection as it is.
            bool trans = baza.OtworzTransakcje();
  	        // These assignments change only the object in memory. The update below stamps the
  	        // deleting login (upr.Login) and server time on the row just before it is deleted.
  	        oper = upr.Login; dataCzas = System.DateTime.Now;
            try
            {
                // Runs after the transaction is opened and before the delete, so when trans is
                // true the update and the delete are committed or rolled back together.
                Modyfikuj();
                DostepBd baza1 = baza;
                // Removes every row matching the five key values, which is why the summary allows
                // for more than one row.
                String s = "delete from FKRozrachunkiWzorceJez where OkresO=@0 and Operat=@1 and WzrRozrSymb=@2 and WzrRozrRodz=@3 and SyJezyka=@4 ";
                baza1.PolBezW(s, okresO==null ? (Object)System.DBNull.Value: okresO, System.Data.DbType.Int16, okresO==null?1:2, operat==null ? (Object)System.DBNull.Value : operat, System.Data.DbType.AnsiString, operat==null?1:operat.Length, wzrRozrSymb==null ? (Object)System.DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb==null?1:wzrRozrSymb.Length, wzrRozrRodz==null ? (Object)System.DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz==null?1:wzrRozrRodz.Length, syJezyka==null ? (Object)System.DBNull.Value : syJezyka, System.Data.DbType.AnsiString, syJezyka==null?1:syJezyka.Length);
                if (trans)
                {
                    // Commits only when this call opened the transaction.
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch(Exception e)
            {
                if (trans)
                {
                    // Rolls back the update and the delete before passing the exception on to the
                    // caller.
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            // The method is reached only when no exception was thrown, so the result is always
            // true.
            return true;
        }

        /// <summary>
        /// <para>Dostarcza obiekt wypelniony na podstawie wiersza (row), kolumny tabeli bazy:
        /// FKRozrachunkiWzorceJez</para>
        /// </summary>
        public static FKRozrachunkiWzorceJez DataRow2FKRozrachunkiWzorceJez(DataRow dr)
        {
            // Each field is read inside its own try, so a value that cannot be converted leaves
            // that field at its default while the others are still filled. For example, an OkresO
            // text of "abc" makes int.Parse throw and okresO stays null. The outer catch returns
            // null for anything else.
            try {
                FKRozrachunkiWzorceJez x = new FKRozrachunkiWzorceJez();
                // Values go through ToString and then Parse, so any column type whose text parses
                // as an int is accepted.
                try { x.okresO = (dr.IsNull("OkresO")) ? new Nullable<int>() : int.Parse(dr["OkresO"].ToString()); } catch{};
                try { x.operat = (dr.IsNull("Operat")) ? null : (dr["Operat"].ToString()); } catch{};
                try { x.wzrRozrSymb = (dr.IsNull("WzrRozrSymb")) ? null : (dr["WzrRozrSymb"].ToString()); } catch{};
                try { x.wzrRozrRodz = (dr.IsNull("WzrRozrRodz")) ? null : (dr["WzrRozrRodz"].ToString()); } catch{};
                try { x.syJezyka = (dr.IsNull("SyJezyka")) ? null : (dr["SyJezyka"].ToString()); } catch{};
                try { x.wzrRozrNazwaJez = (dr.IsNull("WzrRozrNazwaJez")) ? null : (dr["WzrRozrNazwaJez"].ToString()); } catch{};
                try { x.operZaloz = (dr.IsNull("OperZaloz")) ? null : (dr["OperZaloz"].ToString()); } catch{};
                // DateTime.Parse reads the text that ToString produced under the current culture,
                // so both steps use the same date format.
                try { x.dataCzasZaloz = (dr.IsNull("DataCzasZaloz")) ? new Nullable<System.DateTime>() : System.DateTime.Parse(dr["DataCzasZaloz"].ToString()); } catch{};
                try { x.oper = (dr.IsNull("Oper")) ? null : (dr["Oper"].ToString()); } catch{};
                try { x.dataCzas = (dr.IsNull("DataCzas")) ? new Nullable<System.DateTime>() : System.DateTime.Parse(dr["DataCzas"].ToString()); } catch{};
                return x;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Szuka w tabeli pozycji wskazywanej przez obiekt</summary>
        public static int SzukajPozWDT(FKRozrachunkiWzorceJez x, DataTable dt)
        {
            // A null object gives -1 without reading the table.
            if (x!=null)
            {
                int i=0;
                // Rows are compared as text. A null okresO and a DBNull cell both give an empty
                // string, so they count as equal. For example, okresO 5 matches a cell whose text
                // is "5". The loop stops at the first row where all five values agree.
                while (i<dt.Rows.Count && 
                        (dt.Rows[i]["OkresO"].ToString()!=x.okresO.ToString() || 
                        dt.Rows[i]["Operat"].ToString()!=x.operat.ToString() || 
                        dt.Rows[i]["WzrRozrSymb"].ToString()!=x.wzrRozrSymb.ToString() || 
                        dt.Rows[i]["WzrRozrRodz"].ToString()!=x.wzrRozrRodz.ToString() || 
                        dt.Rows[i]["SyJezyka"].ToString()!=x.syJezyka.ToString()
                    )) i++;
                // Returns the index of the first matching row; running past the last row gives -1.
                if (i!=dt.Rows.Count) return i;
                else return -1;
            }
            else return -1;
        }

        /// <summary>Szuka w tabeli wiersz wegdlu jednej kolumny</summary>
        public static FKRozrachunkiWzorceJez SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try 
            {
                int i=0; 
                while(i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny) i++; 
                if (i==dt.Rows.Count) return null; 
                else return DataRow2FKRozrachunkiWzorceJez(dt.Rows[i]);
            }
            catch {return null;}
        }

        #region Implementacja IKlasaDziedzinowa

        /// <exclude/>
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // The interface members return fixed values (null, false and empty strings) whatever
            // key is passed.
            return null;
        }

        /// <exclude/>
		public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        /// <exclude/>
		public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        /// <exclude/>
		public string I_DajKlucz()
        {
            return "";
        }

        #endregion

        #region Metody zaszyte w klasie wg potrzeb

        /// <summary>
        /// Like DajWszystko, but loads only rows for one OkresO, sent as Int32 with size 4, and
        /// sets the same five-column primary key on the filled table.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) {
            baza.PolDajDS_DA("select okresO, operat, wzrRozrSymb, wzrRozrRodz, syJezyka, wzrRozrNazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceJez where OkresO=@0", "FKRozrachunkiWzorceJez", ds, okresO, System.Data.DbType.Int32, 4);
            ds.Tables["FKRozrachunkiWzorceJez"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachunkiWzorceJez"].Columns["OkresO"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["Operat"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["WzrRozrSymb"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["WzrRozrRodz"], ds.Tables["FKRozrachunkiWzorceJez"].Columns["SyJezyka"] };
            return ds;
        }
        #endregion

    }

}
#pragma warning restore 1591
