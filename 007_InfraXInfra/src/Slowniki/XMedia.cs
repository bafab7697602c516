/*
 * Handles data access for contact media of any dictionary object, such as e-mail and phone
 * entries, keyed by dictionary, object key and a per-object number. All reads share one column
 * list and filter fragments built from the CntrlXMediaInstal group codes, appended after "where"
 * or "and". Most reads fill table "XMedia" of a caller's data set, while single lookups map the
 * first row or return null. DajNumerXSlKth gives the next number before an insert, and Dopisz
 * writes the record with the current login and time.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Media (kontakty: e-maile, telefony, faksy) obiektu słownika (tabela XMedia): słownik i klucz obiektu (kontrahent: syKth,
    /// pracownik: nrEwid, bank, urząd, podmiot firmy), numer (idMedia), grupa (CntrlXMediaInstal.GrMedia…), rodzaj, zawartość, osoba
    /// </summary>
    [InitDb, InitUpr]
    public class XMedia
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string idMedia;
        public string grMedia;
        public string syMedia;
        public string zawartosc;
        public string sySlow;
        public string syKlucz;
        public string syKth;
        public string imie;
        public string nazwisko;
        public string naMedia;
        public string opis;
        public string kategoriaM;
        public string stanowisko;
        public string operPoufny;
        public bool poufny;
        public string nrBanku;
        public string nrEwid;
        public string nrUS;
        public string syPodm;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SySlow, SyKlucz, IdMedia, GrMedia, SyMedia, Zawartosc, SyKth, Imie, Nazwisko, NaMedia, Opis, KategoriaM, Stanowisko, " +
            "OperPoufny, Poufny, NrBanku, NrEwid, NrUS, SyPodm, Oper, DataCzas from XMedia";
        /// <summary>
        /// Each fragment starts with a space so it can follow " where" or " and". Group codes are
        /// inlined as SQL literals, so they must not contain quotes.
        /// </summary>
        const string Maile = " GrMedia = '" + CntrlXMediaInstal.GrMediaEMail + "'";
        const string MaileTelefony = " GrMedia in ('" + CntrlXMediaInstal.GrMediaEMail + "', '" + CntrlXMediaInstal.GrMediaTelStacj + "', '" + CntrlXMediaInstal.GrMediaTelKom + "')";
        const string Telefony = " GrMedia in ('" + CntrlXMediaInstal.GrMediaTelStacj + "', '" + CntrlXMediaInstal.GrMediaTelKom + "')";
        /// <summary>
        /// This shared order makes "first" e-mail or phone mean first by dictionary, key and
        /// IdMedia.
        /// </summary>
        const string Kolejnosc = " order by SySlow, SyKlucz, IdMedia";

        public static XMedia DataRow2XMedia(DataRow dr)
        {
            // A null Poufny becomes false; all other columns are copied as returned.
            return new XMedia
            {
                sySlow = Kol.T(dr, "SySlow"), syKlucz = Kol.T(dr, "SyKlucz"), idMedia = Kol.T(dr, "IdMedia"), grMedia = Kol.T(dr, "GrMedia"),
                syMedia = Kol.T(dr, "SyMedia"), zawartosc = Kol.T(dr, "Zawartosc"), syKth = Kol.T(dr, "SyKth"), imie = Kol.T(dr, "Imie"),
                nazwisko = Kol.T(dr, "Nazwisko"), naMedia = Kol.T(dr, "NaMedia"), opis = Kol.T(dr, "Opis"), kategoriaM = Kol.T(dr, "KategoriaM"),
                stanowisko = Kol.T(dr, "Stanowisko"), operPoufny = Kol.T(dr, "OperPoufny"), poufny = Kol.B(dr, "Poufny") ?? false,
                nrBanku = Kol.T(dr, "NrBanku"), nrEwid = Kol.T(dr, "NrEwid"), nrUS = Kol.T(dr, "NrUS"), syPodm = Kol.T(dr, "SyPodm"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        static XMedia Pierwszy(DataTable dt) => dt.Rows.Count > 0 ? DataRow2XMedia(dt.Rows[0]) : null;

        /// <summary>Medium obiektu o numerze albo null</summary>
        public static XMedia DajObiekt(string sySlow, string syKlucz, int idMedia)
        {
            // The int number is sent as its decimal text to match the text IdMedia held in
            // objects.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKlucz = @1 and IdMedia = @2", Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(idMedia.ToString()))));
        }

        /// <summary>Medium obiektu o podanej zawartości albo null</summary>
        public static XMedia DajObiektSySlowSyKluczZawartosc(string sySlow, string syKlucz, string zawartosc)
        {
            // Returns the first matching entry in Kolejnosc order, or null when the object has no
            // entry with that exact content.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKlucz = @1 and Zawartosc = @2" + Kolejnosc, Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(zawartosc))));
        }

        /// <summary>Czy obiekt ma medium o tej zawartości</summary>
        public static bool CzyIstniejeZawartosc(string sySlow, string syKlucz, string zawartosc)
        {
            // Counts rows instead of loading them; any count above zero means the content is
            // already used by this object.
            return baza.PolDajInt("select count(*) from XMedia where SySlow = @0 and SyKlucz = @1 and Zawartosc = @2", Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(zawartosc))) > 0;
        }

        /// <summary>Media słownika o tej zawartości (u różnych obiektów) w tabeli XMedia zbioru; czy są</summary>
        public static bool CzyIstniejeZawartosc(string sySlow, string zawartosc, DataSet ds)
        {
            // Searches every object of the dictionary, not just one. The matching rows stay in ds
            // for the caller, and the result says whether table XMedia there has rows.
            baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and Zawartosc = @1" + Kolejnosc, "XMedia", ds, Par.L(Par.T(sySlow), Par.T(zawartosc)));
            return ds.Tables["XMedia"].Rows.Count > 0;
        }

        /// <summary>Następny numer medium obiektu (kontrahenta)</summary>
        public static string DajNumerXSlKth(string sySlow, string syKlucz)
        {
            // Non-numeric IdMedia values are ignored. For example, ids "1", "3" and "A" give "4",
            // and an object with no media gets "1".
            int max = 0;
            foreach (DataRow r in baza.PolDajDT_DA("select IdMedia from XMedia where SySlow = @0 and SyKlucz = @1", Par.L(Par.T(sySlow), Par.T(syKlucz))).Rows)
            {
                int n;
                if (int.TryParse(r["IdMedia"].ToString(), out n) && n > max) max = n;
            }
            return (max + 1).ToString();
        }

        /// <summary>Wszystkie e-maile (tabela XMedia zbioru)</summary>
        public static DataSet DajEmaile(DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " where" + Maile + Kolejnosc, "XMedia", ds);
        }

        /// <summary>E-maile obiektu (tabela XMedia zbioru)</summary>
        public static DataSet DajEmaileDlaSySlowSyKth(string sySlow, string syKlucz, DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKlucz = @1 and" + Maile + Kolejnosc, "XMedia", ds, Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>Wszystkie e-maile i telefony (tabela XMedia zbioru)</summary>
        public static DataSet DajEmaileTelefony(DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " where" + MaileTelefony + Kolejnosc, "XMedia", ds);
        }

        /// <summary>E-maile i telefony obiektu w tabeli o podanej nazwie zbioru</summary>
        public static DataSet DajEmaileTelefonyDlaSySlowSyKth(string sySlow, string syKlucz, DataSet ds, string tabela)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKlucz = @1 and" + MaileTelefony + Kolejnosc, tabela, ds, Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>E-maile obiektu (tabela XMedia zbioru)</summary>
        public static DataSet DajMaileSySlowSyKlucz(string sySlow, string syKlucz, DataSet ds)
        {
            return DajEmaileDlaSySlowSyKth(sySlow, syKlucz, ds);
        }

        /// <summary>Telefony obiektu (tabela XMedia zbioru)</summary>
        public static DataSet DajTelefonySySlowSyKlucz(string sySlow, string syKlucz, DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKlucz = @1 and" + Telefony + Kolejnosc, "XMedia", ds, Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>Wszystkie media obiektu (tabela XMedia zbioru), opisy bez wartości jako ""</summary>
        public static DataSet DajWszystkoSySlowSyKth(DataSet ds, string sySlow, string syKlucz)
        {
            return baza.PolDajDS_DA("select SySlow, SyKlucz, IdMedia, coalesce(GrMedia, '') as GrMedia, coalesce(SyMedia, '') as SyMedia, coalesce(Zawartosc, '') as Zawartosc, " +
                "SyKth, coalesce(Imie, '') as Imie, coalesce(Nazwisko, '') as Nazwisko, coalesce(NaMedia, '') as NaMedia, coalesce(Opis, '') as Opis, " +
                "coalesce(KategoriaM, '') as KategoriaM, coalesce(Stanowisko, '') as Stanowisko from XMedia where SySlow = @0 and SyKlucz = @1" + Kolejnosc,
                "XMedia", ds, Par.L(Par.T(sySlow), Par.T(syKlucz)));
        }

        /// <summary>Pierwszy e-mail obiektu ("" gdy brak)</summary>
        public static string DajAdresEmail(string sySlow, string syKlucz)
        {
            // Uses a fresh data set on each call. Returns the content of the first e-mail in
            // Kolejnosc order, or an empty string when there is none.
            DataTable dt = DajEmaileDlaSySlowSyKth(sySlow, syKlucz, new DataSet()).Tables["XMedia"];
            return dt.Rows.Count > 0 ? dt.Rows[0]["Zawartosc"].ToString() : "";
        }

        /// <summary>Pierwszy telefon stacjonarny (domowy) obiektu ("" gdy brak)</summary>
        /// <summary>Jak niżej, dla osoby kartoteki (klucz - numer ewidencyjny)</summary>
        public static string DajNumerTelefonuDom(string sySlow, int nrEwid) => DajNumerTelefonuDom(sySlow, nrEwid.ToString());

        /// <summary>
        /// The int evidence number is turned into its decimal text and used as the object key.
        /// </summary>
        public static string DajAdresEmail(string sySlow, int nrEwid) => DajAdresEmail(sySlow, nrEwid.ToString());

        public static string DajNumerTelefonuDom(string sySlow, string syKlucz)
        {
            // Reads only the stationary-phone group; a null result becomes an empty string.
            return baza.PolDajStr("select Zawartosc from XMedia where SySlow = @0 and SyKlucz = @1 and GrMedia = @2" + Kolejnosc,
                Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(CntrlXMediaInstal.GrMediaTelStacj))) ?? "";
        }

        public bool Dopisz()
        {
            // Oper and DataCzas are always the current login and time, whatever the object holds,
            // and upr is dereferenced here, so SetUprawnienia must have run. The caller supplies
            // idMedia, for example from DajNumerXSlKth. The method always returns true.
            baza.PolBezW("insert into XMedia (SySlow, SyKlucz, IdMedia, GrMedia, SyMedia, Zawartosc, SyKth, Imie, Nazwisko, NaMedia, Opis, KategoriaM, Stanowisko, " +
                "OperPoufny, Poufny, NrBanku, NrEwid, NrUS, SyPodm, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20)",
                Par.L(Par.T(sySlow), Par.T(syKlucz), Par.T(idMedia), Par.T(grMedia), Par.T(syMedia), Par.T(zawartosc), Par.T(syKth), Par.T(imie), Par.T(nazwisko),
                    Par.T(naMedia), Par.T(opis), Par.T(kategoriaM), Par.T(stanowisko), Par.T(operPoufny), Par.B(poufny), Par.T(nrBanku), Par.T(nrEwid), Par.T(nrUS),
                    Par.T(syPodm), Par.T(upr.Login), Par.Dt(DateTime.Now)));
            return true;
        }
    }
}
