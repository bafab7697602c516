/*
 * Maps rows of the FKTPKDefinicjaKontaProjekty table to objects and back. Each row is keyed by a
 * project symbol and an account. All database work goes through the static DostepBd and
 * Uprawnienia fields, so SetBaza and SetUprawnienia must run before any other member. GetAll, Find
 * and CzyIstnieje each run one parameterised query, while Dopisz and Update each write one row and
 * open no transaction of their own. Both delete paths stamp Oper and DataCzas inside a transaction
 * before deleting. Every query returns the symbol column under the alias OkresO, and
 * DataRow2FKTPKDefinicjaKonta, FindRowIndex and the primary key in GetAll all depend on that
 * alias.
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
    public class FKTPKDefinicjaKontaProjekty : IKlasaDziedzinowa
    {
        /// <summary>
        /// Read back from the OkresO alias and always sent to the database as a 16-bit integer
        /// parameter of size 2.
        /// </summary>
        public int symbolProjektu;
        public string konto = "";
        public int poziom;
        /// <summary>
        /// Single-character code. DataRow2FKTPKDefinicjaKonta takes the first character of the
        /// column text, so an empty or NULL column leaves '\0'.
        /// </summary>
        public char rodzDefAnal;
        public char rodzAktWgListy;
        /// <summary>
        /// An empty value is written as NULL by Dopisz but as an empty string by Update and Usun.
        /// </summary>
        public string sySlow = "";
        public char typSymb;
        public int dlSymb;
        public string obraz = "";
        public string operZaloz = "";
        /// <summary>
        /// Audit stamps start at a fixed early date instead of DateTime.MinValue, which lies below
        /// the range a SQL Server datetime column accepts.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Shared by every instance and static method. It stays null until SetBaza runs, so any
        /// query made before then throws NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Supplies the Login written into Oper by both delete paths. It must be set through
        /// SetUprawnienia before Usun or UsunDefinicjeProjektu runs.
        /// </summary>
        private static Uprawnienia upr;

        /// <summary>
        /// Removes every account definition of one project and returns true once both statements
        /// have run, even if no row matched.
        /// </summary>
        public static Boolean UsunDefinicjeProjektu(int nrProjektu)
        {
            FKTPKDefinicjaKontaProjekty.baza.OtworzPolaczenie();

            // Only when OtworzTransakcje returns true does this method commit or roll back and
            // close the connection. When it returns false, those steps are left to the caller.
            Boolean a = FKTPKDefinicjaKontaProjekty.baza.OtworzTransakcje();

            try
            {
                // Stamps every row of the project with the current login and the server clock
                // (GetDate) in the same transaction as the delete that follows. The login is sent
                // as a Unicode string sized to its length.
                FKTPKDefinicjaKontaProjekty.baza.PolBezW("Update FKTPKDefinicjaKontaProjekty set Oper=@0, DataCzas=GetDate() where SymbolProjektu=@1", FKTPKDefinicjaKontaProjekty.upr.Login, DbType.String, FKTPKDefinicjaKontaProjekty.upr.Login.Length, nrProjektu, DbType.Int16, 2);
                FKTPKDefinicjaKontaProjekty.baza.PolBezW("delete from FKTPKDefinicjaKontaProjekty where SymbolProjektu=@0", nrProjektu, DbType.Int16, 2);

                if (a == true)
                {
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijTransakcje(true);
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {

                if (a == true)
                {
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijTransakcje(false);
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijPolaczenie();
                }


                // A transaction this call opened is rolled back first, then the exception is
                // rethrown, so the method returns true only when it succeeds.
                throw ex;
            }

            return true;
        }

        public static void SetBaza(DostepBd baza1)
        {
            FKTPKDefinicjaKontaProjekty.baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            FKTPKDefinicjaKontaProjekty.upr = upr1;
        }

        /// <summary>
        /// String arguments must not be null, because Dopisz, Update and Usun read their Length to
        /// size parameters.
        /// </summary>
        public FKTPKDefinicjaKontaProjekty(int symbolProjektu, string konto,
            int poziom, char rodzDefAnal, char rodzAktWgListy, string sySlow, char typSymb, int dlSymb, string obraz,
            string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.symbolProjektu = symbolProjektu;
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
        /// Leaves the field initialisers in place: empty strings, zeros, '\0' characters and the
        /// early audit date. DataRow2FKTPKDefinicjaKonta starts from this state.
        /// </summary>
        public FKTPKDefinicjaKontaProjekty()
        {
        }

        /// <summary>
        /// Fills the FKTPKDefinicjaKonta table of the given DataSet with all accounts of one
        /// project, sorted by Konto. It adds a DlKonta column that a database function computes for
        /// each symbol and account pair.
        /// </summary>
        public static DataSet GetAll(DataSet ds, int symbolProjektu)
        {

            FKTPKDefinicjaKontaProjekty.baza.PolDajDS_DA("select SymbolProjektu OkresO, konto, poziom, rodzDefAnal, rodzAktWgListy, sySlow, typSymb, dlSymb, obraz, operZaloz, dataCzasZaloz, oper, dataCzas, dbo.fktpkdefinicjakontaprojektydlugosckonta(symbolprojektu, konto) DlKonta from FKTPKDefinicjaKontaProjekty where SymbolProjektu=@0 order by Konto asc", "FKTPKDefinicjaKonta", ds, symbolProjektu, DbType.Int16, 2);
            // Keying on OkresO plus Konto lets callers use Rows.Find and makes the DataTable
            // reject a second row with the same pair. This relies on the OkresO alias chosen in
            // the query above.
            ds.Tables["FKTPKDefinicjaKonta"].PrimaryKey = new DataColumn[] { ds.Tables["FKTPKDefinicjaKonta"].Columns["OkresO"], ds.Tables["FKTPKDefinicjaKonta"].Columns["Konto"] };
            return ds;
        }

        /// <summary>
        /// Returns the first matching row as an object, or null when no row has this symbol and
        /// account. konto must not be null, because its Length sizes the parameter.
        /// </summary>
        public static FKTPKDefinicjaKontaProjekty Find(int symbolProjektu, string konto)
        {
            System.Data.DataTable dt = FKTPKDefinicjaKontaProjekty.baza.PolDajDT_DA("select SymbolProjektu OkresO, konto, poziom, rodzDefAnal, rodzAktWgListy, sySlow, typSymb, dlSymb, obraz, operZaloz, dataCzasZaloz, oper, dataCzas from FKTPKDefinicjaKontaProjekty where SymbolProjektu=@0 AND Konto=@1", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

            FKTPKDefinicjaKontaProjekty fKTPKDefinicjaKonta = null;
            if (dt.Rows.Count > 0)
            {
                fKTPKDefinicjaKonta = FKTPKDefinicjaKontaProjekty.DataRow2FKTPKDefinicjaKonta(dt.Rows[0]);
            }
            return fKTPKDefinicjaKonta;
        }

        public static Boolean CzyIstnieje(int symbolProjektu, string konto)
        {
            // True when the count of rows with this symbol and account is above zero. No row data
            // is loaded.
            return FKTPKDefinicjaKontaProjekty.baza.PolDajInt("select count(*) from FKTPKDefinicjaKontaProjekty where SymbolProjektu=@0 AND Konto=@1", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length) > 0;
        }

        /// <summary>
        /// Inserts the current field values as a new row and always returns true, with any database
        /// error surfacing as an exception. It calls neither OtworzPolaczenie nor OtworzTransakcje.
        /// For example, sySlow "" is sent as DBNull with size 1.
        /// </summary>
        public Boolean Dopisz()
        {

            FKTPKDefinicjaKontaProjekty.baza.PolBezW("insert into FKTPKDefinicjaKontaProjekty(SymbolProjektu, Konto, Poziom, RodzDefAnal, RodzAktWgListy, SySlow, TypSymb, DlSymb, Obraz, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow == "" ? System.DBNull.Value : (object)sySlow, DbType.String, sySlow == "" ? 1 : sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public Boolean Update()
        {

            // SET and WHERE take the same symbolProjektu and konto, so the key columns are
            // rewritten with their own values. Changing either field on the object therefore
            // targets a different row rather than renaming this one. If no row matches, nothing
            // changes and true is still returned.
            FKTPKDefinicjaKontaProjekty.baza.PolBezW("update FKTPKDefinicjaKontaProjekty set SymbolProjektu=@0, Konto=@1, Poziom=@2, RodzDefAnal=@3, RodzAktWgListy=@4, SySlow=@5, TypSymb=@6, DlSymb=@7, Obraz=@8, OperZaloz=@9, DataCzasZaloz=@10, Oper=@11, DataCzas=@12 where SymbolProjektu=@13 and Konto=@14", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow, DbType.AnsiString, sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

            return true;
        }

        /// <summary>
        /// Deletes only this object's row, after recording who deleted it and when.
        /// </summary>
        public Boolean Usun()
        {
            FKTPKDefinicjaKontaProjekty.baza.OtworzPolaczenie();


            Boolean a = FKTPKDefinicjaKontaProjekty.baza.OtworzTransakcje();


            // The object keeps the new Oper and DataCzas even if the delete later fails. This time
            // comes from the local clock, unlike the GetDate used by UsunDefinicjeProjektu.
            oper = upr.Login;
            dataCzas = DateTime.Now;

            try
            {
                // Writes the whole row back with the fresh stamps, then deletes it in the same
                // transaction.
                FKTPKDefinicjaKontaProjekty.baza.PolBezW("update FKTPKDefinicjaKontaProjekty set SymbolProjektu=@0, Konto=@1, Poziom=@2, RodzDefAnal=@3, RodzAktWgListy=@4, SySlow=@5, TypSymb=@6, DlSymb=@7, Obraz=@8, OperZaloz=@9, DataCzasZaloz=@10, Oper=@11, DataCzas=@12 where SymbolProjektu=@13 and Konto=@14", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, poziom, DbType.Int16, 2, rodzDefAnal, DbType.StringFixedLength, 1, rodzAktWgListy, DbType.StringFixedLength, 1, sySlow, DbType.AnsiString, sySlow.Length, typSymb, DbType.StringFixedLength, 1, dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, obraz.Length, operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4, symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

                FKTPKDefinicjaKontaProjekty.baza.PolBezW("delete from FKTPKDefinicjaKontaProjekty where SymbolProjektu=@0 and Konto=@1 ", symbolProjektu, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length);

                if (a == true)
                {
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijTransakcje(true);
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {

                if (a == true)
                {
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijTransakcje(false);
                    FKTPKDefinicjaKontaProjekty.baza.ZamknijPolaczenie();
                }


                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Each field is copied in its own try, so a missing column or an unparsable value leaves
        /// only that field at its default. For example, a NULL Poziom gives "" from ToString,
        /// int.Parse("") throws, and poziom stays 0. A NULL TypSymb makes [0] throw, and typSymb
        /// stays '\0'.
        /// </summary>
        public static FKTPKDefinicjaKontaProjekty DataRow2FKTPKDefinicjaKonta(DataRow dr)
        {
            try
            {
                FKTPKDefinicjaKontaProjekty fKTPKDefinicjaKonta = new FKTPKDefinicjaKontaProjekty();

                try { fKTPKDefinicjaKonta.symbolProjektu = int.Parse(dr["OkresO"].ToString()); }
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
                // Dates pass through their text form, so DateTime.Parse reads back what ToString
                // wrote in the current culture.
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
        /// Scans rows in order for one whose OkresO and Konto text equal the object's symbol and
        /// account, using exact, case-sensitive string comparison. It returns the index, or -1 for
        /// a null object or when no row matches. For example, symbol 5 with konto "201" matches a
        /// row where OkresO prints "5" and Konto is "201".
        /// </summary>
        public static int FindRowIndex(FKTPKDefinicjaKontaProjekty x, System.Data.DataTable dt)
        {
            if (x != null)
            {
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i]["OkresO"].ToString() != x.symbolProjektu.ToString() || dt.Rows[i]["Konto"].ToString() != x.konto.ToString()))
                    i++;
                // When i reaches Rows.Count, the loop ran past every row without a match.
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
        /// object. It returns null both when nothing matches and when the column name does not
        /// exist, because the catch swallows that lookup's exception.
        /// </summary>
        public static FKTPKDefinicjaKontaProjekty FindRowByColumn(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                int i = 0;
                while ((i < dt.Rows.Count) && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny))
                    i++;
                if (i == dt.Rows.Count)
                    return null;
                else
                    return FKTPKDefinicjaKontaProjekty.DataRow2FKTPKDefinicjaKonta(dt.Rows[i]);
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
