/*
 * Maps rows of the FKTPKDefinicjaKontaWzorce table to objects and back. Each row is keyed by a
 * pattern symbol and an account. Queries and writes run through the static DostepBd and
 * Uprawnienia fields, which SetBaza and SetUprawnienia must fill before anything else is called.
 * Reads are single parameterised queries; Dopisz and Update write one row without a transaction of
 * their own. Usun and UsunDefinicjeWzorca stamp the row before deleting it, inside one
 * transaction. The symbol column is aliased OkresO in every query, and the DataSet table is named
 * FKTPKDefinicjaKonta, so readers see the same layout as for the project-based definitions.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
    [InitDb]
    [DbVersion(1, 25)]
    [InitUpr]
    public class FKTPKDefinicjaKontaWzorce : IKlasaDziedzinowa
    {
        /// <summary>
        /// Read back from the OkresO alias and sent to the database as a 16-bit integer parameter
        /// of size 2.
        /// </summary>
        public int symbolWzorca;
        public string konto = "";
        public int poziom;
        /// <summary>
        /// One-character code. When the column is empty or NULL, the read keeps '\0' because
        /// indexing [0] on "" throws and that exception is swallowed.
        /// </summary>
        public char rodzDefAnal;
        public char rodzAktWgListy;
        /// <summary>
        /// Dopisz stores an empty value as NULL, whereas Update and Usun store it as an empty
        /// string.
        /// </summary>
        public string sySlow = "";
        public char typSymb;
        public int dlSymb;
        public string obraz = "";
        public string operZaloz = "";
        /// <summary>
        /// An early fixed date is used instead of DateTime.MinValue, which falls outside what a SQL
        /// Server datetime column holds.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Static and shared by all callers. A query before SetBaza hits a null reference and
        /// throws.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Its Login becomes Oper on delete, so SetUprawnienia must run before either delete
        /// method.
        /// </summary>
        private static Uprawnienia upr;

        /// <summary>
        /// Deletes all account definitions of one pattern and returns true when both statements
        /// finish, even if none matched.
        /// </summary>
        public static Boolean UsunDefinicjeWzorca(int nrWzorca)
        {
            FKTPKDefinicjaKontaWzorce.baza.OtworzPolaczenie();

            // The returned flag decides ownership: only when it is true does this method commit or
            // roll back and close the connection. When it is false, both steps stay with the
            // caller.
            Boolean a = FKTPKDefinicjaKontaWzorce.baza.OtworzTransakcje();

            try
            {
                // Records the current login and server time (GetDate) on every row of the pattern
                // just before the delete, in the same transaction.
                FKTPKDefinicjaKontaWzorce.baza.PolBezW("Update FKTPKDefinicjaKontaWzorce set Oper=@0, DataCzas=GetDate() where SymbolWzorca=@1", FKTPKDefinicjaKontaWzorce.upr.Login, DbType.String, FKTPKDefinicjaKontaWzorce.upr.Login.Length, nrWzorca, DbType.Int16, 2);
                FKTPKDefinicjaKontaWzorce.baza.PolBezW("delete from FKTPKDefinicjaKontaWzorce where SymbolWzorca=@0", nrWzorca, DbType.Int16, 2);

                if (a == true)
                {
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijTransakcje(true);
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {

                if (a == true)
                {
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijTransakcje(false);
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijPolaczenie();
                }


                // Rolls back a transaction this call opened, then rethrows, so callers see the
                // failure instead of a false result.
                throw ex;
            }

            return true;
        }

        public static void SetBaza(DostepBd baza1)
        {
            FKTPKDefinicjaKontaWzorce.baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            FKTPKDefinicjaKontaWzorce.upr = upr1;
        }

        /// <summary>
        /// No argument is checked. Null strings fail later in Dopisz, Update or Usun, where their
        /// Length sizes parameters.
        /// </summary>
        public FKTPKDefinicjaKontaWzorce(int symbolWzorca, string konto,
            int poziom, char rodzDefAnal, char rodzAktWgListy, string sySlow, char typSymb, int dlSymb, string obraz,
            string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.symbolWzorca = symbolWzorca;
            this.konto = konto;
            this.poziom = poziom;
            this.rodzDefAnal = rodzDefAnal;
            this.rodzAktWgListy = rodzAktWgListy;
            this.sySlow = sySlow;
            this.typSymb = typSymb;
            this.dlSymb = dlSymb;
            this.obraz = obraz;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Keeps the initialised defaults, which DataRow2FKTPKDefinicjaKonta overwrites field by
        /// field.
        /// </summary>
        public FKTPKDefinicjaKontaWzorce()
        {
        }

        /// <summary>
        /// Loads all accounts of one pattern, ordered by Konto, into the FKTPKDefinicjaKonta table
        /// of the given DataSet. A DlKonta column is computed for each row by a database function
        /// of symbol and account.
        /// </summary>
        public static DataSet GetAll(DataSet ds, int symbolWzorca)
        {

            FKTPKDefinicjaKontaWzorce.baza.PolDajDS_DA("select SymbolWzorca OkresO, konto, poziom, rodzDefAnal, rodzAktWgListy, sySlow, typSymb, dlSymb, obraz, operZaloz, dataCzasZaloz, oper, dataCzas, dbo.fktpkdefinicjakontawzorcedlugosckonta(symbolwzorca, konto) DlKonta  from FKTPKDefinicjaKontaWzorce where SymbolWzorca=@0 order by Konto asc", "FKTPKDefinicjaKonta", ds, symbolWzorca, DbType.Int16, 2);
            // The primary key on OkresO plus Konto enables Rows.Find and makes the table reject
            // duplicate pairs. It needs the OkresO alias from the query.
            ds.Tables["FKTPKDefinicjaKonta"].PrimaryKey = new DataColumn[] { ds.Tables["FKTPKDefinicjaKonta"].Columns["OkresO"], ds.Tables["FKTPKDefinicjaKonta"].Columns["Konto"] };
            return ds;
        }

        /// <summary>
        /// Null means no row has this pattern symbol and account. Otherwise the first returned row
        /// is converted, and konto must not be null.
        /// </summary>
        public static FKTPKDefinicjaKontaWzorce Find(int symbolWzorca, string konto)
        {
            System.Data.DataTable dt = FKTPKDefinicjaKontaWzorce.baza.PolDajDT_DA("select SymbolWzorca OkresO, konto, poziom, rodzDefAnal, rodzAktWgListy, sySlow, typSymb, dlSymb, obraz, operZaloz, dataCzasZaloz, oper, dataCzas from FKTPKDefinicjaKontaWzorce where SymbolWzorca=@0 AND Konto=@1", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

            FKTPKDefinicjaKontaWzorce fKTPKDefinicjaKonta = null;
            if (dt.Rows.Count > 0)
            {
                fKTPKDefinicjaKonta = FKTPKDefinicjaKontaWzorce.DataRow2FKTPKDefinicjaKonta(dt.Rows[0]);
            }
            return fKTPKDefinicjaKonta;
        }

        public static Boolean CzyIstnieje(int symbolWzorca, string konto)
        {
            // Counts matching rows rather than loading them and reports whether the count is above
            // zero.
            return FKTPKDefinicjaKontaWzorce.baza.PolDajInt("select count(*) from FKTPKDefinicjaKontaWzorce where SymbolWzorca=@0 AND Konto=@1", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length) > 0;
        }

        public Boolean Dopisz()
        {

            // Adds the current field values as a new row and returns true; database errors
            // propagate as exceptions. No connection or transaction is opened here. An empty
            // sySlow goes in as DBNull with size 1.
            FKTPKDefinicjaKontaWzorce.baza.PolBezW("insert into FKTPKDefinicjaKontaWzorce(SymbolWzorca, Konto, Poziom, RodzDefAnal, RodzAktWgListy, SySlow, TypSymb, DlSymb, Obraz, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow == "" ? System.DBNull.Value : (object)sySlow, DbType.String, sySlow == "" ? 1 : sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public Boolean Update()
        {

            // The same symbolWzorca and konto feed both SET and WHERE, so the key is never
            // changed. Altering either field on the object updates a different row, or none, and
            // true is still returned.
            FKTPKDefinicjaKontaWzorce.baza.PolBezW("update FKTPKDefinicjaKontaWzorce set SymbolWzorca=@0, Konto=@1, Poziom=@2, RodzDefAnal=@3, RodzAktWgListy=@4, SySlow=@5, TypSymb=@6, DlSymb=@7, Obraz=@8, OperZaloz=@9, DataCzasZaloz=@10, Oper=@11, DataCzas=@12 where SymbolWzorca=@13 and Konto=@14", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow, DbType.AnsiString, sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

            return true;
        }

        /// <summary>
        /// Deletes only this object's row, after stamping who removed it and when.
        /// </summary>
        public Boolean Usun()
        {
            FKTPKDefinicjaKontaWzorce.baza.OtworzPolaczenie();


            Boolean a = FKTPKDefinicjaKontaWzorce.baza.OtworzTransakcje();


            // These stamps stay on the object even if the delete then fails. The time is taken
            // from the local clock, not GetDate.
            oper = upr.Login;
            dataCzas = DateTime.Now;

            try
            {
                // Saves the full row with the new stamps, then deletes it in the same transaction.
                FKTPKDefinicjaKontaWzorce.baza.PolBezW("update FKTPKDefinicjaKontaWzorce set SymbolWzorca=@0, Konto=@1, Poziom=@2, RodzDefAnal=@3, RodzAktWgListy=@4, SySlow=@5, TypSymb=@6, DlSymb=@7, Obraz=@8, OperZaloz=@9, DataCzasZaloz=@10, Oper=@11, DataCzas=@12 where SymbolWzorca=@13 and Konto=@14", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow, DbType.AnsiString, sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

                FKTPKDefinicjaKontaWzorce.baza.PolBezW("delete from FKTPKDefinicjaKontaWzorce where SymbolWzorca=@0 and Konto=@1 ", symbolWzorca, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

                if (a == true)
                {
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijTransakcje(true);
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {

                if (a == true)
                {
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijTransakcje(false);
                    FKTPKDefinicjaKontaWzorce.baza.ZamknijPolaczenie();
                }


                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Builds an object from a row whose symbol column is OkresO. Each field has its own try,
        /// so one bad or missing value leaves only that field at its default. For example, a NULL
        /// DlSymb makes int.Parse("") throw, leaving dlSymb at 0.
        /// </summary>
        public static FKTPKDefinicjaKontaWzorce DataRow2FKTPKDefinicjaKonta(DataRow dr)
        {
            try
            {
                FKTPKDefinicjaKontaWzorce fKTPKDefinicjaKonta = new FKTPKDefinicjaKontaWzorce();

                try { fKTPKDefinicjaKonta.symbolWzorca = int.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { fKTPKDefinicjaKonta.konto = dr["Konto"].ToString(); }
                catch { }
                try { fKTPKDefinicjaKonta.poziom = int.Parse(dr["Poziom"].ToString()); }
                catch { }
                try { fKTPKDefinicjaKonta.rodzDefAnal = dr["RodzDefAnal"].ToString()[0]; }
                catch { }
                try { fKTPKDefinicjaKonta.rodzAktWgListy = dr["RodzAktWgListy"].ToString()[0]; }
                catch { }
                try { fKTPKDefinicjaKonta.sySlow = dr["SySlow"].ToString(); }
                catch { }
                try { fKTPKDefinicjaKonta.typSymb = dr["TypSymb"].ToString()[0]; }
                catch { }
                try { fKTPKDefinicjaKonta.dlSymb = int.Parse(dr["DlSymb"].ToString()); }
                catch { }
                try { fKTPKDefinicjaKonta.obraz = dr["Obraz"].ToString(); }
                catch { }
                try { fKTPKDefinicjaKonta.operZaloz = dr["OperZaloz"].ToString(); }
                catch { }
                // The date round-trips through text in the current culture, via ToString and
                // DateTime.Parse.
                try { fKTPKDefinicjaKonta.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
                catch { }
                try { fKTPKDefinicjaKonta.oper = dr["Oper"].ToString(); }
                catch { }
                try { fKTPKDefinicjaKonta.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return fKTPKDefinicjaKonta;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Linear scan for the first row whose OkresO and Konto text exactly match the object's
        /// symbol and account. It returns -1 for a null object or no match. For example, symbol 12
        /// with konto "100" matches OkresO "12" and Konto "100", but not Konto "100 ".
        /// </summary>
        public static int FindRowIndex(FKTPKDefinicjaKontaWzorce x, System.Data.DataTable dt)
        {
            if (x != null)
            {
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i]["OkresO"].ToString() != x.symbolWzorca.ToString() || dt.Rows[i]["Konto"].ToString() != x.konto.ToString()))
                    i++;
                // i equal to Rows.Count means the loop passed every row without a match.
                if (i != dt.Rows.Count)
                    return i;
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Returns the first row whose named column, as text, equals wartKolumny, converted to an
        /// object. It returns null when none matches and also when the column does not exist,
        /// because that exception is caught.
        /// </summary>
        public static FKTPKDefinicjaKontaWzorce FindRowByColumn(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny))
                    i++;
                if (i == dt.Rows.Count)
                    return null;
                else
                    return FKTPKDefinicjaKontaWzorce.DataRow2FKTPKDefinicjaKonta(dt.Rows[i]);
            }
            catch
            {
                return null;
            }
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        public string I_DajKlucz()
        {
            return "";
        }
    }
}
