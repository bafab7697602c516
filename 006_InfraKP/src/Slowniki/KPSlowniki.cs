using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.Slowniki
{
    /// <summary>
    /// Słownik składek ZUS (tabela KPSlSklZUS): dla kodu tytułu ubezpieczenia, statusu ubezpieczonego i rodzaju składki
    /// (OE emerytalna, OR rentowa, OC chorobowa, OW wypadkowa, OZ zdrowotna, O1/O2 fundusze) od dnia zmiany - obowiązek
    /// ubezpieczonego i płatnika: 'O' obowiązkowe, 'D' dobrowolne, 'N' nie dotyczy. Kod "300000" - wpis wspólny wszystkim kodom.
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPSlSklZUS
    {
        public string kodUbZUS;
        public char statusUb;
        public string typSkladki;
        public DateTime dataZmiany;
        public char obowUbezp = 'N';
        public char obowPlatnik = 'N';

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Wpis kodu (a gdy go nie ma - wpis wspólny "300000") obowiązujący w dniu; null, gdy go nie ma</summary>
        public static KPSlSklZUS DajObiektDataZmianyMax(string kodUbZUS, char statusUb, string typSkladki, DateTime data)
        {
            DataTable dt = baza.PolDajDT_DA("select KodUbZUS, StatusUb, TypSkladki, DataZmiany, ObowUbezp, ObowPlatnik from KPSlSklZUS " +
                "where KodUbZUS in (@0, '300000') and StatusUb=@1 and TypSkladki=@2 and DataZmiany<=@3 order by case when KodUbZUS=@0 then 0 else 1 end, DataZmiany desc",
                Par.L(Par.T(kodUbZUS), Par.C(statusUb), Par.T(typSkladki), Par.Dt(data)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPSlSklZUS
            {
                kodUbZUS = Kol.T(r, "KodUbZUS"), statusUb = Kol.C(r, "StatusUb") ?? '0', typSkladki = Kol.T(r, "TypSkladki"), dataZmiany = Kol.Dt(r, "DataZmiany").Value,
                obowUbezp = Kol.C(r, "ObowUbezp") ?? 'N', obowPlatnik = Kol.C(r, "ObowPlatnik") ?? 'N'
            };
        }
    }

    /// <summary>Ubezpieczenia umowy: zakres składek według ustawień umowy (KPKUPiCSklZUS), a gdy ich nie ma - według słownika składek</summary>
    public static class CntrlKPSlSklZUS
    {
        /// <summary>
        /// Czy umowa (tytuł ubezpieczenia od okresOd) podlega w dniu ubezpieczeniu danego rodzaju: obowUbezp - obowiązek
        /// ubezpieczonego, obowPlatnik - płatnika ('O', 'D', 'N'); prawda, gdy którykolwiek nie jest 'N'
        /// </summary>
        public static bool KPSLSklZUS_JakiObUb(int nrEwid, string typUmowy, string nrUmowy, string kodUbZUS, DateTime okresOd, string statusUb, string typSkladki,
            DateTime data, out char obowUbezp, out char obowPlatnik)
        {
            obowUbezp = 'N';
            obowPlatnik = 'N';
            KPKUPiCSklZUS umowy = KPKUPiCSklZUS.DajObiekt_EksportZus(nrEwid, typUmowy[0], nrUmowy, kodUbZUS, okresOd, typSkladki, data);
            if (umowy != null)
            {
                obowUbezp = umowy.obowUbezp;
                obowPlatnik = umowy.obowPlatnik;
            }
            else
            {
                KPSlSklZUS sl = KPSlSklZUS.DajObiektDataZmianyMax(kodUbZUS, string.IsNullOrEmpty(statusUb) ? '0' : statusUb[0], typSkladki, data);
                if (sl != null)
                {
                    obowUbezp = sl.obowUbezp;
                    obowPlatnik = sl.obowPlatnik;
                }
            }
            return obowUbezp != 'N' || obowPlatnik != 'N';
        }
    }

    /// <summary>
    /// Składki ZUS ustawione w umowie (tabela KPKUPiCSklZUS): dla tytułu ubezpieczenia umowy od okresu i rodzaju składki od
    /// dnia - obowiązek ubezpieczonego i płatnika ('O', 'D', 'N')
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPKUPiCSklZUS
    {
        public int nrEwid;
        public char typUmowy;
        public string nrUmowy;
        public string kodUbZUS;
        public DateTime okresOd;
        public string typSkladki;
        public DateTime dataOd;
        public char obowUbezp = 'N';
        public char obowPlatnik = 'N';

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Ustawienie składki w umowie obowiązujące w dniu; null, gdy umowa go nie ma</summary>
        public static KPKUPiCSklZUS DajObiekt_EksportZus(int nrEwid, char typUmowy, string nrUmowy, string kodUbZUS, DateTime? okresOd, string typSkladki, DateTime data)
        {
            DataTable dt = baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, KodUbZUS, OkresOd, TypSkladki, DataOd, ObowUbezp, ObowPlatnik from KPKUPiCSklZUS " +
                "where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and KodUbZUS=@3 and (@4 is null or OkresOd=@4) and TypSkladki=@5 and DataOd<=@6 order by DataOd desc",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.T(kodUbZUS), Par.Dt(okresOd), Par.T(typSkladki), Par.Dt(data)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPKUPiCSklZUS
            {
                nrEwid = nrEwid, typUmowy = typUmowy, nrUmowy = nrUmowy, kodUbZUS = kodUbZUS, okresOd = Kol.Dt(r, "OkresOd").Value, typSkladki = typSkladki,
                dataOd = Kol.Dt(r, "DataOd").Value, obowUbezp = Kol.C(r, "ObowUbezp") ?? 'N', obowPlatnik = Kol.C(r, "ObowPlatnik") ?? 'N'
            };
        }
    }

    /// <summary>
    /// Definicje składek tytułu ubezpieczenia (tabela KPSlTytUZUSDef): dla kodu tytułu (albo wspólnie "300000") i rodzaju
    /// składki od dnia - klucz podliczenia listy płac, który daje podstawę wymiaru, i kody składników listy ze składką
    /// ubezpieczonego i płatnika
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPSlTytUZUSDef
    {
        public string kodUbZUS;
        public string typSkladki;
        public DateTime dataOd;
        public string kluczPodstawy;
        public string kodSklUbezp;
        public string kodSklPlatnik;
        public string kodProcSklUbezp;
        public string kodProcSklPlatnik;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Definicje składek tytułu ubezpieczenia (wszystkich rodzajów i dat) ze składnikami stopy procentowej ubezpieczonego i płatnika</summary>
        public static KPSlTytUZUSDef[] DajObiekty(string kodUbZUS)
        {
            return baza.PolDajDT_DA("select KodUbZUS, TypSkladki, DataOd, KluczPodstawy, KodSklUbezp, KodSklPlatnik, KodProcSklUbezp, KodProcSklPlatnik from KPSlTytUZUSDef " +
                "where KodUbZUS=@0 order by TypSkladki, DataOd", Par.T(kodUbZUS ?? "")).AsEnumerable().Select(r => new KPSlTytUZUSDef
                {
                    kodUbZUS = Kol.T(r, "KodUbZUS"), typSkladki = Kol.T(r, "TypSkladki"), dataOd = Kol.Dt(r, "DataOd").Value, kluczPodstawy = Kol.T(r, "KluczPodstawy") ?? "",
                    kodSklUbezp = Kol.T(r, "KodSklUbezp") ?? "", kodSklPlatnik = Kol.T(r, "KodSklPlatnik") ?? "", kodProcSklUbezp = Kol.T(r, "KodProcSklUbezp") ?? "",
                    kodProcSklPlatnik = Kol.T(r, "KodProcSklPlatnik") ?? ""
                }).ToArray();
        }

        /// <summary>Definicje rodzaju składki (wszystkich kodów i dat)</summary>
        public static KPSlTytUZUSDef[] DajObiektyDlaTypuSkladki(string typSkladki)
        {
            return baza.PolDajDT_DA("select KodUbZUS, TypSkladki, DataOd, KluczPodstawy, KodSklUbezp, KodSklPlatnik from KPSlTytUZUSDef where TypSkladki=@0 order by KodUbZUS, DataOd",
                Par.T(typSkladki)).AsEnumerable().Select(r => new KPSlTytUZUSDef
                {
                    kodUbZUS = Kol.T(r, "KodUbZUS"), typSkladki = Kol.T(r, "TypSkladki"), dataOd = Kol.Dt(r, "DataOd").Value, kluczPodstawy = Kol.T(r, "KluczPodstawy") ?? "",
                    kodSklUbezp = Kol.T(r, "KodSklUbezp") ?? "", kodSklPlatnik = Kol.T(r, "KodSklPlatnik") ?? ""
                }).ToArray();
        }

        /// <summary>Definicja obowiązująca w dniu; null, gdy jej nie ma</summary>
        public static KPSlTytUZUSDef DajObiektDoDaty(string kodUbZUS, string typSkladki, DateTime data)
        {
            DataTable dt = baza.PolDajDT_DA("select KodUbZUS, TypSkladki, DataOd, KluczPodstawy, KodSklUbezp, KodSklPlatnik from KPSlTytUZUSDef " +
                "where KodUbZUS in (@0, '300000') and TypSkladki=@1 and DataOd<=@2 order by case when KodUbZUS=@0 then 0 else 1 end, DataOd desc",
                Par.L(Par.T(kodUbZUS), Par.T(typSkladki), Par.Dt(data)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPSlTytUZUSDef
            {
                kodUbZUS = Kol.T(r, "KodUbZUS"), typSkladki = Kol.T(r, "TypSkladki"), dataOd = Kol.Dt(r, "DataOd").Value,
                kluczPodstawy = Kol.T(r, "KluczPodstawy") ?? "", kodSklUbezp = Kol.T(r, "KodSklUbezp") ?? "", kodSklPlatnik = Kol.T(r, "KodSklPlatnik") ?? ""
            };
        }
    }

    /// <summary>
    /// Słowniki różne kadr (tabela KPSlRozne): symbol słownika (101 obywatelstwo / narodowość, 102 wykształcenie, 103 zawody)
    /// i kod pozycji; nazwa i kod GUS
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPSlRozne
    {
        public string symbSlow;
        public string kod;
        public string nazwa;
        public string kodGUS;
        public string kodZus;
        public string opis;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Pozycja słownika; null, gdy jej nie ma</summary>
        public static KPSlRozne DajObiekt(string symbSlow, string kod)
        {
            DataTable dt = baza.PolDajDT_DA("select SymbSlow, Kod, Nazwa, KodGUS, KodZus, Opis from KPSlRozne where SymbSlow=@0 and Kod=@1", Par.L(Par.T(symbSlow), Par.T(kod ?? "")));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPSlRozne { symbSlow = Kol.T(r, "SymbSlow"), kod = Kol.T(r, "Kod"), nazwa = Kol.T(r, "Nazwa") ?? "", kodGUS = Kol.T(r, "KodGUS") ?? "",
                kodZus = Kol.T(r, "KodZus") ?? "", opis = Kol.T(r, "Opis") ?? "" };
        }
    }

    /// <summary>
    /// Algorytmy obliczania składników listy płac (tabela KPAlgorytmy): numer algorytmu, składnik wyniku, składnik podstawy,
    /// kontrola wyniku (okres kontrolny, składnik zakresu wyniku), waga wyrażenia
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPAlgorytmy
    {
        public int nrAlgorytmu;
        public string kodSkladn = "";
        public string kodSklPodstawy = "";
        public bool? kontrolujWynik;
        public char? okresKontrolny;
        public string sklZakresuWyniku;
        public string wagaWyrazenie;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        private const string Kolumny = "select NrAlgorytmu, KodSkladn, KodSklPodstawy, KontrolujWynik, OkresKontrolny, SklZakresuWyniku, WagaWyrazenie from KPAlgorytmy";

        /// <summary>Wszystkie algorytmy do tabeli "KPAlgorytmy" zbioru (zwraca tę tabelę)</summary>
        public static DataTable DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by NrAlgorytmu, KodSkladn", "KPAlgorytmy", ds);
            return ds.Tables["KPAlgorytmy"];
        }

        public static KPAlgorytmy DataRow2KPAlgorytmy(DataRow r)
        {
            return new KPAlgorytmy
            {
                nrAlgorytmu = Kol.I(r, "NrAlgorytmu") ?? 0, kodSkladn = Kol.T(r, "KodSkladn") ?? "", kodSklPodstawy = Kol.T(r, "KodSklPodstawy") ?? "",
                kontrolujWynik = Kol.B(r, "KontrolujWynik"), okresKontrolny = Kol.C(r, "OkresKontrolny"), sklZakresuWyniku = Kol.T(r, "SklZakresuWyniku"),
                wagaWyrazenie = Kol.T(r, "WagaWyrazenie")
            };
        }

        /// <summary>Algorytm o numerze dla składnika i składnika podstawy; null, gdy go nie ma</summary>
        public static KPAlgorytmy DajAlgorytmDlaNrAlgKodSklKodSklPodstawy(int nrAlgorytmu, string kodSkladn, string kodSklPodstawy)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where NrAlgorytmu=@0 and KodSkladn=@1 and KodSklPodstawy=@2", Par.L(Par.I(nrAlgorytmu), Par.T(kodSkladn), Par.T(kodSklPodstawy)));
            return dt.Rows.Count == 0 ? null : DataRow2KPAlgorytmy(dt.Rows[0]);
        }
    }

    /// <summary>Obsługa algorytmów listy płac</summary>
    public class CntrlKPAlgorytmy
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlKPAlgorytmy(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Kolejność obliczania składników algorytmu: składnik wyniku liczy się po składniku podstawy - gdy tak nie jest,
        /// dostaje kolejność o jeden większą niż podstawa
        /// </summary>
        public void Spr_Algorytmy_Kolejnosc(KPAlgorytmy algorytm)
        {
            XSlSkPl wynik = XSlSkPl.DajObiekt(algorytm.kodSkladn);
            XSlSkPl podstawa = XSlSkPl.DajObiekt(algorytm.kodSklPodstawy);
            if (wynik == null || podstawa == null || wynik.kolejnoscOblicz > podstawa.kolejnoscOblicz)
                return;
            XSlSkPl.UstawKolejnoscOblicz(wynik.kodSkl, podstawa.kolejnoscOblicz + 1);
        }
    }

    /// <summary>Opisy kluczy podliczenia listy płac (tabela KPOpisKlZal): składniki należące do klucza</summary>
    [Infra.Formy.InitDb()]
    public class KPOpisKlZal
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Kody składników klucza z rodzajem miary składnika ('W' kwota, 'G' godziny, 'D' dni)</summary>
        public static Dictionary<string, char> DajKodySkladnikowDlaKlZalWrazZMiaraEwid(string kodKlucza)
        {
            return baza.PolDajDT_DA("select O.KodSkl, isnull(S.RodzMiEw, 'W') RodzMiEw from KPOpisKlZal O left join XSlSkPl S on S.KodSkl=O.KodSkl where O.KodKlucza=@0",
                Par.T(kodKlucza)).AsEnumerable().GroupBy(r => r["KodSkl"].ToString().Trim()).ToDictionary(g => g.Key, g => (Kol.C(g.First(), "RodzMiEw") ?? 'W'));
        }

        /// <summary>Czy składnik należy do klucza</summary>
        public static bool CzyIstnieje(string kodKlucza, string kodSkl)
        {
            return baza.PolDajInt("select count(*) from KPOpisKlZal where KodKlucza=@0 and KodSkl=@1", Par.L(Par.T(kodKlucza ?? ""), Par.T(kodSkl ?? ""))) > 0;
        }

        /// <summary>Kody składników klucza</summary>
        public static string[] DajKodySkladnikowDlaKlZal(string kodKlucza)
        {
            return DajKodySkladnikowDlaKlZalWrazZMiaraEwid(kodKlucza).Keys.ToArray();
        }
    }

    /// <summary>Klucze podliczenia listy płac (tabela KPSlKlZal); ich składniki: KPOpisKlZal</summary>
    [Infra.Formy.InitDb()]
    public class KPSlKlZal
    {
        public string kodKlucza;
        public string nazwa;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Klucz o kodzie; null, gdy go nie ma</summary>
        public static KPSlKlZal DajDlaKlucza(string kodKlucza)
        {
            DataTable dt = baza.PolDajDT_DA("select KodKlucza, Nazwa from KPSlKlZal where KodKlucza=@0", Par.T(kodKlucza ?? ""));
            return dt.Rows.Count == 0 ? null : new KPSlKlZal { kodKlucza = Kol.T(dt.Rows[0], "KodKlucza"), nazwa = Kol.T(dt.Rows[0], "Nazwa") ?? "" };
        }
    }

    /// <summary>Warunki szczególne stanowisk pracy (tabela KPSlWarSzczeg_StanowSl): grupa, stanowisko, pozycja słownika różnych, okres</summary>
    [Infra.Formy.InitDb()]
    public class KPSlWarSzczeg_StanowSl
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Warunki stanowisk grupy do tabeli KPSlWarSzczeg_StanowSl zbioru</summary>
        public static void DajWszystkoStanowiskaPr(DSKPSlWarSzczeg_StanowSl ds, char grupaWar)
        {
            baza.PolDajDS_DA("select GrupaWar, KodStPr, SymbSlow, Kod, OdDnia, DoDnia, MetodaObliczDni from KPSlWarSzczeg_StanowSl where GrupaWar=@0 order by KodStPr, OdDnia",
                "KPSlWarSzczeg_StanowSl", ds, grupaWar.ToString(), DbType.AnsiStringFixedLength, 1);
        }
    }

    /// <summary>Rodzaje przychodu (tabela KPSlRodzPrzy): kod przychodu, rejestr list, typ podatku ('Z' - według skali)</summary>
    [Infra.Formy.InitDb()]
    public class KPSlRodzPrzy
    {
        public string kodPrzych;
        public char? rejestrLP;
        public char? typPodatku;
        public string nazwa = "";

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Rodzaje przychodu rejestru opodatkowane według skali ('Z'), w kolejności kodów</summary>
        public static DataTable DajObiektyDlaRejestruTypPodatkuZ(string rejestrLP)
        {
            return baza.PolDajDT_DA("select KodPrzych, RejestrLP, TypPodatku from KPSlRodzPrzy where RejestrLP=@0 and TypPodatku='Z' order by KodPrzych", Par.T(rejestrLP));
        }

        public static KPSlRodzPrzy DataRow2KPSlRodzPrzy(DataRow r)
        {
            return new KPSlRodzPrzy { kodPrzych = Kol.T(r, "KodPrzych"), rejestrLP = Kol.C(r, "RejestrLP"), typPodatku = Kol.C(r, "TypPodatku"), nazwa = Kol.T(r, "Nazwa") ?? "" };
        }

        /// <summary>Rodzaj przychodu o kodzie (pierwszy rejestr); null, gdy go nie ma</summary>
        public static KPSlRodzPrzy DajObiekt(string kodPrzych)
        {
            DataTable dt = baza.PolDajDT_DA("select KodPrzych, RejestrLP, TypPodatku, Nazwa from KPSlRodzPrzy where KodPrzych=@0 order by RejestrLP", Par.T(kodPrzych ?? ""));
            return dt.Rows.Count == 0 ? null : DataRow2KPSlRodzPrzy(dt.Rows[0]);
        }
    }
}
