/*
 * Maps rows of the FKTPKObroty table to and from objects whose four-part key is OkresO, Rok, Mies
 * and Konto, and runs bulk operations on those rows. All database work goes through the static
 * baza and upr fields, which are shared by every instance, so SetBaza and SetUprawnienia must run
 * before any other member is called. Single-row reads come back as objects through
 * DataRow2FKTPKObroty, while the bulk readers fill DataSets or return arrays of Pomocnicze types.
 * Every write stamps Oper with upr.Login and sets DataCzas from the server clock, whatever the
 * object's own oper and dataCzas fields hold.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.Standardy;

namespace Infra.NFK
{
	/// <summary>
	/// Autouzupełniona klasa odwzorowująca wiersz w tabeli FKTPKObroty i na odwrót.
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKTPKObroty:IKlasaDziedzinowa
	{
		/// <summary>
		/// The nullable fields mirror the table columns one to one. The first four (okresO, rok,
		/// mies, konto) form the key used by DajObiekt, CzyIstnieje, Modyfikuj and Usun.
		/// </summary>
		public int? okresO;
		public int? rok;
		public int? mies;
		public string konto;
		public int? poziom;
		public bool? kontoDekret;
		public decimal? obrotyWN;
		public decimal? obrotyMA;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Static and shared by all instances and threads. Any method called before SetBaza fails
		/// with a NullReferenceException on its first use of baza.
		/// </summary>
		static DostepBd baza=null;
		/// <summary>
		/// Supplies Login for the Oper column on every write, so SetUprawnienia must also run
		/// before Dopisz, Modyfikuj, Usun and the bulk writers.
		/// </summary>
		static Uprawnienia upr=null;
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }
		public FKTPKObroty(int? okresO, int? rok, int? mies, string konto, int? poziom, bool? kontoDekret, decimal? obrotyWN, decimal? obrotyMA, string oper, DateTime? dataCzas) {
			this.okresO=okresO;
			this.rok=rok;
			this.mies=mies;
			this.konto=konto;
			this.poziom=poziom;
			this.kontoDekret=kontoDekret;
			this.obrotyWN=obrotyWN;
			this.obrotyMA=obrotyMA;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}
		public FKTPKObroty() {}
		public static DataSet DajWszystko(DataSet ds) {
			baza.PolDajDS_DA("select okresO, rok, mies, konto, poziom, kontoDekret, obrotyWN, obrotyMA, oper, dataCzas from FKTPKObroty", "FKTPKObroty", ds);
			// The key columns are looked up as "OkresO" and so on while the query returns
			// "okresO". DataColumnCollection falls back to a case-insensitive match, so these
			// still resolve. The composite key lets callers use Rows.Find on the four values and
			// keeps merges matching by row.
			ds.Tables["FKTPKObroty"].PrimaryKey=new DataColumn[] { ds.Tables["FKTPKObroty"].Columns["OkresO"], ds.Tables["FKTPKObroty"].Columns["Rok"], ds.Tables["FKTPKObroty"].Columns["Mies"], ds.Tables["FKTPKObroty"].Columns["Konto"] };
			return ds;
		}
		public static FKTPKObroty DajObiekt(int? okresO, int? rok, int? mies, string konto) {
			// Each parameter is a triple of value, DbType and size. A null value is sent as DBNull
			// with size 1, an Int16 uses 2, and a string uses its length, so an account "201-01"
			// goes with size 6.
			DataTable dt=baza.PolDajDT_DA("select okresO, rok, mies, konto, poziom, kontoDekret, obrotyWN, obrotyMA, oper, dataCzas from FKTPKObroty where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3",
				(object)okresO??DBNull.Value, DbType.Int16, (object)okresO==null?1:2,
				(object)rok??DBNull.Value, DbType.Int16, (object)rok==null?1:2,
				(object)mies??DBNull.Value, DbType.Int16, (object)mies==null?1:2,
				(object)konto??DBNull.Value, DbType.AnsiString, (object)konto==null?1:konto.Length);
			FKTPKObroty x=null;
			// Only the first row is used. The key is meant to identify one row, and null is
			// returned when none matches.
			if (dt.Rows.Count>0) x=FKTPKObroty.DataRow2FKTPKObroty(dt.Rows[0]);
			return x;
		}
		public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string konto) {
			// Gives true when count(*) is above zero. It builds the same parameter set as
			// DajObiekt but does not load the row.
			return baza.PolDajInt("select count(*) from FKTPKObroty where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3",
				(object)okresO??DBNull.Value, DbType.Int16, (object)okresO==null?1:2,
				(object)rok??DBNull.Value, DbType.Int16, (object)rok==null?1:2,
				(object)mies??DBNull.Value, DbType.Int16, (object)mies==null?1:2,
				(object)konto??DBNull.Value, DbType.AnsiString, (object)konto==null?1:konto.Length)>0;
		}
		public  bool Dopisz() {
			// DataCzas comes from the server's GetDate() and Oper from upr.Login, so the object's
			// oper and dataCzas fields are not written. There are nine parameters for ten columns
			// because the date needs none.
			baza.PolBezW("insert into FKTPKObroty(OkresO, Rok, Mies, Konto, Poziom, KontoDekret, ObrotyWN, ObrotyMA, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate())",
				(object)okresO??DBNull.Value, DbType.Int16, (object)okresO==null?1:2,
				(object)rok??DBNull.Value, DbType.Int16, (object)rok==null?1:2,
				(object)mies??DBNull.Value, DbType.Int16, (object)mies==null?1:2,
				(object)konto??DBNull.Value, DbType.AnsiString, (object)konto==null?1:konto.Length,
				(object)poziom??DBNull.Value, DbType.Int16, (object)poziom==null?1:2,
				(object)kontoDekret??DBNull.Value, DbType.Boolean, (object)kontoDekret==null?1:1,
                new Paczka((object)obrotyWN??DBNull.Value, 12, 2), DbType.Decimal, 5,
                new Paczka((object)obrotyMA??DBNull.Value, 12, 2), DbType.Decimal, 5,
				upr.Login, DbType.AnsiString, upr.Login.Length);
			// Returns true whenever PolBezW returns; failures surface only as exceptions from that
			// call.
			return true;
		}
		public  bool Modyfikuj() {
			// The key in the WHERE clause comes from the same fields as the SET clause. An update
			// therefore rewrites a row in place and cannot move it to a new key; changing a key
			// needs a delete followed by a Dopisz.
			baza.PolBezW("update FKTPKObroty set OkresO=@0, Rok=@1, Mies=@2, Konto=@3, Poziom=@4, KontoDekret=@5, ObrotyWN=@6, ObrotyMA=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Rok=@10 and Mies=@11 and Konto=@12",
				(object)okresO??DBNull.Value, DbType.Int16, (object)okresO==null?1:2,
				(object)rok??DBNull.Value, DbType.Int16, (object)rok==null?1:2,
				(object)mies??DBNull.Value, DbType.Int16, (object)mies==null?1:2,
				(object)konto??DBNull.Value, DbType.AnsiString, (object)konto==null?1:konto.Length,
				(object)poziom??DBNull.Value, DbType.Int16, (object)poziom==null?1:2,
				(object)kontoDekret??DBNull.Value, DbType.Boolean, (object)kontoDekret==null?1:1,
                new Paczka((object)obrotyWN??DBNull.Value, 12, 2), DbType.Decimal, 5,
                new Paczka((object)obrotyMA??DBNull.Value, 12, 2), DbType.Decimal, 5,
				upr.Login, DbType.AnsiString, upr.Login.Length,
				(object)okresO??DBNull.Value, DbType.Int16, (object)okresO==null?1:2,
				(object)rok??DBNull.Value, DbType.Int16, (object)rok==null?1:2,
				(object)mies??DBNull.Value, DbType.Int16, (object)mies==null?1:2,
				(object)konto??DBNull.Value, DbType.AnsiString, (object)konto==null?1:konto.Length
				);
			return true;
		}
		public  bool Usun() {
            // The update and the delete must succeed or fail together, so both run on one
            // connection inside a transaction.
            baza.OtworzPolaczenie();
            // The transaction is committed and the connection closed only when czyTransakcja is
            // true. When it is false, finishing the work is left to whoever opened the
            // transaction.
            bool czyTransakcja = baza.OtworzTransakcje();
            // These assignments only refresh the in-memory object. Modyfikuj itself writes
            // upr.Login and the server time to the row.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The row is updated first so its Oper and DataCzas carry the deleting user and
                // time just before it is removed.
                Modyfikuj();
                baza.PolBezW("delete from FKTPKObroty where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 ",
                    (object)okresO ?? DBNull.Value, DbType.Int16, (object)okresO == null ? 1 : 2,
                    (object)rok ?? DBNull.Value, DbType.Int16, (object)rok == null ? 1 : 2,
                    (object)mies ?? DBNull.Value, DbType.Int16, (object)mies == null ? 1 : 2,
                    (object)konto ?? DBNull.Value, DbType.AnsiString, (object)konto == null ? 1 : konto.Length
                    );
                if (czyTransakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolls back only the transaction this call opened, then rethrows so the caller
                // still sees the failure.
                if (czyTransakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
			return true;
		}
		public static FKTPKObroty DataRow2FKTPKObroty(DataRow dr) {
			try {
				FKTPKObroty o=new FKTPKObroty();
				// Each column is parsed in its own try block. A value that fails to parse leaves
				// only that field null and does not lose the rest of the row. Values go through
				// ToString and Parse, so a smallint 3 becomes "3" and then 3.
				try { o.okresO=dr.IsNull("OkresO")?(int?)null:(int?)int.Parse(dr["OkresO"].ToString()); } catch {};
				try { o.rok=dr.IsNull("Rok")?(int?)null:(int?)int.Parse(dr["Rok"].ToString()); } catch {};
				try { o.mies=dr.IsNull("Mies")?(int?)null:(int?)int.Parse(dr["Mies"].ToString()); } catch {};
				try { o.konto=dr.IsNull("Konto")?null:dr["Konto"].ToString(); } catch {};
				try { o.poziom=dr.IsNull("Poziom")?(int?)null:(int?)int.Parse(dr["Poziom"].ToString()); } catch {};
				// bool.Parse accepts the "True"/"False" text that a boolean column's ToString
				// produces.
				try { o.kontoDekret=dr.IsNull("KontoDekret")?(bool?)null:(bool?)bool.Parse(dr["KontoDekret"].ToString()); } catch {};
				try { o.obrotyWN=dr.IsNull("ObrotyWN")?(decimal?)null:(decimal?)decimal.Parse(dr["ObrotyWN"].ToString()); } catch {};
				try { o.obrotyMA=dr.IsNull("ObrotyMA")?(decimal?)null:(decimal?)decimal.Parse(dr["ObrotyMA"].ToString()); } catch {};
				try { o.oper=dr.IsNull("Oper")?null:dr["Oper"].ToString(); } catch {};
				try { o.dataCzas=dr.IsNull("DataCzas")?(DateTime?)null:(DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); } catch {};
				return o;
			}
			catch { return null; }
		}
		public static int SzukajPozWDT(FKTPKObroty x, DataTable dt) {
			if (x!=null) {
				int i=0;
				while (i<dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString()!=x.okresO.ToString() || dt.Rows[i]["Rok"].ToString()!=x.rok.ToString() || dt.Rows[i]["Mies"].ToString()!=x.mies.ToString() || dt.Rows[i]["Konto"].ToString()!=x.konto.ToString())) i++;
				// Returns the row index, or -1 when nothing matches or x is null.
				if (i!=dt.Rows.Count) return i;
				else return -1;
			}
			else return -1;
		}
		public static FKTPKObroty SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
			try {
				int i=0;
				while (i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny) i++;
				// Gives null when no row matches. The surrounding catch also gives null for an
				// unknown column name.
				if (i==dt.Rows.Count) return null;
				else return DataRow2FKTPKObroty(dt.Rows[i]);
			}
			catch { return null; } 
		}
		#region IKlasaDziedzinowa Members

		/// <summary>
		/// The IKlasaDziedzinowa members below return fixed values: null, false and empty strings.
		/// They do not read the object or the table.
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



        // Operacje masowe
        // Wyzerowanie obrotów w miesiącu
        public static void WyzerujObrotyWMiesiacu(int okresO, int rok, int miesiac)
        {
            // Does not delete the rows of the month. It sets both turnover columns to zero on
            // every row and stamps each one with the login and server time.
            String sql = "UPDATE\tFKTPKObroty\r\n" +
                "SET\t\tObrotyWN = 0,\r\n" +
                "\t\tObrotyMA = 0,\r\n        " +
                "Oper = @3,\r\n        " +
                "DataCzas = GETDATE()\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "\tAND\tRok = @1\r\n" +
                "\tAND\tMies = @2";

            // Parameters bind by position: @0 to @2 are the key parts and the login is @3.
            baza.PolBezW(sql,
                okresO, DbType.Int32, 4,
                rok, DbType.Int32, 4,
                miesiac, DbType.Int32, 4,
                upr.Login, DbType.AnsiString, upr.Login.Length);
        }

        // Usunięcie obrotów w miesiącu
        public static void UsunObrotyWMiesiacu(int okresO, int rok, int miesiac)
        {
            // Removes every account's row for the given month of the period in a single statement.
            String sql = "DELETE FROM\tFKTPKObroty\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "\tAND\tRok = @1\r\n" +
                "\tAND\tMies = @2";

            baza.PolBezW(sql,
                okresO, DbType.Int32, 4,
                rok, DbType.Int32, 4,
                miesiac, DbType.Int32, 4);
        }

		/// <summary>
		/// Usuwa obroty danego konta we wskazanym okresie
		/// </summary>
		/// <param name="okresO">Okres</param>
		/// <param name="konto">Konto</param>
        public static void UsunObrotyKontaOkresO(int okresO, string konto)
        {
            // Covers every month of the period for one account, because Rok and Mies are not in
            // the filter.
            string sql = "DELETE FROM\tFKTPKObroty\r\n" +
                         "WHERE\tOkresO = @0\r\n" +
                         "\tAND\tKonto = @1";

            baza.PolBezW(sql,
                okresO, DbType.Int32, 4,
                konto, DbType.AnsiString, konto.Length);
        }

		/// <summary>
		/// Wczytuje do DataSet obroty wskazane kluczem
		/// </summary>
		/// <param name="okresO">Numer okresu</param>
		/// <param name="rok">Numer Roku</param>
		/// <param name="miesiac">Numer miesiąca</param>
		/// <param name="konto">Konto</param>
		/// <param name="ds">DataSet, do którego trafia tabela FKTPKObroty</param>
        public static void DajObiektDataSet(int okresO, int rok, int miesiac, string konto, DataSet ds)
        {
            string sql = "SELECT okresO, rok, mies, konto, poziom, kontoDekret, obrotyWN, obrotyMA, oper, dataCzas\r\n" +
                         "FROM    FKTPKObroty\r\n" +
                         "WHERE   OkresO=@0 \r\n" +
                         "    AND Rok=@1 \r\n" +
                         "    AND Mies=@2 \r\n" +
                         "    AND Konto=@3";

            // Fills ds under the table name FKTPKObroty. Unlike DajWszystko, it sets no primary
            // key on the table.
            baza.PolDajDS_DA(sql, "FKTPKObroty", ds,
                    okresO, DbType.Int32, 4,
                    rok, DbType.Int32, 4,
                    miesiac, DbType.Int32, 4,
                    konto, DbType.AnsiString, konto.Length);
        }

		/// <summary>
		/// Wykonuje przepisanie obrotów do tabeli obrotów bieżących
		/// </summary>
        public static void PrzepiszDoObrotowBiezacych(int okresO, int rok, int miesiac)
        {
            // Copies each row of the month into FKTPKObrotyBiezace. The source Oper fills both
            // OperZaloz and Oper, and both date columns get the server time. Poziom and
            // KontoDekret are not copied.
            string sql = "INSERT INTO FKTPKObrotyBiezace " +
                         "(OkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMa, OperZaloz, DataCzasZaloz, Oper, DataCzas)\r\n" +
                         "SELECT\tOkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMa, Oper, GETDATE(), Oper, GETDATE()\r\n" +
                         "FROM\tFKTPKObroty\r\n" +
                         "WHERE\tOkresO = @0\r\n" +
                         "\tAND\tRok = @1\r\n" +
                         "\tAND\tMies = @2";

            // okresO is bound as Int32 here while rok and mies are bound as Int16 with size 2.
            baza.PolBezW(sql,
                    okresO, DbType.Int32, 4,
                    rok, DbType.Int16, 2,
                    miesiac, DbType.Int16, 2);
        }

		/// <summary>
		/// Zwraca obroty wskazanego konta (bez uwzględniania kont podrzędnych)
		/// </summary>
		/// <param name="okresO">Okres</param>
		/// <param name="rok">Rok</param>
		/// <param name="miesiac">Miesiąc</param>
		/// <param name="konto">Konto</param>
		/// <returns>Obroty konta lub null, gdy brak zapisu</returns>
        public static Pomocnicze.Obroty DajObrotyKonta(int okresO, int rok, int miesiac, string konto)
        {
            string sql = "SELECT\tObrotyWN, ObrotyMA\r\n" +
                         "FROM\tFKTPKObroty\r\n" +
                         "WHERE\tOkresO = @0\r\n" +
                         "\tAND\tRok = @1\r\n" +
                         "\tAND\tMies = @2\r\n" +
                         "\tAND\tKonto = @3";

            // The reader is disposed by the using block on both return paths.
            using (IDataReader rdr = baza.PolDajDataReader(sql,
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                miesiac, DbType.Int16, 2,
                konto, DbType.AnsiString, konto.Length))
            {
                // Only the first row is read. Child accounts are not summed, so the result
                // reflects the stored row of this exact account.
                if(rdr.Read())
                {
                    return new Pomocnicze.Obroty
                    {
                        ObrotyWN = rdr.GetDecimal(0),
                        ObrotyMA = rdr.GetDecimal(1)
                    };
                }
                else
                {
                    return null;
                }

            }
        }

		/// <summary>
		/// Zwraca obroty wskazanego konta we wszystkich miesiącach od początku okresu (bez uwzględniania kont podrzędnych)
		/// </summary>
		/// <param name="okresO">Okres</param>
		/// <param name="konto">Konto</param>
		/// <returns>Tablica obrotów</returns>
        public static Pomocnicze.Obroty[] DajObrotyKontaOkresO(int okresO, string konto)
        {
            string sql = "SELECT\tObrotyWN, ObrotyMA\r\n" +
                         "FROM\tFKTPKObroty\r\n" +
                         "WHERE\tOkresO = @0\r\n" +
                         "\tAND\tKonto = @1";

            // One element per stored month of the period. The query has no ORDER BY, so the order
            // of the array is not fixed, and an account with no rows gives an empty array.
            List<Pomocnicze.Obroty> lista = new List<Pomocnicze.Obroty>();
            using (IDataReader rdr = baza.PolDajDataReader(sql,
                okresO, DbType.Int16, 2,
                konto, DbType.AnsiString, konto.Length))
            {
                while (rdr.Read())
                {
                    lista.Add(new Pomocnicze.Obroty
                    {
                        ObrotyWN = rdr.GetDecimal(0),
                        ObrotyMA = rdr.GetDecimal(1)
                    });
                }
            }

            return lista.ToArray();
        }

        /// <summary>
        /// Loads all months and accounts of one period and sets the same four-column primary key as
        /// DajWszystko.
        /// </summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, rok, mies, konto, poziom, kontoDekret, obrotyWN, obrotyMA, oper, dataCzas from FKTPKObroty where OkresO = @0", "FKTPKObroty", ds,
                okresO, DbType.Int32, 4);
            ds.Tables["FKTPKObroty"].PrimaryKey = new DataColumn[] { ds.Tables["FKTPKObroty"].Columns["OkresO"], ds.Tables["FKTPKObroty"].Columns["Rok"], ds.Tables["FKTPKObroty"].Columns["Mies"], ds.Tables["FKTPKObroty"].Columns["Konto"] };
            return ds;
        }

        /// <summary>
        /// Narrows DajWszystkoOkresO to one year and month, with the same primary key.
        /// </summary>
        public static DataSet DajWszystkoOkresORokMies(int okresO, int rok, int mies, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, rok, mies, konto, poziom, kontoDekret, obrotyWN, obrotyMA, oper, dataCzas from FKTPKObroty where OkresO = @0 and rok = @1 and mies = @2", "FKTPKObroty", ds,
                okresO, DbType.Int32, 4,
                rok, DbType.Int32, 4,
                mies, DbType.Int32, 4);
            ds.Tables["FKTPKObroty"].PrimaryKey = new DataColumn[] { ds.Tables["FKTPKObroty"].Columns["OkresO"], ds.Tables["FKTPKObroty"].Columns["Rok"], ds.Tables["FKTPKObroty"].Columns["Mies"], ds.Tables["FKTPKObroty"].Columns["Konto"] };
            return ds;
        }

        // Nazwa tabeli wyboru kont może zawierać tylko litery, cyfry oraz znaki _ # . [ ]
        private static void SprawdzNazweTabeli(string nazwaTabeli)
        {
            if (nazwaTabeli == null)
                return;
            foreach (char znak in nazwaTabeli)
            {
                if (!char.IsLetterOrDigit(znak) && znak != '_' && znak != '#' && znak != '.' && znak != '[' && znak != ']')
                    throw new ArgumentException("Niepoprawna nazwa tabeli wyboru kont.", "nazwaTabeli");
            }
        }

        public static void DajWszystkoOkresORokMiesWyborKont(int okresO, int rok, int mies, string nazwaTabeliWyboruKont, DataTable dt)
        {
            // The table name is pasted into the SQL text and cannot be a parameter, so it is
            // checked against the allowed characters before the query is built.
            SprawdzNazweTabeli(nazwaTabeliWyboruKont);
            // Returns only turnover rows whose Konto appears in the KontoTPK column of the given
            // selection table. "Obroty.*" returns all columns of the turnover table.
            string sql = "SELECT\tObroty.*\r\n" +
                        "FROM\tFKTPKObroty Obroty\r\n" +
                        "INNER JOIN\t" + nazwaTabeliWyboruKont + " ON\r\n" +
                        "	Obroty.Konto = " + nazwaTabeliWyboruKont + ".KontoTPK\r\n" +
                        "WHERE\tObroty.OkresO = @0\r\n" +
                        "    and Obroty.Rok = @1 \r\n" +
                        "    and Obroty.Mies = @2";

            // Fills the DataSet that owns dt, under dt's own name, so dt must already belong to a
            // DataSet. No primary key is set.
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet,
                okresO, DbType.Int32, 4,
                rok, DbType.Int32, 4,
                mies, DbType.Int32, 4);
        }


        public static Pomocnicze.ObrotyWalutaKontoOkres[] DajObrotyGrupaWgOkresuIKonta(int okresO, int rok, int miesiac)
        {
            // Rows from FKTPKObroty get NULL currency columns so that both SELECTs have matching
            // shapes for the UNION. UNION also drops rows that are identical in every column.
            String sql =
                "SELECT\tOkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, NULL SyWal, NULL KwotaWalWN, NULL KwotaWalMA\r\n" +
                "FROM\tFKTPKObroty\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "	AND\tRok = @1\r\n" +
                "	AND Mies = @2\r\n    " +
                "UNION \r\n" +
                "SELECT\tOkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, SyWaluty SyWal, ObrotyWalWN KwotaWalWN, ObrotyWalMA KwotaWalMA\r\n" +
                "FROM\tFKTPKObrotyWaluta\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "	AND\tRok = @1\r\n" +
                "	AND Mies = @2";

            List<Pomocnicze.ObrotyWalutaKontoOkres> lista = new List<Pomocnicze.ObrotyWalutaKontoOkres>();
            // The reader fetches OkresO, Rok and Mies with GetInt16, so these columns are read as
            // 16-bit values, matching the Int16 parameters.
            using (IDataReader rdr = baza.PolDajDataReader(sql,
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                miesiac, DbType.Int16, 2))
            {
                while (rdr.Read())
                {
                    lista.Add(new Pomocnicze.ObrotyWalutaKontoOkres()
                    {
                        OkresO = rdr.GetInt16(0),
                        Rok = rdr.GetInt16(1),
                        Mies = rdr.GetInt16(2),
                        Konto = rdr.GetString(3),
                        ObrotyWN = rdr.GetDecimal(4),
                        ObrotyMA = rdr.GetDecimal(5),
                        SyWal = rdr.IsDBNull(6) ? null : rdr.GetString(6),
                        ObrotyWalWN = rdr.IsDBNull(7) ? decimal.Zero : rdr.GetDecimal(7),
                        ObrotyWalMA = rdr.IsDBNull(8) ? decimal.Zero : rdr.GetDecimal(8)
                    });
                }
            }

            return lista.ToArray();
        }


        public static Pomocnicze.ObrotyWalutaKontoOkres[] DajObrotyGrupaWgOkresuIKontaZWyboremKont(int okresO, int rok, int miesiac)
        {
            // Same as DajObrotyGrupaWgOkresuIKonta, but both halves are joined to #WybraneKonta.
            // That temporary table, with a KontoTPK column, must already exist in the session of
            // the connection baza uses, or the query fails.
            String sql =
                "SELECT\tOkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, NULL SyWal, NULL KwotaWalWN, NULL KwotaWalMA\r\n" +
                "FROM\tFKTPKObroty\r\n" +
                "INNER JOIN\t#WybraneKonta ON\r\n" +
                "	Konto = #WybraneKonta.KontoTPK\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "	AND\tRok = @1\r\n" +
                "	AND Mies = @2\r\n" +
                "	UNION \r\n" +
                "SELECT\tOkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, SyWaluty SyWal, ObrotyWalWN KwotaWalWN, ObrotyWalMA KwotaWalMA\r\n" +
                "FROM\tFKTPKObrotyWaluta\r\n" +
                "INNER JOIN\t#WybraneKonta ON\r\n" +
                "	Konto = #WybraneKonta.KontoTPK\r\n" +
                "WHERE\tOkresO = @0\r\n" +
                "	AND\tRok = @1\r\n" +
                "	AND Mies = @2";

            // Each row is converted exactly as in DajObrotyGrupaWgOkresuIKonta, including zero for
            // missing currency amounts.
            List<Pomocnicze.ObrotyWalutaKontoOkres> lista = new List<Pomocnicze.ObrotyWalutaKontoOkres>();
            using (IDataReader rdr = baza.PolDajDataReader(sql,
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                miesiac, DbType.Int16, 2))
            {
                while (rdr.Read())
                {
                    lista.Add(new Pomocnicze.ObrotyWalutaKontoOkres()
                    {
                        OkresO = rdr.GetInt16(0),
                        Rok = rdr.GetInt16(1),
                        Mies = rdr.GetInt16(2),
                        Konto = rdr.GetString(3),
                        ObrotyWN = rdr.GetDecimal(4),
                        ObrotyMA = rdr.GetDecimal(5),
                        SyWal = rdr.IsDBNull(6) ? null : rdr.GetString(6),
                        ObrotyWalWN = rdr.IsDBNull(7) ? decimal.Zero : rdr.GetDecimal(7),
                        ObrotyWalMA = rdr.IsDBNull(8) ? decimal.Zero : rdr.GetDecimal(8)
                    });
                }
            }

            return lista.ToArray();
        }

        /// <summary>
        /// Deletes only the month's rows whose Konto appears in the selection table. The name is
        /// checked first because it is pasted into the SQL text.
        /// </summary>
        public static void UsunWszystkoOkresORokMiesWyborKont(int okresO, int rok, int mies, string nazwaTabeliWyboruKont)
        {
            SprawdzNazweTabeli(nazwaTabeliWyboruKont);
            // This is the T-SQL form DELETE alias FROM ... JOIN, which removes rows from the
            // aliased turnover table only, not from the selection table.
            string sql = "DELETE\tObroty\r\n" +
                        "FROM\tFKTPKObroty Obroty\r\n" +
                        "INNER JOIN\t" + nazwaTabeliWyboruKont + " ON\r\n" +
                        "	Obroty.Konto = " + nazwaTabeliWyboruKont + ".KontoTPK\r\n" +
                        "WHERE\tObroty.OkresO = @0\r\n" +
                        "    and Obroty.Rok = @1 \r\n" +
                        "    and Obroty.Mies = @2";

            baza.PolBezW(sql,
                okresO, DbType.Int32, 4,
                rok, DbType.Int32, 4,
                mies, DbType.Int32, 4);
        }

        /// <summary>
        /// Sends every row of the typed table to FKTPKObroty through PolBulkInsert. Nothing here
        /// fills Oper or DataCzas, so those values come from dt as they stand.
        /// </summary>
        public static void WstawDane(DSFKTPKObroty.FKTPKObrotyDataTable dt)
        {
            baza.PolBulkInsert(dt, "FKTPKObroty");
        }
	}
}
