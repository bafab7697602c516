namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Klucz umowy osoby: numer ewidencyjny, rodzaj umowy, numer umowy.
    /// </summary>
    public class UmowaIdentyfikator
    {
        public UmowaIdentyfikator()
        {
        }

        public UmowaIdentyfikator(int nrEwid, TypUmowyEnum typUmowy, string nrUmowy)
        {
            NrEwid = nrEwid;
            TypUmowy = typUmowy;
            NrUmowy = nrUmowy;
        }

        /// <summary>Klucz z kodem rodzaju umowy zapisanym w bazie ('1' umowa o pracę …)</summary>
        public UmowaIdentyfikator(int nrEwid, char typUmowy, string nrUmowy)
            : this(nrEwid, KPEnumParser.DajTypUmowy(typUmowy.ToString()), nrUmowy)
        {
        }

        public int NrEwid { get; set; }
        public TypUmowyEnum TypUmowy { get; set; }
        public string NrUmowy { get; set; }
    }
}
