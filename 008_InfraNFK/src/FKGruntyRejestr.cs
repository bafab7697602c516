/*
 * Reads and writes rows of the FKGruntyRejestr table through a shared static database access
 * object, and maps each row to an FKGruntyRejestr object with twelve public fields. A record is
 * found by three strings: SySlow, SyKth and NumerDecyzji. SetBaza and SetUprawnienia must run
 * before any database method, because every query goes through baza and every write takes the
 * operator login from upr. Dopisz, Modyfikuj and Usun write the instance's own fields, while the
 * static methods load whole tables, single objects or counters. DataRow2FKGruntyRejestr turns
 * every loaded row back into an object.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Standardy;
using Infra.Formy;


namespace Infra.NFK
{
    [InitDb]
	[InitUpr]

	public class FKGruntyRejestr : IKlasaDziedzinowa
	{
	
		/// <summary>
		/// Shared by all instances and static methods. It stays null until SetBaza is called, so
		/// any query made before that fails.
		/// </summary>
		private static DostepBd baza;
		/// <summary>
		/// Its Login is sent as the operator on every insert, update and delete. Dopisz, Modyfikuj
		/// and Usun dereference it, so it must be set first.
		/// </summary>
		private static Infra.Bezpieczenstwo.Uprawnienia upr;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }
				
		public string sySlow;
		public string syKth;
		public string numerDecyzji;
		public Int32? lpRejestru;
		public DateTime? dataDecyzji;
		public String statusDecyzji;
		public DateTime? dataStatusOd;
		public String symbolKlasyfikacji;
		public String operZaloz;
		public DateTime? dataCzasZaloz;
		public String oper;
		public DateTime? dataCzas;

		// konstruktor
		public FKGruntyRejestr(string sySlow, string syKth, string numerDecyzji, Int32? lpRejestru, DateTime? dataDecyzji, String statusDecyzji, DateTime? dataStatusOd, String symbolKlasyfikacji, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas) 
		{
			this.sySlow=sySlow;
			this.syKth=syKth;
			this.numerDecyzji=numerDecyzji;
			this.lpRejestru=lpRejestru;
			this.dataDecyzji=dataDecyzji;
			this.statusDecyzji=statusDecyzji;
			this.dataStatusOd=dataStatusOd;
			this.symbolKlasyfikacji=symbolKlasyfikacji;
			this.operZaloz=operZaloz;
			this.dataCzasZaloz=dataCzasZaloz;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}
		public FKGruntyRejestr() 
		{
		}
		
		#region Komendy bazy danych (klasowe)

        /// <summary>
        /// Fills table "FKGruntyRejestr" in the given DataSet with every row. It then sets the
        /// three key columns as the table's primary key, so callers can use Rows.Find on the
        /// DataSet it returns. The select names columns in lower camel case while the key lookup
        /// uses upper camel case. This works because DataColumnCollection matches names
        /// case-insensitively when only one column fits.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
			baza.PolDajDS_DA("select sySlow, syKth, numerDecyzji, lpRejestru, dataDecyzji, statusDecyzji, dataStatusOd, symbolKlasyfikacji, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyRejestr",
				"FKGruntyRejestr", ds);
			ds.Tables["FKGruntyRejestr"].PrimaryKey = new DataColumn[] {
				ds.Tables["FKGruntyRejestr"].Columns["SySlow"],
				ds.Tables["FKGruntyRejestr"].Columns["SyKth"],
				ds.Tables["FKGruntyRejestr"].Columns["NumerDecyzji"],
				};
			return ds;
		}

		public static FKGruntyRejestr DajObiekt(string sySlow, string syKth, string numerDecyzji)
		{
			// Each parameter is passed as a triple of value, DbType and size. A null key part is
			// sent as DBNull with size 1; otherwise the size is the string length.
			DataTable dt=baza.PolDajDT_DA("select sySlow, syKth, numerDecyzji, lpRejestru, dataDecyzji, statusDecyzji, dataStatusOd, symbolKlasyfikacji, operZaloz, dataCzasZaloz, oper, dataCzas " + 
                "from FKGruntyRejestr where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2", 
				new object[]{
				    sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
				    syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
				    numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
				});
			FKGruntyRejestr x = null;
			// Only the first row is converted. The method returns null when nothing matches.
			if (dt.Rows.Count>0) x=DataRow2FKGruntyRejestr(dt.Rows[0]);
			return x;
		}
		public static bool CzyIstnieje(string sySlow, string syKth, string numerDecyzji)
		{
            // Runs the same key filter as DajObiekt but only counts rows. A count above zero means
            // the record exists.
            return baza.PolDajInt("select count(*) from FKGruntyRejestr where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2", 
				new object[]{
				    sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
				    syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
				    numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
				})>0;
        }

		#endregion


		#region Komendy bazy danych (obiektowe)

		public bool Dopisz()
		{
			baza.PolBezW("insert into FKGruntyRejestr(SySlow, SyKth, NumerDecyzji, LpRejestru, DataDecyzji, StatusDecyzji, DataStatusOd, SymbolKlasyfikacji, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
				"values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate(), @9, GetDate())",
				new object[]{
					sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
					syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
					numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
					lpRejestru==null?(object)DBNull.Value:lpRejestru, System.Data.DbType.Int16, (lpRejestru==null?1:2),
					dataDecyzji==null?(object)DBNull.Value:dataDecyzji, System.Data.DbType.DateTime, (dataDecyzji==null?1:4),
					statusDecyzji==null?(object)DBNull.Value:statusDecyzji, System.Data.DbType.AnsiString, (statusDecyzji==null?1:statusDecyzji.Length),
					dataStatusOd==null?(object)DBNull.Value:dataStatusOd, System.Data.DbType.DateTime, (dataStatusOd==null?1:4),
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji, System.Data.DbType.AnsiString, (symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length),
					upr.Login,System.Data.DbType.AnsiString,upr.Login.Length,
					upr.Login,System.Data.DbType.AnsiString,upr.Login.Length});
			return true;
		}
		public bool Modyfikuj()
        {
			baza.PolBezW("update FKGruntyRejestr set SySlow=@0, SyKth=@1, NumerDecyzji=@2, LpRejestru=@3, DataDecyzji=@4, StatusDecyzji=@5, DataStatusOd=@6, SymbolKlasyfikacji=@7, " +
				"OperZaloz=@8, DataCzasZaloz=@9, Oper=@10, DataCzas=GetDate() " +
				"where SySlow=@11 and SyKth=@12 and NumerDecyzji=@13",
				new object[]{
					sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
					syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
					numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
					lpRejestru==null?(object)DBNull.Value:lpRejestru, System.Data.DbType.Int16, (lpRejestru==null?1:2),
					dataDecyzji==null?(object)DBNull.Value:dataDecyzji, System.Data.DbType.DateTime, (dataDecyzji==null?1:4),
					statusDecyzji==null?(object)DBNull.Value:statusDecyzji, System.Data.DbType.AnsiString, (statusDecyzji==null?1:statusDecyzji.Length),
					dataStatusOd==null?(object)DBNull.Value:dataStatusOd, System.Data.DbType.DateTime, (dataStatusOd==null?1:4),
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji, System.Data.DbType.AnsiString, (symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length),
					operZaloz==null?(object)DBNull.Value:operZaloz, System.Data.DbType.AnsiString, (operZaloz==null?1:operZaloz.Length),
					dataCzasZaloz==null?(object)DBNull.Value:dataCzasZaloz, System.Data.DbType.DateTime, (dataCzasZaloz==null?1:4),
					upr.Login, System.Data.DbType.AnsiString, upr.Login.Length,
					sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
					syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
					numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
				});
			return true;
        }
		public bool Usun()
        {
			baza.OtworzPolaczenie();
			// transOtwarta decides whether this method closes the transaction and connection
			// itself. When it is false, both are left open for whoever holds them.
			bool transOtwarta = baza.OtworzTransakcje();			
			// These assignments only change the in-memory object, because Modyfikuj takes the
			// operator and time from upr.Login and GetDate() rather than from these fields.
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// Runs in the same transaction before the delete. The row therefore carries the
				// deleting login and time in Oper and DataCzas just before it is removed, and a
				// failed delete rolls this update back too.
				Modyfikuj();

				baza.PolBezW("delete from FKGruntyRejestr where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 ", 
					new object[]{
					sySlow==null?(object)DBNull.Value:sySlow, System.Data.DbType.AnsiString, (sySlow==null?1:sySlow.Length),
					syKth==null?(object)DBNull.Value:syKth, System.Data.DbType.AnsiString, (syKth==null?1:syKth.Length),
					numerDecyzji==null?(object)DBNull.Value:numerDecyzji, System.Data.DbType.AnsiString, (numerDecyzji==null?1:numerDecyzji.Length),
				});

				if (transOtwarta)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex)
			{
				// On any failure the transaction is rolled back (false) when this method opened
				// it, and the exception is passed on to the caller.
				if (transOtwarta)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
        }
		
		#endregion


		#region Konwerter z wiersz danych  na typ wewnêtrzny

		/// <summary>
		/// Each field is read in its own try/catch. A missing column or an unparsable value leaves
		/// only that field null, and conversion goes on. A DBNull column also gives null.
		/// </summary>
		public static FKGruntyRejestr DataRow2FKGruntyRejestr(DataRow dr)
		{
			try
			{
				FKGruntyRejestr fKGruntyRejestr = new FKGruntyRejestr();
				try{fKGruntyRejestr.sySlow = dr.IsNull("SySlow") ? (string)null : (dr["SySlow"].ToString());} catch{}
				try{fKGruntyRejestr.syKth = dr.IsNull("SyKth") ? (string)null : (dr["SyKth"].ToString());} catch{}
				try{fKGruntyRejestr.numerDecyzji = dr.IsNull("NumerDecyzji") ? (string)null : (dr["NumerDecyzji"].ToString());} catch{}
				// Numbers and dates round-trip through ToString and Parse. For example, LpRejestru
				// 3 becomes "3" and then 3. Dates are formatted and parsed with the current
				// culture, so a value that does not parse back is left null by the inner catch.
				try{fKGruntyRejestr.lpRejestru = dr.IsNull("LpRejestru") ? (Int32?)null : Int32.Parse(dr["LpRejestru"].ToString()) ;} catch{}
				try{fKGruntyRejestr.dataDecyzji = dr.IsNull("DataDecyzji") ? (DateTime?)null : DateTime.Parse(dr["DataDecyzji"].ToString()) ;} catch{}
				try{fKGruntyRejestr.statusDecyzji = dr.IsNull("StatusDecyzji") ? (string)null : (dr["StatusDecyzji"].ToString());} catch{}
				try{fKGruntyRejestr.dataStatusOd = dr.IsNull("DataStatusOd") ? (DateTime?)null : DateTime.Parse(dr["DataStatusOd"].ToString()) ;} catch{}
				try{fKGruntyRejestr.symbolKlasyfikacji = dr.IsNull("SymbolKlasyfikacji") ? (string)null : (dr["SymbolKlasyfikacji"].ToString());} catch{}
				try{fKGruntyRejestr.operZaloz = dr.IsNull("OperZaloz") ? (string)null : (dr["OperZaloz"].ToString());} catch{}
				try{fKGruntyRejestr.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()) ;} catch{}
				try{fKGruntyRejestr.oper = dr.IsNull("Oper") ? (string)null : (dr["Oper"].ToString());} catch{}
				try{fKGruntyRejestr.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()) ;} catch{}
				return fKGruntyRejestr;
			}
			catch
			{
				return null;
			}
		}

		#endregion
	
		#region Wyszukiwanie (takie samo jak utils obiekt)

		/// <summary>
		/// Scans dt in row order and returns the index of the first row whose three key columns,
		/// compared as strings, equal x's key. It returns -1 when x is null or no row matches. Each
		/// key field of x must be non-null, since ToString is called on it and the resulting
		/// exception is not caught here.
		/// </summary>
		public static int SzukajPozWDT(FKGruntyRejestr x, DataTable dt)
		{
            if (x != null)
            {
                int wynik = 0;
                while (wynik < dt.Rows.Count)
                {
                    if (dt.Rows[wynik]["SySlow"].ToString() == x.sySlow.ToString() && dt.Rows[wynik]["SyKth"].ToString() == x.syKth.ToString() && dt.Rows[wynik]["NumerDecyzji"].ToString() == x.numerDecyzji.ToString()) 
                    {
                        break;
                    }
                    wynik++;
                }
                if (wynik != dt.Rows.Count)
                {
                    return wynik;
                }
                return -1;
            }
            return -1;
		}
		/// <summary>
		/// Returns the first row whose given column, as a string, equals wartKolumny, converted to
		/// an object. It returns null when nothing matches or when anything throws, such as a
		/// column name that is not in dt.
		/// </summary>
		public static FKGruntyRejestr SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int wynik = 0;
                while (wynik < dt.Rows.Count)
                {
                    if (dt.Rows[wynik][nazwaKolumny].ToString() == wartKolumny)
                    {
                        break;
                    }
                    wynik++;
                }
                if (wynik == dt.Rows.Count)
                {
                    return null;
                }
                return DataRow2FKGruntyRejestr(dt.Rows[wynik]);
            }
            catch
            {
                return null;
            }
        }


		#endregion

        #region IKlasaDziedzinowa - Interfejs

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            IKlasaDziedzinowa obj = null;
            return obj;
        }
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            bool p = false;
            return p;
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

        /// <summary>
        /// Gives the next sequence number within one SySlow: the highest stored LpRejestru plus 1,
        /// so a max of 7 gives 8. If the query or PolDajInt throws, for example because pSyslow is
        /// null, the count falls back to 0 and the result is 1.
        /// </summary>
        public static int DajKolejnyLpRejestru(string pSyslow)
        {
            int lpRejestru = 0;
            try
            {
                lpRejestru = baza.PolDajInt("select max(LpRejestru) from FKGruntyRejestr where Syslow=@0", new object[]{pSyslow,System.Data.DbType.AnsiString,pSyslow.Length});
            }
            catch
            { lpRejestru = 0; }
            return lpRejestru + 1;

        }

        /// <summary>
        /// Returns the 1-based position of decision pNumerDecyzji among the rows with the same
        /// SySlow and SyKth and status 'AA', ordered by DataCzasZaloz. It returns 0 when that
        /// decision is not among them. For example, with three such rows where the match was
        /// created second, the result is 2. pSySlow and pSyKth must be non-null, since .Length is
        /// read outside any try.
        /// </summary>
        public static int DajLpDecyzji(string pSySlow,string pSyKth, string pNumerDecyzji)
        {
           DataSet ds = new DataSet();
		   string sql="select * from FKGruntyRejestr where SySlow = @0 and SyKth = @1 and StatusDecyzji='AA' order by DataCzasZaloz";
		   baza.PolDajDS_DA(sql, "FKGruntyRejestr", ds, new object[] {pSySlow,System.Data.DbType.AnsiString,pSySlow.Length,
                                                                      pSyKth,System.Data.DbType.AnsiString,pSyKth.Length});
           int lp = 0;
           for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
           {
                FKGruntyRejestr r = DataRow2FKGruntyRejestr(ds.Tables[0].Rows[i]);
                // No break, so if several rows carried this number the last one's position would
                // win.
                if (r.numerDecyzji==pNumerDecyzji) 
                { 
                    lp = i + 1; 
                }      
           }
           return lp;
        }
        public static DataSet DajWybrane(DataSet ds, string pSQL, DateTime dataRejestracjiOd, DateTime dataRejestracjiDo, bool pOplatyTylkoNastOkres, Infra.XInfra.XOkresy okres)
        {
            string sel="select * " +
                "from FKGruntyRejestr where 1=1 ";
            if (pSQL.Length>0) sel=pSQL;
            
            // Keeps only decisions that have at least one matching FKGruntyOplaty row, with the
            // same three key columns, whose RokOplatyOd is later than the year of
            // dataRejestracjiDo (@3).
            if (pOplatyTylkoNastOkres)
                sel=sel+" and exists(select * from FKGruntyOplaty where FKGruntyOplaty.RokOplatyOd > year(@3) " +
                    "and FKGruntyOplaty.SySlow=FKGruntyRejestr.SySlow " +
                    "and FKGruntyOplaty.SyKth=FKGruntyRejestr.SyKth and FKGruntyOplaty.NumerDecyzji=FKGruntyRejestr.NumerDecyzji) ";
            baza.PolDajDS_DA(sel+" order by SyKth",
				"FKGruntyRejestr", ds, new object[] {
				                                        okres.dataOd,System.Data.DbType.DateTime,10,
                                                        okres.dataDo,System.Data.DbType.DateTime,10,

                                                        dataRejestracjiOd,System.Data.DbType.DateTime,10,
                                                        dataRejestracjiDo,System.Data.DbType.DateTime,10});
			ds.Tables["FKGruntyRejestr"].PrimaryKey = new DataColumn[] {
				ds.Tables["FKGruntyRejestr"].Columns["SySlow"],
				ds.Tables["FKGruntyRejestr"].Columns["SyKth"],
				ds.Tables["FKGruntyRejestr"].Columns["NumerDecyzji"],
				};
			return ds;
        }
        /// <summary>
        /// Loads decisions whose dataDecyzji falls in year pRok and that have no FKGruntyOplaty row
        /// with the same key and RokOplatyOd above the fixed year written in the query. The result
        /// goes into table "FKGruntyRejestr" of ds with the three-column primary key set.
        /// </summary>
        public static DataSet DajBezNaliczenNaRok(int pRok, DataSet ds)
        {
            string sel = "select * " +
                "from FKGruntyRejestr ";

            sel = sel + " where year(dataDecyzji) = @0 and "+
                " not exists(select * from FKGruntyOplaty where FKGruntyOplaty.RokOplatyOd > 2018 and \r\n"
                                      +"                                                      FKGruntyOplaty.SySlow=FKGruntyRejestr.SySlow and \r\n"
                                      +"                                                      FKGruntyOplaty.SyKth=FKGruntyRejestr.SyKth and \r\n"
                                      +"                                                      FKGruntyOplaty.NumerDecyzji=FKGruntyRejestr.NumerDecyzji) ";
            
            baza.PolDajDS_DA(sel,
                "FKGruntyRejestr", ds, new object[] {
                                                        pRok,System.Data.DbType.Int32,32
                                                        });
            ds.Tables["FKGruntyRejestr"].PrimaryKey = new DataColumn[] {
                ds.Tables["FKGruntyRejestr"].Columns["SySlow"],
                ds.Tables["FKGruntyRejestr"].Columns["SyKth"],
                ds.Tables["FKGruntyRejestr"].Columns["NumerDecyzji"],
                };
            return ds;
        }
        
	}
}
