/*
 * Maps rows of the CRMZamow table to CRMZamow objects and back. DajObiekt and DataRow2CRMZamow
 * read a row into the public fields, while Dopisz and Modyfikuj send those fields through
 * Parametry as one positional parameter list. The connection and user rights are static and shared
 * by every instance, so SetBaza and SetUprawnienia must run before any query or write. On write,
 * Oper always comes from the current login and DataCzas from the server clock, never from the
 * fields.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZamow odpowiada za dostęp do tabeli CRMZamow (zamówienia kontrahentów),
	// klucz: IdZamow nadawany przez bazę przy dopisaniu.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public class CRMZamow
	{
		/// <summary>
		/// Stays null until Dopisz stores the key that the insert returns, and Modyfikuj uses it to
		/// find the row.
		/// </summary>
		public int? idZamow;
		public int? nrZamowNumer;
		public string nrZamowKth;
		public string sySlow;
		public string syKth;
		public string kthIdMedia;
		public string kthIdMediaTel;
		public string opis;
		public DateTime? dataZamow;
		public DateTime? terminZamow;
		public string zlecil;
		public string realizuje;
		public bool? zakonczona;
		public int? okresO;
		public int? zakladRealiz;
		public string syJezyka;
		public string odbiorcaSySlow;
		public string odbiorcaSyKth;
		public string odbiorcaTel;
		public string odbiorcaNaSkrKth;
		public string odbiorcaUlica;
		public string odbiorcaNrDomu;
		public string odbiorcaNrLokalu;
		public string odbiorcaKodPoczt;
		public string odbiorcaPoczta;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Null until SetBaza is called, so any query made before that throws
		/// NullReferenceException.
		/// </summary>
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// DataRow2CRMZamow looks up each of these names, so dropping a column from this list makes
		/// that lookup throw.
		/// </summary>
		const string Kolumny = "IdZamow, NrZamowNumer, NrZamowKth, SySlow, SyKth, KthIdMedia, KthIdMediaTel, Opis, DataZamow, TerminZamow, Zlecil, Realizuje, Zakonczona, OkresO, ZakladRealiz, SyJezyka, OdbiorcaSySlow, OdbiorcaSyKth, OdbiorcaTel, OdbiorcaNaSkrKth, OdbiorcaUlica, OdbiorcaNrDomu, OdbiorcaNrLokalu, OdbiorcaKodPoczt, OdbiorcaPoczta, Oper, DataCzas";

		public static CRMZamow DajObiekt(int? idZamow)
		{
			// A null id becomes DBNull, and IdZamow=NULL is never true in SQL, so the method then
			// returns null; only the first row is used.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMZamow where IdZamow=@0", (object)idZamow ?? DBNull.Value, DbType.Int32, 4);
			return dt.Rows.Count > 0 ? DataRow2CRMZamow(dt.Rows[0]) : null;
		}

		/// <summary>Kolejny numer zamówienia: o 1 większy od największego dotąd nadanego.</summary>
		public static int DajNrZamowNumer(CRMZamow ent)
		{
			// coalesce makes an empty table give 1, and a largest number of 41 gives 42; the ent
			// argument is not read.
			return baza.PolDajInt("select coalesce(max(NrZamowNumer), 0) + 1 from CRMZamow");
		}

		object[] Parametry()
		{
			return new object[] {
				(object)nrZamowNumer ?? DBNull.Value, DbType.Int32, 4, Tekst(nrZamowKth), DbType.AnsiString, 0, Tekst(sySlow), DbType.AnsiString, 0,
				Tekst(syKth), DbType.AnsiString, 0, Tekst(kthIdMedia), DbType.AnsiString, 0, Tekst(kthIdMediaTel), DbType.AnsiString, 0,
				Tekst(opis), DbType.AnsiString, 0, (object)dataZamow ?? DBNull.Value, DbType.DateTime, 8, (object)terminZamow ?? DBNull.Value, DbType.DateTime, 8,
				Tekst(zlecil), DbType.AnsiString, 0, Tekst(realizuje), DbType.AnsiString, 0, zakonczona ?? false, DbType.Boolean, 1,
				(object)okresO ?? DBNull.Value, DbType.Int32, 4, (object)zakladRealiz ?? DBNull.Value, DbType.Int32, 4, Tekst(syJezyka), DbType.AnsiString, 0,
				Tekst(odbiorcaSySlow), DbType.AnsiString, 0, Tekst(odbiorcaSyKth), DbType.AnsiString, 0, Tekst(odbiorcaTel), DbType.AnsiString, 0,
				Tekst(odbiorcaNaSkrKth), DbType.AnsiString, 0, Tekst(odbiorcaUlica), DbType.AnsiString, 0, Tekst(odbiorcaNrDomu), DbType.AnsiString, 0,
				Tekst(odbiorcaNrLokalu), DbType.AnsiString, 0, Tekst(odbiorcaKodPoczt), DbType.AnsiString, 0, Tekst(odbiorcaPoczta), DbType.AnsiString, 0,
				upr.Login, DbType.AnsiString, upr.Login.Length };
		}

		/// <summary>
		/// Turns a null string into DBNull so the column is written as NULL; an empty string stays
		/// empty.
		/// </summary>
		static object Tekst(string s) { return (object)s ?? DBNull.Value; }

		/// <summary>Dopisuje zamówienie; idZamow dostaje numer nadany przez bazę.</summary>
		public bool Dopisz()
		{
			// The batch inserts the row and then selects SCOPE_IDENTITY(), the identity created by
			// this insert in this scope, and that value becomes idZamow. The method returns true
			// whenever it does not throw.
			idZamow = baza.PolDajInt("insert into CRMZamow(NrZamowNumer, NrZamowKth, SySlow, SyKth, KthIdMedia, KthIdMediaTel, Opis, DataZamow, TerminZamow, Zlecil, Realizuje, Zakonczona, OkresO, ZakladRealiz, SyJezyka, OdbiorcaSySlow, OdbiorcaSyKth, OdbiorcaTel, OdbiorcaNaSkrKth, OdbiorcaUlica, OdbiorcaNrDomu, OdbiorcaNrLokalu, OdbiorcaKodPoczt, OdbiorcaPoczta, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, GetDate()); SELECT SCOPE_IDENTITY()", Parametry());
			return true;
		}

		public bool Modyfikuj()
		{
			object[] p = Parametry();
			// Grows the 75-element array to 78 and puts the idZamow triple at indices 75 to 77,
			// which binds @25 in the where clause. idZamow goes in as is, without the DBNull
			// substitution the other values get.
			Array.Resize(ref p, p.Length + 3);
			p[p.Length - 3] = idZamow;
			p[p.Length - 2] = DbType.Int32;
			p[p.Length - 1] = 4;
			baza.PolBezW("update CRMZamow set NrZamowNumer=@0, NrZamowKth=@1, SySlow=@2, SyKth=@3, KthIdMedia=@4, KthIdMediaTel=@5, Opis=@6, DataZamow=@7, TerminZamow=@8, Zlecil=@9, Realizuje=@10, Zakonczona=@11, OkresO=@12, ZakladRealiz=@13, SyJezyka=@14, OdbiorcaSySlow=@15, OdbiorcaSyKth=@16, OdbiorcaTel=@17, OdbiorcaNaSkrKth=@18, OdbiorcaUlica=@19, OdbiorcaNrDomu=@20, OdbiorcaNrLokalu=@21, OdbiorcaKodPoczt=@22, OdbiorcaPoczta=@23, Oper=@24, DataCzas=GetDate() where IdZamow=@25", p);
			return true;
		}

		/// <summary>
		/// Expects a row holding every column in Kolumny; NULL columns become null fields.
		/// </summary>
		public static CRMZamow DataRow2CRMZamow(DataRow dr)
		{
			CRMZamow ent = new CRMZamow();
			ent.idZamow = dr.IsNull("IdZamow") ? null : (int?)Convert.ToInt32(dr["IdZamow"]);
			ent.nrZamowNumer = dr.IsNull("NrZamowNumer") ? null : (int?)Convert.ToInt32(dr["NrZamowNumer"]);
			ent.nrZamowKth = Str(dr, "NrZamowKth");
			ent.sySlow = Str(dr, "SySlow");
			ent.syKth = Str(dr, "SyKth");
			ent.kthIdMedia = Str(dr, "KthIdMedia");
			ent.kthIdMediaTel = Str(dr, "KthIdMediaTel");
			ent.opis = Str(dr, "Opis");
			ent.dataZamow = dr.IsNull("DataZamow") ? null : (DateTime?)Convert.ToDateTime(dr["DataZamow"]);
			ent.terminZamow = dr.IsNull("TerminZamow") ? null : (DateTime?)Convert.ToDateTime(dr["TerminZamow"]);
			ent.zlecil = Str(dr, "Zlecil");
			ent.realizuje = Str(dr, "Realizuje");
			ent.zakonczona = dr.IsNull("Zakonczona") ? null : (bool?)Convert.ToBoolean(dr["Zakonczona"]);
			ent.okresO = dr.IsNull("OkresO") ? null : (int?)Convert.ToInt32(dr["OkresO"]);
			ent.zakladRealiz = dr.IsNull("ZakladRealiz") ? null : (int?)Convert.ToInt32(dr["ZakladRealiz"]);
			ent.syJezyka = Str(dr, "SyJezyka");
			ent.odbiorcaSySlow = Str(dr, "OdbiorcaSySlow");
			ent.odbiorcaSyKth = Str(dr, "OdbiorcaSyKth");
			ent.odbiorcaTel = Str(dr, "OdbiorcaTel");
			ent.odbiorcaNaSkrKth = Str(dr, "OdbiorcaNaSkrKth");
			ent.odbiorcaUlica = Str(dr, "OdbiorcaUlica");
			ent.odbiorcaNrDomu = Str(dr, "OdbiorcaNrDomu");
			ent.odbiorcaNrLokalu = Str(dr, "OdbiorcaNrLokalu");
			ent.odbiorcaKodPoczt = Str(dr, "OdbiorcaKodPoczt");
			ent.odbiorcaPoczta = Str(dr, "OdbiorcaPoczta");
			ent.oper = Str(dr, "Oper");
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		static string Str(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? null : dr[kolumna].ToString(); }
	}
}
