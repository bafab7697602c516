/*
 * Reads and writes the version record of a database object in XWersjaDb, keyed by Symbol, through
 * a static database handle set by SetBaza. DajObiekt builds an instance from the found row. Dopisz
 * inserts and Modyfikuj updates from the same positional parameter list, so the caller must choose
 * insert or update itself, for example by checking DajObiekt for null first.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>
    /// Wersja i data aktualizacji obiektu bazy (tabela XWersjaDb), klucz Symbol; np. "KPALERT" - dzień ostatniej
    /// weryfikacji danych kadrowych.
    /// </summary>
    public class XWersjaDb
    {
        public string symbol;
        public int wersjaA;
        public int wersjaB;
        public string oper;
        public DateTime dataAktual;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public XWersjaDb(string symbol, int wersjaA, int wersjaB, string oper, DateTime dataAktual)
        {
            this.symbol = symbol;
            this.wersjaA = wersjaA;
            this.wersjaB = wersjaB;
            this.oper = oper;
            this.dataAktual = dataAktual;
        }

        /// <summary>Wersja obiektu; null, gdy jej nie zapisano</summary>
        public static XWersjaDb DajObiekt(string symbol)
        {
            // The ansi parameter is sized to the symbol's length with a floor of 1; for example,
            // "KPALERT" is sent with size 7.
            DataTable dt = baza.PolDajDT_DA("select Symbol, WersjaA, WersjaB, Oper, DataAktual from XWersjaDb where Symbol=@0", symbol, DbType.AnsiString, Math.Max(symbol.Length, 1));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new XWersjaDb(r["Symbol"].ToString(), Convert.ToInt32(r["WersjaA"]), Convert.ToInt32(r["WersjaB"]), r["Oper"].ToString(), Convert.ToDateTime(r["DataAktual"]));
        }

        private object[] Parametry() => new object[] { symbol, DbType.AnsiString, Math.Max(symbol.Length, 1), wersjaA, DbType.Int32, 4, wersjaB, DbType.Int32, 4,
            oper ?? "", DbType.AnsiString, Math.Max((oper ?? "").Length, 1), dataAktual, DbType.DateTime, 8 };

        public bool Dopisz()
        {
            baza.PolBezW("insert into XWersjaDb (Symbol, WersjaA, WersjaB, Oper, DataAktual) values (@0, @1, @2, @3, @4)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update XWersjaDb set WersjaA=@1, WersjaB=@2, Oper=@3, DataAktual=@4 where Symbol=@0", Parametry());
            return true;
        }
    }
}
