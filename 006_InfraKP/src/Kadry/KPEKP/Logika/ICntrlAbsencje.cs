using System;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    /// <summary>Absencje umów i czas pracy z kalendarza umowy (karta ewidencji, harmonogramy, listy płac)</summary>
    public interface ICntrlAbsencje
    {
        /// <summary>Dni i godziny robocze okresu od - do według kalendarza umowy; false, gdy kalendarz nie ma któregoś dnia okresu</summary>
        bool KPKalCzasRob(DateTime dataOd, DateTime dataDo, UmowaIdentyfikator umowaId, out DniGodzRobocze dniGodzRobocze);

        /// <summary>Jak wyżej, umowa podana numerem ewidencyjnym, kodem typu i numerem</summary>
        bool KPKalCzasRob(DateTime dataOd, DateTime dataDo, int nrEwid, string typUmowy, string nrUmowy, out DniGodzRobocze dniGodzRobocze);

        /// <summary>Kalendarz umowy w dniu (KPKHP.Kalendarz zmiany obowiązującej w dniu) z rodzajem dnia i godzinami z tego kalendarza</summary>
        DSHarmonogramy.KPKalenDatyRow KPJakiKalPrac(UmowaIdentyfikator umowaId, DateTime dzien);

        /// <summary>Kalendarz umowy w każdym dniu okresu od - do; takzeDniBezKalendarza - także dni, których kalendarz nie ma (rodzaj dnia pusty)</summary>
        DSHarmonogramy.KPKalenDatyRow[] KPJakiKalPrac(UmowaIdentyfikator umowaId, bool takzeDniBezKalendarza, DateTime dataOd, DateTime dataDo);

        /// <summary>Absencje umowy zachodzące na okres od - do (bezAnulowanych - bez anulowanych), w kolejności dat</summary>
        KPAbsenc[] DajAbsencjeWOkresie(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, bool bezAnulowanych);

        /// <summary>Jak wyżej, okres jako przedział</summary>
        KPAbsenc[] DajAbsencjeWOkresie(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, bool bezAnulowanych);

        /// <summary>Czy absencję można zarejestrować; testy - opisy błędów</summary>
        bool KPEKP_ABS_Valid(int nrEwid, string typUmowy, string nrUmowy, string kodAbsencji, string symbolModulu, int rok, TrybUdzieleniaAbsencjiEnum trybUdzielenia,
            CzasAbsencjiEnum czasAbsencji, DateTime dataOd, DateTime dataDo, WymiarCzasuHMS godzRozpocz, WymiarCzasuHMS godzZakoncz, int? nrAbsencjiZmienianej,
            out string[] testy, bool czyKorekta);

        /// <summary>Rejestruje absencję umowy (dni kalendarzowe i robocze, godziny z kalendarza umowy) i ją zwraca</summary>
        KPAbsenc KPEKP_ABS_Zapisz(int nrEwid, string typUmowy, string nrUmowy, string kodAbsencji, string symbolModulu, int rok, DateTime dataDD,
            TrybUdzieleniaAbsencjiEnum trybUdzielenia, CzasAbsencjiEnum czasAbsencji, DateTime dataOd, DateTime dataDo, WymiarCzasuHMS godzRozpocz,
            WymiarCzasuHMS godzZakoncz, bool zawiesza, string wymiarCzasu, string nrDokumentu, int? nrAbsencjiZmienianej, string opis, bool sprawdzPoprawnosc,
            bool wTransakcji, bool czyKorekta, DateTime? wniosekData, char? wniosekAkceptacja, string syDokumentu, string wniosekOperAkcept);
    }
}
