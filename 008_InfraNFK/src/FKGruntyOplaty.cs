/*
 * Reads and writes rows of the FKGruntyOplaty table, where each row is a payment entry keyed by
 * sySlow, syKth, numerDecyzji and rokOplatyOd. The static baza and upr fields are shared by every
 * instance and static method, so SetBaza and SetUprawnienia must run before any query. Instance
 * methods Dopisz, Modyfikuj and Usun send the object's own fields to the database. Static readers
 * either fill a named DataTable in a caller's DataSet and give it a primary key, or build one
 * object through DataRow2FKGruntyOplaty. SzukajPozWDT and SzukajPozWDTPoKolumnie then search a
 * table that is already loaded.
 */
#define NIE_KASOWAC_RZEC
using System;
using System.Data;
using Infra.Formy;
using Infra.Bazy;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using System.Linq;
using Infra.NFK.Grunty;
using eDeklaracje.API.Client;

namespace Infra.NFK
{
    [InitDb]
    [InitUpr]
    public class FKGruntyOplaty : IKlasaDziedzinowa
    {
        #region POLA
        /// <summary>
        /// The first four fields form the row key used in every WHERE clause here; the remaining
        /// ones are plain column values.
        /// </summary>
        public string sySlow;
        public string syKth;
        public string numerDecyzji;
        /// <summary>
        /// Held as int but sent to the database as DbType.Int16 with size 2 in every parameter
        /// array below.
        /// </summary>
        public int? rokOplatyOd;
        public decimal? kwotaOplaty;
        public decimal? kwotaNetto;
        public decimal? kwotaVat;
        public string pozVat;
        public int? procVat;
        public DateTime? terminZaplaty;
        /// <summary>
        /// Audit fields: Dopisz ignores all four and stamps them itself, while Modyfikuj sends
        /// operZaloz and dataCzasZaloz as they stand but not oper and dataCzas.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        #endregion POLA

        #region ZMIENNE PRYWATNE
        /// <summary>
        /// Static and shared, so every instance and thread uses the last connection object passed
        /// to SetBaza.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Supplies Login, which Dopisz, Modyfikuj and Usun write as the operator name; Login must
        /// be non-null because its Length is read.
        /// </summary>
        private static Uprawnienia upr;
        #endregion ZMIENNE PRYWATNE

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        #region KONSTRUKTORY
        //kon param
        public FKGruntyOplaty(string sySlow, string syKth, string numerDecyzji, 
                                  int? rokOplatyOd, decimal? kwotaOplaty, decimal? kwotaNetto, 
                                  decimal? kwotaVat, string pozVat, int? procVat, 
                                  DateTime? terminZaplaty, string operZaloz, DateTime? dataCzasZaloz, 
                                  string oper, DateTime? dataCzas) 
        {
            this.sySlow = sySlow;
            this.syKth = syKth;
            this.numerDecyzji = numerDecyzji;
            this.rokOplatyOd = rokOplatyOd;
            this.kwotaOplaty = kwotaOplaty;
            this.kwotaNetto = kwotaNetto;
            this.kwotaVat = kwotaVat;
            this.pozVat = pozVat;
            this.procVat = procVat;
            this.terminZaplaty = terminZaplaty;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FKGruntyOplaty() { }
        #endregion KONSTRUKTORY

        #region DostepDoBD
        // wszystko
        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row with no filter into the table named FKGruntyOplaty inside the given
            // DataSet.
            baza.PolDajDS_DA("select sySlow, syKth, numerDecyzji, rokOplatyOd, kwotaOplaty, kwotaNetto, kwotaVat, pozVat, " +
                                    "procVat, terminZaplaty, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyOplaty", 
                         "FKGruntyOplaty", ds);

            // Columns are found by name without regard to case when there is no exact match, so
            // "SySlow" finds the selected sySlow column; setting the key fails if the loaded rows
            // repeat a key.
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] {ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"]};
            return ds;
        }

