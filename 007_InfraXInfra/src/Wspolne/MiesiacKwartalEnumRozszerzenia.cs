using System;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// klasa zawiera <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/> z którym skojarzone są metody rozszeżęnia
    /// </summary>
    public static class MiesiacKwartalEnumRozszerzenia
    {
        /// <summary>
        /// metoda zwraca kod dla <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/>
        /// </summary>
        /// <param name="status">obiekt dla którego wyliczany jest kod</param>
        /// <returns>kod dla <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/></returns>
        public static string DajKod(this MiesiacKwartalEnum status)
        {
            // Each enum value maps to exactly one letter, and the parser depends on that mapping
            // staying unique.
            switch (status)
            {
                case MiesiacKwartalEnum.Miesiac: return "M";
                case MiesiacKwartalEnum.Kwartal: return "K";
            }

            // Reached for any value outside the two members, such as a cast integer, so new
            // members need a case here.
            throw new System.ArgumentException();
        }
        
        /// <summary>
        /// metoda zwraca opis dla <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/>
        /// </summary>
        /// <param name="status">obiekt dla którego wyliczany jest opis</param>
        /// <returns>opis dla <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/></returns>
        public static string DajOpis(this MiesiacKwartalEnum status)
        {
            // This is display text only and is never parsed back, so it can be reworded freely.
            switch (status)
            {
                case MiesiacKwartalEnum.Miesiac: return "Miesiąc";
                case MiesiacKwartalEnum.Kwartal: return "Kwartał";
            }

            // Same rule as the code switch: an unlisted value throws rather than returning empty
            // text.
            throw new System.ArgumentException();
        }
    }
}
