/*
 * Turns text codes back into enum values. Each method compares the input with the code that every
 * candidate member reports through DajKod, or Dajkod for CzasAbsencjiEnum, and returns the first
 * member that matches. The methods share no state and may be called in any order. The comparison
 * is the case-sensitive, ordinal string ==, so a code that differs only in letter case or
 * surrounding spaces does not match. With one exception, DajTypUmowy, a string that matches
 * nothing ends in FormatException.
 */
using System;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// All members are static, so callers use the class without creating an instance.
    /// </summary>
    public class KPEnumParser
    {
        public static TrybUdzieleniaAbsencjiEnum DajTrybUdzieleniaAbsencji(string trybUdzielenia)
        {
            // Members are tried in the listed order, so if two members reported the same code the
            // earlier one would win. A string that matches none of the five throws, and that
            // includes null unless some code is null.
            if (trybUdzielenia == TrybUdzieleniaAbsencjiEnum.Oddelegowanie.DajKod())
                return TrybUdzieleniaAbsencjiEnum.Oddelegowanie;
            else if (trybUdzielenia == TrybUdzieleniaAbsencjiEnum.Plan.DajKod())
                return TrybUdzieleniaAbsencjiEnum.Plan;
            else if (trybUdzielenia == TrybUdzieleniaAbsencjiEnum.Wniosek.DajKod())
                return TrybUdzieleniaAbsencjiEnum.Wniosek;
            else if (trybUdzielenia == TrybUdzieleniaAbsencjiEnum.Zadanie.DajKod())
                return TrybUdzieleniaAbsencjiEnum.Zadanie;
            else if (trybUdzielenia == TrybUdzieleniaAbsencjiEnum.Nieokreslony.DajKod())
                return TrybUdzieleniaAbsencjiEnum.Nieokreslony;
            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        /// <summary>
        /// Only Umowa, Wniosek and Okazjonalnie can come out of this method; every other string
        /// throws FormatException.
        /// </summary>
        public static TrybUdzieleniaPracyZdalnejEnum DajTrybUdzieleniaPracyZdalnej(string trybUdzielenia)
        {
            if (trybUdzielenia == TrybUdzieleniaPracyZdalnejEnum.Umowa.DajKod())
                return TrybUdzieleniaPracyZdalnejEnum.Umowa;

            else if (trybUdzielenia == TrybUdzieleniaPracyZdalnejEnum.Wniosek.DajKod())
                return TrybUdzieleniaPracyZdalnejEnum.Wniosek;

            else if (trybUdzielenia == TrybUdzieleniaPracyZdalnejEnum.Okazjonalnie.DajKod())
                return TrybUdzieleniaPracyZdalnejEnum.Okazjonalnie;

            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        public static CzasAbsencjiEnum DajCzasAbsencji(string czasAbsencji)
        {
            // The codes here come from Dajkod rather than DajKod; anything other than the Dzienna
            // or Godzinowa code throws.
            if (czasAbsencji == CzasAbsencjiEnum.Dzienna.Dajkod())
                return CzasAbsencjiEnum.Dzienna;

            else if (czasAbsencji == CzasAbsencjiEnum.Godzinowa.Dajkod())
                return CzasAbsencjiEnum.Godzinowa;

            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        public static EUslugiRaportAkcjaEnum DajEUslugiRaportAkcjaEnum(string akcjaKod)
        {
            // Only the UtworzenieKonta and SkasowanieKonta codes are recognised; every other
            // akcjaKod throws.
            if (akcjaKod == EUslugiRaportAkcjaEnum.UtworzenieKonta.DajKod())
                return EUslugiRaportAkcjaEnum.UtworzenieKonta;
            else if (akcjaKod == EUslugiRaportAkcjaEnum.SkasowanieKonta.DajKod())
                return EUslugiRaportAkcjaEnum.SkasowanieKonta;

            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        public static TypUmowyOPraceEnum DajTypUmowyOPrace(string kod)
        {
            // Recognises only Podstawowa and Dodatkowa, checked in that order.
            if (kod == TypUmowyOPraceEnum.Podstawowa.DajKod())
                return TypUmowyOPraceEnum.Podstawowa;

            else if (kod == TypUmowyOPraceEnum.Dodatkowa.DajKod())
                return TypUmowyOPraceEnum.Dodatkowa;

            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        public static TypUmowyEnum DajTypUmowy(string kod)
        {
            // Unlike the other methods, this one never throws: an unrecognised code, null
            // included, returns UmowaCywilnoprawna, so bad input quietly becomes that member. For
            // example, the UmowaZlecenie code yields UmowaZlecenie, while an unknown string yields
            // UmowaCywilnoprawna. UmowaCywilnoprawna's own code is never compared and reaches that
            // member only through this fallback.
            if (kod == TypUmowyEnum.UmowaOPrace.DajKod())
                return TypUmowyEnum.UmowaOPrace;

            else if (kod == TypUmowyEnum.UmowaZlecenie.DajKod())
                return TypUmowyEnum.UmowaZlecenie;

            else if (kod == TypUmowyEnum.UmowaODzielo.DajKod())
                return TypUmowyEnum.UmowaODzielo;

            else if (kod == TypUmowyEnum.Inne.DajKod())
                return TypUmowyEnum.Inne;

            else
                return TypUmowyEnum.UmowaCywilnoprawna;
        }

        public static RodzajGodzinPracyEnum DajRodzajGodzinPracy(string kod)
        {
            // Four kinds of hours are recognised; any other code throws FormatException instead of
            // defaulting to Podstawowe.
            if (kod == RodzajGodzinPracyEnum.Podstawowe.DajKod())
                return RodzajGodzinPracyEnum.Podstawowe;

            else if (kod == RodzajGodzinPracyEnum.NadliczbowePlatne.DajKod())
                return RodzajGodzinPracyEnum.NadliczbowePlatne;

            else if (kod == RodzajGodzinPracyEnum.NadliczboweZaWolne.DajKod())
                return RodzajGodzinPracyEnum.NadliczboweZaWolne;

            else if (kod == RodzajGodzinPracyEnum.CzasGotowosci.DajKod())
                return RodzajGodzinPracyEnum.CzasGotowosci;

            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }

        public static DzienTygodniaNiedzieliEnum DajDzienTygodniaNiedzieli(string kod)
        {
            // Only Sobota and Niedziela are valid here; every other string throws.
            if (kod == DzienTygodniaNiedzieliEnum.Sobota.DajKod())
                return DzienTygodniaNiedzieliEnum.Sobota;
            else if (kod == DzienTygodniaNiedzieliEnum.Niedziela.DajKod())
                return DzienTygodniaNiedzieliEnum.Niedziela;
            else
                throw new FormatException("Wejsciowy ciag nie byl w popranym formacie");
        }
    }
}
