using System;
using System.Data;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Bazy;

namespace Infra.NFK
{
	/// <summary> Tablica FKGruntyKlasyfikacja, klasa wygenerowana automatycznie, modyfikacja na własną odpowiedzialność </summary>
	[InitDb]
	[InitUpr]
	public class FKGruntyKlasyfikacja : IKlasaDziedzinowa
	{
		#region Pola

		/// <summary> SymbolKlasyfikacji, varchar(5) </summary>
		public string symbolKlasyfikacji;			// varchar(5)
		///<summary> 
		///NazwaKlasyfikacji, varchar(100)
		///</summary>
		public string nazwaKlasyfikacji;			// varchar(100)
		///<summary> 
		///OperZaloz, varchar(18)
		///</summary>
		public string operZaloz;			// varchar(18)
		///<summary> 
		///DataCzasZaloz, datetime
		///</summary>
		public DateTime? dataCzasZaloz;			// datetime
		///<summary> 
		///Oper, varchar(18)
		///</summary>
		public string oper;			// varchar(18)
		///<summary> 
		///DataCzas, datetime
		///</summary>
		public DateTime? dataCzas;			// datetime

		#endregion Pola

		#region Ustawienia

		/// <summary>
		/// Shared by all instances; SetBaza and SetUprawnienia must run before any data method.
		/// </summary>
		private static DostepBd baza;

		private static Uprawnienia upr;

		/// <summary> Ustawia obiekt reprezentujący dostęp do bazy.
		/// </summary>
		/// <param name="baza1">Baza</param>
		public static void SetBaza(DostepBd baza1)
		{
			baza=baza1;
		}

		/// <summary> Ustawia obiekt reprezentujący uprawnienia.
		/// </summary>
		/// <param name="upr1">Uprawnienia</param>
		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr=upr1;
		}

		#endregion

		#region Konstruktory

