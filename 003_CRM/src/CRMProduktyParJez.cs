/*
 * Reads and writes CRMProduktyParJez, whose rows are keyed by four values: kodGrupy, kodProduktu,
 * kod and jezyk. It uses a static DostepBd and Uprawnienia that SetBaza and SetUprawnienia must
 * set first. Unlike the other table classes, every string argument here is sent as DBNull.Value
 * when it is null, still with size 1. Static methods load all rows, the rows of one parameter, or
 * one row by full key. Instance methods insert, update or delete by that key, and delete stamps
 * and removes the row in one transaction.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Infra.Bazy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMProduktyParJez odpowiada za dostęp do tabeli CRMProduktyParJez
	// w bazie danych. Pola i metody tej klasy umożliwiają bezpośrednie 
	// wykonanie operacji wstawiania, usuwania i odczytu obiektów tej 
	// tabeli w bazie danych.
	// ---------------------------------------------------------
	[Infra.Formy.InitDb]
	[Infra.Formy.InitUpr]
	public class CRMProduktyParJez : Infra.Standardy.IKlasaDziedzinowa
	{
		public string kodGrupy;
		public string kodProduktu;
		public string kod;
		/// <summary>
		/// Fourth part of the key; without it, rows of one parameter in different languages could
		/// not be told apart.
		/// </summary>
		public string jezyk;
		public string nazwa;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Shared by every instance; while unset, each query method throws a
		/// NullReferenceException.
		/// </summary>
		static private DostepBd baza;
		static private Infra.Bezpieczenstwo.Uprawnienia upr;

		static public void SetBaza(DostepBd baza1)
		{
			baza = baza1; 
		}
		static public void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
		{
			upr = upr1; 
		}

		// ---------------------------------------------------------------
		public CRMProduktyParJez(string kodGrupy, string kodProduktu, string kod, string jezyk, string nazwa, string oper, DateTime? dataCzas)
		{
			this.kodGrupy=kodGrupy;
			this.kodProduktu=kodProduktu;
			this.kod=kod;
			this.jezyk=jezyk;
			this.nazwa=nazwa;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}		

		public CRMProduktyParJez()
		{
		}

		// ------------------------------
		public static DataSet DajWszystko(DataSet ds)
		{
			// Wykonanie zapytania do bazy
			baza.PolDajDS_DA("select kodGrupy, kodProduktu, kod, jezyk, nazwa, oper, dataCzas from CRMProduktyParJez", "CRMProduktyParJez", ds);

			// Zdefiniowanie klucza podstawowego
			ds.Tables["CRMProduktyParJez"].PrimaryKey = new DataColumn[] { ds.Tables["CRMProduktyParJez"].Columns["KodGrupy"], ds.Tables["CRMProduktyParJez"].Columns["KodProduktu"], ds.Tables["CRMProduktyParJez"].Columns["Kod"], ds.Tables["CRMProduktyParJez"].Columns["Jezyk"]};
			// The primary key is set over all four key columns, matching the WHERE clauses of
			// DajObiekt, CzyIstnieje, Modyfikuj and Usun.
			return ds;
		}

		// ------------------------------
		public static CRMProduktyParJez DajObiekt(string kodGrupy, string kodProduktu, string kod, string jezyk)
		{
			// Wykonanie zapytania do bazy
			DataTable dt = baza.PolDajDT_DA("select kodGrupy, kodProduktu, kod, jezyk, nazwa, oper, dataCzas from CRMProduktyParJez where KodGrupy=@0 AND KodProduktu=@1 AND Kod=@2 AND Jezyk=@3", (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length));

			// Every key part is compared, and a null part is sent as DBNull.Value. The result
			// stays null when no row matches; otherwise the first row is converted.
			CRMProduktyParJez ent = null;
			if(dt.Rows.Count > 0)
				ent = DataRow2CRMProduktyParJez(dt.Rows[0]);

			return ent;
		}

		// ------------------------------
		public static bool CzyIstnieje(string kodGrupy, string kodProduktu, string kod, string jezyk)
		{
			// Wykonanie zapytania do bazy
			int res = baza.PolDajInt("select count(*) from CRMProduktyParJez where KodGrupy=@0 AND KodProduktu=@1 AND Kod=@2 AND Jezyk=@3", (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length));

			// Any count above zero counts as existing.
			if(res > 0)
				return true;
			else
				return false;
		}

		// ------------------------------
		public bool Dopisz()
		{
			// Wykonanie zapytania do bazy
			baza.PolBezW("insert into CRMProduktyParJez(KodGrupy, KodProduktu, Kod, Jezyk, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length), (object)nazwa ?? DBNull.Value, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length));
			// The six placeholders follow the order of the argument groups. A null nazwa is stored
			// as DBNull.Value. Oper comes from upr.Login and DataCzas from GetDate(), so the oper
			// and dataCzas fields are not written.
			return true;
		}

		// ------------------------------
		public bool Modyfikuj()
		{
			// Wykonanie zapytania do bazy
			baza.PolBezW("update CRMProduktyParJez set KodGrupy=@0, KodProduktu=@1, Kod=@2, Jezyk=@3, Nazwa=@4, Oper=@5, DataCzas=GetDate() where KodGrupy=@6 and KodProduktu=@7 and Kod=@8 and Jezyk=@9", (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length), (object)nazwa ?? DBNull.Value, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length), (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length));
			// @6 to @9 repeat the current key, so the four key columns are rewritten with their
			// own values and cannot be changed here.
			return true;
		}

		// ------------------------------
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// otw holds the result of OtworzTransakcje; only when it is true does this method
			// commit or roll back and close the connection.
			bool otw = baza.OtworzTransakcje();

			// These assignments change only this object; the values stored by Modyfikuj come from
			// upr.Login and GetDate().
			oper=upr.Login;
			dataCzas=DateTime.Now;
			try
			{
				// Stamps the row with the deleting login and server time within the same
				// transaction as the delete.
				Modyfikuj();
				// Wykonanie zapytania do bazy
				baza.PolBezW("delete from CRMProduktyParJez where KodGrupy=@0 and KodProduktu=@1 and Kod=@2 and Jezyk=@3 ", (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), (object)jezyk ?? DBNull.Value, System.Data.DbType.AnsiString,  (jezyk == null ? 1 : jezyk.Length));
				// Commit is done inside the try, so an exception from ZamknijTransakcje(true) or
				// ZamknijPolaczenie also goes to the catch below.
				if(otw)
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch(Exception e)
			{
				// On failure, when this call opened the transaction, it is rolled back and the
				// connection closed before the exception is rethrown.
				if(otw)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw e;
			}
			// Reached only when nothing threw; there is no false path.
			return true;
		}
		// ---------------------------------------------------------------
		public static CRMProduktyParJez DataRow2CRMProduktyParJez(DataRow dr)
		{
			try
			{
				CRMProduktyParJez ent = new CRMProduktyParJez();

				try
				{
					// Each column is read in its own try, so a missing column or an unparseable
					// value leaves just that field null. A null dr gives an object with every
					// field null.
					ent.kodGrupy = dr.IsNull("KodGrupy") ? null : dr["KodGrupy"].ToString();
				}
				catch{}				
				try
				{
					ent.kodProduktu = dr.IsNull("KodProduktu") ? null : dr["KodProduktu"].ToString();
				}
				catch{}				
				try
				{
					ent.kod = dr.IsNull("Kod") ? null : dr["Kod"].ToString();
				}
				catch{}				
				try
				{
					ent.jezyk = dr.IsNull("Jezyk") ? null : dr["Jezyk"].ToString();
				}
				catch{}				
				try
				{
					ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
				}
				catch{}				
				try
				{
					ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
				}
				catch{}				
				try
				{
					// DateTime.Parse reads the text that ToString wrote, and both use the current
					// culture.
					ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString());
				}
				catch{}
				
				return ent;
			}
			catch
			{
				return null;
			}
		}

		public static int SzukajPozWDT(CRMProduktyParJez x, DataTable dt)
		{
			// A null x gives -1 without touching dt.
			if (x != null)
			{
				int l = 0;

				// A row is skipped when any of the four key parts differs. All four key fields of
				// x must be non-null because their ToString is called. The result is the first
				// matching index, or -1.
				while (l<dt.Rows.Count && 
					(
					dt.Rows[l]["KodGrupy"].ToString() != x.kodGrupy.ToString() || 					dt.Rows[l]["KodProduktu"].ToString() != x.kodProduktu.ToString() || 					dt.Rows[l]["Kod"].ToString() != x.kod.ToString() || 					dt.Rows[l]["Jezyk"].ToString() != x.jezyk.ToString()					))
				{
					l++;
				}
				if (l != dt.Rows.Count)
					return l;
				else
					return -1;
			}
			return -1;
		}


		public static CRMProduktyParJez SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int l = 0;
				// DBNull converts to "", so an empty wartKolumny matches null cells. An unknown
				// column name throws and is caught, giving null.
				while (l < dt.Rows.Count &&  dt.Rows[l][nazwaKolumny].ToString() != wartKolumny)
				{
					l++;
				}
				if (l == dt.Rows.Count)
					return null;
				else
					return DataRow2CRMProduktyParJez(dt.Rows[l]);
			}
			catch
			{
				return null;
			}
		}

		#region IKlasaDziedzinowa Members

		/// <summary>
		/// The four interface members return fixed values: null, false, "" and "".
		/// </summary>
		public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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
		public static DataSet DajWszystkoGrupaProduktKod(string kodGrupy, string kodProduktu, string kod, DataSet ds)
		{
			// Wykonanie zapytania do bazy
			baza.PolDajDS_DA("select * from CRMProduktyParJez where KodGrupy=@0 AND KodProduktu=@1 AND Kod=@2", "CRMProduktyParJez", ds, (object)kodGrupy ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), (object)kodProduktu ?? DBNull.Value, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), (object)kod ?? DBNull.Value, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

			// Zdefiniowanie klucza podstawowego
			ds.Tables["CRMProduktyParJez"].PrimaryKey = new DataColumn[] { ds.Tables["CRMProduktyParJez"].Columns["KodGrupy"], ds.Tables["CRMProduktyParJez"].Columns["KodProduktu"], ds.Tables["CRMProduktyParJez"].Columns["Kod"], ds.Tables["CRMProduktyParJez"].Columns["Jezyk"]};
			// Returns the given DataSet, holding the rows of one parameter in every language,
			// keyed like DajWszystko.
			return ds;

		}

	}

}
