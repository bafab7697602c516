/*
 * Maps FKPozEwidencjiVat rows, keyed by OkresO and PozEwVat, to objects and back, and serves
 * several filtered lists of an OkresO's positions. DajKluczeWgWyborDokumentowVAT also reads
 * selection rules from FKRejVatSumy and applies them in memory to the position codes. baza and upr
 * are static; writes need upr for the operator login and stamp DataCzas with the server time.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Pozycje ewidencji VAT okresu (np. 10Z(P)): nazwa, skrót, rodzaj (S sprzedaż, Z zakup), czy zakup do sprzedaży opodatkowanej i nieopodatkowanej (OpiNie), data obowiązywania wzoru</summary>
    [InitDb]
    [InitUpr]
    public partial class FKPozEwidencjiVat
    {
        public int? okresO;
        public string pozEwVat;
        public string pozEwVatSkrot;
        public string nzPozEwVat;
        /// <summary>
        /// Kept as a single char: it is written as a one-character string and read back from the
        /// column's first character.
        /// </summary>
        public char? rdPozEwVat;
        /// <summary>
        /// Not nullable, so the constructor and the mapper turn missing values into false.
        /// </summary>
        public bool opiNie;
        public DateTime? dataObowOd;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// A full select with the table name; kolumnyWykazu below is the same list without Oper and
        /// DataCzas.
        /// </summary>
        const string kolumny = "select OkresO, PozEwVat, PozEwVatSkrot, NzPozEwVat, RdPozEwVat, OpiNie, DataObowOd, Oper, DataCzas from FKPozEwidencjiVat";

        public FKPozEwidencjiVat()
        {
        }

        public FKPozEwidencjiVat(int? okresO, string pozEwVat, string pozEwVatSkrot, string nzPozEwVat, char? rdPozEwVat, bool? opiNie, DateTime? dataObowOd, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.pozEwVat = pozEwVat;
            this.pozEwVatSkrot = pozEwVatSkrot;
            this.nzPozEwVat = nzPozEwVat;
            this.rdPozEwVat = rdPozEwVat;
            // A null flag becomes false, since the field cannot hold null.
            this.opiNie = opiNie ?? false;
            this.dataObowOd = dataObowOd;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKPozEwidencjiVat DajObiekt(int? okresO, string pozEwVat)
        {
            // A null pozEwVat is sent as DBNull with size 1; other strings are sized by their
            // length, floored at 1.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and PozEwVat=@1", okresO, DbType.Int16, 2, pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length));
            return dt.Rows.Count > 0 ? DataRow2FKPozEwidencjiVat(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string pozEwVat)
        {
            return baza.PolDajInt("select count(*) from FKPozEwidencjiVat where OkresO=@0 and PozEwVat=@1", okresO, DbType.Int16, 2, pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length)) > 0;
        }

        public bool Dopisz()
        {
            // RdPozEwVat is written as DBNull both for null and for '\0', so the two look the same
            // in the table. Oper is upr.Login and DataCzas the server's GetDate(); the object's
            // oper and dataCzas are not written.
            baza.PolBezW("insert into FKPozEwidencjiVat(OkresO, PozEwVat, PozEwVatSkrot, NzPozEwVat, RdPozEwVat, OpiNie, DataObowOd, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length),
                pozEwVatSkrot ?? (object)DBNull.Value, DbType.AnsiString, pozEwVatSkrot == null ? 1 : Math.Max(1, pozEwVatSkrot.Length),
                nzPozEwVat ?? (object)DBNull.Value, DbType.AnsiString, nzPozEwVat == null ? 1 : Math.Max(1, nzPozEwVat.Length),
                rdPozEwVat == null || rdPozEwVat == '\0' ? (object)DBNull.Value : rdPozEwVat.ToString(), DbType.AnsiString, 1,
                opiNie, DbType.Boolean, 1,
                dataObowOd ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The set and where clauses use the same key values, so the update finds the row by
            // the object's current okresO and pozEwVat and cannot move it to another key.
            baza.PolBezW("update FKPozEwidencjiVat set OkresO=@0, PozEwVat=@1, PozEwVatSkrot=@2, NzPozEwVat=@3, RdPozEwVat=@4, OpiNie=@5, DataObowOd=@6, Oper=@7, DataCzas=GetDate() where OkresO=@8 and PozEwVat=@9",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length),
                pozEwVatSkrot ?? (object)DBNull.Value, DbType.AnsiString, pozEwVatSkrot == null ? 1 : Math.Max(1, pozEwVatSkrot.Length),
                nzPozEwVat ?? (object)DBNull.Value, DbType.AnsiString, nzPozEwVat == null ? 1 : Math.Max(1, nzPozEwVat.Length),
                rdPozEwVat == null || rdPozEwVat == '\0' ? (object)DBNull.Value : rdPozEwVat.ToString(), DbType.AnsiString, 1,
                opiNie, DbType.Boolean, 1,
                dataObowOd ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length));
            return true;
        }

        public bool Usun()
        {
            // Deletes by the object's current key.
            baza.PolBezW("delete from FKPozEwidencjiVat where OkresO=@0 and PozEwVat=@1", okresO, DbType.Int16, 2, pozEwVat ?? (object)DBNull.Value, DbType.AnsiString, pozEwVat == null ? 1 : Math.Max(1, pozEwVat.Length));
            return true;
        }

        public static FKPozEwidencjiVat DataRow2FKPozEwidencjiVat(DataRow dr)
        {
            FKPozEwidencjiVat ob = new FKPozEwidencjiVat();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("PozEwVat") && !dr.IsNull("PozEwVat")) ob.pozEwVat = dr["PozEwVat"].ToString();
            if (dr.Table.Columns.Contains("PozEwVatSkrot") && !dr.IsNull("PozEwVatSkrot")) ob.pozEwVatSkrot = dr["PozEwVatSkrot"].ToString();
            if (dr.Table.Columns.Contains("NzPozEwVat") && !dr.IsNull("NzPozEwVat")) ob.nzPozEwVat = dr["NzPozEwVat"].ToString();
            // An empty stored string gives null; otherwise only the first character is kept.
            if (dr.Table.Columns.Contains("RdPozEwVat") && !dr.IsNull("RdPozEwVat")) ob.rdPozEwVat = dr["RdPozEwVat"].ToString().Length > 0 ? dr["RdPozEwVat"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("OpiNie") && !dr.IsNull("OpiNie")) ob.opiNie = Convert.ToBoolean(dr["OpiNie"]);
            if (dr.Table.Columns.Contains("DataObowOd") && !dr.IsNull("DataObowOd")) ob.dataObowOd = Convert.ToDateTime(dr["DataObowOd"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        const string kolumnyWykazu = "select OkresO, PozEwVat, PozEwVatSkrot, NzPozEwVat, RdPozEwVat, OpiNie, DataObowOd from FKPozEwidencjiVat";

        /// <summary>Pozycje ewidencji VAT okresu do tabeli FKPozEwidencjiVat zbioru (wg pozycji)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, XOkresy okres)
        {
            // Only okres.okresO is used.
            return DajWszystkoOkresO(ds, okres.okresO);
        }

        /// <summary>Pozycje ewidencji VAT okresu okresO do tabeli FKPozEwidencjiVat zbioru (wg pozycji)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by PozEwVat", "FKPozEwidencjiVat", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>Pozycje ewidencji VAT okresu o danym znaczniku OpiNie (zakupy do sprzedaży opodatkowanej i nieopodatkowanej)</summary>
        public static DataSet DajWszystkoOkresOOpiNie(DataSet ds, bool opiNie, XOkresy okres)
        {
            // Under SQL comparison rules, rows with a null OpiNie match neither true nor false.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and OpiNie=@1 order by PozEwVat", "FKPozEwidencjiVat", ds,
                okres.okresO, DbType.Int16, 2, opiNie, DbType.Boolean, 1);
        }

        /// <summary>
        /// Pozycje do wyboru: rodzaju rdPozEwVat (S, Z; null: wszystkie), o znaczniku opiNie (null: wszystkie),
        /// obowiązujące od dataObowOd (null: wszystkie)
        /// </summary>
        public static DataTable DajDoWyboru(int okresO, char? rdPozEwVat, bool? opiNie, DateTime? dataObowOd)
        {
            // Each optional filter is disabled by passing null, which is sent as DBNull so that
            // "@n is null" holds. dataObowOd must equal the stored date exactly rather than bound
            // it.
            return baza.PolDajDT_DA(kolumnyWykazu + " where OkresO=@0 and (@1 is null or RdPozEwVat=@1) and (@2 is null or OpiNie=@2)" +
                " and (@3 is null or DataObowOd=@3) order by PozEwVat",
                okresO, DbType.Int16, 2, rdPozEwVat == null ? (object)DBNull.Value : rdPozEwVat.ToString(), DbType.AnsiString, 1,
                opiNie ?? (object)DBNull.Value, DbType.Boolean, 1, dataObowOd ?? (object)DBNull.Value, DbType.DateTime, 8);
        }

        /// <summary>
        /// Ostatnia data obowiązywania pozycji ewidencji VAT okresu nie późniejsza niż naDzien (null: brak pozycji);
        /// pozycje są wspólne dla systemów, nrSystemu ich nie zawęża
        /// </summary>
        public static DateTime? DajOstatniaDataObowOd(int okresO, int nrSystemu, DateTime naDzien)
        {
            // max() over no matching rows still returns one row holding null, which becomes the
            // null result. For stored dates D1 < D2 < D3 and a naDzien between D2 and D3 the
            // answer is D2; naDzien equal to D3 gives D3.
            DataTable dt = baza.PolDajDT_DA("select max(DataObowOd) from FKPozEwidencjiVat where OkresO=@0 and DataObowOd<=@1",
                okresO, DbType.Int16, 2, naDzien, DbType.DateTime, 8);
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? (DateTime?)null : Convert.ToDateTime(dt.Rows[0][0]);
        }

        /// <summary>
        /// Pozycje ewidencji VAT wybrane przez definicję sumy zbiorczej VAT (FKRejVatSumy, wybór wg pozycji ewidencji VAT 30PEV):
        /// lista (L), przedział (P) albo maska (M: * dowolne znaki, ? jeden znak)
        /// </summary>
        public static string[] DajKluczeWgWyborDokumentowVAT(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            // Only rules with WyborDokWg 30PEV are read, in LpWyborDok order. wzorzecSumyVat and
            // sySumyVat must be non-null because their Length sizes the parameters.
            DataTable def = baza.PolDajDT_DA(@"select WyborDokRodzDef, WyborDokKlucz, WyborDokKluczOd, WyborDokKluczDo from FKRejVatSumy
where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3 and SySumyVat=@4 and WyborDokWg=@5 order by LpWyborDok",
                okresO, DbType.Int16, 2, rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2,
                wzorzecSumyVat, DbType.AnsiString, wzorzecSumyVat.Length, sySumyVat, DbType.AnsiString, sySumyVat.Length, "30PEV", DbType.AnsiString, 5);
            // Every position of the OkresO is tested in PozEwVat order, which is also the order of
            // the result.
            DataTable pozycje = baza.PolDajDT_DA("select PozEwVat from FKPozEwidencjiVat where OkresO=@0 order by PozEwVat", okresO, DbType.Int16, 2);
            List<string> wynik = new List<string>();
            foreach (DataRow p in pozycje.Rows)
            {
                // Both the position code and the keys are trimmed before comparison, so trailing
                // blanks do not stop a match.
                string poz = p["PozEwVat"].ToString().Trim();
                foreach (DataRow d in def.Rows)
                {
                    string klucz = d.IsNull("WyborDokKlucz") ? "" : d["WyborDokKlucz"].ToString().Trim();
                    bool pasuje;
                    // A null kind is treated as L, and any kind other than P or M also falls to
                    // the exact-match default.
                    switch (d.IsNull("WyborDokRodzDef") ? "L" : d["WyborDokRodzDef"].ToString().Trim())
                    {
                        case "P":
                            // Uses ordinal comparison with inclusive bounds. For Od "10" and Do
                            // "19", the code "10Z(P)" matches, since it sorts after "10" and
                            // before "19" character by character.
                            pasuje = string.CompareOrdinal(poz, d["WyborDokKluczOd"].ToString().Trim()) >= 0
                                && string.CompareOrdinal(poz, d["WyborDokKluczDo"].ToString().Trim()) <= 0;
                            break;
                        case "M":
                            // The mask is escaped first so characters such as ( or . stay literal.
                            // Then the escaped \* and \? become .* and ., and ^…$ anchor the whole
                            // code. For example, "1?Z*" becomes ^1.Z.*$ and matches "10Z(P)".
                            pasuje = System.Text.RegularExpressions.Regex.IsMatch(poz, "^" + System.Text.RegularExpressions.Regex.Escape(klucz)
                                .Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
                            break;
                        default:
                            pasuje = poz == klucz;
                            break;
                    }
                    if (pasuje)
                    {
                        wynik.Add(poz);
                        // The first matching rule is enough; breaking out keeps a position from
                        // being added twice when several rules match it.
                        break;
                    }
                }
            }
            // With no rules or no matches the array is empty, never null.
            return wynik.ToArray();
        }
    }
}
