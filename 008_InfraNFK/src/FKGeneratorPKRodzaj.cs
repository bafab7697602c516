/*
 * Maps rows of the FKGeneratorPKRodzaj table, keyed by OkresO and PKRodzaj, to objects of this
 * class and back. The static baza and upr must be set through SetBaza and SetUprawnienia before
 * any database method runs, and every instance shares them. Reads either fill a DataSet table with
 * a two-column primary key or go through DataRow2FKGeneratorPKRodzaj to build objects. Writes
 * stamp the current login and the server time, and Usun wraps an update and a delete in one
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Standardy;
using System.Collections.Generic;
using Infra.Formy;

namespace Infra.NFK
{
	/// <summary>
	/// Definicja klasy FKGeneratorPKRodzaj
	/// </summary>
    [InitDb]
	[InitUpr]
    public class FKGeneratorPKRodzaj:IKlasaDziedzinowa
	{
		/// <summary>
		/// okresO and pKRodzaj together form the key that every WHERE clause in this class filters
		/// on.
		/// </summary>
		public int? okresO;
		public string pKRodzaj;
		public string nzRodzaj;
		public string opisRodzaj;
		/// <summary>
		/// Dopisz ignores these audit fields and the two below, filling them from upr.Login and
		/// GetDate() instead.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Both fields are static, so one connection and one permission context serve all
		/// instances, and they stay null until their setters are called.
		/// </summary>
		private static DostepBd baza;
		private static Uprawnienia upr;

		/// <summary>
		///  Metoda do uzanczania bazy danch - do obsługi IKlasaDziedzinowa
		/// </summary>
		public static void SetBaza(DostepBd baza1) 
		{ 
			baza=baza1;
		}

		public static void SetUprawnienia(Uprawnienia upr1) 
		{
			upr=upr1;
		}
		/// <summary>
		///  Konstruktor inicjalizujący
		/// </summary>
		public FKGeneratorPKRodzaj(int? okresO, string pKRodzaj, string nzRodzaj, string opisRodzaj, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.okresO=okresO;
			this.pKRodzaj=pKRodzaj;
			this.nzRodzaj=nzRodzaj;
			this.opisRodzaj=opisRodzaj;
			this.operZaloz=operZaloz;
			this.dataCzasZaloz=dataCzasZaloz;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}

		/// <summary>
		///  Konstruktor 'pusty'
		/// </summary>
		public FKGeneratorPKRodzaj()
		{
		}

		/// <summary>
		/// Metoda służy do pobrania wszystkich elementow
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			// The result table is named FKGeneratorPKRodzaj, and the next line looks it up by that
			// exact name.
			baza.PolDajDS_DA("select okresO, pKRodzaj, nzRodzaj, opisRodzaj, operZaloz, dataCzasZaloz, oper, dataCzas from FKGeneratorPKRodzaj",
					"FKGeneratorPKRodzaj",ds);
			// Declaring OkresO and PKRodzaj as the primary key lets callers use Rows.Find with
			// both key values.
			ds.Tables["FKGeneratorPKRodzaj"].PrimaryKey=new DataColumn[]{ds.Tables["FKGeneratorPKRodzaj"].Columns["OkresO"],ds.Tables["FKGeneratorPKRodzaj"].Columns["PKRodzaj"]};
			return ds;
		}

		/// <summary>
		/// Metoda służy do pobrania jednego obiektu
		/// </summary>
		public static FKGeneratorPKRodzaj DajObiekt(int? okresO, string pKRodzaj)		
		{
			// Each parameter is passed as a value, DbType and size triple. A null becomes DBNull
			// with size 1, a non-null okresO is sent as Int16 with size 2, and pKRodzaj "AB" is
			// sent as AnsiString with size 2.
			DataTable tmp=baza.PolDajDT_DA("select okresO, pKRodzaj, nzRodzaj, opisRodzaj, operZaloz, dataCzasZaloz, oper, dataCzas from FKGeneratorPKRodzaj where OkresO=@0 AND PKRodzaj=@1",(okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length));
			FKGeneratorPKRodzaj obiekt=null;
			// When no row matches, the method returns null rather than an empty object.
			if (tmp.Rows.Count>0)
				obiekt=DataRow2FKGeneratorPKRodzaj(tmp.Rows[0]);
			return obiekt;
		}

		/// <summary>
		/// Metoda służy do sprawdzenia czy dany elemnt już istnieje
		/// </summary>
		public static bool CzyIstnieje(int? okresO, string pKRodzaj)		
		{
			// A count above zero means the key is present; duplicates also count as existing.
			return baza.PolDajInt("select count(*) from FKGeneratorPKRodzaj where OkresO=@0 AND PKRodzaj=@1",(okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length))>0;
		}

		/// <summary>
		///  Metoda do dopisywania rekordów do bazy danych
		/// </summary>
		public bool Dopisz()
		{
			// @4 and @5 both receive upr.Login, and both dates come from the server clock, so the
			// object's operZaloz, dataCzasZaloz, oper and dataCzas are not used.
			baza.PolBezW("insert into FKGeneratorPKRodzaj(OkresO, PKRodzaj, NzRodzaj, OpisRodzaj, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate(), @5, GetDate())",
				(okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length), (nzRodzaj==null?(object)DBNull.Value:nzRodzaj), DbType.AnsiString, (nzRodzaj==null?1:nzRodzaj.Length), (opisRodzaj==null?(object)DBNull.Value:opisRodzaj), DbType.AnsiString, (opisRodzaj==null?1:opisRodzaj.Length), upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			// The result is always true.
			return true;
		}

		/// <summary>
		///  Metoda do modyfikowania rekordów w bazie danych
		/// </summary>
		public bool Modyfikuj()
		{
			// The key columns are set from the same fields used in the WHERE clause, so this
			// cannot change a record's key. OperZaloz and DataCzasZaloz are written back from the
			// object, so an object built without them, for example with the empty constructor,
			// overwrites them with NULL.
			baza.PolBezW("update FKGeneratorPKRodzaj set OkresO=@0, PKRodzaj=@1, NzRodzaj=@2, OpisRodzaj=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=GetDate() where OkresO=@7 and PKRodzaj=@8",
				(okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length), (nzRodzaj==null?(object)DBNull.Value:nzRodzaj), DbType.AnsiString, (nzRodzaj==null?1:nzRodzaj.Length), (opisRodzaj==null?(object)DBNull.Value:opisRodzaj), DbType.AnsiString, (opisRodzaj==null?1:opisRodzaj.Length), (operZaloz==null?(object)DBNull.Value:operZaloz), DbType.AnsiString, (operZaloz==null?1:operZaloz.Length), (dataCzasZaloz==null?(object)DBNull.Value:dataCzasZaloz), DbType.DateTime, (dataCzasZaloz==null?1:4), upr.Login, DbType.AnsiString, upr.Login.Length, (okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length));
			return true;
		}

		/// <summary>
		/// Metoda służy do usunięcia danego rekordu z bazy danych
		/// </summary>
		public bool Usun()
		{
			// OtworzTransakcje returns a flag, and only when it is true does this method commit or
			// roll back and close the connection; otherwise the caller's transaction stays open.
			baza.OtworzPolaczenie();
			Boolean wewTrans=baza.OtworzTransakcje();
			oper=upr.Login;
			dataCzas=DateTime.Now;
			try
			{
				// The update runs first, in the same transaction, so the row carries the current
				// login and time right before it is deleted. If the delete fails, the rollback
				// undoes the update as well.
				Modyfikuj();
				baza.PolBezW("delete from FKGeneratorPKRodzaj where OkresO=@0 and PKRodzaj=@1 ",
					(okresO==null?(object)DBNull.Value:okresO), DbType.Int16,(okresO==null?1:2), (pKRodzaj==null?(object)DBNull.Value:pKRodzaj), DbType.AnsiString, (pKRodzaj==null?1:pKRodzaj.Length));
				if (wewTrans==true) 
				{ 
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex) 
			{
				if (wewTrans==true) 
				{ 
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				// The exception is rethrown after the rollback, so callers still see the failure.
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Metoda konwertuje wiersz z DataRow do obiektu
		/// </summary>
		public static FKGeneratorPKRodzaj DataRow2FKGeneratorPKRodzaj(DataRow dr)
		{
			FKGeneratorPKRodzaj tmp;
			try 
			{
				tmp=new FKGeneratorPKRodzaj();
				// Each column is converted in its own try block, so a missing column or a value
				// that fails to parse leaves only that field null while the rest are still filled.
				try {tmp.okresO = (dr.IsNull("OkresO")?(int?)null:int.Parse(dr["OkresO"].ToString()));} catch{}
				try {tmp.pKRodzaj = (dr.IsNull("PKRodzaj")?(string)null:dr["PKRodzaj"].ToString());} catch{}
				try {tmp.nzRodzaj = (dr.IsNull("NzRodzaj")?(string)null:dr["NzRodzaj"].ToString());} catch{}
				try {tmp.opisRodzaj = (dr.IsNull("OpisRodzaj")?(string)null:dr["OpisRodzaj"].ToString());} catch{}
				try {tmp.operZaloz = (dr.IsNull("OperZaloz")?(string)null:dr["OperZaloz"].ToString());} catch{}
				try {tmp.dataCzasZaloz = (dr.IsNull("DataCzasZaloz")?(DateTime?)null:DateTime.Parse(dr["DataCzasZaloz"].ToString()));} catch{}
				try {tmp.oper = (dr.IsNull("Oper")?(string)null:dr["Oper"].ToString());} catch{}
				try {tmp.dataCzas = (dr.IsNull("DataCzas")?(DateTime?)null:DateTime.Parse(dr["DataCzas"].ToString()));} catch{}
				return tmp;
			} 
			catch 
			{
				// This outer catch only handles failures outside the per-field blocks.
				return null;
			}
		}

		/// <summary>
		/// Metoda zwraca -1 jeżeli nie znajdzie elementu w tabeli
		/// </summary>
		public static int SzukajPozWDT(FKGeneratorPKRodzaj x, DataTable dt)
		{
			// A null object is treated as not found.
			if (x != null)
			{
				int i=0;
				// The loop compares text forms: for okresO 5 and pKRodzaj "A", it stops at the
				// first row whose OkresO prints as "5" and whose PKRodzaj is "A".
				while (i < dt.Rows.Count 
					&& (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString()
					|| dt.Rows[i]["PKRodzaj"].ToString() != x.pKRodzaj.ToString())) i++;
				// When the loop runs past the last row without a match, i equals Rows.Count, and
				// that is reported as -1.
				if (i!=dt.Rows.Count)
					return i;
				else return -1;
			}
			else return -1;
		}
		/// <summary>
		/// Returns the first row whose named column, as text, equals wartKolumny, converted to an
		/// object. It returns null when there is no match or when any exception occurs, such as an
		/// unknown column name.
		/// </summary>
		public static FKGeneratorPKRodzaj SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try 
			{
			int i=0;
				while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
				if (i==dt.Rows.Count)
					return null;
				else
					return DataRow2FKGeneratorPKRodzaj(dt.Rows[i]);
			}	
			catch { return null; }
		}

		// na potrzeby IKlasaDziedzinowa
		#region IKlasaDziedzinowa Members

		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			// The interface members return fixed values: null, false or an empty string, whatever
			// the key.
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



		#region Metody oparte na polu int okresO

		/// <summary>
		///  Metoda służy do pobrania wszystkich elementowe określonego int okresO
		/// </summary>
		/// <param name="okres">int okresO</param>
		/// <param name="ds">DataSet do którego ma zostać przyłączona tabela</param>
		public static DataSet DajWszystkoOkresO(DataSet ds, XOkresy okres)
		{
			// The filter value comes from okres.okresO and is sent as Int32 with size 4.
			baza.PolDajDS_DA("select okresO, pKRodzaj, nzRodzaj, opisRodzaj, operZaloz, dataCzasZaloz, oper, dataCzas from FKGeneratorPKRodzaj Where OkresO=@0",
				"FKGeneratorPKRodzaj", ds, okres.okresO, DbType.Int32, 4);
			ds.Tables["FKGeneratorPKRodzaj"].PrimaryKey=new DataColumn[]{ds.Tables["FKGeneratorPKRodzaj"].Columns["OkresO"],ds.Tables["FKGeneratorPKRodzaj"].Columns["PKRodzaj"]};
			return ds;
		}



		///  Metoda służy do pobrania wszystkich elementowe określonego int okresO
		public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
		{
			// This overload takes the period number directly and builds the same keyed table as
			// the XOkresy overload.
			baza.PolDajDS_DA("select okresO, pKRodzaj, nzRodzaj, opisRodzaj, operZaloz, dataCzasZaloz, oper, dataCzas from FKGeneratorPKRodzaj where OkresO=@0",
				"FKGeneratorPKRodzaj", ds, okresO, DbType.Int32, 4);

			ds.Tables["FKGeneratorPKRodzaj"].PrimaryKey=new DataColumn[]{ds.Tables["FKGeneratorPKRodzaj"].Columns["OkresO"],ds.Tables["FKGeneratorPKRodzaj"].Columns["PKRodzaj"]};
			return ds;
		}

        public static Infra.Typy.KodOpis[] DajWszystkoOkresOSkrot(int okresO)
        {
            // Only the code and name columns are read, for lightweight code and description lists.
            const string zap = @"SELECT	PKRodzaj, NzRodzaj
FROM	FKGeneratorPKRodzaj
WHERE	OkresO = @0";

            List<Infra.Typy.KodOpis> lk = new List<Infra.Typy.KodOpis>();

            // The reader is disposed when the using block ends, even if reading throws. GetString
            // does not accept NULL, so rows must have non-null PKRodzaj and NzRodzaj.
            using (IDataReader dr = baza.PolDajDataReader(zap, okresO, DbType.Int16, 2))
                while (dr.Read())
                    lk.Add(new Infra.Typy.KodOpis(dr.GetString(0), dr.GetString(1)));

            // The method returns an empty array when the period has no rows.
            return lk.ToArray();
        }
		#endregion
	}
}
