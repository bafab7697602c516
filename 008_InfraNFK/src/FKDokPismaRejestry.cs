/*
 * Maps one row of the FKDokPismaRejestry table (key TypDok, SymbDok, RodzSySlow) to an object, and
 * reads and writes that table through the shared static DostepBd. Reads either fill a caller's
 * DataSet or return objects built by DataRow2FKDokPismaRejestry, and the in-memory search helpers
 * compare row values as strings. Writes use the static Uprawnienia login to stamp the operator
 * columns. SetBaza and SetUprawnienia must run before any query or write, because every method
 * dereferences those static fields.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.NFK
{
	/// <summary>
	/// Instances carry only column values, while the database handle and login are static and
	/// shared by every instance and thread.
	/// </summary>
	[InitUpr] // Atrybut zakomentuj, jak nie potrzebujesz uprawnie
	[InitDb] // Atrybut zakomentuj, jak nie potrzebujesz odwoa do bazy danych
	public class FKDokPismaRejestry : IKlasaDziedzinowa
	{

		public string typDok;

		public string symbDok;

		public char? rodzSySlow;

		public string opis;

		public DateTime? obowDo;

		public string operZaloz;

		public DateTime? dataCzasZaloz;

		public string stalaNum;

		public string oper;

		public DateTime? dataCzas;

		// * POCZTEK SEKCJI DEKLARACJI ZMIENNYCH STATYCZNYCH - NIE ZMIENIAJ TEGO KOMENTARZA!
		
		private static DostepBd baza;
		
		/// <summary>
		/// Dopisz, Modyfikuj and Usun read upr.Login, so a missing login fails every write before
		/// any SQL runs.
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
		
		// * KONIEC SEKCJI DEKLARACJI ZMIENNYCH STATYCZNYCH - NIE ZMIENIAJ TEGO KOMENTARZA!
	
		//
		// Konstruktor
		//
		public FKDokPismaRejestry(string typDok, string symbDok, char? rodzSySlow, string opis, DateTime? obowDo,
			string operZaloz, DateTime? dataCzasZaloz, string stalaNum, string oper, DateTime? dataCzas)
		{
			this.typDok = typDok;
			this.symbDok = symbDok;
			this.rodzSySlow = rodzSySlow;
			this.opis = opis;
			this.obowDo = obowDo;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.stalaNum = stalaNum;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		//
		// Konstruktor pusty
		//
		public FKDokPismaRejestry()
		{ }

		//
		// Metoda zwracajca wszystkie wiersze z bazy danych
		// Jako argument podane jest DataSet, do ktrego metoda ma doda wiersze
		// Wiersze dodawane s do tabeli "FKDokPismaRejestry"
		//
		public static DataSet DajWszystko(DataSet ds)
		{
			{
				// The rows go into the table named "FKDokPismaRejestry" inside ds, so calling this
				// twice on the same DataSet targets that same table.
				baza.PolDajDS_DA("select typDok, symbDok, rodzSySlow, opis, obowDo, operZaloz, dataCzasZaloz, stalaNum, oper, dataCzas from FKDokPismaRejestry", "FKDokPismaRejestry", ds);
				// The key columns are named "TypDok" while the select returns "typDok";
				// DataColumnCollection falls back to a case-insensitive name match, so the lookup
				// still finds them and Rows.Find can then search by the three-part key.
				ds.Tables["FKDokPismaRejestry"].PrimaryKey = new DataColumn[] { ds.Tables["FKDokPismaRejestry"].Columns["TypDok"], ds.Tables["FKDokPismaRejestry"].Columns["SymbDok"], ds.Tables["FKDokPismaRejestry"].Columns["RodzSySlow"] };
				return ds;
			}

		}
		//
		// Metoda zwracajca obiekt FKDokPismaRejestry wedug wskazanych kluczy
		//
		public static FKDokPismaRejestry DajObiekt(string typDok, string symbDok, char? rodzSySlow)
		{
			DataTable dt = null; FKDokPismaRejestry x = null;
			{
				// Each parameter is passed as a value, a DbType and a size; a null key becomes
				// DBNull with size 1, and RodzSySlow is always one fixed character.
				dt = baza.PolDajDT_DA("select typDok, symbDok, rodzSySlow, opis, obowDo, operZaloz, dataCzasZaloz, stalaNum, oper, dataCzas from FKDokPismaRejestry where TypDok=@0 AND SymbDok=@1 AND RodzSySlow=@2", typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1);
				// No matching row leaves x null, so callers get null rather than an exception for
				// a missing key.
				if (dt.Rows.Count > 0) x = DataRow2FKDokPismaRejestry(dt.Rows[0]);
				return x;
			}

		}
		//
		// Metoda zwracajca true, czy wiersz o wskazanych kluczach wystpuje w bazie danych
		//
		public static bool CzyIstnieje(string typDok, string symbDok, char? rodzSySlow)
		{
			{
				// The count is only compared with zero, so duplicate keys in the table still give
				// true.
				return baza.PolDajInt("select count(*) from FKDokPismaRejestry where TypDok=@0 AND SymbDok=@1 AND RodzSySlow=@2", typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1) > 0;
			}

		}
		//
		// Metoda wstawiajca wiersz do bazy danych
		//
		public bool Dopisz()
		{
			{
				// The object's operZaloz, dataCzasZaloz, oper and dataCzas fields are not sent:
				// both operator columns get upr.Login (@5 and @7) and both timestamps come from
				// the server's GetDate(), while @6 is stalaNum.
				baza.PolBezW("insert into FKDokPismaRejestry(TypDok, SymbDok, RodzSySlow, Opis, ObowDo, OperZaloz, DataCzasZaloz, StalaNum, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, @7, GetDate())", typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1, opis == null ? (object)DBNull.Value : opis, DbType.AnsiString, opis == null ? 1 : opis.Length, !obowDo.HasValue ? (object)DBNull.Value : (object)obowDo, DbType.DateTime, !obowDo.HasValue ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, stalaNum == null ? (object)DBNull.Value : stalaNum, DbType.AnsiString, stalaNum == null ? 1 : stalaNum.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
				return true;
			}

		}
		//
		// Metoda aktualizujca wiersz w bazie danych
		//
		public bool Modyfikuj()
		{
			{
				// SET and WHERE take the key from the same three fields, so a row's key cannot be
				// changed this way. Oper (@8) always becomes upr.Login and DataCzas the server
				// time, whatever the object holds. The method returns true whenever PolBezW does
				// not throw.
				baza.PolBezW("update FKDokPismaRejestry set TypDok=@0, SymbDok=@1, RodzSySlow=@2, Opis=@3, ObowDo=@4, OperZaloz=@5, DataCzasZaloz=@6, StalaNum=@7, Oper=@8, DataCzas=GetDate() where TypDok=@9 and SymbDok=@10 and RodzSySlow=@11", typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1, opis == null ? (object)DBNull.Value : opis, DbType.AnsiString, opis == null ? 1 : opis.Length, !obowDo.HasValue ? (object)DBNull.Value : (object)obowDo, DbType.DateTime, !obowDo.HasValue ? 1 : 4, operZaloz == null ? (object)DBNull.Value : operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, !dataCzasZaloz.HasValue ? (object)DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, !dataCzasZaloz.HasValue ? 1 : 4, stalaNum == null ? (object)DBNull.Value : stalaNum, DbType.AnsiString, stalaNum == null ? 1 : stalaNum.Length, upr.Login, DbType.AnsiString, upr.Login.Length, typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1);
				return true;
			}

		}
		//
		// Metoda usuwajca zadany wiersz z tabeli "FKDokPismaRejestry"
		//
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// The returned flag decides below whether this call commits or rolls back and closes
			// the connection; when it is false, the transaction and connection are left as they
			// are.
			bool czyJestTransakcja = baza.OtworzTransakcje();
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// The update runs first so the row carries the deleting login and the server time
				// in Oper and DataCzas before the delete removes it, both inside one transaction.
				Modyfikuj();
				baza.PolBezW("delete from FKDokPismaRejestry where TypDok=@0 and SymbDok=@1 and RodzSySlow=@2 ", typDok == null ? (object)DBNull.Value : typDok, DbType.AnsiString, typDok == null ? 1 : typDok.Length, symbDok == null ? (object)DBNull.Value : symbDok, DbType.AnsiString, symbDok == null ? 1 : symbDok.Length, !rodzSySlow.HasValue ? (object)DBNull.Value : (object)rodzSySlow, DbType.StringFixedLength, !rodzSySlow.HasValue ? 1 : 1);
				if (czyJestTransakcja)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception e)
			{
				// Any failure in the update or the delete rolls both back together before the
				// exception propagates.
				if (czyJestTransakcja)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw e;
			}

			return true;

		}
		//
		// Metoda konwertujca wiersz tabeli "FKDokPismaRejestry" w obiekt FKDokPismaRejestry
		//
		public static FKDokPismaRejestry DataRow2FKDokPismaRejestry(DataRow dr)
		{
			{
				try
				{
					// Every field has its own try, so a value that fails to convert leaves only
					// that field null while the rest still fill in.
					FKDokPismaRejestry x = new FKDokPismaRejestry();
					try
					{
						x.typDok = dr.IsNull("TypDok") ? (string)null : (string)dr["TypDok"].ToString();
					}
					catch
					{
					}

					try
					{
						x.symbDok = dr.IsNull("SymbDok") ? (string)null : (string)dr["SymbDok"].ToString();
					}
					catch
					{
					}

					try
					{
						// Only the first character of the column text is kept; an empty string
						// makes the indexing throw and leaves rodzSySlow null.
						x.rodzSySlow = dr.IsNull("RodzSySlow") ? (char?)null : (char?)(dr["RodzSySlow"].ToString()[0]);
					}
					catch
					{
					}

					try
					{
						x.opis = dr.IsNull("Opis") ? (string)null : (string)dr["Opis"].ToString();
					}
					catch
					{
					}

					try
					{
						// The value is turned into text and parsed back with the current culture,
						// so a column holding 2023-05-01 12:30 comes back as the same DateTime.
						x.obowDo = dr.IsNull("ObowDo") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["ObowDo"].ToString());
					}
					catch
					{
					}

					try
					{
						x.operZaloz = dr.IsNull("OperZaloz") ? (string)null : (string)dr["OperZaloz"].ToString();
					}
					catch
					{
					}

					try
					{
						x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString());
					}
					catch
					{
					}

					try
					{
						x.stalaNum = dr.IsNull("StalaNum") ? (string)null : (string)dr["StalaNum"].ToString();
					}
					catch
					{
					}

					try
					{
						x.oper = dr.IsNull("Oper") ? (string)null : (string)dr["Oper"].ToString();
					}
					catch
					{
					}

					try
					{
						x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString());
					}
					catch
					{
					}


					// Because the inner catches swallow column errors, a row missing every column
					// still yields an object with all fields null.
					return x;
				}
				catch
				{
					return null;
				}
			}
		}


		//
		// Metoda szukajca pozycji obiektu w tabeli DataSet
		//
		public static int SzukajPozWDT(FKDokPismaRejestry x, DataTable dt)
		{
			// The scan is linear and compares the string form of each key column, so a char 'S'
			// matches a cell holding "S". A null rodzSySlow becomes "", as does a DBNull cell.
			if (x != null)
			{
				int i;
				// Szukanie pozycji
				for (i = 0; i < dt.Rows.Count
					 && (dt.Rows[i]["TypDok"].ToString() != x.typDok.ToString()
						 || dt.Rows[i]["SymbDok"].ToString() != x.symbDok.ToString()
						 || dt.Rows[i]["RodzSySlow"].ToString() != x.rodzSySlow.ToString()); i++) ;

				// The loop stops at the first match, so i equals Rows.Count only when no row
				// matched, and that case gives -1.
				if (i != dt.Rows.Count)
					return i;
				else
					return -1;
			}
			else
				return -1;
		}

		/// <summary>
		/// Returns the first row whose named column, as text, equals wartKolumny, converted to an
		/// object; no match or any exception, such as an unknown column name, gives null.
		/// </summary>
		public static FKDokPismaRejestry SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int i;
				for (i = 0;
					i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny;
					i++) ;
				if (i == dt.Rows.Count)
					return null;
				else
					return DataRow2FKDokPismaRejestry(dt.Rows[i]);
			}
			catch
			{
				return null;
			}

		}







		//
		// Metody z implementacji interfejsu IKlasaDziedzinowa
		//

		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			// The IKlasaDziedzinowa members return fixed values and read neither the key nor the
			// database.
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




		/// <summary>
		/// listaIN is appended right after the fixed first literal inside IN(...), so it must be
		/// empty or start with a comma, for example ",'A','B'". A row is kept when ObowDo is null
		/// or not earlier than okresODataOd, and distinct gives each SymbDok once in table
		/// "SymbDok".
		/// </summary>
		public static DataSet DajWszystkoFrmDokumenty(DataSet ds, DateTime okresODataOd, string listaIN)
		{
			baza.PolDajDS_DA("select distinct(SymbDok)"+
							" from FKDokPismaRejestry"+
							" where TypDok in ('tttttt'" + listaIN + ") and (ObowDo is null or ObowDo>=@0)", "SymbDok", ds,
							okresODataOd, DbType.DateTime, 4);

			return ds;
		}

		public static DataSet DajWszystkoFrmDopiszDokument(DataSet ds, DateTime okresODataOd, string typDok, string sySlow)
		{
			// typDok and sySlow must not be null, since their Length is read. sySlow is compared
			// as a string with the one-character RodzSySlow column.
			baza.PolDajDS_DA("select SymbDok" +
							" from FKDokPismaRejestry" +
							" where TypDok = @0 and (ObowDo is null or ObowDo>=@1) and RodzSySlow=@2", "SymbDok", ds,
							typDok, DbType.String, typDok.Length, okresODataOd, DbType.DateTime, 4, sySlow, DbType.String, sySlow.Length);

			return ds;
		}

		public static DataSet DajWszystkoFrmDopiszDokumentSeryjnie(DataSet ds, DateTime okresODataOd, string typDok)
		{
			// RodzSySlow is not filtered here, so the same SymbDok can occur under several
			// RodzSySlow values; distinct reduces those to one row.
			baza.PolDajDS_DA("select distinct SymbDok" +
							" from FKDokPismaRejestry" +
							" where TypDok = @0 and (ObowDo is null or ObowDo>=@1)", "SymbDok", ds,
							typDok, DbType.String, typDok.Length, okresODataOd, DbType.DateTime, 4);

			return ds;
		}

	}






}
