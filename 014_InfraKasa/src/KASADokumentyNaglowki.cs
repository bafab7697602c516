/*
 * Maps kasa documents. KASADokumentyNaglowki holds one header per report position, keyed by
 * period, register, report number and position. KASADokumentyPozycje holds the header's operation
 * lines under the same key plus LpOperacji. Both classes work through a static DostepBd set by
 * SetBaza. Their parameter arrays are built with the ParametryKasy helpers in the order of the @n
 * placeholders. The numbering methods return the larger of a stored last number and the highest
 * number found in the table. Usun deletes the lines before the header.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using static Infra.Kasa.ParametryKasy;

namespace Infra.Kasa
{
    /// <summary>
    /// Dokument kasowy (KP, KW, …) w raporcie kasowym (tabela KASADokumentyNaglowki), klucz: okres, kasa, numer raportu,
    /// pozycja w raporcie; rodzaj i numer dokumentu, data, działanie, komu (kontrahent albo osoba, nazwa, adres), kwoty,
    /// kurs waluty, dane wpłacającego i kasjera
    /// </summary>
    [InitDb]
    public class KASADokumentyNaglowki
    {
        private static DostepBd baza;
        /// <summary>
        /// Must run before any other member, since every query uses this shared DostepBd.
        /// </summary>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        /// <summary>
        /// Text fields start as empty strings and kwotaWn and kwotaMa start at 0, so a new object
        /// does not hold null there.
        /// </summary>
        public string syRejestru = "";
        public int? nrKolejnyRK;
        public int? lpPozycjiRaportu;
        public string sySlowObEw = "";
        public string syAnalObEw = "";
        public string syRodzDokumentu = "";
        public int? nrDokumentu;
        public DateTime? dataOperacji;
        public char? dzialanie;
        /// <summary>
        /// sySlowKthOsoby, syKth and nrEwidOsoby have no default and stay null unless they are set.
        /// </summary>
        public string sySlowKthOsoby;
        public string syKth;
        public int? nrEwidOsoby;
        public string nazwaKthOsoby = "";
        public string adresKthOsoby = "";
        public decimal? kwotaWn = 0;
        public decimal? kwotaMa = 0;
        public bool? wskaznikDekretacji;
        public bool? wskaznikDrukowania;
        public decimal? kursWaluty;
        public DateTime? dataKursuWaluty;
        public decimal? kwotaOperacjiPLN;
        public string nazwiskoImieKlienta = "";
        public string rodzDokIdKlienta = "";
        public string nrDokIdKlienta = "";
        public string organWydajacyDokId = "";
        public string operKasjer = "";
        public string nazwiskoImieKasjera = "";
        public bool? blokadaEdycji;

        /// <summary>
        /// A shared select list; DajObiekt appends its where clause and reads the columns by name,
        /// so their order here does not matter.
        /// </summary>
        private const string Kolumny = "select OkresO, SyRejestru, NrKolejnyRK, LpPozycjiRaportu, SySlowObEw, SyAnalObEw, SyRodzDokumentu, NrDokumentu, DataOperacji, Dzialanie, " +
            "SySlowKthOsoby, SyKth, NrEwidOsoby, NazwaKthOsoby, AdresKthOsoby, KwotaWn, KwotaMa, WskaznikDekretacji, WskaznikDrukowania, KursWaluty, DataKursuWaluty, " +
            "KwotaOperacjiPLN, NazwiskoImieKlienta, RodzDokIdKlienta, NrDokIdKlienta, OrganWydajacyDokId, OperKasjer, NazwiskoImieKasjera, BlokadaEdycji from KASADokumentyNaglowki";

        /// <summary>Dokument z pozycji raportu albo null</summary>
        public static KASADokumentyNaglowki DajObiekt(int okresO, string syRejestru, int nrKolejnyRK, int lpPozycjiRaportu)
        {
            // Filters by the whole four-part key, and only the first returned row is used.
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and LpPozycjiRaportu=@3",
                L(S(okresO), T(syRejestru), I(nrKolejnyRK), I(lpPozycjiRaportu)));
            // When the position holds no document, the caller gets null.
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // Key fields are copied from the arguments, not from the row. Text columns that are
            // null become "", except syRodzDokumentu, sySlowKthOsoby and syKth, which stay null;
            // null amounts become 0.
            return new KASADokumentyNaglowki
            {
                okresO = okresO, syRejestru = syRejestru, nrKolejnyRK = nrKolejnyRK, lpPozycjiRaportu = lpPozycjiRaportu, sySlowObEw = T(r, "SySlowObEw") ?? "",
                syAnalObEw = T(r, "SyAnalObEw") ?? "", syRodzDokumentu = T(r, "SyRodzDokumentu"), nrDokumentu = I(r, "NrDokumentu"), dataOperacji = Dt(r, "DataOperacji"),
                dzialanie = C(r, "Dzialanie"), sySlowKthOsoby = T(r, "SySlowKthOsoby"), syKth = T(r, "SyKth"), nrEwidOsoby = I(r, "NrEwidOsoby"),
                nazwaKthOsoby = T(r, "NazwaKthOsoby") ?? "", adresKthOsoby = T(r, "AdresKthOsoby") ?? "", kwotaWn = D(r, "KwotaWn") ?? 0, kwotaMa = D(r, "KwotaMa") ?? 0,
                wskaznikDekretacji = B(r, "WskaznikDekretacji"), wskaznikDrukowania = B(r, "WskaznikDrukowania"), kursWaluty = D(r, "KursWaluty"),
                dataKursuWaluty = Dt(r, "DataKursuWaluty"), kwotaOperacjiPLN = D(r, "KwotaOperacjiPLN"), nazwiskoImieKlienta = T(r, "NazwiskoImieKlienta") ?? "",
                rodzDokIdKlienta = T(r, "RodzDokIdKlienta") ?? "", nrDokIdKlienta = T(r, "NrDokIdKlienta") ?? "", organWydajacyDokId = T(r, "OrganWydajacyDokId") ?? "",
                operKasjer = T(r, "OperKasjer") ?? "", nazwiskoImieKasjera = T(r, "NazwiskoImieKasjera") ?? "", blokadaEdycji = B(r, "BlokadaEdycji")
            };
        }

        /// <summary>Ostatnia zajęta pozycja raportu (0, gdy raport nie ma dokumentów)</summary>
        public static int DajOstatniLpPozycji(int okresO, string syRejestru, int nrKolejnyRK)
        {
            // The maximum is taken within one report; positions 1, 2 and 4 give 4.
            return baza.PolDajInt("select max(LpPozycjiRaportu) from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2", L(S(okresO), T(syRejestru), I(nrKolejnyRK)));
        }

        /// <summary>Ostatni numer dokumentów rodzaju z własną numeracją: większy z zapisanego w rodzaju i najwyższego w dokumentach</summary>
        public static int DajOstatniNrDokumentu(int okresO, string syRejestru, string syRodzDokumentu, int nrOstatniDokumentu)
        {
            // Counts only documents of this rodzaj. Math.Max keeps the larger value: a stored 12
            // against a highest of 9 in the table gives 12, and a stored 0 against 15 gives 15.
            return Math.Max(nrOstatniDokumentu, baza.PolDajInt("select max(NrDokumentu) from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1 and SyRodzDokumentu=@2",
                L(S(okresO), T(syRejestru), T(syRodzDokumentu))));
        }

        /// <summary>Ostatni numer wspólnej numeracji dokumentów działania (P przychody, R rozchody): większy z parametru kasy i najwyższego w dokumentach</summary>
        public static int DajOstatniNrDokumentuWspolnaNumeracja(int okresO, string syRejestru, char dzialanie, int nrOstatni)
        {
            // The join keeps only documents whose rodzaj has NumeracjaWlasna=0. Documents with
            // their own numbering therefore never raise the shared number; the filter on Dzialanie
            // keeps P and R apart.
            return Math.Max(nrOstatni, baza.PolDajInt("select max(n.NrDokumentu) from KASADokumentyNaglowki n join KASARodzajeDok r on r.OkresO=n.OkresO and r.SyRejestru=n.SyRejestru " +
                "and r.SyRodzDokumentu=n.SyRodzDokumentu where n.OkresO=@0 and n.SyRejestru=@1 and n.Dzialanie=@2 and r.NumeracjaWlasna=0", L(S(okresO), T(syRejestru), C(dzialanie))));
        }

        private object[] Wartosci()
        {
            // Positions 0–3 form the key that the where clauses use, and 4–28 follow the column
            // order of the insert and the update. sySlowObEw and syAnalObEw are sent as "" when
            // they are null.
            return L(S(okresO), T(syRejestru), I(nrKolejnyRK), I(lpPozycjiRaportu), T(sySlowObEw ?? ""), T(syAnalObEw ?? ""), T(syRodzDokumentu), I(nrDokumentu), Dt(dataOperacji),
                C(dzialanie), T(sySlowKthOsoby), T(syKth), I(nrEwidOsoby), T(nazwaKthOsoby), T(adresKthOsoby), D(kwotaWn), D(kwotaMa), B(wskaznikDekretacji), B(wskaznikDrukowania),
                D(kursWaluty), Dt(dataKursuWaluty), D(kwotaOperacjiPLN), T(nazwiskoImieKlienta), T(rodzDokIdKlienta), T(nrDokIdKlienta), T(organWydajacyDokId), T(operKasjer),
                T(nazwiskoImieKasjera), B(blokadaEdycji));
        }

        public bool Dopisz()
        {
            // Writes all 29 columns; the column list, the placeholders and the length of Wartosci
            // must stay in step.
            baza.PolBezW("insert into KASADokumentyNaglowki (OkresO, SyRejestru, NrKolejnyRK, LpPozycjiRaportu, SySlowObEw, SyAnalObEw, SyRodzDokumentu, NrDokumentu, DataOperacji, " +
                "Dzialanie, SySlowKthOsoby, SyKth, NrEwidOsoby, NazwaKthOsoby, AdresKthOsoby, KwotaWn, KwotaMa, WskaznikDekretacji, WskaznikDrukowania, KursWaluty, DataKursuWaluty, " +
                "KwotaOperacjiPLN, NazwiskoImieKlienta, RodzDokIdKlienta, NrDokIdKlienta, OrganWydajacyDokId, OperKasjer, NazwiskoImieKasjera, BlokadaEdycji) values (@0, @1, @2, @3, " +
                "@4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28)", Wartosci());
            // Returns true whenever PolBezW returns without throwing.
            return true;
        }

        public bool Modyfikuj()
        {
            // Rewrites every non-key column, including WskaznikDrukowania. A header read with
            // DajObiekt, changed and saved therefore keeps all its other values; @0–@3 serve only
            // to find the row.
            baza.PolBezW("update KASADokumentyNaglowki set SySlowObEw=@4, SyAnalObEw=@5, SyRodzDokumentu=@6, NrDokumentu=@7, DataOperacji=@8, Dzialanie=@9, SySlowKthOsoby=@10, " +
                "SyKth=@11, NrEwidOsoby=@12, NazwaKthOsoby=@13, AdresKthOsoby=@14, KwotaWn=@15, KwotaMa=@16, WskaznikDekretacji=@17, WskaznikDrukowania=@18, KursWaluty=@19, " +
                "DataKursuWaluty=@20, KwotaOperacjiPLN=@21, NazwiskoImieKlienta=@22, RodzDokIdKlienta=@23, NrDokIdKlienta=@24, OrganWydajacyDokId=@25, OperKasjer=@26, " +
                "NazwiskoImieKasjera=@27, BlokadaEdycji=@28 where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and LpPozycjiRaportu=@3", Wartosci());
            return true;
        }

        /// <summary>Usuwa dokument z jego pozycjami</summary>
        public bool Usun()
        {
            // One key array serves both deletes, and its four values match @0–@3 in each
            // statement.
            object[] klucz = L(S(okresO), T(syRejestru), I(nrKolejnyRK), I(lpPozycjiRaportu));
            // Lines go first, so no line is left pointing to a deleted header; the two deletes run
            // as separate calls.
            baza.PolBezW("delete from KASADokumentyPozycje where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and LpPozycjiRaportu=@3", klucz);
            baza.PolBezW("delete from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and LpPozycjiRaportu=@3", klucz);
            return true;
        }
    }

    /// <summary>Pozycja (operacja) dokumentu kasowego (tabela KASADokumentyPozycje): kwota, treść, rozrachunek, klasyfikacja</summary>
    [InitDb]
    public class KASADokumentyPozycje
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public string syRejestru = "";
        public int? nrKolejnyRK;
        public int? lpPozycjiRaportu;
        public int? lpOperacji;
        public decimal? kwotaWn = 0;
        public decimal? kwotaMa = 0;
        public string trescOperacji = "";
        public string syDokRozrach = "";
        public string nrDokumentuKth = "";
        public string infoDotyczy = "";
        public string sySlowDotyczy = "";
        public string syAnalDotyczy = "";
        public string operKasjer = "";
        public string nazwiskoImieKasjera = "";
        public string syKlasyfPoz;

        /// <summary>Pozycje dokumentu (tabela KASADokumentyPozycje zbioru), po numerze operacji</summary>
        public static DataSet DajWszystkoDlaDokumentu(DataSet ds, int okresO, string syRejestru, int nrKolejnyRK, int lpPozycjiRaportu)
        {
            // Fills the KASADokumentyPozycje table of ds with the printed columns only;
            // FrmWydrukKPKW passes a new DataSet, so this becomes its first table.
            return baza.PolDajDS_DA("select LpOperacji, KwotaWn, KwotaMa, TrescOperacji, SyDokRozrach, NrDokumentuKth, SyKlasyfPoz from KASADokumentyPozycje " +
                "where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and LpPozycjiRaportu=@3 order by LpOperacji", "KASADokumentyPozycje", ds,
                L(S(okresO), T(syRejestru), I(nrKolejnyRK), I(lpPozycjiRaportu)));
        }

        public bool Dopisz()
        {
            // Writes all 16 columns. Among them are InfoDotyczy, SySlowDotyczy, SyAnalDotyczy and
            // the cashier fields, which DajWszystkoDlaDokumentu does not read back.
            baza.PolBezW("insert into KASADokumentyPozycje (OkresO, SyRejestru, NrKolejnyRK, LpPozycjiRaportu, LpOperacji, KwotaWn, KwotaMa, TrescOperacji, SyDokRozrach, " +
                "NrDokumentuKth, InfoDotyczy, SySlowDotyczy, SyAnalDotyczy, OperKasjer, NazwiskoImieKasjera, SyKlasyfPoz) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, " +
                "@12, @13, @14, @15)", L(S(okresO), T(syRejestru), I(nrKolejnyRK), I(lpPozycjiRaportu), S(lpOperacji), D(kwotaWn), D(kwotaMa), T(trescOperacji), T(syDokRozrach),
                T(nrDokumentuKth), T(infoDotyczy), T(sySlowDotyczy), T(syAnalDotyczy), T(operKasjer), T(nazwiskoImieKasjera), T(syKlasyfPoz)));
            return true;
        }
    }
}
