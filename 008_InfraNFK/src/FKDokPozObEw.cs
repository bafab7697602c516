/*
 * Maps rows of the FKDokPozObEw table to objects and back: it loads the table into a DataSet,
 * reads one row or checks that it exists, inserts, updates and deletes rows, and searches
 * DataTables already loaded. Every query names a row by the same seven-column key, from okresO
 * through sySlow. All methods go through the static baza and upr fields, so SetBaza and
 * SetUprawnienia must be called before any data method. Writes take Oper from upr.Login and
 * DataCzas from the server's GetDate(). Usun first updates the row and then deletes it, inside one
 * transaction.
 */
using System;
using Infra.Standardy;
using Infra.Bazy;
using System.Data;
using System.Windows.Forms;
using Infra.Formy;
using S = System.Windows.Forms.Control;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
	[InitDb]
    [InitUpr]
	public class FKDokPozObEw : IKlasaDziedzinowa  {
	
		/// <summary>
		/// Shared by every instance and static method; it stays null until SetBaza assigns it.
		/// </summary>
		private static DostepBd baza;
		
		public static void SetBaza(DostepBd baza1) 
		{
			baza  = baza1;
        }
		
        /// <summary>
        /// Supplies the login written to the Oper column. Dopisz, Modyfikuj and Usun read
        /// upr.Login.Length, so a login must be set before they run.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }		
	
		/// <summary>
		/// The first seven fields, okresO through sySlow, make up the key used in every where
		/// clause and in the DataTable primary key. analityka is the only other column taken from
		/// the object on write; oper and dataCzas are set from upr and the server clock.
		/// </summary>
		public int? okresO = 0;
		public int? rok = 0;
		public int? mies = 0;
		public string dowodNr = "";
		public int? dokLp = 0;
		public int? dokLpPoz = 0;
		public string sySlow = "";
		public string analityka = "";
		public string oper = "";
		public DateTime? dataCzas = DateTime.MinValue;
		

		
		public FKDokPozObEw(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz, string sySlow, string analityka, string oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.rok = rok;
			this.mies = mies;
			this.dowodNr = dowodNr;
			this.dokLp = dokLp;
			this.dokLpPoz = dokLpPoz;
			this.sySlow = sySlow;
			this.analityka = analityka;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		
		/// <summary>
		/// Leaves every field at its initializer (0, "" or DateTime.MinValue). DataRow2FKDokPozObEw
		/// relies on this for any column it cannot read.
		/// </summary>
		public FKDokPozObEw() {
		}

		public static DataSet DajWszystko(DataSet ds)
		{
			// Loads the whole table, with no filter, into the DataSet table named FKDokPozObEw.
			baza.PolDajDS_DA("select okresO, rok, mies, dowodNr, dokLp, dokLpPoz, sySlow, analityka, oper, dataCzas from FKDokPozObEw", "FKDokPozObEw", ds);
			// The select lists okresO while the key is built from Columns["OkresO"].
			// DataColumnCollection's indexer falls back to a case-insensitive match, so both names
			// find the same column. The key lets callers use Rows.Find with the seven key values.
			ds.Tables["FKDokPozObEw"].PrimaryKey = new DataColumn[] {ds.Tables["FKDokPozObEw"].Columns["OkresO"], ds.Tables["FKDokPozObEw"].Columns["Rok"], ds.Tables["FKDokPozObEw"].Columns["Mies"], ds.Tables["FKDokPozObEw"].Columns["DowodNr"], ds.Tables["FKDokPozObEw"].Columns["DokLp"], ds.Tables["FKDokPozObEw"].Columns["DokLpPoz"], ds.Tables["FKDokPozObEw"].Columns["SySlow"]};
			return ds;		
		}

		public static FKDokPozObEw DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz, string sySlow)
		{
			DostepBd db = baza;
			string zapytanie = "select okresO, rok, mies, dowodNr, dokLp, dokLpPoz, sySlow, analityka, oper, dataCzas from FKDokPozObEw where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND DokLp=@4 AND DokLpPoz=@5 AND SySlow=@6";
			// Each placeholder takes three entries: value, DbType and size. That gives 7 × 3 = 21
			// entries. A null key goes out as DBNull with size 1. An integer gets size 2 to match
			// Int16. A string's size is its length, so dowodNr "FV/12" gets 5.
			object[] parametry = new object[21] {
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length
				};

			DataTable dt = db.PolDajDT_DA(zapytanie, parametry);
			FKDokPozObEw x = null;
			// Only the first returned row is converted; with no rows the method returns null.
			if (dt.Rows.Count> 0) x = DataRow2FKDokPozObEw(dt.Rows[0]);
			return x;
		}
		
		public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz, string sySlow)
		{
			DostepBd db = baza;
			string zapytanie = "select count(*) from FKDokPozObEw where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND DokLp=@4 AND DokLpPoz=@5 AND SySlow=@6";
			object[] parametry = new object[21] {
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length
				};
			// True when the count of rows matching the full key is above zero.
			return db.PolDajInt(zapytanie, parametry) > 0;
		}
		
		public bool Dopisz() 
		{
			DostepBd db = baza;
			string zapytanie = "insert into FKDokPozObEw(OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, SySlow, Analityka, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate())";
			// Nine triples (27 entries) for @0 to @8. DataCzas gets no parameter because the SQL
			// uses GetDate(), and the object's oper and dataCzas fields are not sent.
			object[] parametry = new object[27] {
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length,
				analityka != null ? analityka : (object)DBNull.Value,
				DbType.AnsiString,
				analityka == null ? 1 : analityka.Length,
				upr.Login,
				DbType.AnsiString,
				upr.Login.Length
				};
			db.PolBezW(zapytanie, parametry);
			// Returns true once PolBezW comes back; there is no path that returns false.
			return true;
		}

		public bool Modyfikuj() 
		{
			DostepBd db = baza;
			// Both the set list and the where clause take the object's current key fields. The
			// update therefore rewrites Analityka, Oper and DataCzas on the existing row, and key
			// values cannot be changed through this method.
			string zapytanie = "update FKDokPozObEw set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, DokLpPoz=@5, SySlow=@6, Analityka=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Rok=@10 and Mies=@11 and DowodNr=@12 and DokLp=@13 and DokLpPoz=@14 and SySlow=@15";
			// Sixteen triples: @0 to @8 as in Dopisz, then @9 to @15 repeat the seven key values
			// for the where clause.
			object[] parametry = new object[48] {
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length,
				analityka != null ? analityka : (object)DBNull.Value,
				DbType.AnsiString,
				analityka == null ? 1 : analityka.Length,
				upr.Login,
				DbType.AnsiString,
				upr.Login.Length,
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length};
			db.PolBezW(zapytanie, parametry);
			return true;
		}
		
		public bool Usun() 
		{
			baza.OtworzPolaczenie();
            // tranWew decides whether this call owns the transaction. Only when it is true does
            // this method commit or roll back and close the connection; otherwise the caller does.
            bool tranWew = baza.OtworzTransakcje();
            // Updates the object's own fields to match what Modyfikuj writes to the row. The row
            // itself gets the server's GetDate() rather than DateTime.Now.
            oper = upr.Login;
			dataCzas = DateTime.Now;
            try
            {
                // The row is updated with the current login and time before it is deleted, in the
                // same transaction, so a failed delete also rolls back this update.
                Modyfikuj();
                DostepBd db = baza;
                string zapytanie = "delete from FKDokPozObEw where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5 and SySlow=@6 ";
                object[] parametry = new object[21] {
				okresO == null ? (object)DBNull.Value: okresO,
				DbType.Int16,
				okresO == null ? 1 : 2,
				rok == null ? (object)DBNull.Value: rok,
				DbType.Int16,
				rok == null ? 1 : 2,
				mies == null ? (object)DBNull.Value: mies,
				DbType.Int16,
				mies == null ? 1 : 2,
				dowodNr != null ? dowodNr : (object)DBNull.Value,
				DbType.AnsiString,
				dowodNr == null ? 1 : dowodNr.Length,
				dokLp == null ? (object)DBNull.Value: dokLp,
				DbType.Int16,
				dokLp == null ? 1 : 2,
				dokLpPoz == null ? (object)DBNull.Value: dokLpPoz,
				DbType.Int16,
				dokLpPoz == null ? 1 : 2,
				sySlow != null ? sySlow : (object)DBNull.Value,
				DbType.AnsiString,
				sySlow == null ? 1 : sySlow.Length};
                db.PolBezW(zapytanie, parametry);
                if (tranWew)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                // On any failure an owned transaction is rolled back and closed before the
                // exception is thrown again to the caller.
                if (tranWew)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw ex;
            }
			return true;
		}
		
		/// <summary>
		/// Each field sits in its own try/catch. A missing column or an unparsable value leaves
		/// only that field at its constructor default, while a database null sets the field to
		/// null. For example, DokLp holding 3 gives dokLp = 3 by way of the string "3".
		/// </summary>
		public static FKDokPozObEw DataRow2FKDokPozObEw(DataRow dr)
		{
			try
			{
				FKDokPozObEw x = new FKDokPozObEw();
				try { x.okresO = !dr.IsNull("OkresO")?int.Parse(dr["OkresO"].ToString()): (int?)null;}catch{}
				try { x.rok = !dr.IsNull("Rok")?int.Parse(dr["Rok"].ToString()): (int?)null;}catch{}
				try { x.mies = !dr.IsNull("Mies")?int.Parse(dr["Mies"].ToString()): (int?)null;}catch{}
				try { x.dowodNr = dr.IsNull("DowodNr")?null: dr["DowodNr"].ToString();}catch{}
				try { x.dokLp = !dr.IsNull("DokLp")?int.Parse(dr["DokLp"].ToString()): (int?)null;}catch{}
				try { x.dokLpPoz = !dr.IsNull("DokLpPoz")?int.Parse(dr["DokLpPoz"].ToString()): (int?)null;}catch{}
				try { x.sySlow = dr.IsNull("SySlow")?null: dr["SySlow"].ToString();}catch{}
				try { x.analityka = dr.IsNull("Analityka")?null: dr["Analityka"].ToString();}catch{}
				try { x.oper = dr.IsNull("Oper")?null: dr["Oper"].ToString();}catch{}
				// The date goes through ToString and DateTime.Parse, both using the current
				// culture.
				try { x.dataCzas = !dr.IsNull("DataCzas")?DateTime.Parse(dr["DataCzas"].ToString()): (DateTime?)null;}catch{}
				return x;
			}
			catch
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns the index of the first row whose seven key columns match x when both are
		/// compared as strings, or -1 if none match or x is null. A null int? and a DBNull cell
		/// both give "", so they match. dowodNr and sySlow must be non-null, since ToString is
		/// called on them.
		/// </summary>
		public static int SzukajPozWDT(FKDokPozObEw x, DataTable dt)
		{
			if (x != null)
			{
				int i;
				for (i = 0; i < dt.Rows.Count; i++)
				{
					if ((dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString()) && (dt.Rows[i]["Rok"].ToString() == x.rok.ToString()) && (dt.Rows[i]["Mies"].ToString() == x.mies.ToString()) && (dt.Rows[i]["DowodNr"].ToString() == x.dowodNr.ToString()) && (dt.Rows[i]["DokLp"].ToString() == x.dokLp.ToString()) && (dt.Rows[i]["DokLpPoz"].ToString() == x.dokLpPoz.ToString()) && (dt.Rows[i]["SySlow"].ToString() == x.sySlow.ToString())) break;
                }
				if (i != dt.Rows.Count) { return i; } else return -1;
			}
			return -1;
		}
		
		/// <summary>
		/// Finds the first row whose named column, as a string, equals wartKolumny and converts it.
		/// An unknown column name throws inside the try, and the method returns null.
		/// </summary>
		public static FKDokPozObEw SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int k;
				for (k = 0; k < dt.Rows.Count; k++)
				{
					if (dt.Rows[k][nazwaKolumny].ToString() == wartKolumny) break;
				}
				if (k == dt.Rows.Count) return null;
				else
				{
					return DataRow2FKDokPozObEw(dt.Rows[k]);
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The IKlasaDziedzinowa members return fixed empty results and do not use klucz: null,
		/// false or "".
		/// </summary>
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			return null;
		}

        public  bool I_SprawdzPoprawnosc(string klucz)
		{
			return false;
		}

		public  string I_PobierzOpis(string klucz)
		{
			return "";
		}
		
		public string I_DajKlucz()
		{
			return "";
		}

		/// <summary>
		/// Loads only the rows that share the four leading key columns with modyfikowany, so a
		/// single dowodNr is loaded rather than the whole table. modyfikowany must have okresO,
		/// rok, mies and dowodNr set, because .Value on an empty nullable and .Length on a null
		/// string both throw.
		/// </summary>
		public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag modyfikowany)
		{
			baza.PolDajDS_DA("select okresO, rok, mies, dowodNr, dokLp, dokLpPoz, sySlow, analityka, oper, dataCzas from FKDokPozObEw where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokPozObEw", ds, modyfikowany.okresO.Value, DbType.Int16, 4, modyfikowany.rok.Value, DbType.Int16, 4, modyfikowany.mies.Value, DbType.Int16, 4, modyfikowany.dowodNr, DbType.String, modyfikowany.dowodNr.Length);
			// Sets the same seven-column primary key as DajWszystko, so either loader leaves the
			// table searchable with Rows.Find.
			ds.Tables["FKDokPozObEw"].PrimaryKey = new DataColumn[] {ds.Tables["FKDokPozObEw"].Columns["OkresO"], ds.Tables["FKDokPozObEw"].Columns["Rok"], ds.Tables["FKDokPozObEw"].Columns["Mies"], ds.Tables["FKDokPozObEw"].Columns["DowodNr"], ds.Tables["FKDokPozObEw"].Columns["DokLp"], ds.Tables["FKDokPozObEw"].Columns["DokLpPoz"], ds.Tables["FKDokPozObEw"].Columns["SySlow"]};
			return ds;		
		}
	}
}
