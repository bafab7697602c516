using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Parametr modułu czynszów (tabela CZParGlob), klucz: symbol parametru; np. FAREJNIEFIRMA - rejestr faktur
    /// korekt, FASPOSZAPFAK - sposób zapłaty, CZSYSLOWKTH i CZSYKTHZBIORCZY - słownik i symbol płatnika zbiorczego
    /// </summary>
    [InitDb]
    public class CZParGlob
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string syParam = "";
        public string naParam = "";
        public string wartoscParam = "";

        /// <summary>Parametr o symbolu; null, gdy go nie ma</summary>
        public static CZParGlob DajObiekt(string syParam)
        {
            DataTable dt = baza.PolDajDT_DA("select SyParam, NaParam, WartoscParam from CZParGlob where SyParam=@0", CZPola.Par(syParam));
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            return new CZParGlob { syParam = CZPola.Str(dr, "SyParam"), naParam = CZPola.Str(dr, "NaParam"), wartoscParam = CZPola.Str(dr, "WartoscParam") };
        }
    }
}
