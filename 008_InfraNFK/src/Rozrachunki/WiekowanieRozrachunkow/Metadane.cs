using System;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Przechwuje przedzialow wiekowania dla klasy MetadaneKolumnyFunkcjiWiekowania
    /// </summary>
    public class MetadaneKolumnyFunkcjiWiekowania
    {
        public short NrFunkcji { get; set; }

        public int NrPrzedzialu { get; set; }
    }

    /// <summary>
    /// Carries the aging settings from the control into the aging report: the aging date, the bands
    /// for overdue and not-yet-due items, and the currency options.
    /// </summary>
    public class ParametryWiekowanieRozr
    {
        public ParametryRozr ParametryRozr { get; set; }
        
        public DateTime WiekowanieNaDzien { get; set; }

        /// <summary>
        /// Bands for overdue items, in the form produced by UcPodzialNaOkresy.DaneWprowadzone: only
        /// rows marked for printing, in grid order.
        /// </summary>
        public WiekowanieOdDo[] OkresyNieterminowe { get; set; }

        /// <summary>
        /// Bands for not-yet-due items, in the same form as OkresyNieterminowe.
        /// </summary>
        public WiekowanieOdDo[] OkresyTerminowe { get; set; }

        public string[] RodzajeRozrach { get; set; }

        public PodzialNaOkresyWiekowaniaEnum PodzialNaOkresy { get; set; }

        /// <summary>
        /// Jeżeli true wszystkie waluty zostana przeliczone na walute ewidencyjna bazowa
        /// </summary>
        public bool WszystkieWalutyJakoWalutaPLNPrzeliczeniowa { get; set; }

        /// <summary>
        /// Na jaka walute ma przeliczyc 
        /// </summary>
        public string SyWalRozl { get; set; }
    }

    /// <summary>
    /// One aging band. The unit of both bounds (days or months) comes from
    /// PodzialNaOkresyWiekowaniaEnum.
    /// </summary>
    public class WiekowanieOdDo
    {
        /// <summary>
        /// Null when the row had no lower bound.
        /// </summary>
        public int? WartoscOd { get; set; }

        /// <summary>
        /// Null means the band is open-ended; in the grid only the last row is left without it.
        /// </summary>
        public int? WartoscDo { get; set; }
    }
}
