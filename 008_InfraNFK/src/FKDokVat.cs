/*
 * Maps one row of table FKDokVat, the VAT data of one document within a dowód, to a plain object
 * and back. Reads go through the shared baza: DajObiekt and CzyIstnieje look up one key, and
 * DajWszystkoModyfikacja loads all rows of a dowód into a DataSet. DataRow2FKDokVat converts each
 * fetched row into an object. Dopisz, Modyfikuj and Usun write or remove the row named by the
 * object's own key fields, binding values as value, DbType and size triples in placeholder order.
 * SetBaza and SetUprawnienia must be called first, because every method reads the static fields
 * without checking them.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Dane VAT dokumentu dowodu: rejestr VAT, funkcja kwalifikacji, okresy i daty obowiązku VAT należnego i naliczonego, korekta deklaracji</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokVat
    {
        /// <summary>
        /// OkresO, Rok, Mies, DowodNr and DokLp form the five-part key, so there is one row per
        /// DokLp within a dowód. Integer fields are bound as Int16 and must stay within its range.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        /// <summary>
        /// These register and qualification symbols are stored as AnsiString, with a size equal to
        /// their length and never below one.
        /// </summary>
        public string syRejestru;
        public string syRejestruVat;
        public string syFunKwVat;
        public string statusVat;
        /// <summary>
        /// CzyVatNalezny, followed by its year, month, obligation date and limit date, forms the
        /// Nalezny group. The Naliczony group below mirrors it field for field, and both groups are
        /// written and read independently.
        /// </summary>
        public bool? czyVatNalezny;
        public int? rokVatNalezny;
        public int? miesiacVatNalezny;
        public DateTime? dataObVatNalezny;
        public DateTime? dataGranicznaVatNalezny;
        public bool? czyVatNaliczony;
        public int? rokVatNaliczony;
        public int? miesiacVatNaliczony;
        public DateTime? dataObVatNaliczony;
        public DateTime? dataGranicznaVatNaliczony;
        /// <summary>
        /// The correction period is kept as a separate year and month, each bound as Int16.
        /// </summary>
        public int? korDekRok;
        public int? korDekMc;
        /// <summary>
        /// These flags are bool?, so a null is written as DBNull and read back as null, which gives
        /// each column a third state besides true and false.
        /// </summary>
        public bool? obrotKrajowy;
        public bool? tranTrojstronna;
        public bool? zaplacona;
        public string vatOpis;
        public string tTSySlow;
        public string tTAnalityka;
        /// <summary>
        /// Like in the other tables, Dopisz and Modyfikuj store upr.Login in Oper, and this field
        /// is only filled on read.
        /// </summary>
        public string oper;
        /// <summary>
        /// This is set by the server through GetDate() on each insert and update.
        /// </summary>
        public DateTime? dataCzas;

        /// <summary>
        /// This one database object serves all instances and static methods, and it is replaced
        /// only through SetBaza.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Its Login is written to Oper on every save.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// This select prefix is shared by DajObiekt and DajWszystkoModyfikacja, which add their
        /// where clause after it. Columns are mapped by name in DataRow2FKDokVat, so their order is
        /// free.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, SyRejestru, SyRejestruVat, SyFunKwVat, StatusVat, CzyVatNalezny, RokVatNalezny, MiesiacVatNalezny, DataObVatNalezny, DataGranicznaVatNalezny, CzyVatNaliczony, RokVatNaliczony, MiesiacVatNaliczony, DataObVatNaliczony, DataGranicznaVatNaliczony, KorDekRok, KorDekMc, ObrotKrajowy, TranTrojstronna, Zaplacona, VatOpis, TTSySlow, TTAnalityka, Oper, DataCzas from FKDokVat";

        /// <summary>
        /// Leaves all fields null, as the starting point for DataRow2FKDokVat.
        /// </summary>
        public FKDokVat()
        {
        }

        /// <summary>
        /// Assigns each argument to its field without validation. The oper and dataCzas values are
        /// not persisted from here.
        /// </summary>
        public FKDokVat(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string syRejestru, string syRejestruVat, string syFunKwVat, string statusVat, bool? czyVatNalezny, int? rokVatNalezny, int? miesiacVatNalezny, DateTime? dataObVatNalezny, DateTime? dataGranicznaVatNalezny, bool? czyVatNaliczony, int? rokVatNaliczony, int? miesiacVatNaliczony, DateTime? dataObVatNaliczony, DateTime? dataGranicznaVatNaliczony, int? korDekRok, int? korDekMc, bool? obrotKrajowy, bool? tranTrojstronna, bool? zaplacona, string vatOpis, string tTSySlow, string tTAnalityka, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.syRejestru = syRejestru;
            this.syRejestruVat = syRejestruVat;
            this.syFunKwVat = syFunKwVat;
            this.statusVat = statusVat;
            this.czyVatNalezny = czyVatNalezny;
            this.rokVatNalezny = rokVatNalezny;
            this.miesiacVatNalezny = miesiacVatNalezny;
            this.dataObVatNalezny = dataObVatNalezny;
            this.dataGranicznaVatNalezny = dataGranicznaVatNalezny;
            this.czyVatNaliczony = czyVatNaliczony;
            this.rokVatNaliczony = rokVatNaliczony;
            this.miesiacVatNaliczony = miesiacVatNaliczony;
            this.dataObVatNaliczony = dataObVatNaliczony;
            this.dataGranicznaVatNaliczony = dataGranicznaVatNaliczony;
            this.korDekRok = korDekRok;
            this.korDekMc = korDekMc;
            this.obrotKrajowy = obrotKrajowy;
            this.tranTrojstronna = tranTrojstronna;
            this.zaplacona = zaplacona;
            this.vatOpis = vatOpis;
            this.tTSySlow = tTSySlow;
            this.tTAnalityka = tTAnalityka;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Returns the row with the given five-part key as an object, or null when the table has
        /// none. dowodNr is bound with its length floored at one, and a null dowodNr is sent as
        /// DBNull with size 1.
        /// </summary>
        public static FKDokVat DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            // If more than one row came back, only the first would be used.
            return dt.Rows.Count > 0 ? DataRow2FKDokVat(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Answers whether the key exists by comparing a count with zero, without loading any
        /// columns.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            return baza.PolDajInt("select count(*) from FKDokVat where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKDokVat(OkresO, Rok, Mies, DowodNr, DokLp, SyRejestru, SyRejestruVat, SyFunKwVat, StatusVat, CzyVatNalezny, RokVatNalezny, MiesiacVatNalezny, DataObVatNalezny, DataGranicznaVatNalezny, CzyVatNaliczony, RokVatNaliczony, MiesiacVatNaliczony, DataObVatNaliczony, DataGranicznaVatNaliczony, KorDekRok, KorDekMc, ObrotKrajowy, TranTrojstronna, Zaplacona, VatOpis, TTSySlow, TTAnalityka, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syRejestru ?? (object)DBNull.Value, DbType.AnsiString, syRejestru == null ? 1 : Math.Max(1, syRejestru.Length),
                syRejestruVat ?? (object)DBNull.Value, DbType.AnsiString, syRejestruVat == null ? 1 : Math.Max(1, syRejestruVat.Length),
                syFunKwVat ?? (object)DBNull.Value, DbType.AnsiString, syFunKwVat == null ? 1 : Math.Max(1, syFunKwVat.Length),
                statusVat ?? (object)DBNull.Value, DbType.AnsiString, statusVat == null ? 1 : Math.Max(1, statusVat.Length),
                czyVatNalezny ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataGranicznaVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNaliczony ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataGranicznaVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                korDekRok ?? (object)DBNull.Value, DbType.Int16, 2,
                korDekMc ?? (object)DBNull.Value, DbType.Int16, 2,
                obrotKrajowy ?? (object)DBNull.Value, DbType.Boolean, 1,
                tranTrojstronna ?? (object)DBNull.Value, DbType.Boolean, 1,
                zaplacona ?? (object)DBNull.Value, DbType.Boolean, 1,
                vatOpis ?? (object)DBNull.Value, DbType.AnsiString, vatOpis == null ? 1 : Math.Max(1, vatOpis.Length),
                tTSySlow ?? (object)DBNull.Value, DbType.AnsiString, tTSySlow == null ? 1 : Math.Max(1, tTSySlow.Length),
                tTAnalityka ?? (object)DBNull.Value, DbType.AnsiString, tTAnalityka == null ? 1 : Math.Max(1, tTAnalityka.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update FKDokVat set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, SyRejestru=@5, SyRejestruVat=@6, SyFunKwVat=@7, StatusVat=@8, CzyVatNalezny=@9, RokVatNalezny=@10, MiesiacVatNalezny=@11, DataObVatNalezny=@12, DataGranicznaVatNalezny=@13, CzyVatNaliczony=@14, RokVatNaliczony=@15, MiesiacVatNaliczony=@16, DataObVatNaliczony=@17, DataGranicznaVatNaliczony=@18, KorDekRok=@19, KorDekMc=@20, ObrotKrajowy=@21, TranTrojstronna=@22, Zaplacona=@23, VatOpis=@24, TTSySlow=@25, TTAnalityka=@26, Oper=@27, DataCzas=GetDate() where OkresO=@28 and Rok=@29 and Mies=@30 and DowodNr=@31 and DokLp=@32",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syRejestru ?? (object)DBNull.Value, DbType.AnsiString, syRejestru == null ? 1 : Math.Max(1, syRejestru.Length),
                syRejestruVat ?? (object)DBNull.Value, DbType.AnsiString, syRejestruVat == null ? 1 : Math.Max(1, syRejestruVat.Length),
                syFunKwVat ?? (object)DBNull.Value, DbType.AnsiString, syFunKwVat == null ? 1 : Math.Max(1, syFunKwVat.Length),
                statusVat ?? (object)DBNull.Value, DbType.AnsiString, statusVat == null ? 1 : Math.Max(1, statusVat.Length),
                czyVatNalezny ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataGranicznaVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNaliczony ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataGranicznaVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                korDekRok ?? (object)DBNull.Value, DbType.Int16, 2,
                korDekMc ?? (object)DBNull.Value, DbType.Int16, 2,
                obrotKrajowy ?? (object)DBNull.Value, DbType.Boolean, 1,
                tranTrojstronna ?? (object)DBNull.Value, DbType.Boolean, 1,
                zaplacona ?? (object)DBNull.Value, DbType.Boolean, 1,
                vatOpis ?? (object)DBNull.Value, DbType.AnsiString, vatOpis == null ? 1 : Math.Max(1, vatOpis.Length),
                tTSySlow ?? (object)DBNull.Value, DbType.AnsiString, tTSySlow == null ? 1 : Math.Max(1, tTSySlow.Length),
                tTAnalityka ?? (object)DBNull.Value, DbType.AnsiString, tTAnalityka == null ? 1 : Math.Max(1, tTAnalityka.Length),
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Removes the row named by the object's five key fields, uses no other field, and returns
        /// true whether or not a row was deleted.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKDokVat where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Creates an object from a DataRow with this table's column names. A field is filled only
        /// when its column exists and is not DBNull, so partial selects work and absent values stay
        /// null.
        /// </summary>
        public static FKDokVat DataRow2FKDokVat(DataRow dr)
        {
            FKDokVat ob = new FKDokVat();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("SyRejestru") && !dr.IsNull("SyRejestru")) ob.syRejestru = dr["SyRejestru"].ToString();
            if (dr.Table.Columns.Contains("SyRejestruVat") && !dr.IsNull("SyRejestruVat")) ob.syRejestruVat = dr["SyRejestruVat"].ToString();
            if (dr.Table.Columns.Contains("SyFunKwVat") && !dr.IsNull("SyFunKwVat")) ob.syFunKwVat = dr["SyFunKwVat"].ToString();
            if (dr.Table.Columns.Contains("StatusVat") && !dr.IsNull("StatusVat")) ob.statusVat = dr["StatusVat"].ToString();
            // Convert.ToBoolean turns the stored flag back into bool, and a DBNull flag is skipped
            // by the check and stays null.
            if (dr.Table.Columns.Contains("CzyVatNalezny") && !dr.IsNull("CzyVatNalezny")) ob.czyVatNalezny = Convert.ToBoolean(dr["CzyVatNalezny"]);
            if (dr.Table.Columns.Contains("RokVatNalezny") && !dr.IsNull("RokVatNalezny")) ob.rokVatNalezny = Convert.ToInt32(dr["RokVatNalezny"]);
            if (dr.Table.Columns.Contains("MiesiacVatNalezny") && !dr.IsNull("MiesiacVatNalezny")) ob.miesiacVatNalezny = Convert.ToInt32(dr["MiesiacVatNalezny"]);
            if (dr.Table.Columns.Contains("DataObVatNalezny") && !dr.IsNull("DataObVatNalezny")) ob.dataObVatNalezny = Convert.ToDateTime(dr["DataObVatNalezny"]);
            if (dr.Table.Columns.Contains("DataGranicznaVatNalezny") && !dr.IsNull("DataGranicznaVatNalezny")) ob.dataGranicznaVatNalezny = Convert.ToDateTime(dr["DataGranicznaVatNalezny"]);
            if (dr.Table.Columns.Contains("CzyVatNaliczony") && !dr.IsNull("CzyVatNaliczony")) ob.czyVatNaliczony = Convert.ToBoolean(dr["CzyVatNaliczony"]);
            if (dr.Table.Columns.Contains("RokVatNaliczony") && !dr.IsNull("RokVatNaliczony")) ob.rokVatNaliczony = Convert.ToInt32(dr["RokVatNaliczony"]);
            if (dr.Table.Columns.Contains("MiesiacVatNaliczony") && !dr.IsNull("MiesiacVatNaliczony")) ob.miesiacVatNaliczony = Convert.ToInt32(dr["MiesiacVatNaliczony"]);
            if (dr.Table.Columns.Contains("DataObVatNaliczony") && !dr.IsNull("DataObVatNaliczony")) ob.dataObVatNaliczony = Convert.ToDateTime(dr["DataObVatNaliczony"]);
            if (dr.Table.Columns.Contains("DataGranicznaVatNaliczony") && !dr.IsNull("DataGranicznaVatNaliczony")) ob.dataGranicznaVatNaliczony = Convert.ToDateTime(dr["DataGranicznaVatNaliczony"]);
            // Year and month come back through Convert.ToInt32 from the Int16 columns written by
            // Dopisz and Modyfikuj.
            if (dr.Table.Columns.Contains("KorDekRok") && !dr.IsNull("KorDekRok")) ob.korDekRok = Convert.ToInt32(dr["KorDekRok"]);
            if (dr.Table.Columns.Contains("KorDekMc") && !dr.IsNull("KorDekMc")) ob.korDekMc = Convert.ToInt32(dr["KorDekMc"]);
            if (dr.Table.Columns.Contains("ObrotKrajowy") && !dr.IsNull("ObrotKrajowy")) ob.obrotKrajowy = Convert.ToBoolean(dr["ObrotKrajowy"]);
            if (dr.Table.Columns.Contains("TranTrojstronna") && !dr.IsNull("TranTrojstronna")) ob.tranTrojstronna = Convert.ToBoolean(dr["TranTrojstronna"]);
            if (dr.Table.Columns.Contains("Zaplacona") && !dr.IsNull("Zaplacona")) ob.zaplacona = Convert.ToBoolean(dr["Zaplacona"]);
            if (dr.Table.Columns.Contains("VatOpis") && !dr.IsNull("VatOpis")) ob.vatOpis = dr["VatOpis"].ToString();
            if (dr.Table.Columns.Contains("TTSySlow") && !dr.IsNull("TTSySlow")) ob.tTSySlow = dr["TTSySlow"].ToString();
            if (dr.Table.Columns.Contains("TTAnalityka") && !dr.IsNull("TTAnalityka")) ob.tTAnalityka = dr["TTAnalityka"].ToString();
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            // This value is whatever the server stored through GetDate() on the last write.
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokVat zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads all VAT rows of one dowód into the FKDokVat table of ds, matching only OkresO,
            // Rok, Mies and DowodNr so that every DokLp is returned. dowod.dowodNr must be
            // non-null, because its Length is taken directly. Its size is the exact length, so an
            // empty number is bound with size 0.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokVat", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }

    }
}
