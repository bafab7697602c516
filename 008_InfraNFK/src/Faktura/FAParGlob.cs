/*
 * Holds one module parameter row of FAParGlob. The row is found by its symbol syParam and inserted
 * with the current user and time. The static baza and upr must be set through the setters before
 * either call.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Parametr modułu Faktura (tabela FAParGlob): symbol, nazwa i wartość
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAParGlob
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syParam = "";
        public string naParam = "";
        public string wartoscParam = "";
        public int? lpPrezentacji = 0;
        public string oper = "";
        public DateTime? dataCzas;
        public static FAParGlob DajObiekt(string syParam)
        {
            // Returns the first row with the given symbol through RekordFA.Pierwszy. A null symbol
            // is sent with size 1.
            return RekordFA.Pierwszy<FAParGlob>(baza.PolDajDT_DA("select * from FAParGlob where SyParam=@0",
                syParam, DbType.AnsiString, syParam == null ? 1 : syParam.Length));
        }

        public bool Dopisz()
        {
            // Records the current login and local time before the insert.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAParGlob", this);
            return true;
        }
    }
}
