/*
 * Looks up a plant of a period in XSZakl through a static handle set by SetBaza. Both lookups
 * share one select and hand the result to Pierwszy, which turns only the first row into an object,
 * or gives null when there are no rows.
 */
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
    /// <summary>Zakłady firmy w okresie (tabela XSZakl, słownik obiektów "XSZ"): symbol i nazwa zakładu</summary>
    [Infra.Formy.InitDb()]
    public class XZaklady
    {
        public int okresO;
        public string sySlow;
        public string syZak;
        public string naZak;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        private const string Kolumny = "select OkresO, SySlow, SyZak, NaZak from XSZakl";

        private static XZaklady Pierwszy(DataTable dt)
        {
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            // OkresO is read with .Value, so the row must have it; only NaZak is guarded against
            // null before Trim.
            return new XZaklady { okresO = Kol.I(r, "OkresO").Value, sySlow = Kol.T(r, "SySlow").Trim(), syZak = Kol.T(r, "SyZak").Trim(), naZak = (Kol.T(r, "NaZak") ?? "").Trim() };
        }

        public override string ToString() => syZak + " " + naZak;

        public static XZaklady DajObiekt(int okresO, string syZak)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SyZak=@1", Par.L(Par.I(okresO), Par.T(syZak))));
        }

        /// <summary>Zakład słownika okresu o najmniejszym symbolu; null, gdy okres nie ma zakładów</summary>
        public static XZaklady PierwszyZakladWOkresie(int okresO, string sySlow)
        {
            // Ordering by SyZak makes the first row the lowest symbol; for example, Z01 comes
            // ahead of Z02.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SySlow=@1 order by SyZak", Par.L(Par.I(okresO), Par.T(sySlow))));
        }
    }
}
