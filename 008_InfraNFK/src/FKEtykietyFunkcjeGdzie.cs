/*
 * Maps rows of table FKEtykietyFunkcjeGdzie to and from objects of this class through the shared
 * static DostepBd, which SetBaza must set before any insert, read or delete. Dopisz writes every
 * field as a parameter triplet of value, DbType and size. DataRow2FKEtykietyFunkcjeGdzie rebuilds
 * an object from a row that was read. The two read methods fill a caller's DataSet under the table
 * name FKEtykietyFunkcjeGdzie, and UsunDlaWykazu clears all rows of one function.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
	/// <summary>
	/// Gdzie funkcja etykiet (generatora PK) może księgować w okresie docelowym: wiersze rodzaju informacji
	/// 'R' (rodzaj kont w Opcje: B - bilansowe, T - techniczne, P - pozabilansowe), 'S' (słownik SySlow) i 'K' (konto).
	/// </summary>
	[InitDb]
	public class FKEtykietyFunkcjeGdzie
	{
		/// <summary>
		/// Together with grupaEtykiet, kodFunkcjiEtykiet, rodzajInf and lp, this is a column the
		/// read queries sort by; UsunDlaWykazu matches only okresO, grupaEtykiet and
		/// kodFunkcjiEtykiet.
		/// </summary>
		public Int32? okresO;
		public String grupaEtykiet;
		public String kodFunkcjiEtykiet;
		public Char? rodzajInf;
		public Int32? lp;
		public Int32? okresODocelowy;
		public String sySlow;
		public String konto;
		public String opcje;
		public String operZaloz;
		public DateTime? dataCzasZaloz;
		public String oper;
		public DateTime? dataCzas;
		private static DostepBd baza;
		public static void SetBaza(DostepBd baza1) { baza = baza1; }

		private const string Kolumny = "OkresO, GrupaEtykiet, KodFunkcjiEtykiet, RodzajInf, Lp, OkresODocelowy, SySlow, Konto, Opcje, OperZaloz, DataCzasZaloz, Oper, DataCzas";

		public FKEtykietyFunkcjeGdzie(Int32? okresO, String grupaEtykiet, String kodFunkcjiEtykiet, Char? rodzajInf, Int32? lp, Int32? okresODocelowy, String sySlow, String konto, String opcje, String operZaloz, DateTime? dataCzasZaloz, String oper, DateTime? dataCzas)
		{
			this.okresO = okresO;
			this.grupaEtykiet = grupaEtykiet;
			this.kodFunkcjiEtykiet = kodFunkcjiEtykiet;
			this.rodzajInf = rodzajInf;
			this.lp = lp;
			this.okresODocelowy = okresODocelowy;
			this.sySlow = sySlow;
			this.konto = konto;
			this.opcje = opcje;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		public FKEtykietyFunkcjeGdzie()
		{
		}

		/// <summary>
		/// Turns a null field into DBNull.Value so that the column is stored as NULL.
		/// </summary>
		private static object Wart(object o) { return o ?? DBNull.Value; }
		/// <summary>
		/// Parameter size for a string is never below 1, so null and "" both give 1, while "K201"
		/// gives 4.
		/// </summary>
		private static int Dl(string s) { return s == null ? 1 : Math.Max(1, s.Length); }

		/// <summary>
		/// Writes every field as it stands, including operZaloz and both timestamps, so the caller
		/// must fill them; rodzajInf goes as a one-character string. Always returns true.
		/// </summary>
		public Boolean Dopisz()
		{
			baza.PolBezW("insert into FKEtykietyFunkcjeGdzie (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
				Wart(okresO), DbType.Int32, 4,
				Wart(grupaEtykiet), DbType.AnsiString, Dl(grupaEtykiet),
				Wart(kodFunkcjiEtykiet), DbType.AnsiString, Dl(kodFunkcjiEtykiet),
				rodzajInf.HasValue ? (object)rodzajInf.Value.ToString() : DBNull.Value, DbType.AnsiStringFixedLength, 1,
				Wart(lp), DbType.Int32, 4,
				Wart(okresODocelowy), DbType.Int32, 4,
				Wart(sySlow), DbType.AnsiString, Dl(sySlow),
				Wart(konto), DbType.AnsiString, Dl(konto),
				Wart(opcje), DbType.AnsiString, Dl(opcje),
				Wart(operZaloz), DbType.AnsiString, Dl(operZaloz),
				Wart(dataCzasZaloz), DbType.DateTime, 8,
				Wart(oper), DbType.AnsiString, Dl(oper),
				Wart(dataCzas), DbType.DateTime, 8);
			return true;
		}

		/// <summary>
		/// Each column is tested with IsNull before conversion, so NULL gives a null field; the row
		/// must still contain every named column, because IsNull on a missing name throws.
		/// </summary>
		public static FKEtykietyFunkcjeGdzie DataRow2FKEtykietyFunkcjeGdzie(DataRow dr)
		{
			FKEtykietyFunkcjeGdzie X = new FKEtykietyFunkcjeGdzie();
			X.okresO = dr.IsNull("OkresO") ? (Int32?)null : Convert.ToInt32(dr["OkresO"]);
			X.grupaEtykiet = dr.IsNull("GrupaEtykiet") ? null : dr["GrupaEtykiet"].ToString();
			X.kodFunkcjiEtykiet = dr.IsNull("KodFunkcjiEtykiet") ? null : dr["KodFunkcjiEtykiet"].ToString();
			// An empty RodzajInf string also gives null; otherwise only its first character is
			// kept.
			X.rodzajInf = dr.IsNull("RodzajInf") || dr["RodzajInf"].ToString().Length == 0 ? (Char?)null : dr["RodzajInf"].ToString()[0];
			X.lp = dr.IsNull("Lp") ? (Int32?)null : Convert.ToInt32(dr["Lp"]);
			X.okresODocelowy = dr.IsNull("OkresODocelowy") ? (Int32?)null : Convert.ToInt32(dr["OkresODocelowy"]);
			X.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString();
			X.konto = dr.IsNull("Konto") ? null : dr["Konto"].ToString();
			X.opcje = dr.IsNull("Opcje") ? null : dr["Opcje"].ToString();
			X.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();
			X.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzasZaloz"]);
			X.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			X.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]);
			return X;
		}

		/// <summary>Wiersze okresu (tabela FKEtykietyFunkcjeGdzie)</summary>
		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
		{
			// Rows come sorted by group, function code, kind and Lp, so the rows of one function
			// sit together.
			baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeGdzie where OkresO=@0 order by GrupaEtykiet, KodFunkcjiEtykiet, RodzajInf, Lp",
				"FKEtykietyFunkcjeGdzie", ds, okresO, DbType.Int32, 4);
			return ds;
		}

		/// <summary>Wiersze grupy etykiet okresu (tabela FKEtykietyFunkcjeGdzie)</summary>
		public static DataTable DajWszystkoOkresOGrupaEtykiet(int okresO, string grupaEtykiet, DataSet ds)
		{
			// Returns only the FKEtykietyFunkcjeGdzie table of ds, not the DataSet, sorted within
			// the group by function code, kind and Lp.
			baza.PolDajDS_DA("select " + Kolumny + " from FKEtykietyFunkcjeGdzie where OkresO=@0 and GrupaEtykiet=@1 order by KodFunkcjiEtykiet, RodzajInf, Lp",
				"FKEtykietyFunkcjeGdzie", ds, okresO, DbType.Int32, 4, grupaEtykiet, DbType.AnsiString, Dl(grupaEtykiet));
			return ds.Tables["FKEtykietyFunkcjeGdzie"];
		}

		/// <summary>
		/// Deletes every row of one function in one period and group, whatever its kind or Lp; a
		/// null string still gets size 1 from Dl.
		/// </summary>
		public static void UsunDlaWykazu(int okresO, string grupaEtykiet, string kodFunkcjiEtykiet)
		{
			baza.PolBezW("delete from FKEtykietyFunkcjeGdzie where OkresO=@0 and GrupaEtykiet=@1 and KodFunkcjiEtykiet=@2",
				okresO, DbType.Int32, 4, grupaEtykiet, DbType.AnsiString, Dl(grupaEtykiet), kodFunkcjiEtykiet, DbType.AnsiString, Dl(kodFunkcjiEtykiet));
		}
	}
}
