using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
using Infra.XInfra;


namespace Infra.NFK{
	  /// <summary>
	/// Klasa służąca do obsługi tabeli FKZarzadzanieDowOper. 
	/// </summary>
	
	    [InitDb]
    [InitUpr]
	public class FKZarzadzanieDowOper: IKlasaDziedzinowa
	{ 
		 /// <summary>
		 /// Właściwość OkresO dostępna bezpośrednio.
		 /// </summary>
			public int? okresO;
		 /// <summary>
		 /// Właściwość OperDef dostępna bezpośrednio.
		 /// </summary>
			public string operDef;
		 /// <summary>
		 /// Właściwość SymbolAkcji dostępna bezpośrednio.
		 /// </summary>
			public string symbolAkcji;
		 /// <summary>
		 /// Właściwość Aktywny dostępna bezpośrednio.
		 /// </summary>
			public bool? aktywny;
		 /// <summary>
		 /// Właściwość Akcja dostępna bezpośrednio.
		 /// </summary>
			public string akcja;
		 /// <summary>
		 /// Właściwość WartoscNum dostępna bezpośrednio.
		 /// </summary>
			public double? wartoscNum;
		 /// <summary>
		 /// Właściwość WartoscChr dostępna bezpośrednio.
		 /// </summary>
			public string wartoscChr;
		 /// <summary>
		 /// Właściwość WartoscBit dostępna bezpośrednio.
		 /// </summary>
			public bool? wartoscBit;
		 /// <summary>
		 /// Właściwość OperZaloz dostępna bezpośrednio.
		 /// </summary>
			public string operZaloz;
		 /// <summary>
		 /// Właściwość DataCzasZaloz dostępna bezpośrednio.
		 /// </summary>
			public DateTime? dataCzasZaloz;
		 /// <summary>
		 /// Właściwość Oper dostępna bezpośrednio.
		 /// </summary>
			public string oper;
		 /// <summary>
		 /// Właściwość DataCzas dostępna bezpośrednio.
		 /// </summary>
			public DateTime? dataCzas;
		
			/// <summary>
			/// Both static fields are used by every database method and must be set through SetBaza
			/// and SetUprawnienia before any of them runs.
			/// </summary>
			private static DostepBd baza;
			private static Uprawnienia upr;

	    public static void SetBaza(DostepBd baza1)
		{
		    baza = baza1;
		}

		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}

	    /// <summary>
		/// Konstruktor ustawiający wszystkie pola.
        /// </summary>
				public FKZarzadzanieDowOper(int? okresO, string operDef, string symbolAkcji, bool? aktywny, string akcja, double? wartoscNum, string wartoscChr, bool? wartoscBit, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
				{
										this.okresO =  okresO; 
	 					this.operDef =  operDef; 
	 					this.symbolAkcji =  symbolAkcji; 
	 					this.aktywny =  aktywny; 
	 					this.akcja =  akcja; 
	 					this.wartoscNum =  wartoscNum; 
	 					this.wartoscChr =  wartoscChr; 
	 					this.wartoscBit =  wartoscBit; 
	 					this.operZaloz =  operZaloz; 
	 					this.dataCzasZaloz =  dataCzasZaloz; 
	 					this.oper =  oper; 
	 					this.dataCzas =  dataCzas; 
				}


	       public FKZarzadzanieDowOper()
		{}


	    /// <summary>
		/// Metoda statyczna, która zwraca DataSet z pełnym zawartością 
		/// tabeli ds. tabela FKZarzadzanieDowOper
		/// </summary>
		public static DataSet DajWszystko(DataSet ds)
		{
		    // akcja3 is aliased to akcja so that DataRow2FKZarzadzanieDowOper finds it under that
		    // name.
		    baza.PolDajDS_DA("select okresO, operDef, symbolAkcji, aktywny, akcja3 as akcja, wartoscNum, wartoscChr, wartoscBit, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOper", "FKZarzadzanieDowOper", ds);
		    // The primary key on the composite (OkresO, OperDef, SymbolAkcji) matches the key used
		    // by DajObiekt, Modyfikuj and Usun. The column lookup by name ignores case.
		    ds.Tables["FKZarzadzanieDowOper"].PrimaryKey = new DataColumn[] {
				    ds.Tables["FKZarzadzanieDowOper"].Columns["OkresO"],
ds.Tables["FKZarzadzanieDowOper"].Columns["OperDef"],
ds.Tables["FKZarzadzanieDowOper"].Columns["SymbolAkcji"]};
			return ds;
		}

		 
		 public static FKZarzadzanieDowOper DajObiekt(int? okresO, string operDef, string symbolAkcji)
		{
		    DataTable dt = baza.PolDajDT_DA("select okresO, operDef, symbolAkcji, aktywny, akcja3 as akcja, wartoscNum, wartoscChr, wartoscBit, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOper where OkresO=@0 AND OperDef=@1 AND SymbolAkcji=@2",
new object[] { (okresO == null)?DBNull.Value:(object)okresO, DbType.Int16, (okresO == null)?1:2, 
(operDef != null)?(object)operDef:DBNull.Value, DbType.AnsiString, (operDef == null)?1:operDef.Length, 
(symbolAkcji != null)?(object)symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)?1:symbolAkcji.Length });

		    FKZarzadzanieDowOper x = null;
		    // With no matching row the result is null. Otherwise only the first row is converted.
		    if (dt.Rows.Count > 0)
				x = DataRow2FKZarzadzanieDowOper(dt.Rows[0]);
		    return x;
		}

