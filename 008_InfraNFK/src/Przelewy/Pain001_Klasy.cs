/*
 * Plain data holders with no logic: Pain001Zleceniodawca carries two string fields and
 * Pain001Zlecenie carries one order's text, amount, date and flag fields. Nothing here validates
 * or fills them, so every string starts null, the numbers zero and the flag false.
 */
using System;

namespace Infra.NFK.Przelewy
{
    public class Pain001Zleceniodawca
    {
        public string NrRachunku { get; set; }
        public string NrRozliczeniowyBanku { get; set; }
    }
    public class Pain001Zlecenie
    {
        public string System { get; set; }
        public int NrPrzelewu { get; set; }
        public string SySlow { get; set; }
        public string SyKth { get; set; }
        public string NrRachunkuOdbiorcy { get; set; }
        public string NazwaOdbiorcy { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string KodPocztowy { get; set; }
        public string Miasto { get; set; }
        public string Kraj { get; set; }
        public string NIP { get; set; }
        /// <summary>
        /// Decimal keeps amounts exact, e.g. 0.10 + 0.20 gives exactly 0.30.
        /// </summary>
        public decimal Kwota { get; set; }
        public string Waluta { get; set; }
        /// <summary>
        /// If left unset, this holds DateTime.MinValue, not the current date.
        /// </summary>
        public DateTime DataWykonania { get; set; }
        public string Tytulem { get; set; }
        public bool PlatnoscPodzielona { get; set; }
        public decimal KwotaVAT { get; set; }
        public string NrDokumentu { get; set; }
    }
}
