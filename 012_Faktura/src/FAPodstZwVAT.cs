/*
 * Stores and reads rows of the FAPodstZwVAT table, each holding a code, a description and the
 * login and time of the last change. The static database access and permissions must be set
 * through SetBaza and SetUprawnienia before any query method runs, because every method uses them.
 * Reads fill a DataSet, return one object or convert a DataRow. Writes stamp the current login and
 * server time, and Usun wraps an update and a delete in one transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Infra.Bezpieczenstwo;

using Infra;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Formy;


namespace Faktura
{
	[InitDb]
	[InitUpr]
	public class FAPodstZwVAT : IKlasaDziedzinowa
	{
		static DostepBd baza;
		static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

	/// <summary>
	/// Empty string is the default; DataRow2FAPodstZwVAT sets these fields to null when the column
	/// holds DBNull.
	/// </summary>
	public string podstawaZwVAT = "";
	public string opis = "";
	public string oper = "";
	public DateTime? dataCzas = DateTime.MinValue;


		public FAPodstZwVAT(
			string podstawaZwVAT,
			string opis,
			string oper,
			DateTime? dataCzas
		)
		{
			this.podstawaZwVAT = podstawaZwVAT;
			this.opis = opis;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public FAPodstZwVAT()
		{
		}

		/// <summary>
		/// The key is set by name "PodstawaZwVAT" while the select returns "podstawaZwVAT"; this
		/// works because DataColumnCollection falls back to a case-insensitive lookup when the name
		/// is unique.
		/// </summary>
		public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
		{
			baza.PolDajDS_DA("select podstawaZwVAT, opis, oper, dataCzas from FAPodstZwVAT",
				"FAPodstZwVAT", ds);
			ds.Tables["FAPodstZwVAT"].PrimaryKey = new DataColumn[] { 
				ds.Tables["FAPodstZwVAT"].Columns["PodstawaZwVAT"] };
			return ds;
		}

		public static FAPodstZwVAT DajObiekt(string podstawaZwVAT)
		{
			// Each parameter is passed as a value, an AnsiString type and a size; a null value
			// becomes DBNull with size 1, since a null has no length.
			DataTable dt = baza.PolDajDT_DA(
				"select podstawaZwVAT, opis, oper, dataCzas from FAPodstZwVAT where PodstawaZwVAT=@0",
				podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length);
			FAPodstZwVAT ret = null;
			// No matching row gives null, not an empty object.
			if (dt.Rows.Count > 0)
			{
				ret = DataRow2FAPodstZwVAT(dt.Rows[0]);
			}
			return ret;
		}
		public static bool CzyIstnieje(string podstawaZwVAT)
		{
			return baza.PolDajInt(
			"select count(*) from FAPodstZwVAT where PodstawaZwVAT=@0",
			podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length) > 0;
		}


		/// <summary>
		/// Oper and DataCzas come from the current login and the server's GetDate(), not from this
		/// object's oper and dataCzas fields. Returns true whenever the insert call returns.
		/// </summary>
		public bool Dopisz()
		{
			baza.PolBezW(
"insert into FAPodstZwVAT(PodstawaZwVAT, Opis, Oper, DataCzas) values (@0, @1, @2, GetDate())",
			podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length
			, opis ?? DBNull.Value as object, System.Data.DbType.AnsiString, opis == null ? 1 : opis.Length
			, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length
			);
			return true;
		}
		public bool Modyfikuj()
		{
			// The key is both the new value and the WHERE value, so this only rewrites Opis, Oper
			// and DataCzas. It cannot change the key itself.
			baza.PolBezW(
"update FAPodstZwVAT set PodstawaZwVAT=@0, Opis=@1, Oper=@2, DataCzas=GetDate() where PodstawaZwVAT=@3",
			podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length
			, opis ?? DBNull.Value as object, System.Data.DbType.AnsiString, opis == null ? 1 : opis.Length
			, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length
			, podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length
			);
			return true;
		}
		public bool Usun()
		{
			bool czyTranLok = false;
			baza.OtworzPolaczenie();
			// czyTranLok records what OtworzTransakcje returned; commit, rollback and closing
			// happen only when it is true, otherwise they are left open.
			czyTranLok = baza.OtworzTransakcje();

			oper = upr.Login;
			dataCzas = DateTime.Now;
			try{
				// The update runs first so the row carries the deleting login and time inside the
				// same transaction as the delete.
				Modyfikuj();
				baza.PolBezW("delete from FAPodstZwVAT where PodstawaZwVAT=@0 ",
					podstawaZwVAT ?? DBNull.Value as object, System.Data.DbType.AnsiString, podstawaZwVAT == null ? 1 : podstawaZwVAT.Length
				);
				if(czyTranLok)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			} catch(Exception ex) {
				if(czyTranLok)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
		}
		public static FAPodstZwVAT DataRow2FAPodstZwVAT(DataRow dr)
		{
			try
			{
				FAPodstZwVAT x = new FAPodstZwVAT();
				
				// Each column sits in its own try, so a missing or unconvertible column leaves
				// only that field at its default ("" or DateTime.MinValue).
				try
				{
					x.podstawaZwVAT = dr.IsNull("PodstawaZwVAT") ? null : dr["PodstawaZwVAT"].ToString();
				}catch{};
				try
				{
					x.opis = dr.IsNull("Opis") ? null : dr["Opis"].ToString();
				}catch{};
				try
				{
					x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
				}catch{};
				try
				{
					// The date is turned into a string and parsed back with the current culture.
					x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString());
				}catch{};
				
 				return x;
			}catch{return null;}
		}

		public static int SzukajPozWDT(FAPodstZwVAT x, DataTable dt)
		{
			if(x != null)
			{
				int n;
				// A linear scan comparing the string forms of the key; the index of the first
				// match is returned, or -1 when nothing matches or x is null.
				for(n = 0; n < dt.Rows.Count && dt.Rows[n]["PodstawaZwVAT"].ToString() != x.podstawaZwVAT.ToString(); n++);
				if(n != dt.Rows.Count)
				{
					return n;
				}
				else
				{
					return -1;
				}
			}
			return -1;
		}

		public static FAPodstZwVAT SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int n;
				// Returns the first row whose column text equals wartKolumny, converted to an
				// object. It returns null when no row matches or when anything throws, for example
				// on an unknown column name.
				for(n = 0; n < dt.Rows.Count && dt.Rows[n][nazwaKolumny].ToString() != wartKolumny; n++);
				if(n == dt.Rows.Count)
					return null;
				return DataRow2FAPodstZwVAT(dt.Rows[n]);
			}
			catch{return null;}
		}

//--------------- Podstawa klasy dziedzinowej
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
	}
}
