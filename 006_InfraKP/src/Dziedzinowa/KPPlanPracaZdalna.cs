/*
 * Maps rows of the KPPlanPracaZdalna table, keyed by NrEwid, TypUmowy, GrupaUmow, NrUmowy and
 * DataPracy, to objects with one nullable public field per column, and runs parameterised SQL to
 * read, count, insert, update and delete them. Every database call goes through the static
 * DostepBd and Uprawnienia set by SetBaza and SetUprawnienia, so both setters must run before any
 * query or write. The login from Uprawnienia is written to Oper on each insert and update. Reads
 * return either a DataSet/DataTable or objects built row by row by DataRow2KPPlanPracaZdalna,
 * which DajObiekt and SzukajPozWDTPoKolumnie both use. Usun wraps an update followed by a delete
 * in one transaction, and the last region selects or deletes all rows of one contract over a date
 * range.
 */
using System;
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using System.Data;
using Infra.Standardy;

namespace Infra.KP.Dziedzinowa
{
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPPlanPracaZdalna : IKlasaDziedzinowa
    {
        //właściwości klasy
        public int? nrEwid;
        /// <summary>
        /// Single-character codes; the SQL calls send them as fixed-length strings of size 1, and
        /// reading keeps only the first character of the column text.
        /// </summary>
        public char? typUmowy;
        public char? grupaUmow;
        public string nrUmowy;
        public DateTime? dataPracy;
        public decimal? iloscGodzin;
        public DateTime? odGodz;
        public char? zlecajacyStrona;
        public string zlecajacy;
        public string adresPracyZdalnej;
        public bool? czyPracaZdalna;
        public string oper;
        public DateTime? dataCzas;

        //dostęp do bazy i uprawnień
        private static DostepBd baza;
        /// <summary>
        /// Shared by all instances; its Login is sent as Oper by Dopisz and Modyfikuj, and Usun
        /// also copies it into the oper field.
        /// </summary>
        private static Uprawnienia upr;

        /// <summary>
        /// Must be called before any static or instance data method, since each of them
        /// dereferences baza without a null check.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Must be called before Dopisz, Modyfikuj or Usun, because they read upr.Login.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        //konstruktor z parametrami
        public KPPlanPracaZdalna(int? nrEwid, char? typUmowy, char? grupaUmow, string nrUmowy, DateTime? dataPracy, decimal? iloscGodzin, DateTime? odGodz, char? zlecajacyStrona, string zlecajacy, string adresPracyZdalnej, bool? czyPracaZdalna, string oper, DateTime? dataCzas)
        {
            this.nrEwid = nrEwid;
            this.typUmowy = typUmowy;
            this.grupaUmow = grupaUmow;
            this.nrUmowy = nrUmowy;
            this.dataPracy = dataPracy;
            this.iloscGodzin = iloscGodzin;
            this.odGodz = odGodz;
            this.zlecajacyStrona = zlecajacyStrona;
            this.zlecajacy = zlecajacy;
            this.adresPracyZdalnej = adresPracyZdalnej;
            this.czyPracaZdalna = czyPracaZdalna;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        //konstruktor domyślny
        public KPPlanPracaZdalna()
        {
            // odGodz is not set here and stays null; the zero-like values below are what
            // DataRow2KPPlanPracaZdalna leaves in a field whose column is missing or fails to
            // parse.
            nrEwid = new int?(0);
            typUmowy = new char?('\0');
            grupaUmow = new char?('\0');
            nrUmowy = "";
            dataPracy = new DateTime?(DateTime.MinValue);
            iloscGodzin = new decimal?(0);
            zlecajacyStrona = new char?('\0');
            zlecajacy = "";
            adresPracyZdalnej = "";
            czyPracaZdalna = new bool?(false);
            oper = "";
            dataCzas = new DateTime?(DateTime.MinValue);
        }

        //pobranie wszystkich rekordów
        public static DataSet DajWszystko(DataSet ds)
        {
            string zapytanie = "select nrEwid, typUmowy, grupaUmow, nrUmowy, dataPracy, iloscGodzin, odGodz, zlecajacyStrona, zlecajacy, adresPracyZdalnej, czyPracaZdalna, oper, dataCzas from KPPlanPracaZdalna";
            baza.PolDajDS_DA(zapytanie,"KPPlanPracaZdalna",ds);
            // The key columns are looked up as NrEwid etc. while the query selects nrEwid etc.;
            // DataColumnCollection falls back to a case-insensitive match, so these resolve to the
            // selected columns. The key lets callers use Rows.Find with the five key values.
            ds.Tables["KPPlanPracaZdalna"].PrimaryKey = new DataColumn[] { ds.Tables["KPPlanPracaZdalna"].Columns["NrEwid"], ds.Tables["KPPlanPracaZdalna"].Columns["TypUmowy"], ds.Tables["KPPlanPracaZdalna"].Columns["GrupaUmow"], ds.Tables["KPPlanPracaZdalna"].Columns["NrUmowy"], ds.Tables["KPPlanPracaZdalna"].Columns["DataPracy"] };
            return ds;
        }

        //pobranie jednego rekordu
        public static KPPlanPracaZdalna DajObiekt(int? nrEwid, char? typUmowy, char? grupaUmow, string nrUmowy, DateTime? dataPracy)
        {
            // Each parameter is passed as a value, a DbType and a size, in the order of @0..@4; a
            // null value is sent as DBNull with size 1, and strings use their length as size, e.g.
            // nrUmowy "AB12" gives size 4.
            DataTable dt = baza.PolDajDT_DA("select nrEwid, typUmowy, grupaUmow, nrUmowy, dataPracy, iloscGodzin, odGodz, zlecajacyStrona, zlecajacy, adresPracyZdalnej, czyPracaZdalna, oper, dataCzas from KPPlanPracaZdalna where NrEwid=@0 AND TypUmowy=@1 AND GrupaUmow=@2 AND NrUmowy=@3 AND DataPracy=@4", nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4);

            KPPlanPracaZdalna KPPlanPracaZdalna_;
            KPPlanPracaZdalna_ = null;
            // Only the first matching row is used; when nothing matches the method returns null
            // instead of throwing.
            if (dt.Rows.Count > 0)
            {
                KPPlanPracaZdalna_ = DataRow2KPPlanPracaZdalna(dt.Rows[0]);
            }
            return KPPlanPracaZdalna_;
        }

        //sprawdzanie czy istnieje klasa o danym kluczu
        public static bool CzyIstnieje(int? nrEwid, char? typUmowy, char? grupaUmow, string nrUmowy, DateTime? dataPracy)
        {
            // Counts rows with the same five key values as DajObiekt and reports true for any
            // count above zero.
            return (int)(baza.PolDajInt("select count(*) from KPPlanPracaZdalna where NrEwid=@0 AND TypUmowy=@1 AND GrupaUmow=@2 AND NrUmowy=@3 AND DataPracy=@4", nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4)) > 0;
        }


        //dodanie obiektu danej klasy w postaci informacji do bazy
        public bool Dopisz()
        {
            // Oper comes from upr.Login and DataCzas from the server's GetDate(), so the oper and
            // dataCzas fields of this object are not written; iloscGodzin is wrapped in a Paczka
            // and sent as Decimal.
            baza.PolBezW("insert into KPPlanPracaZdalna(NrEwid, TypUmowy, GrupaUmow, NrUmowy, DataPracy, IloscGodzin, OdGodz, ZlecajacyStrona, Zlecajacy, AdresPracyZdalnej, CzyPracaZdalna, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4, new Paczka(iloscGodzin ?? (object)DBNull.Value, 4, 2), DbType.Decimal, 5, odGodz ?? (object)DBNull.Value, DbType.DateTime, odGodz == null ? 1 : 4, zlecajacyStrona ?? (object)DBNull.Value, DbType.StringFixedLength, zlecajacyStrona == null ? 1 : 1, zlecajacy ?? (object)DBNull.Value, DbType.AnsiString, zlecajacy == null ? 1 : zlecajacy.Length, adresPracyZdalnej ?? (object)DBNull.Value, DbType.AnsiString, adresPracyZdalnej == null ? 1 : adresPracyZdalnej.Length, czyPracaZdalna ?? (object)DBNull.Value, DbType.Boolean, czyPracaZdalna == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length);
            // Returns true whenever PolBezW returns; a failure surfaces only as an exception from
            // the database layer.
            return true;
        }

        //aktualizowanie informacji o danym obiekcie w bazie
        public bool Modyfikuj()
        {
            // The WHERE clause uses the same current field values as the SET clause, so the key
            // columns are rewritten to their own values and the key cannot be changed here; the
            // row must already exist under this object's key or nothing is updated.
            baza.PolBezW("update KPPlanPracaZdalna set NrEwid=@0, TypUmowy=@1, GrupaUmow=@2, NrUmowy=@3, DataPracy=@4, IloscGodzin=@5, OdGodz=@6, ZlecajacyStrona=@7, Zlecajacy=@8, AdresPracyZdalnej=@9, CzyPracaZdalna=@10, Oper=@11, DataCzas=GetDate() where NrEwid=@12 and TypUmowy=@13 and GrupaUmow=@14 and NrUmowy=@15 and DataPracy=@16", nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4, new Paczka(iloscGodzin ?? (object)DBNull.Value, 4, 2), DbType.Decimal, 5, odGodz ?? (object)DBNull.Value, DbType.DateTime, odGodz == null ? 1 : 4, zlecajacyStrona ?? (object)DBNull.Value, DbType.StringFixedLength, zlecajacyStrona == null ? 1 : 1, zlecajacy ?? (object)DBNull.Value, DbType.AnsiString, zlecajacy == null ? 1 : zlecajacy.Length, adresPracyZdalnej ?? (object)DBNull.Value, DbType.AnsiString, adresPracyZdalnej == null ? 1 : adresPracyZdalnej.Length, czyPracaZdalna ?? (object)DBNull.Value, DbType.Boolean, czyPracaZdalna == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length, nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4);
            return true;
        }


        //usuwanie informacji o danym obiekcie z bazy
        public bool Usun()
        {
            // The update and delete below run in one transaction, so the Oper and DataCzas stamp
            // is either kept together with the delete or rolled back with it.
            baza.OtworzPolaczenie();
            bool Trans;
            Trans = baza.OtworzTransakcje(); //rozpoczecie nowej transakcji
            this.oper = upr.Login;
            this.dataCzas = DateTime.Now;

            try
            {
                // Stamps the row with the current login and server time before it is deleted,
                // using the same key values as the delete.
                Modyfikuj(); //aktualizacja UserID orz CzasZap dla wpisu
                baza.PolBezW("delete from KPPlanPracaZdalna where NrEwid=@0 and TypUmowy=@1 and GrupaUmow=@2 and NrUmowy=@3 and DataPracy=@4 ", nrEwid ?? (object)DBNull.Value, DbType.Int32, nrEwid == null ? 1 : 4, typUmowy ?? (object)DBNull.Value, DbType.StringFixedLength, typUmowy == null ? 1 : 1, grupaUmow ?? (object)DBNull.Value, DbType.StringFixedLength, grupaUmow == null ? 1 : 1, nrUmowy ?? (object)DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length, dataPracy ?? (object)DBNull.Value, DbType.DateTime, dataPracy == null ? 1 : 4);
                // Commit and closing happen only when OtworzTransakcje returned true; when it
                // returned false, the transaction and connection are left as they were for the
                // surrounding code to finish.
                if (Trans)
                {
                    baza.ZamknijTransakcje(true); //potwierdzenie wszystkich transakcji od czasu otwarcia
                    baza.ZamknijPolaczenie(); //Rozłączenie
                }
            }
            catch (Exception blad2)
            {
                // Rolls back the stamp and any partial delete when this method opened the
                // transaction, then rethrows to the caller.
                if (Trans)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie(); //Rozłączenie
                }
                throw blad2;
            }
            return true;
        }

        //konwertowanie rekordu z danych do klasy
        public static KPPlanPracaZdalna DataRow2KPPlanPracaZdalna(DataRow dr)
        {
            // Builds a default object first so every column that is missing, null-typed wrongly or
            // unparsable keeps its default value instead of aborting the whole row.
            try
            {
                KPPlanPracaZdalna KPPlanPracaZdalna_ = new KPPlanPracaZdalna();
                try
                {
                    // dr.IsNull throws when the column is absent; the empty catch then leaves the
                    // default 0, and the same holds for each field below.
                    KPPlanPracaZdalna_.nrEwid = dr.IsNull("NrEwid") ? (int?)null : int.Parse(dr["NrEwid"].ToString());
                }
                catch
                {
                }

                try
                {
                    // Takes only the first character of the text; an empty string makes the index
                    // throw, so the field keeps its default '\0'.
                    KPPlanPracaZdalna_.typUmowy = dr.IsNull("TypUmowy") ? (char?)null : dr["TypUmowy"].ToString()[0];
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.grupaUmow = dr.IsNull("GrupaUmow") ? (char?)null : dr["GrupaUmow"].ToString()[0];
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.nrUmowy = dr.IsNull("NrUmowy") ? (string)null : dr["NrUmowy"].ToString();
                }
                catch
                {
                }

                try
                {
                    // Values are round-tripped through ToString and Parse in the current culture,
                    // e.g. a DateTime cell is formatted and parsed back; a parse failure keeps
                    // DateTime.MinValue.
                    KPPlanPracaZdalna_.dataPracy = dr.IsNull("DataPracy") ? (DateTime?)null : DateTime.Parse(dr["DataPracy"].ToString());
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.iloscGodzin = dr.IsNull("IloscGodzin") ? (decimal?)null : decimal.Parse(dr["IloscGodzin"].ToString());
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.odGodz = dr.IsNull("OdGodz") ? (DateTime?)null : DateTime.Parse(dr["OdGodz"].ToString());
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.zlecajacyStrona = dr.IsNull("ZlecajacyStrona") ? (char?)null : dr["ZlecajacyStrona"].ToString()[0];
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.zlecajacy = dr.IsNull("Zlecajacy") ? (string)null : dr["Zlecajacy"].ToString();
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.adresPracyZdalnej = dr.IsNull("AdresPracyZdalnej") ? (string)null : dr["AdresPracyZdalnej"].ToString();
                }
                catch
                {
                }

                try
                {
                    // A Boolean cell formats as "True" or "False", which bool.Parse accepts; other
                    // text leaves the default false.
                    KPPlanPracaZdalna_.czyPracaZdalna = dr.IsNull("CzyPracaZdalna") ? (bool?)null : bool.Parse(dr["CzyPracaZdalna"].ToString());
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.oper = dr.IsNull("Oper") ? (string)null : dr["Oper"].ToString();
                }
                catch
                {
                }

                try
                {
                    KPPlanPracaZdalna_.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString());
                }
                catch
                {
                }

                return KPPlanPracaZdalna_;
            }
            catch
            {
                // Reached only if creating the default object throws, since each field assignment
                // has its own catch.
                return null;
            }
        }

        //szukanie w datatable pozycji
        public static int SzukajPozWDT(KPPlanPracaZdalna x, DataTable dt)
        {
            if (x != null)
            {
                int t = 0;
                // Linear scan comparing ToString of each key value; a null nullable field gives ""
                // and so matches a DBNull cell. x.nrUmowy must be non-null, since ToString is
                // called on it directly.
                while ((t < dt.Rows.Count) && (dt.Rows[t]["NrEwid"].ToString() != x.nrEwid.ToString() ||
                   dt.Rows[t]["TypUmowy"].ToString() != x.typUmowy.ToString() ||
                   dt.Rows[t]["GrupaUmow"].ToString() != x.grupaUmow.ToString() ||
                   dt.Rows[t]["NrUmowy"].ToString() != x.nrUmowy.ToString() ||
                   dt.Rows[t]["DataPracy"].ToString() != x.dataPracy.ToString()))
                    t++;
                // Returns the index of the first matching row; a null x or no match gives -1.
                if (t != dt.Rows.Count)
                    return t;
            }
            return -1;
        }

        //znajdowanie obiektu w DT po wartości kolumny
        public static KPPlanPracaZdalna SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int t = 0;
                // Compares the cell text with wartKolumny exactly, so number and date columns must
                // be given in their current-culture text form; an unknown column name throws and
                // is turned into null by the catch.
                while ((t < dt.Rows.Count) && (dt.Rows[t][nazwaKolumny].ToString() != wartKolumny))
                    t++;
                if (t == dt.Rows.Count)
                {
                    return null;
                }
                else
                {
                    // Only the first matching row is converted, and the result can also be null if
                    // conversion fails.
                    return DataRow2KPPlanPracaZdalna(dt.Rows[t]);
                }
            }
            catch
            {
                return null;
            }
        }

        //------------funkcje interfejsowe-----------

        //interfejsowe pobranie elementu
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        //interfejsowe sprawdzanie poprawności klucza
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        //interfejsowe pobranie opisu
        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        //interfejsowe pobranie klucza
        public string I_DajKlucz()
        {
            return "";
        }

        //------------funkcje interfejsowe-----------


        #region Dane z wniosku

        public static void DajWszystkoDlaWnioskuDaty(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo, DataTable dt)
        {
            // BETWEEN is inclusive at both ends; both bounds are cut to midnight, so a DataPracy
            // later on the day of dataDo than midnight falls outside the range.
            string zapytanie =
@"SELECT    *
FROM    KPPlanPracaZdalna
WHERE   NrEwid = @0
    AND TypUmowy = @1
    AND NrUmowy = @2
    AND DataPracy BETWEEN @3 AND @4";

            // Results are loaded into dt through its TableName and DataSet, so dt must already
            // belong to a DataSet; typUmowy and nrUmowy must be non-null because their Length is
            // read for the size.
            baza.PolDajDS_DA(zapytanie
                , dt.TableName
                , dt.DataSet
                , nrEwid, DbType.Int32, 4
                , typUmowy, DbType.AnsiString, typUmowy.Length
                , nrUmowy, DbType.AnsiString, nrUmowy.Length
                , dataOd.Date, DbType.DateTime, 4
                , dataDo.Date, DbType.DateTime, 4
                );
        }

        public static void UsunDaneKPPlanPracaZdalna(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo)
        {
            string zapytanie =
@"DELETE
FROM    KPPlanPracaZdalna
WHERE   NrEwid = @0
    AND TypUmowy = @1
    AND NrUmowy = @2
    AND DataPracy BETWEEN @3 AND @4";

            // Deletes every row of this NrEwid, TypUmowy and NrUmowy in the date range regardless
            // of GrupaUmow, without the Oper stamp or transaction that Usun applies.
            baza.PolDajDS_DA(zapytanie
                , nrEwid, DbType.Int32, 4
                , typUmowy, DbType.AnsiString, typUmowy.Length
                , nrUmowy, DbType.AnsiString, nrUmowy.Length
                , dataOd.Date, DbType.DateTime, 4
                , dataDo.Date, DbType.DateTime, 4
                );

        }

        #endregion

    }
}
