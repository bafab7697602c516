/*
 * Builds a JPK_VAT XML file for one month from the VAT-7 or VAT-7K field definitions and the VAT
 * collective sums behind them. TworzFormularz loads the contractor, city, country and legal-form
 * dictionaries into fields, then fills the header (Naglowek), the company data (Podmiot1) and the
 * sales and purchase rows (WypelnijDaneSzczegolowe), and serializes the result. Detail rows come
 * from the source records of each collective sum. Records of the same document are merged into one
 * row, and each amount is added to that row's K_n property through reflection. Problems that do
 * not stop the process are collected in one shared list of errors and remarks, which is returned
 * with the XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.XInfra;
using Infra.XInfra.Slowniki.XFormyPrawne;
using Infra.NFK.EwidencjaVAT;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_3
{
    /// <summary>
    /// The constructor arguments of this attribute are read back at run time by
    /// DajAtrybutKonstruktorDeklaracji, which supplies the form variant written in the header.
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_VAT", 3)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {

        /// <summary>
        /// Permissions passed on to the report and VAT register controllers that compute the
        /// collective sums.
        /// </summary>
        Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// The declaration whose field definitions decide which sums feed which JPK columns; the
        /// constructor accepts only the patterns listed in CzyFormularzVATObslugiwany.
        /// </summary>
        Infra.XInfra.XSlFormularzePodatkowe formularzVat7;
        Infra.Typy.RokMiesiac rokMiesiac;
        /// <summary>
        /// Written to the header as CelZlozenia, and when greater than zero it adds a "korekta"
        /// suffix to the result name.
        /// </summary>
        int celZlozenia;

        /// <summary>
        /// The five dictionary datasets below stay null until TworzFormularz fills them, so every
        /// helper that reads them (DajAdres, DajNumerNIP, the row builders) may run only after that
        /// method starts.
        /// </summary>
        DSFKDokKontrahenci dsDokKth;
        DSXSlKth dsXSlKth;
        Infra.XInfra.DSXSlMiast dsMiasta;
        Infra.XInfra.DSXPanstwa dsPanstwa;
        DSXFormyPrawne dsFormyPrawne;

        /// <summary>
        /// Passed as the fallback contractor number when a sales contractor has no NIP.
        /// </summary>
        private const string BrakNIP = "brak";

        /// <summary>
        /// Supplies okresO, which is used to find the company record and the field definitions, and
        /// is passed to both report controllers.
        /// </summary>
        Infra.XInfra.XOkresy okres;


        /// <summary>
        /// Przygotowuje obiekt klasy CntrlDeklaracja. Przekazywany formularz musi byc VAT-7 albo VAT-7K.
        /// </summary>
        /// <param name="formularzVat7">Formularz podatkowy VAT-7 lub VAT-7K</param>
        public CntrlDeklaracja(Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XSlFormularzePodatkowe formularzVat7, 
                               Typy.RokMiesiac rokMiesiac, int celZlozenia, Infra.XInfra.XOkresy okres)
        {
            // The form is checked before any field is assigned, so an unsupported form never
            // produces an instance; the message includes the form description returned by
            // DajOpisFormularza.
            if (!this.CzyFormularzVATObslugiwany(formularzVat7))
                throw new ArgumentException(
                       "Ta klasa wymaga aby przekazano obslugiwany formularz VAT-7 lub VAT-7K. Przekazano formularz: " +
                       CntrlFormularzePodatkowe.DajOpisFormularza(formularzVat7, false));

            this.okres = okres;
            this.upr = upr;
            this.formularzVat7 = formularzVat7;
            this.rokMiesiac = rokMiesiac;
            this.celZlozenia = celZlozenia;
        }


        /// <summary>
        /// Always returns a result, even after a failure: CzyUtworzono tells the caller whether the
        /// content was built completely, and the XML is serialized from whatever parts of jpk were
        /// filled before an exception.
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {

            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();

            // Each call creates new datasets and loads them completely, so dictionary data
            // reflects the state at the time of this call, and repeated calls do not share cached
            // rows.
            dsDokKth = new DSFKDokKontrahenci();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new Infra.XInfra.DSXSlMiast();
            dsPanstwa = new Infra.XInfra.DSXPanstwa();
            dsFormyPrawne = new DSXFormyPrawne();

            FKDokKontrahenci.DajWszystko(dsDokKth);
            XSlKth.DajWszystko(dsXSlKth);
            XSlMiast.DajWszystko(dsMiasta);
            XPanstwa.DajWszystko(dsPanstwa);
            Infra.XInfra.XFormyPrawne.DajWszystko(dsFormyPrawne);

            List<string> bledyIUwagi = new List<string>();

            JPK jpk = new JPK();

            // Any exception thrown while building the header, the company data or the rows ends
            // here. It adds one "Błąd:" entry with the exception message, and the partly filled
            // jpk is still serialized below.
            try
            {
                jpk.Naglowek = this.Naglowek(bledyIUwagi);
                jpk.Podmiot1 = this.Podmiot1(bledyIUwagi);
                this.WypelnijDaneSzczegolowe(jpk, bledyIUwagi);

                wynik.CzyUtworzono = true;
            }
            catch (Exception e)
            {
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + e.Message);
            }

            // Serialization runs outside the try block, so an exception thrown by the XML creator
            // reaches the caller instead of being added to the list.
            Infra.Xml.XmlCreator<JPK> xmlCreator = new Infra.Xml.XmlCreator<JPK>(false);

            // Example: for celZlozenia 1 the name ends with " korekta 1"; for 0 it carries only
            // the period.
            wynik.Nazwa = "JPK_VAT (3) za okres " + rokMiesiac.ToString() + (celZlozenia > 0 ? " korekta " + celZlozenia.ToString() : "");
            wynik.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            wynik.FormularzXML = xmlCreator.Create(jpk);
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray();

            return wynik;
        }


        /// <summary>
        /// The header holds no data that needs checking, so bledyIUwagi is not used here.
        /// </summary>
        private TNaglowek Naglowek(List<string> bledyIUwagi)
        {
            var atrybut = this.DajAtrybutKonstruktorDeklaracji();

            TNaglowek nagDeklaracji = new TNaglowek();

            // The purpose is stored as its decimal text, for example 0 becomes "0".
            nagDeklaracji.CelZlozenia = this.celZlozenia.ToString();
            nagDeklaracji.KodFormularza = new TNaglowekKodFormularza();
            nagDeklaracji.KodFormularza.Value = TKodFormularza.JPK_VAT;
            // DateTime.Now gives the local time at which the file is built, so two runs for the
            // same month produce different headers.
            nagDeklaracji.DataWytworzeniaJPK = DateTime.Now;
            // The reported period always covers exactly one calendar month, from its first day to
            // its last day.
            nagDeklaracji.DataOd = this.rokMiesiac.PoczatekMiesiaca;
            nagDeklaracji.DataDo = this.rokMiesiac.KoniecMiesiaca;
            nagDeklaracji.NazwaSystemu = "NORREVIO";
            atrybut = this.DajAtrybutKonstruktorDeklaracji();
            // Reads the numeric pattern from the attribute on this class; if the attribute could
            // not be read the method returns null and this line throws, which TworzFormularz
            // catches.
            nagDeklaracji.WariantFormularza = (sbyte)atrybut.NumerWzoru;

            return nagDeklaracji;
        }


        /// <summary>
        /// Missing company data is only reported, not thrown. When no company record exists the
        /// returned subject keeps NIP, name and e-mail unset.
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            JPKPodmiot1 podmiot = new JPKPodmiot1();

            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");

            if (firma == null) 
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            else
            {
                string nazwaPelnaFirmy;

                // Outside the "F" branch the name is joined from naFirmy1 to naFirmy4 and stops at
                // the first blank part. In the "F" branch, going by its messages, naFirmy3 is a
                // first name and naFirmy4 a surname.
                if (firma.syFormyPraw != "F")
                {
                    nazwaPelnaFirmy = this.DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);

                    if (String.IsNullOrEmpty(nazwaPelnaFirmy))
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    }
                }
                else
                {
                    string imie;
                    if (!String.IsNullOrWhiteSpace(firma.naFirmy3))
                        imie = firma.naFirmy3;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imie = string.Empty;                       
                    }

                    string nazwisko;
                    if (!String.IsNullOrWhiteSpace(firma.naFirmy4))
                        nazwisko = firma.naFirmy4;
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        nazwisko = string.Empty;
                    } 

                    // The surname comes first. If both parts are missing the result is a single
                    // space, because each missing part is reported and replaced by an empty
                    // string.
                    nazwaPelnaFirmy = nazwisko + " " + imie;
                }

                string numerNIP = string.Empty;
                if (String.IsNullOrWhiteSpace(firma.nIP))
                {
                    bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                }
                else
                {
                    // Removes only hyphens and spaces; for example "123-45-67-890" becomes
                    // "1234567890". Other characters pass through unchanged.
                    numerNIP = firma.nIP.Replace("-", "").Replace(" ", "");
                }

                podmiot.NIP = numerNIP;
                podmiot.PelnaNazwa = nazwaPelnaFirmy;
            }


            // The first e-mail entry found for the company's dictionary key is used. If none is
            // found, Email stays unset and nothing is reported.
            if (firma != null)
            {
                DSXMedia dsMedia = new DSXMedia();

                XMedia.DajMaileSySlowSyKlucz(firma.sySlow, firma.syPodm, dsMedia);

                if (dsMedia.XMedia.Count > 0)
                {
                    podmiot.Email = dsMedia.XMedia[0].Zawartosc;
                }
            }

            return podmiot;
        }


        /// <summary>
        /// Returns early, with only a remark and no rows, when the field definitions reference no
        /// collective-sum pattern or more than one. All sums are computed for that single pattern
        /// before the field loop. Each qualifying field then adds its source amounts to sales or
        /// purchase rows, and only VAT-kind fields count toward the control totals.
        /// </summary>
        private void WypelnijDaneSzczegolowe(JPK jpk, List<string> bledyIUwagi)
        {
            // przygotuj listy do przechowywania danujacych się do wypełnienia wierszy

            List<JPKSprzedazIdDanych> sprzedaze = new List<JPKSprzedazIdDanych>();
            List<JPKZakupIdDanych> zakupy = new List<JPKZakupIdDanych>();

            // pobierz definicję pól formularza VAT-7

            DataSet ds = new DataSet();
            // The field definitions are loaded for the declaration's symbol, year and pattern
            // number, within the accounting period okresO.
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzVat7.symbDeklaracji, formularzVat7.rok.Value, formularzVat7.numerWzoru.Value, ds);

            // Each raw row is turned into a typed definition so the loops below can read nullable
            // fields such as rokObOd, mcObOd and lpSumyWgStawek.
            FKFormularzePodatkowePozDef[] definicjaPol = ds.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row)).ToArray();

            // Exactly one pattern is required, because the sums below are computed once with that
            // pattern as their parameter. A field that pointed to a second pattern would not find
            // its values.
            FKVatSumyWzorzec[] wzorceSumZbiorczych = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);

            if (wzorceSumZbiorczych.Length == 0) 
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) + 
                    ". Proszę uzupełnić definicję pól.");
                return;
            }
            else if (wzorceSumZbiorczych.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false) +
                    ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return;
            }

            FKVatSumyWzorzec wzorzecSumZbiorczychDoPol = wzorceSumZbiorczych[0];

            // załaduj sumy zbiorcze VAT

            NFK.ZarzadzanieRaportami.DSSumyZbiorczeVATWybor dsSumyVatWybor = new NFK.ZarzadzanieRaportami.DSSumyZbiorczeVATWybor();
            NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami sumyZbiorczeVatZarzadzanieRaportami = new NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
            // Loads the rate selections (FKRejVatSumyStawki) for the pattern's period. Fields that
            // define lpSumyWgStawek need these selections to find their sum row.
            sumyZbiorczeVatZarzadzanieRaportami.DajVatSumyDSWybor(wzorzecSumZbiorczychDoPol.okresO.Value, dsSumyVatWybor);

            // The sums cover a single tax month, rokMiesiac to rokMiesiac, and only posted
            // documents, including those in closed months.
            var paramsSum = new NFK.ZarzadzanieRaportami.ParametrySumyZbiorczeVAT();
            paramsSum.WzorzecSumyVAT = wzorzecSumZbiorczychDoPol;
            paramsSum.OkresRodzaj = NFK.ZarzadzanieRaportami.OkresVATRodzajEnum.OkresPodatkowy;
            paramsSum.OkresOkres = NFK.ZarzadzanieRaportami.OkresVATOkresEnum.Miesiac;
            paramsSum.OkresMiesiacOd = this.rokMiesiac;
            paramsSum.OkresMiesiacDo = this.rokMiesiac;
            paramsSum.StatusDokumentow = new[] {NFK.ZarzadzanieRaportami.StatusDokumentowEnum.Zaksiegowany, 
                                                NFK.ZarzadzanieRaportami.StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            paramsSum.WariantWydruku = NFK.ZarzadzanieRaportami.WariantWydrukuVATEnum.PodatkowyWszystkie;

            
            NFK.EwidencjaVAT.DSEwidencjaVAT dsEwidencjaVat = new NFK.EwidencjaVAT.DSEwidencjaVAT();
            NFK.EwidencjaVAT.DSSumyZbiorczeVAT dsSumyVat = new NFK.EwidencjaVAT.DSSumyZbiorczeVAT();

            var ewidVATZarzadzanieRaportami = new NFK.EwidencjaVAT.CntrlEwidencjaVAT(upr, okres);

            // Order matters here: the source data is loaded first, then the value columns are
            // created, and only then are the values filled from the data. FKVatSumy and
            // ZrodlaDanych in dsSumyVat are ready only after the third call.
            ewidVATZarzadzanieRaportami.DajDaneSumyZbiorczeVAT(paramsSum, dsEwidencjaVat);
            ewidVATZarzadzanieRaportami.UtworzKolumnyWartosciSumyZbiorczeVAT(paramsSum, dsSumyVat);
            ewidVATZarzadzanieRaportami.OdswiezWartosciZDanychSumyZbiorczeVAT(
                paramsSum, dsEwidencjaVat, dsSumyVat, true, true);

            // utwórz wiersze

            decimal sumaPolPodatekNalezny = 0;
            decimal sumaPolPodatekNaliczony = 0;

            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                // Only collective-sum fields that have a start year and month, a pattern and a sum
                // symbol produce rows. All other fields, such as computed ones, are skipped
                // without a remark.
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza &&
                    defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                {
                    // znajdź wartość sumy zbiorczej dla pola

                    DSSumyZbiorczeVAT.FKVatSumyRow vatSumaRow = null;

                    // Without a rate specification the sum row is found by its full key, with
                    // CustLpPrezentacji set to 0.
                    if (!defPola.lpSumyWgStawek.HasValue) // nie ma specyfikacji stawek dla pola
                    {
                        vatSumaRow = dsSumyVat.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                            (short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                    }
                    else // szuakj sumy wg stawek dla pola
                    {
                        // If no rate selection exists for this field, a remark is added and the
                        // field is skipped. The other fields are still processed.
                        var dsStawki = dsSumyVatWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                            (short)defPola.okresO.Value, 
                            (short)defPola.rokObOd.Value,
                            (short)defPola.mcObOd.Value,
                            defPola.wzorzecSumyVat,
                            defPola.sySumyVat,
                            (short)defPola.lpSumyWgStawek.Value);
                        if (dsStawki == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }

                        var stawkiVat = dsStawki.WybraneStawkiVat.Split('|');

                        // Picks the first sum row for the same period, pattern and symbol whose
                        // '|'-separated rates all occur in the selection. Example: with selected
                        // rates "23|8|5", a row with CustPozVat "23|8" matches because its
                        // intersection has 2 elements, the same as its length, while "23|0" fails
                        // because its intersection has 1 element against a length of 2.
                        vatSumaRow = dsSumyVat.FKVatSumy.
                                    Where(sumaRow => sumaRow.OkresO == defPola.okresO.Value &&
                                                     sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value &&
                                                     sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat &&
                                                     !string.IsNullOrEmpty(sumaRow.CustPozVat) // custpozvat zawiera stawki dla tej sumy zbiorczej wg stawek
                                                     ).
                                    Select(sumaRow => new {sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|')}). // podziel po tablice stawek
                                    Where(para => para.stawkiSumy.Intersect(stawkiVat).Count() == para.stawkiSumy.Length). // te stawki w sumie zbiorczej muszą zawierać się we wszystkich stawkach z dsStawki
                                    Select(para => para.sumaRow).FirstOrDefault();
                    }


                    // A field whose sum row cannot be found produces no rows and no remark.
                    if (vatSumaRow != null)
                    {
                        // znajdź numer kolumny JPK

                        int numerKolumnyJPK = this.WyznaczNumerKolumnyJPK(defPola.numerPola);

                        // znajdz nagłówek szczegółów wartości

                        var rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                        // Maps Netto, Vat or Brutto to the name of the matching value column in
                        // the sums dataset; any other kind gives null.
                        string nazwaSymbRodzWartosci = this.DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);

                        // Finds the value column for the reported month and the chosen value kind.
                        // A null result is reported below together with the field number and the
                        // value kind.
                        var kolumnaSumyZbiorczej = ewidVATZarzadzanieRaportami.DajKolumneZWartosciaSumyZbiorczej(
                                                            dsSumyVat, rokMiesiac.JakoPrzedzialCzasu(), nazwaSymbRodzWartosci);

                        // WyznaczNumerKolumnyJPK returns the VAT-7 field number unchanged, so this
                        // test only excludes field numbers of zero or less.
                        if (numerKolumnyJPK > 0)
                        {
                            if (kolumnaSumyZbiorczej != null)
                            {
                                // Columns 10 to 39 build sales rows; every other positive number
                                // builds purchase rows, so a field numbered 45, for example, goes
                                // to the purchase side.
                                if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 39) // sprzedaz
                                {
                                    decimal sumaWierszaSprzedazy = this.StworzWierszeSprzedazy(numerKolumnyJPK, vatSumaRow, dsSumyVat, kolumnaSumyZbiorczej.ColumnName, sprzedaze, bledyIUwagi);

                                    // Only VAT-kind fields add to the control total. Netto and
                                    // brutto amounts still reach the row columns but do not affect
                                    // PodatekNalezny.
                                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                        sumaPolPodatekNalezny += sumaWierszaSprzedazy;
                                }
                                else // zakup
                                {
                                    decimal sumaWierszaZakupu = this.StworzWierszeZakupu(numerKolumnyJPK, vatSumaRow, dsSumyVat, kolumnaSumyZbiorczej.ColumnName, zakupy, bledyIUwagi);

                                    if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                        sumaPolPodatekNaliczony += sumaWierszaZakupu;
                                }
                            }
                            else bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + this.rokMiesiac.ToString() + " i rodzaju wartości: " + rodzajWartosci.ToString());
                        }

                    }
                }
            }

            // The Ctrl sections are created only when at least one row exists, so a month without
            // sales produces no SprzedazWiersz and no SprzedazCtrl.
            if (sprzedaze.Count > 0)
            {
                jpk.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();

                jpk.SprzedazCtrl = new JPKSprzedazCtrl();

                // The row count is written as invariant-culture text, for example "12".
                jpk.SprzedazCtrl.LiczbaWierszySprzedazy = jpk.SprzedazWiersz.Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                jpk.SprzedazCtrl.PodatekNalezny = sumaPolPodatekNalezny;
            }

            if (zakupy.Count > 0)
            {
                jpk.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();

                jpk.ZakupCtrl = new JPKZakupCtrl();

                jpk.ZakupCtrl.LiczbaWierszyZakupow = jpk.ZakupWiersz.Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
                jpk.ZakupCtrl.PodatekNaliczony = sumaPolPodatekNaliczony;
            }
        }


        /// <summary>
        /// Returns the sum of all source amounts added to the rows, whatever the column. The caller
        /// decides whether that total counts as output tax. New rows are appended to the shared
        /// list sprzedaze, so one document used by several fields keeps a single row across calls.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal sumaWartosciDodanychDoSprzedazy = 0;

            // Sumy zbiorcze są zapisane na podstawie uproszczonych dokumentów analitycznych dokumentów źródłowych.
            // Wykorzystaj rekordy ze ZrodlaDanych.

            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow z in dsSumyZbiorcze.ZrodlaDanych.Where(z => 
                z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && 
                z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && 
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                // Only source records of this exact sum row and value column are processed, so
                // each amount is taken once for this field.
                var dds = z.DaneDokumentyRow;

                // Documents are identified by period, year, month, voucher number and position.
                // Source records with the same key fill the same row.
                KluczDokumentu kluczDok = new KluczDokumentu(dds.OkresO, dds.Rok, dds.Mies, dds.DowodNr, dds.DokLp);

                // Searches rows created for earlier fields as well, so one invoice carrying both
                // net and VAT amounts ends up as one row with two K_ columns.
                JPKSprzedazIdDanych sprzedaz = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                JPKSprzedazWiersz sprzedazWiersz;

                if (sprzedaz == null) // nowy wiersz
                {
                    sprzedazWiersz = new JPKSprzedazWiersz();

                    sprzedaz = new JPKSprzedazIdDanych();
                    sprzedaze.Add(sprzedaz);
                    sprzedaz.IdDanych = dds.IdDanych;
                    sprzedaz.KluczDokumentu = kluczDok;
                    sprzedaz.SprzedazWiersz = sprzedazWiersz;

                    // The row number is read right after the Add, so it counts from 1 in order of
                    // first appearance: the first document gets "1" and the third new one "3".
                    sprzedazWiersz.LpSprzedazy = sprzedaze.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    sprzedazWiersz.DataWystawienia = dds.DokDtWys;

                    // The sale date is written and marked as specified only when it exists and
                    // differs from the issue date; otherwise the XML leaves it out.
                    if (!dds.IsDokDtSpNull() && dds.DokDtSp != dds.DokDtWys)
                    {
                        sprzedazWiersz.DataSprzedazy = dds.DokDtSp;
                        sprzedazWiersz.DataSprzedazySpecified = true;
                    }

                    sprzedazWiersz.DowodSprzedazy = dds.DokNr;

                    #region Dane o kontrahencie


                    // For "L" the contractor comes from the shared contractor dictionary by SySlow
                    // and Analityka. Otherwise it comes from the contractor copy stored with the
                    // document, looked up by the document key.
                    if (dds.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow xsKthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(dds.SySlow, dds.Analityka);

                        if (xsKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                        }
                        else
                        {
                            // The dictionary row has six name parts, joined up to the first blank
                            // one.
                            sprzedazWiersz.NazwaKontrahenta = this.DajNazwePelnaFirmy(xsKthRow.NaKth1, xsKthRow.NaKth2, xsKthRow.NaKth3, xsKthRow.NaKth4, xsKthRow.NaKth5, xsKthRow.NaKth6);

                            sprzedazWiersz.AdresKontrahenta = this.DajAdres(xsKthRow);

                            // informacja o tym ze firma nie ma NIP-u
                            string wartoscWrazieBrakNIP = null;
                            // The "brak" fallback is offered only when the contractor's legal form
                            // is found and is not marked OsobaPrawna. For any other contractor a
                            // missing number stays missing and is reported below.
                            if (!xsKthRow.IsSyFormyPrawNull() && !String.IsNullOrEmpty(xsKthRow.SyFormyPraw))
                            {
                                DSXFormyPrawne.XFormyPrawneRow row = this.dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(xsKthRow.SyFormyPraw);
                                if (row != null && !row.OsobaPrawna)
                                {
                                    wartoscWrazieBrakNIP = BrakNIP;
                                }
                            }

                            // Any failure in building the number is rethrown as a new exception
                            // that names the contractor. This ends the whole construction through
                            // the catch in TworzFormularz and drops the original message.
                            try
                            {
                                sprzedazWiersz.NrKontrahenta = this.DajNumerNIP(
                                                                   PierwszaNiepusta(xsKthRow.NIP, xsKthRow.NIPKlucz),
                                                                   xsKthRow.NIPUE, xsKthRow.IsSyKrajNull() ? null : xsKthRow.SyKraj, wartoscWrazieBrakNIP);
                            }
                            catch
                            {
                                throw new Exception("Błędny numer NIP lub NIPUE kontrahenta: '" + sprzedazWiersz.NazwaKontrahenta + "' o numerze " + 
                                    dds.SySlow + ":" + dds.Analityka);
                            }

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                            }

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.AdresKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                            }

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                            }
                        }
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow fkKthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dds.OkresO, dds.Rok, dds.Mies, dds.DowodNr, dds.DokLp);

                        if (fkKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                        }
                        else
                        {
                            sprzedazWiersz.NazwaKontrahenta = this.DajNazwePelnaFirmy(fkKthRow.NaKth1, fkKthRow.NaKth2, fkKthRow.NaKth3, fkKthRow.NaKth4);

                            sprzedazWiersz.AdresKontrahenta = this.DajAdres(fkKthRow);

                            // For contractors stored with the document, NIP, with NIPKlucz as
                            // fallback, is passed as both the national and the EU number, and
                            // "brak" is always the fallback value.
                            sprzedazWiersz.NrKontrahenta = this.DajNumerNIP(PierwszaNiepusta(fkKthRow.NIP, fkKthRow.NIPKlucz), 
                                                                            PierwszaNiepusta(fkKthRow.NIP, fkKthRow.NIPKlucz),
                                                                            fkKthRow.SyKraj, BrakNIP);

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.AdresKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(sprzedazWiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }
                        }
                    }

                    #endregion
                }
                else  // wiersz już istnieje
                    sprzedazWiersz = sprzedaz.SprzedazWiersz;

                // Builds the property name from the column number, for example 15 gives K_15 and
                // K_15Specified. If a column number has no such property, GetProperty returns null
                // and the next GetValue throws, which is caught in TworzFormularz.
                string nazwaPola = "K_" + numerKolumnyJPK.ToString();
                string nazwaPola2 = nazwaPola + "Specified";

                var kod = sprzedazWiersz.GetType().GetProperty(nazwaPola);
                var kodSpecified = sprzedazWiersz.GetType().GetProperty(nazwaPola2);

                // Adds to the value the row already holds, so two source records of one document
                // in the same column add up, for example 100.00 plus 50.00 gives 150.00. The
                // property must be decimal for this cast to work.
                decimal wielkosc = (decimal)kod.GetValue(sprzedazWiersz, null) + z.WartoscDoSumy;

                kod.SetValue(sprzedazWiersz, wielkosc, null);

                // Not every K_ column has a Specified flag; where one exists it is set so the
                // serializer writes the value.
                if (kodSpecified != null)
                    kodSpecified.SetValue(sprzedazWiersz, true, null);

                sumaWartosciDodanychDoSprzedazy += z.WartoscDoSumy;
            }

            return sumaWartosciDodanychDoSprzedazy;
        }


        /// <summary>
        /// Mirrors StworzWierszeSprzedazy for the purchase side: the same filtering and merging by
        /// document key, the same reflective adding of amounts and the same return value. It
        /// differs in the dates it writes, in its contractor checks and in a sign remark for column
        /// 49.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze, string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal sumaWartosciDodanychDoZakupu = 0;

            // Sumy zbiorcze są zapisane na podstawie uproszczonych dokumentów analitycznych dokumentów źródłowych.
            // Wykorzystaj rekordy ze ZrodlaDanych.

            foreach (DSSumyZbiorczeVAT.ZrodlaDanychRow z in dsSumyZbiorcze.ZrodlaDanych.Where(z => 
                z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && 
                z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && 
                z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                var dds = z.DaneDokumentyRow;

                KluczDokumentu kluczDok = new KluczDokumentu(dds.OkresO, dds.Rok, dds.Mies, dds.DowodNr, dds.DokLp);

                JPKZakupIdDanych zakup = zakupy.FirstOrDefault(z1 => kluczDok.Equals(z1.KluczDokumentu));
                JPKZakupWiersz zakupWiersz;

                if (zakup == null) // nowy wiersz
                {
                    zakupWiersz = new JPKZakupWiersz();

                    zakup = new JPKZakupIdDanych();
                    zakupy.Add(zakup);
                    zakup.IdDanych = dds.IdDanych;
                    zakup.KluczDokumentu = kluczDok;
                    zakup.ZakupWiersz = zakupWiersz;


                    // As on the sales side, the row number comes from the list size right after
                    // adding, so it counts from 1.
                    zakupWiersz.LpZakupu = zakupy.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    zakupWiersz.DowodZakupu = dds.DokNr;

                    zakupWiersz.DataZakupu = dds.DokDtWys;

                    // The receipt date keeps only its date part and is written only when present.
                    if (!dds.IsDokDtWpNull())
                    {
                        zakupWiersz.DataWplywu = dds.DokDtWp.Date;
                        zakupWiersz.DataWplywuSpecified = true;
                    }

                    #region Dane o kontrahencie

                    if (dds.JakKth == "L")
                    {
                        DSXSlKth.XSlKthRow xsKthRow = this.dsXSlKth.XSlKth.FindBySySlowSyKth(dds.SySlow, dds.Analityka);

                        if (xsKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                        }
                        else
                        {
                            zakupWiersz.NazwaDostawcy = this.DajNazwePelnaFirmy(xsKthRow.NaKth1, xsKthRow.NaKth2, xsKthRow.NaKth3, xsKthRow.NaKth4, xsKthRow.NaKth5, xsKthRow.NaKth6);
                            zakupWiersz.AdresDostawcy = this.DajAdres(xsKthRow);
                            // No fallback value is passed here, so a purchase contractor without
                            // any number gets an empty or missing number and the remark below.
                            zakupWiersz.NrDostawcy = this.DajNumerNIP(PierwszaNiepusta(xsKthRow.NIP, xsKthRow.NIPKlucz), xsKthRow.NIPUE, xsKthRow.IsSyKrajNull() ? null : xsKthRow.SyKraj);
                        }

                        // These checks sit outside the else branch, so a contractor missing from
                        // the dictionary gets both the "not found" remark and all three "not
                        // filled" remarks.
                        if (String.IsNullOrWhiteSpace(zakupWiersz.NazwaDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                        }

                        if (String.IsNullOrWhiteSpace(zakupWiersz.AdresDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono adresu kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                        }

                        if (String.IsNullOrWhiteSpace(zakupWiersz.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dds.SySlow + " - " + dds.Analityka);
                        }
                    }
                    else
                    {
                        DSFKDokKontrahenci.FKDokKontrahenciRow fkKthRow = this.dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dds.OkresO, dds.Rok, dds.Mies, dds.DowodNr, dds.DokLp);

                        if (fkKthRow == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                        }
                        else
                        {
                            zakupWiersz.NazwaDostawcy = this.DajNazwePelnaFirmy(fkKthRow.NaKth1, fkKthRow.NaKth2, fkKthRow.NaKth3, fkKthRow.NaKth4);
                            zakupWiersz.AdresDostawcy = this.DajAdres(fkKthRow);
                            // As on the sales side, the document copy's NIP is also passed as the
                            // EU number, but without the "brak" fallback.
                            zakupWiersz.NrDostawcy = this.DajNumerNIP(PierwszaNiepusta(fkKthRow.NIP, fkKthRow.NIPKlucz), PierwszaNiepusta(fkKthRow.NIP, fkKthRow.NIPKlucz), fkKthRow.SyKraj);

                            if (String.IsNullOrWhiteSpace(zakupWiersz.NazwaDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(zakupWiersz.AdresDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono adresu kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }

                            if (String.IsNullOrWhiteSpace(zakupWiersz.NrDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dds.DokNr + " z dowodu: " + dds.DowodNr);
                            }
                        }
                    }

                    #endregion
                }
                else  // wiersz już istnieje
                    zakupWiersz = zakup.ZakupWiersz;


                // A positive amount in column 49 is only reported with the document number; it is
                // still added to the row below.
                if (numerKolumnyJPK == 49 && z.WartoscDoSumy > 0)
                {
                    bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumencie: " + zakupWiersz.DowodZakupu);
                }

                string nazwaPola = "K_" + numerKolumnyJPK.ToString();
                string nazwaPola2 = nazwaPola + "Specified";

                var kod = zakupWiersz.GetType().GetProperty(nazwaPola);
                var kodSpecified = zakupWiersz.GetType().GetProperty(nazwaPola2);

                // The same reflective accumulation as for sales rows: amounts for one document and
                // column add up, and an unknown column name throws.
                decimal wielkosc = (decimal)kod.GetValue(zakupWiersz, null) + z.WartoscDoSumy;

                kod.SetValue(zakupWiersz, wielkosc, null);

                if (kodSpecified != null)
                    kodSpecified.SetValue(zakupWiersz, true, null);

                sumaWartosciDodanychDoZakupu += z.WartoscDoSumy;
            }

            return sumaWartosciDodanychDoZakupu;
        }  
      
        
        /// <summary>
        /// Returns the first argument that is neither null nor empty, or null when there is none.
        /// For example (null, "1234567890") gives "1234567890", and ("", null) gives null.
        /// Whitespace-only text counts as non-empty.
        /// </summary>
        private static string PierwszaNiepusta(params string[] teksty)
        {
            for (int i = 0; i < teksty.Length; i++)
            {
                if (!string.IsNullOrEmpty(teksty[i]))
                    return teksty[i];
            }
            return null;
        }


        /// <summary>
        /// syKrajUE stays false when the country code is empty or not found among the countries, so
        /// such a contractor is formatted as non-EU. All formatting is done by
        /// Konwersje.Strings.DajNumerNIP.
        /// </summary>
        private string DajNumerNIP(string nip, string nipUE, string syKraj, string wartoscWRazieBrak = null)
        {
            bool syKrajUE = false;

            if (!string.IsNullOrEmpty(syKraj))
            {
                var row = this.dsPanstwa.XPanstwa.FindBySyKraj(syKraj);
                if (row != null)
                {
                    syKrajUE = row.CzyUE;
                }
            }

            return Konwersje.Strings.DajNumerNIP(nip, nipUE, syKraj, syKrajUE, true, wartoscWRazieBrak);
        }


        /// <summary>
        /// The VAT-7 field number is used directly as the JPK column number, for example field 20
        /// becomes column 20. A non-numeric field number makes int.Parse throw FormatException.
        /// </summary>
        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
            int numerKolumnyJPK;
            int numerPolaVat7Int = int.Parse(numerPolaVat7);

            // This list of patterns must stay the same as in CzyFormularzVATObslugiwany. Because
            // the constructor already rejects every other form, the exception branch below is not
            // reached through the shown code.
            if (this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 17 ||
                this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 18 ||
                this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 19 ||
                this.formularzVat7.symbDeklaracji == "VAT-7" && this.formularzVat7.numerWzoru == 20 ||
                this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 11 ||
                this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 12 ||
                this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 13 ||
                this.formularzVat7.symbDeklaracji == "VAT-7K" && this.formularzVat7.numerWzoru == 14)
            {
                numerKolumnyJPK = numerPolaVat7Int;
            }
            else
                throw new InvalidOperationException("Błędny numer wzoru deklaracji VAT-7: " + CntrlFormularzePodatkowe.DajOpisFormularza(this.formularzVat7, false));

            return numerKolumnyJPK;
        }


        private string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            switch (rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto:
                    return DSSumyZbiorczeVAT.WartoscNetto;

                case RdWartosciPozDefEnum.Vat:
                    return DSSumyZbiorczeVAT.WartoscVat;

                case RdWartosciPozDefEnum.Brutto:
                    return DSSumyZbiorczeVAT.WartoscBrutto;
            }
            // Any value kind other than the three cases leads here, and the null column name is
            // then passed on to DajKolumneZWartosciaSumyZbiorczej.
            return null;
        }


        /// <summary>
        /// Collects the distinct collective-sum patterns that the field definitions use, keyed by
        /// accounting period, start year, start month and pattern symbol. The caller requires
        /// exactly one.
        /// </summary>
        private FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            // Tuple compares by value, so Contains below detects a repeated key even though every
            // tuple is a new object.
            List<Tuple<int, int, int, string>> wzorceSklejone = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> wzorceProgram = new List<FKVatSumyWzorzec>();

            foreach (FKFormularzePodatkowePozDef defPola in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosci = null;

                try
                {
                    // A type that cannot be parsed is ignored here, so such a field neither adds a
                    // pattern nor stops the scan.
                    typWartosci = TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString());
                }
                catch { }

                if (typWartosci.HasValue && 
                    typWartosci.Value == TypWartosciPozDefEnum.SumaZbiorcza &&
                    defPola.wzorzecSumyVat != null && defPola.rokObOd.HasValue && defPola.mcObOd.HasValue)
                {
                    // The condition does not check sySumyVat, unlike the row loop, so a field
                    // without a sum symbol still counts toward the number of patterns.
                    Tuple<int, int, int, string> wzorzecSklejony = new Tuple<int, int, int, string>(defPola.okresO.Value, defPola.rokObOd.Value, defPola.mcObOd.Value, defPola.wzorzecSumyVat);

                    if (!wzorceSklejone.Contains(wzorzecSklejony))
                    {
                        wzorceSklejone.Add(wzorzecSklejony);

                        // The pattern object is loaded once per distinct key, in order of first
                        // appearance among the fields.
                        var vatZestaw = FKVatSumyWzorzec.DajObiekt(defPola.okresO.Value, defPola.rokObOd.Value, 
                            defPola.mcObOd.Value, defPola.wzorzecSumyVat);

                        wzorceProgram.Add(vatZestaw);
                    }
                }
            }

            return wzorceProgram.ToArray();
        }


        /// <summary>
        /// Returns null unless exactly one KonstruktorFormularzaAttr is declared directly on the
        /// runtime type; inherited attributes are not searched, because the second argument is
        /// false.
        /// </summary>
        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            KonstruktorFormularzaAttr atrybut = null;

            var atrybuty = this.GetType().GetCustomAttributes(typeof (KonstruktorFormularzaAttr), false);
            if (atrybuty.Length == 1)
            {
                atrybut = (KonstruktorFormularzaAttr) atrybuty[0];
            }
            return atrybut;
        }


        /// <summary>
        /// The supported patterns are VAT-7 versions 17 to 20 and VAT-7K versions 11 to 14. Both
        /// the constructor and WyznaczNumerKolumnyJPK depend on this set.
        /// </summary>
        private bool CzyFormularzVATObslugiwany(Infra.XInfra.XSlFormularzePodatkowe formularz)
        {
            return 
                formularz.symbDeklaracji == "VAT-7" && formularz.numerWzoru == 17 ||
                formularz.symbDeklaracji == "VAT-7" && formularz.numerWzoru == 18 ||
                formularz.symbDeklaracji == "VAT-7" && formularz.numerWzoru == 19 ||
                formularz.symbDeklaracji == "VAT-7" && formularz.numerWzoru == 20 ||
                formularz.symbDeklaracji == "VAT-7K" && formularz.numerWzoru == 11 ||
                formularz.symbDeklaracji == "VAT-7K" && formularz.numerWzoru == 12 ||
                formularz.symbDeklaracji == "VAT-7K" && formularz.numerWzoru == 13 ||
                formularz.symbDeklaracji == "VAT-7K" && formularz.numerWzoru == 14;
        }


        /// <summary>
        /// Joins the name parts with single spaces and stops at the first null or blank part. For
        /// example ("Alfa", "Beta", "", "Gamma") gives "Alfa Beta", so parts after a gap are
        /// dropped.
        /// </summary>
        private string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !String.IsNullOrWhiteSpace(c)));
        }


        /// <summary>
        /// Resolves town and postal town from their ids in the city dictionary, and the country
        /// name only for foreign contractors, then passes everything to the shared formatter.
        /// </summary>
        private string DajAdres(DSXSlKth.XSlKthRow kthRow)
        {
            // Despite its name, this variable holds the country name (NaPL). The final overload
            // receives it as nazwaKraju.
            string poczta = null;

            // "PL" is compared case-insensitively, so "pl" also counts as domestic and leaves the
            // country name null.
            if (!kthRow.IsSyKrajNull() && !kthRow.SyKraj.Equals("PL", StringComparison.CurrentCultureIgnoreCase))
            {
                DSXPanstwa.XPanstwaRow pr = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (pr != null)
                    poczta = pr.NaPL;
            }

            string miejscowosc = null;
            if (!kthRow.IsIdMiejscowoscNull())
            {
                DSXSlMiast.XSlMiastRow mr = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdMiejscowosc);
                if (mr != null)
                    miejscowosc = mr.NMiasta;
            }

            string miejscowoscPoczta = null;
            if (!kthRow.IsIdPocztaMiejscNull())
            {
                DSXSlMiast.XSlMiastRow mr = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.IdPocztaMiejsc);
                if (mr != null)
                    miejscowoscPoczta = mr.NMiasta;
            }

            // The postal town is passed in the slot named poczta, and the local poczta, which
            // holds the country name, is passed as nazwaKraju.
            return this.DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, miejscowosc, miejscowoscPoczta, kthRow.SyKraj, poczta);
        }


        /// <summary>
        /// Builds the address for a contractor copy stored with a document. Unlike the dictionary
        /// version it accepts a free-text town, and it never has a postal town.
        /// </summary>
        private string DajAdres(DSFKDokKontrahenci.FKDokKontrahenciRow kthRow)
        {
            string poczta = null;

            if (!String.IsNullOrWhiteSpace(kthRow.SyKraj) && !kthRow.SyKraj.Equals("PL", StringComparison.CurrentCultureIgnoreCase))
            {
                DSXPanstwa.XPanstwaRow pr = this.dsPanstwa.XPanstwa.FindBySyKraj(kthRow.SyKraj);
                if (pr != null)
                    poczta = pr.NaPL;
            }

            string miejscowosc = null;
            // The town id takes priority. The free-text NMiasta is used only when the id is null,
            // not when an existing id is missing from the dictionary.
            if (!kthRow.IsNrMiastaNull())
            {
                DSXSlMiast.XSlMiastRow mr = this.dsMiasta.XSlMiast.FindByNrMiasta(kthRow.NrMiasta);
                if (mr != null)
                    miejscowosc = mr.NMiasta;
            }
            else if (!String.IsNullOrWhiteSpace(kthRow.NMiasta))
                miejscowosc = kthRow.NMiasta;


            // The document copy carries no postal town, so this value stays null.
            string miejscowoscPoczta = null;
            
            return this.DajAdres(kthRow.KodPoczt, kthRow.Ulica, kthRow.NrDomu, kthRow.NrLokalu, miejscowosc, miejscowoscPoczta, kthRow.SyKraj, poczta);
        }


        /// <summary>
        /// Every address goes through this method, which forwards its arguments to
        /// Konwersje.Strings.DajAdres in the order that method takes them.
        /// </summary>
        private string DajAdres(string kodPocztowy, string ulica, string numerDomu, string numerLokalu,
                                        string miejscowosc, string poczta, string kodKraju, string nazwaKraju)
        {
            // Line breaks produced by the formatter are turned into spaces, so the XML gets a
            // single-line address; for example "Street 1" + NewLine + "00-001 Town" becomes
            // "Street 1 00-001 Town".
            return Konwersje.Strings.DajAdres(miejscowosc, poczta, kodPocztowy, ulica, numerDomu, numerLokalu, kodKraju, nazwaKraju)
                                    .Replace(Environment.NewLine, " ");
        }
    }
}
