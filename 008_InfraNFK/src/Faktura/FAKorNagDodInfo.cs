/*
 * Maps rows of the FAKorNagDodInfo table, keyed by correction register, number, year and month, to
 * objects and back. SetBaza and SetUprawnienia must be called before any other member, because
 * every query goes through the static database handle and every write reads the login from the
 * static permissions object. Reads fill a DataSet or DataTable and turn rows into objects through
 * DataRow2FAKorNagDodInfo. Writes pass each field to PolBezW as a value, DbType and size triple.
 * Usun chains an update and a delete inside one transaction.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Standardy;
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Faktura
{
	[InitDb]
	[InitUpr]
	public class FAKorNagDodInfo : IKlasaDziedzinowa
	{
		#region Inicjalizacja

		/// <summary>
		/// Shared by every instance and null until SetBaza runs, so any query made before that
		/// throws NullReferenceException.
		/// </summary>
		private static DostepBd baza;

		/// <summary>
		/// Dopisz, Modyfikuj and Usun read Login from this, so it must be set before any write.
		/// </summary>
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}
		#endregion

		#region Dane
		/// <summary>
		/// These defaults hold only for the parameterless constructor; DataRow2FAKorNagDodInfo
		/// keeps them for any column it fails to parse.
		/// </summary>
		public String rejestrKorekt = "";
		public Int32? nrKorekty = 0;
		public Int32? rokKorekty = 0;
		public Int32? miesiacKorekty = 0;
		public String extKlucz = "";
		public String extInfo = "";
		public String nrKSeF = "";
		public String oper = "";
		/// <summary>
		/// Neither Dopisz nor Modyfikuj writes this field or oper; the stored values come from
		/// GetDate() and upr.Login.
		/// </summary>
		public DateTime? dataCzas = DateTime.MinValue;
		
		#endregion


		#region Konstruktor

		/// <summary>
		/// Copies the arguments unchecked; nulls are kept and later sent to the database as DBNull.
		/// </summary>
		public FAKorNagDodInfo(String rejestrKorekt, Int32? nrKorekty, Int32? rokKorekty, Int32? miesiacKorekty, String extKlucz, String extInfo, String nrKSeF, String oper, DateTime? dataCzas)
		{
			this.rejestrKorekt = rejestrKorekt;
			this.nrKorekty = nrKorekty;
			this.rokKorekty = rokKorekty;
			this.miesiacKorekty = miesiacKorekty;
			this.extKlucz = extKlucz;
			this.extInfo = extInfo;
			this.nrKSeF = nrKSeF;
			this.oper = oper;
			this.dataCzas = dataCzas;
	    }

		public FAKorNagDodInfo()
		{
		}
		
		#endregion

		#region Metody

		/// <summary>
		/// Loads the whole table into ds under the name FAKorNagDodInfo. The capitalised names in
		/// the key still find the lowercase selected columns because DataColumnCollection falls
		/// back to a case-insensitive lookup. Setting PrimaryKey throws if loaded rows repeat a key
		/// or hold null in a key column.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, extKlucz, extInfo, nrKSeF, oper, dataCzas from FAKorNagDodInfo", "FAKorNagDodInfo", ds);
			ds.Tables["FAKorNagDodInfo"].PrimaryKey = new DataColumn[] {ds.Tables["FAKorNagDodInfo"].Columns["RejestrKorekt"], ds.Tables["FAKorNagDodInfo"].Columns["NrKorekty"], ds.Tables["FAKorNagDodInfo"].Columns["RokKorekty"], ds.Tables["FAKorNagDodInfo"].Columns["MiesiacKorekty"]};
			return ds;
		}

		public static FAKorNagDodInfo DajObiekt(String rejestrKorekt, Int32? nrKorekty, Int32? rokKorekty, Int32? miesiacKorekty)
		{
			// Each parameter is a value, DbType and size triple: a null becomes DBNull with size
			// 1, a string's size is its length (e.g. "KOR" gives 3) and an Int32's size is 4. A
			// null key part matches no row, since SQL equality with NULL is never true.
			DataTable Tabela = baza.PolDajDT_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, extKlucz, extInfo, nrKSeF, oper, dataCzas from FAKorNagDodInfo where RejestrKorekt=@0 AND NrKorekty=@1 AND RokKorekty=@2 AND MiesiacKorekty=@3", (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4);
			FAKorNagDodInfo dane = null;
			// Only the first row is converted; if no row matches, null is returned.
			if (Tabela.Rows.Count > 0)
			{
				dane = FAKorNagDodInfo.DataRow2FAKorNagDodInfo(Tabela.Rows[0]);
			}
			return dane;
		}

		public static bool CzyIstnieje(String rejestrKorekt, Int32? nrKorekty, Int32? rokKorekty, Int32? miesiacKorekty)
		{
			// True when at least one row has the four-part key.
			Int32 LiczbaWierszy = baza.PolDajInt("select count(*) from FAKorNagDodInfo where RejestrKorekt=@0 AND NrKorekty=@1 AND RokKorekty=@2 AND MiesiacKorekty=@3", (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4);
			return LiczbaWierszy > 0;
		}

		

		public Boolean Dopisz()
		{
			// Oper is taken from upr.Login and DataCzas from the server clock, whatever the
			// object's own fields hold. The method returns true in every case that completes;
			// database errors surface only as exceptions from PolBezW.
			baza.PolBezW("insert into FAKorNagDodInfo(RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, ExtKlucz, ExtInfo, NrKSeF, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())", (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4, (object)extKlucz ?? DBNull.Value, DbType.AnsiString, extKlucz == null ? 1 : extKlucz.Length, (object)extInfo ?? DBNull.Value, DbType.AnsiString, extInfo == null ? 1 : extInfo.Length, (object)nrKSeF ?? DBNull.Value, DbType.AnsiString, nrKSeF == null ? 1 : nrKSeF.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public Boolean Modyfikuj()
		{
			// The SET writes the key columns with the same values used in the WHERE, so the key
			// cannot change through this call. If no row matches, nothing is updated and true is
			// still returned.
			baza.PolBezW("update FAKorNagDodInfo set RejestrKorekt=@0, NrKorekty=@1, RokKorekty=@2, MiesiacKorekty=@3, ExtKlucz=@4, ExtInfo=@5, NrKSeF=@6, Oper=@7, DataCzas=GetDate() where RejestrKorekt=@8 and NrKorekty=@9 and RokKorekty=@10 and MiesiacKorekty=@11", (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4, (object)extKlucz ?? DBNull.Value, DbType.AnsiString, extKlucz == null ? 1 : extKlucz.Length, (object)extInfo ?? DBNull.Value, DbType.AnsiString, extInfo == null ? 1 : extInfo.Length, (object)nrKSeF ?? DBNull.Value, DbType.AnsiString, nrKSeF == null ? 1 : nrKSeF.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4);
			return true;
		}

		public Boolean Usun()
		{
			baza.OtworzPolaczenie();
			Boolean ct = baza.OtworzTransakcje();
			// These assignments change only the in-memory object, because Modyfikuj takes the
			// operator and time from upr.Login and GetDate().
			this.oper = upr.Login;
			this.dataCzas = DateTime.Now;
			try
			{
				// The update runs first, so the row carries the current login and server time at
				// the moment the delete removes it, inside the same transaction.
				this.Modyfikuj();
				baza.PolBezW("delete from FAKorNagDodInfo where RejestrKorekt=@0 and NrKorekty=@1 and RokKorekty=@2 and MiesiacKorekty=@3 ", (object)rejestrKorekt ?? DBNull.Value, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length, nrKorekty.HasValue ? (object)nrKorekty : DBNull.Value, DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty.HasValue ? (object)rokKorekty : DBNull.Value, DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty.HasValue ? (object)miesiacKorekty : DBNull.Value, DbType.Int32, miesiacKorekty == null ? 1 : 4);
				// Commit and close happen only when OtworzTransakcje returned true; otherwise the
				// connection and transaction are left for whoever opened them.
				if (ct)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch(Exception ex)
			{
				// The same condition guards the rollback, and the exception is rethrown to the
				// caller afterwards.
				if (ct)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Each column is read in its own try, so a missing or unparsable column leaves only that
		/// field at its default. For example, NrKorekty "x" keeps 0, while a NULL DataCzas gives
		/// null. DateTime.Parse reads the text with the current culture.
		/// </summary>
		public static FAKorNagDodInfo DataRow2FAKorNagDodInfo(DataRow dr)
		{
			try
			{
				FAKorNagDodInfo X = new FAKorNagDodInfo();
				try{X.rejestrKorekt = Convert.ToString(dr.IsNull("RejestrKorekt") ? null : dr["RejestrKorekt"].ToString());}catch{}
				try{X.nrKorekty = dr.IsNull("NrKorekty") ? (Int32?)null : Int32.Parse(dr["NrKorekty"].ToString());}catch{}
				try{X.rokKorekty = dr.IsNull("RokKorekty") ? (Int32?)null : Int32.Parse(dr["RokKorekty"].ToString());}catch{}
				try{X.miesiacKorekty = dr.IsNull("MiesiacKorekty") ? (Int32?)null : Int32.Parse(dr["MiesiacKorekty"].ToString());}catch{}
				try{X.extKlucz = Convert.ToString(dr.IsNull("ExtKlucz") ? null : dr["ExtKlucz"].ToString());}catch{}
				try{X.extInfo = Convert.ToString(dr.IsNull("ExtInfo") ? null : dr["ExtInfo"].ToString());}catch{}
				try{X.nrKSeF = Convert.ToString(dr.IsNull("NrKSeF") ? null : dr["NrKSeF"].ToString());}catch{}
				try{X.oper = Convert.ToString(dr.IsNull("Oper") ? null : dr["Oper"].ToString());}catch{}
				try{X.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString());}catch{}
				return X;
			}
			catch
			{
				return null;
			}
		}


		/// <summary>
		/// Compares the string forms of the four key parts row by row. A null nullable and a DBNull
		/// cell both print as "", so they count as equal. Returns the first matching index, or -1
		/// when x is null or no row matches.
		/// </summary>
		public static Int32 SzukajPozWDT(FAKorNagDodInfo x, DataTable dt)
		{
			if (x != null)
			{
				int i;
				// szukaj wiersza o danym kluczu
				for (i = 0; i < dt.Rows.Count &&
						(dt.Rows[i]["RejestrKorekt"].ToString() != x.rejestrKorekt.ToString() ||
						dt.Rows[i]["NrKorekty"].ToString() != x.nrKorekty.ToString() ||
						dt.Rows[i]["RokKorekty"].ToString() != x.rokKorekty.ToString() ||
						dt.Rows[i]["MiesiacKorekty"].ToString() != x.miesiacKorekty.ToString()); i++) ;
				// sprawdź czy znaleziono
				if (i != dt.Rows.Count) return i;
			}
			return -1;
		}


		/// <summary>
		/// Finds the first row whose column text equals wartKolumny exactly and converts it. Null
		/// is returned when nothing matches and when any exception occurs, such as a column name
		/// that is not in dt.
		/// </summary>
		public static FAKorNagDodInfo SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
		{
			try
			{
				int i;
				// szukaj wiersza o danym kluczu
				for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
				// sprawdź czy znaleziono
				if (i == dt.Rows.Count) return null;
				else
				{
					return FAKorNagDodInfo.DataRow2FAKorNagDodInfo(dt.Rows[i]);
				}
			}
			catch
			{
				return null;
			}
		}


		#endregion

		#region Interfejs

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
	/// <summary>
	/// Looks up by ExtKlucz instead of the key. The query has no ORDER BY, so when several rows
	/// share the value, which one is returned is not determined.
	/// </summary>
	public static FAKorNagDodInfo DajObiekt(string czynszKlucz)
	{
		DataTable Tabela = baza.PolDajDT_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, extKlucz, extInfo, nrKSeF, oper, dataCzas from FAKorNagDodInfo where ExtKlucz=@0", (object)czynszKlucz ?? DBNull.Value, DbType.AnsiString, czynszKlucz == null ? 1 : czynszKlucz.Length);
		FAKorNagDodInfo dane = null;
		if (Tabela.Rows.Count > 0)
		{
			dane = FAKorNagDodInfo.DataRow2FAKorNagDodInfo(Tabela.Rows[0]);
		}
		return dane;
	}
	}
}
