/*
 * Maps rows of the FKVATWzorce table to objects of this class and back, through a shared static
 * database accessor and a shared permissions object. Static methods read: whole-table or filtered
 * DataSets, a single record by its four-part key (OkresO, Operat, WzrVatSymb, WzrVatRodz), an
 * existence check, and linear searches over an already loaded DataTable. Instance methods write
 * the object's fields with insert, update and delete. SetBaza must run before any query, and
 * SetUprawnienia before any write, because the writes read the login from it. DataRow2FKVATWzorce
 * is the single row-to-object conversion that the lookup methods share.
 */
using System;
using System.Data;
using Infra.Standardy;

namespace Infra.NFK
{
    using Infra.Bazy;
    using Infra.Bezpieczenstwo;
    using Infra.Formy;

    [InitDb]
    [InitUpr]
    public class FKVATWzorce : IKlasaDziedzinowa
    {
        /// <summary>
        /// The first four fields form the record key used in every where clause and in the DataSet
        /// primary key; the rest are payload plus creator and last-modifier audit columns.
        /// </summary>
        public Nullable<int> okresO;
        public String operat;
        public String wzrVatSymb;
        public String wzrVatRodz;
        public String wzrVatNazwa;
        public String wzrVatOpis;
        /// <summary>
        /// Sent as a one-character fixed-length string; when read back, only the first character of
        /// the column text is kept.
        /// </summary>
        public Nullable<char> wzrVatInfo;
        public Nullable<char> wzrVatAtrybut;
        public Nullable<int> wzrVatIlZnakow;
        public Nullable<bool> czyWpisInstalacyjny;
        public String operZaloz;
        public Nullable<DateTime> dataCzasZaloz;
        public String oper;
        public Nullable<DateTime> dataCzas;

        /// <summary>
        /// Static, so every instance and static method uses the same connection and login; both
        /// stay null until the setters below are called.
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

