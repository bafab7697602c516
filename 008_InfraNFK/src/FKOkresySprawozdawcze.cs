/*
 * Maps rows of the FKOkresySprawozdawcze table to objects and back, keyed by the triple OkresO,
 * Rok, Mies, and offers several filtered reads of the periods of one OkresO into DataSets or
 * DataTables. All data access goes through the static baza, and the writes also read the static
 * upr for the operator login, so SetBaza and SetUprawnienia must run before any other member.
 * Single-row reads return a mapped object or null. List reads fill a named table sorted by Rok
 * then Mies. Every write returns true once the database call has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Okres sprawozdawczy (miesiąc) okresu obrachunkowego modułu: 0 - bilans otwarcia, 1-12 - miesiące, 90/91 - zamknięcia; status N (nieotwarty), O (otwarty), Z (zamknięty); operatorzy i daty otwarcia, zamknięcia, ponownego otwarcia i blokady</summary>
    [InitDb]
    [InitUpr]
    public partial class FKOkresySprawozdawcze
    {
        /// <summary>
        /// okresO, rok and mies together are the row key: every where clause, including the one in
        /// Modyfikuj, matches on exactly these three.
        /// </summary>
        public int okresO;
        public int rok;
        public int mies;
        public string symbolModulu;
        public string status;
        public bool? czyPonowneOtwarcie;
        public bool? blokada;
        public string operOtw;
        public DateTime? dataOtw;
        public DateTime? dataOstOper;
        public string operZamkn;
        public DateTime? dataZamkn;
        public string operPonowneOtw;
        public DateTime? dataPonowneOtw;
        public string operBlokada;
        public DateTime? dataBlokada;
        /// <summary>
        /// The writes never store this field: Dopisz and Modyfikuj store the login from upr, and
        /// dataCzas is likewise replaced by the server's GetDate(), so both only carry the values
        /// read from the row.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and static methods and left null until SetBaza runs, so a data
        /// method called first fails with a NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Read only by Dopisz and Modyfikuj, for upr.Login; it must be set and its Login non-null,
        /// because Login.Length is taken as the parameter size.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// A full select with the table name but no where clause; methods append their own filters,
        /// and DajPierwszyOkres depends on the text starting with exactly "select " to inject top
        /// 1.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, SymbolModulu, Status, CzyPonowneOtwarcie, Blokada, OperOtw, DataOtw, DataOstOper, OperZamkn, DataZamkn, OperPonowneOtw, DataPonowneOtw, OperBlokada, DataBlokada, Oper, DataCzas from FKOkresySprawozdawcze";

        public FKOkresySprawozdawcze()
        {
        }

        public FKOkresySprawozdawcze(int okresO, int rok, int mies, string symbolModulu, string status, bool? czyPonowneOtwarcie, bool? blokada, string operOtw, DateTime? dataOtw, DateTime? dataOstOper, string operZamkn, DateTime? dataZamkn, string operPonowneOtw, DateTime? dataPonowneOtw, string operBlokada, DateTime? dataBlokada, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.symbolModulu = symbolModulu;
            this.status = status;
            this.czyPonowneOtwarcie = czyPonowneOtwarcie;
            this.blokada = blokada;
            this.operOtw = operOtw;
            this.dataOtw = dataOtw;
            this.dataOstOper = dataOstOper;
            this.operZamkn = operZamkn;
            this.dataZamkn = dataZamkn;
            this.operPonowneOtw = operPonowneOtw;
            this.dataPonowneOtw = dataPonowneOtw;
            this.operBlokada = operBlokada;
            this.dataBlokada = dataBlokada;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKOkresySprawozdawcze DajObiekt(int? okresO, int? rok, int? mies)
        {
            // Parameters go as triples of value, DbType and size, bound in order to @0, @1 and @2;
            // all three key parts are sent as 16-bit integers.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2);
            // Only the first row is mapped; when nothing is found the result is null rather than
            // an empty object.
            return dt.Rows.Count > 0 ? DataRow2FKOkresySprawozdawcze(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies)
        {
            // Counts instead of loading the row, so callers can test existence without mapping
            // anything.
            return baza.PolDajInt("select count(*) from FKOkresySprawozdawcze where OkresO=@0 and Rok=@1 and Mies=@2", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // Each string is sized by its own length, floored at 1, so "" and null both get size
            // 1; null strings and unset nullable flags and dates are sent as DBNull. The last
            // parameter is upr.Login for Oper, and DataCzas is filled by GetDate() on the server,
            // so the object's oper and dataCzas are never written.
            baza.PolBezW("insert into FKOkresySprawozdawcze(OkresO, Rok, Mies, SymbolModulu, Status, CzyPonowneOtwarcie, Blokada, OperOtw, DataOtw, DataOstOper, OperZamkn, DataZamkn, OperPonowneOtw, DataPonowneOtw, OperBlokada, DataBlokada, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, GetDate())",
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                mies, DbType.Int16, 2,
                symbolModulu ?? (object)DBNull.Value, DbType.AnsiString, symbolModulu == null ? 1 : Math.Max(1, symbolModulu.Length),
                status ?? (object)DBNull.Value, DbType.AnsiString, status == null ? 1 : Math.Max(1, status.Length),
                czyPonowneOtwarcie ?? (object)DBNull.Value, DbType.Boolean, 1,
                blokada ?? (object)DBNull.Value, DbType.Boolean, 1,
                operOtw ?? (object)DBNull.Value, DbType.AnsiString, operOtw == null ? 1 : Math.Max(1, operOtw.Length),
                dataOtw ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataOstOper ?? (object)DBNull.Value, DbType.DateTime, 8,
                operZamkn ?? (object)DBNull.Value, DbType.AnsiString, operZamkn == null ? 1 : Math.Max(1, operZamkn.Length),
                dataZamkn ?? (object)DBNull.Value, DbType.DateTime, 8,
                operPonowneOtw ?? (object)DBNull.Value, DbType.AnsiString, operPonowneOtw == null ? 1 : Math.Max(1, operPonowneOtw.Length),
                dataPonowneOtw ?? (object)DBNull.Value, DbType.DateTime, 8,
                operBlokada ?? (object)DBNull.Value, DbType.AnsiString, operBlokada == null ? 1 : Math.Max(1, operBlokada.Length),
                dataBlokada ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // The result is always true; it does not report how many rows the insert touched.
            return true;
        }

        public bool Modyfikuj()
        {
            // The set list rewrites OkresO, Rok and Mies with the same values the where clause
            // uses, so the key cannot change here. Changing okresO, rok or mies on the object
            // before the call redirects the update to the row with that key. Parameters @17 to @19
            // repeat the key for the where clause.
            baza.PolBezW("update FKOkresySprawozdawcze set OkresO=@0, Rok=@1, Mies=@2, SymbolModulu=@3, Status=@4, CzyPonowneOtwarcie=@5, Blokada=@6, OperOtw=@7, DataOtw=@8, DataOstOper=@9, OperZamkn=@10, DataZamkn=@11, OperPonowneOtw=@12, DataPonowneOtw=@13, OperBlokada=@14, DataBlokada=@15, Oper=@16, DataCzas=GetDate() where OkresO=@17 and Rok=@18 and Mies=@19",
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                mies, DbType.Int16, 2,
                symbolModulu ?? (object)DBNull.Value, DbType.AnsiString, symbolModulu == null ? 1 : Math.Max(1, symbolModulu.Length),
                status ?? (object)DBNull.Value, DbType.AnsiString, status == null ? 1 : Math.Max(1, status.Length),
                czyPonowneOtwarcie ?? (object)DBNull.Value, DbType.Boolean, 1,
                blokada ?? (object)DBNull.Value, DbType.Boolean, 1,
                operOtw ?? (object)DBNull.Value, DbType.AnsiString, operOtw == null ? 1 : Math.Max(1, operOtw.Length),
                dataOtw ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataOstOper ?? (object)DBNull.Value, DbType.DateTime, 8,
                operZamkn ?? (object)DBNull.Value, DbType.AnsiString, operZamkn == null ? 1 : Math.Max(1, operZamkn.Length),
                dataZamkn ?? (object)DBNull.Value, DbType.DateTime, 8,
                operPonowneOtw ?? (object)DBNull.Value, DbType.AnsiString, operPonowneOtw == null ? 1 : Math.Max(1, operPonowneOtw.Length),
                dataPonowneOtw ?? (object)DBNull.Value, DbType.DateTime, 8,
                operBlokada ?? (object)DBNull.Value, DbType.AnsiString, operBlokada == null ? 1 : Math.Max(1, operBlokada.Length),
                dataBlokada ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO, DbType.Int16, 2,
                rok, DbType.Int16, 2,
                mies, DbType.Int16, 2);
            return true;
        }

        public bool Usun()
        {
            // Deletes by the object's current key; only okresO, rok and mies need to be set.
            baza.PolBezW("delete from FKOkresySprawozdawcze where OkresO=@0 and Rok=@1 and Mies=@2", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2);
            return true;
        }

        public static FKOkresySprawozdawcze DataRow2FKOkresySprawozdawcze(DataRow dr)
        {
            // Fields start at their defaults (0 for the ints, null for the rest) and keep them for
            // any column the row lacks or holds as null.
            FKOkresySprawozdawcze ob = new FKOkresySprawozdawcze();
            // The Contains check lets the same mapper take rows from narrower selects, such as the
            // four-column one in DajWszystkoOkresOSkrot.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("SymbolModulu") && !dr.IsNull("SymbolModulu")) ob.symbolModulu = dr["SymbolModulu"].ToString();
            if (dr.Table.Columns.Contains("Status") && !dr.IsNull("Status")) ob.status = dr["Status"].ToString();
            // A null column leaves the flag null rather than false, so callers must tell unset
            // from false.
            if (dr.Table.Columns.Contains("CzyPonowneOtwarcie") && !dr.IsNull("CzyPonowneOtwarcie")) ob.czyPonowneOtwarcie = Convert.ToBoolean(dr["CzyPonowneOtwarcie"]);
            if (dr.Table.Columns.Contains("Blokada") && !dr.IsNull("Blokada")) ob.blokada = Convert.ToBoolean(dr["Blokada"]);
            if (dr.Table.Columns.Contains("OperOtw") && !dr.IsNull("OperOtw")) ob.operOtw = dr["OperOtw"].ToString();
            if (dr.Table.Columns.Contains("DataOtw") && !dr.IsNull("DataOtw")) ob.dataOtw = Convert.ToDateTime(dr["DataOtw"]);
            if (dr.Table.Columns.Contains("DataOstOper") && !dr.IsNull("DataOstOper")) ob.dataOstOper = Convert.ToDateTime(dr["DataOstOper"]);
            if (dr.Table.Columns.Contains("OperZamkn") && !dr.IsNull("OperZamkn")) ob.operZamkn = dr["OperZamkn"].ToString();
            if (dr.Table.Columns.Contains("DataZamkn") && !dr.IsNull("DataZamkn")) ob.dataZamkn = Convert.ToDateTime(dr["DataZamkn"]);
            if (dr.Table.Columns.Contains("OperPonowneOtw") && !dr.IsNull("OperPonowneOtw")) ob.operPonowneOtw = dr["OperPonowneOtw"].ToString();
            if (dr.Table.Columns.Contains("DataPonowneOtw") && !dr.IsNull("DataPonowneOtw")) ob.dataPonowneOtw = Convert.ToDateTime(dr["DataPonowneOtw"]);
            if (dr.Table.Columns.Contains("OperBlokada") && !dr.IsNull("OperBlokada")) ob.operBlokada = dr["OperBlokada"].ToString();
            if (dr.Table.Columns.Contains("DataBlokada") && !dr.IsNull("DataBlokada")) ob.dataBlokada = Convert.ToDateTime(dr["DataBlokada"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }


        /// <summary>Okresy sprawozdawcze okresu obrachunkowego (tabela FKOkresySprawozdawcze zbioru)</summary>
        public static DataSet DajWszystko(DataSet ds, int okresO)
        {
            // Fills the table named FKOkresySprawozdawcze in ds with every period of okresO, month
            // 0 and the closing periods included, in Rok then Mies order.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by Rok, Mies", "FKOkresySprawozdawcze", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>Rok, miesiąc i status okresów sprawozdawczych okresu obrachunkowego do podanej tabeli</summary>
        public static DataTable DajWszystkoOkresOSkrot(int okresO, DataTable dt)
        {
            // The target is addressed through dt.DataSet and dt.TableName, so dt must already
            // belong to a DataSet. The same dt instance is returned, filled with OkresO, Rok, Mies
            // and Status only.
            baza.PolDajDS_DA("select OkresO, Rok, Mies, Status from FKOkresySprawozdawcze where OkresO=@0 order by Rok, Mies", dt.TableName, dt.DataSet, okresO, DbType.Int16, 2);
            return dt;
        }

        /// <summary>Okresy sprawozdawcze okresu, w których funkcje naprawcze mogą działać (nie zamknięte)</summary>
        public static DataTable DajOkresyDoFunkcjiNaprawczych(int okresO, DataTable dt)
        {
            // Only status Z is excluded, so both unopened (N) and open (O) periods come back.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Status<>'Z' order by Rok, Mies", dt.TableName, dt.DataSet, okresO, DbType.Int16, 2);
            return dt;
        }

        /// <summary>Otwarte (status O) okresy sprawozdawcze okresu obrachunkowego do tabeli zbioru</summary>
        public static DataSet DajOkresySprawozdawczeOtwarte(DataSet ds, XInfra.XOkresy okres, string tabela)
        {
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Status='O' order by Rok, Mies", tabela, ds, okres.okresO, DbType.Int16, 2);
        }

        /// <summary>Otwarte miesiące (1-12) okresu obrachunkowego do tabeli zbioru</summary>
        public static DataSet DajOkresySprawozdawczeOtwarteTylkoMiesiace(DataSet ds, XInfra.XOkresy okres, string tabela)
        {
            // The between filter drops month 0 and the closing periods 90 and 91 even when they
            // are open.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Status='O' and Mies between 1 and 12 order by Rok, Mies", tabela, ds, okres.okresO, DbType.Int16, 2);
        }

        /// <summary>
        /// Miesiące (1-12) okresu obrachunkowego wcześniejsze od podanego okresu sprawozdawczego, do tabeli
        /// FKOkresySprawozdawczeWczesniejszeCntrl (wybór miesiąca VAT)
        /// </summary>
        public static DataSet DajOkresySprawozdawczeWczesniejszeOdTylkoMiesieczne(DataSet ds, FKOkresySprawozdawcze okres)
        {
            // Rok<@1 or (Rok=@1 and Mies<@2) orders periods by year, then month. For a period with
            // rok R and mies 3, the result holds months 1 and 2 of R and months 1 to 12 of every
            // earlier year in the same OkresO. The given period itself is never included. @1
            // appears twice in the text but is bound once.
            return baza.PolDajDS_DA("select OkresO, Rok, Mies, Status from FKOkresySprawozdawcze where OkresO=@0 and Mies between 1 and 12 and (Rok<@1 or (Rok=@1 and Mies<@2))" +
                " order by Rok, Mies", "FKOkresySprawozdawczeWczesniejszeCntrl", ds, okres.okresO, DbType.Int16, 2, okres.rok, DbType.Int16, 2, okres.mies, DbType.Int16, 2);
        }

        /// <summary>Okresy sprawozdawcze okresu obrachunkowego, w których są dowody do przeglądania (otwarte i zamknięte, bez nieotwartych)</summary>
        public static DataSet DajWszystkoWyswietlDowod(DataSet ds, XInfra.XOkresy okres)
        {
            // Status<>'N' keeps both open and closed periods and drops only the unopened ones.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Status<>'N' order by Rok, Mies", "FKOkresySprawozdawcze", ds, okres.okresO, DbType.Int16, 2);
        }

        /// <summary>Pierwszy okres sprawozdawczy (najwcześniejszego okresu obrachunkowego) albo null</summary>
        public static FKOkresySprawozdawcze DajPierwszyOkres()
        {
            // Replacing "select " inside kolumny turns the query into select top 1. Ordering by
            // OkresO, Rok, Mies makes that row the earliest period of the lowest OkresO. For
            // example, rows (3, R, 0), (3, R, 1) and (4, …) give the row (3, R, 0).
            DataTable dt = baza.PolDajDT_DA(kolumny.Replace("select ", "select top 1 ") + " order by OkresO, Rok, Mies");
            // An empty table, meaning no periods at all, gives null.
            return dt.Rows.Count > 0 ? DataRow2FKOkresySprawozdawcze(dt.Rows[0]) : null;
        }
    }
}
