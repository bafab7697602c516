/*
 * Maps the only amount type, the collective sum, to the one-letter code "Z" and to a display
 * description. Parse reverses the code mapping by comparing the input with DajKod of each value.
 */
using System;



namespace Infra.NFK.FormularzePodatkowe
{

    /// <summary>
    /// Wartosci enum-a rozrozniaja typ kwoty pozycji, dla ktorej definuje podmiane wartosci
    /// </summary>
    public enum TypWartosciPozDefEnum
    {
        /// <summary>
        /// Wartosci sa liczone metoda zbiorcza - ogola suma dla danego formularza
        /// </summary>
        SumaZbiorcza,
    }


    public static class TypWartosciPozDefEnumRozszerzenia
    {
        public static string DajKod(this TypWartosciPozDefEnum typ)
        {
            switch (typ)
            {
                case TypWartosciPozDefEnum.SumaZbiorcza:
                    return "Z"; 
                default:
                    // Reached only for a value outside the enum, such as an integer cast to it.
                    throw new ArgumentException();
            }
        }

        public static string DajOpis(this TypWartosciPozDefEnum typ)
        {
            switch (typ)
            {
                case TypWartosciPozDefEnum.SumaZbiorcza:
                    return "Suma zbiorcza";              
                default:
                    throw new ArgumentException();
            }
        }     
    }

    public static class TypWartosciPozDefEnumParser
    {

        public static TypWartosciPozDefEnum Parse(string kod)
        {
            // Matching is exact and case-sensitive, so "z", null or an empty string all throw
            // ArgumentException.
            if (kod == TypWartosciPozDefEnum.SumaZbiorcza.DajKod())
                return TypWartosciPozDefEnum.SumaZbiorcza;            
            throw new ArgumentException("kod"); 
        }
    }


}
