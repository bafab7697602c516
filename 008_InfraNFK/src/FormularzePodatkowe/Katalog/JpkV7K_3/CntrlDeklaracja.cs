/*
 * Builds a JPK_V7K XML file for form number 3. The file holds a header, the taxpayer's own data,
 * an optional quarterly declaration block, and the monthly sales and purchase records. All of it
 * is driven by per-form field definitions that point at VAT summary sums. TworzFormularz is the
 * only entry point: it fills the dictionary dataset fields, calls the header, subject, declaration
 * and record builders in that order, then serialises the JPK object. Problems that do not stop the
 * build go into one message list passed through every builder, while any exception ends the
 * remaining steps and becomes a message. Declaration fields, record columns and markers are set by
 * property name through reflection, so definition numbers and marker symbols must match names on
 * the JPK classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Infra.XInfra;

using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.Xml;
using System.IO;
using Infra.Konwersje;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.Slowniki.FKDokZnaczniki;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_3
{
    /// <summary>
    /// The symbol and number given here are read back through reflection by
    /// DajAtrybutKonstruktorDeklaracji. CzyFormularzVATObslugiwany compares them with the form
    /// passed to the constructor, and JPKNaglowek writes the number into the header as
    /// WariantFormularza.
    /// </summary>
    [KonstruktorFormularzaAttr("JPK_V7K", 3)]
    public class CntrlDeklaracja : IKonstruktorFormularza
    {
        /// <summary>
        /// Written as WariantFormularzaDekl of the declaration header. It is separate from the form
        /// number in the attribute, so changing one does not change the other.
        /// </summary>
        const int NumerWariantuDeklaracjiVAT7K = 17;

        private Uprawnienia upr;
        private XSlFormularzePodatkowe formularzJpkVat;
        private RokMiesiac rokMiesiac;
        private bool czyVat7K;
        /// <summary>
        /// Required whenever czyVat7K is true: the constructor rejects a missing value in that
        /// case. Deklaracja and the quarterly pass of Ewidencja read .Value directly and rely on
        /// that check.
        /// </summary>
        private RokKwartal? rokKwartalVat7K;
        private bool czyKorekta;
        private string uzasadnienieKorekty;
        
        /// <summary>
        /// These dictionary datasets are created and filled only in TworzFormularz and are read
        /// later by the row builders and DajNumerNIP. A fresh fill on every call means each
        /// generated file sees the dictionaries as they were at that moment.
        /// </summary>
        private DSFKDokKontrahenci dsDokKth;
        private DSFKDokZnaczniki dsDokZnacznikiGTUSprzedaz;
        private DSFKDokZnaczniki dsDokZnacznikiProcedurySprzedaz;
        private DSFKDokZnaczniki dsDokZnacznikiOpisSprzedaz;
        private DSFKDokZnaczniki dsDokZnacznikiProceduryZakup;
        private DSXSlKth dsXSlKth;
        private DSXSlMiast dsMiasta;
        private DSXPanstwa dsPanstwa;
        private XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne dsFormyPrawne;
        
        /// <summary>
        /// Placeholder written as a counterparty number when no usable number exists. It is passed
        /// to DajNumerNIP as the fallback for sales counterparties that are not legal persons or
        /// that come from document-level data, and it is assigned directly whenever a row ends up
        /// with a blank number.
        /// </summary>
        const string BrakNIP = "brak";

        /// <summary>
        /// Supplies okresO, used to find the company record and the field definitions, and
        /// dataOd/dataDo, which are intersected with the quarter when a quarterly period is
        /// computed.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Only checks preconditions and stores arguments; no data is read until TworzFormularz. A
        /// form whose symbol or number differs from the class attribute throws ArgumentException,
        /// as does a quarterly declaration request without a quarter. uzasadnienieKorekty is used
        /// only when czyKorekta is true and the text is not blank.
        /// </summary>
        public CntrlDeklaracja(Uprawnienia upr, XSlFormularzePodatkowe formularzJpkVat, RokMiesiac rokMiesiac, bool czyDeklaracjaVat7K, RokKwartal? rokKwartalVat7K, bool czyKorekta, string uzasadnienieKorekty, XOkresy okres)
        {
            if (!CzyFormularzVATObslugiwany(formularzJpkVat))
                throw new ArgumentException("Ta klasa wymaga aby przekazano obslugiwany formularz JPK_V7K. Przekazano formularz: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false));
            if (czyDeklaracjaVat7K && !rokKwartalVat7K.HasValue)
                throw new ArgumentException("Jeżeli podano parametr \"czyDeklaracjaVat7K\", to należy też wskazać kwartał dla deklaracji");

            this.okres = okres;
            this.upr = upr;
            this.formularzJpkVat = formularzJpkVat;
            this.rokMiesiac = rokMiesiac;
            this.czyKorekta = czyKorekta;
            this.czyVat7K = czyDeklaracjaVat7K;
            this.rokKwartalVat7K = rokKwartalVat7K;
            this.uzasadnienieKorekty = uzasadnienieKorekty;
        }

        /// <summary>
        /// Always returns a result object, even on failure. Any exception thrown by a builder stops
        /// the later steps, sets CzyUtworzono to false and adds the exception message to the list,
        /// yet the partially filled JPK object is still serialised into FormularzXML. Callers must
        /// check CzyUtworzono and BledyIUwagiKonstrukcji rather than rely on the XML alone.
        /// </summary>
        public WynikKonstrukcjiFormularza TworzFormularz()
        {
            WynikKonstrukcjiFormularza wynik = new WynikKonstrukcjiFormularza();

            dsDokKth = new DSFKDokKontrahenci();
            dsDokZnacznikiGTUSprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiProcedurySprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiOpisSprzedaz = new DSFKDokZnaczniki();
            dsDokZnacznikiProceduryZakup = new DSFKDokZnaczniki();
            dsXSlKth = new DSXSlKth();
            dsMiasta = new DSXSlMiast();
            dsPanstwa = new DSXPanstwa();
            dsFormyPrawne = new Infra.XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne();
            // Four marker groups are loaded into separate datasets so that the sales rows can read
            // the group codes GTU_S and PROC_S, the OPIS_S group can be searched for one symbol
            // alone, and the purchase rows can read PROC_Z without mixing groups.
            FKDokKontrahenci.DajWszystko(dsDokKth);
            FKDokZnaczniki.DajWszystkoGrupa("GTU_S", dsDokZnacznikiGTUSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_S", dsDokZnacznikiProcedurySprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("OPIS_S", dsDokZnacznikiOpisSprzedaz);
            FKDokZnaczniki.DajWszystkoGrupa("PROC_Z", dsDokZnacznikiProceduryZakup);
            XInfra.XSlKth.DajWszystko(dsXSlKth);
            XInfra.XSlMiast.DajWszystko(dsMiasta);
            XInfra.XPanstwa.DajWszystko(dsPanstwa);
            XInfra.XFormyPrawne.DajWszystko(dsFormyPrawne);


            List<string> bledyIUwagi = new List<string>();
            JPK jpkData = new JPK();
            try
            {
                // The header and subject are filled before the declaration. Their missing-data
                // problems only add messages and never throw on purpose, so a file with gaps can
                // still be produced.
                jpkData.Naglowek = JPKNaglowek(bledyIUwagi);
                jpkData.Podmiot1 = Podmiot1(bledyIUwagi);
                if (czyVat7K)
                {
                    jpkData.Deklaracja = Deklaracja(bledyIUwagi);
                    
                    // do korekty kolumn DeklaracjiKorPodstOpodArt89aUst1 muszą być wiersze ewidencji !!!
                var ewidencja = Ewidencja(true, bledyIUwagi);
                    // The quarterly records are built only to feed P_68 and P_69 of the
                    // declaration and are then dropped; only the monthly records built next are
                    // stored in the file. Both passes append to the same message list, so a
                    // problem found in the quarter and again in the month may be reported twice.
                    WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1(jpkData.Deklaracja, ewidencja);

                }
                // The monthly records cover rokMiesiac only, whether or not a quarterly
                // declaration was added.
                jpkData.Ewidencja = Ewidencja(false, bledyIUwagi);
                // This line is reached only if no builder threw; message-only problems still leave
                // CzyUtworzono true.
                wynik.CzyUtworzono = true;
            }
            catch (Exception e)
            {
                wynik.CzyUtworzono = false;
                bledyIUwagi.Add("Błąd: " + e.Message);
            }
            

            var formularzXmlCreator = new XmlCreator<JPK>(false);

            // The name always carries rokMiesiac, and the quarter suffix is added only when a
            // quarter was given. A quarter passed without czyVat7K still shows in the name,
            // although no declaration block is built.
            wynik.Nazwa = "JPK_V7K (3) za okres " + rokMiesiac.ToString() + (rokKwartalVat7K.HasValue ? " + VAT7 kwartał " + rokKwartalVat7K.Value.ToString() : "");
            wynik.RodzajFormularza = RodzajFormularzaEnum.PlikJPK_Xml;
            wynik.FormularzXML = formularzXmlCreator.Create(jpkData);
            wynik.BledyIUwagiKonstrukcji = bledyIUwagi.ToArray<string>();

            return wynik;
        }

        /// <summary>
        /// Takes the sales rows flagged KorektaPodstawyOpodt = 1 and sums only their negative
        /// values: K_15, K_17 and K_19 go into P_68, and K_16, K_18 and K_20 go into P_69. Positive
        /// values are ignored. A sum stays null when no such value exists, and a null sum leaves
        /// the declaration field untouched. For example, K_15 = -100.005 and K_17 = -50 give
        /// -150.005, rounded to -150.01 and written as "-150.01".
        /// </summary>
        private void WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1( JPKDeklaracja deklaracja, JPKEwidencja ewidencja)
        {
            // With no records or no sales rows there is nothing to sum, and the declaration fields
            // keep the values set by DeklaracjaPozycjeSzczegolowe.
            if( ewidencja?.SprzedazWiersz == null)
            {
                return;
            }

            // The flag is set by StworzWierszeSprzedazy when a document carries the ZD marker from
            // the OPIS_S group. This method therefore depends on that marker handling running
            // first.
            var wiersze89a = ewidencja.SprzedazWiersz.Where(s => s.KorektaPodstawyOpodtSpecified && s.KorektaPodstawyOpodt == 1).ToList();
            decimal? suma10 = null;
            decimal? suma11 = null;
            foreach (var wiersz in wiersze89a)
            {
                if( wiersz.K_15Specified && wiersz.K_15 < 0)
                {
                    suma10 = (suma10 ?? 0) + wiersz.K_15;
                }
                if (wiersz.K_17Specified && wiersz.K_17 < 0)
                {
                    suma10 = (suma10 ?? 0) + wiersz.K_17;
                }
                if (wiersz.K_19Specified && wiersz.K_19 < 0)
                {
                    suma10 = (suma10 ?? 0) + wiersz.K_19;
                }

                if( wiersz.K_16Specified && wiersz.K_16 < 0)
                {
                    suma11 = (suma11 ?? 0) + wiersz.K_16;
                }
                if (wiersz.K_18Specified && wiersz.K_18 < 0)
                {
                    suma11 = (suma11 ?? 0) + wiersz.K_18;
                }
                if (wiersz.K_20Specified && wiersz.K_20 < 0)
                {
                    suma11 = (suma11 ?? 0) + wiersz.K_20;
                }
            }

            // Rounded to two decimals, away from zero, unlike the whole-number values written to
            // other declaration fields.
            if( suma10.HasValue)
                suma10 = Math.Round(suma10.Value, 2, MidpointRounding.AwayFromZero);

            if (suma11.HasValue)
                suma11 = Math.Round(suma11.Value, 2, MidpointRounding.AwayFromZero);

            if( suma10.HasValue && deklaracja?.PozycjeSzczegolowe != null)
            {
                // The invariant culture gives a dot as the decimal separator whatever the
                // machine's regional settings are.
                deklaracja.PozycjeSzczegolowe.P_68 = suma10.Value.ToString(CultureInfo.InvariantCulture);
            }
            if (suma11.HasValue && deklaracja?.PozycjeSzczegolowe != null)
            {
                deklaracja.PozycjeSzczegolowe.P_69 = suma11.Value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Fills the header from the class attribute, the requested month, the correction flag and
        /// the tax office of the active company record. DajAtrybutKonstruktorDeklaracji must find
        /// exactly one attribute, otherwise reading NumerWzoru throws; the constructor check
        /// already needs the same attribute. CelZlozenia is 1 for a first filing and 2 for a
        /// correction.
        /// </summary>
        private JPKNaglowek JPKNaglowek(List<string> bledyIUwagi)
        {
            var atrybut = DajAtrybutKonstruktorDeklaracji();

            JPKNaglowek jpkNaglowek = new JPKNaglowek();

            jpkNaglowek.KodFormularza = new TNaglowekKodFormularza();
            jpkNaglowek.KodFormularza.Value = TKodFormularza.JPK_VAT;
            jpkNaglowek.WariantFormularza = (sbyte)atrybut.NumerWzoru;
            jpkNaglowek.DataWytworzeniaJPK = DateTime.Now;
            jpkNaglowek.NazwaSystemu = "NORREVIO";
            jpkNaglowek.Rok = rokMiesiac.Rok.ToString(CultureInfo.InvariantCulture);
            jpkNaglowek.Miesiac = (sbyte)rokMiesiac.Miesiac;
            jpkNaglowek.CelZlozenia = new TNaglowekCelZlozenia();
            if (!czyKorekta)
            {
                jpkNaglowek.CelZlozenia.Value = 1;
            }
            else
            {
                jpkNaglowek.CelZlozenia.Value = 2;
            }
            XFirmaCechy firmaCechy = null;
            XSlUS us = null;

            // The active company record for okres.okresO supplies opisFirmy2, which is used as the
            // key of the tax office record.
            firmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firmaCechy != null)
            {
                us = XSlUS.DajObiekt(firmaCechy.opisFirmy2);
            }
            // When the company record is missing, the office lookup is skipped and stays null.
            // Both messages are then added, one for the company and one for the office.
            if (firmaCechy == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }

            if (us == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych o urzędzie skarbowym w tabeli XFirmaCechy");
            }

            if (us != null)
            {
                TKodUS kodUs;
                // The enum member names are the office code prefixed with Item, and the lookup
                // ignores case. For example, kodEUS "1234" becomes "Item1234". A code with no
                // matching member leaves KodUrzedu at its default and adds a message.
                if (Enum.TryParse<TKodUS>("Item" + us.kodEUS, true, out kodUs))
                {
                    jpkNaglowek.KodUrzedu = kodUs;
                }
                else
                {
                    bledyIUwagi.Add("Błędny kod urzędu skarbowego: \"" + us.kodEUS + "\" dla urzędu firmy: \"" + us.nazwaSkr + "\"");
                }
            }

            return jpkNaglowek;
        }


        /// <summary>
        /// Reads the active company record again and builds one of two subject types depending on
        /// syFormyPraw. For both types, a missing name part or NIP only adds a message and leaves
        /// that property unset. Only the first e-mail and first phone entry are used. A missing
        /// e-mail is reported, while a missing phone is not.
        /// </summary>
        private JPKPodmiot1 Podmiot1(List<string> bledyIUwagi)
        {
            JPKPodmiot1 podmiot1 = new JPKPodmiot1();

            var firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (firma == null)
            {
                bledyIUwagi.Add("Nie odnaleziono danych firmy w tabeli XFirmaCechy");
            }
            else
            {
                var dsMaile = new DSXMedia();
                XMedia.DajMaileSySlowSyKlucz(firma.sySlow, firma.syPodm, dsMaile);
                var dsTelefony = new DSXMedia();
                XMedia.DajTelefonySySlowSyKlucz(firma.sySlow, firma.syPodm, dsTelefony);

                // Any form symbol other than "F" takes the non-natural-person branch, which needs
                // a full name and NIP. "F" takes the branch that needs a first name, surname and
                // birth date.
                if (firma.syFormyPraw != "F")
                {
                    // The full name joins naFirmy1 to naFirmy4 with spaces and stops at the first
                    // blank part. For example, "A", "B", "", "C" give "A B".
                    string pelnaNazwaFirmy = DajNazwePelnaFirmy(firma.naFirmy1, firma.naFirmy2, firma.naFirmy3, firma.naFirmy4);
                    if (string.IsNullOrEmpty(pelnaNazwaFirmy))
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwy pełnej firmy");
                    }

                    string nip;
                    if (!string.IsNullOrWhiteSpace(firma.nIP))
                    {
                        // Dashes and spaces are removed. For example, "123-456-78 90" becomes
                        // "1234567890". No other characters are stripped.
                        nip = firma.nIP.Replace("-", "").Replace(" ", "");
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nip = string.Empty;
                    }

                    // The subject object is attached before its fields are filled, so it is
                    // present in the file even when the name or NIP is missing.
                    var podmiotPodatnikaNiebedacegoOsobaFizyczna = new TPodmiotDowolnyBezAdresuOsobaNiefizyczna();
                    podmiot1.Item = podmiotPodatnikaNiebedacegoOsobaFizyczna;

                    if (!string.IsNullOrEmpty(pelnaNazwaFirmy))
                    {
                        podmiotPodatnikaNiebedacegoOsobaFizyczna.PelnaNazwa = pelnaNazwaFirmy;
                    }

                    if (!string.IsNullOrEmpty(nip))
                    {
                        podmiotPodatnikaNiebedacegoOsobaFizyczna.NIP = nip;
                    }
                    if (dsMaile.XMedia.Count > 0)
                    {
                        podmiotPodatnikaNiebedacegoOsobaFizyczna.Email = dsMaile.XMedia[0].Zawartosc;
                    }
                    else
                    {
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    }
                    if (dsTelefony.XMedia.Count > 0)
                    {
                        podmiotPodatnikaNiebedacegoOsobaFizyczna.Telefon = dsTelefony.XMedia[0].Zawartosc;
                    }
                }
                else
                {
                    var podmiotPodatnikaFizycznego = new TPodmiotDowolnyBezAdresuOsobaFizyczna();
                    podmiot1.Item = podmiotPodatnikaFizycznego;

                    string imiePierwsze;
                    // The first name comes from naFirmy3 and the surname from naFirmy4. Blank
                    // values are reported and left unset rather than written as empty strings.
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy3))
                    {
                        imiePierwsze = firma.naFirmy3;
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono imienia");
                        imiePierwsze = string.Empty;
                    }

                    string nazwisko;
                    if (!string.IsNullOrWhiteSpace(firma.naFirmy4))
                    {
                        nazwisko = firma.naFirmy4;
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono nazwiska");
                        nazwisko = string.Empty;
                    }

                    DateTime? dataUrodzenia;
                    // A year of 1900 or earlier, or a null date, is treated as an empty date.
                    if (firma.dataRozpDzial.HasValue && firma.dataRozpDzial.Value.Year > 1900)
                    {
                        dataUrodzenia = firma.dataRozpDzial.Value; // dataRozpDzialalnosci - używamy pola innego niż w ver 1

                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełniono daty urodzenia");
                        dataUrodzenia = null;
                    }

                    string nip;
                    if (!string.IsNullOrWhiteSpace(firma.nIP))
                    {
                        nip = firma.nIP.Replace("-", "").Replace(" ", "");
                    }
                    else
                    {
                        bledyIUwagi.Add("W danych firmy nie wypełnionio numeru NIP");
                        nip = string.Empty;
                    }

                    if (!string.IsNullOrWhiteSpace(nazwisko))
                    {
                        podmiotPodatnikaFizycznego.Nazwisko = nazwisko;
                    }
                    if (!string.IsNullOrWhiteSpace(imiePierwsze))
                    {
                        podmiotPodatnikaFizycznego.ImiePierwsze = imiePierwsze;
                    }
                    if (dataUrodzenia.HasValue)
                    {
                        podmiotPodatnikaFizycznego.DataUrodzenia = dataUrodzenia.Value;
                    }
                    if (!string.IsNullOrWhiteSpace(nip))
                    {
                        podmiotPodatnikaFizycznego.NIP = nip;
                    }
                    if (dsMaile.XMedia.Count > 0)
                    {
                        podmiotPodatnikaFizycznego.Email = dsMaile.XMedia[0].Zawartosc;
                    }
                    else
                    {
                        bledyIUwagi.Add("Nie wypełniono adresu e-mail w danych własnych firmy. Proszę o wypełnienie adresu w opcji dane firmy - zakładka dane kontatowe");
                    }
                    if (dsTelefony.XMedia.Count > 0)
                    {
                        podmiotPodatnikaFizycznego.Telefon = dsTelefony.XMedia[0].Zawartosc;
                    }
                }
            }

            return podmiot1;
        }

        /// <summary>
        /// Builds the declaration block for the quarter. rokKwartalVat7K.Value throws if the
        /// quarter is missing, but TworzFormularz calls this only when czyVat7K is true, and the
        /// constructor then requires a quarter. Pouczenia is always set to 1.
        /// </summary>
        private JPKDeklaracja Deklaracja(List<string> bledyIUwagi)
        {
            JPKDeklaracja deklaracja = new JPKDeklaracja();

            deklaracja.Naglowek = new JPKDeklaracjaNaglowek();
            deklaracja.Naglowek.KodFormularzaDekl = new JPKDeklaracjaNaglowekKodFormularzaDekl();
            deklaracja.Naglowek.WariantFormularzaDekl = (sbyte)NumerWariantuDeklaracjiVAT7K;
            deklaracja.Naglowek.Kwartal = (sbyte)rokKwartalVat7K.Value.Kwartal;

            deklaracja.Pouczenia = 1;
            deklaracja.PozycjeSzczegolowe = DeklaracjaPozycjeSzczegolowe(bledyIUwagi);

            return deklaracja;
        }

        /// <summary>
        /// Loads the form's field definitions, builds VAT summary sums for the quarter from one
        /// summary template, and writes each definition's summary value, rounded to a whole number,
        /// into its P_n field. ObliczSumyDeklaracji then derives the totals. With zero templates or
        /// more than one, it returns the object with its constructor defaults and skips
        /// ObliczSumyDeklaracji.
        /// </summary>
        private JPKDeklaracjaPozycjeSzczegolowe DeklaracjaPozycjeSzczegolowe(List<string> bledyIUwagi)
        {
            var pozycjeSzczegolowe = new JPKDeklaracjaPozycjeSzczegolowe(); // tworzy z domyślnymi wartościami z generatora!

            if (czyKorekta && !string.IsNullOrWhiteSpace(uzasadnienieKorekty))
            {
                pozycjeSzczegolowe.P_ORDZU = uzasadnienieKorekty;
            }

            DataSet defPoz = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, defPoz);
            // The definitions are read from the first table of the dataset filled for the form's
            // symbol, year and number within okres.okresO.
            var definicjaPol = ( defPoz.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row))).ToArray();

            FKVatSumyWzorzec[] uzyteWzorceSumZbiorVAT = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            // Exactly one template is needed because every definition is resolved against a single
            // set of summary sums. Two definitions pointing at different templates, or at one
            // template with a different year or month, count as two.
            if (uzyteWzorceSumZbiorVAT.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza. Proszę uzupełnić definicję pól.");
                return pozycjeSzczegolowe; // tworzy z domyślnymi wartościami z generatora!
            }
            else if (uzyteWzorceSumZbiorVAT.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return pozycjeSzczegolowe; // tworzy z domyślnymi wartościami z generatora!
            }
            var uzyteWzorceSumyZbiorczeVAT = uzyteWzorceSumZbiorVAT[0];

            DSSumyZbiorczeVATWybor dsWybor = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlZR = new CntrlZarzadzanieRaportami(upr, okres);
            // dsWybor holds the saved rate selections that definitions with lpSumyWgStawek use to
            // choose a summary row by its set of rates.
            cntrlZR.DajVatSumyDSWybor(uzyteWzorceSumyZbiorczeVAT.okresO.Value, dsWybor);

            ParametrySumyZbiorczeVAT paramRap = new ParametrySumyZbiorczeVAT();
            paramRap.WzorzecSumyVAT = uzyteWzorceSumyZbiorczeVAT;
            paramRap.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            paramRap.OkresOkres = OkresVATOkresEnum.Kwartal;
            paramRap.OkresKwartal = rokKwartalVat7K;
            // Only documents in the two posted statuses are summed, so unposted documents never
            // reach the declaration.
            paramRap.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            paramRap.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();

            CntrlEwidencjaVAT cntrlEwidencjaVAT = new CntrlEwidencjaVAT(upr, okres);
            // The three calls must run in this order: the first loads the source data, the second
            // creates the value columns for the parameters, and the third fills those columns from
            // the data. The last flag is false here and true in Ewidencja.
            cntrlEwidencjaVAT.DajDaneSumyZbiorczeVAT(paramRap, dsEwidencjaVAT);
            cntrlEwidencjaVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(paramRap, dsSumyZbiorczeVAT);
            cntrlEwidencjaVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(paramRap, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, false);

            PrzedzialCzasu przedzialOkresu = new PrzedzialCzasu(okres.dataOd, okres.dataDo);
            PrzedzialCzasu przedzialOkresuPracy = rokKwartalVat7K.Value.JakoPrzedzialCzasu();
            // The quarter is cut to the part that falls within okres.dataOd to okres.dataDo. For
            // example, if the working period covers the whole year, quarter 2 stays its full three
            // months. If the working period starts in the middle of the quarter, only the later
            // part is used.
            PrzedzialCzasu przedzial = przedzialOkresu.CzescWspolna(przedzialOkresuPracy);

            foreach (var defPola in definicjaPol)
            {
                // TypWartosciPozDefEnumParser.Parse is not guarded here. An unparsable type
                // throws, which makes TworzFormularz end the whole build, whereas
                // DajUzyteWzorceSumZbiorczychWPozycjach ignores such values.
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza) // typWartosci 0 - sumy zbiorczej dla okresu miarodajnego (pełnego miesiąca, pełnego kwartału itd.)
                {
                    // Definitions lacking a year, month, template or sum symbol are skipped
                    // without a message.
                    if (defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                    {
                        DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                        if (!defPola.lpSumyWgStawek.HasValue)
                        {
                            // Without a rate selection, the row is found by its full key with
                            // presentation number 0.
                            wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                                (short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                        }
                        else
                        {
                            // sumy wg stawek , odszukaj wybrane stawki ze sumy
                            var sumaWarunek1 = dsWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                                (short)defPola.okresO, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                            // A missing rate selection is reported and only this definition is
                            // skipped; the loop continues with the next one.
                            if (sumaWarunek1 == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                            // Picks the first summary row for the same key whose rate tokens are
                            // all among the selected tokens, checked by comparing the intersection
                            // count with the row's token count. With the selection "x|y|z", a row
                            // "x|y" matches (2 of 2), while "x|w" does not (1 of 2). Intersect
                            // removes duplicates, so a row "x|x" gives 1 of 2 and never matches.
                            var stawkiVat = sumaWarunek1.WybraneStawkiVat.Split('|');

                            wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy
                                .Where(
                                    sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value
                                        && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !string.IsNullOrEmpty(sumaRow.CustPozVat))
                                .Select(sumaRow => new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                                .Where(a => a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length)
                                .Select(a => a.sumaRow).FirstOrDefault();

                        }

                        if (wartoscSumyZbiorczej != null)
                        {
                            RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                            // Netto, Vat and Brutto map to the dataset's column names. Any other
                            // kind gives null, which is then passed on to the column lookup.
                            string nzKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                            DataColumn kolWartosciSumyZbiorczej = cntrlEwidencjaVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, przedzial, nzKolumnySumyZbiorczej);

                            if (kolWartosciSumyZbiorczej != null)
                            {
                                decimal wartoscPola = (decimal)wartoscSumyZbiorczej[kolWartosciSumyZbiorczej];
                                // Rounded to whole units away from zero. For example, 1234.50
                                // becomes 1235 and -0.5 becomes -1.
                                wartoscPola = Math.Round(wartoscPola, 0, MidpointRounding.AwayFromZero);

                                int numerPolaInt;
                                // Definition numbers that do not parse as integers are reported
                                // and skipped here. Ewidencja, by contrast, uses Int32.Parse and
                                // throws on them.
                                if (int.TryParse(defPola.numerPola, out numerPolaInt))
                                {
                                    UstawWartoscPola(pozycjeSzczegolowe, numerPolaInt, wartoscPola, bledyIUwagi);
                                }
                                else
                                {
                                    bledyIUwagi.Add("Nie udało się zinterpretować numeru pola jako liczby dla pola: " + defPola.numerPola + " - " + defPola.opisPola);
                                }
                            }
                            else
                            {
                                bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() + 
                                    " i rodzaju wartości: " + rodzajWartosci.ToString());
                            }
                        }
                    }
                }
            }
            
            // Runs after all definitions are applied, because the derived totals read fields that
            // the loop above has filled.
            ObliczSumyDeklaracji(pozycjeSzczegolowe);

            return pozycjeSzczegolowe;
        }

        /// <summary>
        /// Recomputes the derived totals from the P_n fields. Missing fields count as 0, and values
        /// are written back as whole-number strings. P_37 and P_38 are sums. P_49 and P_50 are each
        /// capped between 0 and the amount still remaining, and P_51 is what is left. P_53 is the
        /// surplus when P_48 covers P_38, P_54 is capped at P_53, and P_62 is P_53 minus P_54.
        /// Fields already within range keep their original strings.
        /// </summary>
        private void ObliczSumyDeklaracji(JPKDeklaracjaPozycjeSzczegolowe pozycjeSzczegolowe)
        {
            if (pozycjeSzczegolowe == null)
                return;

            var P_10 = pozycjeSzczegolowe.P_10 != null ? decimal.Parse(pozycjeSzczegolowe.P_10) : 0;
            var P_11 = pozycjeSzczegolowe.P_11 != null ? decimal.Parse(pozycjeSzczegolowe.P_11) : 0;
            var P_12 = pozycjeSzczegolowe.P_12 != null ? decimal.Parse(pozycjeSzczegolowe.P_12) : 0;
            var P_13 = pozycjeSzczegolowe.P_13 != null ? decimal.Parse(pozycjeSzczegolowe.P_13) : 0;
            var P_14 = pozycjeSzczegolowe.P_14 != null ? decimal.Parse(pozycjeSzczegolowe.P_14) : 0;
            var P_15 = pozycjeSzczegolowe.P_15 != null ? decimal.Parse(pozycjeSzczegolowe.P_15) : 0;
            var P_16 = pozycjeSzczegolowe.P_16 != null ? decimal.Parse(pozycjeSzczegolowe.P_16) : 0;
            var P_17 = pozycjeSzczegolowe.P_17 != null ? decimal.Parse(pozycjeSzczegolowe.P_17) : 0;
            var P_18 = pozycjeSzczegolowe.P_18 != null ? decimal.Parse(pozycjeSzczegolowe.P_18) : 0;
            var P_19 = pozycjeSzczegolowe.P_19 != null ? decimal.Parse(pozycjeSzczegolowe.P_19) : 0;
            var P_20 = pozycjeSzczegolowe.P_20 != null ? decimal.Parse(pozycjeSzczegolowe.P_20) : 0;
            var P_21 = pozycjeSzczegolowe.P_21 != null ? decimal.Parse(pozycjeSzczegolowe.P_21) : 0;
            var P_22 = pozycjeSzczegolowe.P_22 != null ? decimal.Parse(pozycjeSzczegolowe.P_22) : 0;
            var P_23 = pozycjeSzczegolowe.P_23 != null ? decimal.Parse(pozycjeSzczegolowe.P_23) : 0;
            var P_24 = pozycjeSzczegolowe.P_24 != null ? decimal.Parse(pozycjeSzczegolowe.P_24) : 0;
            var P_25 = pozycjeSzczegolowe.P_25 != null ? decimal.Parse(pozycjeSzczegolowe.P_25) : 0;
            var P_26 = pozycjeSzczegolowe.P_26 != null ? decimal.Parse(pozycjeSzczegolowe.P_26) : 0;
            var P_27 = pozycjeSzczegolowe.P_27 != null ? decimal.Parse(pozycjeSzczegolowe.P_27) : 0;
            var P_28 = pozycjeSzczegolowe.P_28 != null ? decimal.Parse(pozycjeSzczegolowe.P_28) : 0;
            var P_29 = pozycjeSzczegolowe.P_29 != null ? decimal.Parse(pozycjeSzczegolowe.P_29) : 0;
            var P_30 = pozycjeSzczegolowe.P_30 != null ? decimal.Parse(pozycjeSzczegolowe.P_30) : 0;
            var P_31 = pozycjeSzczegolowe.P_31 != null ? decimal.Parse(pozycjeSzczegolowe.P_31) : 0;
            var P_32 = pozycjeSzczegolowe.P_32 != null ? decimal.Parse(pozycjeSzczegolowe.P_32) : 0;
            var P_33 = pozycjeSzczegolowe.P_33 != null ? decimal.Parse(pozycjeSzczegolowe.P_33) : 0;
            var P_34 = pozycjeSzczegolowe.P_34 != null ? decimal.Parse(pozycjeSzczegolowe.P_34) : 0;
            var P_35 = pozycjeSzczegolowe.P_35 != null ? decimal.Parse(pozycjeSzczegolowe.P_35) : 0;
            var P_36 = pozycjeSzczegolowe.P_36 != null ? decimal.Parse(pozycjeSzczegolowe.P_36) : 0;
            var P_360 = pozycjeSzczegolowe.P_360 != null ? decimal.Parse(pozycjeSzczegolowe.P_360, CultureInfo.InvariantCulture) : 0;

            var P_39 = pozycjeSzczegolowe.P_39 != null ? decimal.Parse(pozycjeSzczegolowe.P_39) : 0;
            var P_41 = pozycjeSzczegolowe.P_41 != null ? decimal.Parse(pozycjeSzczegolowe.P_41) : 0;
            var P_42 = pozycjeSzczegolowe.P_42 != null ? decimal.Parse(pozycjeSzczegolowe.P_42) : 0;
            var P_43 = pozycjeSzczegolowe.P_43 != null ? decimal.Parse(pozycjeSzczegolowe.P_43) : 0;
            var P_44 = pozycjeSzczegolowe.P_44 != null ? decimal.Parse(pozycjeSzczegolowe.P_44) : 0;
            var P_45 = pozycjeSzczegolowe.P_45 != null ? decimal.Parse(pozycjeSzczegolowe.P_45) : 0;
            var P_46 = pozycjeSzczegolowe.P_46 != null ? decimal.Parse(pozycjeSzczegolowe.P_46) : 0;
            var P_47 = pozycjeSzczegolowe.P_47 != null ? decimal.Parse(pozycjeSzczegolowe.P_47) : 0;

            var P_49 = pozycjeSzczegolowe.P_49 != null ? decimal.Parse(pozycjeSzczegolowe.P_49) : 0;
            var P_50 = pozycjeSzczegolowe.P_50 != null ? decimal.Parse(pozycjeSzczegolowe.P_50) : 0;

            var P_52 = pozycjeSzczegolowe.P_52 != null ? decimal.Parse(pozycjeSzczegolowe.P_52) : 0;

            var P_54 = pozycjeSzczegolowe.P_54 != null ? decimal.Parse(pozycjeSzczegolowe.P_54) : 0;

            // P_38 adds its fields and then subtracts P_35, P_36 and P_360. A large P_35 can
            // therefore make P_38 negative, and the later steps compare against that signed value.
            var P_37 = P_10 + P_11 + P_13 + P_15 + P_17 + P_19 + P_21 + P_22 + P_23 + P_25 + P_27 + P_29 + P_31;
            pozycjeSzczegolowe.P_37 = ((int)P_37).ToString();
            var P_38 = P_16 + P_18 + P_20 + P_24 + P_26 + P_28 + P_30 + P_32 + P_33 + P_34 - P_35 - P_36 - P_360;
            pozycjeSzczegolowe.P_38 = ((int)P_38).ToString();

            decimal P_48 = 0;
            // P_48 is written only when at least one of its input fields is present. Otherwise it
            // stays unset and counts as 0 below.
            if (pozycjeSzczegolowe.P_39 != null || pozycjeSzczegolowe.P_41 != null || pozycjeSzczegolowe.P_43 != null || pozycjeSzczegolowe.P_44 != null || pozycjeSzczegolowe.P_45 != null || pozycjeSzczegolowe.P_46 != null || pozycjeSzczegolowe.P_47 != null)
            {
                P_48 = P_39 + P_41 + P_43 + P_44 + P_45 + P_46 + P_47;
                pozycjeSzczegolowe.P_48 = ((int)P_48).ToString();
            }

            // Worked example: P_38 = 1000, P_48 = 300 and P_49 = 900 give a remainder of 700, so
            // P_49 is lowered to 700. P_50 then has 0 left and becomes 0, and P_51 = max(1000 -
            // 300 - 700 - 0, 0) = 0.
            if (P_38 - P_48 <= 0)
            {
                P_49 = 0;
                pozycjeSzczegolowe.P_49 = ((int)P_49).ToString();
            }
            else if (P_49 > (P_38 - P_48))
            {
                P_49 = (P_38 - P_48);
                pozycjeSzczegolowe.P_49 = ((int)P_49).ToString();
            }

            if ((P_38 - P_48 - P_49) <= 0)
            {
                P_50 = 0;
                pozycjeSzczegolowe.P_50 = ((int)P_50).ToString();
            }
            else if (P_50 > (P_38 - P_48 - P_49))
            {
                P_50 = (P_38 - P_48 - P_49);
                pozycjeSzczegolowe.P_50 = ((int)P_50).ToString();
            }

            var P_51 = Math.Max((P_38 - P_48 - P_49 - P_50), 0);
            pozycjeSzczegolowe.P_51 = ((int)P_51).ToString();

            // P_52 is kept only when P_48 covers P_38 and P_52 is not negative. Otherwise it is
            // removed from the file by setting it to null, not to "0".
            if ((P_38 - P_48) > 0 || P_52 < 0)
            {
                P_52 = 0;
                pozycjeSzczegolowe.P_52 = null;
            }

            // Worked example: P_38 = 200, P_48 = 500 and P_52 = 100 give P_53 = 300 + 100 = 400.
            // When P_38 exceeds P_48, P_53 is written as "0".
            decimal P_53 = 0;
            if (P_48 - P_38 >= 0)
            {
                P_53 = P_48 - P_38 + P_52;
            }
            pozycjeSzczegolowe.P_53 = ((int)P_53).ToString();

            // A positive P_54 is capped at P_53. For example, P_54 = 1000 with P_53 = 400 becomes
            // 400. When P_53 is not positive, P_54 is removed.
            if (P_53 > 0)
            {
                if (P_54 > 0)
                {
                    P_54 = Math.Min(P_54, P_53);
                    pozycjeSzczegolowe.P_54 = ((int)P_54).ToString();
                }
            }
            else
            {
                P_54 = 0;
                pozycjeSzczegolowe.P_54 = null;
            }

            // Any remaining positive P_54 turns on the P_56 choice element with value 1. Nothing
            // here clears an existing choice when P_54 is 0.
            if (P_54 > 0)
            {
                pozycjeSzczegolowe.ItemElementName = ItemChoiceType.P_56;
                pozycjeSzczegolowe.ItemSpecified = true;
                pozycjeSzczegolowe.Item = 1;
            }

            decimal P_62 = 0;
            // P_53 is always written above, so this branch computes P_62 = P_53 - P_54. With P_53
            // = 400 and P_54 = 400 the result is "0".
            if (pozycjeSzczegolowe.P_53 != null || pozycjeSzczegolowe.P_54 != null)
            {
                P_62 = P_53 - P_54;
                pozycjeSzczegolowe.P_62 = ((int)P_62).ToString();
            }
            else
            {
                pozycjeSzczegolowe.P_62 = "0";
            }

            return;
        }

        /// <summary>
        /// Writes a declaration field through reflection. For example, field 19 with value 1234
        /// sets P_19 to "1234" and sets P_19Specified to true if such a property exists. The value
        /// is cast to int, which drops any fraction; the callers pass values already rounded. A
        /// missing P_n property is reported without setting anything. A failed assignment is
        /// reported, and the Specified flag is still attempted.
        /// </summary>
        private void UstawWartoscPola(JPKDeklaracjaPozycjeSzczegolowe poz, int numerPolaInt, decimal wartosc, List<string> bledyIUwagi)
        {
            var pozWartosc = "P_" + numerPolaInt.ToString();
            var pozSpecified = pozWartosc + "Specified";
            var propertyWartosc = poz.GetType().GetProperty(pozWartosc);
            var propertySpecified = poz.GetType().GetProperty(pozSpecified);

            if( propertyWartosc == null)
            {
                bledyIUwagi.Add("Nie można odnaleźć wartości w pliku XML dla pola: " + numerPolaInt.ToString());
                return;
            }
            try
            {
                propertyWartosc.SetValue(poz, ((int)wartosc).ToString(CultureInfo.InvariantCulture), null);
            }
            catch( Exception e)
            {
                bledyIUwagi.Add("Nie można przypisać wartości: " + wartosc.ToString() + " do pola: " + numerPolaInt.ToString() + "; błąd: " + e.Message);
            }
            if( propertySpecified != null)
            {
                try
                {
                    propertySpecified.SetValue(poz, true, null);
                }
                catch(Exception e)
                {
                    bledyIUwagi.Add("Nie można ustawić informacji o istnieniu wartości pola dla pola: " + numerPolaInt.ToString() + "; błąd: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds the sales and purchase records for one month (czyZaKwartal false) or for the
        /// quarter cut to the working period (true). It resolves summary rows the same way
        /// DeklaracjaPozycjeSzczegolowe does. Each definition's number becomes a K column: 10 to 36
        /// go to sales rows and other positive numbers go to purchase rows. Afterwards, all-zero
        /// rows are removed, the remaining rows are renumbered, and the control sections with row
        /// counts and VAT totals are filled.
        /// </summary>
        private JPKEwidencja Ewidencja(bool czyZaKwartal, List<string> bledyIUwagi)
        {
            JPKEwidencja ewidencja = new JPKEwidencja();

            var sprzedaze = new List<JPKSprzedazIdDanych>();
            var zakupy = new List<JPKZakupIdDanych>();

            DataSet defPoz = new DataSet();
            FKFormularzePodatkowePozDef.DajWszystkoDlaFormularzaOkresO(okres.okresO, formularzJpkVat.symbDeklaracji, formularzJpkVat.rok.Value, formularzJpkVat.numerWzoru.Value, defPoz);
            var definicjaPol = (defPoz.Tables[0].Rows.Cast<DataRow>().Select(row => FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row))).ToArray();

            FKVatSumyWzorzec[] uzyteWzorceSumZbiorVAT = DajUzyteWzorceSumZbiorczychWPozycjach(definicjaPol);
            if (uzyteWzorceSumZbiorVAT.Length == 0)
            {
                bledyIUwagi.Add("Brak definicji wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Proszę uzupełnić definicję pól.");
                return ewidencja;
            }
            else if (uzyteWzorceSumZbiorVAT.Length > 1)
            {
                bledyIUwagi.Add("Błędna definicja wartości dla pól formularza: " + CntrlFormularzePodatkowe.DajOpisFormularza(formularzJpkVat, false) + ". Definicja pól zawiera wartości sum zbiorczych z róznych wzorców. Proszę poprawić definicję pól.");
                return ewidencja;
            }
            var uzyteWzorceSumyZbiorczeVAT = uzyteWzorceSumZbiorVAT[0];

            DSSumyZbiorczeVATWybor dsWybor = new DSSumyZbiorczeVATWybor();
            CntrlZarzadzanieRaportami cntrlZR = new CntrlZarzadzanieRaportami(upr, okres);
            cntrlZR.DajVatSumyDSWybor(uzyteWzorceSumyZbiorczeVAT.okresO.Value, dsWybor);

            ParametrySumyZbiorczeVAT paramRap = new ParametrySumyZbiorczeVAT();
            paramRap.WzorzecSumyVAT = uzyteWzorceSumyZbiorczeVAT;
            paramRap.OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy;
            if( ! czyZaKwartal)
            {
                // Month mode sets both the start and end month to rokMiesiac, so the summary
                // covers exactly that one month.
                paramRap.OkresOkres = OkresVATOkresEnum.Miesiac;
                paramRap.OkresMiesiacOd = rokMiesiac;
                paramRap.OkresMiesiacDo = rokMiesiac;
            }
            else
            {
                paramRap.OkresOkres = OkresVATOkresEnum.Kwartal;
                paramRap.OkresKwartal = rokKwartalVat7K;
            }
            paramRap.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
            paramRap.WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie;

            DSEwidencjaVAT dsEwidencjaVAT = new DSEwidencjaVAT();
            DSSumyZbiorczeVAT dsSumyZbiorczeVAT = new DSSumyZbiorczeVAT();

            CntrlEwidencjaVAT cntrlEwidencjaVAT = new CntrlEwidencjaVAT(upr, okres);
            cntrlEwidencjaVAT.DajDaneSumyZbiorczeVAT(paramRap, dsEwidencjaVAT);
            cntrlEwidencjaVAT.UtworzKolumnyWartosciSumyZbiorczeVAT(paramRap, dsSumyZbiorczeVAT);
            cntrlEwidencjaVAT.OdswiezWartosciZDanychSumyZbiorczeVAT(paramRap, dsEwidencjaVAT, dsSumyZbiorczeVAT, true, true);

            // P_60 and P_66 collect only contributions whose value kind is Vat. They become
            // PodatekNalezny and PodatekNaliczony in the control sections.
            decimal P_60 = 0;
            decimal P_66 = 0;

            PrzedzialCzasu przedzial;
            if( ! czyZaKwartal)
            {
                // For a month, the value column is looked up over the full calendar month with no
                // clipping to the working period.
                przedzial = rokMiesiac.JakoPrzedzialCzasu();
            }
            else
            {
                // od 2021 VAT ma za podstawę daty wykonania czynności z fomularza JPK VAT jeżeli jest z przedziału od - do 
                PrzedzialCzasu przedzialOkresu = new PrzedzialCzasu(okres.dataOd, okres.dataDo);
                RokKwartal przedzialOkresuPracy = rokKwartalVat7K.Value;
                PrzedzialCzasu przedzialKwartalu = przedzialOkresuPracy.JakoPrzedzialCzasu();

                przedzial = przedzialOkresu.CzescWspolna(przedzialKwartalu);
            }

            foreach( var defPola in definicjaPol)
            {
                if (TypWartosciPozDefEnumParser.Parse(defPola.typWartosci.ToString()) == TypWartosciPozDefEnum.SumaZbiorcza) // typWartosci 0 - sumy zbiorczej dla okresu miarodajnego (pełnego miesiąca, pełnego kwartału itd.)
                {
                    if (defPola.rokObOd.HasValue && defPola.mcObOd.HasValue && !string.IsNullOrEmpty(defPola.wzorzecSumyVat) && !string.IsNullOrEmpty(defPola.sySumyVat))
                    {
                        DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej = null;
                        if (!defPola.lpSumyWgStawek.HasValue)
                        {
                            wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(
                                (short)defPola.okresO.Value, 0, defPola.sySumyVat, defPola.wzorzecSumyVat, (short)defPola.mcObOd.Value, (short)defPola.rokObOd.Value);
                        }
                        else
                        {
                            // sumy wg stawek , odszukaj wybrane stawki ze sumy
                            var sumaWarunek1 = dsWybor.FKRejVatSumyStawki.FindByOkresORokObOdMcObOdWzorzecSumyVatSySumyVatLpSumyWgStawek(
                                (short)defPola.okresO, (short)defPola.rokObOd.Value, (short)defPola.mcObOd.Value, defPola.wzorzecSumyVat, defPola.sySumyVat, (short)defPola.lpSumyWgStawek.Value);
                            if (sumaWarunek1 == null) { bledyIUwagi.Add("Nie odnaleziono wybranych stawek VAT dla pola: " + defPola.numerPola + " - " + defPola.opisPola); continue; }
                            var stawkiVat = sumaWarunek1.WybraneStawkiVat.Split('|');

                            wartoscSumyZbiorczej = dsSumyZbiorczeVAT.FKVatSumy
                                .Where(
                                    sumaRow => sumaRow.OkresO == defPola.okresO.Value && sumaRow.RokObOd == defPola.rokObOd.Value && sumaRow.McObOd == defPola.mcObOd.Value
                                        && sumaRow.WzorzecSumyVat == defPola.wzorzecSumyVat && sumaRow.SySumyVat == defPola.sySumyVat && !string.IsNullOrEmpty(sumaRow.CustPozVat))
                                .Select(sumaRow => new { sumaRow = sumaRow, stawkiSumy = sumaRow.CustPozVat.Split('|') })
                                .Where(a => a.stawkiSumy.Intersect(stawkiVat).Count() == a.stawkiSumy.Length)
                                .Select(a => a.sumaRow).FirstOrDefault();

                        }
                        if (wartoscSumyZbiorczej != null)
                        {
                            // Int32.Parse throws FormatException on a non-numeric definition
                            // number. That ends the whole build through the catch in
                            // TworzFormularz.
                            var numerKolumnyJPK = WyznaczNumerKolumnyJPK(defPola.numerPola);
                            RdWartosciPozDefEnum rodzajWartosci = RdWartosciPozDefEnumParser.Parse(defPola.rdWartosci.ToString());
                            string nzKolumnySumyZbiorczej = DajSymbolNettoVatBruttoSumyZbiorcze(rodzajWartosci);
                            DataColumn kolWartosciSumyZbiorczej = cntrlEwidencjaVAT.DajKolumneZWartosciaSumyZbiorczej(dsSumyZbiorczeVAT, przedzial, nzKolumnySumyZbiorczej);

                            // Numbers of zero or below are skipped without a message, even when
                            // the summary row was found.
                            if( numerKolumnyJPK > 0)
                            {
                                if (kolWartosciSumyZbiorczej != null)
                                {
                                    // For example, field 19 adds to K_19 of the document's sales
                                    // row, and field 42 adds to K_42 of its purchase row.
                                    if (numerKolumnyJPK >= 10 && numerKolumnyJPK <= 36)
                                    {
                                        var kwotaVatSprzedazy = StworzWierszeSprzedazy(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolWartosciSumyZbiorczej.ColumnName, sprzedaze, bledyIUwagi);
                                        // Netto or Brutto contributions still update the row's K
                                        // column but are not counted in the VAT control total.
                                        if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                        {
                                            P_60 += kwotaVatSprzedazy;
                                        }
                                    }
                                    else
                                    {
                                        var kwotaVatZakupu = StworzWierszeZakupu(numerKolumnyJPK, wartoscSumyZbiorczej, dsSumyZbiorczeVAT, kolWartosciSumyZbiorczej.ColumnName, zakupy, bledyIUwagi);
                                        if (rodzajWartosci == RdWartosciPozDefEnum.Vat)
                                        {
                                            P_66 += kwotaVatZakupu;
                                        }
                                    }
                                }
                                else
                                {
                                    bledyIUwagi.Add("Nie udało się odnaleźć wartości sumy zbiorczej dla pola: " + defPola.numerPola + " - " + defPola.opisPola + " w okresie: " + rokMiesiac.ToString() +
                                    " i rodzaju wartości: " + rodzajWartosci.ToString());
                                }
                            }
                        }
                    }
                }
            }

            // Iterating from the end lets RemoveAt shift only entries already checked. A row is
            // removed when every K value it carries is zero or unset.
            for( int i = sprzedaze.Count - 1; i >= 0; i--)
            {
                if( CzyWierszZerowy(sprzedaze[i].SprzedazWiersz))
                {
                    sprzedaze.RemoveAt(i);
                }
            }
            for (int i = zakupy.Count - 1; i >= 0; i--)
            {
                if (CzyWierszZerowy(zakupy[i].ZakupWiersz))
                {
                    zakupy.RemoveAt(i);
                }
            }

            // Numbering is redone after removal. For example, rows created as 1, 2 and 3, with row
            // 2 removed, end up as 1 and 2, so the numbers stay consecutive.
            for (int i = 0; i < sprzedaze.Count; i++)
            {
                var wiersz = sprzedaze[i].SprzedazWiersz;
                wiersz.LpSprzedazy = (i + 1).ToString(CultureInfo.InvariantCulture);
            }
            for( int i = 0; i < zakupy.Count; i++)
            {
                var wiersz = zakupy[i].ZakupWiersz;
                wiersz.LpZakupu = (i + 1).ToString(CultureInfo.InvariantCulture);
            }

            if ( sprzedaze.Count > 0 )
            {
                ewidencja.SprzedazWiersz = sprzedaze.Select(s => s.SprzedazWiersz).ToArray();
                ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = ewidencja.SprzedazWiersz.Length.ToString(CultureInfo.InvariantCulture);
                ewidencja.SprzedazCtrl.PodatekNalezny = P_60; 
            }
            else
            {
                ewidencja.SprzedazCtrl = new JPKEwidencjaSprzedazCtrl();
                ewidencja.SprzedazCtrl.LiczbaWierszySprzedazy = "0";
                ewidencja.SprzedazCtrl.PodatekNalezny = 0;
            }

            if (zakupy.Count > 0)
            {
                ewidencja.ZakupWiersz = zakupy.Select(z => z.ZakupWiersz).ToArray();
                ewidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
                ewidencja.ZakupCtrl.LiczbaWierszyZakupow = ewidencja.ZakupWiersz.Length.ToString(CultureInfo.InvariantCulture);
                ewidencja.ZakupCtrl.PodatekNaliczony = P_66;
            }
            else
            {
                ewidencja.ZakupCtrl = new JPKEwidencjaZakupCtrl();
                ewidencja.ZakupCtrl.LiczbaWierszyZakupow = "0";
                ewidencja.ZakupCtrl.PodatekNaliczony = 0;
            }


            return ewidencja;
        }

        /// <summary>
        /// For each source record behind the given summary row and value column, finds or creates
        /// one sales row per document key (period, year, month, voucher number and document
        /// number). A document feeding several columns therefore ends up in a single row. A new row
        /// takes its dates, number, type, KSeF data and counterparty from the document. Each record
        /// then adds its WartoscDoSumy to K_n and re-applies the document's markers. It returns the
        /// sum of all contributions, whatever the value kind.
        /// </summary>
        private decimal StworzWierszeSprzedazy(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze,
            string nzKolumnySumyZbiorczej, List<JPKSprzedazIdDanych> sprzedaze, List<string> bledyIUwagi)
        {
            decimal wartoscVAT = 0;
            foreach (var zrodloDanych in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                var dokument = zrodloDanych.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                // A linear search over the rows built so far. Matching uses KluczDokumentu.Equals,
                // so two contributions from the same document reuse one row across all definitions
                // of this pass.
                var sprzedazSlownikowa = sprzedaze.FirstOrDefault(s => kluczDok.Equals(s.KluczDokumentu));
                
                JPKEwidencjaSprzedazWiersz wiersz;
                if( sprzedazSlownikowa == null)
                {
                    wiersz = new JPKEwidencjaSprzedazWiersz();
                    sprzedazSlownikowa = new JPKSprzedazIdDanych();
                    sprzedaze.Add(sprzedazSlownikowa);
                    sprzedazSlownikowa.IdDanych = dokument.IdDanych;
                    sprzedazSlownikowa.KluczDokumentu = kluczDok;
                    sprzedazSlownikowa.SprzedazWiersz = wiersz; // do sprzedaźy dodawany tylko ten KOŃCOWY obiekt - na tym się będzie dalej operować - dodawać pola K_n, dodawać wartości itd.

                    // This number is provisional; Ewidencja renumbers every row after zero rows
                    // are removed.
                    wiersz.LpSprzedazy = sprzedaze.Count.ToString(CultureInfo.InvariantCulture);
                    wiersz.DataWystawienia = dokument.DokDtWys;
                    // The sale date is written only when it exists and differs from the issue
                    // date; otherwise only the issue date is given.
                    if( ! dokument.IsDokDtSpNull() && dokument.DokDtSp != dokument.DokDtWys)
                    {
                        wiersz.DataSprzedazy = dokument.DokDtSp;
                        wiersz.DataSprzedazySpecified = true;
                    }
                    wiersz.DowodSprzedazy = dokument.DokNr;
                    TDowoduSprzedazy dowodSprzedazy;
                    // The document type is matched case-sensitively against TDowoduSprzedazy
                    // names. An unknown or blank value leaves the type unset without a message.
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse<TDowoduSprzedazy>(dokument.RodzajFaktury, out dowodSprzedazy))
                    {
                        wiersz.TypDokumentu = dowodSprzedazy;
                        wiersz.TypDokumentuSpecified = true;
                    }
                    // A KSeF number wins. Otherwise, a non-empty RodzajKsef that names a choice
                    // element, matched ignoring case, selects that element with value 1. A
                    // RodzajKsef that does not parse leaves the choice unset. With neither value
                    // present, the BFK element with value 1 is used.
                    if (!string.IsNullOrWhiteSpace(dokument.NrKsef))
                    {
                        wiersz.Item = dokument.NrKsef;
                        wiersz.ItemElementName = ItemChoiceType1.NrKSeF;
                    }
                    else if (!string.IsNullOrEmpty(dokument.RodzajKsef)) //np. OFF_15 itd
                    {
                        ItemChoiceType1 rodzajKsef;
                        if (Enum.TryParse<ItemChoiceType1>(dokument.RodzajKsef, true, out rodzajKsef))
                        {
                            wiersz.Item = (sbyte)1;
                            wiersz.ItemElementName = rodzajKsef;
                        }
                    }
                    else
                    {
                        wiersz.Item = (sbyte)1;
                        wiersz.ItemElementName = ItemChoiceType1.BFK;
                    }
                    // Counterparties marked "L" come from the XSlKth dictionary by SySlow and
                    // Analityka, with up to six name parts. All others come from the document's
                    // own counterparty record, with four parts.
                    if (dokument.JakKth == "L")
                    {
                        var kth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4, kth.NaKth5, kth.NaKth6);
                            string wartoscWRazieBrak = null;
                            // The fallback stays null when the legal form is missing or unknown.
                            // It becomes BrakNIP only for a known form whose OsobaPrawna flag is
                            // false.
                            if( ! kth.IsSyFormyPrawNull() && !string.IsNullOrEmpty( kth.SyFormyPraw) )
                            {
                                XInfra.Slowniki.XFormyPrawne.DSXFormyPrawne.XFormyPrawneRow formaPrawna = dsFormyPrawne.XFormyPrawne.FindBySyFormyPraw(kth.SyFormyPraw);
                                if (formaPrawna != null )  // jeżeli nie odnaleziono formy prawnej to zakładamy że wypełniono dostępne dane czyli nip lub nip ue
                                {
                                    if( ! formaPrawna.OsobaPrawna) //osoby fizyczne w większości nie posiadają NIPu i nie chcą podawać numeru PESEL
                                    {
                                        wartoscWRazieBrak = BrakNIP;
                                    }
                                }
                            }
                            // Any country symbol other than "PLN", upper-cased, is written as
                            // KodKrajuNadaniaTIN. A null symbol leaves it unset.
                            if( !kth.IsSyKrajNull() && kth.SyKraj.ToUpper() != "PLN" )
                            {
                                wiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            try
                            {
                                // Any exception from the number conversion is replaced by one
                                // naming the counterparty, and the original message is not kept.
                                // The new exception ends the whole build in TworzFormularz.
                                wiersz.NrKontrahenta = DajNumerNIP( PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.NIPUE, kth.IsSyKrajNull() ? null : kth.SyKraj, wartoscWRazieBrak);
                            }
                            catch
                            {
                                throw new Exception("Błędny numer NIP lub NIPUE kontrahenta: '" + wiersz.NazwaKontrahenta + "' o numerze " + dokument.SySlow + ":" + dokument.Analityka);
                            }
                            if (string.IsNullOrWhiteSpace(wiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            }
                            // A blank number after conversion is reported and replaced with
                            // BrakNIP, so the row never carries an empty counterparty number.
                            if (string.IsNullOrWhiteSpace(wiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                                wiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                    else
                    {
                        // The document-level record is found by the same five-part document key.
                        // When it is missing, the row is reported and keeps no name or number.
                        var kth = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wiersz.NazwaKontrahenta = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4);
                            if (!string.IsNullOrWhiteSpace(kth.SyKraj) && kth.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            /* do 31.03.2021 podawaliśmy wartość NIP slownika Kontrahenta dla klienta indywidualnego (analityka numerDowodu ale jako NIP wpisywano PESEL!) , a teraz będziemy podawać wartość BrakNIP
                             * zmiana dotyczy wygenerowanych deklaracji VAT i JPK od 01.10.2020
                             */
                            wiersz.NrKontrahenta = DajNumerNIP(PierwszaNiepusta(kth.NIP,kth.NIPKlucz), PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.SyKraj, BrakNIP);

                            if (string.IsNullOrWhiteSpace(wiersz.NazwaKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wiersz.NrKontrahenta))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                wiersz.NrKontrahenta = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    // A row already created for this document is reused, so its header fields are
                    // set only once, from the first contribution.
                    wiersz = sprzedazSlownikowa.SprzedazWiersz;
                }

                var pozK = "K_" + numerKolumnyJPK.ToString(); 
                var pozKSpecified = pozK + "Specified";
                var propertyWartosc = wiersz.GetType().GetProperty(pozK);
                var propertySpecified = wiersz.GetType().GetProperty(pozKSpecified);

                // Sales rows accumulate the document's share (WartoscDoSumy) into the row and the
                // returned VAT total, as purchase rows do. The cast assumes the
                // K_n property is a decimal, so a K_n of another type would throw here.
                var wartoscBiezaca = ((decimal)propertyWartosc.GetValue(wiersz, null)) + zrodloDanych.WartoscDoSumy;
                
                propertyWartosc.SetValue(wiersz, wartoscBiezaca, null);
                if (propertySpecified != null)
                {
                    propertySpecified.SetValue(wiersz, true, null);
                }
                // The returned sum adds every contribution. Ewidencja decides whether it counts
                // toward P_60.
                wartoscVAT += zrodloDanych.WartoscDoSumy;

                // The ZD marker from the OPIS_S group flags the row with KorektaPodstawyOpodt = 1,
                // which WyliczKolumnyDeklaracjiKorPodstOpodArt89aUst1 later selects. When a
                // payment term exists, its element is chosen by the sign of the row's running K_n
                // value after this contribution. For example, a value of -200 selects
                // TerminPlatnosci and 0 or more selects DataZaplaty, so the last contribution
                // decides.
                var lstZnaczniki = dsDokZnacznikiOpisSprzedaz.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp && z.ZnacznikiSymb == "ZD").Select(z => z.ZnacznikiSymb).ToArray();
                if (lstZnaczniki.Any())
                {
                    wiersz.KorektaPodstawyOpodt = 1;
                    wiersz.KorektaPodstawyOpodtSpecified = true;
                    if( ! dokument.IsDokTermZaplNull() )
                    {
                        wiersz.Item1Specified = true;
                        wiersz.Item1 = dokument.DokTermZapl;
                        if( wartoscBiezaca < 0 )
                        {
                            wiersz.Item1ElementName = Item1ChoiceType.TerminPlatnosci;
                        }
                        else
                        {
                            wiersz.Item1ElementName = Item1ChoiceType.DataZaplaty;
                        }
                    }
                }

                // GTU and sales procedure markers for the document are merged. Each symbol names a
                // property of the row that is set to 1, with its Specified flag set to true.
                // Because this runs for every contribution, a missing property is reported once
                // per contribution.
                var lstZnacznikiGtuProceduraSprzedaz = dsDokZnacznikiGTUSprzedaz.FKDokZnaczniki.Union(dsDokZnacznikiProcedurySprzedaz.FKDokZnaczniki).Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp).Select(z => z.ZnacznikiSymb).ToArray();
                foreach (var znacznikSymb in lstZnacznikiGtuProceduraSprzedaz) 
                {
                    var znacznikSymbOgolny = znacznikSymb;
                    // Two symbols are renamed to the longer property names of the row. All other
                    // symbols are used exactly as stored.
                    switch (znacznikSymb)
                    {
                        case "B_MPV_PROW":
                            znacznikSymbOgolny = "B_MPV_PROWIZJA";
                            break;
                        case "B_SPV_DOST":
                            znacznikSymbOgolny = "B_SPV_DOSTAWA";
                            break;
                    }

                    var pozZnSpecified = znacznikSymbOgolny + "Specified";
                    var propertyZnacznik = wiersz.GetType().GetProperty(znacznikSymbOgolny);
                    var propertyZnSpecified = wiersz.GetType().GetProperty(pozZnSpecified);

                    if (propertyZnacznik == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + znacznikSymbOgolny);
                        continue;
                    }

                    propertyZnacznik.SetValue(wiersz, (sbyte) 1, null);

                    if (propertyZnSpecified == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + znacznikSymbOgolny);
                        continue;
                    }

                    propertyZnSpecified.SetValue(wiersz, true, null);
                }
            }

            return wartoscVAT;
        }

        /// <summary>
        /// Works like StworzWierszeSprzedazy for purchase rows, with these differences. The
        /// purchase date is the issue date. The receipt date is written without its time part. The
        /// number conversion has no BrakNIP fallback, so BrakNIP is assigned only after a blank
        /// result. Only PROC_Z markers are applied, and no symbols are renamed. It returns the sum
        /// of all contributions.
        /// </summary>
        private decimal StworzWierszeZakupu(int numerKolumnyJPK, DSSumyZbiorczeVAT.FKVatSumyRow wartoscSumyZbiorczej, DSSumyZbiorczeVAT dsSumyZbiorcze,
            string nzKolumnySumyZbiorczej, List<JPKZakupIdDanych> zakupy, List<string> bledyIUwagi)
        {
            decimal wartoscVAT = 0;
            foreach (var zrodloDanych in dsSumyZbiorcze.ZrodlaDanych.Where(z => z.OkresO == wartoscSumyZbiorczej.OkresO && z.RokObOd == wartoscSumyZbiorczej.RokObOd && z.McObOd == wartoscSumyZbiorczej.McObOd && z.WzorzecSumyVat == wartoscSumyZbiorczej.WzorzecSumyVat && z.SySumyVat == wartoscSumyZbiorczej.SySumyVat && z.CustLpPrezentacji == wartoscSumyZbiorczej.CustLpPrezentacji && z.CustNazwaKolumnyWartosciDtFKVatSumy == nzKolumnySumyZbiorczej))
            {
                var dokument = zrodloDanych.DaneDokumentyRow;
                KluczDokumentu kluczDok = new KluczDokumentu(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                var zakupSlownikowy = zakupy.FirstOrDefault(z => kluczDok.Equals(z.KluczDokumentu));

                JPKEwidencjaZakupWiersz wiersz;
                if (zakupSlownikowy == null)
                {

                    wiersz = new JPKEwidencjaZakupWiersz();
                    zakupSlownikowy = new JPKZakupIdDanych();
                    zakupy.Add(zakupSlownikowy);
                    zakupSlownikowy.IdDanych = dokument.IdDanych;
                    zakupSlownikowy.KluczDokumentu = kluczDok;
                    // Later contributions from the same document find this row through its key and
                    // add to its K columns.
                    zakupSlownikowy.ZakupWiersz = wiersz; // kolejne wartości sumy zbiorczej mogą być w wielu miejscach dodawane do zakupu

                    wiersz.LpZakupu = zakupy.Count.ToString(CultureInfo.InvariantCulture);
                    wiersz.DowodZakupu = dokument.DokNr;
                    wiersz.DataZakupu = dokument.DokDtWys;
                    if (!dokument.IsDokDtWpNull())
                    {
                        wiersz.DataWplywu = dokument.DokDtWp.Date;
                        wiersz.DataWplywuSpecified = true;
                    }
                    TDowoduZakupu dowodZakupu; 
                    if (!string.IsNullOrWhiteSpace(dokument.RodzajFaktury) && Enum.TryParse<TDowoduZakupu>(dokument.RodzajFaktury, out dowodZakupu))
                    {
                        wiersz.DokumentZakupu = dowodZakupu;
                        wiersz.DokumentZakupuSpecified = true;
                    }
                    if (!string.IsNullOrWhiteSpace(dokument.NrKsef))
                    {
                        wiersz.Item = dokument.NrKsef;
                        wiersz.ItemElementName = ItemChoiceType2.NrKSeF;
                    }
                    else if( !string.IsNullOrEmpty(dokument.RodzajKsef))
                    {
                        ItemChoiceType2 rodzajKsef;
                        if ( Enum.TryParse<ItemChoiceType2>(dokument.RodzajKsef, true, out rodzajKsef)) // np. OFF_15 itd
                        {
                            wiersz.Item = (sbyte)1;
                            wiersz.ItemElementName = rodzajKsef;
                        }
                    }
                    else
                    {
                        wiersz.Item = (sbyte)1;
                        wiersz.ItemElementName = ItemChoiceType2.BFK;
                    }
                    if (dokument.JakKth == "L")
                    {
                        var kth = dsXSlKth.XSlKth.FindBySySlowSyKth(dokument.SySlow, dokument.Analityka);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wiersz.NazwaDostawcy = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4, kth.NaKth5, kth.NaKth6);
                            if (!kth.IsSyKrajNull() && kth.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            wiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.NIPUE, kth.IsSyKrajNull() ? null : kth.SyKraj, null);
                        }
                        // These checks sit outside the lookup branch. A missing dictionary
                        // counterparty therefore yields three messages and a BrakNIP number,
                        // whereas the sales side reports only the missing counterparty.
                        if (string.IsNullOrWhiteSpace(wiersz.NazwaDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                        }
                        if (string.IsNullOrWhiteSpace(wiersz.NrDostawcy))
                        {
                            bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta o numerze: " + dokument.SySlow + " - " + dokument.Analityka);
                            wiersz.NrDostawcy = BrakNIP;
                        }
                    }
                    else
                    {
                        var kth = dsDokKth.FKDokKontrahenci.FindByOkresORokMiesDowodNrDokLp(dokument.OkresO, dokument.Rok, dokument.Mies, dokument.DowodNr, dokument.DokLp);
                        if (kth == null)
                        {
                            bledyIUwagi.Add("Nie odnaleziono danych kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                        }
                        else
                        {
                            wiersz.NazwaDostawcy = DajNazwePelnaFirmy(kth.NaKth1, kth.NaKth2, kth.NaKth3, kth.NaKth4);
                            if (!string.IsNullOrWhiteSpace(kth.SyKraj) && kth.SyKraj.ToUpper() != "PLN")
                            {
                                wiersz.KodKrajuNadaniaTIN = kth.SyKraj.ToUpper();
                            }
                            // The first non-empty of NIP and NIPKlucz is passed as both the
                            // national and the EU number.
                            wiersz.NrDostawcy = DajNumerNIP(PierwszaNiepusta( kth.NIP, kth.NIPKlucz), PierwszaNiepusta(kth.NIP, kth.NIPKlucz), kth.SyKraj, null);
                            if (string.IsNullOrWhiteSpace(wiersz.NazwaDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono nazwy kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                            }
                            if (string.IsNullOrWhiteSpace(wiersz.NrDostawcy))
                            {
                                bledyIUwagi.Add("Nie wypełniono numeru NIP kontrahenta dla dokumentu: " + dokument.DokNr + " z dowodu: " + dokument.DowodNr);
                                wiersz.NrDostawcy = BrakNIP;
                            }
                        }
                    }
                }
                else
                {
                    wiersz = zakupSlownikowy.ZakupWiersz;
                }

                // A positive contribution to column 49 is reported but still added, so the row
                // keeps the positive amount.
                if( numerKolumnyJPK == 49 && zrodloDanych.WartoscDoSumy > 0)
                {
                    bledyIUwagi.Add("Niepoprawna wartość pola 49 - wartość pownna być ujemna lub równa zero. Proszę sprawdzić kwoty w dokumencie: " + wiersz.DowodZakupu);
                }

                var pozK = "K_" + numerKolumnyJPK.ToString();
                var pozKSpecified = pozK + "Specified";
                var propertyWartosc = wiersz.GetType().GetProperty(pozK);
                var propertySpecified = wiersz.GetType().GetProperty(pozKSpecified);

                var wartoscBiezaca = ((decimal)propertyWartosc.GetValue(wiersz, null)) + zrodloDanych.WartoscDoSumy;

                propertyWartosc.SetValue(wiersz, wartoscBiezaca, null);
                if (propertySpecified != null)
                {
                    propertySpecified.SetValue(wiersz, true, null);
                }

                wartoscVAT += zrodloDanych.WartoscDoSumy;

                // Marker symbols are used directly as property names. For example, a symbol X sets
                // X = 1 and XSpecified = true on the row.
                var lstZnacznikiProcedury = dsDokZnacznikiProceduryZakup.FKDokZnaczniki.Where(z => z.OkresO == dokument.OkresO && z.Rok == dokument.Rok && z.Mies == dokument.Mies && z.DowodNr == dokument.DowodNr && z.DokLp == dokument.DokLp).Select(z => z.ZnacznikiSymb).ToArray();
                foreach(var znacznikSymb in lstZnacznikiProcedury)
                {
                    var pozZnSpecified = znacznikSymb + "Specified";
                    var propertyZnacznik = wiersz.GetType().GetProperty(znacznikSymb);
                    var propertyZnSpecified = wiersz.GetType().GetProperty(pozZnSpecified);

                    if (propertyZnacznik == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości dla znacznika: " + znacznikSymb);
                        continue;
                    }

                    propertyZnacznik.SetValue(wiersz, (sbyte)1, null);

                    if (propertyZnSpecified == null)
                    {
                        bledyIUwagi.Add("Nie odnaleziono właściwości Specified dla znacznika: " + znacznikSymb);
                        continue;
                    }
                    
                    propertyZnSpecified.SetValue(wiersz, true, null);
                }
            }

            return wartoscVAT;
        }

        /// <summary>
        /// Returns the first argument that is neither null nor empty, or null if there is none.
        /// Whitespace counts as non-empty, so ("", " ", "x") gives " ".
        /// </summary>
        private static string PierwszaNiepusta( params string[] teksty)
        {
            for( int i = 0; i < teksty.Length; i++)
            {
                if(!string.IsNullOrEmpty(teksty[i]))
                {
                    return teksty[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up whether the country is flagged as EU. An empty or unknown country counts as
        /// non-EU. The conversion is delegated to Strings.DajNumerNIP. For EU countries, a leading
        /// country symbol is stripped, ignoring case: with syKraj "Xy", "XY123" becomes "123". A
        /// null result is returned as is.
        /// </summary>
        private string DajNumerNIP(string nip, string nipUE, string syKraj, string wartoscWRazieBrak = null)
        {
            bool czyUE = false;
            if (! string.IsNullOrEmpty(syKraj))
            {
                DSXPanstwa.XPanstwaRow pRow = dsPanstwa.XPanstwa.FindBySyKraj(syKraj);
                if (pRow != null)
                {
                    czyUE = pRow.CzyUE;
                }
            }

            string wartoscNIP  = Infra.Konwersje.Strings.DajNumerNIP(nip, nipUE, syKraj, czyUE, true, wartoscWRazieBrak);

            if(czyUE && wartoscNIP != null && wartoscNIP.ToUpper().StartsWith(syKraj.ToUpper()))
            {
                wartoscNIP = wartoscNIP.Substring(syKraj.Length);
            }

            return wartoscNIP;
        }

        /// <summary>
        /// A sales row is zero when each of K_10 to K_36 and K_360 is either unset or 0. For
        /// example, a row whose only specified value is K_19 = 0 counts as zero and is removed.
        /// </summary>
        private bool CzyWierszZerowy(JPKEwidencjaSprzedazWiersz wiersz)
        {
            if ((!wiersz.K_10Specified || wiersz.K_10 == 0) && (!wiersz.K_11Specified || wiersz.K_11 == 0) && (!wiersz.K_12Specified || wiersz.K_12 == 0)
                && (!wiersz.K_13Specified || wiersz.K_13 == 0) && (!wiersz.K_14Specified || wiersz.K_14 == 0) && (!wiersz.K_15Specified || wiersz.K_15 == 0)
                && (!wiersz.K_16Specified || wiersz.K_16 == 0) && (!wiersz.K_17Specified || wiersz.K_17 == 0) && (!wiersz.K_18Specified || wiersz.K_18 == 0)
                && (!wiersz.K_19Specified || wiersz.K_19 == 0) && (!wiersz.K_20Specified || wiersz.K_20 == 0) && (!wiersz.K_21Specified || wiersz.K_21 == 0)
                && (!wiersz.K_22Specified || wiersz.K_22 == 0) && (!wiersz.K_23Specified || wiersz.K_23 == 0) && (!wiersz.K_24Specified || wiersz.K_24 == 0)
                && (!wiersz.K_25Specified || wiersz.K_25 == 0) && (!wiersz.K_26Specified || wiersz.K_26 == 0) && (!wiersz.K_27Specified || wiersz.K_27 == 0)
                && (!wiersz.K_28Specified || wiersz.K_28 == 0) && (!wiersz.K_29Specified || wiersz.K_29 == 0) && (!wiersz.K_30Specified || wiersz.K_30 == 0)
                && (!wiersz.K_31Specified || wiersz.K_31 == 0) && (!wiersz.K_32Specified || wiersz.K_32 == 0) && (!wiersz.K_33Specified || wiersz.K_33 == 0)
                && (!wiersz.K_34Specified || wiersz.K_34 == 0) && (!wiersz.K_35Specified || wiersz.K_35 == 0) && (!wiersz.K_36Specified || wiersz.K_36 == 0)
                && (!wiersz.K_360Specified || wiersz.K_360 == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A purchase row is zero when each of K_40 to K_47 is either unset or 0. Columns outside
        /// that range do not affect the result.
        /// </summary>
        private bool CzyWierszZerowy(JPKEwidencjaZakupWiersz wiersz)
        {
            if ((!wiersz.K_40Specified || wiersz.K_40 == 0) && (!wiersz.K_41Specified || wiersz.K_41 == 0) && (!wiersz.K_42Specified || wiersz.K_42 == 0)
                && (!wiersz.K_43Specified || wiersz.K_43 == 0) && (!wiersz.K_44Specified || wiersz.K_44 == 0) && (!wiersz.K_45Specified || wiersz.K_45 == 0)
                && (!wiersz.K_46Specified || wiersz.K_46 == 0) && (!wiersz.K_47Specified || wiersz.K_47 == 0) )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses with default integer rules, so surrounding spaces and a sign are accepted. Empty
        /// or non-numeric text throws FormatException.
        /// </summary>
        private int WyznaczNumerKolumnyJPK(string numerPolaVat7)
        {
           return Int32.Parse(numerPolaVat7);
        }

        string DajSymbolNettoVatBruttoSumyZbiorcze(RdWartosciPozDefEnum rodzajWartosci)
        {
            string nzKolumnySumyZbiorczej;
            switch( rodzajWartosci)
            {
                case RdWartosciPozDefEnum.Netto: nzKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscNetto;
                    break;
                case RdWartosciPozDefEnum.Vat: nzKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscVat;
                    break;
                case RdWartosciPozDefEnum.Brutto: nzKolumnySumyZbiorczej = DSSumyZbiorczeVAT.WartoscBrutto;
                    break;
                default:
                    nzKolumnySumyZbiorczej = null;
                    break;
            };
            return nzKolumnySumyZbiorczej;
        }

        /// <summary>
        /// Collects the distinct summary templates used by the summary-type definitions. Each
        /// template is keyed by period, year, month and template symbol, and Tuple equality
        /// compares these values. Each new key loads its template once. A type that cannot be
        /// parsed is treated as a non-summary definition. Two definitions naming the same template
        /// with different months give two entries, and the callers reject that.
        /// </summary>
        FKVatSumyWzorzec[] DajUzyteWzorceSumZbiorczychWPozycjach(FKFormularzePodatkowePozDef[] definicjaPol)
        {
            List<Tuple<int, int, int, string>> wykorzystaneWzorce = new List<Tuple<int, int, int, string>>();
            List<FKVatSumyWzorzec> lstUzyteWzorceSumZbiorczychVAT = new List<FKVatSumyWzorzec>();

            foreach (var pole in definicjaPol)
            {
                TypWartosciPozDefEnum? typWartosci = null;
                try
                {
                    typWartosci = TypWartosciPozDefEnumParser.Parse(pole.typWartosci.ToString());
                }
                catch { }

                if (typWartosci.HasValue && typWartosci.Value == TypWartosciPozDefEnum.SumaZbiorcza)
                {
                    if( pole.wzorzecSumyVat != null && pole.rokObOd != null && pole.mcObOd != null)
                    {
                        var wzorzec = new Tuple<int, int, int, string>(pole.okresO.Value, pole.rokObOd.Value, pole.mcObOd.Value, pole.wzorzecSumyVat);
                        if (!wykorzystaneWzorce.Contains(wzorzec))
                        {
                            wykorzystaneWzorce.Add(wzorzec);
                            var wzorzecDef = FKVatSumyWzorzec.DajObiekt(pole.okresO.Value, pole.rokObOd.Value, pole.mcObOd.Value, pole.wzorzecSumyVat);
                            lstUzyteWzorceSumZbiorczychVAT.Add(wzorzecDef);
                        }
                    }
                }
            }

            return lstUzyteWzorceSumZbiorczychVAT.ToArray();
        }

        private KonstruktorFormularzaAttr DajAtrybutKonstruktorDeklaracji()
        {
            // Only attributes declared on this exact class are read, not inherited ones. Anything
            // other than exactly one match returns null.
            object[] objects = this.GetType().GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false);
            KonstruktorFormularzaAttr atrybut = null;
            if (objects.Length == 1)
            {
                atrybut = (KonstruktorFormularzaAttr)objects[0];
            }
            return atrybut;
        }

        private bool CzyFormularzVATObslugiwany(XSlFormularzePodatkowe formularz)
        {
            KonstruktorFormularzaAttr atrybut = DajAtrybutKonstruktorDeklaracji();
            // numerWzoru is nullable; a null value is never equal to the attribute number, so such
            // a form is rejected.
            return (formularz.symbDeklaracji == atrybut.SymbolWzoru && formularz.numerWzoru == atrybut.NumerWzoru);
        }

        string DajNazwePelnaFirmy(params string[] czlonyNazwy)
        {
            // TakeWhile stops at the first blank part, so parts after a gap are dropped. If the
            // first part is blank, the result is an empty string.
            return string.Join(" ", czlonyNazwy.TakeWhile(c => !string.IsNullOrWhiteSpace(c)));
        }
    }
}
