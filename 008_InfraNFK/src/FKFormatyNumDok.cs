/*
 * Reads and writes the number formats of document groups in table FKFormatyNumDok through a shared
 * DostepBd set by SetBaza. Fields start as empty strings and a fixed early date. This lets Dopisz,
 * Modyfikuj and Usun read the Length of every string without null checks, and
 * DataRow2FKFormatyNumDok keeps those defaults for NULL numbers and dates. List queries fill a
 * caller's DataSet, while DajObiekt returns the first format of a group, or null.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Format numeru dokumentów grupy w okresie obrachunkowym, np. 'XXXX-99999' dla dowodów (DOW):
    /// X - znak symbolu rejestru, 9 - cyfra numeru, M - miesiąc. Kluczem jest okres, grupa
    /// dokumentów i symbol formatu; rejestry wskazują format symbolem.
    /// </summary>
    [InitDb]
    public class FKFormatyNumDok
    {
        public int okresO;
        public string grupaDok = "";
        public string syFormatuNum = "";
        public string nzFormatuNum = "";
        public int dlFormatuNum;
        public string operZaloz = "";
        /// <summary>
        /// Default for both timestamps on a new object, and kept when the row holds NULL.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Holds the full select with its from clause; every read appends only a where and an order
        /// by.
        /// </summary>
        const string kolumny = "select okresO, grupaDok, syFormatuNum, nzFormatuNum, dlFormatuNum, operZaloz, dataCzasZaloz, oper, dataCzas from FKFormatyNumDok";

        /// <summary>Formaty okresu (tabela FKFormatyNumDok)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Returns whatever PolDajDS_DA returns, whereas the other list methods return ds
            // itself.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by GrupaDok, SyFormatuNum", "FKFormatyNumDok", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>Formaty wszystkich grup dokumentów okresu</summary>
        public static DataSet DajWszystkoFrmFKFormatyNumDok(DataSet ds, XOkresy okres)
        {
            // Same query as DajWszystkoOkresO, with the period taken from okres.okresO.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by GrupaDok, SyFormatuNum", "FKFormatyNumDok", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Formaty jednej grupy dokumentów okresu</summary>
        public static DataSet DajWszystkoFrmFKFormatyNumDokGrupaDok(DataSet ds, string grupaDok, XOkresy okres)
        {
            // grupaDok must not be null, as its Length sets the parameter size.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and GrupaDok=@1 order by SyFormatuNum", "FKFormatyNumDok", ds,
                okres.okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);
            return ds;
        }

        /// <summary>Format numeracji grupy dokumentów okresu (pierwszy wg symbolu) albo null</summary>
        public static FKFormatyNumDok DajObiekt(int okresO, string grupaDok)
        {
            // When a group has several formats, the one with the lowest SyFormatuNum comes first
            // and is returned; the rest are ignored.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and GrupaDok=@1 order by SyFormatuNum", okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);
            return dt.Rows.Count > 0 ? DataRow2FKFormatyNumDok(dt.Rows[0]) : null;
        }

        public bool Dopisz()
        {
            // Writes the fields as they stand, creation login and time included. String sizes are
            // their lengths, so a null string throws before the call. Always returns true.
            baza.PolBezW("insert into FKFormatyNumDok(OkresO, GrupaDok, SyFormatuNum, NzFormatuNum, DlFormatuNum, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, syFormatuNum, DbType.AnsiString, syFormatuNum.Length,
                nzFormatuNum, DbType.AnsiString, nzFormatuNum.Length, dlFormatuNum, DbType.Int16, 2,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Parameters are renumbered, so @5 is oper and @6 is dataCzas; OperZaloz and
            // DataCzasZaloz are never changed.
            baza.PolBezW("update FKFormatyNumDok set NzFormatuNum=@3, DlFormatuNum=@4, Oper=@5, DataCzas=@6 where OkresO=@0 and GrupaDok=@1 and SyFormatuNum=@2",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, syFormatuNum, DbType.AnsiString, syFormatuNum.Length,
                nzFormatuNum, DbType.AnsiString, nzFormatuNum.Length, dlFormatuNum, DbType.Int16, 2,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from FKFormatyNumDok where OkresO=@0 and GrupaDok=@1 and SyFormatuNum=@2",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, syFormatuNum, DbType.AnsiString, syFormatuNum.Length);
            return true;
        }

        public static FKFormatyNumDok DataRow2FKFormatyNumDok(DataRow dr)
        {
            FKFormatyNumDok x = new FKFormatyNumDok();
            // OkresO is converted without a NULL check. String columns holding NULL become "",
            // since DBNull.ToString() gives an empty string.
            x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.grupaDok = dr["GrupaDok"].ToString();
            x.syFormatuNum = dr["SyFormatuNum"].ToString();
            x.nzFormatuNum = dr["NzFormatuNum"].ToString();
            // NULL leaves the default 0 in place.
            if (dr["DlFormatuNum"] != DBNull.Value) x.dlFormatuNum = Convert.ToInt32(dr["DlFormatuNum"]);
            x.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }
    }
}
