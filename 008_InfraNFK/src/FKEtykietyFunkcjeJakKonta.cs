/*
 * Stores the target accounts of a label function in table FKEtykietyFunkcjeJakKonta. It uses a
 * shared DostepBd set by SetBaza and an Uprawnienia set by SetUprawnienia, which supplies the
 * login that Dopisz writes. Objects are inserted one at a time with Dopisz and rebuilt from rows
 * by DataRow2FKEtykietyFunkcjeJakKonta. The bulk reads load a DataSet, and Klucz then gives its
 * table a four-column primary key. UsunDlaWykazu removes all rows of one period, group and
 * function code at once.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
	/// <summary>
	/// Konta docelowe funkcji etykiet: konto podstawy przenoszone na konto docelowe (procentem kwoty
	/// albo wskaźnikiem z tabeli wskaźników) - odpowiednik FKEtykietyFunkcjeJakSlowniki dla kont.
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKEtykietyFunkcjeJakKonta : IKlasaDziedzinowa
	{
		public Int32? okresO;
		public String grupaEtykiet;
		public String kodFunkcjiEtykiet;
		public Int32? lp;
		public String kontoPodstawy;
		public Int32? okresODocelowy;
		public String kontoDocelowe;
		public Decimal? procKwoty;
		public String opis;
		public Char? wskaznik;
		public String syTabWsk;
		public String operZaloz;
		public DateTime? dataCzasZaloz;
		public String oper;
		public DateTime? dataCzas;
		private static DostepBd baza;
		private static Uprawnienia upr;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		private const string Kolumny = "okresO, grupaEtykiet, kodFunkcjiEtykiet, lp, kontoPodstawy, okresODocelowy, kontoDocelowe, procKwoty, opis, wskaznik, syTabWsk, operZaloz, dataCzasZaloz, oper, dataCzas";

		public FKEtykietyFunkcjeJakKonta(Int32? okresO, String grupaEtykiet, String kodFunkcjiEtykiet, Int32? lp, String kontoPodstawy, Int32? okresODocelowy, String kontoDocelowe, Decimal? procKwoty, String opis, Char? wskaznik, String syTabWsk, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.grupaEtykiet = grupaEtykiet;
			this.kodFunkcjiEtykiet = kodFunkcjiEtykiet;
			this.lp = lp;
			this.kontoPodstawy = kontoPodstawy;
			this.okresODocelowy = okresODocelowy;
			this.kontoDocelowe = kontoDocelowe;
			this.procKwoty = procKwoty;
			this.opis = opis;
			this.wskaznik = wskaznik;
			this.syTabWsk = syTabWsk;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public FKEtykietyFunkcjeJakKonta()
		{
		}

		/// <summary>
		/// Maps a null field to DBNull.Value so that the column is stored as NULL.
		/// </summary>
		private static object Wart(object o) { return o ?? DBNull.Value; }

		public Boolean Dopisz()
		{
			// @11 appears twice: the current login fills both OperZaloz and Oper, and GetDate()
			// fills both DataCzasZaloz and DataCzas. The object's own operZaloz, dataCzasZaloz,
			// oper and dataCzas are therefore not written.
			string Sql = "insert into FKEtykietyFunkcjeJakKonta(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @11, GetDate())";
			// String sizes are the value's length, or 1 for null, and an empty string gives 0. upr
			// must be set before this runs, since upr.Login.Length is read. Always returns true.
			baza.PolBezW(Sql,
				Wart(okresO), DbType.Int32, 4,
				Wart(grupaEtykiet), DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length,
				Wart(kodFunkcjiEtykiet), DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length,
				Wart(lp), DbType.Int32, 4,
				Wart(kontoPodstawy), DbType.AnsiString, kontoPodstawy == null ? 1 : kontoPodstawy.Length,
				Wart(okresODocelowy), DbType.Int32, 4,
				Wart(kontoDocelowe), DbType.AnsiString, kontoDocelowe == null ? 1 : kontoDocelowe.Length,
				Wart(procKwoty), DbType.Decimal, 9,
				Wart(opis), DbType.AnsiString, opis == null ? 1 : opis.Length,
				wskaznik.HasValue ? (object)wskaznik.Value.ToString() : DBNull.Value, DbType.AnsiString, 1,
				Wart(syTabWsk), DbType.AnsiString, syTabWsk == null ? 1 : syTabWsk.Length,
				upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		/// <summary>
		/// Each column is checked with IsNull before conversion, so NULL gives a null field.
		/// Wskaznik keeps only its first character, and an empty string reads as null.
		/// </summary>
		public static FKEtykietyFunkcjeJakKonta DataRow2FKEtykietyFunkcjeJakKonta(DataRow dr)
		{
			FKEtykietyFunkcjeJakKonta X = new FKEtykietyFunkcjeJakKonta();
			X.okresO = dr.IsNull("OkresO") ? (Int32?)null : Convert.ToInt32(dr["OkresO"]);
			X.grupaEtykiet = dr.IsNull("GrupaEtykiet") ? null : dr["GrupaEtykiet"].ToString();
			X.kodFunkcjiEtykiet = dr.IsNull("KodFunkcjiEtykiet") ? null : dr["KodFunkcjiEtykiet"].ToString();
			X.lp = dr.IsNull("Lp") ? (Int32?)null : Convert.ToInt32(dr["Lp"]);
			X.kontoPodstawy = dr.IsNull("KontoPodstawy") ? null : dr["KontoPodstawy"].ToString();
			X.okresODocelowy = dr.IsNull("OkresODocelowy") ? (Int32?)null : Convert.ToInt32(dr["OkresODocelowy"]);
			X.kontoDocelowe = dr.IsNull("KontoDocelowe") ? null : dr["KontoDocelowe"].ToString();
			X.procKwoty = dr.IsNull("ProcKwoty") ? (Decimal?)null : Convert.ToDecimal(dr["ProcKwoty"]);
			X.opis = dr.IsNull("Opis") ? null : dr["Opis"].ToString();
			X.wskaznik = dr.IsNull("Wskaznik") || dr["Wskaznik"].ToString().Length == 0 ? (Char?)null : dr["Wskaznik"].ToString()[0];
			X.syTabWsk = dr.IsNull("SyTabWsk") ? null : dr["SyTabWsk"].ToString();
			X.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();
			X.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzasZaloz"]);
			X.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			X.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]);
			return X;
		}

		/// <summary>
		/// Sets the in-memory key OkresO, GrupaEtykiet, KodFunkcjiEtykiet, Lp on the loaded table
		/// so that rows can be found with Rows.Find. Setting the key throws if the loaded rows
		/// already repeat one, and later rows with a repeated key are rejected. It is called only
		/// after a load, so the table exists.
		/// </summary>
		private static DataSet Klucz(DataSet ds)
		{
			DataTable dt = ds.Tables["FKEtykietyFunkcjeJakKonta"];
			dt.PrimaryKey = new DataColumn[] { dt.Columns["OkresO"], dt.Columns["GrupaEtykiet"], dt.Columns["KodFunkcjiEtykiet"], dt.Columns["Lp"] };
			return ds;
		}

		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
		{
			// There is no order by, so row order is whatever the database returns; look rows up by
			// the key that Klucz sets.
			baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeJakKonta where OkresO=@0", "FKEtykietyFunkcjeJakKonta", ds,
				okresO, DbType.Int32, 4);
			return Klucz(ds);
		}

		public static DataSet DajWszystkoWykaz(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet, DataSet ds)
		{
			// grupaEtykiet and kodFunkcjiEtykiet must not be null, since their Length is read for
			// the parameter size.
			baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeJakKonta where okresO = @0 AND grupaEtykiet = @1 AND kodFunkcjiEtykiet = @2", "FKEtykietyFunkcjeJakKonta", ds,
				okresO, DbType.Int32, 4,
				grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length,
				kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length);
			return Klucz(ds);
		}

		public static void UsunDlaWykazu(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
		{
			// Deletes every Lp of one function; the two strings must not be null, as in
			// DajWszystkoWykaz.
			baza.PolBezW("DELETE FROM FKEtykietyFunkcjeJakKonta WHERE okresO = @0 AND grupaEtykiet = @1 AND kodFunkcjiEtykiet = @2",
				okresO, DbType.Int32, 4,
				grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length,
				kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length);
		}

		#region Interfejs IKlasaDziedzinowa
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
		public bool I_SprawdzPoprawnosc(string klucz) { return false; }
		public string I_PobierzOpis(string klucz) { return ""; }
		public string I_DajKlucz() { return ""; }
		#endregion
	}
}
