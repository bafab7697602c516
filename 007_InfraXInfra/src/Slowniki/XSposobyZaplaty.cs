/*
 * Reads one payment method by symbol from XSposobyZaplaty: its symbol, its name, and whether it
 * carries a payment term. SetBaza must run before DajObiekt is called.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Sposób zapłaty (tabela XSposobyZaplaty): symbol, nazwa, czy z terminem (przelew) czy bez (gotówka)
    /// </summary>
    [InitDb, InitUpr]
    public class XSposobyZaplaty
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string symbolZaplaty = "";
        public string nazwa = "";
        public bool? czyTermin;

        /// <summary>Sposób zapłaty o symbolu albo null</summary>
        public static XSposobyZaplaty DajObiekt(string symbolZaplaty)
        {
            DataTable dt = baza.PolDajDT_DA("select SymbolZaplaty, Nazwa, CzyTermin from XSposobyZaplaty where SymbolZaplaty = @0", Par.T(symbolZaplaty));
            // An unknown symbol returns null, not an empty object.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            // A NULL Nazwa becomes "", so nazwa stays non-null just like its field default.
            return new XSposobyZaplaty { symbolZaplaty = Kol.T(dr, "SymbolZaplaty"), nazwa = Kol.T(dr, "Nazwa") ?? "", czyTermin = Kol.B(dr, "CzyTermin") };
        }
    }
}
