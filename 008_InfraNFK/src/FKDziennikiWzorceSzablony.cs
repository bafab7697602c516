/*
 * Maps rows of the FKDziennikiWzorceSzablony table to objects of this class and back, reaching the
 * database through the static baza and taking the login from the static upr. Both must be set
 * through SetBaza and SetUprawnienia before any other member runs. A record is identified by six
 * columns (OkresO, Operat, WzrDzSymb, WzrDzRodz, NrKolWyd, NrWierszaWyd): the single-row lookups,
 * updates and deletes filter on them, and the whole-table loads set them as the DataTable primary
 * key. Every write stamps upr.Login and the server's GetDate(). Bulk helpers read, delete or copy
 * all rows sharing one OkresO, WzrDzSymb, WzrDzRodz and Operat combination, joining
 * FKDziennikiFunkcje where function details are needed.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using Infra.Standardy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using System.Linq;
using Infra.Narzedzia;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    [InitDb()]
    [InitUpr()]
    public class FKDziennikiWzorceSzablony : Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Public fields mirror the table's columns one to one; the first six together make up the
        /// row key used by every single-row query below.
        /// </summary>
        public Int32? okresO;
        public String operat;
        public String wzrDzSymb;
        public String wzrDzRodz;
        public Int32? nrKolWyd;
        public Int32? nrWierszaWyd;
        public Int32? nrFunkcji;
        /// <summary>
        /// Audit fields: Dopisz, Modyfikuj and KopiujSzablony fill Oper and DataCzas in the
        /// database from upr.Login and GetDate(), not from these fields.
        /// </summary>
        public String operZaloz;
        public DateTime? dataCzasZaloz;
        public String oper;
        public DateTime? dataCzas;





        /// <summary>
        /// Sets the connection shared by every instance and static method; until it is called, baza
        /// is null and any database member throws.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }
        /// <summary>
        /// Sets the permissions object whose Login is written into the audit columns; Dopisz,
        /// Modyfikuj, Usun and KopiujSzablony read upr.Login.Length, so it must be set first.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        static DostepBd baza;
        static Uprawnienia upr;

        /// <summary>
        /// Only copies values into the fields; nothing is read from or written to the database
        /// until Dopisz, Modyfikuj or Usun is called.
        /// </summary>
        public FKDziennikiWzorceSzablony(Int32? okresO, String operat, String wzrDzSymb, String wzrDzRodz, Int32? nrKolWyd, Int32? nrWierszaWyd, Int32? nrFunkcji, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas) 
        {
			this.okresO = okresO;
			this.operat = operat;
			this.wzrDzSymb = wzrDzSymb;
			this.wzrDzRodz = wzrDzRodz;
			this.nrKolWyd = nrKolWyd;
			this.nrWierszaWyd = nrWierszaWyd;
			this.nrFunkcji = nrFunkcji;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FKDziennikiWzorceSzablony starts from this and fills
        /// the fields one by one.
        /// </summary>
        public FKDziennikiWzorceSzablony() { }

        /// <summary>
        /// Loads the whole table into ds, then marks the six key columns as its primary key so
        /// callers can use Rows.Find and key-based merges.
        /// </summary>
        public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, operat, wzrDzSymb, wzrDzRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKDziennikiWzorceSzablony", "FKDziennikiWzorceSzablony", ds);
            // The SELECT returns lower-case names such as okresO, while these lookups use OkresO;
            // this works because DataColumnCollection name lookup ignores case when only one
            // column matches.
            ds.Tables["FKDziennikiWzorceSzablony"].PrimaryKey = new DataColumn[] {
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["OkresO"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["Operat"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["WzrDzSymb"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["WzrDzRodz"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["NrKolWyd"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["NrWierszaWyd"]
		    };
		    return ds;
        }

        /// <summary>
        /// Returns the row with the given six-part key as an object, or null when no row matches.
        /// </summary>
        public static FKDziennikiWzorceSzablony DajObiekt(Int32? okresO, String operat, String wzrDzSymb, String wzrDzRodz, Int32? nrKolWyd, Int32? nrWierszaWyd)
        {
            DostepBd _bd = baza;
            // Each SQL parameter is passed as a triple of value, DbType and size. A null value
            // becomes DBNull with size 1, an Int16 gets size 2, and a string gets its Length; for
            // example, operat "AB" is sent as ("AB", AnsiString, 2). Because a null becomes DBNull
            // and the SQL compares with =, a null key part never matches any row.
            System.Data.DataTable dt = _bd.PolDajDT_DA("select okresO, operat, wzrDzSymb, wzrDzRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKDziennikiWzorceSzablony where " + "OkresO=@0 AND Operat=@1 AND WzrDzSymb=@2 AND WzrDzRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5", (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2);
            FKDziennikiWzorceSzablony _tmp = null;
            // If more than one row matched, only the first is converted and the rest are ignored.
            if(dt.Rows.Count>0)
                _tmp = DataRow2FKDziennikiWzorceSzablony(dt.Rows[0]);

            return _tmp;
        }

        /// <summary>
        /// Counts rows matching the six-part key and reports true when the count is above zero;
        /// parameters follow the same triple convention as DajObiekt.
        /// </summary>
        public static bool CzyIstnieje(Int32? okresO, String operat, String wzrDzSymb, String wzrDzRodz, Int32? nrKolWyd, Int32? nrWierszaWyd)
        {
            DostepBd _bd = baza;
            return _bd.PolDajInt("select count(*) from FKDziennikiWzorceSzablony where " + "OkresO=@0 AND Operat=@1 AND WzrDzSymb=@2 AND WzrDzRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5", (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2) > 0;
        }

        public bool Dopisz()
        {
            DostepBd _bd = baza;
            _bd.PolBezW("insert into FKDziennikiWzorceSzablony(OkresO, Operat, WzrDzSymb, WzrDzRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())", (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2, (nrFunkcji == null ? DBNull.Value : (object)nrFunkcji), System.Data.DbType.Int16, nrFunkcji == null ? 1 : 2, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            DostepBd _bd = baza;
            _bd.PolBezW("update FKDziennikiWzorceSzablony set OkresO=@0, Operat=@1, WzrDzSymb=@2, WzrDzRodz=@3, NrKolWyd=@4, NrWierszaWyd=@5, NrFunkcji=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where " + "OkresO=@10 and Operat=@11 and WzrDzSymb=@12 and WzrDzRodz=@13 and NrKolWyd=@14 and NrWierszaWyd=@15", (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2, (nrFunkcji == null ? DBNull.Value : (object)nrFunkcji), System.Data.DbType.Int16, nrFunkcji == null ? 1 : 2, (operZaloz == null ? DBNull.Value : (object)operZaloz), System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, (dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz), System.Data.DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2);
            return true;
        }

        /// <summary>
        /// Writes the current login and time to the row through Modyfikuj, then deletes it, both
        /// inside the transaction opened here.
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            // Only when OtworzTransakcje returns true does this method later commit or roll back
            // and close the connection; when it returns false, both stay open after the call.
            bool tmpTr = baza.OtworzTransakcje();
            // These assignments change only the object; the UPDATE issued by Modyfikuj writes Oper
            // from upr.Login and DataCzas from the server's GetDate().
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The update runs before the delete and in the same transaction, so on rollback
                // both are undone together.
                Modyfikuj();
                Infra.Bazy.DostepBd _bd = baza;
                _bd.PolBezW("delete from FKDziennikiWzorceSzablony where OkresO=@0 and Operat=@1 and WzrDzSymb=@2 and WzrDzRodz=@3 and NrKolWyd=@4 and NrWierszaWyd=@5 ", (okresO == null ? DBNull.Value : (object)okresO), System.Data.DbType.Int16, okresO == null ? 1 : 2, (operat == null ? DBNull.Value : (object)operat), System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, (wzrDzSymb == null ? DBNull.Value : (object)wzrDzSymb), System.Data.DbType.AnsiString, wzrDzSymb == null ? 1 : wzrDzSymb.Length, (wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz), System.Data.DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length, (nrKolWyd == null ? DBNull.Value : (object)nrKolWyd), System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, (nrWierszaWyd == null ? DBNull.Value : (object)nrWierszaWyd), System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2);
                if (tmpTr)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                if (tmpTr)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // The exception is rethrown after the rollback, so callers still see the failure
                // even when this method closed the transaction.
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Builds an object from a DataRow by name. Each column is read in its own try/catch, so a
        /// missing column or an unparsable value leaves only that field null while the others are
        /// still filled. Values go through ToString and then Int32.Parse or DateTime.Parse, which
        /// uses the current culture for dates.
        /// </summary>
        public static FKDziennikiWzorceSzablony DataRow2FKDziennikiWzorceSzablony(System.Data.DataRow dr)
        {
            try
            {
                FKDziennikiWzorceSzablony x = new FKDziennikiWzorceSzablony();
                try
                {
                    x.okresO = (dr.IsNull("OkresO") ? (Int32?)null : Int32.Parse(dr["OkresO"].ToString().ToString()));
                }
                catch { }
                try
                {
                    x.operat = (dr.IsNull("Operat") ? (string)null : dr["Operat"].ToString().ToString());
                }
                catch { }
                try
                {
                    x.wzrDzSymb = (dr.IsNull("WzrDzSymb") ? (string)null : dr["WzrDzSymb"].ToString().ToString());
                }
                catch { }
                try
                {
                    x.wzrDzRodz = (dr.IsNull("WzrDzRodz") ? (string)null : dr["WzrDzRodz"].ToString().ToString());
                }
                catch { }
                try
                {
                    x.nrKolWyd = (dr.IsNull("NrKolWyd") ? (Int32?)null : Int32.Parse(dr["NrKolWyd"].ToString().ToString()));
                }
                catch { }
                try
                {
                    x.nrWierszaWyd = (dr.IsNull("NrWierszaWyd") ? (Int32?)null : Int32.Parse(dr["NrWierszaWyd"].ToString().ToString()));
                }
                catch { }
                try
                {
                    x.nrFunkcji = (dr.IsNull("NrFunkcji") ? (Int32?)null : Int32.Parse(dr["NrFunkcji"].ToString().ToString()));
                }
                catch { }
                try
                {
                    x.operZaloz = (dr.IsNull("OperZaloz") ? (string)null : dr["OperZaloz"].ToString().ToString());
                }
                catch { }
                try
                {
                    x.dataCzasZaloz = (dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString().ToString()));
                }
                catch { }
                try
                {
                    x.oper = (dr.IsNull("Oper") ? (string)null : dr["Oper"].ToString().ToString());
                }
                catch { }
                try
                {
                    x.dataCzas = (dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString().ToString()));
                }
                catch { }
                return x;
            }
            catch
            {
                return null;
            }


        }

        /// <summary>
        /// Linear scan returning the index of the first row whose six key columns equal x's key by
        /// string form, or -1 when none matches or x is null. A null Int32? formats as "" and so
        /// does a DBNull cell, so for example a null nrKolWyd matches a row whose NrKolWyd is
        /// DBNull; numbers compare as text, so 5 matches "5".
        /// </summary>
        public static int SzukajPozWDT(FKDziennikiWzorceSzablony x, DataTable dt)
        {
            if (x != null)
            {
                int i = 0;
                for (; i < dt.Rows.Count &&
                      (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
                       dt.Rows[i]["Operat"].ToString() != x.operat.ToString() ||
                       dt.Rows[i]["WzrDzSymb"].ToString() != x.wzrDzSymb.ToString() ||
                       dt.Rows[i]["WzrDzRodz"].ToString() != x.wzrDzRodz.ToString() ||
                       dt.Rows[i]["NrKolWyd"].ToString() != x.nrKolWyd.ToString() ||
                       dt.Rows[i]["NrWierszaWyd"].ToString() != x.nrWierszaWyd.ToString());
                      i++ ) ;
                // After the loop, i equals Rows.Count when no row matched, and that case maps to
                // -1.
                if (i < dt.Rows.Count)
                {
                    return i;
                }
                else
                {
                    return -1;
                }
            }

            else {
                return -1;
            }
        }

        /// <summary>
        /// Returns the first row whose column nazwaKolumny, converted to a string, equals
        /// wartKolumny, as an object. It returns null when no row matches or when anything throws,
        /// for example an unknown column name.
        /// </summary>
        public static FKDziennikiWzorceSzablony SzukajPozWDTPoKolumnie (string nazwaKolumny,String wartKolumny, DataTable dt)
        {
            try
            {
               
                int i = 0;
                for (; i < dt.Rows.Count &&
                      (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny
                       ); i++) ;
                if (i >= dt.Rows.Count)
                {
                    return null;
                }
                return DataRow2FKDziennikiWzorceSzablony(dt.Rows[i]);
            }
            catch
            {
                return null;
            }
        }


        //=========================metody standardu slownikow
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

        /// <summary>
        /// Fills ds with one OkresO and Operat's rows joined to FKDziennikiFunkcje on WzrDzRodz and
        /// NrFunkcji. The inner join drops any row without a matching function, and the extra
        /// columns DzFunFunkcjaNz and TypKol come from that table.
        /// </summary>
        public static void DajWszystkoOkresOMod(int okresO, string operator_, string wzrDzRodz, DataSet ds)
        {
            // A null operator is turned into an empty string so its Length can be read; the query
            // then matches only rows whose Operat is empty.
            if (operator_ == null)
                operator_ = string.Empty;

            // Passing wzrDzRodz as null sends DBNull, which makes "@2 IS NULL" true, so every
            // WzrDzRodz is returned; otherwise only that kind is returned. Rows come sorted by
            // kind, symbol, NrKolWyd and NrWierszaWyd.
            string sql = @"SELECT	Dz.OkresO, Dz.Operat, Dz.WzrDzSymb, Dz.WzrDzRodz, Dz.NrKolWyd, Dz.NrWierszaWyd, Dz.NrFunkcji, Dz.OperZaloz, Dz.DataCzasZaloz, Dz.Oper, Dz.DataCzas, Fun.DzFunFunkcjaNz DzFunFunkcjaNz, Fun.TypKol
FROM	FKDziennikiWzorceSzablony Dz
INNER JOIN	FKDziennikiFunkcje Fun
	ON	Fun.WzrDzRodz = Dz.WzrDzRodz
	AND	Fun.NrFunkcji = Dz.NrFunkcji
WHERE	OkresO = @0
	AND	Operat = @1
    AND (@2 IS NULL
        OR Dz.WzrDzRodz = @2)
ORDER BY    Dz.WzrDzRodz, Dz.WzrDzSymb, Dz.NrKolWyd, Dz.NrWierszaWyd";

            baza.PolDajDS_DA(sql,
                "FKDziennikiWzorceSzablony", ds,
                okresO, System.Data.DbType.Int16, 2,
                operator_, System.Data.DbType.AnsiString, operator_.Length,
                wzrDzRodz == null ? DBNull.Value : (object)wzrDzRodz, System.Data.DbType.AnsiString, wzrDzRodz != null ? wzrDzRodz.Length : 1);
        }

        /// <summary>
        /// Same as DajWszystko but limited to one OkresO, passed here as Int32 with size 4; the six
        /// key columns again become the primary key of the filled table.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select okresO, operat, wzrDzSymb, wzrDzRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKDziennikiWzorceSzablony where OkresO=@0", "FKDziennikiWzorceSzablony", ds, okresO, System.Data.DbType.Int32, 4);
            ds.Tables["FKDziennikiWzorceSzablony"].PrimaryKey = new DataColumn[] {
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["OkresO"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["Operat"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["WzrDzSymb"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["WzrDzRodz"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["NrKolWyd"],
		    ds.Tables["FKDziennikiWzorceSzablony"].Columns["NrWierszaWyd"]
		    };
            return ds;
        }

        /// <summary>
        /// Fills the typed dataset's FKDziennikiWzorceSzablony table with the rows of one exact
        /// OkresO, Operat, WzrDzSymb and WzrDzRodz, ordered by NrKolWyd then NrWierszaWyd. The join
        /// also adds DzFunNzRaport1 and DzFunNzRaport2. wzrDzSymb and wzrDzRodz must be non-null
        /// because their Length is read; only operator_ is defaulted to an empty string.
        /// </summary>
        public static void DajWszystkoOkresOWzorzec(int okresO, string wzrDzSymb, string operator_, string wzrDzRodz, DSWzorceWydrukowDziennikow ds)
        {
            if (operator_ == null)
                operator_ = string.Empty;
            string sql = @"SELECT	Dz.OkresO, Dz.Operat, Dz.WzrDzSymb, Dz.WzrDzRodz, Dz.NrKolWyd, Dz.NrWierszaWyd, Dz.NrFunkcji, Dz.OperZaloz, Dz.DataCzasZaloz, Dz.Oper, Dz.DataCzas, Fun.DzFunFunkcjaNz DzFunFunkcjaNz, Fun.DzFunNzRaport1, Fun.DzFunNzRaport2, Fun.TypKol
FROM	FKDziennikiWzorceSzablony Dz
INNER JOIN	FKDziennikiFunkcje Fun
	ON	Fun.WzrDzRodz = Dz.WzrDzRodz
	AND	Fun.NrFunkcji = Dz.NrFunkcji
WHERE	Dz.OkresO = @0
	AND	Dz.Operat = @1
    AND Dz.WzrDzSymb = @2
    AND Dz.WzrDzRodz = @3
ORDER BY    Dz.NrKolWyd, Dz.NrWierszaWyd";

            baza.PolDajDS_DA(sql, ds.FKDziennikiWzorceSzablony.TableName, ds, 
                okresO, System.Data.DbType.Int16, 2,
                operator_, System.Data.DbType.AnsiString, operator_.Length,
                wzrDzSymb, System.Data.DbType.AnsiString, wzrDzSymb.Length,
                wzrDzRodz, System.Data.DbType.AnsiString, wzrDzRodz.Length);
        }

        /// <summary>
        /// Deletes every row of one OkresO, WzrDzSymb, WzrDzRodz and Operat combination, whatever
        /// its NrKolWyd and NrWierszaWyd. A null operator becomes an empty string, and the two
        /// other strings must be non-null.
        /// </summary>
        public static void UsunSzablonyDlaWzorca(int okresO, string wzrDzSymb, string wzrDzRodz, string operator_)
        {
            if (operator_ == null)
                operator_ = string.Empty;
            string sql = @"DELETE	FROM FKDziennikiWzorceSzablony	
WHERE	OkresO = @0
	AND	WzrDzSymb = @1
	AND	WzrDzRodz = @2
    AND Operat = @3";

            baza.PolBezW(sql, 
                okresO, System.Data.DbType.Int16, 2,
                wzrDzSymb, System.Data.DbType.AnsiString, wzrDzSymb.Length,
                wzrDzRodz, System.Data.DbType.AnsiString, wzrDzRodz.Length, 
                operator_, System.Data.DbType.AnsiString, operator_.Length);
        }

        /// <summary>
        /// Copies every row of the source combination into the target combination in one INSERT ...
        /// SELECT. NrKolWyd, NrWierszaWyd and NrFunkcji are kept, the four identifying columns are
        /// replaced, and target rows already present are not removed first. All four strings must
        /// be non-null because their Length is read.
        /// </summary>
        public static void KopiujSzablony(int okresOZrodlo, string wzrDzSymbZrodlo, string wzrDzRodzZrodlo, string operatorZrodlo,
            int okresOCel, string wzrDzSymbCel, string wzrDzRodzCel, string operatorCel)
        {
            // In the SELECT list, @4, @7, @5 and @6 follow the column order OkresO, Operat,
            // WzrDzSymb, WzrDzRodz; given the argument order below, they are okresOCel,
            // operatorCel, wzrDzSymbCel and wzrDzRodzCel. @8 is the login, used for both OperZaloz
            // and Oper.
            string sql = @"INSERT	INTO FKDziennikiWzorceSzablony (OkresO, Operat, WzrDzSymb, WzrDzRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas)
SELECT	@4, @7, @5, @6, NrKolWyd, NrWierszaWyd, NrFunkcji, @8, GETDATE(), @8, GETDATE()
FROM	FKDziennikiWzorceSzablony
WHERE	OkresO = @0
	AND	WzrDzSymb = @1
	AND	WzrDzRodz = @2
    AND Operat = @3";

            baza.PolBezW(sql, 
                okresOZrodlo, System.Data.DbType.Int32, 4,
                wzrDzSymbZrodlo, System.Data.DbType.AnsiString, wzrDzSymbZrodlo.Length,
                wzrDzRodzZrodlo, System.Data.DbType.AnsiString, wzrDzRodzZrodlo.Length,
                operatorZrodlo, System.Data.DbType.AnsiString, operatorZrodlo.Length,
                okresOCel, System.Data.DbType.Int32, 4,
                wzrDzSymbCel, System.Data.DbType.AnsiString, wzrDzSymbCel.Length,
                wzrDzRodzCel, System.Data.DbType.AnsiString, wzrDzRodzCel.Length,
                operatorCel, System.Data.DbType.AnsiString, operatorCel.Length,
                upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
        }
    }

}
