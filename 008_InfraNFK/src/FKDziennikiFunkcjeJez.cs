/*
 * Maps rows of the FKDziennikiFunkcjeJez table, keyed by WzrDzRodz, NrFunkcji and SyJezyka, to
 * objects of this class and back. The static baza and upr must be set through SetBaza and
 * SetUprawnienia before any other member runs, because every query goes through baza and the
 * writes take the operator from upr.Login. Reads return either a filled DataSet or DataTable, or
 * objects built by DataRow2FKDziennikiFunkcjeJez. Usun calls Modyfikuj and then deletes the row
 * inside one transaction.
 */
using System;
using System.Data;
using Infra.Standardy;
using Infra.Bazy;
using Infra.Formy;


namespace Infra.NFK
{
	[InitDb]
	[InitUpr]
	public class FKDziennikiFunkcjeJez : IKlasaDziedzinowa
	{


		/// <summary>
		/// Fields mirror the table columns one to one; the first three form the key used by every
		/// where clause.
		/// </summary>
		public string wzrDzRodz;
		public int? nrFunkcji;
		public string syJezyka;
		public string dzFunNzRaport1;
		public string dzFunNzRaport2;
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by all instances and null until SetBaza is called, so any query before that
		/// throws a NullReferenceException.
		/// </summary>
		private static DostepBd baza = null;
		private static Bezpieczenstwo.Uprawnienia upr = null;


		public static void SetBaza (DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }
			
		public FKDziennikiFunkcjeJez(string wzrDzRodz, int? nrFunkcji, string syJezyka, string dzFunNzRaport1, string dzFunNzRaport2, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.wzrDzRodz = wzrDzRodz;
			this.nrFunkcji = nrFunkcji;
			this.syJezyka = syJezyka;
			this.dzFunNzRaport1 = dzFunNzRaport1;
			this.dzFunNzRaport2 = dzFunNzRaport2;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}


		public FKDziennikiFunkcjeJez() {}


//******************************************************************************************

		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select wzrDzRodz, nrFunkcji, syJezyka, dzFunNzRaport1, dzFunNzRaport2, operZaloz, dataCzasZaloz, oper, dataCzas from FKDziennikiFunkcjeJez", "FKDziennikiFunkcjeJez", ds);
			// The key lets callers use Rows.Find with three values. The capitalised names still
			// resolve because DataColumnCollection falls back to a case-insensitive match on name.
			ds.Tables["FKDziennikiFunkcjeJez"].PrimaryKey = new DataColumn[]{
					ds.Tables["FKDziennikiFunkcjeJez"].Columns["WzrDzRodz"]
					, ds.Tables["FKDziennikiFunkcjeJez"].Columns["NrFunkcji"]
					, ds.Tables["FKDziennikiFunkcjeJez"].Columns["SyJezyka"]
				};
			return ds;
		}	

//******************************************************************************************

		public static FKDziennikiFunkcjeJez DajObiekt(string wzrDzRodz, int? nrFunkcji, string syJezyka) 
		{ 
			// Each parameter is passed as a value, DbType and size triple. A null key part goes as
			// DBNull with size 1. A string's size is its length, so "AB" gives 2. NrFunkcji is
			// always sent as a two-byte Int16.
			DataTable dt = baza.PolDajDT_DA("select wzrDzRodz, nrFunkcji, syJezyka, dzFunNzRaport1, dzFunNzRaport2, operZaloz, dataCzasZaloz, oper, dataCzas from FKDziennikiFunkcjeJez where WzrDzRodz=@0 AND NrFunkcji=@1 AND SyJezyka=@2"
				, wzrDzRodz ?? (object)DBNull.Value
				, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
				, nrFunkcji ?? (object)DBNull.Value
				, DbType.Int16, nrFunkcji == null ? 1 : 2
				, syJezyka ?? (object)DBNull.Value
				, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
			);
			FKDziennikiFunkcjeJez wyn = null;
			// Only the first matching row is converted; when nothing matches the result is null.
			if (dt.Rows.Count > 0) wyn = DataRow2FKDziennikiFunkcjeJez(dt.Rows[0]);

			return wyn;
		}

//******************************************************************************************

		public static bool CzyIstnieje(string wzrDzRodz, int? nrFunkcji, string syJezyka) 
		{ 
			int ile = baza.PolDajInt("select count(*) from FKDziennikiFunkcjeJez where WzrDzRodz=@0 AND NrFunkcji=@1 AND SyJezyka=@2"
				, wzrDzRodz ?? (object)DBNull.Value
				, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
				, nrFunkcji ?? (object)DBNull.Value
				, DbType.Int16, nrFunkcji == null ? 1 : 2
				, syJezyka ?? (object)DBNull.Value
				, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
			);

			// True when at least one row has this key.
			return (ile > 0);
		}

//******************************************************************************************

