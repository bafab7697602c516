using System;

namespace Infra.KP.Wspolne.Model
{
    /// <summary>
    /// Krótkie dane umowy osoby: klucz, grupa (PodstDodat 'P'/'D') i okres trwania; koniec umowy to DataZakoncz,
    /// a bez niej DataUmowyDo (brak obu: na czas nieokreślony)
    /// </summary>
    public class KrotkieDaneUmowy
    {
        public int NrEwid { get; set; }
        public char TypUmowy { get; set; }
        public string NrUmowy { get; set; }
        public char PodstDodat { get; set; }
        public DateTime DataUmowyOd { get; set; }
        public DateTime? DataUmowyDo { get; set; }
        public DateTime? DataZakoncz { get; set; }

        /// <summary>Czy umowa trwa w dniu</summary>
        public bool CzyWaznaWDniu(DateTime dzien)
        {
            DateTime? koniec = DataZakoncz ?? DataUmowyDo;
            return DataUmowyOd.Date <= dzien.Date && (koniec == null || koniec.Value.Date >= dzien.Date);
        }
    }
}
