/*
 * Reads and writes the headers of letters, calls and notes in table FKDokPismaWyk, one row per
 * period, type, register symbol and number. SetBaza and SetUprawnienia must run before anything
 * else, because every query goes through the shared static baza and every write stamps upr.Login.
 * Parameters reach baza as flat triples of value, DbType and size: Klucz builds them for the
 * four-part key and Wartosci for whole rows. Rows come back through DataRow2FKDokPismaWyk, which
 * tolerates missing columns. Usun removes a header together with its FKDokPismaPoz positions,
 * inside a transaction whenever it can open one.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
	/// <summary>
	/// Nagłówek pisma, wezwania lub noty (tabela FKDokPismaWyk): rodzaj (grupa dokumentów), symbol rejestru pism i numer
	/// w okresie, adresat (słownik i symbol kontrahenta albo analityki, adres korespondencyjny), daty, wzorzec wydruku.
	/// </summary>
	[InitUpr]
	[InitDb]
	public class FKDokPismaWyk
	{
		/// <summary>
		/// okresO, typDok, symbDok and nrDok together form the key that DajObiekt, Modyfikuj and
		/// Usun select on.
		/// </summary>
		public int? okresO;
		public string typDok;
		public string symbDok;
		public string nrDok;
		public string sySlow;
		public string syKth;
		public int? korespNrKol;
		public DateTime? dataDok;
		public DateTime? dataUtworz;
		public DateTime? stanNaDzien;
		public string opisDok;
		public string komentarz;
		public string kodWzorca;
		public string operAkcept;
		public DateTime? dataAkcept;
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by all instances and static calls and null until SetBaza runs, so any query made
		/// before that throws NullReferenceException.
		/// </summary>
		private static DostepBd baza;
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// Used by DajObiekt. DataRow2FKDokPismaWyk reads columns by name, so their order here does
		/// not matter.
		/// </summary>
		const string Kolumny = "select OkresO, TypDok, SymbDok, NrDok, SySlow, SyKth, KorespNrKol, DataDok, DataUtworz, StanNaDzien, OpisDok, Komentarz, KodWzorca, OperAkcept, DataAkcept, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDokPismaWyk";

		static object[] Klucz(int? okresO, string typDok, string symbDok, string nrDok)
		{
			return new object[] { okresO, DbType.Int32, 4, typDok ?? "", DbType.AnsiString, Math.Max((typDok ?? "").Length, 1),
				symbDok ?? "", DbType.AnsiString, Math.Max((symbDok ?? "").Length, 1), nrDok ?? "", DbType.AnsiString, Math.Max((nrDok ?? "").Length, 1) };
		}

		/// <summary>Parametry @0, @1, … z wartości (null bez typu: baza dobiera go do kolumny)</summary>
		internal static object[] Wartosci(params object[] w)
		{
			// Example: Wartosci(5, "PW", null) gives 5, Int32, 4, "PW", AnsiString, 2,
			// DBNull.Value, Object, 4. Any type not listed, such as bool, falls through to
			// AnsiString.
			var p = new object[w.Length * 3];
			for (int i = 0; i < w.Length; i++)
			{
				object v = w[i];
				p[3 * i] = v ?? DBNull.Value;
				p[3 * i + 1] = v == null ? DbType.Object : v is DateTime ? DbType.DateTime : v is int ? DbType.Int32 : v is decimal ? DbType.Decimal : DbType.AnsiString;
				// Strings get their length with a floor of 1, and every other value, dates
				// included, gets size 4.
				p[3 * i + 2] = v is string s ? Math.Max(s.Length, 1) : 4;
			}
			return p;
		}

		/// <summary>Pisma okresu do tabeli "FKDokPismaWyk" (z nazwą adresata)</summary>
		public static DataSet DajWszystkoFrmDokumenty(DataSet ds, XOkresy okres)
		{
			// The left join keeps letters whose addressee has no XSlKth entry; isnull gives them
			// an empty NazwaAdresata. Rows go into table "FKDokPismaWyk" of ds, and the same ds is
			// returned.
			baza.PolDajDS_DA("select w.OkresO, w.TypDok, w.SymbDok, w.NrDok, w.SySlow, w.SyKth, w.KorespNrKol, w.DataDok, w.DataUtworz, w.StanNaDzien, w.OpisDok, w.Komentarz, w.KodWzorca, w.OperAkcept, w.DataAkcept, w.OperZaloz, w.DataCzasZaloz, w.Oper, w.DataCzas, isnull(k.NaKth1, '') NazwaAdresata" +
				" from FKDokPismaWyk w left join XSlKth k on k.SySlow = w.SySlow and k.SyKth = w.SyKth where w.OkresO = @0 order by w.TypDok, w.SymbDok, w.NrDok",
				"FKDokPismaWyk", ds, okres.okresO, DbType.Int32, 4);
			return ds;
		}

		public static FKDokPismaWyk DajObiekt(int? okresO, string typDok, string symbDok, string nrDok)
		{
			// Only the first matching row is mapped, and no match gives null.
			DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and TypDok=@1 and SymbDok=@2 and NrDok=@3", Klucz(okresO, typDok, symbDok, nrDok));
			return dt.Rows.Count > 0 ? DataRow2FKDokPismaWyk(dt.Rows[0]) : null;
		}

		/// <summary>Kolejny numer pisma rejestru w okresie: liczba pism rejestru + 1</summary>
		public static string DajNastepnyNumer(int? okresO, string typDok, string symbDok)
		{
			// Counts every letter of the register in the period. The fourth key parameter, built
			// from "", is not referenced by the query.
			int n = baza.PolDajInt("select count(*) from FKDokPismaWyk where OkresO=@0 and TypDok=@1 and SymbDok=@2", Klucz(okresO, typDok, symbDok, ""));
			string nr;
			// The count alone can repeat an existing number after deletions, so the loop steps on
			// until DajObiekt finds no letter with that number. Example: with numbers 1, 2 and 4
			// present the count is 3, "4" is taken, and "5" is returned.
			do
				nr = (++n).ToString();
			while (DajObiekt(okresO, typDok, symbDok, nr) != null);
			return nr;
		}

		public bool Dopisz()
		{
			// @15 is the login and fills both OperZaloz and Oper. Both timestamps come from the
			// server's GetDate(), not from the object's dataCzasZaloz or dataCzas.
			baza.PolBezW("insert into FKDokPismaWyk (OkresO, TypDok, SymbDok, NrDok, SySlow, SyKth, KorespNrKol, DataDok, DataUtworz, StanNaDzien, OpisDok, Komentarz, KodWzorca, OperAkcept, DataAkcept, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
				" values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, GetDate(), @15, GetDate())",
				Wartosci(okresO, typDok, symbDok, nrDok, sySlow, syKth, korespNrKol, dataDok, dataUtworz, stanNaDzien, opisDok, komentarz, kodWzorca, operAkcept, dataAkcept, upr.Login));
			// The result is always true, so it carries no outcome of the insert.
			return true;
		}

		public bool Modyfikuj()
		{
			// @0..@3 only select the row, so changing a key field on the object points the update
			// at another row or at none. OperZaloz and DataCzasZaloz keep their creation values,
			// while Oper takes the current login and DataCzas the server time.
			baza.PolBezW("update FKDokPismaWyk set SySlow=@4, SyKth=@5, KorespNrKol=@6, DataDok=@7, DataUtworz=@8, StanNaDzien=@9, OpisDok=@10, Komentarz=@11, KodWzorca=@12, OperAkcept=@13, DataAkcept=@14, Oper=@15, DataCzas=GetDate()" +
				" where OkresO=@0 and TypDok=@1 and SymbDok=@2 and NrDok=@3",
				Wartosci(okresO, typDok, symbDok, nrDok, sySlow, syKth, korespNrKol, dataDok, dataUtworz, stanNaDzien, opisDok, komentarz, kodWzorca, operAkcept, dataAkcept, upr.Login));
			return true;
		}

		/// <summary>Usuwa pismo razem z jego pozycjami</summary>
		public bool Usun()
		{
			// The connection is opened in every case. When OtworzTransakcje returns false, this
			// method neither commits nor closes, and leaves both to whoever holds the transaction.
			baza.OtworzPolaczenie();
			bool czyJestTransakcja = baza.OtworzTransakcje();
			try
			{
				// Positions go first, matched through GrupaDok carrying typDok, and the header
				// follows. Inside a transaction, either both deletions take effect or neither
				// does.
				baza.PolBezW("delete from FKDokPismaPoz where OkresO=@0 and GrupaDok=@1 and SymbDok=@2 and NrDok=@3", Klucz(okresO, typDok, symbDok, nrDok));
				baza.PolBezW("delete from FKDokPismaWyk where OkresO=@0 and TypDok=@1 and SymbDok=@2 and NrDok=@3", Klucz(okresO, typDok, symbDok, nrDok));
				if (czyJestTransakcja)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch
			{
				// Rolls back only a transaction this call opened, then rethrows so the caller sees
				// the original exception.
				if (czyJestTransakcja)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw;
			}
			return true;
		}

		/// <summary>
		/// These helpers return null both for a missing column and for DBNull. That lets rows from
		/// DajWszystkoFrmDokumenty, with the extra NazwaAdresata, and narrower selects map the same
		/// way.
		/// </summary>
		static DateTime? Data(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? Convert.ToDateTime(dr[k]) : (DateTime?)null; }
		static int? Liczba(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? Convert.ToInt32(dr[k]) : (int?)null; }
		static string Tekst(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k].ToString() : null; }

		/// <summary>
		/// Any field whose column is absent from the row stays null.
		/// </summary>
		public static FKDokPismaWyk DataRow2FKDokPismaWyk(DataRow dr)
		{
			return new FKDokPismaWyk
			{
				okresO = Liczba(dr, "OkresO"), typDok = Tekst(dr, "TypDok"), symbDok = Tekst(dr, "SymbDok"), nrDok = Tekst(dr, "NrDok"),
				sySlow = Tekst(dr, "SySlow"), syKth = Tekst(dr, "SyKth"), korespNrKol = Liczba(dr, "KorespNrKol"),
				dataDok = Data(dr, "DataDok"), dataUtworz = Data(dr, "DataUtworz"), stanNaDzien = Data(dr, "StanNaDzien"),
				opisDok = Tekst(dr, "OpisDok"), komentarz = Tekst(dr, "Komentarz"), kodWzorca = Tekst(dr, "KodWzorca"),
				operAkcept = Tekst(dr, "OperAkcept"), dataAkcept = Data(dr, "DataAkcept"), operZaloz = Tekst(dr, "OperZaloz"),
				dataCzasZaloz = Data(dr, "DataCzasZaloz"), oper = Tekst(dr, "Oper"), dataCzas = Data(dr, "DataCzas")
			};
		}
	}
}