        // jeden
        public static FKGruntyOplaty DajObiekt(string sySlow, string syKth, string numerDecyzji, int? rokOplatyOd)
        {
            // Parameters come in triples of value, DbType and size; a null value becomes
            // DBNull.Value with size 1, a string's size is its length. A null key part compares as
            // NULL in SQL, so no row matches it.
            DataTable dt = baza.PolDajDT_DA("select sySlow, syKth, numerDecyzji, rokOplatyOd, kwotaOplaty, kwotaNetto, kwotaVat, pozVat, procVat, terminZaplaty, operZaloz, dataCzasZaloz, oper, dataCzas from FKGruntyOplaty where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2 AND RokOplatyOd=@3", new object[] { sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1 });

            FKGruntyOplaty x = null;

            // Only the first row is used; with no match the method returns null rather than
            // throwing.
            if (dt.Rows.Count > 0)
                x = DataRow2FKGruntyOplaty(dt.Rows[0]);

            return x;
        }

        //ktore
        public static Boolean CzyIstnieje(string sySlow, string syKth, string numerDecyzji, int? rokOplatyOd)
        {
            // Same key parameters as DajObiekt; any count above zero means the row exists.
            int ile = baza.PolDajInt("select count(*) from FKGruntyOplaty where SySlow=@0 AND SyKth=@1 AND NumerDecyzji=@2 AND RokOplatyOd=@3", new object[] { sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1 });

            return (ile > 0);
        }

