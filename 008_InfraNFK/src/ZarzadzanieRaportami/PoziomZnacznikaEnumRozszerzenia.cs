/*
 * Maps each handled PoziomZnacznikaEnum member to a short code kept in the database and to a
 * readable description. PoziomZnacznikaEnumParser.Parse reverses the code mapping, so changing a
 * code here changes which stored strings parse.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Metody rozszerzające PoziomZnacznikaEnum.
    /// </summary>
    public static class PoziomZnacznikaEnumRozszerzenia
    {
        /// <summary>
        /// Zwraca kod do przechowywania w bazie danych.
        /// </summary>
        public static string DajKod(this PoziomZnacznikaEnum poziom)
        {
            // Example: ZnacznikiDoPoziomu gives "Do" and ZnacznikiTylkoZPoziomu gives "Z". The
            // codes must stay distinct, or Parse would return ZnacznikiDoPoziomu for both.
            switch (poziom)
            {
                case PoziomZnacznikaEnum.ZnacznikiDoPoziomu:
                    {
                        return "Do";
                    }
                case PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu:
                    {
                        return "Z";
                    }
                default:
                    {
                        throw new ArgumentException();
                    }
            }
        }

        /// <summary>
        /// Zwraca opis pozwalający wzkazać na co wskazuje dany poziom.
        /// </summary>
        public static string DajOpis(this PoziomZnacznikaEnum poziom)
        {
            switch (poziom)
            {
                case PoziomZnacznikaEnum.ZnacznikiDoPoziomu:
                    {
                        return "Znaczniki do poziomu";
                    }
                case PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu:
                    {
                        return "Znaczniki tylko z poziomu";
                    }
                // Reached by an integer cast to the enum outside the two handled members, or by a
                // member added without a case here.
                default:
                    {
                        throw new ArgumentException();
                    }
            }
        }
    }
}
