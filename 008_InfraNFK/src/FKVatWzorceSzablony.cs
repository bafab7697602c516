/*
 * Maps rows of the FKVatWzorceSzablony table to objects and DataSets, and runs single-row inserts,
 * updates and deletes plus whole-pattern deletes and copies on that table. Each row is keyed by
 * period, operator, pattern symbol, pattern kind, column number and row number. All SQL goes
 * through the static DostepBd set by SetBaza, and the audit columns take the login from the static
 * Uprawnienia set by SetUprawnienia, so both setters must run before the members that use them.
 * Reads either fill a DataSet table or turn one DataRow into an object through
 * DataRow2FKVatWzorceSzablony, which the lookup helpers reuse. Parameters travel as flat Object
 * arrays of value, DbType and size triples, in the order of the @ placeholders.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

/* WZORZEC EWIDENCJONOWANIA VAT - SZABLONY*/
namespace Infra.NFK
{
	/// <summary>
	/// One instance holds one row, while the static members act on the table as a whole and share
	/// the connection and login held in the two static fields.
	/// </summary>
	[Infra.Formy.InitDb]
	[Infra.Formy.InitUpr]
	public class FKVatWzorceSzablony : IKlasaDziedzinowa
	{
		/// <summary>
		/// The first six fields form the key used in every WHERE clause of this class; a null key
		/// field is sent as DBNull, and because "= NULL" matches nothing in SQL comparisons, such a
		/// key finds no row.
		/// </summary>
		public Int32? okresO;
		public String operat;
		public String wzrVatSymb;
		public String wzrVatRodz;
		public Int32? nrKolWyd;
		public Int32? nrWierszaWyd;
		public Int32? nrFunkcji;
		/// <summary>
		/// operZaloz and dataCzasZaloz hold who created the row and when, oper and dataCzas the
		/// last change; Dopisz fills all four from the login and the server clock rather than from
		/// these fields.
		/// </summary>
		public String operZaloz;
		public DateTime? dataCzasZaloz;
		public String oper;
		public DateTime? dataCzas;
		//PK(okresO,operat,wzrVatSymb,wzrVatRodz,nrKolWyd,nrWierszaWyd);

		private static DostepBd baza = null;
		/// <summary>
		/// Only Login is read, by Dopisz, Modyfikuj, Usun and KopiujSzablony.
		/// </summary>
		private static Uprawnienia upr = null;

		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}

