/*
 * Maps rows of FKDekretyKlucz to objects and back: each row ties a generated string key to a
 * decree's position (period, year, month, document number, item number and decree number). Reads
 * go through DajObiekt, either by key or by position, and DataRow2FKDekretyKlucz turns each
 * fetched row into an object; writes run single insert, update or delete statements through the
 * static baza. SetBaza and SetUprawnienia must run before any of these methods, because every
 * query uses baza and every write takes the operator from upr.Login. DajObiektLubDopisz joins the
 * position lookup with an insert, so callers always get a stored key.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Stały klucz dekretu (FKDekretKlucz): wskazuje dekret także po przenumerowaniu pozycji i dekretów dowodu</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDekretyKlucz
    {
        /// <summary>
        /// Key value. Modyfikuj and Usun find the row by it, so it must be set before either is
        /// called.
        /// </summary>
        public string fKDekretKlucz;
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        /// <summary>
        /// Neither this field nor dataCzas is written to the table. Dopisz and Modyfikuj always
        /// store upr.Login as Oper and the server's GetDate() as DataCzas.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and null until SetBaza runs, so a query made before that throws
        /// NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Select prefix. Callers append a where clause that starts with a space.
        /// </summary>
        const string kolumny = "select FKDekretKlucz, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, Oper, DataCzas from FKDekretyKlucz";

        public FKDekretyKlucz()
        {
        }

        public FKDekretyKlucz(string fKDekretKlucz, int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string oper, DateTime? dataCzas)
        {
            this.fKDekretKlucz = fKDekretKlucz;
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDekretyKlucz DajObiekt(string fKDekretKlucz)
        {
            // Each parameter is a triple of value, DbType and size. A null key is sent as DBNull
            // with size 1; otherwise the size is the string length, but at least 1, so key "AB"
            // gives 2 and an empty key gives 1. If several rows match, only the first is used.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where FKDekretKlucz=@0", fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length));
            return dt.Rows.Count > 0 ? DataRow2FKDekretyKlucz(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string fKDekretKlucz)
        {
            // Uses the same key matching as DajObiekt, but counts the rows instead of loading
            // them; true for one or more.
            return baza.PolDajInt("select count(*) from FKDekretyKlucz where FKDekretKlucz=@0", fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length)) > 0;
        }

        public bool Dopisz()
        {
            // The statement has nine columns but only eight parameters, because DataCzas comes
            // from the server clock and Oper from the current login, whatever the fields hold. The
            // result of PolBezW is not inspected, so the method returns true whenever the call
            // returns.
            baza.PolBezW("insert into FKDekretyKlucz(FKDekretKlucz, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())",
                fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length),
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The key is both set (@0) and matched (@8) from the same field, so this call cannot
            // change a key. It rewrites the position and stamps Oper and DataCzas again.
            baza.PolBezW("update FKDekretyKlucz set FKDekretKlucz=@0, OkresO=@1, Rok=@2, Mies=@3, DowodNr=@4, NrPozycjiKs=@5, NrDekretu=@6, Oper=@7, DataCzas=GetDate() where FKDekretKlucz=@8",
                fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length),
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                nrPozycjiKs ?? (object)DBNull.Value, DbType.Int16, 2,
                nrDekretu ?? (object)DBNull.Value, DbType.Int16, 2,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length));
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from FKDekretyKlucz where FKDekretKlucz=@0", fKDekretKlucz ?? (object)DBNull.Value, DbType.AnsiString, fKDekretKlucz == null ? 1 : Math.Max(1, fKDekretKlucz.Length));
            return true;
        }

        public static FKDekretyKlucz DataRow2FKDekretyKlucz(DataRow dr)
        {
            FKDekretyKlucz ob = new FKDekretyKlucz();
            // Each column is copied only when the row's table has it and it is not null, so rows
            // from narrower selects still convert and absent values stay null. Numeric columns go
            // through Convert.ToInt32, which accepts the Int16 values that the writes send.
            if (dr.Table.Columns.Contains("FKDekretKlucz") && !dr.IsNull("FKDekretKlucz")) ob.fKDekretKlucz = dr["FKDekretKlucz"].ToString();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("NrPozycjiKs") && !dr.IsNull("NrPozycjiKs")) ob.nrPozycjiKs = Convert.ToInt32(dr["NrPozycjiKs"]);
            if (dr.Table.Columns.Contains("NrDekretu") && !dr.IsNull("NrDekretu")) ob.nrDekretu = Convert.ToInt32(dr["NrDekretu"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }


        /// <summary>Klucz dekretu o podanym położeniu (okres, rok, miesiąc, dowód, pozycja, dekret) albo null</summary>
        public static FKDekretyKlucz DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            // Unlike the key lookup, a null dowodNr is sent as an empty string rather than DBNull,
            // with size 1, because an equality test against NULL matches no row in standard SQL.
            // The numeric parts are passed as given.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5",
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? "", DbType.AnsiString, Math.Max(1, (dowodNr ?? "").Length),
                nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDekretyKlucz(dt.Rows[0]) : null;
        }

        /// <summary>Klucz dekretu; gdy dekret go nie ma, nadaje mu nowy (zapisany)</summary>
        public static FKDekretyKlucz DajObiektLubDopisz(int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu)
        {
            FKDekretyKlucz k = DajObiekt(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu);
            if (k == null)
            {
                // The new key is the login followed by a 36-character Guid string, so a
                // 5-character login yields a 41-character key. dataCzas here holds the client
                // clock, while the stored row gets the server time from Dopisz.
                k = new FKDekretyKlucz(upr.Login + Guid.NewGuid().ToString(), okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, upr.Login, DateTime.Now);
                k.Dopisz();
            }
            return k;
        }
    }
}
