/*
 * Keeps the e-ZLA certificates read from the file in KPImportZLA: it checks whether a certificate
 * with a given key exists, lists certificates by registration status, maps rows to objects and
 * inserts new ones. Registration status is decided in SQL by WarunekStatusu from the certificate's
 * rows in KPImportZLAUmowy, and KPImportZLAUmowy reuses that condition and Parametry. The static
 * baza and upr must be set through SetBaza and SetUprawnienia before any database call, because
 * the methods dereference them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Zaświadczenie lekarskie e-ZLA pobrane z pliku ZUS (tabela KPImportZLA), klucz Seria, Numer, Pesel; NrEwid osoby,
    /// a gdy jej nie rozpoznano - NrBledu i TrescBledu. Kody literowe choroby w Kodch1..Kodch4.
    /// Zarejestrowane: każda jego umowa (KPImportZLAUmowy) ma już absencję.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPImportZLA
    {
        public string seria, numer, pesel, imie, nazwisko, ubezpieczony, paszport;
        public DateTime? dataUrodz;
        public string kodPoczt, miejscowosc, ulica, nrDomu, nrLokalu;
        public DateTime? odDnia, doDnia, szpiOdDnia, szpiDoDnia;
        public char? wskazanie;
        public string kodch1, kodch2, kodch3, kodch4, nrStatCh, pokrew;
        public DateTime? dataUrodzCzR;
        public string rodzIdPlatnika, idPlatnika, przychNazwa, przychKodPoczt, przychMiasto, przychUlica, przychNrDomu, przychNrLokalu;
        public int? nrLekarza;
        public string imieLekarza, nazwiskoLekarza;
        public DateTime? dataWystawienia;
        public string operPobiera;
        public DateTime? dataPobrania;
        public int? nrEwid, nrBledu;
        public string trescBledu;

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

        private const string Kolumny = "Seria, Numer, Pesel, Imie, Nazwisko, Ubezpieczony, Paszport, DataUrodz, KodPoczt, Miejscowosc, Ulica, NrDomu, NrLokalu, OdDnia, DoDnia, SzpiOdDnia, SzpiDoDnia, Wskazanie, Kodch1, Kodch2, Kodch3, Kodch4, NrStatCh, Pokrew, DataUrodzCzR, RodzIdPlatnika, IdPlatnika, PrzychNazwa, PrzychKodPoczt, PrzychMiasto, PrzychUlica, PrzychNrDomu, PrzychNrLokalu, NrLekarza, ImieLekarza, NazwiskoLekarza, DataWystawienia, OperPobiera, DataPobrania, NrEwid, NrBledu, TrescBledu";

        public static bool CzyIstnieje(string seria, string numer, string pesel)
        {
            // A null key part is sent as ""; Math.Max keeps the passed size at least 1, so an
            // empty value still goes out with size 1. The certificate exists when the count is
            // above zero.
            return baza.PolDajInt("select count(*) from KPImportZLA where Seria=@0 and Numer=@1 and Pesel=@2",
                seria ?? "", DbType.AnsiString, Math.Max((seria ?? "").Length, 1), numer ?? "", DbType.AnsiString, Math.Max((numer ?? "").Length, 1),
                pesel ?? "", DbType.AnsiString, Math.Max((pesel ?? "").Length, 1)) > 0;
        }

        /// <summary>
        /// Zaświadczenia do tabeli KPImportZLA (bez kolumn wyliczanych Cust…); czyZarejestrowane: true - tylko
        /// zarejestrowane, false - tylko te, którym brak absencji, null - wszystkie
        /// </summary>
        public static DataSet DajWszystkoStatusZarejestrowane(DataSet ds, bool? czyZarejestrowane)
        {
            // The query names the table Z, because WarunekStatusu refers to Z.Seria, Z.Numer and
            // Z.Pesel; rows come out ordered by OdDnia, Nazwisko and Imie and are returned in the
            // same dataset.
            baza.PolDajDS_DA("select " + Kolumny + " from KPImportZLA Z where " + WarunekStatusu(czyZarejestrowane) + " order by OdDnia, Nazwisko, Imie", "KPImportZLA", ds);
            return ds;
        }

        /// <summary>Warunek zaświadczenia Z o statusie rejestracji (null - każde)</summary>
        internal static string WarunekStatusu(bool? czyZarejestrowane)
        {
            const string brakAbsencji = "exists (select 1 from KPImportZLAUmowy U where U.Seria=Z.Seria and U.Numer=Z.Numer and U.Pesel=Z.Pesel and U.NrAbsencji is null)";
            const string saUmowy = "exists (select 1 from KPImportZLAUmowy U where U.Seria=Z.Seria and U.Numer=Z.Numer and U.Pesel=Z.Pesel)";
            // Registered means at least one contract row exists and none of them lacks NrAbsencji;
            // false takes the exact negation. Example: a certificate with two contracts, one with
            // NrAbsencji 15 and one with null, is not registered, and a certificate with no
            // contract rows at all is listed under false as well.
            if (czyZarejestrowane == null) return "1=1";
            return czyZarejestrowane.Value ? saUmowy + " and not " + brakAbsencji : "not (" + saUmowy + " and not " + brakAbsencji + ")";
        }

        public static KPImportZLA DataRow2KPImportZLA(DataRow r)
        {
            KPImportZLA z = new KPImportZLA();
            z.seria = T(r, "Seria"); z.numer = T(r, "Numer"); z.pesel = T(r, "Pesel"); z.imie = T(r, "Imie"); z.nazwisko = T(r, "Nazwisko");
            z.ubezpieczony = T(r, "Ubezpieczony"); z.paszport = T(r, "Paszport"); z.dataUrodz = D(r, "DataUrodz");
            z.kodPoczt = T(r, "KodPoczt"); z.miejscowosc = T(r, "Miejscowosc"); z.ulica = T(r, "Ulica"); z.nrDomu = T(r, "NrDomu"); z.nrLokalu = T(r, "NrLokalu");
            z.odDnia = D(r, "OdDnia"); z.doDnia = D(r, "DoDnia"); z.szpiOdDnia = D(r, "SzpiOdDnia"); z.szpiDoDnia = D(r, "SzpiDoDnia");
            // Wskazanie is kept as its first character only; a missing, null or empty value gives
            // null.
            string w = T(r, "Wskazanie");
            z.wskazanie = string.IsNullOrEmpty(w) ? (char?)null : w[0];
            // kody literowe choroby: z pliku w jednym polu (Kodych), w bazie po jednym w Kodch1..Kodch4
            string[] kody = (T(r, "Kodych") ?? "").Where(char.IsLetter).Select(c => c.ToString()).ToArray();
            z.kodch1 = kody.Length > 0 ? kody[0] : T(r, "Kodch1") ?? "";
            z.kodch2 = kody.Length > 1 ? kody[1] : kody.Length > 0 ? "" : T(r, "Kodch2") ?? "";
            z.kodch3 = kody.Length > 2 ? kody[2] : kody.Length > 0 ? "" : T(r, "Kodch3") ?? "";
            z.kodch4 = kody.Length > 3 ? kody[3] : kody.Length > 0 ? "" : T(r, "Kodch4") ?? "";
            z.nrStatCh = T(r, "NrStatCh"); z.pokrew = T(r, "Pokrew"); z.dataUrodzCzR = D(r, "DataUrodzCzR");
            z.rodzIdPlatnika = T(r, "RodzIdPlatnika"); z.idPlatnika = T(r, "IdPlatnika"); z.przychNazwa = T(r, "PrzychNazwa");
            z.przychKodPoczt = T(r, "PrzychKodPoczt"); z.przychMiasto = T(r, "PrzychMiasto"); z.przychUlica = T(r, "PrzychUlica");
            z.przychNrDomu = T(r, "PrzychNrDomu"); z.przychNrLokalu = T(r, "PrzychNrLokalu"); z.nrLekarza = I(r, "NrLekarza");
            z.imieLekarza = T(r, "ImieLekarza"); z.nazwiskoLekarza = T(r, "NazwiskoLekarza"); z.dataWystawienia = D(r, "DataWystawienia");
            z.operPobiera = T(r, "OperPobiera"); z.dataPobrania = D(r, "DataPobrania"); z.nrEwid = I(r, "NrEwid"); z.nrBledu = I(r, "NrBledu");
            z.trescBledu = T(r, "TrescBledu");
            return z;
        }

        /// <summary>
        /// The helpers accept a row that lacks a column: a missing column and a null value both
        /// give null, so the same mapping serves rows from the file and from the table.
        /// </summary>
        static bool Jest(DataRow r, string k) => r.Table.Columns.Contains(k) && !r.IsNull(k);
        /// <summary>
        /// Text is not trimmed, unlike the T helper in KPKHP.DataRow2KPKHP.
        /// </summary>
        static string T(DataRow r, string k) => Jest(r, k) ? r[k].ToString() : null;
        /// <summary>
        /// Convert.ToDateTime and Convert.ToInt32 throw when the value cannot be converted, for
        /// example a text column that holds no date.
        /// </summary>
        static DateTime? D(DataRow r, string k) => Jest(r, k) ? Convert.ToDateTime(r[k]) : (DateTime?)null;
        static int? I(DataRow r, string k) => Jest(r, k) ? Convert.ToInt32(r[k]) : (int?)null;

        public bool Dopisz()
        {
            // kolumny tekstowe i numer lekarza są w bazie wymagane: brak wartości to "" i 0
            object[] wartosci = { seria, numer, pesel, imie ?? "", nazwisko ?? "", ubezpieczony ?? "", paszport ?? "", dataUrodz, kodPoczt ?? "", miejscowosc ?? "",
                ulica ?? "", nrDomu ?? "", nrLokalu ?? "", odDnia, doDnia, szpiOdDnia, szpiDoDnia, (object)wskazanie ?? "", kodch1 ?? "", kodch2 ?? "", kodch3 ?? "",
                kodch4 ?? "", nrStatCh ?? "", pokrew ?? "", dataUrodzCzR, rodzIdPlatnika ?? "", idPlatnika ?? "", przychNazwa ?? "", przychKodPoczt ?? "",
                przychMiasto ?? "", przychUlica ?? "", przychNrDomu ?? "", przychNrLokalu ?? "", nrLekarza ?? 0, imieLekarza ?? "", nazwiskoLekarza ?? "",
                dataWystawienia, upr.Login, dataPobrania ?? DateTime.Now, nrEwid, nrBledu, trescBledu };
            baza.PolBezW("insert into KPImportZLA (" + Kolumny + ") values (" + string.Join(", ", wartosci.Select((w, i) => "@" + i)) + ")", Parametry(wartosci));
            return true;
        }

        /// <summary>Trójki parametrów (wartość, typ, rozmiar) dla wartości pól</summary>
        internal static object[] Parametry(object[] wartosci)
        {
            // Each value adds three entries in a row: value, DbType and size.
            List<object> p = new List<object>();
            foreach (object w in wartosci)
            {
                // A char becomes a one-letter string and null becomes DBNull. Example: 'X' gives
                // ("X", AnsiString, 1), 7 gives (7, Int32, 8), null gives (DBNull, Object, 8) and
                // "" gives ("", AnsiString, 1).
                object v = w is char ? w.ToString() : w ?? DBNull.Value;
                // Only DateTime, int and bool get their own DbType; a value of any other type is
                // sent as AnsiString.
                DbType typ = v == DBNull.Value ? DbType.Object : v is DateTime ? DbType.DateTime : v is int ? DbType.Int32 : v is bool ? DbType.Boolean : DbType.AnsiString;
                p.Add(v); p.Add(typ); p.Add(v is string ? Math.Max(((string)v).Length, 1) : 8);
            }
            return p.ToArray();
        }
    }
}
