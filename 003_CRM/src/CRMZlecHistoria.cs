/*
 * Reads and writes change records in CRMZlecHistoria, each keyed by a number the database assigns,
 * passing fields as value, DbType and size triples to the static connection shared by all
 * instances. Writes always take Oper from the current login and DataCzas from the server clock,
 * and DajZlecenie lists the records for one order and change type.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZlecHistoria odpowiada za dostęp do tabeli CRMZlecHistoria: historia zmian zleceń, klucz: IdHistorii nadawany przez bazę.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMZlecHistoria
	{
		public int? idHistorii;
		public string nrZlec;
		public string typZmiany;
		public string opis;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		const string Kolumny = "IdHistorii, NrZlec, TypZmiany, Opis, Oper, DataCzas";

		public static CRMZlecHistoria DajObiekt(int? idHistorii)
		{
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecHistoria where IdHistorii=@0", (object)idHistorii ?? DBNull.Value, DbType.Int32, 8);
			return dt.Rows.Count > 0 ? DataRow2CRMZlecHistoria(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(int? idHistorii)
		{
			// Counts matching rows; a null id becomes DBNull, matches nothing and gives false.
			return baza.PolDajInt("select count(*) from CRMZlecHistoria where IdHistorii=@0", (object)idHistorii ?? DBNull.Value, DbType.Int32, 8) > 0;
		}

		/// <summary>Dopisuje wiersz; idHistorii dostaje numer nadany przez bazę.</summary>
		public bool Dopisz()
		{
			// A null string is sent as DBNull with size 1, and any other string with its own
			// length as size. SCOPE_IDENTITY() returns the key created by this insert, which
			// becomes idHistorii.
			idHistorii = baza.PolDajInt("insert into CRMZlecHistoria(NrZlec, TypZmiany, Opis, Oper, DataCzas) values (@0, @1, @2, @3, GetDate()); SELECT SCOPE_IDENTITY()", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)typZmiany ?? DBNull.Value, DbType.AnsiString, typZmiany == null ? 1 : typZmiany.Length, (object)opis ?? DBNull.Value, DbType.AnsiString, opis == null ? 1 : opis.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// The key goes last as @4, so idHistorii picks the row to change, and every update
			// resets DataCzas to the server time.
			baza.PolBezW("update CRMZlecHistoria set NrZlec=@0, TypZmiany=@1, Opis=@2, Oper=@3, DataCzas=GetDate() where IdHistorii=@4", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)typZmiany ?? DBNull.Value, DbType.AnsiString, typZmiany == null ? 1 : typZmiany.Length, (object)opis ?? DBNull.Value, DbType.AnsiString, opis == null ? 1 : opis.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)idHistorii ?? DBNull.Value, DbType.Int32, 8);
			return true;
		}

		public bool Usun()
		{
			baza.PolBezW("delete from CRMZlecHistoria where IdHistorii=@0", (object)idHistorii ?? DBNull.Value, DbType.Int32, 8);
			return true;
		}

		public static CRMZlecHistoria DataRow2CRMZlecHistoria(DataRow dr)
		{
			CRMZlecHistoria ent = new CRMZlecHistoria();
			ent.idHistorii = dr.IsNull("IdHistorii") ? null : (int?)Convert.ToInt32(dr["IdHistorii"]);
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			ent.typZmiany = dr.IsNull("TypZmiany") ? null : dr["TypZmiany"].ToString();
			ent.opis = dr.IsNull("Opis") ? null : dr["Opis"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		/// <summary>Historia zmian zlecenia danego typu (tabela "CRMZlecHistoria"), od najstarszej.</summary>
		public static DataSet DajZlecenie(string nrZlec, string typZmiany, DataSet ds)
		{
			// Both arguments are dereferenced for their length, so a null throws
			// NullReferenceException before the query runs. Records with the same DataCzas are
			// ordered by IdHistorii. The rows go into a table named CRMZlecHistoria inside the
			// passed DataSet, and that same DataSet is returned.
			baza.PolDajDS_DA("select " + Kolumny + " from CRMZlecHistoria where NrZlec=@0 and TypZmiany=@1 order by DataCzas, IdHistorii", "CRMZlecHistoria", ds, nrZlec, DbType.AnsiString, nrZlec.Length, typZmiany, DbType.AnsiString, typZmiany.Length);
			return ds;
		}
	}
}
