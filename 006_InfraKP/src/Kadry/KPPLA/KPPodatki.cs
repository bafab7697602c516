/*
 * Reads and writes a person's tax records in table KPPodatki and computes yearly tax by the scale.
 * KPPodatki keeps one row as public nullable fields. Its static methods use a shared database
 * handle that SetBaza must set first. Kolumny, Parametry and the SQL in Dopisz and Modyfikuj share
 * one column order, so @n means the n-th column everywhere. Rows are loaded by tax type and income
 * date, mapped with DataRow2KPPodatki, numbered with DajKolejneLpZapisu and removed per payroll
 * list with UsunDlaListy, while CntrlKPPla turns a rounded base into tax for a given year.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.Kadry.KPPLA
{
    /// <summary>
    /// Zapisy podatkowe osoby (tabela KPPodatki), klucz NrEwid, LpZapisu: lista płac (rejestr, rok i miesiąc obrachunkowy,
    /// numer), typ podatku ('Z' zaliczka według skali), data przychodu, kod przychodu, typ zapisu ('S' - z listy), przychód,
    /// koszty (kategoria, korekta), składki ZUS i zdrowotne, stopa, odliczenia, podatek pobrany, rozliczony i zaniechany, ulga
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPPodatki
    {
        /// <summary>
        /// Each field maps to the column of the same name in Kolumny; nrEwid and lpZapisu together
        /// form the key that Modyfikuj uses to find the row.
        /// </summary>
        public int? nrEwid;
        public int? lpZapisu;
        public char? rejestrLp;
        public int? rokObrach, mcObrach, nrListy;
        public char? typPodatku;
        public DateTime? dataPrzychodu;
        public string kodPrzych, kosztyKategoria, ulgaKategoria, syZak;
        public char? typZapisu;
        public decimal? przychod, kosztyUzyskania, kosztyKorekta, skladkiZUS, skladkiUZ, skladkiUZOdlicz, stopaPodatku, sumaOdliczOdPrzych, sumaOdliczOdPodat,
            podatekPobrany, podatekRozliczenie, podatekZaniechany, ulga, ulgaKorekta;

        /// <summary>
        /// Shared by all instances and static methods; it stays null until SetBaza is called, and
        /// every query goes through it.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        private const string Kolumny = "NrEwid, LpZapisu, RejestrLp, RokObrach, McObrach, NrListy, TypPodatku, DataPrzychodu, KodPrzych, KosztyKategoria, UlgaKategoria, SyZak, " +
            "TypZapisu, Przychod, KosztyUzyskania, KosztyKorekta, SkladkiZUS, SkladkiUZ, SkladkiUZOdlicz, StopaPodatku, SumaOdliczOdPrzych, SumaOdliczOdPodat, PodatekPobrany, " +
            "PodatekRozliczenie, PodatekZaniechany, Ulga, UlgaKorekta";

        /// <summary>Zapisy typu podatku z datą przychodu w okresie od - do, do tabeli "KPPodatki" zbioru</summary>
        public static DataSet DajWszystkoTypPodatkuOkresOdOkresDo(DataSet ds, char typPodatku, DateTime dataOd, DateTime dataDo)
        {
            // BETWEEN includes both ends, so records dated exactly dataOd or dataDo are included;
            // rows go into table KPPodatki of the given set, and that same set is returned.
            baza.PolDajDS_DA("select " + Kolumny + " from KPPodatki where TypPodatku=@0 and DataPrzychodu between @1 and @2 order by NrEwid, LpZapisu", "KPPodatki", ds,
                Par.L(Par.C(typPodatku), Par.Dt(dataOd), Par.Dt(dataDo)));
            return ds;
        }

        public static KPPodatki DataRow2KPPodatki(DataRow r)
        {
            // Every column read here must be in the row, as it is when the row comes from a select
            // over Kolumny.
            return new KPPodatki
            {
                nrEwid = Kol.I(r, "NrEwid"), lpZapisu = Kol.I(r, "LpZapisu"), rejestrLp = Kol.C(r, "RejestrLp"), rokObrach = Kol.I(r, "RokObrach"), mcObrach = Kol.I(r, "McObrach"),
                nrListy = Kol.I(r, "NrListy"), typPodatku = Kol.C(r, "TypPodatku"), dataPrzychodu = Kol.Dt(r, "DataPrzychodu"), kodPrzych = Kol.T(r, "KodPrzych"),
                kosztyKategoria = Kol.T(r, "KosztyKategoria"), ulgaKategoria = Kol.T(r, "UlgaKategoria"), syZak = Kol.T(r, "SyZak"), typZapisu = Kol.C(r, "TypZapisu"),
                przychod = Kol.D(r, "Przychod"), kosztyUzyskania = Kol.D(r, "KosztyUzyskania"), kosztyKorekta = Kol.D(r, "KosztyKorekta"), skladkiZUS = Kol.D(r, "SkladkiZUS"),
                skladkiUZ = Kol.D(r, "SkladkiUZ"), skladkiUZOdlicz = Kol.D(r, "SkladkiUZOdlicz"), stopaPodatku = Kol.D(r, "StopaPodatku"),
                sumaOdliczOdPrzych = Kol.D(r, "SumaOdliczOdPrzych"), sumaOdliczOdPodat = Kol.D(r, "SumaOdliczOdPodat"), podatekPobrany = Kol.D(r, "PodatekPobrany"),
                podatekRozliczenie = Kol.D(r, "PodatekRozliczenie"), podatekZaniechany = Kol.D(r, "PodatekZaniechany"), ulga = Kol.D(r, "Ulga"), ulgaKorekta = Kol.D(r, "UlgaKorekta")
            };
        }

        /// <summary>Następny numer zapisu osoby</summary>
        public static int DajKolejneLpZapisu(int nrEwid)
        {
            // isnull turns the max of no rows into 0, so a person's first record gets 1; with 1, 2
            // and 5 already present the result is 6, and gaps are not reused.
            return baza.PolDajInt("select isnull(max(LpZapisu), 0) + 1 from KPPodatki where NrEwid=@0", Par.I(nrEwid));
        }

        /// <summary>
        /// Builds the 27 values in Kolumny order; the position in the list equals the @ number used
        /// in Dopisz and Modyfikuj.
        /// </summary>
        private object[] Parametry() => Par.L(Par.I(nrEwid), Par.I(lpZapisu), Par.C(rejestrLp), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.C(typPodatku),
            Par.Dt(dataPrzychodu), Par.T(kodPrzych), Par.T(kosztyKategoria), Par.T(ulgaKategoria), Par.T(syZak), Par.C(typZapisu), Par.D(przychod), Par.D(kosztyUzyskania),
            Par.D(kosztyKorekta), Par.D(skladkiZUS), Par.D(skladkiUZ), Par.D(skladkiUZOdlicz), Par.D(stopaPodatku), Par.D(sumaOdliczOdPrzych), Par.D(sumaOdliczOdPodat),
            Par.D(podatekPobrany), Par.D(podatekRozliczenie), Par.D(podatekZaniechany), Par.D(ulga), Par.D(ulgaKorekta));

        /// <summary>Usuwa zapisy podatkowe z listy płac (ponowne otwarcie listy)</summary>
        public static void UsunDlaListy(char rejestrLp, int rokObrach, int mcObrach, int nrListy)
        {
            // Removes the rows of every person on the list given by register, accounting year,
            // month and number.
            baza.PolBezW("delete from KPPodatki where RejestrLp=@0 and RokObrach=@1 and McObrach=@2 and NrListy=@3",
                Par.L(Par.C(rejestrLp), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into KPPodatki (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, " +
                "@22, @23, @24, @25, @26)", Parametry());
            // Returns true on every path; the result does not report the database outcome.
            return true;
        }

        public bool Modyfikuj()
        {
            // NrEwid and LpZapisu are not changed: they select the row through @0 and @1, while @2
            // to @26 overwrite all other columns.
            baza.PolBezW("update KPPodatki set RejestrLp=@2, RokObrach=@3, McObrach=@4, NrListy=@5, TypPodatku=@6, DataPrzychodu=@7, KodPrzych=@8, KosztyKategoria=@9, UlgaKategoria=@10, " +
                "SyZak=@11, TypZapisu=@12, Przychod=@13, KosztyUzyskania=@14, KosztyKorekta=@15, SkladkiZUS=@16, SkladkiUZ=@17, SkladkiUZOdlicz=@18, StopaPodatku=@19, " +
                "SumaOdliczOdPrzych=@20, SumaOdliczOdPodat=@21, PodatekPobrany=@22, PodatekRozliczenie=@23, PodatekZaniechany=@24, Ulga=@25, UlgaKorekta=@26 " +
                "where NrEwid=@0 and LpZapisu=@1", Parametry());
            return true;
        }
    }

    /// <summary>Podatki kadr i płac: podatek według skali</summary>
    public class CntrlKPPla
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlKPPla(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Podatek roczny według skali roku od podstawy (zaokrąglonej do złotych): podatek - po odjęciu kwoty zmniejszającej
        /// (nie mniej niż zero), podatekBezZmniejszenia - bez niej. Skala: od 2022 12% do 120 000 zł i 32% ponad (kwota
        /// zmniejszająca 3 600 zł); 2020-2021 17% i 32% ponad 85 528 zł (525,12 zł); wcześniej 18% i 32% (556,02 zł).
        /// wariant - numer skali (1 - skala podatkowa)
        /// </summary>
        public void KPPLA_PODATEK_WgProgu(int wariant, int rok, decimal podstawa, out decimal? podatek, out decimal? podatekBezZmniejszenia)
        {
            decimal stopa1 = rok >= 2022 ? 0.12m : rok >= 2020 ? 0.17m : 0.18m;
            decimal prog = rok >= 2022 ? 120000m : 85528m;
            decimal zmniejszenie = rok >= 2022 ? 3600m : rok >= 2020 ? 525.12m : 556.02m;
            // Negative bases count as 0. Math.Round uses banker's rounding by default, so 100.5
            // becomes 100 and 101.5 becomes 102.
            decimal p = Math.Round(Math.Max(podstawa, 0), 0);
            // Example for 2023 with a base of 130 000: 120 000 × 0.12 + 10 000 × 0.32 = 14 400 + 3
            // 200 = 17 600.
            decimal wg = p <= prog ? p * stopa1 : prog * stopa1 + (p - prog) * 0.32m;
            podatekBezZmniejszenia = Math.Round(wg, 2);
            // Continuing the example, 17 600 − 3 600 = 14 000. For 2021 with a base of 20 000, 3
            // 400 − 525.12 = 2 874.88, which rounds to 2 875. When the scale amount is below the
            // reduction, Math.Max returns 0.
            podatek = Math.Max(0, Math.Round(wg - zmniejszenie, 0));
        }
    }
}
