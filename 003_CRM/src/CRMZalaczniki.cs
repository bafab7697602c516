/*
 * Manages attachments to an order (idZamow) or a job (nrZlec), together with the files stored
 * under each attachment. CRMZalaczniki keeps the attachment row, whose id the database assigns at
 * insert, and CRMZalacznikiPliki keeps its numbered files. Each class holds its own static baza
 * and upr, so each needs its own SetBaza and SetUprawnienia call. CRMZalaczniki.Usun removes the
 * files first and the row second, inside one transaction.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZalaczniki odpowiada za dostęp do tabeli CRMZalaczniki: załączniki i notatki
	// zamówienia (IdZamow) lub zlecenia (NrZlec), klucz: IdZalacznika nadawany przez bazę.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public class CRMZalaczniki
	{
		public int? idZalacznika;
		public int? idZamow;
		public string nrZlec;
		public string opis;
		public string oper;
		public DateTime? dataCzas;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// JestZalacznik is 1 when at least one file row carries this attachment's id, converted to
		/// bit so the DataSet column is boolean. The trailing space stops the appended where clause
		/// from running into the alias zal.
		/// </summary>
		const string Lista = "select zal.IdZalacznika, zal.IdZamow, zal.NrZlec, zal.Opis, zal.Oper, zal.DataCzas, convert(bit,(case when exists(select * from CRMZalacznikiPliki pl where pl.IdZalacznika=zal.IdZalacznika) then 1 else 0 end)) JestZalacznik from CRMZalaczniki zal ";

		/// <summary>Załączniki zlecenia, z kolumną JestZalacznik (czy mają pliki).</summary>
		public static DataSet DajWszystkoJestZalacznik(DataSet ds, string nrZlec)
		{
			// Looks attachments up by job number, sending a null nrZlec as DBNull.
			baza.PolDajDS_DA(Lista + "where zal.NrZlec=@0 order by zal.IdZalacznika", "CRMZalaczniki", ds, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
			return ds;
		}

		/// <summary>Załączniki zamówienia, z kolumną JestZalacznik (czy mają pliki).</summary>
		public static DataSet DajWszystkoJestZalacznik(DataSet ds, int? idZamow)
		{
			// Same list looked up by order id; a null idZamow goes as DBNull.
			baza.PolDajDS_DA(Lista + "where zal.IdZamow=@0 order by zal.IdZalacznika", "CRMZalaczniki", ds, (object)idZamow ?? DBNull.Value, DbType.Int32, 4);
			return ds;
		}

		public static CRMZalaczniki DajObiekt(int idZalacznika)
		{
			// Reads without JestZalacznik, because the object has no field for it.
			DataTable dt = baza.PolDajDT_DA("select IdZalacznika, IdZamow, NrZlec, Opis, Oper, DataCzas from CRMZalaczniki where IdZalacznika=@0", idZalacznika, DbType.Int32, 4);
			return dt.Rows.Count > 0 ? DataRow2CRMZalaczniki(dt.Rows[0]) : null;
		}

		/// <summary>Dopisuje załącznik; idZalacznika dostaje numer nadany przez bazę.</summary>
		public bool Dopisz()
		{
			// The insert and SCOPE_IDENTITY run in one batch, so the number returned is the
			// identity this insert created and not one from another scope. It is stored back in
			// idZalacznika, ready for adding files under the same id.
			idZalacznika = baza.PolDajInt("insert into CRMZalaczniki(IdZamow, NrZlec, Opis, Oper, DataCzas) values (@0, @1, @2, @3, GetDate()); SELECT SCOPE_IDENTITY()", (object)idZamow ?? DBNull.Value, DbType.Int32, 4, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)opis ?? DBNull.Value, DbType.AnsiString, opis == null ? 1 : opis.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// Both owner columns can change here; the row is found by idZalacznika at @4.
			baza.PolBezW("update CRMZalaczniki set IdZamow=@0, NrZlec=@1, Opis=@2, Oper=@3, DataCzas=GetDate() where IdZalacznika=@4", (object)idZamow ?? DBNull.Value, DbType.Int32, 4, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)opis ?? DBNull.Value, DbType.AnsiString, opis == null ? 1 : opis.Length, upr.Login, DbType.AnsiString, upr.Login.Length, idZalacznika, DbType.Int32, 4);
			return true;
		}

		/// <summary>Usuwa załącznik razem z jego plikami, w jednej transakcji.</summary>
		public bool Usun()
		{
			// The connection is opened before the transaction so that both deletes run on it.
			baza.OtworzPolaczenie();
			// otw records whether this call started the transaction, and only then does Usun end
			// it, on either path.
			bool otw = baza.OtworzTransakcje();
			try
			{
				// Files go first, so that if the second delete fails and everything rolls back, no
				// file row has lost its attachment.
				baza.PolBezW("delete from CRMZalacznikiPliki where IdZalacznika=@0", idZalacznika, DbType.Int32, 4);
				baza.PolBezW("delete from CRMZalaczniki where IdZalacznika=@0", idZalacznika, DbType.Int32, 4);
			}
			catch
			{
				// On any exception the transaction is ended with false, the connection is closed,
				// and the original exception is rethrown unchanged.
				if (otw) baza.ZamknijTransakcje(false);
				baza.ZamknijPolaczenie();
				throw;
			}
			// The success path ends the transaction with true before it closes the connection.
			if (otw) baza.ZamknijTransakcje(true);
			baza.ZamknijPolaczenie();
			return true;
		}

		public static CRMZalaczniki DataRow2CRMZalaczniki(DataRow dr)
		{
			CRMZalaczniki ent = new CRMZalaczniki();
			ent.idZalacznika = dr.IsNull("IdZalacznika") ? null : (int?)Convert.ToInt32(dr["IdZalacznika"]);
			ent.idZamow = dr.IsNull("IdZamow") ? null : (int?)Convert.ToInt32(dr["IdZamow"]);
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			ent.opis = dr.IsNull("Opis") ? null : dr["Opis"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}
	}

	// ---------------------------------------------------------
	// Klasa CRMZalacznikiPliki odpowiada za dostęp do tabeli CRMZalacznikiPliki: pliki
	// załącznika, klucz: IdZalacznika i Lp.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public class CRMZalacznikiPliki
	{
		public int idZalacznika;
		/// <summary>
		/// Position of the file within its attachment; the caller sets it, since nothing here
		/// numbers files.
		/// </summary>
		public int lp;
		public string plikNazwa;
		public byte[] plik;
		static private DostepBd baza;
		static private Uprawnienia upr;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		public static int DajIloscPlikow(int idZalacznika)
		{
			// Zero when the attachment has no files; a newly inserted attachment gives 0 until a
			// file's Dopisz runs.
			return baza.PolDajInt("select count(*) from CRMZalacznikiPliki where IdZalacznika=@0", idZalacznika, DbType.Int32, 4);
		}

		/// <summary>Pliki załącznika (dopisywane do tabeli "CRMZalacznikiPliki" zbioru), według Lp.</summary>
		public static DataSet DajWszystkoDlaZalacznika(int idZalacznika, DataSet ds)
		{
			// Loads every file's bytes in one go, so all of the attachment's files sit in the
			// DataSet at once.
			baza.PolDajDS_DA("select IdZalacznika, Lp, PlikNazwa, Plik, Oper, DataCzas from CRMZalacznikiPliki where IdZalacznika=@0 order by Lp", "CRMZalacznikiPliki", ds, idZalacznika, DbType.Int32, 4);
			return ds;
		}

		public bool Dopisz()
		{
			// plikNazwa and plik must be non-null, because their Length is read; the binary size
			// sent is the byte count of plik.
			baza.PolBezW("insert into CRMZalacznikiPliki(IdZalacznika, Lp, PlikNazwa, Plik, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", idZalacznika, DbType.Int32, 4, lp, DbType.Int32, 4, plikNazwa, DbType.AnsiString, plikNazwa.Length, plik, DbType.Binary, plik.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		/// <summary>Usuwa wszystkie pliki załącznika.</summary>
		public static void UsunWszystkie(int idZalacznika)
		{
			// Runs the same delete as the first step of CRMZalaczniki.Usun, but alone and without
			// a transaction, so the attachment row stays in place.
			baza.PolBezW("delete from CRMZalacznikiPliki where IdZalacznika=@0", idZalacznika, DbType.Int32, 4);
		}
	}
}
