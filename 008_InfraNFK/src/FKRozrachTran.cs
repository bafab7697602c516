/*
 * Maps rows of the FKRozrachTran table, keyed by OkresO plus SyRozrachTran, to objects and
 * DataSets. SetBaza and SetUprawnienia fill static fields that every instance shares, and they
 * must be called first: every query goes through baza, and every write reads upr.Login. Read
 * methods fill a DataSet table named FKRozrachTran or a DataTable, and DataRow2FKRozrachTran turns
 * rows into objects. Dopisz, Modyfikuj and Usun write one row each, and Usun runs Modyfikuj and
 * the delete inside one transaction. The I_ members look a key up in the period returned by
 * CntrlXOkresy.DajOkresFirmy().
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Infra.Bazy;
using Infra.XInfra;
using Infra.Typy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using Infra.Standardy;

namespace Infra.NFK
{
    // ..................................................................... InitDb .....
    [InitDb]
    [InitUpr]
    // ..................................................................... klasa dziedzinowa FKRozrachTran .....
    public class FKRozrachTran : IKlasaDziedzinowa
    {
        // ..................................................................... pola .....
        // ..................................................................... definicja baza .....
        private static DostepBd baza = null; // baza danych (z dostepem tylko do danych)
        /// <summary>
        /// Replaces the connection for every instance at once; if it is never set, any data method
        /// throws NullReferenceException on baza.
        /// </summary>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        // ..................................................................... upr .....
        private static Bezpieczenstwo.Uprawnienia upr = null; // uprawnienia (login, haslo, firma)
        /// <summary>
        /// Dopisz, Modyfikuj and Usun read upr.Login, so this must be set before any write.
        /// </summary>
        public static void SetUprawnienia(Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }
        // ..................................................................... pola dostępne .....
        public int okresO;
        public char rozrachTran;
        public bool rozrachZaplata;
        public int dniDoZaplaty;
        public bool czyWpisInstalacyjny;
        public string syRozrachTran="";
        public string nzRozrachTran = "";
        public string operZaloz = "";
        /// <summary>
        /// Both day and month are 1, so the string means January 1, 1753 in any day/month order,
        /// the lower bound of SQL Server datetime; it stays the default until a row or the
        /// constructor sets it.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");
        /// <summary>
        /// Copies every column value as given, with no checks; the audit fields are kept here, but
        /// Dopisz replaces them in the database.
        /// </summary>
        public FKRozrachTran(int okresO, string syRozrachTran, string nzRozrachTran, char rozrachTran, bool rozrachZaplata, int dniDoZaplaty, bool czyWpisInstalacyjny
, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas) 
        {
            this.okresO = okresO;
            this.syRozrachTran = syRozrachTran; // zaliczka, faktura, nota_odsetkowa
            this.nzRozrachTran = nzRozrachTran; // nazwa_rozrachunku
            this.rozrachTran = rozrachTran; // D - debet, C - kredyt
            this.rozrachZaplata = rozrachZaplata; // czy_typu_zaplata   
            this.dniDoZaplaty = dniDoZaplaty; // dni_do_zaplaty_domyslnie
            this.czyWpisInstalacyjny = czyWpisInstalacyjny; // czy_wpis_instalacyjny
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }
        // ..................................................................... konstruktor bez danych .....
        public FKRozrachTran() { }
        // ..................................................................... Pobranie wszytskich znacznikow .....
        public static DataSet DajWszystko(DataSet ds)
        {
            // Arguments after the SQL follow a pattern of value, DbType and size for @0, @1 and so
            // on; this query has none and loads the whole table into ds.
            baza.PolDajDS_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran", "FKRozrachTran", ds);
            // Setting the key lets Rows.Find(new object[] { okres, symbol }) work; "OkresO" finds
            // the column selected as okresO because DataColumnCollection falls back to a
            // case-insensitive name match.
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        // ..................................................................... Pobranie obiektu FKRozrachTran .....
        // czyta obiekt z bazy
        // jeżeli nie ma tego obiektu w bazie, zwraca null
        public static FKRozrachTran DajObiekt(int okresO, string syRozrachTran)
        {
            // OkresO goes as Int16 with size 2, so the period must fit in a short; a null
            // syRozrachTran throws on .Length before the query runs.
            DataTable dt = baza.PolDajDT_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran where OkresO=@0 AND SyRozrachTran=@1", okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length);
            FKRozrachTran x = null;
            // With no matching row, x stays null; otherwise only the first row is converted.
            if (dt.Rows.Count > 0) x = DataRow2FKRozrachTran(dt.Rows[0]);
            return x;
        }
        // ..................................................................... czy istnieje obiekt FKRozrachTran .....
        public static bool CzyIstnieje(int okresO, string syRozrachTran)
        {
            // True when at least one row has this key; the same Int16 and length rules as
            // DajObiekt apply.
            return baza.PolDajInt("select count(*) from FKRozrachTran where OkresO=@0 AND SyRozrachTran=@1", okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length) > 0;
        }
        // ..................................................................... DOPISZ .....
        public bool Dopisz()
        {
            // @7 and @8 both receive upr.Login, and both timestamps come from the server's
            // GetDate(). The object's operZaloz, dataCzasZaloz, oper and dataCzas are not sent and
            // are not updated afterwards.
            baza.PolBezW("insert into FKRozrachTran(OkresO, SyRozrachTran, NzRozrachTran, RozrachTran, RozrachZaplata, DniDoZaplaty, CzyWpisInstalacyjny" +
", OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7" +
", GetDate(), @8, GetDate())", okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length
, nzRozrachTran, DbType.AnsiString, nzRozrachTran.Length, rozrachTran, DbType.StringFixedLength, 1
, rozrachZaplata, DbType.Boolean, 1, dniDoZaplaty, DbType.Int16, 2, czyWpisInstalacyjny, DbType.Boolean, 1
, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            // The result is always true; a failed insert, such as a duplicate key, can only show
            // up as an exception from PolBezW.
            return true;
        }
        // ..................................................................... MODYFIKUJ .....
        // zapisuje obiekt w bazie 
        // oraz ustawia dataCzas
        public bool Modyfikuj()
        {
            // The key columns are set to the values already used in the WHERE clause, so the key
            // cannot change here. OperZaloz and DataCzasZaloz are written from the fields, so the
            // object should come from DajObiekt to keep the creation stamp. Oper comes from
            // upr.Login and DataCzas from server time.
            baza.PolBezW("update FKRozrachTran set OkresO=@0, SyRozrachTran=@1, NzRozrachTran=@2, RozrachTran=@3, RozrachZaplata=@4" +
", DniDoZaplaty=@5, CzyWpisInstalacyjny=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate()" +
" where OkresO=@10 and SyRozrachTran=@11", okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length
, nzRozrachTran, DbType.AnsiString, nzRozrachTran.Length, rozrachTran, DbType.StringFixedLength, 1, rozrachZaplata, DbType.Boolean, 1, dniDoZaplaty, DbType.Int16, 2
, czyWpisInstalacyjny, DbType.Boolean, 1, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, upr.Login, DbType.AnsiString, upr.Login.Length
, okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length);
            return true;
        }
        // ..................................................................... usun .....
        public bool Usun()
        {
            // transakcja
            baza.OtworzPolaczenie();
            // This method commits or rolls back and closes the connection only when
            // OtworzTransakcje returned true; otherwise it leaves both alone.
            bool czyBylaTran = baza.OtworzTransakcje();
            // ustawienie operatora i dt
            oper = upr.Login;
            // These change only the in-memory object; Modyfikuj itself writes upr.Login and
            // GetDate() into the row.
            dataCzas = DateTime.Now;

            try
            {
                // Stamps the row with the deleting operator and time just before it is removed, in
                // the same transaction, so either both statements apply or neither does.
                Modyfikuj();
                baza.PolBezW("delete from FKRozrachTran where OkresO=@0 and SyRozrachTran=@1 ", okresO, DbType.Int16, 2, syRozrachTran, DbType.AnsiString, syRozrachTran.Length);
                if (czyBylaTran)
                {
                    // true commits the update and the delete together.
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // transakcja
                if (czyBylaTran)
                {
                    // false rolls back, so the row and its earlier Oper and DataCzas are kept.
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // The exception goes on to the caller after the rollback.
                throw e;
            }
            return true;
        }
        // ..................................................................... DataRow2FKRozrachTran .....
        public static FKRozrachTran DataRow2FKRozrachTran(DataRow dr)
        {
            try
            {
                // Each column is read in its own try, so one bad value leaves only that field at
                // its default. A DBNull DniDoZaplaty gives "", Int32.Parse throws, and the field
                // stays 0.
                FKRozrachTran x = new FKRozrachTran();
                try { x.okresO = Int32.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { x.syRozrachTran = dr["SyRozrachTran"].ToString(); }
                catch { }
                try { x.nzRozrachTran = dr["NzRozrachTran"].ToString(); }
                catch { }
                // An empty or DBNull RozrachTran makes [0] throw, so rozrachTran stays '\0'.
                try { x.rozrachTran = dr["RozrachTran"].ToString()[0]; }
                catch { }
                // A bit column's ToString is "True" or "False", which Boolean.Parse accepts;
                // DBNull leaves false.
                try { x.rozrachZaplata = Boolean.Parse(dr["RozrachZaplata"].ToString()); }
                catch { }
                try { x.dniDoZaplaty = Int32.Parse(dr["DniDoZaplaty"].ToString()); }
                catch { }
                try { x.czyWpisInstalacyjny = Boolean.Parse(dr["CzyWpisInstalacyjny"].ToString()); }
                catch { }
                try { x.operZaloz = dr["OperZaloz"].ToString(); }
                catch { }
                // The date goes through its string form and back with the current culture; if
                // parsing fails, the field keeps its 1753 default.
                try { x.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { x.oper = dr["Oper"].ToString(); }
                catch { }
                try { x.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return x;
            }
            catch
            {
                return null;
            }
        }
        // ..................................................................... Szukaj w Data Table ............
        // szuka kategorii na zasadzie OkresO i SyRozrachTran
        public static int SzukajPozWDT(FKRozrachTran x, DataTable dt)
        {
            // Linear scan on the string forms of both key columns; for okresO 5 and "FV", it stops
            // at the first row whose cells read "5" and "FV".
            if (x != null)
            {
                int i = 0;
                while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["SyRozrachTran"].ToString() != x.syRozrachTran.ToString())) i++;
                // Gives the row index, or -1 when the scan reached the end; a null x also gives
                // -1.
                if (i != dt.Rows.Count) return i;
                else return -1;
            }
            return -1;
        }
        // ..........................................................
        // szuka obiektu w tablics DataTable spełniającego podany warunek
        public static FKRozrachTran SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            // A missing column name throws inside the try and comes back as null, the same as no
            // match.
            try
            {
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
                // Only the first matching row is converted; later duplicates are ignored.
                if (i == dt.Rows.Count) return null;
                else return DataRow2FKRozrachTran(dt.Rows[i]);
            }
            catch { return null; }
        }
        /// <summary>
        /// Same as the parameterless DajWszystko, but limited to one period.
        /// </summary>
        public static DataSet DajWszystko(int okres, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran where OkresO=@0", "FKRozrachTran", ds, okres, DbType.Int16, 2);
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        /// <summary>
        /// Keeps rows whose RozrachTran differs from the given character; passing 'D' leaves every
        /// other value in the period.
        /// </summary>
        public static DataSet DajWszystkoNieRozrachTran(int okres, char rozrachTran, DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran where OkresO=@0 and RozrachTran<>@1", "FKRozrachTran", ds, okres, DbType.Int16, 16, rozrachTran, DbType.StringFixedLength, 1);
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        // ..................................................................... DajWszystkoFrmDokumentPozycjaDM .....
        public static DataSet DajWszystkoFrmDokumentPozycjaDM(DataSet ds, int okresO)
        {
            // Adds a computed SymbolNazwa column, so symbol "FV" and name "Faktura" give "FV -
            // Faktura".
            baza.PolDajDS_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas, syRozrachTran+' - '+nzRozrachTran as SymbolNazwa" +
" from FKRozrachTran where OkresO=@0", "FKRozrachTran", ds, okresO, DbType.Int16, 2);
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        // DajObiektRozrachTran .....
        // czyta obiekt z bazy
        // jeżeli nie ma tego obiektu w bazie, zwraca null
        public static FKRozrachTran DajObiektRozrachTran(int okresO, string rozrachTran)
        {
            // Filters on RozrachTran rather than the key, so several rows can match; with no ORDER
            // BY, which one comes first is up to the database.
            DataTable dt = baza.PolDajDT_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran where OkresO=@0 AND RozrachTran=@1", okresO, DbType.Int16, 2, rozrachTran, DbType.AnsiString, rozrachTran.Length);
            FKRozrachTran x = null;
            if (dt.Rows.Count > 0) x = DataRow2FKRozrachTran(dt.Rows[0]);
            return x;
        }
        // ..................................................................... DajWszystkoFrmFKRozrachTran .....
        public static DataSet DajWszystkoFrmFKRozrachTran(DataSet ds, XOkresy okres)
        {
            // The period comes from okres.okresO; a null okres throws before the query.
            baza.PolDajDS_DA("select okresO, syRozrachTran, nzRozrachTran, rozrachTran, rozrachZaplata, dniDoZaplaty, czyWpisInstalacyjny" +
", operZaloz, dataCzasZaloz, oper, dataCzas" +
" from FKRozrachTran where OkresO=@0"
, "FKRozrachTran", ds, okres.okresO, DbType.Int16, 2);
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        // DajWszystkoCzyZaplata .....
        public static DataSet DajWszystkoCzyZaplata(int okres, bool pCzyTypuZaplata, DataSet ds)
        {
            // select * returns whatever columns the table has, not the fixed list used elsewhere.
            baza.PolDajDS_DA("select * from FKRozrachTran where OkresO=@0 and RozrachZaplata=@1"
, "FKRozrachTran", ds, okres, DbType.Int16, 16, pCzyTypuZaplata, DbType.Boolean, 1);
            ds.Tables["FKRozrachTran"].PrimaryKey = new DataColumn[] { ds.Tables["FKRozrachTran"].Columns["OkresO"], ds.Tables["FKRozrachTran"].Columns["SyRozrachTran"] };
            return ds;
        }
        // ..................................................................... DajWszystkoOkresOSkrot .....
        public static KodOpis[] DajWszystkoOkresOSkrot(int okresO)
        {
            // Only symbol and name are read, and here OkresO is passed as Int32 with size 4.
            string SQLselect = "SELECT\tSyRozrachTran, NzRozrachTran\r\nFROM\tFKRozrachTran\r\nWHERE\tOkresO = @0";
            List<KodOpis> l = new List<KodOpis>();
            // The using block disposes the reader even if GetString throws, for example on a NULL
            // column.
            using (IDataReader dr = baza.PolDajDataReader(SQLselect, okresO, DbType.Int32, 4))
            {
                while (dr.Read())
                {
                    l.Add(new KodOpis(dr.GetString(0), dr.GetString(1)));
                }
            }
            return l.ToArray();
        }
        // ..................................................................... interface IKlasaDziedzinowa .....
        // pobieranie obiektu FKRozrachTran
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // The key is used as SyRozrachTran in the company's current period; the result is null
            // when no row matches.
            return DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }
        // sprawdzanie krasy czy obiekt o danym klucz istnieje
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            // Same period and key rules as I_PobierzObiekt, but only counts rows.
            return CzyIstnieje(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }
        // pobranie opisu o podanym kluczu
        public string I_PobierzOpis(string klucz)
        {
            // When no row matches, DajObiekt returns null and reading nzRozrachTran throws, so
            // callers check I_SprawdzPoprawnosc first.
            return DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz).nzRozrachTran;
        }
        // podanie klucza
        public string I_DajKlucz() { return syRozrachTran; }
    }
}
