/*
 * Tests that fetch purchase and sales invoices from a local KSeF server into the window's document
 * list, and that pass them on to the XIDokDoD and XIPozDoD tables. xUnit creates a new instance
 * for each test, so the constructor and Dispose run around every test. The constructor first
 * clears leftovers, then starts the server, writes two FA(3) invoice files into its folder and
 * stores the server address in the KSEFADRES parameter for the company period. PobierzIPrzekaz
 * drives the window by button clicks and reads its dataset through reflection. SprawdzPrzekazana
 * then checks the tables directly, and the last test calls the FA(3) extractor without the window.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.KSeF;
using Infra.XInfra;
using Stubs.KSeF;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Pobieranie faktur zakupu i sprzedaży z KSeF (stand-in stubs/KSeF pod adresem parametru KSEFADRES): faktura, na której
    /// firma jest nabywcą (sprzedawcą), trafia do listy, a po przekazaniu - do dokumentów do dekretacji (XIDokDoD); przekazana drugi raz nie jest
    /// dopisywana, a odebrana nie jest pobierana ponownie
    /// </summary>
    public class KSeFTests : IDisposable
    {
        const string NrFaktury = "TKSEF/P8/1", NrFakturySprzedazy = "TKSEF/P8/S1";
        /// <summary>
        /// Each invoice file is named after its KSeF number, and SprawdzPrzekazana expects that
        /// same number back in the NrKsef column after transfer.
        /// </summary>
        const string NrKsef = "1111111111-20250301-0000000008A1-00", NrKsefSprzedazy = "5261040828-20250301-0000000008B1-00";

        /// <summary>Faktura FA(3) na 100 zł netto i 23 zł VAT od sprzedawcy dla nabywcy</summary>
        static string Faktura(string sprzedawca, string nabywca, string nr) => @"<Faktura xmlns='http://crd.gov.pl/wzor/2025/06/25/13775/'>
 <Podmiot1><DaneIdentyfikacyjne><NIP>" + sprzedawca + @"</NIP><Nazwa>Sprzedawca " + sprzedawca + @"</Nazwa></DaneIdentyfikacyjne>
  <Adres><KodKraju>PL</KodKraju><AdresL1>Lange 1</AdresL1><AdresL2>00-001 Warszawa</AdresL2></Adres></Podmiot1>
 <Podmiot2><DaneIdentyfikacyjne><NIP>" + nabywca + @"</NIP><Nazwa>Nabywca " + nabywca + @"</Nazwa></DaneIdentyfikacyjne>
  <Adres><KodKraju>PL</KodKraju><AdresL1>Krótka 2</AdresL1><AdresL2>00-002 Warszawa</AdresL2></Adres></Podmiot2>
 <Fa><KodWaluty>PLN</KodWaluty><P_1>2025-03-01</P_1><P_2>" + nr + @"</P_2>
  <P_13_1>100.00</P_13_1><P_14_1>23.00</P_14_1><P_15>123.00</P_15>
  <FaWiersz><NrWierszaFa>1</NrWierszaFa><P_7>Towar</P_7><P_11>100.00</P_11><P_12>23</P_12></FaWiersz></Fa>
</Faktura>";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        /// <summary>
        /// The company period key is used both for the KSEFADRES parameter row and for the cleanup
        /// deletes, so both must use the same value.
        /// </summary>
        readonly int okresO = CntrlXOkresy.DajOkresFirmy().okresO;
        /// <summary>
        /// Each test instance gets its own temporary folder, so invoice files from another run
        /// never show up on this server.
        /// </summary>
        readonly SerwerKSeF ksef = new SerwerKSeF(Path.Combine(Path.GetTempPath(), "p008_ksef_" + Guid.NewGuid().ToString("N")), 0);

        public KSeFTests()
        {
            // Dispose runs before setup so that rows left by an interrupted earlier run cannot
            // make the duplicate-transfer checks fail.
            Dispose();
            ksef.Start();
            // The purchase invoice has 5261040828 as buyer, and the sales invoice below has the
            // same NIP as seller, so each window should list exactly one of the two.
            File.WriteAllText(Path.Combine(ksef.Folder, NrKsef + ".xml"), Faktura("1111111111", "5261040828", NrFaktury));
            File.WriteAllText(Path.Combine(ksef.Folder, NrKsefSprzedazy + ".xml"), Faktura("5261040828", "1234563218", NrFakturySprzedazy));
            // Parameters are passed as value, DbType, size triples; without this row the window
            // has no server address to fetch from.
            baza.PolBezW("insert into XParGlob (OkresO, SyParam, TekstParam, Aktywna) values (@0, 'KSEFADRES', @1, true)", okresO, DbType.Int32, 4, ksef.Adres, DbType.AnsiString, ksef.Adres.Length);
        }

        public void Dispose()
        {
            // The shared argument array holds three triples addressed as @0, @1 and @2, and each
            // statement below uses only the ones it needs.
            object[] k = { NrFaktury, DbType.AnsiString, NrFaktury.Length, okresO, DbType.Int32, 4, NrFakturySprzedazy, DbType.AnsiString, NrFakturySprzedazy.Length };
            baza.PolBezW("delete from XIPozDoD where NrDokumentu in (@0, @2)", k);
            baza.PolBezW("delete from XIDokDoD where NrDokumentu in (@0, @2)", k);
            baza.PolBezW("delete from XParGlob where OkresO=@1 and SyParam='KSEFADRES'", k);
            // This removes the foreign contractor keyed by the second seller's NIP, which the
            // duplicate-number test puts on the server.
            baza.PolBezW("delete from XSlKthObcy where AnalitykaKlucz='2222222222'");
            // grupa dokumentów KSeF, którą okno dopisuje przy otwarciu, zmieniłaby słownik kontrahentów faktur innych testów
            baza.PolBezW("delete from XIDokObceGrupy where OkresO=@1 and NazwaGrupyDokumentow='KSEF' and OdDnia='2026-01-01'", k);
            // The server is stopped last, after the database rows that point at its address are
            // gone.
            ksef.Dispose();
        }

        /// <summary>
        /// The form keeps its dataset in a private field, so it is read by reflection; renaming
        /// that field makes this return null.
        /// </summary>
        static DSKSeF Dane(Form f) => (DSKSeF)f.GetType().GetField("dskSeF", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>Pobiera faktury w oknie (lista: numery dokumentów), przekazuje je dwa razy do dekretacji i pobiera ponownie</summary>
        string[] PobierzIPrzekaz(string zadanie, out string[] poOdebraniu, bool zaznacz)
        {
            string[] pobrane = null, ponownie = null;
            Srodowisko.Uruchom(zadanie, f =>
            {
                DSKSeF ds = Dane(f);
                Okna.Kontrolka<Button>(f, "btnFetch").PerformClick();
                pobrane = ds.XIDokDoD.Select(r => r.NrDokumentu).ToArray();
                // With zaznacz false, rows keep whatever selection the window gave them, so the
                // sales test passes only if the window already marks them.
                foreach (DSKSeF.XIDokDoDRow r in ds.XIDokDoD) r.Wybrana = zaznacz || r.Wybrana;
                Okna.Kontrolka<Button>(f, "btnKsieguj").PerformClick();
                // The second transfer checks that a document passed on once is not added again;
                // SprawdzPrzekazana later expects exactly one header and one position.
                Okna.Kontrolka<Button>(f, "btnKsieguj").PerformClick();
                // Fetching again after transfer must return nothing, because an invoice that was
                // received is not downloaded a second time.
                Okna.Kontrolka<Button>(f, "btnFetch").PerformClick();
                ponownie = ds.XIDokDoD.Select(r => r.NrDokumentu).ToArray();
                f.Close();
            }, Okna.Odpowiedz(DialogResult.No), Okna.Odpowiedz(DialogResult.No));
            poOdebraniu = ponownie;
            return pobrane;
        }

        void SprawdzPrzekazana(string nr, string nrKsef)
        {
            DataTable dok = baza.PolDajDT_DA("select KwotaBrutto, NrKsef from XIDokDoD where NrDokumentu=@0", nr, DbType.AnsiString, nr.Length);
            Assert.Equal(1, dok.Rows.Count);
            Assert.Equal(123m, Convert.ToDecimal(dok.Rows[0]["KwotaBrutto"]));
            // The stored KSeF number is compared after Trim, so padding in the column does not
            // affect the check.
            Assert.Equal(nrKsef, dok.Rows[0]["NrKsef"].ToString().Trim());
            Assert.Equal(1, baza.PolDajInt("select count(*) from XIPozDoD where NrDokumentu=@0", nr, DbType.AnsiString, nr.Length));
        }

        [Fact]
        public void PobieranieFakturZKSeF()
        {
            string[] poOdebraniu;
            // The purchase window lists only the invoice where the company is the buyer, not the
            // sales invoice.
            Assert.Equal(new[] { NrFaktury }, PobierzIPrzekaz("Pobieranie faktur z KSeF", out poOdebraniu, true));
            Assert.Empty(poOdebraniu);
            SprawdzPrzekazana(NrFaktury, NrKsef);
        }

        [Fact]
        public void PobieranieFakturSprzedazowychZKSeF()
        {
            string[] poOdebraniu;
            // Passing false leaves the selection as the sales window set it.
            Assert.Equal(new[] { NrFakturySprzedazy }, PobierzIPrzekaz("Pobieranie faktur sprzedażowych z KSeF", out poOdebraniu, false));
            Assert.Empty(poOdebraniu);
            SprawdzPrzekazana(NrFakturySprzedazy, NrKsefSprzedazy);
        }

        [Fact]
        public void OdrzuconaFakturaNieJestPrzekazanaPoCichu()
        {
            // faktura innego sprzedawcy o tym samym numerze: nagłówek odrzucony przez klucz XIDokDoD (rok, rodzaj, system, numer)
            File.WriteAllText(Path.Combine(ksef.Folder, "2222222222-20250301-0000000008A2-00.xml"), Faktura("2222222222", "5261040828", NrFaktury));
            string blad = null;
            Srodowisko.Uruchom("Pobieranie faktur z KSeF", f =>
            {
                Okna.Kontrolka<Button>(f, "btnFetch").PerformClick();
                // Both the original invoice and the other seller's invoice with the same number
                // are listed before transfer.
                Assert.Equal(2, Dane(f).XIDokDoD.Count);
                Okna.Kontrolka<Button>(f, "btnKsieguj").PerformClick();
                f.Close();
            }, Okna.Odpowiedz(DialogResult.OK, t => blad = t), Okna.Odpowiedz(DialogResult.No));
            // The rejection is reported in a message naming the invoice number, and the dialog's
            // text is captured through the callback.
            Assert.Contains("Nie przekazano do dekretacji", blad);
            Assert.Contains(NrFaktury, blad);
        }

        [Fact]
        public void FakturaWalutowaBezKwotyNaleznejZSumyPozycji()
        {
            // 100 EUR netto i 23 EUR VAT po kursie 4, P_15 = 0: brutto z sumy pozycji 492 zł, w walucie 123 EUR
            string xml = Faktura("1111111111", "5261040828", "TKSEF/P8/W1").Replace("<KodWaluty>PLN</KodWaluty>", "<KodWaluty>EUR</KodWaluty><KursWalutyZ>4</KursWalutyZ>")
                .Replace("<P_15>123.00</P_15>", "<P_15>0</P_15>");
            var dok = Infra.NFK.KSeF.KSeFExtractorFA3.ExtractFromXml(xml, NrKsef, "5261040828", okresO, Srodowisko.Upr).DokDoD;
            // 100 + 23 EUR at rate 4 gives 492 zł gross, while the currency gross stays at 123.
            Assert.Equal(492m, dok.kwotaBrutto);
            Assert.Equal(123m, dok.kwotaBruttoWal);
        }
    }
}
