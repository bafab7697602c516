/*
 * Reads and writes rows of the FKGruntyStatusy table, keyed by the three columns SySlow, SyKth and
 * NumerDecyzji, and converts them to and from objects of this class. The static database and
 * permissions objects must be set through SetBaza and SetUprawnienia before any other member runs.
 * Reads use parameterized queries and turn rows into objects through DataRow2FKGruntyStatusy.
 * Writes take the operator name from upr.Login and the time from the server's GetDate(). Usun
 * chains Modyfikuj and a delete inside one transaction.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra;
using Infra.Bazy;
using Infra.Formy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
	[InitUpr]
	[InitDb]
    public class FKGruntyStatusy : Standardy.IKlasaDziedzinowa
	{
		/// <summary>
		/// sySlow, syKth and numerDecyzji together form the key that every where clause and the
		/// DataSet primary key use.
		/// </summary>
		public string sySlow;
		public string syKth;
		public string numerDecyzji;
		public string statusDecyzji;
		public DateTime? dataStatusOd;
		/// <summary>
		/// In Dopisz these four audit fields are not read: the operator comes from upr.Login and
		/// both times come from GetDate().
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Null until SetBaza is called, so every query member throws a NullReferenceException
		/// before that.
		/// </summary>
		private static DostepBd baza;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }

		/// <summary>
		/// Dopisz, Modyfikuj and Usun read upr.Login and its Length, so both upr and Login must be
		/// non-null.
		/// </summary>
		private static Uprawnienia upr;
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		public FKGruntyStatusy(string sySlow, string syKth, string numerDecyzji, string statusDecyzji, DateTime? dataStatusOd, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.sySlow = sySlow;
			this.syKth = syKth;
			this.numerDecyzji = numerDecyzji;
			this.statusDecyzji = statusDecyzji;
			this.dataStatusOd = dataStatusOd;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		public FKGruntyStatusy() { }

		/// <summary>
		/// Pobiera wszystkie wiersze z tabeli FKGruntyStatusy.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select sySlow, syKth, numerDecyzji, statusDecyzji, dataStatusOd, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyStatusy", "FKGruntyStatusy", ds);
			// The column names are looked up case-insensitively, so "SySlow" finds the selected
			// "sySlow". Setting the key requires the loaded rows to be unique and non-null on
			// these three columns.
			ds.Tables["FKGruntyStatusy"].PrimaryKey = new DataColumn[] {  ds.Tables["FKGruntyStatusy"].Columns["SySlow"], ds.Tables["FKGruntyStatusy"].Columns["SyKth"], ds.Tables["FKGruntyStatusy"].Columns["NumerDecyzji"] };
			return ds;
		}

		/// <summary>
		/// Pobiera jeden wiersz z tabeli FKGruntyStatusy.
		/// </summary>
		public static FKGruntyStatusy DajObiekt(string sySlow, string syKth, string numerDecyzji)
		{
			// Each parameter is passed as a value, DbType and size triple. A null becomes DBNull
			// with size 1; otherwise the size is the string length, so "AB" gives 2.
			DataTable dt = baza.PolDajDT_DA("select sySlow, syKth, numerDecyzji, statusDecyzji, dataStatusOd, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyStatusy where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2",
					sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
					syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
					numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length );
			FKGruntyStatusy x = null;
			// Returns null when no row matches the key.
			if (dt.Rows.Count > 0)
				x = DataRow2FKGruntyStatusy(dt.Rows[0]);
			return x;
		}

		/// <summary>
		/// Sprawdza czy istnieje wiersz o kluczu podstawowym takim jak obiekt
		/// </summary>
		public static bool CzyIstnieje(string sySlow, string syKth, string numerDecyzji)
		{
			int zn = baza.PolDajInt("select count(*) from FKGruntyStatusy where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2",
					sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
					syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
					numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length );
			return zn > 0;
		}

		/// <summary>
		/// Dopisuje wiersz do tabeli FKGruntyStatusy.
		/// </summary>
		public bool Dopisz()
		{
			// @5 and @6 both receive upr.Login. DateTime parameters get size 4. The method returns
			// true unconditionally, with no rows-affected check.
			baza.PolBezW("insert into FKGruntyStatusy(SySlow, SyKth, NumerDecyzji, StatusDecyzji, DataStatusOd, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())",
				sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
				syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
				numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length ,
				statusDecyzji==null ? DBNull.Value : (object)statusDecyzji ,DbType.AnsiString, statusDecyzji==null ? 1 : statusDecyzji.Length ,
				dataStatusOd == null ? DBNull.Value : (object)dataStatusOd ,DbType.DateTime, dataStatusOd == null ? 1 : 4 ,
				upr.Login ,DbType.AnsiString, upr.Login.Length,
				upr.Login ,DbType.AnsiString, upr.Login.Length
				);
			return true;
		}

		/// <summary>
		/// Modyfikuje wiersz w tabeli FKGruntyStatusy.
		/// </summary>
		public bool Modyfikuj()
		{
			// The key columns are set and matched with the same current values, so this update
			// cannot change a row's key. OperZaloz and DataCzasZaloz are written back from the
			// fields, so a new object whose audit fields were never filled would null them. @7
			// always gets upr.Login.
			baza.PolBezW("update FKGruntyStatusy set SySlow=@0, SyKth=@1, NumerDecyzji=@2, StatusDecyzji=@3, DataStatusOd=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where SySlow=@8 and SyKth=@9 and NumerDecyzji=@10",
				sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
				syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
				numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length ,
				statusDecyzji==null ? DBNull.Value : (object)statusDecyzji ,DbType.AnsiString, statusDecyzji==null ? 1 : statusDecyzji.Length ,
				dataStatusOd == null ? DBNull.Value : (object)dataStatusOd ,DbType.DateTime, dataStatusOd == null ? 1 : 4 ,
				operZaloz==null ? DBNull.Value : (object)operZaloz ,DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length ,
				dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz ,DbType.DateTime, dataCzasZaloz == null ? 1 : 4 ,
				upr.Login ,DbType.AnsiString, upr.Login.Length ,
				sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
				syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
				numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length );
			return true;
		}

		/// <summary>
		/// Usuwa wiersz z tabeli FKGruntyStatusy.
		/// </summary>
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			bool jestTransakcja = baza.OtworzTransakcje();
			// Modyfikuj itself sends upr.Login and GetDate(), so these assignments only refresh
			// the in-memory object.
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// The update runs before the delete, so the row's Oper and DataCzas record who
				// deleted it and when, within the same transaction.
				Modyfikuj();
				baza.PolBezW("delete from FKGruntyStatusy where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 ",
					sySlow==null ? DBNull.Value : (object)sySlow ,DbType.AnsiString, sySlow==null ? 1 : sySlow.Length ,
					syKth==null ? DBNull.Value : (object)syKth ,DbType.AnsiString, syKth==null ? 1 : syKth.Length ,
					numerDecyzji==null ? DBNull.Value : (object)numerDecyzji ,DbType.AnsiString, numerDecyzji==null ? 1 : numerDecyzji.Length );
				// When OtworzTransakcje returned false, this method neither commits, rolls back
				// nor closes the connection.
				if (jestTransakcja)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch(Exception wyj)
			{
				if (jestTransakcja)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw wyj;
			}
			return true;
		}
		/// <summary>
		/// Konwertuje obiekt typu DataRow do obiektu typu FKGruntyStatusy.
		/// </summary>
		/// <param name="dr">datarow typ FKGruntyStatusy</param>
		public static FKGruntyStatusy DataRow2FKGruntyStatusy(DataRow dr)
		{
			// Each field has its own try, so a missing column or an unparsable date leaves only
			// that field null instead of discarding the row.
			try
			{
				FKGruntyStatusy x = new FKGruntyStatusy();
				try { x.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString(); }
				catch (Exception) { }
				try { x.syKth = dr.IsNull("SyKth") ? null : dr["SyKth"].ToString(); }
				catch (Exception) { }
				try { x.numerDecyzji = dr.IsNull("NumerDecyzji") ? null : dr["NumerDecyzji"].ToString(); }
				catch (Exception) { }
				try { x.statusDecyzji = dr.IsNull("StatusDecyzji") ? null : dr["StatusDecyzji"].ToString(); }
				catch (Exception) { }
				// The date goes through its text form and DateTime.Parse, so the thread's culture
				// must be able to read what ToString produced.
				try { x.dataStatusOd = dr.IsNull("DataStatusOd") ? (DateTime?)null : DateTime.Parse(dr["DataStatusOd"].ToString()); }
				catch (Exception) { }
				try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
				catch (Exception) { }
				try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
				catch (Exception) { }
				try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
				catch (Exception) { }
				try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
				catch (Exception) { }
				return x;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Zwraca numer wiersza w tabeli, jeżeli takowy istnieje, jeżeli nie zwraca -1.
		/// </summary>
		public static int SzukajPozWDT(FKGruntyStatusy x, DataTable dt)
		{
			// A null object yields -1 without touching dt.
			if (x == null)
				return -1;
			int i=0;
			// A linear scan compares the text of each key column. The key fields of x must be
			// non-null because ToString is called on them. With a match at row 1 of three rows it
			// returns 1; with no match i reaches Count and -1 follows.
			while (i < dt.Rows.Count 
				&& (dt.Rows[i]["SySlow"].ToString() != x.sySlow.ToString() 
				|| dt.Rows[i]["SyKth"].ToString() != x.syKth.ToString() 
				|| dt.Rows[i]["NumerDecyzji"].ToString() != x.numerDecyzji.ToString())
				)
				++i;
			if (i != dt.Rows.Count)
				return i;
			return -1;
		}

		/// <summary>
		/// Returns the first row whose named column's text equals wartKolumny. A nonexistent column
		/// name throws inside the try and, like no match, yields null.
		/// </summary>
		public static FKGruntyStatusy SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i=0;
				while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)
					++i;
				if (i == dt.Rows.Count)
					return null;
				return DataRow2FKGruntyStatusy(dt.Rows[i]);
			}
			catch(Exception)
			{
				return null;
			}
		}

        /// <summary>
        /// This interface member returns null for every key. I_SprawdzPoprawnosc returns false, and
        /// I_PobierzOpis and I_DajKlucz return "".
        /// </summary>
        public Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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
	}
}