        public FKVATWzorce(Nullable<int> okresO, String operat, 
				 String wzrVatSymb, String wzrVatRodz, 
				 String wzrVatNazwa, String wzrVatOpis, Nullable<char> wzrVatInfo, 
				 Nullable<char> wzrVatAtrybut, Nullable<int> wzrVatIlZnakow, 
				 Nullable<bool> czyWpisInstalacyjny, String operZaloz, 
				 Nullable<DateTime> dataCzasZaloz, String oper, 
				 Nullable<DateTime> dataCzas)
        {
            this.okresO = okresO;
            this.operat = operat;
            this.wzrVatSymb = wzrVatSymb;
            this.wzrVatRodz = wzrVatRodz;
            this.wzrVatNazwa = wzrVatNazwa;
            this.wzrVatOpis = wzrVatOpis;
            this.wzrVatInfo = wzrVatInfo;
            this.wzrVatAtrybut = wzrVatAtrybut;
            this.wzrVatIlZnakow = wzrVatIlZnakow;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public FKVATWzorce()
        {
            
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            // The row set lands in table "FKVATWzorce" of the caller's DataSet, which is also
            // returned.
            baza.PolDajDS_DA("select okresO, operat, wzrVatSymb, wzrVatRodz, wzrVatNazwa, wzrVatOpis, wzrVatInfo, wzrVatAtrybut, wzrVatIlZnakow, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVATWzorce", "FKVATWzorce", ds);
            // With this key, rows can be found with Rows.Find; ADO.NET throws when the key is set
            // if the loaded rows hold duplicate or null key values.
            ds.Tables["FKVATWzorce"].PrimaryKey = new DataColumn[] { ds.Tables["FKVATWzorce"].Columns["OkresO"], ds.Tables["FKVATWzorce"].Columns["Operat"], ds.Tables["FKVATWzorce"].Columns["WzrVatSymb"], ds.Tables["FKVATWzorce"].Columns["WzrVatRodz"] };
            return ds;
        }

        public static FKVATWzorce DajObiekt(System.Nullable<System.Int32> okresO, System.String operat, 
					System.String wzrVatSymb, System.String wzrVatRodz)
        {
            // Each parameter is passed as a value, DbType, size triple; a null value becomes
            // DBNull with size 1, and a string's size is its length (operat "ABC" gives 3).
            DataTable wyn = baza.PolDajDT_DA("select okresO, operat, wzrVatSymb, wzrVatRodz, wzrVatNazwa, wzrVatOpis, wzrVatInfo, wzrVatAtrybut, wzrVatIlZnakow, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVATWzorce where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3"
			    , okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length);
            FKVATWzorce wyniki = null;
            // No match yields null; if several rows match, only the first is converted.
            if (wyn.Rows.Count > 0)
            {
                wyniki = DataRow2FKVATWzorce(wyn.Rows[0]);
            }
            return wyniki;
        }

        public static Boolean CzyIstnieje(System.Nullable<System.Int32> okresO, System.String operat, 
					System.String wzrVatSymb, System.String wzrVatRodz)
        {
            int wyn = baza.PolDajInt("select count(*) from FKVATWzorce where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3"
			    , okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length);
            // True when at least one row has this key; the row itself is not loaded.
            return wyn > 0;
        }

        public Boolean Dopisz()
        {
            // Both audit operators are taken from upr.Login, and both timestamps come from the
            // server's GetDate(), so this object's operZaloz, dataCzasZaloz, oper and dataCzas are
            // not written; upr.Login must be non-null because its Length is read.
            baza.PolBezW("insert into FKVATWzorce(OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa, WzrVatOpis, WzrVatInfo, WzrVatAtrybut, WzrVatIlZnakow, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate(), @11, GetDate())"
			    , okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length, wzrVatNazwa==null?DBNull.Value:(object)wzrVatNazwa, DbType.AnsiString, wzrVatNazwa==null?1:wzrVatNazwa.Length, wzrVatOpis==null?DBNull.Value:(object)wzrVatOpis, DbType.AnsiString, wzrVatOpis==null?1:wzrVatOpis.Length, wzrVatInfo==null?DBNull.Value:(object)wzrVatInfo, DbType.StringFixedLength, wzrVatInfo==null?1:1, wzrVatAtrybut==null?DBNull.Value:(object)wzrVatAtrybut, DbType.StringFixedLength, wzrVatAtrybut==null?1:1, wzrVatIlZnakow==null?DBNull.Value:(object)wzrVatIlZnakow, DbType.Int16, wzrVatIlZnakow==null?1:2, czyWpisInstalacyjny==null?DBNull.Value:(object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny==null?1:1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            // Returns true whenever PolBezW returns.
            return true;
        }

        public Boolean Modyfikuj()
        {
            // The key fields appear both in the set list and, with the same values, in the where
            // clause, so this update rewrites the row found by the current key and cannot move it
            // to another key; Oper is forced to upr.Login and DataCzas to server time.
            baza.PolBezW("update FKVATWzorce set OkresO=@0, Operat=@1, WzrVatSymb=@2, WzrVatRodz=@3, WzrVatNazwa=@4, WzrVatOpis=@5, WzrVatInfo=@6, WzrVatAtrybut=@7, WzrVatIlZnakow=@8, CzyWpisInstalacyjny=@9, OperZaloz=@10, DataCzasZaloz=@11, Oper=@12, DataCzas=GetDate() where OkresO=@13 and Operat=@14 and WzrVatSymb=@15 and WzrVatRodz=@16"
			    , okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length, wzrVatNazwa==null?DBNull.Value:(object)wzrVatNazwa, DbType.AnsiString, wzrVatNazwa==null?1:wzrVatNazwa.Length, wzrVatOpis==null?DBNull.Value:(object)wzrVatOpis, DbType.AnsiString, wzrVatOpis==null?1:wzrVatOpis.Length, wzrVatInfo==null?DBNull.Value:(object)wzrVatInfo, DbType.StringFixedLength, wzrVatInfo==null?1:1, wzrVatAtrybut==null?DBNull.Value:(object)wzrVatAtrybut, DbType.StringFixedLength, wzrVatAtrybut==null?1:1, wzrVatIlZnakow==null?DBNull.Value:(object)wzrVatIlZnakow, DbType.Int16, wzrVatIlZnakow==null?1:2, czyWpisInstalacyjny==null?DBNull.Value:(object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny==null?1:1, operZaloz==null?DBNull.Value:(object)operZaloz, DbType.AnsiString, operZaloz==null?1:operZaloz.Length, dataCzasZaloz==null?DBNull.Value:(object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null?1:4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length);
            return true;
        }

        public Boolean Usun()
        {
            baza.OtworzPolaczenie();
            // OtworzTransakcje returning true makes this method responsible for commit or rollback
            // and for closing the connection; on false, both are left to the caller.
            bool czyTransakcja = baza.OtworzTransakcje();
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // Before the delete, the row is updated so that Oper and DataCzas hold the
                // deleting login and the server time, inside the same transaction when one was
                // opened here.
                Modyfikuj();
                baza.PolBezW("delete from FKVATWzorce where OkresO=@0 and Operat=@1 and WzrVatSymb=@2 and WzrVatRodz=@3 ", okresO==null?(object)DBNull.Value:okresO, DbType.Int16, okresO==null?1:2, operat==null?(object)DBNull.Value:operat, DbType.AnsiString, operat==null?1:operat.Length, wzrVatSymb==null?DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length, wzrVatRodz==null?DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length);
                if (czyTransakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception ex)
            {
                // On any error the transaction opened here is rolled back and the exception is
                // rethrown to the caller.
                if (czyTransakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Each column is converted in its own try block, so a missing column or an unparsable
        /// value leaves just that field null instead of aborting the whole row; the outer catch
        /// returns null only if building the object itself fails.
        /// </summary>
        public static FKVATWzorce DataRow2FKVATWzorce(DataRow dr)
        {
            try{
                FKVATWzorce fkvatwzorce = new FKVATWzorce();
                try
                {
                    // Parsing the text form means any numeric column type is accepted, e.g. a
                    // smallint 5 becomes "5" and then 5.
                    fkvatwzorce.okresO = dr.IsNull("OkresO")?null:(Nullable<Int32>)Int32.Parse(dr["OkresO"].ToString());
                }
                catch { }
                try { fkvatwzorce.operat = (dr.IsNull("Operat")?null:dr["Operat"].ToString()); }
                catch { }
                try { fkvatwzorce.wzrVatSymb = (dr.IsNull("WzrVatSymb")?null:dr["WzrVatSymb"].ToString()); }
                catch { }
                try { fkvatwzorce.wzrVatRodz = (dr.IsNull("WzrVatRodz")?null:dr["WzrVatRodz"].ToString()); }
                catch { }
                try { fkvatwzorce.wzrVatNazwa = (dr.IsNull("WzrVatNazwa")?null:dr["WzrVatNazwa"].ToString()); }
                catch { }
                try { fkvatwzorce.wzrVatOpis = (dr.IsNull("WzrVatOpis")?null:dr["WzrVatOpis"].ToString()); }
                catch { }
                try
                {
                    // An empty string has no first character, so the indexer throws and the field
                    // stays null.
                    fkvatwzorce.wzrVatInfo = dr.IsNull("WzrVatInfo")?null:(Nullable<Char>)dr["WzrVatInfo"].ToString()[0];
                }
                catch { }
                try
                {
                    fkvatwzorce.wzrVatAtrybut = dr.IsNull("WzrVatAtrybut")?null:(Nullable<Char>)dr["WzrVatAtrybut"].ToString()[0];
                }
                catch { }
                try
                {
                    fkvatwzorce.wzrVatIlZnakow = dr.IsNull("WzrVatIlZnakow")?null:(Nullable<Int32>)Int32.Parse(dr["WzrVatIlZnakow"].ToString());
                }
                catch { }
                try
                {
                    // Boolean.Parse accepts the "True"/"False" text that a bit column produces
                    // through ToString.
                    fkvatwzorce.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny")?null:(Nullable<Boolean>)Boolean.Parse(dr["CzyWpisInstalacyjny"].ToString());
                }
                catch { }
                try { fkvatwzorce.operZaloz = (dr.IsNull("OperZaloz")?null:dr["OperZaloz"].ToString()); }
                catch { }
                try
                {
                    fkvatwzorce.dataCzasZaloz = dr.IsNull("DataCzasZaloz")?null:(Nullable<DateTime>)DateTime.Parse(dr["DataCzasZaloz"].ToString());
                }
                catch { }
                try { fkvatwzorce.oper = (dr.IsNull("Oper")?null:dr["Oper"].ToString()); }
                catch { }
                try
                {
                    fkvatwzorce.dataCzas = dr.IsNull("DataCzas")?null:(Nullable<DateTime>)DateTime.Parse(dr["DataCzas"].ToString());
                }
                catch { }
                return fkvatwzorce;
            }catch{ return null;}
        }

        public static int SzukajPozWDT(FKVATWzorce x, System.Data.DataTable dt)
        {
            if (x != null){
                int i = 0;
                // Rows are compared by the text of the four key columns; a null okresO gives ""
                // and so matches a DBNull cell, whose text is also "", while the three string key
                // fields of x must be non-null because ToString is called on them.
                for(; i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString()!=x.okresO.ToString()
	 || dt.Rows[i]["Operat"].ToString()!=x.operat.ToString()
	 || dt.Rows[i]["WzrVatSymb"].ToString()!=x.wzrVatSymb.ToString()
	 || dt.Rows[i]["WzrVatRodz"].ToString()!=x.wzrVatRodz.ToString()); i++);
                // The loop stops at the first match, so the result is that row's index, or -1 if
                // the scan ran past the last row.
                if (i != dt.Rows.Count)
                    return i;
                else
                    return -1;
            }
                else
            return -1;
        }
        
        /// <summary>
        /// Finds the first row whose named column, as text, equals wartKolumny and converts it; an
        /// unknown column name throws inside the try and yields null, as does no match.
        /// </summary>
        public static FKVATWzorce SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int i = 0;
                for (; i < dt.Rows.Count && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny); i++) ;

                if (i != dt.Rows.Count)
                    return DataRow2FKVATWzorce(dt.Rows[i]);
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }
        
		#region IKlasaDziedzinowa Members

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
		
		public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Same as DajWszystko but limited to one period, passed as a 4-byte Int32, with the
            // same four-column primary key set afterwards.
            baza.PolDajDS_DA("select okresO, operat, wzrVatSymb, wzrVatRodz, wzrVatNazwa, wzrVatOpis, wzrVatInfo, wzrVatAtrybut, wzrVatIlZnakow, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVATWzorce where OkresO=@0", "FKVATWzorce", ds, okresO, DbType.Int32, 4);
            ds.Tables["FKVATWzorce"].PrimaryKey = new DataColumn[] { ds.Tables["FKVATWzorce"].Columns["OkresO"], ds.Tables["FKVATWzorce"].Columns["Operat"], ds.Tables["FKVATWzorce"].Columns["WzrVatSymb"], ds.Tables["FKVATWzorce"].Columns["WzrVatRodz"] };
            return ds;
        }
        
        /// <summary>
        /// Unlike the other overload, this one sets no primary key on the filled table, and it
        /// returns rows sorted by kind and then symbol.
        /// </summary>
        public static void DajWszystkoOkresO(int okresO, string operator_, string wzrVatRodz, DataSet ds)
        {
            // A null operator becomes an empty string, so the query then matches only rows whose
            // Operat is exactly '', not all operators.
            if (operator_ == null) operator_ = string.Empty;
            string sql =
            @"SELECT	OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa, WzrVatOpis, WzrVatAtrybut, WzrVatInfo, WzrVatIlZnakow, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas
FROM	FKVATWzorce
WHERE	OkresO = @0
	AND	Operat = @1
    AND (@2 IS NULL 
        OR WzrVatRodz = @2)
ORDER BY    WzrVatRodz, WzrVatSymb";

            baza.PolDajDS_DA(sql, "FKVATWzorce", ds,
                okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length,
                wzrVatRodz == null ? (object)DBNull.Value : wzrVatRodz, DbType.AnsiString, wzrVatRodz != null ? wzrVatRodz.Length : 1);
        }

        /// <summary>
        /// Pobiera z bazy rodzaje VAT-u wzorca
        /// </summary>
        public static void DajWzorceRodzajeVAT(int okresO, string operat, DataTable dt)
        {
            // As above, a null operat is turned into an empty string and so matches only rows with
            // an empty Operat.
            if (operat == null)
                operat = "";

            string sql =
            @"SELECT	DISTINCT OkresO, Operat, WzrVatRodz
FROM	FKVATWzorce
WHERE	OkresO = @0
	AND Operat = @1
ORDER BY    WzrVatRodz";

            // The rows go into the DataSet that owns dt, under dt's table name, so dt must already
            // belong to a DataSet; DISTINCT gives one row per kind for the period and operator.
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet,
                okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length);
        }
		#endregion
    }
}
