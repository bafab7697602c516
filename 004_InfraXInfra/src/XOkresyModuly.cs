/*
 * Maps XOkresyModuly, the state of each business module in each accounting period, with status O
 * for open and Z for closed. Reads share one column list, and each row becomes an object through a
 * private constructor that trims the symbol and turns database nulls in dates into NullData.
 * Writes share one parameter array whose order matches @0 to @13 in both the insert and the
 * update, and both stamp the operator and time first. SetBaza must provide the database handle
 * before any call.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Stan modułu biznesowego w okresie obrachunkowym (tabela XOkresyModuly): status "O" otwarty, "Z" zamknięty
    /// </summary>
    [InitDb]
    public class XOkresyModuly
    {
        static DostepBd baza;

        /// <summary>Data oznaczająca brak daty</summary>
        public static readonly DateTime NullData = new DateTime(1900, 1, 1);

        public string symbolModulu;
        public int okresO;
        public int rok;
        public int mies;
        public string status;
        public string operOtw;
        public DateTime dataOtw;
        public DateTime dataZamkn;
        public string operZamkn;
        public DateTime dataZamknWst;
        public string operZamknWst;
        public DateTime dataOstOper;
        public string oper;
        public DateTime dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public XOkresyModuly(string symbolModulu, int okresO, int rok, int mies, string status, string operOtw, DateTime dataOtw,
            DateTime dataZamkn, string operZamkn, DateTime dataZamknWst, string operZamknWst, DateTime dataOstOper, string oper, DateTime dataCzas)
        {
            this.symbolModulu = symbolModulu;
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.status = status;
            this.operOtw = operOtw;
            this.dataOtw = dataOtw;
            this.dataZamkn = dataZamkn;
            this.operZamkn = operZamkn;
            this.dataZamknWst = dataZamknWst;
            this.operZamknWst = operZamknWst;
            this.dataOstOper = dataOstOper;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// DBNull becomes NullData, so date fields are never left empty in memory.
        /// </summary>
        static DateTime Data(object o) => o == DBNull.Value ? NullData : Convert.ToDateTime(o);

        /// <summary>
        /// The symbol is trimmed; the other text columns are taken as read, and Convert.ToString
        /// turns their database nulls into empty strings.
        /// </summary>
        XOkresyModuly(DataRow r) : this(Convert.ToString(r["SymbolModulu"]).Trim(), Convert.ToInt32(r["OkresO"]), Convert.ToInt32(r["Rok"]),
            Convert.ToInt32(r["Mies"]), Convert.ToString(r["Status"]), Convert.ToString(r["OperOtw"]), Data(r["DataOtw"]), Data(r["DataZamkn"]),
            Convert.ToString(r["OperZamkn"]), Data(r["DataZamknWst"]), Convert.ToString(r["OperZamknWst"]), Data(r["DataOstOper"]),
            Convert.ToString(r["Oper"]), Data(r["DataCzas"]))
        {
        }

        const string Kolumny = "select SymbolModulu, OkresO, Rok, Mies, Status, OperOtw, DataOtw, DataZamkn, OperZamkn, DataZamknWst, "
            + "OperZamknWst, DataOstOper, Oper, DataCzas from XOkresyModuly";

        /// <summary>Wczytuje stany wszystkich modułów we wszystkich okresach do zbioru danych</summary>
        public static void DajWszystko(DSXOkresy ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by OkresO, SymbolModulu", "XOkresyModuly", ds);
        }

        /// <summary>Symbole modułów działających w okresie</summary>
        public static string[] DajModulyDlaOkresu(int okresO)
        {
            // Symbols come back trimmed and ordered, one per state row of the period; a period
            // without rows gives an empty array.
            DataTable dt = baza.PolDajDT_DA("select SymbolModulu from XOkresyModuly where OkresO=@0 order by SymbolModulu", okresO, DbType.Int32, 4);
            string[] moduly = new string[dt.Rows.Count];
            for (int i = 0; i < moduly.Length; i++) moduly[i] = Convert.ToString(dt.Rows[i][0]).Trim();
            return moduly;
        }

        /// <summary>Stan modułu w okresie albo null</summary>
        public static XOkresyModuly DajOkres(int okresO, string modul)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SymbolModulu=@1",
                okresO, DbType.Int32, 4, modul, DbType.AnsiString, modul.Length);
            // Only the first row is used; the query filters on both key columns.
            return dt.Rows.Count == 0 ? null : new XOkresyModuly(dt.Rows[0]);
        }

        /// <summary>Czy moduł ma stan w okresie</summary>
        public static bool CzyIstnieje(string modul, int okresO)
        {
            return DajOkres(okresO, modul) != null;
        }

        /// <summary>Stan modułu w okresie o największym numerze albo null</summary>
        public static XOkresyModuly DajOstatniOkres(string modul)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SymbolModulu=@0 order by OkresO desc", modul, DbType.AnsiString, modul.Length);
            // Descending order on OkresO makes the first row the state in the latest period; with
            // no rows the result is null.
            return dt.Rows.Count == 0 ? null : new XOkresyModuly(dt.Rows[0]);
        }

        object[] Parametry() => new object[] {
            symbolModulu, DbType.AnsiString, symbolModulu.Length, okresO, DbType.Int32, 4, rok, DbType.Int32, 4, mies, DbType.Int32, 4,
            status, DbType.AnsiString, 1, operOtw, DbType.AnsiString, 10, dataOtw, DbType.DateTime, 8, dataZamkn, DbType.DateTime, 8,
            operZamkn, DbType.AnsiString, 10, dataZamknWst, DbType.DateTime, 8, operZamknWst, DbType.AnsiString, 10,
            dataOstOper, DbType.DateTime, 8, oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8 };

        /// <summary>Dopisuje otwarty stan modułu w okresie</summary>
        public void DopiszOtworz(Uprawnienia upr)
        {
            // The status is forced to open whatever the caller set, and oper and dataCzas record
            // who wrote the row and when.
            status = "O";
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into XOkresyModuly (SymbolModulu, OkresO, Rok, Mies, Status, OperOtw, DataOtw, DataZamkn, OperZamkn, "
                + "DataZamknWst, OperZamknWst, DataOstOper, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)",
                Parametry());
        }

        /// <summary>Zapisuje zmieniony stan modułu w okresie</summary>
        public void Modyfikuj(Uprawnienia upr)
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key columns are not updated; @0 and @1 only select the row to change.
            baza.PolBezW("update XOkresyModuly set Rok=@2, Mies=@3, Status=@4, OperOtw=@5, DataOtw=@6, DataZamkn=@7, OperZamkn=@8, "
                + "DataZamknWst=@9, OperZamknWst=@10, DataOstOper=@11, Oper=@12, DataCzas=@13 where SymbolModulu=@0 and OkresO=@1",
                Parametry());
        }
    }
}
