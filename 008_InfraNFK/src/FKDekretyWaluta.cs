/*
 * Maps FKDekretyWaluta rows, the currency side of a decree, to objects and back. A row is
 * identified by the decree's position (period, year, month, document number, item number and
 * decree number), and DajObiekt, CzyIstnieje, Modyfikuj and Usun all match on those six values.
 * Loaded rows pass through DataRow2FKDekretyWaluta, while DajWszystkoModyfikacja and
 * DajDekretyWalutaDowodu fill a DataSet table with every row of one document. All database work
 * goes through the static baza and writes take the operator from upr, so SetBaza and
 * SetUprawnienia must run first; the report query in the partial class uses the same baza.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Walutowa część dekretu: kwoty w walucie, kursy i tabele kursów strony Wn i Ma, waluta i kurs rozliczenia</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDekretyWaluta
    {
        /// <summary>
        /// The six fields up to nrDekretu form the key. Modyfikuj and Usun find the row using their
        /// current values.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        /// <summary>
        /// These are the Wn-side amount and rate fields. The same set repeats for the Ma side and,
        /// without the date and table fields, for the Rozl side. Amounts are sent as Decimal with
        /// size 17, rates as Double with size 8, and the KursJednPrzel fields as Int16.
        /// </summary>
        public decimal? dekretKwotaWalWN;
        public string syWalWN;
        public DateTime? dekretDataKursuWN;
        public double? kursWN;
        public int? kursJednPrzelWN;
        public string tKursuBankWN;
        public string tKursuNzWN;
        public decimal? dekretKwotaWalMA;
        public string syWalMA;
        public DateTime? dekretDataKursuMA;
        public double? kursMA;
        public int? kursJednPrzelMA;
        public string tKursuBankMA;
        public string tKursuNzMA;
        public decimal? dekretKwotaWalRozlWN;
        public string syWalRozlWN;
        public double? kursRozlWN;
        public int? kursJednPrzelRozlWN;
        public decimal? dekretKwotaWalRozlMA;
        public string syWalRozlMA;
        public double? kursRozlMA;
        public int? kursJednPrzelRozlMA;
        /// <summary>
        /// Creator stamp. Dopisz fills a null operZaloz with the current login and a null
        /// dataCzasZaloz with server time, while Modyfikuj writes both exactly as they stand, nulls
        /// included.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        /// <summary>
        /// Never written from these fields: every write stores upr.Login as Oper and the server's
        /// GetDate() as DataCzas.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and null until SetBaza runs, so any query before that throws
        /// NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Both DataSet loaders use this list, so the DataSet table they fill gets exactly these
        /// columns.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretKwotaWalWN, SyWalWN, DekretDataKursuWN, KursWN, KursJednPrzelWN, TKursuBankWN, TKursuNzWN, DekretKwotaWalMA, SyWalMA, DekretDataKursuMA, KursMA, KursJednPrzelMA, TKursuBankMA, TKursuNzMA, DekretKwotaWalRozlWN, SyWalRozlWN, KursRozlWN, KursJednPrzelRozlWN, DekretKwotaWalRozlMA, SyWalRozlMA, KursRozlMA, KursJednPrzelRozlMA, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDekretyWaluta";

        /// <summary>
        /// Leaves every field null. DataRow2FKDekretyWaluta starts from this object and fills only
        /// the columns it finds.
        /// </summary>
        public FKDekretyWaluta()
        {
        }

        /// <summary>
        /// Copies each argument into the field of the same name, without checks.
        /// </summary>
        public FKDekretyWaluta(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, decimal? dekretKwotaWalWN, string syWalWN, DateTime? dekretDataKursuWN, double? kursWN, int? kursJednPrzelWN, string tKursuBankWN, string tKursuNzWN, decimal? dekretKwotaWalMA, string syWalMA, DateTime? dekretDataKursuMA, double? kursMA, int? kursJednPrzelMA, string tKursuBankMA, string tKursuNzMA, decimal? dekretKwotaWalRozlWN, string syWalRozlWN, double? kursRozlWN, int? kursJednPrzelRozlWN, decimal? dekretKwotaWalRozlMA, string syWalRozlMA, double? kursRozlMA, int? kursJednPrzelRozlMA, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.dekretKwotaWalWN = dekretKwotaWalWN;
            this.syWalWN = syWalWN;
            this.dekretDataKursuWN = dekretDataKursuWN;
            this.kursWN = kursWN;
            this.kursJednPrzelWN = kursJednPrzelWN;
            this.tKursuBankWN = tKursuBankWN;
            this.tKursuNzWN = tKursuNzWN;
            this.dekretKwotaWalMA = dekretKwotaWalMA;
            this.syWalMA = syWalMA;
            this.dekretDataKursuMA = dekretDataKursuMA;
            this.kursMA = kursMA;
            this.kursJednPrzelMA = kursJednPrzelMA;
            this.tKursuBankMA = tKursuBankMA;
            this.tKursuNzMA = tKursuNzMA;
            this.dekretKwotaWalRozlWN = dekretKwotaWalRozlWN;
            this.syWalRozlWN = syWalRozlWN;
            this.kursRozlWN = kursRozlWN;
            this.kursJednPrzelRozlWN = kursJednPrzelRozlWN;
            this.dekretKwotaWalRozlMA = dekretKwotaWalRozlMA;
            this.syWalRozlMA = syWalRozlMA;
            this.kursRozlMA = kursRozlMA;
            this.kursJednPrzelRozlMA = kursJednPrzelRozlMA;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDekretyWaluta DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            // A null dowodNr is sent as DBNull, and an SQL equality with NULL is never true, so
            // that lookup finds no row and returns null. The nullable numeric parts are passed
            // without conversion. Only the first matching row is returned.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDekretyWaluta(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            // Uses the same where clause as DajObiekt but counts instead of loading; true for one
            // or more rows.
            return baza.PolDajInt("select count(*) from FKDekretyWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // The statement has 32 columns but 31 parameters, because DataCzas is always server
            // time. Parameter @28 falls back to the login when operZaloz is null, and its size is
            // the length of whichever string is sent; @29 may be DBNull, in which case isnull
            // takes GetDate(). Text sizes are the string length but at least 1, so "EUR" gives 3
            // and null gives DBNull with 1.
            baza.PolBezW("insert into FKDekretyWaluta(OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretKwotaWalWN, SyWalWN, DekretDataKursuWN, KursWN, KursJednPrzelWN, TKursuBankWN, TKursuNzWN, DekretKwotaWalMA, SyWalMA, DekretDataKursuMA, KursMA, KursJednPrzelMA, TKursuBankMA, TKursuNzMA, DekretKwotaWalRozlWN, SyWalRozlWN, KursRozlWN, KursJednPrzelRozlWN, DekretKwotaWalRozlMA, SyWalRozlMA, KursRozlMA, KursJednPrzelRozlMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, isnull(@29, GetDate()), @30, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretKwotaWalWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalWN ?? (object)DBNull.Value, DbType.AnsiString, syWalWN == null ? 1 : Math.Max(1, syWalWN.Length),
                dekretDataKursuWN ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursWN ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelWN ?? (object)DBNull.Value, DbType.Int16, 2,
                tKursuBankWN ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankWN == null ? 1 : Math.Max(1, tKursuBankWN.Length),
                tKursuNzWN ?? (object)DBNull.Value, DbType.AnsiString, tKursuNzWN == null ? 1 : Math.Max(1, tKursuNzWN.Length),
                dekretKwotaWalMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalMA ?? (object)DBNull.Value, DbType.AnsiString, syWalMA == null ? 1 : Math.Max(1, syWalMA.Length),
                dekretDataKursuMA ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursMA ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelMA ?? (object)DBNull.Value, DbType.Int16, 2,
                tKursuBankMA ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankMA == null ? 1 : Math.Max(1, tKursuBankMA.Length),
                tKursuNzMA ?? (object)DBNull.Value, DbType.AnsiString, tKursuNzMA == null ? 1 : Math.Max(1, tKursuNzMA.Length),
                dekretKwotaWalRozlWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalRozlWN ?? (object)DBNull.Value, DbType.AnsiString, syWalRozlWN == null ? 1 : Math.Max(1, syWalRozlWN.Length),
                kursRozlWN ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelRozlWN ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretKwotaWalRozlMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalRozlMA ?? (object)DBNull.Value, DbType.AnsiString, syWalRozlMA == null ? 1 : Math.Max(1, syWalRozlMA.Length),
                kursRozlMA ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelRozlMA ?? (object)DBNull.Value, DbType.Int16, 2,
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Returns true as soon as PolBezW returns; the statement's outcome is not examined.
            return true;
        }

        public bool Modyfikuj()
        {
            // The six key columns are set from the fields and matched from the same fields (@31 to
            // @36), so this call cannot move a row to another position. If no row has that key,
            // nothing changes and true is still returned. Unlike Dopisz, a null operZaloz or
            // dataCzasZaloz is written as NULL.
            baza.PolBezW("update FKDekretyWaluta set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, NrPozycjiKs=@4, NrDekretu=@5, DekretKwotaWalWN=@6, SyWalWN=@7, DekretDataKursuWN=@8, KursWN=@9, KursJednPrzelWN=@10, TKursuBankWN=@11, TKursuNzWN=@12, DekretKwotaWalMA=@13, SyWalMA=@14, DekretDataKursuMA=@15, KursMA=@16, KursJednPrzelMA=@17, TKursuBankMA=@18, TKursuNzMA=@19, DekretKwotaWalRozlWN=@20, SyWalRozlWN=@21, KursRozlWN=@22, KursJednPrzelRozlWN=@23, DekretKwotaWalRozlMA=@24, SyWalRozlMA=@25, KursRozlMA=@26, KursJednPrzelRozlMA=@27, OperZaloz=@28, DataCzasZaloz=@29, Oper=@30, DataCzas=GetDate() where OkresO=@31 and Rok=@32 and Mies=@33 and DowodNr=@34 and NrPozycjiKs=@35 and NrDekretu=@36",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretKwotaWalWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalWN ?? (object)DBNull.Value, DbType.AnsiString, syWalWN == null ? 1 : Math.Max(1, syWalWN.Length),
                dekretDataKursuWN ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursWN ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelWN ?? (object)DBNull.Value, DbType.Int16, 2,
                tKursuBankWN ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankWN == null ? 1 : Math.Max(1, tKursuBankWN.Length),
                tKursuNzWN ?? (object)DBNull.Value, DbType.AnsiString, tKursuNzWN == null ? 1 : Math.Max(1, tKursuNzWN.Length),
                dekretKwotaWalMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalMA ?? (object)DBNull.Value, DbType.AnsiString, syWalMA == null ? 1 : Math.Max(1, syWalMA.Length),
                dekretDataKursuMA ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursMA ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelMA ?? (object)DBNull.Value, DbType.Int16, 2,
                tKursuBankMA ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankMA == null ? 1 : Math.Max(1, tKursuBankMA.Length),
                tKursuNzMA ?? (object)DBNull.Value, DbType.AnsiString, tKursuNzMA == null ? 1 : Math.Max(1, tKursuNzMA.Length),
                dekretKwotaWalRozlWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalRozlWN ?? (object)DBNull.Value, DbType.AnsiString, syWalRozlWN == null ? 1 : Math.Max(1, syWalRozlWN.Length),
                kursRozlWN ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelRozlWN ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretKwotaWalRozlMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                syWalRozlMA ?? (object)DBNull.Value, DbType.AnsiString, syWalRozlMA == null ? 1 : Math.Max(1, syWalRozlMA.Length),
                kursRozlMA ?? (object)DBNull.Value, DbType.Double, 8,
                kursJednPrzelRozlMA ?? (object)DBNull.Value, DbType.Int16, 2,
                operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : Math.Max(1, operZaloz.Length),
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        public bool Usun()
        {
            // The numeric key values are passed as they are. Only dowodNr becomes DBNull when
            // null, and that then matches no row.
            baza.PolBezW("delete from FKDekretyWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return true;
        }

        public static FKDekretyWaluta DataRow2FKDekretyWaluta(DataRow dr)
        {
            FKDekretyWaluta ob = new FKDekretyWaluta();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("NrPozycjiKs") && !dr.IsNull("NrPozycjiKs")) ob.nrPozycjiKs = Convert.ToInt32(dr["NrPozycjiKs"]);
            if (dr.Table.Columns.Contains("NrDekretu") && !dr.IsNull("NrDekretu")) ob.nrDekretu = Convert.ToInt32(dr["NrDekretu"]);
            if (dr.Table.Columns.Contains("DekretKwotaWalWN") && !dr.IsNull("DekretKwotaWalWN")) ob.dekretKwotaWalWN = Convert.ToDecimal(dr["DekretKwotaWalWN"]);
            if (dr.Table.Columns.Contains("SyWalWN") && !dr.IsNull("SyWalWN")) ob.syWalWN = dr["SyWalWN"].ToString();
            if (dr.Table.Columns.Contains("DekretDataKursuWN") && !dr.IsNull("DekretDataKursuWN")) ob.dekretDataKursuWN = Convert.ToDateTime(dr["DekretDataKursuWN"]);
            if (dr.Table.Columns.Contains("KursWN") && !dr.IsNull("KursWN")) ob.kursWN = Convert.ToDouble(dr["KursWN"]);
            if (dr.Table.Columns.Contains("KursJednPrzelWN") && !dr.IsNull("KursJednPrzelWN")) ob.kursJednPrzelWN = Convert.ToInt32(dr["KursJednPrzelWN"]);
            if (dr.Table.Columns.Contains("TKursuBankWN") && !dr.IsNull("TKursuBankWN")) ob.tKursuBankWN = dr["TKursuBankWN"].ToString();
            if (dr.Table.Columns.Contains("TKursuNzWN") && !dr.IsNull("TKursuNzWN")) ob.tKursuNzWN = dr["TKursuNzWN"].ToString();
            if (dr.Table.Columns.Contains("DekretKwotaWalMA") && !dr.IsNull("DekretKwotaWalMA")) ob.dekretKwotaWalMA = Convert.ToDecimal(dr["DekretKwotaWalMA"]);
            if (dr.Table.Columns.Contains("SyWalMA") && !dr.IsNull("SyWalMA")) ob.syWalMA = dr["SyWalMA"].ToString();
            if (dr.Table.Columns.Contains("DekretDataKursuMA") && !dr.IsNull("DekretDataKursuMA")) ob.dekretDataKursuMA = Convert.ToDateTime(dr["DekretDataKursuMA"]);
            if (dr.Table.Columns.Contains("KursMA") && !dr.IsNull("KursMA")) ob.kursMA = Convert.ToDouble(dr["KursMA"]);
            if (dr.Table.Columns.Contains("KursJednPrzelMA") && !dr.IsNull("KursJednPrzelMA")) ob.kursJednPrzelMA = Convert.ToInt32(dr["KursJednPrzelMA"]);
            if (dr.Table.Columns.Contains("TKursuBankMA") && !dr.IsNull("TKursuBankMA")) ob.tKursuBankMA = dr["TKursuBankMA"].ToString();
            if (dr.Table.Columns.Contains("TKursuNzMA") && !dr.IsNull("TKursuNzMA")) ob.tKursuNzMA = dr["TKursuNzMA"].ToString();
            if (dr.Table.Columns.Contains("DekretKwotaWalRozlWN") && !dr.IsNull("DekretKwotaWalRozlWN")) ob.dekretKwotaWalRozlWN = Convert.ToDecimal(dr["DekretKwotaWalRozlWN"]);
            if (dr.Table.Columns.Contains("SyWalRozlWN") && !dr.IsNull("SyWalRozlWN")) ob.syWalRozlWN = dr["SyWalRozlWN"].ToString();
            if (dr.Table.Columns.Contains("KursRozlWN") && !dr.IsNull("KursRozlWN")) ob.kursRozlWN = Convert.ToDouble(dr["KursRozlWN"]);
            if (dr.Table.Columns.Contains("KursJednPrzelRozlWN") && !dr.IsNull("KursJednPrzelRozlWN")) ob.kursJednPrzelRozlWN = Convert.ToInt32(dr["KursJednPrzelRozlWN"]);
            if (dr.Table.Columns.Contains("DekretKwotaWalRozlMA") && !dr.IsNull("DekretKwotaWalRozlMA")) ob.dekretKwotaWalRozlMA = Convert.ToDecimal(dr["DekretKwotaWalRozlMA"]);
            if (dr.Table.Columns.Contains("SyWalRozlMA") && !dr.IsNull("SyWalRozlMA")) ob.syWalRozlMA = dr["SyWalRozlMA"].ToString();
            if (dr.Table.Columns.Contains("KursRozlMA") && !dr.IsNull("KursRozlMA")) ob.kursRozlMA = Convert.ToDouble(dr["KursRozlMA"]);
            if (dr.Table.Columns.Contains("KursJednPrzelRozlMA") && !dr.IsNull("KursJednPrzelRozlMA")) ob.kursJednPrzelRozlMA = Convert.ToInt32(dr["KursJednPrzelRozlMA"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDekretyWaluta zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads every row of the document given by dowod into table "FKDekretyWaluta" of ds
            // and returns what PolDajDS_DA returns. dowod.dowodNr must be non-null. Its length is
            // used as the size without the minimum of 1 used elsewhere, so an empty number gives
            // size 0.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDekretyWaluta", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        /// <summary>Walutowe części dekretów dowodu do tabeli FKDekretyWaluta zbioru</summary>
        public static DataSet DajDekretyWalutaDowodu(int okresO, int rok, int mies, string dowodNr, DataSet ds)
        {
            // Runs the same query as DajWszystkoModyfikacja but takes separate arguments and
            // raises the size to at least 1. A null dowodNr throws NullReferenceException when its
            // Length is read.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDekretyWaluta", ds,
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(1, dowodNr.Length));
        }
    }
}
