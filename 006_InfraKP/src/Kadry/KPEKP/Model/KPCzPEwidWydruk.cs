using System;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Model
{
    /// <summary>
    /// Wiersz wydruku karty (ewidencji) czasu pracy: dzień z godzinami pracy albo absencja; godziny jako
    /// liczby GG.MM
    /// </summary>
    public class KPCzPEwidWydrukDanePracy
    {
        public DateTime DataDD { get; set; }
        public string RodzajDnia { get; set; }
        public char? SystemCzasuPracy { get; set; }
        public string KodGodzin { get; set; }
        public string RodzajGodzin { get; set; }
        public DateTime? DataRozp { get; set; }
        public decimal? GodzRozp { get; set; }
        public DateTime? DataZak { get; set; }
        public decimal? GodzZak { get; set; }
        public decimal? GodzNom { get; set; }
        public decimal? GodzPracyHarm { get; set; }
        public decimal? GodzPracyNadl { get; set; }
        public decimal? GodzNocne { get; set; }
        public decimal? GodzSWiN { get; set; }
        public decimal? GodzDniWolne { get; set; }
        public decimal? GodzGotowosci { get; set; }
        public decimal? Godz2ZmBezNocy { get; set; }
        public decimal? Godz3ZmBezNocy { get; set; }
        public decimal? CzasAbsencji { get; set; }
        public bool AbsencjaWyjsciePrywatne { get; set; }
    }

    /// <summary>Sumy godzin (GG.MM) wierszy wydruku karty czasu pracy</summary>
    public class KPCzPEwidWydrukSumaDanychPrac
    {
        public decimal GodzNom { get; set; }
        public decimal GodzPracyHarm { get; set; }
        public decimal GodzPracyNadl { get; set; }
        public decimal GodzNocne { get; set; }
        public decimal GodzSWiN { get; set; }
        public decimal GodzDniWolne { get; set; }
        public decimal GodzGotowosci { get; set; }
        public decimal Godz2ZmBezNocy { get; set; }
        public decimal Godz3ZmBezNocy { get; set; }
        public decimal CzasAbsencji { get; set; }
    }

    /// <summary>Nagłówek wydruku karty czasu pracy umowy za miesiąc</summary>
    public class KPCzPEwidWydrukDaneNaglowkowe
    {
        public UmowaIdentyfikator UmowaId { get; set; }
        public RokMiesiac RokMiesiac { get; set; }
        public string NazwiskoImie { get; set; }
        public SymbolOpis Komorka { get; set; }
        public SymbolOpis Stanowisko { get; set; }
        public string NazwaKalendarza { get; set; }
    }

    /// <summary>Godziny (GG.MM) jednego składnika płac z karty czasu pracy</summary>
    public class KPCzPEwidWydrukSkladnikPracy
    {
        public string KodSkladnika { get; set; }
        public decimal Godziny { get; set; }
    }

    /// <summary>Zestawienie godzin karty czasu pracy według składników płac (etap list płac bierze je jako pozycje)</summary>
    public class KPCzPEwidWydrukZestawienieWgSklanikow
    {
        public KPCzPEwidWydrukSkladnikPracy[] SkladnikiPracy { get; set; }
    }
}
