/*
 * Provides read-only lookups for data attached to a contractor or other dictionary object: PKD
 * activities, notes, contact categories and home-banking programs. Each class keeps its own static
 * database reference, which SetBaza must set before use. The list methods fill a named table of
 * the caller's data set and return that set. The single lookups return an object built from the
 * first matching row, or null.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Działalność (PKD) kontrahenta (tabela XPKDPodmiot): kod PKD roku klasyfikacji, opis, czy aktywna</summary>
    [InitDb, InitUpr]
    public class XPKDPodmiot
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Kody PKD kontrahenta z nazwami z klasyfikacji (XPKD) roku, do tabeli XPKDPodmiot zbioru</summary>
        public static DataSet DajWszystkoXSlKth(DataSet ds, string sySlow, string syKth)
        {
            // The left join on both year and code keeps activities missing from the
            // classification, with their name shown as an empty string. The name column is aliased
            // NaPKD, and a null Aktywna is read as false.
            return baza.PolDajDS_DA("select p.SyPKD, coalesce(k.NzPKD, '') as NaPKD, coalesce(p.OpisPKD, '') as OpisPKD, p.Rok, coalesce(p.Aktywna, false) as Aktywna " +
                "from XPKDPodmiot p left outer join XPKD k on k.Rok = p.Rok and k.SyPKD = p.SyPKD where p.SySlow = @0 and p.SyKth = @1 order by p.Rok, p.SyPKD",
                "XPKDPodmiot", ds, Par.L(Par.T(sySlow), Par.T(syKth)));
        }
    }

    /// <summary>Notatki kontrahenta (tabela XNotatnik): grupa i symbol notatki, trzy wiersze treści, data otwarcia, czy aktywna</summary>
    [InitDb, InitUpr]
    public class XNotatnik
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Notatki kontrahenta, do tabeli XNotatnik zbioru</summary>
        public static DataSet DajWszystkoSySlowSyKth(DataSet ds, string sySlow, string syKth)
        {
            // DataOtw falls back to DataCzas when no opening date is stored. Null text lines and a
            // null Aktywna become an empty string and false.
            return baza.PolDajDS_DA("select GrNotatek, SyNotatki, coalesce(Notatka1, '') as Notatka1, coalesce(Notatka2, '') as Notatka2, coalesce(Notatka3, '') as Notatka3, " +
                "coalesce(DataOtw, DataCzas) as DataOtw, coalesce(Aktywna, false) as Aktywna from XNotatnik where SySlow = @0 and SyKth = @1 order by GrNotatek, SyNotatki",
                "XNotatnik", ds, Par.L(Par.T(sySlow), Par.T(syKth)));
        }
    }

    /// <summary>Kategoria kontaktu (tabela XMediaKategorie, XMedia.KategoriaM)</summary>
    [InitDb, InitUpr]
    public class XMediaKategorie
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kategoriaM;
        public string opis;

        public static XMediaKategorie DajObiekt(string kategoriaM)
        {
            // Exact match on the category code; only the first row is mapped, and null is returned
            // when the code is unknown.
            DataTable dt = baza.PolDajDT_DA("select KategoriaM, Opis from XMediaKategorie where KategoriaM = @0", Par.T(kategoriaM));
            return dt.Rows.Count > 0 ? new XMediaKategorie { kategoriaM = Kol.T(dt.Rows[0], "KategoriaM"), opis = Kol.T(dt.Rows[0], "Opis") } : null;
        }
    }

    /// <summary>Program bankowości elektronicznej (tabela XSlHBProgram, XKontaBankowe.HBProgram)</summary>
    [InitDb]
    public class XSlHBProgram
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string hBProgram;
        public string opis;

        public static XSlHBProgram DajObiekt(string hBProgram)
        {
            // Exact match on the program code; null when it is absent, otherwise the code and
            // description from the first row.
            DataTable dt = baza.PolDajDT_DA("select HBProgram, Opis from XSlHBProgram where HBProgram = @0", Par.T(hBProgram));
            return dt.Rows.Count > 0 ? new XSlHBProgram { hBProgram = Kol.T(dt.Rows[0], "HBProgram"), opis = Kol.T(dt.Rows[0], "Opis") } : null;
        }
    }
}
