/*
 * Reads persons of the personal registers from XKOP: one full record by key, existence checks,
 * lists for grids, register symbols from XNagObEw, and conversions of persons into contractor rows
 * and symbol-name rows. Full records go through the shared select Kolumny and DataRow2XKOP, which
 * replaces nulls with empty strings, 0 or DateTime.MinValue. The export methods write into the
 * caller's tables through Ustaw, which adapts to whatever columns the table has. SetBaza must be
 * called before any query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy.KatalogKth;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Kartoteka osobowa (tabela XKOP), klucz SySlow (kartoteka, "XKP" - pracownicy), NrEwid: nazwisko, imiona,
    /// identyfikatory (PESEL, NIP), urząd skarbowy, status ('P' pracuje) i trzy adresy: stały (AdSt…), tymczasowy (AdT…)
    /// i do korespondencji (AdK…).
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XKOP
    {
        /// <summary>Kartoteka osobowa pracowników</summary>
        public static readonly string DefaultSymbolXNagObEw = XKPConst.SymbolXNagObEw;

        public string sySlow;
        public int nrEwid;
        public string nazwisko = "";
        public string imie1 = "";
        public string imie2 = "";
        public string nazwaSkr = "";
        public string pESEL = "";
        public string nIP = "";
        /// <summary>
        /// This field is not nullable: a missing date of birth becomes DateTime.MinValue in
        /// DataRow2XKOP, so callers must compare with that value rather than with null.
        /// </summary>
        public DateTime dataUrodz;
        public string plec = "";
        public string nrAkt = "";
        public string nrUS = "";
        public string status = "";
        public string adStKraj = "", adStKod = "", adStUlica = "", adStNrDomu = "", adStNrMiesz = "";
        public int adStNrMiasta, adStNrPoczta;
        public string adTKraj = "", adTKod = "", adTUlica = "", adTNrDomu = "", adTNrMiesz = "";
        public int adTNrMiasta, adTNrPoczta;
        public string adKKraj = "", adKKod = "", adKUlica = "", adKNrDomu = "", adKNrMiesz = "";
        /// <summary>
        /// Keeps the column's own name AdNrKPoczta, so this field does not follow the adK prefix of
        /// its neighbours.
        /// </summary>
        public int adKNrMiasta, adNrKPoczta;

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

        /// <summary>
        /// Column list shared with DajObiekt; its names must match those read in DataRow2XKOP.
        /// </summary>
        private const string Kolumny = "select SySlow, NrEwid, Nazwisko, Imie1, Imie2, NazwaSkr, PESEL, NIP, DataUrodz, Plec, NrAkt, NrUS, Status, " +
            "AdStKraj, AdStNrMiasta, AdStNrPoczta, AdStKod, AdStUlica, AdStNrDomu, AdStNrMiesz, AdTKraj, AdTNrMiasta, AdTNrPoczta, AdTKod, AdTUlica, " +
            "AdTNrDomu, AdTNrMiesz, AdKKraj, AdKNrMiasta, AdNrKPoczta, AdKKod, AdKUlica, AdKNrDomu, AdKNrMiesz from XKOP";

        /// <summary>Osoba kartoteki; null, gdy jej nie ma</summary>
        public static XKOP DajObiekt(string sySlow, int nrEwid)
        {
            // Returns null rather than an empty object when the key is absent, unlike
            // KPKOP.DajObiekt.
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SySlow=@0 and NrEwid=@1", Par.L(Par.T(sySlow), Par.I(nrEwid)));
            return dt.Rows.Count == 0 ? null : DataRow2XKOP(dt.Rows[0]);
        }

        /// <summary>
        /// Counts matching rows instead of loading them, so it needs less work than DajObiekt when
        /// only existence matters.
        /// </summary>
        public static bool CzyIstnieje(string sySlow, int nrEwid)
        {
            return baza.PolDajInt("select count(*) from XKOP where SySlow=@0 and NrEwid=@1", Par.L(Par.T(sySlow), Par.I(nrEwid))) > 0;
        }

        public static XKOP DataRow2XKOP(DataRow r)
        {
            // Text columns are trimmed and default to "", numbers default to 0 and the date of
            // birth to DateTime.MinValue; sySlow is taken exactly as read.
            return new XKOP
            {
                sySlow = Kol.T(r, "SySlow"), nrEwid = Kol.I(r, "NrEwid") ?? 0,
                nazwisko = (Kol.T(r, "Nazwisko") ?? "").Trim(), imie1 = (Kol.T(r, "Imie1") ?? "").Trim(), imie2 = (Kol.T(r, "Imie2") ?? "").Trim(),
                nazwaSkr = (Kol.T(r, "NazwaSkr") ?? "").Trim(), pESEL = (Kol.T(r, "PESEL") ?? "").Trim(), nIP = (Kol.T(r, "NIP") ?? "").Trim(),
                dataUrodz = Kol.Dt(r, "DataUrodz") ?? DateTime.MinValue, plec = (Kol.T(r, "Plec") ?? "").Trim(), nrAkt = (Kol.T(r, "NrAkt") ?? "").Trim(),
                nrUS = (Kol.T(r, "NrUS") ?? "").Trim(), status = (Kol.T(r, "Status") ?? "").Trim(),
                adStKraj = (Kol.T(r, "AdStKraj") ?? "").Trim(), adStNrMiasta = Kol.I(r, "AdStNrMiasta") ?? 0, adStNrPoczta = Kol.I(r, "AdStNrPoczta") ?? 0,
                adStKod = (Kol.T(r, "AdStKod") ?? "").Trim(), adStUlica = (Kol.T(r, "AdStUlica") ?? "").Trim(),
                adStNrDomu = (Kol.T(r, "AdStNrDomu") ?? "").Trim(), adStNrMiesz = (Kol.T(r, "AdStNrMiesz") ?? "").Trim(),
                adTKraj = (Kol.T(r, "AdTKraj") ?? "").Trim(), adTNrMiasta = Kol.I(r, "AdTNrMiasta") ?? 0, adTNrPoczta = Kol.I(r, "AdTNrPoczta") ?? 0,
                adTKod = (Kol.T(r, "AdTKod") ?? "").Trim(), adTUlica = (Kol.T(r, "AdTUlica") ?? "").Trim(),
                adTNrDomu = (Kol.T(r, "AdTNrDomu") ?? "").Trim(), adTNrMiesz = (Kol.T(r, "AdTNrMiesz") ?? "").Trim(),
                adKKraj = (Kol.T(r, "AdKKraj") ?? "").Trim(), adKNrMiasta = Kol.I(r, "AdKNrMiasta") ?? 0, adNrKPoczta = Kol.I(r, "AdNrKPoczta") ?? 0,
                adKKod = (Kol.T(r, "AdKKod") ?? "").Trim(), adKUlica = (Kol.T(r, "AdKUlica") ?? "").Trim(),
                adKNrDomu = (Kol.T(r, "AdKNrDomu") ?? "").Trim(), adKNrMiesz = (Kol.T(r, "AdKNrMiesz") ?? "").Trim()
            };
        }

        /// <summary>Osoby kartoteki do tabeli "XKOP" zbioru</summary>
        public static DataSet DajWszystko(DataSet ds, string sySlow)
        {
            // Reads only the columns shown in the selection grid into table "XKOP" of ds, sorted
            // by surname, first name and NrEwid, so these rows carry no addresses.
            baza.PolDajDS_DA("select SySlow, NrEwid, Nazwisko, Imie1, PESEL, DataUrodz, Plec, NIP from XKOP where SySlow=@0 order by Nazwisko, Imie1, NrEwid", "XKOP", ds,
                Par.T(sySlow));
            return ds;
        }

        /// <summary>Symbole kartotek osobowych (słowniki obiektów ewidencyjnych o tabeli XKOP)</summary>
        public static List<string> DajLstSyslow()
        {
            // Lists every register whose XNagObEw header names XKOP as its table, trimmed and
            // sorted by symbol.
            return baza.PolDajDT_DA("select SySlow from XNagObEw where Tabela='XKOP' order by SySlow").AsEnumerable()
                .Select(r => r["SySlow"].ToString().Trim()).ToList();
        }

        /// <summary>Osoby kartoteki (wszystkich kartotek, gdy sySlow null) jako kontrahenci: słownik i numer ewidencyjny</summary>
        public static Kontrahent[] DajWszystkoJakoKontrahent(string sySlow)
        {
            return DajWszystkoJakoKontrahent(sySlow, false);
        }

        /// <summary>Jak wyżej; tylkoPracujacy - tylko osoby o statusie 'P'</summary>
        public static Kontrahent[] DajWszystkoJakoKontrahent(string sySlow, bool tylkoPracujacy)
        {
            // A null sySlow makes "@0 is null" true, so every register is read. tylkoPracujacy is
            // sent as 1 or 0, and only 1 enables the Status='P' filter. SyKth carries NrEwid as
            // text, e.g. 17 becomes "17".
            return baza.PolDajDT_DA("select SySlow, NrEwid from XKOP where (@0 is null or SySlow=@0) and (@1=0 or Status='P') order by SySlow, NrEwid",
                Par.L(Par.T(sySlow), Par.I(tylkoPracujacy ? 1 : 0))).AsEnumerable()
                .Select(r => new Kontrahent { SySlow = r["SySlow"].ToString().Trim(), SyKth = r["NrEwid"].ToString() }).ToArray();
        }

        /// <summary>
        /// Osoby wszystkich kartotek dopisane do tabeli kontrahentów (typu XSlKth): SySlow, SyKth - numer ewidencyjny,
        /// nazwy - nazwisko i imię, adres stały; wypełnia kolumny, które tabela ma
        /// </summary>
        public static void DajWszystkoJakoXSlKth(DataTable dt)
        {
            // The left join keeps persons whose AdStNrMiasta has no XSlMiast row; their NMiasta is
            // null, and Ustaw then leaves Miasto unset.
            DataTable osoby = baza.PolDajDT_DA("select x.SySlow, x.NrEwid, x.Nazwisko, x.Imie1, x.NIP, x.AdStKod, x.AdStUlica, x.AdStNrDomu, x.AdStNrMiesz, m.NMiasta " +
                "from XKOP x left join XSlMiast m on m.NrMiasta=x.AdStNrMiasta order by x.SySlow, x.NrEwid");
            foreach (DataRow o in osoby.Rows)
            {
                // Surname and first name are joined by a space with no final Trim, so an empty
                // Imie1 leaves a trailing space, unlike the trimmed Nazwa in
                // DajWszystkoSymbolNazwaFrmDokumenty.
                string nazwa = (Kol.T(o, "Nazwisko") ?? "").Trim() + " " + (Kol.T(o, "Imie1") ?? "").Trim();
                Ustaw(dt, new Dictionary<string, object>
                {
                    { "SySlow", o["SySlow"].ToString().Trim() }, { "SyKth", o["NrEwid"].ToString() }, { "NaKthSkr", nazwa }, { "NaKthPelna", nazwa },
                    { "NIP", Kol.T(o, "NIP") }, { "KodPoczt", Kol.T(o, "AdStKod") }, { "Miasto", Kol.T(o, "NMiasta") }, { "Ulica", Kol.T(o, "AdStUlica") },
                    { "NrDomu", Kol.T(o, "AdStNrDomu") }, { "NrLokalu", Kol.T(o, "AdStNrMiesz") }
                });
            }
        }

        /// <summary>Osoby kartoteki do tabeli "Analityka" zbioru dokumentów: symbol (numer ewidencyjny) i nazwa (nazwisko, imię)</summary>
        public static void DajWszystkoSymbolNazwaFrmDokumenty(string sySlow, DataSet ds)
        {
            // Reuses an existing "Analityka" table or adds an empty one, whose columns Ustaw then
            // creates from the first row's keys.
            DataTable dt = ds.Tables["Analityka"] ?? ds.Tables.Add("Analityka");
            // Sorted by surname and first name only, with NrEwid becoming the Symbol.
            foreach (DataRow o in baza.PolDajDT_DA("select NrEwid, Nazwisko, Imie1 from XKOP where SySlow=@0 order by Nazwisko, Imie1", Par.T(sySlow)).Rows)
                Ustaw(dt, new Dictionary<string, object>
                {
                    { "SySlow", sySlow }, { "Symbol", o["NrEwid"].ToString() },
                    { "Nazwa", ((Kol.T(o, "Nazwisko") ?? "").Trim() + " " + (Kol.T(o, "Imie1") ?? "").Trim()).Trim() }
                });
        }

        /// <summary>
        /// Adds one row to dt from column-value pairs. A table with no columns gets a string column
        /// for every key, so a new table takes the shape of the first dictionary. Keys missing from
        /// an existing schema, and null values, are skipped, leaving those cells at their defaults.
        /// </summary>
        private static void Ustaw(DataTable dt, Dictionary<string, object> wartosci)
        {
            if (dt.Columns.Count == 0)
                foreach (string k in wartosci.Keys)
                    dt.Columns.Add(k);
            DataRow r = dt.NewRow();
            foreach (var w in wartosci)
                if (dt.Columns.Contains(w.Key) && w.Value != null)
                    r[w.Key] = w.Value;
            dt.Rows.Add(r);
        }
    }
}
