/*
 * Imports water invoices from FAKTURY.DBF and POZYCJE.DBF in one folder into the XIDokDoD header
 * and XIPozDoD position tables of the given dataset. WczytajDane reads both files, writes one key
 * row per invoice into a temporary key table and indexes the invoices by FakturaKlucz. It then
 * hands the key table to XIDokDoD.DajNoweFakturyPrzezTabeleTymczasowa and reads
 * NoweLubZmienioneKlucze. For each selected key it maps back to the invoice, writes a header with
 * its positions and fills per-rate totals. The Wart helpers turn nullable DBF columns into values
 * or defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Infra.Bazy.DBF;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy.PriteRex
{
    public class Importer
    {
        /// <summary>
        /// Throws before reading anything when either DBF file is missing; otherwise returns the
        /// collected warnings, an empty array when there are none.
        /// </summary>
        public string[] WczytajDane(string sciezka, string rodzajDokumentow, char nrSystemu, DSObceSystemy ds, IRaportPostepu reporter)
        {
            var komunikaty = new List<string>();

            string sciezkaFaktury = Path.Combine(sciezka, "FAKTURY.DBF");
            string sciezkaPozycje = Path.Combine(sciezka, "POZYCJE.DBF");

            if (!File.Exists(sciezkaFaktury))
            {
                throw new InvalidOperationException(
                    "Nie istnieje plik z fakturami w ścieżce: " + sciezkaFaktury);
            }
            if (!File.Exists(sciezkaPozycje))
            {
                throw new InvalidOperationException(
                    "Nie istnieje plik z pozycjami w ścieżce: " + sciezkaPozycje);
            }
            var dbf = new DBFParser();
            var dsStare = new DSWodaZak2020();
            // Przygotuj reporter
            reporter.RaportPoczatekPracyEx(2);
            dbf.ReadDBF(sciezkaFaktury, dsStare.Faktury);
            reporter.RaportPostepEx(1);
            dbf.ReadDBF(sciezkaPozycje, dsStare.Pozycje);
            reporter.RaportPostepEx(1);
            // Indexes every read invoice by the same fields that go into its key row, so a key
            // returned from the database can be mapped back to its invoice.
            var faktury = new Dictionary<FakturaKlucz, DSWodaZak2020.FakturyRow>();


            // budowanie tabeli tymczasowej by móc wybrać faktury do dodania z istniejących w bazie
            var dsNoweKlucze = new DSXIDokDoDKlucze();
            foreach (var fakt in dsStare.Faktury)
            {
                var nowyKlucz = dsNoweKlucze.XIDokDoDKlucze.NewXIDokDoDKluczeRow();
                nowyKlucz.Rok = (short)fakt.ROK;
                nowyKlucz.RodzajDokumentow = rodzajDokumentow;
                nowyKlucz.NrSystemu = nrSystemu.ToString();
                nowyKlucz.Info1 = WartS(fakt, "WYRF");
                nowyKlucz.Info2 = SWartI(fakt, "KOREKTA");
                nowyKlucz.Info3 = "";
                nowyKlucz.NrDokumentu = DajNumerDokumentu(fakt);
                nowyKlucz.KluczGlowny = SWartI(fakt, "ZAKLAD");
                dsNoweKlucze.XIDokDoDKlucze.AddXIDokDoDKluczeRow(nowyKlucz);
                var klucz = DajWewnetrznyKluczFaktury(fakt);
                // Dictionary.Add throws ArgumentException when two invoices share year, WYRF,
                // KOREKTA, document number and ZAKLAD, which stops the whole import.
                faktury.Add(klucz, fakt);
            }



            // budowanie tabeli tymczasowej zawierającej nowe faktury
            XIDokDoD.DajNoweFakturyPrzezTabeleTymczasowa(dsNoweKlucze, true);

            // sprawdzenie co nowego
            foreach (var nowyKlucz in dsNoweKlucze.NoweLubZmienioneKlucze)
            {
                // Only keys whose OutCzyZaksFK is null are imported; all others are skipped
                // without a message.
                if (nowyKlucz.IsOutCzyZaksFKNull())
                {
                    // tworzenie wewnętrznego klucza w celu pobrania informacji  odpowiedniej faktury
                    var klucz = DajWewnetrznyKluczFaktury(nowyKlucz);
                    // This works only while both key overloads yield the same five values for one
                    // invoice; otherwise KeyNotFoundException is thrown.
                    var fakt = faktury[klucz];

                    // dodanie nagłówek do wyników
                    var row = ds.XIDokDoD.NewXIDokDoDRow();
                    row.Rok = (short)fakt.ROK;
                    row.RodzajDokumentow = rodzajDokumentow;
                    row.NrSystemu = nrSystemu.ToString();
                    row.CzyZaksFK = false;
                    row.Info1 = WartS(fakt, "WYRF");
                    row.Info2 = SWartI(fakt, "KOREKTA");
                    row.Info3 = "";
                    row.Info4 = "";
                    row.Info5 = "";
                    row.Info6 = SWartI(fakt, "ZAKLAD_O");
                    row.NrDokumentu = DajNumerDokumentu(fakt);

                    DateTime? dataWystawienia = WartD(fakt, "DATAWYS");
                    if (dataWystawienia.HasValue)
                    {
                        row.DataWystawienia = dataWystawienia.Value;
                    }
                    else
                    {
                        // A missing issue date does not stop the import: today's date is used and
                        // a warning is collected.
                        komunikaty.Add("Brak daty wystawienia dla faktury: " + row.NrDokumentu + ", zastąpiono ją datą dzisiejszą");
                        row.DataWystawienia = DateTime.Today;
                    }

                    // Sale and payment dates stay unset on the header when the DBF value is null.
                    DateTime? dataSprzedaży = WartD(fakt, "DATAUSL");
                    if (dataSprzedaży.HasValue)
                    {
                        row.DataSprzedazyWplywu = dataSprzedaży.Value;
                    }

                    DateTime? dataZapłaty = WartD(fakt, "DATAPL");
                    if (dataZapłaty.HasValue)
                    {
                        row.TerminZaplaty = dataZapłaty.Value;
                    }

                    row.KluczGlowny = SWartI(fakt, "ZAKLAD");
                    // Pairing text is WODA, the year, a dash and the month, so all invoices of one
                    // month share it.
                    row.NrPary = string.Format("WODA{0}-{1}", fakt.ROK, fakt.MC);
                    row.Tresc = fakt.PLATNIK;
                    // A null WARTOSC becomes 0, so the header always gets an amount.
                    row.KwotaBrutto = WartDec(fakt, "WARTOSC", 0).Value;
                    row.WyekspDoTekstu = 0;
                    // Amounts are in the home currency: rate and factor are 1, so the currency
                    // gross equals the gross and the rate date is the issue date.
                    row.Kurs = 1;
                    row.DataKursu = row.DataWystawienia;
                    row.BankKursu = "";
                    row.PrzelicznikKursu = 1;
                    row.KwotaBruttoWal = row.KwotaBrutto;
                    row.TrescDod = "";
                    row.SyFunKwVAT = "";
                    ds.XIDokDoD.AddXIDokDoDRow(row);

                    // pozycje dokumentu
                    var pozycje = new List<DSObceSystemy.XIPozDoDRow>();
                    foreach (var poz in fakt.GetPozycjeRows())
                    {
                        var rowP = ds.XIPozDoD.NewXIPozDoDRow();
                        rowP.Rok = row.Rok;
                        rowP.RodzajDokumentow = row.RodzajDokumentow;
                        rowP.NrSystemu = row.NrSystemu;
                        rowP.CzyZaksFK = row.CzyZaksFK;
                        rowP.Info1 = row.Info1;
                        rowP.Info2 = row.Info2;
                        rowP.Info3 = row.Info3;
                        rowP.NrDokumentu = row.NrDokumentu;
                        rowP.KluczGlowny = row.KluczGlowny;
                        rowP.Analityka = row.Analityka;
                        rowP.Indeks = SWartI(poz, "KODU");
                        // Null POZFAK, WARTOSC or WARVAT become 0 rather than failing.
                        rowP.LpPozDok = WartI(poz, "POZFAK", 0).Value;
                        rowP.Kwota1 = WartDec(poz, "WARTOSC", 0).Value;
                        rowP.Kwota2 = WartDec(poz, "WARVAT", 0).Value;
                        rowP.NrPartii = 0;
                        rowP.Tresc1 = WartS(poz, "REJON");
                        rowP.Tresc2 = WartS(poz, "NAZREJ");
                        // A rate text that does not parse as a whole number, or a null one, is
                        // stored as 0.
                        var procVat = DajProcVat(poz.VAT) ?? 0;
                        rowP.ProcVat = procVat;
                        // Picks the PozVat of the first XTabVat entry with the same rate that is
                        // active for purchases when the type is Z and for sales otherwise; with no
                        // match PozVat is empty.
                        var vats = ds.XTabVat.Where(xv => xv.ProcVat == rowP.ProcVat &&
                            (rowP.RodzajDokumentow == "Z" ? xv.PozAktywnaZakup : xv.PozAktywnaSprzedaz))
                            .Select(xv => xv.PozVat);
                        rowP.PozVat = vats.Count() > 0 ? vats.FirstOrDefault() : "";
                        if (dataSprzedaży.HasValue)
                        {
                            rowP.DataDostawy = dataSprzedaży.Value;
                        }
                        // DataKursu was set from the issue date above, so this copies it whenever
                        // that column holds a value.
                        if ( !row.IsDataKursuNull())
                        {
                            rowP.DataKursu = row.DataKursu;
                        }
                        rowP.Kurs = 1;
                        rowP.KwotaPozNettoWal = rowP.Kwota1;
                        rowP.SyFunKwVAT = "";
                        ds.XIPozDoD.AddXIPozDoDRow(rowP);
                        pozycje.Add(rowP);
                    }
                    // Called after the loop because the totals come from the full list of this
                    // invoice's positions.
                    UzupelnijKwotyWgPozycji(row, pozycje);
                }
            }

            return komunikaty.ToArray();
        }

        /// <summary>
        /// Sums net (Kwota1) and VAT (Kwota2) per distinct ProcVat and writes group n, counted from
        /// 1 in order of first appearance, into Netto n, ProcVat n and Vat n. Positions at 23, 8,
        /// 23 give Netto1 for 23 and Netto2 for 8. The table needs such columns for every distinct
        /// rate, as DataRow's name indexer throws for an unknown column.
        /// </summary>
        private void UzupelnijKwotyWgPozycji(DSObceSystemy.XIDokDoDRow xd, List<DSObceSystemy.XIPozDoDRow> pozycje)
        {
            var nettoPosewgVat = pozycje
                .GroupBy(p => p.ProcVat)
                .Select(grupa => new
                {
                    Vat = Convert.ToInt16(grupa.Key),
                    Netto = grupa.Sum(g => g.Kwota1),
                    KwotaVat = grupa.Sum(g => g.Kwota2)
                })
                .ToArray();
            for (var i = 0; i < nettoPosewgVat.Length; i++)
            {
                var poz = (i + 1).ToString();
                xd["Netto" + poz] = nettoPosewgVat[i].Netto;
                xd["ProcVat" + poz] = nettoPosewgVat[i].Vat;
                xd["Vat" + poz] = nettoPosewgVat[i].KwotaVat;
            }
        }

        /// <summary>
        /// Parses the rate text to a short, e.g. "23" gives 23; empty, null or non-numeric text
        /// gives null.
        /// </summary>
        private short? DajProcVat(string stawka)
        {
            short? procVat = null;
            short wartVat;
            if (short.TryParse(stawka, out wartVat))
            {
                procVat = wartVat;
            }
            return procVat;
        }

        /// <summary>
        /// Unboxes the column as decimal; a database null gives the default, and a value of another
        /// boxed type throws InvalidCastException.
        /// </summary>
        public decimal? WartDec(DataRow row, string kolumna, decimal? wartoscJezeliNull = null)
        {
            if (row.IsNull(kolumna))
            {
                return wartoscJezeliNull;
            }
            return (decimal)row[kolumna];
        }

        public DateTime? WartD(DataRow row, string kolumna, DateTime? wartoscJezeliNull = null)
        {
            if (row.IsNull(kolumna))
            {
                return wartoscJezeliNull;
            }
            return (DateTime)row[kolumna];
        }

        public string SWartI(DataRow row, string kolumna, string wartoscJezeliNull = "")
        {
            return S(WartI(row, kolumna), wartoscJezeliNull);
        }

        public string S(int? wart, string wartoscJezeliNull)
        {
            if (wart.HasValue)
            {
                return wart.ToString();
            }
            return wartoscJezeliNull;
        }


        /// <summary>
        /// A non-null value that is not a string also yields the default, through the as cast.
        /// </summary>
        public string WartS(DataRow row, string kolumna, string wartoscJezeliNull = "")
        {
            if (row.IsNull(kolumna))
            {
                return wartoscJezeliNull;
            }
            return row[kolumna] as string ?? wartoscJezeliNull;
        }

        public int? WartI(DataRow row, string kolumna, int? wartoscJezeliNull = null)
        {
            if (row.IsNull(kolumna))
            {
                return wartoscJezeliNull;
            }
            return (int)row[kolumna];
        }

        /// <summary>
        /// Builds the lookup key straight from the typed invoice columns, with KOREKTA and ZAKLAD
        /// turned into text.
        /// </summary>
        private FakturaKlucz DajWewnetrznyKluczFaktury(DSWodaZak2020.FakturyRow fakt)
        {
            return new FakturaKlucz(fakt.ROK, fakt.WYRF, fakt.KOREKTA.ToString(), DajNumerDokumentu(fakt), fakt.ZAKLAD.ToString());
        }

        /// <summary>
        /// Builds the key from a returned key row, whose Info1, Info2 and KluczGlowny hold WYRF,
        /// KOREKTA and ZAKLAD as written in the loop above.
        /// </summary>
        private FakturaKlucz DajWewnetrznyKluczFaktury(DSXIDokDoDKlucze.NoweLubZmienioneKluczeRow kluczRow)
        {
            return new FakturaKlucz(kluczRow.Rok, kluczRow.Info1, kluczRow.Info2, kluczRow.NrDokumentu, kluczRow.KluczGlowny);
        }


        /// <summary>
        /// Formats NRFAK, month and year, e.g. NRFAK 15 and MC 3 give "15W/K/3/" followed by the
        /// year.
        /// </summary>
        private string DajNumerDokumentu(DSWodaZak2020.FakturyRow fakt)
        {
            return string.Format("{0}W/K/{1}/{2}", fakt.NRFAK, fakt.MC, fakt.ROK);
        }
    }
}
