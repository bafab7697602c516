/*
 * Maps one row of table FKDokNagWaluta, which holds the currency data of a document line keyed by
 * OkresO, Rok, Mies, DowodNr and DokLp, onto a plain object and back. All instances share a static
 * DostepBd and Uprawnienia, and both must be set through SetBaza and SetUprawnienia before any
 * query runs. DajObiekt, CzyIstnieje and DajWszystkoModyfikacja read rows, and
 * DataRow2FKDokNagWaluta turns a fetched row into an object. Dopisz, Modyfikuj and Usun write the
 * object's current fields by that same five-part key. Every SQL parameter is passed as a value,
 * DbType and size triplet, and the current login from Uprawnienia fills the audit columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Walutowa część dokumentu dowodu: waluta i kwota transakcji, kursy księgi, VAT i rozliczenia</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokNagWaluta
    {
        /// <summary>
        /// OkresO, Rok, Mies, DowodNr and DokLp together form the row key: every lookup, update and
        /// delete below selects by all five of them.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        /// <summary>
        /// The remaining fields are plain column copies, and nothing in this class checks or
        /// converts them beyond mapping null to DBNull on write.
        /// </summary>
        public string syWalTran;
        public decimal? dokKwotaWalTran;
        public int? kursJednPrzelTran;
        public DateTime? dataKursTranKsiegi;
        public float? kursTranKsiegi;
        public string syWalRozl;
        public float? kursTranRozl;
        public int? kursJednPrzelRozl;
        public decimal? dokKwotaWalRozl;
        public DateTime? dataKursTranVAT;
        public float? kursTranVAT;
        public decimal? dokKwotaTranVATPln;
        public string tKursuBankVAT;
        public string kursNzVAT;
        /// <summary>
        /// Audit fields: Dopisz fills operZaloz and dataCzasZaloz when they are null, and every
        /// write overwrites oper and dataCzas with the current login and server time, so values set
        /// on the object are ignored.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Static and shared by all instances and threads: a call to any database method before
        /// SetBaza or SetUprawnienia dereferences null and throws NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Base SELECT listing all 23 columns in field order; DajObiekt and DajWszystkoModyfikacja
        /// append their own WHERE clause to it.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, SyWalTran, DokKwotaWalTran, KursJednPrzelTran, DataKursTranKsiegi, KursTranKsiegi, SyWalRozl, KursTranRozl, KursJednPrzelRozl, DokKwotaWalRozl, DataKursTranVAT, KursTranVAT, DokKwotaTranVATPln, TKursuBankVAT, KursNzVAT, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDokNagWaluta";

        public FKDokNagWaluta()
        {
        }

        /// <summary>
        /// Copies each argument into the field of the same name, in the same order as the columns
        /// in kolumny.
        /// </summary>
        public FKDokNagWaluta(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string syWalTran, decimal? dokKwotaWalTran, int? kursJednPrzelTran, DateTime? dataKursTranKsiegi, float? kursTranKsiegi, string syWalRozl, float? kursTranRozl, int? kursJednPrzelRozl, decimal? dokKwotaWalRozl, DateTime? dataKursTranVAT, float? kursTranVAT, decimal? dokKwotaTranVATPln, string tKursuBankVAT, string kursNzVAT, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.syWalTran = syWalTran;
            this.dokKwotaWalTran = dokKwotaWalTran;
            this.kursJednPrzelTran = kursJednPrzelTran;
            this.dataKursTranKsiegi = dataKursTranKsiegi;
            this.kursTranKsiegi = kursTranKsiegi;
            this.syWalRozl = syWalRozl;
            this.kursTranRozl = kursTranRozl;
            this.kursJednPrzelRozl = kursJednPrzelRozl;
            this.dokKwotaWalRozl = dokKwotaWalRozl;
            this.dataKursTranVAT = dataKursTranVAT;
            this.kursTranVAT = kursTranVAT;
            this.dokKwotaTranVATPln = dokKwotaTranVATPln;
            this.tKursuBankVAT = tKursuBankVAT;
            this.kursNzVAT = kursNzVAT;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Reads the single row with the given five-part key and returns it as an object, or null
        /// when no row matches.
        /// </summary>
        public static FKDokNagWaluta DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            // Parameters go as triplets (value, DbType, size); string sizes are the text length
            // with a floor of 1, so an empty or null DowodNr still gets size 1, while Int16 keys
            // use size 2.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            // Only the first row is converted; any further rows with the same key are ignored.
            return dt.Rows.Count > 0 ? DataRow2FKDokNagWaluta(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Runs the same key filter as DajObiekt but only counts rows, so it answers existence
        /// without fetching columns; any count above zero gives true.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            return baza.PolDajInt("select count(*) from FKDokNagWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2) > 0;
        }

        /// <summary>
        /// Inserts the object as a new row and always returns true once PolBezW returns, so the
        /// result carries no outcome of the insert.
        /// </summary>
        public bool Dopisz()
        {
            // DataCzasZaloz is wrapped in isnull(@20, GetDate()), so a null dataCzasZaloz takes
            // the server time, and DataCzas always takes GetDate(); OperZaloz falls back to the
            // current login, and Oper is always that login.
            baza.PolBezW("insert into FKDokNagWaluta(OkresO, Rok, Mies, DowodNr, DokLp, SyWalTran, DokKwotaWalTran, KursJednPrzelTran, DataKursTranKsiegi, KursTranKsiegi, SyWalRozl, KursTranRozl, KursJednPrzelRozl, DokKwotaWalRozl, DataKursTranVAT, KursTranVAT, DokKwotaTranVATPln, TKursuBankVAT, KursNzVAT, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, isnull(@20, GetDate()), @21, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syWalTran ?? (object)DBNull.Value, DbType.AnsiString, syWalTran == null ? 1 : Math.Max(1, syWalTran.Length),
                dokKwotaWalTran ?? (object)DBNull.Value, DbType.Decimal, 17,
                kursJednPrzelTran ?? (object)DBNull.Value, DbType.Int16, 2,
                dataKursTranKsiegi ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursTranKsiegi ?? (object)DBNull.Value, DbType.Single, 4,
                syWalRozl ?? (object)DBNull.Value, DbType.AnsiString, syWalRozl == null ? 1 : Math.Max(1, syWalRozl.Length),
                kursTranRozl ?? (object)DBNull.Value, DbType.Single, 4,
                kursJednPrzelRozl ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKwotaWalRozl ?? (object)DBNull.Value, DbType.Decimal, 17,
                dataKursTranVAT ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursTranVAT ?? (object)DBNull.Value, DbType.Single, 4,
                dokKwotaTranVATPln ?? (object)DBNull.Value, DbType.Decimal, 17,
                tKursuBankVAT ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankVAT == null ? 1 : Math.Max(1, tKursuBankVAT.Length),
                kursNzVAT ?? (object)DBNull.Value, DbType.AnsiString, kursNzVAT == null ? 1 : Math.Max(1, kursNzVAT.Length),
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Always true when reached, whatever the number of rows affected.
            return true;
        }

        /// <summary>
        /// Rewrites every column of the row addressed by the object's current key and always
        /// returns true once PolBezW returns.
        /// </summary>
        public bool Modyfikuj()
        {
            // Key columns are set to the same values used in the WHERE clause (@22 to @26 repeat
            // @0 to @4), so the key never changes here; changing a key field before the call
            // targets a different row. Unlike Dopisz, a null operZaloz is written as NULL, and
            // Oper and DataCzas take the login and server time.
            baza.PolBezW("update FKDokNagWaluta set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, SyWalTran=@5, DokKwotaWalTran=@6, KursJednPrzelTran=@7, DataKursTranKsiegi=@8, KursTranKsiegi=@9, SyWalRozl=@10, KursTranRozl=@11, KursJednPrzelRozl=@12, DokKwotaWalRozl=@13, DataKursTranVAT=@14, KursTranVAT=@15, DokKwotaTranVATPln=@16, TKursuBankVAT=@17, KursNzVAT=@18, OperZaloz=@19, DataCzasZaloz=@20, Oper=@21, DataCzas=GetDate() where OkresO=@22 and Rok=@23 and Mies=@24 and DowodNr=@25 and DokLp=@26",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syWalTran ?? (object)DBNull.Value, DbType.AnsiString, syWalTran == null ? 1 : Math.Max(1, syWalTran.Length),
                dokKwotaWalTran ?? (object)DBNull.Value, DbType.Decimal, 17,
                kursJednPrzelTran ?? (object)DBNull.Value, DbType.Int16, 2,
                dataKursTranKsiegi ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursTranKsiegi ?? (object)DBNull.Value, DbType.Single, 4,
                syWalRozl ?? (object)DBNull.Value, DbType.AnsiString, syWalRozl == null ? 1 : Math.Max(1, syWalRozl.Length),
                kursTranRozl ?? (object)DBNull.Value, DbType.Single, 4,
                kursJednPrzelRozl ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKwotaWalRozl ?? (object)DBNull.Value, DbType.Decimal, 17,
                dataKursTranVAT ?? (object)DBNull.Value, DbType.DateTime, 8,
                kursTranVAT ?? (object)DBNull.Value, DbType.Single, 4,
                dokKwotaTranVATPln ?? (object)DBNull.Value, DbType.Decimal, 17,
                tKursuBankVAT ?? (object)DBNull.Value, DbType.AnsiString, tKursuBankVAT == null ? 1 : Math.Max(1, tKursuBankVAT.Length),
                kursNzVAT ?? (object)DBNull.Value, DbType.AnsiString, kursNzVAT == null ? 1 : Math.Max(1, kursNzVAT.Length),
                operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : Math.Max(1, operZaloz.Length),
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Deletes the row matching the object's current five key fields and always returns true
        /// once PolBezW returns.
        /// </summary>
        public bool Usun()
        {
            // The int key fields are passed without the DBNull mapping that Dopisz and Modyfikuj
            // use, while DowodNr gets it.
            baza.PolBezW("delete from FKDokNagWaluta where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Builds an object from any DataRow, reading each column only when the table has it and
        /// the value is not DBNull; a partial SELECT therefore works, and absent columns leave the
        /// field null.
        /// </summary>
        public static FKDokNagWaluta DataRow2FKDokNagWaluta(DataRow dr)
        {
            FKDokNagWaluta ob = new FKDokNagWaluta();
            // Convert.ToInt32 widens the Int16 key values written by Dopisz back to int; floats
            // come back through Convert.ToSingle and amounts through Convert.ToDecimal.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("SyWalTran") && !dr.IsNull("SyWalTran")) ob.syWalTran = dr["SyWalTran"].ToString();
            if (dr.Table.Columns.Contains("DokKwotaWalTran") && !dr.IsNull("DokKwotaWalTran")) ob.dokKwotaWalTran = Convert.ToDecimal(dr["DokKwotaWalTran"]);
            if (dr.Table.Columns.Contains("KursJednPrzelTran") && !dr.IsNull("KursJednPrzelTran")) ob.kursJednPrzelTran = Convert.ToInt32(dr["KursJednPrzelTran"]);
            if (dr.Table.Columns.Contains("DataKursTranKsiegi") && !dr.IsNull("DataKursTranKsiegi")) ob.dataKursTranKsiegi = Convert.ToDateTime(dr["DataKursTranKsiegi"]);
            if (dr.Table.Columns.Contains("KursTranKsiegi") && !dr.IsNull("KursTranKsiegi")) ob.kursTranKsiegi = Convert.ToSingle(dr["KursTranKsiegi"]);
            if (dr.Table.Columns.Contains("SyWalRozl") && !dr.IsNull("SyWalRozl")) ob.syWalRozl = dr["SyWalRozl"].ToString();
            if (dr.Table.Columns.Contains("KursTranRozl") && !dr.IsNull("KursTranRozl")) ob.kursTranRozl = Convert.ToSingle(dr["KursTranRozl"]);
            if (dr.Table.Columns.Contains("KursJednPrzelRozl") && !dr.IsNull("KursJednPrzelRozl")) ob.kursJednPrzelRozl = Convert.ToInt32(dr["KursJednPrzelRozl"]);
            if (dr.Table.Columns.Contains("DokKwotaWalRozl") && !dr.IsNull("DokKwotaWalRozl")) ob.dokKwotaWalRozl = Convert.ToDecimal(dr["DokKwotaWalRozl"]);
            if (dr.Table.Columns.Contains("DataKursTranVAT") && !dr.IsNull("DataKursTranVAT")) ob.dataKursTranVAT = Convert.ToDateTime(dr["DataKursTranVAT"]);
            if (dr.Table.Columns.Contains("KursTranVAT") && !dr.IsNull("KursTranVAT")) ob.kursTranVAT = Convert.ToSingle(dr["KursTranVAT"]);
            if (dr.Table.Columns.Contains("DokKwotaTranVATPln") && !dr.IsNull("DokKwotaTranVATPln")) ob.dokKwotaTranVATPln = Convert.ToDecimal(dr["DokKwotaTranVATPln"]);
            if (dr.Table.Columns.Contains("TKursuBankVAT") && !dr.IsNull("TKursuBankVAT")) ob.tKursuBankVAT = dr["TKursuBankVAT"].ToString();
            if (dr.Table.Columns.Contains("KursNzVAT") && !dr.IsNull("KursNzVAT")) ob.kursNzVAT = dr["KursNzVAT"].ToString();
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokNagWaluta zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Fills table "FKDokNagWaluta" of ds with every line of one document (all DokLp
            // values) selected by its first four key parts. dowod.dowodNr must not be null, since
            // its Length sets the parameter size.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokNagWaluta", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }

    }
}
