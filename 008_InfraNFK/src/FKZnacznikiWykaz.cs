/*
 * Loads the markers of one period, or of one group within it, into a DataSet table named
 * FKZnacznikiWykaz, inserts a marker row, and maps a DataRow back to an object. Both queries share
 * the kolumny list, so every result has the same shape. SetBaza and SetUprawnienia must run before
 * use, because Dopisz reads the login from the Uprawnienia.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Wykaz znaczników dokumentów okresu obrachunkowego: grupa (np. PROC_Z - procedury zakupu), symbol, nazwa, znacznik archiwalny</summary>
    [InitDb]
    [InitUpr]
    public class FKZnacznikiWykaz
    {
        public int? okresO;
        public string znacznikiGrupa;
        public string znacznikiSymb;
        public string znacznikiSymbNz;
        public bool? archiwum;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        const string kolumny = "select OkresO, ZnacznikiGrupa, ZnacznikiSymb, ZnacznikiSymbNz, Archiwum, Oper, DataCzas from FKZnacznikiWykaz";

        /// <summary>Znaczniki okresu do tabeli FKZnacznikiWykaz zbioru</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Sorts by group, then by symbol within the group.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by ZnacznikiGrupa, ZnacznikiSymb", "FKZnacznikiWykaz", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>Znaczniki grupy w okresie do tabeli FKZnacznikiWykaz zbioru</summary>
        public static DataSet DajWszystkoOkresOGrupa(DataSet ds, int okresO, string znacznikiGrupa)
        {
            // znacznikiGrupa must not be null, because its Length is read to size the parameter
            // before the query runs. An empty group is sent with size 1.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and ZnacznikiGrupa=@1 order by ZnacznikiSymb", "FKZnacznikiWykaz", ds,
                okresO, DbType.Int16, 2, znacznikiGrupa, DbType.AnsiString, Math.Max(1, znacznikiGrupa.Length));
        }

        public bool Dopisz()
        {
            // A null group or symbol is written as an empty string, a null name as NULL and a null
            // archiwum as false. Oper is always the current login and DataCzas the server's
            // GetDate, whatever the oper and dataCzas fields hold.
            baza.PolBezW("insert into FKZnacznikiWykaz(OkresO, ZnacznikiGrupa, ZnacznikiSymb, ZnacznikiSymbNz, Archiwum, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                znacznikiGrupa ?? "", DbType.AnsiString, Math.Max(1, (znacznikiGrupa ?? "").Length),
                znacznikiSymb ?? "", DbType.AnsiString, Math.Max(1, (znacznikiSymb ?? "").Length),
                znacznikiSymbNz ?? (object)DBNull.Value, DbType.AnsiString, Math.Max(1, (znacznikiSymbNz ?? "").Length),
                archiwum ?? false, DbType.Boolean, 1,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public static FKZnacznikiWykaz DataRow2FKZnacznikiWykaz(DataRow dr)
        {
            FKZnacznikiWykaz ob = new FKZnacznikiWykaz();
            // OkresO, ZnacznikiGrupa and ZnacznikiSymb are read without checking that the column
            // exists, so the row must have them, since IsNull throws ArgumentException for an
            // unknown column. The remaining columns are optional.
            if (!dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (!dr.IsNull("ZnacznikiGrupa")) ob.znacznikiGrupa = dr["ZnacznikiGrupa"].ToString();
            if (!dr.IsNull("ZnacznikiSymb")) ob.znacznikiSymb = dr["ZnacznikiSymb"].ToString();
            if (dr.Table.Columns.Contains("ZnacznikiSymbNz") && !dr.IsNull("ZnacznikiSymbNz")) ob.znacznikiSymbNz = dr["ZnacznikiSymbNz"].ToString();
            if (dr.Table.Columns.Contains("Archiwum") && !dr.IsNull("Archiwum")) ob.archiwum = Convert.ToBoolean(dr["Archiwum"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }
    }
}
