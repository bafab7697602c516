/*
 * Reads one period order group from table XSZlecGrupy through a static connection, which SetBaza
 * must set before DajObiekt runs.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Grupa zleceń okresu (tabela XSZlecGrupy, XSZlec.SyGrZlec)</summary>
    [InitDb]
    public class XSZlecGrupy
    {
        /// <summary>
        /// Shared by every caller and still null until SetBaza has run.
        /// </summary>
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syGrZlec;
        public string naGrZlec;

        public static XSZlecGrupy DajObiekt(int okresO, string syGrZlec)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyGrZlec, NaGrZlec from XSZlecGrupy where OkresO = @0 and SyGrZlec = @1", Par.L(Par.I(okresO), Par.T(syGrZlec)));
            // Only the first matching row is used, and the result is null when no row matches.
            return dt.Rows.Count > 0 ? new XSZlecGrupy { okresO = Kol.I(dt.Rows[0], "OkresO"), syGrZlec = Kol.T(dt.Rows[0], "SyGrZlec"), naGrZlec = Kol.T(dt.Rows[0], "NaGrZlec") } : null;
        }
    }
}
