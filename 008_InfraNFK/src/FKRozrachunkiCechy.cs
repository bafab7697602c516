/*
 * Maps rows of the FKRozrachunkiCechy table to objects: reads them, inserts, updates and deletes
 * them, and builds the read-only listings that combine them with accounts and groups. Each row is
 * keyed by period (OkresO) and rule number (NrWyjatku). All database work goes through the static
 * baza connection, and the operator login comes from the static upr object, so SetBaza and
 * SetUprawnienia must be called before any other method. Every query passes its arguments as flat
 * triples of value, DbType and size. DataRow2FKRozrachunkiCechy is the single conversion from a
 * DataRow to an object, and the lookups and searches reuse it.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.XInfra;
using System.Data.Common;
using System.Text.RegularExpressions;
using Infra.Bezpieczenstwo;


using Infra.Formy;
namespace Infra.NFK
{
	/// <summary>
	/// A settlement rule for one period, stored in FKRozrachunkiCechy and keyed by the pair OkresO
	/// and NrWyjatku. That pair sets the primary key in DajWszystko and forms the WHERE clause of
	/// every single-row statement.
	/// </summary>
	[InitDb]
	[InitUpr]
	[DbVersion(2, 34)]
	public class FKRozrachunkiCechy : IKlasaDziedzinowa
	{
		#region Deklaracje

		//FKRozrachunkiCechy
		// Pola tabeli
		public Int32? okresO;
		/// <summary>
		/// Account the rule applies to. A null or empty value is treated as no account by
		/// DajObiektDlaKontoIAnalityka.
		/// </summary>
		public String konto;
		/// <summary>
		/// Settlement algorithm code. The listing queries recognise 'Para', 'Data', 'Termin' and
		/// 'Kolejność' and show '-' for anything else.
		/// </summary>
		public String algRoz;
		/// <summary>
		/// Settlement method code. The listing queries recognise 'FIFO' and 'LIFO' and show '-' for
		/// anything else.
		/// </summary>
		public String metRoz;
		/// <summary>
		/// Whether automatic settlement is on. In the listings a stored 0 means off, and any other
		/// value, null included, falls through to autoRozJak.
		/// </summary>
		public Boolean? autoRoz;
		/// <summary>
		/// When automatic settlement happens. The listings label 'AutoDek' and 'AutoDow' and show
		/// '-' for other codes.
		/// </summary>
		public String autoRozJak;
		/// <summary>
		/// Operator who created the row. Dopisz always writes upr.Login here and ignores this
		/// field, while Modyfikuj writes the field back unchanged.
		/// </summary>
		public String operZaloz;
		/// <summary>
		/// Creation time. Dopisz sets it with the server's GetDate() and Modyfikuj writes back
		/// whatever the object holds.
		/// </summary>
		public DateTime? dataCzasZaloz;
		/// <summary>
		/// Operator of the last change. Dopisz and Modyfikuj both write upr.Login instead of this
		/// field.
		/// </summary>
		public String oper;
		/// <summary>
		/// Time of the last change. Dopisz and Modyfikuj both set the column with the server's
		/// GetDate(), so a value assigned here is not stored.
		/// </summary>
		public DateTime? dataCzas;
		/// <summary>
		/// Rule number within the period; the second half of the key. DajNastNrWyj proposes the
		/// next free one, and the Tab2 listing shows only rules above 0.
		/// </summary>
		public Int32? nrWyjatku;
		public String sySlow;
		/// <summary>
		/// Analytic item code. Dopisz and Modyfikuj store a null here as an empty string, not as
		/// DBNull.
		/// </summary>
		public String analityka;
		/// <summary>
		/// Group the rule belongs to. When set, the listing queries take the algorithm, method and
		/// auto-settlement values from FKRozrachunkiGrupy instead of this row.
		/// </summary>
		public Int32? grupaRoz;
		/// <summary>
		/// One of four analytic identifiers (with syKth, nrEwid and nrUs). The Tab2 listing takes
		/// the item name from the first non-null one, in the order syKth, nrEwid, syAnal, nrUs.
		/// </summary>
		public String syAnal;
		public String syKth;
		public Int32? nrEwid;
		public String nrUs;

		/// <summary>
		/// Shared connection used by every method. It is null until SetBaza runs, and any database
		/// call before that throws NullReferenceException.
		/// </summary>
		private static Infra.Bazy.DostepBd baza;
		/// <summary>
		/// Shared permissions object whose Login is written as the operator in Dopisz and
		/// Modyfikuj. It must be set through SetUprawnienia before either is called.
		/// </summary>
		private static Infra.Bezpieczenstwo.Uprawnienia upr;
		public static void SetBaza(Infra.Bazy.DostepBd baza1)
		{
			baza = baza1;
		}
		public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
		{
			upr = upr1;
		}
		#endregion
		#region Konstruktory
		/// <summary>
		/// Copies every column value into the new object without any checks. Dopisz and Modyfikuj
		/// ignore the four audit arguments.
		/// </summary>
		public FKRozrachunkiCechy(
			Int32? okresO,
			String konto,
			String algRoz,
			String metRoz,
			Boolean? autoRoz,
			String autoRozJak,
			String operZaloz,
			DateTime? dataCzasZaloz,
			String oper,
			DateTime? dataCzas,
			Int32? nrWyjatku,
			String sySlow,
			String analityka,
			Int32? grupaRoz,
			String syAnal,
			String syKth,
			Int32? nrEwid,
			String nrUs)
		{
			this.okresO = okresO;
			this.konto = konto;
			this.algRoz = algRoz;
			this.metRoz = metRoz;
			this.autoRoz = autoRoz;
			this.autoRozJak = autoRozJak;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
			this.nrWyjatku = nrWyjatku;
			this.sySlow = sySlow;
			this.analityka = analityka;
			this.grupaRoz = grupaRoz;
			this.syAnal = syAnal;
			this.syKth = syKth;
			this.nrEwid = nrEwid;
			this.nrUs = nrUs;
		}

		/// <summary>
		/// Empty object with all fields null. DataRow2FKRozrachunkiCechy fills it field by field.
		/// </summary>
		public FKRozrachunkiCechy()
		{
		}

		/// <summary>
		/// Loads every row of every period into the DataSet table named FKRozrachunkiCechy, then
		/// sets OkresO and NrWyjatku as its primary key so that Rows.Find works and duplicate keys
		/// are rejected.
		/// </summary>
		public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
		{
			baza.PolDajDS_DA
			("select okresO, nrWyjatku, konto, sySlow, analityka, grupaRoz, syAnal, syKth, nrEwid, nrUs, algRoz, metRoz, autoRoz, autoRozJak, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiCechy", "FKRozrachunkiCechy", ds);
			// The columns are looked up as "OkresO" although the query selects "okresO". This
			// works because a DataColumnCollection name lookup falls back to a case-insensitive
			// match.
			ds.Tables["FKRozrachunkiCechy"].PrimaryKey = new DataColumn[2] { ds.Tables["FKRozrachunkiCechy"].Columns["OkresO"], ds.Tables["FKRozrachunkiCechy"].Columns["NrWyjatku"] };
			return ds;
		}
		#endregion
		#region Metody
		#region DajObiekt

		/// <summary>
		/// Reads one rule by its full key and returns it, or null when no row matches.
		/// </summary>
		public static FKRozrachunkiCechy DajObiekt(Int32? okresO, Int32? nrWyjatku)
		{
			// Each argument is the triple value, DbType, size. A null becomes DBNull.Value with
			// size 1, and an integer has size 2. For example, okresO = 5 gives 5, Int16, 2.
			System.Data.DataTable t = baza.PolDajDT_DA
			("select okresO, konto, algRoz, metRoz, autoRoz, autoRozJak, operZaloz, dataCzasZaloz, oper, dataCzas, nrWyjatku, sySlow, analityka, grupaRoz, syAnal, syKth, nrEwid, nrUs from FKRozrachunkiCechy where OkresO=@0 AND NrWyjatku=@1", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2 });
			if (t.Rows.Count > 0)
			{
				// Only the first row is used. With the key in the WHERE clause there is at most
				// one.
				return DataRow2FKRozrachunkiCechy(t.Rows[0]);
			}
			return null;
		}
		#endregion
		#region CzyIstnieje

		/// <summary>
		/// Reports whether a row with this key exists by checking whether count(*) is above zero.
		/// It does not load the row.
		/// </summary>
		public static Boolean CzyIstnieje(Int32? okresO, Int32? nrWyjatku)
		{
			return (baza.PolDajInt
			("select count(*) from FKRozrachunkiCechy where OkresO=@0 AND NrWyjatku=@1", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2 }) > 0);
		}
		#endregion

		#region Metoda Dopisz
		/// <summary>
		/// Inserts the current object as a new row. The server's GetDate() fills both DataCzasZaloz
		/// and DataCzas, and upr.Login fills both OperZaloz and Oper, so the object's four audit
		/// fields are not used. It returns true without checking the affected row count.
		/// </summary>
		public Boolean Dopisz()
		{
			// Pola tabel
			baza.PolBezW
			 ("insert into FKRozrachunkiCechy(OkresO, Konto, AlgRoz, MetRoz, AutoRoz, AutoRozJak, OperZaloz, DataCzasZaloz, Oper, DataCzas, NrWyjatku, SySlow, Analityka, GrupaRoz, SyAnal, SyKth, NrEwid, NrUs) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate(), @8, @9, @10, @11, @12, @13, @14, @15)", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, konto == null ? DBNull.Value : (object)konto, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length, algRoz == null ? DBNull.Value : (object)algRoz, System.Data.DbType.AnsiString, algRoz == null ? 1 : algRoz.Length, metRoz == null ? DBNull.Value : (object)metRoz, System.Data.DbType.AnsiString, metRoz == null ? 1 : metRoz.Length, autoRoz == null ? DBNull.Value : (object)autoRoz, System.Data.DbType.Boolean, autoRoz == null ? 1 : 1, autoRozJak == null ? DBNull.Value : (object)autoRozJak, System.Data.DbType.AnsiString, autoRozJak == null ? 1 : autoRozJak.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2, sySlow == null ? DBNull.Value : (object)sySlow, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka == null ? "" : analityka, System.Data.DbType.AnsiString, analityka == null ? 1 : analityka.Length, grupaRoz == null ? DBNull.Value : (object)grupaRoz, System.Data.DbType.Int16, grupaRoz == null ? 1 : 2, syAnal == null ? DBNull.Value : (object)syAnal, System.Data.DbType.AnsiString, syAnal == null ? 1 : syAnal.Length, syKth == null ? DBNull.Value : (object)syKth, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, nrEwid == null ? DBNull.Value : (object)nrEwid, System.Data.DbType.Int16, nrEwid == null ? 1 : 2, nrUs == null ? DBNull.Value : (object)nrUs, System.Data.DbType.AnsiString, nrUs == null ? 1 : nrUs.Length });
			return true;
		}
		#endregion

		#region Metoda Modyfikuj
		/// <summary>
		/// Rewrites every column of the row found by the object's own okresO and nrWyjatku. Oper
		/// becomes upr.Login and DataCzas becomes GetDate(). OperZaloz and DataCzasZaloz are
		/// written back from the object, so a freshly constructed object that never loaded them
		/// would null them out. Load through DajObiekt before modifying.
		/// </summary>
		public Boolean Modyfikuj()
		{
			// The key parameters @17 and @18 carry the same values as @0 and @9. As a result, SET
			// writes the key unchanged and this method cannot move a row to a new key.
			baza.PolBezW
			 ("update FKRozrachunkiCechy set OkresO=@0, Konto=@1, AlgRoz=@2, MetRoz=@3, AutoRoz=@4, AutoRozJak=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate(), NrWyjatku=@9, SySlow=@10, Analityka=@11, GrupaRoz=@12, SyAnal=@13, SyKth=@14, NrEwid=@15, NrUs=@16 where OkresO=@17 and NrWyjatku=@18", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, konto == null ? DBNull.Value : (object)konto, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length, algRoz == null ? DBNull.Value : (object)algRoz, System.Data.DbType.AnsiString, algRoz == null ? 1 : algRoz.Length, metRoz == null ? DBNull.Value : (object)metRoz, System.Data.DbType.AnsiString, metRoz == null ? 1 : metRoz.Length, autoRoz == null ? DBNull.Value : (object)autoRoz, System.Data.DbType.Boolean, autoRoz == null ? 1 : 1, autoRozJak == null ? DBNull.Value : (object)autoRozJak, System.Data.DbType.AnsiString, autoRozJak == null ? 1 : autoRozJak.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, System.Data.DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2, sySlow == null ? DBNull.Value : (object)sySlow, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka == null ? "" : analityka, System.Data.DbType.AnsiString, analityka == null ? 1 : analityka.Length, grupaRoz == null ? DBNull.Value : (object)grupaRoz, System.Data.DbType.Int16, grupaRoz == null ? 1 : 2, syAnal == null ? DBNull.Value : (object)syAnal, System.Data.DbType.AnsiString, syAnal == null ? 1 : syAnal.Length, syKth == null ? DBNull.Value : (object)syKth, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, nrEwid == null ? DBNull.Value : (object)nrEwid, System.Data.DbType.Int16, nrEwid == null ? 1 : 2, nrUs == null ? DBNull.Value : (object)nrUs, System.Data.DbType.AnsiString, nrUs == null ? 1 : nrUs.Length, okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2 });
			return true;
		}
		#endregion
		#region Usun

		/// <summary>
		/// Deletes the row inside a transaction. It first runs Modyfikuj to stamp the current
		/// operator and time on the row, then runs the delete, so either both statements take
		/// effect or, on a rollback, neither does.
		/// </summary>
		public Boolean Usun()
		{
			baza.OtworzPolaczenie();
			// The commit or rollback and the closing of the connection below run only when this
			// returns true.
			Boolean t = baza.OtworzTransakcje();
			// These in-memory values are set, but Modyfikuj writes upr.Login and GetDate() itself,
			// so the stored values do not depend on them.
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				Modyfikuj();
				// usuniecie
				baza.PolBezW
				("delete from FKRozrachunkiCechy where OkresO=@0 and NrWyjatku=@1 ", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, nrWyjatku == null ? DBNull.Value : (object)nrWyjatku, System.Data.DbType.Int16, nrWyjatku == null ? 1 : 2 });
				if (t)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch (Exception ex)
			{
				if (t)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
		}
		#endregion
		#endregion
		#region WDanych

		/// <summary>
		/// Builds an object from a row whose column names match the table's columns. Each field is
		/// read in its own try block, so a missing column or an unparseable value leaves only that
		/// field null and the other fields still load. Values go through ToString() and are parsed
		/// back: integer columns with Int32.Parse, AutoRoz with Boolean.Parse (so "True" or
		/// "False"), and dates with DateTime.Parse.
		/// </summary>
		public static FKRozrachunkiCechy DataRow2FKRozrachunkiCechy(DataRow dr)
		{
			try
			{
				FKRozrachunkiCechy x = new FKRozrachunkiCechy();
				try { x.okresO = dr.IsNull("OkresO") ? null : (int?)Int32.Parse(dr["OkresO"].ToString()); }
				catch { }
				try { x.konto = dr.IsNull("Konto") ? null : (string)dr["Konto"].ToString(); }
				catch { }
				try { x.algRoz = dr.IsNull("AlgRoz") ? null : (string)dr["AlgRoz"].ToString(); }
				catch { }
				try { x.metRoz = dr.IsNull("MetRoz") ? null : (string)dr["MetRoz"].ToString(); }
				catch { }
				try { x.autoRoz = dr.IsNull("AutoRoz") ? null : (Boolean?)Boolean.Parse(dr["AutoRoz"].ToString()); }
				catch { }
				try { x.autoRozJak = dr.IsNull("AutoRozJak") ? null : (string)dr["AutoRozJak"].ToString(); }
				catch { }
				try { x.operZaloz = dr.IsNull("OperZaloz") ? null : (string)dr["OperZaloz"].ToString(); }
				catch { }
				try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? null : (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
				catch { }
				try { x.oper = dr.IsNull("Oper") ? null : (string)dr["Oper"].ToString(); }
				catch { }
				try { x.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }
				catch { }
				try { x.nrWyjatku = dr.IsNull("NrWyjatku") ? null : (int?)Int32.Parse(dr["NrWyjatku"].ToString()); }
				catch { }
				try { x.sySlow = dr.IsNull("SySlow") ? null : (string)dr["SySlow"].ToString(); }
				catch { }
				// Unlike the other fields, a failure here sets analityka to an empty string
				// instead of leaving it null.
				try
				{
					x.analityka = dr.IsNull("Analityka") ? null : (string)dr["Analityka"].ToString();
				}
				catch
				{
					x.analityka = "";
				}
				try { x.grupaRoz = dr.IsNull("GrupaRoz") ? null : (int?)Int32.Parse(dr["GrupaRoz"].ToString()); }
				catch { }
				try { x.syAnal = dr.IsNull("SyAnal") ? null : (string)dr["SyAnal"].ToString(); }
				catch { }
				try { x.syKth = dr.IsNull("SyKth") ? null : (string)dr["SyKth"].ToString(); }
				catch { }
				try { x.nrEwid = dr.IsNull("NrEwid") ? null : (int?)Int32.Parse(dr["NrEwid"].ToString()); }
				catch { }
				try { x.nrUs = dr.IsNull("NrUs") ? null : (string)dr["NrUs"].ToString(); }
				catch { }
				return x;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the index of the first row in dt whose OkresO and NrWyjatku match x as strings,
		/// or -1 when x is null or nothing matches. A null key field gives "" from
		/// Nullable.ToString(), and so does a DBNull cell, so a null key matches an empty cell.
		/// </summary>
		public static Int32 SzukajPozWDT(FKRozrachunkiCechy x, DataTable dt)
		{
			if (x == null) return -1;
			Int32 i = -1;

			for (i = 0; i < dt.Rows.Count; i++)
			{
				if (dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["NrWyjatku"].ToString() == x.nrWyjatku.ToString())
					break;
			}
			// After the loop runs to the end without a break, i equals Rows.Count. For example, 3
			// rows and no match leave i = 3, and -1 is returned.
			if (i == dt.Rows.Count)
				return -1;

			return i;
		}
		#endregion
		#region SzukajPozWDTPoKolumnie

		/// <summary>
		/// Finds the first row whose named column, compared as a string, equals wartKolumny and
		/// converts it to an object. It returns null when there is no match, and also when any
		/// exception occurs, for example an unknown column name.
		/// </summary>
		public static FKRozrachunkiCechy SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
		{
			try
			{
				Int32 i = -1;
				for (i = 0; i < dt.Rows.Count; i++)
				{
					if (dt.Rows[i][nazwaKolumny].ToString() == wartKolumny)
						break;
				}
				if (i == dt.Rows.Count)
					return null;

				return DataRow2FKRozrachunkiCechy(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}

		#region Interfejs
		public IKlasaDziedzinowa I_PobierzObiekt(String klucz)
		{
			return null;
		}
		public bool I_SprawdzPoprawnosc(string klucz)
		{
			return false;
		}
		public String I_PobierzOpis(string klucz)
		{
			return "";
		}
		public String I_DajKlucz()
		{
			return "";
		}

		/// <summary>
		/// Like the parameterless DajWszystko, but loads only the rows of one period and passes it
		/// as an Int32 of size 4. It sets the same two-column primary key.
		/// </summary>
		public static DataSet DajWszystko(int okres, DataSet ds)
		{
			baza.PolDajDS_DA
			("select okresO, nrWyjatku, konto, sySlow, analityka, grupaRoz, syAnal, syKth, nrEwid, nrUs, algRoz, metRoz, autoRoz, autoRozJak, operZaloz, dataCzasZaloz, oper, dataCzas from FKRozrachunkiCechy where OkresO=@0", "FKRozrachunkiCechy", ds, new object[] { okres, System.Data.DbType.Int32, 4 });
			ds.Tables["FKRozrachunkiCechy"].PrimaryKey = new DataColumn[2] { ds.Tables["FKRozrachunkiCechy"].Columns["OkresO"], ds.Tables["FKRozrachunkiCechy"].Columns["NrWyjatku"] };
			return ds;
		}

		/// <summary>
		/// Proposes the next rule number for a period as MAX(NrWyjatku) + 1. For example, existing
		/// rules 0, 1 and 3 give 4. If the query call throws, it returns 1 instead.
		/// </summary>
		public static int DajNastNrWyj(int okres)
		{
			try
			{
				return baza.PolDajInt("select MAX(NrWyjatku) from FKRozrachunkiCechy where OkresO=@0", new object[] { okres, System.Data.DbType.Int32, 4 }) + 1;
			}
			catch
			{
				return 1;
			}
		}

		/// <summary>
		/// Reports whether any rule of the period uses the given auto-settlement mode. A null mode
		/// is sent as DBNull.
		/// </summary>
		public static Boolean CzyIstnieje(Int32? okresO, String autoRozJak)
		{
			return (baza.PolDajInt
			("select count(*) from FKRozrachunkiCechy where OkresO=@0 AND AutoRozJak=@1", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, autoRozJak == null ? DBNull.Value : (object)autoRozJak, System.Data.DbType.AnsiString, autoRozJak == null ? 1 : autoRozJak.Length }) > 0);
		}
		#endregion
		#region "DajObiekt - WYWIADOWKA - XTPKOpis"

		/// <summary>
		/// Returns the first rule of the period whose Konto equals the given account, or null. If
		/// several rules share the account, the row the database returns first wins.
		/// </summary>
		public static FKRozrachunkiCechy DajObiekt(Int32? okresO, String konto)
		{
			System.Data.DataTable t = baza.PolDajDT_DA
			("select okresO, konto, algRoz, metRoz, autoRoz, autoRozJak, operZaloz, dataCzasZaloz, oper, dataCzas, nrWyjatku, sySlow, analityka, grupaRoz, syAnal, syKth, nrEwid, nrUs from FKRozrachunkiCechy where OkresO=@0 AND Konto=@1", new object[] { okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, konto == null ? DBNull.Value : (object)konto, System.Data.DbType.String, konto == null ? 1 : konto.Length });
			if (t.Rows.Count > 0)
			{
				return DataRow2FKRozrachunkiCechy(t.Rows[0]);
			}
			return null;
		}
		#endregion
		#region DajWszystkoFrmZarzadzanieRozrachunkamiParRozliczen

		/// <summary>
		/// Clears and refills ds.Tables[tabela], which must already exist, with one row per
		/// settlement account of the period. Only accounts with Rozrachunkowe=1, RodzRozrach='R'
		/// and StatusDopisaniaInt&gt;=0 are included. The rule attached to each account is chosen
		/// by dbo.NrWyjatkuKonta. When that rule has a group, the group's algorithm, method and
		/// auto-settlement values replace the rule's own. Codes become short and long Polish
		/// labels, and any unrecognised or missing code becomes '-'.
		/// </summary>
		public static DataSet DajWszystkoFrmZarzadzanieRozrachunkamiParRozliczen(DataSet ds, String tabela, XOkresy okres)
		{
			baza.OtworzPolaczenie();
			// Clearing first makes a refill replace the old rows rather than add to them.
			ds.Tables[tabela].Clear();
			// An account without a matching rule keeps its row because of the left join. With no
			// group the null rule values give a null Algorytm and Metoda and '-' descriptions.
			// NrGrupy pads the group number to three digits, so 5 becomes '005', 42 becomes '042'
			// and 123 stays '123'. The AutoRoz column is '0' when the flag is 0, and otherwise the
			// AutoRozJak code, which also covers a null flag.
			baza.PolDajDS_DA
			(@"
select tpk.konto as Konto, 
	case LEN(tpk.NzPelnaKonta) when 0 then tpk.NzKonta else tpk.NzPelnaKonta end as Nazwa,
	case when (cechy.GrupaRoz is null) 
		then '-' 
		else case LEN(cechy.GrupaRoz) 
			when 0 then '-'
			when 1 then '00'+CONVERT(VARCHAR, cechy.GrupaRoz)
			when 2 then '0'+CONVERT(VARCHAR, cechy.GrupaRoz)
			else CONVERT(VARCHAR, cechy.GrupaRoz)
		end
	end as NrGrupy,
	case when (cechy.GrupaRoz is null) 
		then '-' 
		else (select top (1) grupy.NzGrupyRozSkr 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz) 
	end as NzGrupy,
	case when (cechy.GrupaRoz is null) 
		then cechy.AlgRoz
		else (select top (1) grupy.AlgRoz 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
	end as Algorytm,
	case 
		when (cechy.GrupaRoz is null)
		then 
			case (cechy.AlgRoz)
				when 'Para' then 'wg nr pary (nr/grupa transakcji'
				when 'Data' then 'wg daty powstania'
				when 'Termin' then 'wg terminu zapłaty'
				when 'Kolejność' then 'wg chronologii wpisu'
				else '-'
			end
		else
			case (select top (1) grupy.AlgRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 'Para' then 'wg nr pary (nr/grupa transakcji'
				when 'Data' then 'wg daty powstania'
				when 'Termin' then 'wg terminu zapłaty'
				when 'Kolejność' then 'wg chronologii wpisu'
				else '-'
		end
	end as AlgorytmOpis,
	case 
		when (cechy.GrupaRoz is null)
		then 
			case (cechy.AlgRoz)
				when 'Para' then 'Rozliczenie wg numeru pary'
				when 'Data' then 'Rozliczenie wg daty powstania'
				when 'Termin' then 'Rozliczenie wg terminu zapłaty'
				when 'Kolejność' then 'Rozliczenie wg chronologii'
				else '-'
			end
		else
			case (select top (1) grupy.AlgRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 'Para' then 'Rozliczenie wg numeru pary'
				when 'Data' then 'Rozliczenie wg daty powstania'
				when 'Termin' then 'Rozliczenie wg terminu zapłaty'
				when 'Kolejność' then 'Rozliczenie wg chronologii'
				else '-'
		end
	end as AlgorytmOpisDlugi,
	case when (cechy.GrupaRoz is null) 
		then cechy.MetRoz
		else (select top (1) grupy.MetRoz 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
	end as Metoda,
	case 
		when (cechy.GrupaRoz is null)
		then 
			case (cechy.MetRoz)
				when 'FIFO' then 'FIFO'
				when 'LIFO' then 'Nal. /Zob. wg LIFO Zapł. wg FIFO'
				else '-'
			end
		else
			case (select top (1) grupy.MetRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 'FIFO' then 'FIFO'
				when 'LIFO' then 'Nal. /Zob. wg LIFO Zapł. wg FIFO'
				else '-'
		end
	end as MetodaOpis,
	case 
		when (cechy.GrupaRoz is null)
		then 
			case (cechy.MetRoz)
				when 'FIFO' then 'Ustawienie należności/zobowiązań od najstarszych (FIFO)'
				when 'LIFO' then 'Ustawienie należności/zobowiązań od najmłodszych (LIFO)'
				else '-'
			end
		else
			case (select top (1) grupy.MetRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 'FIFO' then 'Ustawienie należności/zobowiązań od najstarszych (FIFO)'
				when 'LIFO' then 'Ustawienie należności/zobowiązań od najmłodszych (LIFO)'
				else '-'
		end
	end as MetodaOpisDlugi,
	case when (cechy.GrupaRoz is null) 
		then 
			case cechy.AutoRoz
				when 0
					then '0'
				else 
					cechy.AutoRozJak
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 0
					then '0'
				else
					(select top (1) grupy.AutoRozJak 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
		end
	end as AutoRoz,
	case when (cechy.GrupaRoz is null) 
		then 
			case cechy.AutoRoz
				when 0
					then 'brak'
				else 
					case cechy.AutoRozJak
						when 'AutoDek'
							then 'przy dekrecie'
						when 'AutoDow'
							then 'przy zapisie dowodu'
						else '-'
					end
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 0
					then 'brak'
				else
					case (select top (1) grupy.AutoRozJak 
							from FKRozrachunkiGrupy grupy 
							where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
						when 'AutoDek'
							then 'przy dekrecie'
						when 'AutoDow'
							then 'przy zapisie dowodu'
						else '-'
					end
			end
	end as AutoRozOpis,
	case when (cechy.GrupaRoz is null) 
		then 
			case cechy.AutoRoz
				when 0
					then 'Brak automatycznego rozliczenia rozrachunków'
				else 
					case cechy.AutoRozJak
						when 'AutoDek'
							then 'Automatyczne rozliczenie w trakcie rejestracji dekretu'
						when 'AutoDow'
							then 'Automatyczne rozliczenie w trakcie zapisu dowodu ksiegowego'
						else '-'
					end
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
				when 0
					then 'Brak automatycznego rozliczenia rozrachunków'
				else
					case (select top (1) grupy.AutoRozJak 
							from FKRozrachunkiGrupy grupy 
							where grupy.OkresO=cechy.OkresO and grupy.GrupaRoz=cechy.GrupaRoz)
						when 'AutoDek'
							then 'Automatyczne rozliczenie w trakcie rejestracji dekretu'
						when 'AutoDow'
							then 'Automatyczne rozliczenie w trakcie zapisu dowodu ksiegowego'
						else '-'
					end
			end
	end as AutoRozOpisDlugi,
	tpk.SySlow as Lista,
	tpk.Analityka as Analityka,
	case tpk.Ksiegowalny
		when 0
			then 'Nie'
		else
			'Tak'
	end as OstatniaAnalityka,
	cechy.NrWyjatku as NrReguly,
	cechy.Konto as RegulaDlaKonta,
	case when (cechy.SySlow is null)
		then 'Nie'
		else 'Tak'
	end as RegulaDlaOstatniejAnalityki
	
from XTPKOpis tpk
	left outer join FKRozrachunkiCechy cechy on tpk.OkresO=cechy.OkresO and cechy.NrWyjatku=dbo.NrWyjatkuKonta(tpk.OkresO, tpk.Konto) where tpk.OkresO=@0 and tpk.Rozrachunkowe=1 and tpk.RodzRozrach='R' and tpk.StatusDopisaniaInt>=0", tabela, ds, new object[] { okres.okresO, System.Data.DbType.Int32, 4 });
			// Closes the connection opened at the start. An exception from the fill skips this
			// line.
			baza.ZamknijPolaczenie();

			return ds;
		}
		#endregion
		#region "DajWszystkoFrmZarzadzanieRozrachunkamiParRozliczenTab2 - WYWIADOWKA - XTPKOpis"

		/// <summary>
		/// Clears and refills ds.Tables[tabela] with every rule of the period whose NrWyjatku is
		/// above 0, each one resolved against its group the same way as the first listing. It also
		/// shows the analytic list and item, with the item's name taken from the first non-null of
		/// SyKth, NrEwid, SyAnal and NrUs. A rule without Analityka or without Konto is labelled
		/// 'Reguła domyślna'.
		/// </summary>
		public static DataSet DajWszystkoFrmZarzadzanieRozrachunkamiParRozliczenTab2(DataSet ds, String tabela, XOkresy okres)
		{
			baza.OtworzPolaczenie();
			ds.Tables[tabela].Clear();
			// KontoNazwa uses the account's full name unless it is null, and then the short name.
			// The first listing instead tests the full name for zero length.
			baza.PolDajDS_DA
			(@"
select 
	case when (c.SySlow is null) 
		then '-' 
		else c.SySlow
	end as Lista,
	case when (c.Analityka is null) 
		then '-' 
		else c.Analityka
	end as OstatniaAnalityka,
	case when (c.Analityka is null) 
		then 'Reguła domyślna' 
		else 
			case when c.SyKth is not null
				then (select top(1) k.NaSkrKth from XSlKth k where k.SySlow=c.SySlow and k.SyKth=c.SyKth)
			when c.NrEwid is not null
				then (select top(1) x.NazwaSkr from XKOP x where x.SySlow=c.SySlow and x.NrEwid=c.NrEwid)
			when c.SyAnal is not null
				then (select top(1) a.NazwaSkr from XSlAnal a where a.SySlow=c.SySlow and a.SyAnal=c.SyAnal and c.OkresO=a.OkresO)
			when c.NrUs is not null
				then (select top(1) u.NazwaSkr from XSlUS u where u.NrUS=c.NrUs)
			end		
	end as OstatniaAnalitykaNazwa,
	case when (c.Konto is null) 
		then '-' 
		else c.Konto
	end as Konto,
	case when (c.Konto is null) 
		then 'Reguła domyślna' 
		else 
			case when ((select top(1) tpk.NzPelnaKonta from XTPKOpis tpk where tpk.Konto=c.Konto and tpk.OkresO=c.OkresO) is null)
					then (select top(1) tpk.NzKonta from XTPKOpis tpk where tpk.Konto=c.Konto and tpk.OkresO=c.OkresO)
				else
					(select top(1) tpk.NzPelnaKonta from XTPKOpis tpk where tpk.Konto=c.Konto and tpk.OkresO=c.OkresO)
			end		
	end as KontoNazwa,
	case when (c.GrupaRoz is null) 
		then '-' 
		else case LEN(c.GrupaRoz) 
			when 0 then '-'
			when 1 then '00'+CONVERT(VARCHAR, c.GrupaRoz)
			when 2 then '0'+CONVERT(VARCHAR, c.GrupaRoz)
			else CONVERT(VARCHAR, c.GrupaRoz)
		end
	end as NrGrupy,
	case when (c.GrupaRoz is null) 
		then '-' 
		else (select top (1) grupy.NzGrupyRozSkr 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz) 
	end as NzGrupy,
	case when (c.GrupaRoz is null) 
		then c.AlgRoz
		else (select top (1) grupy.AlgRoz 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
	end as Algorytm,
    case 
		when (c.GrupaRoz is null)
		then 
			case (c.AlgRoz)
				when 'Para' then 'wg nr pary (nr/grupa transakcji'
				when 'Data' then 'wg daty powstania'
				when 'Termin' then 'wg terminu zapłaty'
				when 'Kolejność' then 'wg chronologii wpisu'
				else '-'
			end
		else
			case (select top (1) grupy.AlgRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 'Para' then 'wg nr pary (nr/grupa transakcji'
				when 'Data' then 'wg daty powstania'
				when 'Termin' then 'wg terminu zapłaty'
				when 'Kolejność' then 'wg chronologii wpisu'
				else '-'
		end
	end as AlgorytmOpis,
	case 
		when (c.GrupaRoz is null)
		then 
			case (c.AlgRoz)
				when 'Para' then 'Rozliczenie wg numeru pary'
				when 'Data' then 'Rozliczenie wg daty powstania'
				when 'Termin' then 'Rozliczenie wg terminu zapłaty'
				when 'Kolejność' then 'Rozliczenie wg chronologii'
				else '-'
			end
		else
			case (select top (1) grupy.AlgRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 'Para' then 'Rozliczenie wg numeru pary'
				when 'Data' then 'Rozliczenie wg daty powstania'
				when 'Termin' then 'Rozliczenie wg terminu zapłaty'
				when 'Kolejność' then 'Rozliczenie wg chronologii'
				else '-'
		end
	end as AlgorytmOpisDlugi,
	case when (c.GrupaRoz is null) 
		then c.MetRoz
		else (select top (1) grupy.MetRoz 
				from FKRozrachunkiGrupy grupy 
				where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
	end as Metoda,
	case 
		when (c.GrupaRoz is null)
		then 
			case (c.MetRoz)
				when 'FIFO' then 'FIFO'
				when 'LIFO' then 'Nal. /Zob. wg LIFO Zapł. wg FIFO'
				else '-'
			end
		else
			case (select top (1) grupy.MetRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 'FIFO' then 'FIFO'
				when 'LIFO' then 'Nal. /Zob. wg LIFO Zapł. wg FIFO'
				else '-'
		end
	end as MetodaOpis,
	case 
		when (c.GrupaRoz is null)
		then 
			case (c.MetRoz)
				when 'FIFO' then 'Ustawienie należności/zobowiązań od najstarszych (FIFO)'
				when 'LIFO' then 'Ustawienie należności/zobowiązań od najmłodszych (LIFO)'
				else '-'
			end
		else
			case (select top (1) grupy.MetRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 'FIFO' then 'Ustawienie należności/zobowiązań od najstarszych (FIFO)'
				when 'LIFO' then 'Ustawienie należności/zobowiązań od najmłodszych (LIFO)'
				else '-'
		end
	end as MetodaOpisDlugi,
	case when (c.GrupaRoz is null) 
		then 
			case c.AutoRoz
				when 0
					then '0'
				else 
					c.AutoRozJak
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 0
					then '0'
				else
					(select top (1) grupy.AutoRozJak 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
		end
	end as AutoRoz,
	case when (c.GrupaRoz is null) 
		then 
			case c.AutoRoz
				when 0
					then 'brak'
				else 
					case c.AutoRozJak
						when 'AutoDek'
							then 'przy dekrecie'
						when 'AutoDow'
							then 'przy zapisie dowodu'
						else '-'
					end
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 0
					then 'brak'
				else
					case (select top (1) grupy.AutoRozJak 
							from FKRozrachunkiGrupy grupy 
							where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
						when 'AutoDek'
							then 'przy dekrecie'
						when 'AutoDow'
							then 'przy zapisie dowodu'
						else '-'
					end
			end
	end as AutoRozOpis,
	case when (c.GrupaRoz is null) 
		then 
			case c.AutoRoz
				when 0
					then 'Brak automatycznego rozliczenia rozrachunków'
				else 
					case c.AutoRozJak
						when 'AutoDek'
							then 'Automatyczne rozliczenie w trakcie rejestracji dekretu'
						when 'AutoDow'
							then 'Automatyczne rozliczenie w trakcie zapisu dowodu ksiegowego'
						else '-'
					end
			end
		else 
			case (select top (1) grupy.AutoRoz 
						from FKRozrachunkiGrupy grupy 
						where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
				when 0
					then 'Brak automatycznego rozliczenia rozrachunków'
				else
					case (select top (1) grupy.AutoRozJak 
							from FKRozrachunkiGrupy grupy 
							where grupy.OkresO=c.OkresO and grupy.GrupaRoz=c.GrupaRoz)
						when 'AutoDek'
							then 'Automatyczne rozliczenie w trakcie rejestracji dekretu'
						when 'AutoDow'
							then 'Automatyczne rozliczenie w trakcie zapisu dowodu ksiegowego'
						else '-'
					end
			end
	end as AutoRozOpisDlugi,
	c.NrWyjatku

from FKRozrachunkiCechy c where c.OkresO=@0 and c.NrWyjatku>0", tabela, ds, new object[] { okres.okresO, System.Data.DbType.Int32, 4 });
			baza.ZamknijPolaczenie();

			return ds;
		}
		#endregion
		#region DajRozrachunkiCechyKontZWyboremKont

		/// <summary>
		/// Fills dt with the period's accounts, each paired with its rule and group columns,
		/// limited to accounts listed in the table named by nazwaTabeliWyboruKont through its
		/// KontoTPK column. dt must belong to a DataSet, because the fill goes to dt.DataSet under
		/// dt.TableName.
		/// </summary>
		public static void DajRozrachunkiCechyKontZWyboremKont(int okresO, string nazwaTabeliWyboruKont, DataTable dt)
		{
			// A table name is spliced directly into the SQL, so a non-empty name may contain only
			// word characters, '#', '.', '[' and ']'. For example, "#WybKont" or "[dbo].[Wybor]"
			// passes, while a name containing a space or ';' throws ArgumentException.
			if (!String.IsNullOrEmpty(nazwaTabeliWyboruKont) && !Regex.IsMatch(nazwaTabeliWyboruKont, @"^[\w#.\[\]]+$"))
				throw new ArgumentException("Niepoprawna nazwa tabeli", "nazwaTabeliWyboruKont");

			// Rule and group values come back in separate columns (AlgRoz versus GrupaAlgRoz, and
			// so on), so the caller decides which one wins. Both left joins keep accounts that
			// have no rule or no group, with nulls in those columns.
			string sql = @"SELECT	Konta.OkresO, Konta.Konto, Cechy.NrWyjatku, Cechy.AlgRoz, Cechy.MetRoz, Cechy.AutoRoz, Cechy.AutoRozJak, Cechy.GrupaRoz, Grupy.AlgRoz GrupaAlgRoz, Grupy.MetRoz GrupaMetRoz, Grupy.AutoRoz GrupaAutoRoz, Grupy.AutoRozJak GrupaAutoRozJak
FROM	XTPKOpis Konta
LEFT OUTER JOIN FKRozrachunkiCechy Cechy
	ON	Konta.OkresO = Cechy.OkresO
	AND	dbo.NrWyjatkuKonta(Konta.OkresO, Konta.Konto) = Cechy.NrWyjatku
LEFT OUTER JOIN	FKRozrachunkiGrupy Grupy
	ON	Cechy.OkresO = Grupy.OkresO
	AND	Cechy.GrupaRoz = Grupy.GrupaRoz
INNER JOIN	" + nazwaTabeliWyboruKont + @" ON
	Konta.Konto = " + nazwaTabeliWyboruKont + @".KontoTPK
WHERE	Konta.OkresO = @0";

			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, new object[] { okresO, System.Data.DbType.Int32, 4 });
		}
		#endregion
		#region DajRozrachunkiCechyKont

		/// <summary>
		/// Same account, rule and group columns as the filtered variant, but for every account of
		/// the period. dt must belong to a DataSet.
		/// </summary>
		public static void DajRozrachunkiCechyKont(int okresO, DataTable dt)
		{
			string sql = @"SELECT	Konta.OkresO, Konta.Konto, Cechy.NrWyjatku, Cechy.AlgRoz, Cechy.MetRoz, Cechy.AutoRoz, Cechy.AutoRozJak, Cechy.GrupaRoz, Grupy.AlgRoz GrupaAlgRoz, Grupy.MetRoz GrupaMetRoz, Grupy.AutoRoz GrupaAutoRoz, Grupy.AutoRozJak GrupaAutoRozJak
FROM	XTPKOpis Konta
LEFT OUTER JOIN FKRozrachunkiCechy Cechy
	ON	Konta.OkresO = Cechy.OkresO
	AND	dbo.NrWyjatkuKonta(Konta.OkresO, Konta.Konto) = Cechy.NrWyjatku
LEFT OUTER JOIN	FKRozrachunkiGrupy Grupy
	ON	Cechy.OkresO = Grupy.OkresO
	AND	Cechy.GrupaRoz = Grupy.GrupaRoz
WHERE	Konta.OkresO = @0";

			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, new object[] { okresO, System.Data.DbType.Int32, 4 });
		}
		#endregion
		#region DajRozrachunkiCechyKonta

		/// <summary>
		/// Same columns, restricted to one account of the period. konto must not be null, because
		/// its Length is read to build the parameter.
		/// </summary>
		public static void DajRozrachunkiCechyKonta(Int32 okresO, String konto, System.Data.DataTable dt)
		{
			string sql = @"SELECT	Konta.OkresO, Konta.Konto, Cechy.NrWyjatku, Cechy.AlgRoz, Cechy.MetRoz, Cechy.AutoRoz, Cechy.AutoRozJak, Cechy.GrupaRoz, Grupy.AlgRoz GrupaAlgRoz, Grupy.MetRoz GrupaMetRoz, Grupy.AutoRoz GrupaAutoRoz, Grupy.AutoRozJak GrupaAutoRozJak
FROM	XTPKOpis Konta
LEFT OUTER JOIN FKRozrachunkiCechy Cechy
	ON	Konta.OkresO = Cechy.OkresO
	AND	dbo.NrWyjatkuKonta(Konta.OkresO, Konta.Konto) = Cechy.NrWyjatku
LEFT OUTER JOIN	FKRozrachunkiGrupy Grupy
	ON	Cechy.OkresO = Grupy.OkresO
	AND	Cechy.GrupaRoz = Grupy.GrupaRoz
WHERE	Konta.OkresO = @0
    AND Konta.Konto = @1";

			baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, new object[] { okresO, System.Data.DbType.Int32, 4, konto, System.Data.DbType.AnsiString, konto.Length });
		}
		#endregion
		#region "DajObiektDlaKontoIAnalityka - WYWIADOWKA - XTPKOpis"

		/// <summary>
		/// Finds the rule for an exact pair of account and analytic item in the period, and returns
		/// the first match or null. A null or empty argument matches only rows where that column is
		/// also null or empty. For example, konto "201" with analityka "" finds the rule for
		/// account 201 that has no analytic item.
		/// </summary>
		public static FKRozrachunkiCechy DajObiektDlaKontoIAnalityka(Int32 okresO, String konto, String analityka)
		{
			string sql = @"SELECT	*
FROM	FKRozrachunkiCechy
WHERE	OkresO = @0
	AND	(((@1 IS NOT NULL AND @1 <> '' AND Konto = @1)
			OR ((@1 IS NULL OR @1 = '') AND (Konto IS NULL OR Konto = '')))
		AND	((@2 IS NOT NULL AND @2 <> '' AND Analityka = @2)
			OR ((@2 IS NULL OR @2 = '') AND (Analityka IS NULL OR Analityka = ''))))";

			// A null konto or analityka is sent as DBNull with size 1, which the SQL's IS NULL
			// branch then matches.
			System.Data.DataTable t = baza.PolDajDT_DA
			(sql, new object[] { okresO, System.Data.DbType.Int16, 2, konto == null ? DBNull.Value : (object)konto, System.Data.DbType.AnsiString, konto != null ? konto.Length : 1, analityka == null ? DBNull.Value : (object)analityka, System.Data.DbType.AnsiString, analityka != null ? analityka.Length : 1 });
			if (t.Rows.Count > 0)
			{
				return DataRow2FKRozrachunkiCechy(t.Rows[0]);
			}
			return null;
		}
		#endregion
		#region NrWyjatkuDlaKontaProc

		/// <summary>
		/// Returns the rule number that the database function dbo.NrWyjatkuKonta picks for an
		/// account in a period. This is the same function the listing joins use to attach a rule to
		/// each account.
		/// </summary>
		public static Int32 NrWyjatkuDlaKontaProc(int okresO, String konto)
		{
			return baza.PolDajInt("SELECT dbo.NrWyjatkuKonta(@0, @1)", new object[] { okresO, System.Data.DbType.Int32, 4, konto == null ? DBNull.Value : (object)konto, System.Data.DbType.AnsiString, konto == null ? 1 : konto.Length });
		}
		#endregion
		#endregion
	}
}
