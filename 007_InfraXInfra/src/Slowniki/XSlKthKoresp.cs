/*
 * Manages the numbered correspondence addresses of a contractor in the XSlKthKoresp table, keyed
 * by dictionary, contractor symbol and NrKol. The three lookups (by group, by number and for the
 * default address) all return the first row through Pierwszy, ordered by NrKol wherever several
 * rows can match. A new address takes its number from DajNrKolejny before Dopisz, and all writes
 * share Parametry. SetBaza and SetUprawnienia must be called first, because queries use the static
 * baza and writes read upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Adresy korespondencyjne kontrahenta (tabela XSlKthKoresp), klucz: kontrahent i numer kolejny; grupa (np. "Adres dostawy"),
    /// czy domyślny, nazwy i adres jak w XSlKth
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKthKoresp
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string sySlow;
        public string syKth;
        public int nrKol;
        public string grupa;
        public bool domyslny;
        public string naSkrKth;
        public string naKth1;
        public string nakth2;
        public string naKth3;
        public string naKth4;
        public string naKth5;
        public string naKth6;
        public string syKraj;
        public string kodPoczt;
        public int? idPocztaMiejsc;
        public int? idMiejscowosc;
        public string ulica;
        public string nrDomu;
        public string nrLokalu;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SySlow, SyKth, NrKol, Grupa, Domyslny, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6, SyKraj, KodPoczt, " +
            "IdPocztaMiejsc, IdMiejscowosc, Ulica, NrDomu, NrLokalu, Oper, DataCzas from XSlKthKoresp";

        static XSlKthKoresp Pierwszy(DataTable dt)
        {
            // No row gives null. Otherwise a null NrKol becomes 0 and a null Domyslny becomes
            // false.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlKthKoresp
            {
                sySlow = Kol.T(dr, "SySlow"), syKth = Kol.T(dr, "SyKth"), nrKol = Kol.I(dr, "NrKol") ?? 0, grupa = Kol.T(dr, "Grupa"),
                domyslny = Kol.B(dr, "Domyslny") ?? false, naSkrKth = Kol.T(dr, "NaSkrKth"), naKth1 = Kol.T(dr, "NaKth1"), nakth2 = Kol.T(dr, "NaKth2"),
                naKth3 = Kol.T(dr, "NaKth3"), naKth4 = Kol.T(dr, "NaKth4"), naKth5 = Kol.T(dr, "NaKth5"), naKth6 = Kol.T(dr, "NaKth6"),
                syKraj = Kol.T(dr, "SyKraj"), kodPoczt = Kol.T(dr, "KodPoczt"), idPocztaMiejsc = Kol.I(dr, "IdPocztaMiejsc"),
                idMiejscowosc = Kol.I(dr, "IdMiejscowosc"), ulica = Kol.T(dr, "Ulica"), nrDomu = Kol.T(dr, "NrDomu"), nrLokalu = Kol.T(dr, "NrLokalu"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        /// <summary>Adres kontrahenta z grupy (pierwszy wg numeru) albo null</summary>
        public static XSlKthKoresp DajObiekt(string sySlow, string syKth, string grupa)
        {
            // A contractor may have several addresses in one group, and the one with the lowest
            // number is returned.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1 and Grupa = @2 order by NrKol", Par.L(Par.T(sySlow), Par.T(syKth), Par.T(grupa))));
        }

        /// <summary>Adres kontrahenta o numerze albo null</summary>
        public static XSlKthKoresp DajObiekt(string sySlow, string syKth, int nrKol)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1 and NrKol = @2", Par.L(Par.T(sySlow), Par.T(syKth), Par.I(nrKol))));
        }

        /// <summary>Domyślny adres kontrahenta (pierwszy wg numeru) albo null</summary>
        public static XSlKthKoresp DajObiektDomyslny(string sySlow, string syKth)
        {
            // When more than one address is marked as default, the one with the lowest NrKol is
            // returned.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1 and Domyslny = true order by NrKol", Par.L(Par.T(sySlow), Par.T(syKth))));
        }

        /// <summary>Następny numer adresu kontrahenta</summary>
        public static int DajNrKolejny(string sySlow, string syKth)
        {
            // Returns the highest number plus one. With numbers 1, 2 and 5 the result is 6, and
            // with no address yet, coalesce turns the null maximum into 0, giving 1. Gaps below
            // the maximum are never filled.
            return baza.PolDajInt("select coalesce(max(NrKol), 0) + 1 from XSlKthKoresp where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth)));
        }

        /// <summary>Adresy korespondencyjne kontrahenta do tabeli "Koresp" zbioru dokumentów: SySlow, SyKth, NrKol, Adres</summary>
        public static DataSet DajWszystkoSymbolAdresFrmDokumenty(string syKth, string sySlow, DataSet ds)
        {
            // The arguments come as syKth then sySlow, the reverse of the other methods, yet
            // sySlow still binds to @0. Adres joins NaKth1, KodPoczt, Ulica and NrDomu with single
            // spaces after turning nulls into empty text, and ltrim removes leading spaces. For
            // example, NaKth1 null, KodPoczt "00-001", Ulica "Polna" and NrDomu "5" give "00-001
            // Polna 5".
            return baza.PolDajDS_DA("select SySlow, SyKth, NrKol, ltrim(coalesce(NaKth1, '') + ' ' + coalesce(KodPoczt, '') + ' ' + coalesce(Ulica, '') + ' ' + coalesce(NrDomu, '')) as Adres" +
                " from XSlKthKoresp where SySlow = @0 and SyKth = @1 order by NrKol", "Koresp", ds, Par.L(Par.T(sySlow), Par.T(syKth)));
        }

        object[] Parametry()
        {
            // Yields twenty-one values in column order @0 … @20. Oper always takes the current
            // login and DataCzas the local clock, so the oper and dataCzas fields are not written.
            return Par.L(Par.T(sySlow), Par.T(syKth), Par.I(nrKol), Par.T(grupa), Par.B(domyslny), Par.T(naSkrKth), Par.T(naKth1), Par.T(nakth2), Par.T(naKth3),
                Par.T(naKth4), Par.T(naKth5), Par.T(naKth6), Par.T(syKraj), Par.T(kodPoczt), Par.I(idPocztaMiejsc), Par.I(idMiejscowosc), Par.T(ulica),
                Par.T(nrDomu), Par.T(nrLokalu), Par.T(upr.Login), Par.Dt(DateTime.Now));
        }

        public bool Dopisz()
        {
            // nrKol is written exactly as given, so the caller must set it first, for example from
            // DajNrKolejny.
            baza.PolBezW("insert into XSlKthKoresp (SySlow, SyKth, NrKol, Grupa, Domyslny, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6, SyKraj, KodPoczt, " +
                "IdPocztaMiejsc, IdMiejscowosc, Ulica, NrDomu, NrLokalu, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // SySlow, SyKth and NrKol form the key in the where clause, and every other column,
            // Domyslny included, is overwritten from the object.
            baza.PolBezW("update XSlKthKoresp set Grupa = @3, Domyslny = @4, NaSkrKth = @5, NaKth1 = @6, NaKth2 = @7, NaKth3 = @8, NaKth4 = @9, NaKth5 = @10, NaKth6 = @11, " +
                "SyKraj = @12, KodPoczt = @13, IdPocztaMiejsc = @14, IdMiejscowosc = @15, Ulica = @16, NrDomu = @17, NrLokalu = @18, Oper = @19, DataCzas = @20 " +
                "where SySlow = @0 and SyKth = @1 and NrKol = @2", Parametry());
            return true;
        }
    }
}
