/*
 * Maps one row of table FKDokPozWaluta, the currency part of a document position, to a plain
 * object and back. The static DajObiekt, CzyIstnieje and DajWszystkoModyfikacja read rows through
 * the shared baza. The instance methods Dopisz, Modyfikuj and Usun write the object's current
 * fields. DataRow2FKDokPozWaluta turns each fetched DataRow into an object. Every query binds its
 * values as ordered triples of value, DbType and size, and these line up with the @0, @1 …
 * placeholders in the SQL text. SetBaza and SetUprawnienia must run before any database method,
 * because both static fields are read without a null check.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Walutowa część pozycji dokumentu: kwoty w walucie VAT, w złotych według kursu VAT i według kursu księgi</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokPozWaluta
    {
        /// <summary>
        /// OkresO, Rok, Mies, DowodNr, DokLp and DokLpPoz together form the key that every where
        /// clause filters on. The integer fields are int? here but are bound as Int16, so their
        /// values must fit in -32768..32767 when written.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        public int? dokLpPoz;
        /// <summary>
        /// SyWalVAT, KursJednPrzelVAT, DataKursVAT and KursVAT describe the rate used for the VAT
        /// currency amounts below. KursVAT is a float, so it keeps only about seven significant
        /// digits, unlike the decimal amounts.
        /// </summary>
        public string syWalVAT;
        public int? kursJednPrzelVAT;
        public DateTime? dataKursVAT;
        public float? kursVAT;
        /// <summary>
        /// These are amounts in the VAT currency, and the R variants below form a parallel set
        /// stored in separate columns. Each amount is bound as Decimal with size 17 on write.
        /// </summary>
        public decimal? kwotaPozBruttoWal;
        public decimal? kwotaPozNettoWal;
        public decimal? kwotaPozVATWal;
        public decimal? kwotaPozBruttoRWal;
        public decimal? kwotaPozNettoRWal;
        public decimal? kwotaPozVATRWal;
        /// <summary>
        /// These are złoty amounts at the VAT rate, again with a parallel R set. The VAT column of
        /// this set is named KwotaPozPlnVAT and KwotaPozRPlnVAT, with no VAT infix in the middle.
        /// </summary>
        public decimal? kwotaPozBruttoPlnVAT;
        public decimal? kwotaPozNettoPlnVAT;
        public decimal? kwotaPozPlnVAT;
        public decimal? kwotaPozBruttoRPlnVAT;
        public decimal? kwotaPozNettoRPlnVAT;
        public decimal? kwotaPozRPlnVAT;
        /// <summary>
        /// These are złoty amounts at the book rate. Unlike the two sets above, they have no R
        /// variant.
        /// </summary>
        public decimal? kwotaPozBruttoPlnKsiegi;
        public decimal? kwotaPozNettoPlnKsiegi;
        public decimal? kwotaPozVATPlnKsiegi;
        public string tKursuBankVAT;
        public string kursNzVAT;
        /// <summary>
        /// Dopisz and Modyfikuj never write this field: the Oper column gets upr.Login instead, so
        /// setting oper before saving has no effect on the stored row.
        /// </summary>
        public string oper;
        /// <summary>
        /// This is filled only when a row is read back, because the server sets DataCzas with
        /// GetDate() on every insert and update.
        /// </summary>
        public DateTime? dataCzas;

        /// <summary>
        /// This is shared by every instance and every static query of the class. Calling SetBaza
        /// again switches all later reads and writes to the new object at once.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// This supplies the login stored in Oper. It must be set through SetUprawnienia before any
        /// write, since upr.Login and its Length are read without a check.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// This select prefix is shared by DajObiekt and DajWszystkoModyfikacja, which append their
        /// own where clause after it. DataRow2FKDokPozWaluta reads columns by name, so their order
        /// here does not matter. A column dropped from this list would stay null in every loaded
        /// object.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, SyWalVAT, KursJednPrzelVAT, DataKursVAT, KursVAT, KwotaPozBruttoWal, KwotaPozNettoWal, KwotaPozVATWal, KwotaPozBruttoRWal, KwotaPozNettoRWal, KwotaPozVATRWal, KwotaPozBruttoPlnVAT, KwotaPozNettoPlnVAT, KwotaPozPlnVAT, KwotaPozBruttoRPlnVAT, KwotaPozNettoRPlnVAT, KwotaPozRPlnVAT, KwotaPozBruttoPlnKsiegi, KwotaPozNettoPlnKsiegi, KwotaPozVATPlnKsiegi, TKursuBankVAT, KursNzVAT, Oper, DataCzas from FKDokPozWaluta";

        /// <summary>
        /// Leaves every field null. DataRow2FKDokPozWaluta starts from this and fills only the
        /// columns it finds.
        /// </summary>
        public FKDokPozWaluta()
        {
        }

        /// <summary>
        /// Copies each argument to the field of the same name with no checks. The oper and dataCzas
        /// values are kept in memory only, because the write methods supply their own.
        /// </summary>
        public FKDokPozWaluta(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz, string syWalVAT, int? kursJednPrzelVAT, DateTime? dataKursVAT, float? kursVAT, decimal? kwotaPozBruttoWal, decimal? kwotaPozNettoWal, decimal? kwotaPozVATWal, decimal? kwotaPozBruttoRWal, decimal? kwotaPozNettoRWal, decimal? kwotaPozVATRWal, decimal? kwotaPozBruttoPlnVAT, decimal? kwotaPozNettoPlnVAT, decimal? kwotaPozPlnVAT, decimal? kwotaPozBruttoRPlnVAT, decimal? kwotaPozNettoRPlnVAT, decimal? kwotaPozRPlnVAT, decimal? kwotaPozBruttoPlnKsiegi, decimal? kwotaPozNettoPlnKsiegi, decimal? kwotaPozVATPlnKsiegi, string tKursuBankVAT, string kursNzVAT, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.dokLpPoz = dokLpPoz;
            this.syWalVAT = syWalVAT;
            this.kursJednPrzelVAT = kursJednPrzelVAT;
            this.dataKursVAT = dataKursVAT;
            this.kursVAT = kursVAT;
            this.kwotaPozBruttoWal = kwotaPozBruttoWal;
            this.kwotaPozNettoWal = kwotaPozNettoWal;
            this.kwotaPozVATWal = kwotaPozVATWal;
            this.kwotaPozBruttoRWal = kwotaPozBruttoRWal;
            this.kwotaPozNettoRWal = kwotaPozNettoRWal;
            this.kwotaPozVATRWal = kwotaPozVATRWal;
            this.kwotaPozBruttoPlnVAT = kwotaPozBruttoPlnVAT;
            this.kwotaPozNettoPlnVAT = kwotaPozNettoPlnVAT;
            this.kwotaPozPlnVAT = kwotaPozPlnVAT;
            this.kwotaPozBruttoRPlnVAT = kwotaPozBruttoRPlnVAT;
            this.kwotaPozNettoRPlnVAT = kwotaPozNettoRPlnVAT;
            this.kwotaPozRPlnVAT = kwotaPozRPlnVAT;
            this.kwotaPozBruttoPlnKsiegi = kwotaPozBruttoPlnKsiegi;
            this.kwotaPozNettoPlnKsiegi = kwotaPozNettoPlnKsiegi;
            this.kwotaPozVATPlnKsiegi = kwotaPozVATPlnKsiegi;
            this.tKursuBankVAT = tKursuBankVAT;
            this.kursNzVAT = kursNzVAT;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Loads the single row with the given six-part key, or returns null when none exists. A
        /// null dowodNr is sent as DBNull with size 1. Otherwise the size is the string length with
        /// a floor of one, so "FV/7" is bound with size 4 and an empty string with size 1.
        /// </summary>
        public static FKDokPozWaluta DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz)
        {
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2);
            // Only the first row is used; the full key is expected to match at most one row.
            return dt.Rows.Count > 0 ? DataRow2FKDokPozWaluta(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Counts the rows with the key instead of loading them, and any count above zero gives
        /// true. It takes the same six key values as DajObiekt, bound the same way.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz)
        {
            return baza.PolDajInt("select count(*) from FKDokPozWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKDokPozWaluta(OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, SyWalVAT, KursJednPrzelVAT, DataKursVAT, KursVAT, KwotaPozBruttoWal, KwotaPozNettoWal, KwotaPozVATWal, KwotaPozBruttoRWal, KwotaPozNettoRWal, KwotaPozVATRWal, KwotaPozBruttoPlnVAT, KwotaPozNettoPlnVAT, KwotaPozPlnVAT, KwotaPozBruttoRPlnVAT, KwotaPozNettoRPlnVAT, KwotaPozRPlnVAT, KwotaPozBruttoPlnKsiegi, KwotaPozNettoPlnKsiegi, KwotaPozVATPlnKsiegi, TKursuBankVAT, KursNzVAT, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPoz ?? (object)DBNull.Value, DbType.Int16, 2,
                syWalVAT ?? (object)DBNull.Value, DbType.AnsiString, syWalVAT == null ? 1 : Math.Max(1, syWalVAT.Length),
                kursJednPrzelVAT ?? (object)DBNull.Value, DbType.Int16, 2,
                dataKursVAT ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursVAT ?? (object)DBNull.Value, DbType.Single, 4,
                kwotaPozBruttoWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                tKursuBankVAT ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankVAT == null ? 1 : Math.Max(1, tKursuBankVAT.Length),
                kursNzVAT ?? (object)DBNull.Value, DbType.AnsiString, kursNzVAT == null ? 1 : Math.Max(1, kursNzVAT.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update FKDokPozWaluta set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, DokLpPoz=@5, SyWalVAT=@6, KursJednPrzelVAT=@7, DataKursVAT=@8, KursVAT=@9, KwotaPozBruttoWal=@10, KwotaPozNettoWal=@11, KwotaPozVATWal=@12, KwotaPozBruttoRWal=@13, KwotaPozNettoRWal=@14, KwotaPozVATRWal=@15, KwotaPozBruttoPlnVAT=@16, KwotaPozNettoPlnVAT=@17, KwotaPozPlnVAT=@18, KwotaPozBruttoRPlnVAT=@19, KwotaPozNettoRPlnVAT=@20, KwotaPozRPlnVAT=@21, KwotaPozBruttoPlnKsiegi=@22, KwotaPozNettoPlnKsiegi=@23, KwotaPozVATPlnKsiegi=@24, TKursuBankVAT=@25, KursNzVAT=@26, Oper=@27, DataCzas=GetDate() where OkresO=@28 and Rok=@29 and Mies=@30 and DowodNr=@31 and DokLp=@32 and DokLpPoz=@33",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPoz ?? (object)DBNull.Value, DbType.Int16, 2,
                syWalVAT ?? (object)DBNull.Value, DbType.AnsiString, syWalVAT == null ? 1 : Math.Max(1, syWalVAT.Length),
                kursJednPrzelVAT ?? (object)DBNull.Value, DbType.Int16, 2,
                dataKursVAT ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursVAT ?? (object)DBNull.Value, DbType.Single, 4,
                kwotaPozBruttoWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATRWal ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozRPlnVAT ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozBruttoPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVATPlnKsiegi ?? (object)DBNull.Value, DbType.Decimal, 17,
                tKursuBankVAT ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankVAT == null ? 1 : Math.Max(1, tKursuBankVAT.Length),
                kursNzVAT ?? (object)DBNull.Value, DbType.AnsiString, kursNzVAT == null ? 1 : Math.Max(1, kursNzVAT.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPoz ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Deletes the row that matches the object's current six key fields and ignores all other
        /// fields. It returns true whether or not a row existed.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKDokPozWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Builds an object from any DataRow that uses this table's column names. Each field is set
        /// only if its column exists in the row's table and is not DBNull. Rows from narrower
        /// selects or joins therefore load without error, and their missing values stay null.
        /// </summary>
        public static FKDokPozWaluta DataRow2FKDokPozWaluta(DataRow dr)
        {
            FKDokPozWaluta ob = new FKDokPozWaluta();
            // Convert.ToInt32 widens the small integers read back, which matches the Int16 binding
            // used on write.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("DokLpPoz") && !dr.IsNull("DokLpPoz")) ob.dokLpPoz = Convert.ToInt32(dr["DokLpPoz"]);
            if (dr.Table.Columns.Contains("SyWalVAT") && !dr.IsNull("SyWalVAT")) ob.syWalVAT = dr["SyWalVAT"].ToString();
            if (dr.Table.Columns.Contains("KursJednPrzelVAT") && !dr.IsNull("KursJednPrzelVAT")) ob.kursJednPrzelVAT = Convert.ToInt32(dr["KursJednPrzelVAT"]);
            if (dr.Table.Columns.Contains("DataKursVAT") && !dr.IsNull("DataKursVAT")) ob.dataKursVAT = Convert.ToDateTime(dr["DataKursVAT"]);
            // KursVAT comes back as a float through Convert.ToSingle, so a database value with
            // more precision is rounded here.
            if (dr.Table.Columns.Contains("KursVAT") && !dr.IsNull("KursVAT")) ob.kursVAT = Convert.ToSingle(dr["KursVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoWal") && !dr.IsNull("KwotaPozBruttoWal")) ob.kwotaPozBruttoWal = Convert.ToDecimal(dr["KwotaPozBruttoWal"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoWal") && !dr.IsNull("KwotaPozNettoWal")) ob.kwotaPozNettoWal = Convert.ToDecimal(dr["KwotaPozNettoWal"]);
            if (dr.Table.Columns.Contains("KwotaPozVATWal") && !dr.IsNull("KwotaPozVATWal")) ob.kwotaPozVATWal = Convert.ToDecimal(dr["KwotaPozVATWal"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoRWal") && !dr.IsNull("KwotaPozBruttoRWal")) ob.kwotaPozBruttoRWal = Convert.ToDecimal(dr["KwotaPozBruttoRWal"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoRWal") && !dr.IsNull("KwotaPozNettoRWal")) ob.kwotaPozNettoRWal = Convert.ToDecimal(dr["KwotaPozNettoRWal"]);
            if (dr.Table.Columns.Contains("KwotaPozVATRWal") && !dr.IsNull("KwotaPozVATRWal")) ob.kwotaPozVATRWal = Convert.ToDecimal(dr["KwotaPozVATRWal"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoPlnVAT") && !dr.IsNull("KwotaPozBruttoPlnVAT")) ob.kwotaPozBruttoPlnVAT = Convert.ToDecimal(dr["KwotaPozBruttoPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoPlnVAT") && !dr.IsNull("KwotaPozNettoPlnVAT")) ob.kwotaPozNettoPlnVAT = Convert.ToDecimal(dr["KwotaPozNettoPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozPlnVAT") && !dr.IsNull("KwotaPozPlnVAT")) ob.kwotaPozPlnVAT = Convert.ToDecimal(dr["KwotaPozPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoRPlnVAT") && !dr.IsNull("KwotaPozBruttoRPlnVAT")) ob.kwotaPozBruttoRPlnVAT = Convert.ToDecimal(dr["KwotaPozBruttoRPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoRPlnVAT") && !dr.IsNull("KwotaPozNettoRPlnVAT")) ob.kwotaPozNettoRPlnVAT = Convert.ToDecimal(dr["KwotaPozNettoRPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozRPlnVAT") && !dr.IsNull("KwotaPozRPlnVAT")) ob.kwotaPozRPlnVAT = Convert.ToDecimal(dr["KwotaPozRPlnVAT"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoPlnKsiegi") && !dr.IsNull("KwotaPozBruttoPlnKsiegi")) ob.kwotaPozBruttoPlnKsiegi = Convert.ToDecimal(dr["KwotaPozBruttoPlnKsiegi"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoPlnKsiegi") && !dr.IsNull("KwotaPozNettoPlnKsiegi")) ob.kwotaPozNettoPlnKsiegi = Convert.ToDecimal(dr["KwotaPozNettoPlnKsiegi"]);
            if (dr.Table.Columns.Contains("KwotaPozVATPlnKsiegi") && !dr.IsNull("KwotaPozVATPlnKsiegi")) ob.kwotaPozVATPlnKsiegi = Convert.ToDecimal(dr["KwotaPozVATPlnKsiegi"]);
            if (dr.Table.Columns.Contains("TKursuBankVAT") && !dr.IsNull("TKursuBankVAT")) ob.tKursuBankVAT = dr["TKursuBankVAT"].ToString();
            if (dr.Table.Columns.Contains("KursNzVAT") && !dr.IsNull("KursNzVAT")) ob.kursNzVAT = dr["KursNzVAT"].ToString();
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            // DataCzas reflects the server time of the last Dopisz or Modyfikuj, not any value set
            // on the client.
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokPozWaluta zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Fills the table named FKDokPozWaluta inside ds with every currency position of one
            // document. It matches only the first four key parts, so all DokLp and DokLpPoz values
            // are included. dowod.dowodNr must not be null, since its Length is read directly.
            // Here the size is the exact length, without the floor of one used elsewhere.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokPozWaluta", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }

    }
}
