/*
 * Holds one e-ZLA certificate row as read from the CSV export, plus the CsvHelper class map that
 * binds each property to its Polish header text. WczytajRekordyEZLA in CntrlImportZUS registers
 * the map and parses files into this type. PrzepiszRekordDoWiersza then copies the values into a
 * dataset row. Columns are matched by header name, not by position, so the column order in the
 * file does not matter.
 */
using CsvHelper.Configuration;
using System;

namespace Infra.KP.ImportZUS
{
    /// <summary>
    /// Dates and the doctor id are nullable, so CsvHelper's nullable converters turn empty cells
    /// into null instead of failing. PrzepiszRekordDoWiersza then leaves those dataset columns
    /// unset. Everything else stays a string and is copied without further parsing.
    /// </summary>
    public class ZaswiadczenieZUSzCSV
    {
        public string Seria { get; set; }
        public string Numer { get; set; }
        public string Pesel { get; set; }
        public string ImieUbezpieczonego { get; set; }
        public string NazwiskoUbezpieczonego { get; set; }
        public string MiejsceUbezpieczenia { get; set; }
        public string SeriaINumerPaszportu { get; set; }
        public DateTime? DataUrodzenia { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public string Ulica { get; set; }
        public string NumerDomu { get; set; }
        public string NumerLokalu { get; set; }
        public DateTime? DataPoczatkuNiezdolnosci { get; set; }
        public DateTime? DataKoncaNiezdolnosci { get; set; }
        public DateTime? DataPoczatkuPobytuWSzpitalu { get; set; }
        public DateTime? DataKoncaPobytuWSzpitalu { get; set; }
        public string WskazanieLekarskie { get; set; }
        public string KodyLiteroweChoroby { get; set; }
        public string NumerStatystycznyChoroby { get; set; }
        public string KodPokrewienstwa { get; set; }
        public DateTime? DataUrodzeniaOsobyPodOpieka { get; set; }
        public string RodzajIdentyfikatoraPlatnika { get; set; }
        public string IdentyfikatorPlatnika { get; set; }
        public string NazwaZOZ { get; set; }
        public string KodPocztowyZOZ { get; set; }
        public string MiejscowoscZOZ { get; set; }
        public string UlicaZOZ { get; set; }
        public string NumerDomuZOZ { get; set; }
        public string NumerLokaluZOZ { get; set; }
        public int? IdentyfikatorLekarza { get; set; }
        public string ImieLekarza { get; set; }
        public string NazwiskoLekarza { get; set; }
        public DateTime? DataWystawieniaZaswiadczenia { get; set; }
        public string StatusZaswiadczenia { get; set; }
    }
    /// <summary>
    /// Each Name must equal the header text exactly, including Polish diacritics and spacing. With
    /// WillThrowOnMissingField off, a renamed or missing column does not raise an error. The
    /// property silently keeps its default, so a header change in the export shows up as empty
    /// fields. Before parsing, only the "SERIA" start of the header line is checked.
    /// </summary>
    public sealed class ZaswiadczenieZUSzCSVClassMap : CsvClassMap<ZaswiadczenieZUSzCSV>
    {
        public ZaswiadczenieZUSzCSVClassMap()
        {
            Map(m => m.Seria).Name("Seria");
            Map(m => m.Numer).Name("Numer");
            // The header is upper-case "PESEL" while the property is Pesel; the map, not the
            // property name, decides the binding.
            Map(m => m.Pesel).Name("PESEL");
            Map(m => m.ImieUbezpieczonego).Name("Imię ubezpieczonego");
            Map(m => m.NazwiskoUbezpieczonego).Name("Nazwisko ubezpieczonego");
            Map(m => m.MiejsceUbezpieczenia).Name("Miejsce ubezpieczenia");
            Map(m => m.SeriaINumerPaszportu).Name("Seria i numer paszportu");
            Map(m => m.DataUrodzenia).Name("Data urodzenia");
            Map(m => m.KodPocztowy).Name("Kod pocztowy");
            Map(m => m.Miejscowosc).Name("Miejscowość");
            Map(m => m.Ulica).Name("Ulica");
            Map(m => m.NumerDomu).Name("Numer domu");
            Map(m => m.NumerLokalu).Name("Numer lokalu");
            Map(m => m.DataPoczatkuNiezdolnosci).Name("Data początku niezdolności");
            Map(m => m.DataKoncaNiezdolnosci).Name("Data końca niezdolności");
            Map(m => m.DataPoczatkuPobytuWSzpitalu).Name("Data początku pobytu w szpitalu");
            Map(m => m.DataKoncaPobytuWSzpitalu).Name("Data końca pobytu w szpitalu");
            Map(m => m.WskazanieLekarskie).Name("Wskazanie lekarskie");
            Map(m => m.KodyLiteroweChoroby).Name("Kody literowe choroby");
            Map(m => m.NumerStatystycznyChoroby).Name("Numer statystyczny choroby");
            Map(m => m.KodPokrewienstwa).Name("Kod pokrewieństwa");
            Map(m => m.DataUrodzeniaOsobyPodOpieka).Name("Data urodzenia osoby pod opieką");
            Map(m => m.RodzajIdentyfikatoraPlatnika).Name("Rodzaj identyfikatora płatnika");
            Map(m => m.IdentyfikatorPlatnika).Name("Identyfikator płatnika");
            Map(m => m.NazwaZOZ).Name("Nazwa ZOZ");
            Map(m => m.KodPocztowyZOZ).Name("Kod pocztowy ZOZ");
            Map(m => m.MiejscowoscZOZ).Name("Miejscowość ZOZ");
            Map(m => m.UlicaZOZ).Name("Ulica ZOZ");
            Map(m => m.NumerDomuZOZ).Name("Numer domu ZOZ");
            Map(m => m.NumerLokaluZOZ).Name("Numer lokalu ZOZ");
            Map(m => m.IdentyfikatorLekarza).Name("Identyfikator lekarza");
            Map(m => m.ImieLekarza).Name("Imię lekarza");
            Map(m => m.NazwiskoLekarza).Name("Nazwisko lekarza");
            Map(m => m.DataWystawieniaZaswiadczenia).Name("Data wystawienia zaświadczenia");
            Map(m => m.StatusZaswiadczenia).Name("Status zaświadczenia");
        }

    }
}
