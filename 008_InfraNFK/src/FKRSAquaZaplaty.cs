/*
 * Stores and reads payment records bound for RSAqua in the FKRSAquaZaplaty table through a shared
 * static DostepBd and Uprawnienia, which SetBaza and SetUprawnienia must assign before any query
 * runs. Writes build one value/DbType/size triple per column in the order of kolumny, so the nth
 * triple binds @n. Dopisz and Modyfikuj stamp the operator login and the local time before
 * building those triples. Reads either fill the DataSet table named FKRSAquaZaplaty, ordered by
 * LpZap, or build single objects through DataRow2FKRSAquaZaplaty. The I_ methods expose an object
 * by its LpZap rendered as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
	/// <summary>
	/// Zapłata (rozliczenie, nadpłata, korekta) czekająca na przekazanie do systemu RSAqua albo już przekazana
	/// (tabela FKRSAquaZaplaty, klucz LpZap). Pozycja rozrachunku, której dotyczy: klucz dekretu FKDekretKlucz
	/// i NrPozycjiRozr; rozliczenie, z którego powstała: OkresORozliczenia, RokRozliczenia, MiesRozliczenia,
	/// NrRozliczenia (puste dla nadpłat). Status: R rozliczenie, U usunięte rozliczenie, N nadpłata,
	/// M usunięta nadpłata, K korekta, B błąd. Przekazano: zapisana w RSAqua; Numer_raportu_id: identyfikator
	/// raportu kasowego w RSAqua albo wynik przekazania (-99 brak kontrahenta, operatora lub raportu, -90 saldo bez zmian).
	/// </summary>
	[InitDb]
	[InitUpr]
	public class FKRSAquaZaplaty : IKlasaDziedzinowa
	{
		public string fKDekretKlucz;
		public int? nrPozycjiRozr;
		/// <summary>
		/// Row key used by Modyfikuj, Usun, DajObiekt and I_DajKlucz; it stays null until Dopisz
		/// assigns the next free number.
		/// </summary>
		public long? lpZap;
		public int? okresORozliczenia;
		public int? rokRozliczenia;
		public int? miesRozliczenia;
		public string nrRozliczenia;
		public string status;
		public string opis;
		public decimal? kwotaZap;
		public decimal? kwotaOds;
		public DateTime? dataZap;
		public string idFaktury;
		public long? numeracja_id;
		public long? numer_raportu_id;
		public long? idKth;
		public bool? przekazano;
		public string sySlowERP;
		public string syKthERP;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by all instances and static methods and null until SetBaza runs, so SetBaza must
		/// be called before any query.
		/// </summary>
		private static DostepBd baza;
		/// <summary>
		/// When null, Dopisz and Modyfikuj keep the oper already in the object instead of taking a
		/// login.
		/// </summary>
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		public FKRSAquaZaplaty() { }

		public FKRSAquaZaplaty(string fKDekretKlucz, int? nrPozycjiRozr, long? lpZap, int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia,
			string nrRozliczenia, string status, string opis, decimal? kwotaZap, decimal? kwotaOds, DateTime? dataZap, string idFaktury,
			long? numeracja_id, long? numer_raportu_id, long? idKth, bool? przekazano, string sySlowERP, string syKthERP, string oper, DateTime? dataCzas)
		{
			this.fKDekretKlucz = fKDekretKlucz;
			this.nrPozycjiRozr = nrPozycjiRozr;
			this.lpZap = lpZap;
			this.okresORozliczenia = okresORozliczenia;
			this.rokRozliczenia = rokRozliczenia;
			this.miesRozliczenia = miesRozliczenia;
			this.nrRozliczenia = nrRozliczenia;
			this.status = status;
			this.opis = opis;
			this.kwotaZap = kwotaZap;
			this.kwotaOds = kwotaOds;
			this.dataZap = dataZap;
			this.idFaktury = idFaktury;
			this.numeracja_id = numeracja_id;
			this.numer_raportu_id = numer_raportu_id;
			this.idKth = idKth;
			this.przekazano = przekazano;
			this.sySlowERP = sySlowERP;
			this.syKthERP = syKthERP;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		const string kolumny = "FKDekretKlucz, NrPozycjiRozr, LpZap, OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, Status, Opis, " +
			"KwotaZap, KwotaOds, DataZap, IdFaktury, Numeracja_id, Numer_raportu_id, IdKth, Przekazano, SySlowERP, SyKthERP, Oper, DataCzas";

		const string tabela = "FKRSAquaZaplaty";

		static void T(List<object> p, string s)
		{
			// Adds a triple for an ANSI string: the value or DBNull, and a size equal to its
			// length but at least 1, so null and "" both get size 1 while "ABC" gets 3.
			p.Add(s ?? (object)DBNull.Value); p.Add(DbType.AnsiString); p.Add(s == null ? 1 : Math.Max(s.Length, 1));
		}

		static void W(List<object> p, object v, DbType typ, int rozmiar)
		{
			// Adds a triple in which a null value is replaced by DBNull, with the caller's type
			// and size.
			p.Add(v ?? DBNull.Value); p.Add(typ); p.Add(rozmiar);
		}

		/// <summary>Następny wolny numer zapłaty (największy w tabeli + 1)</summary>
		public static long DajNastLpZap()
		{
			// coalesce turns the max of an empty table into 0, so the first number is 1; with 41
			// as the highest number, 42 is returned.
			object o = baza.PolDajDT_DA("select coalesce(max(LpZap), 0) + 1 from FKRSAquaZaplaty").Rows[0][0];
			// Convert.ToInt64 accepts whatever numeric type the driver returns for the expression.
			return Convert.ToInt64(o);
		}

		List<object> ParametryWartosci()
		{
			// Twenty-one triples, one per column in kolumny; Modyfikuj appends a 22nd triple for
			// its where clause.
			var p = new List<object>();
			T(p, fKDekretKlucz);
			W(p, nrPozycjiRozr, DbType.Int32, 4);
			W(p, lpZap, DbType.Int64, 8);
			W(p, okresORozliczenia, DbType.Int32, 4);
			W(p, rokRozliczenia, DbType.Int32, 4);
			W(p, miesRozliczenia, DbType.Int32, 4);
			T(p, nrRozliczenia);
			T(p, status);
			T(p, opis);
			// Missing amounts are stored as 0 rather than NULL, so amount filters such as
			// DajObiektNieprzekazanyDlaKwotIStatusu match them as zero.
			W(p, kwotaZap ?? 0m, DbType.Decimal, 16);
			W(p, kwotaOds ?? 0m, DbType.Decimal, 16);
			W(p, dataZap, DbType.DateTime, 8);
			T(p, idFaktury);
			W(p, numeracja_id, DbType.Int64, 8);
			W(p, numer_raportu_id, DbType.Int64, 8);
			W(p, idKth, DbType.Int64, 8);
			// An unset flag is written as false, which puts the row among those that
			// DajZaplatyNieprzekazane returns.
			W(p, przekazano ?? false, DbType.Boolean, 1);
			T(p, sySlowERP);
			T(p, syKthERP);
			T(p, oper);
			W(p, dataCzas, DbType.DateTime, 8);
			return p;
		}

		/// <summary>Dopisuje zapłatę; bez numeru bierze następny wolny (DajNastLpZap), operator i czas to bieżące</summary>
		public Boolean Dopisz()
		{
			if (!lpZap.HasValue)
			{
				// Written back to the field, so after Dopisz the object carries the number it was
				// stored under.
				lpZap = DajNastLpZap();
			}
			// Set before ParametryWartosci runs so that the stamp lands in the Oper and DataCzas
			// columns of this insert.
			oper = upr != null ? upr.Login : oper;
			dataCzas = DateTime.Now;
			var p = ParametryWartosci();
			baza.PolBezW("insert into " + tabela + "(" + kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20)", p.ToArray());
			return true;
		}

		/// <summary>Zapisuje wszystkie pola zapłaty o numerze lpZap</summary>
		public Boolean Modyfikuj()
		{
			oper = upr != null ? upr.Login : oper;
			dataCzas = DateTime.Now;
			var p = ParametryWartosci();
			// Binds @21 in the where clause to lpZap. @2 carries the same value, so LpZap itself
			// never changes through this update.
			W(p, lpZap, DbType.Int64, 8);
			baza.PolBezW("update " + tabela + " set FKDekretKlucz = @0, NrPozycjiRozr = @1, LpZap = @2, OkresORozliczenia = @3, RokRozliczenia = @4, " +
				"MiesRozliczenia = @5, NrRozliczenia = @6, Status = @7, Opis = @8, KwotaZap = @9, KwotaOds = @10, DataZap = @11, IdFaktury = @12, " +
				"Numeracja_id = @13, Numer_raportu_id = @14, IdKth = @15, Przekazano = @16, SySlowERP = @17, SyKthERP = @18, Oper = @19, DataCzas = @20 " +
				"where LpZap = @21", p.ToArray());
			return true;
		}

		public Boolean Usun()
		{
			// Deletes only the row with this object's lpZap; other payments of the same settlement
			// position stay.
			baza.PolBezW("delete from " + tabela + " where LpZap = @0", lpZap, DbType.Int64, 8);
			return true;
		}

		/// <summary>Usuwa wszystkie zapłaty (ponowne naliczenie od początku)</summary>
		public static void UsunWszystko()
		{
			// Deletes every row in the table without a condition, whether transferred or not.
			baza.PolBezW("delete from " + tabela);
		}

		public static FKRSAquaZaplaty DajObiekt(long lpZap)
		{
			DataTable dt = baza.PolDajDT_DA("select " + kolumny + " from " + tabela + " where LpZap = @0", lpZap, DbType.Int64, 8);
			// Null when no payment has this number.
			return dt.Rows.Count > 0 ? DataRow2FKRSAquaZaplaty(dt.Rows[0]) : null;
		}

		/// <summary>
		/// Zapłaty pozycji rozrachunku (klucz dekretu i pozycja) w kolejności numerów, do tabeli "FKRSAquaZaplaty"
		/// zbioru ds (np. DSZaplaty)
		/// </summary>
		public static DataSet DajZaplatyDlaRozliczenia(string fKDekretKlucz, int? nrPozycjiRozr, DataSet ds)
		{
			var p = new List<object>();
			T(p, fKDekretKlucz);
			W(p, nrPozycjiRozr, DbType.Int32, 4);
			// Rows go into the ds table named FKRSAquaZaplaty, and the DataSet that PolDajDS_DA
			// hands back is returned.
			return baza.PolDajDS_DA("select " + kolumny + " from " + tabela + " where FKDekretKlucz = @0 and NrPozycjiRozr = @1 order by LpZap", tabela, ds, p.ToArray());
		}

		/// <summary>
		/// Ostatnia nieprzekazana zapłata pozycji rozrachunku o podanych kwotach i statusie albo null (nadpłata
		/// dopisana i zaraz usunięta znosi się, zanim trafi do RSAqua)
		/// </summary>
		public static FKRSAquaZaplaty DajObiektNieprzekazanyDlaKwotIStatusu(string fKDekretKlucz, int? nrPozycjiRozr, decimal kwotaZap, decimal kwotaOds, string status)
		{
			var p = new List<object>();
			T(p, fKDekretKlucz);
			W(p, nrPozycjiRozr, DbType.Int32, 4);
			W(p, kwotaZap, DbType.Decimal, 16);
			W(p, kwotaOds, DbType.Decimal, 16);
			T(p, status);
			// Descending LpZap puts the most recently numbered match first, and only that row is
			// returned; for example, with matches 5 and 9, payment 9 comes back.
			DataTable dt = baza.PolDajDT_DA("select " + kolumny + " from " + tabela + " where FKDekretKlucz = @0 and NrPozycjiRozr = @1 and KwotaZap = @2 " +
				"and KwotaOds = @3 and Status = @4 and Przekazano = false order by LpZap desc", p.ToArray());
			return dt.Rows.Count > 0 ? DataRow2FKRSAquaZaplaty(dt.Rows[0]) : null;
		}

		/// <summary>Zapłaty jeszcze nieprzekazane do RSAqua w kolejności numerów, do tabeli "FKRSAquaZaplaty"</summary>
		public static DataSet DajZaplatyNieprzekazane(DataSet ds)
		{
			// Przekazano = false also excludes rows where the flag is NULL; ParametryWartosci
			// never writes NULL there.
			return baza.PolDajDS_DA("select " + kolumny + " from " + tabela + " where Przekazano = false order by LpZap", tabela, ds);
		}

		/// <summary>Zapłaty o podanym statusie w kolejności numerów, do tabeli "FKRSAquaZaplaty"</summary>
		public static DataSet DajZaplatyDlaStatusu(string status, DataSet ds)
		{
			var p = new List<object>();
			T(p, status);
			return baza.PolDajDS_DA("select " + kolumny + " from " + tabela + " where Status = @0 order by LpZap", tabela, ds, p.ToArray());
		}

		public static FKRSAquaZaplaty DataRow2FKRSAquaZaplaty(DataRow dr)
		{
			// jest is true only when the row has the column and a non-null value, so rows from
			// narrower selects still convert and the absent fields stay null.
			Func<string, bool> jest = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k);
			return new FKRSAquaZaplaty
			{
				fKDekretKlucz = jest("FKDekretKlucz") ? dr["FKDekretKlucz"].ToString() : null,
				nrPozycjiRozr = jest("NrPozycjiRozr") ? Convert.ToInt32(dr["NrPozycjiRozr"]) : (int?)null,
				lpZap = jest("LpZap") ? Convert.ToInt64(dr["LpZap"]) : (long?)null,
				okresORozliczenia = jest("OkresORozliczenia") ? Convert.ToInt32(dr["OkresORozliczenia"]) : (int?)null,
				rokRozliczenia = jest("RokRozliczenia") ? Convert.ToInt32(dr["RokRozliczenia"]) : (int?)null,
				miesRozliczenia = jest("MiesRozliczenia") ? Convert.ToInt32(dr["MiesRozliczenia"]) : (int?)null,
				nrRozliczenia = jest("NrRozliczenia") ? dr["NrRozliczenia"].ToString() : null,
				status = jest("Status") ? dr["Status"].ToString() : null,
				opis = jest("Opis") ? dr["Opis"].ToString() : null,
				kwotaZap = jest("KwotaZap") ? Convert.ToDecimal(dr["KwotaZap"]) : (decimal?)null,
				kwotaOds = jest("KwotaOds") ? Convert.ToDecimal(dr["KwotaOds"]) : (decimal?)null,
				dataZap = jest("DataZap") ? Convert.ToDateTime(dr["DataZap"]) : (DateTime?)null,
				idFaktury = jest("IdFaktury") ? dr["IdFaktury"].ToString() : null,
				numeracja_id = jest("Numeracja_id") ? Convert.ToInt64(dr["Numeracja_id"]) : (long?)null,
				numer_raportu_id = jest("Numer_raportu_id") ? Convert.ToInt64(dr["Numer_raportu_id"]) : (long?)null,
				idKth = jest("IdKth") ? Convert.ToInt64(dr["IdKth"]) : (long?)null,
				przekazano = jest("Przekazano") ? Convert.ToBoolean(dr["Przekazano"]) : (bool?)null,
				sySlowERP = jest("SySlowERP") ? dr["SySlowERP"].ToString() : null,
				syKthERP = jest("SyKthERP") ? dr["SyKthERP"].ToString() : null,
				oper = jest("Oper") ? dr["Oper"].ToString() : null,
				dataCzas = jest("DataCzas") ? Convert.ToDateTime(dr["DataCzas"]) : (DateTime?)null
			};
		}

		#region I_Metody
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			long lp;
			// A key that is not a whole number yields null rather than an exception.
			return long.TryParse(klucz, out lp) ? DajObiekt(lp) : null;
		}
		public bool I_SprawdzPoprawnosc(string klucz)
		{
			// A key is valid exactly when a row with that number exists.
			return I_PobierzObiekt(klucz) != null;
		}
		public string I_PobierzOpis(string klucz)
		{
			var z = I_PobierzObiekt(klucz) as FKRSAquaZaplaty;
			// An unknown key gives an empty description.
			return z == null ? "" : z.opis;
		}
		public string I_DajKlucz()
		{
			// Empty string while the object has not been numbered yet.
			return lpZap.HasValue ? lpZap.Value.ToString() : "";
		}
		#endregion
	}
}
