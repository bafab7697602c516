/*
 * Reads family members of a person from XKOPRodzina, either one member by its three-part key or as
 * lists for insurance registration and deregistration. Both list methods share the select prefix
 * Osoby, append only their own date condition and ordering, and write the rows into table
 * "RetListaOsob" of the caller's DataSet. Each list row joins the member with its person in XKOP
 * and with that person's latest KPKUPiCUZUS record, so a person without such a record contributes
 * no rows. SetBaza must run first.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKP.Dziedzinowa
{
    /// <summary>
    /// Członkowie rodziny osoby kartoteki (tabela XKOPRodzina), klucz SySlow, NrEwid, LpCzR: dane osobowe, kod stopnia
    /// pokrewieństwa, utrzymanie i wspólne gospodarstwo ('T'/'N'), stopień niepełnosprawności, okres ubezpieczenia
    /// zdrowotnego przy osobie (DataUbezpOd - DataUbezpDo).
    /// </summary>
    [Infra.Formy.InitDb()]
    public class XKOPRodzina
    {
        public string sySlow;
        public int nrEwid;
        public int lpCzR;
        public string pesel = "";
        public string nIP = "";
        public string nazwisko = "";
        public string imie1 = "";
        public DateTime? dataUrodz;
        public string kodPokrew = "";
        public char czyUtrzymOsUbezp = 'N';
        public char czyWspGospDom = 'N';
        public char kodStNiepelnospr = '0';
        public DateTime? dataUbezpOd;
        public DateTime? dataUbezpDo;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Returns null when no row matches the key. The key columns are read with .Value and no
        /// fallback, while the flags fall back to 'N', the disability code to '0' and texts to "".
        /// </summary>
        public static XKOPRodzina DajObiekt(string sySlow, int nrEwid, int lpCzR)
        {
            DataTable dt = baza.PolDajDT_DA("select SySlow, NrEwid, LpCzR, Pesel, NIP, Nazwisko, Imie1, DataUrodz, KodPokrew, CzyUtrzymOsUbezp, CzyWspGospDom, " +
                "KodStNiepelnospr, DataUbezpOd, DataUbezpDo from XKOPRodzina where SySlow=@0 and NrEwid=@1 and LpCzR=@2", Par.L(Par.T(sySlow), Par.I(nrEwid), Par.I(lpCzR)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new XKOPRodzina
            {
                sySlow = Kol.T(r, "SySlow").Trim(), nrEwid = Kol.I(r, "NrEwid").Value, lpCzR = Kol.I(r, "LpCzR").Value,
                pesel = (Kol.T(r, "Pesel") ?? "").Trim(), nIP = (Kol.T(r, "NIP") ?? "").Trim(), nazwisko = (Kol.T(r, "Nazwisko") ?? "").Trim(),
                imie1 = (Kol.T(r, "Imie1") ?? "").Trim(), dataUrodz = Kol.Dt(r, "DataUrodz"), kodPokrew = (Kol.T(r, "KodPokrew") ?? "").Trim(),
                czyUtrzymOsUbezp = Kol.C(r, "CzyUtrzymOsUbezp") ?? 'N', czyWspGospDom = Kol.C(r, "CzyWspGospDom") ?? 'N',
                kodStNiepelnospr = Kol.C(r, "KodStNiepelnospr") ?? '0', dataUbezpOd = Kol.Dt(r, "DataUbezpOd"), dataUbezpDo = Kol.Dt(r, "DataUbezpDo")
            };
        }

        private const string Osoby = "select r.NrEwid, r.LpCzR, x.Nazwisko, x.Imie1, r.Nazwisko NazwiskoCzR, r.Imie1 ImieCzR, u.TypUmowy, u.NrUmowy, u.KodUbZUS, " +
            "u.OkresOd, u.OkresDo, u.StatusUb, r.DataUbezpOd, r.DataUbezpDo from XKOPRodzina r join XKOP x on x.SySlow=r.SySlow and x.NrEwid=r.NrEwid " +
            "join KPKUPiCUZUS u on u.NrEwid=r.NrEwid and u.OkresOd = (select max(u2.OkresOd) from KPKUPiCUZUS u2 where u2.NrEwid=r.NrEwid and u2.OkresOd<=@1) " +
            "where r.SySlow='XKP' and ";

        /// <summary>
        /// Członkowie rodziny do zgłoszenia (ZCNA): ubezpieczeni przy osobie od dnia z okresu od - do, gdy osoba ma wtedy
        /// tytuł ubezpieczenia; do tabeli "RetListaOsob" zbioru
        /// </summary>
        public static T DajRodzineDoZarejestrowania_ExportZus121<T>(T ds, DateTime dataOd, DateTime dataDo) where T : DataSet
        {
            // Example: dataOd is 1 March, dataDo is 31 March, the member is insured from 10 March,
            // and the person has records starting 1 January and 1 April. The 1 January record is
            // chosen, and if its OkresDo is 5 March the member is left out, because the title
            // ended before the insurance began.
            baza.PolDajDS_DA(Osoby + "r.DataUbezpOd between @0 and @1 and (u.OkresDo is null or u.OkresDo>=r.DataUbezpOd) " +
                "order by x.Nazwisko, x.Imie1, r.NrEwid, r.LpCzR", "RetListaOsob", ds, Par.L(Par.Dt(dataOd), Par.Dt(dataDo)));
            return ds;
        }

        /// <summary>Członkowie rodziny do wyrejestrowania (ZCNA): ich ubezpieczenie przy osobie skończyło się w okresie od - do</summary>
        public static T DajRodzineDoWyrejestrowania_ExportZus122<T>(T ds, DateTime dataOd, DateTime dataDo) where T : DataSet
        {
            // Only the end of insurance is tested here; the person's record is still matched as of
            // dataDo, with no OkresDo condition.
            baza.PolDajDS_DA(Osoby + "r.DataUbezpDo between @0 and @1 " +
                "order by x.Nazwisko, x.Imie1, r.NrEwid, r.LpCzR", "RetListaOsob", ds, Par.L(Par.Dt(dataOd), Par.Dt(dataDo)));
            return ds;
        }
    }
}
