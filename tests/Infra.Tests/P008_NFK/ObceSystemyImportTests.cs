/*
 * Tests the import of foreign-system files into documents waiting for posting (XIDokDoD headers
 * and XIPozDoD positions), driven through the "Import plików tekstowych z obcych systemów" menu
 * window. Importuj writes the test's files into a fresh temporary folder, runs the window on that
 * folder and returns the closing message, and the folder is always deleted afterwards. Tab, Xml
 * and Dbf build the inputs: tab-separated lines, objects serialized to XML, and dBase III files.
 * Each test clears its target rows before importing and again in finally. The tables are then read
 * back as "|"-joined strings through Wiersze and compared with expected rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using Reset = Infra.NFK.ObceSystemy.Reset;
using Kamsoft = Infra.NFK.ObceSystemy.KamsoftApteka;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Import plików z obcych systemów ("Import plików tekstowych z obcych systemów"): pliki FEPA (kontrahenci, faktury,
    /// dokumenty magazynowe), XML Reset (Dok2Dok), XML apteki Kamsoft, XML XIDokDod_1-0 i DBF PriteRex, każdy w folderze testu;
    /// dokumenty trafiają do XIDokDoD/XIPozDoD czekających na dekretację.
    /// </summary>
    public class ObceSystemyImportTests
    {
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);
        /// <summary>
        /// All dates and year-dependent numbers are built from the current year, so the expected
        /// strings change with the year the tests run in.
        /// </summary>
        static readonly int rok = DateTime.Today.Year;

        /// <summary>
        /// Decimals are written with two places and a dot, for example 123m becomes "123.00", so
        /// that expected rows do not depend on culture; other values use ToString, so a bool gives
        /// "False" and DBNull gives an empty string.
        /// </summary>
        static string W(object v) => v is decimal m ? m.ToString("0.00", CultureInfo.InvariantCulture) : v.ToString();
        /// <summary>
        /// Every row of the result becomes one string with its columns joined by "|", in select
        /// order.
        /// </summary>
        static string[] Wiersze(string sql) => Dt(sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(W))).ToArray();

        /// <summary>Usuwa dokumenty obce (i ich pozycje) wybrane warunkiem</summary>
        static void UsunDokumenty(string warunek)
        {
            // Positions are deleted before their headers, so no position is left pointing at a
            // missing header.
            Sql("delete from XIPozDoD where " + warunek);
            Sql("delete from XIDokDoD where " + warunek);
        }

        /// <summary>Zapisuje pliki w folderze testu, uruchamia import z menu i oddaje komunikat końcowy; folder jest usuwany</summary>
        static string Importuj(Action<string> pliki)
        {
            // A new GUID-named folder keeps files from different tests and runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "obce-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string komunikat = null;
            try
            {
                // The files must exist before the window opens, since the window is pointed at the
                // folder and started at once.
                pliki(folder);
                // The first handler sets the folder and starts the import with OK; the second
                // receives the next window, keeps its text as the result and closes it with OK.
                Assert.True(Srodowisko.Uruchom("Import plików tekstowych z obcych systemów", f =>
                {
                    Okna.Kontrolka<TextBox>(f, "txtFolder").Text = folder;
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                }, f =>
                {
                    komunikat = Okna.Tekst(f);
                    f.DialogResult = DialogResult.OK;
                    f.Close();
                }));
            }
            finally
            {
                // The folder and all test files are removed even when the import or an assertion
                // throws.
                Directory.Delete(folder, true);
            }
            return komunikat;
        }

        /// <summary>
        /// Builds one line of liczba tab-separated fields, all empty except those given by index;
        /// for example Tab(3, (1, "x")) gives "\tx\t". An index at or past liczba throws.
        /// </summary>
        static string Tab(int liczba, params (int, string)[] pola)
        {
            var w = Enumerable.Repeat("", liczba).ToArray();
            foreach (var (i, s) in pola) w[i] = s;
            return string.Join("\t", w);
        }

        /// <summary>
        /// XmlSerializer writes the object graph of type T as XML into a newly created file.
        /// </summary>
        static void Xml<T>(string plik, T obiekt)
        {
            using (var s = File.Create(plik))
                new XmlSerializer(typeof(T)).Serialize(s, obiekt);
        }

        [Fact]
        public void FepaKontrahenciIFakturySprzedazyOdrzucaWierszZaKrotki()
        {
            // The date is written as day.month.year, as the import lines carry it.
            string d = "10.03." + rok;
            UsunDokumenty("NrDokumentu = 'FEPA/1'");
            Sql("delete from XSlKth where SyKth = '00F7701'");
            Sql("delete from XSlMiast where NMiasta = 'Fepowo'");
            // The import creates a document group for sales system 1, so it is removed here and in
            // finally to keep the expected single row.
            Sql("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'S' and PodgrupaNrSystemu = '1'");
            string komunikat = Importuj(folder =>
            {
                // The second contractor line has only three fields, and the import must reject it
                // and quote it in the closing message, which the first assertion checks.
                File.WriteAllLines(Path.Combine(folder, "KONTRAH.CSV"), new[]
                {
                    Tab(20, (0, "K"), (1, "1"), (2, "F7701"), (3, "Fepa Test"), (4, "Sp. z o.o."), (6, "PL"), (7, "00-950"), (8, "Fepowo"), (9, "Polna 12/3"),
                        (11, "14"), (12, "PL5260250274"), (13, "PLN"), (18, "FEPATEST")),
                    "K\tF7702\tZa krotki",
                });
                File.WriteAllLines(Path.Combine(folder, "FAHEADSP.CSV"), new[]
                {
                    Tab(52, (1, "FEPA/1"), (2, "FV"), (4, "L"), (5, d), (6, d), (7, "24.03." + rok), (9, "PLN"), (10, "1"), (12, "123"), (13, "F7701"),
                        (26, "0"), (29, "0"), (36, "23,00"), (37, "100"), (38, "23"), (39, "0"), (42, "0"), (50, "1"), (51, "2")),
                });
                File.WriteAllLines(Path.Combine(folder, "FADETAILSP.CSV"), new[]
                {
                    Tab(30, (1, "FEPA/1"), (2, "FV"), (3, "23"), (5, "100"), (6, "23"), (9, "17"), (10, "Towar"), (14, "Usługa testowa"), (19, "0"), (22, "0"), (25, "0")),
                });
            });
            try
            {
                Assert.Contains("K\tF7702\tZa krotki", komunikat);
                // The expected contractor row shows the symbol widened to "00F7701", the name and
                // legal form joined, the NIP without the country prefix, and "Polna 12/3" split
                // into street, house number and flat number.
                Assert.Equal(new[] { "KA|00F7701|Fepa Test Sp. z o.o.|5260250274|Fepowo|Polna|12|3" },
                    Wiersze("select k.SySlow, k.SyKth, k.NaKth1, k.NIP, m.NMiasta, k.Ulica, k.NrDomu, k.NrLokalu from XSlKth k join XSlMiast m on m.NrMiasta = k.IdMiejscowosc where k.SyKth like '%F770%'"));
                // The document number gets "/" and the two-digit year appended, for example
                // "FEPA/1/25" in 2025. Fields 51 and 50 ("2" and "1") appear zero-padded to six
                // digits in Info4 and Info5, and the document is not yet posted (CzyZaksFK False).
                Assert.Equal(new[] { "S|1|FV|000002|000001|FEPA/1/" + (rok - 2000) + "|00F7701|123.00|100.00|23|23.00|False" },
                    Wiersze("select RodzajDokumentow, NrSystemu, Info1, Info4, Info5, NrPary, Analityka, KwotaBrutto, Netto1, ProcVAT1, Vat1, CzyZaksFK from XIDokDoD where NrDokumentu = 'FEPA/1'"));
                // The single position takes field 9 ("17") as its index in the form "O-17", with
                // net 100, VAT 23 and the description from field 14.
                Assert.Equal(new[] { "1|O-17|100.00|23.00|Usługa testowa" },
                    Wiersze("select LpPozDok, Indeks, Kwota1, Kwota2, Tresc1 from XIPozDoD where NrDokumentu = 'FEPA/1'"));
                // The group created by the import names the sales system and uses the contractor
                // dictionary KA.
                Assert.Equal(new[] { "Sprzedaż FEPA -1|KA" },
                    Wiersze("select NazwaGrupyDokumentow, SySlowKth from XIDokObceGrupy where GrupaDokRodzSystemu = 'S' and PodgrupaNrSystemu = '1'"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = 'FEPA/1'");
                Sql("delete from XSlKth where SyKth = '00F7701'");
                Sql("delete from XSlMiast where NMiasta = 'Fepowo'");
                Sql("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'S' and PodgrupaNrSystemu = '1'");
            }
        }

        [Fact]
        public void FepaPozycjaWalutowaDzielonaNaKonta()
        {
            string d = "10.03." + rok;
            // This test builds its own contractor, city and group through the import, so cleanup
            // removes the same rows as the first test.
            UsunDokumenty("NrDokumentu = 'FEPA/2'");
            Importuj(folder =>
            {
                File.WriteAllLines(Path.Combine(folder, "KONTRAH.CSV"), new[] { Tab(20, (0, "K"), (1, "1"), (2, "F7701"), (3, "Fepa Test"), (6, "PL"), (8, "Fepowo"), (13, "PLN"), (18, "FEPATEST")) });
                File.WriteAllLines(Path.Combine(folder, "FAHEADSP.CSV"), new[] { Tab(52, (1, "FEPA/2"), (2, "FV"), (4, "L"), (5, d), (6, d), (7, d), (9, "EUR"), (10, "4"),
                    (12, "123"), (13, "F7701"), (36, "23,00"), (37, "100"), (38, "23"), (50, "1"), (51, "2")) });
                // pozycja 100 EUR netto i 23 EUR VAT podzielona na dwa konta: 60 i 40 EUR netto
                File.WriteAllLines(Path.Combine(folder, "FADETAILSP.CSV"), new[] { Tab(30, (1, "FEPA/2"), (2, "FV"), (3, "23"), (5, "100"), (6, "23"), (9, "17"),
                    (14, "Usługa"), (19, "1"), (20, "60"), (22, "2"), (23, "40"), (25, "0")) });
            });
            // At rate 4, 60 and 40 EUR net give 240 and 160 zł. The 23 EUR VAT is 92 zł, which
            // split 60:40 gives 55.20 and 36.80.
            try
            {
                // w złotych po kursie 4: VAT pozycji dzielony jak netto, przeliczony raz
                Assert.Equal(new[] { "1|240.00|55.20", "2|160.00|36.80" }, Wiersze("select LpPozDok, Kwota1, Kwota2 from XIPozDoD where NrDokumentu = 'FEPA/2' order by LpPozDok"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = 'FEPA/2'");
                Sql("delete from XSlKth where SyKth = '00F7701'");
                Sql("delete from XSlMiast where NMiasta = 'Fepowo'");
                Sql("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'S' and PodgrupaNrSystemu = '1'");
            }
        }

        [Fact]
        public void FepaDokumentyMagazynowe()
        {
            // The filter covers every warehouse document ('M') of the year, so the test clears any
            // such document before and after, not only its own.
            string m = "." + "02." + rok, wm = "RodzajDokumentow = 'M' and Rok = " + rok;
            UsunDokumenty(wm);
            string komunikat = Importuj(folder =>
            {
                // Each warehouse type has its own header file and, for PZ, WZ and MM, a detail
                // file. The amounts are 150.50 for PZ, 40 for PW, 60 for WZ, 25 for RW and 30 for
                // MM.
                File.WriteAllLines(Path.Combine(folder, "PZHEAD.CSV"), new[] { Tab(5, (0, "PZ"), (1, "P1"), (2, "D01"), (3, "05" + m), (4, "FZ/9")) });
                File.WriteAllLines(Path.Combine(folder, "PZDETAIL.CSV"), new[] { Tab(16, (0, "PZ"), (1, "P1"), (9, "150.50"), (15, "A01")) });
                File.WriteAllLines(Path.Combine(folder, "PWHEAD.CSV"), new[] { Tab(9, (0, "PW"), (2, "06" + m), (3, "M01"), (4, "40"), (8, "X01")) });
                File.WriteAllLines(Path.Combine(folder, "WZHEAD.CSV"), new[] { Tab(4, (0, "WZ"), (1, "W1"), (3, "07" + m)) });
                File.WriteAllLines(Path.Combine(folder, "WZDETAIL.CSV"), new[] { Tab(16, (0, "WZ"), (1, "W1"), (3, "4000"), (9, "60"), (15, "M01")) });
                File.WriteAllLines(Path.Combine(folder, "RWHEAD.CSV"), new[] { Tab(10, (0, "RW"), (1, "08" + m), (3, "M01"), (4, "25")) });
                File.WriteAllLines(Path.Combine(folder, "MMHEAD.CSV"), new[] { Tab(4, (0, "MM"), (1, "M1"), (3, "1")) });
                File.WriteAllLines(Path.Combine(folder, "MMDETAIL.CSV"), new[] { Tab(4, (0, "M1"), (1, "09" + m), (2, "M01"), (3, "30")) });
            });
            // The expected headers show a warehouse-side document MAG/xx and a counter-side
            // document xx for PZ, RW, PW and WZ, while MM gives one document. NrSystemu runs 1 to
            // 5 by type, and the month's sequence number is 01.
            try
            {
                // dla miesiąca: dokument MAG/xx (strona magazynu) i dokument xx (strona przeciwna), numer kolejny roku 01
                Assert.Equal(new[] { "1|PZ|MAG/PZ/01/{R}|150.50", "1|PZ|PZ/01/{R}|150.50", "2|MM|MM/01/{R}|30.00", "3|RW|MAG/RW/01/{R}|25.00", "3|RW|RW/01/{R}|25.00",
                    "4|PW|MAG/PW/01/{R}|40.00", "4|PW|PW/01/{R}|40.00", "5|WZ|MAG/WZ/01/{R}|60.00", "5|WZ|WZ/01/{R}|60.00" }.Select(x => x.Replace("{R}", rok.ToString())).ToArray(),
                    Wiersze("select NrSystemu, Info1, NrDokumentu, KwotaBrutto from XIDokDoD where " + wm + " order by NrSystemu, NrDokumentu"));
                // The expected accounts show the warehouse account 311-001-xx on one side, built
                // from the item code, against 301, 580, 500 or 701 accounts on the counter
                // document. MM carries 30 on both sides of the warehouse account.
                Assert.Equal(new[] { "MAG/PW/01/{R}|311-001-M01||40.00|0.00", "MAG/PZ/01/{R}|311-001-A01||150.50|0.00", "MAG/RW/01/{R}||311-001-M01|0.00|25.00",
                    "MAG/WZ/01/{R}||311-001-M01|0.00|60.00", "MM/01/{R}|311-001-M01||30.00|30.00", "PW/01/{R}||580-X01|0.00|40.00", "PZ/01/{R}||301-001-D01|0.00|150.50",
                    "RW/01/{R}|500-101-001||25.00|0.00", "WZ/01/{R}|701-002||60.00|0.00" }.Select(x => x.Replace("{R}", rok.ToString())).ToArray(),
                    Wiersze("select NrDokumentu, KontoWN, KontoMA, Kwota1, Kwota2 from XIPozDoD where " + wm + " order by NrDokumentu, LpPozDok"));
                // The invoice number from field 4 of the PZ header ("FZ/9") is carried into NrPary
                // of the PZ position.
                Assert.Equal(new[] { "FZ/9" }, Wiersze("select NrPary from XIPozDoD where " + wm + " and NrDokumentu like 'PZ/%'"));
            }
            finally
            {
                UsunDokumenty(wm);
            }
        }

        [Fact]
        public void FepaRWIndeksIKontoWJednymMiesiacu()
        {
            string m = ".03." + rok, wm = "RodzajDokumentow = 'M' and Rok = " + rok;
            // xUnit runs the tests of one class one at a time, so clearing all of the year's
            // warehouse documents does not disturb the other warehouse tests here.
            UsunDokumenty(wm);
            Importuj(folder => File.WriteAllLines(Path.Combine(folder, "RWHEAD.CSV"), new[]
            {
                Tab(10, (0, "RW"), (1, "08" + m), (3, "M01"), (4, "25")),
                Tab(10, (0, "RW"), (1, "09" + m), (3, "M01"), (4, "10"), (8, "IDX001")),
            }));
            try
            {
                // pozycja indeksu i pozycja konta jednego dokumentu RW mają różne numery i obie są zapisane
                Assert.Equal(new[] { "1|IDX001||10.00", "2||500-101-001|25.00" },
                    Wiersze("select LpPozDok, Indeks, KontoWN, Kwota1 from XIPozDoD where " + wm + " and NrDokumentu like 'RW/%' order by LpPozDok"));
            }
            finally
            {
                UsunDokumenty(wm);
            }
        }

        [Fact]
        public void FepaRWKwotaNieLiczbaJestBledemLinii()
        {
            // April keeps these documents apart from the months used by the other warehouse tests.
            string m = ".04." + rok, wm = "RodzajDokumentow = 'M' and Rok = " + rok;
            UsunDokumenty(wm);
            string komunikat = Importuj(folder => File.WriteAllLines(Path.Combine(folder, "RWHEAD.CSV"), new[]
            {
                Tab(10, (0, "RW"), (1, "08" + m), (3, "M01"), (4, "25")),
                Tab(10, (0, "RW"), (1, "09" + m), (3, "M01"), (4, "1O")),
            }));
            try
            {
                Assert.Contains("Nieprawidłowa linia nagłowka RW", komunikat);
                Assert.Contains("linia: 2", komunikat);
            }
            finally
            {
                UsunDokumenty(wm);
            }
        }

        [Fact]
        public void ResetXmlDok2Dok()
        {
            UsunDokumenty("NrDokumentu = 'RS/1'");
            Sql("delete from XSlKthObcy where AnalitykaKlucz = '1111111111'");
            // With XmlSerializer, optional value-type elements such as the payment date and gross
            // amount are written only when their matching Specified flag is true, so each one is
            // set here.
            var dok = new Reset.Dok2DokDokument
            {
                Numer = "RS/1",
                RodzajDokumentu = "Faktura FV",
                DataWystawienia = new DateTime(rok, 3, 10),
                TerminPlatnosci = new DateTime(rok, 3, 24), TerminPlatnosciSpecified = true,
                SposobKsiegowania = Reset.Dok2DokDokumentSposobKsiegowania.SSprzedażkrajowa, SposobKsiegowaniaSpecified = true,
                Brutto = 123, BruttoSpecified = true,
                Kontrahent = new Reset.Dok2DokDokumentKontrahent { NIP = "1111111111", Nazwa = "Odbiorca Reset", Skrot = "RESET" },
                StawkiVat = new Reset.Dok2DokDokumentStawkiVat { StawkaVat = new[] { new Reset.Dok2DokDokumentStawkiVatStawkaVat { Stawka = "23", Netto = 100, Vat = 23 } } },
                Asortymenty = new[]
                {
                    new Reset.Dok2DokDokumentAsortyment { Indeks = "USL", Nazwa = "Usługa", StawkaVAT = "23", Ilosc = 1, Item = 100, Item1 = 100, Item2 = 100, Item3 = 123,
                        Vat = 23, VatSpecified = true },
                },
            };
            // The root element wraps an array with the single document built above.
            string komunikat = Importuj(folder => Xml(Path.Combine(folder, "RESET.XML"), new Reset.Dok2Dok { Dokument = new[] { dok } }));
            try
            {
                // The expected header is sales 'S' of system 1, with the contractor's NIP as
                // KluczGlowny and one VAT group of 100 net at 23 with 23.00 VAT.
                Assert.Equal(new[] { "S|1|SK|FV|1111111111|123.00|100.00|23|23.00" },
                    Wiersze("select RodzajDokumentow, NrSystemu, Info1, Info2, KluczGlowny, KwotaBrutto, Netto1, ProcVAT1, Vat1 from XIDokDoD where NrDokumentu = 'RS/1'"));
                Assert.Equal(new[] { "USL|100.00|23.00" }, Wiersze("select Indeks, Kwota1, Kwota2 from XIPozDoD where NrDokumentu = 'RS/1'"));
                // The import also writes the buyer into the foreign contractor dictionary under
                // KA, keyed by its NIP.
                Assert.Equal(new[] { "Odbiorca Reset" }, Wiersze("select Nazwa1 from XSlKthObcy where RdAnalityk = 'KA' and AnalitykaKlucz = '1111111111'"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = 'RS/1'");
                Sql("delete from XSlKthObcy where AnalitykaKlucz = '1111111111'");
            }
        }

        [Fact]
        public void KamsoftXmlApteki()
        {
            UsunDokumenty("NrDokumentu = 'KS/1'");
            // This is a purchase (zakup) document with one 8% rate group of 100 net, 8 VAT and 108
            // gross, plus one amount line.
            var d = new Kamsoft.typdok
            {
                naglowek = new Kamsoft.typdoknaglowek
                {
                    rodzajdokumentu = Kamsoft.typdoknaglowekRodzajdokumentu.zakup,
                    nrdokumentu = "KS/1", typdokumentu = "FZ", pelnanazwa = "Hurtownia leków", kontrahent = "KS01",
                    datawystawienia = new DateTime(rok, 3, 10),
                },
                podsumowaniefk = new Kamsoft.typdokpodsumowaniefk
                {
                    stawki = new[] { new Kamsoft.typstawka { stawkavat = "8", wartoscnetto = 100, wartoscvat = 8, wartoscbrutto = 108 } },
                },
                pozycjefk = new[] { new Kamsoft.typdokpozycjefkPozycjafk
                {
                    // The amount line's symbol becomes the position index and its description
                    // becomes Tresc1.
                    kwoty = new[] { new Kamsoft.typkwota { symbol = "LEKI", wartosc = 100, stawkavat = "8", opis = "Leki" } },
                } },
            };
            string komunikat = Importuj(folder => Xml(Path.Combine(folder, "APTEKA.XML"), new Kamsoft.dokumenty { dokument = new[] { d } }));
            try
            {
                // The expected header is purchase 'Z' with system K, and the contractor code KS01
                // is used as the analytic key.
                Assert.Equal(new[] { "Z|K|FZ|KS01|108.00|100.00|8|8.00" },
                    Wiersze("select RodzajDokumentow, NrSystemu, Info1, Analityka, KwotaBrutto, Netto1, ProcVAT1, Vat1 from XIDokDoD where NrDokumentu = 'KS/1'"));
                Assert.Equal(new[] { "LEKI|100.00|8|Leki" }, Wiersze("select Indeks, Kwota1, ProcVat, Tresc1 from XIPozDoD where NrDokumentu = 'KS/1'"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = 'KS/1'");
            }
        }

        [Fact]
        public void XmlXIDokDodInfra()
        {
            UsunDokumenty("NrDokumentu = 'INF/1'");
            Sql("delete from XSlKthObcy where AnalitykaKlucz = 'INF01'");
            // The XML is written by hand with the XIDokDod_1-0 namespace and attribute; {R} is
            // replaced by the current year before saving.
            string plik = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Dokumenty xmlns=\"http://infra.pl/Infra/ERP/XIDokDod_1-0\" RodzajDokumentu=\"XIDokDod_1-0\">" +
                "<RodzajDokumentow>Zakup</RodzajDokumentow><NrSystemu>7</NrSystemu><Dokument><Rok>{R}</Rok><Info1>FZ</Info1><NumerDokumentu>INF/1</NumerDokumentu>" +
                "<DataWystawienia>{R}-03-10</DataWystawienia><DataWplywu>{R}-03-09</DataWplywu><Tresc>Zakup materiałów</Tresc><KwotaBrutto>123</KwotaBrutto>" +
                "<Kwota1><Netto>100</Netto><Vat>23</Vat><ProcVat>23</ProcVat></Kwota1>" +
                "<Kontrahent><RodzajAnalityki>KA</RodzajAnalityki><Analityka>INF01</Analityka><NazwaSkrocona>INFDOST</NazwaSkrocona><NazwaPelna1>Dostawca XML</NazwaPelna1>" +
                "<NIP>5260250274</NIP></Kontrahent>" +
                "<Pozycja><Indeks>MAT</Indeks><Kwota1>100</Kwota1><Kwota2>23</Kwota2><Tresc1>Materiały</Tresc1><ProcVat>23</ProcVat></Pozycja></Dokument></Dokumenty>";
            string komunikat = Importuj(folder => File.WriteAllText(Path.Combine(folder, "DOKUMENTY.XML"), plik.Replace("{R}", rok.ToString())));
            try
            {
                // DataSprzedazyWplywu must hold the receipt date 03-09, not the issue date 03-10.
                Assert.Equal(new[] { "Z|7|FZ|INF01|123.00|100.00|23|23.00|" + rok + "-03-09" },
                    Wiersze("select RodzajDokumentow, NrSystemu, Info1, Analityka, KwotaBrutto, Netto1, ProcVAT1, Vat1, to_char(DataSprzedazyWplywu, 'YYYY-MM-DD') from XIDokDoD where NrDokumentu = 'INF/1'"));
                Assert.Equal(new[] { "MAT|100.00|23.00|23|Materiały" }, Wiersze("select Indeks, Kwota1, Kwota2, ProcVat, Tresc1 from XIPozDoD where NrDokumentu = 'INF/1'"));
                // The contractor section adds a foreign contractor keyed by INF01, with its full
                // name and NIP.
                Assert.Equal(new[] { "Dostawca XML|5260250274" }, Wiersze("select Nazwa1, NIP from XSlKthObcy where RdAnalityk = 'KA' and AnalitykaKlucz = 'INF01'"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = 'INF/1'");
                Sql("delete from XSlKthObcy where AnalitykaKlucz = 'INF01'");
            }
        }

        /// <summary>Plik dBase III: pola (nazwa, typ C/N/D, długość, miejsca dziesiętne) i wiersze tekstów pól</summary>
        static void Dbf(string plik, (string, char, int, int)[] pola, params string[][] wiersze)
        {
            // Writes a minimal dBase III file: a 32-byte header, one 32-byte descriptor per field,
            // a terminator byte, fixed-width records and an end-of-file byte.
            using (var w = new BinaryWriter(File.Create(plik)))
            {
                // The record length is one deletion-flag byte plus every field length. For
                // example, the invoice file's 12 fields total 85 bytes, so records are 86 bytes
                // long.
                short dlRek = (short)(1 + pola.Sum(p => p.Item3));
                // The version byte 3 is followed by the three last-update date bytes.
                w.Write((byte)3); w.Write(new byte[] { 126, 3, 10 });
                // Then come the record count (int32), the header length (32 + 32 per field + 1,
                // which is 417 for 12 fields), the record length and 20 reserved bytes.
                w.Write(wiersze.Length); w.Write((short)(32 + 32 * pola.Length + 1)); w.Write(dlRek); w.Write(new byte[20]);
                foreach (var (nazwa, typ, dl, dz) in pola)
                {
                    var b = new byte[32];
                    Encoding.ASCII.GetBytes(nazwa).CopyTo(b, 0);
                    // The field name takes bytes 0–10, the type is at byte 11, the length at byte
                    // 16 and the decimal places at byte 17.
                    b[11] = (byte)typ; b[16] = (byte)dl; b[17] = (byte)dz;
                    w.Write(b);
                }
                // This byte ends the field descriptor list; the header length written above counts
                // it.
                w.Write((byte)0x0D);
                foreach (var r in wiersze)
                {
                    // A space marks the record as not deleted.
                    w.Write((byte)' ');
                    for (int i = 0; i < pola.Length; i++)
                        w.Write(Encoding.ASCII.GetBytes(pola[i].Item2 == 'N' ? r[i].PadLeft(pola[i].Item3) : r[i].PadRight(pola[i].Item3)));
                }
                // 0x1A marks the end of the file after the last record.
                w.Write((byte)0x1A);
            }
        }

        [Fact]
        public void PriteRexFakturyDbf()
        {
            // This is the document number the import is expected to give the invoice described by
            // the rows below.
            string nr = "9901W/K/3/" + rok;
            UsunDokumenty("NrDokumentu = '" + nr + "'");
            // Both files start with the same six key fields, which link the positions to their
            // invoice.
            var klucz = new[] { ("ROK", 'N', 4, 0), ("MC", 'N', 2, 0), ("WYRF", 'C', 2, 0), ("NRFAK", 'C', 6, 0), ("KOREKTA", 'N', 1, 0), ("ZAKLAD", 'N', 3, 0) };
            string komunikat = Importuj(folder =>
            {
                Dbf(Path.Combine(folder, "FAKTURY.DBF"), klucz.Concat(new[] { ("ZAKLAD_O", 'N', 3, 0), ("PLATNIK", 'C', 30, 0), ("DATAWYS", 'D', 8, 0),
                    ("DATAUSL", 'D', 8, 0), ("DATAPL", 'D', 8, 0), ("WARTOSC", 'N', 10, 2) }).ToArray(),
                    new[] { rok.ToString(), "3", "W", "9901", "0", "12", "5", "Wspólnota Testowa", rok + "0331", rok + "0331", rok + "0414", "123.00" });
                // There are two positions: 100 net with 8 VAT at 8%, and 15 net with no VAT at 0%,
                // giving 123 gross.
                Dbf(Path.Combine(folder, "POZYCJE.DBF"), klucz.Concat(new[] { ("POZFAK", 'N', 3, 0), ("KODU", 'N', 5, 0), ("REJON", 'C', 10, 0), ("NAZREJ", 'C', 20, 0),
                    ("WARTOSC", 'N', 10, 2), ("WARVAT", 'N', 10, 2), ("VAT", 'C', 2, 0) }).ToArray(),
                    new[] { rok.ToString(), "3", "W", "9901", "0", "12", "1", "301", "R1", "Woda", "100.00", "8.00", "8" },
                    new[] { rok.ToString(), "3", "W", "9901", "0", "12", "2", "302", "R1", "Scieki", "15.00", "0.00", "0" });
            });
            try
            {
                // The two VAT rates fill two groups in the header: 100/8/8.00 and 15/0/0.00.
                Assert.Equal(new[] { "S|1|W|0|5|12|WODA" + rok + "-3|123.00|100.00|8|8.00|15.00|0|0.00" },
                    Wiersze("select RodzajDokumentow, NrSystemu, Info1, Info2, Info6, KluczGlowny, NrPary, KwotaBrutto, Netto1, ProcVAT1, Vat1, Netto2, ProcVAT2, Vat2 from XIDokDoD where NrDokumentu = '" + nr + "'"));
                // Each position takes KODU as its index and REJON as its description, in POZFAK
                // order.
                Assert.Equal(new[] { "1|301|100.00|8.00|R1", "2|302|15.00|0.00|R1" },
                    Wiersze("select LpPozDok, Indeks, Kwota1, Kwota2, Tresc1 from XIPozDoD where NrDokumentu = '" + nr + "' order by LpPozDok"));
            }
            finally
            {
                UsunDokumenty("NrDokumentu = '" + nr + "'");
            }
        }
    }
}
