/*
 * Converts HR enumeration values to the short codes stored in the database, with one DajKod
 * overload per enum, plus one string extension that reads a remote-work mode back through
 * KPEnumParser. Enums with several values use a switch that throws ArgumentException for any value
 * without a case, so a new enum member needs a new case here. Two-valued enums use a single
 * comparison that maps every other value to the second code.
 */
using System;

namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Kody, pod którymi wartości wyliczeń kadrowych są zapisywane w bazie (odczyt: KPEnumParser)
    /// </summary>
    public static class KPEnumRozszerzenia
    {
        public static string DajKod(this TrybUdzieleniaAbsencjiEnum w)
        {
            switch (w)
            {
                case TrybUdzieleniaAbsencjiEnum.Oddelegowanie: return "O";
                case TrybUdzieleniaAbsencjiEnum.Plan: return "P";
                case TrybUdzieleniaAbsencjiEnum.Wniosek: return "W";
                case TrybUdzieleniaAbsencjiEnum.Zadanie: return "Z";
                case TrybUdzieleniaAbsencjiEnum.Nieokreslony: return "N";
                case TrybUdzieleniaAbsencjiEnum.KalendarzoweMiesiace: return "K";
            }
            // Reached for values outside the six cases, for example an integer cast to the enum.
            throw new ArgumentException();
        }

        public static string DajKod(this TrybUdzieleniaPracyZdalnejEnum w)
        {
            switch (w)
            {
                case TrybUdzieleniaPracyZdalnejEnum.Umowa: return "U";
                case TrybUdzieleniaPracyZdalnejEnum.Wniosek: return "W";
                case TrybUdzieleniaPracyZdalnejEnum.Okazjonalnie: return "O";
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// The method is spelled Dajkod, so calls must use that spelling; Dzienna gives "D" and
        /// Godzinowa gives "G".
        /// </summary>
        public static string Dajkod(this CzasAbsencjiEnum w)
        {
            switch (w)
            {
                case CzasAbsencjiEnum.Dzienna: return "D";
                case CzasAbsencjiEnum.Godzinowa: return "G";
            }
            throw new ArgumentException();
        }

        public static string DajKod(this EUslugiRaportAkcjaEnum w)
        {
            // Any value other than UtworzenieKonta, including an undefined cast value, gives "S".
            return w == EUslugiRaportAkcjaEnum.UtworzenieKonta ? "U" : "S";
        }

        public static string DajKod(this TypUmowyOPraceEnum w)
        {
            return w == TypUmowyOPraceEnum.Podstawowa ? "P" : "D";
        }

        public static string DajKod(this TypUmowyEnum w)
        {
            switch (w)
            {
                // UmowaOPrace is the only numeric code, "1"; the other contract types use letters.
                case TypUmowyEnum.UmowaOPrace: return "1";
                case TypUmowyEnum.UmowaZlecenie: return "Z";
                case TypUmowyEnum.UmowaODzielo: return "D";
                case TypUmowyEnum.Inne: return "I";
                case TypUmowyEnum.UmowaCywilnoprawna: return "C";
            }
            throw new ArgumentException();
        }

        /// <summary>Tryb udzielenia pracy zdalnej z jego kodu (KPWnioskiPracaZdalna.TrybUdzielenia)</summary>
        public static TrybUdzieleniaPracyZdalnejEnum DajTrybUdzieleniaPracyZdalnej(this string kod)
        {
            // Parsing is done by KPEnumParser; the codes written by the DajKod overload above are
            // U, W and O.
            return KPEnumParser.DajTrybUdzieleniaPracyZdalnej(kod);
        }

        public static string DajKod(this RodzajGodzinPracyEnum w)
        {
            switch (w)
            {
                case RodzajGodzinPracyEnum.Podstawowe: return "P";
                case RodzajGodzinPracyEnum.NadliczbowePlatne: return "N";
                case RodzajGodzinPracyEnum.NadliczboweZaWolne: return "W";
                case RodzajGodzinPracyEnum.CzasGotowosci: return "G";
            }
            throw new ArgumentException();
        }

        /// <summary>Numer dnia tygodnia (6 sobota, 7 niedziela), jak w kolumnie KPParNiedziela.DtPoczN</summary>
        public static string DajKod(this DzienTygodniaNiedzieliEnum w)
        {
            // Any value other than Sobota gives "7"; these are the same 6 and 7 that
            // FrmKPParNiedzielaDM accepts for dtPoczN.
            return w == DzienTygodniaNiedzieliEnum.Sobota ? "6" : "7";
        }

        public static string DajOpis(this DzienTygodniaNiedzieliEnum w)
        {
            return w == DzienTygodniaNiedzieliEnum.Sobota ? "Sobota" : "Niedziela";
        }

        public static string DajKod(this TypZapisuEnum w)
        {
            switch (w)
            {
                case TypZapisuEnum.Harmonogram: return "H";
                case TypZapisuEnum.Reczny: return "R";
                case TypZapisuEnum.RCP: return "C";
            }
            // RCP is stored as "C", not as its first letter.
            throw new ArgumentException();
        }
    }
}
