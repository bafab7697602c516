/*
 * Maps rows of the XSlowSO table, keyed by SySlow, OkresO and Kod, onto objects and DataSets, and
 * writes them back with insert, update and delete statements. All queries go through the static
 * baza, and the static upr supplies the login stamped into Oper. Both are shared by every instance
 * and must be set through SetBaza and SetUprawnienia before any other member runs. Each SQL
 * parameter is passed as a value, DbType and size triple, with nulls sent as DBNull and size 1.
 * Usun opens a transaction and calls Modyfikuj inside it, while the I_ methods resolve string keys
 * against the firm's current period.
 */
using System;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using System.Data;
using Infra.Bazy;
using Infra.XInfra.Refleksja;
using Infra.XInfra;

namespace Infra.XInfra
{
    [Formy.InitDb, Formy.InitUpr]
    public class XSlowSO : IKlasaDziedzinowa, IDajWszystko, INazwaPelna, INazwaSkr
    {
        //tworzenie prywatnego czlonka typu DostepBd na potrzeby wykonywania zapytan
        private static DostepBd baza;
        /// <summary>
        /// Its Login is read without a null check, so a missing SetUprawnienia call makes every
        /// write throw NullReferenceException.
        /// </summary>
        private static Uprawnienia upr;

        public string sySlow;
        /// <summary>
        /// Part of the key; every query binds it as DbType.Int16 with size 2, although the field is
        /// an int.
        /// </summary>
        public int? okresO;
        public string kod;
        public string nazwaSkr;
        public string opis;
        public bool? wirtualny;
        /// <summary>
        /// Writes ignore this field: inserts and updates take Oper from upr.Login and DataCzas from
        /// the server's GetDate().
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Must run before any static query, since every data method dereferences baza without a
        /// check.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public XSlowSO(string sySlow, int? okresO, string kod, string nazwaSkr, string opis, bool? wirtualny, string oper, DateTime? dataCzas)
        {
            this.sySlow = sySlow;
            this.okresO = okresO;
            this.kod = kod;
            this.nazwaSkr = nazwaSkr;
            this.opis = opis;
            this.wirtualny = wirtualny;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Used by DataRow2XSlowSO, which then fills the fields one by one.
        /// </summary>
        public XSlowSO() { }

        /// <summary>
        /// Loads every row of every period into the table "XSlowSO" of ds. The primary key is
        /// looked up as "SySlow", although the query selects "sySlow"; this works because
        /// DataColumnCollection falls back to a case-insensitive name match.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select sySlow, okresO, kod, nazwaSkr, opis, wirtualny, oper, dataCzas from XSlowSO", "XSlowSO", ds);
            ds.Tables["XSlowSO"].PrimaryKey = new DataColumn[] { ds.Tables["XSlowSO"].Columns["SySlow"],ds.Tables["XSlowSO"].Columns["OkresO"],ds.Tables["XSlowSO"].Columns["Kod"] };
            return ds;
        }

        /// <summary>
        /// Returns the first row matching all three key parts, mapped through DataRow2XSlowSO, or
        /// null when nothing matches.
        /// </summary>
        public static XSlowSO DajObiekt(string sySlow, int? okresO, string kod)
        {
            DataTable dt = baza.PolDajDT_DA("select sySlow, okresO, kod, nazwaSkr, opis, wirtualny, oper, dataCzas from XSlowSO where SySlow=@0 AND OkresO=@1 AND Kod=@2", (object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length);
            XSlowSO x = null; if (dt.Rows.Count > 0) x = DataRow2XSlowSO(dt.Rows[0]);
            return x;
        }

        /// <summary>
        /// True when the count of rows with this exact key is at least one.
        /// </summary>
        public static bool CzyIstnieje(string sySlow, int? okresO, string kod)
        {
            return baza.PolDajInt("select count(*) from XSlowSO where SySlow=@0 AND OkresO=@1 AND Kod=@2", (object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length) > 0;
        }

        /// <summary>
        /// Inserts the current field values, stamping the current login and server time. It returns
        /// true whenever PolBezW returns.
        /// </summary>
        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlowSO(SySlow, OkresO, Kod, NazwaSkr, Opis, Wirtualny, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())", (object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length,(object) nazwaSkr ?? DBNull.Value,System.Data.DbType.AnsiString,(nazwaSkr == null) ? 1 : nazwaSkr.Length,(object) opis ?? DBNull.Value,System.Data.DbType.AnsiString,(opis == null) ? 1 : opis.Length,(!wirtualny.HasValue) ? DBNull.Value : (object) wirtualny,System.Data.DbType.Boolean,(!wirtualny.HasValue) ? 1 : 1,upr.Login,System.Data.DbType.AnsiString,upr.Login.Length);
            return true;
        }

        /// <summary>
        /// Sets Oper and DataCzas, runs Modyfikuj so the row is first updated under the current
        /// login, then deletes it in the same transaction. Commit, rollback and closing happen only
        /// when OtworzTransakcje returned true, so when it returns false the caller keeps control
        /// of the transaction.
        /// </summary>
        public bool Usun(XOkresy okres)
        {
            baza.OtworzPolaczenie();
            Boolean t = baza.OtworzTransakcje();
            oper = upr.Login; dataCzas = DateTime.Now;
            try
            {
                // The connection is already open here, so Modyfikuj opens and commits its own
                // transaction only if CzyOtwarta still reports false.
                this.Modyfikuj(okres);
                baza.PolBezW("delete from XSlowSO where SySlow=@0 and OkresO=@1 and Kod=@2 ", (object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length);
                if (t) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            } catch (Exception e) { if (t) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); } throw e; }
            return true;
        }

