/*
 * Reads contractor groups and their subgroups, and keeps the assignments of contractors to
 * subgroups. Both classes use a static database handle, and XGrSyKth also uses the current
 * permissions; SetBaza and SetUprawnienia must inject these before any query or write. Lookups
 * either return one object built from the first matching row or fill a named table of the caller's
 * DataSet and return it. XGrSyKth.DataRow2XGrSyKth turns such rows back into objects, and Dopisz
 * and Usun act on them by their four-column key.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Grupy kontrahentów (tabela XGrKthNag): grupa (syGrKth) i jej podgrupy (syGrKth2; wiersz grupy: syGrKth2 = syGrKth) z nazwą
    /// </summary>
    [InitDb]
    public class XGrKthNag
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string syGrKth;
        public string syGrKth2;
        public string nzGrKth;

        /// <summary>Grupa (podgrupa) albo null</summary>
        public static XGrKthNag DajObiekt(string syGrKth, string syGrKth2)
        {
            // Both key parts must match exactly, so a group's own row is found by passing its
            // symbol as both arguments.
            DataTable dt = baza.PolDajDT_DA("select SyGrKth, SyGrKth2, NzGrKth from XGrKthNag where SyGrKth = @0 and SyGrKth2 = @1", Par.L(Par.T(syGrKth), Par.T(syGrKth2)));
            // No match gives null rather than an exception, so callers must test the result.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XGrKthNag { syGrKth = Kol.T(dr, "SyGrKth"), syGrKth2 = Kol.T(dr, "SyGrKth2"), nzGrKth = Kol.T(dr, "NzGrKth") };
        }

        /// <summary>Przydziały kontrahentów do podgrup grupy (tabela XGrSyKth zbioru), po podgrupie i kontrahencie</summary>
        public static DataSet DajWszystkoGrupyKontrahentow(string syGrKth, DataSet ds)
        {
            // Rows go into table "XGrSyKth" of ds, ordered so that the assignments of each
            // subgroup stay together.
            return baza.PolDajDS_DA("select SyGrKth, SyGrKth2, SySlow, SyKth from XGrSyKth where SyGrKth = @0 order by SyGrKth2, SySlow, SyKth", "XGrSyKth", ds, Par.T(syGrKth));
        }
    }

    /// <summary>
    /// Przydział kontrahenta do podgrupy grupy kontrahentów (tabela XGrSyKth)
    /// </summary>
    [InitDb, InitUpr]
    public class XGrSyKth
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syGrKth;
        public string syGrKth2;
        public string sySlow;
        public string syKth;

        const string Kolumny = "select SyGrKth, SyGrKth2, SySlow, SyKth from XGrSyKth";

        /// <summary>Przydziały kontrahenta w grupie (tabela XGrSyKth zbioru)</summary>
        public static DataSet DajWszystkoSySlowSyKth(string syGrKth, string sySlow, string syKth, DataSet ds)
        {
            // This overload covers one group. The overload taking ds first covers all groups and
            // also orders by group.
            return baza.PolDajDS_DA(Kolumny + " where SyGrKth = @0 and SySlow = @1 and SyKth = @2 order by SyGrKth2", "XGrSyKth", ds, Par.L(Par.T(syGrKth), Par.T(sySlow), Par.T(syKth)));
        }

        /// <summary>Przydziały kontrahenta we wszystkich grupach (tabela XGrSyKth zbioru)</summary>
        public static DataSet DajWszystkoSySlowSyKth(DataSet ds, string sySlow, string syKth)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKth = @1 order by SyGrKth, SyGrKth2", "XGrSyKth", ds, Par.L(Par.T(sySlow), Par.T(syKth)));
        }

        public static XGrSyKth DataRow2XGrSyKth(DataRow dr)
        {
            return new XGrSyKth { syGrKth = Kol.T(dr, "SyGrKth"), syGrKth2 = Kol.T(dr, "SyGrKth2"), sySlow = Kol.T(dr, "SySlow"), syKth = Kol.T(dr, "SyKth") };
        }

        public bool Dopisz()
        {
            // Oper and DataCzas come from the logged-in user and the current time, not from fields
            // of the object, so every insert records who made it and when.
            baza.PolBezW("insert into XGrSyKth (SyGrKth, SyGrKth2, SySlow, SyKth, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5)",
                Par.L(Par.T(syGrKth), Par.T(syGrKth2), Par.T(sySlow), Par.T(syKth), Par.T(upr.Login), Par.Dt(DateTime.Now)));
            return true;
        }

        public bool Usun()
        {
            // Deletes only the one assignment whose four key columns all match.
            baza.PolBezW("delete from XGrSyKth where SyGrKth = @0 and SyGrKth2 = @1 and SySlow = @2 and SyKth = @3",
                Par.L(Par.T(syGrKth), Par.T(syGrKth2), Par.T(sySlow), Par.T(syKth)));
            return true;
        }
    }
}
