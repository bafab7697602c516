using System;
using System.Data;
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;


namespace Infra.NFK
{
/// <summary>
/// Zasadniczo, to ta klasa (w trybie doradczym -- po edycji, np. skopiowaniu do innego projektu) decyduje o formie tabeli danych
/// na której aplikacja operuje. To tu ma się decydować jakiego rodzaju operacje wykonywać w każdym z operatorów klasy DostepDaneInfra
/// i co z wynikiem zrobić (dołączyć do DataSetu, wrócić, przerobić na obiekty danych i inne inwencje).
/// Potem wystarczy skopiować standardową formę obiektu i poprawić to, czego poprawić koniecznie trzeba.
/// </summary>
[InitDb]
[InitUpr]
public partial class FKEtykietyGrupy : IKlasaDziedzinowa
	{
	/// <summary>
	/// Składowe tej klasy - właściwie -- zasadnicze elementy każdego obiektu klasy.
	/// </summary>
	public string grupaEtykiet;
	public Char? typGrEtykiet;
	public string nzGrupy;
	public string opisGrupy;
	public string operZaloz;
	public DateTime? dataCzasZaloz;
	public string oper;
	public DateTime? dataCzas;

	 
	/// <summary>
	/// Zasadniczo - ustala wszystkie parametry obiektu na podstawie parametrów wejściowych.
	/// </summary>
	public FKEtykietyGrupy( string grupaEtykiet, Char? typGrEtykiet, string nzGrupy, string opisGrupy, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas  )
		{
		this.grupaEtykiet = grupaEtykiet; // łańcuch(20)
		this.typGrEtykiet = typGrEtykiet; // znak
		this.nzGrupy = nzGrupy; // łańcuch(150)
		this.opisGrupy = opisGrupy; // łańcuch(30000)
		this.operZaloz = operZaloz; // łańcuch(40)
		this.dataCzasZaloz = dataCzasZaloz; // data/czas
		this.oper = oper; // łańcuch(40)
		this.dataCzas = dataCzas; // data/czas
		}

	/// <summary>
	/// Domyślny konstruktor obiektu
	/// </summary>
	public FKEtykietyGrupy()
		{
		}

	/// <summary>
	/// Modyfikator dostępu do obsługiwanej bazy danych - DostępBd
	/// </summary>
	static DostepBd baza;

	public static void SetBaza( DostepBd baza1 )
		{ baza = baza1; }

	/// <summary>
	/// Modyfikator dostępu do uprawnień
	/// </summary>
	static Uprawnienia upr;

	public static void SetUprawnienia( Uprawnienia upr1 )
		{ upr = upr1; }

		#region Metody obsługi bazy danych w postaci funkcji zwracających stosowne obiekty

	/// <summary>
	/// Operator udostępniający wszystkie dane z bazy dla tego rodzaju obiektu
	/// </summary>
	public static DataSet DajWszystko( DataSet ds )
		{
		baza.PolDajDS_DA("select grupaEtykiet, typGrEtykiet, nzGrupy, opisGrupy, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyGrupy", "FKEtykietyGrupy", ds );
		// The primary key on the label group code lets callers use Rows.Find on this table.
		// Setting it throws if the loaded rows repeat a code or hold a null one.
		ds.Tables["FKEtykietyGrupy"].PrimaryKey = new DataColumn[]{ ds.Tables["FKEtykietyGrupy"].Columns["GrupaEtykiet"]  };
		return ds;
		}

	/// <summary>
	/// Operator tworzący obiekt z podanego klucza.
	/// </summary>
	public static FKEtykietyGrupy DajObiekt( string grupaEtykiet )
		{
		// The parameter size follows the key's length, for example "ABC" gives 3. A null key is
		// sent as DBNull with size 1, which matches no row, so the result is null.
		DataTable dt = baza.PolDajDT_DA("select grupaEtykiet, typGrEtykiet, nzGrupy, opisGrupy, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyGrupy where GrupaEtykiet=@0",
															 grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length);  
		FKEtykietyGrupy fe = null;
		if(dt.Rows.Count > 0) fe = DataRow2FKEtykietyGrupy(dt.Rows[0]);
		return fe;
		}

