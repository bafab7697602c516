/*
 * Maps identity documents of a person from the XKOPDokId table. DajWszystkoNrEwid reads all
 * documents of one person as a DataTable, and DataRow2XKOPDokId turns one of its rows into an
 * object; this works because the select returns exactly the columns the mapper reads. SetBaza must
 * be called before DajWszystkoNrEwid runs.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.XKP.Dziedzinowa
{
    /// <summary>Dokumenty tożsamości osoby kartoteki (tabela XKOPDokId): rodzaj ('1' dowód osobisty, '2' paszport), numer, data wydania</summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XKOPDokId
    {
        public string sySlow;
        public int nrEwid;
        public string typDokum = "";
        public string nrDokum = "";
        public DateTime? dataWyd;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>Dokumenty osoby, najnowsze pierwsze</summary>
        public static DataTable DajWszystkoNrEwid(int nrEwid, string sySlow)
        {
            return baza.PolDajDT_DA("select SySlow, NrEwid, TypDokum, NrDokum, DataWyd from XKOPDokId where SySlow=@0 and NrEwid=@1 order by DataWyd desc",
                Par.L(Par.T(sySlow), Par.I(nrEwid)));
        }

        public static XKOPDokId DataRow2XKOPDokId(DataRow r)
        {
            // Null columns become empty strings or 0, and text is trimmed, so a row with a null
            // NrDokum gives nrDokum "" rather than null; only dataWyd can stay null.
            return new XKOPDokId
            {
                sySlow = (Kol.T(r, "SySlow") ?? "").Trim(), nrEwid = Kol.I(r, "NrEwid") ?? 0, typDokum = (Kol.T(r, "TypDokum") ?? "").Trim(),
                nrDokum = (Kol.T(r, "NrDokum") ?? "").Trim(), dataWyd = Kol.Dt(r, "DataWyd")
            };
        }
    }
}
