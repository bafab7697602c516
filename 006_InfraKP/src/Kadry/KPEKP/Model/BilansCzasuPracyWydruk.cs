/*
 * Plain data holders with no behaviour. One grouping nests per-person arrays of print rows under a
 * SymbolOpis unit, two others attach row arrays straight to a unit, and the last describes a
 * schedule cycle.
 */
namespace Infra.KP.Kadry.KPEKP.Model {
    using Infra.XInfra.XKP.StrukturyDanychKP;

    public class BilCzPWydrukKomorkaPracDane {

        public SymbolOpis Komorka { get; set; }

        /// <summary>
        /// No default value is set here, so this array stays null until a caller assigns it.
        /// </summary>
        public BilCzPWydrukPracDane[] DanePracWKomorce { get; set; }
    }
    public class BilCzPWydrukPracDane {

        public int NrEwid { get; set; }

        public string NazwiskoImie { get; set; }

        public BilCzPWydrukDane[] DaneDlaPracownika { get; set; }

    }

    public class BilCzPWydrukKomorkaDane {

        public SymbolOpis Komorka { get; set; }

        public BilCzPWydrukDane[] DaneWKomorce { get; set; }
    }
    public class BilGodzNadlWydrukKomorkaDane {

        public SymbolOpis Komorka { get; set; }

        public BilGodzNadlWydrukDane[] DaneWKomorce { get; set; }
    }
    public class DaneCykluHarmonogramu {

        public Infra.Typy.PrzedzialCzasu PrzedzialCzasu { get; set; }

        public int DniRobocze { get; set; }

        public int DniWolne { get; set; }

        public WymiarCzasuHMS WymianGodzinRob { get; set; }

        public int Zmiana1Cyklu { get; set; }

        /// <summary>
        /// Only the first shift is required; this one and the third may be null, so readers must
        /// check HasValue first.
        /// </summary>
        public int? Zmiana2Cyklu { get; set; }

        public int? Zmiana3Cyklu { get; set; }

    }
}