	/// <summary>
	/// Operator sprawdzający, czy obiekt o podanym kluczu istnieje w bazie danych.
	/// </summary>
	public static bool CzyIstnieje( string grupaEtykiet )
		{
		int licz = baza.PolDajInt("select count(*) from FKEtykietyGrupy where GrupaEtykiet=@0",   grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length);  
		return licz > 0;
		}

	/// <summary>
	/// Operator dopisujący obiekt do bazy danych na podstawie parametrów i właściwości (this.)
	/// </summary>
	public bool Dopisz()
		{
		// Both the creation and modification stamps take the current login and the server's
		// GetDate(). The object's own operZaloz, dataCzasZaloz, oper and dataCzas are ignored. The
		// method always returns true, so a failure can only show up as an exception.
		baza.PolBezW("insert into FKEtykietyGrupy(GrupaEtykiet, TypGrEtykiet, NzGrupy, OpisGrupy, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate(), @5, GetDate())" ,
															 grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length,
															 typGrEtykiet == null ? System.DBNull.Value : (object) typGrEtykiet, System.Data.DbType.StringFixedLength, typGrEtykiet == null ? 1 : 1, 
															 nzGrupy ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, nzGrupy == null ? 1 : nzGrupy.Length,
															 opisGrupy ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, opisGrupy == null ? 1 : opisGrupy.Length,
															 upr.Login , System.Data.DbType.AnsiString, upr.Login.Length,
															 upr.Login , System.Data.DbType.AnsiString, upr.Login.Length);
		return true;
		}

	/// <summary>
	/// Operator modyfikujący obiekt w bazie danych na podstawie parametrów i właściwości (this)
	/// </summary>
	public bool Modyfikuj()
		{
		// The same grupaEtykiet is both set and matched in WHERE, so this cannot rename a group's
		// code. The creation stamp is written back from the object's fields, so they must hold the
		// loaded values, or the stored ones are replaced, with null if they are empty.
		baza.PolBezW("update FKEtykietyGrupy set GrupaEtykiet=@0, TypGrEtykiet=@1, NzGrupy=@2, OpisGrupy=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=GetDate() where GrupaEtykiet=@7",  
															 grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length,
															 typGrEtykiet == null ? System.DBNull.Value : (object) typGrEtykiet, System.Data.DbType.StringFixedLength, typGrEtykiet == null ? 1 : 1, 
															 nzGrupy ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, nzGrupy == null ? 1 : nzGrupy.Length,
															 opisGrupy ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, opisGrupy == null ? 1 : opisGrupy.Length,
															 operZaloz ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length,
															 dataCzasZaloz == null ? System.DBNull.Value : (object) dataCzasZaloz, System.Data.DbType.DateTime, dataCzasZaloz == null ? 1 : 4,
															 upr.Login, System.Data.DbType.AnsiString, upr.Login.Length,
															 grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length );
	return true;
		}

	/// <summary>
	/// Operator usuwający obiekt z bazy danych o podanym kluczu.
	/// </summary>
	public bool Usun()
		{
		baza.OtworzPolaczenie();
		// The commit or rollback and the closing of the connection below happen only when z is
		// true.
		bool z = baza.OtworzTransakcje();
		// zmiana śladów modyfikacji
		oper = upr.Login;
		// The update writes the server's GetDate() rather than this value, so it only changes the
		// in-memory object.
		dataCzas = DateTime.Now;
		
		try
			{
			// Any exception from the update skips the delete.
			Modyfikuj();  // w pierwszej kolejności dodajemy informację o operatorze i czasie usunięcia
			baza.PolBezW("delete from FKEtykietyGrupy where GrupaEtykiet=@0 ",
															 grupaEtykiet ?? (object) System.DBNull.Value, System.Data.DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length);  
			if(z)
				{
				baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
				} 
			}
		catch(Exception ex)
			{
			// When z is true, this rollback also undoes the stamp written by Modyfikuj, so the
			// stamp never survives without the delete.
			if(z) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
			throw ex;
			}
		return true;
		}