		public bool Dopisz()
		{
			// Both timestamps come from the server's GetDate() and both operator columns from
			// upr.Login. The object's own operZaloz, dataCzasZaloz, oper and dataCzas are not
			// read, and they are not refreshed afterwards. The method always returns true.
			baza.PolBezW("insert into FKDziennikiFunkcjeJez(WzrDzRodz, NrFunkcji, SyJezyka, DzFunNzRaport1, DzFunNzRaport2, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())"
				, wzrDzRodz ?? (object)DBNull.Value
				, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
				, nrFunkcji ?? (object)DBNull.Value
				, DbType.Int16, nrFunkcji == null ? 1 : 2
				, syJezyka ?? (object)DBNull.Value
				, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
				, dzFunNzRaport1 ?? (object)DBNull.Value
				, DbType.AnsiString, dzFunNzRaport1 == null ? 1 : dzFunNzRaport1.Length
				, dzFunNzRaport2 ?? (object)DBNull.Value
				, DbType.AnsiString, dzFunNzRaport2 == null ? 1 : dzFunNzRaport2.Length
				, upr.Login
				, DbType.AnsiString, upr.Login.Length
				, upr.Login
				, DbType.AnsiString, upr.Login.Length
			);

			return true;
		}

//******************************************************************************************

		public bool Modyfikuj()
		{
			// The key columns are set to the same values as the where clause, so the key itself
			// never changes. OperZaloz and DataCzasZaloz are written from the object, so an object
			// built with nulls there clears them in the row. For example, one built with the short
			// constructor call followed by field sets and no DajObiekt would do this.
			baza.PolBezW("update FKDziennikiFunkcjeJez set WzrDzRodz=@0, NrFunkcji=@1, SyJezyka=@2, DzFunNzRaport1=@3, DzFunNzRaport2=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where WzrDzRodz=@8 and NrFunkcji=@9 and SyJezyka=@10"
				, wzrDzRodz ?? (object)DBNull.Value
				, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
				, nrFunkcji ?? (object)DBNull.Value
				, DbType.Int16, nrFunkcji == null ? 1 : 2
				, syJezyka ?? (object)DBNull.Value
				, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
				, dzFunNzRaport1 ?? (object)DBNull.Value
				, DbType.AnsiString, dzFunNzRaport1 == null ? 1 : dzFunNzRaport1.Length
				, dzFunNzRaport2 ?? (object)DBNull.Value
				, DbType.AnsiString, dzFunNzRaport2 == null ? 1 : dzFunNzRaport2.Length
				, operZaloz ?? (object)DBNull.Value
				, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length
				, dataCzasZaloz ?? (object)DBNull.Value
				, DbType.DateTime, dataCzasZaloz == null ? 1 : 4
				, upr.Login
				, DbType.AnsiString, upr.Login.Length
				, wzrDzRodz ?? (object)DBNull.Value
				, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
				, nrFunkcji ?? (object)DBNull.Value
				, DbType.Int16, nrFunkcji == null ? 1 : 2
				, syJezyka ?? (object)DBNull.Value
				, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
			);

			return true;
		}

//******************************************************************************************

		public bool Usun()
		{
			// OtworzTransakcje's result decides whether this call also ends the transaction and
			// closes the connection.
			baza.OtworzPolaczenie();
			bool czyTrans = baza.OtworzTransakcje();

			// These fields only update the object in memory. Modyfikuj writes Oper from upr.Login
			// and DataCzas from GetDate() itself.
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// The update runs first so the row carries the deleting login and time at the
				// moment of the delete.
				Modyfikuj();
				baza.PolBezW("delete from FKDziennikiFunkcjeJez where WzrDzRodz=@0 and NrFunkcji=@1 and SyJezyka=@2 "
					, wzrDzRodz ?? (object)DBNull.Value
					, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length
					, nrFunkcji ?? (object)DBNull.Value
					, DbType.Int16, nrFunkcji == null ? 1 : 2
					, syJezyka ?? (object)DBNull.Value
					, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length
				);

				// Commit and close only when czyTrans is true; otherwise the transaction is left
				// open.
				if (czyTrans) 
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex)
			{
				// Roll back on any failure of the update or delete when czyTrans is true, then
				// pass the exception on.
				if (czyTrans) 
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw(ex);
			}		

