/*
 * Exports personnel data for a time registration system as semicolon-separated text files with a
 * header row. Each public export runs one fixed query and hands the resulting table to Zapisz.
 * Zapisz resolves the target directory from the global KP parameter, writes the whole file in one
 * call and then appends a log entry. Tekst renders every cell independently of the machine's
 * regional settings, so dates, decimals and text keep the same form on every workstation.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.XKP.Dziedzinowa;

namespace Infra.KP.Integracje.UnisRCP
{
    /// <summary>
    /// Eksport danych kadrowych do systemu rejestracji czasu pracy UnisRCP: pliki CSV (średnik, UTF-8, wiersz nagłówka)
    /// w katalogu z parametru KP KATALOG_RCP; każdy eksport jest zapisany w RCPEksportLog
    /// </summary>
    public class CntrlUnisRCP
    {
        /// <summary>Parametr KP (okres 0): katalog plików eksportu</summary>
        public const string ParametrKatalog = "KATALOG_RCP";

        /// <summary>
        /// Supplies both the database access for every query and the login recorded in each export
        /// log entry.
        /// </summary>
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlUnisRCP(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Evaluated on every use, so each export asks the permissions object for database access
        /// when it runs its query.
        /// </summary>
        DostepBd Baza => upr.DajDostepBd();

        /// <summary>Pracownicy z umowami trwającymi dziś lub później</summary>
        public void KP_UNISRCP_Eksport_Pracownicy(bool pokazujKomunikaty)
        {
            // Keeps contracts with no end date or ending today or later; DateTime.Today is read at
            // call time, so a contract that ended yesterday is left out. The result has one row
            // per contract, so a person with two contracts appears twice.
            DataTable t = Baza.PolDajDT_DA("select u.NrEwid, o.Nazwisko, o.Imie1, o.PESEL, u.TypUmowy, u.NrUmowy, u.DataUmowyOd, u.DataUmowyDo "
                + "from KPKUPiC u join XKOP o on o.NrEwid = u.NrEwid where u.DataZakoncz is null or u.DataZakoncz >= @0 order by u.NrEwid, u.TypUmowy, u.NrUmowy",
                DateTime.Today, DbType.DateTime, 4);
            Zapisz("Pracownicy.csv", t, pokazujKomunikaty);
        }

        /// <summary>
        /// Limity absencji z uprawnieniem od dnia <paramref name="limitOd"/> z dniami roboczymi absencji tego kodu wziętymi
        /// od daty uprawnienia (bez anulowanych); <paramref name="tylkoTrwajaceUmowy"/>: tylko umowy niezakończone przed dziś
        /// </summary>
        public void KP_UNISRCP_Eksport_LimityUrlop(bool pokazujKomunikaty, DateTime limitOd, bool tylkoTrwajaceUmowy)
        {
            // Wykorzystano adds the working days of absences on the same contract whose code
            // equals the limit's component code and that start on or after the entitlement date. A
            // null Anulowanie counts as not cancelled, and coalesce turns "no absences" into 0.
            // Setting tylkoTrwajaceUmowy to false passes 0 for @1, which makes the contract-end
            // condition always true. Setting it to true passes 1, so only contracts open today or
            // later remain.
            DataTable t = Baza.PolDajDT_DA("select l.NrEwid, l.TypUmowy, l.NrUmowy, l.KodSkl, l.DataUprawn, "
                + "(select coalesce(sum(a.DniRobocze), 0) from KPAbsenc a where a.NrEwid = l.NrEwid and a.TypUmowy = l.TypUmowy and a.NrUmowy = l.NrUmowy "
                + "and a.KodAbsencji = l.KodSkl and a.DataOd >= l.DataUprawn and coalesce(a.Anulowanie, 'N') <> 'T') as Wykorzystano "
                + "from KPLimityAbsPrac l join KPKUPiC u on u.NrEwid = l.NrEwid and u.TypUmowy = l.TypUmowy and u.NrUmowy = l.NrUmowy "
                + "where l.DataUprawn >= @0 and (@1 = 0 or u.DataZakoncz is null or u.DataZakoncz >= @2) order by l.NrEwid, l.KodSkl, l.DataUprawn",
                limitOd.Date, DbType.DateTime, 4, tylkoTrwajaceUmowy ? 1 : 0, DbType.Int32, 4, DateTime.Today, DbType.DateTime, 4);
            Zapisz("LimityUrlop.csv", t, pokazujKomunikaty);
        }

        /// <summary>Absencje anulowane</summary>
        public void KP_UNISRCP_Eksport_Anulowane(bool pokazujKomunikaty)
        {
            // Selects only rows explicitly marked 'T', so an absence whose Anulowanie is null
            // never appears here, while the other exports treat null as not cancelled.
            DataTable t = Baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, NrAbsencji, KodAbsencji, DataOd, DataDo, DataAnul from KPAbsenc "
                + "where Anulowanie = 'T' order by NrEwid, NrAbsencji");
            Zapisz("Anulowane.csv", t, pokazujKomunikaty);
        }

        /// <summary>Absencje (bez anulowanych) trwające w dniu <paramref name="dataOd"/> lub później</summary>
        public void KP_UNISRCP_Eksport_Absencje(bool pokazujKomunikaty, DateTime dataOd)
        {
            // An absence qualifies when it ends on or after dataOd, so one that started earlier
            // but still runs on that day is exported. The time part of dataOd is dropped first.
            DataTable t = Baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, NrAbsencji, KodAbsencji, DataOd, DataDo, DniRobocze from KPAbsenc "
                + "where DataDo >= @0 and coalesce(Anulowanie, 'N') <> 'T' order by NrEwid, DataOd",
                dataOd.Date, DbType.DateTime, 4);
            Zapisz("Absencje.csv", t, pokazujKomunikaty);
        }

        /// <summary>Zapisuje wiersze do pliku w katalogu eksportu i odnotowuje eksport w RCPEksportLog</summary>
        void Zapisz(string nazwa, DataTable t, bool pokazujKomunikaty)
        {
            // Taken before the directory lookup, so the logged interval covers the lookup, the
            // write and the logging.
            DateTime start = DateTime.Now;
            // Read for period 0. A missing parameter object and a blank text both lead into the
            // error branch below.
            string katalog = KPParGlob.DajObiekt(0, ParametrKatalog)?.tekstParam;
            if (string.IsNullOrWhiteSpace(katalog))
            {
                if (pokazujKomunikaty) Infra.Standardy.OknaDialogowe.ErrorSzablon("Brak katalogu eksportu do UnisRCP (parametr " + ParametrKatalog + ").", "UnisRCP");
                // Thrown after the optional dialog as well, so the caller always sees the failure,
                // and no file or log entry is written.
                throw new InvalidOperationException("Brak parametru " + ParametrKatalog);
            }
            // Creates the directory when it does not exist and leaves an existing one untouched.
            Directory.CreateDirectory(katalog);
            // The file name is fixed per export, so each run replaces the previous file of the
            // same kind.
            string plik = Path.Combine(katalog, nazwa);
            var sb = new StringBuilder();
            // The header lists the column names in query order, matching the order of values in
            // every row.
            sb.AppendLine(string.Join(";", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow r in t.Rows)
                sb.AppendLine(string.Join(";", r.ItemArray.Select(Tekst)));
            // UTF-8 without a byte order mark. The whole file is rewritten, not appended to.
            File.WriteAllText(plik, sb.ToString(), new UTF8Encoding(false));
            // Logged only after the write succeeded; if WriteAllText throws, no log entry is
            // added.
            new RCPEksportLog(plik, start, DateTime.Now, "Wierszy: " + t.Rows.Count, upr.Login, null).Dopisz();
            if (pokazujKomunikaty) Infra.Standardy.OknaDialogowe.AsteriskSzablon("Zapisano " + t.Rows.Count + " wierszy do pliku " + plik, "UnisRCP");
        }

        /// <summary>
        /// Null and DBNull become empty fields, and dates lose their time part as yyyy-MM-dd.
        /// Decimals keep at most two fraction digits with a dot: 7.50 becomes 7.5, 8.00 becomes 8
        /// and 2.346 becomes 2.35. Anything else is converted with the invariant culture, and
        /// semicolons are replaced by commas so a value cannot split into two fields.
        /// </summary>
        static string Tekst(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is DateTime d) return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (v is decimal m) return m.ToString("0.##", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture).Replace(";", ",");
        }
    }
}
