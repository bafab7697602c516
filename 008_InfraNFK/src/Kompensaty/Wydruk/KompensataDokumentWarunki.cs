using System;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.Kompensaty.Wydruk
{
    /// <summary>Warunki wydruku dokumentu kompensaty: dowód kompensaty i data dokumentu.</summary>
    public class KompensataDokumentWarunki
    {
        /// <summary>Dowód kompensaty (dowód rozliczający należności ze zobowiązaniami kontrahenta).</summary>
        public KluczDowodu Dowod { get; set; }

        /// <summary>Data wystawienia dokumentu kompensaty.</summary>
        public DateTime DataDokumentu { get; set; } = DateTime.Today;
    }
}
