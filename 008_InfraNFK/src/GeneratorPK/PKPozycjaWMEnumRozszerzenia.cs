/*
 * Converts PKPozycjaWMEnum values to a short uppercase code (DajKod) or a screen description
 * (DajOpis), each by a switch over the same six members. The descriptions mark each member as
 * acting on the base accounts (skąd) or on target accounts (gdzie). Values without a case throw
 * ArgumentException.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    public static class PKPozycjaWMEnumRozszerzenia
    {
        public static String DajKod(this PKPozycjaWMEnum alg)
        {
            // Codes are uppercase ASCII without Polish letters and at most ten characters long;
            // several are shortened forms, e.g. Przeksiegowanie gives "PRZEKSIEG".
            switch (alg)
            {
                case PKPozycjaWMEnum.Wyksiegowanie:
                    return "WYKSIEGOW";
                case PKPozycjaWMEnum.Techniczny:
                    return "TECHNICZNY";
                case PKPozycjaWMEnum.Przeksiegowanie:
                    return "PRZEKSIEG";
                case PKPozycjaWMEnum.Doksiegowanie:
                    return "DOKSIEGOW";
                case PKPozycjaWMEnum.Korekta:
                    return "KOREKTA";
                case PKPozycjaWMEnum.DaneKonto:
                    return "DANEKONTO";
                default:
                    throw new System.ArgumentException();
            }
        }

        public static String DajOpis(this PKPozycjaWMEnum rodzaj)
        {

            // Korekta and DaneKonto are both described as an additional posting like
            // Doksiegowanie, told apart only by where it goes: the base accounts for Korekta, a
            // chosen account for DaneKonto.
            switch (rodzaj)
            {
                case PKPozycjaWMEnum.Wyksiegowanie:
                    return "Wyksięgowanie z kont podstawy (skąd)";
                case PKPozycjaWMEnum.Techniczny:
                    return "Zapis techniczny na kontach podsatwy (skąd)";
                case PKPozycjaWMEnum.Przeksiegowanie:
                    return "Przeksięgowanie na konta docelowe (gdzie)";
                case PKPozycjaWMEnum.Doksiegowanie:
                    return "Doksięgowanie na konta docelowe (gdzie)";
                case PKPozycjaWMEnum.Korekta:
                    return "Doksięgowanie do kont podstawy (skąd)";
                case PKPozycjaWMEnum.DaneKonto:
                    return "Doksięgowanie na wybrane konto (gdzie)";
                default: throw new System.ArgumentException();
            }
        }
    }
}
