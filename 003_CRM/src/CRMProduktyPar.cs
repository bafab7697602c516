/*
 * Reads and writes the CRMProduktyPar table, whose rows are keyed by the triple kodGrupy,
 * kodProduktu and kod, using a static DostepBd and Uprawnienia that SetBaza and SetUprawnienia
 * must set first. Loading into a DataSet sets that three-column primary key; a filtered load for
 * one group and product also renames three columns. Instance methods insert, update or delete the
 * object's own row. Deleting runs in one transaction that first stamps the row, then deletes it,
 * then reads CRMProduktyParJez, CRMProduktyPar and CRMProdukty to clear a price flag in memory.
 * Row conversion and in-memory search mirror the other table classes.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Infra.Bazy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMProduktyPar odpowiada za dostęp do tabeli CRMProduktyPar
	// w bazie danych. Pola i metody tej klasy umożliwiają bezpośrednie 
	// wykonanie operacji wstawiania, usuwania i odczytu obiektów tej 
	// tabeli w bazie danych (patrz AccessLibInterface).
	// ---------------------------------------------------------
	[Infra.Formy.InitDb]
	[Infra.Formy.InitUpr]
	public class CRMProduktyPar : Infra.Standardy.IKlasaDziedzinowa
	{
		public string kodGrupy;
		public string kodProduktu;
		public string kod;
		public string nazwa;
		/// <summary>
		/// typ and typWartosci are sent as fixed-length one-character strings. CntrlCRMProduktyPar
		/// turns O, S and W and N and A into display texts.
		/// </summary>
		public char? typ;
		public int? lpPrezentacji;
		public string nazwaJezyk;
		public int? precyzja;
		public char? typWartosci;
		public string wyrazenie;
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
		public CRMProduktyPar(string kodGrupy, string kodProduktu, string kod, string nazwa, char? typ, int? lpPrezentacji, string nazwaJezyk, int? precyzja, char? typWartosci, string wyrazenie, string oper, DateTime? dataCzas)
		{
			this.kodGrupy=kodGrupy;
			this.kodProduktu=kodProduktu;
			this.kod=kod;
			this.nazwa=nazwa;
			this.typ=typ;
			this.lpPrezentacji=lpPrezentacji;
			this.nazwaJezyk=nazwaJezyk;
			this.precyzja=precyzja;
			this.typWartosci=typWartosci;
			this.wyrazenie=wyrazenie;
			this.oper=oper;
			this.dataCzas=dataCzas;
		}		

		public CRMProduktyPar()
		{
		}

		// ------------------------------
		public static DataSet DajWszystko(DataSet ds)
		{
			// Wykonanie zapytania do bazy
			baza.PolDajDS_DA("select kodGrupy, kodProduktu, kod, nazwa, typ, lpPrezentacji, nazwaJezyk, precyzja, typWartosci, wyrazenie, oper, dataCzas from CRMProduktyPar", "CRMProduktyPar", ds);

			// Zdefiniowanie klucza podstawowego
			ds.Tables["CRMProduktyPar"].PrimaryKey = new DataColumn[] { ds.Tables["CRMProduktyPar"].Columns["KodGrupy"], ds.Tables["CRMProduktyPar"].Columns["KodProduktu"], ds.Tables["CRMProduktyPar"].Columns["Kod"]};
			// Loads every column of every row with no ORDER BY. The key spans three columns, so
			// two rows may share kod if they differ in group or product.
			return ds;
		}

		// ------------------------------
		public static CRMProduktyPar DajObiekt(string kodGrupy, string kodProduktu, string kod)
		{
			// Wykonanie zapytania do bazy
			DataTable dt = baza.PolDajDT_DA("select kodGrupy, kodProduktu, kod, nazwa, typ, lpPrezentacji, nazwaJezyk, precyzja, typWartosci, wyrazenie, oper, dataCzas from CRMProduktyPar where KodGrupy=@0 AND KodProduktu=@1 AND Kod=@2", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

			// Stays null when no row matches all three parts of the key; only the first matching
			// row is converted.
			CRMProduktyPar ent = null;
			if(dt.Rows.Count > 0)
				ent = DataRow2CRMProduktyPar(dt.Rows[0]);

			return ent;
		}

		// ------------------------------
		public static bool CzyIstnieje(string kodGrupy, string kodProduktu, string kod)
		{
			// Wykonanie zapytania do bazy
			int res = baza.PolDajInt("select count(*) from CRMProduktyPar where KodGrupy=@0 AND KodProduktu=@1 AND Kod=@2", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

			// A row counts only when all three key parts match; any count above zero means it
			// exists.
			if(res > 0)
				return true;
			else
				return false;
		}

		// ------------------------------
		public bool Dopisz()
		{
			// Wykonanie zapytania do bazy
			baza.PolBezW("insert into CRMProduktyPar(KodGrupy, KodProduktu, Kod, Nazwa, Typ, LpPrezentacji, NazwaJezyk, Precyzja, TypWartosci, Wyrazenie, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate())", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), nazwa, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), typ, System.Data.DbType.AnsiStringFixedLength,  1, lpPrezentacji, nazwaJezyk, System.Data.DbType.AnsiString,  (nazwaJezyk == null ? 1 : nazwaJezyk.Length), precyzja, typWartosci, System.Data.DbType.AnsiStringFixedLength,  1, wyrazenie, System.Data.DbType.AnsiString,  (wyrazenie == null ? 1 : wyrazenie.Length), upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length));
			// The placeholders @0 to @10 are matched by position to the argument groups, so a new
			// column must go in the same place in both. typ and typWartosci are sent with size 1,
			// lpPrezentacji and precyzja without a type or size. Oper comes from upr.Login and
			// DataCzas from GetDate(), not from the fields.
			return true;
		}

		// ------------------------------
		public bool Modyfikuj()
		{
			// Wykonanie zapytania do bazy
			baza.PolBezW("update CRMProduktyPar set KodGrupy=@0, KodProduktu=@1, Kod=@2, Nazwa=@3, Typ=@4, LpPrezentacji=@5, NazwaJezyk=@6, Precyzja=@7, TypWartosci=@8, Wyrazenie=@9, Oper=@10, DataCzas=GetDate() where KodGrupy=@11 and KodProduktu=@12 and Kod=@13", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length), nazwa, System.Data.DbType.AnsiString,  (nazwa == null ? 1 : nazwa.Length), typ, System.Data.DbType.AnsiStringFixedLength,  1, lpPrezentacji, nazwaJezyk, System.Data.DbType.AnsiString,  (nazwaJezyk == null ? 1 : nazwaJezyk.Length), precyzja, typWartosci, System.Data.DbType.AnsiStringFixedLength,  1, wyrazenie, System.Data.DbType.AnsiString,  (wyrazenie == null ? 1 : wyrazenie.Length), upr.Login, System.Data.DbType.AnsiString, (upr.Login.Length), kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));
			// @11 to @13 repeat the current key, so the key columns are rewritten with their own
			// values and cannot be changed through this method.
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
				baza.PolBezW("delete from CRMProduktyPar where KodGrupy=@0 and KodProduktu=@1 and Kod=@2 ", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), kod, System.Data.DbType.AnsiString,  (kod == null ? 1 : kod.Length));

				// kasujemy wszystkie z parametrami
				DataTable dt;
				// For a numeric parameter ('N'), the language rows of the same group and product
				// whose Kod starts with ZZZ are loaded. Any other value type loads the product's
				// other parameters, leaving out this kod, ZZZ_CENA, ZZZ_WALUTA and codes matching
				// the two LIKE patterns, each sent with size 6, its length.
				if (typWartosci == 'N')
					dt = baza.PolDajDT_DA("select * from CRMProduktyParJez where KodGrupy=@0 AND KodProduktu=@1 AND Kod LIKE 'ZZZ%'",  kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length));
				else
					dt = baza.PolDajDT_DA("select * from CRMProduktyPar where KodGrupy=@0 AND KodProduktu=@1 AND Kod <> @2 AND Kod <> 'ZZZ_CENA' AND Kod <> 'ZZZ_WALUTA' AND Kod NOT LIKE @3 and Kod NOT LIKE @4", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length), 
					kod, System.Data.DbType.AnsiString, (kod == null ? 1 : kod.Length),
					"P%:BOK", System.Data.DbType.AnsiString, 6,
					"D%:BOK", System.Data.DbType.AnsiString, 6);

				// The first found row is added to a temporary DataSet; only a typed product row
				// gets its automatic price flag cleared, in memory, with no database write.
				if (dt.Rows.Count > 0)
				{
					DataSet ds = new DataSet();
					ds.Tables.Add(dt);
					// The as cast gives null unless the row is a typed CRMProduktyRow, and then
					// nothing is changed. The local DataSet is not used after this block.
					DSCRMProduktyPar.CRMProduktyRow mEnt = dt.Rows[0] as DSCRMProduktyPar.CRMProduktyRow;
					if (mEnt != null) mEnt.WyliczCene = false;
				}

				// Runs after the delete, so an empty result means the deleted row was the
				// product's last parameter.
				dt = baza.PolDajDT_DA("select * from CRMProduktyPar where KodGrupy=@0 AND KodProduktu=@1", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length));
				if (dt.Rows.Count < 1)
				{
					// Only in that case is the product's own CRMProdukty row loaded and, if it is
					// a typed row, its WyliczCene flag cleared in memory.
					DataTable dt2 = baza.PolDajDT_DA("select * from CRMProdukty where KodGrupy=@0 AND KodProduktu=@1", kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProduktu, System.Data.DbType.AnsiString,  (kodProduktu == null ? 1 : kodProduktu.Length));

					if (dt2.Rows.Count > 0)
					{
						DataSet ds2 = new DataSet();
						ds2.Tables.Add(dt2);
						DSCRMProduktyPar.CRMProduktyRow mEnt2 = dt2.Rows[0] as DSCRMProduktyPar.CRMProduktyRow;
						if (mEnt2 != null) mEnt2.WyliczCene = false;
					}
				}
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
				// Commit is reached only after the update, the delete and all follow-up queries
				// finished without an exception.
				baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
			}
			return true;
		}
		// ---------------------------------------------------------------
		public static CRMProduktyPar DataRow2CRMProduktyPar(DataRow dr)
		{
			try
			{
				CRMProduktyPar ent = new CRMProduktyPar();

				try
				{
					// Each column is read in its own try, so a missing column or an unparseable
					// value leaves just that field null while the rest still load.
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
					ent.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
				}
				catch{}				
				try
				{
					// Takes the first character of the stored text; an empty string throws inside
					// the try and leaves typ null.
					ent.typ = dr.IsNull("Typ") ? null : (char?)dr["Typ"].ToString()[0];
				}
				catch{}				
				try
				{
					ent.lpPrezentacji = dr.IsNull("LpPrezentacji") ? null : (int?)int.Parse(dr["LpPrezentacji"].ToString());
				}
				catch{}				
				try
				{
					ent.nazwaJezyk = dr.IsNull("NazwaJezyk") ? null : dr["NazwaJezyk"].ToString();
				}
				catch{}				
				try
				{
					// precyzja is parsed through its string form like lpPrezentacji, so a stored 2
					// becomes "2" and then 2.
					ent.precyzja = dr.IsNull("Precyzja") ? null : (int?)int.Parse(dr["Precyzja"].ToString());
				}
				catch{}				
				try
				{
					// Read like typ: first character, or null for a null or empty value.
					ent.typWartosci = dr.IsNull("TypWartosci") ? null : (char?)dr["TypWartosci"].ToString()[0];
				}
				catch{}				
				try
				{
					ent.wyrazenie = dr.IsNull("Wyrazenie") ? null : dr["Wyrazenie"].ToString();
				}
				catch{}				
				try
				{
					ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
				}
				catch{}				
				try
				{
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

		public static int SzukajPozWDT(CRMProduktyPar x, DataTable dt)
		{
			if (x != null)
			{
				int l = 0;

				// A row is skipped when any of the three key parts differs, so the loop stops only
				// on a full match. All three key fields of x must be non-null because their
				// ToString is called.
				while (l<dt.Rows.Count && 
					(
					dt.Rows[l]["KodGrupy"].ToString() != x.kodGrupy.ToString() || 					dt.Rows[l]["KodProduktu"].ToString() != x.kodProduktu.ToString() || 					dt.Rows[l]["Kod"].ToString() != x.kod.ToString()					))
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


		public static CRMProduktyPar SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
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
					return DataRow2CRMProduktyPar(dt.Rows[l]);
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
		/// <summary>
		/// Loads every column, through select *, for one group and product only.
		/// </summary>
		public static DataSet DajWszystkoGrupaProdukt(string kodGrupy, string kodProdukt, DataSet ds)
		{
			// Wykonanie zapytania do bazy
			baza.PolDajDS_DA("select * from CRMProduktyPar where KodGrupy=@0 AND KodProduktu=@1", "CRMProduktyPar", ds, kodGrupy, System.Data.DbType.AnsiString,  (kodGrupy == null ? 1 : kodGrupy.Length), kodProdukt, System.Data.DbType.AnsiString,  (kodProdukt == null ? 1 : kodProdukt.Length));

			// Zdefiniowanie klucza podstawowego
			ds.Tables["CRMProduktyPar"].PrimaryKey = new DataColumn[] { ds.Tables["CRMProduktyPar"].Columns["KodGrupy"], ds.Tables["CRMProduktyPar"].Columns["KodProduktu"], ds.Tables["CRMProduktyPar"].Columns["Kod"]};
			// After these renames, DataRow2CRMProduktyPar on rows of this table leaves nazwa,
			// nazwaJezyk and typ null, because reading the old names throws inside caught blocks.
			// SzukajPozWDTPoKolumnie needs the new names too.
			ds.Tables["CRMProduktyPar"].Columns["Nazwa"].ColumnName = "WyswietlaneParametryNazwa";
			ds.Tables["CRMProduktyPar"].Columns["NazwaJezyk"].ColumnName = "WyswietlaneParametryNazwaJezyk";
			ds.Tables["CRMProduktyPar"].Columns["Typ"].ColumnName = "WyswietlaneParametryTyp";

			return ds;

		}

	}

}
