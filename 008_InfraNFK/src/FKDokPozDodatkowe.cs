/*
 * Maps rows of FKDokPozDodatkowe, extra coded amounts attached to a document of a dowód, to
 * objects and back. A row is identified by okresO, rok, mies, dowodNr, dokLp and dokLpPozDod, and
 * every single-row method selects by all six. DajWszystkoModyfikacja loads all rows of a dowód at
 * once. SetBaza and SetUprawnienia must run first, since queries use the static baza and writes
 * stamp upr.Login. Parameters go to baza as inline value, DbType and size triples, and
 * DataRow2FKDokPozDodatkowe maps back only the columns a row contains.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Dodatkowa kwota dokumentu dowodu (kwota z kodem, klasyfikacja pozycji)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokPozDodatkowe
    {
        /// <summary>
        /// okresO through dokLpPozDod form the six-part key. Every part except dowodNr travels as
        /// Int16 with size 2.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        public int? dokLpPozDod;
        public string syKlasyfPoz;
        public string rdRejestru;
        /// <summary>
        /// Written as Decimal with size 17 and paired with kwotaKod. The class stores both as given
        /// and never checks or derives either.
        /// </summary>
        public decimal? kwota;
        public string kwotaKod;
        /// <summary>
        /// Every insert and update replaces this with upr.Login and dataCzas with the server's
        /// GetDate().
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Static and null until SetBaza runs, so every query before that throws
        /// NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// DataRow2FKDokPozDodatkowe reads these columns by name, so their order does not matter.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, DokLpPozDod, SyKlasyfPoz, RdRejestru, Kwota, KwotaKod, Oper, DataCzas from FKDokPozDodatkowe";

        /// <summary>
        /// Leaves every field null. DataRow2FKDokPozDodatkowe starts from this.
        /// </summary>
        public FKDokPozDodatkowe()
        {
        }

        /// <summary>
        /// Copies each argument to the field of the same name without checks.
        /// </summary>
        public FKDokPozDodatkowe(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPozDod, string syKlasyfPoz, string rdRejestru, decimal? kwota, string kwotaKod, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.dokLpPozDod = dokLpPozDod;
            this.syKlasyfPoz = syKlasyfPoz;
            this.rdRejestru = rdRejestru;
            this.kwota = kwota;
            this.kwotaKod = kwotaKod;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDokPozDodatkowe DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPozDod)
        {
            // A null dowodNr becomes DBNull.Value with size 1 and then matches no row. Other key
            // parts are passed as they stand, and no match gives null.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPozDod=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPozDod, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDokPozDodatkowe(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPozDod)
        {
            // Uses the same key and parameters as DajObiekt but only counts; any count above zero
            // gives true.
            return baza.PolDajInt("select count(*) from FKDokPozDodatkowe where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPozDod=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPozDod, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // @0..@9 come from the fields, @10 is the login, and DataCzas is set by the server.
            // Nulls become DBNull.Value, and an empty kwotaKod is still sent with size 1 because
            // of Math.Max(1, 0).
            baza.PolBezW("insert into FKDokPozDodatkowe(OkresO, Rok, Mies, DowodNr, DokLp, DokLpPozDod, SyKlasyfPoz, RdRejestru, Kwota, KwotaKod, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPozDod ?? (object)DBNull.Value, DbType.Int16, 2,
                syKlasyfPoz ?? (object)DBNull.Value, DbType.AnsiString, syKlasyfPoz == null ? 1 : Math.Max(1, syKlasyfPoz.Length),
                rdRejestru ?? (object)DBNull.Value, DbType.AnsiString, rdRejestru == null ? 1 : Math.Max(1, rdRejestru.Length),
                kwota ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaKod ?? (object)DBNull.Value, DbType.AnsiString, kwotaKod == null ? 1 : Math.Max(1, kwotaKod.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Always true, so it carries no outcome of the insert.
            return true;
        }

        public bool Modyfikuj()
        {
            // The key goes into both the set list and the where clause (@11..@16) from the same
            // fields. Changing a key field on the object therefore targets the row with the new
            // key instead of moving the old one.
            baza.PolBezW("update FKDokPozDodatkowe set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, DokLpPozDod=@5, SyKlasyfPoz=@6, RdRejestru=@7, Kwota=@8, KwotaKod=@9, Oper=@10, DataCzas=GetDate() where OkresO=@11 and Rok=@12 and Mies=@13 and DowodNr=@14 and DokLp=@15 and DokLpPozDod=@16",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPozDod ?? (object)DBNull.Value, DbType.Int16, 2,
                syKlasyfPoz ?? (object)DBNull.Value, DbType.AnsiString, syKlasyfPoz == null ? 1 : Math.Max(1, syKlasyfPoz.Length),
                rdRejestru ?? (object)DBNull.Value, DbType.AnsiString, rdRejestru == null ? 1 : Math.Max(1, rdRejestru.Length),
                kwota ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaKod ?? (object)DBNull.Value, DbType.AnsiString, kwotaKod == null ? 1 : Math.Max(1, kwotaKod.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPozDod ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        public bool Usun()
        {
            // Removes only the row with this key. Other rows of the document keep their
            // dokLpPozDod, so gaps can appear.
            baza.PolBezW("delete from FKDokPozDodatkowe where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPozDod=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPozDod, DbType.Int16, 2);
            return true;
        }

        public static FKDokPozDodatkowe DataRow2FKDokPozDodatkowe(DataRow dr)
        {
            // A column is copied only if the row has it and it is not DBNull; otherwise the field
            // stays null.
            FKDokPozDodatkowe ob = new FKDokPozDodatkowe();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("DokLpPozDod") && !dr.IsNull("DokLpPozDod")) ob.dokLpPozDod = Convert.ToInt32(dr["DokLpPozDod"]);
            if (dr.Table.Columns.Contains("SyKlasyfPoz") && !dr.IsNull("SyKlasyfPoz")) ob.syKlasyfPoz = dr["SyKlasyfPoz"].ToString();
            if (dr.Table.Columns.Contains("RdRejestru") && !dr.IsNull("RdRejestru")) ob.rdRejestru = dr["RdRejestru"].ToString();
            // Convert.ToDecimal accepts any numeric type the provider returns for Kwota.
            if (dr.Table.Columns.Contains("Kwota") && !dr.IsNull("Kwota")) ob.kwota = Convert.ToDecimal(dr["Kwota"]);
            if (dr.Table.Columns.Contains("KwotaKod") && !dr.IsNull("KwotaKod")) ob.kwotaKod = dr["KwotaKod"].ToString();
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokPozDodatkowe zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads all rows of every document of the dowód, with no DokLp filter, into table
            // "FKDokPozDodatkowe" of ds. dowod.dowodNr must not be null, because its Length sizes
            // the parameter.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokPozDodatkowe", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }

    }
}
