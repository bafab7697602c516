/*
 * Reads and writes rows of the FKRozrachunkiWzorceSzablony table, each identified by six key
 * columns (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, NrKolWyd, NrWierszaWyd). Every static and
 * instance method goes through the shared DostepBd and Uprawnienia, so SetBaza and SetUprawnienia
 * must be called before any of them. Reads either fill a named table in a DataSet or become an
 * instance through DataRow2FKRozrachunkiWzorceSzablony. Writes pass a flat object array to PolBezW
 * in which every SQL parameter takes three slots: the value, or DBNull for null; its DbType; and a
 * size. Bulk helpers join to FKRozrachunkiFunkcje, or delete and copy whole groups of rows at
 * once.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
	/// <summary>
	/// An instance holds the eleven columns of one table row, while the static members do the table
	/// access and searches.
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKRozrachunkiWzorceSzablony : IKlasaDziedzinowa
	{
		/// <summary>
		/// Shared by every method of the class; it stays null until SetBaza runs, and any query
		/// made before that throws NullReferenceException.
		/// </summary>
		private static DostepBd baza;
		/// <summary>
		/// Its Login is written as the operator by Dopisz, Modyfikuj, Usun and KopiujSzablony, and
		/// it is dereferenced without a null check, so it must be set before those calls.
		/// </summary>
		private static Uprawnienia upr;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }


		/// <summary>
		/// The first six fields form the key that DajObiekt, CzyIstnieje, Modyfikuj, Usun and
		/// SzukajPozWDT match on. Although they are int?, the numeric ones are sent to the database
		/// as Int16 with size 2.
		/// </summary>
		public int? okresO;
		public string operat;
		public string wzrRozrSymb;
		public string wzrRozrRodz;
		public int? nrKolWyd;
		public int? nrWierszaWyd;
		/// <summary>
		/// Together with wzrRozrRodz, this joins the row to FKRozrachunkiFunkcje in the query
		/// helpers further down.
		/// </summary>
		public int? nrFunkcji;
		/// <summary>
		/// These four fields record who created and last changed the row and when. Dopisz ignores
		/// them and takes the login from upr and the time from GetDate() on the server.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Copies every argument as given, with no checks, so a null key part is later sent as
		/// DBNull.
		/// </summary>
		public FKRozrachunkiWzorceSzablony(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, int? nrKolWyd, int? nrWierszaWyd, int? nrFunkcji, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.operat = operat;
			this.wzrRozrSymb = wzrRozrSymb;
			this.wzrRozrRodz = wzrRozrRodz;
			this.nrKolWyd = nrKolWyd;
			this.nrWierszaWyd = nrWierszaWyd;
			this.nrFunkcji = nrFunkcji;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		/// <summary>
		/// DataRow2FKRozrachunkiWzorceSzablony uses this constructor and then fills the fields one
		/// at a time.
		/// </summary>
		public FKRozrachunkiWzorceSzablony()
		{
		}

		/// <summary>
		/// Loads every row into ds under the table name FKRozrachunkiWzorceSzablony, then sets the
		/// six-column primary key so that Rows.Find can be used. Setting the key throws if the
		/// loaded rows contain duplicate or null key values.
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select okresO, operat, wzrRozrSymb, wzrRozrRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceSzablony", "FKRozrachunkiWzorceSzablony", ds);
			ds.Tables["FKRozrachunkiWzorceSzablony"].PrimaryKey = new DataColumn[]{ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["OkresO"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["Operat"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["WzrRozrSymb"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["WzrRozrRodz"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["NrKolWyd"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["NrWierszaWyd"]};
			return ds;
		}

		/// <summary>
		/// Returns the row with this exact key, or null when none exists. Because a null key part
		/// is compared with = DBNull, under standard SQL null comparison a null in any key part
		/// finds nothing.
		/// </summary>
		public static FKRozrachunkiWzorceSzablony DajObiekt(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, int? nrKolWyd, int? nrWierszaWyd)
		{
			DostepBd b = baza;
			String sql = "select okresO, operat, wzrRozrSymb, wzrRozrRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceSzablony where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5";
			// Each key part becomes a triple. For example, operat "AB" gives ("AB", AnsiString,
			// 2), okresO 3 gives (3, Int16, 2), and a null value gives (DBNull, type, 1).
			System.Data.DataTable tabela = b.PolDajDT_DA(sql, new object[]{okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2});
			FKRozrachunkiWzorceSzablony x = null;
			// Only the first row is used, since the full key selects at most one row.
			if(tabela.Rows.Count > 0) x = FKRozrachunkiWzorceSzablony.DataRow2FKRozrachunkiWzorceSzablony(tabela.Rows[0]);
			return x;
		}

		public static Boolean CzyIstnieje(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, int? nrKolWyd, int? nrWierszaWyd)
		{
			DostepBd b = baza;
			String sql = "select count(*) from FKRozrachunkiWzorceSzablony where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3 AND NrKolWyd=@4 AND NrWierszaWyd=@5";
			// The same six-part filter as DajObiekt, but counted, so a null key part also counts
			// zero here and the method returns false.
			int liczbaRobocza = (int)(b.PolDajInt(sql, new object[]{okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2}));
			return liczbaRobocza > 0;
		}

		public Boolean Dopisz()
		{
			DostepBd b = baza;
			String sql = "insert into FKRozrachunkiWzorceSzablony(OkresO, Operat, WzrRozrSymb, WzrRozrRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())";
			b.PolBezW(sql, new object[]{okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2, nrFunkcji == null ? (object)DBNull.Value : nrFunkcji, System.Data.DbType.Int16, nrFunkcji == null ? 1 : 2, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length});
			return true;
		}

		public Boolean Modyfikuj()
		{
			DostepBd b = baza;
			String sql = "update FKRozrachunkiWzorceSzablony set OkresO=@0, Operat=@1, WzrRozrSymb=@2, WzrRozrRodz=@3, NrKolWyd=@4, NrWierszaWyd=@5, NrFunkcji=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operat=@11 and WzrRozrSymb=@12 and WzrRozrRodz=@13 and NrKolWyd=@14 and NrWierszaWyd=@15";
			// DateTime values travel with size 4, and the Int16 key values with size 2.
			b.PolBezW(sql, new object[]{okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2, nrFunkcji == null ? (object)DBNull.Value : nrFunkcji, System.Data.DbType.Int16, nrFunkcji == null ? 1 : 2, operZaloz == null ? (object)DBNull.Value : operZaloz, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? (object)DBNull.Value : dataCzasZaloz, System.Data.DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2});
			return true;
		}

		/// <summary>
		/// Stamps the row with the current login through Modyfikuj and only then deletes it, so
		/// both statements run inside the same transaction.
		/// </summary>
		public Boolean Usun()
		{
			baza.OtworzPolaczenie();
			// Only when this returns true does Usun commit or roll back and close the connection
			// itself. When it returns false, Usun does neither.
			bool CzyTransakcja = baza.OtworzTransakcje();
			this.oper = upr.Login;
			this.dataCzas = System.DateTime.Now;
			try
			{
				// An update that fails here skips the delete and reaches the catch block below.
				this.Modyfikuj();
				DostepBd b = baza;
				String sql = "delete from FKRozrachunkiWzorceSzablony where OkresO=@0 and Operat=@1 and WzrRozrSymb=@2 and WzrRozrRodz=@3 and NrKolWyd=@4 and NrWierszaWyd=@5 ";
				b.PolBezW(sql, new object[]{okresO == null ? (object)DBNull.Value : okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operat == null ? (object)DBNull.Value : operat, System.Data.DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? (object)DBNull.Value : wzrRozrSymb, System.Data.DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, System.Data.DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, nrKolWyd == null ? (object)DBNull.Value : nrKolWyd, System.Data.DbType.Int16, nrKolWyd == null ? 1 : 2, nrWierszaWyd == null ? (object)DBNull.Value : nrWierszaWyd, System.Data.DbType.Int16, nrWierszaWyd == null ? 1 : 2});
				if(CzyTransakcja) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
			}
			catch (Exception e)
			{
				// Rolling back undoes the stamping update as well as any partial delete, and then
				// the exception propagates to the caller.
				if(CzyTransakcja) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
				throw e;
			}
			return true;
		}

		/// <summary>
		/// Each column is parsed inside its own try block, so a missing column or an unparsable
		/// value leaves just that field null while the rest are still filled. Numbers go through
		/// ToString and Int32.Parse, so a smallint 5 becomes "5" and then 5. Dates are parsed from
		/// their string form with DateTime.Parse. The outer catch returns null.
		/// </summary>
		public static FKRozrachunkiWzorceSzablony DataRow2FKRozrachunkiWzorceSzablony(DataRow dr)
		{
			try
			{
				FKRozrachunkiWzorceSzablony x = new FKRozrachunkiWzorceSzablony();
				try { x.okresO = dr.IsNull("OkresO") ? (int?)null : Int32.Parse(dr["OkresO"].ToString()); }
				catch {}
				try { x.operat = dr.IsNull("Operat") ? null : dr["Operat"].ToString(); }
				catch {}
				try { x.wzrRozrSymb = dr.IsNull("WzrRozrSymb") ? null : dr["WzrRozrSymb"].ToString(); }
				catch {}
				try { x.wzrRozrRodz = dr.IsNull("WzrRozrRodz") ? null : dr["WzrRozrRodz"].ToString(); }
				catch {}
				try { x.nrKolWyd = dr.IsNull("NrKolWyd") ? (int?)null : Int32.Parse(dr["NrKolWyd"].ToString()); }
				catch {}
				try { x.nrWierszaWyd = dr.IsNull("NrWierszaWyd") ? (int?)null : Int32.Parse(dr["NrWierszaWyd"].ToString()); }
				catch {}
				try { x.nrFunkcji = dr.IsNull("NrFunkcji") ? (int?)null : Int32.Parse(dr["NrFunkcji"].ToString()); }
				catch {}
				try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
				catch {}
				try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
				catch {}
				try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
				catch {}
				try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
				catch {}
				return x;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Scans dt linearly and returns the index of the first row whose six key columns, compared
		/// as strings, equal x's key, or -1 if there is none or x is null. A null int? prints as
		/// "", which equals a DBNull cell. The four string key fields must be non-null, because
		/// ToString is called on them outside any try block.
		/// </summary>
		public static int SzukajPozWDT(FKRozrachunkiWzorceSzablony x, DataTable dt)
		{
			if (x != null)
			{
				int i = 0;
				while(i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["Operat"].ToString() != x.operat.ToString() || dt.Rows[i]["WzrRozrSymb"].ToString() != x.wzrRozrSymb.ToString() || dt.Rows[i]["WzrRozrRodz"].ToString() != x.wzrRozrRodz.ToString() || dt.Rows[i]["NrKolWyd"].ToString() != x.nrKolWyd.ToString() || dt.Rows[i]["NrWierszaWyd"].ToString() != x.nrWierszaWyd.ToString())) i++;
				if (i != dt.Rows.Count) return i;
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// Returns the first row whose cell in nazwaKolumny prints as wartKolumny, converted to an
		/// object; for example ("NrKolWyd", "3", dt). An unknown column name throws inside the try
		/// block, so it gives null, the same as no match.
		/// </summary>
		public static FKRozrachunkiWzorceSzablony SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i = 0;
				while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
				if (i == dt.Rows.Count) return null;
				return DataRow2FKRozrachunkiWzorceSzablony(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}
		#region I_Metody
		/// <summary>
		/// The IKlasaDziedzinowa members ignore klucz and return fixed values (null, false and
		/// empty strings), so objects of this type cannot be fetched, checked or described by key
		/// through that interface.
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


        /// <summary>
        /// Works like DajWszystko but is limited to one OkresO, sent here as Int32 with size 4. The
        /// primary key is set after the fill, with the same duplicate and null rules.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select okresO, operat, wzrRozrSymb, wzrRozrRodz, nrKolWyd, nrWierszaWyd, nrFunkcji, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiWzorceSzablony where OkresO=@0", "FKRozrachunkiWzorceSzablony", ds, new object[] { okresO, DbType.Int32, 4 });
            ds.Tables["FKRozrachunkiWzorceSzablony"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["OkresO"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["Operat"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["WzrRozrSymb"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["WzrRozrRodz"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["NrKolWyd"], ds.Tables["FKRozrachunkiWzorceSzablony"].Columns["NrWierszaWyd"] };

            return ds;
        }
        /// <summary>
        /// Uzupełnia DataSet o zakresie okresów określonym jako wartość całkowita, odpowiedniego modelu
        /// </summary>
        public static void DajWszystkoOkresOMod(int okresO, string operator_, string wzrRozrRodz, DataSet ds)
        { 
            // A null operator_ becomes the empty string so that .Length can be read, and the
            // filter then matches only rows whose Operat is empty.
            if(operator_ == null) operator_ = string.Empty;

            // The inner join drops rows that have no matching function for the same kind and
            // number, and it adds the RozrFunFunkcjaNz and TypKol columns. The @2 IS NULL test
            // makes the kind optional: a null wzrRozrRodz returns every kind, sorted by kind,
            // symbol, column number and row number.
            String sql = @"SELECT	Wzr.OkresO, Wzr.Operat, Wzr.WzrRozrSymb, Wzr.WzrRozrRodz, Wzr.NrKolWyd, Wzr.NrWierszaWyd, Wzr.NrFunkcji, Wzr.OperZaloz, Wzr.DataCzasZaloz, Wzr.Oper, Wzr.DataCzas, Fun.RozrFunFunkcjaNz RozrFunFunkcjaNz, Fun.TypKol
FROM	FKRozrachunkiWzorceSzablony Wzr
INNER JOIN	FKRozrachunkiFunkcje Fun
	ON	Fun.WzrRozrRodz = Wzr.WzrRozrRodz
	AND	Fun.NrFunkcji = Wzr.NrFunkcji
WHERE	OkresO = @0
	AND	Operat = @1
    AND (@2 IS NULL
        OR Wzr.WzrRozrRodz = @2)
ORDER BY    Wzr.WzrRozrRodz, Wzr.WzrRozrSymb, Wzr.NrKolWyd, Wzr.NrWierszaWyd";
            // No primary key is set on the filled table, unlike in DajWszystko.
            baza.PolDajDS_DA(sql, "FKRozrachunkiWzorceSzablony", ds, new object[]{ okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length });
        }

        /// <summary>
        /// Uzupełnia DataSet dla zadanych parametrów wg tabeli odpowiadającej obiektowi DSWzorceWydrukowRozr 
        /// </summary>
        public static void DajWszystkoOkresOWzorzec(int okresO, string WzrRozrSymb, string operator_, string WzrRozrRodz, DSWzorceWydrukowRozr ds)
        {
            // As in DajWszystkoOkresOMod, a null operator_ becomes the empty string.
            if (operator_ == null) operator_ = string.Empty;

            // All four filters are required here, and the join also adds both report-name columns.
            // Rows come back in column-then-row order for a single pattern.
            String sql = @"SELECT	Rozr.OkresO, Rozr.Operat, Rozr.WzrRozrSymb, Rozr.WzrRozrRodz, Rozr.NrKolWyd, Rozr.NrWierszaWyd, Rozr.NrFunkcji, Rozr.OperZaloz, Rozr.DataCzasZaloz, Rozr.Oper, Rozr.DataCzas, Fun.RozrFunFunkcjaNz RozrFunFunkcjaNz, Fun.RozrFunNzRaport1, Fun.RozrFunNzRaport2, Fun.TypKol
FROM	FKRozrachunkiWzorceSzablony Rozr
INNER JOIN	FKRozrachunkiFunkcje Fun
	ON	Fun.WzrRozrRodz = Rozr.WzrRozrRodz
	AND	Fun.NrFunkcji = Rozr.NrFunkcji
WHERE	Rozr.OkresO = @0
	AND	Rozr.Operat = @1
    AND Rozr.WzrRozrSymb = @2
    AND Rozr.WzrRozrRodz = @3
ORDER BY    Rozr.NrKolWyd, Rozr.NrWierszaWyd";
            // WzrRozrSymb and WzrRozrRodz must be non-null, since their Length is read directly.
            // The table name comes from the typed dataset rather than from a string literal.
            baza.PolDajDS_DA(sql, ds.FKRozrachunkiWzorceSzablony.TableName, ds, new object[] { okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, WzrRozrSymb, DbType.AnsiString, WzrRozrSymb.Length, WzrRozrRodz, DbType.AnsiString, WzrRozrRodz.Length});
        }

        /// <summary>
        /// Deletes every row of one pattern for one operator, across all column and row numbers, in
        /// a single statement. Unlike Usun, it opens no transaction and stamps nothing.
        /// </summary>
        public static void UsunSzablonyDlaWzorca(int okresO, string WzrRozrSymb, string WzrRozrRodz, string operator_)
        {
            // Turning null into the empty string means a null operator_ deletes only rows whose
            // Operat is empty.
            if (operator_ == null) operator_ = string.Empty;
            String sql = @"DELETE	FROM FKRozrachunkiWzorceSzablony	
WHERE	OkresO = @0
	AND	WzrRozrSymb = @1
	AND	WzrRozrRodz = @2
    AND Operat = @3";
            baza.PolBezW(sql, new object[] { okresO, DbType.Int16, 2, WzrRozrSymb, DbType.AnsiString, WzrRozrSymb.Length, WzrRozrRodz, DbType.AnsiString, WzrRozrRodz.Length, operator_, DbType.AnsiString, operator_.Length });
        }

        public static void KopiujSzablony(int okresOZrodlo, string WzrRozrSymbZrodlo, string WzrRozrRodzZrodlo, string operatorZrodlo, int okresOCel, string WzrRozrSymbCel, string WzrRozrRodzCel, string operatorCel)
        {
            String sql = @"INSERT	INTO FKRozrachunkiWzorceSzablony (OkresO, Operat, WzrRozrSymb, WzrRozrRodz, NrKolWyd, NrWierszaWyd, NrFunkcji, OperZaloz, DataCzasZaloz, Oper, DataCzas)
SELECT	@4, @7, @5, @6, NrKolWyd, NrWierszaWyd, NrFunkcji, @8, GETDATE(), @8, GETDATE()
FROM	FKRozrachunkiWzorceSzablony
WHERE	OkresO = @0
	AND	WzrRozrSymb = @1
	AND	WzrRozrRodz = @2
    AND Operat = @3";
            // Both periods are sent as Int32 with size 4, while the single-row methods use Int16.
            baza.PolBezW(sql, new object[] { okresOZrodlo, DbType.Int32, 4, WzrRozrSymbZrodlo, DbType.AnsiString, WzrRozrSymbZrodlo.Length, WzrRozrRodzZrodlo, DbType.AnsiString, WzrRozrRodzZrodlo.Length, operatorZrodlo, DbType.AnsiString, operatorZrodlo.Length
            , okresOCel, DbType.Int32, 4, WzrRozrSymbCel, DbType.AnsiString, WzrRozrSymbCel.Length, WzrRozrRodzCel, DbType.AnsiString, WzrRozrRodzCel.Length, operatorCel, DbType.AnsiString, operatorCel.Length
            , upr.Login, DbType.AnsiString, upr.Login.Length});
        }
	}
}