	/// <summary>
	/// Operator tworzący obiekt na podstawie wierszu danych w DataRow - znika odpowiednie "rzutowanie" nulli
	/// </summary>
	public static FKEtykietyGrupy DataRow2FKEtykietyGrupy( DataRow dr )
		{
		try
			{
			FKEtykietyGrupy rob = new FKEtykietyGrupy();
			// Each field has its own try, so a missing or unreadable column leaves only that field
			// null and the rest still load.
			try{ rob.grupaEtykiet = dr.IsNull("GrupaEtykiet") ? null : dr["GrupaEtykiet"].ToString(); }
			catch{}
			// Only the first character is kept. An empty string throws inside the try and leaves
			// the field null.
			try{ rob.typGrEtykiet = dr.IsNull("TypGrEtykiet") ? (System.Nullable<System.Char>) null : dr["TypGrEtykiet"].ToString()[0]; }
			catch{}
			try{ rob.nzGrupy = dr.IsNull("NzGrupy") ? null : dr["NzGrupy"].ToString(); }
			catch{}
			try{ rob.opisGrupy = dr.IsNull("OpisGrupy") ? null : dr["OpisGrupy"].ToString(); }
			catch{}
			try{ rob.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
			catch{}
			// The value is converted to text and parsed back, which relies on the current culture
			// reading its own format.
			try{ rob.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (System.Nullable<System.DateTime>) null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
			catch{}
			try{ rob.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
			catch{}
			try{ rob.dataCzas = dr.IsNull("DataCzas") ? (System.Nullable<System.DateTime>) null : DateTime.Parse(dr["DataCzas"].ToString()); }
			catch{}
			return rob;
			}
		catch
			{
			return null;
			}
		}

	/// <summary>
	/// Operator odszukujący w DataTable (przyjętej za tabelę danych) wiersz o wartościach dla podanego obiektu.
	/// To przydatne przy operacji modyfikacji kolekcji obiektów w jakich ewentualnie mogłyby zajść przeróbki polegające
	/// na modyfikacji wartości w bazie danych.
	/// </summary>
	public static int SzukajPozWDT( FKEtykietyGrupy x, DataTable dt )
		{
		if(x == null ) return -1;
		// This is a linear scan comparing codes as case-sensitive strings. It returns the first
		// matching index, or -1 when nothing matches.
		int i = 0;
		while(i != dt.Rows.Count && dt.Rows[i]["GrupaEtykiet"].ToString() != x.grupaEtykiet.ToString()) ++i;
		if(i != dt.Rows.Count) { return i; } else { return -1; }
		}

	/// <summary>
	/// Operator odszukujący w DataTablesie obiekt, którego wartości z jakiejś kolumny odpowiadają temu, co jest podane
	/// jako kryterium poszukiwania. To jest takie trochę ad hoc - szukanie favoriet pages. W sumie kompromisowe.
	/// </summary>
	public static FKEtykietyGrupy SzukajPozWDTPoKolumnie( string nazwaKolumny, string wartKolumny, DataTable dt )
		{
		try
			{
			// A DBNull cell becomes "" here, so searching for "" matches rows where that column is
			// null. An unknown column name throws and is caught as null.
			int i = 0;
			while(i != dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) ++i;
			if(i == dt.Rows.Count) return null;
			else return DataRow2FKEtykietyGrupy(dt.Rows[i]);
			}
		catch
			{
			return null;
			}
		}

		#endregion


		#region Metody obsługi (w przyszłości planowanego, ujednoliconego) interfejsu IKlasaDziedzinowa
/// <summary>
/// Metoda realizująca wymagania interfejsu - na razie null
/// </summary>
public IKlasaDziedzinowa I_PobierzObiekt( string klucz )
	{
	return null;
	}

/// <summary>
/// Metoda realizująca wymagania interfejsu - na razie false
/// </summary>
public bool I_SprawdzPoprawnosc( string klucz )
	{
	return false;
	}

/// <summary>
/// Metoda realizująca wymagania interfejsu - na razie puc
/// </summary>
public string I_PobierzOpis( string klucz )
	{
	return "";
	}

/// <summary>
/// Metoda realizująca wymagania interfejsu - na razie puc
/// </summary>
public string I_DajKlucz()
	{
	return "";
	}

		#endregion
	} // koniec klasy
} // koniec namespace
