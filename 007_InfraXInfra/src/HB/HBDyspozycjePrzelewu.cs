/*
 * Keeps payment orders (dyspozycje) and the FK settlement items they pay. HBDyspozycjePrzelewu
 * maps every column of its table to a field: inserts and updates share one parameter list from
 * Wartosci, and rows come back through DataRow2HBDyspozycjePrzelewu. Order numbers and dispatch
 * numbers are the current maximum plus one. The dispatch number is written to the row at once, so
 * later queries count it. HBPozycjePrzelewu links one order to the full key of a settlement entry,
 * and both classes need SetBaza and SetUprawnienia called first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dyspozycja przelewu (tabela HBDyspozycjePrzelewu), klucz: okres, system źródłowy (NHB ręczne, NFK z rozrachunków FK,
    /// NKP z płac) i numer przelewu w systemie. Status false: czeka na przekazanie do banku; true: przekazana w wysyłce
    /// NrWysylki (numerowanej w okresie dla konta nadawcy).
    /// </summary>
    [InitDb, InitUpr]
    public class HBDyspozycjePrzelewu
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string system;
        public int? nrPrzelewu;
        public string sySlow;
        public string syKth;
        public string kontoNasze;
        public string bankNasz;
        public string kontoKth;
        public string kthBank;
        public decimal? kwota;
        public decimal? kwotaNetto;
        public decimal? kwotaVAT;
        public decimal? kwotaReal;
        public bool? wskSP;
        public bool? wskFK;
        public DateTime? terminZaplaty;
        public string tytulem;
        public string nrDokumentu;
        public string klasyfikBudzet;
        public bool? status;
        public bool? skopiowany;
        public bool? kontoBledne;
        public DateTime? dataWyst;
        public string operDysp;
        public DateTime? dataCzasDysp;
        public int? nrWysylki;
        public string operWysylki;
        public DateTime? dataCzasWysylki;
        public string kodProgWys;

        const string Kolumny = "select OkresO, System, NrPrzelewu, SySlow, SyKth, KontoNasze, BankNasz, KontoKth, KthBank, Kwota, KwotaNetto, KwotaVAT, " +
            "KwotaReal, WskSP, WskFK, TerminZaplaty, Tytulem, NrDokumentu, KlasyfikBudzet, Status, Skopiowany, KontoBledne, DataWyst, OperDysp, " +
            "DataCzasDysp, NrWysylki, OperWysylki, DataCzasWysylki, KodProgWys from HBDyspozycjePrzelewu";

        object[] Wartosci()
        {
            return Par.L(Par.S(okresO), Par.T(system), Par.I(nrPrzelewu), Par.T(sySlow), Par.T(syKth), Par.T(kontoNasze), Par.T(bankNasz), Par.T(kontoKth),
                Par.T(kthBank), Par.D(kwota), Par.D(kwotaNetto), Par.D(kwotaVAT), Par.D(kwotaReal), Par.B(wskSP), Par.B(wskFK), Par.Dt(terminZaplaty),
                Par.T(tytulem), Par.T(nrDokumentu), Par.T(klasyfikBudzet), Par.B(status), Par.B(skopiowany), Par.B(kontoBledne), Par.Dt(dataWyst),
                Par.T(operDysp), Par.Dt(dataCzasDysp), Par.I(nrWysylki), Par.T(operWysylki), Par.Dt(dataCzasWysylki), Par.T(kodProgWys));
        }

        public void Dopisz()
        {
            baza.PolBezW("insert into HBDyspozycjePrzelewu (OkresO, System, NrPrzelewu, SySlow, SyKth, KontoNasze, BankNasz, KontoKth, KthBank, Kwota, " +
                "KwotaNetto, KwotaVAT, KwotaReal, WskSP, WskFK, TerminZaplaty, Tytulem, NrDokumentu, KlasyfikBudzet, Status, Skopiowany, KontoBledne, " +
                "DataWyst, OperDysp, DataCzasDysp, NrWysylki, OperWysylki, DataCzasWysylki, KodProgWys) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, " +
                "@10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28)", Wartosci());
        }

        public void Modyfikuj()
        {
            // The where clause reuses @0..@2, the same values that are written to OkresO, System
            // and NrPrzelewu, so Modyfikuj cannot change the key. An object whose key fields were
            // altered updates the row under the new key, if one exists, and not its old row.
            baza.PolBezW("update HBDyspozycjePrzelewu set OkresO = @0, System = @1, NrPrzelewu = @2, SySlow = @3, SyKth = @4, KontoNasze = @5, BankNasz = @6, " +
                "KontoKth = @7, KthBank = @8, Kwota = @9, KwotaNetto = @10, KwotaVAT = @11, KwotaReal = @12, WskSP = @13, WskFK = @14, TerminZaplaty = @15, " +
                "Tytulem = @16, NrDokumentu = @17, KlasyfikBudzet = @18, Status = @19, Skopiowany = @20, KontoBledne = @21, DataWyst = @22, OperDysp = @23, " +
                "DataCzasDysp = @24, NrWysylki = @25, OperWysylki = @26, DataCzasWysylki = @27, KodProgWys = @28 " +
                "where OkresO = @0 and System = @1 and NrPrzelewu = @2", Wartosci());
        }

        public void Usun()
        {
            // Deletes by the three-part key only; the other fields of the object are not compared.
            baza.PolBezW("delete from HBDyspozycjePrzelewu where OkresO = @0 and System = @1 and NrPrzelewu = @2",
                Par.L(Par.S(okresO), Par.T(system), Par.I(nrPrzelewu)));
        }

        public static HBDyspozycjePrzelewu DataRow2HBDyspozycjePrzelewu(DataRow dr)
        {
            return new HBDyspozycjePrzelewu
            {
                okresO = Kol.I(dr, "OkresO"), system = Kol.T(dr, "System"), nrPrzelewu = Kol.I(dr, "NrPrzelewu"), sySlow = Kol.T(dr, "SySlow"),
                syKth = Kol.T(dr, "SyKth"), kontoNasze = Kol.T(dr, "KontoNasze"), bankNasz = Kol.T(dr, "BankNasz"), kontoKth = Kol.T(dr, "KontoKth"),
                kthBank = Kol.T(dr, "KthBank"), kwota = Kol.D(dr, "Kwota"), kwotaNetto = Kol.D(dr, "KwotaNetto"), kwotaVAT = Kol.D(dr, "KwotaVAT"),
                kwotaReal = Kol.D(dr, "KwotaReal"), wskSP = Kol.B(dr, "WskSP"), wskFK = Kol.B(dr, "WskFK"), terminZaplaty = Kol.Dt(dr, "TerminZaplaty"),
                tytulem = Kol.T(dr, "Tytulem"), nrDokumentu = Kol.T(dr, "NrDokumentu"), klasyfikBudzet = Kol.T(dr, "KlasyfikBudzet"),
                status = Kol.B(dr, "Status"), skopiowany = Kol.B(dr, "Skopiowany"), kontoBledne = Kol.B(dr, "KontoBledne"), dataWyst = Kol.Dt(dr, "DataWyst"),
                operDysp = Kol.T(dr, "OperDysp"), dataCzasDysp = Kol.Dt(dr, "DataCzasDysp"), nrWysylki = Kol.I(dr, "NrWysylki"),
                operWysylki = Kol.T(dr, "OperWysylki"), dataCzasWysylki = Kol.Dt(dr, "DataCzasWysylki"), kodProgWys = Kol.T(dr, "KodProgWys")
            };
        }

        /// <summary>Kopia dyspozycji (bez numeru: dopisanie nada nowy)</summary>
        public static HBDyspozycjePrzelewu Klonuj(HBDyspozycjePrzelewu hbd)
        {
            // MemberwiseClone gives a copy whose fields are independent of the source, since every
            // field is a value type or a string.
            HBDyspozycjePrzelewu kopia = (HBDyspozycjePrzelewu)hbd.MemberwiseClone();
            // Clearing the number keeps the copy from carrying the source's key.
            kopia.nrPrzelewu = null;
            return kopia;
        }

        public static HBDyspozycjePrzelewu DajObiekt(int okresO, string system, int nrPrzelewu)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and System = @1 and NrPrzelewu = @2",
                Par.L(Par.S(okresO), Par.T(system), Par.I(nrPrzelewu)));
            // Only the first matching row is read; no match gives null.
            return dt.Rows.Count == 0 ? null : DataRow2HBDyspozycjePrzelewu(dt.Rows[0]);
        }

        /// <summary>Dyspozycje konta nadawcy czekające na przekazanie (wszystkich okresów) do tabeli "HBDyspozycjePrzelewu"</summary>
        public static DataSet DajNieprzekazane(string kontoNasze, DataSet ds, List<string> lstZaznacz)
        {
            // Status = false selects orders still waiting. OkresO is not filtered, so waiting
            // orders of every period appear, earliest due date first.
            return baza.PolDajDS_DA(Kolumny + " where KontoNasze = @0 and Status = false order by TerminZaplaty, System, NrPrzelewu",
                "HBDyspozycjePrzelewu", ds, Par.L(Par.T(kontoNasze)));
        }

        /// <summary>Dyspozycje przekazane do banku w okresie do tabeli "HBDyspozycjePrzelewu"</summary>
        public static DataSet DajWszystkoPrzegladDyspozycji(int okresO, DataSet ds)
        {
            // Only the dispatched orders of the period, grouped by our account and then by
            // dispatch number, which is how NrWysylki is numbered.
            return baza.PolDajDS_DA(Kolumny + " where OkresO = @0 and Status = true order by KontoNasze, NrWysylki, System, NrPrzelewu",
                "HBDyspozycjePrzelewu", ds, Par.L(Par.S(okresO)));
        }

        /// <summary>Kolejny numer przelewu systemu w okresie</summary>
        public static int DajNrKolejnyPrzelewu(int okresO, string system)
        {
            // coalesce turns an empty set into 0, so the first order of a system in a period gets
            // 1; if the highest number is 7, the result is 8. Each period and system has its own
            // sequence.
            return baza.PolDajInt("select coalesce(max(NrPrzelewu), 0) + 1 from HBDyspozycjePrzelewu where OkresO = @0 and System = @1",
                Par.L(Par.S(okresO), Par.T(system)));
        }

        /// <summary>
        /// Kolejny numer wysyłki konta nadawcy w okresie; zapisany od razu w podanej dyspozycji, aby nikt inny go nie wziął
        /// (UstawNrWysylki przywraca dawny, gdy eksport się nie uda).
        /// </summary>
        public static int DajNrKolejnyWysylkiZRezerwacja(int okresO, string system, int nrPrzelewu)
        {
            // Requires an existing order, because its KontoNasze decides which dispatch sequence
            // is used.
            HBDyspozycjePrzelewu hbd = DajObiekt(okresO, system, nrPrzelewu);
            // The sequence spans all systems of the period for one sender account. For example, if
            // orders of that account already carry dispatch numbers up to 4, this gives 5.
            int nr = baza.PolDajInt("select coalesce(max(NrWysylki), 0) + 1 from HBDyspozycjePrzelewu where OkresO = @0 and KontoNasze = @1",
                Par.L(Par.S(okresO), Par.T(hbd.kontoNasze)));
            // Writing the number now lets the next max query see it, so a second call for the same
            // account gets 6, not 5 again.
            UstawNrWysylki(okresO, system, nrPrzelewu, nr);
            return nr;
        }

        public static void UstawNrWysylki(int okresO, string system, int nrPrzelewu, int nrWysylki)
        {
            // @3 is the fourth entry of the list, after the three key parts, so the Par.L order
            // and the @ indexes must stay aligned.
            baza.PolBezW("update HBDyspozycjePrzelewu set NrWysylki = @3 where OkresO = @0 and System = @1 and NrPrzelewu = @2",
                Par.L(Par.S(okresO), Par.T(system), Par.I(nrPrzelewu), Par.I(nrWysylki)));
        }
    }

    /// <summary>
    /// Pozycja rozrachunku FK opłacana przelewem (tabela HBPozycjePrzelewu): dyspozycja (system, okres, numer) i klucz dekretu
    /// rozrachunkowego FKRDekrety (okres, rok, miesiąc, dowód, pozycja, dekret, strona, pozycja rozrachunku).
    /// </summary>
    [InitDb, InitUpr]
    public class HBPozycjePrzelewu
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string system;
        public int? okresO;
        /// <summary>
        /// Held as text; DajPozycjeSystemNrPrzelewu converts the order's integer number with
        /// ToString to match it.
        /// </summary>
        public string nrPrzelewu;
        public int? okresOFK;
        public int? rokFK;
        public int? miesFK;
        public string dowodNr;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public string zStrony;
        public int? nrPozycjiRozr;
        public string oper;
        public DateTime? dataCzas;

        public HBPozycjePrzelewu()
        {
        }

        public HBPozycjePrzelewu(string system, int? okresO, string nrPrzelewu, int? okresOFK, int? rokFK, int? miesFK, string dowodNr, int? nrPozycjiKs,
            int? nrDekretu, string zStrony, int? nrPozycjiRozr, string oper, DateTime? dataCzas)
        {
            this.system = system; this.okresO = okresO; this.nrPrzelewu = nrPrzelewu; this.okresOFK = okresOFK; this.rokFK = rokFK; this.miesFK = miesFK;
            this.dowodNr = dowodNr; this.nrPozycjiKs = nrPozycjiKs; this.nrDekretu = nrDekretu; this.zStrony = zStrony; this.nrPozycjiRozr = nrPozycjiRozr;
            this.oper = oper; this.dataCzas = dataCzas;
        }

        object[] Klucz()
        {
            // The eleven key values in the order @0..@10, used by both Dopisz and Usun.
            return Par.L(Par.T(system), Par.S(okresO), Par.T(nrPrzelewu), Par.S(okresOFK), Par.I(rokFK), Par.I(miesFK), Par.T(dowodNr), Par.I(nrPozycjiKs),
                Par.I(nrDekretu), Par.T(zStrony), Par.I(nrPozycjiRozr));
        }

        public void Dopisz()
        {
            // Par.L joins the key with the operator and the time as @11 and @12. An empty oper
            // falls back to the logged-in user, which is null when no permissions were set, and a
            // missing dataCzas falls back to the current time. Values already present, such as
            // those loaded from a row, are kept as they are.
            baza.PolBezW("insert into HBPozycjePrzelewu (System, OkresO, NrPrzelewu, OkresOFK, RokFK, MiesFK, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, " +
                "NrPozycjiRozr, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                Par.L(Klucz(), Par.T(string.IsNullOrEmpty(oper) ? upr?.Login : oper), Par.Dt(dataCzas ?? DateTime.Now)));
        }

        public void Usun()
        {
            // All eleven key columns must match, so only one link between this order and one
            // settlement item is removed.
            baza.PolBezW("delete from HBPozycjePrzelewu where System = @0 and OkresO = @1 and NrPrzelewu = @2 and OkresOFK = @3 and RokFK = @4 and MiesFK = @5 " +
                "and DowodNr = @6 and NrPozycjiKs = @7 and NrDekretu = @8 and ZStrony = @9 and NrPozycjiRozr = @10", Klucz());
        }

        /// <summary>Pozycje FK opłacane dyspozycją (system, okres, numer przelewu)</summary>
        public static List<HBPozycjePrzelewu> DajPozycjeSystemNrPrzelewu(string system, int okresO, int nrPrzelewu)
        {
            // ToString makes the integer order number comparable with the text NrPrzelewu column.
            DataTable dt = baza.PolDajDT_DA("select System, OkresO, NrPrzelewu, OkresOFK, RokFK, MiesFK, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, " +
                "Oper, DataCzas from HBPozycjePrzelewu where System = @0 and OkresO = @1 and NrPrzelewu = @2 order by DowodNr, NrPozycjiKs, NrDekretu",
                Par.L(Par.T(system), Par.S(okresO), Par.T(nrPrzelewu.ToString())));
            // Each row becomes an object through the full constructor; no rows give an empty list,
            // not null.
            return dt.Rows.Cast<DataRow>().Select(r => new HBPozycjePrzelewu(Kol.T(r, "System"), Kol.I(r, "OkresO"), Kol.T(r, "NrPrzelewu"),
                Kol.I(r, "OkresOFK"), Kol.I(r, "RokFK"), Kol.I(r, "MiesFK"), Kol.T(r, "DowodNr"), Kol.I(r, "NrPozycjiKs"), Kol.I(r, "NrDekretu"),
                Kol.T(r, "ZStrony"), Kol.I(r, "NrPozycjiRozr"), Kol.T(r, "Oper"), Kol.Dt(r, "DataCzas"))).ToList();
        }
    }
}