        /// <summary>
        /// Each column is read in its own try block, so a missing or unparsable column leaves that
        /// field null while the others are still filled. Values are converted through their string
        /// form, for example an OkresO of 7 goes "7" → int.Parse → 7, and Wirtualny goes "True" →
        /// bool.Parse → true.
        /// </summary>
        public static XSlowSO DataRow2XSlowSO(DataRow dr)
        {
            try
            {
                XSlowSO x = new XSlowSO();
                try { x.sySlow = (dr.IsNull("SySlow")) ? (string) null : dr["SySlow"].ToString(); } catch { }
                try { x.okresO = (!dr.IsNull("OkresO")) ? int.Parse(dr["OkresO"].ToString()) : (int?) null; } catch { }
                try { x.kod = (dr.IsNull("Kod")) ? (string) null : dr["Kod"].ToString(); } catch { }
                try { x.nazwaSkr = (dr.IsNull("NazwaSkr")) ? (string) null : dr["NazwaSkr"].ToString(); } catch { }
                try { x.opis = (dr.IsNull("Opis")) ? (string) null : dr["Opis"].ToString(); } catch { }
                try { x.wirtualny = (!dr.IsNull("Wirtualny")) ? bool.Parse(dr["Wirtualny"].ToString()) : (bool?) null; } catch { }
                try { x.oper = (dr.IsNull("Oper")) ? (string) null : dr["Oper"].ToString(); } catch { }
                try { x.dataCzas = (!dr.IsNull("DataCzas")) ? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?) null; } catch { }
                return x;
            }
            catch { return null; }
        }

        /// <summary>
        /// Linear scan comparing the string forms of the three key columns and returning the first
        /// matching index, or -1 when there is no match or x is null. A null okresO prints as "",
        /// the same as DBNull.ToString(), so it matches a row whose OkresO is null.
        /// </summary>
        public static int SzukajPozWDT(XSlowSO x, DataTable dt)
        {
            if (x != null) {
                int i = 0; while (i < dt.Rows.Count && ((dt.Rows[i]["SySlow"].ToString() != x.sySlow.ToString() || dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString()) || dt.Rows[i]["Kod"].ToString() != x.kod.ToString())) i++;
                return (i != dt.Rows.Count) ? i : -1;
            } else return -1;
        }

