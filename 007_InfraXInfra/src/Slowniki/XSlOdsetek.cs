using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik stawek odsetek (tabela XSlOdsetek): stawka (procent w skali roku) danego rodzaju (P, O, U, M, W, H)
    /// obowiązująca od DataOd
    /// </summary>
    [InitDb]
    public class XSlOdsetek
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string rodzajStawek;
        public DateTime? dataOd;
        public decimal? stawka;

        /// <summary>Stawka rodzaju obowiązująca w dniu (ostatnia z DataOd nie późniejszą) albo null</summary>
        public static XSlOdsetek DajObiekt(char rodzajStawek, DateTime naDzien)
        {
            DataTable dt = baza.PolDajDT_DA("select top(1) RodzajStawek, DataOd, Stawka from XSlOdsetek where RodzajStawek = @0 and DataOd <= @1 order by DataOd desc",
                Par.L(Par.C(rodzajStawek), Par.Dt(naDzien)));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlOdsetek { rodzajStawek = Kol.T(dr, "RodzajStawek"), dataOd = Kol.Dt(dr, "DataOd"), stawka = Kol.D(dr, "Stawka") };
        }

        /// <summary>Liczba stawek danego rodzaju w słowniku</summary>
        public static int IleStawekDlaRodzajuStawek(string rodzajStawek)
        {
            return baza.PolDajInt("select count(*) from XSlOdsetek where RodzajStawek = @0", Par.T(rodzajStawek));
        }

        /// <summary>
        /// Odsetki od kwoty za dni od dnia po terminie płatności do dnia naliczenia włącznie, wg stawek rodzaju
        /// obowiązujących w kolejnych dniach (rok: 365 dni), zaokrąglone do groszy. Pozycja 'Z' (odsetki od zapłaty po
        /// terminie): kwota to zapłata, która zawiera już odsetki, więc odsetki to jej część: kwota × (1 − 1/(1 + r)).
        /// </summary>
        public static decimal DajOdsetki(DateTime terminPlatnosci, DateTime dataNaliczenia, string rodzajStawek, decimal kwota,
            string rodzajPozycji, string sySlow, string syKth, int okresO)
        {
            DateTime od = terminPlatnosci.Date, doDnia = dataNaliczenia.Date;
            if (kwota == 0 || doDnia <= od) return 0m;
            DataTable stawki = baza.PolDajDT_DA("select DataOd, Stawka from XSlOdsetek where RodzajStawek = @0 and DataOd <= @1 order by DataOd",
                Par.L(Par.T(rodzajStawek), Par.Dt(doDnia)));
            decimal r = 0m;
            for (int i = 0; i < stawki.Rows.Count; i++)
            {
                DateTime poczatek = Convert.ToDateTime(stawki.Rows[i]["DataOd"]).Date.AddDays(-1);
                DateTime koniec = i + 1 < stawki.Rows.Count ? Convert.ToDateTime(stawki.Rows[i + 1]["DataOd"]).Date.AddDays(-1) : doDnia;
                if (poczatek < od) poczatek = od;
                if (koniec > doDnia) koniec = doDnia;
                int dni = (koniec - poczatek).Days;
                if (dni > 0 && !stawki.Rows[i].IsNull("Stawka"))
                    r += Convert.ToDecimal(stawki.Rows[i]["Stawka"]) / 100m * dni / 365m;
            }
            decimal odsetki = rodzajPozycji == "Z" ? kwota * (1 - 1 / (1 + r)) : kwota * r;
            return Math.Round(odsetki, 2, MidpointRounding.AwayFromZero);
        }
    }
}
