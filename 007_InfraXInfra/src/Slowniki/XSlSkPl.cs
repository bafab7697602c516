using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik składników płacowych i absencji (tabela XSlSkPl): SySlowSkPl (słownik, np. 'A' absencje, 'Z' zasiłki,
    /// 'S' składki), KodSkl, TypSkPl, NazwaSkr; rodzaj miary (RodzMiEw: 'W' kwota, 'G' godziny, 'D' dni), kod świadczenia lub
    /// przerwy ZUS (i jego korekty), kod rodzaju przychodu, dokładność i metoda zaokrąglenia wyniku ('+' w górę, '-' w dół,
    /// inna - matematycznie), kolejność obliczania na liście płac, numer tablicy.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XSlSkPl
    {
        public string sySlowSkPl;
        public string kodSkl;
        public string typSkPl;
        public string nazwaSkr;
        public char rodzMiEw = 'W';
        public string kodZusP = "";
        public string kodZusPKorekta = "";
        public string kodPrzych = "";
        public decimal? dokladnosc;
        public char? metodaZaokr;
        public int kolejnoscOblicz;
        public int nrTablicy;
        public string syWaluty = "";
        public int kolejnoscPotrac;
        /// <summary>Składnik wpływa na oświadczenie o świętach: absencje liczy się w nim w dniach kalendarzowych</summary>
        public bool? zaliczacSwieta;

        /// <summary>Numer tablicy składnika jako pozycja limitów kadr i płac (KPLimityMc.LposL)</summary>
        public int nrTablicyKP => nrTablicy;

        private static DostepBd baza;

        private static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        private const string Kolumny = "select SySlowSkPl, KodSkl, TypSkPl, NazwaSkr, RodzMiEw, KodZusP, KodZusPKorekta, KodPrzych, Dokladnosc, MetodaZaokr, KolejnoscOblicz, NrTablicy, SyWaluty, KolejnoscPotrac, ZaliczacSwieta from XSlSkPl";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select SySlowSkPl, KodSkl, TypSkPl, NazwaSkr from XSlSkPl order by SySlowSkPl, KodSkl", "XSlSkPl", ds);
            return ds;
        }

        private static XSlSkPl DataRow2XSlSkPl(DataRow r)
        {
            return new XSlSkPl
            {
                sySlowSkPl = Kol.T(r, "SySlowSkPl").Trim(), kodSkl = Kol.T(r, "KodSkl").Trim(), typSkPl = (Kol.T(r, "TypSkPl") ?? "").Trim(),
                nazwaSkr = (Kol.T(r, "NazwaSkr") ?? "").Trim(), rodzMiEw = Kol.C(r, "RodzMiEw") ?? 'W', kodZusP = (Kol.T(r, "KodZusP") ?? "").Trim(),
                kodZusPKorekta = (Kol.T(r, "KodZusPKorekta") ?? "").Trim(), kodPrzych = (Kol.T(r, "KodPrzych") ?? "").Trim(), dokladnosc = Kol.D(r, "Dokladnosc"),
                metodaZaokr = Kol.C(r, "MetodaZaokr"), kolejnoscOblicz = Kol.I(r, "KolejnoscOblicz") ?? 0, nrTablicy = Kol.I(r, "NrTablicy") ?? 0,
                syWaluty = (Kol.T(r, "SyWaluty") ?? "").Trim(), kolejnoscPotrac = Kol.I(r, "KolejnoscPotrac") ?? 0, zaliczacSwieta = Kol.B(r, "ZaliczacSwieta")
            };
        }

        /// <summary>Składnik o kodzie; null, gdy go nie ma</summary>
        public static XSlSkPl DajObiekt(string kodSkl)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where KodSkl=@0", Par.T(kodSkl ?? ""));
            return dt.Rows.Count == 0 ? null : DataRow2XSlSkPl(dt.Rows[0]);
        }

        public static bool CzyIstnieje(string kodSkl)
        {
            return baza.PolDajInt("select count(*) from XSlSkPl where KodSkl=@0", Par.T(kodSkl ?? "")) > 0;
        }

        /// <summary>Rodzaj miary składnika ('W', gdy składnika nie ma)</summary>
        public static char DajRodzajMiaryEw(string kodSkl)
        {
            XSlSkPl s = DajObiekt(kodSkl);
            return s == null ? 'W' : s.rodzMiEw;
        }

        /// <summary>Kody składników słownika o kodzie świadczenia ZUS od - do, każdy poprzedzony przecinkiem (",A,B"); pusty, gdy ich nie ma</summary>
        public static string DajKodySkladnikow(string sySlowSkPl, string kodZusOd, string kodZusDo)
        {
            return string.Concat(baza.PolDajDT_DA("select KodSkl from XSlSkPl where SySlowSkPl=@0 and isnull(KodZusP, '')<>'' and KodZusP between @1 and @2 order by KodSkl",
                Par.L(Par.T(sySlowSkPl), Par.T(kodZusOd), Par.T(kodZusDo))).AsEnumerable().Select(r => "," + r["KodSkl"].ToString().Trim()));
        }

        /// <summary>Kod pierwszego składnika typu z tablicy o numerze; null, gdy go nie ma</summary>
        public static string DajKodSkladnika(int nrTablicy, string typSkPl)
        {
            return DajSkladnikiDlaTypNrTablicy(nrTablicy, typSkPl).FirstOrDefault();
        }

        /// <summary>Kody składników typu z tablicy o numerze</summary>
        public static string[] DajSkladnikiDlaTypNrTablicy(int nrTablicy, string typSkPl)
        {
            return Kody("select KodSkl from XSlSkPl where NrTablicy=@0 and TypSkPl=@1 order by KolejnoscOblicz, KodSkl", Par.L(Par.I(nrTablicy), Par.T(typSkPl)));
        }

        /// <summary>Składniki rodzaju przychodu: kod i nazwa</summary>
        public static KodOpis[] DajSkladnikiDlaKodPrzych(string kodPrzych)
        {
            return baza.PolDajDT_DA("select KodSkl, NazwaSkr from XSlSkPl where KodPrzych=@0 order by KodSkl", Par.T(kodPrzych ?? "")).AsEnumerable()
                .Select(r => new KodOpis(r["KodSkl"].ToString().Trim(), (Kol.T(r, "NazwaSkr") ?? "").Trim())).ToArray();
        }

        /// <summary>Kody składników słownika i typu (typ składnika płacy)</summary>
        public static string[] DajSkladnikiPlacODanymTypie(TypSkladnikaPlacy typSkladnika)
        {
            return Kody("select KodSkl from XSlSkPl where SySlowSkPl=@0 and TypSkPl=@1 order by KodSkl", Par.L(Par.T(typSkladnika.SySlowSkPl), Par.T(typSkladnika.TypSkPl)));
        }

        /// <summary>Kody składników o typie albo ze słownika</summary>
        public static string[] DajSkladnikiOTypieLubSySlow(string typSkPl, string sySlowSkPl)
        {
            return Kody("select KodSkl from XSlSkPl where TypSkPl=@0 or SySlowSkPl=@1 order by KodSkl", Par.L(Par.T(typSkPl), Par.T(sySlowSkPl)));
        }

        /// <summary>Składniki słownika należące do klucza podliczenia listy płac: kod i nazwa</summary>
        public static KodOpis[] DajSkladnikiDlaSySlowKluczaZal(string sySlowSkPl, string kodKlucza)
        {
            return baza.PolDajDT_DA("select S.KodSkl, S.NazwaSkr from XSlSkPl S join KPOpisKlZal O on O.KodSkl=S.KodSkl where S.SySlowSkPl=@0 and O.KodKlucza=@1 order by S.KodSkl",
                Par.L(Par.T(sySlowSkPl), Par.T(kodKlucza))).AsEnumerable().Select(r => new KodOpis(r["KodSkl"].ToString().Trim(), (Kol.T(r, "NazwaSkr") ?? "").Trim())).ToArray();
        }

        /// <summary>Zapisuje kolejność obliczania składnika na liście płac</summary>
        public static void UstawKolejnoscOblicz(string kodSkl, int kolejnoscOblicz)
        {
            baza.PolBezW("update XSlSkPl set KolejnoscOblicz=@1 where KodSkl=@0", Par.L(Par.T(kodSkl), Par.I(kolejnoscOblicz)));
        }

        private static string[] Kody(string zapytanie, object[] parametry)
        {
            return baza.PolDajDT_DA(zapytanie, parametry).AsEnumerable().Select(r => r["KodSkl"].ToString().Trim()).ToArray();
        }
    }
}