        /// <summary>
        /// Returns the first row whose named column, as a string, equals wartKolumny. Any
        /// exception, such as an unknown column name, yields null just like no match.
        /// </summary>
        public static XSlowSO SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int i = 0; while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
                if (i == dt.Rows.Count) return null; else return DataRow2XSlowSO(dt.Rows[i]);
            }
            catch { return null; }
        }

        /// <summary>
        /// The key has the form "kod\nsySlow": for "A1\nS", kod is "A1" and sySlow is "S". The
        /// period comes from CntrlXOkresy.DajOkresFirmy(). A key without a newline throws
        /// IndexOutOfRangeException.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            string[] czesci = klucz.Split('\n');
            return DajObiekt(czesci[1], CntrlXOkresy.DajOkresFirmy().okresO, czesci[0]);
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            string[] czesci = klucz.Split('\n');
            return CzyIstnieje(czesci[1], CntrlXOkresy.DajOkresFirmy().okresO, czesci[0]);
        }        

        /// <summary>
        /// Returns "" rather than null when the key does not resolve to a row.
        /// </summary>
        public string I_PobierzOpis(string klucz)
        {
            string[] czesci = klucz.Split('\n');
            XSlowSO x = DajObiekt(czesci[1], CntrlXOkresy.DajOkresFirmy().okresO, czesci[0]);
            return (x == null) ? "" : x.nazwaSkr;
        }

        /// <summary>
        /// Returns only kod, not the "kod\nsySlow" form the I_ lookups expect.
        /// </summary>
        public string I_DajKlucz()
        {
            return this.kod;
        }

        /// <summary>
        /// The key columns are set to the same values used in the WHERE clause, so this rewrites
        /// every other column but cannot move a row to a new key. A transaction is started here
        /// only when none is open.
        /// </summary>
        public bool Modyfikuj(XOkresy okres)
        {
            bool transakcja = false;
            try
            {
                // sprawdzanie transakcji
                if (!baza.CzyOtwarta())
                {
                    baza.OtworzPolaczenie();
                    baza.OtworzTransakcje();
                    transakcja = true;
                }
                baza.PolBezW("update XSlowSO set SySlow=@0, OkresO=@1, Kod=@2, NazwaSkr=@3, Opis=@4, Wirtualny=@5, Oper=@6, DataCzas=GetDate() where SySlow=@7 and OkresO=@8 and Kod=@9", (object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length,(object) nazwaSkr ?? DBNull.Value,System.Data.DbType.AnsiString,(nazwaSkr == null) ? 1 : nazwaSkr.Length,(object) opis ?? DBNull.Value,System.Data.DbType.AnsiString,(opis == null) ? 1 : opis.Length,(!wirtualny.HasValue) ? DBNull.Value : (object) wirtualny,System.Data.DbType.Boolean,(!wirtualny.HasValue) ? 1 : 1,upr.Login,System.Data.DbType.AnsiString,upr.Login.Length,(object) sySlow ?? DBNull.Value,System.Data.DbType.AnsiString,(sySlow == null) ? 1 : sySlow.Length,(!okresO.HasValue) ? DBNull.Value : (object) okresO,System.Data.DbType.Int16,(!okresO.HasValue) ? 1 : 2,(object) kod ?? DBNull.Value,System.Data.DbType.AnsiString,(kod == null) ? 1 : kod.Length);   
                CntrlRefleksja rc = new CntrlRefleksja(upr, okres);
                // The optional parameter is compared with true.ToString(), which is "True", so any
                // other value or a missing parameter skips the name propagation.
                Standardy.IParametr par5 = rc.DajParametrFK("05AktTPK");

                if (par5 != null && par5.DajWartosc() == true.ToString())
                    XTPKOpis.AktualizujNazweAnalityki(okres.okresO, sySlow, kod, DajNazweSkr(), DajNazwePelna());

		        if (transakcja == true)
                {
                    // Commit and rollback go through upr.DajDostepBd(), while the statements above
                    // go through baza.
                    upr.DajDostepBd().ZamknijTransakcje(true);
                    upr.DajDostepBd().ZamknijPolaczenie();
                }
                // zwraca informacje o powodzeniu transakcji
                return true;
            }
            // obsluga bledow
            catch (Exception e)
            {
                //jesli stworzono transakcje, to ja zamykamy w przypadku bledu
                if (transakcja == true)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();
                }
                throw e;
            }
        }

        /// <summary>
        /// Returns Kod and NazwaSkr aliased as Nazwa into table "Elementy" for one period and
        /// sySlow. A null sySlow throws on .Length before any query runs.
        /// </summary>
        public static DataSet DajOpisyElementowDlaModelu(int okresO, string sySlow, DataSet ds)
        {
            baza.PolDajDS_DA("SELECT Kod, NazwaSkr Nazwa FROM XSlowSO WHERE okresO = @0 AND SySlow = @1", "Elementy", ds, okresO, DbType.Int16, 2, sySlow, DbType.AnsiString, sySlow.Length);
            return ds;
        }

        /// <summary>
        /// Same shape as DajOpisyElementowDlaModelu, narrowed to one kod. A null kod or sySlow
        /// throws on .Length.
        /// </summary>
        public static DataSet DajOpisElementuDlaModelu(int okresO, string sySlow,string kod, DataSet ds)
        {
            baza.PolDajDS_DA("SELECT Kod, NazwaSkr Nazwa FROM XSlowSO WHERE okresO = @0 AND Kod = @1 AND SySlow=@2",
                "Elementy", ds, okresO, DbType.Int16, 2, kod, DbType.AnsiString, kod.Length,sySlow,DbType.AnsiString,sySlow.Length);
            return ds;
        }

        /// <summary>
        /// Selects without the Wirtualny column, then sets the same three-column primary key as
        /// DajWszystko.
        /// </summary>
        public static DataSet DajWszystkoDlaOkresuISySlow(DataSet ds, int okresO, string sySlow)
        {
            baza.PolDajDS_DA("SELECT sySlow, okresO, kod, nazwaSkr, opis, oper, dataCzas FROM XSlowSO WHERE okresO = @0 AND SySlow=@1", "XSlowSO", ds, okresO, System.Data.DbType.Int16, 2,sySlow, System.Data.DbType.AnsiString, sySlow.Length);
            ds.Tables["XSlowSO"].PrimaryKey = new DataColumn[] { ds.Tables["XSlowSO"].Columns["SySlow"], ds.Tables["XSlowSO"].Columns["OkresO"], ds.Tables["XSlowSO"].Columns["Kod"] };
            return ds;
        }

        /// <summary>
        /// Only codes made entirely of digits count: '' is excluded, and '%[^0-9]%' excludes any
        /// code containing a non-digit. With a max of 41 the result is 42. If the query or
        /// int.Parse fails, for example when no numeric code exists, kod stays 0 and 1 is returned.
        /// </summary>
        public static int DajNumerKolejny(int okresO, string sySlow)
        {
            int kod = 0;
            try
            {
                kod = int.Parse(baza.PolDajStr("Select max(cast(kod as int)) from XSlowSO where okresO=@0 and SySlow=@1 and kod <> '' and kod not like '%[^0-9]%'", okresO, System.Data.DbType.Int16, 2, sySlow, System.Data.DbType.AnsiString, sySlow.Length));
            }
            catch (Exception) { }
            kod = kod + 1;
            return kod;
        }
        
        public static int KopiujTabeleDoNowegoOkresu(Uprawnienia upr, int okres, int popOkres)
        {
            System.Text.StringBuilder zSQL = new System.Text.StringBuilder();

            zSQL.Append("INSERT INTO XSlowSO(SySlow, OkresO, Kod, NazwaSkr, Opis, Oper, DataCzas)")
		            .Append(" SELECT t1.SySlow, @0, t1.Kod, t1.NazwaSkr, t1.Opis, @1, GETDATE()")
		            .Append(" FROM XSlowSO t1 LEFT OUTER JOIN XSlowSO t2 ON t1.OkresO = @2 AND t2.OkresO = @0 AND t1.SySlow = t2.SySlow AND t1.Kod = t2.Kod")
		            .Append(" WHERE t1.OkresO = @2 AND t2.OkresO IS NULL")
                    .Append(";SELECT @@ROWCOUNT");

            return baza.PolDajInt(zSQL.ToString(), okres, System.Data.DbType.Int16, 2, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, popOkres, System.Data.DbType.Int16, 2);
        }

        /// <summary>
        /// Same anti-join copy as KopiujTabeleDoNowegoOkresu, but it also copies Wirtualny, binds
        /// the periods as Int32 and uses the static upr. It returns nothing.
        /// </summary>
        public static void KopiujWartosciZOkresuO(int okresOZrodlo, int okresOCel)
        {
            string insert = "INSERT INTO XSlowSO"
                                + " (SySlow, OkresO, Kod, NazwaSkr, Opis, Wirtualny, Oper, DataCzas)"
                            + "\r\n"
                            + "SELECT"
                        + "\tsoZrodlo.SySlow, @0, soZrodlo.Kod, soZrodlo.NazwaSkr, soZrodlo.Opis, soZrodlo.Wirtualny, @1, GETDATE()"
                            + "\r\n"
                            + "FROM"
                        + "\tXSlowSO soZrodlo"
                        + "\r\n"
                            + "LEFT OUTER JOIN XSlowSO soCel"
                        + "\r\n"
                        + "\tON\tsoZrodlo.SySlow = soCel.SySlow"
                        + "\r\n"
                        + "\tAND soZrodlo.Kod = soCel.Kod"
                        + "\r\n"
                        + "\tAND soCel.OkresO = @0"
                            + "\r\n"
                        + "WHERE"
                    + "\tsoZrodlo.OkresO = @2"
                        + "\r\n"
                    + "\tAND"
                + "\tsoCel.Kod IS NULL";

            baza.PolBezW(insert,
                okresOCel, DbType.Int32, 4
                , upr.Login, DbType.AnsiString, upr.Login.Length
                , okresOZrodlo, DbType.Int32, 4
            );
        }

        #region IDajWszystko Members

        /// <summary>
        /// Defaults the period to the firm's current one from CntrlXOkresy.
        /// </summary>
        public DataSet DajWszystkoOkresO(DataSet ds, string sySlow)
        {
            return DajWszystkoOkresO(ds, sySlow, CntrlXOkresy.DajOkresFirmy().okresO);
        }
        public DataSet DajWszystkoOkresO(DataSet ds, string sySlow, int okresO)
        {
            return DajWszystkoDlaOkresuISySlow(ds, okresO, sySlow);
        }

        #endregion

        #region INazwaPelna Members

        /// <summary>
        /// Returns nazwaSkr, the same value as DajNazweSkr, so Modyfikuj passes identical short and
        /// full names to AktualizujNazweAnalityki.
        /// </summary>
        public string DajNazwePelna()
        {
            return this.nazwaSkr;
        }

        #endregion

        #region INazwaSkr Members

        public string DajNazweSkr()
        {
            return this.nazwaSkr;
        }

        #endregion
    }
}
