/*
 * Maps rows of the FKDowObEw table, which records the evidence objects (SySlow plus Analityka)
 * posted in each document, to objects and back, and runs queries that read them by document, by
 * account or by journal filters. Every database call goes through the static baza and upr set by
 * SetBaza and SetUprawnienia, so both must be assigned before any other member runs. A record is
 * keyed by six columns (OkresO, Rok, Mies, DowodNr, SySlow, Analityka), and the single-record
 * lookup, update and delete match on that full key. Each SQL parameter is passed as a value,
 * DbType and size triple whose position matches its @ number, with DBNull and size 1 standing for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK
{
    /// <remarks>
    /// Podsumowuje obiety ewidencyjne (SySlow+Analityka) zadekretowane w poszczególnych dowodach.
    /// </remarks>
    [InitDb]
    [InitUpr]
    public class FKDowObEw : IKlasaDziedzinowa
    {
        #region Pola

        /// <summary>
        /// Fields mirror the table columns one to one. The first six form the record key, and null
        /// values are sent to the database as DBNull.
        /// </summary>
        public Nullable<int> okresO;
        public Nullable<int> rok;
        public Nullable<int> mies;
        public String dowodNr;
        public String sySlow;
        public String analityka;
        public String operZaloz;
        public Nullable<DateTime> dataCzasZaloz;
        public String oper;
        public Nullable<DateTime> dataCzas;

        #endregion Pola
        #region Bezpieczenstwo

        /// <summary>
        /// Shared by all instances and static methods. They stay null until SetBaza and
        /// SetUprawnienia run, and the methods use them without a null check.
        /// </summary>
        private static DostepBd baza = null;
        private static Uprawnienia upr = null;

        /// <summary>
        /// Metoda do inicjalizowania odwołania do warstwy bazy danych
        /// </summary>
        /// <param name="baza1">Instancja połączenia z bazą danych</param>
        public static void SetBaza(DostepBd baza1)
        { baza = baza1; }


        /// <summary>
        /// Metoda do inicjalizowania odwołania do warstwy bezpieczeństwa
        /// </summary>
        /// <param name="upr1">Instancja uprawnień</param>
        public static void SetUprawnienia(Uprawnienia upr1)
        { upr = upr1; }

        #endregion Bezpieczenstwo
        #region Konstruktorzy

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="FKDowObEw"/> z wartościami wszystkich pól.
        /// </summary>
        /// <param name="okresO">Wartość kolumny odpowiadającej polu <see cref="okresO"/></param>
        /// <param name="rok">Wartość kolumny odpowiadającej polu <see cref="rok"/></param>
        /// <param name="mies">Wartość kolumny odpowiadającej polu <see cref="mies"/></param>
        /// <param name="dowodNr">Wartość kolumny odpowiadającej polu <see cref="dowodNr"/></param>
        /// <param name="sySlow">Wartość kolumny odpowiadającej polu <see cref="sySlow"/></param>
        /// <param name="analityka">Wartość kolumny odpowiadającej polu <see cref="analityka"/></param>
        /// <param name="operZaloz">Wartość kolumny odpowiadającej polu <see cref="operZaloz"/></param>
        /// <param name="dataCzasZaloz">Wartość kolumny odpowiadającej polu <see cref="dataCzasZaloz"/></param>
        /// <param name="oper">Wartość kolumny odpowiadającej polu <see cref="oper"/></param>
        /// <param name="dataCzas">Wartość kolumny odpowiadającej polu <see cref="dataCzas"/></param>
        public FKDowObEw(Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, String sySlow, String analityka, 
            String operZaloz, Nullable<DateTime> dataCzasZaloz, String oper, Nullable<DateTime> dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.sySlow = sySlow;
            this.analityka = analityka;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="FKDowObEw"/> i inicjuje wszystkie pola wartościami domyślnymi.
        /// </summary>
        public FKDowObEw()
        {}

        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row into the FKDowObEw table of ds, then sets the six key columns as its
            // primary key so callers can locate rows by key with Rows.Find. DataTable column
            // lookup by name ignores case, so the capitalised names resolve to the lowercase
            // selected columns.
            baza.PolDajDS_DA("select okresO, rok, mies, dowodNr, sySlow, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKDowObEw", "FKDowObEw", ds);
            ds.Tables["FKDowObEw"]!.PrimaryKey = new DataColumn[] { ds.Tables["FKDowObEw"]!.Columns["OkresO"]!, ds.Tables["FKDowObEw"]!.Columns["Rok"]!, ds.Tables["FKDowObEw"]!.Columns["Mies"]!, ds.Tables["FKDowObEw"]!.Columns["DowodNr"]!, ds.Tables["FKDowObEw"]!.Columns["SySlow"]!, ds.Tables["FKDowObEw"]!.Columns["Analityka"]! };
            return ds;
        }

        public static FKDowObEw? DajObiekt(Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, String sySlow, String analityka)
        {
            // Matches the full six-part key. A null key part is bound as DBNull, which an equality
            // test does not match under standard SQL null rules.
            DataTable dt = baza.PolDajDT_DA("select okresO, rok, mies, dowodNr, sySlow, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKDowObEw where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND SySlow=@4 AND Analityka=@5", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length);
            FKDowObEw ob = null;
            // Only the first row is used, and the result is null when no row is found.
            if (dt.Rows.Count > 0)
            {
                ob = DataRow2FKDowObEw(dt.Rows[0]);
            }
            return ob;
        }

        public static bool CzyIstnieje(Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, String sySlow, String analityka)
        {
            // Counts the rows with the same full key; any count above zero means the record
            // exists.
            return baza.PolDajInt("select count(*) from FKDowObEw where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND SySlow=@4 AND Analityka=@5", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length) > 0;
        }

        public bool Dopisz()
        {
            // Both the creating and the last operator are set to the current login, and both
            // timestamps to the server's GetDate(), so the object's operZaloz, oper and date
            // fields are not written here. Always returns true; database errors surface as
            // exceptions.
            baza.PolBezW("insert into FKDowObEw(OkresO, Rok, Mies, DowodNr, SySlow, Analityka, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }
        public bool Modyfikuj()
        {
            // Rewrites every column of the row whose key equals the current field values, so the
            // key itself cannot change through this method. Oper becomes the current login and
            // DataCzas the server time. OperZaloz and DataCzasZaloz come from the fields, so an
            // object with those left null writes NULL into the row.
            baza.PolBezW("update FKDowObEw set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, SySlow=@4, Analityka=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and Rok=@10 and Mies=@11 and DowodNr=@12 and SySlow=@13 and Analityka=@14", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length, operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length);
            return true;
        }
        public bool Usun()
        {
            // The result of OtworzTransakcje decides who ends the transaction. Only when it
            // returns true does this method commit or roll back and close the connection;
            // otherwise both stay open for the caller to end.
            baza.OtworzPolaczenie();
            bool przezTransakcje = baza.OtworzTransakcje();
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The update runs in the same transaction just before the delete, so the row
                // carries the current login and server time when it is removed. When this method
                // owns the transaction, a failure in either step rolls back both.
                Modyfikuj();
                baza.PolBezW("delete from FKDowObEw where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and SySlow=@4 and Analityka=@5 ", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : analityka.Length);
                if (przezTransakcje)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception blad)
            {
                // On failure the transaction is rolled back when it is owned here, and the
                // exception is passed on, so callers never get false.
                if (przezTransakcje)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw blad;
            }
            return true;
        }

        public static FKDowObEw? DataRow2FKDowObEw(DataRow dr)
        {
            try
            {
                // Each column is read in its own try, so a missing column or an unreadable value
                // leaves only that field null while the rest are still filled. The outer catch
                // returns null only if the object itself cannot be created.
                FKDowObEw ob = new FKDowObEw();
                try
                {
                    // Numeric and date columns are converted to their text form and then parsed.
                    // Any value whose text int.Parse or DateTime.Parse rejects ends up as null.
                    ob.okresO = (dr.IsNull("OkresO") ? null : new Nullable<int>(int.Parse(dr["OkresO"].ToString()!)));
                }
                catch {}
                try
                {
                    ob.rok = (dr.IsNull("Rok") ? null : new Nullable<int>(int.Parse(dr["Rok"].ToString()!)));
                }
                catch {}
                try
                {
                    ob.mies = (dr.IsNull("Mies") ? null : new Nullable<int>(int.Parse(dr["Mies"].ToString()!)));
                }
                catch {}
                try
                {
                    ob.dowodNr = dr.IsNull("DowodNr") ? null : dr["DowodNr"].ToString()!;
                }
                catch {}
                try
                {
                    ob.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString()!;
                }
                catch {}
                try
                {
                    ob.analityka = dr.IsNull("Analityka") ? null : dr["Analityka"].ToString()!;
                }
                catch {}
                try
                {
                    ob.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString()!;
                }
                catch {}
                try
                {
                    ob.dataCzasZaloz = (dr.IsNull("DataCzasZaloz") ? null : new Nullable<DateTime>(DateTime.Parse(dr["DataCzasZaloz"].ToString()!)));
                }
                catch {}
                try
                {
                    ob.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString()!;
                }
                catch {}
                try
                {
                    ob.dataCzas = (dr.IsNull("DataCzas") ? null : new Nullable<DateTime>(DateTime.Parse(dr["DataCzas"].ToString()!)));
                }
                catch {}
                return ob;
            }
            catch
            {
                return null;
            }
        }

        public static int SzukajPozWDT(FKDowObEw x, DataTable dt)
        {
            // Scans dt row by row, comparing the text forms of the six key columns, and returns
            // the index of the first matching row, or -1 when no row matches or x is null. A null
            // int key field renders as empty text, and so does a DBNull cell, so the two compare
            // as equal.
            if (x != null)
            {
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["Rok"].ToString() != x.rok.ToString() || dt.Rows[i]["Mies"].ToString() != x.mies.ToString() || dt.Rows[i]["DowodNr"].ToString() != x.dowodNr.ToString() || dt.Rows[i]["SySlow"].ToString() != x.sySlow.ToString() || dt.Rows[i]["Analityka"].ToString() != x.analityka.ToString())) i++;
                if (i != dt.Rows.Count) return i;
                return -1;
            }
            return -1;
        }

        public static FKDowObEw? SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
        {
            try
            {
                // Returns the first row whose named column, as text, equals wartKolumny, converted
                // with DataRow2FKDowObEw. No match, or any exception such as an unknown column
                // name, gives null.
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)) i++;
                if (i == dt.Rows.Count) return null;
                return DataRow2FKDowObEw(dt.Rows[i]!);
            }
            catch
            {
                return null;
            }

        }

        #endregion Konstruktorzy
        #region Metody wykonujące zdefiniowane w Schemacie polecenia SQL

        #region Metody specyficzne dla zdefiniowanych poleceń

        /// <summary>
        /// Lists the evidence objects of one document into table FKObiektyDowodu, with the XNagObEw
        /// name of each SySlow. Because the join is in the WHERE clause, objects whose SySlow has
        /// no XNagObEw row are left out.
        /// </summary>
        public static DataSet DajWszystkoFrmFKObiektyDowodu(DataSet ds, int okresO, int rok, int mies, String dowodNr)
        { baza.PolDajDS_DA("select o.sySlow, x.NzSlow, o.analityka, '' as Nazwa, o.Oper, o.DataCzas, o.OperZaloz, o.DataCzasZaloz from FKDowObEw o, XNagObEw x where o.SySlow=x.SySlow AND o.OkresO=@0 AND o.Rok=@1 AND o.Mies=@2 AND o.DowodNr=@3", "FKObiektyDowodu", ds, okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.String, dowodNr.Length);
            return ds;
        }

        public static FKDowObEw? DajObiekt(Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, String sySlow)
        {
            // Same lookup as the six-part version but without Analityka. When one SySlow has
            // several analytics, only the first row returned is used.
            DataTable dt = baza.PolDajDT_DA("select okresO, rok, mies, dowodNr, sySlow, analityka, operZaloz, dataCzasZaloz, oper, dataCzas from FKDowObEw where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND SySlow=@4", okresO ?? (object)DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, rok ?? (object)DBNull.Value, DbType.Int16, rok == null ? 1 : 2, mies ?? (object)DBNull.Value, DbType.Int16, mies == null ? 1 : 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : dowodNr.Length, sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length);
            FKDowObEw ob = null;
            if (dt.Rows.Count > 0)
            {
                ob = DataRow2FKDowObEw(dt.Rows[0]);
            }
            return ob;
        }

        /// <summary>
        /// Buduje listę nazw parametrów dla warunku IN i dopisuje ich wartości do listy parametrów.
        /// </summary>
        /// <param name="wartosci">Wartości warunku</param>
        /// <param name="pierwszyNumer">Numer pierwszego dodatkowego parametru w poleceniu</param>
        /// <param name="parametry">Lista dodatkowych parametrów polecenia</param>
        private static string DajListeParametrow(string[] wartosci, int pierwszyNumer, List<object> parametry)
        {
            // Names continue from the parameters already in the list. Each value adds three
            // entries (value, DbType, size), so Count / 3 is the number of filter parameters that
            // precede it. For example, with pierwszyNumer 7 and two statuses already added (six
            // entries), two operators get @9 and @10. This is why callers can pass the same
            // starting number for every filter that shares one list.
            string[] nazwy = new string[wartosci.Length];
            for (int i = 0; i < wartosci.Length; i++)
            {
                nazwy[i] = "@" + (pierwszyNumer + parametry.Count / 3);
                // A null value becomes DBNull with size 1.
                parametry.Add(wartosci[i] ?? (object)DBNull.Value);
                parametry.Add(DbType.AnsiString);
                parametry.Add(wartosci[i] == null ? 1 : wartosci[i].Length);
            }
            return string.Join(", ", nazwy);
        }

        /// <summary>
        /// Pobiera z bazy danych dowody i ich analityki, w których występuje podane zadane konto 
        /// </summary>
        /// <param name="okresO">Identyfikator okresu obrachunkowego</param>
        /// <param name="rok">Rok poszukiwanego dowodu</param>
        /// <param name="mies">Miesiąc poszukiwanego dowodu</param>
        /// <param name="konto">Konto syntetyczne</param>
        /// <param name="statusyDowodow">Tablica statusów dowodów</param>
        /// <param name="ds">Dataset, do którego dodawany będzie wynik</param>
        public static void DajDowodyObEwKontaDoKartoteki(int okresO, int rok, int mies, string konto, string[] statusyDowodow, DataSet ds)
        {
            // The status IN filter starts at @4 because the fixed query uses @0 to @3. With no
            // statuses, no filter is added and documents of every status are returned.
            string statusFilter = string.Empty;
            List<object> parametryFiltrow = new List<object>();
            if (statusyDowodow != null && statusyDowodow.Length > 0)
            {
                statusFilter = " AND Dowody.DowodStatus IN (" + DajListeParametrow(statusyDowodow, 4, parametryFiltrow) + ")";
            }
            // Returns evidence-object rows for documents of the given period, year and month that
            // have at least one posting whose WN or MA account equals konto. @3 is bound once and
            // used for both sides.
            string sql = @"SELECT	Dow.OkresO, Dow.Rok, Dow.Mies, Dow.DowodNr, Dow.SySlow, Dow.Analityka
FROM	FKDowObEw Dow
INNER JOIN FKDowNag Dowody
    ON  Dowody.OkresO = Dow.OkresO
    AND Dowody.Rok = Dow.Rok
    AND Dowody.Mies = Dow.Mies
    AND Dowody.DowodNr = Dow.DowodNr
WHERE	EXISTS (SELECT	NrDekretu
				FROM	FKDekrety Dek
				WHERE	Dow.OkresO = Dek.OkresO
					AND	Dow.Rok = Dek.Rok
					AND Dow.Mies = Dek.Mies
					AND Dow.DowodNr = Dek.DowodNr
					AND (Dek.KontoWN = @3
						OR Dek.KontoMA = @3))
	AND	Dow.OkresO = @0
	AND	Dow.Rok = @1
	AND	Dow.Mies = @2" + 
    statusFilter;
            // The fixed parameters come first and the filter triples are appended after them,
            // matching the numbering chosen above.
            object[] parametry = new object[] { okresO, DbType.Int32, 4, rok, DbType.Int16, 2, mies, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length };
            baza.PolDajDS_DA(sql, "FKDowObEw", ds, parametry.Concat(parametryFiltrow).ToArray());
        }

        public static void DajDowodyObEwKontaDoDziennikow(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, 
            bool wyborKont, string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo, 
            DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo, string[] operatorzy, DataSet ds)
        {
            // Filters start at @7 because the fixed query uses @0 to @6. The operator list shares
            // parametryFiltrow with the status list, so its parameter names follow the status
            // names.
            string statusFilter = string.Empty;
            List<object> parametryFiltrow = new List<object>();
            if (statusyDowodow != null && statusyDowodow.Length > 0)
            {
                statusFilter = " AND Dowody.DowodStatus IN (" + DajListeParametrow(statusyDowodow, 7, parametryFiltrow) + ")";
            }

            string operatorzyFilter = string.Empty;
            if (operatorzy != null && operatorzy.Length > 0)
            {
                operatorzyFilter = " AND Dowody.OperRejestrujacy IN (" + DajListeParametrow(operatorzy, 7, parametryFiltrow) + ")";
            }
            // Applied only when wyborKont is true. It keeps documents that have a posting on a WN
            // or MA account listed in the #WybraneKonta temporary table, which must already exist
            // on the same connection or the query fails.
            string filtryKont = @"
    AND (EXISTS (SELECT	NrDekretu
		FROM	FKDekrety Dek
		INNER JOIN	#WybraneKonta KontaWN
			ON	KontaWN.KontoTPK = Dek.KontoWN
		WHERE	Dowody.OkresO = Dek.OkresO
			AND	Dowody.Rok = Dek.Rok
			AND Dowody.Mies = Dek.Mies
			AND Dowody.DowodNr = Dek.DowodNr)
		OR EXISTS (SELECT	NrDekretu
				FROM	FKDekrety Dek
				INNER JOIN	#WybraneKonta KontaMA
					ON	KontaMA.KontoTPK = Dek.KontoMA
				WHERE	Dowody.OkresO = Dek.OkresO
					AND	Dowody.Rok = Dek.Rok
					AND Dowody.Mies = Dek.Mies
					AND Dowody.DowodNr = Dek.DowodNr))";

            // Year and month are compared as one number, Rok * 100 + Mies, so year R month 7
            // becomes R*100+7, which orders months within a year and across years for BETWEEN.
            // Each date pair is skipped when both bounds are null; with one bound null, COALESCE
            // puts in a fixed far limit so only the other bound restricts.
            string sql = @"SELECT	DowObEw.OkresO, DowObEw.Rok, DowObEw.Mies, DowObEw.DowodNr, DowObEw.SySlow, DowObEw.Analityka
FROM	FKDowObEw DowObEw
INNER JOIN FKDowNag Dowody
    ON  Dowody.OkresO = DowObEw.OkresO
    AND Dowody.Rok = DowObEw.Rok
    AND Dowody.Mies = DowObEw.Mies
    AND Dowody.DowodNr = DowObEw.DowodNr
WHERE	Dowody.OkresO = @0
	AND	Dowody.Rok * 100 + Dowody.Mies BETWEEN @1 AND @2
    AND ((@3 IS NULL AND @4 IS NULL )
        OR Dowody.DowodDtSporzadzenia BETWEEN COALESCE(@3, CONVERT(datetime, '1753-01-01', 120)) AND COALESCE(@4, CONVERT(datetime, '9999-01-01', 120)))
    AND ((@5 IS NULL AND @6 IS NULL)
        OR Dowody.DowodDtKsiegowania BETWEEN COALESCE(@5, CONVERT(datetime, '1753-01-01', 120)) AND COALESCE(@6, CONVERT(datetime, '9999-01-01', 120)))";

            if (wyborKont)
            {
                sql = $"{sql}{filtryKont}";
            }

            sql = $"{sql}{statusFilter}{operatorzyFilter}";

            // A missing bound falls back to a fixed lowest or highest year-month key, so the range
            // is open on that side.
            int OkresOd = rokMiesiacOd != null ? (rokMiesiacOd.Value.Rok * 100 + rokMiesiacOd.Value.Miesiac) : 190001;
            int OkresDo = rokMiesiacDo != null ? (rokMiesiacDo.Value.Rok * 100 + rokMiesiacDo.Value.Miesiac) : 999901;

            // The order of the triples here must match @0 to @6. Null dates are sent as DBNull
            // with size 1, which the IS NULL checks in the query detect.
            object[] parametry = new object[] {
                okresO, DbType.Int32, 4, 
                OkresOd, DbType.Int32, 4, 
                OkresDo, DbType.Int32, 4,
                dataWystawieniaOd.HasValue ? (object)dataWystawieniaOd.Value : DBNull.Value, DbType.DateTime, dataWystawieniaOd.HasValue ? 4 : 1,
                dataWystawieniaDo.HasValue ? (object)dataWystawieniaDo.Value : DBNull.Value, DbType.DateTime, dataWystawieniaDo.HasValue ? 4 : 1,
                dataKsiegowaniaOd.HasValue ? (object)dataKsiegowaniaOd.Value : DBNull.Value, DbType.DateTime, dataKsiegowaniaOd.HasValue ? 4 : 1,
                dataKsiegowaniaDo.HasValue ? (object)dataKsiegowaniaDo.Value : DBNull.Value, DbType.DateTime, dataKsiegowaniaDo.HasValue ? 4 : 1 };
            baza.PolDajDS_DA(sql, "FKDowObEw", ds, parametry.Concat(parametryFiltrow).ToArray());
        }
        #endregion Metody specyficzne dla zdefiniowanych poleceń

        #endregion Metody wykonujące zdefiniowane w Schemacie polecenia SQL
        #region Metody uruchamiające wyliczone w Schemacie polecenia SQL

        #endregion Metody uruchamiające wyliczone w Schemacie polecenia SQL

        #region IKlasaDziedzinowa Members

        /// <summary>
        /// The interface members return fixed values for any key: no object, false, and empty text.
        /// Lookups made through IKlasaDziedzinowa therefore find nothing for this class.
        /// </summary>
        public IKlasaDziedzinowa? I_PobierzObiekt(string klucz)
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
