/*
 * Keeps the history of checks of bank accounts against the VAT white list of taxpayers. Dopisz
 * stores one check, stamped with the operator and the moment of saving. DajWynikiDlaDaty reduces
 * one day's checks to the newest result for each NIP and account pair. DajWszystkoDlaFiltrow
 * builds a query with only the filters given, for browsing. SetBaza must run before any of these
 * methods. SetUprawnienia decides whether Oper is taken from the login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Wynik sprawdzenia konta na białej liście podatników VAT: wyniki usługi (ZGODNE, NIEZGODNE, NIEZNANY, blad,
    /// nieistnieja, dynamiczna, wykaz, puste, nieznany) i stany nadawane w programie (brak — nie sprawdzano, NieDotyczy — nie sprawdza się)
    /// </summary>
    public enum XBialeKontaRaportKodEnum
    {
        ZGODNE,
        NIEZGODNE,
        NIEZNANY,
        NieDotyczy,
        brak,
        blad,
        nieistnieja,
        nieznany,
        puste,
        dynamiczna,
        wykaz
    }

    /// <summary>Wynik sprawdzenia pary NIP — konto</summary>
    public class XBialeKontaKontoWynik
    {
        public string Nip { get; set; }
        public string KontoBankowe { get; set; }
        public string WynikSprawdzenia { get; set; }
    }

    /// <summary>Historia sprawdzeń kont na białej liście (tabela XBialeKontaRaport): na dzień, NIP, konto, wynik, kontrahent</summary>
    [InitDb, InitUpr]
    public class XBialeKontaRaport
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int id;
        public DateTime data;
        public string nip;
        public string kontoBankowe;
        public string wynikSprawdzenia;
        public DateTime dataSprawdzenia;
        public string sySlow;
        public string syKth;
        public string oper;
        public DateTime dataCzas;

        public XBialeKontaRaport(int id, DateTime data, string nip, string kontoBankowe, string wynikSprawdzenia, DateTime dataSprawdzenia,
            string sySlow, string syKth, string oper, DateTime dataCzas)
        {
            this.id = id;
            this.data = data;
            this.nip = nip;
            this.kontoBankowe = kontoBankowe;
            this.wynikSprawdzenia = wynikSprawdzenia;
            this.dataSprawdzenia = dataSprawdzenia;
            this.sySlow = sySlow;
            this.syKth = syKth;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>Dopisuje sprawdzenie (Id nadaje baza)</summary>
        public void Dopisz()
        {
            // Id is left to the database and the day is stored without its time. Oper is the
            // logged-in user when permissions were set, and otherwise the object's oper field.
            // DataCzas is always the moment of saving, not the dataCzas field.
            baza.PolBezW("insert into XBialeKontaRaport (Data, NIP, KontoBankowe, WynikSprawdzenia, DataSprawdzenia, SySlow, SyKth, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                Par.L(Par.Dt(data.Date), Par.T(nip), Par.T(kontoBankowe), Par.T(wynikSprawdzenia), Par.Dt(dataSprawdzenia), Par.T(sySlow), Par.T(syKth),
                    Par.T(upr?.Login ?? oper), Par.Dt(DateTime.Now)));
        }

        /// <summary>Ostatni wynik każdej pary NIP — konto sprawdzonej na dany dzień</summary>
        public static XBialeKontaKontoWynik[] DajWynikiDlaDaty(DateTime data)
        {
            // Sorting newest first makes the first row of each group the latest check, because
            // GroupBy keeps the source order inside a group. Example: a pair checked at 10:00 as
            // NIEZGODNE and at 12:00 as ZGODNE gives ZGODNE. When two checks have equal times, the
            // higher Id wins.
            DataTable dt = baza.PolDajDT_DA("select NIP, KontoBankowe, WynikSprawdzenia from XBialeKontaRaport where Data = @0 order by DataSprawdzenia desc, Id desc",
                Par.Dt(data.Date));
            return dt.Rows.Cast<DataRow>()
                .Select(r => new XBialeKontaKontoWynik { Nip = Kol.T(r, "NIP"), KontoBankowe = Kol.T(r, "KontoBankowe"), WynikSprawdzenia = Kol.T(r, "WynikSprawdzenia") })
                .GroupBy(w => new { w.Nip, w.KontoBankowe }).Select(g => g.First()).ToArray();
        }

        /// <summary>Sprawdzenia wg filtrów (pusty filtr nie ogranicza), dopisane do tabeli XBialeKontaRaport zbioru</summary>
        public static void DajWszystkoDlaFiltrow(string sySlow, string syKth, string nip, string konto, DateTime? dataOd, DateTime? dataDo, DSXBialeKontaRaport ds)
        {
            // "where 1 = 1" lets every optional condition be appended with " and", whether or not
            // an earlier condition exists.
            StringBuilder sql = new StringBuilder("select Data, NIP, KontoBankowe, WynikSprawdzenia, DataSprawdzenia, SySlow, SyKth, Oper, DataCzas from XBialeKontaRaport where 1 = 1");
            List<object[]> parametry = new List<object[]>();
            // Each placeholder takes the list count before its value is added, so the numbers
            // follow the order of the conditions used. Example: with only nip and dataOd given,
            // this yields "and NIP = @0 and Data >= @1".
            Action<string, object[]> warunek = (kolumna, p) => { sql.Append(" and ").Append(kolumna).Append(" @").Append(parametry.Count); parametry.Add(p); };
            if (!string.IsNullOrEmpty(sySlow)) warunek("SySlow =", Par.T(sySlow));
            if (!string.IsNullOrEmpty(syKth)) warunek("SyKth =", Par.T(syKth));
            if (!string.IsNullOrEmpty(nip)) warunek("NIP =", Par.T(nip));
            if (!string.IsNullOrEmpty(konto)) warunek("KontoBankowe =", Par.T(konto));
            // Both date bounds compare whole days and are inclusive.
            if (dataOd.HasValue) warunek("Data >=", Par.Dt(dataOd.Value.Date));
            if (dataDo.HasValue) warunek("Data <=", Par.Dt(dataDo.Value.Date));
            sql.Append(" order by Data, NIP, KontoBankowe, DataSprawdzenia");
            baza.PolDajDS_DA(sql.ToString(), "XBialeKontaRaport", ds, Par.L(parametry.ToArray()));
        }
    }
}
