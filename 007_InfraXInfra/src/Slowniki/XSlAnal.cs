/*
 * Handles the XSlAnal table, whose key is the period OkresO, the dictionary SySlow and the symbol
 * SyAnal. Rows are read through the shared Kolumny select and turned into objects by
 * DataRow2XSlAnal, and DajObiekt, CzyIstnieje and the two list methods all filter by parts of that
 * key. No login is taken here: Dopisz writes OperZaloz, DataCzasZaloz, Oper and DataCzas exactly
 * as the caller set them. SetBaza must run before any member, since all of them use the static
 * baza.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Własna analityka słownika kategorii I (tabela XSlAnal): obiekt (SyAnal) słownika SySlow w okresie, z nazwą
    /// skróconą i pełną; konta analityczne takiego słownika biorą z niej nazwę.
    /// </summary>
    [InitDb]
    public class XSlAnal
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "select OkresO, SySlow, SyAnal, NazwaSkr, NzPelna, StatusDopisaniaInt, SyKth, RodzRozrach, Komentarz512, Zablokowany, " +
            "OperZaloz, DataCzasZaloz, Oper, DataCzas from XSlAnal";

        public int okresO;
        public string sySlow;
        public string syAnal;
        public string nazwaSkr;
        public string nzPelna;
        public int statusDopisaniaInt;
        public string syKth;
        public char rodzRozrach;
        public string komentarz512;
        public bool zablokowany;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Leaves every field at its default, so rodzRozrach stays '\0' until it is set, and Dopisz
        /// writes that value as a database null.
        /// </summary>
        public XSlAnal()
        {
        }

        public XSlAnal(int okresO, string sySlow, string syAnal, string nazwaSkr, string nzPelna, int statusDopisaniaInt, string syKth,
            char rodzRozrach, string komentarz512, bool zablokowany, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.sySlow = sySlow; this.syAnal = syAnal; this.nazwaSkr = nazwaSkr; this.nzPelna = nzPelna;
            this.statusDopisaniaInt = statusDopisaniaInt; this.syKth = syKth; this.rodzRozrach = rodzRozrach; this.komentarz512 = komentarz512;
            this.zablokowany = zablokowany; this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        public static XSlAnal DataRow2XSlAnal(DataRow dr)
        {
            // Null columns become defaults: OkresO and StatusDopisaniaInt become 0, Zablokowany
            // becomes false and RodzRozrach becomes a space. An object read from a row therefore
            // never has '\0' in rodzRozrach.
            return new XSlAnal(Kol.I(dr, "OkresO") ?? 0, Kol.T(dr, "SySlow"), Kol.T(dr, "SyAnal"), Kol.T(dr, "NazwaSkr"), Kol.T(dr, "NzPelna"),
                Kol.I(dr, "StatusDopisaniaInt") ?? 0, Kol.T(dr, "SyKth"), Kol.C(dr, "RodzRozrach") ?? ' ', Kol.T(dr, "Komentarz512"),
                Kol.B(dr, "Zablokowany") ?? false, Kol.T(dr, "OperZaloz"), Kol.Dt(dr, "DataCzasZaloz"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        /// <summary>Analityka albo null</summary>
        public static XSlAnal DajObiekt(int okresO, string sySlow, string syAnal)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and SySlow = @1 and SyAnal = @2", Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syAnal)));
            // Only the first row is used, and when no row matches the result is null.
            return dt.Rows.Count == 0 ? null : DataRow2XSlAnal(dt.Rows[0]);
        }

        public static bool CzyIstnieje(int okresO, string sySlow, string syAnal)
        {
            return baza.PolDajInt("select count(*) from XSlAnal where OkresO = @0 and SySlow = @1 and SyAnal = @2", Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syAnal))) > 0;
        }

        /// <summary>Analityki okresu do zbioru danych (tabela "XSlAnal")</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // The period is the only filter, and rows come ordered by dictionary and then by
            // symbol.
            return baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by SySlow, SyAnal", "XSlAnal", ds, Par.L(Par.I(okresO)));
        }

        /// <summary>Analityki słownika do tabeli "Analityka" zbioru dokumentów: SySlow, Symbol, Nazwa</summary>
        public static void DajWszystkoSymbolNazwaFrmDokumenty(int okresO, string sySlow, DataSet ds)
        {
            // An existing Analityka table is reused and only the missing columns are added, so new
            // rows are appended to whatever the table already holds. Calling this twice for the
            // same dictionary adds each symbol twice.
            DataTable dt = ds.Tables["Analityka"] ?? ds.Tables.Add("Analityka");
            foreach (string k in new[] { "SySlow", "Symbol", "Nazwa" })
                if (!dt.Columns.Contains(k)) dt.Columns.Add(k);
            foreach (DataRow o in baza.PolDajDT_DA("select SyAnal, NazwaSkr, NzPelna from XSlAnal where OkresO = @0 and SySlow = @1 order by SyAnal",
                Par.L(Par.I(okresO), Par.T(sySlow))).Rows)
            {
                DataRow r = dt.NewRow();
                r["SySlow"] = sySlow;
                r["Symbol"] = o["SyAnal"].ToString();
                // Picks the full name, then the short one, then an empty string. For example, with
                // NzPelna null and NazwaSkr "ABC", the row gets "ABC".
                r["Nazwa"] = Kol.T(o, "NzPelna") ?? Kol.T(o, "NazwaSkr") ?? "";
                dt.Rows.Add(r);
            }
        }

        public void Dopisz()
        {
            // Values bind in column order @0 … @13. A rodzRozrach of '\0', which is the default of
            // a new object, is sent as a database null instead of a character.
            baza.PolBezW("insert into XSlAnal (OkresO, SySlow, SyAnal, NazwaSkr, NzPelna, StatusDopisaniaInt, SyKth, RodzRozrach, Komentarz512, Zablokowany, " +
                "OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syAnal), Par.T(nazwaSkr), Par.T(nzPelna), Par.I(statusDopisaniaInt), Par.T(syKth),
                    Par.C(rodzRozrach == '\0' ? (char?)null : rodzRozrach), Par.T(komentarz512), Par.B(zablokowany), Par.T(operZaloz), Par.Dt(dataCzasZaloz),
                    Par.T(oper), Par.Dt(dataCzas)));
        }
    }
}