		public FKVatWzorceSzablony(Int32? okresO,String operat,String wzrVatSymb,String wzrVatRodz,Int32? nrKolWyd,Int32? nrWierszaWyd,Int32? nrFunkcji,String operZaloz,DateTime? dataCzasZaloz,String oper,DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.operat = operat;
			this.wzrVatSymb = wzrVatSymb;
			this.wzrVatRodz = wzrVatRodz;
			this.nrKolWyd = nrKolWyd;
			this.nrWierszaWyd = nrWierszaWyd;
			this.nrFunkcji = nrFunkcji;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public FKVatWzorceSzablony()
		{
		}

		/// <summary>
		/// Loads the whole table into ds under the name FKVatWzorceSzablony, then declares the six
		/// key columns as its primary key so rows can be looked up with Rows.Find. Setting the key
		/// throws if the loaded data holds duplicate or null key values. The names here differ in
		/// case from the select list, and DataColumnCollection falls back to a case-insensitive
		/// match when no exact one exists.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, operat, wzrVatSymb, wzrVatRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatWzorceSzablony",
				"FKVatWzorceSzablony",
				ds);
			ds.Tables["FKVatWzorceSzablony"].PrimaryKey = new DataColumn[]
			{ 
				ds.Tables["FKVatWzorceSzablony"].Columns["OkresO"],
				ds.Tables["FKVatWzorceSzablony"].Columns["Operat"],
				ds.Tables["FKVatWzorceSzablony"].Columns["WzrVatSymb"],
				ds.Tables["FKVatWzorceSzablony"].Columns["WzrVatRodz"],
				ds.Tables["FKVatWzorceSzablony"].Columns["NrKolWyd"],
				ds.Tables["FKVatWzorceSzablony"].Columns["NrWierszaWyd"]
			};
			return ds;
		}

		/// <summary>
		/// Returns the row with the given key as an object, or null when no row matches; if several
		/// matched, only the first would be used. Nullable ints go as Int16 with size 2, strings as
		/// AnsiString with their length, and a null as DBNull with size 1, so operat "AB" becomes
		/// the triple "AB", AnsiString, 2.
		/// </summary>
		public static FKVatWzorceSzablony DajObiekt(Int32? okresO,String operat,String wzrVatSymb,String wzrVatRodz,Int32? nrKolWyd,Int32? nrWierszaWyd)
		{
			DostepBd b = baza;
			String sqlString = "select okresO, operat, wzrVatSymb, wzrVatRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatWzorceSzablony where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5";
			Object[] o = new Object[]
			{
				okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
				operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
				wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
				wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
				nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
				nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1,
			};
			DataTable dt = b.PolDajDT_DA(sqlString, o);
			FKVatWzorceSzablony x = null;
			if (dt.Rows.Count > 0)
			{
				x = DataRow2FKVatWzorceSzablony(dt.Rows[0]);
			}
			return x;
		}

		/// <summary>
		/// Binds the key exactly as DajObiekt does but counts rows, so it answers whether the row
		/// exists without building an object.
		/// </summary>
		public static bool CzyIstnieje(Int32? okresO,String operat,String wzrVatSymb,String wzrVatRodz,Int32? nrKolWyd,Int32? nrWierszaWyd)
		{
			DostepBd b = baza;
			String sqlString = "select count(*) from FKVatWzorceSzablony where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5";
			Object[] o = new Object[]
			{
				okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
				operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
				wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
				wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
				nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
				nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1,
			};
			return b.PolDajInt(sqlString, o) > 0;
		}

		public bool Dopisz()
		{
			DostepBd b = baza;
			String sqlString = "insert into FKVatWzorceSzablony(OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())";
			Object[] o = new Object[]
			{
				okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
				operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
				wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
				wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
				nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
				nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1,
				nrFunkcji.HasValue ? (Object)nrFunkcji : DBNull.Value, DbType.Int16, nrFunkcji.HasValue ? 2 : 1,
				upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length
			};
			b.PolBezW(sqlString, o);
			return true;
		}

		/// <summary>
		/// Writes every column back to the row found by the current key values. Since the SET and
		/// WHERE key values come from the same fields, the key itself never changes here. Oper is
		/// set to upr.Login and DataCzas to the server time, while OperZaloz and DataCzasZaloz are
		/// written from the fields, so an object whose creation fields were never loaded overwrites
		/// them with NULL.
		/// </summary>
		public bool Modyfikuj()
		{
			DostepBd b = baza;
			String sqlString = "update FKVatWzorceSzablony set OkresO=@0, Operat=@1, WzrVatSymb=@2, WzrVatRodz=@3, NrKolWyd=@4, NrWierszaWyd=@5, NrFunkcji=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operat=@11 and WzrVatSymb=@12 and WzrVatRodz=@13 and NrKolWyd=@14 and NrWierszaWyd=@15";
			Object[] o = new Object[]
			{
				okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
				operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
				wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
				wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
				nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
				nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1,
				nrFunkcji.HasValue ? (Object)nrFunkcji : DBNull.Value, DbType.Int16, nrFunkcji.HasValue ? 2 : 1,
				operZaloz != null ? (Object)operZaloz : DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length,
				dataCzasZaloz.HasValue ? (Object)dataCzasZaloz : DBNull.Value, DbType.DateTime, dataCzasZaloz.HasValue ? 4 : 1,
				upr.Login, DbType.AnsiString, upr.Login.Length,
				okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
				operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
				wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
				wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
				nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
				nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1
			};
			b.PolBezW(sqlString, o);
			return true;
		}

		/// <summary>
		/// Deletes this row inside a transaction opened first. Commit and closing of the connection
		/// happen here only when OtworzTransakcje returned true; when it returned false, Usun
		/// neither commits, rolls back nor closes.
		/// </summary>
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			bool czyTrans = baza.OtworzTransakcje();
			// Stamps the deleting login on the object before the update, so the row carries it as
			// Oper at the moment it is removed.
			this.oper = upr.Login;
			this.dataCzas = DateTime.Now;
			try
			{
				// The update runs inside the same transaction as the delete, so the Oper and
				// DataCzas change and the removal succeed or fail together.
				this.Modyfikuj();
				DostepBd b = baza;
				String sqlString = "delete from FKVatWzorceSzablony where OkresO=@0 and Operat=@1 and WzrVatSymb=@2 and WzrVatRodz=@3 and NrKolWyd=@4 and NrWierszaWyd=@5 ";
				Object[] o = new Object[]
				{
					okresO.HasValue ? (Object)okresO : DBNull.Value, DbType.Int16, okresO.HasValue ? 2 : 1,
					operat != null ? (Object)operat : DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length,
					wzrVatSymb != null ? (Object)wzrVatSymb : DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length,
					wzrVatRodz != null ? (Object)wzrVatRodz : DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length,
					nrKolWyd.HasValue ? (Object)nrKolWyd : DBNull.Value, DbType.Int16, nrKolWyd.HasValue ? 2 : 1,
					nrWierszaWyd.HasValue ? (Object)nrWierszaWyd : DBNull.Value, DbType.Int16, nrWierszaWyd.HasValue ? 2 : 1
				};
				b.PolBezW(sqlString, o);
				if (czyTrans)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex)
			{
				// Wyjscie w trybie wyjatku zawsze konczy stan transakcji jako Rollback. 
				// Nie obslugujemy wyjatkow, po prostu przekazuemy je dalej.
				if (czyTrans)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Builds an object from a DataRow by reading each column through its text form: an Int16
		/// cell 5 becomes "5" and parses back to 5, and a DateTime goes through ToString and
		/// DateTime.Parse in the current culture. Each field has its own try, so a missing column
		/// or a value that does not parse leaves that field null while the others still load; the
		/// outer catch turns any other failure into null.
		/// </summary>
		public static FKVatWzorceSzablony DataRow2FKVatWzorceSzablony(DataRow dr)
		{
			try
			{ 
				FKVatWzorceSzablony x = new FKVatWzorceSzablony();
				try
				{
					x.okresO = dr.IsNull("OkresO")?
								(Int32?)null:
								Int32.Parse(dr["OkresO"].ToString());
				}
				catch {}
				try { x.operat = dr.IsNull("Operat")? null: dr["Operat"].ToString(); }
				catch {}
				try { x.wzrVatSymb = dr.IsNull("WzrVatSymb")? null: dr["WzrVatSymb"].ToString(); }
				catch {}
				try { x.wzrVatRodz = dr.IsNull("WzrVatRodz")? null: dr["WzrVatRodz"].ToString(); }
				catch {}
				try
				{
					x.nrKolWyd = dr.IsNull("NrKolWyd")?
								(Int32?)null:
								Int32.Parse(dr["NrKolWyd"].ToString());
				}
				catch {}
				try
				{
					x.nrWierszaWyd = dr.IsNull("NrWierszaWyd")?
								(Int32?)null:
								Int32.Parse(dr["NrWierszaWyd"].ToString());
				}
				catch {}
				try
				{
					x.nrFunkcji = dr.IsNull("NrFunkcji")?
								(Int32?)null:
								Int32.Parse(dr["NrFunkcji"].ToString());
				}
				catch {}
				try { x.operZaloz = dr.IsNull("OperZaloz")? null: dr["OperZaloz"].ToString(); }
				catch {}
				try
				{
					x.dataCzasZaloz = dr.IsNull("DataCzasZaloz")?
								(DateTime?)null:
								DateTime.Parse(dr["DataCzasZaloz"].ToString());
				}
				catch {}
				try { x.oper = dr.IsNull("Oper")? null: dr["Oper"].ToString(); }
				catch {}
				try
				{
					x.dataCzas = dr.IsNull("DataCzas")?
								(DateTime?)null:
								DateTime.Parse(dr["DataCzas"].ToString());
				}
				catch {}
				return x;
			}
			catch 
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the index of the first row of dt whose six key columns match x as text, or -1
		/// when x is null or no row matches. DBNull and a null Int32? both give an empty string, so
		/// a null numeric key field matches a DBNull cell. The string key fields of x must be set,
		/// because ToString is called on them directly.
		/// </summary>
		public static int SzukajPozWDT(FKVatWzorceSzablony x, DataTable dt)
		{
			if (x != null)
			{
				int i=0;
				while (i < dt.Rows.Count &&
					(dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
					dt.Rows[i]["Operat"].ToString() != x.operat.ToString() ||
					dt.Rows[i]["WzrVatSymb"].ToString() != x.wzrVatSymb.ToString() ||
					dt.Rows[i]["WzrVatRodz"].ToString() != x.wzrVatRodz.ToString() ||
					dt.Rows[i]["NrKolWyd"].ToString() != x.nrKolWyd.ToString() ||
					dt.Rows[i]["NrWierszaWyd"].ToString() != x.nrWierszaWyd.ToString()))
				{
					i++;
				}
				if (i != dt.Rows.Count)
                {
                    return i;
                }
                return -1;
			}
			return -1;
		}

		/// <summary>
		/// Finds the first row whose named column, as text, equals wartKolumny and converts it with
		/// DataRow2FKVatWzorceSzablony. Returns null when no row matches and also when the column
		/// does not exist, because the lookup exception is caught. A null wartKolumny never equals
		/// a cell's text, which is at least an empty string, so nothing is found.
		/// </summary>
		public static FKVatWzorceSzablony SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
		{
			try 
			{ 
				int i=0;
				while (i < dt.Rows.Count && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)) {i++;}
				if (i == dt.Rows.Count) 
					return null;
				return (FKVatWzorceSzablony.DataRow2FKVatWzorceSzablony(dt.Rows[i]));
			}
			catch 
			{
				return null;
			}
		}
		
		public IKlasaDziedzinowa I_PobierzObiekt(String klucz)
		{
			return null;
		}

		public bool I_SprawdzPoprawnosc(String klucz)
		{
			return false;
		}
		public String I_PobierzOpis(String klucz)
		{
			return "";
		}
		public String I_DajKlucz()
		{
			return "";
		}

        /// <summary>
        /// Works like DajWszystko restricted to one period, with the same primary key declared
        /// afterwards; the period is sent here as Int32 with size 4.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA(
                "select okresO, operat, wzrVatSymb, wzrVatRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatWzorceSzablony where OkresO=@0",
                "FKVatWzorceSzablony",
                ds,
                new Object[] { okresO, DbType.Int32, 4 });
            ds.Tables["FKVatWzorceSzablony"].PrimaryKey = new DataColumn[]
			{ 
				ds.Tables["FKVatWzorceSzablony"].Columns["OkresO"],
				ds.Tables["FKVatWzorceSzablony"].Columns["Operat"],
				ds.Tables["FKVatWzorceSzablony"].Columns["WzrVatSymb"],
				ds.Tables["FKVatWzorceSzablony"].Columns["WzrVatRodz"],
				ds.Tables["FKVatWzorceSzablony"].Columns["NrKolWyd"],
				ds.Tables["FKVatWzorceSzablony"].Columns["NrWierszaWyd"]
			};
            return ds;
        }

        /// <summary>
        /// Fills ds with the lines of one period and operator, joined to FKVatFunkcje for the
        /// function name and TypKol, ordered by kind, symbol, column and row. The inner join drops
        /// any line whose kind and function number have no entry in FKVatFunkcje, and no primary
        /// key is declared on the filled table.
        /// </summary>
        public static void DajWszystkoOkresOMod(int okresO, String operator_, String wzrVatRodz, DataSet ds)
        {
            // A null operator becomes an empty string so its Length can be taken; the filter then
            // matches Operat = '' rather than NULL.
            if (operator_ == null)
            {
                operator_ = String.Empty;
            }
            string sql =
@"SELECT	Vat.OkresO, Vat.Operat, Vat.WzrVatSymb, Vat.WzrVatRodz, Vat.NrKolWyd, Vat.NrWierszaWyd, Vat.NrFunkcji, Vat.OperZaloz, Vat.DataCzasZaloz, Vat.Oper, Vat.DataCzas, Fun.VatFunFunkcjaNz VatFunFunkcjaNz, Fun.TypKol
FROM	FKVatWzorceSzablony Vat
INNER JOIN	FKVatFunkcje Fun
	ON	Fun.WzrVatRodz = Vat.WzrVatRodz
	AND	Fun.NrFunkcji = Vat.NrFunkcji
WHERE	OkresO = @0
	AND	Operat = @1
    AND (@2 IS NULL
        OR Vat.WzrVatRodz = @2)
ORDER BY    Vat.WzrVatRodz, Vat.WzrVatSymb, Vat.NrKolWyd, Vat.NrWierszaWyd";
            // A null wzrVatRodz is sent as DBNull, which makes "@2 IS NULL" true so lines of every
            // kind come back; a value such as "R1" limits them to that kind.
            baza.PolDajDS_DA(sql, "FKVATWzorceSzablony", ds, new Object[] { okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, wzrVatRodz == null ? DBNull.Value : (Object)wzrVatRodz, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length });
        }

        /// <summary>
        /// Fills the FKVatWzorceSzablony table of the typed report DataSet with the lines of one
        /// pattern, including the two report names from FKVatFunkcje, ordered by column and then
        /// row. Unlike DajWszystkoOkresOMod, both wzrVatSymb and wzrVatRodz are required, since
        /// their Length is read and null is not accepted.
        /// </summary>
        public static void DajWszystkoOkresOWzorzec(int okresO, String wzrVatSymb, String operator_, String wzrVatRodz, NFK.ZarzadzanieRaportami.DSWzorceWydrukowEwVAT ds)
        {
            if (operator_ == null)
            {
                operator_ = String.Empty;
            }
            string sql =
@"SELECT	Vat.OkresO, Vat.Operat, Vat.WzrVatSymb, Vat.WzrVatRodz, Vat.NrKolWyd, Vat.NrWierszaWyd, Vat.NrFunkcji, Vat.OperZaloz, Vat.DataCzasZaloz, Vat.Oper, Vat.DataCzas, Fun.VatFunFunkcjaNz VatFunFunkcjaNz, Fun.VatFunNzRaport1, Fun.VatFunNzRaport2, Fun.TypKol
FROM	FKVatWzorceSzablony Vat
INNER JOIN	FKVatFunkcje Fun
	ON	Fun.WzrVatRodz = Vat.WzrVatRodz
	AND	Fun.NrFunkcji = Vat.NrFunkcji
WHERE	Vat.OkresO = @0
	AND	Vat.Operat = @1
    AND Vat.WzrVatSymb = @2
    AND Vat.WzrVatRodz = @3
ORDER BY    Vat.NrKolWyd, Vat.NrWierszaWyd";
            baza.PolDajDS_DA(sql, ds.FKVatWzorceSzablony.TableName, ds, new Object[] { okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length, wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length });
        }

        /// <summary>
        /// Deletes every line of one pattern, chosen by period, symbol, kind and operator, in a
        /// single statement. Unlike Usun it opens no transaction of its own and does not stamp Oper
        /// before deleting; wzrVatSymb and wzrVatRodz must not be null.
        /// </summary>
        public static void UsunSzablonyDlaWzorca(int okresO, String wzrVatSymb, String wzrVatRodz, String operator_)
        {
            if (operator_ == null)
            {
                operator_ = String.Empty;
            }
            string sql =
@"DELETE	FROM FKVatWzorceSzablony	
WHERE	OkresO = @0
	AND	WzrVatSymb = @1
	AND	WzrVatRodz = @2
    AND Operat = @3";
            baza.PolBezW(sql, new Object[] { okresO, DbType.Int16, 2, wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length, wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length, operator_, DbType.AnsiString, operator_.Length });
        }

        public static void KopiujSzablony(int okresOZrodlo, String wzrVatSymbZrodlo, String wzrVatRodzZrodlo, String operatorZrodlo, int okresOCel, String wzrVatSymbCel, String wzrVatRodzCel, String operatorCel)
        {
            string sql =
@"INSERT	INTO FKVatWzorceSzablony (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas)
SELECT	@4, @7, @5, @6, NrKolWyd, NrWierszaWyd, NrFunkcji, @8, GETDATE(), @8, GETDATE()
FROM	FKVatWzorceSzablony
WHERE	OkresO = @0
	AND	WzrVatSymb = @1
	AND	WzrVatRodz = @2
    AND Operat = @3";
            // Every string argument must be non-null because its Length is read, and both periods
            // are sent as Int32 with size 4.
            baza.PolBezW(sql, new Object[] { okresOZrodlo, DbType.Int32, 4, wzrVatSymbZrodlo, DbType.AnsiString, wzrVatSymbZrodlo.Length, wzrVatRodzZrodlo, DbType.AnsiString, wzrVatRodzZrodlo.Length, operatorZrodlo, DbType.AnsiString, operatorZrodlo.Length, okresOCel, DbType.Int32, 4, wzrVatSymbCel, DbType.AnsiString, wzrVatSymbCel.Length, wzrVatRodzCel, DbType.AnsiString, wzrVatRodzCel.Length, operatorCel, DbType.AnsiString, operatorCel.Length, upr.Login, DbType.AnsiString, upr.Login.Length});
        }
	}
}
