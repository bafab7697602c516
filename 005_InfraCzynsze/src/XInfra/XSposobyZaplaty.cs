using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Sposoby zapłaty (tabela XSposobyZaplaty), klucz: symbol. Napisana tu dla 005 (tylko to, co 005 woła); jej
    /// miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    internal class XSposobyZaplaty
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string symbolZaplaty = "";
        public string nazwa = "";

        /// <summary>Sposób zapłaty o symbolu; null, gdy go nie ma</summary>
        public static XSposobyZaplaty DajObiekt(string symbolZaplaty)
        {
            DataTable dt = baza.PolDajDT_DA("select SymbolZaplaty, Nazwa from XSposobyZaplaty where SymbolZaplaty = @0",
                symbolZaplaty, DbType.AnsiString, symbolZaplaty.Length == 0 ? 1 : symbolZaplaty.Length);
            if (dt.Rows.Count == 0)
                return null;
            return new XSposobyZaplaty { symbolZaplaty = symbolZaplaty, nazwa = dt.Rows[0].IsNull("Nazwa") ? "" : dt.Rows[0]["Nazwa"].ToString() };
        }
    }
}