			return true;
		}

//******************************************************************************************

		public static FKDziennikiFunkcjeJez DataRow2FKDziennikiFunkcjeJez(DataRow dr)
		{
			// Each column is read in its own try, so a missing column or a failed parse leaves
			// just that field null.
			try
			{
				FKDziennikiFunkcjeJez k = new FKDziennikiFunkcjeJez();
				try { k.wzrDzRodz = dr.IsNull("WzrDzRodz") ? null : dr["WzrDzRodz"].ToString(); }
				catch { }
				// Values are converted through their text form. DateTime.Parse below uses the
				// current culture, so the text must round-trip in that culture.
				try { k.nrFunkcji = dr.IsNull("NrFunkcji") ? (int?)null : (int?)int.Parse(dr["NrFunkcji"].ToString()); }
				catch { }
				try { k.syJezyka = dr.IsNull("SyJezyka") ? null : dr["SyJezyka"].ToString(); }
				catch { }
				try { k.dzFunNzRaport1 = dr.IsNull("DzFunNzRaport1") ? null : dr["DzFunNzRaport1"].ToString(); }
				catch { }
				try { k.dzFunNzRaport2 = dr.IsNull("DzFunNzRaport2") ? null : dr["DzFunNzRaport2"].ToString(); }
				catch { }
				try { k.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
				catch { }
				try { k.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
				catch { }
				try { k.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
				catch { }
				try { k.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }
				catch { }

				return k;
			}
			catch
			{
				return null;
			}
		}

//******************************************************************************************

		// zwraca pozycje w DataTable dla przekazanego obiektu - uzywane do focusowania na wlasciwy wiersz w dt
		public static int SzukajPozWDT(FKDziennikiFunkcjeJez x, DataTable dt)
		{
			// Rows are compared by string form. A null nrFunkcji becomes "", which equals the text
			// of a DBNull cell. The first match wins, and -1 means no match.
			if (x == null) return -1;
			int i = 0;
			while (i < dt.Rows.Count && !(dt.Rows[i]["WzrDzRodz"].ToString() == x.wzrDzRodz.ToString() && dt.Rows[i]["NrFunkcji"].ToString() == x.nrFunkcji.ToString() && dt.Rows[i]["SyJezyka"].ToString() == x.syJezyka.ToString())) i++;
			if(i != dt.Rows.Count) return i;
			return -1;
		}

//*******************************************************************************************

		public static FKDziennikiFunkcjeJez SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				// Finds the first row whose given column, as text, equals wartKolumny. A missing
				// column or a failed conversion returns null instead of throwing.
				int i = 0;
				while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
				if(i == dt.Rows.Count) return null;
				return DataRow2FKDziennikiFunkcjeJez(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}



		#region IKlasaDziedzinowa Members

		/// <summary>
		/// These interface members return fixed values (null, false and empty strings) and do not
		/// read the object.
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

		#endregion

		#region tlumaczenia na inne jezyki

		public static void DajFunkcjeDoTlumaczeniaWJezyku(string syJezyka, DataTable dt)
		{
			// The right outer join yields one row per FKDziennikiFunkcje entry. Translation
			// columns come back null where no row exists for the requested language. SyJezyka is
			// filled with the parameter on every row, and the PLDzFunNzRaport1 and
			// PLDzFunNzRaport2 columns carry the texts from FKDziennikiFunkcje.
			string sql = @"SELECT	Fun.WzrDzRodz, Fun.NrFunkcji, @0 SyJezyka, Jez.DzFunNzRaport1, Jez.DzFunNzRaport2, Jez.OperZaloz, Jez.DataCzasZaloz, Jez.Oper, Jez.DataCzas, Fun.DzFunNzRaport1 PLDzFunNzRaport1, Fun.DzFunNzRaport2 PLDzFunNzRaport2
FROM	FKDziennikiFunkcjeJez Jez
RIGHT OUTER JOIN	FKDziennikiFunkcje Fun
	ON	Jez.WzrDzRodz = Fun.WzrDzRodz
	AND Jez.NrFunkcji = Fun.NrFunkcji
	AND	Jez.SyJezyka = @0";

			// The result goes into dt's DataSet under dt's own table name, so dt must already
			// belong to a DataSet. A null syJezyka throws at .Length.
			baza.PolDajDS_DA(sql
				, dt.TableName
				, dt.DataSet
				, syJezyka, DbType.AnsiString, syJezyka.Length
			);
		}
		#endregion
	}
}
