/*
 * Reads, checks, inserts, updates and deletes settlement patterns in table FKRozrachunkiWzorce. A
 * row is identified by the four-part key of period, operator, pattern symbol and pattern kind, and
 * every single-row method repeats that key as its where clause. Queries run through the static
 * DostepBd and Uprawnienia set by SetBaza and SetUprawnienia, and both must be set before any
 * other call. Reads either fill the table "FKRozrachunkiWzorce" in a caller's DataSet or build one
 * object through DataRow2FKRozrachunkiWzorce. Writes send each value as a value, DbType, size
 * triple, with DBNull for null fields.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    [Infra.Formy.InitDb("Bd", typeof(FKRozrachunkiWzorce))]
    [Infra.Formy.InitUpr("Uprawnienia", typeof(FKRozrachunkiWzorce))]
    public partial class FKRozrachunkiWzorce : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// okresO, operat, wzrRozrSymb and wzrRozrRodz together form the key that DajObiekt,
        /// CzyIstnieje, Modyfikuj and Usun match on.
        /// </summary>
        public int? okresO;
        public string operat;
        public string wzrRozrSymb;
        public string wzrRozrRodz;
        public string wzrRozrNazwa;
        public string wzrRozrOpis;
        /// <summary>
        /// The two char fields are stored as one-character fixed-length strings and are read back
        /// as the first character of the column.
        /// </summary>
        public char? wzrRozrAtrybut;
        public char? wzrRozrInfo;
        public int? wzrRozrIlZnakow;
        public bool? czyWpisInstalacyjny;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and static methods, so one connection and one login serve every
        /// pattern object.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Copies every field as given; nothing is validated or defaulted here.
        /// </summary>
        public FKRozrachunkiWzorce(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz, string wzrRozrNazwa, string wzrRozrOpis, char? wzrRozrAtrybut, char? wzrRozrInfo, int? wzrRozrIlZnakow, bool? czyWpisInstalacyjny, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operat = operat;
            this.wzrRozrSymb = wzrRozrSymb;
            this.wzrRozrRodz = wzrRozrRodz;
            this.wzrRozrNazwa = wzrRozrNazwa;
            this.wzrRozrOpis = wzrRozrOpis;
            this.wzrRozrAtrybut = wzrRozrAtrybut;
            this.wzrRozrInfo = wzrRozrInfo;
            this.wzrRozrIlZnakow = wzrRozrIlZnakow;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Used by DataRow2FKRozrachunkiWzorce, which starts from all-null fields and fills only
        /// the columns the row has.
        /// </summary>
        public FKRozrachunkiWzorce()
        {
        }

        /// <summary>
        /// Used by the reads only; Dopisz and Modyfikuj spell out their own column lists.
        /// </summary>
        private const string Kolumny = "OkresO, Operat, WzrRozrSymb, WzrRozrRodz, WzrRozrNazwa, WzrRozrOpis, WzrRozrAtrybut, WzrRozrInfo, WzrRozrIlZnakow, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            // Reads every pattern of every period and operator, with no order by.
            baza.PolDajDS_DA("select " + Kolumny + " from FKRozrachunkiWzorce", "FKRozrachunkiWzorce", ds);
            return ds;
        }

        public static FKRozrachunkiWzorce DajObiekt(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz)
        {
            // Each null key part is sent as DBNull with size 1, and a set part is sent with its
            // own length. Only the first matching row is mapped, and null is returned when there
            // is none.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length);
            return dt.Rows.Count > 0 ? DataRow2FKRozrachunkiWzorce(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string operat, string wzrRozrSymb, string wzrRozrRodz)
        {
            // Counts rows with the same key and parameters as DajObiekt. Any count above zero
            // gives true.
            return baza.PolDajInt("select count(*) from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length) > 0;
        }

        public bool Dopisz()
        {
            // The object's operZaloz, dataCzasZaloz, oper and dataCzas fields are not used. @10
            // and @11 both take the current login, and both date columns take the server's
            // GetDate(). The char fields go as ToString() of the single character.
            // czyWpisInstalacyjny has size 1 whether it is null or set. The method returns true
            // whenever PolBezW returns.
            baza.PolBezW("insert into FKRozrachunkiWzorce(OkresO, Operat, WzrRozrSymb, WzrRozrRodz, WzrRozrNazwa, WzrRozrOpis, WzrRozrAtrybut, WzrRozrInfo, WzrRozrIlZnakow, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate(), @11, GetDate())", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, wzrRozrNazwa == null ? DBNull.Value : (object)wzrRozrNazwa, DbType.AnsiString, wzrRozrNazwa == null ? 1 : wzrRozrNazwa.Length, wzrRozrOpis == null ? DBNull.Value : (object)wzrRozrOpis, DbType.AnsiString, wzrRozrOpis == null ? 1 : wzrRozrOpis.Length, wzrRozrAtrybut == null ? DBNull.Value : (object)wzrRozrAtrybut.Value.ToString(), DbType.AnsiStringFixedLength, 1, wzrRozrInfo == null ? DBNull.Value : (object)wzrRozrInfo.Value.ToString(), DbType.AnsiStringFixedLength, 1, wzrRozrIlZnakow == null ? DBNull.Value : (object)wzrRozrIlZnakow, DbType.Int32, wzrRozrIlZnakow == null ? 1 : 4, czyWpisInstalacyjny == null ? DBNull.Value : (object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The key columns are set from the same fields they are matched by (@0..@3 and
            // @13..@16), so this call cannot move a row to a new key. To change a key, delete the
            // row and insert a new one. OperZaloz and DataCzasZaloz are written from the fields,
            // so null fields store NULL. Oper gets the current login, and DataCzas gets GetDate().
            baza.PolBezW("update FKRozrachunkiWzorce set OkresO=@0, Operat=@1, WzrRozrSymb=@2, WzrRozrRodz=@3, WzrRozrNazwa=@4, WzrRozrOpis=@5, WzrRozrAtrybut=@6, WzrRozrInfo=@7, WzrRozrIlZnakow=@8, CzyWpisInstalacyjny=@9, OperZaloz=@10, DataCzasZaloz=@11, Oper=@12, DataCzas=GetDate() where OkresO=@13 AND Operat=@14 AND WzrRozrSymb=@15 AND WzrRozrRodz=@16", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, wzrRozrNazwa == null ? DBNull.Value : (object)wzrRozrNazwa, DbType.AnsiString, wzrRozrNazwa == null ? 1 : wzrRozrNazwa.Length, wzrRozrOpis == null ? DBNull.Value : (object)wzrRozrOpis, DbType.AnsiString, wzrRozrOpis == null ? 1 : wzrRozrOpis.Length, wzrRozrAtrybut == null ? DBNull.Value : (object)wzrRozrAtrybut.Value.ToString(), DbType.AnsiStringFixedLength, 1, wzrRozrInfo == null ? DBNull.Value : (object)wzrRozrInfo.Value.ToString(), DbType.AnsiStringFixedLength, 1, wzrRozrIlZnakow == null ? DBNull.Value : (object)wzrRozrIlZnakow, DbType.Int32, wzrRozrIlZnakow == null ? 1 : 4, czyWpisInstalacyjny == null ? DBNull.Value : (object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 8, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length);
            return true;
        }

        public bool Usun()
        {
            // Deletes by the four key fields of this object; the other fields do not matter.
            baza.PolBezW("delete from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1 AND WzrRozrSymb=@2 AND WzrRozrRodz=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operat == null ? DBNull.Value : (object)operat, DbType.AnsiString, operat == null ? 1 : operat.Length, wzrRozrSymb == null ? DBNull.Value : (object)wzrRozrSymb, DbType.AnsiString, wzrRozrSymb == null ? 1 : wzrRozrSymb.Length, wzrRozrRodz == null ? DBNull.Value : (object)wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length);
            return true;
        }

        public static FKRozrachunkiWzorce DataRow2FKRozrachunkiWzorce(DataRow dr)
        {
            // Each column is copied only when the table has it and the value is not DBNull. A row
            // from a partial select therefore leaves the other fields null.
            FKRozrachunkiWzorce el = new FKRozrachunkiWzorce();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) el.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Operat") && !dr.IsNull("Operat")) el.operat = Convert.ToString(dr["Operat"]);
            if (dr.Table.Columns.Contains("WzrRozrSymb") && !dr.IsNull("WzrRozrSymb")) el.wzrRozrSymb = Convert.ToString(dr["WzrRozrSymb"]);
            if (dr.Table.Columns.Contains("WzrRozrRodz") && !dr.IsNull("WzrRozrRodz")) el.wzrRozrRodz = Convert.ToString(dr["WzrRozrRodz"]);
            if (dr.Table.Columns.Contains("WzrRozrNazwa") && !dr.IsNull("WzrRozrNazwa")) el.wzrRozrNazwa = Convert.ToString(dr["WzrRozrNazwa"]);
            if (dr.Table.Columns.Contains("WzrRozrOpis") && !dr.IsNull("WzrRozrOpis")) el.wzrRozrOpis = Convert.ToString(dr["WzrRozrOpis"]);
            // An empty string in the column gives null rather than a char; for "AB" only 'A' is
            // kept.
            if (dr.Table.Columns.Contains("WzrRozrAtrybut") && !dr.IsNull("WzrRozrAtrybut")) { string s = dr["WzrRozrAtrybut"].ToString(); el.wzrRozrAtrybut = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WzrRozrInfo") && !dr.IsNull("WzrRozrInfo")) { string s = dr["WzrRozrInfo"].ToString(); el.wzrRozrInfo = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WzrRozrIlZnakow") && !dr.IsNull("WzrRozrIlZnakow")) el.wzrRozrIlZnakow = Convert.ToInt32(dr["WzrRozrIlZnakow"]);
            if (dr.Table.Columns.Contains("CzyWpisInstalacyjny") && !dr.IsNull("CzyWpisInstalacyjny")) el.czyWpisInstalacyjny = Convert.ToBoolean(dr["CzyWpisInstalacyjny"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) el.operZaloz = Convert.ToString(dr["OperZaloz"]);
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) el.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) el.oper = Convert.ToString(dr["Oper"]);
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) el.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return el;
        }

        /// <summary>
        /// Same as DajWszystko but limited to one period, still without ordering.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKRozrachunkiWzorce where OkresO=@0", "FKRozrachunkiWzorce", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Wzorce operatora (pusty: wspólne) w okresie, wszystkich rodzajów gdy rodzaj pusty</summary>
        public static void DajWszystkoOkresO(int okresO, string operat, string wzrRozrRodz, DataSet ds)
        {
            // A null operator is turned into the empty string. The query then returns the patterns
            // stored with an empty Operat, not rows with NULL.
            operat = operat ?? String.Empty;
            // With no kind given, rows come sorted by kind and then symbol. With a kind given,
            // only that kind is read, sorted by symbol.
            if (String.IsNullOrEmpty(wzrRozrRodz))
                baza.PolDajDS_DA("select " + Kolumny + " from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1 order by WzrRozrRodz, WzrRozrSymb", "FKRozrachunkiWzorce", ds,
                    okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length);
            else
                baza.PolDajDS_DA("select " + Kolumny + " from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1 AND WzrRozrRodz=@2 order by WzrRozrSymb", "FKRozrachunkiWzorce", ds,
                    okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length, wzrRozrRodz, DbType.AnsiString, wzrRozrRodz.Length);
        }

        /// <summary>Rodzaje wzorców, które mają wzorce operatora w okresie (kolumny OkresO, Operat, WzrRozrRodz)</summary>
        public static void DajWzorceRodzajeVAT(int okresO, string operat, DataTable dt)
        {
            // Same null-to-empty rule for the operator as in DajWszystkoOkresO.
            operat = operat ?? String.Empty;
            // The target is named through dt.TableName and dt.DataSet, so dt must already belong
            // to a DataSet. Distinct keeps one row per kind that has at least one pattern.
            baza.PolDajDS_DA("select distinct OkresO, Operat, WzrRozrRodz from FKRozrachunkiWzorce where OkresO=@0 AND Operat=@1", dt.TableName, dt.DataSet,
                okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length);
        }

        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
