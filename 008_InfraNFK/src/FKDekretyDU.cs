/*
 * Reads and writes rows of the FKDekretyDU table, the supplementary data for one side of a posting
 * entry, and converts them to and from objects. The static baza and upr must be set through
 * SetBaza and SetUprawnienia before any other member is used, because every query goes through
 * baza and every write reads upr.Login. Single-row lookups, the existence check, update and delete
 * all pick a row by the same eight key columns, OkresO through SySlow. Fetched rows become objects
 * through DataRow2FKDekretyDU, while DajWszystkoModyfikacja loads every row of one document into a
 * DataSet table instead.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Dane uzupełniające strony dekretu (obiekt ewidencyjny: słownik i analityka strony Wn albo Ma)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDekretyDU
    {
        /// <summary>
        /// The fields from okresO through sySlow are the key used in every where clause, analityka
        /// is the only non-key value the caller supplies, and oper and dataCzas are always filled
        /// on write from upr.Login and the server clock.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public string zStrony;
        public string sySlow;
        public string analityka;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and null until SetBaza runs, so any query before that call
        /// throws.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Shared select prefix; callers append their own " where ..." clause, and the row mapping
        /// reads columns by name, so the column order here carries no meaning.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, SySlow, Analityka, Oper, DataCzas from FKDekretyDU";

        public FKDekretyDU()
        {
        }

        public FKDekretyDU(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, string sySlow, string analityka, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.zStrony = zStrony;
            this.sySlow = sySlow;
            this.analityka = analityka;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Returns the first matching row as an object, or null when the query returns no rows.
        /// </summary>
        public static FKDekretyDU DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, string sySlow)
        {
            // Each parameter is a triple of value, DbType and size: Int16 values have size 2, and
            // string sizes are the length with a floor of 1, so "FV/12" gives 5 while "" or null
            // give 1.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5 and ZStrony=@6 and SySlow=@7", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length), sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length));
            return dt.Rows.Count > 0 ? DataRow2FKDekretyDU(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, string sySlow)
        {
            // True when at least one row matches the eight key values.
            return baza.PolDajInt("select count(*) from FKDekretyDU where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5 and ZStrony=@6 and SySlow=@7", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length), sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length)) > 0;
        }

        /// <summary>
        /// Always returns true once PolBezW returns; it never reports how many rows were inserted.
        /// </summary>
        public bool Dopisz()
        {
            // Oper is taken from upr.Login, whose Length is read, so Login must be non-null;
            // DataCzas is set by the server's GetDate(), not from the dataCzas field.
            baza.PolBezW("insert into FKDekretyDU(OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, SySlow, Analityka, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length),
                sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length),
                analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : Math.Max(1, analityka.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The set list (@0 to @9) and the where clause (@10 to @17) are bound from the same
            // fields, so only the row whose key already equals the object's key is found.
            // Effectively only Analityka, Oper and DataCzas change, and a key can't be moved this
            // way.
            baza.PolBezW("update FKDekretyDU set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, NrPozycjiKs=@4, NrDekretu=@5, ZStrony=@6, SySlow=@7, Analityka=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Rok=@11 and Mies=@12 and DowodNr=@13 and NrPozycjiKs=@14 and NrDekretu=@15 and ZStrony=@16 and SySlow=@17",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length),
                sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length),
                analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : Math.Max(1, analityka.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length),
                sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length));
            // Always true, whether or not any row matched.
            return true;
        }

        public bool Usun()
        {
            // Deletes by the full eight-column key. The return value below is always true, whether
            // or not any row matched.
            baza.PolBezW("delete from FKDekretyDU where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5 and ZStrony=@6 and SySlow=@7", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony ?? (object)DBNull.Value, DbType.AnsiString, zStrony == null ? 1 : Math.Max(1, zStrony.Length), sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length));
            return true;
        }

        public static FKDekretyDU DataRow2FKDekretyDU(DataRow dr)
        {
            // Each column is read only if the row's table has it and it is not DBNull, so rows
            // from narrower selects still map and any absent column leaves its field null.
            FKDekretyDU ob = new FKDekretyDU();
            // Convert.ToInt32 accepts the Int16 values the queries bind, widening them into the
            // int? fields.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("NrPozycjiKs") && !dr.IsNull("NrPozycjiKs")) ob.nrPozycjiKs = Convert.ToInt32(dr["NrPozycjiKs"]);
            if (dr.Table.Columns.Contains("NrDekretu") && !dr.IsNull("NrDekretu")) ob.nrDekretu = Convert.ToInt32(dr["NrDekretu"]);
            if (dr.Table.Columns.Contains("ZStrony") && !dr.IsNull("ZStrony")) ob.zStrony = dr["ZStrony"].ToString();
            if (dr.Table.Columns.Contains("SySlow") && !dr.IsNull("SySlow")) ob.sySlow = dr["SySlow"].ToString();
            if (dr.Table.Columns.Contains("Analityka") && !dr.IsNull("Analityka")) ob.analityka = dr["Analityka"].ToString();
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDekretyDU zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads every side row of the document, matched by period, year, month and document
            // number, into a table named "FKDekretyDU" in ds. Both dowod and dowod.dowodNr must be
            // non-null, because its Length sets the parameter size.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDekretyDU", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }

    }
}
