/*
 * Maps the XPanstwa country table, keyed by the SyKraj symbol. Reads go through the shared Kolumny
 * select, writes go through Wartosci, and DataRow2XPanstwa turns a row into an object. SetBaza and
 * SetUprawnienia must be called first, because every member uses the static baza and every write
 * reads upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik państw (tabela XPanstwa): symbol kraju, nazwa, kod ISO, waluta, kontynent i przynależność do
    /// UE, WTO, EFTA, krajów najsłabiej rozwiniętych (LDC) i rozwiniętych (DEV)
    /// </summary>
    [InitDb, InitUpr]
    public class XPanstwa
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syKraj;
        public string naPL;
        public int? iSO;
        public string syWaluty;
        public bool czyUE;
        public string kontynent;
        public bool wTO;
        public bool lDC;
        public bool eFTA;
        public bool dEV;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// This is the common select list, and callers append their own where or order by clause to
        /// it, so it must end with the table name and carry no clause of its own.
        /// </summary>
        const string Kolumny = "select SyKraj, NaPL, ISO, SyWaluty, CzyUE, Kontynent, WTO, LDC, EFTA, DEV, Oper, DataCzas from XPanstwa";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by SyKraj", "XPanstwa", ds);
            return ds;
        }

        public static XPanstwa DajObiekt(string syKraj)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SyKraj = @0", Par.T(syKraj));
            // Only the first row is used, and when nothing matches the result is null rather than
            // an exception.
            return dt.Rows.Count > 0 ? DataRow2XPanstwa(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string syKraj)
        {
            return baza.PolDajInt("select count(*) from XPanstwa where SyKraj = @0", Par.T(syKraj)) > 0;
        }

        object[] Wartosci()
        {
            // The order fixes the placeholders: @0 is SyKraj, @1 … @9 are the data columns and @10
            // is the current login. Oper always comes from upr, never from the oper field.
            return Par.L(Par.T(syKraj), Par.T(naPL), Par.I(iSO), Par.T(syWaluty), Par.B(czyUE), Par.T(kontynent),
                Par.B(wTO), Par.B(lDC), Par.B(eFTA), Par.B(dEV), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XPanstwa(SyKraj, NaPL, ISO, SyWaluty, CzyUE, Kontynent, WTO, LDC, EFTA, DEV, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // The same eleven values are bound, and @0 serves only as the key in the where clause.
            // The symbol itself therefore cannot be changed here; moving a country to a new symbol
            // takes Usun and then Dopisz.
            baza.PolBezW("update XPanstwa set NaPL=@1, ISO=@2, SyWaluty=@3, CzyUE=@4, Kontynent=@5, WTO=@6, LDC=@7, EFTA=@8, DEV=@9, Oper=@10, DataCzas=GetDate() where SyKraj=@0", Wartosci());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XPanstwa where SyKraj = @0", Par.T(syKraj));
            return true;
        }

        public static XPanstwa DataRow2XPanstwa(DataRow dr)
        {
            // Null flag columns become false, so the five bool fields never hold a missing value,
            // while iSO and dataCzas stay nullable.
            return new XPanstwa
            {
                syKraj = Kol.T(dr, "SyKraj"), naPL = Kol.T(dr, "NaPL"), iSO = Kol.I(dr, "ISO"), syWaluty = Kol.T(dr, "SyWaluty"),
                czyUE = Kol.B(dr, "CzyUE") ?? false, kontynent = Kol.T(dr, "Kontynent"), wTO = Kol.B(dr, "WTO") ?? false,
                lDC = Kol.B(dr, "LDC") ?? false, eFTA = Kol.B(dr, "EFTA") ?? false, dEV = Kol.B(dr, "DEV") ?? false,
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }
}
