/*
 * Reads and writes rows of the KPParNiedziela table, each keyed by the OdDnia date and holding
 * DtPoczN, GodzPoczN, IloscGodzin and the Oper/DataCzas stamp. The static methods query through a
 * shared DostepBd held in a static field, and the instance methods write the object's fields back
 * through the same connection. The login in a shared Uprawnienia becomes the Oper value on insert
 * and update. SetBaza and SetUprawnienia must be called before any query or write, or the static
 * fields are still null. Rows become objects only through DataRow2KPParNiedziela, which DajObiekt,
 * DajObiektDlaDaty and the column search share.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra.XKPSlowniki
{
    [Formy.InitDb]
    [Formy.InitUpr]
    public class KPParNiedziela : IKlasaDziedzinowa
    {
        public Nullable<DateTime> odDnia;
        public Nullable<Int32> dtPoczN;
        public Nullable<Decimal> godzPoczN;
        public Nullable<Decimal> iloscGodzin;
        public String oper;
        public Nullable<DateTime> dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static void SetUprawnienia(Uprawnienia upr1)
        {upr = upr1;}

        public KPParNiedziela(Nullable<DateTime> odDnia, Nullable<Int32> dtPoczN, Nullable<Decimal> godzPoczN, Nullable<Decimal> iloscGodzin, String oper, Nullable<DateTime> dataCzas)
        {
            this.odDnia = odDnia;
            this.dtPoczN = dtPoczN;
            this.godzPoczN = godzPoczN;
            this.iloscGodzin = iloscGodzin;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Starts every field at MinValue, 0 or "" rather than null, so a column that
        /// DataRow2KPParNiedziela fails to parse keeps these values.
        /// </summary>
        public KPParNiedziela()
        {
            odDnia = DateTime.MinValue;
            dtPoczN = 0;
            godzPoczN = 0;
            iloscGodzin = 0;
            oper = "";
            dataCzas = DateTime.MinValue;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select odDnia, dtPoczN, godzPoczN, iloscGodzin, oper, dataCzas from KPParNiedziela"
                            , "KPParNiedziela", ds);
            // Makes OdDnia the table's primary key, so each date may occur only once in the filled
            // DataSet and rows can be found by it.
            ds.Tables["KPParNiedziela"].PrimaryKey = new DataColumn[]{ ds.Tables["KPParNiedziela"].Columns["OdDnia"] };
            return ds;
        }

        public static KPParNiedziela DajObiekt(Nullable<DateTime> odDnia)
        {
            // Parameters are passed as triples of value, DbType and size; a null key goes as
            // DBNull with size 1, a date with size 4. The result is the first matching row, or
            // null when none matches.
            DataTable dt = baza.PolDajDT_DA("select odDnia, dtPoczN, godzPoczN, iloscGodzin, oper, dataCzas from KPParNiedziela where OdDnia=@0"
                , new object[] { (odDnia == null) ? DBNull.Value : (object)odDnia, System.Data.DbType.DateTime, ((odDnia==null)?1:4) }
                );
            KPParNiedziela KPParNiedziela = null;
            if (dt.Rows.Count > 0) KPParNiedziela = KPParNiedziela.DataRow2KPParNiedziela(dt.Rows[0]);
            return KPParNiedziela;
        }

        public static bool CzyIstnieje(Nullable<DateTime> odDnia)
        {
            return baza.PolDajInt("select count(*) from KPParNiedziela where OdDnia=@0",
                new object[] { (odDnia == null) ? DBNull.Value : (object)odDnia, System.Data.DbType.DateTime, ((odDnia == null) ? 1 : 4) }) > 0;
        }

        public bool Dopisz()
        {
            // DataCzas comes from the server's GetDate(), not from the dataCzas field, and Oper is
            // always the current login. The decimals are wrapped in Paczka with 6 and 2, and
            // dtPoczN is bound as Int16 with size 2. Returns true unconditionally.
            baza.PolBezW("insert into KPParNiedziela(OdDnia, DtPoczN, GodzPoczN, IloscGodzin, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
                new object[] { (odDnia == null) ? DBNull.Value : (object)odDnia,   System.Data.DbType.DateTime, ((odDnia == null) ? 1 : 4),
                               (dtPoczN == null) ? DBNull.Value : (object)dtPoczN,  System.Data.DbType.Int16, ((dtPoczN == null) ? 1 : 2),
                               new Paczka((godzPoczN == null) ? DBNull.Value : (object)godzPoczN, 6, 2),   System.Data.DbType.Decimal, 5, 
                               new Paczka((iloscGodzin == null) ? DBNull.Value : (object)iloscGodzin, 6, 2), System.Data.DbType.Decimal, 5,
                               upr.Login,   System.Data.DbType.AnsiString, upr.Login.Length
                }
            );            
            return true;
        }

        public bool Modyfikuj()
        {
            // The same odDnia fills both the SET and the WHERE clause, so this updates the other
            // columns of an existing row but cannot move a row to a different date.
            baza.PolBezW("update KPParNiedziela set OdDnia=@0, DtPoczN=@1, GodzPoczN=@2, IloscGodzin=@3, Oper=@4, DataCzas=GetDate()" +
                " where OdDnia=@5",
                new object[] {  (odDnia == null) ? DBNull.Value : (object)odDnia,   System.Data.DbType.DateTime, ((odDnia == null) ? 1 : 4),
                                (dtPoczN == null) ? DBNull.Value : (object)dtPoczN,  System.Data.DbType.Int16, ((dtPoczN == null) ? 1 : 2),
                                new Paczka((godzPoczN == null) ? DBNull.Value : (object)godzPoczN, 6, 2),   System.Data.DbType.Decimal, 5, 
                                new Paczka((iloscGodzin == null) ? DBNull.Value : (object)iloscGodzin, 6, 2), System.Data.DbType.Decimal, 5, 
                                upr.Login,   System.Data.DbType.AnsiString, upr.Login.Length,
                                (odDnia == null) ? DBNull.Value : (object)odDnia,    System.Data.DbType.DateTime, ((odDnia == null) ? 1 : 4)
                }
            );
            return true;
        }

        public bool Usun()
        {
            // OtworzTransakcje's result decides ownership: only when it is true does this method
            // commit or roll back and close the connection; otherwise those steps are left to the
            // code that holds the transaction.
            baza.OtworzPolaczenie();
            Boolean czyTransakcja = baza.OtworzTransakcje();
            oper = upr.Login;
            dataCzas = System.DateTime.Now;
            try
            {
                // The update runs first so the row carries the current login and a fresh server
                // time just before the delete, inside the same transaction when one was opened
                // here.
                Modyfikuj();
                baza.PolBezW("delete from KPParNiedziela where OdDnia=@0 ",
                new object[] { (odDnia == null) ? DBNull.Value : (object)odDnia, System.Data.DbType.DateTime, ((odDnia == null) ? 1 : 4) }
            );
                if (czyTransakcja) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch (Exception e)
            {
                if (czyTransakcja) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw e;
            }
            return true;
        }

        /// <summary>
        /// A null column gives a null field, while a value that fails to parse is swallowed and
        /// leaves the default from the parameterless constructor, so an unparsable DtPoczN stays 0.
        /// </summary>
        public static KPParNiedziela DataRow2KPParNiedziela(DataRow dr)
        {
            try
            {
                KPParNiedziela KPParNiedziela = new KPParNiedziela();
                try { KPParNiedziela.odDnia = (!dr.IsNull("OdDnia")) ? (Nullable<DateTime>)DateTime.Parse(dr["OdDnia"].ToString()) : null; } catch { }
                try { KPParNiedziela.dtPoczN = (!dr.IsNull("DtPoczN")) ? (Nullable<Int32>)Int32.Parse(dr["DtPoczN"].ToString()) : null; } catch { }
                try { KPParNiedziela.godzPoczN = (!dr.IsNull("GodzPoczN")) ? (Nullable<Decimal>)Decimal.Parse(dr["GodzPoczN"].ToString()) : null; } catch { }
                try { KPParNiedziela.iloscGodzin = (!dr.IsNull("IloscGodzin")) ? (Nullable<Decimal>)Decimal.Parse(dr["IloscGodzin"].ToString()) : null; } catch { }
                try { KPParNiedziela.oper = (dr.IsNull("Oper")) ? null : dr["Oper"].ToString(); } catch { }
                try { KPParNiedziela.dataCzas = (!dr.IsNull("DataCzas")) ? (Nullable<DateTime>)DateTime.Parse(dr["DataCzas"].ToString()) : null; } catch { }
                return KPParNiedziela;
            }
            catch
            {
                return null;
            }
        }

        public static int SzukajPozWDT(KPParNiedziela x, DataTable dt)
        {
            if (x != null)
            {
                int i = 0;
                // Compares the string forms of the dates. A null odDnia gives "" and so matches
                // the first row whose OdDnia is DBNull.
                for (; (i < dt.Rows.Count) && (dt.Rows[i]["OdDnia"].ToString() != x.odDnia.ToString()); i++) ;
                if (i != dt.Rows.Count)
                    return i;
                else
                    return -1; //nie znaleziono
            }
            else
                return -1;
        }

        /// <summary>
        /// Returns the first row whose column, as a string, equals wartKolumny. It returns null
        /// when nothing matches or when the column name is missing, because the resulting exception
        /// is caught.
        /// </summary>
        public static KPParNiedziela SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int i = 0;
                for (; (i < dt.Rows.Count) && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny); i++) ;
                if (i == dt.Rows.Count)
                    return null; //nie znaleziono
                else
                    return DataRow2KPParNiedziela(dt.Rows[i]);
            }
            catch
            {
                return null;
            }
        }

        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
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

        /// <summary>
        /// Returns the parameters in force on a date: the row with the latest OdDnia on or before
        /// that day. The time of day is dropped through data.Date. With rows starting on the 1st
        /// and the 15th, a call for the 10th returns the row from the 1st. It returns null if every
        /// row starts later.
        /// </summary>
        public static Infra.XInfra.XKPSlowniki.KPParNiedziela DajObiektDlaDaty(DateTime data)
        {
            string sql = "SELECT\tTOP(1) *\r\nFROM\tKPParNiedziela\r\nWHERE\tOdDnia <= @0\r\nORDER BY OdDnia DESC";
            Infra.XInfra.XKPSlowniki.KPParNiedziela parametry = null;
            DataTable dt = baza.PolDajDT_DA(sql, new object[] { data.Date, DbType.DateTime, 4 });
            if (dt.Rows.Count > 0) parametry = KPParNiedziela.DataRow2KPParNiedziela(dt.Rows[0]);
            return parametry;
        }

    }
}
