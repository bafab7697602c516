/*
 * Maps rows of the FKTPKObrotyBiezaceWaluta table to objects and back. Each row holds turnover per
 * settlement period, year, month, account and currency symbol, with debit (WN) and credit (MA)
 * amounts and creator and modifier stamps. SetBaza and SetUprawnienia must run first, because
 * every method goes through the shared static baza and the write methods read upr.Login.
 * Single-record methods address a row by the five-part key okresO, rok, mies, konto and syWaluty,
 * and DataRow2FKTPKObrotyBiezaceWaluta turns fetched rows into objects. Bulk methods delete by
 * period, month or account, read an account's per-currency turnover, and load whole tables through
 * a bulk insert.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Narzedzia;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    [Infra.Formy.InitDb]
    [Infra.Formy.InitUpr]
    public class FKTPKObrotyBiezaceWaluta : IKlasaDziedzinowa
    {
        /// <summary>
        /// Connection shared by all instances and static methods. It stays null until SetBaza runs,
        /// so any query before that throws a NullReferenceException.
        /// </summary>
        static DostepBd baza = null;
        /// <summary>
        /// Supplies the Login that Dopisz, Modyfikuj and Usun write into OperZaloz and Oper. It
        /// stays null until SetUprawnienia runs, so those methods fail before it is set.
        /// </summary>
        static Uprawnienia upr = null;

        /// <summary>
        /// Ustawia w klasie danych podłączenie do bazy danych
        /// </summary>
        /// <param name="baza1"></param>
        public static void SetBaza(Infra.Bazy.DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Ustawia w klasie danych uprawnienia
        /// </summary>
        /// <param name="upr1"></param>
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// okresO, rok, mies, konto and syWaluty together form the row key used by DajObiekt,
        /// CzyIstnieje, Modyfikuj and Usun. These are Int32 here but are sent as DbType.Int16 with
        /// size 2 in the single-record queries.
        /// </summary>
        public Nullable<Int32> okresO;
        public Nullable<Int32> rok;
        public Nullable<Int32> mies;
        public String konto;
        public String syWaluty;
        /// <summary>
        /// The two amounts are sent wrapped in a Paczka built with the arguments 12 and 2,
        /// alongside DbType.Decimal and size 5.
        /// </summary>
        public Nullable<Decimal> obrotyWN;
        public Nullable<Decimal> obrotyMA;
        /// <summary>
        /// Dopisz ignores operZaloz and dataCzasZaloz and writes upr.Login and server time instead.
        /// Modyfikuj writes back whatever these two fields currently hold.
        /// </summary>
        public String operZaloz;
        public Nullable<DateTime> dataCzasZaloz;
        public String oper;
        public Nullable<DateTime> dataCzas;

        /// <summary>
        /// Copies all eleven values without checking them. Nothing reaches the database until
        /// Dopisz or Modyfikuj is called.
        /// </summary>
        public FKTPKObrotyBiezaceWaluta(Nullable<Int32> okresO, Nullable<Int32> rok, Nullable<Int32> mies, String konto, String syWaluty, Nullable<Decimal> obrotyWN, Nullable<Decimal> obrotyMA, String operZaloz, Nullable<DateTime> dataCzasZaloz, String oper, Nullable<DateTime> dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.konto = konto;
            this.syWaluty = syWaluty;
            this.obrotyWN = obrotyWN;
            this.obrotyMA = obrotyMA;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Used by DataRow2FKTPKObrotyBiezaceWaluta, which then fills the fields one column at a
        /// time, leaving unread ones null.
        /// </summary>
        public FKTPKObrotyBiezaceWaluta()
        {
        }

        /// <summary>
        /// wybiera wszystko z tabeli FKTPKObrotyBiezaceWaluta
        /// </summary>
        /// <param name="ds">obiekt DataSet</param>
        /// <returns></returns>
        public static DataSet DajWszystko(DataSet ds)
        {
            // Adds or fills a table named FKTPKObrotyBiezaceWaluta in the caller's DataSet and
            // returns that same DataSet.
            baza.PolDajDS_DA("select okresO, rok, mies, konto, syWaluty, obrotyWN, obrotyMA, operZaloz, dataCzasZaloz, oper, dataCzas from FKTPKObrotyBiezaceWaluta", "FKTPKObrotyBiezaceWaluta", ds);
            // The primary key spans the five key columns, so Rows.Find can look rows up by key.
            // Column lookup by name falls back to a case-insensitive match, which is how "OkresO"
            // finds the column selected as "okresO". If two loaded rows share a key, setting the
            // key throws.
            ds.Tables["FKTPKObrotyBiezaceWaluta"].PrimaryKey = new DataColumn[] { ds.Tables["FKTPKObrotyBiezaceWaluta"].Columns["OkresO"], ds.Tables["FKTPKObrotyBiezaceWaluta"].Columns["Rok"], ds.Tables["FKTPKObrotyBiezaceWaluta"].Columns["Mies"], ds.Tables["FKTPKObrotyBiezaceWaluta"].Columns["Konto"], ds.Tables["FKTPKObrotyBiezaceWaluta"].Columns["SyWaluty"] };
            return ds;
        }

        /// <summary>
        /// Zwraca obiekt wg kryteriów lub null jeżeli brak
        /// </summary>
        /// <param name="okresO">int</param>
        /// <param name="rok">int</param>
        /// <param name="mies">int</param>
        /// <param name="konto">string</param>
        /// <param name="syWaluty">string</param>
        /// <returns>FKTPKObrotyBiezaceWaluta</returns>
        public static FKTPKObrotyBiezaceWaluta DajObiekt(Nullable<Int32> okresO, Nullable<Int32> rok, Nullable<Int32> mies, String konto, String syWaluty)
        {
            // Each parameter is passed as a triple of value, DbType and size. A null becomes
            // DBNull.Value with size 1, a number gets size 2, and a string gets its length, for
            // example size 3 for "201". A null key part compared with "=" matches no row under
            // default SQL NULL handling, so the lookup then returns nothing.
            DataTable dt = baza.PolDajDT_DA("select okresO, rok, mies, konto, syWaluty, obrotyWN, obrotyMA, operZaloz, dataCzasZaloz, oper, dataCzas from FKTPKObrotyBiezaceWaluta where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3 AND SyWaluty=@4", (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)));
            FKTPKObrotyBiezaceWaluta x = null;
            // Only the first row is converted; an empty result leaves x null, which the caller
            // receives.
            if (dt.Rows.Count > 0) x = DataRow2FKTPKObrotyBiezaceWaluta(dt.Rows[0]);
            return x;
        }

        /// <summary>
        /// Zwraca true jeżeli rekord istnieje
        /// </summary>
        /// <param name="okresO">Int32</param>
        /// <param name="rok">Int32</param>
        /// <param name="mies">Int32</param>
        /// <param name="konto">String</param>
        /// <param name="syWaluty">String</param>
        /// <returns>bool</returns>
        public static bool CzyIstnieje(Nullable<Int32> okresO, Nullable<Int32> rok, Nullable<Int32> mies, String konto, String syWaluty)
        {
            Int32 n;
            // Counts rows with the same key and parameter triples as DajObiekt. Any count above
            // zero gives true, and a null key part yields false as explained there.
            n = baza.PolDajInt("select count(*) from FKTPKObrotyBiezaceWaluta where OkresO=@0 AND Rok=@1 AND Mies=@2 AND Konto=@3 AND SyWaluty=@4", (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)));
            return (n > 0);
        }

        /// <summary>
        /// dopisuje obiekt do bazy danych. 
        /// </summary>
        /// <returns>bool</returns>
        public bool Dopisz()
        {
            // OperZaloz (@7) and Oper (@8) both receive upr.Login, and both timestamps come from
            // the server's GetDate(). For example, an object with okresO 3, rok 2, mies 5, konto
            // "201" and syWaluty "EUR" is inserted with both operator columns set to the current
            // login. The method returns true unconditionally, so any failure can only surface as
            // an exception from PolBezW.
            baza.PolBezW("insert into FKTPKObrotyBiezaceWaluta(OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())", (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)), new Paczka(obrotyWN == null ? (object)DBNull.Value : obrotyWN, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(obrotyMA == null ? (object)DBNull.Value : obrotyMA, 12, 2), System.Data.DbType.Decimal, 5, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
            return true;
        }

        /// <summary>
        /// zmienia stan obiektu w bazie danych według kryterium OkresO AND Rok AND Mies AND Konto AND SyWaluty w bazie danych
        /// ustawia datę i operatora modyfikującego
        /// </summary>
        /// <returns>bool</returns> 
        public bool Modyfikuj()
        {
            // The key columns are set from the same fields used in the WHERE clause, so the key
            // cannot be changed through this method. Altering a key field first simply targets a
            // different row. Oper is forced to upr.Login and DataCzas to server time, and true is
            // returned whether or not any row matched.
            baza.PolBezW("update FKTPKObrotyBiezaceWaluta set OkresO=@0, Rok=@1, Mies=@2, Konto=@3, SyWaluty=@4, ObrotyWN=@5, ObrotyMA=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Rok=@11 and Mies=@12 and Konto=@13 and SyWaluty=@14", (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)), new Paczka(obrotyWN == null ? (object)DBNull.Value : obrotyWN, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(obrotyMA == null ? (object)DBNull.Value : obrotyMA, 12, 2), System.Data.DbType.Decimal, 5, (operZaloz == null ? (object)DBNull.Value : operZaloz), System.Data.DbType.AnsiString, ((operZaloz == null ? 1 : operZaloz.Length)), (dataCzasZaloz == null ? (object)DBNull.Value : dataCzasZaloz), System.Data.DbType.DateTime, ((dataCzasZaloz == null ? 1 : 4)), upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)));
            return true;
        }

        /// <summary>
        /// usuwa rekord obiektu jeżeli podano kryterium
        /// </summary>
        /// <returns>bool</returns> 
        public bool Usun()
        {
            // Opens the connection and a transaction so the stamping update and the delete run
            // together.
            baza.OtworzPolaczenie();
            // z decides whether this method commits or rolls back and closes the connection
            // itself. When z is false, neither path closes anything here.
            bool z = baza.OtworzTransakcje();
            // These assignments change only the object in memory, with dataCzas taken from client
            // time. Modyfikuj still writes upr.Login and the server's GetDate() to the row.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The row is updated with the current operator before being deleted in the same
                // transaction. A key that matches nothing makes both statements affect no rows,
                // and the method still returns true.
                Modyfikuj();
                baza.PolBezW("delete from FKTPKObrotyBiezaceWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 and SyWaluty=@4 ", (okresO == null ? (object)DBNull.Value : okresO), System.Data.DbType.Int16, ((okresO == null ? 1 : 2)), (rok == null ? (object)DBNull.Value : rok), System.Data.DbType.Int16, ((rok == null ? 1 : 2)), (mies == null ? (object)DBNull.Value : mies), System.Data.DbType.Int16, ((mies == null ? 1 : 2)), (konto == null ? (object)DBNull.Value : konto), System.Data.DbType.AnsiString, ((konto == null ? 1 : konto.Length)), (syWaluty == null ? (object)DBNull.Value : syWaluty), System.Data.DbType.AnsiString, ((syWaluty == null ? 1 : syWaluty.Length)));
                if (z)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                if (z)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // Rethrows after the rollback so the caller still sees the failure.
                throw e;
            }
            return true;
        }

        /// <summary>
        /// wstawia do obiektu dane z rekordu DataRow
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>FKTPKObrotyBiezaceWaluta</returns>
        public static FKTPKObrotyBiezaceWaluta DataRow2FKTPKObrotyBiezaceWaluta(DataRow dr)
        {
            // The outer catch returns null only if creating the object fails. Failures while
            // reading a column are absorbed by the inner catches.
            try
            {
                FKTPKObrotyBiezaceWaluta x = new FKTPKObrotyBiezaceWaluta();
                // Each column sits in its own try block, so a missing column or a value that does
                // not parse leaves that field null and reading continues. Values pass through
                // ToString and Parse, so the current culture is used both ways. For example,
                // DBNull in Mies gives a null mies, while Int16 3 becomes "3" and then 3.
                try { x.okresO = dr.IsNull("OkresO") ? (Int32?)null : Int32.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { x.rok = dr.IsNull("Rok") ? (Int32?)null : Int32.Parse(dr["Rok"].ToString()); }
                catch { }
                try { x.mies = dr.IsNull("Mies") ? (Int32?)null : Int32.Parse(dr["Mies"].ToString()); }
                catch { }
                try { x.konto = dr.IsNull("Konto") ? null : dr["Konto"].ToString(); }
                catch { }
                try { x.syWaluty = dr.IsNull("SyWaluty") ? null : dr["SyWaluty"].ToString(); }
                catch { }
                // Decimal.Parse reads back the text that ToString produced under the same culture,
                // so a value such as 12.50 survives the round trip whatever decimal separator that
                // culture uses.
                try { x.obrotyWN = dr.IsNull("ObrotyWN") ? (Decimal?)null : Decimal.Parse(dr["ObrotyWN"].ToString()); }
                catch { }
                try { x.obrotyMA = dr.IsNull("ObrotyMA") ? (Decimal?)null : Decimal.Parse(dr["ObrotyMA"].ToString()); }
                catch { }
                try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
                catch { }
                // DateTime values are likewise formatted and reparsed in the current culture, so
                // only parts shown in that default format, such as whole seconds, are kept.
                try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
                catch { }
                try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return x;
            }
            catch { return null; }
        }

        /// <summary>
        /// Funkcja zwraca indeks wiersza podanej tabeli odpowiadającego obiektowi FKTPKObrotyBiezaceWaluta
        /// </summary>
        /// <param name="x">Obiekt FKTPKObrotyBiezaceWaluta</param>
        /// <param name="dt">Źródłowa tabela</param>
        /// <returns>index elementu tabeli</returns>
        public static int SzukajPozWDT(FKTPKObrotyBiezaceWaluta x, DataTable dt)
        {
            // A null object yields -1 without touching the table.
            if (x != null)
            {
                int i = 0;
                // Scans rows in order and compares the string forms of the five key columns
                // against the object's fields. For example, a cell holding Int16 3 gives "3",
                // which equals x.okresO 3 as "3". A null int field and a DBNull cell both give "",
                // so they match each other. x.konto and x.syWaluty must be non-null, or calling
                // ToString on them throws.
                while ((i < dt.Rows.Count) && (
                    dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() ||
                    dt.Rows[i]["Rok"].ToString() != x.rok.ToString() ||
                    dt.Rows[i]["Mies"].ToString() != x.mies.ToString() ||
                    dt.Rows[i]["Konto"].ToString() != x.konto.ToString() ||
                    dt.Rows[i]["SyWaluty"].ToString() != x.syWaluty.ToString()
                )) i++;
                // Returns the index of the first matching row, or -1 when the scan reached the end
                // without a match.
                if (i != dt.Rows.Count) return i; else return -1;
            }
            else return -1;
        }

        /// <summary>
        /// Funkcja zwraca obiekt FKTPKObrotyBiezaceWaluta z pierwszego pasującego do kryterium elementu w podanej tabeli źródłowej
        /// </summary>
        /// <param name="nazwaKolumny">Nazwa kolumny na którą patrzymy</param>
        /// <param name="wartKolumny">Oczekiwana wartość w kolumnie</param>
        /// <param name="dt">Źródłowa tabela</param>
        /// <returns>FKTPKObrotyBiezaceWaluta wydobyty z wiersza</returns>
        public static FKTPKObrotyBiezaceWaluta SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                // Compares each row's value in the named column as an exact, case-sensitive string
                // against wartKolumny, stopping at the first match.
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
                // No match returns null; a missing column or a conversion error also ends in null
                // through the catch.
                if (i == dt.Rows.Count) return null;
                return DataRow2FKTPKObrotyBiezaceWaluta(dt.Rows[i]);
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

        ///<summary>
        /// Usuwa wszystkie obroty dla podanego okresu obrachunkowego
        /// </summary>
        ///<param name="okresO">okres obrachunkowy</param>
        public static void UsunWszystkieWOkresie(int okresO)
        {
            // Deletes every row of one settlement period; a period with no rows simply deletes
            // nothing. Unlike the single-record queries, the value is sent as Int32 with size 4.
            String s =
            "DELETE\tFROM FKTPKObrotyBiezaceWaluta\r\n" +
            "WHERE\tOkresO = @0";

            baza.PolBezW(s, okresO, DbType.Int32, 4);
        }

        /// <summary>
        /// Usuwa wszystkie obroty dla podanego miesiąca
        /// </summary>
        /// <param name="okresO">okres obrachunkowy</param>
        /// <param name="rok">rok</param>
        /// <param name="miesiac">miesiąc</param>
        public static void UsunWszystkieWMiesiacu(int okresO, int rok, int miesiac)
        {
            String s = 
            "DELETE\tFROM FKTPKObrotyBiezaceWaluta\r\n" +
            "WHERE\tOkresO = @0\r\n" +
            "AND Rok = @1\r\n"+
            "AND Mies = @2";

            // Narrows the delete to one month of one year within the period, with all three values
            // sent as Int32 of size 4.
            baza.PolBezW(s, okresO, DbType.Int32, 4, rok, DbType.Int32, 4, miesiac, DbType.Int32, 4);
        }

        /// <summary>
        /// Usuwa obroty dla podanego konta 
        /// </summary>
        /// <param name="okresO">Okres obrachunkowy</param>
        /// <param name="konto">konto</param>
        public static void UsunObrotyKontaOkresO(int okresO, string konto)
        {
            String s =
            "DELETE FROM\tFKTPKObrotyBiezaceWaluta\r\n"+
            "WHERE\tOkresO = @0\r\n"+
            "\tAND\tKonto = @1";

            // Removes all currencies and months for the account within the period. konto must be
            // non-null because its Length is read for the parameter size.
            baza.PolBezW(s, okresO, DbType.Int32, 4, konto, DbType.AnsiString, konto.Length);
        }

        /// <summary>
        /// Zwraca obroty dla podanego konta w walucie
        /// </summary>
        /// <param name="okresO">Okres obrachunkowy</param>
        /// <param name="konto">konto</param>
        /// <returns>Obroty konta w walucie w okresie obrachunkowym</returns>
        public static Pomocnicze.ObrotyWaluta[] DajObrotyKontaOkresO(int okresO, string konto)
        {
            // Columns are read by position below, so the order SyWaluty, ObrotyWN, ObrotyMA must
            // stay as written.
            String s = 
            "SELECT\tSyWaluty, ObrotyWN, ObrotyMA\r\n"+
            "FROM\tFKTPKObrotyBiezaceWaluta\r\n"+
            "WHERE\tOkresO = @0\r\n" +
            "\tAND\tKonto = @1";

            List<Pomocnicze.ObrotyWaluta> l = new List<Pomocnicze.ObrotyWaluta>();

            // Here okresO is sent as Int16 with size 2, matching the single-record queries rather
            // than the delete methods. The using block disposes the reader even if a read throws.
            using (IDataReader dr = baza.PolDajDataReader(s, okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length))
            {
                while (dr.Read())
                {
                    Pomocnicze.ObrotyWaluta pow = new Pomocnicze.ObrotyWaluta();
                    // The typed Get calls assume non-null values in all three columns.
                    pow.SyWal = dr.GetString(0);
                    pow.ObrotyWN = dr.GetDecimal(1);
                    pow.ObrotyMA = dr.GetDecimal(2);
                    // The same debit and credit amounts are copied into both the plain and the Wal
                    // properties of ObrotyWaluta.
                    pow.ObrotyWalWN = dr.GetDecimal(1);
                    pow.ObrotyWalMA = dr.GetDecimal(2);

                    l.Add(pow);
                }
            }

            // When no rows match, this returns an empty array, not null.
            return l.ToArray();
        }

        /// <summary>
        /// Wstawia podane dane za pomocą BulkInsert
        /// </summary>
        /// <param name="dt">Obroty w walutach</param>
        public static void WstawDane(DSFKTPKObroty.FKTPKObrotyWalutaDataTable dt)
        {
            // Builds an untyped table whose eleven columns follow the column order of the insert
            // in Dopisz, ready for PolBulkInsert.
            DataTable t = new DataTable();

            // The first three columns are Int16. A source value outside the Int16 range makes the
            // row assignment throw before anything is sent.
            t.Columns.Add("OkresO", typeof(Int16));
            t.Columns.Add("Rok", typeof(Int16));
            t.Columns.Add("Mies", typeof(Int16));
            t.Columns.Add("Konto", typeof(String));
            t.Columns.Add("SyWaluty", typeof(String));
            t.Columns.Add("ObrotyWN", typeof(Decimal));
            t.Columns.Add("ObrotyMA", typeof(Decimal));
            t.Columns.Add("OperZaloz", typeof(String));
            t.Columns.Add("DataCzasZaloz", typeof(DateTime));
            t.Columns.Add("Oper", typeof(String));
            t.Columns.Add("DataCzas", typeof(DateTime));

            foreach (DSFKTPKObroty.FKTPKObrotyWalutaRow dr in dt)
            {
                DataRow d = t.NewRow();

                // Values are assigned by column position, so this order must match the Columns.Add
                // calls above.
                d[0] = dr.OkresO;
                d[1] = dr.Rok;
                d[2] = dr.Mies;
                d[3] = dr.Konto;
                d[4] = dr.SyWaluty;
                d[5] = dr.ObrotyWN;
                d[6] = dr.ObrotyMA;
                // Positions 7 and 9 both take dr.Oper, and positions 8 and 10 both take
                // dr.DataCzas, so each inserted row gets identical creator and modifier stamps.
                // Unlike Dopisz, this uses the source rows' values rather than upr.Login and
                // server time.
                d[7] = dr.Oper;
                d[8] = dr.DataCzas;
                d[9] = dr.Oper;
                d[10] = dr.DataCzas;

                t.Rows.Add(d);
            }

            // Sends all collected rows to the table in one bulk call; an empty source table
            // reaches PolBulkInsert with no rows.
            baza.PolBulkInsert(t, "FKTPKObrotyBiezaceWaluta");
        }
    }
}
