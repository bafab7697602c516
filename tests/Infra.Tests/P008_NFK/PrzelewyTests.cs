/*
 * Tests for the home-banking transfer module. The first test edits one parameter in the module's
 * parameter grid and then reads the HBParGlob table of the current period to confirm that only the
 * edited row changed. The other two tests write pain.001 XML through Pain001Eksporter to a
 * temporary file, load it back with LINQ to XML and check how orders are grouped into packets, the
 * control sums, the bank numbers and the tax and structured parts. Each export test deletes its
 * file right after loading it, so later asserts work only on the in-memory XDocument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Linq;
using Infra.NFK.Przelewy;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Home banking (przelewy) z menu: parametry modułu</summary>
    public class PrzelewyTests
    {
        /// <summary>
        /// Without a running environment Upr is null, and the period defaults to 0 so that
        /// constructing the class does not call DajOkresFirmy.
        /// </summary>
        readonly int okresO = Srodowisko.Upr != null ? CntrlXOkresy.DajOkresFirmy().okresO : 0;

        /// <summary>
        /// Reads one global parameter of the current period with a parameterized query, where each
        /// value is followed by its DbType and size: 2 for the Int16 period and the key length for
        /// the ANSI string.
        /// </summary>
        DataTable Parametr(string syParam) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(
            "select TekstParam, Oper from HBParGlob where OkresO = @0 and SyParam = @1", okresO, DbType.Int16, 2, syParam, DbType.AnsiString, syParam.Length);

        /// <summary>Wykaz parametrów okresu; zapisany zostaje tylko zmieniony parametr</summary>
        [Fact]
        public void ParametryModuluHomebank()
        {
            int wierszy = 0;
            // Captured before saving so the last assert can show that the operator stamp on an
            // untouched parameter stays the same.
            string inny = Parametr("04SystemZrodlowy").Rows[0]["Oper"].ToString();
            Srodowisko.Uruchom("Parametry modułu INFRA HOMEBANK", f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                wierszy = g.Rows.Count;
                // Single throws unless exactly one grid row has the key Dir_HB_TXT, so a missing
                // or duplicated parameter fails here.
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().Single(x => x.Cells["SyParam"].Value.ToString() == "Dir_HB_TXT");
                g.CurrentCell = r.Cells["TekstParam"];
                r.Cells["TekstParam"].Value = "/tmp/przelewy-test";
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
                f.Close();
            });
            // The grid showed every parameter of the period: its row count equals the number of
            // HBParGlob rows for okresO.
            Assert.Equal(Srodowisko.Upr.DajDostepBd().PolDajInt("select count(*) from HBParGlob where OkresO = " + okresO), wierszy);
            Assert.Equal("/tmp/przelewy-test", Parametr("Dir_HB_TXT").Rows[0]["TekstParam"]);
            // Saving stamps the edited row with the current login.
            Assert.Equal(Srodowisko.Upr.Login, Parametr("Dir_HB_TXT").Rows[0]["Oper"]);
            Assert.Equal(inny, Parametr("04SystemZrodlowy").Rows[0]["Oper"].ToString());
        }

        /// <summary>
        /// Plik przelewów pain.001: paczki wg rodzaju (zwykły / podzielona płatność) i daty wykonania, numer rozliczeniowy
        /// banku z rachunku, sumy kontrolne, w podzielonej płatności VAT i numer faktury w części strukturalnej tytułu
        /// </summary>
        [Fact]
        public void PlikPrzelewowPain001()
        {
            var d1 = new DateTime(2024, 3, 4);
            var zlecenia = new List<Pain001Zlecenie>
            {
                new Pain001Zlecenie { System = "NFK", NrPrzelewu = 1, NrRachunkuOdbiorcy = "PL61 1090 1014 0000 0712 1981 2874", NazwaOdbiorcy = "Dostawca A",
                    Miasto = "Gdańsk", NIP = "584-000-00-00", Kwota = 100.5m, DataWykonania = d1, Tytulem = "FV 1/2024" },
                new Pain001Zlecenie { System = "NFK", NrPrzelewu = 2, NrRachunkuOdbiorcy = "61109010140000071219812874", NazwaOdbiorcy = "Dostawca A",
                    Miasto = "Gdańsk", NIP = "5840000000", Kwota = 123m, KwotaVAT = 23m, PlatnoscPodzielona = true, NrDokumentu = "FV 2/2024", DataWykonania = d1 },
                new Pain001Zlecenie { System = "NFK", NrPrzelewu = 3, NrRachunkuOdbiorcy = "61109010140000071219812874", NazwaOdbiorcy = "Dostawca B",
                    Kwota = 10m, DataWykonania = d1.AddDays(1), Tytulem = "FV 3/2024" },
            };
            string plik = Path.GetTempFileName();
            var eksporter = new Pain001Eksporter();
            int ile = eksporter.Zapisz(plik, new Pain001Zleceniodawca { NrRachunku = "12 1020 1026 0000 0102 0000 0000" }, zlecenia, "PLIK1");
            XNamespace n = Pain001Eksporter.NamespacePain001;
            XElement dok = XDocument.Load(plik).Root;
            File.Delete(plik);
            // All three orders were written, so the returned count is 3.
            Assert.Equal(3, ile);
            // The file control sum is 100.50 + 123.00 + 10.00 = 233.50, written with two decimals
            // and a dot.
            Assert.Equal("233.50", (string)dok.Element(n + "CstmrCdtTrfInitn").Element(n + "GrpHdr").Element(n + "CtrlSum"));
            var paczki = dok.Descendants(n + "PmtInf").ToList();
            // Packets are split by kind and execution date: the ordinary order on 4 March, the
            // split payment on 4 March and the ordinary order on 5 March, numbered with the file
            // id and a running suffix.
            Assert.Equal(new[] { "PLIK1/1", "PLIK1/2", "PLIK1/3" }, paczki.Select(p => (string)p.Element(n + "PmtInfId")));
            Assert.Equal(new[] { "Payment", "VATX", "Payment" }, paczki.Select(p => (string)p.Descendants(n + "CtgyPurp").First().Element(n + "Prtry")));
            // The debtor bank number is characters 3–10 of the principal's account once the spaces
            // are removed.
            Assert.Equal("10201026", (string)paczki[0].Element(n + "DbtrAgt").Descendants(n + "MmbId").Single());
            Assert.Equal("2024-03-05", (string)paczki[2].Element(n + "ReqdExctnDt").Element(n + "Dt"));
            XElement podzielona = paczki[1].Element(n + "CdtTrfTxInf");
            Assert.Equal("23.00", (string)podzielona.Descendants(n + "TtlTaxAmt").Single());
            Assert.Equal("FV 2/2024", (string)podzielona.Descendants(n + "RefNb").Single());
            // The creditor account was given without a PL prefix or spaces and still yields the
            // same bank number as the spaced form.
            Assert.Equal("10901014", (string)podzielona.Element(n + "CdtrAgt").Descendants(n + "MmbId").Single());
            // The NIP given with dashes is written as digits only.
            Assert.Equal("5840000000", (string)paczki[0].Element(n + "CdtTrfTxInf").Element(n + "Cdtr").Descendants(n + "Othr").Single().Element(n + "Id"));
            Assert.Equal("FV 1/2024", (string)paczki[0].Descendants(n + "Ustrd").Single());
            // Order 3 has no town, so the export still succeeds but adds a warning that names the
            // system and the transfer number.
            Assert.Contains(eksporter.Ostrzezenia, o => o.StartsWith("Przelew NFK 3 ") && o.Contains("miejscowości"));
        }

        /// <summary>Sumy kontrolne pliku i paczki: suma kwot zleceń zaokrąglonych jak w pliku (10,005 + 20,005 = 10,01 + 20,01)</summary>
        [Fact]
        public void PlikPrzelewowPain001SumaKontrolna()
        {
            // Two amounts with a third decimal of 5, on the same date and of the same kind, so
            // they fall into one packet.
            var zlecenia = new[] { 10.005m, 20.005m }.Select((k, i) => new Pain001Zlecenie { System = "NFK", NrPrzelewu = i + 1, NrRachunkuOdbiorcy = "61109010140000071219812874",
                NazwaOdbiorcy = "Dostawca A", Miasto = "Gdańsk", Kwota = k, DataWykonania = new DateTime(2024, 3, 4), Tytulem = "FV" }).ToList();
            string plik = Path.GetTempFileName();
            new Pain001Eksporter().Zapisz(plik, new Pain001Zleceniodawca { NrRachunku = "12 1020 1026 0000 0102 0000 0000" }, zlecenia, "PLIK2");
            XNamespace n = Pain001Eksporter.NamespacePain001;
            XElement dok = XDocument.Load(plik).Root;
            File.Delete(plik);
            // Each amount is rounded half away from zero: 10.005 gives 10.01 and 20.005 gives
            // 20.01, whereas banker's rounding would give 10.00 and 20.00.
            Assert.Equal(new[] { "10.01", "20.01" }, dok.Descendants(n + "InstdAmt").Select(e => (string)e));
            // The file sum and the single packet sum both add the rounded amounts, 10.01 + 20.01 =
            // 30.02, and not the raw 30.01.
            Assert.Equal(new[] { "30.02", "30.02" }, dok.Descendants(n + "CtrlSum").Select(e => (string)e));
        }
    }
}