		public static bool CzyIstnieje(int? okresO, string operDef, string symbolAkcji)
		{
		    int iloscIstniejacych = baza.PolDajInt("select count(*) from FKZarzadzanieDowOper where OkresO=@0 AND OperDef=@1 AND SymbolAkcji=@2",
new object[] { (okresO == null)?DBNull.Value:(object)okresO, DbType.Int16, (okresO == null)?1:2, 
(operDef != null)?(object)operDef:DBNull.Value, DbType.AnsiString, (operDef == null)?1:operDef.Length, 
(symbolAkcji != null)?(object)symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)?1:symbolAkcji.Length });

		    if (iloscIstniejacych > 0)
			return true;
		    else
			return false;
		}

	    /// <summary>
		/// Metoda dopisuje do bazy stan pamięci instancji klasy FKZarzadzanieDowOper
		/// </summary>
		public bool Dopisz()
		{
		    // Creation and modification times come from the server's GetDate(), and both OperZaloz
		    // and Oper take the current login, so the instance's operZaloz, dataCzasZaloz, oper
		    // and dataCzas fields are ignored here. Each parameter is a triple of value, DbType
		    // and size. Null values go as DBNull with size 1.
		    baza.PolBezW("insert into FKZarzadzanieDowOper(OkresO, OperDef, SymbolAkcji, Aktywny, Akcja3, WartoscNum, WartoscChr, WartoscBit, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate(), @9, GetDate())", new object[] {(okresO == null)?DBNull.Value:(object) okresO, DbType.Int16, (okresO == null)?1:2, 
(operDef != null)?(object) operDef:DBNull.Value, DbType.AnsiString, (operDef == null)?1:operDef.Length, 
(symbolAkcji != null)?(object) symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)?1:symbolAkcji.Length, 
(aktywny == null)? (object)DBNull.Value:aktywny, DbType.Boolean, (aktywny == null)? 1:1, 
(akcja != null)?(object) akcja:DBNull.Value, DbType.AnsiString, (akcja == null)?1:akcja.Length, 
new Paczka((wartoscNum == null)?(object)DBNull.Value:wartoscNum, 24, 0), DbType.Single, 5, 
(wartoscChr != null)?(object) wartoscChr:DBNull.Value, DbType.AnsiString, (wartoscChr == null)?1:wartoscChr.Length, 
(wartoscBit == null)? (object)DBNull.Value:wartoscBit, DbType.Boolean, (wartoscBit == null)? 1:1, 
upr.Login, DbType.AnsiString, upr.Login.Length, 
upr.Login, DbType.AnsiString, upr.Login.Length 
 });
		    return true;
		}


	    /// <summary>
		/// Metoda modyfikuje odpowiedni rekord w bazie aktualizując go stanem pamięci instancji klasy FKZarzadzanieDowOper
		/// </summary>
		public bool Modyfikuj()
		{    baza.PolBezW("update FKZarzadzanieDowOper set OkresO=@0, OperDef=@1, SymbolAkcji=@2, Aktywny=@3, Akcja3=@4, WartoscNum=@5, WartoscChr=@6, WartoscBit=@7, OperZaloz=@8, DataCzasZaloz=@9, Oper=@10, DataCzas=GetDate() where OkresO=@11 and OperDef=@12 and SymbolAkcji=@13", new object[] {(okresO == null)?DBNull.Value:(object) okresO, DbType.Int16, (okresO == null)?1:2, 
(operDef != null)?(object) operDef:DBNull.Value, DbType.AnsiString, (operDef == null)?1:operDef.Length, 
(symbolAkcji != null)?(object) symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)?1:symbolAkcji.Length, 
(aktywny == null)? (object)DBNull.Value:aktywny, DbType.Boolean, (aktywny == null)? 1:1, 
(akcja != null)?(object) akcja:DBNull.Value, DbType.AnsiString, (akcja == null)?1:akcja.Length, 
new Paczka((wartoscNum == null)?(object)DBNull.Value:wartoscNum, 24, 0), DbType.Single, 5, 
(wartoscChr != null)?(object) wartoscChr:DBNull.Value, DbType.AnsiString, (wartoscChr == null)?1:wartoscChr.Length, 
(wartoscBit == null)? (object)DBNull.Value:wartoscBit, DbType.Boolean, (wartoscBit == null)? 1:1, 
(operZaloz != null)?(object) operZaloz:DBNull.Value, DbType.AnsiString, (operZaloz == null)?1:operZaloz.Length, 
(dataCzasZaloz == null)? (object)DBNull.Value:dataCzasZaloz, DbType.DateTime, (dataCzasZaloz == null)? 1:4, 
upr.Login, DbType.AnsiString, upr.Login.Length, 
(okresO == null)?DBNull.Value:(object) okresO, DbType.Int16, (okresO == null)?1:2, 
(operDef != null)?(object) operDef:DBNull.Value, DbType.AnsiString, (operDef == null)?1:operDef.Length, 
(symbolAkcji != null)?(object) symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)?1:symbolAkcji.Length 
 });
		    return true;
		}


	    /// <summary>
		/// Metoda usuwa rekord z bazy.
		/// </summary>
		public bool Usun()
		{
		    // OtworzTransakcje returns true only when this call began the transaction. Only then
		    // is it committed or rolled back here. Otherwise the enclosing caller decides.
		    baza.OtworzPolaczenie();
		    bool flagTran = baza.OtworzTransakcje();

		    oper = upr.Login;
		    dataCzas = DateTime.Now;
		    
		    try
		    {
			// The update runs before the delete, in the same transaction, so the row is stamped
			// with the deleting login just before it is removed.
			Modyfikuj();

			    baza.PolBezW("delete from FKZarzadzanieDowOper where OkresO=@0 and OperDef=@1 and SymbolAkcji=@2 ", new object[] {  (okresO == null)? (object)DBNull.Value:okresO, DbType.Int16, (okresO == null)? 1:2,
(operDef != null)? (object) operDef:DBNull.Value, DbType.AnsiString, (operDef == null)? 1:operDef.Length,
(symbolAkcji != null)? (object) symbolAkcji:DBNull.Value, DbType.AnsiString, (symbolAkcji == null)? 1:symbolAkcji.Length 
 });

			if (flagTran == true)
			{
			    baza.ZamknijTransakcje(true);
			    baza.ZamknijPolaczenie();
			}

		    }
		    catch (Exception e)
		    {
			if (flagTran == true)
			{
			    baza.ZamknijTransakcje(false);
			    baza.ZamknijPolaczenie();
			}
			// Any failure in the update or the delete reaches the caller after a rollback when
			// this method owns the transaction.
			throw e;
		    }

		    return true;
		}
		
	    /// <summary>
		/// Konwertuje wiersz zwrócony przez warstwę dostępu do bazy ADO.NET na obiekt typu FKZarzadzanieDowOper
		/// </summary>
		public static FKZarzadzanieDowOper DataRow2FKZarzadzanieDowOper(DataRow dr)
		{
		    try
		    {
			FKZarzadzanieDowOper x = new FKZarzadzanieDowOper();

			    	    // Each field is read separately, so a missing column or an unparsable
			    	    // value leaves only that field null. A DBNull value turns a string field
			    	    // into "" rather than null, and makes a parsed field stay null.
			    	    try{ x.okresO =  int.Parse(dr["OkresO"].ToString()); }
			catch{}
	    	    try{ x.operDef =  dr["OperDef"].ToString(); }
			catch{}
	    	    try{ x.symbolAkcji =  dr["SymbolAkcji"].ToString(); }
			catch{}
	    	    try{ x.aktywny =  bool.Parse(dr["Aktywny"].ToString()); }
			catch{}
	    	    // A query that aliases akcja3 as akcja fills this. The per-period DajWszystko
	    	    // overload returns the column as akcja3, which the fallback covers.
	    	    try{ x.akcja =  dr["Akcja"].ToString(); }
			catch{try{ x.akcja =  dr["Akcja3"].ToString(); }
			catch{}}
	    	    try{ x.wartoscNum =  double.Parse(dr["WartoscNum"].ToString()); }
			catch{}
	    	    try{ x.wartoscChr =  dr["WartoscChr"].ToString(); }
			catch{}
	    	    try{ x.wartoscBit =  bool.Parse(dr["WartoscBit"].ToString()); }
			catch{}
	    	    try{ x.operZaloz =  dr["OperZaloz"].ToString(); }
			catch{}
	    	    try{ x.dataCzasZaloz =  DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
			catch{}
	    	    try{ x.oper =  dr["Oper"].ToString(); }
			catch{}
	    	    try{ x.dataCzas =  DateTime.Parse(dr["DataCzas"].ToString()); }
			catch{}
			    return x;
		    }
		    catch
		    {
			return null;
		    }
		}

	    /// <summary>
	    /// Szuka pozycji w DataTable dt dla obiektu x. Zwraca pierwszy pasujący wiersz lub -1 gdy nie ma takiego wiersza. 
	    /// Metoda służy do wyszukiwania parametrów obiektu np. w Grid1.ActiveRow.DataRow
	    /// </summary>
		public static int SzukajPozWDT(FKZarzadzanieDowOper x, DataTable dt)
		{
		    if (x != null)
		    {
			int i = 0;
			// Rows are compared by the string form of the key fields. The result is the index of
			// the first match, or -1.
			while(i < dt.Rows.Count && 
(dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
dt.Rows[i]["OperDef"].ToString() != x.operDef.ToString() ||
dt.Rows[i]["SymbolAkcji"].ToString() != x.symbolAkcji.ToString()))
			    i++;
			if (i != dt.Rows.Count)
			    return i;
			else
			    return -1;
		    }
		    else
			return -1;
		}

		public static FKZarzadzanieDowOper SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
		    // An unknown column name throws inside the loop and ends up as null, the same as no
		    // match.
		    try
		    {
						int i = 0;
			while(i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)
			    i++;
			if (i == dt.Rows.Count)
                return null;
			else
				return  DataRow2FKZarzadzanieDowOper(dt.Rows[i]);
		    }
		    catch
		    {
						    return null;
		    }
		}

		#region Metody interfejsu IKlasaDziedzinowa

	    /// <summary>
	    /// Metoda służy do pobierania obiektów na potrzeby podpowiedzi dynamicznych. Powinna zwrócić obiekt wskazywany kluczem (string). Zwraca null w przypadku nieznalezienia obiektu.
	    /// Metodę należy zaimplementować tak, aby programista nie musiał znać struktury tabeli i kluczy obsługiwanych obiektów.
	    /// </summary>
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			// This and the following interface methods return fixed values and do no lookup.
			return null;
		}

	    /// <summary>
	    /// Metoda służy do sprawdzania poprawności klucza (string). Zwraca true/false w zależności czy istnieje jest klucz do obiektu kwalifikującego się do zachowania na podstawie wartości klucza.
	    /// Metodę należy zaimplementować tak, aby programista nie musiał znać struktury tabeli i kluczy obsługiwanych obiektów.
	    /// </summary>
		public bool I_SprawdzPoprawnosc(string klucz)
		{
			return false;
		}

	    /// <summary>
	    /// Metoda służy do pobierania opisu obiektu wskazywanego kluczem (string). Zwraca string.
	    /// Metodę należy zaimplementować tak, aby programista nie musiał znać struktury tabeli i kluczy obsługiwanych obiektów.
	    /// </summary>
		public string I_PobierzOpis(string klucz)
		{
			return "";
		}

	    /// <summary>
	    /// Metoda służy do pobierania wartości obiektowego klucza głównego. Zwraca string.
	    /// Metodę należy zaimplementować tak, aby programista nie musiał znać struktury tabeli i kluczy obsługiwanych obiektów.
	    /// </summary>
		public string I_DajKlucz()
		{
			return "";
		}
		#endregion

		#region Metody hermetyzujące dostęp do bazy danych - zawierają one zdefiniowane ręcznie zapytania do bazy danych.
	    public static DataSet DajWszystko(int okres, DataSet ds)
		{
		    baza.PolDajDS_DA("select okresO, operDef, symbolAkcji, aktywny, akcja3, wartoscNum, wartoscChr, wartoscBit, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOper where OkresO=@0", "FKZarzadzanieDowOper", ds, okres, DbType.Int32, 4);
		    ds.Tables["FKZarzadzanieDowOper"].PrimaryKey = new DataColumn[] {
				    ds.Tables["FKZarzadzanieDowOper"].Columns["OkresO"],
ds.Tables["FKZarzadzanieDowOper"].Columns["OperDef"],
ds.Tables["FKZarzadzanieDowOper"].Columns["SymbolAkcji"]};
			return ds;
		}
		
		public static DataSet DajWszystkoFrmZarzadzanieDowGlob(DataSet ds, string syGrupy, XOkresy okres)
		{			
		    // Only actions marked editable globally or individually in FKZarzadzanieDowGlob for
		    // the group and period are returned. NaOper is an empty placeholder column. OpisAkcja
		    // joins the two descriptions with a line break, and in SQL Server a NULL in either
		    // part makes it NULL.
		    baza.PolDajDS_DA("select o.okresO, o.operDef, o.symbolAkcji, '' as NaOper, o.aktywny, o.akcja3 as akcja, g.OpisAkcja1 + '\r\n' + g.OpisAkcja2 as OpisAkcja, o.wartoscNum, o.wartoscChr, o.wartoscBit, o.operZaloz, o.dataCzasZaloz, o.oper, o.dataCzas from FKZarzadzanieDowOper o, FKZarzadzanieDowGlob g where o.OkresO=g.OkresO AND o.SymbolAkcji=g.SymbolAkcji and g.SyGrupa=@0 and o.OkresO=@1  and (g.edycjaGlob=1 OR g.edycjaIndyw=1) order by o.OperDef, g.SyFunkcja, o.SymbolAkcji", "FKZarzadzanieDowOper", ds,
syGrupy, DbType.String, syGrupy.Length,
okres.okresO, DbType.Int16, 2 );
		    ds.Tables["FKZarzadzanieDowOper"].PrimaryKey = new DataColumn[] {
			ds.Tables["FKZarzadzanieDowOper"].Columns["OkresO"],
			ds.Tables["FKZarzadzanieDowOper"].Columns["OperDef"],
			ds.Tables["FKZarzadzanieDowOper"].Columns["SymbolAkcji"]};
			return ds;
		}

		public static DataSet DajWszystkoFrmZarzadzanieDowOperModify(DataSet ds, string syGrupy, string login, XOkresy okres)
		{
		    // This is the same as DajWszystkoFrmZarzadzanieDowGlob, restricted to one operator.
		    baza.PolDajDS_DA("select o.okresO, o.operDef, o.symbolAkcji, '' as NaOper, o.aktywny, o.akcja3 as akcja, g.OpisAkcja1 + '\r\n' + g.OpisAkcja2 as OpisAkcja, o.wartoscNum, o.wartoscChr, o.wartoscBit, o.operZaloz, o.dataCzasZaloz, o.oper, o.dataCzas from FKZarzadzanieDowOper o, FKZarzadzanieDowGlob g where o.OkresO=g.OkresO AND o.SymbolAkcji=g.SymbolAkcji and g.SyGrupa=@0 and o.OkresO=@1 and OperDef=@2 and (g.edycjaGlob=1 OR g.edycjaIndyw=1) order by o.OperDef, g.SyFunkcja, o.SymbolAkcji", "FKZarzadzanieDowOper", ds,
syGrupy, DbType.String, syGrupy.Length,
okres.okresO, DbType.Int16, 2,
login, DbType.String, login.Length );
		    ds.Tables["FKZarzadzanieDowOper"].PrimaryKey = new DataColumn[] {
			ds.Tables["FKZarzadzanieDowOper"].Columns["OkresO"],
			ds.Tables["FKZarzadzanieDowOper"].Columns["OperDef"],
			ds.Tables["FKZarzadzanieDowOper"].Columns["SymbolAkcji"]};
			return ds;
		}

		public static void UsunStarePozycje()
		{
			baza.OtworzPolaczenie();
			bool flagTran = baza.OtworzTransakcje();

			string loginyStr = "";
			string loginyUsunStr = "";
			// The update uses @0 for the current login, so the user logins are numbered from @1 in
			// the update and from @0 in the delete. For example, with two users the update gets
			// "not in (@1, @2)" and the delete gets "not in (@0, @1)".
			List<object> parametryModyfikuj = new List<object> { upr.Login, DbType.String, upr.Login.Length };
			List<object> parametryUsun = new List<object>();
			int nr = 0;
			// The list of existing operators is taken from upr.uzytkownicy. Rows for any other
			// OperDef, in every period, are stamped and then deleted.
			foreach (DataRow dr in upr.uzytkownicy.Rows)
			{
				if (loginyStr != "")
				{
					loginyStr += ", ";
					loginyUsunStr += ", ";
				}
				string login = dr["Login"].ToString();
				loginyStr += "@" + (nr + 1);
				loginyUsunStr += "@" + nr;
				parametryModyfikuj.AddRange(new object[] { login, DbType.String, login.Length });
				parametryUsun.AddRange(new object[] { login, DbType.String, login.Length });
				nr++;
			}

			
			try
			{
			    // The stamping update precedes the delete so that the removed rows carry the login
			    // that removed them.
			    baza.PolBezW("update FKZarzadzanieDowOper set Oper=@0, DataCzas=GetDate() where OperDef not in (" + loginyStr + ")", parametryModyfikuj.ToArray());
			    baza.PolBezW("delete from FKZarzadzanieDowOper where OperDef not in (" + loginyUsunStr + ")", parametryUsun.ToArray());
			    if (flagTran == true)
			    {
			        baza.ZamknijTransakcje(true);
			        baza.ZamknijPolaczenie();
			    }
			}
			catch
			{
				// A failure rolls both statements back when this method owns the transaction and
				// is reported in a dialog. The caller gets no exception.
				if (flagTran == true)
				{
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				OknaDialogowe.ErrorSzablon("Aktualizacja statusów dowodów indywidualnych operatora nie powiodła się");
			}
		}
		
	    	public static DataSet DajWszystkoFrmZarzadzanieDowOperKlucze(DataSet ds, XOkresy okres)
		{
		    // This returns, for the period, the operators whose '20ZDOW(WPRD)' action is active.
		    // They go into a table "Operatorzy" keyed by Login, with an empty Description.
		    baza.PolDajDS_DA("select operDef as Login, '' as Description from FKZarzadzanieDowOper where OkresO=@0 and SymbolAkcji='20ZDOW(WPRD)' and Aktywny=1", "Operatorzy", ds,
okres.okresO, DbType.Int16, 2);
		    ds.Tables["Operatorzy"].PrimaryKey = new DataColumn[] {
			ds.Tables["Operatorzy"].Columns["Login"]};
			return ds;
		}
	    
	    public static bool CzyInnyOperatorMaSyAkcji(string oper, string syAkcji, XOkresy okres)
	    {
		    // The result is true when at least one operator other than oper has the action active
		    // in the period.
		    return baza.PolDajInt("select count(*) from FKZarzadzanieDowOper where OkresO=@0 and OperDef<>@1 and symbolAkcji=@2 and Aktywny=1", 
okres.okresO, DbType.Int16, 2,
oper, DbType.String, oper.Length,
syAkcji, DbType.String, syAkcji.Length) > 0;
	    }
	#endregion
	}
}
