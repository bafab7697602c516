/*
 * Reads the HR details of one person from KPKOP by SySlow and NrEwid into a KPKOP object.
 * DajObiekt always returns an object carrying the requested key, filled from the row when one
 * exists, so callers need no null check. SetBaza must be called first.
 */
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Dane kadrowe osoby (tabela KPKOP), klucz SySlow, NrEwid: operator kadr i operator płac, którzy ją prowadzą,
    /// nazwisko rodowe, obywatelstwo (kraj), narodowość, stan cywilny, tytuł naukowy, wykształcenie i zawody (kody
    /// słowników KPSlRozne).
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPKOP
    {
        public string sySlow;
        public int nrEwid;
        /// <summary>
        /// operKadr and operPlac have no initializer, but DajObiekt always sets them, to "" when
        /// there is no row.
        /// </summary>
        public string operKadr;
        public string operPlac;
        public string nazRodowe = "";
        public string obywKraj = "";
        public string narodowosc = "";
        public string stanCyw = "";
        public string tytulNauk = "";
        public string kodWykszt = "";
        public string kodZawoduWyucz = "";
        public string kodZawoduWykon = "";

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Dane osoby; bez zapisu - obiekt bez operatorów</summary>
        public static KPKOP DajObiekt(string sySlow, int nrEwid)
        {
            DataTable dt = baza.PolDajDT_DA("select OperKadr, OperPlac, NazRodowe, ObywKraj, Narodowosc, StanCyw, TytulNauk, KodWykszt, KodZawoduWyucz, KodZawoduWykon " +
                "from KPKOP where SySlow=@0 and NrEwid=@1", Par.L(Par.T(sySlow), Par.I(nrEwid)));
            // Created before the row is checked, so a missing record still yields the key with
            // empty operators and the other fields at their "" initializers.
            KPKOP k = new KPKOP { sySlow = sySlow, nrEwid = nrEwid, operKadr = "", operPlac = "" };
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                // Each column falls back to "" when null and is trimmed, so no text field of the
                // returned object is ever null.
                k.operKadr = (Kol.T(r, "OperKadr") ?? "").Trim();
                k.operPlac = (Kol.T(r, "OperPlac") ?? "").Trim();
                k.nazRodowe = (Kol.T(r, "NazRodowe") ?? "").Trim();
                k.obywKraj = (Kol.T(r, "ObywKraj") ?? "").Trim();
                k.narodowosc = (Kol.T(r, "Narodowosc") ?? "").Trim();
                k.stanCyw = (Kol.T(r, "StanCyw") ?? "").Trim();
                k.tytulNauk = (Kol.T(r, "TytulNauk") ?? "").Trim();
                k.kodWykszt = (Kol.T(r, "KodWykszt") ?? "").Trim();
                k.kodZawoduWyucz = (Kol.T(r, "KodZawoduWyucz") ?? "").Trim();
                k.kodZawoduWykon = (Kol.T(r, "KodZawoduWykon") ?? "").Trim();
            }
            return k;
        }
    }
}
