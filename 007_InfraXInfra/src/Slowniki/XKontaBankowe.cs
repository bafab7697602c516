/*
 * Handles data access for bank accounts and the small tables around them, plus a window that picks
 * or adds an account. XKontaBankowe, XSlBank and XTytulKonta follow one pattern. Static database
 * and permission references are set through SetBaza and SetUprawnienia before any query. Each
 * class has one column list, a row-to-object mapper and SQL with positional @n parameters.
 * CntrlXKontaBankowe opens FrmXKontaBankowe, which lists accounts through DajListe. When the
 * window has an owner, it adds an account by splitting the typed number into country, bank and
 * account, and registers an unknown bank first.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto bankowe obiektu słownika (tabela XKontaBankowe): firmy (SySlow XFC, klucz: podmiot), kontrahenta albo
    /// osoby; klucz: słownik, symbol obiektu, kraj, bank (numer rozliczeniowy) i numer konta. Konto główne
    /// (CzyGlowne) czynne do dnia DoDnia jest kontem domyślnym obiektu.
    /// </summary>
    [InitDb, InitUpr]
    public class XKontaBankowe : IKlasaDziedzinowa
    {
        /// <summary>
        /// Every query dereferences this reference, so SetBaza must have run before any lookup or
        /// write.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Used only to stamp Oper with the login. Dopisz prefers the object's own oper over it,
        /// while Modyfikuj prefers the login.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Left joins keep accounts whose title code or bank number has no match; XTytulKontaOpis
        /// and NzBank1 are then null. Callers append their where and order text after a space.
        /// </summary>
        const string Kolumny = "select k.SySlow, k.SyKlucz, k.SyKraj, k.NrBanku, k.NrKonta, k.KodTytuluKonta, k.KontoIBAN, k.SyWaluty, k.CzyGlowne, " +
            "k.HBProgram, k.Aktywny, k.SyKth, k.SyPodm, k.DoDnia, k.WBFormat, k.Oper, k.DataCzas, t.Opis as XTytulKontaOpis, b.NzBank1 " +
            "from XKontaBankowe k left outer join XTytulKonta t on t.KodTytuluKonta = k.KodTytuluKonta left outer join XSlBank b on b.NrBanku = k.NrBanku";

        public string sySlow;
        public string syKlucz;
        public string syKraj;
        public string nrBanku;
        public string nrKonta;
        public string kodTytuluKonta;
        public bool kontoIBAN;
        public string syWaluty;
        public bool czyGlowne;
        public string hBProgram;
        public bool aktywny;
        public string syKth;
        public string syPodm;
        public DateTime? doDnia;
        public string wBFormat;
        public string oper;
        public DateTime? dataCzas;

        public XKontaBankowe()
        {
        }

        public XKontaBankowe(string sySlow, string syKlucz, string syKraj, string nrBanku, string nrKonta, string kodTytuluKonta, bool kontoIBAN,
            string syWaluty, bool czyGlowne, string hBProgram, bool aktywny, string syKth, string syPodm, DateTime? doDnia, string wBFormat,
            string oper, DateTime? dataCzas)
        {
            this.sySlow = sySlow; this.syKlucz = syKlucz; this.syKraj = syKraj; this.nrBanku = nrBanku; this.nrKonta = nrKonta;
            this.kodTytuluKonta = kodTytuluKonta; this.kontoIBAN = kontoIBAN; this.syWaluty = syWaluty; this.czyGlowne = czyGlowne;
            this.hBProgram = hBProgram; this.aktywny = aktywny; this.syKth = syKth; this.syPodm = syPodm; this.doDnia = doDnia;
            this.wBFormat = wBFormat; this.oper = oper; this.dataCzas = dataCzas;
        }

        public static XKontaBankowe DataRow2XKontaBankowe(DataRow dr)
        {
            // Null flag columns become false, while DoDnia and DataCzas stay nullable. The joined
            // description columns are not mapped into the object.
            return new XKontaBankowe(Kol.T(dr, "SySlow"), Kol.T(dr, "SyKlucz"), Kol.T(dr, "SyKraj"), Kol.T(dr, "NrBanku"), Kol.T(dr, "NrKonta"),
                Kol.T(dr, "KodTytuluKonta"), Kol.B(dr, "KontoIBAN") ?? false, Kol.T(dr, "SyWaluty"), Kol.B(dr, "CzyGlowne") ?? false,
                Kol.T(dr, "HBProgram"), Kol.B(dr, "Aktywny") ?? false, Kol.T(dr, "SyKth"), Kol.T(dr, "SyPodm"), Kol.Dt(dr, "DoDnia"),
                Kol.T(dr, "WBFormat"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        static XKontaBankowe Pierwsze(string warunek, object[] parametry)
        {
            // The condition text is appended to Kolumny and values travel only as parameters. Only
            // the first row is used, so the ORDER BY in the condition decides which account wins
            // when several match.
            DataTable dt = baza.PolDajDT_DA(Kolumny + " " + warunek, parametry);
            return dt.Rows.Count == 0 ? null : DataRow2XKontaBankowe(dt.Rows[0]);
        }

        /// <summary>Konto o podanym kluczu albo null</summary>
        public static XKontaBankowe DajObiekt(string sySlow, string syKlucz, string syKraj, string nrBanku, string nrKonta)
        {
            // All five key parts must match exactly. No normalising of the account number is done
            // here, unlike DajDlaNrKonta.
            return Pierwsze("where k.SySlow = @0 and k.SyKlucz = @1 and k.SyKraj = @2 and k.NrBanku = @3 and k.NrKonta = @4",
                Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(syKraj), Par.T(nrBanku), Par.T(nrKonta)));
        }

        public static bool CzyIstnieje(string sySlow, string syKlucz, string syKraj, string nrBanku, string nrKonta)
            => DajObiekt(sySlow, syKlucz, syKraj, nrBanku, nrKonta) != null;

        /// <summary>Konto o numerze (spacje i kreski pomijane; czynne najpierw); null, gdy go nie ma</summary>
        public static XKontaBankowe DajDlaNrKonta(string nrKonta)
        {
            // Keeps letters and digits only, so "PL61 1090-1014" becomes "PL6110901014". Null or
            // punctuation-only input gives an empty string and returns null without a query.
            string nr = Cyfry(nrKonta);
            if (nr.Length == 0) return null;
            // Only spaces and hyphens are stripped from the stored value, so stored and typed
            // numbers match when they differ just by those. Sorting Aktywny descending puts active
            // accounts first.
            return Pierwsze("where replace(replace(k.NrKonta, ' ', ''), '-', '') = @0 order by k.Aktywny desc", Par.L(Par.T(nr)));
        }

        /// <summary>Konto domyślne obiektu: główne i czynne (wcześniej: dowolne czynne); null, gdy obiekt nie ma konta</summary>
        public static XKontaBankowe DajKontoDomyslne(string sySlow, string syKlucz) => DajKontoDomyslne(sySlow, syKlucz, DateTime.Today);

        /// <summary>Konto domyślne obiektu na dzień (null: dziś; konta czynne, nie zamknięte przed tym dniem; główne najpierw)</summary>
        public static XKontaBankowe DajKontoDomyslne(string sySlow, string syKlucz, DateTime? naDzien)
        {
            // Keeps active accounts whose DoDnia is empty or not earlier than the given day, with
            // the time part dropped. An account closing on that very day is kept, and one that
            // closed the day before is skipped. Main accounts sort first, then the lowest number,
            // so an object with only non-main active accounts still gets one.
            return Pierwsze("where k.SySlow = @0 and k.SyKlucz = @1 and k.Aktywny = true and (k.DoDnia is null or k.DoDnia >= @2) " +
                "order by k.CzyGlowne desc, k.NrKonta", Par.L(Par.T(sySlow), Par.T(syKlucz), Par.Dt((naDzien ?? DateTime.Today).Date)));
        }

        /// <summary>Konto główne obiektu słownika (czynne); null, gdy go nie ma</summary>
        public static XKontaBankowe DajGlowne(string sySlow, string syKlucz)
        {
            // Unlike DajKontoDomyslne, DoDnia is not checked here. Among several active main
            // accounts, the lowest number wins.
            return Pierwsze("where k.SySlow = @0 and k.SyKlucz = @1 and k.CzyGlowne = true and k.Aktywny = true order by k.NrKonta", Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>Konta obiektu słownika do zbioru danych (tabela "XKontaBankowe")</summary>
        public static DataSet DajWszystkoSySlowSyKth(DataSet ds, string sySlow, string syKlucz)
        {
            // Rows go into table "XKontaBankowe" of the supplied data set, which is returned. Main
            // accounts come first, then by number.
            return baza.PolDajDS_DA(Kolumny + " where k.SySlow = @0 and k.SyKlucz = @1 order by k.CzyGlowne desc, k.NrKonta", "XKontaBankowe", ds,
                Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>Konta podmiotu firmy (słownik XFC) do zbioru danych (tabela "XKontaBankowe")</summary>
        public static DataSet DajWszystkoXFirmaCechy(DataSet ds, string syPodm) => DajWszystkoSySlowSyKth(ds, "XFC", syPodm);

        /// <summary>Konta podmiotu firmy, z których czyta się wyciągi (mają format wyciągu), do tabeli "XKontaBankowe"</summary>
        public static DataSet DajWszystkoXFirmaCechyDoWyciagow(DataSet ds, string syPodm)
        {
            // Coalesce treats a null WBFormat like an empty one, so only accounts with a real
            // statement format are listed.
            return baza.PolDajDS_DA(Kolumny + " where k.SySlow = 'XFC' and k.SyKlucz = @0 and coalesce(k.WBFormat, '') <> '' order by k.CzyGlowne desc, k.NrKonta",
                "XKontaBankowe", ds, Par.L(Par.T(syPodm)));
        }

        /// <summary>Wszystkie konta (lub konta obiektu, gdy podano słownik) do tabeli "XKontaBankowe"</summary>
        internal static DataTable DajListe(string sySlow, string syKlucz)
        {
            // With no dictionary given, every account of every object is returned, ordered by
            // owner and number. With a dictionary, a null key is sent as an empty string.
            if (string.IsNullOrEmpty(sySlow)) return baza.PolDajDT_DA(Kolumny + " order by k.SySlow, k.SyKlucz, k.NrKonta");
            return DajWszystkoSySlowSyKth(new DataSet(), sySlow, syKlucz ?? "").Tables["XKontaBankowe"];
        }

        /// <summary>
        /// Letters are kept along with digits so a country prefix survives. Spaces, hyphens and all
        /// other punctuation are dropped, and null gives an empty string. XSlBank and the add
        /// dialog use it as well.
        /// </summary>
        internal static string Cyfry(string nr) => new string((nr ?? "").Where(char.IsLetterOrDigit).ToArray());

        public void Dopisz()
        {
            // Oper falls back to the login, and DataCzas to the current time, only when the object
            // leaves them null.
            baza.PolBezW("insert into XKontaBankowe (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta, KodTytuluKonta, KontoIBAN, SyWaluty, CzyGlowne, HBProgram, " +
                "Aktywny, SyKth, SyPodm, DoDnia, WBFormat, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16)",
                Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(syKraj), Par.T(nrBanku), Par.T(nrKonta), Par.T(kodTytuluKonta), Par.B(kontoIBAN),
                    Par.T(syWaluty), Par.B(czyGlowne), Par.T(hBProgram), Par.B(aktywny), Par.T(syKth), Par.T(syPodm), Par.Dt(doDnia), Par.T(wBFormat),
                    Par.T(oper ?? upr?.Login), Par.Dt(dataCzas ?? DateTime.Now)));
        }

        /// <summary>Zapisuje dane konta (klucz: słownik, obiekt, kraj, bank, numer konta)</summary>
        public void Modyfikuj()
        {
            // The five key fields appear only in the where clause, so this never changes which
            // account a row belongs to. The login takes precedence over oper, and DataCzas is
            // always the current time.
            baza.PolBezW("update XKontaBankowe set KodTytuluKonta=@5, KontoIBAN=@6, SyWaluty=@7, CzyGlowne=@8, HBProgram=@9, Aktywny=@10, SyKth=@11, SyPodm=@12, " +
                "DoDnia=@13, WBFormat=@14, Oper=@15, DataCzas=@16 where SySlow=@0 and SyKlucz=@1 and SyKraj=@2 and NrBanku=@3 and NrKonta=@4",
                Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(syKraj), Par.T(nrBanku), Par.T(nrKonta), Par.T(kodTytuluKonta), Par.B(kontoIBAN),
                    Par.T(syWaluty), Par.B(czyGlowne), Par.T(hBProgram), Par.B(aktywny), Par.T(syKth), Par.T(syPodm), Par.Dt(doDnia), Par.T(wBFormat),
                    Par.T(upr?.Login ?? oper), Par.Dt(DateTime.Now)));
        }

        // Słownik kont bankowych w kontrolkach wyboru: kontrolka składa klucz z I_DajKlucz() (CzlonPrzed: obiekt, kraj
        // i bank, "SySlow|SyKlucz|SyKraj|NrBanku|") i numeru konta (tekst pola); sam numer konta też jest kluczem.
        static XKontaBankowe Znajdz(string klucz)
        {
            // A five-part key with a number in its last part is a full key. A five-part key with
            // an empty last part means the first account of that object, country and bank, active
            // and main first. For example, "XFC|P1|PL|10901014|" from I_DajKlucz takes the
            // bank-level lookup.
            string[] c = (klucz ?? "").Split('|');
            // Any other shape, such as a plain account number, is looked up by number. A null key
            // becomes an empty string there and yields null.
            if (c.Length != 5) return DajDlaNrKonta(klucz);
            if (c[4] != "") return DajObiekt(c[0], c[1], c[2], c[3], c[4]);
            return Pierwsze("where k.SySlow = @0 and k.SyKlucz = @1 and k.SyKraj = @2 and k.NrBanku = @3 order by k.Aktywny desc, k.CzyGlowne desc",
                Par.L(Par.T(c[0]), Par.T(c[1]), Par.T(c[2]), Par.T(c[3])));
        }
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) => Znajdz(klucz);
        public bool I_SprawdzPoprawnosc(string klucz) => Znajdz(klucz) != null;
        public string I_PobierzOpis(string klucz)
        {
            XKontaBankowe k = Znajdz(klucz);
            // Uses the bank name from XSlBank, or the bank number when the bank is unknown, and
            // adds the currency in brackets when one is set, e.g. "bank-10901014 (PLN)". An
            // unknown key gives an empty string.
            return k == null ? "" : (XSlBank.DajObiekt(k.nrBanku)?.nzBank1 ?? k.nrBanku) + (string.IsNullOrEmpty(k.syWaluty) ? "" : " (" + k.syWaluty + ")");
        }
        /// <summary>
        /// Ends with "|" so the control can append the account number and form the five-part key
        /// Znajdz expects.
        /// </summary>
        public string I_DajKlucz() => sySlow + "|" + syKlucz + "|" + syKraj + "|" + nrBanku + "|";

        public override string ToString() => nrKonta;
    }

    /// <summary>Bank (tabela XSlBank) o numerze rozliczeniowym: nazwy, wzór numeru konta, SWIFT, adres</summary>
    [InitDb, InitUpr]
    public class XSlBank
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string nrBanku, syKraj, nzBank1, nzBank2, nazwaSkr, wzorKonta, kodSwift, kodPoczt;
        public int nrMiasta;
        public string ulica, nrDomu, oper;
        public DateTime? dataCzas;

        public XSlBank()
        {
        }

        public XSlBank(string nrBanku, string syKraj, string nzBank1, string nzBank2, string nazwaSkr, string wzorKonta, string kodSwift, string kodPoczt,
            int nrMiasta, string ulica, string nrDomu, string oper, DateTime? dataCzas)
        {
            this.nrBanku = nrBanku; this.syKraj = syKraj; this.nzBank1 = nzBank1; this.nzBank2 = nzBank2; this.nazwaSkr = nazwaSkr;
            this.wzorKonta = wzorKonta; this.kodSwift = kodSwift; this.kodPoczt = kodPoczt; this.nrMiasta = nrMiasta; this.ulica = ulica;
            this.nrDomu = nrDomu; this.oper = oper; this.dataCzas = dataCzas;
        }

        const string Kolumny = "select NrBanku, SyKraj, NzBank1, NzBank2, NazwaSkr, WzorKonta, KodSwift, KodPoczt, NrMiasta, Ulica, NrDomu, Oper, DataCzas from XSlBank";

        /// <summary>
        /// A null NrMiasta becomes 0, so the city number is never null in the object.
        /// </summary>
        static XSlBank Z(DataRow dr) => new XSlBank(Kol.T(dr, "NrBanku"), Kol.T(dr, "SyKraj"), Kol.T(dr, "NzBank1"), Kol.T(dr, "NzBank2"), Kol.T(dr, "NazwaSkr"),
            Kol.T(dr, "WzorKonta"), Kol.T(dr, "KodSwift"), Kol.T(dr, "KodPoczt"), Kol.I(dr, "NrMiasta") ?? 0, Kol.T(dr, "Ulica"), Kol.T(dr, "NrDomu"),
            Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));

        public static XSlBank DajObiekt(string nrBanku)
        {
            // Exact match on the bank number; only the first row is mapped, and null is returned
            // when there is none.
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where NrBanku = @0", Par.L(Par.T(nrBanku)));
            return dt.Rows.Count == 0 ? null : Z(dt.Rows[0]);
        }

        public static bool CzyIstnieje(string nrBanku) => DajObiekt(nrBanku) != null;

        /// <summary>Bank konta o numerze IBAN/NRB (cyfry 3–10 numeru; przedrostek kraju pomijany)</summary>
        public static XSlBank DajObiektWgKontaIBAN(string konto)
        {
            // Country prefix: "PL61 1090 1014 0000…" becomes "PL61109010140000…" and then
            // "61109010140000…". After the two check digits, the next eight digits "10901014" are
            // the bank number.
            string nr = XKontaBankowe.Cyfry(konto);
            if (nr.Length > 2 && char.IsLetter(nr[0]) && char.IsLetter(nr[1])) nr = nr.Substring(2);
            // Fewer than ten characters after the prefix cannot hold check digits plus a bank
            // number, so null is returned without a query.
            return nr.Length < 10 ? null : DajObiekt(nr.Substring(2, 8));
        }

        /// <summary>Banki do tabeli "Analityka" zbioru dokumentów: Symbol (numer banku), Nazwa</summary>
        public static void DajWszystkoSymbolNazwaFrmDokumenty(DataSet ds)
        {
            // Reuses an existing "Analityka" table or creates it, adding only the missing columns,
            // so the bank rows are appended after whatever the table already holds.
            DataTable dt = ds.Tables["Analityka"] ?? ds.Tables.Add("Analityka");
            foreach (string k in new[] { "SySlow", "Symbol", "Nazwa" })
                if (!dt.Columns.Contains(k)) dt.Columns.Add(k);
            foreach (DataRow b in baza.PolDajDT_DA("select NrBanku, NzBank1 from XSlBank order by NrBanku").Rows)
            {
                DataRow r = dt.NewRow();
                // Each bank row is tagged with dictionary "XBA" so it can be told apart from other
                // rows in the shared table.
                r["SySlow"] = "XBA";
                r["Symbol"] = b["NrBanku"].ToString();
                // Convert.ToString turns a DBNull name into an empty string instead of failing.
                r["Nazwa"] = Convert.ToString(b["NzBank1"]);
                dt.Rows.Add(r);
            }
        }

        public void Dopisz()
        {
            // Oper and DataCzas fall back to the login and the current time only when the object
            // leaves them null.
            baza.PolBezW("insert into XSlBank (NrBanku, SyKraj, NzBank1, NzBank2, NazwaSkr, WzorKonta, KodSwift, KodPoczt, NrMiasta, Ulica, NrDomu, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                Par.L(Par.T(nrBanku), Par.T(syKraj), Par.T(nzBank1), Par.T(nzBank2), Par.T(nazwaSkr), Par.T(wzorKonta), Par.T(kodSwift), Par.T(kodPoczt),
                    Par.I(nrMiasta), Par.T(ulica), Par.T(nrDomu), Par.T(oper ?? upr?.Login), Par.Dt(dataCzas ?? DateTime.Now)));
        }
    }

    /// <summary>Tytuł konta bankowego (tabela XTytulKonta): kod i opis (np. KTH: konta kontrahentów)</summary>
    [InitDb, InitUpr]
    public class XTytulKonta
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kodTytuluKonta;
        public string opis;
        public string oper;
        public DateTime? dataCzas;

        public static XTytulKonta DajObiekt(string kodTytuluKonta)
        {
            // Exact match on the title code; only the first row is mapped, and null is returned
            // when the code is unknown.
            DataTable dt = baza.PolDajDT_DA("select KodTytuluKonta, Opis, Oper, DataCzas from XTytulKonta where KodTytuluKonta = @0", Par.L(Par.T(kodTytuluKonta)));
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new XTytulKonta { kodTytuluKonta = Kol.T(r, "KodTytuluKonta"), opis = Kol.T(r, "Opis"), oper = Kol.T(r, "Oper"), dataCzas = Kol.Dt(r, "DataCzas") };
        }

        public static bool CzyIstnieje(string kodTytuluKonta) => DajObiekt(kodTytuluKonta) != null;

        public void Dopisz()
        {
            // Same fallbacks as the other inserts: login for a missing operator, current time for
            // a missing timestamp.
            baza.PolBezW("insert into XTytulKonta (KodTytuluKonta, Opis, Oper, DataCzas) values (@0, @1, @2, @3)",
                Par.L(Par.T(kodTytuluKonta), Par.T(opis), Par.T(oper ?? upr?.Login), Par.Dt(dataCzas ?? DateTime.Now)));
        }
    }

    /// <summary>Kontroler kont bankowych: okno kont (obiektu albo wszystkich) z wyborem i dodaniem konta obiektu</summary>
    public class CntrlXKontaBankowe
    {
        /// <summary>Które konta pokazuje okno</summary>
        public enum Slownik { wszystkie, Kontrahenta, XKontaBankowe, UczestnicyPrelewuZewn }

        /// <summary>
        /// Only the value "wszystkie" changes behaviour: the window then gets no dictionary and
        /// lists every account. All other values show the object's accounts.
        /// </summary>
        readonly Slownik slownik;
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly string sySlow, syKlucz;

        public CntrlXKontaBankowe(Slownik slownik, Uprawnienia upr, XOkresy okres, string sySlow, string syKlucz)
        {
            this.slownik = slownik; this.upr = upr; this.okres = okres; this.sySlow = sySlow; this.syKlucz = syKlucz;
        }

        /// <summary>Wybór konta w oknie kont; null: rezygnacja</summary>
        public XKontaBankowe Szukaj(IWin32Window oknoRodzica)
        {
            // Using disposes the window once Wybierz returns the chosen account, or null.
            using (FrmXKontaBankowe frm = new FrmXKontaBankowe(slownik == Slownik.wszystkie ? null : sySlow, syKlucz, upr))
                return frm.Wybierz(oknoRodzica);
        }
    }

    /// <summary>Konta bankowe: lista, wybór, dodanie konta obiektu (numer konta i waluta)</summary>
    public class FrmXKontaBankowe : FrmSlownikBaza
    {
        readonly string sySlow, syKlucz;
        readonly Uprawnienia upr;

        public FrmXKontaBankowe(string sySlow, string syKlucz, Uprawnienia upr) : base("Konta bankowe")
        {
            this.sySlow = sySlow;
            this.syKlucz = syKlucz;
            this.upr = upr;
            // Accounts cannot be changed or deleted here. Adding is offered only when both
            // dictionary and key are known, because a new account is written under them.
            btnZmien.Visible = btnUsun.Visible = false;
            btnDodaj.Visible = !string.IsNullOrEmpty(sySlow) && !string.IsNullOrEmpty(syKlucz);
        }

        protected override DataTable Wczytaj() => XKontaBankowe.DajListe(sySlow, syKlucz);

        protected override object Obiekt(DataRow wiersz) => XKontaBankowe.DataRow2XKontaBankowe(wiersz);

        /// <summary>
        /// Builds a new account from the typed number: country, bank and account are split out, a
        /// missing bank is registered, and the row is written before it is returned as the choice.
        /// </summary>
        protected override object Dodaj()
        {
            string nr = InputBox("Numer konta (NRB lub IBAN):");
            // An empty entry or Cancel returns null, and nothing is written.
            if (string.IsNullOrWhiteSpace(nr)) return null;
            string cyfry = XKontaBankowe.Cyfry(nr);
            // A leading letter means the first two characters are the country, upper-cased; input
            // starting with digits is treated as "PL". For example, "pl61 1090 1014…" gives kraj
            // "PL".
            string kraj = cyfry.Length > 2 && char.IsLetter(cyfry[0]) ? cyfry.Substring(0, 2).ToUpper() : "PL";
            if (char.IsLetter(cyfry[0])) cyfry = cyfry.Substring(2);
            // Fewer than ten characters after the prefix raises an exception instead of returning
            // null.
            if (cyfry.Length < 10) throw new InvalidOperationException("Niepoprawny numer konta: " + nr);
            // Skips the two check digits; for example, "61109010140000…" gives nrBanku "10901014".
            string nrBanku = cyfry.Substring(2, 8);
            // An unknown bank number is registered with the placeholder name "bank-" plus the
            // number, so the bank join and I_PobierzOpis find a row.
            if (!XSlBank.CzyIstnieje(nrBanku)) new XSlBank { nrBanku = nrBanku, syKraj = kraj, nzBank1 = "bank-" + nrBanku, oper = upr?.Login, dataCzas = DateTime.Now }.Dopisz();
            // The owner's first account becomes the main one: CzyGlowne is true only when there is
            // no active default account yet.
            bool pierwsze = XKontaBankowe.DajKontoDomyslne(sySlow, syKlucz) == null;
            // The stored number has no country prefix. The account is flagged as IBAN with
            // currency PLN and is active. SyKth is the owner key, with no title and no end date.
            // WBFormat is empty, so DajWszystkoXFirmaCechyDoWyciagow skips it.
            XKontaBankowe k = new XKontaBankowe(sySlow, syKlucz, kraj, nrBanku, cyfry, null, true, "PLN", pierwsze, null, true, syKlucz, null, null, "", upr?.Login, DateTime.Now);
            k.Dopisz();
            return k;
        }

        string InputBox(string pytanie)
        {
            // Builds a small modal prompt in code. OK returns the typed text, while Cancel, Escape
            // or closing returns null. AcceptButton and CancelButton map Enter and Escape.
            using (Form f = new Form { Text = Text, ClientSize = new System.Drawing.Size(360, 90), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                Label l = new Label { Text = pytanie, Left = 8, Top = 8, Width = 340 };
                TextBox t = new TextBox { Name = "txtNrKonta", Left = 8, Top = 30, Width = 340 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 192, Top = 58 };
                Button an = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Left = 272, Top = 58 };
                f.Controls.AddRange(new Control[] { l, t, ok, an });
                f.AcceptButton = ok; f.CancelButton = an;
                return f.ShowDialog(this) == DialogResult.OK ? t.Text : null;
            }
        }

        public XKontaBankowe Wybierz(IWin32Window oknoRodzica) => (XKontaBankowe)SzukajObiektu(oknoRodzica);
    }
}