        // dopisz
        public Boolean Dopisz()
        {
            // OperZaloz and Oper both get upr.Login and both date columns get the server's
            // GetDate(), so the object's four audit fields are not used. Each decimal is wrapped
            // in a Paczka with 12 and 2, and size 5 goes with it.
            baza.PolBezW("insert into FKGruntyOplaty(SySlow, SyKth, NumerDecyzji, RokOplatyOd, KwotaOplaty, KwotaNetto, KwotaVat, PozVat, ProcVat, TerminZaplaty, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate(), @11, GetDate())", new object[] { sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1, new Paczka(kwotaOplaty != null ? (object)kwotaOplaty : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(kwotaNetto != null ? (object)kwotaNetto : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(kwotaVat != null ? (object)kwotaVat : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, pozVat != null ? (object)pozVat : DBNull.Value, System.Data.DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, procVat != null ? (object)procVat : DBNull.Value, System.Data.DbType.Int16, procVat != null ? 2 : 1, terminZaplaty != null ? (object)terminZaplaty : DBNull.Value, System.Data.DbType.DateTime, terminZaplaty != null ? 4 : 1, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length });

            // Returns true whenever it gets here; a failed insert can only reach the caller as an
            // exception from PolBezW.
            return true;
        }

        // modyfikuj
        public Boolean Modyfikuj()
        {
            // The key columns are set to the same values used in the WHERE clause (@0 to @3 repeat
            // @13 to @16), so this never changes a row's key. OperZaloz and DataCzasZaloz are
            // written from the object, so an object built without them, such as with the
            // parameterless constructor, clears them to NULL. Oper becomes upr.Login and DataCzas
            // becomes the server time.
            baza.PolBezW("update FKGruntyOplaty set SySlow=@0, SyKth=@1, NumerDecyzji=@2, RokOplatyOd=@3, KwotaOplaty=@4, KwotaNetto=@5, KwotaVat=@6, PozVat=@7, ProcVat=@8, TerminZaplaty=@9, OperZaloz=@10, DataCzasZaloz=@11, Oper=@12, DataCzas=GetDate() where SySlow=@13 and SyKth=@14 and NumerDecyzji=@15 and RokOplatyOd=@16", new object[] { sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1, new Paczka(kwotaOplaty != null ? (object)kwotaOplaty : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(kwotaNetto != null ? (object)kwotaNetto : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, new Paczka(kwotaVat != null ? (object)kwotaVat : DBNull.Value, 12, 2), System.Data.DbType.Decimal, 5, pozVat != null ? (object)pozVat : DBNull.Value, System.Data.DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, procVat != null ? (object)procVat : DBNull.Value, System.Data.DbType.Int16, procVat != null ? 2 : 1, terminZaplaty != null ? (object)terminZaplaty : DBNull.Value, System.Data.DbType.DateTime, terminZaplaty != null ? 4 : 1, operZaloz != null ? (object)operZaloz : DBNull.Value, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz != null ? (object)dataCzasZaloz : DBNull.Value, System.Data.DbType.DateTime, dataCzasZaloz != null ? 4 : 1, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1 });

            return true;

        }

        // usun
        public Boolean Usun()
        {
            // Usun first updates the row and then deletes it, both in one transaction. czyTranLok is
            // true only when this call opened the transaction itself, so only then does it commit
            // or roll back and close the connection. Otherwise the caller's transaction decides
            // the outcome.
            baza.OtworzPolaczenie();
            Boolean czyTranLok = baza.OtworzTransakcje();
            // These two assignments change only the object in memory; the update below writes Oper
            // from upr.Login and DataCzas from GetDate() on its own.
            oper = upr.Login;
            dataCzas = DateTime.Now;

            try
            {
                // The update stamps the current operator and server time on the row just before
                // the delete removes it, all inside the same transaction.
                this.Modyfikuj();
                // Deletes by the full four-part key, so at most the row this object was loaded
                // from goes.
                baza.PolBezW("delete from FKGruntyOplaty where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 and RokOplatyOd=@3 ", new object[] { sySlow != null ? (object)sySlow : DBNull.Value, System.Data.DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth != null ? (object)syKth : DBNull.Value, System.Data.DbType.AnsiString, syKth == null ? 1 : syKth.Length, numerDecyzji != null ? (object)numerDecyzji : DBNull.Value, System.Data.DbType.AnsiString, numerDecyzji == null ? 1 : numerDecyzji.Length, rokOplatyOd != null ? (object)rokOplatyOd : DBNull.Value, System.Data.DbType.Int16, rokOplatyOd != null ? 2 : 1 });

                if (czyTranLok)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception wyj)
            {
                if (czyTranLok)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                // The exception is passed on whether or not this call owned the transaction, so
                // the caller always sees the failure.
                throw (wyj);
            }


            return true;
        }

        // datarow->obiekt
        public static FKGruntyOplaty DataRow2FKGruntyOplaty(DataRow dr)
        {

            try
            {
                // Each column gets its own try/catch, so a missing column or a failed parse leaves
                // just that field null and the rest still load. For example, rows from
                // DajDlaDecyzji1 have no SySlow, SyKth, NumerDecyzji, OperZaloz, PozVat or audit
                // columns, so those fields stay null.
                FKGruntyOplaty temp = new FKGruntyOplaty();
                try { temp.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString(); }
                catch { }
                try { temp.syKth = dr.IsNull("SyKth") ? null : dr["SyKth"].ToString(); }
                catch { }
                try { temp.numerDecyzji = dr.IsNull("NumerDecyzji") ? null : dr["NumerDecyzji"].ToString(); }
                catch { }
                // Numbers and dates are turned into text and parsed again, so the parse works with
                // the text the current culture produced; text that does not parse leaves the field
                // null.
                try { temp.rokOplatyOd = (!dr.IsNull("RokOplatyOd")) ? (int?)int.Parse(dr["RokOplatyOd"].ToString()) : (int?)null; }
                catch { }
                try { temp.kwotaOplaty = (!dr.IsNull("KwotaOplaty")) ? (decimal?)decimal.Parse(dr["KwotaOplaty"].ToString()) : (decimal?)null; }
                catch { }
                try { temp.kwotaNetto = (!dr.IsNull("KwotaNetto")) ? (decimal?)decimal.Parse(dr["KwotaNetto"].ToString()) : (decimal?)null; }
                catch { }
                try { temp.kwotaVat = (!dr.IsNull("KwotaVat")) ? (decimal?)decimal.Parse(dr["KwotaVat"].ToString()) : (decimal?)null; }
                catch { }
                try { temp.pozVat = dr.IsNull("PozVat") ? null : dr["PozVat"].ToString(); }
                catch { }
                try { temp.procVat = (!dr.IsNull("ProcVat")) ? (int?)int.Parse(dr["ProcVat"].ToString()) : (int?)null; }
                catch { }
                try { temp.terminZaplaty = (!dr.IsNull("TerminZaplaty")) ? (DateTime?)DateTime.Parse(dr["TerminZaplaty"].ToString()) : (DateTime?)null; }
                catch { }
                try { temp.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
                catch { }
                try { temp.dataCzasZaloz = (!dr.IsNull("DataCzasZaloz")) ? (DateTime?)DateTime.Parse(dr["DataCzasZaloz"].ToString()) : (DateTime?)null; }
                catch { }
                try { temp.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
                catch { }
                try { temp.dataCzas = (!dr.IsNull("DataCzas")) ? (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null; }
                catch { }
                return temp;
            }
            catch { return null; }

        }


        // datatable -> int //szukaj 
        public static int SzukajPozWDT(FKGruntyOplaty x, System.Data.DataTable dt)
        {
            // A null object is reported as not found, the same -1 as a missing row.
            if (x == null)
                return -1;

            int j;

            // Linear scan that stops at the first row whose four key columns all match as text.
            // sySlow, syKth and numerDecyzji must be non-null because ToString is called on them;
            // a null rokOplatyOd gives "" and matches a DBNull cell, which also prints as "".
            // Example: rokOplatyOd 2020 is compared as "2020".
            for (j = 0; j < dt.Rows.Count && ((dt.Rows[j]["SySlow"].ToString() != x.sySlow.ToString() || dt.Rows[j]["SyKth"].ToString() != x.syKth.ToString() || dt.Rows[j]["NumerDecyzji"].ToString() != x.numerDecyzji.ToString() || dt.Rows[j]["RokOplatyOd"].ToString() != x.rokOplatyOd.ToString())); j++) ;

            // j equals Rows.Count only when the loop ran past the end without a match, which also
            // covers an empty table.
            if (j != dt.Rows.Count)
                return j;
            else
                return -1;
        }

        // szuk po kol
        public static FKGruntyOplaty SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {

            try
            {

                int j;

                // Returns the first row whose cell text equals wartKolumny; a DBNull cell matches
                // only the empty string.
                for (j = 0; j < dt.Rows.Count && dt.Rows[j][nazwaKolumny].ToString() != wartKolumny; j++) ;


                // An unknown column name throws inside the loop and the catch turns it into null,
                // so a null result can mean either no match or a bad column.
                if (j == dt.Rows.Count)
                    return null;
                else
                    return DataRow2FKGruntyOplaty(dt.Rows[j]);
            }
            catch { return null; }
        }

        /// <summary>
        /// The four IKlasaDziedzinowa members give fixed results: null, false and empty strings,
        /// whatever key is passed.
        /// </summary>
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
        #endregion DostepDoBD

        #region DostepDoBD

        /// <summary>
        /// Rows with no filter or only those due inside the given period, loaded into the
        /// FKGruntyOplaty table of the DataSet.
        /// </summary>
        public static DataSet DajWybrane(DataSet ds, OplatyEnum pOplaty, XOkresy okres)
        {
            String sql;
            sql = "select o.* from FKGruntyOplaty as o ";
            switch (pOplaty)
            {
                case OplatyEnum.ZBiezacegoOkresuObrachunkowego:
                    // Both ends are inclusive, comparing TerminZaplaty with okres.dataOd and
                    // okres.dataDo.
                    sql = sql + " where TerminZaplaty >=@0 and Terminzaplaty<=@1";
                break;
                // Wszystkie, and any value without a case, keeps the query unfiltered.
                case OplatyEnum.Wszystkie:
                break;
            }

            // The parameters are built in every case, so okres must be non-null even for
            // Wszystkie, where they are passed but not referenced.
            object[] param = new object[] { okres.dataOd,System.Data.DbType.DateTime,10,okres.dataDo, System.Data.DbType.DateTime, 10 };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty", ds, param);
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] {ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"]};
            return ds;
        }

        /// <summary>
        /// All rows of one decision across all years; unlike DajObiekt, every argument here must be
        /// non-null because its Length is read.
        /// </summary>
        public static DataSet DajDlaDecyzji(DataSet ds, string pSySlow, string pSyKth, string pNumerDecyzji)
        {
            String sql;
            sql = "select * from FKGruntyOplaty where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 ";

            object[] param = new object[] { pSySlow, System.Data.DbType.AnsiString,pSySlow.Length, pSyKth, System.Data.DbType.AnsiString,pSyKth.Length, pNumerDecyzji, System.Data.DbType.AnsiString,pNumerDecyzji.Length };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty", ds, param);
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] {ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"]};
            return ds;
        }

        /// <summary>
        /// Fills a separate table, FKGruntyOplaty1, so it can sit beside FKGruntyOplaty in the same
        /// DataSet; rows come ordered by year and then due date.
        /// </summary>
        public static DataSet DajDlaDecyzji1(DataSet ds, string pSySlow, string pSyKth, string pNumerDecyzji)
        {
            String sql;
            sql = "select RokOplatyOd, KwotaOplaty, ProcVat, KwotaNetto, KwotaVat, TerminZaplaty from FKGruntyOplaty where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 order by RokOplatyOd, TerminZaplaty";

            object[] param = new object[] { pSySlow, System.Data.DbType.AnsiString, pSySlow.Length, pSyKth, System.Data.DbType.AnsiString, pSyKth.Length, pNumerDecyzji, System.Data.DbType.AnsiString, pNumerDecyzji.Length };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty1", ds, param);
            // The key is RokOplatyOd alone, so setting it fails when one decision has two rows
            // with the same year.
            ds.Tables["FKGruntyOplaty1"].PrimaryKey = new DataColumn[] { ds.Tables["FKGruntyOplaty1"].Columns["RokOplatyOd"] };
            return ds;
        }

        /// <summary>
        /// Removes every year's row for the decision in one statement; it opens no transaction of
        /// its own, so it runs in whatever state baza is in.
        /// </summary>
        public static void UsunDlaDecyzji(string pSySlow, string pSyKth, string pNumerDecyzji)
        {
            String sql;
            sql = "delete from FKGruntyOplaty where SySlow=@0 and SyKth=@1 and NumerDecyzji=@2 ";

            object[] param = new object[] { pSySlow, System.Data.DbType.AnsiString,pSySlow.Length, pSyKth, System.Data.DbType.AnsiString,pSyKth.Length, pNumerDecyzji, System.Data.DbType.AnsiString,pNumerDecyzji.Length };
            baza.PolBezW(sql, param);
        }

        public static DataSet DajDecyzjeAAZRoku(int pRok, DataSet ds)
        {
            String sql;
            // Takes only payments whose decision in FKGruntyRejestr has StatusDecyzji 'AA',
            // filtered by the year the payment applies from.
            sql = "select o.* from FKGruntyOplaty o inner join FKGruntyRejestr r on r.SySlow = o.SySlow and r.SyKth = o.sykth and r.NumerDecyzji = o.NumerDecyzji and r.StatusDecyzji = 'AA' where o.RokOplatyOd=@0";

            object[] param = new object[] { pRok, System.Data.DbType.Int16, 16 };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty", ds, param);
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] { ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"] };
            return ds;
        }

        public static DataSet DajDecyzjeAAZTerminemZRoku(int pRok, DataSet ds)
        {
            String sql;
            // Same join as DajDecyzjeAAZRoku, but the year is taken from the due date rather than
            // RokOplatyOd.
            sql = "select o.* from FKGruntyOplaty o inner join FKGruntyRejestr r on r.SySlow = o.SySlow and r.SyKth = o.sykth and r.NumerDecyzji = o.NumerDecyzji and r.StatusDecyzji = 'AA' where year(o.TerminZaplaty)=@0";

            object[] param = new object[] { pRok, System.Data.DbType.Int16, 16 };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty", ds, param);
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] { ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"] };
            return ds;
        }

        public static DataSet DajDecyzjeAAZRokuUbieglegoBezDecyzjiBiezacych(int pRok, DataSet ds)
        {
            String sql;
            // A row is kept when its own due date falls in pRok and the latest due-date year among
            // all rows of its decision is also pRok. Example: a decision with due dates in 2022
            // and 2023 gives its 2023 rows for pRok 2023 and nothing for pRok 2022.
            sql = @"select o.* from FKGruntyOplaty o 
                                inner join FKGruntyRejestr r on r.SySlow = o.SySlow and r.SyKth = o.sykth and r.NumerDecyzji = o.NumerDecyzji 
                                                            and r.StatusDecyzji = 'AA' 
                              where 
                                     (select max(year(TerminZaplaty)) from FKGruntyOplaty o1 
                                           where o1.SySlow=o.SySlow and 
                                                 o1.SyKth=o.sykth and o1.NumerDecyzji=o.NumerDecyzji)=@0
                                     and year(o.TerminZaplaty)=@0";

            // One parameter triple serves both uses of @0 in the query.
            object[] param = new object[] { pRok, System.Data.DbType.Int16, 16 };
            baza.PolDajDS_DA(sql, "FKGruntyOplaty", ds, param);
            ds.Tables["FKGruntyOplaty"].PrimaryKey = new DataColumn[] { ds.Tables["FKGruntyOplaty"].Columns["SySlow"], ds.Tables["FKGruntyOplaty"].Columns["SyKth"], ds.Tables["FKGruntyOplaty"].Columns["NumerDecyzji"], ds.Tables["FKGruntyOplaty"].Columns["RokOplatyOd"] };
            return ds;
        }
         
        #endregion DostepDoBD
    }
}
