/*
 * Reads and writes rows of the FKWykazWzorceTPK table through a static DostepBd, mapping each row
 * to an object whose public fields mirror the columns. Static methods load the whole table into a
 * DataSet, fetch one pattern by symbol, test whether a symbol exists and suggest the next free
 * symbol. Instance methods insert, update and delete the row named by symbolWzorca. SetBaza must
 * run before any database call, and SetUprawnienia before Usun, which reads the login. The
 * IKlasaDziedzinowa methods wrap the same lookups behind a string key.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// obiekt danych Wykaz wzorców TPK (wzorce definicji kont planu kont)
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKWykazWzorceTPK : IKlasaDziedzinowa
    {
        // pola - kolumny tabeli
        public int symbolWzorca;
        public string nzWzorca = "";
        public string opis512 = "";
        public string operZaloz = "";
        /// <summary>
        /// DataRow2FKWykazWzorceTPK leaves this date in place when the DataCzasZaloz column is
        /// null, and dataCzas below behaves the same way.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// This field is static, so every instance shares it. Until SetBaza has run it is null, and
        /// any query made through it throws NullReferenceException.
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

        public FKWykazWzorceTPK(int symbolWzorca, string nzWzorca, string opis512, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.symbolWzorca = symbolWzorca;
            this.nzWzorca = nzWzorca;
            this.opis512 = opis512;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FKWykazWzorceTPK()
        {
        }

        /// <summary>
        /// Funkcja zwracająca dane tabeli w obiekcie DataSet
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // Fills the FKWykazWzorceTPK table of the given DataSet, sorted by symbol, and then
            // makes SymbolWzorca its primary key so callers can use Rows.Find. The column lookup
            // ignores the case difference with symbolWzorca in the select.
            baza.PolDajDS_DA(
                "select symbolWzorca, nzWzorca, opis512, operZaloz, dataCzasZaloz, oper, dataCzas from FKWykazWzorceTPK order by symbolWzorca",
                "FKWykazWzorceTPK", ds);
            ds.Tables["FKWykazWzorceTPK"].PrimaryKey = new DataColumn[] { ds.Tables["FKWykazWzorceTPK"].Columns["SymbolWzorca"] };
            return ds;
        }

        /// <summary>
        /// funkcja znajduje pozycję o podanym kluczu; jeżeli nie znajdzie to null
        /// </summary>
        public static FKWykazWzorceTPK DajObiekt(int symbolWzorca)
        {
            DataTable dt = baza.PolDajDT_DA(
                "select symbolWzorca, nzWzorca, opis512, operZaloz, dataCzasZaloz, oper, dataCzas from FKWykazWzorceTPK where SymbolWzorca=@0",
                symbolWzorca, DbType.Int16, 2);
            // Only the first row is mapped, and a symbol with no row gives null.
            return dt.Rows.Count > 0 ? DataRow2FKWykazWzorceTPK(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int symbolWzorca)
        {
            return baza.PolDajInt("select count(*) from FKWykazWzorceTPK where SymbolWzorca=@0", symbolWzorca, DbType.Int16, 2) > 0;
        }

        /// <summary>
        /// Następny wolny numer wzorca: największy plus jeden
        /// </summary>
        public static int DajNumerKolejny()
        {
            // With symbols 1, 2 and 5 in the table this returns 6, so gaps left by deleted
            // patterns are not filled by this method.
            return baza.PolDajInt("select max(SymbolWzorca) from FKWykazWzorceTPK") + 1;
        }

        public bool Dopisz()
        {
            // Parameters go as value, DbType and size triples, matched in order to @0..@6. String
            // sizes come from the current lengths, so a null string field throws on .Length before
            // the insert runs.
            baza.PolBezW(
                "insert into FKWykazWzorceTPK(SymbolWzorca, NzWzorca, Opis512, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                symbolWzorca, DbType.Int16, 2,
                nzWzorca, DbType.AnsiString, nzWzorca.Length,
                opis512, DbType.AnsiString, opis512.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length,
                dataCzasZaloz, DbType.DateTime, 4,
                oper, DbType.AnsiString, oper.Length,
                dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the name, description, last operator and time are written, so OperZaloz and
            // DataCzasZaloz keep their inserted values. The five triples must follow the @0..@4
            // order used in the SQL.
            baza.PolBezW(
                "update FKWykazWzorceTPK set NzWzorca=@1, Opis512=@2, Oper=@3, DataCzas=@4 where SymbolWzorca=@0",
                symbolWzorca, DbType.Int16, 2,
                nzWzorca, DbType.AnsiString, nzWzorca.Length,
                opis512, DbType.AnsiString, opis512.Length,
                oper, DbType.AnsiString, oper.Length,
                dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>
        /// Usuwa wzorzec razem z definicjami jego kont, w jednej transakcji
        /// </summary>
        public bool Usun()
        {
            // The transaction is committed or rolled back, and the connection closed, only when
            // OtworzTransakcje returned true. Otherwise both are left open for the caller to
            // finish.
            baza.OtworzPolaczenie();
            bool tr = baza.OtworzTransakcje();
            // The row is first stamped with the current login and time through Modyfikuj, which
            // also writes the in-memory name and description. Then the pattern's account
            // definitions are removed, and only after that the pattern row itself, all in the same
            // transaction.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                Modyfikuj();
                FKTPKDefinicjaKontaWzorce.UsunDefinicjeWzorca(symbolWzorca);
                baza.PolBezW("delete from FKWykazWzorceTPK where SymbolWzorca=@0", symbolWzorca, DbType.Int16, 2);
                if (tr)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception)
            {
                // The rollback happens only when tr is true, and the exception is always rethrown
                // unchanged. Usun therefore either returns true or throws.
                if (tr)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw;
            }
            return true;
        }

        public static FKWykazWzorceTPK DataRow2FKWykazWzorceTPK(DataRow dr)
        {
            FKWykazWzorceTPK ent = new FKWykazWzorceTPK();
            // DataRow matches these column names case-insensitively. Null text columns become
            // empty strings, because DBNull.ToString returns an empty string.
            ent.symbolWzorca = Convert.ToInt32(dr["SymbolWzorca"]);
            ent.nzWzorca = dr["NzWzorca"].ToString();
            ent.opis512 = dr["Opis512"].ToString();
            ent.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) ent.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            ent.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) ent.dataCzas = (DateTime)dr["DataCzas"];
            return ent;
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // The key must parse as an integer, or Int32.Parse throws FormatException. I_DajKlucz
            // produces keys in this form.
            return DajObiekt(Int32.Parse(klucz));
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return CzyIstnieje(Int32.Parse(klucz));
        }

        public string I_PobierzOpis(string klucz)
        {
            // For a symbol with no row, DajObiekt returns null and reading nzWzorca throws
            // NullReferenceException, so check I_SprawdzPoprawnosc first.
            return DajObiekt(Int32.Parse(klucz)).nzWzorca;
        }

        public string I_DajKlucz()
        {
            return symbolWzorca.ToString();
        }
    }
}
