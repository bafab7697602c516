/*
 * Maps rows of the FKVatSymbOperacji table, keyed by the pair okresO and vatSymbOperacji, to
 * objects and back. The static baza and upr are shared by every instance and must be set through
 * SetBaza and SetUprawnienia before any database method runs; the write methods read upr.Login.
 * DajWszystko and DajWszystkoOkresO fill a DataSet table and give it the composite key, while
 * DajObiekt and CzyIstnieje query one key. DajObiekt turns a row into an object through
 * DataRow2FKVatSymbOperacji. Usun calls Modyfikuj and then deletes the row, inside a transaction
 * that it closes only if it opened it.
 */
using System;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using System.Data;
using Infra.Narzedzia;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa access do obsługi tabeli w bazie.
    /// </summary>
    [InitUpr]
    [InitDb]
    public class FKVatSymbOperacji : IKlasaDziedzinowa
    {
        #region Pola

        /// <summary>
        /// Okres bilansowy pod kątem uprawnień.
        /// </summary>
        public int? okresO;

        /// <summary>
        /// Pole klucza tabeli - VatSymbOperacji.
        /// </summary>
        public string vatSymbOperacji;

        /// <summary>
        /// Nazwa operacji.
        /// </summary>
        public string nzOperacji;

        /// <summary>
        /// Czy operacja wprowadzona w wyniku procedury inicjalizujący operację instalacyjną.
        /// </summary>
        public bool? czyWpisInstalacyjny;

        /// <summary>
        /// operZaloz
        /// </summary>
        public string operZaloz;

        /// <summary>
        /// dataCzasZaloz
        /// </summary>
        public DateTime? dataCzasZaloz;

        /// <summary>
        /// Pole transakcyjne - wystepujące w każdej tabeli.
        /// </summary>
        public string oper;

        /// <summary>
        /// Pole transakcyjne - wystepujące w każdej tabeli.
        /// </summary>
        public DateTime? dataCzas;

        #endregion

        #region Bazodanowe

        /// <summary>
        /// Shared connection for all instances; it stays null until SetBaza runs, and every
        /// database method below dereferences it.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Supplies Login, which the write methods store in OperZaloz and Oper; it stays null until
        /// SetUprawnienia runs.
        /// </summary>
        private static Uprawnienia upr;

        /// <summary>
        /// Replaces the connection for every instance at once, because the field is static.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }


        #endregion

        /// <summary>
        /// Only copies the eight values; nothing is read from or written to the database here.
        /// </summary>
        public FKVatSymbOperacji(int? okresO, string vatSymbOperacji, string nzOperacji, bool? czyWpisInstalacyjny,
                                 string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.vatSymbOperacji = vatSymbOperacji;
            this.nzOperacji = nzOperacji;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FKVatSymbOperacji()
        {
        }

        #region Metody bazodanowe

        /// <summary>
        /// Fills a table named FKVatSymbOperacji in ds with every row and returns the same DataSet
        /// that was passed in.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select okresO, vatSymbOperacji, nzOperacji, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSymbOperacji",
                "FKVatSymbOperacji", ds);
            // The two-column primary key lets callers look rows up by both values, for example
            // with Rows.Find.
            ds.Tables["FKVatSymbOperacji"].PrimaryKey = new DataColumn[] { ds.Tables["FKVatSymbOperacji"].Columns["OkresO"], ds.Tables["FKVatSymbOperacji"].Columns["VatSymbOperacji"] };
            return ds;
        }

        public static FKVatSymbOperacji DajObiekt(int? okresO, string vatSymbOperacji)
        {
            FKVatSymbOperacji obj = null;
            // Parameters go as triples of value, DbType and size; a null key part is sent as
            // DBNull with size 1. For example okresO 5 is sent as Int16 with size 2, and symbol
            // "ABC" as AnsiString with size 3.
            DataTable dt = baza.PolDajDT_DA("select okresO, vatSymbOperacji, nzOperacji, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSymbOperacji where OkresO=@0 AND VatSymbOperacji=@1"
                ,okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length);
            // Only the first row is decoded; with no matching row the method returns null.
            if (dt.Rows.Count > 0)
                obj = DataRow2FKVatSymbOperacji(dt.Rows[0]);
            return obj;
        }

        public static bool CzyIstnieje(int? okresO, string vatSymbOperacji)
        {
            // Returns true when the count for the key is at least one.
            return baza.PolDajInt("select count(*) from FKVatSymbOperacji where OkresO=@0 AND VatSymbOperacji=@1"
                ,okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length) > 0;
        }

        public bool Dopisz()
        {
            // OperZaloz and Oper both take upr.Login, and both timestamps come from the server's
            // GetDate(). The object's operZaloz, dataCzasZaloz, oper and dataCzas fields are not
            // written, so the object differs from the stored row until it is read again.
            baza.PolBezW("insert into FKVatSymbOperacji(OkresO, VatSymbOperacji, NzOperacji, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate(), @5, GetDate())"
                ,okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length, nzOperacji ?? (object)DBNull.Value, DbType.AnsiString, nzOperacji == null ? 1 : nzOperacji.Length, czyWpisInstalacyjny.HasValue ? (object)czyWpisInstalacyjny : DBNull.Value ,DbType.Boolean, czyWpisInstalacyjny.HasValue ? 1 : 1, upr.Login , DbType.AnsiString, upr.Login.Length, upr.Login , DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The key columns are set to the same values used in the where clause (@7 and @8
            // repeat @0 and @1), so this method cannot move a row to a new key. Oper takes
            // upr.Login and DataCzas the server time, while OperZaloz and DataCzasZaloz are
            // written from the object.
            baza.PolBezW("update FKVatSymbOperacji set OkresO=@0, VatSymbOperacji=@1, NzOperacji=@2, CzyWpisInstalacyjny=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=GetDate() where OkresO=@7 and VatSymbOperacji=@8"
                ,okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length, nzOperacji ?? (object)DBNull.Value, DbType.AnsiString, nzOperacji == null ? 1 : nzOperacji.Length, czyWpisInstalacyjny.HasValue ? (object)czyWpisInstalacyjny : DBNull.Value ,DbType.Boolean, czyWpisInstalacyjny.HasValue ? 1 : 1, operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz.HasValue ? (object)dataCzasZaloz : DBNull.Value ,DbType.DateTime, dataCzasZaloz.HasValue ? 4 : 1, upr.Login , DbType.AnsiString, upr.Login.Length
                , okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length);
            return true;
        }

        public bool Usun()
        {
            baza.OtworzPolaczenie();
            // The returned flag decides whether this method commits and closes below; when it is
            // false, the caller that opened the transaction has to finish it.
            bool czyByloOtwarte = baza.OtworzTransakcje();
            // These fields update only the in-memory object, since Modyfikuj writes upr.Login and
            // GetDate() itself.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The update runs before the delete, so the row's last state records who deleted
                // it and when, within the same transaction.
                Modyfikuj();
                            baza.PolBezW("delete from FKVatSymbOperacji where OkresO=@0 and VatSymbOperacji=@1 "
                ,okresO.HasValue ? (object)okresO : DBNull.Value ,DbType.Int16, okresO.HasValue ? 2 : 1, vatSymbOperacji ?? (object)DBNull.Value, DbType.AnsiString, vatSymbOperacji == null ? 1 : vatSymbOperacji.Length);

                // Commits only a transaction that this method opened.
                if (czyByloOtwarte)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolls back only a transaction that this method opened, then passes the exception
                // on.
                if (czyByloOtwarte)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }

                throw e;
            }
            return true;
        }

        #endregion

        #region Pomocnicze

        /// <summary>
        /// Dekoduje obiekt z danych zawartych w wierszu tabeli.
        /// </summary>
        public static FKVatSymbOperacji DataRow2FKVatSymbOperacji(DataRow dr)
        {
            // The outer catch returns null, while each column has its own try, so a missing column
            // or a bad value leaves just that field at null and the other fields are still filled.
            try
            {
                FKVatSymbOperacji x = new FKVatSymbOperacji();

                try
                {
                    // The value is parsed from its text form; a stored 5 gives "5" and then 5.
                    x.okresO = dr.IsNull("OkresO") ? new Nullable<int>() : int.Parse(dr["OkresO"].ToString());
                }
                catch
                {
                }

                try
                {
                    x.vatSymbOperacji = dr.IsNull("VatSymbOperacji") ? null : dr["VatSymbOperacji"].ToString();
                }
                catch
                {
                }

                try
                {
                    x.nzOperacji = dr.IsNull("NzOperacji") ? null : dr["NzOperacji"].ToString();
                }
                catch
                {
                }

                try
                {
                    // bool.Parse accepts the "True" or "False" text that a boolean column gives
                    // through ToString.
                    x.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? new Nullable<bool>() : bool.Parse(dr["CzyWpisInstalacyjny"].ToString());
                }
                catch
                {
                }

                try
                {
                    x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();
                }
                catch
                {
                }

                try
                {
                    // The date goes through the current culture's default text form, which keeps
                    // whole seconds only, so milliseconds are lost.
                    x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? new Nullable<DateTime>() : DateTime.Parse(dr["DataCzasZaloz"].ToString());
                }
                catch
                {
                }

                try
                {
                    x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
                }
                catch
                {
                }

                try
                {
                    // Same text round trip as dataCzasZaloz, with the same loss of milliseconds.
                    x.dataCzas = dr.IsNull("DataCzas") ? new Nullable<DateTime>() : DateTime.Parse(dr["DataCzas"].ToString());
                }
                catch
                {
                }

                return x;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Szuka pozycji z tabeli odpowiadajaca znalezionemu obiektowi.
        /// </summary>
        public static int SzukajPozWDT(FKVatSymbOperacji x, DataTable dt)
        {
            // With null x the result is -1; otherwise rows are scanned in order and the first
            // whose key text matches gives the index.
            if (x != null)
            {
                // Comparison is by text: a null okresO gives "", which matches a DBNull cell,
                // because DBNull also turns into "".
                int i = 0;
                while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["VatSymbOperacji"].ToString() != x.vatSymbOperacji.ToString() )) i++;
                // Reaching Rows.Count means no row matched.
                if (i != dt.Rows.Count) return i;
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Szuka pozycji w tabeli na podstawie nazwy i wartosci porownania dla danej kolumny.
        /// </summary>
        public static FKVatSymbOperacji SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            // Any exception, for example an unknown column name, is caught and gives null.
            try
            {
                int i = 0;
                // Finds the first row whose column text equals wartKolumny exactly; for example
                // "NzOperacji" with "X" matches only a cell reading "X".
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)
                    i++;
                if (i == dt.Rows.Count)
                    return null;
                // The matched row is decoded, so the result is a new object and not a reference to
                // the table row.
                return DataRow2FKVatSymbOperacji(dt.Rows[i]);
            }
            catch
            {
                return null;
            }

        }

        #endregion

        #region Implementacja IKlasaDziedzinowa - do ogólnego zastosowania

        /// <summary>
        /// Returns null for every key.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        /// <summary>
        /// Reports false for every key.
        /// </summary>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        /// <summary>
        /// Gives an empty description for every key.
        /// </summary>
        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        /// <summary>
        /// Gives an empty key for every instance.
        /// </summary>
        public string I_DajKlucz()
        {
            return "";
        }

        #endregion

        /// <summary>
        /// Works like DajWszystko but loads only rows of one period; okresO cannot be null here, so
        /// no DBNull case is needed.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // The period is sent as Int32 with size 4.
            baza.PolDajDS_DA("select okresO, vatSymbOperacji, nzOperacji, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSymbOperacji where OkresO=@0",
                "FKVatSymbOperacji", ds, okresO, DbType.Int32, 4);
            // Gives the table the same composite key as DajWszystko.
            ds.Tables["FKVatSymbOperacji"].PrimaryKey = new DataColumn[] { ds.Tables["FKVatSymbOperacji"].Columns["OkresO"], ds.Tables["FKVatSymbOperacji"].Columns["VatSymbOperacji"] };
            return ds;
        }
    }
}
