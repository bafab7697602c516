/*
 * Maps one row of the HBParGlob parameter table, keyed by OkresO plus SyParam, to an object with
 * public nullable fields, and provides static reads and row lookups plus instance insert, update
 * and delete. All SQL goes through the static baza, and writes stamp Oper from the static upr, so
 * SetBaza and SetUprawnienia must be called before any query or write. Parameters reach baza as
 * value, DbType and size triples, with DBNull and size 1 used for null fields. DataRow2HBParGlob
 * turns a fetched row back into an object, and the two search methods scan a DataTable that is
 * already loaded.
 */
using System;
using Infra.Standardy;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK.Przelewy
{
    [InitDb]
    [InitUpr]
    public partial class HBParGlob : IKlasaDziedzinowa
    {
        /// <summary>
        /// Together with syParam this forms the key used by every WHERE clause here, and it is sent
        /// as DbType.Int16.
        /// </summary>
        public int? okresO;
        public string syParam;
        /// <summary>
        /// Stored as a one-character fixed-length string, and when read back only the first
        /// character of the column text is kept.
        /// </summary>
        public char? typ;
        public string naParam;
        public string syGrupy;
        public string naGrupy;
        public string tekstParam;
        public string dodOpisParam;
        public string tabelaListaWartosci;
        public string status;
        public bool? aktywna;
        /// <summary>
        /// Dopisz and Modyfikuj do not send this field; they write the current upr.Login instead,
        /// and dataCzas is likewise replaced by the server's GetDate().
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and static methods, and null until SetBaza runs.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
          baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
          upr = upr1;
        }

        public HBParGlob()
        {
        }

        public HBParGlob(
          int? okresO, 
          string syParam, 
          char? typ, 
          string naParam, 
          string syGrupy, 
          string naGrupy, 
          string tekstParam, 
          string dodOpisParam, 
          string tabelaListaWartosci, 
          string status, 
          bool? aktywna, 
          string oper, 
          DateTime? dataCzas
        )
        {
            this.okresO = okresO;
            this.syParam = syParam;
            this.typ = typ;
            this.naParam = naParam;
            this.syGrupy = syGrupy;
            this.naGrupy = naGrupy;
            this.tekstParam = tekstParam;
            this.dodOpisParam = dodOpisParam;
            this.tabelaListaWartosci = tabelaListaWartosci;
            this.status = status;
            this.aktywna = aktywna;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every period, unlike the overload that takes okresO.
            baza.PolDajDS_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, tabelaListaWartosci, status, aktywna, oper, dataCzas from HBParGlob", "HBParGlob", ds);
            ds.Tables["HBParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["HBParGlob"].Columns["OkresO"], ds.Tables["HBParGlob"].Columns["SyParam"] };
            return ds;
        }

        public static HBParGlob DajObiekt(int? okresO, string syParam)
        {
            // Only the first returned row is mapped, and with no match the result is null.
            DataTable dt = baza.PolDajDT_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, tabelaListaWartosci, status, aktywna, oper, dataCzas from HBParGlob where OkresO=@0 AND SyParam=@1", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
            HBParGlob x = null;
            if (dt.Rows.Count > 0) x = HBParGlob.DataRow2HBParGlob(dt.Rows[0]);
            return x;
        }

        public static bool CzyIstnieje(int? okresO, string syParam)
        {
            // Counts matching rows instead of fetching data, and any count above zero means the
            // key pair exists.
            return (int)baza.PolDajInt("select count(*) from HBParGlob where OkresO=@0 AND SyParam=@1", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length) > 0;
        }

        public bool Dopisz()
        {
            // Parameters @0 to @11 follow the column order, and typ and aktywna always get size 1.
            // DataCzas is filled by the server, so the dataCzas field is not sent.
            baza.PolBezW("insert into HBParGlob(OkresO, SyParam, Typ, NaParam, SyGrupy, NaGrupy, TekstParam, DodOpisParam, TabelaListaWartosci, Status, Aktywna, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length, (object)typ ?? DBNull.Value, DbType.StringFixedLength, typ == null ? 1 : 1, (object)naParam ?? DBNull.Value, DbType.AnsiString, naParam == null ? 1 : naParam.Length, (object)syGrupy ?? DBNull.Value, DbType.AnsiString, syGrupy == null ? 1 : syGrupy.Length, (object)naGrupy ?? DBNull.Value, DbType.AnsiString, naGrupy == null ? 1 : naGrupy.Length, (object)tekstParam ?? DBNull.Value, DbType.AnsiString, tekstParam == null ? 1 : tekstParam.Length, (object)dodOpisParam ?? DBNull.Value, DbType.AnsiString, dodOpisParam == null ? 1 : dodOpisParam.Length, (object)tabelaListaWartosci ?? DBNull.Value, DbType.AnsiString, tabelaListaWartosci == null ? 1 : tabelaListaWartosci.Length, (object)status ?? DBNull.Value, DbType.AnsiString, status == null ? 1 : status.Length, (object)aktywna ?? DBNull.Value, DbType.Boolean, aktywna == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The WHERE clause (@12, @13) reuses the object's current key, so the key columns are
            // rewritten with their own values; changing okresO or syParam before the call makes it
            // target a different row. The row count is not checked, and true is returned.
            baza.PolBezW("update HBParGlob set OkresO=@0, SyParam=@1, Typ=@2, NaParam=@3, SyGrupy=@4, NaGrupy=@5, TekstParam=@6, DodOpisParam=@7, TabelaListaWartosci=@8, Status=@9, Aktywna=@10, Oper=@11, DataCzas=GetDate() where OkresO=@12 and SyParam=@13", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length, (object)typ ?? DBNull.Value, DbType.StringFixedLength, typ == null ? 1 : 1, (object)naParam ?? DBNull.Value, DbType.AnsiString, naParam == null ? 1 : naParam.Length, (object)syGrupy ?? DBNull.Value, DbType.AnsiString, syGrupy == null ? 1 : syGrupy.Length, (object)naGrupy ?? DBNull.Value, DbType.AnsiString, naGrupy == null ? 1 : naGrupy.Length, (object)tekstParam ?? DBNull.Value, DbType.AnsiString, tekstParam == null ? 1 : tekstParam.Length, (object)dodOpisParam ?? DBNull.Value, DbType.AnsiString, dodOpisParam == null ? 1 : dodOpisParam.Length, (object)tabelaListaWartosci ?? DBNull.Value, DbType.AnsiString, tabelaListaWartosci == null ? 1 : tabelaListaWartosci.Length, (object)status ?? DBNull.Value, DbType.AnsiString, status == null ? 1 : status.Length, (object)aktywna ?? DBNull.Value, DbType.Boolean, aktywna == null ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length, (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
            return true;
        }

        public bool Usun()
        {
            baza.OtworzPolaczenie();
            // The flag decides whether this method closes the transaction and the connection; when
            // it is false, neither is closed here.
            bool czyZTransakcja = baza.OtworzTransakcje();
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // The row is first rewritten with the current login and time and then deleted,
                // both inside the same transaction when one was opened, so a failed delete also
                // rolls back the stamp.
                this.Modyfikuj();
                baza.PolBezW("delete from HBParGlob where OkresO=@0 and SyParam=@1 ", (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)syParam ?? DBNull.Value, DbType.AnsiString, syParam == null ? 1 : syParam.Length);
                if (czyZTransakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                // On failure the transaction is closed with false before the exception is
                // rethrown.
                if (czyZTransakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw ex;
            }
            return true;
        }

        public static HBParGlob DataRow2HBParGlob(DataRow dr)
        {
            try
            {
                HBParGlob x = new HBParGlob();
                // Each column is read in its own try, so a missing column or a failed parse leaves
                // that field null while the rest still fill. For example, an empty Typ string
                // makes [0] throw, and typ stays null.
                try { x.okresO = dr.IsNull("OkresO") ? (int?)null : (int?)int.Parse(dr["OkresO"].ToString()); }
                catch { }
                try { x.syParam = dr.IsNull("SyParam") ? (string)null : (string)dr["SyParam"].ToString(); }
                catch { }
                try { x.typ = dr.IsNull("Typ") ? (char?)null : (char?)dr["Typ"].ToString()[0]; }
                catch { }
                try { x.naParam = dr.IsNull("NaParam") ? (string)null : (string)dr["NaParam"].ToString(); }
                catch { }
                try { x.syGrupy = dr.IsNull("SyGrupy") ? (string)null : (string)dr["SyGrupy"].ToString(); }
                catch { }
                try { x.naGrupy = dr.IsNull("NaGrupy") ? (string)null : (string)dr["NaGrupy"].ToString(); }
                catch { }
                try { x.tekstParam = dr.IsNull("TekstParam") ? (string)null : (string)dr["TekstParam"].ToString(); }
                catch { }
                try { x.dodOpisParam = dr.IsNull("DodOpisParam") ? (string)null : (string)dr["DodOpisParam"].ToString(); }
                catch { }
                try { x.tabelaListaWartosci = dr.IsNull("TabelaListaWartosci") ? (string)null : (string)dr["TabelaListaWartosci"].ToString(); }
                catch { }
                try { x.status = dr.IsNull("Status") ? (string)null : (string)dr["Status"].ToString(); }
                catch { }
                // Values pass through ToString and Parse, so Aktywna must read as "True" or
                // "False", and DataCzas is parsed with the current culture.
                try { x.aktywna = dr.IsNull("Aktywna") ? (bool?)null : (bool?)bool.Parse(dr["Aktywna"].ToString()); }
                catch { }
                try { x.oper = dr.IsNull("Oper") ? (string)null : (string)dr["Oper"].ToString(); }
                catch { }
                try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return x;
            }
            catch { return null; }
        }

        public static int SzukajPozWDT(HBParGlob x, DataTable dt)
        {
            if (x != null)
            {
                // Compares the text forms of OkresO and SyParam and returns the first matching
                // index. For example, okresO 5 and a row value 5 both give "5".
                for (int i = 0; i < dt.Rows.Count; i++)
                    if (dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["SyParam"].ToString() == x.syParam.ToString())
                    {
                        return i;
                    }
                return -1;
            }
            else return -1;
        }

        public static HBParGlob SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int ind = 0;
                while (ind < dt.Rows.Count && dt.Rows[ind][nazwaKolumny].ToString() != wartKolumny) ind++;
                if (ind == dt.Rows.Count) return null;
                return DataRow2HBParGlob(dt.Rows[ind]);
            }
            catch { return null; }
        }

        #region IKlasaDziedzinowa Members

        /// <summary>
        /// The interface members return fixed results whatever the key: null, false and empty
        /// strings.
        /// </summary>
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

        #endregion       
    }
}
