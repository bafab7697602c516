/*
 * Maps rows of the FKWykazProjektyTPK table to objects and back, keyed by symbolProjektu. Static
 * methods read the whole table into a DataSet, fetch or test one entry, look entries up in an
 * already loaded DataTable and compute the next free symbol. Instance methods insert, update and
 * delete the current entry. All SQL goes through one static DostepBd, and deletion reads the login
 * from one static Uprawnienia, so SetBaza and SetUprawnienia must run before any of these. The I_
 * methods let generic dictionary code use the entity through string keys.
 */
using System;
using System.Data;
using System.Linq;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// obiekt danych Wykaz projektów TPK
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKWykazProjektyTPK : IKlasaDziedzinowa
    {
        // pola - kolumny tabeli
        public int symbolProjektu;

        /// <summary>
        /// Shared by every instance and static method; null until SetBaza runs.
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

        public string nzProjektu = "";
        
        public string opis512 = "";
        
        public string operZaloz = "";

        /// <summary>
        /// Both audit timestamps start at this date; DataRow2FKWykazProjektyTPK keeps it when a
        /// stored value cannot be parsed.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");

        public string oper = "";

        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");
        

        /// <summary>
        /// konstruktor sesji Wykaz projektów TPK
        /// </summary>
        public FKWykazProjektyTPK(int symbolProjektu, string nzProjektu, string opis512, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
            
        {
            // ustawienie pól - kolumn
            this.symbolProjektu = symbolProjektu;
            this.nzProjektu = nzProjektu;
            this.opis512 = opis512;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FKWykazProjektyTPK()
        {
        }

        // Metody statyczne

        /// <summary>
        /// Funkcja zwracająca dane tabeli w obiekcie DataSet
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(
				"select symbolProjektu, nzProjektu, opis512, operZaloz, dataCzasZaloz, oper, dataCzas from FKWykazProjektyTPK", 
				"FKWykazProjektyTPK", ds);
			// Makes the symbol column the primary key so rows can be found with Rows.Find; the
			// column lookup succeeds despite the differing letter case because only one column
			// matches ignoring case.
			ds.Tables["FKWykazProjektyTPK"].PrimaryKey = new DataColumn[]{ds.Tables["FKWykazProjektyTPK"].Columns["SymbolProjektu"]};
            return ds;
        }

        /// <summary>
        /// funkcja znajduje pozycję o podanym kluczu
        /// </summary>
        /// <remarks>FKWykazProjektyTPK - jeżeli nie znajdzie to null</remarks>
        public static FKWykazProjektyTPK DajObiekt(int symbolProjektu)
        {
            // The key is sent as a two-byte Int16 parameter; only the first returned row is
            // mapped, and an empty result yields null.
            DataTable dt = baza.PolDajDT_DA(
				"select symbolProjektu, nzProjektu, opis512, operZaloz, dataCzasZaloz, oper, dataCzas from FKWykazProjektyTPK where " +
				"SymbolProjektu=@0", symbolProjektu, DbType.Int16, 2);
            FKWykazProjektyTPK ent = null;
            if (dt.Rows.Count > 0)
            {
                ent = DataRow2FKWykazProjektyTPK(dt.Rows[0]);
            }
            return ent;
        }

        /// <summary>
        /// funkcja sprawdza czy istnieje pozycja o podanym kluczu
        /// </summary>
        public static bool CzyIstnieje(int symbolProjektu)
        {
            // Counts matching rows; any count above zero means the symbol is already taken.
            return (baza.PolDajInt("select count(*) from FKWykazProjektyTPK where " +
				"SymbolProjektu=@0", symbolProjektu, DbType.Int16, 2) > 0);
        }

        /// <summary>
        /// funkcja dopisywania nowej pozycji w tabeli Wykaz projektów TPK
        /// </summary>
        public bool Dopisz()
        {
            // Fields are written exactly as they stand, so the caller must fill the audit fields
            // beforehand; each string parameter is sized by its current length.
            baza.PolBezW(
                "insert into FKWykazProjektyTPK(SymbolProjektu, NzProjektu, Opis512, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6)", 
                symbolProjektu, DbType.Int16, 2, 
                nzProjektu, DbType.AnsiString, nzProjektu.Length, 
                opis512, DbType.AnsiString, opis512.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length, 
                dataCzasZaloz, DbType.DateTime, 4, 
                oper, DbType.AnsiString, oper.Length, 
                dataCzas, DbType.DateTime, 4);

            return true;
        }

        /// <summary>
        /// funkcja modyfikowania pozycji w tabeli Wykaz projektów TPK
        /// </summary>
        public bool Modyfikuj()
        {
            // The symbol appears both in SET and in WHERE with the same value, so the key never
            // changes here; every other column of that row is overwritten.
            baza.PolBezW(
                "update FKWykazProjektyTPK set SymbolProjektu=@0, NzProjektu=@1, Opis512=@2, OperZaloz=@3, DataCzasZaloz=@4, Oper=@5, DataCzas=@6 " +
                "where SymbolProjektu=@7",
                symbolProjektu, DbType.Int16, 2, 
                nzProjektu, DbType.AnsiString, nzProjektu.Length, 
                opis512, DbType.AnsiString, opis512.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length,
                dataCzasZaloz, DbType.DateTime, 4,
                oper, DbType.AnsiString, oper.Length, 
                dataCzas, DbType.DateTime, 4,
                symbolProjektu, DbType.Int16, 2);

            return true;
        }

        /// <summary>
        /// funkcja usuwania pozycji w tabeli Wykaz projektów TPK
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            bool tr = baza.OtworzTransakcje();
            // Stamps the entry with the current login and time; Modyfikuj writes that stamp to the
            // row just before it is deleted in the same transaction.
            oper = upr.Login;
            dataCzas = DateTime.Now;

            try
            {
                Modyfikuj();

                 baza.PolBezW(
                    "delete from FKWykazProjektyTPK where SymbolProjektu=@0 ", 
                    symbolProjektu, DbType.Int16, 2);
                // The transaction and connection are finished here only when tr is true; otherwise
                // they are left for whoever started them, as when the controller's Usun wraps this
                // call.
                if (tr)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                if (tr)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // Rollback happens under the same condition, then the error is passed to the
                // caller.
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// funkcja zwraca obiekt FKWykazProjektyTPK stworzony na podstawie DataRow
        /// </summary>
        public static FKWykazProjektyTPK DataRow2FKWykazProjektyTPK(DataRow dr)
        {
            try
            {
                FKWykazProjektyTPK ent = new FKWykazProjektyTPK();
                // Each column is read in its own try, so a missing or unparsable column leaves
                // only that field at its default; for example, a DBNull DataCzas becomes an empty
                // string, DateTime.Parse throws, and dataCzas stays at its initial date.
                try { ent.symbolProjektu = Int32.Parse(dr["SymbolProjektu"].ToString()); }
                catch { }
                try { ent.nzProjektu = dr["NzProjektu"].ToString(); }
                catch { }
                try { ent.opis512 = dr["Opis512"].ToString(); }
                catch { }
                try { ent.operZaloz = dr["OperZaloz"].ToString(); }
                catch { }
                try { ent.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { ent.oper = dr["Oper"].ToString(); }
                catch { }
                try { ent.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return ent;
            }
            catch
            { return null;}
        }

        /// <summary>
        /// funkcja szuka podanej wartości w tabeli wpisów Wykaz projektów TPK
        /// </summary>
        /// <returns>-1 jeżeli nie znajdzie, inaczej numer wiersza tabeli</returns>
        public static int SzukajPozWDT(FKWykazProjektyTPK x, DataTable dt)
        {
            if (x != null)
            {
                Int32 w = 0;
                while (w < dt.Rows.Count)
                {
                    // Compares text forms, so a symbol of 5 matches a cell holding 5 whatever the
                    // column type; the loop stops at the first match.
                    if (dt.Rows[w]["SymbolProjektu"].ToString() == x.symbolProjektu.ToString())
                        break;
                    w++;
                }
                // Reaching Rows.Count means no break happened; an empty table gives -1 straight
                // away.
                if (w != dt.Rows.Count)
                {
                    return w;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// funkcja szuka pozycji w tabeli Wykaz projektów TPK po podanym polu wyszukiwania
        /// </summary>
        public static FKWykazProjektyTPK SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                Int32 w = 0;
                while (w < dt.Rows.Count)
                {
                    // A missing column name throws inside the loop, and the catch turns it into
                    // null, the same result as no match.
                    if (dt.Rows[w][nazwaKolumny].ToString() == wartKolumny)
                        break;
                    w++;
                }

                if (w == dt.Rows.Count)
                {
                    return null;
                }
                else
                {
                    return DataRow2FKWykazProjektyTPK(dt.Rows[w]);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// pobranie pozycji słownika
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // The key is the plain symbol text produced by I_DajKlucz; a non-numeric key makes
            // Int32.Parse throw FormatException.
            return DajObiekt(Int32.Parse(klucz));
        }

        /// <summary>
        /// funkcja modalna wyszukiwania pozycji w słowniku o zadanym kluczu
        /// </summary>
        /// <returns>true - jeżeli pozycja o danym kluczu istnieje</returns>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return CzyIstnieje(Int32.Parse(klucz));
        }

        /// <summary>
        /// pobranie opisu pozycji słownika
        /// </summary>
        public string I_PobierzOpis(string klucz)
        {
            return DajObiekt(Int32.Parse(klucz)).nzProjektu;
        }

        /// <summary>
        /// metoda z interfejsu IKlasaDziedzinowa
        /// </summary>
        /// <returns>zwraca wszystkie pola z klucza jako string rozdzielony znakami '|'</returns>
        public string I_DajKlucz()
        {
            // There is a single key field, so no '|' separator appears in the result.
            return symbolProjektu.ToString();
        }

        public static int DajNumerKolejny()
        {
            try
            {
                // The next symbol is the highest stored one plus one, for example 7 gives 8; any
                // exception from the query gives 1.
                return baza.PolDajInt("select max(SymbolProjektu) from FKWykazProjektyTPK") + 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Checks whether a name is used by any entry at all, as needed when adding.
        /// </summary>
        public static bool CzyNzProjektuIstnieje(string nzProjektu)
        {
            return (baza.PolDajInt("select count (*) from FKWykazProjektyTPK where " +
                                   "NzProjektu=@0", nzProjektu, DbType.String, nzProjektu.Length) > 0);
        }

        /// <summary>
        /// Same check, but it skips the entry with the given symbol, so an entry being edited does
        /// not clash with its own name.
        /// </summary>
        public static bool CzyNzProjektuIstnieje(string nzProjektu, int symbolProjektu)
        {
            return (baza.PolDajInt("select count (*) from FKWykazProjektyTPK where " +
                                   "NzProjektu=@0 and SymbolProjektu<>@1",
                                nzProjektu, DbType.String, nzProjektu.Length, symbolProjektu, DbType.Int16, 2) > 0);
        }
    }
}
