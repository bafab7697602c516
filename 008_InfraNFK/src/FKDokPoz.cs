/*
 * Maps rows of FKDokPoz, the positions of a document within a dowód, to objects and back. A
 * position is identified by six values: okresO, rok, mies, dowodNr, dokLp and dokLpPoz. Every
 * single-row method selects by all six, while the list methods drop dokLpPoz, or dokLp as well, to
 * fetch whole documents or whole dowody. SetBaza and SetUprawnienia must be called first, because
 * all queries use the static baza and writes record upr.Login as Oper. Parameters are passed
 * inline as value, DbType and size triples, with key integers typed as Int16 and nulls turned into
 * DBNull.Value on writes. DajWszystkoUzgadnianieRejestrowVAT joins FKDokVat to pick positions by
 * VAT register and month.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Pozycja dokumentu dowodu: kwoty netto, VAT i brutto według stawki (ProcVat), pozycja ewidencji VAT, klasyfikacja, okresy VAT należnego i naliczonego</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokPoz
    {
        /// <summary>
        /// okresO through dokLpPoz form the six-part key. Every part except dowodNr travels as
        /// Int16 with size 2.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        public int? dokLpPoz;
        public string pozVat;
        public string pozEwVat;
        public string syKlasyfPoz;
        public string rdRejestru;
        /// <summary>
        /// procVat is the only integer written as Int32.
        /// </summary>
        public int? procVat;
        /// <summary>
        /// Amounts are written as Decimal with size 17. The R-suffixed amounts and procentR, a
        /// Single, are stored alongside the base amounts, and nothing in this class computes one
        /// set from the other.
        /// </summary>
        public decimal? kwotaPozBrutto;
        public decimal? kwotaPozNetto;
        public decimal? kwotaPozVat;
        public float? procentR;
        public decimal? kwotaPozBruttoR;
        public decimal? kwotaPozNettoR;
        public decimal? kwotaPozVatR;
        public string trescPozycji;
        public string syFunKwVat;
        /// <summary>
        /// Należny and naliczony each carry a year, month, date and flag, written independently.
        /// DajWszystkoUzgadnianieRejestrowVAT matches on the FKDokVat copies of the year and month,
        /// not on these fields.
        /// </summary>
        public int? rokVatNalezny;
        public int? miesiacVatNalezny;
        public DateTime? dataObVatNalezny;
        public bool? czyVatNalezny;
        public int? rokVatNaliczony;
        public int? miesiacVatNaliczony;
        public DateTime? dataObVatNaliczony;
        public bool? czyVatNaliczony;
        /// <summary>
        /// Every insert and update replaces this with upr.Login and dataCzas with the server's
        /// GetDate(), whatever the object holds.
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
        /// Shared by DajObiekt and both DajWszystkoModyfikacja overloads. DataRow2FKDokPoz reads
        /// columns by name, so their order does not matter.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, PozVat, PozEwVat, SyKlasyfPoz, RdRejestru, ProcVat, KwotaPozBrutto, KwotaPozNetto, KwotaPozVat, ProcentR, KwotaPozBruttoR, KwotaPozNettoR, KwotaPozVatR, TrescPozycji, SyFunKwVat, RokVatNalezny, MiesiacVatNalezny, DataObVatNalezny, CzyVatNalezny, RokVatNaliczony, MiesiacVatNaliczony, DataObVatNaliczony, CzyVatNaliczony, Oper, DataCzas from FKDokPoz";

        /// <summary>
        /// Leaves every field null. DataRow2FKDokPoz starts from this and fills only the columns it
        /// finds.
        /// </summary>
        public FKDokPoz()
        {
        }

        /// <summary>
        /// Copies each argument to the field of the same name without checks. Any oper and dataCzas
        /// set here are replaced by the login and server time when the row is written.
        /// </summary>
        public FKDokPoz(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz, string pozVat, string pozEwVat, string syKlasyfPoz, string rdRejestru, int? procVat, decimal? kwotaPozBrutto, decimal? kwotaPozNetto, decimal? kwotaPozVat, float? procentR, decimal? kwotaPozBruttoR, decimal? kwotaPozNettoR, decimal? kwotaPozVatR, string trescPozycji, string syFunKwVat, int? rokVatNalezny, int? miesiacVatNalezny, DateTime? dataObVatNalezny, bool? czyVatNalezny, int? rokVatNaliczony, int? miesiacVatNaliczony, DateTime? dataObVatNaliczony, bool? czyVatNaliczony, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.dokLpPoz = dokLpPoz;
            this.pozVat = pozVat;
            this.pozEwVat = pozEwVat;
            this.syKlasyfPoz = syKlasyfPoz;
            this.rdRejestru = rdRejestru;
            this.procVat = procVat;
            this.kwotaPozBrutto = kwotaPozBrutto;
            this.kwotaPozNetto = kwotaPozNetto;
            this.kwotaPozVat = kwotaPozVat;
            this.procentR = procentR;
            this.kwotaPozBruttoR = kwotaPozBruttoR;
            this.kwotaPozNettoR = kwotaPozNettoR;
            this.kwotaPozVatR = kwotaPozVatR;
            this.trescPozycji = trescPozycji;
            this.syFunKwVat = syFunKwVat;
            this.rokVatNalezny = rokVatNalezny;
            this.miesiacVatNalezny = miesiacVatNalezny;
            this.dataObVatNalezny = dataObVatNalezny;
            this.czyVatNalezny = czyVatNalezny;
            this.rokVatNaliczony = rokVatNaliczony;
            this.miesiacVatNaliczony = miesiacVatNaliczony;
            this.dataObVatNaliczony = dataObVatNaliczony;
            this.czyVatNaliczony = czyVatNaliczony;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDokPoz DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz)
        {
            // Key integers are passed as they stand, while a null dowodNr becomes DBNull.Value
            // with size 1. An SQL equality test against NULL is never true, so a null dowodNr
            // finds no row.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2);
            // Only the first matching row is mapped, and none gives null.
            return dt.Rows.Count > 0 ? DataRow2FKDokPoz(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, int? dokLpPoz)
        {
            // Uses the same key and parameters as DajObiekt but only counts, so no row is mapped.
            // Any count above zero gives true.
            return baza.PolDajInt("select count(*) from FKDokPoz where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // @0..@27 come from the fields in column order, @28 is the login, and DataCzas is set
            // by the server's GetDate(). Nullable fields become DBNull.Value and null strings get
            // size 1, so a partly filled object inserts NULLs instead of failing in parameter
            // building.
            baza.PolBezW("insert into FKDokPoz(OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, PozVat, PozEwVat, SyKlasyfPoz, RdRejestru, ProcVat, KwotaPozBrutto, KwotaPozNetto, KwotaPozVat, ProcentR, KwotaPozBruttoR, KwotaPozNettoR, KwotaPozVatR, TrescPozycji, SyFunKwVat, RokVatNalezny, MiesiacVatNalezny, DataObVatNalezny, CzyVatNalezny, RokVatNaliczony, MiesiacVatNaliczony, DataObVatNaliczony, CzyVatNaliczony, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPoz ?? (object)DBNull.Value, DbType.Int16, 2,
                pozVat ?? (object)DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : Math.Max(1, pozVat.Length),
                pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length),
                syKlasyfPoz ?? (object)DBNull.Value, DbType.AnsiString, syKlasyfPoz == null ? 1 : Math.Max(1, syKlasyfPoz.Length),
                rdRejestru ?? (object)DBNull.Value, DbType.AnsiString, rdRejestru == null ? 1 : Math.Max(1, rdRejestru.Length),
                procVat ?? (object)DBNull.Value, DbType.Int32, 4,
                kwotaPozBrutto ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNetto ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVat ?? (object)DBNull.Value, DbType.Decimal, 17,
                procentR ?? (object)DBNull.Value, DbType.Single, 4,
                kwotaPozBruttoR ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoR ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVatR ?? (object)DBNull.Value, DbType.Decimal, 17,
                trescPozycji ?? (object)DBNull.Value, DbType.AnsiString, trescPozycji == null ? 1 : Math.Max(1, trescPozycji.Length),
                syFunKwVat ?? (object)DBNull.Value, DbType.AnsiString, syFunKwVat == null ? 1 : Math.Max(1, syFunKwVat.Length),
                rokVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNalezny ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNaliczony ?? (object)DBNull.Value, DbType.Boolean, 1,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Always true, so it says nothing about how the insert went.
            return true;
        }

        public bool Modyfikuj()
        {
            // The set list and the where clause (@29..@34) take the key from the same fields, so
            // the key columns are rewritten with their own values. Changing a key field on the
            // object therefore targets the row with the new key rather than moving the old one.
            // The set parameters follow the Dopisz order exactly, with the login at @28.
            baza.PolBezW("update FKDokPoz set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, DokLpPoz=@5, PozVat=@6, PozEwVat=@7, SyKlasyfPoz=@8, RdRejestru=@9, ProcVat=@10, KwotaPozBrutto=@11, KwotaPozNetto=@12, KwotaPozVat=@13, ProcentR=@14, KwotaPozBruttoR=@15, KwotaPozNettoR=@16, KwotaPozVatR=@17, TrescPozycji=@18, SyFunKwVat=@19, RokVatNalezny=@20, MiesiacVatNalezny=@21, DataObVatNalezny=@22, CzyVatNalezny=@23, RokVatNaliczony=@24, MiesiacVatNaliczony=@25, DataObVatNaliczony=@26, CzyVatNaliczony=@27, Oper=@28, DataCzas=GetDate() where OkresO=@29 and Rok=@30 and Mies=@31 and DowodNr=@32 and DokLp=@33 and DokLpPoz=@34",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLpPoz ?? (object)DBNull.Value, DbType.Int16, 2,
                pozVat ?? (object)DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : Math.Max(1, pozVat.Length),
                pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length),
                syKlasyfPoz ?? (object)DBNull.Value, DbType.AnsiString, syKlasyfPoz == null ? 1 : Math.Max(1, syKlasyfPoz.Length),
                rdRejestru ?? (object)DBNull.Value, DbType.AnsiString, rdRejestru == null ? 1 : Math.Max(1, rdRejestru.Length),
                procVat ?? (object)DBNull.Value, DbType.Int32, 4,
                kwotaPozBrutto ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNetto ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVat ?? (object)DBNull.Value, DbType.Decimal, 17,
                procentR ?? (object)DBNull.Value, DbType.Single, 4,
                kwotaPozBruttoR ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozNettoR ?? (object)DBNull.Value, DbType.Decimal, 17,
                kwotaPozVatR ?? (object)DBNull.Value, DbType.Decimal, 17,
                trescPozycji ?? (object)DBNull.Value, DbType.AnsiString, trescPozycji == null ? 1 : Math.Max(1, trescPozycji.Length),
                syFunKwVat ?? (object)DBNull.Value, DbType.AnsiString, syFunKwVat == null ? 1 : Math.Max(1, syFunKwVat.Length),
                rokVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNalezny ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNalezny ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNalezny ?? (object)DBNull.Value, DbType.Boolean, 1,
                rokVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                miesiacVatNaliczony ?? (object)DBNull.Value, DbType.Int16, 2,
                dataObVatNaliczony ?? (object)DBNull.Value, DbType.DateTime, 8,
                czyVatNaliczony ?? (object)DBNull.Value, DbType.Boolean, 1,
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
        /// Removes only the position with this key. Other positions of the document keep their
        /// dokLpPoz, so the numbering can have gaps afterwards.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKDokPoz where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 and DokLpPoz=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2, dokLpPoz, DbType.Int16, 2);
            return true;
        }

        public static FKDokPoz DataRow2FKDokPoz(DataRow dr)
        {
            // A column is copied only if the row has it and it is not DBNull; otherwise the field
            // stays null. Rows from DajWszystkoUzgadnianieRejestrowVAT, which carry only some
            // columns plus SyRejestruVAT, therefore map without error.
            FKDokPoz ob = new FKDokPoz();
            // Convert.ToInt32 accepts any integer type the provider returns, so these reads do not
            // depend on the exact column width.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("DokLpPoz") && !dr.IsNull("DokLpPoz")) ob.dokLpPoz = Convert.ToInt32(dr["DokLpPoz"]);
            if (dr.Table.Columns.Contains("PozVat") && !dr.IsNull("PozVat")) ob.pozVat = dr["PozVat"].ToString();
            if (dr.Table.Columns.Contains("PozEwVat") && !dr.IsNull("PozEwVat")) ob.pozEwVat = dr["PozEwVat"].ToString();
            if (dr.Table.Columns.Contains("SyKlasyfPoz") && !dr.IsNull("SyKlasyfPoz")) ob.syKlasyfPoz = dr["SyKlasyfPoz"].ToString();
            if (dr.Table.Columns.Contains("RdRejestru") && !dr.IsNull("RdRejestru")) ob.rdRejestru = dr["RdRejestru"].ToString();
            if (dr.Table.Columns.Contains("ProcVat") && !dr.IsNull("ProcVat")) ob.procVat = Convert.ToInt32(dr["ProcVat"]);
            if (dr.Table.Columns.Contains("KwotaPozBrutto") && !dr.IsNull("KwotaPozBrutto")) ob.kwotaPozBrutto = Convert.ToDecimal(dr["KwotaPozBrutto"]);
            if (dr.Table.Columns.Contains("KwotaPozNetto") && !dr.IsNull("KwotaPozNetto")) ob.kwotaPozNetto = Convert.ToDecimal(dr["KwotaPozNetto"]);
            if (dr.Table.Columns.Contains("KwotaPozVat") && !dr.IsNull("KwotaPozVat")) ob.kwotaPozVat = Convert.ToDecimal(dr["KwotaPozVat"]);
            // Read as Single, matching the DbType.Single it is written with.
            if (dr.Table.Columns.Contains("ProcentR") && !dr.IsNull("ProcentR")) ob.procentR = Convert.ToSingle(dr["ProcentR"]);
            if (dr.Table.Columns.Contains("KwotaPozBruttoR") && !dr.IsNull("KwotaPozBruttoR")) ob.kwotaPozBruttoR = Convert.ToDecimal(dr["KwotaPozBruttoR"]);
            if (dr.Table.Columns.Contains("KwotaPozNettoR") && !dr.IsNull("KwotaPozNettoR")) ob.kwotaPozNettoR = Convert.ToDecimal(dr["KwotaPozNettoR"]);
            if (dr.Table.Columns.Contains("KwotaPozVatR") && !dr.IsNull("KwotaPozVatR")) ob.kwotaPozVatR = Convert.ToDecimal(dr["KwotaPozVatR"]);
            if (dr.Table.Columns.Contains("TrescPozycji") && !dr.IsNull("TrescPozycji")) ob.trescPozycji = dr["TrescPozycji"].ToString();
            if (dr.Table.Columns.Contains("SyFunKwVat") && !dr.IsNull("SyFunKwVat")) ob.syFunKwVat = dr["SyFunKwVat"].ToString();
            if (dr.Table.Columns.Contains("RokVatNalezny") && !dr.IsNull("RokVatNalezny")) ob.rokVatNalezny = Convert.ToInt32(dr["RokVatNalezny"]);
            if (dr.Table.Columns.Contains("MiesiacVatNalezny") && !dr.IsNull("MiesiacVatNalezny")) ob.miesiacVatNalezny = Convert.ToInt32(dr["MiesiacVatNalezny"]);
            if (dr.Table.Columns.Contains("DataObVatNalezny") && !dr.IsNull("DataObVatNalezny")) ob.dataObVatNalezny = Convert.ToDateTime(dr["DataObVatNalezny"]);
            // Flags go through Convert.ToBoolean, matching the DbType.Boolean they are written
            // with.
            if (dr.Table.Columns.Contains("CzyVatNalezny") && !dr.IsNull("CzyVatNalezny")) ob.czyVatNalezny = Convert.ToBoolean(dr["CzyVatNalezny"]);
            if (dr.Table.Columns.Contains("RokVatNaliczony") && !dr.IsNull("RokVatNaliczony")) ob.rokVatNaliczony = Convert.ToInt32(dr["RokVatNaliczony"]);
            if (dr.Table.Columns.Contains("MiesiacVatNaliczony") && !dr.IsNull("MiesiacVatNaliczony")) ob.miesiacVatNaliczony = Convert.ToInt32(dr["MiesiacVatNaliczony"]);
            if (dr.Table.Columns.Contains("DataObVatNaliczony") && !dr.IsNull("DataObVatNaliczony")) ob.dataObVatNaliczony = Convert.ToDateTime(dr["DataObVatNaliczony"]);
            if (dr.Table.Columns.Contains("CzyVatNaliczony") && !dr.IsNull("CzyVatNaliczony")) ob.czyVatNaliczony = Convert.ToBoolean(dr["CzyVatNaliczony"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokPoz zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads every position of every document of the dowód, with no DokLp filter and no
            // ordering, into table "FKDokPoz" of ds. dowod.dowodNr must not be null, because its
            // Length sizes the parameter.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokPoz", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        /// <summary>Pozycje dokumentu dowodu</summary>
        public static List<FKDokPoz> DajWszystkoModyfikacja(FKDokNag dokument)
        {
            // Restricted to one document by DokLp and ordered by DokLpPoz, so the list follows
            // position order. dokument.dowodNr must not be null.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4 order by DokLpPoz",
                dokument.okresO, DbType.Int16, 2, dokument.rok, DbType.Int16, 2, dokument.mies, DbType.Int16, 2, dokument.dowodNr, DbType.AnsiString, dokument.dowodNr.Length,
                dokument.dokLp, DbType.Int16, 2);
            // DataRow2FKDokPoz is passed as the converter for each row, and the result is copied
            // into a new List.
            return new List<FKDokPoz>(dt.DataTable2Obiekt(DataRow2FKDokPoz));
        }

        /// <summary>
        /// Pozycje VAT dokumentów rejestrów VAT (FKDokVat.SyRejestruVat) z miesiącem VAT należnego albo naliczonego
        /// dokumentu równym rok/mies - do uzgadniania rejestrów VAT ze zbiorówką (tabela FKDokPoz z SyRejestruVAT)
        /// </summary>
        public static void DajWszystkoUzgadnianieRejestrowVAT(int okresO, int rok, int mies, string[] rejestryVat, DataSet ds)
        {
            // A null or empty register list returns without any query and leaves ds untouched.
            // Without this check the IN clause below would be empty, which is not valid SQL.
            if (rejestryVat == null || rejestryVat.Length == 0)
                return;
            // The first three triples fill @0..@2, and register parameters are numbered from the
            // running triple count.
            List<object> p = new List<object> { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2 };
            List<string> nazwy = new List<string>();
            foreach (string r in rejestryVat)
            {
                // Example: for {"A", "B"}, p holds 9 items on the first pass, giving @3, then 12,
                // giving @4, so the clause reads in (@3, @4). Each register must be non-null,
                // since its Length sizes the parameter.
                nazwy.Add("@" + p.Count / 3);
                p.AddRange(new object[] { r, DbType.AnsiString, Math.Max(1, r.Length) });
            }
            // Positions are joined to FKDokVat on the five document key parts. A document
            // qualifies if either its należny or its naliczony year and month equal rok and mies,
            // and its register is in the list. Rows go into table "FKDokPoz" of ds with the
            // register under the alias SyRejestruVAT; the DataSet returned by PolDajDS_DA is not
            // used.
            baza.PolDajDS_DA("select p.OkresO, p.Rok, p.Mies, p.DowodNr, p.DokLp, p.DokLpPoz, v.SyRejestruVat SyRejestruVAT, p.PozVat, p.KwotaPozNetto, p.KwotaPozVat, p.KwotaPozBrutto" +
                " from FKDokPoz p join FKDokVat v on v.OkresO = p.OkresO and v.Rok = p.Rok and v.Mies = p.Mies and v.DowodNr = p.DowodNr and v.DokLp = p.DokLp" +
                " where p.OkresO = @0 and v.SyRejestruVat in (" + string.Join(", ", nazwy) + ")" +
                " and ((v.RokVatNalezny = @1 and v.MiesiacVatNalezny = @2) or (v.RokVatNaliczony = @1 and v.MiesiacVatNaliczony = @2))" +
                " order by p.Rok, p.Mies, p.DowodNr, p.DokLp, p.DokLpPoz", "FKDokPoz", ds, p.ToArray());
        }
    }
}
