namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Klucz umowy osoby: numer ewidencyjny, rodzaj umowy, numer umowy.
    /// </summary>
    public class UmowaIdentyfikator
    {
        public int NrEwid { get; set; }
        public TypUmowyEnum TypUmowy { get; set; }
        public string NrUmowy { get; set; }
    }
}
