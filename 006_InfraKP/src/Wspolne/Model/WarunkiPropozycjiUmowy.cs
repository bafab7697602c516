using C = Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Wspolne.Model
{
    /// <summary>
    /// Warunki propozycji umowy o pracę stosowane do wystawienia dokumentu 'Informacja dotycząca rozporządzenia
    /// Rady (UE) 2019/1150 z dnia 20.06.2019 r.' (numer druku 8158).
    /// </summary>
    public class WarunkiPropozycjiUmowy
    {
        /// <summary>
        /// Numer ewidencyjny pracownika
        /// </summary>
        public int NrEwid { get; set; }
        /// <summary>
        /// Typ umowy o pracę
        /// </summary>
        public C.TypUmowyOPraceEnum? TypUmowyOPrace { get; set; }
        /// <summary>
        /// Typ umowy (ETZ)
        /// </summary>
        public C.TypUmowyEnum? TypUmowy { get; set; }
        /// <summary>
        /// Przedział czasu warunków propozycji umowy o pracę
        /// </summary>
        public Infra.Typy.PrzedzialCzasu PrzedzialCzasu { get; set; }
    }
}
