using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Narzedzia;
using System.Data.OleDb;
using Infra.Standardy;
namespace Infra.NFK
{
    /// <summary>
    /// Klasa przedstawia obiekt domenowy FKRejestryRodzajeJez
    /// Jest generowana automatycznie. Można ją rozbudowywać.
    /// </summary>
    [InitDb]
    [DbVersion(1,26)]
    [InitUpr]
    public class FKRejestryRodzajeJez : Infra.Standardy.IKlasaDziedzinowa
    {
        //Pola obiektu:

        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego (pochodzi z CASE'owej asocjacji). 
        /// </summary>
        public Int32 okresO;
        /// <summary>
        /// Shared by all instances. SetBaza and SetUprawnienia must run before any database call;
        /// Usun also needs upr.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        private static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetBaza(Infra.Bazy.DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }
        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego wielokolumnowego. 
        /// </summary>
        public String LanguageCode = "";

        /// <summary>
        /// Składowa wchodząca w skład klucza podstawowego (pochodzi z CASE'owej asocjacji). 
        /// </summary>
        public String rdRejestru = "";

        /// <summary>
        /// Atrybut tekstowy. 
        /// </summary>
        public String LanguageName = "";

        /// <summary>
        /// Atrybut tekstowy. 
        /// </summary>
        public String operZaloz = "";

        /// <summary>
        /// Atrybut chwilowej daty i czasu. Bez milisekund. 
        /// </summary>
        public System.DateTime dataCzasZaloz = System.Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Atrybut tekstowy. 
        /// </summary>
        public String oper = "";

        /// <summary>
        /// Atrybut chwilowej daty i czasu. Bez milisekund. 
        /// </summary>
        public System.DateTime dataCzas = System.Convert.ToDateTime("1-1-1753");

        //Metody:

        /// <summary>
        /// Jedyny konstruktor tej klasy z parametrami dla wszystkich składowych obiektu.
        /// </summary>
        public FKRejestryRodzajeJez(Int32 okresO, String syJezyka, String rdRejestru, String nazwaJez, String operZaloz, System.DateTime dataCzasZaloz, String oper, System.DateTime dataCzas)
        {
            this.okresO = okresO;
            // LanguageCode is stored in column SyJezyka and LanguageName in NazwaJez. The queries,
            // the DataRow mapping and FindRowIndex all rely on this pairing.
            this.LanguageCode = syJezyka;
            this.rdRejestru = rdRejestru;
            this.LanguageName = nazwaJez;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Konstruktor bezparametrowy tej klasy po usunięciu konstruktora z parametrami - powstał na złość deserializacji pustej listy wymaganego typu FKRejestryRodzajeJez
        /// </summary>
        public FKRejestryRodzajeJez()
        {
        }

        /// <summary>
        /// Zwraca wszystkie obiekty klasy FKRejestryRodzajeJez odczytane z BD wraz z nazwami ich atrybutów.
        /// </summary>
        public static DataSet GetAll(System.Data.DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syJezyka, rdRejestru, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryRodzajeJez", "FKRejestryRodzajeJez", ds);
            // Column lookup ignores case, so "SyJezyka" finds syJezyka from the select. The key is
            // period, language and register kind.
            ds.Tables["FKRejestryRodzajeJez"].PrimaryKey = new DataColumn[] { ds.Tables["FKRejestryRodzajeJez"].Columns["OkresO"], ds.Tables["FKRejestryRodzajeJez"].Columns["SyJezyka"], ds.Tables["FKRejestryRodzajeJez"].Columns["RdRejestru"] };
            return ds;
        }

        /// <summary>
        /// Zwraca to co GetAll() z filtrami
        /// </summary>
        public static FKRejestryRodzajeJez GetByKey(int okresO, String syJezyka, String rdRejestru)
        {
            // syJezyka and rdRejestru must not be null, because their Length sets the parameter
            // size. Returns null when nothing matches.
            System.Data.DataTable dt = baza.PolDajDT_DA("select okresO, syJezyka, rdRejestru, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryRodzajeJez where OkresO=@0 AND SyJezyka=@1 AND RdRejestru=@2", okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length);
            FKRejestryRodzajeJez ff = null;
            if (dt.Rows.Count > 0) ff = DataRow2FKRejestryRodzajeJez(dt.Rows[0]);
            return ff;
        }


        /// <summary>
        /// Sprawdza czy istnieje obiekt klasy FKRejestryRodzajeJez określony kluczem podstawowym.
        /// </summary>
        public static Boolean CzyIstnieje(int okresO, String syJezyka, String rdRejestru)
        {
            Int32 ile = baza.PolDajInt("select count(*) from FKRejestryRodzajeJez where OkresO=@0 AND SyJezyka=@1 AND RdRejestru=@2", okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length);
            return ile > 0;
        }

        /// <summary>
        /// Dopisuje do bazy danych nowy wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryRodzajeJez.
        /// </summary>
        public bool Dopisz()
        {
            baza.PolBezW("insert into FKRejestryRodzajeJez(OkresO, SyJezyka, RdRejestru, NazwaJez, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7)", okresO, DbType.Int16, 2, LanguageCode, DbType.AnsiString, LanguageCode.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length, LanguageName, DbType.AnsiString, LanguageName.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>
        /// Modyfikuje w bazie danych wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryRodzajeJez
        /// </summary>
        public bool Update()
        {
            // The key columns are set to the same values the WHERE clause matches, so Update can
            // never change period, language or register kind; delete and insert instead. When no
            // row matches, true is still returned.
            baza.PolBezW("update FKRejestryRodzajeJez set OkresO=@0, SyJezyka=@1, RdRejestru=@2, NazwaJez=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=@7 where OkresO=@8 and SyJezyka=@9 and RdRejestru=@10", okresO, DbType.Int16, 2, LanguageCode, DbType.AnsiString, LanguageCode.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length, LanguageName, DbType.AnsiString, LanguageName.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, okresO, DbType.Int16, 2, LanguageCode, DbType.AnsiString, LanguageCode.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length);
            return true;
        }

        /// <summary>
        /// Usuwa z bazy danych wiersz odpowiadający bieżącemu stanowi obiektu klasy FKRejestryRodzajeJez
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            Boolean ot = baza.OtworzTransakcje();
            // The row is rewritten with the current login and time, then deleted, both inside one
            // transaction.
            this.oper = upr.Login;
            this.dataCzas = System.DateTime.Now;
            try
            {
                this.Update();
                baza.PolBezW("delete from FKRejestryRodzajeJez where OkresO=@0 and SyJezyka=@1 and RdRejestru=@2 ", okresO, DbType.Int16, 2, LanguageCode, DbType.AnsiString, LanguageCode.Length, rdRejestru, DbType.AnsiString, rdRejestru.Length);
                // Commit and close only when this call opened the transaction; otherwise both are
                // left open.
                if (ot)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (System.Exception e)
            {
                // Roll back only a transaction opened here, then rethrow.
                if (ot)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            return true;
        }
        /// <summary>
        /// Zwraca wartości atrybutów klasy FKRejestryRodzajeJez zawartych w data row, lub null, gdy wystąpi wyjątek.
        /// </summary>
        public static FKRejestryRodzajeJez DataRow2FKRejestryRodzajeJez(System.Data.DataRow dr)
        {
            try
            {
                FKRejestryRodzajeJez ff = new FKRejestryRodzajeJez();
                // Each column is parsed on its own, so a bad or missing value leaves only that
                // field at its default. A DBNull OkresO becomes 0.
                try { ff.okresO = Int32.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { ff.LanguageCode = dr["SyJezyka"].ToString(); }
                catch { }
                try { ff.rdRejestru = dr["RdRejestru"].ToString(); }
                catch { }
                try { ff.LanguageName = dr["NazwaJez"].ToString(); }
                catch { }
                try { ff.operZaloz = dr["OperZaloz"].ToString(); }
                catch { }
                // The round trip through text drops milliseconds: 08:15:02.340 becomes 08:15:02.
                try { ff.dataCzasZaloz = System.DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { ff.oper = dr["Oper"].ToString(); }
                catch { }
                try { ff.dataCzas = System.DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return ff;
            }
            catch { return null; }
        }

        /// <summary>
        /// Zwraca numer wiersza (indeks typu int) z tablicy DataTable implikowany przez wiersz odpowiadający obiektowi x
        /// </summary>
        public static int FindRowIndex(FKRejestryRodzajeJez x, System.Data.DataTable dt)
        {
            if (x != null)
            {
                // Compares the SyJezyka column with LanguageCode, as text. Returns -1 when x is
                // null or no row matches.
                int i = 0;
                while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["SyJezyka"].ToString() != x.LanguageCode.ToString() || dt.Rows[i]["RdRejestru"].ToString() != x.rdRejestru.ToString())) ++i;
                if (i != dt.Rows.Count) return i;
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Zwraca wartości atrybutów klasy FKRejestryRodzajeJez zawartych w wierszu odpowiadającemu obiektowi określonemu nazwa kolumny która identyfikuje obiekt jako klucz i wartością tej kolumny identyfikującą wiersz.
        /// </summary>
        public static FKRejestryRodzajeJez FindByColumn(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) ++i;
                if (i == dt.Rows.Count) return null;
                return DataRow2FKRejestryRodzajeJez(dt.Rows[i]);
            }
            catch { return null; }
        }
        #region IKlasaDziedzinowa Members

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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

        //metody związane z formularzami
        public static System.Data.DataSet GetAllByPeriod(int okres, System.Data.DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, syJezyka, rdRejestru, nazwaJez, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryRodzajeJez where OkresO=@0", "FKRejestryRodzajeJez", ds, okres, DbType.Int32, 4);
            ds.Tables["FKRejestryRodzajeJez"].PrimaryKey = new DataColumn[] { ds.Tables["FKRejestryRodzajeJez"].Columns["OkresO"], ds.Tables["FKRejestryRodzajeJez"].Columns["SyJezyka"], ds.Tables["FKRejestryRodzajeJez"].Columns["RdRejestru"] };
            return ds;
        }
        public static System.Data.DataSet GetTranslationsForRegisters(System.Data.DataSet ds, int okresO, string syJezyka)
        {
            // The language condition sits in the ON clause, so every register type of the period
            // appears once, with NazwaJez and the audit columns null where no translation exists
            // for syJezyka. Moving that condition to WHERE would drop the untranslated types.
            // Parameters are positional: @0 is the language and @1 the period. The table name
            // matches the one GetAll fills, but the columns differ.
            baza.PolDajDS_DA(@"select 
f.LpPrezentacji,
f.ObrazBin Obraz,
f.RdRejestru, 
f.NzRodzRej,
j.NazwaJez, 
j.OperZaloz, 
j.DataCzasZaloz, 
j.Oper, 
j.DataCzas 
from FKRejestryRodzaje f LEFT OUTER JOIN FKRejestryRodzajeJez j ON f.RdRejestru=j.RdRejestru and f.OkresO=j.OkresO AND j.SyJezyka=@0
WHERE f.OkresO=@1 order by f.LpPrezentacji", "FKRejestryRodzajeJez", ds, syJezyka, DbType.String, syJezyka.Length, okresO, DbType.Int16, 2);
            return ds;
        }
        public static System.Data.DataSet GetTranslationsByJournal(System.Data.DataSet ds, int okresO, char rdDziennika, string syJezyka)
        {
            // Same as GetTranslationsForRegisters, restricted to register types of one journal
            // kind. The char is sent as a one-character string.
            baza.PolDajDS_DA(@"select 
f.LpPrezentacji,
f.ObrazBin Obraz,
f.RdRejestru, 
f.NzRodzRej,
j.NazwaJez, 
j.OperZaloz, 
j.DataCzasZaloz, 
j.Oper, 
j.DataCzas 
from FKRejestryRodzaje f LEFT OUTER JOIN FKRejestryRodzajeJez j ON f.RdRejestru=j.RdRejestru and f.OkresO=j.OkresO AND j.SyJezyka=@0
WHERE f.OkresO=@1 AND RdDziennika=@2 order by f.LpPrezentacji", "FKRejestryRodzajeJez", ds, syJezyka, DbType.String, syJezyka.Length, okresO, DbType.Int16, 2, rdDziennika, DbType.String, 1);
            return ds;
        }
    }
}
