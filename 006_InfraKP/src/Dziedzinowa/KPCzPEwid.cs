/*
 * Turns one row of the working-time record into a KPCzPEwid object; the class holds no database
 * access and only carries the values. Each field is read from the column of the same name, with no
 * checks or derived values, so whatever the row holds for day, hour code, start, end and hours is
 * copied as it stands.
 */
using System;
using System.Data;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Zapis ewidencji czasu pracy umowy (tabela KPCzPEwid): dzień, składnik (kod godzin) i rodzaj godzin, początek i koniec pracy, godziny (GG.MM), przelicznik, pochodzenie zapisu
    /// </summary>
    public class KPCzPEwid
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public int? lpZapisu;
        /// <summary>
        /// dataDD is the day the record belongs to; start and end are each kept as a separate date
        /// (dataRozp, dataZak) and hour (godzRozp, godzZak).
        /// </summary>
        public DateTime? dataDD;
        public string rodzajDnia;
        public int? nrZmiany;
        public string kodGodzin;
        public string rodzGodz;
        public DateTime? dataRozp;
        public decimal? godzRozp;
        public DateTime? dataZak;
        public decimal? godzZak;
        public decimal? godzPracy;
        public decimal? godzNocne;
        public decimal? godzSWiN;
        public decimal? przelicznik;
        public char? typZapisu;
        public int? absCzy;
        public int? nrAbsencji;
        public int? rCP;
        public int? rCPZEW;
        public string uwagi;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Returns a new object on every call; the row is only read, never changed.
        /// </summary>
        public static KPCzPEwid DataRow2KPCzPEwid(DataRow dr)
        {
            KPCzPEwid x = new KPCzPEwid();
            x.nrEwid = Kol.I(dr, "NrEwid");
            x.typUmowy = Kol.C(dr, "TypUmowy");
            x.nrUmowy = Kol.T(dr, "NrUmowy");
            x.podstDodat = Kol.C(dr, "PodstDodat");
            x.lpZapisu = Kol.I(dr, "LpZapisu");
            x.dataDD = Kol.Dt(dr, "DataDD");
            x.rodzajDnia = Kol.T(dr, "RodzajDnia");
            x.nrZmiany = Kol.I(dr, "NrZmiany");
            x.kodGodzin = Kol.T(dr, "KodGodzin");
            x.rodzGodz = Kol.T(dr, "RodzGodz");
            x.dataRozp = Kol.Dt(dr, "DataRozp");
            x.godzRozp = Kol.D(dr, "GodzRozp");
            x.dataZak = Kol.Dt(dr, "DataZak");
            x.godzZak = Kol.D(dr, "GodzZak");
            x.godzPracy = Kol.D(dr, "GodzPracy");
            x.godzNocne = Kol.D(dr, "GodzNocne");
            x.godzSWiN = Kol.D(dr, "GodzSWiN");
            x.przelicznik = Kol.D(dr, "Przelicznik");
            x.typZapisu = Kol.C(dr, "TypZapisu");
            x.absCzy = Kol.I(dr, "AbsCzy");
            x.nrAbsencji = Kol.I(dr, "NrAbsencji");
            x.rCP = Kol.I(dr, "RCP");
            x.rCPZEW = Kol.I(dr, "RCPZEW");
            x.uwagi = Kol.T(dr, "Uwagi");
            x.oper = Kol.T(dr, "Oper");
            x.dataCzas = Kol.Dt(dr, "DataCzas");
            return x;
        }
    }
}
