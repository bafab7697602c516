/*
 * Reads and writes rows of the CRMGrupyProduktow table through a static DostepBd and a static
 * Uprawnienia, which SetBaza and SetUprawnienia must set before any query method runs. Static
 * methods load the whole table into a DataSet, fetch or count one row by Kod, and turn DataRows
 * into objects. Instance methods insert, update or delete the row keyed by the object's kod.
 * Deleting wraps an audit update and the delete in one transaction. Two search helpers find rows
 * in an already loaded DataTable by key or by any column.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Infra.Bazy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMGrupyProduktow odpowiada za dostęp do tabeli CRMGrupyProduktow
	// w bazie danych. Pola i metody tej klasy umożliwiają bezpośrednie 
	// wykonanie operacji wstawiania, usuwania i odczytu obiektów tej 
	// tabeli w bazie danych (patrz AccessLibInterface).
	// ---------------------------------------------------------
	[Infra.Formy.InitDb]
	[Infra.Formy.InitUpr]
	public class CRMGrupyProduktow : Infra.Standardy.IKlasaDziedzinowa
	{
		public string kod;
		public string nazwa;
		public int? lpPrezentacji;
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Shared by every instance and every static method; while it is unset, each query method
		/// throws a NullReferenceException.
		/// </summary>
		static private DostepBd baza;
		/// <summary>
		/// Only its Login is read here: inserts and updates write it to Oper in place of the oper
		/// field.
		/// </summary>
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
		public CRMGrupyProduktow(string kod, string nazwa, int? lpPrezentacji, string oper, DateTime? dataCzas)
		{
			this.kod=kod;
			this.nazwa=nazwa;
			this.lpPrezentacji=lpPrezentacji;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}		

		public CRMGrupyProduktow()
		{
		}

		// ------------------------------
		public static DataSet DajWszystko(DataSet ds)
		{
			// Wykonanie zapytania do bazy
			baza.PolDajDS_DA("select kod, nazwa, lpPrezentacji, oper, dataCzas from CRMGrupyProduktow order by lpPrezentacji desc, kod", "CRMGrupyProduktow", ds);

			// Zdefiniowanie klucza podstawowego
			ds.Tables["CRMGrupyProduktow"].PrimaryKey = new DataColumn[] { ds.Tables["CRMGrupyProduktow"].Columns["Kod"]};
			// Returns the same DataSet it was given. Rows come ordered by lpPrezentacji descending
			// and then by kod. Columns["Kod"] finds the column selected as "kod" because
			// DataColumnCollection falls back to a case-insensitive name match.
			return ds;
		}

		// ------------------------------
		public static CRMGrupyProduktow DajObiekt(string kod)
		{
			// Wykonanie zapytania do bazy
			DataTable dt = baza.PolDajDT_DA("select kod, nazwa, lpPrezentacji, oper, dataCzas from CRMGrupyProduktow where Kod=@0", kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

			// Stays null when no row matches; if several rows match, only the first is converted.
			// The size passed with the key is its length, or 1 for null, so "ABC" is sent with
			// size 3.
			CRMGrupyProduktow ent = null;
			if(dt.Rows.Count > 0)
				ent = DataRow2CRMGrupyProduktow(dt.Rows[0]);

			return ent;
		}

		// ------------------------------
		public static bool CzyIstnieje(string kod)
		{
			// Wykonanie zapytania do bazy
			int res = baza.PolDajInt("select count(*) from CRMGrupyProduktow where Kod=@0", kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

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
			baza.PolBezW("insert into CRMGrupyProduktow(Kod, Nazwa, LpPrezentacji, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), nazwa, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), lpPrezentacji, upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length));
			// GetDate() sets DataCzas on the server and upr.Login fills Oper, so the object's oper
			// and dataCzas fields are not written. lpPrezentacji is passed without a type or size,
			// unlike the string values. The method has no false path.
			return true;
		}

		// ------------------------------
		public bool Modyfikuj()
		{
			// Wykonanie zapytania do bazy
			baza.PolBezW("update CRMGrupyProduktow set Kod=@0, Nazwa=@1, LpPrezentacji=@2, Oper=@3, DataCzas=GetDate() where Kod=@4", kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), nazwa, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), lpPrezentacji, upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));
			// The WHERE clause uses the same kod as the SET clause, so only the row whose key
			// equals the current kod is rewritten and the key itself cannot be changed here.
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
				// Stamps the row with the deleting login and server time inside the same
				// transaction as the delete, so a rollback undoes both.
				Modyfikuj();
				// Wykonanie zapytania do bazy
				baza.PolBezW("delete from CRMGrupyProduktow where Kod=@0 ", kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));
			}
			catch(Exception e)
			{
				// On any failure the transaction is rolled back and the connection closed before
				// the exception is rethrown.
				if(otw)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw e;
			}
			if(otw)
			{
				// Commit is reached only after both the update and the delete finished without an
				// exception.
				baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
			}
			return true;
		}
		// ---------------------------------------------------------------
		public static CRMGrupyProduktow DataRow2CRMGrupyProduktow(DataRow dr)
		{
			try
			{
				CRMGrupyProduktow ent = new CRMGrupyProduktow();

				try
				{
					// Each column is read in its own try, so a missing column or an unparseable
					// value leaves just that field null. A null dr gives an object with every
					// field null, because each access throws inside a caught block.
					ent.kod = dr.IsNull("Kod") ? null : dr["Kod"].ToString();
				}
				catch{}				
				try
				{
					ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
				}
				catch{}				
				try
				{
					// The integer is read through its string form, so a stored 5 becomes "5" and
					// then 5.
					ent.lpPrezentacji = dr.IsNull("LpPrezentacji") ? null : (int?)int.Parse(dr["LpPrezentacji"].ToString());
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

		public static int SzukajPozWDT(CRMGrupyProduktow x, DataTable dt)
		{
			// A null x gives -1 without touching dt.
			if (x != null)
			{
				int l = 0;

				// Compares the string form of each row's Kod with x.kod, which must not be null
				// because its ToString is called. With rows "A" and "B" and x.kod "B" the loop
				// stops at 1; without a match it ends at Rows.Count and gives -1.
				while (l<dt.Rows.Count && 
					(
					dt.Rows[l]["Kod"].ToString() != x.kod.ToString()					))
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


		public static CRMGrupyProduktow SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int l = 0;
				// DBNull converts to "", so a wartKolumny of "" matches rows whose cell is null.
				// An unknown column name throws and is caught, giving null.
				while (l < dt.Rows.Count &&  dt.Rows[l][nazwaKolumny].ToString() != wartKolumny)
				{
					l++;
				}
				if (l == dt.Rows.Count)
					return null;
				else
					return DataRow2CRMGrupyProduktow(dt.Rows[l]);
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
	
	}

}
