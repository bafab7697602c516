/*
 * Reads and writes rows of the FKTresciDekrety table, keyed by the pair grupaTresci and tresc, and
 * exposes them both as objects and as DataSets for lists. Every query runs through the shared
 * static DostepBd, and writes stamp the operator from the shared static Uprawnienia, so SetBaza
 * and SetUprawnienia must be called before any other member. Single lookups go through DajObiekt,
 * which turns the first matching row into an object with DataRow2FKTresciDekrety. The
 * IKlasaDziedzinowa members identify a record by a two-part key string joined with a newline.
 */
using System;
using System.Linq;
using Infra.Bazy;
using System.Data;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    [InitDbAttribute]
    [InitUprAttribute]
    public class FKTresciDekrety: IKlasaDziedzinowa        
    {        
            /// <summary>
            /// Public fields map one-to-one onto table columns; grupaTresci and tresc together form
            /// the key used in every where clause below.
            /// </summary>
            public string grupaTresci;
            public string tresc;
            public string opis255;
            public Nullable<bool> trescDowod;
            public Nullable<bool> trescDekret;
            public string operZaloz;
            public Nullable<System.DateTime> dataCzasZaloz;
            public string oper;
            public Nullable<System.DateTime> dataCzas;
            
            /// <summary>
            /// Shared by all instances and static methods; it stays null until SetBaza runs, so any
            /// query before that throws a NullReferenceException.
            /// </summary>
            private static DostepBd baza;
            /// <summary>
            /// Supplies Login for the operator columns on insert and update; it must be set through
            /// SetUprawnienia before Dopisz, Modyfikuj or Usun.
            /// </summary>
            private static Uprawnienia upr;
            
            public static void SetBaza(DostepBd baza1)
            {
                baza = baza1;
            }
            public static void SetUprawnienia(Uprawnienia upr1)
            {
                upr = upr1;
            }
            public FKTresciDekrety(string grupaTresci,string tresc,string opis255,Nullable<bool> trescDowod,Nullable<bool> trescDekret,string operZaloz,Nullable<System.DateTime> dataCzasZaloz,string oper,Nullable<System.DateTime> dataCzas)
            {                
                this.grupaTresci = grupaTresci;
                this.tresc = tresc;
                this.opis255 = opis255;
                this.trescDowod = trescDowod;
                this.trescDekret = trescDekret;
                this.operZaloz = operZaloz;
                this.dataCzasZaloz = dataCzasZaloz;
                this.oper = oper;
                this.dataCzas = dataCzas;
            }

            public FKTresciDekrety()
            {
            }
        
           
        
            // DajObiekt
            public static FKTresciDekrety DajObiekt(string grupaTresci,string tresc)
            {
                // Each SQL parameter is passed as a triple of value, DbType and size; a null
                // string goes in as DBNull with size 1, otherwise the size is the string length.
                DataTable dt = baza.PolDajDT_DA("select grupaTresci, tresc, opis255, trescDowod, trescDekret, operZaloz, dataCzasZaloz, oper, dataCzas from FKTresciDekrety where GrupaTresci=@0 AND Tresc=@1", (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci == null ? 1 : grupaTresci.Length, (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc == null ? 1 : tresc.Length);
                
                FKTresciDekrety wynik = null;
                // A missing row yields null rather than an exception; if several rows matched,
                // only the first would be used.
                if (dt.Rows.Count > 0)
                       wynik = DataRow2FKTresciDekrety(dt.Rows[0]);
                return wynik;
            }
            // CzyIstnieje
            public static bool CzyIstnieje(string grupaTresci,string tresc)
            {
                // Counts matches instead of loading the row, so it answers existence without
                // building an object.
                return baza.PolDajInt("select count(*) from FKTresciDekrety where GrupaTresci=@0 AND Tresc=@1", (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci == null ? 1 : grupaTresci.Length, (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc == null ? 1 : tresc.Length) > 0; 
                
            }
        
            public bool Dopisz()
            {                
                // The timestamps come from the database's GetDate() and both operator columns from
                // upr.Login, so the operZaloz, dataCzasZaloz, oper and dataCzas fields of the
                // object are not written here.
                baza.PolBezW("insert into FKTresciDekrety(GrupaTresci, Tresc, Opis255, TrescDowod, TrescDekret, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate(), @6, GetDate())", 
                    (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci == null ? 1 : grupaTresci.Length,
                    (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc == null ? 1 : tresc.Length,
                    (object)opis255 ?? DBNull.Value, DbType.AnsiString, opis255 == null ? 1 : opis255.Length,
                    trescDowod.HasValue ? (object)trescDowod : DBNull.Value, DbType.Boolean, 1,
                    trescDekret.HasValue ? (object)trescDekret : DBNull.Value, DbType.Boolean, 1,
                    upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length
                    );
                // There is no false path; the result is always true once PolBezW returns.
                return true; 
            }
            
            public bool Modyfikuj()
            {                
                // The where clause uses the object's current grupaTresci and tresc, so this
                // overload cannot change the key; use Modyfikuj(string) to rename tresc.
                baza.PolBezW("update FKTresciDekrety set GrupaTresci=@0, Tresc=@1, Opis255=@2, TrescDowod=@3, TrescDekret=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where GrupaTresci=@8 and Tresc=@9",
                    (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci == null ? 1 : grupaTresci.Length,
                    (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc == null ? 1 : tresc.Length,
                    (object)opis255 ?? DBNull.Value, DbType.AnsiString, opis255 == null ? 1 : opis255.Length,
                    trescDowod.HasValue ? (object)trescDowod : DBNull.Value, DbType.Boolean, 1,
                    trescDekret.HasValue ? (object)trescDekret : DBNull.Value, DbType.Boolean, 1,
                    (object)operZaloz ?? DBNull.Value, DbType.AnsiString, operZaloz == null? 1 : operZaloz.Length,
                    dataCzasZaloz.HasValue ? (object)dataCzasZaloz : DBNull.Value, DbType.DateTime, dataCzasZaloz== null? 1 : 4,
                    upr.Login, DbType.AnsiString, upr.Login.Length,
                    (object)grupaTresci ?? DBNull.Value, DbType.StringFixedLength, 1,
                    (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc== null? 1: tresc.Length
                    );
                return true;
                
            }
            public bool Usun()
            {
                // The update and the delete share one transaction so that both are applied or
                // neither is.
                baza.OtworzPolaczenie();
                // Only when OtworzTransakcje returns true does this method commit or roll back and
                // close the connection; otherwise those steps are left undone here.
                bool rozp = baza.OtworzTransakcje();
                oper = upr.Login;
                dataCzas = DateTime.Now;
                try
                {
                    // Writes the current login and server time onto the row just before it is
                    // removed, inside the same transaction as the delete.
                    this.Modyfikuj();
                    baza.PolBezW("delete from FKTresciDekrety where GrupaTresci=@0 and Tresc=@1 ", (object)grupaTresci ?? DBNull.Value, DbType.StringFixedLength, 1, (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc== null? 1: tresc.Length);

                    if (rozp)
                    {
                        baza.ZamknijTransakcje(true);
                        baza.ZamknijPolaczenie();
                    }
                }
                catch (Exception bl)
                {
                    if (rozp)
                    {
                        baza.ZamknijTransakcje(false);
                        baza.ZamknijPolaczenie();
                    }
                    // Rethrows after the rollback, so callers still see the failure.
                    throw bl;
                }
                

                return true;
            }

            // DataRow2FKTresciDekrety
            public static FKTresciDekrety DataRow2FKTresciDekrety(DataRow dr)
            {
                // The outer catch turns a failure outside the per-column blocks into a null
                // result.
                try
                {
                FKTresciDekrety wynik = new FKTresciDekrety();
                
                // Each column is read in its own try, so a missing column or an unparsable value
                // leaves only that field at its default while the rest still load.
                try
                {
                    wynik.grupaTresci = dr["GrupaTresci"].ToString();
                }
                catch { }
                try
                    {
                        wynik.tresc = dr["Tresc"].ToString();
                    }
                catch { }
                try
                    {
                    wynik.opis255 = dr["Opis255"].ToString();
                    }
                catch { }
                try
                    {
                    // A NULL bit column gives DBNull, whose ToString is empty, so bool.Parse
                    // throws and trescDowod stays null instead of false.
                    wynik.trescDowod = bool.Parse(dr["TrescDowod"].ToString());
                    }
                catch { }
                try
                    {
                    wynik.trescDekret = bool.Parse(dr["TrescDekret"].ToString());
                    }
                catch { }
                try
                    {
                    wynik.operZaloz = dr["OperZaloz"].ToString();
                    }
                catch { }
                try
                    {
                    // DateTime.Parse reads the text form of the value using the current culture; a
                    // NULL column likewise leaves the field null.
                    wynik.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString());
                    }
                catch { }
                try
                    {
                    wynik.oper = dr["Oper"].ToString();
                    }
                catch { }
                try
                    {
                    wynik.dataCzas = DateTime.Parse(dr["DataCzas"].ToString());
                    }
                catch { }
                
                return wynik;

                }
                catch
                {
                    return null;
                }
            }
             // SzukajPozWDT
            public static int SzukajPozWDT(FKTresciDekrety x, DataTable dt)
            {
                // A null object is reported as not found, the same -1 as a miss.
                if (x == null)
                    return -1;
                int pos = 0;
                // Linear scan comparing the string forms of both key columns; for example, with
                // rows (S,A) and (Z,B), the object (Z,B) returns 1 and (Z,C) returns -1.
                while (pos < dt.Rows.Count && ((dt.Rows[pos]["GrupaTresci"].ToString()!= x.grupaTresci.ToString()) || (dt.Rows[pos]["Tresc"].ToString() != x.tresc.ToString())) )
                    pos++;
                    
                if (pos != dt.Rows.Count)
                    return pos;
                return -1;
            }
            /// <summary>
            /// Finds the first row whose named column, as text, equals wartKolumny and converts it;
            /// no match, or any exception such as an unknown column name, gives null.
            /// </summary>
            public static FKTresciDekrety SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
            {
                try
                {
                    int pos = 0;
                    while (pos < dt.Rows.Count && dt.Rows[pos][nazwaKolumny].ToString() != wartKolumny)
                        pos++;
                    if (pos == dt.Rows.Count)
                        return null;
                    return DataRow2FKTresciDekrety(dt.Rows[pos]);
               }
               catch
               {
                    return null;
               }
            }

            public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
            {
                    // The key must contain a newline separating group and text, as built by
                    // I_DajKlucz; a key without one makes wszystko[1] throw
                    // IndexOutOfRangeException.
                    string[] wszystko = klucz.Split('\n' );
                    return DajObiekt(wszystko[0], wszystko[1]);
            }
            public bool I_SprawdzPoprawnosc(string klucz)
            {
                string[] wszystko = klucz.Split('\n');
                // Validity here means only that a row with this key exists.
                return DajObiekt(wszystko[0], wszystko[1]) != null;                
            }
            public string I_PobierzOpis(string klucz)
            {
                string[] wszystko = klucz.Split('\n');
                // Returns the tresc itself as the description; if no row matches, DajObiekt
                // returns null and this line throws NullReferenceException.
                return DajObiekt(wszystko[0], wszystko[1]).tresc;                
            }
            
            public string I_DajKlucz()
            {                
                // Returns the "grupa\ntresc" form that I_PobierzObiekt expects.
                return grupaTresci + "\n" + tresc;
            }

            // Extensions
            public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
            {
                 baza.PolDajDS_DA("select GrupaTresci, tresc, opis255, trescDowod, trescDekret, operZaloz, dataCzasZaloz, oper, dataCzas, CASE (grupaTresci) WHEN 'S' THEN 'S - dokument sprzedaży' WHEN 'Z' THEN 'Z - dokument zakupu' WHEN 'B' THEN 'B - dokument bank, kasa' WHEN 'I' THEN 'I - pozostałe dokumenty' ELSE GrupaTresci END as GrupaTresciPrezentacja from FKTresciDekrety", "FKTresciDekrety", ds);
                 // Setting the two-column primary key lets callers use Rows.Find on the loaded
                 // table and makes the DataTable reject duplicate key pairs.
                 ds.Tables["FKTresciDekrety"].PrimaryKey = new DataColumn[]{ds.Tables["FKTresciDekrety"].Columns["GrupaTresci"],ds.Tables["FKTresciDekrety"].Columns["Tresc"]};
                 return ds;
            }

            public static System.Data.DataSet DajWszystkoGrupaTresci(System.Data.DataSet ds, string pGrupaTresci)
            {
                // Selects all columns with *, sets no primary key on the table, and requires
                // pGrupaTresci to be non-null because its Length is read.
                baza.PolDajDS_DA("select *, CASE (grupaTresci) WHEN 'S' THEN 'S - dokument sprzedaży' WHEN 'Z' THEN 'Z - dokument zakupu' WHEN 'B' THEN 'B - dokument bank, kasa' WHEN 'I' THEN 'I - pozostałe dokumenty' ELSE GrupaTresci END as GrupaTresciPrezentacja from FKTresciDekrety where GrupaTresci=@0", "FKTresciDekrety", ds, pGrupaTresci, DbType.AnsiString, pGrupaTresci.Length);
                return ds;
            }

            public static System.Data.DataSet DajWszystkoDekret(System.Data.DataSet ds, string grupaTresci, bool trescDekret)
            {
                // Passing null for grupaTresci makes @0 IS NULL true, so rows from every group are
                // returned, filtered only by TrescDekret.
                baza.PolDajDS_DA("select GrupaTresci, tresc, opis255, trescDowod, trescDekret, operZaloz, dataCzasZaloz, oper, dataCzas, CASE (grupaTresci) WHEN 'S' THEN 'S - dokument sprzedaży' WHEN 'Z' THEN 'Z - dokument zakupu' WHEN 'B' THEN 'B - dokument bank, kasa' WHEN 'I' THEN 'I - pozostałe dokumenty' ELSE GrupaTresci END as GrupaTresciPrezentacja from FKTresciDekrety where (@0 IS NULL OR GrupaTresci=@0) AND TrescDekret=@1", "FKTresciDekrety", ds, (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci != null ? grupaTresci.Length:1, trescDekret, DbType.Boolean, 1);
                ds.Tables["FKTresciDekrety"].PrimaryKey = new DataColumn[] { ds.Tables["FKTresciDekrety"].Columns["GrupaTresci"], ds.Tables["FKTresciDekrety"].Columns["Tresc"] };
                 return ds;
            }

            public static System.Data.DataSet DajWszystkoDowod(System.Data.DataSet ds, string grupaTresci, bool trescDowod)
            {
                // Same pattern as DajWszystkoDekret, but filtering on TrescDowod; null grupaTresci
                // again means all groups.
                baza.PolDajDS_DA("select GrupaTresci, tresc, opis255, trescDowod, trescDekret, operZaloz, dataCzasZaloz, oper, dataCzas, CASE (grupaTresci) WHEN 'S' THEN 'S - dokument sprzedaży' WHEN 'Z' THEN 'Z - dokument zakupu' WHEN 'B' THEN 'B - dokument bank, kasa' WHEN 'I' THEN 'I - pozostałe dokumenty' ELSE GrupaTresci END as GrupaTresciPrezentacja from FKTresciDekrety where (@0 IS NULL OR GrupaTresci=@0) AND TrescDowod=@1", "FKTresciDekrety", ds, (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci != null ? grupaTresci.Length : 1, trescDowod, DbType.Boolean, 1);
                ds.Tables["FKTresciDekrety"].PrimaryKey = new DataColumn[] { ds.Tables["FKTresciDekrety"].Columns["GrupaTresci"], ds.Tables["FKTresciDekrety"].Columns["Tresc"] };
                return ds;
            }

            /// <summary>
            /// Renames a record: the where clause matches the old text, so with tresc set to "B",
            /// Modyfikuj("A") moves the row keyed (grupa, "A") to (grupa, "B").
            /// </summary>
            public bool Modyfikuj(string staraTresc)
            {
                baza.PolBezW("update FKTresciDekrety set GrupaTresci=@0, Tresc=@1, Opis255=@2, TrescDowod=@3, TrescDekret=@4, OperZaloz=@5, DataCzasZaloz=@6, Oper=@7, DataCzas=GetDate() where GrupaTresci=@8 and Tresc=@9",
                    (object)grupaTresci ?? DBNull.Value, DbType.AnsiString, grupaTresci == null ? 1 : grupaTresci.Length,
                    (object)tresc ?? DBNull.Value, DbType.AnsiString, tresc == null ? 1 : tresc.Length,
                    (object)opis255 ?? DBNull.Value, DbType.AnsiString, opis255 == null ? 1 : opis255.Length,
                    trescDowod.HasValue ? (object)trescDowod : DBNull.Value, DbType.Boolean, 1,
                    trescDekret.HasValue ? (object)trescDekret : DBNull.Value, DbType.Boolean, 1,
                    (object)operZaloz ?? DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length,
                    dataCzasZaloz.HasValue ? (object)dataCzasZaloz : DBNull.Value, DbType.DateTime, dataCzasZaloz == null ? 1 : 4,
                    upr.Login, DbType.AnsiString, upr.Login.Length,
                    (object)grupaTresci ?? DBNull.Value, DbType.StringFixedLength, 1,
                    (object)staraTresc ?? DBNull.Value, DbType.AnsiString, staraTresc == null ? 1 : staraTresc.Length
                    
                    );
                // Like the other writes, this always reports true; an update that matches no row
                // still returns true.
                return true;
                
            }
        
    }
    }
