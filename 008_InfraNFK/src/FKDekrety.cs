/*
 * Maps rows of table FKDekrety to objects and runs the SQL that reads and writes them through the
 * static DostepBd baza, set with SetBaza, using the login from upr, set with SetUprawnienia; both
 * must be set before any call. Single-row methods use the six-part key OkresO, Rok, Mies, DowodNr,
 * NrPozycjiKs, NrDekretu, while list methods load whole dowody or monthly amounts into DataSets,
 * often narrowed by the temporary tables #WybraneDokumenty and #WybraneKonta that must already
 * exist on the connection. Parameters go as triples of value, DbType and size, numbered @0, @1 and
 * onward by position, so KluczDowodu, WarunekStatusow and WarunekKwot derive placeholder numbers
 * from the list length. The journal region clears and reassigns DekretLpDz numbers per dowód,
 * month or whole period.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using System.Linq;
using System.Text;

namespace Infra.NFK
{
    /// <summary>Dekret dowodu księgowego (pozycja księgowania NrPozycjiKs, dekret NrDekretu): konta i kwoty strony Wn i Ma, dokument źródłowy, numer zapisu dziennika (DekretLpDz)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDekrety
    {
        /// <summary>
        /// Public fields mirror the FKDekrety columns one to one; null fields are written as NULL
        /// except where Dopisz supplies defaults.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public int? dokLp;
        public int? dekretLpDz;
        public string dekretDokNr;
        public string nrKsef;
        public DateTime? dekretDokDtWys;
        public string dekretTresc;
        public string dekretOpis;
        public string kontoWN;
        public decimal? dekretKwotaWN;
        public string kontoMA;
        public decimal? dekretKwotaMA;
        public string dekretySySchematu;
        /// <summary>
        /// Tax and exchange-difference flags are single characters; both null and '\0' are written
        /// as NULL, and reading takes the first character of the column.
        /// </summary>
        public char? podatekWN;
        public DateTime? dataZobPodWN;
        public char? podatekMA;
        public DateTime? dataZobPodMA;
        public char? rKursowaWN;
        public char? rKursowaMA;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;
        /// <summary>Stały klucz dekretu (FKDekretyKlucz), gdy dekret go ma</summary>
        public string fKDekretKlucz;

        /// <summary>
        /// Static connection shared by every call; SetBaza must run before any query.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Supplies Login for Oper and OperZaloz on writes and for journal renumbering; set with
        /// SetUprawnienia.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Select list with no where clause; callers append their own conditions. It does not read
        /// FKDekretKlucz.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, NrKsef, DekretDokDtWys, DekretTresc, DekretOpis, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, DekretySySchematu, PodatekWN, DataZobPodWN, PodatekMA, DataZobPodMA, RKursowaWN, RKursowaMA, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDekrety";

        public FKDekrety()
        {
        }

        public FKDekrety(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, int? dokLp, int? dekretLpDz, string dekretDokNr, string nrKsef, DateTime? dekretDokDtWys, string dekretTresc, string dekretOpis, string kontoWN, decimal? dekretKwotaWN, string kontoMA, decimal? dekretKwotaMA, string dekretySySchematu, char? podatekWN, DateTime? dataZobPodWN, char? podatekMA, DateTime? dataZobPodMA, char? rKursowaWN, char? rKursowaMA, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.dokLp = dokLp;
            this.dekretLpDz = dekretLpDz;
            this.dekretDokNr = dekretDokNr;
            this.nrKsef = nrKsef;
            this.dekretDokDtWys = dekretDokDtWys;
            this.dekretTresc = dekretTresc;
            this.dekretOpis = dekretOpis;
            this.kontoWN = kontoWN;
            this.dekretKwotaWN = dekretKwotaWN;
            this.kontoMA = kontoMA;
            this.dekretKwotaMA = dekretKwotaMA;
            this.dekretySySchematu = dekretySySchematu;
            this.podatekWN = podatekWN;
            this.dataZobPodWN = dataZobPodWN;
            this.podatekMA = podatekMA;
            this.dataZobPodMA = dataZobPodMA;
            this.rKursowaWN = rKursowaWN;
            this.rKursowaMA = rKursowaMA;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDekrety DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            // Reads by the full six-part key and maps only the first row, returning null when no
            // dekret matches. Numeric key parts go as Int16 of size 2, DowodNr as AnsiString whose
            // size is its length, at least 1.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDekrety(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            // True when at least one row has the key; with the full key that is zero or one row.
            return baza.PolDajInt("select count(*) from FKDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // OperZaloz defaults to the current login and DataCzasZaloz to the server time through
            // isnull, while Oper is always the login and DataCzas always GetDate(), so the
            // object's oper and dataCzas are not written. String sizes are the length with a
            // minimum of 1, so a null or empty string still gets size 1.
            baza.PolBezW("insert into FKDekrety(OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, NrKsef, DekretDokDtWys, DekretTresc, DekretOpis, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, DekretySySchematu, PodatekWN, DataZobPodWN, PodatekMA, DataZobPodMA, RKursowaWN, RKursowaMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, isnull(@25, GetDate()), @26, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretLpDz ?? (object)DBNull.Value, DbType.Int32, 4,
                dekretDokNr ?? (object)DBNull.Value, DbType.AnsiString, dekretDokNr == null ? 1 : Math.Max(1, dekretDokNr.Length),
                nrKsef ?? (object)DBNull.Value, DbType.AnsiString, nrKsef == null ? 1 : Math.Max(1, nrKsef.Length),
                dekretDokDtWys ?? (object)DBNull.Value, DbType.DateTime, 8,
                dekretTresc ?? (object)DBNull.Value, DbType.AnsiString, dekretTresc == null ? 1 : Math.Max(1, dekretTresc.Length),
                dekretOpis ?? (object)DBNull.Value, DbType.AnsiString, dekretOpis == null ? 1 : Math.Max(1, dekretOpis.Length),
                kontoWN ?? (object)DBNull.Value, DbType.AnsiString, kontoWN == null ? 1 : Math.Max(1, kontoWN.Length),
                dekretKwotaWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                kontoMA ?? (object)DBNull.Value, DbType.AnsiString, kontoMA == null ? 1 : Math.Max(1, kontoMA.Length),
                dekretKwotaMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                dekretySySchematu ?? (object)DBNull.Value, DbType.AnsiString, dekretySySchematu == null ? 1 : Math.Max(1, dekretySySchematu.Length),
                podatekWN == null || podatekWN == '\0' ? (object)DBNull.Value : podatekWN.ToString(), DbType.AnsiString, 1,
                dataZobPodWN ?? (object)DBNull.Value, DbType.DateTime, 8,
                podatekMA == null || podatekMA == '\0' ? (object)DBNull.Value : podatekMA.ToString(), DbType.AnsiString, 1,
                dataZobPodMA ?? (object)DBNull.Value, DbType.DateTime, 8,
                rKursowaWN == null || rKursowaWN == '\0' ? (object)DBNull.Value : rKursowaWN.ToString(), DbType.AnsiString, 1,
                rKursowaMA == null || rKursowaMA == '\0' ? (object)DBNull.Value : rKursowaMA.ToString(), DbType.AnsiString, 1,
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Always returns true; database errors from PolBezW are not caught here and reach the
            // caller.
            return true;
        }

        public bool Modyfikuj()
        {
            // The where clause uses the same field values as the set list, so the row updated is
            // the one whose key equals the object's current key, and key columns are rewritten
            // with their own values. Unlike Dopisz, a null OperZaloz or DataCzasZaloz is written
            // as NULL; Oper becomes the current login.
            baza.PolBezW("update FKDekrety set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, NrPozycjiKs=@4, NrDekretu=@5, DokLp=@6, DekretLpDz=@7, DekretDokNr=@8, NrKsef=@9, DekretDokDtWys=@10, DekretTresc=@11, DekretOpis=@12, KontoWN=@13, DekretKwotaWN=@14, KontoMA=@15, DekretKwotaMA=@16, DekretySySchematu=@17, PodatekWN=@18, DataZobPodWN=@19, PodatekMA=@20, DataZobPodMA=@21, RKursowaWN=@22, RKursowaMA=@23, OperZaloz=@24, DataCzasZaloz=@25, Oper=@26, DataCzas=GetDate() where OkresO=@27 and Rok=@28 and Mies=@29 and DowodNr=@30 and NrPozycjiKs=@31 and NrDekretu=@32",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dekretLpDz ?? (object)DBNull.Value, DbType.Int32, 4,
                dekretDokNr ?? (object)DBNull.Value, DbType.AnsiString, dekretDokNr == null ? 1 : Math.Max(1, dekretDokNr.Length),
                nrKsef ?? (object)DBNull.Value, DbType.AnsiString, nrKsef == null ? 1 : Math.Max(1, nrKsef.Length),
                dekretDokDtWys ?? (object)DBNull.Value, DbType.DateTime, 8,
                dekretTresc ?? (object)DBNull.Value, DbType.AnsiString, dekretTresc == null ? 1 : Math.Max(1, dekretTresc.Length),
                dekretOpis ?? (object)DBNull.Value, DbType.AnsiString, dekretOpis == null ? 1 : Math.Max(1, dekretOpis.Length),
                kontoWN ?? (object)DBNull.Value, DbType.AnsiString, kontoWN == null ? 1 : Math.Max(1, kontoWN.Length),
                dekretKwotaWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                kontoMA ?? (object)DBNull.Value, DbType.AnsiString, kontoMA == null ? 1 : Math.Max(1, kontoMA.Length),
                dekretKwotaMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                dekretySySchematu ?? (object)DBNull.Value, DbType.AnsiString, dekretySySchematu == null ? 1 : Math.Max(1, dekretySySchematu.Length),
                podatekWN == null || podatekWN == '\0' ? (object)DBNull.Value : podatekWN.ToString(), DbType.AnsiString, 1,
                dataZobPodWN ?? (object)DBNull.Value, DbType.DateTime, 8,
                podatekMA == null || podatekMA == '\0' ? (object)DBNull.Value : podatekMA.ToString(), DbType.AnsiString, 1,
                dataZobPodMA ?? (object)DBNull.Value, DbType.DateTime, 8,
                rKursowaWN == null || rKursowaWN == '\0' ? (object)DBNull.Value : rKursowaWN.ToString(), DbType.AnsiString, 1,
                rKursowaMA == null || rKursowaMA == '\0' ? (object)DBNull.Value : rKursowaMA.ToString(), DbType.AnsiString, 1,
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
            // Deletes by the six-part key held in the object's fields.
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return true;
        }

        public static FKDekrety DataRow2FKDekrety(DataRow dr)
        {
            FKDekrety ob = new FKDekrety();
            // Each field is set only when its column exists and is not null, so the method also
            // maps narrower selects such as the list and amount queries; other fields stay null.
            // Numbers pass through Convert, so Int16 and Int32 columns both work.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("NrPozycjiKs") && !dr.IsNull("NrPozycjiKs")) ob.nrPozycjiKs = Convert.ToInt32(dr["NrPozycjiKs"]);
            if (dr.Table.Columns.Contains("NrDekretu") && !dr.IsNull("NrDekretu")) ob.nrDekretu = Convert.ToInt32(dr["NrDekretu"]);
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("DekretLpDz") && !dr.IsNull("DekretLpDz")) ob.dekretLpDz = Convert.ToInt32(dr["DekretLpDz"]);
            if (dr.Table.Columns.Contains("DekretDokNr") && !dr.IsNull("DekretDokNr")) ob.dekretDokNr = dr["DekretDokNr"].ToString();
            if (dr.Table.Columns.Contains("NrKsef") && !dr.IsNull("NrKsef")) ob.nrKsef = dr["NrKsef"].ToString();
            if (dr.Table.Columns.Contains("DekretDokDtWys") && !dr.IsNull("DekretDokDtWys")) ob.dekretDokDtWys = Convert.ToDateTime(dr["DekretDokDtWys"]);
            if (dr.Table.Columns.Contains("DekretTresc") && !dr.IsNull("DekretTresc")) ob.dekretTresc = dr["DekretTresc"].ToString();
            if (dr.Table.Columns.Contains("DekretOpis") && !dr.IsNull("DekretOpis")) ob.dekretOpis = dr["DekretOpis"].ToString();
            if (dr.Table.Columns.Contains("KontoWN") && !dr.IsNull("KontoWN")) ob.kontoWN = dr["KontoWN"].ToString();
            if (dr.Table.Columns.Contains("DekretKwotaWN") && !dr.IsNull("DekretKwotaWN")) ob.dekretKwotaWN = Convert.ToDecimal(dr["DekretKwotaWN"]);
            if (dr.Table.Columns.Contains("KontoMA") && !dr.IsNull("KontoMA")) ob.kontoMA = dr["KontoMA"].ToString();
            if (dr.Table.Columns.Contains("DekretKwotaMA") && !dr.IsNull("DekretKwotaMA")) ob.dekretKwotaMA = Convert.ToDecimal(dr["DekretKwotaMA"]);
            if (dr.Table.Columns.Contains("DekretySySchematu") && !dr.IsNull("DekretySySchematu")) ob.dekretySySchematu = dr["DekretySySchematu"].ToString();
            // An empty string gives null, otherwise the first character; for example "T" gives
            // 'T'.
            if (dr.Table.Columns.Contains("PodatekWN") && !dr.IsNull("PodatekWN")) ob.podatekWN = dr["PodatekWN"].ToString().Length > 0 ? dr["PodatekWN"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("DataZobPodWN") && !dr.IsNull("DataZobPodWN")) ob.dataZobPodWN = Convert.ToDateTime(dr["DataZobPodWN"]);
            if (dr.Table.Columns.Contains("PodatekMA") && !dr.IsNull("PodatekMA")) ob.podatekMA = dr["PodatekMA"].ToString().Length > 0 ? dr["PodatekMA"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("DataZobPodMA") && !dr.IsNull("DataZobPodMA")) ob.dataZobPodMA = Convert.ToDateTime(dr["DataZobPodMA"]);
            if (dr.Table.Columns.Contains("RKursowaWN") && !dr.IsNull("RKursowaWN")) ob.rKursowaWN = dr["RKursowaWN"].ToString().Length > 0 ? dr["RKursowaWN"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("RKursowaMA") && !dr.IsNull("RKursowaMA")) ob.rKursowaMA = dr["RKursowaMA"].ToString().Length > 0 ? dr["RKursowaMA"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDekrety zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // dowod.dowodNr must not be null, since its Length sets the parameter size; rows go
            // into the table named FKDekrety of ds.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDekrety", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        static object[] KluczDowodu(int okresO, int rok, int mies, string dowodNr)
        {
            // Builds the first four parameter triples, @0 to @3 (OkresO, Rok, Mies, DowodNr);
            // callers append further triples from @4. A null dowodNr is sent as an empty string of
            // size 1.
            return new object[] { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? "", DbType.AnsiString, Math.Max(1, (dowodNr ?? "").Length) };
        }

        /// <summary>Dekrety dowodu do tabeli FKDekrety zbioru</summary>
        public static DataSet DajDekretyDowodu(int okresO, int rok, int mies, string dowodNr, DataSet ds)
        {
            // Ordered by NrPozycjiKs and NrDekretu, the same order in which
            // NadajLpDziennikaDlaDowodu assigns journal numbers.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 order by NrPozycjiKs, NrDekretu", "FKDekrety", ds, KluczDowodu(okresO, rok, mies, dowodNr));
        }

        /// <summary>Dekrety dowodu z kluczem dekretu (FKDekretyKlucz) do tabeli FKDekrety zbioru dowodu, do modyfikacji dowodu</summary>
        public static DataSet DajWszystkoModyfikacjaIKlucz(DataSet ds, FKDowNag dowod)
        {
            // Left join, so a dekret without a FKDekretyKlucz row gets a null FKDekretKlucz. Null
            // RKursowaWN and RKursowaMA come back as a single space, which DataRow2FKDekrety reads
            // as the character ' ' rather than null. okresO, rok and mies of the dowód must have
            // values.
            return baza.PolDajDS_DA("select d.OkresO, d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu, d.DokLp, d.DekretLpDz, d.DekretDokNr, d.NrKsef, d.DekretDokDtWys," +
                " d.DekretTresc, d.DekretOpis, d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, d.DekretySySchematu, d.PodatekWN, d.DataZobPodWN, d.PodatekMA, d.DataZobPodMA," +
                " isnull(d.RKursowaWN, ' ') RKursowaWN, isnull(d.RKursowaMA, ' ') RKursowaMA, d.OperZaloz, d.DataCzasZaloz, d.Oper, d.DataCzas, k.FKDekretKlucz from FKDekrety d" +
                " left join FKDekretyKlucz k on k.OkresO=d.OkresO and k.Rok=d.Rok and k.Mies=d.Mies and k.DowodNr=d.DowodNr and k.NrPozycjiKs=d.NrPozycjiKs and k.NrDekretu=d.NrDekretu" +
                " where d.OkresO=@0 and d.Rok=@1 and d.Mies=@2 and d.DowodNr=@3 order by d.NrPozycjiKs, d.NrDekretu", "FKDekrety", ds,
                KluczDowodu(dowod.okresO.Value, dowod.rok.Value, dowod.mies.Value, dowod.dowodNr));
        }

        /// <summary>Dekrety dowodu wskazujące dokument dowodu (DokLp)</summary>
        public static FKDekrety[] DajDekretyDowoduDokLp(int okresO, int rok, int mies, string dowodNr, int dokLp)
        {
            // dokLp is appended as the fifth triple, so it binds to @4.
            List<object> p = new List<object>(KluczDowodu(okresO, rok, mies, dowodNr)) { dokLp, DbType.Int16, 2 };
            return baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", p.ToArray()).DataTable2Obiekt(DataRow2FKDekrety);
        }

        /// <summary>Dekrety dowodu z numerem dokumentu źródłowego</summary>
        public static FKDekrety[] DajDekretyDowoduDekretDokNr(int okresO, int rok, int mies, string dowodNr, string dekretDokNr)
        {
            // A null dekretDokNr is sent as an empty string, so it matches rows whose DekretDokNr
            // is empty, not rows where it is NULL.
            List<object> p = new List<object>(KluczDowodu(okresO, rok, mies, dowodNr)) { dekretDokNr ?? "", DbType.AnsiString, Math.Max(1, (dekretDokNr ?? "").Length) };
            return baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DekretDokNr=@4", p.ToArray()).DataTable2Obiekt(DataRow2FKDekrety);
        }

        /// <summary>Konta (Wn i Ma) dekretów dowodu, bez powtórzeń, posortowane</summary>
        public static string[] DajKontaDowodu(int okresO, int rok, int mies, string dowodNr)
        {
            // Ordinal sort compares character codes; for example 202, 201-1 and 201 come out as
            // 201, 201-1, 202, since '-' sorts before digits.
            SortedSet<string> konta = new SortedSet<string>(StringComparer.Ordinal);
            foreach (DataRow r in baza.PolDajDT_DA("select KontoWN, KontoMA from FKDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", KluczDowodu(okresO, rok, mies, dowodNr)).Rows)
            {
                // Both sides of each dekret are collected; null and empty accounts are skipped and
                // repeats merge in the set.
                if (!r.IsNull("KontoWN") && r["KontoWN"].ToString() != "") konta.Add(r["KontoWN"].ToString());
                if (!r.IsNull("KontoMA") && r["KontoMA"].ToString() != "") konta.Add(r["KontoMA"].ToString());
            }
            return konta.ToArray();
        }

        /// <summary>
        /// Inner join with FKDowNag, so only dekrety with a dowód header are listed, with header
        /// fields added; callers append a where clause or further joins.
        /// </summary>
        const string kolumnyListy = "select d.OkresO, d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu, d.DokLp, d.DekretLpDz, d.DekretDokNr, d.DekretDokDtWys, d.DekretTresc," +
            " d.DekretOpis, d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, n.SyRejestru, n.DowodStatus, n.DowodDtSporzadzenia, n.DowodDtOperacji, n.OperRejestrujacy," +
            " n.SyDanych, d.Oper, d.DataCzas from FKDekrety d inner join FKDowNag n on n.OkresO=d.OkresO and n.Rok=d.Rok and n.Mies=d.Mies and n.DowodNr=d.DowodNr";

        /// <summary>
        /// Dekrety dowodów spełniających warunek (klauzula na kolumnach nagłówka n, np. "(n.okresO=1 AND n.Rok=2024 …)")
        /// do podanej tabeli zbioru okna obsługi dowodów
        /// </summary>
        public static DataSet FrmFKDowOper(DataSet ds, string klauzula, string tabela, XInfra.XOkresy okres)
        {
            // klauzula is inserted verbatim inside parentheses and can use the aliases n and d;
            // only @0, the okres, is bound.
            return baza.PolDajDS_DA(kolumnyListy + " where n.OkresO=@0 and (" + klauzula + ") order by d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu", tabela, ds, okres.okresO, DbType.Int16, 2);
        }

        /// <summary>Dekrety dowodów z tabeli tymczasowej #WybraneDokumenty do podanej tabeli zbioru</summary>
        public static DataSet FrmFKDowOperWyborDokumentow(DataSet ds, string tabela, XInfra.XOkresy okres)
        {
            // Rows are limited only by the inner join with #WybraneDokumenty, a temporary table
            // that must exist on the connection baza uses.
            return baza.PolDajDS_DA(kolumnyListy + " inner join #WybraneDokumenty w on w.OkresO=n.OkresO and w.Rok=n.Rok and w.Mies=n.Mies and w.DowodNr=n.DowodNr" +
                " order by d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu", tabela, ds);
        }

        /// <summary>Konta dekretów dowodów z tabeli tymczasowej #WybraneDokumenty</summary>
        public static string[] DajKontaZDekretowWOkresieWgWyboru(int okresO)
        {
            List<string> konta = new List<string>();
            // Wn and Ma accounts are stacked with union all, joined to the chosen dowody and made
            // distinct; null and empty accounts are dropped and no order is requested.
            foreach (DataRow r in baza.PolDajDT_DA("select distinct k.Konto from (select d.KontoWN Konto, d.OkresO, d.Rok, d.Mies, d.DowodNr from FKDekrety d union all" +
                " select d.KontoMA, d.OkresO, d.Rok, d.Mies, d.DowodNr from FKDekrety d) k inner join #WybraneDokumenty w on w.OkresO=k.OkresO and w.Rok=k.Rok and w.Mies=k.Mies" +
                " and w.DowodNr=k.DowodNr where k.OkresO=@0 and k.Konto is not null and k.Konto<>''", okresO, DbType.Int16, 2).Rows)
                konta.Add(r[0].ToString());
            return konta.ToArray();
        }

        /// <summary>
        /// Header joined as n and currency as w; the left join leaves currency columns null for
        /// dekrety without a FKDekretyWaluta row.
        /// </summary>
        const string kolumnyKwot = "select d.OkresO, d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu, n.DowodStatus, n.DowodDtSporzadzenia, n.DowodDtOperacji, d.DekretDokNr," +
            " d.DekretDokDtWys, d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, w.SyWalWN, w.DekretKwotaWalWN, w.SyWalMA, w.DekretKwotaWalMA from FKDekrety d" +
            " inner join FKDowNag n on n.OkresO=d.OkresO and n.Rok=d.Rok and n.Mies=d.Mies and n.DowodNr=d.DowodNr" +
            " left join FKDekretyWaluta w on w.OkresO=d.OkresO and w.Rok=d.Rok and w.Mies=d.Mies and w.DowodNr=d.DowodNr and w.NrPozycjiKs=d.NrPozycjiKs and w.NrDekretu=d.NrDekretu";

        /// <summary>Warunek statusów dowodów (n.DowodStatus) z parametrami od @pierwszy; pusty, gdy statusów nie podano</summary>
        static string WarunekStatusow(string[] statusy, List<object> parametry)
        {
            // Null or empty statusy adds no condition, so dowody of every status are taken.
            if (statusy == null || statusy.Length == 0) return "";
            List<string> nazwy = new List<string>();
            foreach (string s in statusy)
            {
                // The placeholder number is the count of triples already in the list, so it
                // follows whatever the caller put there; with three triples (@0 to @2) and
                // statuses "A" and "B" the result is " and n.DowodStatus in (@3, @4)".
                nazwy.Add("@" + parametry.Count / 3);
                parametry.AddRange(new object[] { s, DbType.AnsiString, Math.Max(1, s.Length) });
            }
            return " and n.DowodStatus in (" + string.Join(", ", nazwy) + ")";
        }

        /// <summary>
        /// Kwoty dekretów miesiąca (FKDekrety_Kwoty) dowodów o podanych statusach; czyWyborKont - tylko dekrety na kontach
        /// z tabeli tymczasowej #WybraneKonta, czyWyborDok - tylko dowody z tabeli #WybraneDokumenty
        /// </summary>
        public static void DajDekretyWOkresieWyborKontWyborDok(int okresO, RokMiesiac rokMiesiac, bool czyWyborKont, bool czyWyborDok, DSFKDekrety ds, string[] statusy)
        {
            // The first three triples are @0 okres, @1 year and @2 month; statuses follow from @3.
            List<object> p = new List<object> { okresO, DbType.Int16, 2, rokMiesiac.Rok, DbType.Int16, 2, rokMiesiac.Miesiac, DbType.Int16, 2 };
            // The alias wd keeps the chosen-dowody join apart from w, already taken by the
            // currency join; with czyWyborKont a dekret is taken when either its Wn or its Ma
            // account is in #WybraneKonta.
            string sql = kolumnyKwot + (czyWyborDok ? " inner join #WybraneDokumenty wd on wd.OkresO=n.OkresO and wd.Rok=n.Rok and wd.Mies=n.Mies and wd.DowodNr=n.DowodNr" : "") +
                " where d.OkresO=@0 and d.Rok=@1 and d.Mies=@2" + WarunekStatusow(statusy, p) +
                (czyWyborKont ? " and (d.KontoWN in (select KontoTPK from #WybraneKonta) or d.KontoMA in (select KontoTPK from #WybraneKonta))" : "");
            // Rows are loaded into the FKDekrety_Kwoty table of ds.
            baza.PolDajDS_DA(sql, ds.FKDekrety_Kwoty.TableName, ds, p.ToArray());
        }

        /// <summary>Obroty kont (i walut) w miesiącu z dekretów dowodów o podanych statusach (z wyborem kont/dokumentów jak DajDekretyWOkresieWyborKontWyborDok)</summary>
        public static Pomocnicze.ObrotyWalutaKontoOkres[] DajObrotyDlaKontaWOkresieWgDekretow(int okresO, RokMiesiac rokMiesiac, bool czyWyborKont, bool czyWyborDok, string[] statusy)
        {
            // A fresh DSFKDekrety holds the rows for this calculation only.
            DSFKDekrety ds = new DSFKDekrety();
            DajDekretyWOkresieWyborKontWyborDok(okresO, rokMiesiac, czyWyborKont, czyWyborDok, ds, statusy);
            // przy wyborze kont obroty tylko kont wybranych (dekret wchodzi, gdy jedna jego strona jest wybrana)
            HashSet<string> wybrane = czyWyborKont ? new HashSet<string>(baza.PolDajDT_DA("select KontoTPK from #WybraneKonta").Rows.Cast<DataRow>().Select(w => w[0].ToString().Trim())) : null;
            Dictionary<string, Pomocnicze.ObrotyWalutaKontoOkres> obroty = new Dictionary<string, Pomocnicze.ObrotyWalutaKontoOkres>();
            // Returns the accumulator for an account and currency, creating it with okres, year
            // and month on first use.
            Func<string, string, Pomocnicze.ObrotyWalutaKontoOkres> daj = (konto, waluta) =>
            {
                // A null currency gives the key "konto|", so the total row of an account is kept
                // apart from its currency rows, e.g. 201| and 201|EUR.
                string klucz = konto + "|" + waluta;
                Pomocnicze.ObrotyWalutaKontoOkres o;
                if (!obroty.TryGetValue(klucz, out o))
                    obroty[klucz] = o = new Pomocnicze.ObrotyWalutaKontoOkres { OkresO = okresO, Rok = rokMiesiac.Rok, Mies = rokMiesiac.Miesiac, Konto = konto, SyWal = waluta };
                return o;
            };
            // jak FKTPKObroty.DajObrotyGrupaWgOkresuIKonta: wiersz konta bez waluty ma obroty PLN wszystkich dekretów, wiersz
            // konta i waluty - obroty dekretów w tej walucie (w PLN i w walucie)
            foreach (DSFKDekrety.FKDekrety_KwotyRow r in ds.FKDekrety_Kwoty)
            {
                // Example: Wn 201 for 100 with SyWalWN EUR and 23 in currency adds 100 to ObrotyWN
                // of 201|, and 100 to ObrotyWN plus 23 to ObrotyWalWN of 201|EUR; the Ma side is
                // tested on its own.
                if (!r.IsKontoWNNull() && r.KontoWN != "" && (wybrane == null || wybrane.Contains(r.KontoWN)))
                {
                    daj(r.KontoWN, null).ObrotyWN += r.DekretKwotaWN;
                    if (!r.IsSyWalWNNull())
                    {
                        var o = daj(r.KontoWN, r.SyWalWN);
                        o.ObrotyWN += r.DekretKwotaWN;
                        if (!r.IsDekretKwotaWalWNNull()) o.ObrotyWalWN += r.DekretKwotaWalWN;
                    }
                }
                if (!r.IsKontoMANull() && r.KontoMA != "" && (wybrane == null || wybrane.Contains(r.KontoMA)))
                {
                    // Same as the Wn side, for the Ma account and amounts.
                    daj(r.KontoMA, null).ObrotyMA += r.DekretKwotaMA;
                    if (!r.IsSyWalMANull())
                    {
                        var o = daj(r.KontoMA, r.SyWalMA);
                        o.ObrotyMA += r.DekretKwotaMA;
                        if (!r.IsDekretKwotaWalMANull()) o.ObrotyWalMA += r.DekretKwotaWalMA;
                    }
                }
            }
            // One entry per account and per account with currency, in no guaranteed order.
            return obroty.Values.ToArray();
        }

        /// <summary>Kwoty dekretów dowodów rejestru VAT (dokumenty z FKDokVat rejestru) w miesiącu VAT; dokNr - tylko dokument o numerze</summary>
        public static void DajDekretyKontaDoUzgadnianiaRejestrowVat(int okresO, int rok, int mies, string syRejestruVat, string dokNr, DSFKDekrety ds)
        {
            // @0 okres, @1 VAT year, @2 VAT month, @3 register symbol; the optional document
            // number becomes @4.
            List<object> p = new List<object> { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, syRejestruVat ?? "", DbType.AnsiString, Math.Max(1, (syRejestruVat ?? "").Length) };
            // A dekret is taken when its dowód has an FKDokVat row of the register whose output or
            // input VAT month equals the given one; @1 and @2 serve both pairs. The dekret's own
            // Rok and Mies are not filtered, so a dowód booked in another month still counts when
            // its VAT month matches.
            string sql = kolumnyKwot + " where d.OkresO=@0 and exists (select 1 from FKDokVat v where v.OkresO=d.OkresO and v.Rok=d.Rok and v.Mies=d.Mies and v.DowodNr=d.DowodNr" +
                " and v.SyRejestruVat=@3 and ((v.RokVatNalezny=@1 and v.MiesiacVatNalezny=@2) or (v.RokVatNaliczony=@1 and v.MiesiacVatNaliczony=@2)))";
            if (dokNr != null)
            {
                // dokNr narrows to dekrety with that DekretDokNr; null keeps all documents of the
                // register.
                sql += " and d.DekretDokNr=@4";
                p.AddRange(new object[] { dokNr, DbType.AnsiString, Math.Max(1, dokNr.Length) });
            }
            baza.PolDajDS_DA(sql, ds.FKDekrety_Kwoty.TableName, ds, p.ToArray());
        }

        #region Numery zapisów dziennika (DekretLpDz)

        /// <summary>
        /// Ostatni numer zapisu dziennika (numeracja ciągła 'C' - w okresie obrachunkowym, miesięczna - w miesiącu) poza
        /// dekretami podanego dowodu
        /// </summary>
        public static int DajOstatniLpDziennikaBezDowoduZBLOKADA_NA_TABELE(int okresO, int rok, int mies, string dowodNr, char jakieLpDz)
        {
            // The key of the excluded dowód fills @0 to @3.
            List<object> p = new List<object>(KluczDowodu(okresO, rok, mies, dowodNr));
            // For 'C' the maximum runs over the whole period, otherwise over the same year and
            // month; either way the given dowód's own dekrety are excluded, so its old numbers do
            // not count. If the month's other dowody hold 1 to 12 and this dowód holds 13 to 15,
            // the result is 12.
            return baza.PolDajInt("select max(DekretLpDz) from FKDekrety where OkresO=@0" + (jakieLpDz == 'C' ? "" : " and Rok=@1 and Mies=@2") +
                " and not (Rok=@1 and Mies=@2 and DowodNr=@3)", p.ToArray());
        }

        /// <summary>Nadaje dekretom dowodu kolejne numery zapisów dziennika od lpOd (w kolejności pozycji i dekretów)</summary>
        public static void NadajLpDziennikaDlaDowodu(int okresO, int rok, int mies, string dowodNr, int lpOd, string oper)
        {
            // Numbers go up by one per dekret in NrPozycjiKs, NrDekretu order; with lpOd 10 and
            // three dekrety they get 10, 11 and 12.
            int lp = lpOd;
            foreach (DataRow r in baza.PolDajDT_DA("select NrPozycjiKs, NrDekretu from FKDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 order by NrPozycjiKs, NrDekretu",
                KluczDowodu(okresO, rok, mies, dowodNr)).Rows)
            {
                // Key of the dowód as @0 to @3, then the dekret's NrPozycjiKs @4, NrDekretu @5,
                // the number @6 and the operator @7; lp++ hands out the current number and moves
                // on.
                List<object> p = new List<object>(KluczDowodu(okresO, rok, mies, dowodNr))
                    { r["NrPozycjiKs"], DbType.Int16, 2, r["NrDekretu"], DbType.Int16, 2, lp++, DbType.Int32, 4, oper, DbType.AnsiString, oper.Length };
                // One update per dekret, each also stamping Oper and DataCzas.
                baza.PolBezW("update FKDekrety set DekretLpDz=@6, Oper=@7, DataCzas=GetDate() where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5", p.ToArray());
            }
        }

        static void Wyzeruj(string warunek, List<object> p)
        {
            // warunek is placed after where verbatim and must use placeholders numbered as in p.
            baza.PolBezW("update FKDekrety set DekretLpDz=0 where " + warunek, p.ToArray());
        }

        /// <summary>Zeruje numery zapisów dziennika wszystkich dekretów miesiąca (przed ponownym nadaniem dowodom o podanych statusach)</summary>
        public static void WyzerujLpDziennikaDlaMiesiacaIInnychStatusow(int okresO, int rok, int mies, string[] statusy)
        {
            // Every dekret of the month gets 0 whatever the status of its dowód, so dekrety left
            // out of the following numbering keep 0.
            Wyzeruj("OkresO=@0 and Rok=@1 and Mies=@2", new List<object> { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2 });
        }

        /// <summary>Zeruje numery zapisów dziennika wszystkich dekretów okresu obrachunkowego</summary>
        public static void WyzerujLpDziennikaDlaOkresuOIInnychStatusow(int okresO, string[] statusy)
        {
            // Same for the whole period, ahead of continuous numbering.
            Wyzeruj("OkresO=@0", new List<object> { okresO, DbType.Int16, 2 });
        }

        /// <summary>Kolejność dowodów przy nadawaniu numerów dziennika według parametru 02KiedyLpDz</summary>
        static string Kolejnosc(char kiedyLpDz)
        {
            // 'K' sorts by DowodDtKsiegowania, 'Z' by DowodDtZatwierdzenia, 'S' by
            // DowodDtSporzadzenia and any other value by DowodLpDzKolWpr; DowodNr breaks ties so
            // the order is fixed.
            switch (kiedyLpDz)
            {
                case 'K': return "n.DowodDtKsiegowania, n.DowodNr";
                case 'Z': return "n.DowodDtZatwierdzenia, n.DowodNr";
                case 'S': return "n.DowodDtSporzadzenia, n.DowodNr";
                default: return "n.DowodLpDzKolWpr, n.DowodNr";
            }
        }

        static void Nadaj(string warunek, List<object> p, char kiedyLpDz, string[] statusy)
        {
            // Dowody are taken in year and month order first, then by the chosen date, so
            // numbering over a period runs month after month.
            string sql = "select n.OkresO, n.Rok, n.Mies, n.DowodNr from FKDowNag n where " + warunek + WarunekStatusow(statusy, p) + " order by n.Rok, n.Mies, " + Kolejnosc(kiedyLpDz);
            // Numbering starts at 1 on every call.
            int lp = 1;
            foreach (DataRow r in baza.PolDajDT_DA(sql, p.ToArray()).Rows)
            {
                int okresO = Convert.ToInt32(r["OkresO"]), rok = Convert.ToInt32(r["Rok"]), mies = Convert.ToInt32(r["Mies"]);
                string dowodNr = r["DowodNr"].ToString();
                // Each dowód is numbered from the running lp, then lp advances by its count of
                // dekrety; a dowód with 3 dekrety takes 1 to 3 and the next starts at 4, while a
                // dowód without dekrety leaves lp unchanged.
                NadajLpDziennikaDlaDowodu(okresO, rok, mies, dowodNr, lp, upr.Login);
                lp += baza.PolDajInt("select count(*) from FKDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", KluczDowodu(okresO, rok, mies, dowodNr));
            }
        }

        /// <summary>Nadaje od 1 numery zapisów dziennika dekretom dowodów miesiąca o podanych statusach</summary>
        public static void NadajLpDziennikaDlaMiesiaca(int okresO, int rok, int mies, char kiedyLpDz, string[] statusy)
        {
            // Month scope: @0 to @2 fixed, statuses from @3.
            Nadaj("n.OkresO=@0 and n.Rok=@1 and n.Mies=@2", new List<object> { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2 }, kiedyLpDz, statusy);
        }

        /// <summary>Nadaje od 1 numery zapisów dziennika (numeracja ciągła) dekretom dowodów okresu o podanych statusach</summary>
        public static void NadajLpDziennikaDlaOkresuO(int okresO, char kiedyLpDz, string[] statusy)
        {
            // Whole period, so numbers run on across months.
            Nadaj("n.OkresO=@0", new List<object> { okresO, DbType.Int16, 2 }, kiedyLpDz, statusy);
        }

        #endregion

        /// <summary>
        /// Warunek kwot dekretów: miesiące od-do (bilans otwarcia - miesiąc 0 - pominięty, gdy pominMiesiacBO), daty dowodu
        /// w przedziale (data sporządzenia - według daty księgowej, data operacji - według daty operacji; według roku i
        /// miesiąca - przedział dotyczy miesiąca dowodu), konto (z kontami podrzędnymi) i waluta
        /// </summary>
        static string WarunekKwot(List<object> p, RokMiesiac? od, RokMiesiac? doMies, bool pominMiesiacBO, PrzedzialCzasu przedzial,
            ZarzadzanieRaportami.RodzajDatRozrEnum? rodzajDat, string konto, string syWaluty, string[] statusy)
        {
            // par appends one triple and returns its placeholder, the triple count minus one; with
            // only okres in the list the first par returns @1.
            Func<object, DbType, int, string> par = (w, t, r) => { p.AddRange(new object[] { w, t, r }); return "@" + (p.Count / 3 - 1); };
            // The caller must have put the okres as the first triple, @0.
            StringBuilder warunek = new StringBuilder(" where d.OkresO=@0");
            // From a year and month such as 2024/03: Rok above 2024, or Rok 2024 with Mies at
            // least 3; the year is bound twice, as two parameters.
            if (od.HasValue)
                warunek.Append(" and (d.Rok>" + par(od.Value.Rok, DbType.Int16, 2) + " or (d.Rok=" + par(od.Value.Rok, DbType.Int16, 2) + " and d.Mies>=" + par(od.Value.Miesiac, DbType.Int16, 2) + "))");
            // The same test bounds the range from above with the last month.
            if (doMies.HasValue)
                warunek.Append(" and (d.Rok<" + par(doMies.Value.Rok, DbType.Int16, 2) + " or (d.Rok=" + par(doMies.Value.Rok, DbType.Int16, 2) + " and d.Mies<=" + par(doMies.Value.Miesiac, DbType.Int16, 2) + "))");
            if (pominMiesiacBO)
                warunek.Append(" and d.Mies<>0");
            if (przedzial != null)
            {
                // WgDatyOperacji compares DowodDtOperacji; any other kind, including null,
                // compares DowodDtSporzadzenia.
                string data = rodzajDat == ZarzadzanieRaportami.RodzajDatRozrEnum.WgDatyOperacji ? "n.DowodDtOperacji" : "n.DowodDtSporzadzenia";
                if (rodzajDat == ZarzadzanieRaportami.RodzajDatRozrEnum.RokMiesiac)
                {
                    // The month of the dekret is compared as Rok*100+Mies; a range starting on 15
                    // March 2024 gives 202403, so all of March counts, not only from the 15th.
                    if (przedzial.DataOd.HasValue) warunek.Append(" and d.Rok*100+d.Mies>=" + par(przedzial.DataOd.Value.Year * 100 + przedzial.DataOd.Value.Month, DbType.Int32, 4));
                    if (przedzial.DataDo.HasValue) warunek.Append(" and d.Rok*100+d.Mies<=" + par(przedzial.DataDo.Value.Year * 100 + przedzial.DataDo.Value.Month, DbType.Int32, 4));
                }
                else
                {
                    if (przedzial.DataOd.HasValue) warunek.Append(" and " + data + ">=" + par(przedzial.DataOd.Value.Date, DbType.DateTime, 8));
                    // The end is the day after DataDo with strict less-than, so the whole last day
                    // counts whatever its time; times in DataOd are dropped.
                    if (przedzial.DataDo.HasValue) warunek.Append(" and " + data + "<" + par(przedzial.DataDo.Value.Date.AddDays(1), DbType.DateTime, 8));
                }
            }
            if (konto != null)
            {
                // An account matches itself and every sub-account written after a hyphen: 201
                // matches 201 and 201-1-2 but not 2010. The pattern's size is the length plus two
                // for "-%".
                string k = par(konto, DbType.AnsiString, Math.Max(1, konto.Length)), kp = par(konto + "-%", DbType.AnsiString, konto.Length + 2);
                warunek.Append(" and (d.KontoWN=" + k + " or d.KontoWN like " + kp + " or d.KontoMA=" + k + " or d.KontoMA like " + kp + ")");
            }
            if (syWaluty != null)
            {
                string s = par(syWaluty, DbType.AnsiString, Math.Max(1, syWaluty.Length));
                // The currency columns come from the left join w, so with a currency given dekrety
                // without a FKDekretyWaluta row drop out; a dekret counts when either side is in
                // that currency.
                warunek.Append(" and (w.SyWalWN=" + s + " or w.SyWalMA=" + s + ")");
            }
            // Statuses are added last, after all other placeholders.
            return warunek + WarunekStatusow(statusy, p);
        }

        /// <summary>Kwoty dekretów okresu (FKDekrety_Kwoty) według miesięcy, dat, konta i waluty (warunki jak w WarunekKwot)</summary>
        public static void DajKwotyDekretow(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool pominMiesiacBO, PrzedzialCzasu przedzial,
            ZarzadzanieRaportami.RodzajDatRozrEnum? rodzajDat, string konto, string syWaluty, DSFKDekrety.FKDekrety_KwotyDataTable dt, string[] statusy)
        {
            List<object> p = new List<object> { okresO, DbType.Int16, 2 };
            // The where clause and all parameters come from WarunekKwot; dt must belong to a
            // DataSet, which receives the rows under dt's name.
            string sql = kolumnyKwot + WarunekKwot(p, rokMiesiacOd, rokMiesiacDo, pominMiesiacBO, przedzial, rodzajDat, konto, syWaluty, statusy);
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, p.ToArray());
        }

        /// <summary>Kwoty dekretów okresu w miesiącu (albo wszystkich miesięcy - null)</summary>
        public static void DajKwotyDekretow(int okresO, RokMiesiac? rokMiesiac, bool pominMiesiacBO, PrzedzialCzasu przedzial,
            ZarzadzanieRaportami.RodzajDatRozrEnum? rodzajDat, string konto, string syWaluty, DSFKDekrety.FKDekrety_KwotyDataTable dt, string[] statusy)
        {
            // One month as both bounds; a null month leaves both open, so the whole period is
            // read.
            DajKwotyDekretow(okresO, rokMiesiac, rokMiesiac, pominMiesiacBO, przedzial, rodzajDat, konto, syWaluty, dt, statusy);
        }

        /// <summary>Kwoty dekretów okresu na kontach z tabeli tymczasowej #WybraneKonta</summary>
        public static void DajKwotyDekretowWyborKont(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool pominMiesiacBO, PrzedzialCzasu przedzial,
            ZarzadzanieRaportami.RodzajDatRozrEnum? rodzajDat, string syWaluty, DSFKDekrety.FKDekrety_KwotyDataTable dt, string[] statusy)
        {
            List<object> p = new List<object> { okresO, DbType.Int16, 2 };
            // No account goes to WarunekKwot, so the #WybraneKonta test is the only account
            // filter; it needs no placeholders and is appended after the status condition.
            string sql = kolumnyKwot + WarunekKwot(p, rokMiesiacOd, rokMiesiacDo, pominMiesiacBO, przedzial, rodzajDat, null, syWaluty, statusy) +
                " and (d.KontoWN in (select KontoTPK from #WybraneKonta) or d.KontoMA in (select KontoTPK from #WybraneKonta))";
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, p.ToArray());
        }
    }
}
