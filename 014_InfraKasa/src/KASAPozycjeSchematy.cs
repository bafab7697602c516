/*
 * Maps rows of the KASAPozycjeSchematy table to objects and back, keyed by four columns: the
 * period, the register, the document kind and the position classification, with the schema symbol
 * as the value they key. The static database handle and permissions are shared by every instance,
 * so SetBaza and SetUprawnienia must run before any query or write; otherwise the first use of
 * baza or upr throws NullReferenceException. Reads return a DataSet, a DataTable row or an object
 * built by DataRow2KASAPozycjeSchematy. Writes use the instance fields, while the operator comes
 * from upr.Login and the timestamp from the server's GetDate().
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.Kasa
{
	[InitDb, InitUpr]
	public class KASAPozycjeSchematy : IKlasaDziedzinowa
	{
		private static DostepBd baza;

		private static Infra.Bezpieczenstwo.Uprawnienia upr;

		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
		{
			upr = upr1;
		}

		/// <summary>
		/// These initializers are the defaults the parameterless constructor leaves, and
		/// DataRow2KASAPozycjeSchematy keeps them for any column it cannot read: 0, empty strings
		/// and DateTime.MinValue.
		/// </summary>
		public int? okresO = 0;

		public string syRejestru = "";

		public string syRodzDokumentu = "";

		public string syKlasyfPoz = "";

		public string sySchematu = "";

		public string oper = "";

		public DateTime? dataCzas = DateTime.MinValue;

		public KASAPozycjeSchematy(int? okresO, string syRejestru, string syRodzDokumentu, string syKlasyfPoz, string sySchematu, string oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.syRejestru = syRejestru;
			this.syRodzDokumentu = syRodzDokumentu;
			this.syKlasyfPoz = syKlasyfPoz;
			this.sySchematu = sySchematu;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public KASAPozycjeSchematy()
		{
		}

		/// <summary>
		/// Fills or appends the table named KASAPozycjeSchematy in the caller's DataSet and returns
		/// that same DataSet. The mixed-case names used for the key resolve because
		/// DataColumnCollection falls back to a case-insensitive lookup. Setting a four-column key
		/// makes ADO.NET reject duplicate key combinations with a ConstraintException.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, syRejestru, syRodzDokumentu, syKlasyfPoz, sySchematu, oper, dataCzas from KASAPozycjeSchematy", "KASAPozycjeSchematy", ds);
			ds.Tables["KASAPozycjeSchematy"].PrimaryKey = new DataColumn[4]
			{
				ds.Tables["KASAPozycjeSchematy"].Columns["OkresO"],
				ds.Tables["KASAPozycjeSchematy"].Columns["SyRejestru"],
				ds.Tables["KASAPozycjeSchematy"].Columns["SyRodzDokumentu"],
				ds.Tables["KASAPozycjeSchematy"].Columns["SyKlasyfPoz"]
			};
			return ds;
		}

		public static KASAPozycjeSchematy DajObiekt(int? okresO, string syRejestru, string syRodzDokumentu, string syKlasyfPoz)
		{
			// Parameters go as triples of value, DbType and size; a null key part is sent as
			// DBNull with size 1. Since "= NULL" matches nothing in SQL, a null key part finds no
			// row.
			DataTable dataTable = baza.PolDajDT_DA("select okresO, syRejestru, syRodzDokumentu, syKlasyfPoz, sySchematu, oper, dataCzas from KASAPozycjeSchematy where OkresO=@0 AND SyRejestru=@1 AND SyRodzDokumentu=@2 AND SyKlasyfPoz=@3", okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1);
			KASAPozycjeSchematy result = null;
			// Only the first matching row is used; no match yields null.
			if (dataTable.Rows.Count > 0)
			{
				result = DataRow2KASAPozycjeSchematy(dataTable.Rows[0]);
			}
			return result;
		}

		public static bool CzyIstnieje(int? okresO, string syRejestru, string syRodzDokumentu, string syKlasyfPoz)
		{
			int num = baza.PolDajInt("select count(*) from KASAPozycjeSchematy where OkresO=@0 AND SyRejestru=@1 AND SyRodzDokumentu=@2 AND SyKlasyfPoz=@3", okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1);
			return num > 0;
		}

		/// <summary>
		/// The oper and dataCzas fields are not written here: Oper comes from upr.Login and
		/// DataCzas from the server clock. The method returns true whenever PolBezW returns.
		/// </summary>
		public bool Dopisz()
		{
			baza.PolBezW("insert into KASAPozycjeSchematy(OkresO, SyRejestru, SyRodzDokumentu, SyKlasyfPoz, SySchematu, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1, (sySchematu != null) ? (object)sySchematu : DBNull.Value, DbType.AnsiString, (sySchematu != null) ? sySchematu.Length : 1, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// The WHERE clause uses the same key fields as the SET clause, so the key columns
			// cannot be changed here. In effect it rewrites SySchematu, Oper and DataCzas on the
			// row whose key matches the current fields.
			baza.PolBezW("update KASAPozycjeSchematy set OkresO=@0, SyRejestru=@1, SyRodzDokumentu=@2, SyKlasyfPoz=@3, SySchematu=@4, Oper=@5, DataCzas=GetDate() where OkresO=@6 and SyRejestru=@7 and SyRodzDokumentu=@8 and SyKlasyfPoz=@9", okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1, (sySchematu != null) ? (object)sySchematu : DBNull.Value, DbType.AnsiString, (sySchematu != null) ? sySchematu.Length : 1, upr.Login, DbType.AnsiString, upr.Login.Length, okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1);
			return true;
		}

		public bool Usun()
		{
			DostepBd dostepBd = baza;
			dostepBd.OtworzPolaczenie();
			// The flag records whether this call opened the transaction. Commit, rollback and
			// closing the connection happen only when it is true; otherwise they are left to the
			// code that opened it.
			bool flag = dostepBd.OtworzTransakcje();
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// Stamps the row with the current login and server time just before deletion,
				// inside the same transaction, so both statements commit or roll back together.
				Modyfikuj();
				baza.PolBezW("delete from KASAPozycjeSchematy where OkresO=@0 and SyRejestru=@1 and SyRodzDokumentu=@2 and SyKlasyfPoz=@3 ", okresO.HasValue ? (object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1, (syRejestru != null) ? (object)syRejestru : DBNull.Value, DbType.AnsiString, (syRejestru != null) ? syRejestru.Length : 1, (syRodzDokumentu != null) ? (object)syRodzDokumentu : DBNull.Value, DbType.AnsiString, (syRodzDokumentu != null) ? syRodzDokumentu.Length : 1, (syKlasyfPoz != null) ? (object)syKlasyfPoz : DBNull.Value, DbType.AnsiString, (syKlasyfPoz != null) ? syKlasyfPoz.Length : 1);
				if (flag)
				{
					baza.ZamknijTransakcje(t: true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex)
			{
				if (flag)
				{
					baza.ZamknijTransakcje(t: false);
					baza.ZamknijPolaczenie();
				}
				// The exception is rethrown after rollback, so callers see the failure instead of
				// a false result.
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Each column is read in its own try block, so one missing or unparsable column keeps that
		/// field's default and does not lose the others. For example, if the row has no Oper
		/// column, IsNull throws, the catch swallows it, and oper stays "" while the other fields
		/// are still filled.
		/// </summary>
		public static KASAPozycjeSchematy DataRow2KASAPozycjeSchematy(DataRow dr)
		{
			try
			{
				KASAPozycjeSchematy kASAPozycjeSchematy = new KASAPozycjeSchematy();
				try
				{
					kASAPozycjeSchematy.okresO = (dr.IsNull("OkresO") ? ((int?)null) : int.Parse(dr["OkresO"].ToString()));
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.syRejestru = (dr.IsNull("SyRejestru") ? null : dr["SyRejestru"].ToString());
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.syRodzDokumentu = (dr.IsNull("SyRodzDokumentu") ? null : dr["SyRodzDokumentu"].ToString());
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.syKlasyfPoz = (dr.IsNull("SyKlasyfPoz") ? null : dr["SyKlasyfPoz"].ToString());
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.sySchematu = (dr.IsNull("SySchematu") ? null : dr["SySchematu"].ToString());
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.oper = (dr.IsNull("Oper") ? null : dr["Oper"].ToString());
				}
				catch
				{
				}
				try
				{
					kASAPozycjeSchematy.dataCzas = (dr.IsNull("DataCzas") ? ((DateTime?)null) : DateTime.Parse(dr["DataCzas"].ToString()));
				}
				catch
				{
				}
				return kASAPozycjeSchematy;
			}
			catch
			{
				return null;
			}
		}

		public static int SzukajPozWDT(KASAPozycjeSchematy x, DataTable dt)
		{
			if (x != null)
			{
				int i;
				// Rows are compared as strings. A null okresO gives "" and so does a DBNull cell,
				// so a null period matches a row with no period; okresO 5 matches a cell whose
				// text is "5". The loop stops at the first row whose four key columns all match.
				for (i = 0; i < dt.Rows.Count && (!(dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString()) || !(dt.Rows[i]["SyRejestru"].ToString() == x.syRejestru.ToString()) || !(dt.Rows[i]["SyRodzDokumentu"].ToString() == x.syRodzDokumentu.ToString()) || !(dt.Rows[i]["SyKlasyfPoz"].ToString() == x.syKlasyfPoz.ToString())); i++)
				{
				}
				// Returns the row index, or -1 when no row matches or x is null.
				if (i != dt.Rows.Count)
				{
					return i;
				}
				return -1;
			}
			return -1;
		}

		public static KASAPozycjeSchematy SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i;
				// The match is exact and case-sensitive on the cell's ToString(). An unknown
				// column name throws inside the try and returns null, the same result as no match.
				for (i = 0; i < dt.Rows.Count && !(dt.Rows[i][nazwaKolumny].ToString() == wartKolumny); i++)
				{
				}
				if (i == dt.Rows.Count)
				{
					return null;
				}
				return DataRow2KASAPozycjeSchematy(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// All four interface members return constants: null, false or an empty string for any key.
		/// </summary>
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

        public static DataSet DajWszystkoOkresoRejestrSydok(int pOkresO, string pSyRejestru, string pSyDok, DataSet ds)
        {
            // The left join keeps schema rows that have no matching classifier for register kind
            // 'KA', giving them a null NazwaSyKlasyf. The string parameters are read with .Length,
            // so a null register or document symbol throws NullReferenceException before the query
            // is sent.
            baza.PolDajDS_DA(@"select ps.*, kps.NaPozDok as NazwaSyKlasyf from KASAPozycjeSchematy ps  
                                 left outer join FKKlasyfikatoryPozDok kps 
                                         on ps.OkresO=kps.OkresO and kps.RdRejestru='KA' and ps.SyKlasyfPoz=kps.SyKlasyfPoz
                               where ps.OkresO=@0 and ps.SyRejestru=@1 and ps.SyRodzDokumentu=@2",
                            "KASAPozycjeSchematy", ds, pOkresO, DbType.Int16, 16,
                                                       pSyRejestru, DbType.String, pSyRejestru.Length,
                                                       pSyDok, DbType.String, pSyDok.Length);
            return ds;
        }

	}
}
