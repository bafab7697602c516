using System;
using System.Linq;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Each object is one print column layout entry, keyed by period, operator, pattern symbol,
    /// KartKol and KartWiersz. SetBaza and SetUprawnienia must both be called before any other
    /// member, because every query goes through baza and every write reads upr.Login.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKKartotekiWzorceSzablony : IKlasaDziedzinowa
    {
        public int? okresO;
        public string operator_;
        public string wzrKartSymb;
        public int? kartKol;
        public int? kartWiersz;
        public int? nrKolWyd;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        //*** Update settings ***
        private static DostepBd baza;
        private static Uprawnienia upr;

        /// <summary>
        /// Ustaw dostęp do bazy danych. 
        /// </summary>
        /// <param name="baza1">Baza danych do których dostępy zapamiętane zostaną w klasach.</param>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        /// <summary>
        /// Ustaw uprawnienia.
        /// </summary>
        /// <param name="upr1">Uprawnienia, które zostaną zapisane w klasach.</param>
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="okresO">Okres, w którym utworzony został wzorzec kart.ops.</param>
        /// <param name="operator_">Operator, dla którego został utworzony wzorzec kart.</param>
        /// <param name="wzrKartSymb">Symbol wzorca kart.</param>
        /// <param name="kartKol">Połączenie pozwalające określić funkcje (1). Kolumna kartoteki funkcji.</param>
        /// <param name="kartWiersz">Połączenie pozwalające określić funkcje (2). Wiersz kartoteki funkcji.</param>
        /// <param name="nrKolWyd">Numer kolumny wydruku.</param>
        /// <param name="operZaloz">operZaloz</param>
        /// <param name="dataCzasZaloz">dataCzasZaloz</param>
        /// <param name="oper">oper</param>
        /// <param name="dataCzas">dataCzas</param>
        public FKKartotekiWzorceSzablony(int? okresO, string operator_, string wzrKartSymb, int? kartKol, int? kartWiersz, int? nrKolWyd, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operator_ = operator_;
            this.wzrKartSymb = wzrKartSymb;
            this.kartKol = kartKol;
            this.kartWiersz = kartWiersz;
            this.nrKolWyd = nrKolWyd;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        public FKKartotekiWzorceSzablony()
        {
        }
        /// <summary>
        /// Pobranie wszystkich obiektów.
        /// </summary>
        /// <param name="ds">Zbiór danych, do którego zostaną zapisane pobrane obiekty.</param>
        /// <returns>Pobrane obiekty.</returns>
        public static DataSet DajWszystko(DataSet ds)
        {
            //bezwzględne
            baza.PolDajDS_DA("select okresO, operator, wzrKartSymb, kartKol, kartWiersz, nrKolWyd, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorceSzablony",
                             "FKKartotekiWzorceSzablony", ds);
            // The key is set after the fill so that Rows.Find and merges work on the five key
            // columns. Column names are looked up without regard to case, so "OkresO" finds the
            // selected "okresO". Filling a DataSet that already holds this table adds rows to it.
            ds.Tables["FKKartotekiWzorceSzablony"].PrimaryKey = new DataColumn[] { ds.Tables["FKKartotekiWzorceSzablony"].Columns["OkresO"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["Operator"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["WzrKartSymb"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["KartKol"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["KartWiersz"],
 };

            return ds;
        }
        /// <summary>
        /// Pobranie wybranego obiektu.
        /// </summary>
        /// <param name="okresO">Okres, w którym utworzony został wzorzec kart.ops.</param>
        /// <param name="operator_">Operator, dla którego został utworzony wzorzec kart.</param>
        /// <param name="wzrKartSymb">Symbol wzorca kart.</param>
        /// <param name="kartKol">Połączenie pozwalające określić funkcje (1). Kolumna kartoteki funkcji.</param>
        /// <param name="kartWiersz">Połączenie pozwalające określić funkcje (2). Wiersz kartoteki funkcji.</param>
        /// <returns>Pobrany obiekt.</returns>
        public static FKKartotekiWzorceSzablony DajObiekt(int? okresO, string operator_, string wzrKartSymb, int? kartKol, int? kartWiersz)
        {
            // The five key values are bound in the same order as @0..@4. A null key is sent as
            // DBNull, and an = comparison with NULL is not true, so such a lookup returns null
            // rather than throwing. The size argument is 1 for DBNull, 2 for Int16 and the string
            // length for AnsiString. For example, "ABC" is sent with size 3.
            DataTable tabela = baza.PolDajDT_DA("select okresO, operator, wzrKartSymb, kartKol, kartWiersz, nrKolWyd, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorceSzablony where OkresO=@0 AND Operator=@1 AND WzrKartSymb=@2 AND KartKol=@3 AND KartWiersz=@4",
                                                okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2);
            FKKartotekiWzorceSzablony x = null;
            // Only the first row is mapped. The five columns form the key, so at most one row is
            // expected.
            if (tabela.Rows.Count > 0)
            {
                x = DataRow2FKKartotekiWzorceSzablony(tabela.Rows[0]);
            }
            return x;            
        }
        /// <summary>
        /// Czy dany obiekt istnieje
        /// </summary>
        /// <param name="okresO">Okres, w którym utworzony został wzorzec kart.ops.</param>
        /// <param name="operator_">Operator, dla którego został utworzony wzorzec kart.</param>
        /// <param name="wzrKartSymb">Symbol wzorca kart.</param>
        /// <param name="kartKol">Połączenie pozwalające określić funkcje (1). Kolumna kartoteki funkcji.</param>
        /// <param name="kartWiersz">Połączenie pozwalające określić funkcje (2). Wiersz kartoteki funkcji.</param>
        /// <returns></returns>
        public static bool CzyIstnieje(int? okresO, string operator_, string wzrKartSymb, int? kartKol, int? kartWiersz)
        {
            // This uses the same key binding as DajObiekt, so a null key part also counts 0 and
            // the method returns false.
            int i = baza.PolDajInt("select count(*) from FKKartotekiWzorceSzablony where OkresO=@0 AND Operator=@1 AND WzrKartSymb=@2 AND KartKol=@3 AND KartWiersz=@4",
                                                okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2);

            return i>0;

        }

        /// <summary>
        /// Dopisanie nowego obiektu. Uzupełnione będą pola: operZaloz = upr.Login; dataCzasZaloz = czas serwera; oper = upr.Login; dataCzas = czas serwera
        /// </summary>
        /// <returns></returns>
        public bool Dopisz()
        {
            // Both timestamps come from the server's GetDate(), not from the client clock. Creator
            // and last modifier are both set to upr.Login. The object's operZaloz, dataCzasZaloz,
            // oper and dataCzas values are ignored here.
            baza.PolBezW(@"insert into FKKartotekiWzorceSzablony(OkresO, Operator, WzrKartSymb, KartKol, KartWiersz, NrKolWyd, OperZaloz, DataCzasZaloz, Oper, DataCzas) 
values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())"
,
                          okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2,
nrKolWyd == null ? (object)DBNull.Value : (object)nrKolWyd, DbType.Int16, nrKolWyd == null ? 1 : 2,
upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length//stwórz, last modify
                                    );

  
            return true;
        }
        /// <summary>
        /// Aktualizacja wybranego obiektu. Uzupełnione będą pola: Oper = upr.Login; DataCzas = czas serwera
        /// </summary>
        /// <returns></returns>
        public bool Modyfikuj()
        {
            // The key is written back from the same fields it is matched on, so this method cannot
            // move a row to a new key. Changing a key means a delete followed by an insert.
            // OperZaloz and DataCzasZaloz are rewritten from the object, so the object must carry
            // the values read from the database. A null in either would overwrite the stored
            // creator data with NULL. Oper is always upr.Login, and DataCzas is always server
            // time.
            baza.PolBezW(@"update FKKartotekiWzorceSzablony set OkresO=@0, Operator=@1, WzrKartSymb=@2, KartKol=@3, KartWiersz=@4, NrKolWyd=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Operator=@10 and WzrKartSymb=@11 and KartKol=@12 and KartWiersz=@13"
,
                          okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2,
nrKolWyd == null ? (object)DBNull.Value : (object)nrKolWyd, DbType.Int16, nrKolWyd == null ? 1 : 2,
operZaloz == null ? (object)DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length,
dataCzasZaloz == null ? (object)DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 4,
upr.Login, DbType.AnsiString, upr.Login.Length,
okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2
                                    );

            return true;
        }
        /// <summary>
        /// Skasowanie wybranego obiektu
        /// </summary>
        /// <returns></returns>
        public bool Usun()
        {
            // The update and the delete run on one connection. When trans is true, this method
            // opened the transaction, so a failed delete also rolls back the audit stamp. When
            // trans is false, commit or rollback is left to whoever opened the outer transaction.
            baza.OtworzPolaczenie();
            bool trans = baza.OtworzTransakcje();
            // These two assignments only change the object. Modyfikuj stores upr.Login and the
            // server time itself, not the dataCzas set here.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // This stamps the row with who removed it and when, before the row is deleted.
                Modyfikuj();

                //1a kasuj
                baza.PolBezW("delete from FKKartotekiWzorceSzablony where OkresO=@0 and Operator=@1 and WzrKartSymb=@2 and KartKol=@3 and KartWiersz=@4 ",

                             okresO == null ? (object)DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2,
operator_ == null ? (object)DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length,
wzrKartSymb == null ? (object)DBNull.Value : (object)wzrKartSymb, DbType.AnsiString, wzrKartSymb == null ? 1 : wzrKartSymb.Length,
kartKol == null ? (object)DBNull.Value : (object)kartKol, DbType.Int16, kartKol == null ? 1 : 2,
kartWiersz == null ? (object)DBNull.Value : (object)kartWiersz, DbType.Int16, kartWiersz == null ? 1 : 2
                                    );

                //***2 zatwierdź operacje
                if (trans)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }


            }
            catch (Exception e)
            {
                //***3 cofnij operacje
                if (trans)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // The exception is rethrown after the rollback, so callers still see the failure
                // and false is never returned.
                throw (e);
            }
            return true;
        }
        /// <summary>
        /// Konwersja z DataRow do obiektu klasy
        /// </summary>
        /// <param name="dr">Dane</param>
        /// <returns></returns>
        public static FKKartotekiWzorceSzablony DataRow2FKKartotekiWzorceSzablony(DataRow dr)
        {
            try
            {
                FKKartotekiWzorceSzablony x = new FKKartotekiWzorceSzablony();
                // Each field is read in its own try block. A value that fails to parse is left
                // null, and the remaining fields are still filled. Numbers and dates go through
                // ToString and Parse, so the date conversion depends on the current culture.
                try { x.okresO = !dr.IsNull("OkresO") ? (int?)int.Parse(dr["OkresO"].ToString()) : null; }
                catch { };
                try { x.operator_ = dr.IsNull("Operator") ? null : dr["Operator"].ToString(); }
                catch { };
                try { x.wzrKartSymb = dr.IsNull("WzrKartSymb") ? null : dr["WzrKartSymb"].ToString(); }
                catch { };
                try { x.kartKol = !dr.IsNull("KartKol") ? (int?)int.Parse(dr["KartKol"].ToString()) : null; }
                catch { };
                try { x.kartWiersz = !dr.IsNull("KartWiersz") ? (int?)int.Parse(dr["KartWiersz"].ToString()) : null; }
                catch { };
                try { x.nrKolWyd = !dr.IsNull("NrKolWyd") ? (int?)int.Parse(dr["NrKolWyd"].ToString()) : null; }
                catch { };
                try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
                catch { };
                try { x.dataCzasZaloz = !dr.IsNull("DataCzasZaloz") ? (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()) : null; }
                catch { };
                try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
                catch { };
                try { x.dataCzas = !dr.IsNull("DataCzas") ? (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()) : null; }
                catch { };
                return x;
            }
            catch { return null; }
        }
        /// <summary>
        /// Szuka wskazanego naistawienia w DataTable.
        /// </summary>
        /// <param name="x">Obiekt, który z tablicy ma być znaleziony.</param>
        /// <param name="dt">Tablica, w której ma szukać.</param>
        /// <returns>Pozycja w tablicy wskazanego obiektu. Jeżeli nie znaleziony - to -1</returns>
        public static int SzukajPozWDT(FKKartotekiWzorceSzablony x, DataTable dt)
        {
            if (x != null)
            {
                int i = 0;
                // Rows are compared as text, field by field. A null int? becomes "", which equals
                // the text of a DBNull cell. So a null key part in x matches a NULL column.
                for (; i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["Operator"].ToString() != x.operator_.ToString() || dt.Rows[i]["WzrKartSymb"].ToString() != x.wzrKartSymb.ToString() || dt.Rows[i]["KartKol"].ToString() != x.kartKol.ToString() || dt.Rows[i]["KartWiersz"].ToString() != x.kartWiersz.ToString()); i++) ;
                // The method returns the index of the first matching row, or -1 when the loop runs
                // past the last row.
                return i != dt.Rows.Count ? i : -1;
            }
            else return -1;
        }
        /// <summary>
        /// Szuka obiektu zawierającego wskazana wartość w danej kolumnie 
        /// </summary>
        /// <param name="nazwaKolumny">Nazwa poszukiwanej kolumny.</param>
        /// <param name="wartKolumny">Poszukiwana wartość.</param>
        /// <param name="dt">Tablica, do przeszukania.</param>
        /// <returns>Pierwszy znaleziony obiekt, w którym wskazana kolumna ma wskazana wartość.</returns>
        public static FKKartotekiWzorceSzablony SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int i = 0;
                // A null wartKolumny never matches, because cell ToString never returns null. An
                // unknown column name throws, and the catch below turns that into null.
                for (; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
                return (i == dt.Rows.Count) ? null : DataRow2FKKartotekiWzorceSzablony(dt.Rows[i]);
            }
            catch { return null; }
        }

        //*** Interfejs ***
        #region Interfejs
        /// <summary>
        /// Interfejs. Brak implentacji 
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }
        /// <summary>
        /// Interfejs. Brak implementacji
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }
        /// <summary>
        /// Interfejs. Brak implementacji
        /// </summary>
        /// <param name="klucz"></param>
        /// <returns></returns>
        public string I_PobierzOpis(string klucz)
        {
            return "";
        }
        /// <summary>
        /// Interfejs. Brak implementacji
        /// </summary>
        /// <returns></returns>
        public string I_DajKlucz()
        {
            return "";
        }
        #endregion //Interfejs
        /// <summary>
        /// Pobranie wszystkich szablonów określonego okresu obrachunkowego.
        /// </summary>
        /// <param name="okres">Okres obrachunkowy.</param>
        /// <param name="ds">Zbiór danych, gdzie zestaw danych zostanie zapisany.</param>
        /// <returns>Pobrane szablony.</returns>
        public static DataSet DajWszystko(int okres, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, operator, wzrKartSymb, kartKol, kartWiersz, nrKolWyd, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorceSzablony where OkresO=@0",
                             "FKKartotekiWzorceSzablony", ds, okres, DbType.Int32, 4);
            
            // This sets the same five-column key as the overload without a period, so both results
            // can be merged or searched the same way.
            ds.Tables["FKKartotekiWzorceSzablony"].PrimaryKey = new DataColumn[] { ds.Tables["FKKartotekiWzorceSzablony"].Columns["OkresO"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["Operator"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["WzrKartSymb"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["KartKol"],
ds.Tables["FKKartotekiWzorceSzablony"].Columns["KartWiersz"],
 };

            return ds;
        }
        /// <summary>
        /// Pobranie zestawu szablonów dla określonego okresu i operatora.
        /// </summary>
        /// <param name="okresO">Szukany okres.</param>
        /// <param name="operator_">Szukany operator. Jeżeli null, to szukany jest pusty symbol operatora.</param>
        /// <param name="ds">Zbiór danych, gdzie znaleziony zestaw zostanie zapisany.</param>
        public static void DajWszystkoOkresOMod(int okresO, string operator_, DataSet ds)
        {
            // A null operator is treated as the empty operator symbol. Layouts stored with an
            // empty operator are then returned.
            if (operator_ == null)
            {
                operator_ = string.Empty;
            }

            // The INNER JOIN drops any layout row whose KartKol and KartWiersz pair has no row in
            // FKKartotekiFunkcje. FKKartotekiFunkcjeIloscWierszy counts all FKKartotekiFunkcje
            // rows with the same KartKol, whatever their KartWiersz. For example, if column 3 has
            // 5 rows, every layout on column 3 gets 5. Rows come back in print column order,
            // NrKolWyd. No primary key is set on the table here.
            string select = @"SELECT	Szablony.OkresO, Szablony.Operator, Szablony.WzrKartSymb, Szablony.KartKol, Szablony.KartWiersz, Szablony.NrKolWyd, Szablony.OperZaloz, Szablony.DataCzasZaloz, Szablony.Oper, Szablony.DataCzas, Funkcje.KartKolNz FKKartotekiFunkcjeKartKolNz, Funkcje.KartKolNzRaport1 FKKartotekiFunkcjeKartKolNzRaport1, Funkcje.KartKolNzRaport2 FKKartotekiFunkcjeKartKolNzRaport2, Funkcje.KartKolNzRaport3 FKKartotekiFunkcjeKartKolNzRaport3,
		(SELECT	COUNT(*)
		 FROM	FKKartotekiFunkcje FunWew
		 WHERE	FunWew.KartKol = Szablony.KartKol) FKKartotekiFunkcjeIloscWierszy
FROM	FKKartotekiWzorceSzablony Szablony
INNER JOIN FKKartotekiFunkcje Funkcje
	ON	Funkcje.KartKol = Szablony.KartKol
	AND	Funkcje.KartWiersz = Szablony.KartWiersz
WHERE	Szablony.OkresO = @0
	AND	Szablony.Operator = @1
ORDER BY    Szablony.NrKolWyd";

            // The period is bound as Int16 with size 2, so it must fit the Int16 range.
            baza.PolDajDS_DA(select, "FKKartotekiWzorceSzablony", ds, 
                okresO, DbType.Int16, 2, 
                operator_, DbType.AnsiString, operator_.Length);
        }
        /// <summary>
        /// Pobranie szablonów dla określonego okresu, wzorca kart i operatora.
        /// </summary>
        /// <param name="okresO">Szukany okres.</param>
        /// <param name="wzrKartSymb">Szukany wzorzec kart.</param>
        /// <param name="operator_">Szukany operator. Jeżeli null, to szukany jest pusty symbol operatora.</param>
        /// <param name="ds">Zbiór danych, gdzie zestaw zostanie zaapisany.</param>
        public static void DajWszystkoOkresOWzorzec(int okresO, string wzrKartSymb, string operator_, DataSet ds)
        {
            // Here too a null operator becomes the empty symbol. wzrKartSymb must not be null,
            // because its Length is read while binding.
            if (operator_ == null)
            {
                operator_ = string.Empty;
            }

            // This is the same query as DajWszystkoOkresOMod, narrowed to one pattern symbol. Its
            // column aliases and NrKolWyd ordering match, so both results can be handled by the
            // same code.
            string select = @"SELECT	Szablony.OkresO, Szablony.Operator, Szablony.WzrKartSymb, Szablony.KartKol, Szablony.KartWiersz, Szablony.NrKolWyd, Szablony.OperZaloz, Szablony.DataCzasZaloz, Szablony.Oper, Szablony.DataCzas, Funkcje.KartKolNz FKKartotekiFunkcjeKartKolNz, Funkcje.KartKolNzRaport1 FKKartotekiFunkcjeKartKolNzRaport1, Funkcje.KartKolNzRaport2 FKKartotekiFunkcjeKartKolNzRaport2, Funkcje.KartKolNzRaport3 FKKartotekiFunkcjeKartKolNzRaport3,
		(SELECT	COUNT(*)
		 FROM	FKKartotekiFunkcje FunWew
		 WHERE	FunWew.KartKol = Szablony.KartKol) FKKartotekiFunkcjeIloscWierszy
FROM	FKKartotekiWzorceSzablony Szablony
INNER JOIN FKKartotekiFunkcje Funkcje
	ON	Funkcje.KartKol = Szablony.KartKol
	AND	Funkcje.KartWiersz = Szablony.KartWiersz
WHERE	Szablony.OkresO = @0
    AND Szablony.WzrKartSymb = @1
	AND	Szablony.Operator = @2
ORDER BY    Szablony.NrKolWyd";

            baza.PolDajDS_DA(select, "FKKartotekiWzorceSzablony", ds,
                okresO, DbType.Int16, 2,
                wzrKartSymb, DbType.AnsiString, wzrKartSymb.Length,
                operator_, DbType.AnsiString, operator_.Length);
        }
        /// <summary>
        /// Usuwanie szablonów dla wzorca kart dla określonego okresu i operatora programu. 
        /// </summary>
        /// <param name="okresO">Okres obrachunkowy.</param>
        /// <param name="wzrKartSymb">Wzorzec kart.</param>
        /// <param name="operator_">Operator programu. Jeżeli null, to użyty zostanie pusty symbol operatora.</param>
        public static void UsunSzablonyDlaWzorca(int okresO, string wzrKartSymb, string operator_)
        {
            // This removes every layout row of one period, pattern and operator in a single
            // statement. No audit stamp is written before the rows go. wzrKartSymb must not be
            // null.
            if (operator_ == null)
            {
                operator_ = string.Empty;
            }

            // This statement does not open a transaction of its own. If it runs inside a
            // transaction the caller opened, it commits or rolls back with that transaction.
            string delete = @"DELETE	FROM FKKartotekiWzorceSzablony	
WHERE	OkresO = @0
	AND	WzrKartSymb = @1
    AND Operator = @2";

            baza.PolBezW(delete, okresO, DbType.Int16, 2, wzrKartSymb, DbType.AnsiString, wzrKartSymb.Length, operator_, DbType.AnsiString, operator_.Length);
        }
        /// <summary>
        /// Kopiowanie szablonów wzorca kart.
        /// </summary>
        /// <param name="okresOZrodlo">Okres obrachunkowy wzorca kart źródłowy.</param>
        /// <param name="wzrKartSymbZrodlo">Wzorzec kart źródłowy.</param>
        /// <param name="operatorZrodlo">Operator źródłowy.</param>
        /// <param name="okresOCel">Okres obrachunkowy wzorca kart docelowy.</param>
        /// <param name="wzrKartSymbCel">Wzorzec kart docelowy.</param>
        /// <param name="operatorCel">Operator docelowy.</param>
        public static void KopiujSzablony(
            int okresOZrodlo, string wzrKartSymbZrodlo, string operatorZrodlo,
            int okresOCel, string wzrKartSymbCel, string operatorCel )
        {
            // The placeholders are not in order. @3 is the target period, @5 the target operator
            // and @4 the target pattern, matching the column list OkresO, Operator, WzrKartSymb.
            // KartKol, KartWiersz and NrKolWyd are copied unchanged. Creator and last modifier are
            // both the current login, @6, with server time. If the source has no rows, nothing is
            // inserted.
            string insert = @"INSERT	INTO FKKartotekiWzorceSzablony (OkresO, Operator, WzrKartSymb, KartKol, KartWiersz, NrKolWyd, OperZaloz, DataCzasZaloz, Oper, DataCzas)
SELECT	@3, @5, @4, KartKol, KartWiersz, NrKolWyd, @6, GETDATE(), @6, GETDATE()
FROM	FKKartotekiWzorceSzablony
WHERE	OkresO = @0
	AND	WzrKartSymb = @1
    AND Operator = @2";

            // Every string argument here must be non-null, because its Length is read while
            // binding. Unlike the other methods, null is not replaced with the empty symbol. Both
            // periods are bound as Int32 with size 4.
            baza.PolBezW(insert,
                okresOZrodlo, DbType.Int32, 4,
                wzrKartSymbZrodlo, DbType.AnsiString, wzrKartSymbZrodlo.Length,
                operatorZrodlo, DbType.AnsiString, operatorZrodlo.Length,
                okresOCel, DbType.Int32, 4,
                wzrKartSymbCel, DbType.AnsiString, wzrKartSymbCel.Length,
                operatorCel, DbType.AnsiString, operatorCel.Length,
                upr.Login, DbType.AnsiString, upr.Login.Length);
        }

    }
}