		/// <summary> Konstruktor inicjuje wszystkie pola obiektu </summary>
		public FKGruntyKlasyfikacja(string symbolKlasyfikacji, string nazwaKlasyfikacji, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
		{
			this.symbolKlasyfikacji = symbolKlasyfikacji;
			this.nazwaKlasyfikacji = nazwaKlasyfikacji;
			this.operZaloz = operZaloz;
			this.dataCzasZaloz = dataCzasZaloz;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}



		public FKGruntyKlasyfikacja()
		{
		}
		#endregion

		#region Klasowe

		/// <summary> Metoda zwraca wszystkie obiekty tej klasy w postaci DataSet </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select symbolKlasyfikacji, nazwaKlasyfikacji, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyKlasyfikacja",
				"FKGruntyKlasyfikacja", ds);
			// The primary key lets callers find rows by SymbolKlasyfikacji; ds must not be null.
			ds.Tables["FKGruntyKlasyfikacja"].PrimaryKey = new DataColumn[] {
				ds.Tables["FKGruntyKlasyfikacja"].Columns["SymbolKlasyfikacji"]};
			return ds;
		}

		/// <summary> Metoda pobiera obiekt tej klasy o zadanym kluczu podstawowym </summary>
		public static FKGruntyKlasyfikacja DajObiekt(string symbolKlasyfikacji)
		{
			DataTable dt=baza.PolDajDT_DA("select symbolKlasyfikacji, nazwaKlasyfikacji, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyKlasyfikacja where SymbolKlasyfikacji=@0",
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length);
			FKGruntyKlasyfikacja x=null;
			// Only the first matching row is used; no row gives null.
			if(dt.Rows.Count>0)
				x=DataRow2FKGruntyKlasyfikacja(dt.Rows[0]);
			return x;
		}

		/// <summary> Metoda sprawdza, czy istnieje obiekt o zadanym kluczu podstawowym </summary>
		public static bool CzyIstnieje(string symbolKlasyfikacji)
		{
			return baza.PolDajInt("select count(*) from FKGruntyKlasyfikacja where SymbolKlasyfikacji=@0",
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length)>0;
		}

		#endregion Klasowe

		#region Edytujace

		/// <summary> Metoda dopisuje nowy obiekt do źródła (bazy, pliku itp.). </summary>
		public bool Dopisz()
		{
			// The creation and modification stamps both come from the current login and server
			// time; the object's own stamp fields are ignored. Login must not be null.
			baza.PolBezW("insert into FKGruntyKlasyfikacja(SymbolKlasyfikacji, NazwaKlasyfikacji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, GetDate(), @3, GetDate())",
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length,
					nazwaKlasyfikacji==null?(object)DBNull.Value:nazwaKlasyfikacji,DbType.AnsiString,nazwaKlasyfikacji==null?1:nazwaKlasyfikacji.Length,
					upr.Login,DbType.AnsiString,upr.Login.Length,
					upr.Login,DbType.AnsiString,upr.Login.Length);
			return true;
		}

		/// <summary> Metoda aktualizuje istniejący obiekt w źródle (bazie, pliku itp.). Obiekt jest identyfikowany wartością pola(pól) klucza podstawowego </summary>
		public bool Modyfikuj()
		{
			// The key is set from the same field it is matched on, so this method never changes a
			// row's key. OperZaloz and DataCzasZaloz are written back from the fields, so load the
			// object first or the creation stamp is replaced with null.
			baza.PolBezW("update FKGruntyKlasyfikacja set SymbolKlasyfikacji=@0, NazwaKlasyfikacji=@1, OperZaloz=@2, DataCzasZaloz=@3, Oper=@4, DataCzas=GetDate() where SymbolKlasyfikacji=@5",
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length,
					nazwaKlasyfikacji==null?(object)DBNull.Value:nazwaKlasyfikacji,DbType.AnsiString,nazwaKlasyfikacji==null?1:nazwaKlasyfikacji.Length,
					operZaloz==null?(object)DBNull.Value:operZaloz,DbType.AnsiString,operZaloz==null?1:operZaloz.Length,
					dataCzasZaloz==null?(object)DBNull.Value:dataCzasZaloz,DbType.DateTime,dataCzasZaloz==null?1:4,
					upr.Login,DbType.AnsiString,upr.Login.Length,
					symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length);
			return true;
		}

		/// <summary> Metoda usuwa obiekt ze źródła (bazy, pliku itp.). Obiekt jest identyfikowany wartościami pól klucza podstawowego. Metoda nie kasuje podporządkowanych obiektów, np. FK Orders_Employees </summary>
		public bool Usun()
		{
			baza.OtworzPolaczenie();
			bool czyRozpoczetoTransakcje=baza.OtworzTransakcje();
			oper=upr.Login;
			dataCzas=System.DateTime.Now;
			try
			{
				// The update runs inside the same transaction just before the delete, so the row
				// is stamped with the current login and server time before it is removed.
				Modyfikuj();
				baza.PolBezW("delete from FKGruntyKlasyfikacja where SymbolKlasyfikacji=@0 ",symbolKlasyfikacji==null?(object)DBNull.Value:symbolKlasyfikacji,DbType.AnsiString,symbolKlasyfikacji==null?1:symbolKlasyfikacji.Length);
                // Commit and close only if this call opened the transaction; otherwise the caller
                // that opened it decides the outcome.
                if (czyRozpoczetoTransakcje)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
			catch(Exception ex)
			{
                if (czyRozpoczetoTransakcje)
                {
                    baza.ZamknijTransakcje(false);
				    baza.ZamknijPolaczenie();
                }
                throw ex;
			}
			return true;
		}
		
	

		#endregion Edytujace

		#region DataRow2

		/// <summary> Konwertuje DataRow na obiket FKGruntyKlasyfikacja </summary>
		public static FKGruntyKlasyfikacja DataRow2FKGruntyKlasyfikacja(DataRow dr)
		{
		    try
		    {
		        var x=new FKGruntyKlasyfikacja();
		        // Each field is read on its own, so a missing column or an unparsable value leaves
		        // only that field null instead of failing the whole row.
		        try
		        { x.symbolKlasyfikacji=dr.IsNull("SymbolKlasyfikacji")?null:dr["SymbolKlasyfikacji"].ToString(); } catch {}
		        try
		        { x.nazwaKlasyfikacji=dr.IsNull("NazwaKlasyfikacji")?null:dr["NazwaKlasyfikacji"].ToString(); } catch {}
		        try
		        { x.operZaloz=dr.IsNull("OperZaloz")?null:dr["OperZaloz"].ToString(); } catch {}
		        try
		        { x.dataCzasZaloz=dr.IsNull("DataCzasZaloz")?(DateTime?)null:DateTime.Parse(dr["DataCzasZaloz"].ToString()); } catch {}
		        try
		        { x.oper=dr.IsNull("Oper")?null:dr["Oper"].ToString(); } catch {}
		        try
		        { x.dataCzas=dr.IsNull("DataCzas")?(DateTime?)null:DateTime.Parse(dr["DataCzas"].ToString()); } catch {}
		        return x;
		    }
		    catch
		    {
		        return null;
		    }
		}

		#endregion DataRow2

		#region Szukajace

		public static int SzukajPozWDT(FKGruntyKlasyfikacja x, DataTable dt)
		{
			if(x!=null)
			{
				int i;
				// Rows are compared as strings; the key of x must not be null. Returns the row
				// index, or -1 if there is no match or x is null.
				for(i=0;i<dt.Rows.Count && dt.Rows[i]["SymbolKlasyfikacji"].ToString()!=x.symbolKlasyfikacji.ToString();i++);
					
				if(i!=dt.Rows.Count)
					return i;
				return -1;
			}
			return -1;
		}
		/// <summary> Metoda szuka w tabeli po polu NazwaKolumny i zwraca wartość lub null jak nie ma Nie sprawdza poprawności itp. </summary>
		public static FKGruntyKlasyfikacja SzukajPozWDTPoKolumnie(string nazwaKolumny,string wartKolumny, DataTable dt)
		{
			try
			{
				int i;
				// Any exception, such as an unknown column name, gives null, the same as no match.
				for(i=0;i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny;i++);		
				if(i==dt.Rows.Count)
					return null;
				else
					return DataRow2FKGruntyKlasyfikacja(dt.Rows[i]);
			}
			catch
			{
				return null;
			}
		}

        #endregion Szukajace

     
		#region Implementacja IKlasaDziedzinowa

		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			return DajObiekt(klucz);
		}

		public bool I_SprawdzPoprawnosc(string klucz)
		{
			return CzyIstnieje(klucz);
		}

		public string I_PobierzOpis(string klucz)
		{
			// DajObiekt returns null for an unknown key, so check the key with I_SprawdzPoprawnosc
			// first.
			return DajObiekt(klucz).nazwaKlasyfikacji;
		}

		public string I_DajKlucz()
		{
			return this.symbolKlasyfikacji;
		}

		#endregion Implementacja IKlasaDziedzinowa

	}
}
