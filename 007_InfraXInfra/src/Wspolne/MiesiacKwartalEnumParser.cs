using System;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// klasa udostępnia metody parsujące znalezione ciągi znaków na <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/>
    /// </summary>
    public static class MiesiacKwartalEnumParser
    {
        /// <summary>
        /// metoda parsująca parametr wejściowy na <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/>
        /// </summary>
        /// <param name="kod">ciąg znaków do przeanalizowania</param>
        /// <returns>kod obiekt <see cref="Infra.XInfra.Wspolne.MiesiacKwartalEnum"/>lub wyjątek jeżeli podana zmienna nie zawiera kodu obiektu</returns>
        public static MiesiacKwartalEnum Parse(string kod)
        {
            // The comparison is case-sensitive and ordinal, so "m" or " M" fails and null is never
            // matched.
            if (kod == MiesiacKwartalEnum.Miesiac.DajKod())
                return MiesiacKwartalEnum.Miesiac;

            if (kod == MiesiacKwartalEnum.Kwartal.DajKod())
                return MiesiacKwartalEnum.Kwartal;

            // Any text other than the two exact codes ends up here, including null and the empty
            // string.
            throw new System.ArgumentException("kod");
        }
    }
}
